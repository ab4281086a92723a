namespace nsCAMP_CONSTRUCTION
{
	/// <summary>
	/// CAMP_CONSTRUCTION Ui ANM 定義.
	/// </summary>
	public static class camp_construction_anm_data
	{
		/// <summary>
		/// CAMP_CONSTRUCTION ANM IDデータ.
		/// </summary>
		public enum eCAMP_CONSTRUCTION_ANM_DATA : short
		{
			/// <summary>
			/// Values are AnmList positions in the same order.
			/// </summary>
			ANM_ID_CMP_CNS_BASE		=	0	,		///< 	
			ANM_ID_CMP_CNS_BTN		=	1	,		///< 	
			ANM_ID_CMP_CNS_PHOTO	=	2	,		///< 	
			/// <summary>
			/// Equals 3, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// CAMP_CONSTRUCTION ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"cmp_cns_base"					,			///< 	CMP_CNS_BASE
			"cmp_cns_btn"					,			///< 	CMP_CNS_BTN
			"cmp_cns_photo"					,			///< 	CMP_CNS_PHOTO
		};
	}
}
