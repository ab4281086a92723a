/*
 * Network parameter derived from ComNetBaseParam, holding only the short arenaNewFlag.
 */
namespace nsStronghold
{
	public class StrongholdNetParamArenaNew : nsNetBase.ComNetBaseParam
	{
		public short arenaNewFlag;
	}
}
