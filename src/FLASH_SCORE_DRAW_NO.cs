/*
 * Each member copies an id from sprite_uv_data.eSPRITE_UV_DATA, so a member cast to int is that UV
 * id.
 */
using nsSWF_UV_ID;

/// <summary>
/// 部隊ランキング画面の数字の置き換え元 ID( ランキング画面と同じ )
/// </summary>
public enum FLASH_SCORE_DRAW_NO
{
	// rnk_bs
	PAGE_NOW_NO_DOT		= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_DOT_00,
	PAGE_MAX_NO_DOT		= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_DOT_01,
	/// <summary>
	/// The total uses DOT_03 after the page numbers' DOT_00 and DOT_01.
	/// </summary>
	RANK_TOTAL_NUM		= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_DOT_03,

	// rnk_bs_win 順位
	RANK_1_DOT			= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_00,
	/// <summary>
	/// The five rank rows take WIN_DOT_00 to WIN_DOT_04, in row order.
	/// </summary>
	RANK_2_DOT			= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_01,
	RANK_3_DOT			= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_02,
	RANK_4_DOT			= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_03,
	RANK_5_DOT			= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_04,

	// rnk_bs_win 部隊ポイント
	FAME_1_DOT			= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_15,
	/// <summary>
	/// The fame rows take WIN_DOT_15 to WIN_DOT_19. No member here uses WIN_DOT_05 to WIN_DOT_14.
	/// </summary>
	FAME_2_DOT			= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_16,
	FAME_3_DOT			= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_17,
	FAME_4_DOT			= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_18,
	FAME_5_DOT			= (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_19,
}
