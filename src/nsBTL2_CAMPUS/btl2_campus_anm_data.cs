namespace nsBTL2_CAMPUS
{
	/// <summary>
	/// BTL2_CAMPUS Ui ANM 定義.
	/// </summary>
	public static class btl2_campus_anm_data
	{
		/// <summary>
		/// BTL2_CAMPUS ANM IDデータ.
		/// </summary>
		public enum eBTL2_CAMPUS_ANM_DATA : short
		{
			/// <summary>
			/// The only entry, so its AnmList index is 0.
			/// </summary>
			ANM_ID_BTL_CMPS		=	0	,		///< 	
			/// <summary>
			/// Equals 1, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// BTL2_CAMPUS ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"btl_cmps"						,			///< 	BTL_CMPS
		};
	}
}
