/*
 * Keeps the settings and results of one battle between two teams, numbered 0 and 1, as static
 * state shared by every caller. The static constructor sizes every per-team array and seeds
 * defaults, and most members after it are plain getters and setters over single fields. The start
 * methods set the area and the battle-mode flags, then look up the stage id and stage pattern in
 * ComGame area map data. SetAreaBattleStart reads the boss flag that SetBattleStart writes, so the
 * order of those calls matters. Owner cards are created on first access, and the chance-battle and
 * boss-battle "new" records are kept mutually exclusive.
 */
using nsCommon;
namespace nsBattle2
{
	public static class Battle2SettingMain
	{
		/// <summary>
		/// One settings object per team index, filled in by the static constructor so indexes 0 and
		/// 1 are never null. Every per-team array in this class has two rows, so any other team_no
		/// throws IndexOutOfRangeException.
		/// </summary>
		private static Battle2SettingTeam[] m_TeamData = new Battle2SettingTeam[2];
		/// <summary>
		/// Jagged array of 2 teams by 13 card slots; the slots start null and are filled only by
		/// the owner card accessors below.
		/// </summary>
		private static Owner2Card[][] m_Owner2Card;
		private static long m_BattleId;
		private static long m_ChanceBattleNewId;
		private static long m_ChanceBattleId;
		private static long m_ArenaGetPoint;
		private static long m_ArenaTotalPoint;
		private static long m_BossBattleNewId;
		private static long m_BossBattleId;
		private static int[,] m_AreaEffect;
		private static int[,] m_SubEffect;
		private static int[] m_BattleNum;
		private static int[] m_AveLevel;
		/// <summary>
		/// Has 13 entries indexed by card_no, matching the 13 owner card slots, and is shared by
		/// both teams rather than split per team.
		/// </summary>
		private static int[] m_EventBattlePer;
		private static int m_AreaId;
		private static int m_StageId;
		private static int m_StagePtn;
		private static int m_MyTeamNo;
		private static int m_EnTeamNo;
		private static int m_WinTeamNo;
		private static int m_GetTp;
		private static int m_GetCp;
		private static int m_TotalTp;
		private static int m_TotalCp;
		private static int m_EnUserId;
		private static int m_AreaOwnTeam;
		private static LongInt m_ChanceBattleStartHp;
		private static LongInt m_ChanceBattleRestHp;
		private static LongInt m_ChanceBattleTotalHp;
		private static LongInt m_ChanceBattleDamageAll;
		private static int m_ChanceBattlePowPer;
		private static int m_ChanceBattleDeckNo;
		private static int m_ChanceBattleEnPowPer;
		private static int m_EventLeaderPer;
		private static int m_EventLeaderTextNo;
		private static int m_BossBattleNo;
		private static int m_BossType;
		private static LongInt m_BossDamage;
		private static LongInt m_BossBasePoint;
		private static int m_BossComboBonus;
		private static int m_BossCpBonus;
		private static LongInt m_BossBoxGachaPoint;
		private static int m_BossPartsNo;
		private static int m_BossPartsMax;
		private static int m_ArenaCoefficient;
		private static int m_ArenaMyTotalDec1;
		private static int m_ArenaMyTotalDec2;
		private static int m_ArenaEnTotalDec1;
		private static int m_ArenaEnTotalDec2;
		private static int m_ArenaMyCountry;
		private static int m_ArenaEnCountry;
		private static bool m_ChanceBattleFlg;
		private static bool m_ChanceBattleChkFlg;
		private static bool m_ChanceBattleNewFlg;
		private static bool m_EventBattleFlg;
		private static bool m_ArenaBattleFlg;
		private static bool m_ArenaRecordFlg;
		private static bool m_BossBattleFlg;
		private static bool m_BossBattleNewFlg;
		private static bool m_BossBattleFirst;
		public static string m_DebugEnName = string.Empty;
		public static bool m_DebugStartFlg;
		public static bool m_DebugNameSetFlg;
		public static bool m_DebugBigBossFlg;
		/// <summary>
		/// Fields not assigned here, such as the battle ids, team numbers, earned points and boss
		/// result, keep their type's default values until a setter runs.
		/// </summary>
		static Battle2SettingMain()
		{
			m_Owner2Card = new Owner2Card[2][];
			m_AreaEffect = new int[2, 3];
			m_SubEffect = new int[2, 8];
			m_BattleNum = new int[2];
			m_AveLevel = new int[2];
			m_EventBattlePer = new int[13];
			for (int i = 0; i < 2; i++)
			{
				m_TeamData[i] = new Battle2SettingTeam(i);
				m_Owner2Card[i] = new Owner2Card[13];
				for (int j = 0; j < 8; j++)
				{
					m_SubEffect[i, j] = 100;
				}
			}
			m_AreaId = 0;
			m_StageId = 0;
			m_StagePtn = 0;
			m_AreaOwnTeam = 0;
			m_ChanceBattleStartHp = 333333L;
			m_ChanceBattleRestHp = 222222L;
			m_ChanceBattleTotalHp = 111111L;
			// Both start at -1, which lies outside the 0 to 2 range that ChkBigBossBattle writes
			// to m_BossType.
			m_BossBattleNo = -1;
			m_BossType = -1;
			m_EventLeaderPer = 0;
			m_EventLeaderTextNo = -1;
			m_ArenaCoefficient = 0;
			m_ArenaGetPoint = 0L;
			m_ArenaTotalPoint = 0L;
			m_ArenaMyTotalDec1 = 0;
			m_ArenaMyTotalDec2 = 0;
			m_ArenaEnTotalDec1 = 0;
			m_ArenaEnTotalDec2 = 0;
			m_ArenaMyCountry = 0;
			m_ArenaEnCountry = 0;
			m_ChanceBattleFlg = false;
			m_ChanceBattleChkFlg = false;
			m_ChanceBattleNewFlg = false;
			m_EventBattleFlg = false;
			m_BossBattleFlg = false;
			m_BossBattleNewFlg = false;
			m_BossBattleFirst = false;
			m_DebugEnName = string.Empty;
			m_DebugStartFlg = false;
			m_DebugNameSetFlg = false;
		}
		public static Battle2SettingTeam Battle2SettingMainGetTeamData(int team_no)
		{
			return m_TeamData[team_no];
		}
		/// <summary>
		/// Creates the slot's Owner2Card on first access, so a valid index never returns null;
		/// team_no must be 0 or 1 and card_no 0 to 12.
		/// </summary>
		public static Owner2Card Battle2SettingMainGetOwnerCard(int team_no, int card_no)
		{
			if (m_Owner2Card[team_no][card_no] == null)
			{
				m_Owner2Card[team_no][card_no] = new Owner2Card();
			}
			return m_Owner2Card[team_no][card_no];
		}
		/// <summary>
		/// Fills every null slot of the team before returning. The stored array itself is handed
		/// back, so element changes made by the caller change the shared state.
		/// </summary>
		public static Owner2Card[] Battle2SettingMainGetOwnerCard(int team_no)
		{
			for (int i = 0; i < 13; i++)
			{
				if (m_Owner2Card[team_no][i] == null)
				{
					m_Owner2Card[team_no][i] = new Owner2Card();
				}
			}
			return m_Owner2Card[team_no];
		}
		/// <summary>
		/// The stored instance is updated in place rather than replaced by param: null clears it
		/// through SetClear, and anything else goes to CopyParam. References handed out earlier by
		/// the getters therefore still point at the stored card.
		/// </summary>
		public static void Battle2SettingMainSetOwnerCard(int team_no, int card_no, Owner2Card param)
		{
			if (m_Owner2Card[team_no][card_no] == null)
			{
				m_Owner2Card[team_no][card_no] = new Owner2Card();
			}
			if (param == null)
			{
				m_Owner2Card[team_no][card_no].SetClear();
			}
			else
			{
				m_Owner2Card[team_no][card_no].CopyParam(param);
			}
		}
		public static int Battle2SettingMainGetAreaEffect(int team_no, int tp1)
		{
			return m_AreaEffect[team_no, tp1];
		}
		public static void Battle2SettingMainSetAreaEffect(int team_no, int tp1, int dt1)
		{
			m_AreaEffect[team_no, tp1] = dt1;
		}
		public static int Battle2SettingMainGetSubEffect(int team_no, int sub)
		{
			return m_SubEffect[team_no, sub];
		}
		public static void Battle2SettingMainSetSubEffect(int team_no, int sub, int dt1)
		{
			m_SubEffect[team_no, sub] = dt1;
		}
		/// <summary>
		/// Returns both per-team values through out parameters; the team index is the last argument
		/// here but the first in the setter.
		/// </summary>
		public static void Battle2SettingMainGetBattleData(out int data1, out int data2, int team_no)
		{
			data1 = m_BattleNum[team_no];
			data2 = m_AveLevel[team_no];
		}
		public static void Battle2SettingMainSetBattleData(int team_no, int data1, int data2)
		{
			m_BattleNum[team_no] = data1;
			m_AveLevel[team_no] = data2;
		}
		public static int Battle2SettingMainGetEventBattlePer(int card_no)
		{
			return m_EventBattlePer[card_no];
		}
		public static void Battle2SettingMainSetEventBattlePer(int card_no, int per)
		{
			m_EventBattlePer[card_no] = per;
		}
		public static int Battle2SettingMainGetAreaId()
		{
			return m_AreaId;
		}
		public static void Battle2SettingMainSetAreaId(int id)
		{
			m_AreaId = id;
		}
		public static int Battle2SettingMainGetStageId()
		{
			return m_StageId;
		}
		public static void Battle2SettingMainSetStageId(int id)
		{
			m_StageId = id;
		}
		public static int Battle2SettingMainGetStagePtn()
		{
			return m_StagePtn;
		}
		public static void Battle2SettingMainSetStagePtn(int stage_ptn)
		{
			m_StagePtn = stage_ptn;
		}
		public static int Battle2SettingMainGetMyTeamNo()
		{
			return m_MyTeamNo;
		}
		public static void Battle2SettingMainSetMyTeamNo(int team_no)
		{
			m_MyTeamNo = 0;
			Battle2SettingMainSetEnTeamNo(Battle2Sub.GetEnTeamNo(m_MyTeamNo));
		}
		public static int Battle2SettingMainGetEnTeamNo()
		{
			return m_EnTeamNo;
		}
		public static void Battle2SettingMainSetEnTeamNo(int team_no)
		{
			m_EnTeamNo = team_no;
		}
		public static long Battle2SettingMainGetBattleId()
		{
			return m_BattleId;
		}
		public static void Battle2SettingMainSetBattleId(long battle_id)
		{
			m_BattleId = battle_id;
		}
		public static int Battle2SettingMainGetWinTeamNo()
		{
			return m_WinTeamNo;
		}
		public static void Battle2SettingMainSetWinTeamNo(int team_no)
		{
			m_WinTeamNo = team_no;
		}
		public static int Battle2SettingMainGetGetTp()
		{
			return m_GetTp;
		}
		public static void Battle2SettingMainSetGetTp(int tp)
		{
			m_GetTp = tp;
		}
		public static int Battle2SettingMainGetGetCp()
		{
			return m_GetCp;
		}
		public static void Battle2SettingMainSetGetCp(int cp)
		{
			m_GetCp = cp;
		}
		public static int Battle2SettingMainGetTotalTp()
		{
			return m_TotalTp;
		}
		public static void Battle2SettingMainSetTotalTp(int tp)
		{
			m_TotalTp = tp;
		}
		public static int Battle2SettingMainGetTotalCp()
		{
			return m_TotalCp;
		}
		public static void Battle2SettingMainSetTotalCp(int cp)
		{
			m_TotalCp = cp;
		}
		public static int Battle2SettingMainGetEnUserId()
		{
			return m_EnUserId;
		}
		public static void Battle2SettingMainSetEnUserId(int no1)
		{
			m_EnUserId = no1;
		}
		/// <summary>
		/// Only the start methods change this value; it has no setter.
		/// </summary>
		public static int Battle2SettingMainGetAreaOwnTeam()
		{
			return m_AreaOwnTeam;
		}
		public static LongInt Battle2SettingMainGetChanceBattleStartHp()
		{
			return m_ChanceBattleStartHp;
		}
		public static void Battle2SettingMainSetChanceBattleStartHp(LongInt hp)
		{
			m_ChanceBattleStartHp = hp;
		}
		public static LongInt Battle2SettingMainGetChanceBattleRestHp()
		{
			return m_ChanceBattleRestHp;
		}
		public static void Battle2SettingMainSetChanceBattleRestHp(LongInt hp)
		{
			m_ChanceBattleRestHp = hp;
		}
		public static LongInt Battle2SettingMainGetChanceBattleTotalHp()
		{
			return m_ChanceBattleTotalHp;
		}
		public static void Battle2SettingMainSetChanceBattleTotalHp(LongInt hp)
		{
			m_ChanceBattleTotalHp = hp;
		}
		public static long Battle2SettingMainGetChanceBattleId()
		{
			return m_ChanceBattleId;
		}
		public static void Battle2SettingMainSetChanceBattleId(long id)
		{
			m_ChanceBattleId = id;
		}
		public static long Battle2SettingMainGetBossBattleId()
		{
			return m_BossBattleId;
		}
		public static void Battle2SettingMainSetBossBattleId(long id)
		{
			m_BossBattleId = id;
		}
		public static LongInt Battle2SettingMainGetChanceBattleDamageAll()
		{
			return m_ChanceBattleDamageAll;
		}
		public static void Battle2SettingMainSetChanceBattleDamageAll(LongInt damage)
		{
			m_ChanceBattleDamageAll = damage;
		}
		public static bool Battle2SettingMainGetChanceBattleFlg()
		{
			return m_ChanceBattleFlg;
		}
		public static void Battle2SettingMainSetChanceBattleFlg(bool chance)
		{
			m_ChanceBattleFlg = chance;
		}
		public static bool Battle2SettingMainGetArenaBattleFlg()
		{
			return m_ArenaBattleFlg;
		}
		public static void Battle2SettingMainSetArenaBattleFlg(bool is_arena)
		{
			m_ArenaBattleFlg = is_arena;
		}
		public static bool Battle2SettingMainGetChanceBattleChkFlg()
		{
			return m_ChanceBattleChkFlg;
		}
		public static void Battle2SettingMainSetChanceBattleChkFlg(bool flg)
		{
			m_ChanceBattleChkFlg = flg;
		}
		/// <summary>
		/// Returns true whenever Common.GetProgOpenNo reports PROG_OPEN_NEW_BATTLE_RESULT as open,
		/// whatever the setter stored; only otherwise does the stored flag decide.
		/// </summary>
		public static bool Battle2SettingMainGetEventBattleFlg()
		{
			if (Common.GetProgOpenNo(Common.PROG_OPEN_NEW_BATTLE_RESULT))
			{
				return true;
			}
			return m_EventBattleFlg;
		}
		public static void Battle2SettingMainSetEventBattleFlg(bool fg1)
		{
			m_EventBattleFlg = fg1;
		}
		public static bool Battle2SettingMainGetBossBattleFlg()
		{
			return m_BossBattleFlg;
		}
		public static void Battle2SettingMainSetBossBattleFlg(bool fg1)
		{
			m_BossBattleFlg = fg1;
		}
		public static bool Battle2SettingMainGetBossBattleFirst()
		{
			return m_BossBattleFirst;
		}
		/// <summary>
		/// Returns -1 unless the chance "new" flag is set; the stored id is kept even while the
		/// flag is cleared.
		/// </summary>
		public static long Battle2SettingMainGetChanceBattleNew()
		{
			if (m_ChanceBattleNewFlg)
			{
				return m_ChanceBattleNewId;
			}
			return -1L;
		}
		/// <summary>
		/// Setting the chance record clears the boss "new" flag, and the boss setter does the
		/// reverse, so at most one of the two getters returns an id. For example,
		/// SetChanceBattleNew(true, 42) followed by SetBossBattleNew(true, 7) makes
		/// GetChanceBattleNew return -1 and GetBossBattleNew return 7.
		/// </summary>
		public static void Battle2SettingMainSetChanceBattleNew(bool flg, long id)
		{
			m_ChanceBattleNewFlg = flg;
			m_ChanceBattleNewId = id;
			m_BossBattleNewFlg = false;
		}
		public static long Battle2SettingMainGetBossBattleNew()
		{
			if (m_BossBattleNewFlg)
			{
				return m_BossBattleNewId;
			}
			return -1L;
		}
		public static void Battle2SettingMainSetBossBattleNew(bool flg, long id)
		{
			m_BossBattleNewFlg = flg;
			m_BossBattleNewId = id;
			m_ChanceBattleNewFlg = false;
		}
		public static int Battle2SettingMainGetChanceBattlePowPer()
		{
			return m_ChanceBattlePowPer;
		}
		public static void Battle2SettingMainSetChanceBattlePowPer(int per)
		{
			m_ChanceBattlePowPer = per;
		}
		public static int Battle2SettingMainGetChanceBattleDeckNo()
		{
			return m_ChanceBattleDeckNo;
		}
		public static void Battle2SettingMainSetChanceBattleDeckNo(int no1)
		{
			m_ChanceBattleDeckNo = no1;
		}
		public static int Battle2SettingMainGetChanceBattleEnPowPer()
		{
			return m_ChanceBattleEnPowPer;
		}
		public static void Battle2SettingMainSetChanceBattleEnPowPer(int per)
		{
			m_ChanceBattleEnPowPer = per;
		}
		public static int Battle2SettingMainGetBossBattleNo()
		{
			return m_BossBattleNo;
		}
		public static void Battle2SettingMainSetBossBattleNo(int no1)
		{
			m_BossBattleNo = no1;
		}
		public static int Battle2SettingMainGetBossType()
		{
			return m_BossType;
		}
		public static int Battle2SettingMainSetBossPartsNo()
		{
			return m_BossPartsNo;
		}
		/// <summary>
		/// The out parameter order (damage, combo, cp, gacha, base_point) differs from the setter,
		/// which takes base_point second.
		/// </summary>
		public static void Battle2SettingMainGetBossResult(out LongInt damage, out int combo, out int cp, out LongInt gacha, out LongInt base_point)
		{
			damage = m_BossDamage;
			combo = m_BossComboBonus;
			cp = m_BossCpBonus;
			gacha = m_BossBoxGachaPoint;
			base_point = m_BossBasePoint;
		}
		/// <summary>
		/// Treats first as a boolean: any nonzero value, such as 2, sets m_BossBattleFirst to true,
		/// and 0 leaves it false.
		/// </summary>
		public static void Battle2SettingMainSetBossResult(LongInt damage, LongInt base_point, int combo, int cp, LongInt gacha, int num, int max, int first)
		{
			m_BossDamage = damage;
			m_BossBasePoint = base_point;
			m_BossComboBonus = combo;
			m_BossCpBonus = cp;
			m_BossBoxGachaPoint = gacha;
			m_BossPartsNo = num;
			m_BossPartsMax = max;
			// Cleared first so that first == 0 leaves it false even after SetBattleStart has set
			// it to true.
			m_BossBattleFirst = false;
			if (first != 0)
			{
				m_BossBattleFirst = true;
			}
		}
		public static int Battle2SettingMainGetEventLeaderPer()
		{
			return m_EventLeaderPer;
		}
		public static void Battle2SettingMainSetEventLeaderPer(int per)
		{
			m_EventLeaderPer = per;
		}
		public static int Battle2SettingMainGetEventLeaderTextNo()
		{
			return m_EventLeaderTextNo;
		}
		public static void Battle2SettingMainSetEventLeaderTextNo(int text)
		{
			m_EventLeaderTextNo = text;
		}
		public static int Battle2SettingMainGetArenaCoefficient()
		{
			return m_ArenaCoefficient;
		}
		public static void Battle2SettingMainSetArenaCoefficient(int num)
		{
			m_ArenaCoefficient = num;
		}
		public static long Battle2SettingMainGetArenaGetPoint()
		{
			return m_ArenaGetPoint;
		}
		public static void Battle2SettingMainSetArenaGetPoint(long num)
		{
			m_ArenaGetPoint = num;
		}
		public static long Battle2SettingMainGetArenaTotalPoint()
		{
			return m_ArenaTotalPoint;
		}
		public static void Battle2SettingMainSetArenaTotalPoint(long num)
		{
			m_ArenaTotalPoint = num;
		}
		public static int Battle2SettingMainGetArenaMyTotalDec1()
		{
			return m_ArenaMyTotalDec1;
		}
		public static void Battle2SettingMainSetArenaMyTotalDec1(int num)
		{
			m_ArenaMyTotalDec1 = num;
		}
		public static int Battle2SettingMainGetArenaMyTotalDec2()
		{
			return m_ArenaMyTotalDec2;
		}
		public static void Battle2SettingMainSetArenaMyTotalDec2(int num)
		{
			m_ArenaMyTotalDec2 = num;
		}
		public static int Battle2SettingMainGetArenaEnTotalDec1()
		{
			return m_ArenaEnTotalDec1;
		}
		public static void Battle2SettingMainSetArenaEnTotalDec1(int num)
		{
			m_ArenaEnTotalDec1 = num;
		}
		public static int Battle2SettingMainGetArenaEnTotalDec2()
		{
			return m_ArenaEnTotalDec2;
		}
		public static void Battle2SettingMainSetArenaEnTotalDec2(int num)
		{
			m_ArenaEnTotalDec2 = num;
		}
		public static int Battle2SettingMainGetArenaMyCountry()
		{
			return m_ArenaMyCountry;
		}
		public static void Battle2SettingMainSetArenaMyCountry(int country)
		{
			m_ArenaMyCountry = country;
		}
		public static int Battle2SettingMainGetArenaEnCountry()
		{
			return m_ArenaEnCountry;
		}
		public static void Battle2SettingMainSetArenaEnCountry(int country)
		{
			m_ArenaEnCountry = country;
		}
		public static bool Battle2SettingMainGetArenaRecordFlg()
		{
			return m_ArenaRecordFlg;
		}
		/// <summary>
		/// Any nonzero value, negative values included, sets the flag; only 0 clears it.
		/// </summary>
		public static void Battle2SettingMainSetArenaRecordFlg(int num)
		{
			if (num != 0)
			{
				m_ArenaRecordFlg = true;
			}
			else
			{
				m_ArenaRecordFlg = false;
			}
		}
		public static string Battle2SettingMainGetUserName(int team_no)
		{
			return m_TeamData[team_no].Battle2SettingTeamGetUserName();
		}
		public static void Battle2SettingMainSetUserName(int team_no, string name)
		{
			m_TeamData[team_no].Battle2SettingTeamSetUserName(name);
		}
		public static bool Battle2SettingMainGetDebugStartFlg()
		{
			return m_DebugStartFlg;
		}
		/// <summary>
		/// Negative ids mean no chance battle or no boss battle, while 0 or more turns the matching
		/// mode on. All mode flags are cleared first so nothing carries over from the previous
		/// battle; the event battle flag is left as it was. For example, area 5 with chance_id -1
		/// and bigboss_id 12 sets only the boss flags and forces stage id 3. With bigboss_id -1,
		/// the stage id comes from index 0 of the area map data instead.
		/// </summary>
		public static void Battle2SettingMainSetBattleStart(int area_id, int own_team, long chance_id, long bigboss_id)
		{
			m_AreaId = area_id;
			m_AreaOwnTeam = own_team;
			m_ChanceBattleId = chance_id;
			m_BossBattleId = bigboss_id;
			m_ArenaBattleFlg = false;
			m_ChanceBattleFlg = false;
			m_BossBattleFlg = false;
			m_BossBattleFirst = false;
			if (chance_id >= 0L)
			{
				m_ChanceBattleFlg = true;
			}
			short num;
			if (bigboss_id >= 0L)
			{
				m_BossBattleFlg = true;
				m_BossBattleFirst = true;
				num = 3;
			}
			else
			{
				num = (short)ComGame.GetBattleAreaMapData((short)m_AreaId, 0);
			}
			Battle2SettingMainSetStageId(num);
			// The stage pattern always comes from index 1 of the area map data, even for a boss
			// battle whose stage id is fixed at 3.
			Battle2SettingMainSetStagePtn(ComGame.GetBattleAreaMapData((short)m_AreaId, 1));
		}
		/// <summary>
		/// Overload for battles without a boss: it passes -1, so the boss flags end up cleared.
		/// </summary>
		public static void Battle2SettingMainSetBattleStart(int area_id, int own_team, long chance_id)
		{
			Battle2SettingMainSetBattleStart(area_id, own_team, chance_id, -1L);
		}
		/// <summary>
		/// Recomputes the stage id and pattern for area_id without touching m_AreaId or any mode
		/// flag. It relies on m_BossBattleFlg already being set by SetBattleStart; if called before
		/// it, the previous battle's flag decides the stage.
		/// </summary>
		public static void Battle2SettingMainSetAreaBattleStart(int area_id)
		{
			if (m_BossBattleFlg)
			{
				Battle2SettingMainSetStageId(3);
			}
			else
			{
				Battle2SettingMainSetStageId(ComGame.GetBattleAreaMapData((short)area_id, 0));
			}
			Battle2SettingMainSetStagePtn(ComGame.GetBattleAreaMapData((short)area_id, 1));
		}
		/// <summary>
		/// Switches to arena mode. The chance and boss ids are set to 0, not -1, and the boss flag
		/// is cleared, so the stage id always comes from the map data and is never forced to 3.
		/// m_BossBattleFirst is not reset here.
		/// </summary>
		public static void Battle2SettingMainSetArenaBattleStart(int arena_id)
		{
			m_AreaId = arena_id;
			m_AreaOwnTeam = 0;
			m_ChanceBattleId = 0L;
			m_BossBattleId = 0L;
			m_ChanceBattleFlg = false;
			m_ArenaBattleFlg = true;
			m_BossBattleFlg = false;
			Battle2SettingMainSetStageId(ComGame.GetBattleAreaMapData((short)m_AreaId, 0));
			Battle2SettingMainSetStagePtn(ComGame.GetBattleAreaMapData((short)m_AreaId, 1));
		}
		/// <summary>
		/// The card kind in slot 0 of team 1 selects a Param2Card, whose param 1 selects a
		/// Param2Unit, and that unit's param 19 decides the type. Values 80 to 83 give 0, 100 to
		/// 103 give 1, and anything else gives 2; for example, 101 gives 1 and 90 gives 2. The
		/// result is stored in m_BossType as well as returned, so GetBossType reflects the last
		/// call.
		/// </summary>
		public static int Battle2SettingMainChkBigBossBattle()
		{
			int cardKindNo = m_TeamData[1].Battle2SettingTeamGetCardNo(0);
			Param2Card param2Card = Param2Common.Param2CommonGetParamCard(cardKindNo);
			Param2Unit param2Unit = Param2Common.Param2CommonGetParamUnit(param2Card.GetParam(1));
			m_BossType = 2;
			if (param2Unit.GetParam(19) == 80 || param2Unit.GetParam(19) == 81 || param2Unit.GetParam(19) == 82 || param2Unit.GetParam(19) == 83)
			{
				m_BossType = 0;
			}
			else if (param2Unit.GetParam(19) == 100 || param2Unit.GetParam(19) == 101 || param2Unit.GetParam(19) == 102 || param2Unit.GetParam(19) == 103)
			{
				m_BossType = 1;
			}
			return m_BossType;
		}
	}
}
