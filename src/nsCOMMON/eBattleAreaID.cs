/*
 * Area ids stored as short: eAREA_01 is 1, eAREA_NUM is 51, eAREA_TUTO is 52 and eAREA_ID_NUM is
 * 53.
 */
namespace nsCommon
{
    public enum eBattleAreaID : short
    {
        eAREA_NUM = 51,
        eAREA_01 = 1,
        eAREA_TUTO = 52,
        eAREA_ID_NUM
    }
}
