/*
 * Declares the same fields as MenuNetParamRankingArena, except that its rankingList holds
 * MenuNetRankingArenaDivisionData entries instead of MenuNetRankingArenaData.
 */
namespace nsMenu
{
	public class MenuNetParamRankingArenaDivision : nsNetBase.ComNetBaseParam
	{
		public int pageNum;

		public int rank;

		public int totalPageNum;

		public int totalNum;

		public MenuNetRankingArenaDivisionData[] rankingList;

		public int aggregateTime;

		public string eventName;
	}
}
