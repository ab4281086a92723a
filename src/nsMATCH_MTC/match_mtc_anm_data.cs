namespace nsMATCH_MTC
{
	/// <summary>
	/// 	対戦アニメーションデータ一覧.
	/// </summary>
	static public class match_mtc_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "mtc_mtc_base"
			, "mtc_mtc_logo"
		};
		/// <summary>
		/// 	対戦アニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eMATCH_MTC_ANM_DATA : short
		{
			/// <summary>
			/// Index 0 maps to mtc_mtc_base and index 1 to mtc_mtc_logo.
			/// </summary>
			ANM_ID_MTC_MTC_BASE,   		//!< mtc_mtc_base
			ANM_ID_MTC_MTC_LOGO,   		//!< mtc_mtc_logo

			/// <summary>
			/// Equals AnmList.Length, which is 2.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
