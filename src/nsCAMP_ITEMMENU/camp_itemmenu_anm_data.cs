namespace nsCAMP_ITEMMENU
{
	/// <summary>
	/// CAMP_ITEMMENU Ui ANM 定義.
	/// </summary>
	public static class camp_itemmenu_anm_data
	{
		/// <summary>
		/// CAMP_ITEMMENU ANM IDデータ.
		/// </summary>
		public enum eCAMP_ITEMMENU_ANM_DATA : short
		{
			/// <summary>
			/// Values index AnmList; entry 2 matches "cmp_item_btnB" with its capital B.
			/// </summary>
			ANM_ID_CMP_ITEM_BASE	=	0	,		///< 	
			ANM_ID_CMP_ITEM_BTN		=	1	,		///< 	
			ANM_ID_CMP_ITEM_BTNB	=	2	,		///< 	
			ANM_ID_CMP_ITEM_EMK		=	3	,		///< 	
			/// <summary>
			/// Equals 4, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// CAMP_ITEMMENU ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"cmp_item_base"					,			///< 	CMP_ITEM_BASE
			"cmp_item_btn"					,			///< 	CMP_ITEM_BTN
			"cmp_item_btnB"					,			///< 	CMP_ITEM_BTNB
			"cmp_item_emk"					,			///< 	CMP_ITEM_EMK
		};
	}
}
