/*
 * Extends ComNetBaseParam with public fields for one user profile: name, country, rank category
 * and point values, battle and boss totals, division id, name and post type, several short flags,
 * score and profile text.
 */
namespace nsMenu
{
	public class MenuNetParamProfile : nsNetBase.ComNetBaseParam
	{
		public string userName;

		public short currentCountry;

		public short rankCategory;

		public int honorPoint;

		public short rankOverFlag;

		public int nextPoint;

		public int totalBattleNumberInvasion;

		public int totalBattleNumberDefense;

		public int totalBossFindNumber;

		public int totalBossFinishNumber;

		public int divisionId;

		public string divisionName;

		public short divisionPostType;

		public short applyFlg;

		public short invitingFlg;

		public int score;

		public string profile;

		public short deckOpenStatus;
	}
}
