/*
 * Holds 16 texture entries in eType order, and Data(id) returns resources[id], so each member's
 * value is its entry's index; e.g. BUTTON_BUY_GP, 8, gives dlg_btn_gp_nml. Several paths are
 * shared with other tables: BG_D and SEPARATOR_A use the same files as DialogResource's WINDOW_D
 * and WINDOW_BORDER_A, and the cancel pair uses the gatsha cancel files.
 */
using UnityEngine;

namespace nsResource{
	public class ItemSelectDialogResource : UnityResourceBase
	{
	    public enum eType : short
	    {
	        BG_BLACK = 0,
	        BG_D,
	        BG_E,
	        SEPARATOR_A,
	        SEPARATOR_D,
	        /// <summary>
	        /// USE, BUY_GP and BUY_DCT each take three consecutive values, normal, hover and off,
	        /// so USE_OFF is 7 and BUY_DCT_OFF is 13.
	        /// </summary>
	        BUTTON_USE,
	        BUTTON_USE_HOV,
	        BUTTON_USE_OFF,
	        BUTTON_BUY_GP,
	        BUTTON_BUY_GP_HOV,
	        BUTTON_BUY_GP_OFF,
	        BUTTON_BUY_DCT,
	        BUTTON_BUY_DCT_HOV,
	        BUTTON_BUY_DCT_OFF,
	        BUTTON_CANCEL,
	        BUTTON_CANCEL_HOV,
	        TYPE_NUM
	    };

	    /// <summary>
	    /// The initializer must list exactly TYPE_NUM, 16, elements to compile. Order is not
	    /// checked, so the entries must stay aligned with the enum.
	    /// </summary>
	    public readonly UnityResourceBase[] resources = new UnityResourceBase[ (int)eType.TYPE_NUM]
	    {
	        new UnityResourceBase(  (short)eType.BG_BLACK, 					"2D/GUITexture/common/com_bg_black" 				),
	        new UnityResourceBase(  (short)eType.BG_D, 						"2D/GUITexture/dialog/png/dlg_windowD"				),
	        new UnityResourceBase(  (short)eType.BG_E, 						"2D/GUITexture/dialog/png/dlg_windowE"				),
	        new UnityResourceBase(  (short)eType.SEPARATOR_A, 				"2D/GUITexture/dialog/png/dlg_windowA_p00"			),
	        new UnityResourceBase(  (short)eType.SEPARATOR_D, 				"2D/GUITexture/dialog/png/dlg_windowD_p00"			),
	        new UnityResourceBase(  (short)eType.BUTTON_USE, 				"2D/GUITexture/dialog/png/dlg_btn_use2_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_USE_HOV, 			"2D/GUITexture/dialog/png/dlg_btn_use2_hov"			),
	        new UnityResourceBase(  (short)eType.BUTTON_USE_OFF, 			"2D/GUITexture/dialog/png/dlg_btn_use2_of_nml"		),
	        new UnityResourceBase(  (short)eType.BUTTON_BUY_GP, 			"2D/GUITexture/dialog/png/dlg_btn_gp_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_BUY_GP_HOV, 		"2D/GUITexture/dialog/png/dlg_btn_gp_hov"			),
	        new UnityResourceBase(  (short)eType.BUTTON_BUY_GP_OFF, 		"2D/GUITexture/dialog/png/dlg_btn_gp_of_nml"		),
	        new UnityResourceBase(  (short)eType.BUTTON_BUY_DCT, 			"2D/GUITexture/dialog/png/dlg_btn_dct_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_BUY_DCT_HOV, 		"2D/GUITexture/dialog/png/dlg_btn_dct_hov"			),
	        new UnityResourceBase(  (short)eType.BUTTON_BUY_DCT_OFF, 		"2D/GUITexture/dialog/png/dlg_btn_dct_of_nml"		),
			new UnityResourceBase(  (short)eType.BUTTON_CANCEL, 		"2D/GUITexture/gatsha/cd_shop_mlt_cncl_nml"		),
			new UnityResourceBase(  (short)eType.BUTTON_CANCEL_HOV, 	"2D/GUITexture/gatsha/cd_shop_mlt_cncl_hov"		),
	    };

	    /// <summary>
	    /// Ids outside 0 to 15 throw IndexOutOfRangeException.
	    /// </summary>
	    public override UnityResourceBase Data(short id)
	    {
	        return resources[id] ;
	    }

	}
}
