/*
 * History event types run from 1 to 14. NUM is 13, the same value as BORN_NEW_GENERAL, which sits
 * below TERMINAL at 14.
 */
namespace nsDivision
{
    public enum eDivisionHistoryEventType
    {
        CREATE_DIVISION = 1,
        CHANGE_DIVISION_NAME,
        JOIN,
        RETIRE,
        DISMISS,
        CHANGE_LEADER,
        NOMINATE,
        REMOVE,
        LVUP,
        AREA_MVD,
        AREA_DIV_RANK,
        MEMBER_MVP,
        BORN_NEW_GENERAL,
        TERMINAL,
        NUM = 13
    }
}
