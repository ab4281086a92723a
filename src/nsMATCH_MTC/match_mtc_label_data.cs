/*
 * Declares short-backed label constants in two runs, BASE from 0 to 5 and LOGO from 0 to 1, so
 * values overlap between the runs.
 */
using nsCOMMON;
namespace nsMATCH_MTC{
	/**
	 * @~Japanese
	 * @brief ラベルデータ関連の定義.
	 * @attention 定義内容は原則バイナリ版にあわせます.
	 * @note      .sbudファイルからラベルデータを抜き出して、コード化するだけです.
	 *              match_mtc_label_data.hにはstaticで配置したデータではなく、コード形式であることに注意.
	 * @date	  2013/09/06
	 */
	public static class match_mtc_label_data {
		public enum eMATCH_MTC_LABEL_DATA : short {
			LABEL_MTC_MTC_BASE_FADE_IN_00_S = 0,
			LABEL_MTC_MTC_BASE_FADE_IN_00_E = 1,
			LABEL_MTC_MTC_BASE_LOGO_00 = 2,
			LABEL_MTC_MTC_BASE_LOEN_00 = 3,
			LABEL_MTC_MTC_BASE_FADE_OUT_00_S = 4,
			LABEL_MTC_MTC_BASE_FADE_OUT_00_E = 5,
			/// <summary>
			/// Restarts at 0, so LOGO_LOGO_01 is numerically equal to BASE_FADE_IN_00_S.
			/// </summary>
			LABEL_MTC_MTC_LOGO_LOGO_01 = 0,
			LABEL_MTC_MTC_LOGO_LOEN_01 = 1,
		}
	}
}
