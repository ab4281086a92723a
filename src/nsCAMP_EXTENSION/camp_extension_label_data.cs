/*
 * Declares short label numbers named LABEL_CMP_EX_*, grouped by prefix. Most groups restart at 0,
 * so the same number appears under many names and a value alone does not identify its member. The
 * LABEL_CMP_EX_BT_MENU members are the exception: TMN, HSP, TRNG and CNTN share one run from 0 to
 * 49, so a value there picks one member across all four sub-prefixes.
 */
namespace nsCAMP_EXTENSION
{
    public static class camp_extension_label_data
    {
        public enum eCAMP_EXTENSION_LABEL_DATA : short
        {
            /// <summary>
            /// Eleven values, 0 to 10, assigned by declaration order rather than suffix digits:
            /// BASE_10 = 6, TMN_10 = 7 and CNTN_10 = 10.
            /// </summary>
            LABEL_CMP_EX_BASE_BASE_00 = 0,
            LABEL_CMP_EX_BASE_BASE_01 = 1,
            LABEL_CMP_EX_BASE_BASE_02 = 2,
            LABEL_CMP_EX_BASE_TMN_00 = 3,
            LABEL_CMP_EX_BASE_SHOP_00 = 4,
            LABEL_CMP_EX_BASE_CNTN_00 = 5,
            LABEL_CMP_EX_BASE_BASE_10 = 6,
            LABEL_CMP_EX_BASE_TMN_10 = 7,
            LABEL_CMP_EX_BASE_TMN_20 = 8,
            LABEL_CMP_EX_BASE_TMN_30 = 9,
            LABEL_CMP_EX_BASE_CNTN_10 = 10,
            /// <summary>
            /// Uses the five-member layout 0 to 4, which BT_MOV and BT_STRG repeat with identical
            /// numbers.
            /// </summary>
            LABEL_CMP_EX_BT_DLT_ST_00 = 0,
            LABEL_CMP_EX_BT_DLT_PUT_IN_00_S = 1,
            LABEL_CMP_EX_BT_DLT_PUT_IN_00_E = 2,
            LABEL_CMP_EX_BT_DLT_PUT_OUT_00_S = 3,
            LABEL_CMP_EX_BT_DLT_PUT_OUT_00_E = 4,
            /// <summary>
            /// One ST_00 is followed by three PUT_IN/PUT_OUT sets that have no ST member of their
            /// own, so the stride is four. Set n occupies 4n+1 to 4n+4, for example PUT_IN_02_S = 9
            /// and PUT_OUT_02_E = 12.
            /// </summary>
            LABEL_CMP_EX_BT_LV_ST_00 = 0,
            LABEL_CMP_EX_BT_LV_PUT_IN_00_S = 1,
            LABEL_CMP_EX_BT_LV_PUT_IN_00_E = 2,
            LABEL_CMP_EX_BT_LV_PUT_OUT_00_S = 3,
            LABEL_CMP_EX_BT_LV_PUT_OUT_00_E = 4,
            LABEL_CMP_EX_BT_LV_PUT_IN_01_S = 5,
            LABEL_CMP_EX_BT_LV_PUT_IN_01_E = 6,
            LABEL_CMP_EX_BT_LV_PUT_OUT_01_S = 7,
            LABEL_CMP_EX_BT_LV_PUT_OUT_01_E = 8,
            LABEL_CMP_EX_BT_LV_PUT_IN_02_S = 9,
            LABEL_CMP_EX_BT_LV_PUT_IN_02_E = 10,
            LABEL_CMP_EX_BT_LV_PUT_OUT_02_S = 11,
            LABEL_CMP_EX_BT_LV_PUT_OUT_02_E = 12,
            /// <summary>
            /// BTN_nn heads each set of five in place of ST. TMN takes 0 to 19, with BTN_03 = 15.
            /// </summary>
            LABEL_CMP_EX_BT_MENU_TMN_BTN_00 = 0,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_IN_00_S = 1,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_IN_00_E = 2,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_OUT_00_S = 3,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_OUT_00_E = 4,
            LABEL_CMP_EX_BT_MENU_TMN_BTN_01 = 5,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_IN_01_S = 6,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_IN_01_E = 7,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_OUT_01_S = 8,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_OUT_01_E = 9,
            LABEL_CMP_EX_BT_MENU_TMN_BTN_02 = 10,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_IN_02_S = 11,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_IN_02_E = 12,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_OUT_02_S = 13,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_OUT_02_E = 14,
            LABEL_CMP_EX_BT_MENU_TMN_BTN_03 = 15,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_IN_03_S = 16,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_IN_03_E = 17,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_OUT_03_S = 18,
            LABEL_CMP_EX_BT_MENU_TMN_PUT_OUT_03_E = 19,
            /// <summary>
            /// HSP continues from TMN's last value of 19 instead of restarting, for example
            /// HSP_BTN_01 = 20 + 5×1 = 25. Adding a TMN set would mean renumbering every later menu
            /// member.
            /// </summary>
            LABEL_CMP_EX_BT_MENU_HSP_BTN_00 = 20,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_IN_00_S = 21,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_IN_00_E = 22,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_OUT_00_S = 23,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_OUT_00_E = 24,
            LABEL_CMP_EX_BT_MENU_HSP_BTN_01 = 25,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_IN_01_S = 26,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_IN_01_E = 27,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_OUT_01_S = 28,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_OUT_01_E = 29,
            LABEL_CMP_EX_BT_MENU_HSP_BTN_02 = 30,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_IN_02_S = 31,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_IN_02_E = 32,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_OUT_02_S = 33,
            LABEL_CMP_EX_BT_MENU_HSP_PUT_OUT_02_E = 34,
            /// <summary>
            /// TRNG continues the run at 35 to 44.
            /// </summary>
            LABEL_CMP_EX_BT_MENU_TRNG_BTN_00 = 35,
            LABEL_CMP_EX_BT_MENU_TRNG_PUT_IN_00_S = 36,
            LABEL_CMP_EX_BT_MENU_TRNG_PUT_IN_00_E = 37,
            LABEL_CMP_EX_BT_MENU_TRNG_PUT_OUT_00_S = 38,
            LABEL_CMP_EX_BT_MENU_TRNG_PUT_OUT_00_E = 39,
            LABEL_CMP_EX_BT_MENU_TRNG_BTN_01 = 40,
            LABEL_CMP_EX_BT_MENU_TRNG_PUT_IN_01_S = 41,
            LABEL_CMP_EX_BT_MENU_TRNG_PUT_IN_01_E = 42,
            LABEL_CMP_EX_BT_MENU_TRNG_PUT_OUT_01_S = 43,
            LABEL_CMP_EX_BT_MENU_TRNG_PUT_OUT_01_E = 44,
            /// <summary>
            /// CNTN closes the menu run at 45 to 49, the highest values in this enum.
            /// </summary>
            LABEL_CMP_EX_BT_MENU_CNTN_BTN_00 = 45,
            LABEL_CMP_EX_BT_MENU_CNTN_PUT_IN_00_S = 46,
            LABEL_CMP_EX_BT_MENU_CNTN_PUT_IN_00_E = 47,
            LABEL_CMP_EX_BT_MENU_CNTN_PUT_OUT_00_S = 48,
            LABEL_CMP_EX_BT_MENU_CNTN_PUT_OUT_00_E = 49,
            /// <summary>
            /// Restarts at 0, numerically equal to BT_DLT and to the TMN_BTN_00 set.
            /// </summary>
            LABEL_CMP_EX_BT_MOV_ST_00 = 0,
            LABEL_CMP_EX_BT_MOV_PUT_IN_00_S = 1,
            LABEL_CMP_EX_BT_MOV_PUT_IN_00_E = 2,
            LABEL_CMP_EX_BT_MOV_PUT_OUT_00_S = 3,
            LABEL_CMP_EX_BT_MOV_PUT_OUT_00_E = 4,
            LABEL_CMP_EX_BT_STRG_ST_00 = 0,
            LABEL_CMP_EX_BT_STRG_PUT_IN_00_S = 1,
            LABEL_CMP_EX_BT_STRG_PUT_IN_00_E = 2,
            LABEL_CMP_EX_BT_STRG_PUT_OUT_00_S = 3,
            LABEL_CMP_EX_BT_STRG_PUT_OUT_00_E = 4,
            /// <summary>
            /// Three stride-five sets, 0 to 14, for example ST_02 = 10 and PUT_OUT_02_E = 14. These
            /// differ in value from the BT_MENU_CNTN members, which sit at 45 to 49.
            /// </summary>
            LABEL_CMP_EX_CNTN_BTN_ST_00 = 0,
            LABEL_CMP_EX_CNTN_BTN_PUT_IN_00_S = 1,
            LABEL_CMP_EX_CNTN_BTN_PUT_IN_00_E = 2,
            LABEL_CMP_EX_CNTN_BTN_PUT_OUT_00_S = 3,
            LABEL_CMP_EX_CNTN_BTN_PUT_OUT_00_E = 4,
            LABEL_CMP_EX_CNTN_BTN_ST_01 = 5,
            LABEL_CMP_EX_CNTN_BTN_PUT_IN_01_S = 6,
            LABEL_CMP_EX_CNTN_BTN_PUT_IN_01_E = 7,
            LABEL_CMP_EX_CNTN_BTN_PUT_OUT_01_S = 8,
            LABEL_CMP_EX_CNTN_BTN_PUT_OUT_01_E = 9,
            LABEL_CMP_EX_CNTN_BTN_ST_02 = 10,
            LABEL_CMP_EX_CNTN_BTN_PUT_IN_02_S = 11,
            LABEL_CMP_EX_CNTN_BTN_PUT_IN_02_E = 12,
            LABEL_CMP_EX_CNTN_BTN_PUT_OUT_02_S = 13,
            LABEL_CMP_EX_CNTN_BTN_PUT_OUT_02_E = 14,
            /// <summary>
            /// LV has the single value 0, and SIZE runs 0 to 3 after it.
            /// </summary>
            LABEL_CMP_EX_CNTN_LV_ST_00 = 0,
            LABEL_CMP_EX_CNTN_SIZE_ST_00 = 0,
            LABEL_CMP_EX_CNTN_SIZE_ST_01 = 1,
            LABEL_CMP_EX_CNTN_SIZE_ST_02 = 2,
            LABEL_CMP_EX_CNTN_SIZE_ST_03 = 3,
            /// <summary>
            /// Two values, 0 and 1, matching their suffix digits.
            /// </summary>
            LABEL_CMP_EX_ICON_ST_00 = 0,
            LABEL_CMP_EX_ICON_ST_01 = 1,
        };
    }
}
