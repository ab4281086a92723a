/*
 * Response type for the name check; it adds no fields to ComNetBaseParam.
 */
using nsCommon;
using nsNetBase;

namespace nsWorldNet
{
	// 名前チェック
	public class WorldNetCheckName : ComNetBaseParam
	{
		public WorldNetCheckName()
		{
		}
	}
}
