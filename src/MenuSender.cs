/// <summary>
/// メール送信・報酬メールの定数
/// </summary>
public static class MenuSender
{
	// 宛先チェックの結果
	public const int MAIL_STATUS_SUCCESS = 0;
	/// <summary>
	/// Failures are negative; only success is zero.
	/// </summary>
	public const int MAIL_STATUS_NEED_ADDRESS = -1;
	public const int MAIL_STATUS_NEED_SUBJECT = -2;

	// 旧データ報酬のreportType = 元のreportType + 以下の値（-1未満になること）
	public const int ADVANCE_BATTLE_AREA_GET_REWARD = -100;
	/// <summary>
	/// All three offsets are -100, so a reportType of 3 becomes -97.
	/// </summary>
	public const int ADVANCE_SEASON_REPORT_REWARD = -100;
	public const int BASE_CAPITULATION_ADVANCE_BONUS = -100;
}
