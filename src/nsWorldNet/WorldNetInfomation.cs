/*
 * Response that adds a single information text to ComNetBaseParam.
 */
using nsCommon;
using nsNetBase;

namespace nsWorldNet
{
	// ローカル お知らせ情報
	public class WorldNetInfomation : ComNetBaseParam
	{
		public string information;
	}
}
