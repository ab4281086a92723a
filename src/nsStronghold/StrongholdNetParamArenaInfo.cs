/*
 * Holds one arena's settings, dates, rewards and the user's battle records, as carried by
 * StrongholdNetParamArenaInfo, and answers deck-entry rule queries by scanning
 * arenaJoinDeckConList. Each query looks for entries whose joinDeckConType equals one eLimitType
 * value and reads that entry's joinDeckConParamList. A null list gives each query its not-found
 * result.
 */
namespace nsStronghold
{
	public class ArenaFormatData
	{
		/// <summary>
		/// The values 1 to 11 are the joinDeckConType codes that the queries below compare against,
		/// written there as integer literals.
		/// </summary>
		public enum eLimitType
		{
			INVALID = 0,
			COST_LIMIT,
			ARM_PERMISSION,
			ARM_LIMIT,
			ARM_MAIN_SINGLE,
			ARM_SUB_SINGLE,
			CHARA_FORBID,
			CHARA_ONLY,
			GENDER_ONLY,
			COUNT_LIMIT,
			MAIN_LIMIT,
			SUB_LIMIT
		}

		public LongInt arenaId;

		public string arenaName;

		public short arenaStatus;

		public string arenaTitle;

		public string arenaExplanation;

		public int arenaStageId;

		public int arenaCountryType;

		public LongInt preregStDate;

		public LongInt preregEdDate;

		public LongInt openStDate;

		public LongInt openEdDate;

		public LongInt listDispEdDate;

		public LimitData[] arenaJoinDeckConList;

		public ArenaPreregReward[] arenaPreregRewardList;

		public EventBattleReward[] arenaRankingRewardList;

		public ArenaFormatUserInfoDetial arenaUserInfo;

		public ArenaBattleRecord[] arenaRecentBattleList;

		public ArenaBattleRecord[] arenaBestBattleList;

		/// <summary>
		/// Returns the first parameter of the first type-1 entry that has a non-empty parameter
		/// list. A type-1 entry with no parameters is skipped, and 0 means none was found.
		/// </summary>
		public int GetLimitCost()
		{
			if (arenaJoinDeckConList == null)
			{
				return 0;
			}
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 1)
				{
					for (int j = 0; j < arenaJoinDeckConList[i].joinDeckConParamList.Length; j++)
					{
						return arenaJoinDeckConList[i].joinDeckConParamList[j];
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Type 2 lists allowed arm values. The result is true if any type-2 entry contains arm,
		/// and false if type-2 entries exist but none contains it. It is true when there is no
		/// type-2 entry at all, so only a null list gives false without one.
		/// </summary>
		public bool GetPermissionArm(int arm)
		{
			if (arenaJoinDeckConList == null)
			{
				return false;
			}
			bool flag = true;
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 2)
				{
					for (int j = 0; j < arenaJoinDeckConList[i].joinDeckConParamList.Length; j++)
					{
						if (arenaJoinDeckConList[i].joinDeckConParamList[j] == arm)
						{
							return true;
						}
					}
					flag = false;
				}
			}
			return flag;
		}

		/// <summary>
		/// For type 3, parameter 0 is a number and the arm values follow it. For example, params
		/// [2, 5, 7] give 2 here, while GetLimitArm(5) is true and GetLimitArm(4) is false.
		/// </summary>
		public int GetLimitArm_Num()
		{
			if (arenaJoinDeckConList == null)
			{
				return 0;
			}
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 3)
				{
					return arenaJoinDeckConList[i].joinDeckConParamList[0];
				}
			}
			return 0;
		}

		public bool GetLimitArm(int arm)
		{
			if (arenaJoinDeckConList == null)
			{
				return false;
			}
			bool flag = true;
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 3)
				{
					// Starts at 1 because index 0 holds the number read by GetLimitArm_Num, not an
					// arm.
					for (int j = 1; j < arenaJoinDeckConList[i].joinDeckConParamList.Length; j++)
					{
						if (arenaJoinDeckConList[i].joinDeckConParamList[j] == arm)
						{
							return true;
						}
					}
					flag = false;
				}
			}
			return flag;
		}

		/// <summary>
		/// Types 4 to 7 carry no parameters, so the answer is whether any entry of that type is
		/// present.
		/// </summary>
		public bool GetArmMainSingle()
		{
			if (arenaJoinDeckConList == null)
			{
				return false;
			}
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 4)
				{
					return true;
				}
			}
			return false;
		}

		public bool GetArmSubSingle()
		{
			if (arenaJoinDeckConList == null)
			{
				return false;
			}
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 5)
				{
					return true;
				}
			}
			return false;
		}

		public bool GetCharaForbid()
		{
			if (arenaJoinDeckConList == null)
			{
				return false;
			}
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 6)
				{
					return true;
				}
			}
			return false;
		}

		public bool GetCharOnly()
		{
			if (arenaJoinDeckConList == null)
			{
				return false;
			}
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 7)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Types 8 to 11 return parameter 0 of the first matching entry, or -1 when there is none,
		/// so callers can tell absence from a zero value.
		/// </summary>
		public int GetGenderOnly()
		{
			if (arenaJoinDeckConList == null)
			{
				return -1;
			}
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 8)
				{
					return arenaJoinDeckConList[i].joinDeckConParamList[0];
				}
			}
			return -1;
		}

		public int GetCountLimit()
		{
			if (arenaJoinDeckConList == null)
			{
				return -1;
			}
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 9)
				{
					return arenaJoinDeckConList[i].joinDeckConParamList[0];
				}
			}
			return -1;
		}

		public int GetMainLimit()
		{
			if (arenaJoinDeckConList == null)
			{
				return -1;
			}
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 10)
				{
					return arenaJoinDeckConList[i].joinDeckConParamList[0];
				}
			}
			return -1;
		}

		public int GetSubLimit()
		{
			if (arenaJoinDeckConList == null)
			{
				return -1;
			}
			for (int i = 0; i < arenaJoinDeckConList.Length; i++)
			{
				if (arenaJoinDeckConList[i].joinDeckConType == 11)
				{
					return arenaJoinDeckConList[i].joinDeckConParamList[0];
				}
			}
			return -1;
		}
	}

	/// <summary>
	/// Wraps one ArenaFormatData as the arenaInfo field of a ComNetBaseParam-derived parameter.
	/// </summary>
	public class StrongholdNetParamArenaInfo : nsNetBase.ComNetBaseParam
	{
		public ArenaFormatData arenaInfo;
	}
}
