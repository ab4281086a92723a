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
			/// <summary>
			/// The case of the source name is not kept: fm_cmBt_rtnB becomes RTNB. Only the
			/// position ties it to AnmList.
			/// </summary>
			ANM_ID_FM_CMBT_RTN, 			//!< fm_cmBt_rtn
			ANM_ID_FM_CMBT_RTNB,			//!< fm_cmBt_rtnB

			/// <summary>
			/// Equals AnmList.Length, which is 2.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
