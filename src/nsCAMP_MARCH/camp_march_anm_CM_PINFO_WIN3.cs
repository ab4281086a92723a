/*
 * Frame labels of the region-info window frame; N_B is label 0.
 */
namespace nsCAMP_MARCH
{
	/// <summary>
	/// 地域情報ウィンドウの枠のラベル
	/// </summary>
	public static class camp_march_anm_CM_PINFO_WIN3
	{
		public enum FRAME : short
		{
			N_B = 0,
		}
	}
}
