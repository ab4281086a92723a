using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// エリア情報取得
	public class WorldMapNetParamGetAreaInfo : ComNetBaseParam
	{
		/// <summary>
		/// Reply to GET_AREA_INFO for one area, including contribution totals and the names of the
		/// top players.
		/// </summary>
		public short status;		// 確保状況
		public short isolation;		// 孤立エリアフラグ
		public int areaDuration;	// エリア持続日数
		public int areaPoints;	// エリアポイント
		public short ammo ;		// 所持弾薬数
		public short preCountry ;		// 前の国
		public int endTime ;		// 侵攻終了時間
		public int limitTime ;		// 攻撃制限時間
		public int westPoints ;		// 西国貢献度
		public int eastPoints ;		// 東国貢献度
		public int myPoints;		// 自分の貢献度
		public string mvp;			// 総合チャンピオン
		public string mvpDivision;		// 総合チャンピオン空軍名
		public string mvd;			// 総合ディフェンダー
	}
}
