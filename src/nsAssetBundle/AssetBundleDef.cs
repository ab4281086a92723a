namespace nsAssetBundle
{
	/// <summary>
	/// アセットバンドルの定義。StartUp がインストールリスト(assets_list)を読んで各テーブルを作る。
	/// eDataTbl の名前はリストの各バージョンチェック項目の4行目と照合され、m_DataTbl にその種別の先頭番号が入る。
	/// </summary>
	public static class AssetBundleDef
	{
		public enum eDataTbl
		{
			COMMON_PNG,
			TITLE_PNG,
			FLASH_BIN,
			UNIT0,
			UNIT1,
			WEAPON,
			EFFECT,
			BG0,
			SOUND,
			BGM,
			BATTLE_PNG,
			VS_PNG,
			DECK_PNG,
			CMP_PNG,
			GACHA_PNG,
			BOSS_PNG,
			ENUM_START,			// 時間制データの先頭
			IMPORT_DATA,		// 埋め込みデータの先頭（最後に置くこと）
		}

		// バージョンチェック項目数の初期値（ComAssetBundle は 16～19 番を既定の種別に使う）
		public const int VER_CHK_NUM = 20;

		public static int		m_VerChkNum = VER_CHK_NUM;		// バージョンチェック項目数
		public static int[]		m_DataTbl;						// eDataTbl ごとの先頭番号
		public static int[]		m_VerNoTbl1;					// 項目ごとのバージョン
		public static int[]		m_VerChkTbl1;					// 項目ごとの先頭番号（項目数+1）
		public static bool[]	m_CommonTbl;					// 項目ごとの常駐フラグ
		public static int		m_DataNum;						// リストのデータ数
		public static int		m_InstallNum;					// インストールが必要なデータ数

		// 項目ごとの最低バージョン（これより古いバージョンはダウンロードしない）
		public static int[]		m_VerNoTbl2 = new int[VER_CHK_NUM];

		// 項目ごとの保存番号（ComOption のローカル保存キー）
		public static int[]		m_DataNoTbl = {
			0, 1, 2, 3, 4, 5, 6, 7, 8, 9,
			10, 11, 12, 13, 14, 15, 16, 17, 18, 19,
		};

		/// <summary>
		/// 種別の先頭データ番号
		/// </summary>
		public static int GetTop(eDataTbl tbl)
		{
			return m_DataTbl[(int)tbl];
		}
	}
}
