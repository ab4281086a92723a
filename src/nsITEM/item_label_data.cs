/*
 * Declares five short-backed label constants, numbered 0 through 4 without gaps or repeats, so
 * each value maps back to exactly one name.
 */
using nsCOMMON;
namespace nsITEM{
	/**
	 * @~Japanese
	 * @brief ラベルデータ関連の定義.
	 * @attention 定義内容は原則バイナリ版にあわせます.
	 * @note      .sbudファイルからラベルデータを抜き出して、コード化するだけです.
	 *              item_label_data.hにはstaticで配置したデータではなく、コード形式であることに注意.
	 * @date	  2013/09/06
	 */
	public static class item_label_data {
		public enum eITEM_LABEL_DATA : short {
			LABEL_ITEM_ICON_ST_00 = 0,
			LABEL_ITEM_ICON_ST_01 = 1,
			LABEL_ITEM_ICON_ST_10 = 2,
			LABEL_ITEM_ICON_ST_20 = 3,
			LABEL_ITEM_ICON_ST_30 = 4,
		}
	}
}
