namespace nsITEM
{
	/// <summary>
	/// 	アイテムリストのアニメーションデータ一覧.
	/// </summary>
	static public class item_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			"item_icon"
		};
		/// <summary>
		/// 	アイテムリストのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eITEM_ANM_DATA : short
		{
			/// <summary>
			/// The only entry, at index 0.
			/// </summary>
			ANM_ID_ITEM_ICON,        //!< item_icon

			/// <summary>
			/// Equals AnmList.Length, which is 1.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
