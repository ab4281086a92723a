/*
 * Extends ComNetBaseParam with an areaRankingList array plus scalar userRank, userPoint,
 * battleEndFlg and aggregateTime fields.
 */
namespace nsMenu
{
	public class MenuNetParamRankingArea : nsNetBase.ComNetBaseParam
	{
		public MenuNetRankingAreaData[] areaRankingList;

		public int userRank;

		public int userPoint;

		public short battleEndFlg;

		public int aggregateTime;
	}
}
