using UnityEngine;

namespace nsCAMP_MARCH{
public static class camp_march_label_data{
    /// <summary>
    /// Because BG_ST_00 and every group head are 0, a switch over this type cannot hold case labels
    /// from two groups with the same value, and casting a number to this type cannot recover which
    /// group was meant.
    /// </summary>
    public enum eCAMP_MARCH_LABEL_DATA : short{
        LABEL_CMP_MRC_BG_ST_00=0,
        /// <summary>
        /// Here, as in every PUT_IN/PUT_OUT run in this type, each _S member is followed by its _E
        /// member one higher: PUT_IN_20_S is 2, PUT_IN_20_E 3, PUT_OUT_20_S 4, PUT_OUT_20_E 5.
        /// </summary>
        LABEL_CMP_MRC_BTLANKE_LOGO_20=0,
        LABEL_CMP_MRC_BTLANKE_LOEN_20,
        LABEL_CMP_MRC_BTLANKE_PUT_IN_20_S,
        LABEL_CMP_MRC_BTLANKE_PUT_IN_20_E,
        LABEL_CMP_MRC_BTLANKE_PUT_OUT_20_S,
        LABEL_CMP_MRC_BTLANKE_PUT_OUT_20_E,
        LABEL_CMP_MRC_BTLEVT_LOGO_00=0,
        LABEL_CMP_MRC_BTLEVT_LOEN_00,
        LABEL_CMP_MRC_BTLEVT_PUT_IN_00_S,
        LABEL_CMP_MRC_BTLEVT_PUT_IN_00_E,
        LABEL_CMP_MRC_BTLEVT_PUT_OUT_00_S,
        LABEL_CMP_MRC_BTLEVT_PUT_OUT_00_E,
        /// <summary>
        /// BTL spans 28 values: the 00 and 10 blocks fill 0 to 11, ST_00 and ST_10 take 12 and 13,
        /// the 30 and 40 blocks take 14 to 25, and ST_04 and ST_14 end at 26 and 27.
        /// </summary>
        LABEL_CMP_MRC_BTL_LOGO_00=0,
        LABEL_CMP_MRC_BTL_LOEN_00,
        LABEL_CMP_MRC_BTL_PUT_IN_00_S,
        LABEL_CMP_MRC_BTL_PUT_IN_00_E,
        LABEL_CMP_MRC_BTL_PUT_OUT_00_S,
        LABEL_CMP_MRC_BTL_PUT_OUT_00_E,
        LABEL_CMP_MRC_BTL_LOGO_10,
        LABEL_CMP_MRC_BTL_LOEN_10,
        LABEL_CMP_MRC_BTL_PUT_IN_10_S,
        LABEL_CMP_MRC_BTL_PUT_IN_10_E,
        LABEL_CMP_MRC_BTL_PUT_OUT_10_S,
        LABEL_CMP_MRC_BTL_PUT_OUT_10_E,
        LABEL_CMP_MRC_BTL_ST_00,
        LABEL_CMP_MRC_BTL_ST_10,
        LABEL_CMP_MRC_BTL_LOGO_30,
        LABEL_CMP_MRC_BTL_LOEN_30,
        LABEL_CMP_MRC_BTL_PUT_IN_30_S,
        LABEL_CMP_MRC_BTL_PUT_IN_30_E,
        LABEL_CMP_MRC_BTL_PUT_OUT_30_S,
        LABEL_CMP_MRC_BTL_PUT_OUT_30_E,
        LABEL_CMP_MRC_BTL_LOGO_40,
        LABEL_CMP_MRC_BTL_LOEN_40,
        LABEL_CMP_MRC_BTL_PUT_IN_40_S,
        LABEL_CMP_MRC_BTL_PUT_IN_40_E,
        LABEL_CMP_MRC_BTL_PUT_OUT_40_S,
        LABEL_CMP_MRC_BTL_PUT_OUT_40_E,
        LABEL_CMP_MRC_BTL_ST_04,
        LABEL_CMP_MRC_BTL_ST_14,
        LABEL_CMP_MRC_CLOCK_LOGO_00=0,
        LABEL_CMP_MRC_CLOCK_LOEN_00,
        /// <summary>
        /// DTLBTN repeats an ST member plus four PUT members three times, so ST_00, ST_01 and ST_02
        /// sit at 0, 5 and 10; inserting a member shifts every later value.
        /// </summary>
        LABEL_CMP_MRC_DTLBTN_ST_00 = 0,
        LABEL_CMP_MRC_DTLBTN_PUT_IN_00_S,
        LABEL_CMP_MRC_DTLBTN_PUT_IN_00_E,
        LABEL_CMP_MRC_DTLBTN_PUT_OUT_00_S,
        LABEL_CMP_MRC_DTLBTN_PUT_OUT_00_E,
        LABEL_CMP_MRC_DTLBTN_ST_01,
        LABEL_CMP_MRC_DTLBTN_PUT_IN_01_S,
        LABEL_CMP_MRC_DTLBTN_PUT_IN_01_E,
        LABEL_CMP_MRC_DTLBTN_PUT_OUT_01_S,
        LABEL_CMP_MRC_DTLBTN_PUT_OUT_01_E,
        LABEL_CMP_MRC_DTLBTN_ST_02,
        LABEL_CMP_MRC_DTLBTN_PUT_IN_02_S,
        LABEL_CMP_MRC_DTLBTN_PUT_IN_02_E,
        LABEL_CMP_MRC_DTLBTN_PUT_OUT_02_S,
        LABEL_CMP_MRC_DTLBTN_PUT_OUT_02_E,
        LABEL_CMP_MRC_DTLTAB_ST_00=0,
        LABEL_CMP_MRC_DTLTAB_ST_01,
        /// <summary>
        /// Values follow written order, not the suffix: ST_04 is 3, ST_03 is 4, ST_10 is 5 and
        /// ST_20 is 6.
        /// </summary>
        LABEL_CMP_MRC_DTL_ST_00=0,
        LABEL_CMP_MRC_DTL_ST_01,
        LABEL_CMP_MRC_DTL_ST_02,
        LABEL_CMP_MRC_DTL_ST_04,
        LABEL_CMP_MRC_DTL_ST_03,
        LABEL_CMP_MRC_DTL_ST_10,
        LABEL_CMP_MRC_DTL_ST_20,
        LABEL_CMP_MRC_ERIA_ST_00=0,
        LABEL_CMP_MRC_ERIA_ST_01,
        LABEL_CMP_MRC_GAGES_EFF_LOGO_00=0,
        LABEL_CMP_MRC_GAGES_EFF_LOEN_00,
        LABEL_CMP_MRC_GAGES_LOGO_00=0,
        LABEL_CMP_MRC_GAGES_LOEN_00,
        LABEL_CMP_MRC_GAGES_LOGO_01,
        LABEL_CMP_MRC_GAGES_LOEN_01,
        LABEL_CMP_MRC_GAGES_LOGO_10,
        LABEL_CMP_MRC_GAGES_LOEN_10,
        LABEL_CMP_MRC_GAGES_LOGO_11,
        LABEL_CMP_MRC_GAGES_LOEN_11,
        /// <summary>
        /// GAGE matches GAGES value for value, 0 to 7; LOGO_11 is 6 in both.
        /// </summary>
        LABEL_CMP_MRC_GAGE_LOGO_00=0,
        LABEL_CMP_MRC_GAGE_LOEN_00,
        LABEL_CMP_MRC_GAGE_LOGO_01,
        LABEL_CMP_MRC_GAGE_LOEN_01,
        LABEL_CMP_MRC_GAGE_LOGO_10,
        LABEL_CMP_MRC_GAGE_LOEN_10,
        LABEL_CMP_MRC_GAGE_LOGO_11,
        LABEL_CMP_MRC_GAGE_LOEN_11,
        LABEL_CMP_MRC_HST_BASE_ST_00 = 0,
        LABEL_CMP_MRC_HST_BASE_PUT_IN_00_S,
        LABEL_CMP_MRC_HST_BASE_PUT_IN_00_E,
        LABEL_CMP_MRC_HST_BASE_PUT_OUT_00_S,
        LABEL_CMP_MRC_HST_BASE_PUT_OUT_00_E,
        LABEL_CMP_MRC_HST_BASE_ST_01,
        LABEL_CMP_MRC_HST_BASE_PUT_IN_01_S,
        LABEL_CMP_MRC_HST_BASE_PUT_IN_01_E,
        LABEL_CMP_MRC_HST_BASE_PUT_OUT_01_S,
        LABEL_CMP_MRC_HST_BASE_PUT_OUT_01_E,
        /// <summary>
        /// ICCAMP00 advances in LOGO, LOEN, ST triples, so while triples run unbroken the n-th ST
        /// is 3n+2: ST_00 is 2, ST_10 is 5, ST_13 is 23.
        /// </summary>
        LABEL_CMP_MRC_ICCAMP00_LOGO_00=0,
        LABEL_CMP_MRC_ICCAMP00_LOEN_00,
        LABEL_CMP_MRC_ICCAMP00_ST_00,
        LABEL_CMP_MRC_ICCAMP00_LOGO_10,
        LABEL_CMP_MRC_ICCAMP00_LOEN_10,
        LABEL_CMP_MRC_ICCAMP00_ST_10,
        LABEL_CMP_MRC_ICCAMP00_LOGO_01,
        LABEL_CMP_MRC_ICCAMP00_LOEN_01,
        LABEL_CMP_MRC_ICCAMP00_ST_01,
        LABEL_CMP_MRC_ICCAMP00_LOGO_11,
        LABEL_CMP_MRC_ICCAMP00_LOEN_11,
        LABEL_CMP_MRC_ICCAMP00_ST_11,
        LABEL_CMP_MRC_ICCAMP00_LOGO_02,
        LABEL_CMP_MRC_ICCAMP00_LOEN_02,
        LABEL_CMP_MRC_ICCAMP00_ST_02,
        LABEL_CMP_MRC_ICCAMP00_LOGO_12,
        LABEL_CMP_MRC_ICCAMP00_LOEN_12,
        LABEL_CMP_MRC_ICCAMP00_ST_12,
        LABEL_CMP_MRC_ICCAMP00_LOGO_03,
        LABEL_CMP_MRC_ICCAMP00_LOEN_03,
        LABEL_CMP_MRC_ICCAMP00_ST_03,
        LABEL_CMP_MRC_ICCAMP00_LOGO_13,
        LABEL_CMP_MRC_ICCAMP00_LOEN_13,
        LABEL_CMP_MRC_ICCAMP00_ST_13,
        /// <summary>
        /// These two lone ST members take 24 and 25 and shift the triples, so LOGO_30 is 26 and the
        /// last member, ST_14, is 43.
        /// </summary>
        LABEL_CMP_MRC_ICCAMP00_ST_20,
        LABEL_CMP_MRC_ICCAMP00_ST_21,
        LABEL_CMP_MRC_ICCAMP00_LOGO_30,
        LABEL_CMP_MRC_ICCAMP00_LOEN_30,
        LABEL_CMP_MRC_ICCAMP00_ST_30,
        LABEL_CMP_MRC_ICCAMP00_LOGO_31,
        LABEL_CMP_MRC_ICCAMP00_LOEN_31,
        LABEL_CMP_MRC_ICCAMP00_ST_31,
        LABEL_CMP_MRC_ICCAMP00_LOGO_32,
        LABEL_CMP_MRC_ICCAMP00_LOEN_32,
        LABEL_CMP_MRC_ICCAMP00_ST_32,
        LABEL_CMP_MRC_ICCAMP00_LOGO_33,
        LABEL_CMP_MRC_ICCAMP00_LOEN_33,
        LABEL_CMP_MRC_ICCAMP00_ST_33,
        LABEL_CMP_MRC_ICCAMP00_LOGO_04,
        LABEL_CMP_MRC_ICCAMP00_LOEN_04,
        LABEL_CMP_MRC_ICCAMP00_ST_04,
        LABEL_CMP_MRC_ICCAMP00_LOGO_14,
        LABEL_CMP_MRC_ICCAMP00_LOEN_14,
        LABEL_CMP_MRC_ICCAMP00_ST_14,
        /// <summary>
        /// ICCOUNT and ICLINK each hold 0 and 1, and ICLINE_ST_00 alone is 0.
        /// </summary>
        LABEL_CMP_MRC_ICCOUNT_LOGO_00=0,
        LABEL_CMP_MRC_ICCOUNT_LOEN_00,
        LABEL_CMP_MRC_ICLINE_ST_00=0,
        LABEL_CMP_MRC_ICLINK_LOGO_00=0,
        LABEL_CMP_MRC_ICLINK_LOEN_00,
        LABEL_CMP_MRC_MENU_ST_00 = 0,
        LABEL_CMP_MRC_MENU_PUT_IN_00_S,
        LABEL_CMP_MRC_MENU_PUT_IN_00_E,
        LABEL_CMP_MRC_MENU_PUT_OUT_00_S,
        LABEL_CMP_MRC_MENU_PUT_OUT_00_E,
        /// <summary>
        /// RNK_BS_BTN puts ST_01 at 5 after one PUT block; RNK_BS then restarts, with ST_10 at 1
        /// and PUT_OUT_10_E at 5.
        /// </summary>
        LABEL_CMP_MRC_RNK_BS_BTN_ST_00 = 0,
        LABEL_CMP_MRC_RNK_BS_BTN_PUT_IN_00_S,
        LABEL_CMP_MRC_RNK_BS_BTN_PUT_IN_00_E,
        LABEL_CMP_MRC_RNK_BS_BTN_PUT_OUT_00_S,
        LABEL_CMP_MRC_RNK_BS_BTN_PUT_OUT_00_E,
        LABEL_CMP_MRC_RNK_BS_BTN_ST_01,
        LABEL_CMP_MRC_RNK_BS_ST_00 = 0,
        LABEL_CMP_MRC_RNK_BS_ST_10,
        LABEL_CMP_MRC_RNK_BS_PUT_IN_10_S,
        LABEL_CMP_MRC_RNK_BS_PUT_IN_10_E,
        LABEL_CMP_MRC_RNK_BS_PUT_OUT_10_S,
        LABEL_CMP_MRC_RNK_BS_PUT_OUT_10_E,
    }
}
}
