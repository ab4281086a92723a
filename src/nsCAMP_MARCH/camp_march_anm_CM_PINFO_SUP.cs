/*
 * SUP_INCOME holds images 3000–3001 and SUP_BACKUP 3002–3003, each as a no-unit and with-unit
 * pair.
 */
namespace nsCAMP_MARCH
{
	/// <summary>
	/// 地域情報ウィンドウの補給帯・後方支援帯の画像（部隊なし・あり）
	/// </summary>
	public static class camp_march_anm_CM_PINFO_SUP
	{
		public enum SUP_INCOME : short
		{
			N_NOSAHI = 3000,
			N_YOSAHI,
		}

		public enum SUP_BACKUP : short
		{
			N_NOSAHI = 3002,
			N_YOSAHI,
		}
	}
}
