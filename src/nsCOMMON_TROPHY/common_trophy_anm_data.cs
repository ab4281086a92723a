namespace nsCOMMON_TROPHY
{
	/// <summary>
	/// 	共通項目（トロフィー）のアニメーションデータ一覧.
	/// </summary>
	static public class common_trophy_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			"rnk_bs_tpy"
		};
		/// <summary>
		/// 	共通項目（トロフィー）のアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCOMMON_TROPHY_ANM_DATA : short
		{
			/// <summary>
			/// The only entry, at index 0, for rnk_bs_tpy.
			/// </summary>
			ANM_ID_RNK_BS_TPY,      //!< rnk_bs_tpy

			/// <summary>
			/// Equals AnmList.Length, which is 1.
			/// </summary>
			ANM_ID_TERMINAL
		};
		/// <summary>
		/// 	rnk_bs_tpy のアニメーション番号
		/// </summary>
		public enum eCOMMON_TROPHY_ANM_INDEX : short
		{
			INDEX_DEFAULT,
		};
	}
}
