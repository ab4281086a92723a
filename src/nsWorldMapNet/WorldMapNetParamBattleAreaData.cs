using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// 戦闘発生エリアデータ
	public class WorldMapNetParamBattleAreaData
	{
		/// <summary>
		/// Entry for an area where a battle is taking place.
		/// </summary>
		public short id;					// エリアＩＤ	
		public int endTime;				// 終了時刻	
		public short eventFlg;			// イベント発生フラグ	
		public int areaPoints;			// エリアポイント	
		public int westPoints;			// 西国貢献度	
		public int eastPoints;			// 東国貢献度	
	}
}
