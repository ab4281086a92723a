/*
 * Maps each BTL2_INTERFACE animation ID to its animation name. An enum value, cast from its short
 * backing type to int, is the index into AnmList, so entry N of the enum and string N of the array
 * must name the same animation.
 */
namespace nsBTL2_INTERFACE
{
	/// <summary>
	/// BTL2_INTERFACE Ui ANM 定義.
	/// </summary>
	public static class btl2_interface_anm_data
	{
		/// <summary>
		/// BTL2_INTERFACE ANM IDデータ.
		/// </summary>
		public enum eBTL2_INTERFACE_ANM_DATA : short
		{
			/// <summary>
			/// Values run from 0 to 24 with no gaps, in the alphabetical order of the name strings.
			/// Adding a name in the middle means renumbering every later value and inserting its
			/// string at the same position in AnmList.
			/// </summary>
			ANM_ID_BT2_HBS00			=	0	,		///< 	
			ANM_ID_BT2_HBS01			=	1	,		///< 	
			ANM_ID_BT2_INT_BASE			=	2	,		///< 	
			ANM_ID_BT2_INT_CHA			=	3	,		///< 	
			ANM_ID_BT2_INT_COMBI		=	4	,		///< 	
			ANM_ID_BT2_INT_COMBI2_0		=	5	,		///< 	
			ANM_ID_BT2_INT_COMBI2_1		=	6	,		///< 	
			ANM_ID_BT2_INT_COMBI2_2		=	7	,		///< 	
			ANM_ID_BT2_INT_COMBI2_3		=	8	,		///< 	
			ANM_ID_BT2_INT_COMP			=	9	,		///< 	
			ANM_ID_BT2_INT_COVER		=	10	,		///< 	
			ANM_ID_BT2_INT_COVER2		=	11	,		///< 	
			ANM_ID_BT2_INT_EF			=	12	,		///< 	
			ANM_ID_BT2_INT_EVT			=	13	,		///< 	
			ANM_ID_BT2_INT_FAILED		=	14	,		///< 	
			ANM_ID_BT2_INT_FINDBOSS		=	15	,		///< 	
			ANM_ID_BT2_INT_GAUGE		=	16	,		///< 	
			ANM_ID_BT2_INT_LAND			=	17	,		///< 	
			ANM_ID_BT2_INT_LEADER		=	18	,		///< 	
			ANM_ID_BT2_INT_NUM			=	19	,		///< 	
			/// <summary>
			/// The string for this entry is bt2_int_numBs, with a capital B, and the one below is
			/// bt2_int_numW. These names cannot be rebuilt by lowercasing the enum identifier, so
			/// read them from AnmList.
			/// </summary>
			ANM_ID_BT2_INT_NUMBS		=	20	,		///< 	
			ANM_ID_BT2_INT_NUMW			=	21	,		///< 	
			ANM_ID_BT2_INT_ORDER		=	22	,		///< 	
			ANM_ID_BT2_INT_SKIP			=	23	,		///< 	
			ANM_ID_BT2_INT_START		=	24	,		///< 	
			/// <summary>
			/// Left implicit, so it takes the value 25, one past the last ID and equal to
			/// AnmList.Length. It works as a count or an exclusive upper bound, not as an index.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// BTL2_INTERFACE ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"bt2_hbs00"						,			///< 	BT2_HBS00
			"bt2_hbs01"						,			///< 	BT2_HBS01
			"bt2_int_base"					,			///< 	BT2_INT_BASE
			"bt2_int_cha"  					,			///< 	BT2_INT_CHA  
			"bt2_int_combi"					,			///< 	BT2_INT_COMBI
			"bt2_int_combi2_0"				,			///< 	BT2_INT_COMBI2_0
			"bt2_int_combi2_1"				,			///< 	BT2_INT_COMBI2_1
			"bt2_int_combi2_2"				,			///< 	BT2_INT_COMBI2_2
			"bt2_int_combi2_3"				,			///< 	BT2_INT_COMBI2_3
			"bt2_int_comp"   				,			///< 	BT2_INT_COMP   
			"bt2_int_cover"  				,			///< 	BT2_INT_COVER  
			"bt2_int_cover2" 				,			///< 	BT2_INT_COVER2 
			"bt2_int_ef"     				,			///< 	BT2_INT_EF     
			"bt2_int_evt"    				,			///< 	BT2_INT_EVT    
			"bt2_int_failed" 				,			///< 	BT2_INT_FAILED 
			"bt2_int_findboss" 				,			///< 	BT2_INT_FINDBOSS 
			"bt2_int_gauge"  				,			///< 	BT2_INT_GAUGE  
			"bt2_int_land"   				,			///< 	BT2_INT_LAND   
			"bt2_int_leader" 				,			///< 	BT2_INT_LEADER 
			"bt2_int_num"    				,			///< 	BT2_INT_NUM    
			"bt2_int_numBs" 				,			///< 	BT2_INT_NUMBS 
			"bt2_int_numW"   				,			///< 	BT2_INT_NUMW   
			"bt2_int_order"  				,			///< 	BT2_INT_ORDER  
			"bt2_int_skip"   				,			///< 	BT2_INT_SKIP   
			"bt2_int_start"  				,			///< 	BT2_INT_START  
		};
	}
}
