/*
 * Shop facility that stores its next restock time together with the server and local clock
 * readings taken when that time arrived.
 */
namespace nsStronghold
{
	/// <summary>
	/// 商店。次の入荷時刻（Unix秒）と、それを受け取った時のサーバー時刻・ローカル時刻（秒）を持つ
	/// </summary>
	public class FacilityShop : FacilityBase
	{
		private int mNextPurchaseTime;
		private int mServerTimeStamp;
		private int mTimeStamp;

		public int NextPurchaseTime{
			get{return mNextPurchaseTime;}
			set{mNextPurchaseTime = value;}
		}
		public int ServerTimeStamp{
			get{return mServerTimeStamp;}
			set{mServerTimeStamp = value;}
		}
		public int TimeStamp{
			get{return mTimeStamp;}
			set{mTimeStamp = value;}
		}
	}
}
