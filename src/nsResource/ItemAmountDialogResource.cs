/*
 * Holds 22 texture entries, one per eType member before TYPE_NUM, each pairing the member's short
 * id with a path under 2D/GUITexture. Data(id) returns resources[id], which works because the
 * entries follow the enum's order exactly, so BUTTON_MAX, value 8, finds cd_shop_mlt_max_nml.
 */
using UnityEngine;

namespace nsResource{
	public partial class ItemAmountDialogResource : UnityResourceBase
	{
	    /// <summary>
	    /// The enum is backed by short, matching Data's parameter, so a member is passed as
	    /// (short)eType.X. BG_BLACK = 0 pins the start, so every value is its array index.
	    /// </summary>
	    public enum eType : short
	    {
	        BG_BLACK = 0,
	        BG,
	        /// <summary>
	        /// MINUS, PLUS, MAX and LIMIT each come as three consecutive members, normal, hover and
	        /// off, at offsets 0, 1 and 2; e.g. PLUS is 5, PLUS_HOV 6 and PLUS_OFF 7. The off
	        /// entries use the _of_nml files.
	        /// </summary>
	        BUTTON_MINUS,
	        BUTTON_MINUS_HOV,
	        BUTTON_MINUS_OFF,
	        BUTTON_PLUS,
	        BUTTON_PLUS_HOV,
	        BUTTON_PLUS_OFF,
	        BUTTON_MAX,
	        BUTTON_MAX_HOV,
	        BUTTON_MAX_OFF,
	        BUTTON_LIMIT,
	        BUTTON_LIMIT_HOV,
	        BUTTON_LIMIT_OFF,
	        BUTTON_BUY,
	        BUTTON_BUY_HOV,
	        /// <summary>
	        /// The SELL pair, 16 and 17, loads from dialog/png while the other buttons here load
	        /// from gatsha. BUY, SELL, CANCEL and INPUT_BOX have no off state.
	        /// </summary>
	        BUTTON_SELL,
	        BUTTON_SELL_HOV,
	        BUTTON_CANCEL,
	        BUTTON_CANCEL_HOV,
			INPUT_BOX,
			INPUT_BOX_HOV,
	        TYPE_NUM
	    };

	    /// <summary>
	    /// C# requires exactly TYPE_NUM, here 22, initializer elements, so a new member without an
	    /// entry fails to compile. A misordered entry still compiles, however, and shifts every
	    /// later lookup.
	    /// </summary>
	    public readonly UnityResourceBase[] resources = new UnityResourceBase[ (int)eType.TYPE_NUM]
	    {
	        new UnityResourceBase(  (short)eType.BG_BLACK, 					"2D/GUITexture/common/com_bg_black" 				),
	        new UnityResourceBase(  (short)eType.BG, 						"2D/GUITexture/gatsha/cd_shop_mlt_win"				),
	        new UnityResourceBase(  (short)eType.BUTTON_MINUS, 				"2D/GUITexture/gatsha/cd_shop_mlt_dw_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_MINUS_HOV, 			"2D/GUITexture/gatsha/cd_shop_mlt_dw_hov"			),
	        new UnityResourceBase(  (short)eType.BUTTON_MINUS_OFF, 			"2D/GUITexture/gatsha/cd_shop_mlt_dw_of_nml"		),
	        new UnityResourceBase(  (short)eType.BUTTON_PLUS, 				"2D/GUITexture/gatsha/cd_shop_mlt_up_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_PLUS_HOV, 			"2D/GUITexture/gatsha/cd_shop_mlt_up_hov"			),
	        new UnityResourceBase(  (short)eType.BUTTON_PLUS_OFF, 			"2D/GUITexture/gatsha/cd_shop_mlt_up_of_nml"		),
	        new UnityResourceBase(  (short)eType.BUTTON_MAX, 				"2D/GUITexture/gatsha/cd_shop_mlt_max_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_MAX_HOV, 			"2D/GUITexture/gatsha/cd_shop_mlt_max_hov"			),
	        new UnityResourceBase(  (short)eType.BUTTON_MAX_OFF, 			"2D/GUITexture/gatsha/cd_shop_mlt_max_of_nml"		),
	        new UnityResourceBase(  (short)eType.BUTTON_LIMIT, 				"2D/GUITexture/gatsha/cd_shop_mlt_lmt_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_LIMIT_HOV, 			"2D/GUITexture/gatsha/cd_shop_mlt_lmt_hov"			),
	        new UnityResourceBase(  (short)eType.BUTTON_LIMIT_OFF, 			"2D/GUITexture/gatsha/cd_shop_mlt_lmt_of_nml"		),
	        new UnityResourceBase(  (short)eType.BUTTON_BUY, 				"2D/GUITexture/gatsha/cd_shop_mlt_buy_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_BUY_HOV, 			"2D/GUITexture/gatsha/cd_shop_mlt_buy_hov"			),
	        new UnityResourceBase(  (short)eType.BUTTON_SELL, 				"2D/GUITexture/dialog/png/dlg_btn_sel_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_SELL_HOV, 			"2D/GUITexture/dialog/png/dlg_btn_sel_hov"			),
	        new UnityResourceBase(  (short)eType.BUTTON_CANCEL, 			"2D/GUITexture/gatsha/cd_shop_mlt_cncl_nml"			),
	        new UnityResourceBase(  (short)eType.BUTTON_CANCEL_HOV, 		"2D/GUITexture/gatsha/cd_shop_mlt_cncl_hov"			),
			new UnityResourceBase(  (short)eType.INPUT_BOX, 				"2D/GUITexture/gatsha/cd_shop_mlt_et_box_nml"		),
			new UnityResourceBase(  (short)eType.INPUT_BOX_HOV, 			"2D/GUITexture/gatsha/cd_shop_mlt_et_box_hov"		),
	    };

	    /// <summary>
	    /// Any id outside 0 to 21 makes the array access throw IndexOutOfRangeException.
	    /// </summary>
	    public override UnityResourceBase Data(short id)
	    {
	        return resources[id] ;
	    }

	}
}
