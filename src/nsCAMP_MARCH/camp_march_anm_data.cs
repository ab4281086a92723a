/*
 * Lists the campaign march screen's animation definition files and gives each a short enum id
 * whose value is the position of its name in AnmList. Indexing AnmList with a cast id therefore
 * yields that file's name. The two lists must be kept in the same order. ANM_ID_TERMINAL stays
 * last and serves as the entry count.
 */
namespace nsCAMP_MARCH
{
	/// <summary>
	/// 	キャンペーンマーチのアニメーションデータ一覧.
	/// </summary>
	static public class camp_march_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "cmp_mrc_bg"
			, "cmp_mrc_btl"
			, "cmp_mrc_btlAnke"
			, "cmp_mrc_btlEvt"
			, "cmp_mrc_clock"
			, "cmp_mrc_dtl"
			, "cmp_mrc_dtlBtn"
			, "cmp_mrc_dtlTab"
			, "cmp_mrc_eria"
			, "cmp_mrc_gage"
			, "cmp_mrc_gageS"
			, "cmp_mrc_gageS_eff"
			, "cmp_mrc_hst_base"
			, "cmp_mrc_icCamp00"
			, "cmp_mrc_icCount"
			, "cmp_mrc_icLine"
			, "cmp_mrc_icLink"
			, "cmp_mrc_menu"
			, "cmp_mrc_rnk_bs"
			, "cmp_mrc_rnk_bs_btn"
		};
		/// <summary>
		/// 	キャンペーンマーチのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCAMP_MARCH_ANM_DATA : short
		{
			/// <summary>
			/// Ordinal 0; each later member adds one, so ANM_ID_CMP_MRC_CLOCK is 4 and names
			/// AnmList[4].
			/// </summary>
			ANM_ID_CMP_MRC_BG,           			//!< cmp_mrc_bg
			ANM_ID_CMP_MRC_BTL,          			//!< cmp_mrc_btl
			/// <summary>
			/// Names run in ordinal string order, so the shorter cmp_mrc_btl (1) comes before
			/// cmp_mrc_btlAnke (2) and cmp_mrc_btlEvt (3).
			/// </summary>
			ANM_ID_CMP_MRC_BTLANKE,      		//!< cmp_mrc_btlAnke
			ANM_ID_CMP_MRC_BTLEVT,       		//!< cmp_mrc_btlEvt
			ANM_ID_CMP_MRC_CLOCK,        		//!< cmp_mrc_clock
			ANM_ID_CMP_MRC_DTL,          			//!< cmp_mrc_dtl
			ANM_ID_CMP_MRC_DTLBTN,       		//!< cmp_mrc_dtlBtn
			ANM_ID_CMP_MRC_DTLTAB,       		//!< cmp_mrc_dtlTab
			ANM_ID_CMP_MRC_ERIA,         			//!< cmp_mrc_eria
			ANM_ID_CMP_MRC_GAGE,         			//!< cmp_mrc_gage
			ANM_ID_CMP_MRC_GAGES,        		//!< cmp_mrc_gageS
			ANM_ID_CMP_MRC_GAGES_EFF,    		//!< cmp_mrc_gageS_eff
			ANM_ID_CMP_MRC_HST_BASE,     		//!< cmp_mrc_hst_base
			ANM_ID_CMP_MRC_ICCAMP00,     		//!< cmp_mrc_icCamp00
			ANM_ID_CMP_MRC_ICCOUNT,      		//!< cmp_mrc_icCount
			ANM_ID_CMP_MRC_ICLINE,       		//!< cmp_mrc_icLine
			ANM_ID_CMP_MRC_ICLINK,       		//!< cmp_mrc_icLink
			ANM_ID_CMP_MRC_MENU,         			//!< cmp_mrc_menu
			ANM_ID_CMP_MRC_RNK_BS,       		//!< cmp_mrc_rnk_bs
			/// <summary>
			/// Last real entry, value 19. Adding a file means inserting it in AnmList and here at
			/// the same position, which shifts every later id by one.
			/// </summary>
			ANM_ID_CMP_MRC_RNK_BS_BTN,   		//!< cmp_mrc_rnk_bs_btn

			/// <summary>
			/// Equals 20, the AnmList length; it is a count, not a valid index.
			/// </summary>
			ANM_ID_TERMINAL
		};

		// 各アニメのラベル
		public enum ANM_INDEX_CMP_MRC_RNK_BS_WIN : short { INDEX_ANM_MAX = 1, };	// ラベル数
	}
}
