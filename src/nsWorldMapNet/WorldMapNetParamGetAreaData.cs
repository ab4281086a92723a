using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// エリア一覧データ
	public class WorldMapNetParamGetAreaData
	{
		/// <summary>
		/// 1-based area ID, so index = id - 1 in the area list.
		/// </summary>
		public short id;		// エリアＩＤ
		public short country;		// 支配国
		public short landType;		// 地形
		public short aftermath;		// 戦後経過日数
		public short status;			// 確保状況
	}
}
