/*
 * Extends ComNetBaseParam with a mailListType short, a mailList array of MenuNetMailRecvListData
 * and a notReceivedExistFlag short.
 */
namespace nsMenu
{
	public class MenuNetParamMailRecvList : nsNetBase.ComNetBaseParam
	{
		public short mailListType;

		public MenuNetMailRecvListData[] mailList;

		public short notReceivedExistFlag;
	}
}
