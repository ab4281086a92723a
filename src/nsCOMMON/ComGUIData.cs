/*
 * Holds GUI depth values. Counting restarts at 5 twice, so SCENE_LIMIT_PRI, STRONGHOLD_DIALOG and
 * DECK_DIALOG all equal 5, and NUM is 7.
 */
namespace nsCommon
{
    internal static class ComGUIData
    {
        public enum eDepth
        {
            ACCESS_ICON,
            FADE,
            GLOBAL_BANNER,
            GLOBAL_MENU,
            LOGOUT_SCENE,
            SCENE_LIMIT_PRI,
            STRONGHOLD_DIALOG = 5,
            STRONGHOLD_LOG,
            DECK_DIALOG = 5,
            DECK_HEADER,
            NUM
        }
    }
}
