/*
 * Response for the information list: a total-count field plus the array of information entries.
 */
using nsCommon;
using nsNetBase;

namespace nsWorldNet
{
	// ローカルお知らせ一覧情報
	public class WorldNetInfomationList : ComNetBaseParam
	{
		public int count ;				// 全件数

		public WorldNetInfomationData[] infoList;	// 項目リスト
	}
}
