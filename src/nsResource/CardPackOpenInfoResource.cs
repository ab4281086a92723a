/*
 * A fixed table of textures and one script object for the CARD_PACK_OPEN_INFO slot, addressed by
 * eType. Data(id) returns resources[id] by position, so every entry must sit at the index equal to
 * its eType value.
 */
using UnityEngine;

namespace nsResource
{
	public class CardPackOpenInfoResource : UnityResourceBase
	{
		public enum eType : short
		{
			BG = 0,
			SINGLE_BAR,
			MULTI_BAR,
			SINGLE_BAR_POOL,
			CHECK_BOX,
			CHECK_BOX_ON,
			CHECK_BOX_RK,
			NEW_ICON,
			/// <summary>
			/// The script object sits at index 8, among the textures, so the indexes are not split
			/// into textures first and scripts after.
			/// </summary>
			SCRIPT_OBJ,
			SCROLL_BOX,
			SCROLL_BAR,

			TYPE_NUM
		}

		public readonly UnityResourceBase[] resources = new UnityResourceBase[]
		{
			new UnityResourceBase((short)eType.BG, "2D/GUITexture/gatsha/cd_shop_mlt_bg"),
			new UnityResourceBase((short)eType.SINGLE_BAR, "2D/GUITexture/gatsha/cd_shop_mlt_bar_a"),
			new UnityResourceBase((short)eType.MULTI_BAR, "2D/GUITexture/gatsha/cd_shop_mlt_bar_b"),
			new UnityResourceBase((short)eType.SINGLE_BAR_POOL, "2D/GUITexture/gatsha/cd_shop_mlt_bar_c"),

			new UnityResourceBase((short)eType.CHECK_BOX, "2D/GUITexture/gatsha/cd_shop_mlt_chbox_of"),
			new UnityResourceBase((short)eType.CHECK_BOX_ON, "2D/GUITexture/gatsha/cd_shop_mlt_chbox_on"),
			new UnityResourceBase((short)eType.CHECK_BOX_RK, "2D/GUITexture/gatsha/cd_shop_mlt_chbox_rk"),
			new UnityResourceBase((short)eType.NEW_ICON, "2D/GUITexture/gatsha/cd_shop_mlt_new"),
			new UnityResourceBase((short)eType.SCRIPT_OBJ, "ScriptObject/Stronghold/preCardPackOpenInfo"),
			new UnityResourceBase((short)eType.SCROLL_BOX, "2D/GUITexture/common/com_scr2_track"),
			new UnityResourceBase((short)eType.SCROLL_BAR, "2D/GUITexture/common/com_scr2_face")
		};

		/// <summary>
		/// A negative id, or TYPE_NUM (11) and above, throws IndexOutOfRangeException; this never
		/// returns null.
		/// </summary>
		public override UnityResourceBase Data(short id) { return this.resources[(int)id]; }
	}
}
