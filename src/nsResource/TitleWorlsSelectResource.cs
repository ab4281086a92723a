/*
 * A two-entry table whose file names carry no folder, so the filePath prefix passed to Load
 * decides where they come from. Data indexes by position, with 0 or 1 valid.
 */
using UnityEngine;

namespace nsResource
{
	public class TitleWorlsSelectResource : UnityResourceBase
	{
		public enum eType : short
		{
			INPUT_TEXT = 0,
			ANNOUNCE_DETAIL,

			TYPE_NUM
		}

		public readonly UnityResourceBase[] resources = new UnityResourceBase[]{
			new UnityResourceBase( (short)eType.INPUT_TEXT, "preTitleWorldselectInputText"),
			new UnityResourceBase( (short)eType.ANNOUNCE_DETAIL, "preAnnounceDetail"),
		};

		public override UnityResourceBase Data(short id) { return this.resources[(int)id]; }
	}
}
