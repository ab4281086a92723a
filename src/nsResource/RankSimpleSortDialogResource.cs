/*
 * Holds the textures of a ranking sort dialog and its script object as 53 entries in eType order,
 * so Data(id) returns resources[id] with each member's value as its index. Apart from a return
 * button pair, a backdrop and a window, the table is twelve sort labels with four states each,
 * followed by one ScriptObject path at 52. The label textures come in an A set and a B set under
 * camp/ranking, each with _nml and _hov files. The texture number in a file name does not always
 * match the label's position.
 */
using UnityEngine;

namespace nsResource{
	public partial class RankSimpleSortDialogResource : UnityResourceBase
	{
	    /// <summary>
	    /// Members are int and are cast to short for the entries and for Data. The explicit RETURN
	    /// = 0 makes the return pair 0 and 1 and the two backgrounds 2 and 3.
	    /// </summary>
	    public enum eType
	    {
	        RETURN = 0,
	        /// <summary>
	        /// RETURN_SEL loads com_btn_rtn_hov, the same file DialogResource uses for
	        /// BUTTON_RETURN_HOV.
	        /// </summary>
	        RETURN_SEL,

	        BG_BLACK,
	        BG,
	        /// <summary>
	        /// Each label takes four consecutive values: plain (A _nml), HOV (A _hov), SEL (B _nml)
	        /// and SEL_HOV (B _hov). Label k, counting FAME as 0, starts at 4 + 4k, so KILLS, k =
	        /// 4, is 20 and KILLS_SEL_HOV is 23.
	        /// </summary>
	        LABEL_FAME,			
	        LABEL_FAME_HOV,		
	        LABEL_FAME_SEL,		
	        LABEL_FAME_SEL_HOV,
	        LABEL_DIVISION, 	
	        LABEL_DIVISION_HOV, 
	        LABEL_DIVISION_SEL, 
	        LABEL_DIVISION_SEL_HOV,
	        LABEL_DISCOVERY, 	
	        LABEL_DISCOVERY_HOV, 
	        LABEL_DISCOVERY_SEL, 
	        LABEL_DISCOVERY_SEL_HOV,
	        LABEL_GET_MEDAL, 	
	        LABEL_GET_MEDAL_HOV, 
	        LABEL_GET_MEDAL_SEL, 
	        LABEL_GET_MEDAL_SEL_HOV,
	        LABEL_KILLS, 		
	        LABEL_KILLS_HOV, 	
	        LABEL_KILLS_SEL, 	
	        LABEL_KILLS_SEL_HOV,
	        LABEL_EVENT, 		
	        LABEL_EVENT_HOV, 	
	        LABEL_EVENT_SEL, 	
	        LABEL_EVENT_SEL_HOV,
	        LABEL_ASCENDANCY,	
	        LABEL_ASCENDANCY_HOV,	
	        LABEL_ASCENDANCY_SEL,	
	        LABEL_ASCENDANCY_SEL_HOV,
			/// <summary>
			/// COMBUTPOWER, 32 to 35, uses texture number 07, the last label in the run where the
			/// file number equals k.
			/// </summary>
			LABEL_COMBUTPOWER,
			LABEL_COMBUTPOWER_HOV,
			LABEL_COMBUTPOWER_SEL,
			LABEL_COMBUTPOWER_SEL_HOV,
			/// <summary>
			/// ARENA_SINGLE, 36 to 39, uses texture number 10, not 08. Numbers 08 and 09 go to
			/// ARENA_DIVISION_IN and ARENA_DIVISION_ACE below.
			/// </summary>
			LABEL_ARENA_SINGLE,
			LABEL_ARENA_SINGLE_HOV,
			LABEL_ARENA_SINGLE_SEL,
			LABEL_ARENA_SINGLE_SEL_HOV,
			/// <summary>
			/// ARENA_DIVISION, 40 to 43, points at the same four rnk_srt_*_01 files as
			/// LABEL_DIVISION, 8 to 11, so the two labels draw identically.
			/// </summary>
			LABEL_ARENA_DIVISION,
			LABEL_ARENA_DIVISION_HOV,
			LABEL_ARENA_DIVISION_SEL,
			LABEL_ARENA_DIVISION_SEL_HOV,
			LABEL_ARENA_DIVISION_IN,
			LABEL_ARENA_DIVISION_IN_HOV,
			LABEL_ARENA_DIVISION_IN_SEL,
			LABEL_ARENA_DIVISION_IN_SEL_HOV,
			LABEL_ARENA_DIVISION_ACE,
			LABEL_ARENA_DIVISION_ACE_HOV,
			LABEL_ARENA_DIVISION_ACE_SEL,
			LABEL_ARENA_DIVISION_ACE_SEL_HOV,

	        /// <summary>
	        /// SCRIPT_OBJ, 52, is the only non-texture entry and names
	        /// ScriptObject/Dialog/preMenuDialogSortRanking.
	        /// </summary>
	        SCRIPT_OBJ,
			
	        /// <summary>
	        /// TYPE_NUM is 53 and sizes the array.
	        /// </summary>
	        TYPE_NUM
	    };

	    /// <summary>
	    /// C# rejects the initializer unless it lists exactly 53 elements, so an enum member with
	    /// no entry fails to compile. Order is not checked, and an entry put out of place shifts
	    /// every later lookup. When adding a label, insert its four entries in plain, HOV, SEL,
	    /// SEL_HOV order before SCRIPT_OBJ so the enum and the array stay aligned.
	    /// </summary>
	    public readonly UnityResourceBase[] resources = new UnityResourceBase[ (int)eType.TYPE_NUM]
		{
			new UnityResourceBase(  (short)eType.RETURN, 					"2D/GUITexture/common/com_btn_rtn_nml" 							),
			new UnityResourceBase(  (short)eType.RETURN_SEL, 				"2D/GUITexture/common/com_btn_rtn_hov" 							),
			
			new UnityResourceBase(  (short)eType.BG_BLACK, 					"2D/GUITexture/common/com_bg_black" 							),
			new UnityResourceBase(  (short)eType.BG, 						"2D/GUITexture/camp/ranking/rnk_srt_scr" 						),
			new UnityResourceBase(  (short)eType.LABEL_FAME, 				"2D/GUITexture/camp/ranking/rnk_srt_A_00_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_FAME_HOV, 			"2D/GUITexture/camp/ranking/rnk_srt_A_00_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_FAME_SEL, 			"2D/GUITexture/camp/ranking/rnk_srt_B_00_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_FAME_SEL_HOV, 		"2D/GUITexture/camp/ranking/rnk_srt_B_00_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_DIVISION, 			"2D/GUITexture/camp/ranking/rnk_srt_A_01_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_DIVISION_HOV, 		"2D/GUITexture/camp/ranking/rnk_srt_A_01_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_DIVISION_SEL, 		"2D/GUITexture/camp/ranking/rnk_srt_B_01_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_DIVISION_SEL_HOV, 	"2D/GUITexture/camp/ranking/rnk_srt_B_01_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_DISCOVERY, 			"2D/GUITexture/camp/ranking/rnk_srt_A_02_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_DISCOVERY_HOV, 		"2D/GUITexture/camp/ranking/rnk_srt_A_02_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_DISCOVERY_SEL, 		"2D/GUITexture/camp/ranking/rnk_srt_B_02_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_DISCOVERY_SEL_HOV, 	"2D/GUITexture/camp/ranking/rnk_srt_B_02_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_GET_MEDAL, 			"2D/GUITexture/camp/ranking/rnk_srt_A_03_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_GET_MEDAL_HOV, 		"2D/GUITexture/camp/ranking/rnk_srt_A_03_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_GET_MEDAL_SEL, 		"2D/GUITexture/camp/ranking/rnk_srt_B_03_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_GET_MEDAL_SEL_HOV, 	"2D/GUITexture/camp/ranking/rnk_srt_B_03_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_KILLS, 				"2D/GUITexture/camp/ranking/rnk_srt_A_04_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_KILLS_HOV, 			"2D/GUITexture/camp/ranking/rnk_srt_A_04_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_KILLS_SEL, 			"2D/GUITexture/camp/ranking/rnk_srt_B_04_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_KILLS_SEL_HOV, 		"2D/GUITexture/camp/ranking/rnk_srt_B_04_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_EVENT, 				"2D/GUITexture/camp/ranking/rnk_srt_A_05_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_EVENT_HOV, 			"2D/GUITexture/camp/ranking/rnk_srt_A_05_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_EVENT_SEL, 			"2D/GUITexture/camp/ranking/rnk_srt_B_05_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_EVENT_SEL_HOV, 		"2D/GUITexture/camp/ranking/rnk_srt_B_05_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_ASCENDANCY, 			"2D/GUITexture/camp/ranking/rnk_srt_A_06_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_ASCENDANCY_HOV, 		"2D/GUITexture/camp/ranking/rnk_srt_A_06_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_ASCENDANCY_SEL, 		"2D/GUITexture/camp/ranking/rnk_srt_B_06_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_ASCENDANCY_SEL_HOV,	"2D/GUITexture/camp/ranking/rnk_srt_B_06_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_COMBUTPOWER, 		"2D/GUITexture/camp/ranking/rnk_srt_A_07_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_COMBUTPOWER_HOV, 	"2D/GUITexture/camp/ranking/rnk_srt_A_07_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_COMBUTPOWER_SEL, 	"2D/GUITexture/camp/ranking/rnk_srt_B_07_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_COMBUTPOWER_SEL_HOV,	"2D/GUITexture/camp/ranking/rnk_srt_B_07_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_SINGLE, 		"2D/GUITexture/camp/ranking/rnk_srt_A_10_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_SINGLE_HOV, 	"2D/GUITexture/camp/ranking/rnk_srt_A_10_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_SINGLE_SEL, 	"2D/GUITexture/camp/ranking/rnk_srt_B_10_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_SINGLE_SEL_HOV,"2D/GUITexture/camp/ranking/rnk_srt_B_10_hov" 					),


			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION, 			"2D/GUITexture/camp/ranking/rnk_srt_A_01_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_HOV, 		"2D/GUITexture/camp/ranking/rnk_srt_A_01_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_SEL, 		"2D/GUITexture/camp/ranking/rnk_srt_B_01_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_SEL_HOV,	"2D/GUITexture/camp/ranking/rnk_srt_B_01_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_IN, 		"2D/GUITexture/camp/ranking/rnk_srt_A_08_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_IN_HOV, 	"2D/GUITexture/camp/ranking/rnk_srt_A_08_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_IN_SEL, 	"2D/GUITexture/camp/ranking/rnk_srt_B_08_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_IN_SEL_HOV,"2D/GUITexture/camp/ranking/rnk_srt_B_08_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_ACE, 		"2D/GUITexture/camp/ranking/rnk_srt_A_09_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_ACE_HOV, 	"2D/GUITexture/camp/ranking/rnk_srt_A_09_hov" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_ACE_SEL, 	"2D/GUITexture/camp/ranking/rnk_srt_B_09_nml" 					),
			new UnityResourceBase(  (short)eType.LABEL_ARENA_DIVISION_ACE_SEL_HOV,"2D/GUITexture/camp/ranking/rnk_srt_B_09_hov" 					),

			new UnityResourceBase(  (short)eType.SCRIPT_OBJ, 				"ScriptObject/Dialog/preMenuDialogSortRanking" 					),
	    };

	    /// <summary>
	    /// Returns the entry at index id; ids outside 0 to 52 throw IndexOutOfRangeException. For
	    /// example, Data((short)eType.LABEL_EVENT_SEL) reads index 26, rnk_srt_B_05_nml.
	    /// </summary>
	    public override UnityResourceBase Data(short id)
	    {
	        return resources[id] ;
	    }
	}
}
