namespace nsCOMMON_PUBLICITY
{
	/// <summary>
	/// 	共通項目(ポップアップ表示)のアニメーションデータ一覧.
	/// </summary>
	static public class common_publicity_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			"com_pub_base"
		};
		/// <summary>
		/// 	共通項目(ポップアップ表示)のアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCOMMON_PUBLICITY_ANM_DATA : short
		{
			/// <summary>
			/// The only entry, at index 0.
			/// </summary>
			ANM_ID_COM_PUB_BASE,        //!< com_pub_base

			/// <summary>
			/// Equals AnmList.Length, which is 1.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
