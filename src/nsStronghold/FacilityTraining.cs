/*
 * Training facility that stores the current increase value and the next level's increase value
 * alongside the shared facility state.
 */
namespace nsStronghold
{
	/// <summary>
	/// 訓練所。今の上昇値と次のレベルでの上昇値
	/// </summary>
	public class FacilityTraining : FacilityBase
	{
		private int mIncreaseParam;
		private int mIncreaseNext;

		public int IncreaseParam{
			get{return mIncreaseParam;}
			set{mIncreaseParam = value;}
		}
		public int IncreaseNext{
			get{return mIncreaseNext;}
			set{mIncreaseNext = value;}
		}
	}
}
