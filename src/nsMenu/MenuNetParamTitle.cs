/*
 * Extends ComNetBaseParam with a famous short and a titleList array of MenuNetTitleData.
 */
namespace nsMenu
{
	public class MenuNetParamTitle : nsNetBase.ComNetBaseParam
	{
		public short famous;

		public MenuNetTitleData[] titleList;
	}
}
