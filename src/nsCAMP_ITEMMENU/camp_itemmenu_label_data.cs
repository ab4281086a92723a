using UnityEngine;

namespace nsCAMP_ITEMMENU{
/// <summary>
/// Values are positions inside one group only, so they are unique within a group but repeat across
/// groups.
/// </summary>
public static class camp_itemmenu_label_data{
    public enum eCAMP_ITEMMENU_LABEL_DATA : short{
        LABEL_CMP_ITEM_BASE_ST_00=0,
        LABEL_CMP_ITEM_BASE_ST_01,
        LABEL_CMP_ITEM_BASE_ST_02,
        LABEL_CMP_ITEM_BASE_ST_03,
        LABEL_CMP_ITEM_BASE_ST_04,
        LABEL_CMP_ITEM_BASE_ST_05,
        /// <summary>
        /// The button groups follow the pattern ST, PUT_IN start, PUT_IN end, PUT_OUT start,
        /// PUT_OUT end, which gives values 0 to 4.
        /// </summary>
        LABEL_CMP_ITEM_BTNB_ST_00=0,
        LABEL_CMP_ITEM_BTNB_PUT_IN_00_S,
        LABEL_CMP_ITEM_BTNB_PUT_IN_00_E,
        LABEL_CMP_ITEM_BTNB_PUT_OUT_00_S,
        LABEL_CMP_ITEM_BTNB_PUT_OUT_00_E,
        /// <summary>
        /// This group has the same layout as BTNB, so BTN_PUT_IN_00_S and BTNB_PUT_IN_00_S are both
        /// 1.
        /// </summary>
        LABEL_CMP_ITEM_BTN_ST_00=0,
        LABEL_CMP_ITEM_BTN_PUT_IN_00_S,
        LABEL_CMP_ITEM_BTN_PUT_IN_00_E,
        LABEL_CMP_ITEM_BTN_PUT_OUT_00_S,
        LABEL_CMP_ITEM_BTN_PUT_OUT_00_E,
        /// <summary>
        /// EMK has a single state and is 0 like every other group start.
        /// </summary>
        LABEL_CMP_ITEM_EMK_ST_00=0,
    }
}
}
