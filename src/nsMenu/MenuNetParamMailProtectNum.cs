/*
 * Extends ComNetBaseParam with one public short field, protectNum, and nothing else.
 */
namespace nsMenu
{
	public class MenuNetParamMailProtectNum : nsNetBase.ComNetBaseParam
	{
		public short protectNum;
	}
}
