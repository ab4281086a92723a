namespace nsBTL2_RSLT
{
	/// <summary>
	/// BTL2_RSLT Ui ANM 定義.
	/// </summary>
	public static class btl2_rslt_anm_data
	{
		/// <summary>
		/// BTL2_RSLT ANM IDデータ.
		/// </summary>
		public enum eBTL2_RSLT_ANM_DATA : short
		{
			/// <summary>
			/// Values are AnmList positions in the same order.
			/// </summary>
			ANM_ID_BT2_RSLT_BASE		=	0	,		///< 	
			ANM_ID_BT2_RSLT_COMB		=	1	,		///< 	
			ANM_ID_BT2_RSLT_GAUGE		=	2	,		///< 	
			/// <summary>
			/// Equals 3, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// BTL2_RSLT ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"bt2_rslt_base"					,			///< 	BT2_RSLT_BASE
			"bt2_rslt_comb"					,			///< 	BT2_RSLT_COMB
			"bt2_rslt_gauge"				,			///< 	BT2_RSLT_GAUGE
		};
	}
}
