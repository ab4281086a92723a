/*
 * Three sex values, 0 to 2, stored as short.
 */
namespace nsCommon
{
    public enum eCharaSex : short
    {
        eMALE,
        eFEMALE,
        THIRD_SEX
    }
}
