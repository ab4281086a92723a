/*
 * Three material amounts kept together, with a check that one amount covers another and arithmetic
 * that works on all three at once.
 */
namespace nsStronghold
{
	/// <summary>
	/// 物資（食料・鉄鋼・ラグナイト）。値型なので代入はコピーになる。
	/// </summary>
	public struct ParamResource
	{
		public int mWood;
		public int mSteel;
		public int mRagnite;

		public ParamResource(int wood, int steel, int ragnite)
		{
			mWood = wood;
			mSteel = steel;
			mRagnite = ragnite;
		}

		/// <summary>
		/// 3種すべてを引けるならtrue
		/// </summary>
		public bool CanSubCompare(ParamResource res)
		{
			// Each kind must cover its counterpart on its own. For example, (10, 5, 3) against
			// (10, 6, 0) gives false because steel 5 < 6, even though the other two kinds pass.
			return mWood >= res.mWood && mSteel >= res.mSteel && mRagnite >= res.mRagnite;
		}

		public static ParamResource operator +(ParamResource a, ParamResource b)
		{
			return new ParamResource(a.mWood + b.mWood, a.mSteel + b.mSteel, a.mRagnite + b.mRagnite);
		}

		public static ParamResource operator -(ParamResource a, ParamResource b)
		{
			return new ParamResource(a.mWood - b.mWood, a.mSteel - b.mSteel, a.mRagnite - b.mRagnite);
		}

		public static ParamResource operator -(ParamResource a, int b)
		{
			// Takes the same amount from all three kinds with no lower bound. For example, (3, 10,
			// 0) - 5 gives (-2, 5, -5).
			return new ParamResource(a.mWood - b, a.mSteel - b, a.mRagnite - b);
		}

		// 端数は切り捨て
		public static ParamResource operator *(ParamResource a, float b)
		{
			// The int cast drops the fraction toward zero. For example, 7 * 0.5f gives 3, and -7 *
			// 0.5f gives -3.
			return new ParamResource((int)(a.mWood * b), (int)(a.mSteel * b), (int)(a.mRagnite * b));
		}
	}
}
