/*
 * A fixed table for the CHARGE slot. It holds a backdrop, a window, per-platform price text, the
 * return, buy and NOAH buttons with their hover variants, ten digit textures, and a script object
 * last. Data returns resources[id] by position, so the array order must follow eType. BLACK and
 * RETURN use common textures that other tables also name.
 */
using UnityEngine;

namespace nsResource
{
	public class ChargeResource : UnityResourceBase
	{
		public enum eType : short
		{
			BLACK = 0,
			BG,
			/// <summary>
			/// Both platform price textures are listed, and nothing in this class picks one of
			/// them.
			/// </summary>
			GP_PRICE_ANDR,
			GP_PRICE_IOS,
			RETURN,
			RETURN_HOV,
			BUY,
			BUY_HOV,
			NOAH,
			NOAH_HOV,
			/// <summary>
			/// NUM_0 to NUM_9 occupy indexes 10 to 19 in order, so digit d sits at
			/// (short)eType.NUM_0 + d; for d = 7 that is 17, chrg_btn_num07. The digits must stay
			/// contiguous.
			/// </summary>
			NUM_0,
			NUM_1,
			NUM_2,
			NUM_3,
			NUM_4,
			NUM_5,
			NUM_6,
			NUM_7,
			NUM_8,
			NUM_9,
			SCRIPT_OBJ,

			TYPE_NUM
		}

		public readonly UnityResourceBase[] resources = new UnityResourceBase[]{
			new UnityResourceBase((short)eType.BLACK, "2D/GUITexture/common/com_bg_black"),
			new UnityResourceBase((short)eType.BG, "2D/GUITexture/charge/chrg_windowA"),
			new UnityResourceBase((short)eType.GP_PRICE_ANDR, "2D/GUITexture/charge/chrg_tx_andr"),
			new UnityResourceBase((short)eType.GP_PRICE_IOS, "2D/GUITexture/charge/chrg_tx_ios"),
			new UnityResourceBase((short)eType.RETURN, "2D/GUITexture/common/com_btn_rtn_nml"),
			new UnityResourceBase((short)eType.RETURN_HOV, "2D/GUITexture/common/com_btn_rtn_hov"),
			new UnityResourceBase((short)eType.BUY, "2D/GUITexture/charge/chrg_btn_mny_nml"),
			new UnityResourceBase((short)eType.BUY_HOV, "2D/GUITexture/charge/chrg_btn_mny_hov"),
			new UnityResourceBase((short)eType.NOAH, "2D/GUITexture/charge/chrg_btn_noah_nml"),
			new UnityResourceBase((short)eType.NOAH_HOV, "2D/GUITexture/charge/chrg_btn_noah_hov"),
			new UnityResourceBase((short)eType.NUM_0, "2D/GUITexture/charge/chrg_btn_num00"),
			new UnityResourceBase((short)eType.NUM_1, "2D/GUITexture/charge/chrg_btn_num01"),
			new UnityResourceBase((short)eType.NUM_2, "2D/GUITexture/charge/chrg_btn_num02"),
			new UnityResourceBase((short)eType.NUM_3, "2D/GUITexture/charge/chrg_btn_num03"),
			new UnityResourceBase((short)eType.NUM_4, "2D/GUITexture/charge/chrg_btn_num04"),
			new UnityResourceBase((short)eType.NUM_5, "2D/GUITexture/charge/chrg_btn_num05"),
			new UnityResourceBase((short)eType.NUM_6, "2D/GUITexture/charge/chrg_btn_num06"),
			new UnityResourceBase((short)eType.NUM_7, "2D/GUITexture/charge/chrg_btn_num07"),
			new UnityResourceBase((short)eType.NUM_8, "2D/GUITexture/charge/chrg_btn_num08"),
			new UnityResourceBase((short)eType.NUM_9, "2D/GUITexture/charge/chrg_btn_num09"),
			new UnityResourceBase((short)eType.SCRIPT_OBJ, "ScriptObject/Stronghold/preCharge"),
		};

		/// <summary>
		/// Ids 0 to 20 are valid, and 21 (TYPE_NUM) throws IndexOutOfRangeException.
		/// </summary>
		public override UnityResourceBase Data(short id) { return this.resources[(int)id]; }
	}
}
