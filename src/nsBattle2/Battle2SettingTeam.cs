/*
 * Holds one team's battle data: per-slot card kind, level, branch rank and potential level for 13
 * slots, 5-entry friend and potential flags, and order, area and score values exposed as
 * properties. The constructor sizes every array, seeds card kinds and friend flags with -1 and
 * clears the scores to 0. After that, the Get/Set methods read or write single entries, bounded
 * only by the array sizes. The array properties hand out the stored arrays, so callers that write
 * into CardPotScore, FriendScore or AttackPoint change this team directly.
 */
using nsCommon;
namespace nsBattle2
{
	public class Battle2SettingTeam
	{
		/// <summary>
		/// Null until a name is set, since the constructor assigns neither this field nor the
		/// division name.
		/// </summary>
		private string m_UserName;
		private string m_DivisionName;
		private long m_LeaderCardId;
		/// <summary>
		/// These four arrays are indexed by card slot 0 to 12; m_CardKindNo holds -1 for a slot
		/// until its kind is set.
		/// </summary>
		private int[] m_CardKindNo;
		private int[] m_CardLevel;
		private int[] m_CardBranchRank;
		private int[] m_CardPotLevel;
		/// <summary>
		/// Has 5 entries, like m_PotentialFlg; friend flags start at -1 and potential flags at 0.
		/// </summary>
		private int[] m_FriendFlg;
		private int m_Rank;
		private LongInt m_TotalPow;
		private int m_OrderType;
		private int m_OrderLevel;
		private int m_CardAveLevel;
		private int m_BattleNum;
		private int[] m_PotentialFlg;
		private int m_SubLeaderPlace;
		private int m_MyOrderFlg;
		private int m_MyOrderEffectScoreNoDispFlg;
		private LongInt m_MyOrderScore;
		private int m_OpOrderFlg;
		private int m_OpOrderEffectScoreNoDispFlg;
		private LongInt m_OpOrderScore;
		private LongInt[] m_CardPotScore;
		private LongInt m_CardTotalPotScore;
		private LongInt[] m_FriendScore;
		private LongInt m_MainTotalScore;
		private int m_SubTotalFlag;
		private LongInt m_SubTotalScore;
		private int m_EvLeaderFlag;
		private LongInt m_EvLeaderScore;
		private int m_AreaResult;
		private LongInt m_AreaScore;
		private int m_AreaPercent;
		private int[] m_AttackPoint;
		public int MyOrderFlag
		{
			get
			{
				return this.m_MyOrderFlg;
			}
			set
			{
				this.m_MyOrderFlg = value;
			}
		}
		public int MyOrderEffectScoreNoDispFlg
		{
			get
			{
				return this.m_MyOrderEffectScoreNoDispFlg;
			}
			set
			{
				this.m_MyOrderEffectScoreNoDispFlg = value;
			}
		}
		public LongInt MyOrderScore
		{
			get
			{
				return this.m_MyOrderScore;
			}
			set
			{
				this.m_MyOrderScore = value;
			}
		}
		public int OpOrderFlag
		{
			get
			{
				return this.m_OpOrderFlg;
			}
			set
			{
				this.m_OpOrderFlg = value;
			}
		}
		public int OpOrderEffectScoreNoDispFlg
		{
			get
			{
				return this.m_OpOrderEffectScoreNoDispFlg;
			}
			set
			{
				this.m_OpOrderEffectScoreNoDispFlg = value;
			}
		}
		public LongInt OpOrderScore
		{
			get
			{
				return this.m_OpOrderScore;
			}
			set
			{
				this.m_OpOrderScore = value;
			}
		}
		/// <summary>
		/// The setter replaces the whole array, so a new array need not have 5 entries; the getter
		/// returns the stored array, not a copy.
		/// </summary>
		public LongInt[] CardPotScore
		{
			get
			{
				return this.m_CardPotScore;
			}
			set
			{
				this.m_CardPotScore = value;
			}
		}
		public LongInt CardTotalPotScore
		{
			get
			{
				return this.m_CardTotalPotScore;
			}
			set
			{
				this.m_CardTotalPotScore = value;
			}
		}
		public LongInt[] FriendScore
		{
			get
			{
				return this.m_FriendScore;
			}
			set
			{
				this.m_FriendScore = value;
			}
		}
		public LongInt MainTotalScore
		{
			get
			{
				return this.m_MainTotalScore;
			}
			set
			{
				this.m_MainTotalScore = value;
			}
		}
		public int SubTotalFlag
		{
			get
			{
				return this.m_SubTotalFlag;
			}
			set
			{
				this.m_SubTotalFlag = value;
			}
		}
		public LongInt SubTotalScore
		{
			get
			{
				return this.m_SubTotalScore;
			}
			set
			{
				this.m_SubTotalScore = value;
			}
		}
		public int EvLeaderFlag
		{
			get
			{
				return this.m_EvLeaderFlag;
			}
			set
			{
				this.m_EvLeaderFlag = value;
			}
		}
		public LongInt EvLeaderScore
		{
			get
			{
				return this.m_EvLeaderScore;
			}
			set
			{
				this.m_EvLeaderScore = value;
			}
		}
		public int AreaResult
		{
			get
			{
				return this.m_AreaResult;
			}
			set
			{
				this.m_AreaResult = value;
			}
		}
		public LongInt AreaScore
		{
			get
			{
				return this.m_AreaScore;
			}
			set
			{
				this.m_AreaScore = value;
			}
		}
		public int AreaPercent
		{
			get
			{
				return this.m_AreaPercent;
			}
			set
			{
				this.m_AreaPercent = value;
			}
		}
		/// <summary>
		/// The constructor gives this array 13 entries, one per card slot.
		/// </summary>
		public int[] AttackPoint
		{
			get
			{
				return this.m_AttackPoint;
			}
			set
			{
				this.m_AttackPoint = value;
			}
		}
		/// <summary>
		/// Sets every array to its fixed size and clears scores to 0. m_Rank, m_TotalPow,
		/// m_LeaderCardId, the order type and level, m_CardAveLevel and m_BattleNum are not
		/// assigned and keep their type defaults.
		/// </summary>
		public Battle2SettingTeam(int team_no)
		{
			this.m_CardKindNo = new int[13];
			this.m_CardLevel = new int[13];
			this.m_CardBranchRank = new int[13];
			this.m_CardPotLevel = new int[13];
			this.m_FriendFlg = new int[5];
			this.m_PotentialFlg = new int[5];
			for (int i = 0; i < 13; i++)
			{
				// Card kinds start at -1 rather than 0. Battle2SettingMain.ChkBigBossBattle reads
				// slot 0 of team 1, so its lookup uses -1 if that slot was never set.
				this.m_CardKindNo[i] = -1;
				this.m_CardLevel[i] = 0;
				this.m_CardBranchRank[i] = 0;
				this.m_CardPotLevel[i] = 0;
			}
			for (int j = 0; j < 5; j++)
			{
				this.m_FriendFlg[j] = -1;
				this.m_PotentialFlg[j] = 0;
			}
			this.m_SubLeaderPlace = 0;
			this.m_OpOrderFlg = 0;
			this.m_OpOrderEffectScoreNoDispFlg = 0;
			this.m_OpOrderScore = 0L;
			this.m_MyOrderFlg = 0;
			this.m_MyOrderEffectScoreNoDispFlg = 0;
			this.m_MyOrderScore = 0L;
			this.m_MainTotalScore = 0L;
			this.m_SubTotalScore = 0L;
			this.m_CardTotalPotScore = 0L;
			// Five potential scores and five friend scores, matching the 5-entry friend and
			// potential flag arrays.
			this.m_CardPotScore = new LongInt[5];
			this.m_FriendScore = new LongInt[5];
			for (int k = 0; k < 5; k++)
			{
				this.m_CardPotScore[k] = 0L;
				this.m_FriendScore[k] = 0L;
			}
			this.m_AttackPoint = new int[13];
			for (int l = 0; l < 13; l++)
			{
				this.m_AttackPoint[l] = 0;
			}
			this.m_SubTotalFlag = 0;
			this.m_EvLeaderFlag = 0;
			this.m_EvLeaderScore = 0L;
			this.m_AreaResult = 0;
			this.m_AreaScore = 0L;
			this.m_AreaPercent = 0;
		}
		public string Battle2SettingTeamGetUserName()
		{
			return this.m_UserName;
		}
		public void Battle2SettingTeamSetUserName(string name)
		{
			this.m_UserName = name;
		}
		public string Battle2SettingTeamGetDivisionName()
		{
			return this.m_DivisionName;
		}
		public void Battle2SettingTeamSetDivisionName(string name)
		{
			this.m_DivisionName = name;
		}
		/// <summary>
		/// pos must be 0 to 12; a slot whose kind was never set returns -1.
		/// </summary>
		public int Battle2SettingTeamGetCardNo(int pos)
		{
			return this.m_CardKindNo[pos];
		}
		public void Battle2SettingTeamSetCardNo(int pos, int kind_no)
		{
			this.m_CardKindNo[pos] = kind_no;
		}
		public int Battle2SettingTeamGetCardLevel(int pos)
		{
			return this.m_CardLevel[pos];
		}
		public void Battle2SettingTeamSetCardLevel(int pos, int level)
		{
			this.m_CardLevel[pos] = level;
		}
		public int Battle2SettingTeamGetCardBranchRank(int pos)
		{
			return this.m_CardBranchRank[pos];
		}
		public void Battle2SettingTeamSetCardBranchRank(int pos, int rank)
		{
			this.m_CardBranchRank[pos] = rank;
		}
		public int Battle2SettingTeamGetCardPotLevel(int pos)
		{
			return this.m_CardPotLevel[pos];
		}
		public void Battle2SettingTeamSetCardPotLevel(int pos, int pot_level)
		{
			this.m_CardPotLevel[pos] = pot_level;
		}
		/// <summary>
		/// Only positions 0 to 4 are valid, because this array has 5 entries while the card arrays
		/// have 13.
		/// </summary>
		public int Battle2SettingTeamGetPotentialFlg(int pos)
		{
			return this.m_PotentialFlg[pos];
		}
		public void Battle2SettingTeamSetPotentialFlg(int pos, int num)
		{
			this.m_PotentialFlg[pos] = num;
		}
		/// <summary>
		/// card_no indexes the 5-entry friend array here, so only 0 to 4 is valid.
		/// </summary>
		public int Battle2SettingTeamGetFriendFlg(int card_no)
		{
			return this.m_FriendFlg[card_no];
		}
		public void Battle2SettingTeamSetFriendFlg(int card_no, int fg1)
		{
			this.m_FriendFlg[card_no] = fg1;
		}
		public int Battle2SettingTeamGetRank()
		{
			return this.m_Rank;
		}
		public void Battle2SettingTeamSetRank(int rank)
		{
			this.m_Rank = rank;
		}
		public long Battle2SettingTeamGetLeaderCardId()
		{
			return this.m_LeaderCardId;
		}
		public void Battle2SettingTeamSetLeaderCardId(long leader)
		{
			this.m_LeaderCardId = leader;
		}
		public LongInt Battle2SettingTeamGetTotalPow()
		{
			return this.m_TotalPow;
		}
		public void Battle2SettingTeamSetTotalPow(LongInt pow)
		{
			this.m_TotalPow = pow;
		}
		public int Battle2SettingTeamGetOrderType()
		{
			return this.m_OrderType;
		}
		public void Battle2SettingTeamSetOrderType(int type)
		{
			this.m_OrderType = type;
		}
		public int Battle2SettingTeamGetOrderLevel()
		{
			return this.m_OrderLevel;
		}
		public void Battle2SettingTeamSetOrderLevel(int level)
		{
			this.m_OrderLevel = level;
		}
		public int Battle2SettingTeamGetCardAveLevel()
		{
			return this.m_CardAveLevel;
		}
		public void Battle2SettingTeamSetCardAveLevel(int level)
		{
			this.m_CardAveLevel = level;
		}
		public int Battle2SettingTeamGetBattleNum()
		{
			return this.m_BattleNum;
		}
		public void Battle2SettingTeamSetBattleNum(int num)
		{
			this.m_BattleNum = num;
		}
		/// <summary>
		/// Starts at 0, and only this class's setter changes it.
		/// </summary>
		public int Battle2SettingTeamGetSubUnitLeaderPlace()
		{
			return this.m_SubLeaderPlace;
		}
		public void Battle2SettingTeamSetSubUnitLeaderPlace(int no)
		{
			this.m_SubLeaderPlace = no;
		}
	}
}
