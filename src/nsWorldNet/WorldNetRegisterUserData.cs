using nsCommon;
using nsNetBase;

namespace nsWorldNet
{
	// ユーザ新規登録情報
	public class WorldNetRegisterUserData : ComNetBaseParam
	{
		/// <summary>
		/// Reply to a new user registration.
		/// </summary>
		public int userId;			// ユーザＩＤ
		public string userName;		// 基地名
		public short country;		// 国
		public int strongholdId;	// 基地ＩＤ
		public string sessionID;	// セッションＩＤ
	}
}
