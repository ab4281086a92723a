/*
 * Four int weapon values, with eType members 0 to 3 matching the fields in their order. A default
 * instance has all four fields at 0.
 */
namespace nsCharacter
{
    public struct WeaponParam
    {
        public enum eType
        {
            WAIT_ATTACK_FRAME,
            ATTACK_INTERVAL,
            ATTACK_FREQ,
            RELOAD_INTERVAL
        }

        public int waitAttackFrame;

        public int attackInterval;

        public int attackFreq;

        public int reloadInterval;
    }
}
