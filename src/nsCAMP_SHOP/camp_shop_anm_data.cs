namespace nsCAMP_SHOP
{
	/// <summary>
	/// 	キャンペーンショップのアニメーションデータ一覧.
	/// </summary>
	static public class camp_shop_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "cmp_shop_base"
			, "cmp_shop_btn"
		};
		/// <summary>
		/// 	キャンペーンショップのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCAMP_SHOP_ANM_DATA : short
		{
			/// <summary>
			/// Index 0 maps to cmp_shop_base and index 1 to cmp_shop_btn.
			/// </summary>
			ANM_ID_CMP_SHOP_BASE, 			//!< cmp_shop_base
			ANM_ID_CMP_SHOP_BTN,  			//!< cmp_shop_btn

			/// <summary>
			/// Equals AnmList.Length, which is 2.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
