/// <summary>
/// Common.SetLogoutScene の種別
/// </summary>
public static class eLogoutType
{
	public const int ERROR_RESULT = 0;		// 通信結果エラー
}
