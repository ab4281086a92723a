/*
 * Declares short-backed label constants whose numbering restarts at 0 for each name prefix, so
 * BASE, P1 and P2 labels share values and the values are not unique.
 */
using nsCOMMON;
namespace nsMATCH_MEM{
	/**
	 * @~Japanese
	 * @brief ラベルデータ関連の定義.
	 * @attention 定義内容は原則バイナリ版にあわせます.
	 * @note      .sbudファイルからラベルデータを抜き出して、コード化するだけです.
	 *              match_mem_label_data.hにはstaticで配置したデータではなく、コード形式であることに注意.
	 * @date	  2013/09/06
	 */
	public static class match_mem_label_data {
		public enum eMATCH_MEM_LABEL_DATA : short {
			LABEL_MTC_MEM_BASE_ST_00 = 0,
			LABEL_MTC_MEM_P1_ST_00 = 0,
			LABEL_MTC_MEM_P1_PUT_IN_00_S = 1,
			LABEL_MTC_MEM_P1_PUT_IN_00_E = 2,
			LABEL_MTC_MEM_P1_PUT_OUT_00_S = 3,
			LABEL_MTC_MEM_P1_PUT_OUT_00_E = 4,
			/// <summary>
			/// The P1 10 block continues from 5 rather than restarting, so P1 spans 0 to 9.
			/// </summary>
			LABEL_MTC_MEM_P1_ST_10 = 5,
			LABEL_MTC_MEM_P1_PUT_IN_10_S = 6,
			LABEL_MTC_MEM_P1_PUT_IN_10_E = 7,
			LABEL_MTC_MEM_P1_PUT_OUT_10_S = 8,
			LABEL_MTC_MEM_P1_PUT_OUT_10_E = 9,
			/// <summary>
			/// P2 restarts at 0, equal to P1_ST_00 and BASE_ST_00, so comparing values or
			/// converting 0 back to a name cannot tell these apart.
			/// </summary>
			LABEL_MTC_MEM_P2_ST_00 = 0,
			LABEL_MTC_MEM_P2_PUT_IN_00_S = 1,
			LABEL_MTC_MEM_P2_PUT_IN_00_E = 2,
			LABEL_MTC_MEM_P2_PUT_OUT_00_S = 3,
			LABEL_MTC_MEM_P2_PUT_OUT_00_E = 4,
		}
	}
}
