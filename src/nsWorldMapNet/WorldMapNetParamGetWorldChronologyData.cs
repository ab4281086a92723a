using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// 世界情勢規程データ
	public class WorldMapNetParamGetWorldChronologyData
	{
		/// <summary>
		/// One world event; the meaning of the parameters depends on eventType.
		/// </summary>
		public short elapsedDays;	// 経過日数
		public short eventType;		// イベントタイプ ※定義値は サーバ仕様書 参照
		public string eventParam01;	// パラメータ1
		public string eventParam02;	// パラメータ2
		public string eventParam03;	// パラメータ3
		public string eventParam04;	// パラメータ4
		public string eventParam05;	// パラメータ5
	}
}
