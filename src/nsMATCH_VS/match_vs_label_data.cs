/*
 * Declares short-backed label constants grouped by name prefix, each group numbered from 0 in
 * steps of one, so values repeat across the BASE, BIG_BOSS, BOSS and FACE groups.
 */
using nsCOMMON;
namespace nsMATCH_VS{
	/**
	 * @~Japanese
	 * @brief ラベルデータ関連の定義.
	 * @attention 定義内容は原則バイナリ版にあわせます.
	 * @note      .sbudファイルからラベルデータを抜き出して、コード化するだけです.
	 *              match_vs_label_data.hにはstaticで配置したデータではなく、コード形式であることに注意.
	 * @date	  2013/09/06
	 */
	public static class match_vs_label_data {
		public enum eMATCH_VS_LABEL_DATA : short {
			LABEL_MTC_VS_BASE_ST_00 = 0,
			LABEL_MTC_VS_BASE_LOGO_01 = 1,
			LABEL_MTC_VS_BASE_LOEN_01 = 2,
			/// <summary>
			/// ST_10 continues at 3, so BASE is a run of six values made of two triples.
			/// </summary>
			LABEL_MTC_VS_BASE_ST_10 = 3,
			LABEL_MTC_VS_BASE_LOGO_11 = 4,
			LABEL_MTC_VS_BASE_LOEN_11 = 5,
			LABEL_MTC_VS_BIG_BOSS_BASE_ST_00 = 0,
			LABEL_MTC_VS_BIG_BOSS_BASE_LOGO_01 = 1,
			LABEL_MTC_VS_BIG_BOSS_BASE_LOEN_01 = 2,
			LABEL_MTC_VS_BOSS_BASE_ST_00 = 0,
			LABEL_MTC_VS_BOSS_BASE_LOGO_01 = 1,
			LABEL_MTC_VS_BOSS_BASE_LOEN_01 = 2,
			LABEL_MTC_VS_BOSS_BASE_ST_01 = 3,
			LABEL_MTC_VS_BOSS_BASE_LOGO_02 = 4,
			LABEL_MTC_VS_BOSS_BASE_LOEN_02 = 5,
			LABEL_MTC_VS_BOSS_BASE_ST_02 = 6,
			LABEL_MTC_VS_BOSS_BASE_LOGO_03 = 7,
			LABEL_MTC_VS_BOSS_BASE_LOEN_03 = 8,
			/// <summary>
			/// BOSS_FACE_ST_00 and FACE_ST_00 are one-member groups at 0, numerically equal to the
			/// first label of every other group.
			/// </summary>
			LABEL_MTC_VS_BOSS_FACE_ST_00 = 0,
			LABEL_MTC_VS_FACE_ST_00 = 0,
		}
	}
}
