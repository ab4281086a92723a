namespace nsARENA
{
	/// <summary>
	/// ARENA Ui ANM 定義.
	/// </summary>
	public static class arena_anm_data
	{
		/// <summary>
		/// ARENA ANM IDデータ.
		/// </summary>
		public enum eARENA_ANM_DATA : short
		{
			/// <summary>
			/// Values index AnmList; the last two entries use the cmp_fc prefix, the same names as
			/// in the facility table.
			/// </summary>
			ANM_ID_ARN_BASE				=	0	,		///< 	
			ANM_ID_ARN_MEDAL			=	1	,		///< 	
			ANM_ID_ARN_P1				=	2	,		///< 	
			ANM_ID_ARN_P2				=	3	,		///< 	
			ANM_ID_CMP_FC_FCT_ARN		=	4	,		///< 	
			ANM_ID_CMP_FC_FCT_ARN2		=	5	,		///< 	
			/// <summary>
			/// Equals 6, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// ARENA ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"arn_base"						,			///< 	ARN_BASE
			"arn_medal"						,			///< 	ARN_MEDAL
			"arn_p1"						,			///< 	ARN_P1
			"arn_p2"						,			///< 	ARN_P2
			"cmp_fc_fct_arn"				,			///< 	CMP_FC_FCT_ARN
			"cmp_fc_fct_arn2"				,			///< 	CMP_FC_FCT_ARN2
		};
	}
}
