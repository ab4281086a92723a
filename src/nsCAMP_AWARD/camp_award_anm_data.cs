namespace nsCAMP_AWARD
{
	/// <summary>
	/// CAMP_AWARD Ui ANM 定義.
	/// </summary>
	public static class camp_award_anm_data
	{
		/// <summary>
		/// CAMP_AWARD ANM IDデータ.
		/// </summary>
		public enum eCAMP_AWARD_ANM_DATA : short
		{
			/// <summary>
			/// The only entry, AnmList index 0.
			/// </summary>
			ANM_ID_CMP_AWD_BASE		=	0	,		///< 	
			/// <summary>
			/// Equals 1, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// CAMP_AWARD ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"cmp_awd_base"					,			///< 	CMP_AWD_BASE
		};
	}
}
