/// <summary>
/// 通信で使う値の定義
/// </summary>
public class NET_DEF
{
	// メール送信先の種別（allSendFlg）と受信メールの部隊申請種別（divisionApplyType）
	public enum MAIL_LIST_TYPE
	{
		USER = 0,
		DIVISION = 1,
		/// <summary>
		/// Values are explicit and not contiguous: MANAGER is 5, not 2.
		/// </summary>
		MANAGER = 5,
	}

	// メールの保護フラグ
	public enum MAIL_PROTECT
	{
		INVALID = 0,
	}

	// メール送信のエラーコード
	public enum ERROR_CODE
	{
		ERROR_OTHER_REJECT_MAIL = 163,
		ERROR_OTHER_MAIL_PROTECTION_END = 190,
	}
}
