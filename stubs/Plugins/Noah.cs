// Stands in for the Noah ad SDK (namespace NoahUnity). It never connects, has no banner or offer
// to show and never calls back; it logs each call ("[Noah] Connect").
namespace NoahUnity
{
	public interface NoahHandlerInterface
	{
	}

	public class Noah
	{
		public enum ResultState
		{
			Failure,
			Success,
			Unconnected,
			CommitOver,
			Mismatching,
			LackOfPoint,
			BannerViewOK,
			BannerViewClose,
			BannerViewChange,
			ReviewOK,
			ReviewClose,
			OfferClose,
			ShopClose,
		}

		public enum BannerEffect { Random }
		public enum BannerSize { Large }
		public enum Orientation { None }

		private static Noah m_Instance = new Noah();

		public static Noah Instance { get { return m_Instance; } }

		public static ResultState ConvertResultState(int result)
		{
			return (ResultState)result;
		}

		public void SetDebugMode(bool debug) { Log("SetDebugMode " + debug); }
		public void Connect(string consumerKey, string secretKey, string actionId) { Log("Connect"); }
		public void SetGUID(string guid) { Log("SetGUID " + guid); }
		public void Suspend() { Log("Suspend"); }
		public void Resume() { Log("Resume"); }
		public void Close() { Log("Close"); }
		public void CloseBanner() { Log("CloseBanner"); }
		public void SetBannerEffect(BannerEffect effect) { Log("SetBannerEffect " + effect); }
		public void ShowBannerView(BannerSize size, int x, int y) { Log("ShowBannerView " + size + " " + x + "," + y); }
		public void Offer(string userId, Orientation orientation) { Log("Offer " + userId); }
		public bool GetBannerFlag() { Log("GetBannerFlag"); return false; }
		public bool GetOfferFlag() { Log("GetOfferFlag"); return false; }

		static void Log(string call) { UnityEngine.Debug.Log("[Noah] " + call); }
	}
}
