using nsCommon;
using nsNetBase;

namespace nsWorldNet
{
	// 国ログイン情報
	public class WorldNetWorldLoginData : ComNetBaseParam
	{
		/// <summary>
		/// Reply for a country login; its sessionID is the value sent later in every world map
		/// request.
		/// </summary>
		public int userId;			// ユーザＩＤ
		public string userName;		// 基地名
		public short country;		// 国
		public short worldStatus;	// 状態  0：正常 1:アカウント停止中 2:アカウント停止済み
		public int strongholdId;	// 基地ＩＤ
		public WorldNetWorldLoginPRMessageData[] prMessageList;	// ＰＲメッセージ
		public string accountSuspensionReason ;	// アカウント停止理由
		public string sessionID;	// セッションＩＤ
		public string helpURL;		// サポート用URL
	}	
}
