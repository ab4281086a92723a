/*
 * Values sent when registering a new user; unlike the response types, it does not derive from
 * ComNetBaseParam.
 */
using nsCommon;
using nsNetBase;

namespace nsWorldNet
{
	// ユーザ新規登録（送信データ）
	public class WorldNetReqRegisterUserData
	{
		public string userName;		// 基地名
		public short country;		// 国
	}
}
