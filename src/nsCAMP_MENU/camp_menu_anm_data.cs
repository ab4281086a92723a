namespace nsCAMP_MENU
{
	/// <summary>
	/// 	キャンペーンメニューのアニメーションデータ一覧.
	/// </summary>
	static public class camp_menu_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "cmp_item"
			, "cmp_mn"
			, "cmp_mn_btn"
			, "cmp_mn_buy"
			, "cmp_mn_cmp"
			, "cmp_mn_icon"
			, "cmp_mn_message"
			, "cmp_mn_rcv"
		};
		/// <summary>
		/// 	キャンペーンメニューのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCAMP_MENU_ANM_DATA : short
		{
			/// <summary>
			/// Members follow AnmList position by position, starting at 0 with cmp_item.
			/// </summary>
			ANM_ID_CMP_ITEM,         			//!< cmp_item
			ANM_ID_CMP_MN,           			//!< cmp_mn
			ANM_ID_CMP_MN_BTN,       		//!< cmp_mn_btn
			ANM_ID_CMP_MN_BUY,       		//!< cmp_mn_buy
			ANM_ID_CMP_MN_CMP,       		//!< cmp_mn_cmp
			ANM_ID_CMP_MN_ICON,      		//!< cmp_mn_icon
			ANM_ID_CMP_MN_MESSAGE,   		//!< cmp_mn_message
			ANM_ID_CMP_MN_RCV,       		//!< cmp_mn_rcv

			/// <summary>
			/// Equals AnmList.Length (8). It is not a valid index into the array.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
