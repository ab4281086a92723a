namespace ns_CARD
{
	/// <summary>
	/// CARD Ui ANM 定義.
	/// </summary>
	public static class _card_anm_data
	{
		/// <summary>
		/// CARD ANM IDデータ.
		/// </summary>
		public enum e_CARD_ANM_DATA : short
		{
			/// <summary>
			/// Values double as indexes into AnmList below, so the order of both lists must agree.
			/// </summary>
			ANM_ID_CARD_BASE		=	0	,		///< 	
			ANM_ID_CARD_BUSTUP		=	1	,		///< 	
			ANM_ID_CARD_EFFECT		=	2	,		///< 	
			/// <summary>
			/// Equals 3, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// CARD ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"card_base"					,			///< 	CARD_BASE
			"card_bustup"				,			///< 	CARD_BUSTUP
			"card_effect"				,			///< 	CARD_EFFECT
		};
	}
}
