/*
 * Four races, 0 to 3, stored as short; eOTHER is last at 3.
 */
namespace nsCommon
{
    public enum eCharaRace : short
    {
        eGALLIA,
        eDARCSE,
        eVALKYRIA,
        eOTHER
    }
}
