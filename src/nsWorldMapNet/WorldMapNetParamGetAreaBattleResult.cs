using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// エリア戦闘結果取得
	public class WorldMapNetParamGetAreaBattleResult : ComNetBaseParam
	{
		/// <summary>
		/// Reply to GET_AREA_BATTLE_RESULT; it holds each side's results and the names of the top
		/// players.
		/// </summary>
		public short preCountry;		// 前のエリアの支配国
		public int battleStartTime;		// 戦闘開始日時
		public int battleEndTime;		// 戦闘終了日時
		public int westPoints;			// 西貢献度
		public int eastPoints;			// 東貢献度
		public int westWinCommon;		// 西共通戦果
		public int westWinChance;		// 西確率戦果
		public int eastWinCommon;		// 東共通戦果
		public int eastWinChance;		// 東確率戦果
		public short areaEndType;		// エリア終了タイプ
		public string mvp;			// 総合チャンピオン
		public string mvpDivision;		// 総合チャンピオン空軍名
		public string mvd;			// 総合ディフェンダー
	}	
}
