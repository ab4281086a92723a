namespace nsFLASH_UI
{
	/// <summary>
	/// 掲示板画面( cmp_cmy_mbd_bs / cmp_cmy_mbd_btn )の定義
	/// </summary>
	public static class FLASH_UI
	{
		// ラベル番号( ボタンは 1-4 が押下開始/終了、離し開始/終了 )
		public enum ANIME_PATTERN
		{
			PATTERN_1 = 1,
			PATTERN_2,
			PATTERN_3,
			PATTERN_4,
		}

		// 画像 ID と当たり ID( 掲示板作成画面 DivisionCreateThread と同じボタン )
		public enum ANIME_PART_ID_LIST
		{
			COMMUNITY_BTN_COMMENT				= 950,		// 置き換え元
			COMMUNITY_BTN_COMMENT_WRITE			= 951,		// 書き込む
			COMMUNITY_COMMENT_LIST_UP_IMG_W		= 952,		// 投稿
			BTN_BUTTON							= 953,		// 当たり
			COMMUNITY_BTN_COMMENT_INACTIVE		= 957,		// 無効
		}

		// GUISkin.customStyles の番号
		public enum TEXTURE_TYPE
		{
			TEX_DIV_MBD_COMMENT = 5,		// コメント入力欄
		}
	}
}
