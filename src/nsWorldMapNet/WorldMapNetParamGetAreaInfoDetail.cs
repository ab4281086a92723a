using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// エリア情報詳細取得
	public class WorldMapNetParamGetAreaInfoDetail : ComNetBaseParam
	{
		/// <summary>
		/// Reply to GET_AREA_INFO_DETAIL, carrying each side's effects, the reward list and the
		/// reward condition the player is working toward.
		/// </summary>
		public int areaDuration ;			// エリア持続日数
		public int areaPoints ;			// エリアポイント
		public short ammo ;			// 弾薬数
		public short backup ;			// 支援要請回数
		public short supply ;			// 補給物資
		public short[] westEffect;		// 西国効果
		public short[] eastEffect;		// 東国効果
		public WorldMapNetParamGetAreaRewardData[] rewardList;	// 侵攻報酬リスト
		public short rewardConditionType;	// お題タイプ
		public short rewardConditionNumber;	// お題目標値
		public int myCondition;	// 自分のお題達成実績値
	}
}
