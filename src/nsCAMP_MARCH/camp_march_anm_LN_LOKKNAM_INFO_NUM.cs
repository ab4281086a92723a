/*
 * Frame labels of the new-map region-info digits; N_B is label 0.
 */
namespace nsCAMP_MARCH
{
	/// <summary>
	/// 地域情報ウィンドウの数字（新マップ）のラベル
	/// </summary>
	public static class camp_march_anm_LN_LOKKNAM_INFO_NUM
	{
		public enum FRAME : short
		{
			N_B = 0,
		}
	}
}
