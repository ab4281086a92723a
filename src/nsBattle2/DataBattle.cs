/*
 * Plain data structs with no behaviour, holding fields for enemies, arena enemies, cards, a boss
 * battle and two battle replies. As value types, a default instance has zeroed numbers and null
 * strings. DbDataBigBoss1Receive carries its boss info inline, so copying the outer struct copies
 * that info too.
 */
namespace nsBattle2
{
	public struct DbDataEntry1EnemyData
	{
		public int id;

		public string name;

		public int rank;

		public int battleNumber;

		public int aveLevel;

		public int cost;

		public int leaderId;

		public int leaderLevel;

		public int leaderBranchRank;
	}
	public struct DbDataEntry1ArenaEnemyData
	{
		public int id;

		public string name;

		public int country;

		public int rank;

		public int battleNumber;

		public int aveLevel;

		public int cost;

		public int leaderId;

		public int leaderLevel;

		public int leaderBranchRank;

		public int arenaRanking;

		public int arenaCoefficient;

		public int arenaTotalDecoration1;

		public int arenaTotalDecoration2;
	}
	public struct DbDataEntry1CardData
	{
		public int id;

		public int level;

		public int rank;

		public int potentialLevel;
	}
	public struct DbDataRiseBossBattleInfo
	{
		public int riseBattleType;

		public LongInt bossBattleId;

		public int bossId;

		public string bossName;

		public int bossDeckId;

		public LongInt bossInitHp;
	}
	public struct DbDataChance1Receive
	{
		public int result;

		public int chance;

		public LongInt chanceBattleId;

		public int oppDeckId;

		public string oppDeckName;

		public LongInt oppTotalHP;
	}
	public struct DbDataBigBoss1Receive
	{
		public int result;

		public DbDataRiseBossBattleInfo riseBossBattleInfo;
	}
}
