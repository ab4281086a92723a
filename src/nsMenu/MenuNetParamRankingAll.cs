/*
 * Extends ComNetBaseParam with a rankingList array of MenuNetRankingAllData, plus page counters,
 * total count, rank, aggregateTime and eventName.
 */
namespace nsMenu
{
	public class MenuNetParamRankingAll : nsNetBase.ComNetBaseParam
	{
		public int pageNum;

		public int rank;

		public int totalPageNum;

		public int totalNum;

		public MenuNetRankingAllData[] rankingList;

		public int aggregateTime;

		public string eventName;
	}
}
