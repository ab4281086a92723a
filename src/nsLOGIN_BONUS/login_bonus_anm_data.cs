namespace nsLOGIN_BONUS
{
	/// <summary>
	/// 	ログインボーナスのアニメーションデータ一覧.
	/// </summary>
	static public class login_bonus_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			"lgbs_win"
		};
		/// <summary>
		/// 	ログインボーナスのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eLOGIN_BONUS_ANM_DATA : short
		{
			/// <summary>
			/// The only entry, at index 0, for lgbs_win.
			/// </summary>
			ANM_ID_LGBS_WIN,  			//!< lgbs_win

			/// <summary>
			/// Equals AnmList.Length, which is 1.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
