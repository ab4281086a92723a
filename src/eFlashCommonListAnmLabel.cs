/// <summary>
/// 共通項目( common_anm_data.AnmList )のアニメ番号
/// </summary>
public enum eFlashCommonListAnmLabel
{
	COMMON_WAKU_BASE = (int)nsCOMMON.common_anm_data.eCOMMON_ANM_DATA.ANM_ID_COM_BG_F,	// 背景の枠
}
