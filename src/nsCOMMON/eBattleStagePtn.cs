/*
 * Tutorial patterns sit at 0 to 2 and eTYPE0 to eTYPE4 at 3 to 7, with the count 8 last.
 */
namespace nsCommon
{
    public enum eBattleStagePtn : short
    {
        eTUTO1,
        eTUTO2,
        eTUTO3,
        eTYPE0,
        eTYPE1,
        eTYPE2,
        eTYPE3,
        eTYPE4,
        eBATTLE_STAGE_PTN
    }
}
