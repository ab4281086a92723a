/*
 * Button label indices in two groups that each start at 0: RTNB runs 0 to 4 and RTN runs 0 to 5.
 * Each RTNB member equals its RTN namesake, and RTN_ST_01 (5) has no RTNB match.
 */
namespace nsFORMATION_COMBTN
{
    public static class formation_comBtn_label_data
    {
        public enum eFORMATION_COMBTN_LABEL_DATA : short
        {
            LABEL_FM_CMBT_RTNB_ST_00,
            LABEL_FM_CMBT_RTNB_PUT_IN_00_S,
            LABEL_FM_CMBT_RTNB_PUT_IN_00_E,
            LABEL_FM_CMBT_RTNB_PUT_OUT_00_S,
            LABEL_FM_CMBT_RTNB_PUT_OUT_00_E,
            LABEL_FM_CMBT_RTN_ST_00 = 0,
            LABEL_FM_CMBT_RTN_PUT_IN_00_S,
            LABEL_FM_CMBT_RTN_PUT_IN_00_E,
            LABEL_FM_CMBT_RTN_PUT_OUT_00_S,
            LABEL_FM_CMBT_RTN_PUT_OUT_00_E,
            LABEL_FM_CMBT_RTN_ST_01
        }
    }
}
