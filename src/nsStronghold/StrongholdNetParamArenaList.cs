/*
 * Network parameter with an ArenaFormatData_Top array, ArenaTotalDecoration and maxArenaJoinNum.
 */
namespace nsStronghold
{
	public class StrongholdNetParamArenaList : nsNetBase.ComNetBaseParam
	{
		public ArenaFormatData_Top[] arenaList;

		public ArenaTotalDecoration arenaUserInfo;

		public int maxArenaJoinNum;
	}
}
