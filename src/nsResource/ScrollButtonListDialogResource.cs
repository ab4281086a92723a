/*
 * Holds six entries in eType order, five textures and one ScriptObject path at 5, and Data(id)
 * returns resources[id]. Ids outside 0 to 5 throw IndexOutOfRangeException.
 */
using UnityEngine;

namespace nsResource{
	public partial class ScrollButtonListDialogResource : UnityResourceBase
	{
	    public enum eType
	    {
	        BG_BLACK = 0,
	        BG,
	        TITLE,
	        /// <summary>
	        /// BUTTON_CLOSE_SEL loads the _hov close file. BG and the close pair reuse the files
	        /// QuestScrollDialogResource uses for its BG and close buttons.
	        /// </summary>
	        BUTTON_CLOSE,
	        BUTTON_CLOSE_SEL,
	        SCRIPT_OBJ,

	        TYPE_NUM
	    };

	    public readonly UnityResourceBase[] resources = new UnityResourceBase[ (int)eType.TYPE_NUM]
	    {
	        new UnityResourceBase(  (short)eType.BG_BLACK, 					"2D/GUITexture/common/com_bg_black" 				),
	        new UnityResourceBase(  (short)eType.BG, 						"2D/GUITexture/quest/qst_dlg_kyu_bg" 				),
	        new UnityResourceBase(  (short)eType.TITLE, 					"2D/GUITexture/camp/message/mstx_dlg_tt_00" 		),
			new UnityResourceBase(  (short)eType.BUTTON_CLOSE, 				"2D/GUITexture/dialog/png/dlg_btn_cls_nml" 			),
			new UnityResourceBase(  (short)eType.BUTTON_CLOSE_SEL, 			"2D/GUITexture/dialog/png/dlg_btn_cls_hov" 			),
	        new UnityResourceBase(  (short)eType.SCRIPT_OBJ, 				"ScriptObject/Dialog/preMenuDialogScrollButtonList"	),
		};

	    public override UnityResourceBase Data(short id)
	    {
	        return resources[id] ;
	    }

	}
}
