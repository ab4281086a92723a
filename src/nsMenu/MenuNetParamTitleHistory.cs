/*
 * Extends ComNetBaseParam with one public array field, historyList, of MenuNetTitleHistoryData
 * entries.
 */
namespace nsMenu
{
	public class MenuNetParamTitleHistory : nsNetBase.ComNetBaseParam
	{
		public MenuNetTitleHistoryData[] historyList;
	}
}
