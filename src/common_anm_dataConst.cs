/// <summary>
/// 共通項目のアニメーション番号.
/// </summary>
public static class common_anm_dataConst
{
	// nsCOMMON.common_anm_data.AnmList の番号
	public enum EN_flash_common_anm
	{
		common_anm_0005 = (int)nsCOMMON.common_anm_data.eCOMMON_ANM_DATA.ANM_ID_COM_BG_E,
	}
}
