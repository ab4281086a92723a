/// <summary>
/// 部隊ランキングのウィンドウ( rnk_bs_win )の行ごとの画像 ID
/// </summary>
public enum FLASH_ANM_TEX_DRAW_NO
{
	// 階級アイコン
	RANK1_ICON_1 = 2787,
	RANK1_ICON_2,
	RANK1_ICON_3,
	RANK1_ICON_4,
	RANK1_ICON_5,

	// 募集中アイコン
	RANK1_RECRUIT_1 = 2800,
	RANK1_RECRUIT_2 = 2782,
	RANK1_RECRUIT_3 = 2783,
	RANK1_RECRUIT_4 = 2780,
	RANK1_RECRUIT_5 = 2781,
}
