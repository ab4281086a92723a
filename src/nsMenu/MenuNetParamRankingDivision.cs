/*
 * Extends ComNetBaseParam with a rankingList of MenuNetRankingDivisionData, page and total counts,
 * rank and aggregateTime, but no eventName.
 */
namespace nsMenu
{
	public class MenuNetParamRankingDivision : nsNetBase.ComNetBaseParam
	{
		public int pageNum;

		public int totalPageNum;

		public int totalNum;

		public int rank;

		public MenuNetRankingDivisionData[] rankingList;

		public int aggregateTime;
	}
}
