namespace nsBTL2_VALKYRIA
{
	/// <summary>
	/// BTL2_VALKYRIA Ui ANM 定義.
	/// </summary>
	public static class btl2_valkyria_anm_data
	{
		/// <summary>
		/// BTL2_VALKYRIA ANM IDデータ.
		/// </summary>
		public enum eBTL2_VALKYRIA_ANM_DATA : short
		{
			/// <summary>
			/// Values are AnmList positions; the lock entry at 6 shifts every later one, so an
			/// insertion must be mirrored in AnmList.
			/// </summary>
			ANM_ID_BT2_VAL_00			=	0	,		///< 	
			ANM_ID_BT2_VAL_10			=	1	,		///< 	
			ANM_ID_BT2_VAL_20			=	2	,		///< 	
			ANM_ID_BT2_VAL_30			=	3	,		///< 	
			ANM_ID_BT2_VAL_40			=	4	,		///< 	
			ANM_ID_BT2_VAL_50			=	5	,		///< 	
			ANM_ID_BT2_VAL_50_LOCK		=	6	,		///< 	
			ANM_ID_BT2_VAL_51			=	7	,		///< 	
			ANM_ID_BT2_VAL_60			=	8	,		///< 	
			/// <summary>
			/// Equals 9, the AnmList length.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// BTL2_VALKYRIA ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"bt2_val_00"					,			///< 	BT2_VAL_00
			"bt2_val_10"					,			///< 	BT2_VAL_10
			"bt2_val_20"					,			///< 	BT2_VAL_20
			"bt2_val_30"					,			///< 	BT2_VAL_30
			"bt2_val_40"					,			///< 	BT2_VAL_40
			"bt2_val_50"					,			///< 	BT2_VAL_50
			"bt2_val_50_lock"				,			///< 	BT2_VAL_50_LOCK
			"bt2_val_51"					,			///< 	BT2_VAL_51
			"bt2_val_60"					,			///< 	BT2_VAL_60
		};
	}
}
