/*
 * Division request types: NONE is -1, then CREATE_DIVISION 0 through CHECK_APPLY_JOIN 21, with NUM
 * at 22. Every request value is therefore a valid index into a NUM-length table, while NONE is
 * not.
 */
namespace nsDivision
{
    public enum eDivisonNetParamType
    {
        NONE = -1,
        CREATE_DIVISION,
        EDIT_PROFILE,
        EDIT_DIVISION_NAME,
        EDIT_RECRUITING_FLG,
        GET_DIVISION,
        GET_USER_DIVISION,
        GET_APPLY_JOIN,
        GET_DIVISION_RANKING,
        GET_DIVISION_HISTORY,
        GET_APPLY_JOIN_LIST,
        GET_MEMBER_LIST,
        RETIRE_DIVISION,
        APPOINT_POST,
        CREATE_THREAD,
        DELETE_THREAD,
        WRITE_COMMENT,
        DELETE_COMMENT,
        GET_THREAD_LIST,
        GET_THREAD,
        CHEER_MEMBER,
        CHEER_LIST,
        CHECK_APPLY_JOIN,
        NUM
    }
}
