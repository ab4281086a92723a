namespace nsCAMP_GARAGE
{
	/// <summary>
	/// CAMP_GARAGE Ui ANM 定義.
	/// </summary>
	public static class camp_garage_anm_data
	{
		/// <summary>
		/// CAMP_GARAGE ANM IDデータ.
		/// </summary>
		public enum eCAMP_GARAGE_ANM_DATA : short
		{
			/// <summary>
			/// Values are AnmList positions in the same order.
			/// </summary>
			ANM_ID_CMP_GRG_RNK			=	0	,		///< 	
			ANM_ID_CMP_GRG_STRG			=	1	,		///< 	
			ANM_ID_CMP_GRG_STRG_SLC		=	2	,		///< 	
			/// <summary>
			/// Equals 3, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// CAMP_GARAGE ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"cmp_grg_rnk"					,			///< 	CMP_GRG_RNK
			"cmp_grg_strg"					,			///< 	CMP_GRG_STRG
			"cmp_grg_strg_slc"				,			///< 	CMP_GRG_STRG_SLC
		};
	}
}
