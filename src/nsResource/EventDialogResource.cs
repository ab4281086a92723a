/*
 * A fixed table for the EVENT_DIALOG slot. It holds two backdrops, then the event, close and
 * left/right arrow buttons in normal/hover pairs, then a script object at 10. Data returns the
 * entry at position id.
 */
using UnityEngine;

namespace nsResource
{
	public class EventDialogResource : UnityResourceBase
	{
		public enum eType : short
		{
			BLACK = 0,
			/// <summary>
			/// BG names the same com_bg_black path as BLACK, but it is a separate entry with its
			/// own cached object.
			/// </summary>
			BG,
			EVENT,
			EVENT_HOV,
			CLOSE,
			CLOSE_HOV,
			ARROW_LEFT,
			ARROW_LEFT_HOV,
			ARROW_RIGHT,
			ARROW_RIGHT_HOV,
			SCRIPT_OBJ,

			TYPE_NUM
		}

		public readonly UnityResourceBase[] resources = new UnityResourceBase[]{
			new UnityResourceBase((short)eType.BLACK, "2D/GUITexture/common/com_bg_black"),
			new UnityResourceBase((short)eType.BG, "2D/GUITexture/common/com_bg_black"),
			new UnityResourceBase((short)eType.EVENT, "2D/GUITexture/dialog/png/dlg_btn_evt_nml"),
			new UnityResourceBase((short)eType.EVENT_HOV, "2D/GUITexture/dialog/png/dlg_btn_evt_hov"),
			new UnityResourceBase((short)eType.CLOSE, "2D/GUITexture/dialog/png/dlg_btn_cls_nml"),
			new UnityResourceBase((short)eType.CLOSE_HOV, "2D/GUITexture/dialog/png/dlg_btn_cls_hov"),
			new UnityResourceBase((short)eType.ARROW_LEFT, "2D/GUITexture/dialog/png/dlg_btn_arrowL_nml"),
			new UnityResourceBase((short)eType.ARROW_LEFT_HOV, "2D/GUITexture/dialog/png/dlg_btn_arrowL_hov"),
			new UnityResourceBase((short)eType.ARROW_RIGHT, "2D/GUITexture/dialog/png/dlg_btn_arrowR_nml"),
			new UnityResourceBase((short)eType.ARROW_RIGHT_HOV, "2D/GUITexture/dialog/png/dlg_btn_arrowR_hov"),
			new UnityResourceBase((short)eType.SCRIPT_OBJ, "ScriptObject/Stronghold/preEventDialog"),
		};

		/// <summary>
		/// Valid ids are 0 to 10, and TYPE_NUM (11) throws IndexOutOfRangeException.
		/// </summary>
		public override UnityResourceBase Data(short id) { return this.resources[(int)id]; }
	}
}
