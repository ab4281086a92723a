/*
 * Response for the world chronology request: current world, days since the last battle, season and
 * chronology entries.
 */
using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// 世界情勢規程取得
	public class WorldMapNetParamGetWorldChronology : ComNetBaseParam
	{
		public short world;		// 現在地
		public short elapsedDays ;	// 最後の戦闘からの経過日数
		public short season;		// 季節

		public WorldMapNetParamGetWorldChronologyData[] chronologyList;	// 世界情勢規程リスト
	}
}
