/*
 * Holds 12 texture entries, listed in eType order so Data(id) can return resources[id] directly;
 * e.g. TITLE_REWARD, 3, gives qst_dlg_tt_01.
 */
using UnityEngine;

namespace nsResource{
	public class QuestScrollDialogResource : UnityResourceBase
	{
	    public enum eType : short
	    {
	        BG_BLACK = 0,
	        BG,
	        TITLE_HELP,
	        TITLE_REWARD,
	        BUTTON_OK,
	        BUTTON_OK_HOV,
	        /// <summary>
	        /// The area-select members take values 6 through 8: a window, then a bar and the bar's
	        /// hover state. All three load from the quest folder.
	        /// </summary>
	        AREASELECT_BG,
	        AREASELECT_BTN,
	        AREASELECT_BTN_HOV,
	        /// <summary>
	        /// ACQUIRED, 9, loads qst_dlg_packfin from dialog/png rather than from quest.
	        /// </summary>
	        ACQUIRED,
	        BUTTON_CLOSE,
	        BUTTON_CLOSE_HOV,
	        TYPE_NUM
	    };

	    /// <summary>
	    /// The initializer must have exactly TYPE_NUM, 12, elements to compile, but its order is
	    /// unchecked and must match the enum.
	    /// </summary>
	    public readonly UnityResourceBase[] resources = new UnityResourceBase[ (int)eType.TYPE_NUM]
	    {
	        new UnityResourceBase(  (short)eType.BG_BLACK, 					"2D/GUITexture/common/com_bg_black" 				),
	        new UnityResourceBase(  (short)eType.BG, 						"2D/GUITexture/quest/qst_dlg_kyu_bg"				),
	        new UnityResourceBase(  (short)eType.TITLE_HELP, 				"2D/GUITexture/quest/qst_dlg_tt_00"					),
	        new UnityResourceBase(  (short)eType.TITLE_REWARD, 				"2D/GUITexture/quest/qst_dlg_tt_01"					),
	        new UnityResourceBase(  (short)eType.BUTTON_OK, 				"2D/GUITexture/dialog/png/dlg_btn_ok_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_OK_HOV, 			"2D/GUITexture/dialog/png/dlg_btn_ok_hov"			),
	        new UnityResourceBase(  (short)eType.AREASELECT_BG, 			"2D/GUITexture/quest/qst_dlg_areasel_win"			),
	        new UnityResourceBase(  (short)eType.AREASELECT_BTN, 			"2D/GUITexture/quest/qst_dlg_areasel_bar_nml"		),
	        new UnityResourceBase(  (short)eType.AREASELECT_BTN_HOV, 		"2D/GUITexture/quest/qst_dlg_areasel_bar_hov"		),
	        new UnityResourceBase(  (short)eType.ACQUIRED, 					"2D/GUITexture/dialog/png/qst_dlg_packfin"			),
			new UnityResourceBase(  (short)eType.BUTTON_CLOSE, 				"2D/GUITexture/dialog/png/dlg_btn_cls_nml"		),
			new UnityResourceBase(  (short)eType.BUTTON_CLOSE_HOV, 			"2D/GUITexture/dialog/png/dlg_btn_cls_hov"		),
	    };

	    /// <summary>
	    /// Ids outside 0 to 11 throw IndexOutOfRangeException.
	    /// </summary>
	    public override UnityResourceBase Data(short id)
	    {
	        return resources[id] ;
	    }

	}
}
