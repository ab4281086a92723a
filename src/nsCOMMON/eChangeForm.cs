/*
 * Form changes: NONE is 0, two forms sit at 1 and 2, and NUM is 3.
 */
namespace nsCommon
{
    public enum eChangeForm
    {
        NONE,
        VALKYRIA,
        OPEN_FIRE,
        NUM
    }
}
