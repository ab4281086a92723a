/*
 * Extends ComNetBaseParam with two public short fields, unreadMailNum and unreadReportNum.
 */
namespace nsMenu
{
	public class MenuNetParamUnreadMailDetailNum : nsNetBase.ComNetBaseParam
	{
		public short unreadMailNum;

		public short unreadReportNum;
	}
}
