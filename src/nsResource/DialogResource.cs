/*
 * Holds the shared dialog textures and dialog script objects as a fixed table of UnityResourceBase
 * entries, one per eType member. The resources array is built when an instance is created. Each
 * entry pairs its eType id, cast to short, with a path string, and Data(id) returns the entry at
 * that array position. Lookups work only because entries are listed in exactly the enum's order,
 * so an id's numeric value equals its entry's index; for example BUTTON_YES is 12 and
 * resources[12] holds dlg_btn_yes_nml.
 */
using UnityEngine;

namespace nsResource {
	public partial class DialogResource : UnityResourceBase {
		/// <summary>
		/// The enum has no underlying type given, so its members are int. They are cast to short
		/// both when the entries are built and when callers pass them to Data; all 57 values, 0
		/// through 56, fit in a short.
		/// </summary>
		public enum eType {
			// Background
			BACKGROUND,
			// Window A
			WINDOW_A,
			// Window B
			WINDOW_B,
			// Window C
			WINDOW_C,
			// Window D
			WINDOW_D,
			// Window F
			WINDOW_F,
			// Window A Border
			WINDOW_BORDER_A,
			// Window B Border
			WINDOW_BORDER_B,
			// Window C Border
			WINDOW_BORDER_C,
			// Window D Border
			WINDOW_BORDER_D,
			// Return Button
			BUTTON_RETURN,
			/// <summary>
			/// Each *_HOV member directly follows its normal member, so its value is one higher,
			/// e.g. BUTTON_RETURN 10 and BUTTON_RETURN_HOV 11. Its entry points at the _hov file
			/// where the normal entry points at the _nml file.
			/// </summary>
			BUTTON_RETURN_HOV,
			// Yes Button
			BUTTON_YES,
			BUTTON_YES_HOV,
			// No Button
			BUTTON_NO,
			BUTTON_NO_HOV,
			// OK Button
			BUTTON_OK,
			BUTTON_OK_HOV,
			// Cancel Button
			BUTTON_CANCEL,
			BUTTON_CANCEL_HOV,
			// Buy Button
			BUTTON_BUY,
			BUTTON_BUY_HOV,
			// BUY_ONLY Button
			BUTTON_BUY_ONLY,
			BUTTON_BUY_ONLY_HOV,
			// Buy P Button
			BUTTON_BUY_POINT,
			BUTTON_BUY_POINT_HOV,
			// Buy Use Button
			BUTTON_BUY_USE,
			BUTTON_BUY_USE_HOV,
			// Limit Button
			BUTTON_LIMIT,
			BUTTON_LIMIT_HOV,
			// BUTTON_FUEL_1
			BUTTON_FUEL_1,
			BUTTON_FUEL_1_HOV,
			// BUTTON_FUEL_2
			BUTTON_FUEL_2,
			BUTTON_FUEL_2_HOV,
			// BUTTON_FUEL_3
			BUTTON_FUEL_3,
			BUTTON_FUEL_3_HOV,
			// Search NAme
			BUTTON_SEARCH_NAME,
			BUTTON_SEARCH_NAME_HOV,
			// Search Rank
			BUTTON_SEARCH_RANK,
			BUTTON_SEARCH_RANK_HOV,
			// Hangame ID
			BUTTON_HANGAME_ID,
			BUTTON_HANGAME_ID_HOV,
			// Smart Phone
			BUTTON_SMART_PHONE,
			BUTTON_SMART_PHONE_HOV,
			// Deck Close
			BUTTON_DECK_CLOSE,
			BUTTON_DECK_CLOSE_HOV,
			// Deck Division
			BUTTON_DECK_DIVISION,
			BUTTON_DECK_DIVISION_HOV,
			// Deck Open
			BUTTON_DECK_OPEN,
			/// <summary>
			/// BUTTON_DECK_OPEN_HOV, 49, is the last texture member; the next member begins the
			/// script-object entries at 50.
			/// </summary>
			BUTTON_DECK_OPEN_HOV,
			// Script Obj
			SCRIPT_OBJ,
			/// <summary>
			/// SCRIPT_OBJ (50) and the members from here to SCRIPT_OBJ_AREA_SELECT (56) map to
			/// paths under ScriptObject/Dialog rather than to textures, each named preMenuDialog
			/// plus a suffix.
			/// </summary>
			SCRIPT_OBJ_ARM_INFO,
			SCRIPT_OBJ_SORT,
			SCRIPT_OBJ_QUEST_SCROLL,
			SCRIPT_OBJ_ITEM_AMOUNT,
			SCRIPT_OBJ_ITEM_SELECT,
			SCRIPT_OBJ_AREA_SELECT,
			/// <summary>
			/// TYPE_NUM is not an entry but the count, 57, and it sizes the array; new members go
			/// before it so the count grows with them.
			/// </summary>
			TYPE_NUM
		};
		
		/// <summary>
		/// Because the array size is the constant TYPE_NUM, C# rejects this initializer at compile
		/// time unless it lists exactly 57 elements, so adding an enum member without an entry
		/// fails to build. The compiler does not check order, though: an entry inserted in the
		/// wrong place shifts every later entry and makes Data return the wrong resource for those
		/// ids. Some entries here point at the same files as other tables, such as com_bg_black and
		/// the dlg_windowA_p00 border.
		/// </summary>
		public readonly UnityResourceBase[] resources = new UnityResourceBase[(int)eType.TYPE_NUM] {
			new UnityResourceBase(	(short)eType.BACKGROUND,					"2D/GUITexture/common/com_bg_black"				),
			new UnityResourceBase(	(short)eType.WINDOW_A,						"2D/GUITexture/dialog/png/dlg_windowA"				),
			new UnityResourceBase(	(short)eType.WINDOW_B,						"2D/GUITexture/dialog/png/dlg_windowB"				),
			new UnityResourceBase(	(short)eType.WINDOW_C,						"2D/GUITexture/dialog/png/dlg_windowC"				),
			new UnityResourceBase(	(short)eType.WINDOW_D,						"2D/GUITexture/dialog/png/dlg_windowD"				),
			new UnityResourceBase(	(short)eType.WINDOW_F,						"2D/GUITexture/dialog/png/dlg_windowF"				),
			new UnityResourceBase(	(short)eType.WINDOW_BORDER_A,				"2D/GUITexture/dialog/png/dlg_windowA_p00"			),
			new UnityResourceBase(	(short)eType.WINDOW_BORDER_B,				"2D/GUITexture/dialog/png/dlg_windowB_p00"			),
			new UnityResourceBase(	(short)eType.WINDOW_BORDER_C,				"2D/GUITexture/dialog/png/dlg_windowC_p00"			),
			new UnityResourceBase(	(short)eType.WINDOW_BORDER_D,				"2D/GUITexture/dialog/png/dlg_windowD_p00"			),
			new UnityResourceBase(	(short)eType.BUTTON_RETURN,					"2D/GUITexture/common/com_btn_rtn_nml"				),
			new UnityResourceBase(	(short)eType.BUTTON_RETURN_HOV,				"2D/GUITexture/common/com_btn_rtn_hov"				),
			new UnityResourceBase(	(short)eType.BUTTON_YES,					"2D/GUITexture/dialog/png/dlg_btn_yes_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_YES_HOV,				"2D/GUITexture/dialog/png/dlg_btn_yes_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_NO,						"2D/GUITexture/dialog/png/dlg_btn_no_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_NO_HOV,					"2D/GUITexture/dialog/png/dlg_btn_no_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_OK,						"2D/GUITexture/dialog/png/dlg_btn_ok_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_OK_HOV,					"2D/GUITexture/dialog/png/dlg_btn_ok_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_CANCEL,					"2D/GUITexture/dialog/png/dlg_btn_cncl_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_CANCEL_HOV,				"2D/GUITexture/dialog/png/dlg_btn_cncl_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_BUY,					"2D/GUITexture/dialog/png/dlg_btn_buy_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_BUY_HOV,				"2D/GUITexture/dialog/png/dlg_btn_buy_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_BUY_ONLY,				"2D/GUITexture/dialog/png/dlg_btn_buyB_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_BUY_ONLY_HOV,			"2D/GUITexture/dialog/png/dlg_btn_buyB_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_BUY_POINT,				"2D/GUITexture/dialog/png/dlg_btn_poin_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_BUY_POINT_HOV,			"2D/GUITexture/dialog/png/dlg_btn_poin_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_BUY_USE,				"2D/GUITexture/dialog/png/dlg_btn_use_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_BUY_USE_HOV,			"2D/GUITexture/dialog/png/dlg_btn_use_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_LIMIT,					"2D/GUITexture/dialog/png/dlg_btn_lmt_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_LIMIT_HOV,				"2D/GUITexture/dialog/png/dlg_btn_lmt_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_FUEL_1,					"2D/GUITexture/dialog/png/dlg_btn_eng1_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_FUEL_1_HOV,				"2D/GUITexture/dialog/png/dlg_btn_eng1_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_FUEL_2,					"2D/GUITexture/dialog/png/dlg_btn_eng2_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_FUEL_2_HOV,				"2D/GUITexture/dialog/png/dlg_btn_eng2_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_FUEL_3,					"2D/GUITexture/dialog/png/dlg_btn_eng3_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_FUEL_3_HOV,				"2D/GUITexture/dialog/png/dlg_btn_eng3_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_SEARCH_NAME,			"2D/GUITexture/dialog/png/dlg_btn_nam_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_SEARCH_NAME_HOV,		"2D/GUITexture/dialog/png/dlg_btn_nam_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_SEARCH_RANK,			"2D/GUITexture/dialog/png/dlg_btn_rnk_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_SEARCH_RANK_HOV,		"2D/GUITexture/dialog/png/dlg_btn_rnk_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_HANGAME_ID,				"2D/GUITexture/dialog/png/dlg_btn_hangame_nml"		),
			new UnityResourceBase(	(short)eType.BUTTON_HANGAME_ID_HOV,			"2D/GUITexture/dialog/png/dlg_btn_hangame_hov"		),
			new UnityResourceBase(	(short)eType.BUTTON_SMART_PHONE,			"2D/GUITexture/dialog/png/dlg_btn_smphone_nml"		),
			new UnityResourceBase(	(short)eType.BUTTON_SMART_PHONE_HOV,		"2D/GUITexture/dialog/png/dlg_btn_smphone_hov"		),
			new UnityResourceBase(	(short)eType.BUTTON_DECK_CLOSE,				"2D/GUITexture/dialog/png/dlg_btn_frm1_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_DECK_CLOSE_HOV,			"2D/GUITexture/dialog/png/dlg_btn_frm1_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_DECK_DIVISION,			"2D/GUITexture/dialog/png/dlg_btn_frm2_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_DECK_DIVISION_HOV,		"2D/GUITexture/dialog/png/dlg_btn_frm2_hov"			),
			new UnityResourceBase(	(short)eType.BUTTON_DECK_OPEN,				"2D/GUITexture/dialog/png/dlg_btn_frm3_nml"			),
			new UnityResourceBase(	(short)eType.BUTTON_DECK_OPEN_HOV,			"2D/GUITexture/dialog/png/dlg_btn_frm3_hov"			),
			new UnityResourceBase(	(short)eType.SCRIPT_OBJ,					"ScriptObject/Dialog/preMenuDialogCommon"			),
			new UnityResourceBase(	(short)eType.SCRIPT_OBJ_ARM_INFO,			"ScriptObject/Dialog/preMenuDialogArmInfo"			),
			new UnityResourceBase(	(short)eType.SCRIPT_OBJ_SORT,				"ScriptObject/Dialog/preMenuDialogSort"				),
			new UnityResourceBase(	(short)eType.SCRIPT_OBJ_QUEST_SCROLL,		"ScriptObject/Dialog/preMenuDialogQuestScroll"		),
			new UnityResourceBase(	(short)eType.SCRIPT_OBJ_ITEM_AMOUNT,		"ScriptObject/Dialog/preMenuDialogItemAmount"		),
			new UnityResourceBase(	(short)eType.SCRIPT_OBJ_ITEM_SELECT,			"ScriptObject/Dialog/preMenuDialogItemSelect"		),
			new UnityResourceBase(	(short)eType.SCRIPT_OBJ_AREA_SELECT,			"ScriptObject/Dialog/preMenuDialogAreaSelect"		),
		};
		
		/// <summary>
		/// Returns the entry whose position equals id and does no bounds check of its own, so an id
		/// below 0 or above 56 makes the array access throw IndexOutOfRangeException. The argument
		/// is a short, so callers cast an eType member; e.g. Data((short)eType.BUTTON_OK) yields
		/// the dlg_btn_ok_nml entry at index 16.
		/// </summary>
		public override UnityResourceBase Data(short id){
			return resources[id] ;
		}
	}
}
