namespace nsBTL2_BUSTUP
{
	/// <summary>
	/// BTL2_BUSTUP Ui ANM 定義.
	/// </summary>
	public static class btl2_bustup_anm_data
	{
		/// <summary>
		/// BTL2_BUSTUP ANM IDデータ.
		/// </summary>
		public enum eBTL2_BUSTUP_ANM_DATA : short
		{
			/// <summary>
			/// Each value is the AnmList position of the matching name.
			/// </summary>
			ANM_ID_BT2_BST_BASE		=	0	,		///< 	
			ANM_ID_BT2_VAL_WPT		=	1	,		///< 	
			/// <summary>
			/// Equals 2, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// BTL2_BUSTUP ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"bt2_bst_base"					,			///< 	BT2_BST_BASE
			"bt2_val_wpt"					,			///< 	BT2_VAL_WPT
		};
	}
}
