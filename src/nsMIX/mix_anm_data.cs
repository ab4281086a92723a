/*
 * Maps the mix screen's seventeen animation definition files to enum ids equal to their AnmList
 * positions. The two lists must be kept in the same order. ANM_ID_TERMINAL (17) is the count, not
 * a usable id.
 */
namespace nsMIX
{
	/// <summary>
	/// 	ミクスのアニメーションデータ一覧.
	/// </summary>
	static public class mix_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "mix_mov00"
			, "mix_mov01"
			, "mix_mov_p1"
			, "mix_paper"
			, "mix_rank_ef"
			, "mix_rsl_eff"
			, "mix_rsl_eff_fr"
			, "mix_rsl_eff_high"
			, "mix_rsl_eff_low"
			, "mix_rsl_eff_rank"
			, "mix_rsl_eff_up"
			, "mix_rsl_exbar"
			, "mix_rsl_lm"
			, "mix_rsl_lv"
			, "mix_rsl_or"
			, "mix_rsl_po"
			, "mix_rsl_ra"
		};
		/// <summary>
		/// 	ミクスのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eMIX_ANM_DATA : short
		{
			/// <summary>
			/// Value 0. mix_mov01 (1) comes before mix_mov_p1 (2) because '0' sorts before '_'.
			/// </summary>
			ANM_ID_MIX_MOV00,             //!< mix_mov00
			ANM_ID_MIX_MOV01,             //!< mix_mov01
			ANM_ID_MIX_MOV_P1,            //!< mix_mov_p1
			ANM_ID_MIX_PAPER,             //!< mix_paper
			ANM_ID_MIX_RANK_EF,           //!< mix_rank_ef
			/// <summary>
			/// The result effect group runs from mix_rsl_eff at 5 to mix_rsl_eff_up at 10. A name
			/// that is a prefix of another sorts first, so the bare mix_rsl_eff precedes its _fr
			/// variant.
			/// </summary>
			ANM_ID_MIX_RSL_EFF,           //!< mix_rsl_eff
			ANM_ID_MIX_RSL_EFF_FR,        //!< mix_rsl_eff_fr
			ANM_ID_MIX_RSL_EFF_HIGH,      //!< mix_rsl_eff_high
			ANM_ID_MIX_RSL_EFF_LOW,       //!< mix_rsl_eff_low
			ANM_ID_MIX_RSL_EFF_RANK,      //!< mix_rsl_eff_rank
			ANM_ID_MIX_RSL_EFF_UP,        //!< mix_rsl_eff_up
			ANM_ID_MIX_RSL_EXBAR,         //!< mix_rsl_exbar
			ANM_ID_MIX_RSL_LM,            //!< mix_rsl_lm
			ANM_ID_MIX_RSL_LV,            //!< mix_rsl_lv
			ANM_ID_MIX_RSL_OR,            //!< mix_rsl_or
			ANM_ID_MIX_RSL_PO,            //!< mix_rsl_po
			ANM_ID_MIX_RSL_RA,            //!< mix_rsl_ra

			ANM_ID_TERMINAL
		};
	}
}
