// Stands in for the Noah ad SDK (namespace NoahUnity). It logs each call but the flag queries
// ("[Noah] Connect").
// Connect answers the handler (the object that implements NoahHandlerInterface, by method name as
// the engine's messages go) that it is connected, then that the player came from no ad (commit
// failure); SetGUID answers registered. It has a banner and an offer wall to show, and never calls
// back from them.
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
		public void Connect(string consumerKey, string secretKey, string actionId)
		{
			Log("Connect");
			Answer("OnConnect", ResultState.Success);
			Answer("OnCommit", ResultState.Failure);
		}
		public void SetGUID(string guid) { Log("SetGUID " + guid); Answer("OnGUID", ResultState.Success); }
		public void Suspend() { Log("Suspend"); }
		public void Resume() { Log("Resume"); }
		public void Close() { Log("Close"); }
		public void CloseBanner() { Log("CloseBanner"); }
		public void SetBannerEffect(BannerEffect effect) { Log("SetBannerEffect " + effect); }
		public void ShowBannerView(BannerSize size, int x, int y) { Log("ShowBannerView " + size + " " + x + "," + y); }
		public void Offer(string userId, Orientation orientation) { Log("Offer " + userId); }
		public bool GetBannerFlag() { return true; }
		public bool GetOfferFlag() { return true; }

		static void Log(string call) { UnityEngine.Debug.Log("[Noah] " + call); }

		static void Answer(string method, ResultState result)
		{
			object handler = UnityEngine.Object.FindObjectOfType(typeof(NoahHandlerInterface));
			if (handler != null) handler.GetType().GetMethod(method).Invoke(handler, new object[] { "{\"result\":" + (int)result + "}" });
		}
	}
}
