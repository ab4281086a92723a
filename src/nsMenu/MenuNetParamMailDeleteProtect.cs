/*
 * Extends ComNetBaseParam with six private scalar fields and declares no methods of its own.
 */
namespace nsMenu
{
	public class MenuNetParamMailDeleteProtect : nsNetBase.ComNetBaseParam
	{
		private short mailListType;

		private int userId;

		private int mailIdList;

		private short deleteFlgList;

		private short readFlgList;

		private short protectFlgList;
	}
}
