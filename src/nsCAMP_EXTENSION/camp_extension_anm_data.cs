namespace nsCAMP_EXTENSION
{
	/// <summary>
	/// CAMP_EXTENSION Ui ANM 定義.
	/// </summary>
	public static class camp_extension_anm_data
	{
		/// <summary>
		/// CAMP_EXTENSION ANM IDデータ.
		/// </summary>
		public enum eCAMP_EXTENSION_ANM_DATA : short
		{
			/// <summary>
			/// Values index AnmList; both lists must keep the same order.
			/// </summary>
			ANM_ID_CMP_EX_BASE		=	0	,		///< 	
			ANM_ID_CMP_EX_BT_DLT	=	1	,		///< 	
			ANM_ID_CMP_EX_BT_LV		=	2	,		///< 	
			ANM_ID_CMP_EX_BT_MENU	=	3	,		///< 	
			ANM_ID_CMP_EX_BT_MOV	=	4	,		///< 	
			ANM_ID_CMP_EX_BT_STRG	=	5	,		///< 	
			ANM_ID_CMP_EX_CNTN_BTN	=	6	,		///< 	
			ANM_ID_CMP_EX_CNTN_LV	=	7	,		///< 	
			ANM_ID_CMP_EX_CNTN_SIZE	=	8	,		///< 	
			ANM_ID_CMP_EX_ICON		=	9	,		///< 	
			/// <summary>
			/// Equals 10, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// CAMP_EXTENSION ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"cmp_ex_base"					,			///< 	CMP_EX_BASE
			"cmp_ex_bt_dlt"					,			///< 	CMP_EX_BT_DLT
			"cmp_ex_bt_lv"					,			///< 	CMP_EX_BT_LV
			"cmp_ex_bt_menu"				,			///< 	CMP_EX_BT_MENU
			"cmp_ex_bt_mov"					,			///< 	CMP_EX_BT_MOV
			"cmp_ex_bt_strg"				,			///< 	CMP_EX_BT_STRG
			"cmp_ex_cntn_btn"				,			///< 	CMP_EX_CNTN_BTN
			"cmp_ex_cntn_lv"				,			///< 	CMP_EX_CNTN_LV
			"cmp_ex_cntn_size"				,			///< 	CMP_EX_CNTN_SIZE
			"cmp_ex_icon"					,			///< 	CMP_EX_ICON
		};
	}
}
