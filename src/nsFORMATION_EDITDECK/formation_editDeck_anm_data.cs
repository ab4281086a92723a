/*
 * Maps the deck edit screen's twenty animation definition files to enum ids equal to their AnmList
 * positions, and names one of them as a material colour constant. AnmList and the enum must be
 * edited together at the same position. Inserting an entry shifts all later ids and the constant
 * derived from one of them.
 */
namespace nsFORMATION_EDITDECK
{
	/// <summary>
	/// 	編成項目のアニメーションデータ一覧.
	/// </summary>
	static public class formation_editDeck_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "denw_arrL"
			, "denw_arrR"
			, "denw_cbst"
			, "denw_detail"
			, "denw_detail_c_p1"
			, "denw_detail_c_p2"
			, "denw_detail_c_p3"
			, "denw_detail_c_p4"
			, "denw_detail_c_p5"
			, "denw_detail_ep"
			, "denw_detail_face"
			, "denw_main"
			, "denw_main_frame"
			, "denw_main_info"
			, "denw_main_mix"
			, "denw_main_p1"
			, "denw_main_p2"
			, "denw_main_p3"
			, "denw_main_set"
			, "denw_main_set_p1"
		};
		/// <summary>
		/// 	編成項目のアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eFORMATION_EDITDECK_ANM_DATA : short
		{
			ANM_ID_DENW_ARRL,          //!< denw_arrL
			ANM_ID_DENW_ARRR,          //!< denw_arrR
			ANM_ID_DENW_CBST,          //!< denw_cbst
			ANM_ID_DENW_DETAIL,        //!< denw_detail
			/// <summary>
			/// The five detail c_p files sit one apart at 4 through 8, so c_p1 plus n minus 1 gives
			/// c_pn.
			/// </summary>
			ANM_ID_DENW_DETAIL_C_P1,   //!< denw_detail_c_p1
			ANM_ID_DENW_DETAIL_C_P2,   //!< denw_detail_c_p2
			ANM_ID_DENW_DETAIL_C_P3,   //!< denw_detail_c_p3
			ANM_ID_DENW_DETAIL_C_P4,   //!< denw_detail_c_p4
			ANM_ID_DENW_DETAIL_C_P5,   //!< denw_detail_c_p5
			ANM_ID_DENW_DETAIL_EP,     //!< denw_detail_ep
			ANM_ID_DENW_DETAIL_FACE,   //!< denw_detail_face
			ANM_ID_DENW_MAIN,          //!< denw_main
			ANM_ID_DENW_MAIN_FRAME,    //!< denw_main_frame
			ANM_ID_DENW_MAIN_INFO,     //!< denw_main_info
			ANM_ID_DENW_MAIN_MIX,      //!< denw_main_mix
			ANM_ID_DENW_MAIN_P1,       //!< denw_main_p1
			ANM_ID_DENW_MAIN_P2,       //!< denw_main_p2
			ANM_ID_DENW_MAIN_P3,       //!< denw_main_p3
			ANM_ID_DENW_MAIN_SET,      //!< denw_main_set
			ANM_ID_DENW_MAIN_SET_P1,   //!< denw_main_set_p1

			/// <summary>
			/// Equals 20, the number of files. MATERIAL_COLOR_RED below is ANM_ID_DENW_MAIN_MIX
			/// cast to int, which is 14.
			/// </summary>
			ANM_ID_TERMINAL
		};

		/// <summary>
		/// 素材の色アニメ (合成素材の枠).
		/// </summary>
		public const int MATERIAL_COLOR_RED = (int)eFORMATION_EDITDECK_ANM_DATA.ANM_ID_DENW_MAIN_MIX;
	}
}
