/*
 * Names the login and registration result codes by aliasing ComNetError values, so a received code
 * compares directly with either name. Any other ComNetError value has no alias here.
 */
using nsNet;

/// <summary>
/// ログイン・ユーザ登録の通信結果コード（ComNetError と同じ値）
/// </summary>
public static class enDbResultCode
{
	public const int FAILED							= ComNetError.ERR_ACCESS;			// データベース接続失敗（DbAccess が通信失敗に入れる値）
	public const int REGISTER_COMPLETE				= ComNetError.ERR_UNREGISTERED;		// ワールド未登録（新規ゲーム）
	public const int INVALID_PRIVILIX_ID			= ComNetError.ERR_ACCID_FAILED;		// ID異常
	public const int INVALID_PRIVILIX_TICKET		= ComNetError.ERR_PRIVILIX_TICHET;	// チケット異常
	public const int INVALID_PRIVILIX_TICKET_SET	= ComNetError.ERR_ACCID_ALREADY;	// ID・チケットの組み合わせ異常
	public const int INVALID_WORLD_NO				= ComNetError.ERR_WORLD_NO;			// 無効なサーバNo
	public const int INVALID_COUNTRY				= ComNetError.ERR_NATIONAL;			// 無効な所属国
	public const int DUPLICATION_USERNAME			= ComNetError.ERR_NAME_ALREADY;		// ユーザ名重複
}
