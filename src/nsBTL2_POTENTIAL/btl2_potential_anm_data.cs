namespace nsBTL2_POTENTIAL
{
	/// <summary>
	/// BTL2_POTENTIAL Ui ANM 定義.
	/// </summary>
	public static class btl2_potential_anm_data
	{
		/// <summary>
		/// BTL2_POTENTIAL ANM IDデータ.
		/// </summary>
		public enum eBTL2_POTENTIAL_ANM_DATA : short
		{
			/// <summary>
			/// The only entry, AnmList index 0.
			/// </summary>
			ANM_ID_BT2_PTN_POTENTIAL		=	0	,		///< 	
			/// <summary>
			/// Equals 1, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// BTL2_POTENTIAL ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"bt2_ptn_potential"				,			///< 	BT2_PTN_POTENTIAL
		};
	}
}
