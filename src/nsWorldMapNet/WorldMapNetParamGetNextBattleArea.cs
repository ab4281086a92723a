/*
 * Response for the next-battle-area request, holding the predicted battle areas.
 */
using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// 戦闘航路予測
	public class WorldMapNetParamGetNextBattleArea : ComNetBaseParam
	{
		public WorldMapNetParamGetNextBattleAreaData[] areaIdList;	// 戦闘エリアリスト
	}
}
