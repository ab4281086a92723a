/// <summary>
/// 共通定数
/// </summary>
public static class ComConst
{
	// アニメファイル番号 (FlashUI.SetData の番号)
	public static class eANIME_FILE_DATA_NO
	{
		public const int COMMON		= 0;	// nsCOMMON.common_anm_data
		public const int CAMP_MARCH	= 1;	// nsCAMP_MARCH.camp_march_anm_data
	}
}
