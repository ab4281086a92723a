/*
 * A fixed table of card shop button and frame textures, indexed by eType and returned by position
 * through Data. Buttons come in normal/hover pairs: blue ones use the c-suffixed files and red
 * ones the d-suffixed files. The detail buttons have an on set and an off set, and the off set is
 * marked _off_ in its paths. Unlike the other tables shown, this one has no script object entry.
 */
using UnityEngine;

namespace nsResource
{
	public class CardShopResource : UnityResourceBase
	{
		public enum eType : short
		{
			PACKBUTTON_BLUE_NML = 0,
			PACKBUTTON_BLUE_HOV,
			PACKBUTTON_RED_NML,
			PACKBUTTON_RED_HOV,
			/// <summary>
			/// The detail buttons take indexes 4 to 7 for the on set and 8 to 11 for the off set,
			/// each set in the order blue normal, blue hover, red normal, red hover; for example
			/// Data(11) gives cd_shop_btn02d_off_hov.
			/// </summary>
			DETAILBUTTON_BLUE_NML_ON,
			DETAILBUTTON_BLUE_HOV_ON,
			DETAILBUTTON_RED_NML_ON,
			DETAILBUTTON_RED_HOV_ON,
			DETAILBUTTON_BLUE_NML_OFF,
			DETAILBUTTON_BLUE_HOV_OFF,
			DETAILBUTTON_RED_NML_OFF,
			DETAILBUTTON_RED_HOV_OFF,
			PACKSTAR,
			PACKWAKU01,
			PACKWAKU02,
			PACKWAKU03,
			SHOKAIMARK,

			TYPE_NUM
		}

		public readonly UnityResourceBase[] resources = new UnityResourceBase[]{
			new UnityResourceBase((short)eType.PACKBUTTON_BLUE_NML, "2D/GUITexture/gatsha/cd_shop_btn01c_nml"),
			new UnityResourceBase((short)eType.PACKBUTTON_BLUE_HOV, "2D/GUITexture/gatsha/cd_shop_btn01c_hov"),
			new UnityResourceBase((short)eType.PACKBUTTON_RED_NML, "2D/GUITexture/gatsha/cd_shop_btn01d_nml"),
			new UnityResourceBase((short)eType.PACKBUTTON_RED_HOV, "2D/GUITexture/gatsha/cd_shop_btn01d_hov"),

			new UnityResourceBase((short)eType.DETAILBUTTON_BLUE_NML_ON, "2D/GUITexture/gatsha/cd_shop_btn02c_nml"),
			new UnityResourceBase((short)eType.DETAILBUTTON_BLUE_HOV_ON, "2D/GUITexture/gatsha/cd_shop_btn02c_hov"),
			new UnityResourceBase((short)eType.DETAILBUTTON_RED_NML_ON, "2D/GUITexture/gatsha/cd_shop_btn02d_nml"),
			new UnityResourceBase((short)eType.DETAILBUTTON_RED_HOV_ON, "2D/GUITexture/gatsha/cd_shop_btn02d_hov"),

			new UnityResourceBase((short)eType.DETAILBUTTON_BLUE_NML_OFF, "2D/GUITexture/gatsha/cd_shop_btn02c_off_nml"),
			new UnityResourceBase((short)eType.DETAILBUTTON_BLUE_HOV_OFF, "2D/GUITexture/gatsha/cd_shop_btn02c_off_hov"),
			new UnityResourceBase((short)eType.DETAILBUTTON_RED_NML_OFF, "2D/GUITexture/gatsha/cd_shop_btn02d_off_nml"),
			new UnityResourceBase((short)eType.DETAILBUTTON_RED_HOV_OFF, "2D/GUITexture/gatsha/cd_shop_btn02d_off_hov"),

			new UnityResourceBase((short)eType.PACKSTAR, "2D/GUITexture/gatsha/cd_shop_btn_s1"),
			new UnityResourceBase((short)eType.PACKWAKU01, "2D/GUITexture/gatsha/cd_shop_btn_waku1"),
			new UnityResourceBase((short)eType.PACKWAKU02, "2D/GUITexture/gatsha/cd_shop_btn_waku2"),
			new UnityResourceBase((short)eType.PACKWAKU03, "2D/GUITexture/gatsha/cd_shop_btn_waku3"),
			new UnityResourceBase((short)eType.SHOKAIMARK, "2D/GUITexture/gatsha/cd_shop_shokai_mark"),
		};

		/// <summary>
		/// Lookup is by position: ids 0 to 16 are valid, and 17 (TYPE_NUM) throws
		/// IndexOutOfRangeException.
		/// </summary>
		public override UnityResourceBase Data(short id) { return this.resources[(int)id]; }
	}
}
