/*
 * Three battle kinds, 0 to 2, with NUM at 3 as the count.
 */
namespace nsCommon
{
    public enum eBattleType
    {
        NORMAL,
        CHANCE,
        BIGBOSS,
        NUM
    }
}
