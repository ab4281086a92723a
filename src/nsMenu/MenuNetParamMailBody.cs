/*
 * Extends ComNetBaseParam with a body string and a reportBodyList array of
 * MenuNetMailReportBodyData.
 */
namespace nsMenu
{
	public class MenuNetParamMailBody : nsNetBase.ComNetBaseParam
	{
		public string body;

		public MenuNetMailReportBodyData[] reportBodyList;
	}
}
