/*
 * A six-entry table for the WORLD_MAP slot, where each entry is a bare file name. Data returns
 * resources[id] by position, so ids 0 to 5 are valid and TYPE_NUM (6) throws.
 */
using UnityEngine;

namespace nsResource
{
	public class WorldMapResource : UnityResourceBase
	{
		public enum eType : short
		{
			MAIN_UI = 0,
			AREA_INFO,
			AREA_DETAIL,
			AREA_RESULT,
			BATTLE_RECORD,
			AREA_RANKING,

			TYPE_NUM,
		}

		public readonly UnityResourceBase[] resources = new UnityResourceBase[]{
			new UnityResourceBase((short)eType.MAIN_UI, "preWorldMapMainUI"),
			new UnityResourceBase((short)eType.AREA_INFO, "preWorldMapAreaInfo"),
			new UnityResourceBase((short)eType.AREA_DETAIL, "preWorldMapAreaDetail"),
			new UnityResourceBase((short)eType.AREA_RESULT, "preWorldMapAreaResult" ),
			new UnityResourceBase((short)eType.BATTLE_RECORD, "preWorldMapBattleRecord"),
			new UnityResourceBase((short)eType.AREA_RANKING, "preWorldMapAreaRanking"),
		};

		/// <summary>
		/// The lookup is by position, and it does not read each entry's stored Id.
		/// </summary>
		public override UnityResourceBase Data(short id) { return this.resources[(int)id]; }
	}
}
