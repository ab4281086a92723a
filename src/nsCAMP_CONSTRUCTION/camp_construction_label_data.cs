/*
 * Declares short label numbers named LABEL_CMP_CNS_* in three prefix groups (BASE, BTN, PHOTO),
 * each restarting at 0, so members of different groups compare equal.
 */
namespace nsCAMP_CONSTRUCTION
{
    public static class camp_construction_label_data
    {
        public enum eCAMP_CONSTRUCTION_LABEL_DATA : short
        {
            LABEL_CMP_CNS_BASE_ST_00 = 0,
            LABEL_CMP_CNS_BTN_ST_00 = 0,
            LABEL_CMP_CNS_BTN_PUT_IN_00_S = 1,
            LABEL_CMP_CNS_BTN_PUT_IN_00_E = 2,
            LABEL_CMP_CNS_BTN_PUT_OUT_00_S = 3,
            LABEL_CMP_CNS_BTN_PUT_OUT_00_E = 4,
            /// <summary>
            /// The 02 set has no ST member and continues straight after PUT_OUT_00_E, taking 5 to
            /// 8.
            /// </summary>
            LABEL_CMP_CNS_BTN_PUT_IN_02_S = 5,
            LABEL_CMP_CNS_BTN_PUT_IN_02_E = 6,
            LABEL_CMP_CNS_BTN_PUT_OUT_02_S = 7,
            LABEL_CMP_CNS_BTN_PUT_OUT_02_E = 8,
            /// <summary>
            /// PHOTO values run 0 to 4 and match their suffix digits.
            /// </summary>
            LABEL_CMP_CNS_PHOTO_ST_00 = 0,
            LABEL_CMP_CNS_PHOTO_ST_01 = 1,
            LABEL_CMP_CNS_PHOTO_ST_02 = 2,
            LABEL_CMP_CNS_PHOTO_ST_03 = 3,
            LABEL_CMP_CNS_PHOTO_ST_04 = 4,
        };
    }
}
