using nsCommon;
using nsNetBase;

namespace nsWorldNet
{
	// ローカル お知らせデータ
	public class WorldNetInfomationData
	{
		/// <summary>
		/// One entry in a notice list.
		/// </summary>
		public int id;			// お知らせＩＤ
		public string title;		// タイトル
		public int startDate;		// 開始日時
	}
}
