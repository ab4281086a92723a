/*
 * Assigns short values to label names in groups, each group restarting at zero, so RNK_ST_00,
 * STRG_ST_00 and STRG_SLC_LOGO_00 are all 0.
 */
using UnityEngine;

namespace nsCAMP_GARAGE{
public static class camp_garage_label_data{
    public enum eCAMP_GARAGE_LABEL_DATA : short{
        LABEL_CMP_GRG_RNK_ST_00,
        LABEL_CMP_GRG_STRG_ST_00=0,
        LABEL_CMP_GRG_STRG_ST_01,
        LABEL_CMP_GRG_STRG_SLC_LOGO_00=0,
        LABEL_CMP_GRG_STRG_SLC_LOEN_00,
    }
}
}
