/// <summary>
/// 部隊ランキング( rnk_bs )のボタンの当たり ID( ランキング画面と同じ )
/// </summary>
public enum FLASH_ROOT_ANIME_TEXTURE_USE_BUTTON_DRAW_NO
{
	BUTTON_TOP			= 2715,		// TOP
	BUTTON_FIND			= 2717,		// 検索
	BUTTON_UPARROW		= 2718,		// 上
	BUTTON_DOWNARROW	= 2719,		// 下
}
