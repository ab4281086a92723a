/*
 * Holds what raising a facility by one level costs and gives. SetParam fills every field in one
 * call, and the read-only properties expose the values afterwards.
 */
namespace nsStronghold
{
	/// <summary>
	/// 次のレベルへの建設計画（必要物資・デュカート・建設時間と、上がった後の効果値）
	/// </summary>
	public class ParamFacilityLevelPlan
	{
		private ParamResource mResource;
		private int mDucat;
		private int mConstructionTime;
		private int mParam0;
		private int mParam1;

		public ParamResource Resource{
			get{return mResource;}
		}
		public int Ducat{
			get{return mDucat;}
		}
		public int ConstructionTime{
			get{return mConstructionTime;}
		}
		public int Param0{
			get{return mParam0;}
		}
		public int Param1{
			get{return mParam1;}
		}

		public void SetParam(int wood, int steel, int ragnite, int ducat, int constructionTime, int param0, int param1, int param2)
		{
			// The three material amounts are packed into one ParamResource, and because it is a
			// struct, the Resource getter hands out a copy.
			mResource = new ParamResource(wood, steel, ragnite);
			mDucat = ducat;
			mConstructionTime = constructionTime;
			mParam0 = param0;
			mParam1 = param1;
		}
	}
}
