// Stands in for the Noah ad SDK (namespace NoahUnity). It never connects, has no banner or offer
// to show and never calls back.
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

		public void SetDebugMode(bool debug) { }
		public void Connect(string consumerKey, string secretKey, string actionId) { }
		public void SetGUID(string guid) { }
		public void Suspend() { }
		public void Resume() { }
		public void Close() { }
		public void CloseBanner() { }
		public void SetBannerEffect(BannerEffect effect) { }
		public void ShowBannerView(BannerSize size, int x, int y) { }
		public void Offer(string userId, Orientation orientation) { }
		public bool GetBannerFlag() { return false; }
		public bool GetOfferFlag() { return false; }
	}
}
