/*
 * Holds one placed facility's state as plain properties filled from server data. Rank is derived
 * from Level through FacilityData.GetRank. IsLevelMax compares the level including construction
 * against LevelMax, while IsUseful looks only at the finished level.
 */
namespace nsStronghold
{
	/// <summary>
	/// 土地に置かれた施設1件。特別なデータを持つ施設はこれを継承する（StrongholdRecv.ConstructionFacilityClass）。
	/// Level は完成しているレベル、ConstructionLevel は建設中を含めたレベル。
	/// </summary>
	public class FacilityBase
	{
		private int mId;
		private eFacilityType mType;
		private int mLevel;
		private int mLevelMax;
		private int mConstructionLevel;
		private eDirection mDirection;
		private Point mPos;
		private bool mRecvComplete;
		/// <summary>
		/// Created with the facility, so NextPlan always has an object that LoadLevelData(plan,
		/// ...) can fill in place.
		/// </summary>
		private ParamFacilityLevelPlan mNextPlan = new ParamFacilityLevelPlan();
		private int mEffectParam0;
		private int mEffectParam1;
		private int mEffectParam2;

		public int Id{
			get{return mId;}
			set{mId = value;}
		}
		public eFacilityType Type{
			get{return mType;}
			set{mType = value;}
		}
		public int Level{
			get{return mLevel;}
			set{mLevel = value;}
		}
		public int LevelMax{
			get{return mLevelMax;}
			set{mLevelMax = value;}
		}
		public int ConstructionLevel{
			get{return mConstructionLevel;}
			set{mConstructionLevel = value;}
		}
		// 外観のランク（レベル帯）
		public int Rank{
			// Computed on each read, so it follows Level. For example, level 15 gives rank 1.
			get{return FacilityData.GetRank(mLevel);}
		}
		public eDirection Direction{
			get{return mDirection;}
			set{mDirection = value;}
		}
		// 左上のマス（0始まり）
		public Point Pos{
			get{return mPos;}
		}
		// サーバーから新しいデータを受け取ったらtrue。画面が読んだら戻す
		public bool RecvComplete{
			get{return mRecvComplete;}
			set{mRecvComplete = value;}
		}
		public ParamFacilityLevelPlan NextPlan{
			get{return mNextPlan;}
		}
		// 現在の効果値
		public int EffectParam0{
			get{return mEffectParam0;}
			set{mEffectParam0 = value;}
		}
		public int EffectParam1{
			get{return mEffectParam1;}
			set{mEffectParam1 = value;}
		}
		public int EffectParam2{
			get{return mEffectParam2;}
			set{mEffectParam2 = value;}
		}

		public void SetPos(int x, int y)
		{
			mPos.x = x;
			mPos.y = y;
		}

		/// <summary>
		/// これ以上レベルアップできない（建設中の分も含めて最大）
		/// </summary>
		public bool IsLevelMax()
		{
			// Example: Level 3 with an upgrade to 4 under way and LevelMax 4 returns true even
			// though Level is still 3.
			return mConstructionLevel >= mLevelMax;
		}

		/// <summary>
		/// 完成していて使える（新築中はレベル0）
		/// </summary>
		public bool IsUseful()
		{
			return mLevel > 0;
		}
	}
}
