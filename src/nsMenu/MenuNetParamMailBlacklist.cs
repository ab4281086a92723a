/*
 * Extends ComNetBaseParam with a single public array, blackList, of MenuNetMailBlacklistData
 * entries.
 */
namespace nsMenu
{
	public class MenuNetParamMailBlacklist : nsNetBase.ComNetBaseParam
	{
		public MenuNetMailBlacklistData[] blackList;
	}
}
