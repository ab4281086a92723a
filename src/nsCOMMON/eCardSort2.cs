/*
 * Sort order: eASC and eONLY share 0 with eASCENDING, ePRIORITY shares 1 with eDESCENDING, and
 * eNUM is 2.
 */
namespace nsCommon
{
    public enum eCardSort2
    {
        eASCENDING,
        eDESCENDING,
        eNUM,
        eONLY = 0,
        ePRIORITY,
        eASC = eASCENDING
    }
}
