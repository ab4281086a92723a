/*
 * Extends ComNetBaseParam with one public array field, mailList, of MenuNetMailSendListData
 * entries.
 */
namespace nsMenu
{
	public class MenuNetParamMailSendList : nsNetBase.ComNetBaseParam
	{
		public MenuNetMailSendListData[] mailList;
	}
}
