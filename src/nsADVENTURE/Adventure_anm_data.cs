namespace nsADVENTURE
{
	/// <summary>
	/// ADVENTURE Ui ANM 定義.
	/// </summary>
	public static class Adventure_anm_data
	{
		/// <summary>
		/// ADVENTURE ANM IDデータ.
		/// </summary>
		public enum eADVENTURE_ANM_DATA : short
		{
			/// <summary>
			/// Each value is an index into AnmList below; the two lists must keep the same order
			/// and count.
			/// </summary>
			ANM_ID_ADV_ARROW				=	0	,		///< 	
			ANM_ID_ADV_BG					=	1	,		///< 	
			ANM_ID_ADV_BG_TEST				=	2	,		///< 	
			ANM_ID_ADV_BG_TEST_INSIDE		=	3	,		///< 	
			ANM_ID_ADV_BTN					=	4	,		///< 	
			ANM_ID_ADV_CHR_ANIM00			=	5	,		///< 	
			ANM_ID_ADV_CHR_ANIM01			=	6	,		///< 	
			ANM_ID_ADV_CHR_WAKU				=	7	,		///< 	
			ANM_ID_ADV_EFF00_EXCLAM			=	8	,		///< 	
			ANM_ID_ADV_EFF01_GOAWAY			=	9	,		///< 	
			/// <summary>
			/// Equals the number of entries, 10, so it matches AnmList.Length and can bound loops.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// ADVENTURE ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"adv_arrow"							,			///< 	ADV_ARROW
			"adv_bg"							,			///< 	ADV_BG
			"adv_bg_test"						,			///< 	ADV_BG_TEST
			"adv_bg_test_inside"				,			///< 	ADV_BG_TEST_INSIDE
			"adv_btn"							,			///< 	ADV_BTN
			"adv_chr_anim00"					,			///< 	ADV_CHR_ANIM00
			"adv_chr_anim01"					,			///< 	ADV_CHR_ANIM01
			"adv_chr_waku"						,			///< 	ADV_CHR_WAKU
			"adv_eff00_exclam"					,			///< 	ADV_EFF00_EXCLAM
			"adv_eff01_goaway"					,			///< 	ADV_EFF01_GOAWAY
		};
	}
}
