/*
 * Declares fifteen short-backed label constants, numbered 0 to 14 without repeats, as three blocks
 * of five whose suffix digits 00, 01 and 02 advance with the values.
 */
using nsCOMMON;
namespace nsLOGIN_BONUS{
	/**
	 * @~Japanese
	 * @brief ラベルデータ関連の定義.
	 * @attention 定義内容は原則バイナリ版にあわせます.
	 * @note      .sbudファイルからラベルデータを抜き出して、コード化するだけです.
	 *              login_bonus_label_data.hにはstaticで配置したデータではなく、コード形式であることに注意.
	 * @date	  2013/09/06
	 */
	public static class login_bonus_label_data {
		public enum eLOGIN_BONUS_LABEL_DATA : short {
			LABEL_LGBS_WIN_ST_00 = 0,
			LABEL_LGBS_WIN_PUT_IN_00_S = 1,
			LABEL_LGBS_WIN_PUT_IN_00_E = 2,
			LABEL_LGBS_WIN_PUT_OUT_00_S = 3,
			LABEL_LGBS_WIN_PUT_OUT_00_E = 4,
			/// <summary>
			/// Each block starts at a multiple of five, so the 01 block begins at 5 and the 02
			/// block at 10.
			/// </summary>
			LABEL_LGBS_WIN_ST_01 = 5,
			LABEL_LGBS_WIN_PUT_IN_01_S = 6,
			LABEL_LGBS_WIN_PUT_IN_01_E = 7,
			LABEL_LGBS_WIN_PUT_OUT_01_S = 8,
			LABEL_LGBS_WIN_PUT_OUT_01_E = 9,
			LABEL_LGBS_WIN_ST_02 = 10,
			LABEL_LGBS_WIN_PUT_IN_02_S = 11,
			LABEL_LGBS_WIN_PUT_IN_02_E = 12,
			LABEL_LGBS_WIN_PUT_OUT_02_S = 13,
			LABEL_LGBS_WIN_PUT_OUT_02_E = 14,
		}
	}
}
