/// <summary>
/// 戻るボタン( fm_cmBt_rtnB )の当たり ID
/// </summary>
public enum FLASH_ROOT_ANIME_TEXTURE_COMMON_FOOTER_BACK_B_DRAW_NO
{
	BUTTON_BACK = (int)cnst_CAMP_EXTENDS_SOUSA.BTN_MODORU,
}
