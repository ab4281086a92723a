using nsCommon;
using nsNetBase;

namespace nsWorldNet
{
	// ログイン情報
	public class WorldNetPrivilixLoginData : ComNetBaseParam
	{
		/// <summary>
		/// Reply data for the first login, before a country is chosen.
		/// </summary>
		public WorldNetWorldData[] worldList;	// 国リスト
		public WorldNetInfomationData[] infoList;	// ローカルお知らせ一覧
		public short lastLoginWorld;		// 最終プレイ国
		
		public string loginID;		// ログインＩＤ
		/// <summary>
		/// Values 0 to 3 are listed here; this differs from worldStatus, which has no maintenance
		/// value.
		/// </summary>
		public short statusFlag;		// 状態フラグ 0：正常 1:アカウント停止中 2:アカウント停止済み 3:システムメンテナンス中
		public string accountSuspensionReason;	// アカウント停止理由
		public string ticket;		//チケット
	}
}
