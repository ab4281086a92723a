/*
 * Response for the area list request: days since the last battle, every area, and the areas with
 * battles.
 */
using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// エリア一覧取得
	public class WorldMapNetParamGetAreaList : ComNetBaseParam
	{
		public short elapsedDays;						// 最後の戦闘からの経過日数
		public WorldMapNetParamGetAreaData[] areaList;	// エリア一覧
		public WorldMapNetParamBattleAreaData[] battleAreaList;// 戦闘発生エリア一覧
	}
}
