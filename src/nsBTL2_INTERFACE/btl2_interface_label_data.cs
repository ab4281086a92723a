
/*
 * Declares one short-based enum whose members fall into groups by name prefix. Each group after
 * the first restarts with an explicit = 0, so a value is only an index within its own group. Many
 * members therefore share a number, and code must know the group from context, since a number
 * alone cannot name its member.
 */
namespace nsBTL2_INTERFACE
{
	public static class btl2_interface_label_data
	{
		/// <summary>
		/// The largest value is 23 (LABEL_BT2_INT_NUM_EN_51_E). Because values repeat, a switch
		/// cannot list two equal-valued members as separate cases, and ToString on a shared value
		/// may return any name holding it.
		/// </summary>
		public enum eBTL2_INTERFACE_LABEL_DATA : short
		{
			LABEL_BT2_HBS00_GO_00_S,
			LABEL_BT2_HBS00_GO_00_E,
			/// <summary>
			/// The explicit 2 equals what implicit numbering gives after 0 and 1, so the group
			/// still runs 0 to 4.
			/// </summary>
			LABEL_BT2_HBS00_ST_00 = 2,
			LABEL_BT2_HBS00_EN_00_S,
			LABEL_BT2_HBS00_EN_00_E,
			LABEL_BT2_HBS01_GO_00_S = 0,
			LABEL_BT2_HBS01_GO_00_E,
			LABEL_BT2_HBS01_ST_00,
			LABEL_BT2_HBS01_EN_00_S,
			LABEL_BT2_HBS01_EN_00_E,
			LABEL_BT2_INT_BASE_FADE_IN_00_S = 0,
			LABEL_BT2_INT_BASE_FADE_IN_00_E,
			LABEL_BT2_INT_BASE_FADE_OUT_00_S,
			LABEL_BT2_INT_BASE_FADE_OUT_00_E,
			LABEL_BT2_INT_CHA_EN_00_S = 0,
			LABEL_BT2_INT_CHA_EN_00_E,
			LABEL_BT2_INT_COMBI2_0_EN_00_S = 0,
			LABEL_BT2_INT_COMBI2_0_EN_00_E,
			LABEL_BT2_INT_COMBI2_0_EN_10_S,
			LABEL_BT2_INT_COMBI2_0_EN_10_E,
			LABEL_BT2_INT_COMBI2_1_EN_00_S = 0,
			LABEL_BT2_INT_COMBI2_1_EN_00_E,
			LABEL_BT2_INT_COMBI2_1_EN_01_S,
			LABEL_BT2_INT_COMBI2_1_EN_01_E,
			LABEL_BT2_INT_COMBI2_1_EN_02_S,
			LABEL_BT2_INT_COMBI2_1_EN_02_E,
			LABEL_BT2_INT_COMBI2_1_EN_10_S,
			LABEL_BT2_INT_COMBI2_1_EN_10_E,
			LABEL_BT2_INT_COMBI2_1_EN_11_S,
			LABEL_BT2_INT_COMBI2_1_EN_11_E,
			LABEL_BT2_INT_COMBI2_1_EN_12_S,
			LABEL_BT2_INT_COMBI2_1_EN_12_E,
			LABEL_BT2_INT_COMBI2_2_EN_00_S = 0,
			LABEL_BT2_INT_COMBI2_2_EN_00_E,
			LABEL_BT2_INT_COMBI2_2_EN_10_S,
			LABEL_BT2_INT_COMBI2_2_EN_10_E,
			LABEL_BT2_INT_COMBI2_3_EN_00_S = 0,
			LABEL_BT2_INT_COMBI2_3_EN_00_E,
			LABEL_BT2_INT_COMBI2_3_EN_10_S,
			LABEL_BT2_INT_COMBI2_3_EN_10_E,
			LABEL_BT2_INT_COMBI_EN_00_S = 0,
			LABEL_BT2_INT_COMBI_EN_00_E,
			LABEL_BT2_INT_COMBI_EN_01_S,
			LABEL_BT2_INT_COMBI_EN_01_E,
			LABEL_BT2_INT_COMP_EN_00 = 0,
			LABEL_BT2_INT_COMP_EN_00_E,
			/// <summary>
			/// ST members sit between start and end, so the group runs EN_00_S 0, ST_00 1, EN_00_E
			/// 2, EN_01_S 3, ST_01 4 and EN_01_E 5.
			/// </summary>
			LABEL_BT2_INT_COVER2_EN_00_S = 0,
			LABEL_BT2_INT_COVER2_ST_00,
			LABEL_BT2_INT_COVER2_EN_00_E,
			LABEL_BT2_INT_COVER2_EN_01_S,
			LABEL_BT2_INT_COVER2_ST_01,
			LABEL_BT2_INT_COVER2_EN_01_E,
			LABEL_BT2_INT_COVER_EN_00_S = 0,
			LABEL_BT2_INT_COVER_EN_00_E,
			LABEL_BT2_INT_COVER_EN_01_S,
			LABEL_BT2_INT_COVER_EN_01_E,
			LABEL_BT2_INT_EF_EN_00_S = 0,
			LABEL_BT2_INT_EF_EN_00_E,
			LABEL_BT2_INT_EF_EN_01_S,
			LABEL_BT2_INT_EF_EN_01_E,
			LABEL_BT2_INT_EVT_EN_00_S = 0,
			LABEL_BT2_INT_EVT_EN_00_E,
			LABEL_BT2_INT_FAILED_EN_00_S = 0,
			LABEL_BT2_INT_FAILED_EN_00_E,
			LABEL_BT2_INT_FINDBOSS_GO_00 = 0,
			LABEL_BT2_INT_FINDBOSS_EN_00,
			LABEL_BT2_INT_GAUGE_EN_00_S = 0,
			LABEL_BT2_INT_GAUGE_EN_00_E,
			LABEL_BT2_INT_GAUGE_EN_01_S,
			LABEL_BT2_INT_GAUGE_EN_01_E,
			LABEL_BT2_INT_GAUGE_EN_02_S,
			LABEL_BT2_INT_GAUGE_EN_02_E,
			/// <summary>
			/// Three members per block: blocks 00, 01, 10 and 11 take 0–2, 3–5, 6–8 and 9–11, so
			/// LAND_ST_10 is 8.
			/// </summary>
			LABEL_BT2_INT_LAND_EN_00_S = 0,
			LABEL_BT2_INT_LAND_EN_00_E,
			LABEL_BT2_INT_LAND_ST_00,
			LABEL_BT2_INT_LAND_EN_01_S,
			LABEL_BT2_INT_LAND_EN_01_E,
			LABEL_BT2_INT_LAND_ST_01,
			LABEL_BT2_INT_LAND_EN_10_S,
			LABEL_BT2_INT_LAND_EN_10_E,
			LABEL_BT2_INT_LAND_ST_10,
			LABEL_BT2_INT_LAND_EN_11_S,
			LABEL_BT2_INT_LAND_EN_11_E,
			LABEL_BT2_INT_LAND_ST_11,
			LABEL_BT2_INT_LEADER_EN_00_S = 0,
			LABEL_BT2_INT_LEADER_EN_00_E,
			/// <summary>
			/// NUMBS and NUMW are one-member groups, each 0, the same value as the first NUM
			/// member.
			/// </summary>
			LABEL_BT2_INT_NUMBS_ST_00 = 0,
			LABEL_BT2_INT_NUMW_ST_00 = 0,
			/// <summary>
			/// Twelve _S/_E pairs numbered 0 to 23; EN_31_S, the eighth pair's start, is 14.
			/// </summary>
			LABEL_BT2_INT_NUM_EN_00_S = 0,
			LABEL_BT2_INT_NUM_EN_00_E,
			LABEL_BT2_INT_NUM_EN_01_S,
			LABEL_BT2_INT_NUM_EN_01_E,
			LABEL_BT2_INT_NUM_EN_10_S,
			LABEL_BT2_INT_NUM_EN_10_E,
			LABEL_BT2_INT_NUM_EN_11_S,
			LABEL_BT2_INT_NUM_EN_11_E,
			LABEL_BT2_INT_NUM_EN_20_S,
			LABEL_BT2_INT_NUM_EN_20_E,
			LABEL_BT2_INT_NUM_EN_21_S,
			LABEL_BT2_INT_NUM_EN_21_E,
			LABEL_BT2_INT_NUM_EN_30_S,
			LABEL_BT2_INT_NUM_EN_30_E,
			LABEL_BT2_INT_NUM_EN_31_S,
			LABEL_BT2_INT_NUM_EN_31_E,
			LABEL_BT2_INT_NUM_EN_40_S,
			LABEL_BT2_INT_NUM_EN_40_E,
			LABEL_BT2_INT_NUM_EN_41_S,
			LABEL_BT2_INT_NUM_EN_41_E,
			LABEL_BT2_INT_NUM_EN_50_S,
			LABEL_BT2_INT_NUM_EN_50_E,
			LABEL_BT2_INT_NUM_EN_51_S,
			LABEL_BT2_INT_NUM_EN_51_E,
			LABEL_BT2_INT_ORDER_EN_00_S = 0,
			LABEL_BT2_INT_ORDER_EN_00_E,
			LABEL_BT2_INT_ORDER_EN_01_S,
			LABEL_BT2_INT_ORDER_EN_01_E,
			LABEL_BT2_INT_ORDER_EN_02_S,
			LABEL_BT2_INT_ORDER_EN_02_E,
			/// <summary>
			/// Two blocks of five, each an ST followed by PUT_IN and PUT_OUT pairs: block 00 takes
			/// 0 to 4 and block 01 takes 5 to 9, so SKIP_ST_01 is 5.
			/// </summary>
			LABEL_BT2_INT_SKIP_ST_00 = 0,
			LABEL_BT2_INT_SKIP_PUT_IN_00_S,
			LABEL_BT2_INT_SKIP_PUT_IN_00_E,
			LABEL_BT2_INT_SKIP_PUT_OUT_00_S,
			LABEL_BT2_INT_SKIP_PUT_OUT_00_E,
			LABEL_BT2_INT_SKIP_ST_01,
			LABEL_BT2_INT_SKIP_PUT_IN_01_S,
			LABEL_BT2_INT_SKIP_PUT_IN_01_E,
			LABEL_BT2_INT_SKIP_PUT_OUT_01_S,
			LABEL_BT2_INT_SKIP_PUT_OUT_01_E,
			LABEL_BT2_INT_START_EN_00_S = 0,
			LABEL_BT2_INT_START_EN_00_E
		}
	}
}
