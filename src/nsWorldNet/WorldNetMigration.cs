using nsCommon;
using nsNetBase;

namespace nsWorldNet
{
	// 引き継ぎ情報
	public class WorldNetMigration : ComNetBaseParam
	{
		/// <summary>
		/// Reply to an account transfer, with the same fields as a registration.
		/// </summary>
		public int userId;			// ユーザＩＤ
		public string userName;		// 基地名
		public short country;		// 国
		public int strongholdId;	// 基地ＩＤ
		public string sessionID;	// セッションＩＤ
	}
}
