/*
 * Form parameter positions for multi-value mail requests, grouped by endpoint. Each group restarts
 * at 0, so values repeat across groups and only compare within one request; MAX equals the send
 * queue's per-request limit.
 */
namespace nsMenu{
	/// <summary>
	/// 複数値を送るリクエストのパラメータ位置（送信パラメータ一覧の名前の並び）
	/// </summary>
	public enum eMenuNetInfoType{
		// gallia_sh/mail/send
		MAIL_NEW_USER_ID = 0,
		MAIL_NEW_TYPE = 1,
		MAIL_NEW_SEND_USER_LIST = 2,
		MAIL_NEW_SUBJECT = 3,
		MAIL_NEW_BODY = 4,
		MAIL_NEW_REPORT_FLG = 5,
		MAIL_NEW_REPORT_TYPE = 6,
		MAIL_NEW_REPORT_RESULT = 7,
		MAIL_NEW_ALL_SEND_FLG = 8,
		/// <summary>
		/// In the send request, the common userId and sessionID positions follow the nine mail
		/// fields.
		/// </summary>
		ADD_PARAM_COMMON_USER_ID = 9,
		ADD_PARAM_COMMON_SESSION_ID = 10,

		// gallia_sh/mail/deleteProtect
		MAIL_STA_MAIL_LIST_TYPE = 0,
		MAIL_STA_USER_ID = 1,
		MAIL_STA_MAIL_ID_LIST = 2,
		MAIL_STA_DELETE_FLG_LIST = 3,
		MAIL_STA_READ_FLG_LIST = 4,
		MAIL_STA_PROTECT_FLG_LIST = 5,

		// gallia_sh/mail/releaseBlackList
		MAIL_SET_BLACKLIST_USER_ID = 0,
		MAIL_SET_BLACKLIST_REJECT_USER_ID_LIST = 1,

		// パラメータ数の上限（ComNetBaseQue.SEND_DATA_MAX）
		MAX = nsNetBase.ComNetBaseQue.SEND_DATA_MAX
	}
}
