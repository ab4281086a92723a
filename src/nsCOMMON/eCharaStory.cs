/*
 * Story groups stored as short: eNONE is 0, three named groups are 1 to 3, and five dummy slots
 * are 4 to 8.
 */
namespace nsCommon
{
    public enum eCharaStory : short
    {
        eNONE,
        eSQUAD_7,
        eCLASS_G,
        eNAMELESS,
        eDUMMY01,
        eDUMMY02,
        eDUMMY03,
        eDUMMY04,
        eDUMMY05
    }
}
