namespace nsCAMP_RANKING
{
	/// <summary>
	/// 	キャンペーンランキングのアニメーションデータ一覧.
	/// </summary>
	static public class camp_ranking_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "rnk_bs"
			, "rnk_bs_win"
		};
		/// <summary>
		/// 	キャンペーンランキングのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCAMP_RANKING_ANM_DATA : short
		{
			/// <summary>
			/// Index 0 maps to rnk_bs and index 1 to rnk_bs_win.
			/// </summary>
			ANM_ID_RNK_BS,   				//!< rnk_bs
			ANM_ID_RNK_BS_WIN, 				//!< rnk_bs_win

			/// <summary>
			/// Equals AnmList.Length, which is 2.
			/// </summary>
			ANM_ID_TERMINAL
		};

		// 各アニメのラベル
		public enum ANM_INDEX_RNK_BS : short { INDEX_DEFAULT = 0, };
		public enum ANM_INDEX_RNK_BS_WIN : short { INDEX_DEFAULT = 0, };
	}
}
