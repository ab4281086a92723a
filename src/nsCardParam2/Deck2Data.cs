/*
 * Deck ids: DUMMY is 0, DEF1 to DEF4 are 1 to 4, TUTO_1 to TUTO_3 are 5 to 7, and END is 8.
 */
namespace nsCardParam2
{
    public static class Deck2Data
    {
        public enum eDeckData
        {
            DUMMY,
            DEF1,
            DEF2,
            DEF3,
            DEF4,
            TUTO_1,
            TUTO_2,
            TUTO_3,
            END
        }
    }
}
