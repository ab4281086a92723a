/*
 * Label indices in three groups, ICON, LEADER and RARITY. Each group counts from 0, so values
 * overlap across groups and an int alone does not say which group it came from. The two-digit
 * suffixes in the names are not the values.
 */
namespace nsCOMMON_TYP
{
    public static class common_typ_label_data
    {
        public enum eCOMMON_TYP_LABEL_DATA : short
        {
            LABEL_COM_TYP_ICON_ST_00,
            LABEL_COM_TYP_ICON_ST_01,
            LABEL_COM_TYP_ICON_ST_02,
            LABEL_COM_TYP_ICON_ST_10,
            LABEL_COM_TYP_ICON_ST_20,
            LABEL_COM_TYP_ICON_ST_21,
            LABEL_COM_TYP_ICON_ST_22,
            LABEL_COM_TYP_ICON_ST_23,
            LABEL_COM_TYP_ICON_ST_24,
            LABEL_COM_TYP_ICON_ST_25,
            /// <summary>
            /// ICON_ST_28 is 10, the eleventh ICON label.
            /// </summary>
            LABEL_COM_TYP_ICON_ST_28,
            LABEL_COM_TYP_LEADER_ST_00 = 0,
            LABEL_COM_TYP_RARITY_ST_00 = 0,
            LABEL_COM_TYP_RARITY_ST_01,
            LABEL_COM_TYP_RARITY_ST_02,
            LABEL_COM_TYP_RARITY_ST_03,
            LABEL_COM_TYP_RARITY_ST_04,
            LABEL_COM_TYP_RARITY_ST_05,
            /// <summary>
            /// RARITY_ST_08 is 6 and RARITY_ST_28 at the end is 20, because the suffixes skip
            /// numbers.
            /// </summary>
            LABEL_COM_TYP_RARITY_ST_08,
            LABEL_COM_TYP_RARITY_ST_10,
            LABEL_COM_TYP_RARITY_ST_11,
            LABEL_COM_TYP_RARITY_ST_12,
            LABEL_COM_TYP_RARITY_ST_13,
            LABEL_COM_TYP_RARITY_ST_14,
            LABEL_COM_TYP_RARITY_ST_15,
            LABEL_COM_TYP_RARITY_ST_18,
            LABEL_COM_TYP_RARITY_ST_20,
            LABEL_COM_TYP_RARITY_ST_21,
            LABEL_COM_TYP_RARITY_ST_22,
            LABEL_COM_TYP_RARITY_ST_23,
            LABEL_COM_TYP_RARITY_ST_24,
            LABEL_COM_TYP_RARITY_ST_25,
            LABEL_COM_TYP_RARITY_ST_28
        }
    }
}
