/*
 * Battle constants: a frame rate of 30, and team indices with A at 0, B at 1 and NONE at -1.
 */
namespace nsCommon
{
    internal static class DefBattle2
    {
        public const short BATTLE_FRAME_RATE = 30;

        public const short BATTLE_FRAME_RATE_W = 30;

        public const int BATTLE_TEAM_NO_A = 0;

        public const int BATTLE_TEAM_NO_B = 1;

        public const int BATTLE_TEAM_NO_NUM = 2;

        public const int BATTLE_TEAM_NO_NONE = -1;

        /// <summary>
        /// NEUTRAL, BOTH and NUM all equal 2, so the value alone cannot tell them apart.
        /// </summary>
        public const int BATTLE_TEAM_NO_NEUTRAL = 2;

        public const int BATTLE_TEAM_NO_BOTH = 2;
    }
}
