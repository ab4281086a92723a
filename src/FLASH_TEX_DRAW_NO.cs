/// <summary>
/// 部隊ランキング画面の画像 ID( ランキング画面 MenuWindow_RankingPart と同じ画像 )
/// </summary>
public enum FLASH_TEX_DRAW_NO
{
	// タイトル( 名声ランキングのタイトルを部隊ランキングのタイトルに置き換える )
	COMMON_TITLE_BG_TITLE_DEECHANGE		= 2724,
	COMMON_TITLE_BG_TITLE_DEE			= 2725,
	DIVRANK_PANEL_BTN_RANK_MIDLE_HIDE	= 2801,		// ランキング切り替えボタン
	RANK_FOOTER_FIND_NAME				= 2770,
	RANK_PAGE_UP						= 2771,
	RANK_PAGE_DOWN						= 2772,

	// 総数
	RANK_TOTAL_DOT		= (int)nsMenu.MenuData.TITLE_ITEM.TOTAL_NUM,
	/// <summary>
	/// These take their values from MenuData enums, so changing those enums changes these IDs as
	/// well.
	/// </summary>
	RANK_TOTAL_NUM		= (int)nsMenu.MenuData.TITLE_ITEM.TOTAL_NUM_PEOPLE,
	RANK_TOTAL_TEN		= (int)nsMenu.MenuData.TEX_ARRAY.DIVISION_TOTAL_NUM,

	// メダル( 置き換え元は MenuData.prizeTexList )
	RANK1_Z = 3134,
	/// <summary>
	/// The medal IDs step by two from RANK1_Z = 3134.
	/// </summary>
	RANK2_Z = 3136,
	RANK3_Z = 3138,
	RANK4_Z = 3140,
	RANK5_Z = 3142,
	DIVISION_SILVER		= (int)nsMenu.MenuData.TEX_ARRAY.MEDAL_SILVER,
	DIVISION_BRONZE		= (int)nsMenu.MenuData.TEX_ARRAY.MEDAL_BRONZE,

	// 階級( 01-14 自国、15-28 他国。MenuData.classMyCountryTexList / classEnemyCountryTexList )
	RANK_01 = 3050,
	/// <summary>
	/// These members count up by one from RANK_01 = 3050, so RANK_14 is 3063 and RANK_15 is 3064;
	/// inserting a member shifts every later value.
	/// </summary>
	RANK_02, RANK_03, RANK_04, RANK_05, RANK_06, RANK_07, RANK_08, RANK_09, RANK_10, RANK_11, RANK_12, RANK_13, RANK_14,
	RANK_15, RANK_16, RANK_17, RANK_18, RANK_19, RANK_20, RANK_21, RANK_22, RANK_23, RANK_24, RANK_25, RANK_26, RANK_27, RANK_28,
}
