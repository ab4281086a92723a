/*
 * Response for selecting the next battle area; its only field is an end time.
 */
using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// 戦闘航路選択
	public class WorldMapNetParamSelectNextBattleArea : ComNetBaseParam
	{
		public int endTime;			// 終了時刻
	}
}
