/*
 * Gives the two formation button animation files enum ids that match their AnmList positions, and
 * adds named defaults built from those ids.
 */
namespace nsFORMATION_COMBTN
{
	/// <summary>
	/// 	編成項目のアニメーションデータ一覧.
	/// </summary>
	static public class formation_comBtn_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "fm_cmBt_rtn"
			, "fm_cmBt_rtnB"
		};
		/// <summary>
		/// 	編成項目のアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eFORMATION_COMBTN_ANM_DATA : short
		{
			ANM_ID_FM_CMBT_RTN, 			//!< fm_cmBt_rtn
			ANM_ID_FM_CMBT_RTNB,			//!< fm_cmBt_rtnB

			ANM_ID_TERMINAL
		};

		public enum ANM_ID : short
		{
			ID_DEFAULT = (short)eFORMATION_COMBTN_ANM_DATA.ANM_ID_FM_CMBT_RTN,
		};

		public enum eFORMATION_COMBTN_ANM_INDEX : short
		{
			/// <summary>
			/// Takes its value from the label enum in formation_comBtn_label_data, so it follows
			/// any change to that label's number.
			/// </summary>
			INDEX_DEFAULT = (short)formation_comBtn_label_data.eFORMATION_COMBTN_LABEL_DATA.LABEL_FM_CMBT_RTN_ST_00,
		};

		/// <summary>
		/// Value 1, the fm_cmBt_rtnB entry, cast to int.
		/// </summary>
		public const int SELECT_COLOR_FLASH = (int)eFORMATION_COMBTN_ANM_DATA.ANM_ID_FM_CMBT_RTNB;
	}
}
