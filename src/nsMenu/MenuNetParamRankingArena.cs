/*
 * Extends ComNetBaseParam with a rankingList of MenuNetRankingArenaData plus pageNum,
 * totalPageNum, totalNum, rank, aggregateTime and eventName.
 */
namespace nsMenu
{
	public class MenuNetParamRankingArena : nsNetBase.ComNetBaseParam
	{
		public int pageNum;

		public int rank;

		public int totalPageNum;

		public int totalNum;

		public MenuNetRankingArenaData[] rankingList;

		public int aggregateTime;

		public string eventName;
	}
}
