/*
 * Lists seventeen entries, mostly textures plus one font and two script objects, indexed by eType
 * position, and Data returns the entry at the given id.
 */
using UnityEngine;

namespace nsResource
{
	public class DivisionCheerDialogResource : UnityResourceBase
	{
		public enum eType : short
		{
			BG_BLACK,
			BG,
			BG_COMPLETE,
			/// <summary>
			/// Each button is a normal and hover pair at adjacent indices, normal first: SEND 3/4,
			/// CANCEL 5/6, OK 7/8. CHECK_BOX 9 and CHECK_BOX_ON 10 keep the same order.
			/// </summary>
			BUTTON_SEND,
			BUTTON_SEND_HOV,

			BUTTON_CANCEL,

			BUTTON_CANCEL_HOV,

			BUTTON_OK,

			BUTTON_OK_HOV,

			CHECK_BOX,

			CHECK_BOX_ON,
			INPUT_BOX,

			INPUT_BOX_HOV,
			SEPARATOR,
			FONT_OBJ,

			SCRIPT_OBJ ,

			/// <summary>
			/// SCRIPT_HELP_OBJ at 16 is the one entry taken from ScriptObject/Stronghold instead of
			/// ScriptObject/Division.
			/// </summary>
			SCRIPT_HELP_OBJ,

			/// <summary>
			/// TYPE_NUM is 17, equal to resources.Length. A new value has to go into both at the
			/// same position, or every later index shifts.
			/// </summary>
			TYPE_NUM	/// 総数
		}
		public readonly UnityResourceBase[] resources = {
			new UnityResourceBase ( 0, "2D/GUITexture/common/com_bg_black" ),
			new UnityResourceBase ( 1, "2D/GUITexture/dialog/png/dlg_windowC" ),
			new UnityResourceBase ( 2, "2D/GUITexture/dialog/png/dlg_windowB" ),
			new UnityResourceBase ( 3, "2D/GUITexture/dialog/png/dlg_btn_snd_nml" ),
			new UnityResourceBase ( 4, "2D/GUITexture/dialog/png/dlg_btn_snd_hov" ),
			new UnityResourceBase ( 5, "2D/GUITexture/dialog/png/dlg_btn_cncl_nml" ),
			new UnityResourceBase ( 6, "2D/GUITexture/dialog/png/dlg_btn_cncl_hov" ),
			new UnityResourceBase ( 7, "2D/GUITexture/dialog/png/dlg_btn_ok_nml" ),
			new UnityResourceBase ( 8, "2D/GUITexture/dialog/png/dlg_btn_ok_hov" ),
			new UnityResourceBase ( 9, "2D/GUITexture/dialog/png/dlg_btn_chbox_com_of" ),
			new UnityResourceBase ( 10, "2D/GUITexture/dialog/png/dlg_btn_chbox_com_on" ),
			new UnityResourceBase ( 11, "2D/GUITexture/common/entry_box_long_nml" ),
			new UnityResourceBase ( 12, "2D/GUITexture/common/entry_box_long_hov" ),
			new UnityResourceBase ( 13, "2D/GUITexture/dialog/png/dlg_windowC_p00" ),
			new UnityResourceBase ( 14, "2D/Font/KakouGothicW3" ),
			new UnityResourceBase ( 15, "ScriptObject/Division/preDivisionCheerDialog" ),
			new UnityResourceBase ( 16, "ScriptObject/Stronghold/preQuestHelpDialog" )
		};
		
		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		override public UnityResourceBase Data( short id )
		{
			// Indexing is direct, so an id outside 0–16 throws IndexOutOfRangeException.
			return resources[id];
		}
	}
}
