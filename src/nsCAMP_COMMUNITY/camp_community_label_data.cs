/*
 * Declares the short-valued label numbers named LABEL_CMP_CMY_*, grouped by name prefix. Each
 * prefix group restarts its numbering at 0, so a number is unique only inside its group. Members
 * of different groups share numbers, so code holding one of these values must already know which
 * group it came from, because the enum type does not tell them apart. Within a group, values
 * follow declaration order, and repeated ST/PUT_IN/PUT_OUT sets advance in steps of five.
 */
namespace nsCAMP_COMMUNITY
{
    /// <summary>
    /// Static holder with no members besides the nested enum, so callers write
    /// camp_community_label_data.eCAMP_COMMUNITY_LABEL_DATA.
    /// </summary>
    public static class camp_community_label_data
    {
        /// <summary>
        /// Many members share a value, which has several effects. == between, say,
        /// LABEL_CMP_CMY_BS_BTN_PUT_IN_00_S and LABEL_CMP_CMY_GUTS_BTN_PUT_IN_00_S is true.
        /// ToString on a shared value yields one of the names behind it, not reliably the one
        /// written. A switch cannot list two members with the same value, and they collide as
        /// dictionary keys.
        /// </summary>
        public enum eCAMP_COMMUNITY_LABEL_DATA : short
        {
            /// <summary>
            /// The five-member layout of ST_00, PUT_IN_00_S, PUT_IN_00_E, PUT_OUT_00_S and
            /// PUT_OUT_00_E takes 0 to 4. GUTS_BTN, LST_P1, LST_P2, MBD_BTN and MBD_P1 to MBD_P3
            /// repeat it with the same numbers.
            /// </summary>
            LABEL_CMP_CMY_BS_BTN_ST_00 = 0,
            LABEL_CMP_CMY_BS_BTN_PUT_IN_00_S = 1,
            LABEL_CMP_CMY_BS_BTN_PUT_IN_00_E = 2,
            LABEL_CMP_CMY_BS_BTN_PUT_OUT_00_S = 3,
            LABEL_CMP_CMY_BS_BTN_PUT_OUT_00_E = 4,
            /// <summary>
            /// The suffix digits here are not the values: ST_10 = 1, ST_11 = 2 and ST_20 = 3. The
            /// group is numbered by declaration order, 0 to 3 with no gaps.
            /// </summary>
            LABEL_CMP_CMY_BS_ST_00 = 0,
            LABEL_CMP_CMY_BS_ST_10 = 1,
            LABEL_CMP_CMY_BS_ST_11 = 2,
            LABEL_CMP_CMY_BS_ST_20 = 3,
            /// <summary>
            /// Restarts at 0, so every member here equals its BS_BTN counterpart numerically.
            /// </summary>
            LABEL_CMP_CMY_GUTS_BTN_ST_00 = 0,
            LABEL_CMP_CMY_GUTS_BTN_PUT_IN_00_S = 1,
            LABEL_CMP_CMY_GUTS_BTN_PUT_IN_00_E = 2,
            LABEL_CMP_CMY_GUTS_BTN_PUT_OUT_00_S = 3,
            LABEL_CMP_CMY_GUTS_BTN_PUT_OUT_00_E = 4,
            /// <summary>
            /// Single-member group; its only value is 0.
            /// </summary>
            LABEL_CMP_CMY_GUTS_ST_00 = 0,
            /// <summary>
            /// Two values, 0 and 1.
            /// </summary>
            LABEL_CMP_CMY_LST_BS_ST_00 = 0,
            LABEL_CMP_CMY_LST_BS_ST_01 = 1,
            LABEL_CMP_CMY_LST_P1_ST_00 = 0,
            LABEL_CMP_CMY_LST_P1_PUT_IN_00_S = 1,
            LABEL_CMP_CMY_LST_P1_PUT_IN_00_E = 2,
            LABEL_CMP_CMY_LST_P1_PUT_OUT_00_S = 3,
            LABEL_CMP_CMY_LST_P1_PUT_OUT_00_E = 4,
            LABEL_CMP_CMY_LST_P2_ST_00 = 0,
            LABEL_CMP_CMY_LST_P2_PUT_IN_00_S = 1,
            LABEL_CMP_CMY_LST_P2_PUT_IN_00_E = 2,
            LABEL_CMP_CMY_LST_P2_PUT_OUT_00_S = 3,
            LABEL_CMP_CMY_LST_P2_PUT_OUT_00_E = 4,
            /// <summary>
            /// Unlike BS_ST, the suffix digit equals the value here, from ST_00 = 0 to ST_04 = 4.
            /// </summary>
            LABEL_CMP_CMY_MBD_BS_ST_00 = 0,
            LABEL_CMP_CMY_MBD_BS_ST_01 = 1,
            LABEL_CMP_CMY_MBD_BS_ST_02 = 2,
            LABEL_CMP_CMY_MBD_BS_ST_03 = 3,
            LABEL_CMP_CMY_MBD_BS_ST_04 = 4,
            LABEL_CMP_CMY_MBD_BTN_ST_00 = 0,
            LABEL_CMP_CMY_MBD_BTN_PUT_IN_00_S = 1,
            LABEL_CMP_CMY_MBD_BTN_PUT_IN_00_E = 2,
            LABEL_CMP_CMY_MBD_BTN_PUT_OUT_00_S = 3,
            LABEL_CMP_CMY_MBD_BTN_PUT_OUT_00_E = 4,
            LABEL_CMP_CMY_MBD_P1_ST_00 = 0,
            LABEL_CMP_CMY_MBD_P1_PUT_IN_00_S = 1,
            LABEL_CMP_CMY_MBD_P1_PUT_IN_00_E = 2,
            LABEL_CMP_CMY_MBD_P1_PUT_OUT_00_S = 3,
            LABEL_CMP_CMY_MBD_P1_PUT_OUT_00_E = 4,
            LABEL_CMP_CMY_MBD_P2_ST_00 = 0,
            LABEL_CMP_CMY_MBD_P2_PUT_IN_00_S = 1,
            LABEL_CMP_CMY_MBD_P2_PUT_IN_00_E = 2,
            LABEL_CMP_CMY_MBD_P2_PUT_OUT_00_S = 3,
            LABEL_CMP_CMY_MBD_P2_PUT_OUT_00_E = 4,
            LABEL_CMP_CMY_MBD_P3_ST_00 = 0,
            LABEL_CMP_CMY_MBD_P3_PUT_IN_00_S = 1,
            LABEL_CMP_CMY_MBD_P3_PUT_IN_00_E = 2,
            LABEL_CMP_CMY_MBD_P3_PUT_OUT_00_S = 3,
            LABEL_CMP_CMY_MBD_P3_PUT_OUT_00_E = 4,
            /// <summary>
            /// Four members run 0 to 3 in suffix order.
            /// </summary>
            LABEL_CMP_CMY_PLOF_BASE_ST_00 = 0,
            LABEL_CMP_CMY_PLOF_BASE_ST_01 = 1,
            LABEL_CMP_CMY_PLOF_BASE_ST_02 = 2,
            LABEL_CMP_CMY_PLOF_BASE_ST_03 = 3,
            /// <summary>
            /// Seven sets of five members, 0 to 34. For set n, ST_nn = 5n and PUT_IN_nn_S = 5n+1,
            /// running up to PUT_OUT_nn_E = 5n+4. For example, ST_03 = 15 and PUT_OUT_06_E = 30+4 =
            /// 34. Because the values are written explicitly, a new set needs its numbers chosen to
            /// continue this run.
            /// </summary>
            LABEL_CMP_CMY_PLOF_P2_ST_00 = 0,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_00_S = 1,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_00_E = 2,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_00_S = 3,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_00_E = 4,
            LABEL_CMP_CMY_PLOF_P2_ST_01 = 5,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_01_S = 6,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_01_E = 7,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_01_S = 8,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_01_E = 9,
            LABEL_CMP_CMY_PLOF_P2_ST_02 = 10,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_02_S = 11,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_02_E = 12,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_02_S = 13,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_02_E = 14,
            LABEL_CMP_CMY_PLOF_P2_ST_03 = 15,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_03_S = 16,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_03_E = 17,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_03_S = 18,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_03_E = 19,
            LABEL_CMP_CMY_PLOF_P2_ST_04 = 20,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_04_S = 21,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_04_E = 22,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_04_S = 23,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_04_E = 24,
            LABEL_CMP_CMY_PLOF_P2_ST_05 = 25,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_05_S = 26,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_05_E = 27,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_05_S = 28,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_05_E = 29,
            LABEL_CMP_CMY_PLOF_P2_ST_06 = 30,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_06_S = 31,
            LABEL_CMP_CMY_PLOF_P2_PUT_IN_06_E = 32,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_06_S = 33,
            LABEL_CMP_CMY_PLOF_P2_PUT_OUT_06_E = 34,
            /// <summary>
            /// Two values, 0 and 1, overlapping PLOF_P2's first two.
            /// </summary>
            LABEL_CMP_CMY_PLOF_P3_ST_00 = 0,
            LABEL_CMP_CMY_PLOF_P3_ST_01 = 1,
            /// <summary>
            /// Single-member group with value 0.
            /// </summary>
            LABEL_CMP_CMY_REKI_BASE_ST_00 = 0,
            /// <summary>
            /// Same stride-five layout as PLOF_P2, with five sets spanning 0 to 24. For example,
            /// PUT_IN_02_E = 5×2+2 = 12 and ST_04 = 20.
            /// </summary>
            LABEL_CMP_CMY_RGST_ST_00 = 0,
            LABEL_CMP_CMY_RGST_PUT_IN_00_S = 1,
            LABEL_CMP_CMY_RGST_PUT_IN_00_E = 2,
            LABEL_CMP_CMY_RGST_PUT_OUT_00_S = 3,
            LABEL_CMP_CMY_RGST_PUT_OUT_00_E = 4,
            LABEL_CMP_CMY_RGST_ST_01 = 5,
            LABEL_CMP_CMY_RGST_PUT_IN_01_S = 6,
            LABEL_CMP_CMY_RGST_PUT_IN_01_E = 7,
            LABEL_CMP_CMY_RGST_PUT_OUT_01_S = 8,
            LABEL_CMP_CMY_RGST_PUT_OUT_01_E = 9,
            LABEL_CMP_CMY_RGST_ST_02 = 10,
            LABEL_CMP_CMY_RGST_PUT_IN_02_S = 11,
            LABEL_CMP_CMY_RGST_PUT_IN_02_E = 12,
            LABEL_CMP_CMY_RGST_PUT_OUT_02_S = 13,
            LABEL_CMP_CMY_RGST_PUT_OUT_02_E = 14,
            LABEL_CMP_CMY_RGST_ST_03 = 15,
            LABEL_CMP_CMY_RGST_PUT_IN_03_S = 16,
            LABEL_CMP_CMY_RGST_PUT_IN_03_E = 17,
            LABEL_CMP_CMY_RGST_PUT_OUT_03_S = 18,
            LABEL_CMP_CMY_RGST_PUT_OUT_03_E = 19,
            LABEL_CMP_CMY_RGST_ST_04 = 20,
            LABEL_CMP_CMY_RGST_PUT_IN_04_S = 21,
            LABEL_CMP_CMY_RGST_PUT_IN_04_E = 22,
            LABEL_CMP_CMY_RGST_PUT_OUT_04_S = 23,
            LABEL_CMP_CMY_RGST_PUT_OUT_04_E = 24,
        };
    }
}
