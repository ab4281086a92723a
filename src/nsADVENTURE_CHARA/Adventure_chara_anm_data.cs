namespace nsADVENTURE_CHARA
{
	/// <summary>
	/// ADVENTURE_CHARA Ui ANM 定義.
	/// </summary>
	public static class Adventure_chara_anm_data
	{
		/// <summary>
		/// ADVENTURE_CHARA ANM IDデータ.
		/// </summary>
		public enum eADVENTURE_CHARA_ANM_DATA : short
		{
			/// <summary>
			/// Values index AnmList in order; a new entry must be added in both places at the same
			/// position.
			/// </summary>
			ANM_ID_ADV_LK001_01		=	0	,		///< 	
			ANM_ID_ADV_LK001_02		=	1	,		///< 	
			ANM_ID_ADV_LK002_01		=	2	,		///< 	
			ANM_ID_ADV_LK002_02		=	3	,		///< 	
			ANM_ID_ADV_LK003_01		=	4	,		///< 	
			ANM_ID_ADV_LK003_02		=	5	,		///< 	
			/// <summary>
			/// Equals 6, the number of AnmList entries.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// ADVENTURE_CHARA ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"adv_lk001_01"					,			///< 	ADV_LK001_01
			"adv_lk001_02"					,			///< 	ADV_LK001_02
			"adv_lk002_01"					,			///< 	ADV_LK002_01
			"adv_lk002_02"					,			///< 	ADV_LK002_02
			"adv_lk003_01"					,			///< 	ADV_LK003_01
			"adv_lk003_02"					,			///< 	ADV_LK003_02
		};
	}
}
