
/*
 * Declares a short-based enum of name-prefixed groups, each restarting at 0. Every group holds
 * four members numbered 0 to 3, so values repeat across groups and only the name tells them apart.
 */
namespace nsBTL2_VALKYRIA
{
	public static class btl2_valkyria_label_data
	{
		public enum eBTL2_VALKYRIA_LABEL_DATA : short
		{
			LABEL_BT2_VAL_00_EN_00_S,
			LABEL_BT2_VAL_00_EN_00_E,
			LABEL_BT2_VAL_00_EN_01_S,
			LABEL_BT2_VAL_00_EN_01_E,
			LABEL_BT2_VAL_10_EN_00_S = 0,
			LABEL_BT2_VAL_10_EN_00_E,
			LABEL_BT2_VAL_10_EN_01_S,
			LABEL_BT2_VAL_10_EN_01_E,
			LABEL_BT2_VAL_20_EN_00_S = 0,
			LABEL_BT2_VAL_20_EN_00_E,
			LABEL_BT2_VAL_20_EN_01_S,
			LABEL_BT2_VAL_20_EN_01_E,
			LABEL_BT2_VAL_30_EN_00_S = 0,
			LABEL_BT2_VAL_30_EN_00_E,
			LABEL_BT2_VAL_30_EN_01_S,
			LABEL_BT2_VAL_30_EN_01_E,
			LABEL_BT2_VAL_40_EN_00_S = 0,
			LABEL_BT2_VAL_40_EN_00_E,
			LABEL_BT2_VAL_40_EN_01_S,
			LABEL_BT2_VAL_40_EN_01_E,
			LABEL_BT2_VAL_50_EN_00_S = 0,
			LABEL_BT2_VAL_50_EN_00_E,
			LABEL_BT2_VAL_50_EN_01_S,
			LABEL_BT2_VAL_50_EN_01_E,
			/// <summary>
			/// This group uses LOGO/LOEN pairs instead of _S/_E: LOGO_00 is 0, LOEN_00 1, LOGO_01 2
			/// and LOEN_01 3.
			/// </summary>
			LABEL_BT2_VAL_50_LOCK_LOGO_00 = 0,
			LABEL_BT2_VAL_50_LOCK_LOEN_00,
			LABEL_BT2_VAL_50_LOCK_LOGO_01,
			LABEL_BT2_VAL_50_LOCK_LOEN_01,
			LABEL_BT2_VAL_51_EN_00_S = 0,
			LABEL_BT2_VAL_51_EN_00_E,
			LABEL_BT2_VAL_51_EN_01_S,
			LABEL_BT2_VAL_51_EN_01_E,
			LABEL_BT2_VAL_60_EN_00_S = 0,
			LABEL_BT2_VAL_60_EN_00_E,
			LABEL_BT2_VAL_60_EN_01_S,
			LABEL_BT2_VAL_60_EN_01_E
		}
	}
}
