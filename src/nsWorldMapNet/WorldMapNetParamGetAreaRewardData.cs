/*
 * One entry of the area detail rewardList: reward type, amount, detail id and its display name.
 */
using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// 侵攻報酬データ
	public class WorldMapNetParamGetAreaRewardData
	{
		public short rewardType;			// 報酬タイプ
		public int rewardNumber;			// 報酬数
		public int rewardDetail;		// 報酬詳細
		public string rewardDetailName;		// 報酬詳細名
	}	
}
