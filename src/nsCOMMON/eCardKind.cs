/*
 * Card kinds stored as short, with eDUMMY at 0 and the count eCARD_KIND_NUM at 5.
 */
namespace nsCommon
{
    public enum eCardKind : short
    {
        eDUMMY,
        eUNIT,
        eORDER,
        eWEAPON,
        eARMOR,
        eCARD_KIND_NUM
    }
}
