/*
 * One entry of the construction queue: the facility, its type, the target level and the start and
 * end times, all plain ints except the type. Init returns an entry to the empty state with an
 * invalid type.
 */
namespace nsStronghold
{
	/// <summary>
	/// 建設キューの1件。mLevel が -1 なら格納、0 なら撤去。値型なので配列の要素はその場で書き換える。
	/// </summary>
	public struct ParamConstruction
	{
		public int mFacilityId;
		public eFacilityType mFacilityType;
		public int mLevel;
		public int mStartTime;
		public int mEndTime;

		public ParamConstruction(int facilityId, eFacilityType facilityType, int level, int startTime, int endTime)
		{
			mFacilityId = facilityId;
			mFacilityType = facilityType;
			mLevel = level;
			mStartTime = startTime;
			mEndTime = endTime;
		}

		public void Init()
		{
			mFacilityId = 0;
			mFacilityType = eFacilityType.FACILITY_INVALID;
			mLevel = 0;
			mStartTime = 0;
			mEndTime = 0;
		}
	}
}
