/*
 * Declares short-backed label constants in many small groups, each numbered from 0 within its name
 * prefix, so a value identifies a label only together with its group, and names sharing a value
 * become indistinguishable once cast to short or back to the enum.
 */
using nsCOMMON;
namespace nsMIX{
	/**
	 * @~Japanese
	 * @brief ラベルデータ関連の定義.
	 * @attention 定義内容は原則バイナリ版にあわせます.
	 * @note      .sbudファイルからラベルデータを抜き出して、コード化するだけです.
	 *              mix_label_data.hにはstaticで配置したデータではなく、コード形式であることに注意.
	 * @date	  2013/09/06
	 */
	public static class mix_label_data {
		public enum eMIX_LABEL_DATA : short {
			LABEL_MIX_MOV00_GO_00 = 0,
			LABEL_MIX_MOV00_ST_00 = 1,
			LABEL_MIX_MOV00_EN_00 = 2,
			LABEL_MIX_MOV01_GO_00 = 0,
			LABEL_MIX_MOV01_ST_00 = 1,
			LABEL_MIX_MOV01_EN_00 = 2,
			/// <summary>
			/// The P1 group starts at ST_20 rather than 00, yet still takes value 0.
			/// </summary>
			LABEL_MIX_MOV_P1_ST_20 = 0,
			LABEL_MIX_MOV_P1_PUT_IN_20_S = 1,
			LABEL_MIX_MOV_P1_PUT_IN_20_E = 2,
			LABEL_MIX_MOV_P1_PUT_OUT_20_S = 3,
			LABEL_MIX_MOV_P1_PUT_OUT_20_E = 4,
			/// <summary>
			/// PAPER_ST_00 is a single-label group at 0.
			/// </summary>
			LABEL_MIX_PAPER_ST_00 = 0,
			/// <summary>
			/// Here the _S and _E names sit at 0 and 2, with ST_00 between them at 1, unlike the
			/// adjacent pairs elsewhere.
			/// </summary>
			LABEL_MIX_RANK_EF_EN_00_S = 0,
			LABEL_MIX_RANK_EF_ST_00 = 1,
			LABEL_MIX_RANK_EF_EN_00_E = 2,
			LABEL_MIX_RSL_EFF_FR_GO_00 = 0,
			LABEL_MIX_RSL_EFF_FR_EN_00 = 1,
			LABEL_MIX_RSL_EFF_FR_GO_01 = 2,
			LABEL_MIX_RSL_EFF_FR_EN_01 = 3,
			LABEL_MIX_RSL_EFF_FR_GO_02 = 4,
			LABEL_MIX_RSL_EFF_FR_EN_02 = 5,
			LABEL_MIX_RSL_EFF_HIGH_GO_00 = 0,
			LABEL_MIX_RSL_EFF_HIGH_EN_00 = 1,
			/// <summary>
			/// EN_00_S and EN_00_E form a two-value group at 0 and 1.
			/// </summary>
			LABEL_MIX_RSL_EFF_EN_00_S = 0,
			LABEL_MIX_RSL_EFF_EN_00_E = 1,
			LABEL_MIX_RSL_EFF_LOW_GO_00 = 0,
			LABEL_MIX_RSL_EFF_LOW_EN_00 = 1,
			LABEL_MIX_RSL_EFF_LOW_LOGO_00 = 2,
			LABEL_MIX_RSL_EFF_LOW_LOEN_00 = 3,
			LABEL_MIX_RSL_EFF_LOW_GO_01 = 4,
			LABEL_MIX_RSL_EFF_LOW_EN_01 = 5,
			LABEL_MIX_RSL_EFF_RANK_EN_00_S = 0,
			LABEL_MIX_RSL_EFF_RANK_ST_00 = 1,
			LABEL_MIX_RSL_EFF_RANK_EN_00_E = 2,
			LABEL_MIX_RSL_EFF_UP_GO_00 = 0,
			LABEL_MIX_RSL_EFF_UP_EN_00 = 1,
			LABEL_MIX_RSL_EXBAR_LOGO_00 = 0,
			LABEL_MIX_RSL_EXBAR_LOEN_00 = 1,
			/// <summary>
			/// In LM and in the matching LV, OR, PO and RA groups, EN_01_E takes 1 and EN_00_E
			/// takes 2, so value order does not follow suffix-digit order.
			/// </summary>
			LABEL_MIX_RSL_LM_EN_00_S = 0,
			LABEL_MIX_RSL_LM_EN_01_E = 1,
			LABEL_MIX_RSL_LM_EN_00_E = 2,
			LABEL_MIX_RSL_LV_EN_00_S = 0,
			LABEL_MIX_RSL_LV_EN_01_E = 1,
			LABEL_MIX_RSL_LV_EN_00_E = 2,
			LABEL_MIX_RSL_OR_EN_00_S = 0,
			LABEL_MIX_RSL_OR_EN_01_E = 1,
			LABEL_MIX_RSL_OR_EN_00_E = 2,
			LABEL_MIX_RSL_PO_EN_00_S = 0,
			LABEL_MIX_RSL_PO_EN_01_E = 1,
			LABEL_MIX_RSL_PO_EN_00_E = 2,
			LABEL_MIX_RSL_RA_EN_00_S = 0,
			LABEL_MIX_RSL_RA_EN_01_E = 1,
			LABEL_MIX_RSL_RA_EN_00_E = 2,
		}
	}
}
