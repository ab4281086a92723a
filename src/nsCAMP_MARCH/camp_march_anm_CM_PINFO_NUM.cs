/*
 * Frame labels of the region-info digits; N_B is label 0.
 */
namespace nsCAMP_MARCH
{
	/// <summary>
	/// 地域情報ウィンドウの数字のラベル
	/// </summary>
	public static class camp_march_anm_CM_PINFO_NUM
	{
		public enum FRAME : short
		{
			N_B = 0,
		}
	}
}
