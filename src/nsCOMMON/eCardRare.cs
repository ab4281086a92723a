/*
 * Seven card rarities, 0 to 6, stored as short; eCARD_RARE_NUM, 7, is the count.
 */
namespace nsCommon
{
    public enum eCardRare : short
    {
        eCOMMON,
        eUN_COMMON,
        eRARE,
        eSP_RARE,
        eLEGEND,
        ePROMO,
        eUL_RARE,
        eCARD_RARE_NUM
    }
}
