/*
 * Lists the CAMP_COMMUNITY animation names. Each enum value, cast to int, indexes the matching
 * string in AnmList, so the two lists must always change together and in the same order.
 */
namespace nsCAMP_COMMUNITY
{
	/// <summary>
	/// CAMP_COMMUNITY Ui ANM 定義.
	/// </summary>
	public static class camp_community_anm_data
	{
		/// <summary>
		/// CAMP_COMMUNITY ANM IDデータ.
		/// </summary>
		public enum eCAMP_COMMUNITY_ANM_DATA : short
		{
			/// <summary>
			/// IDs 0 to 16 follow the alphabetical order of the strings, so entries that share a
			/// prefix such as mbd or plof sit next to each other. A new name goes at its sorted
			/// position in both lists, and every later value is renumbered.
			/// </summary>
			ANM_ID_CMP_CMY_BS			=	0	,		///< 	
			ANM_ID_CMP_CMY_BS_BTN		=	1	,		///< 	
			ANM_ID_CMP_CMY_GUTS			=	2	,		///< 	
			ANM_ID_CMP_CMY_GUTS_BTN		=	3	,		///< 	
			ANM_ID_CMP_CMY_LST_BS		=	4	,		///< 	
			ANM_ID_CMP_CMY_LST_P1		=	5	,		///< 	
			ANM_ID_CMP_CMY_LST_P2		=	6	,		///< 	
			ANM_ID_CMP_CMY_MBD_BS		=	7	,		///< 	
			ANM_ID_CMP_CMY_MBD_BTN		=	8	,		///< 	
			ANM_ID_CMP_CMY_MBD_P1		=	9	,		///< 	
			ANM_ID_CMP_CMY_MBD_P2		=	10	,		///< 	
			ANM_ID_CMP_CMY_MBD_P3		=	11	,		///< 	
			ANM_ID_CMP_CMY_PLOF_BASE	=	12	,		///< 	
			ANM_ID_CMP_CMY_PLOF_P2		=	13	,		///< 	
			ANM_ID_CMP_CMY_PLOF_P3		=	14	,		///< 	
			ANM_ID_CMP_CMY_REKI_BASE	=	15	,		///< 	
			ANM_ID_CMP_CMY_RGST			=	16	,		///< 	
			/// <summary>
			/// Implicitly 17, one past CMP_CMY_RGST and equal to AnmList.Length. A check such as id
			/// &lt; ANM_ID_TERMINAL keeps an index inside the array.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// CAMP_COMMUNITY ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"cmp_cmy_bs"					,			///< 	CMP_CMY_BS
			"cmp_cmy_bs_btn"				,			///< 	CMP_CMY_BS_BTN
			"cmp_cmy_guts"					,			///< 	CMP_CMY_GUTS
			"cmp_cmy_guts_btn"				,			///< 	CMP_CMY_GUTS_BTN
			"cmp_cmy_lst_bs"				,			///< 	CMP_CMY_LST_BS
			"cmp_cmy_lst_p1"				,			///< 	CMP_CMY_LST_P1
			"cmp_cmy_lst_p2"				,			///< 	CMP_CMY_LST_P2
			"cmp_cmy_mbd_bs"				,			///< 	CMP_CMY_MBD_BS
			"cmp_cmy_mbd_btn"				,			///< 	CMP_CMY_MBD_BTN
			"cmp_cmy_mbd_p1"				,			///< 	CMP_CMY_MBD_P1
			"cmp_cmy_mbd_p2"				,			///< 	CMP_CMY_MBD_P2
			"cmp_cmy_mbd_p3"				,			///< 	CMP_CMY_MBD_P3
			"cmp_cmy_plof_base"				,			///< 	CMP_CMY_PLOF_BASE
			"cmp_cmy_plof_p2"				,			///< 	CMP_CMY_PLOF_P2
			"cmp_cmy_plof_p3"				,			///< 	CMP_CMY_PLOF_P3
			"cmp_cmy_reki_base"				,			///< 	CMP_CMY_REKI_BASE
			"cmp_cmy_rgst"					,			///< 	CMP_CMY_RGST
		};
	}
}
