/*
 * Matches MenuNetParamRankingArea field for field, with MenuNetRankingDivisionAreaData entries and
 * userDivisionRank and userDivisionPoint in place of the user values.
 */
namespace nsMenu
{
	public class MenuNetParamRankingAreaDivision : nsNetBase.ComNetBaseParam
	{
		public MenuNetRankingDivisionAreaData[] areaRankingList;

		public int userDivisionRank;

		public int userDivisionPoint;

		public short battleEndFlg;

		public int aggregateTime;
	}
}
