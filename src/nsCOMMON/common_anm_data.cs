namespace nsCOMMON
{
	/// <summary>
	/// 	共通項目のアニメーションデータ一覧.
	/// </summary>
	static public class common_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "com_arrA"
			, "com_bg_a"
			, "com_bg_b"
			, "com_bg_c"
			, "com_bg_d"
			, "com_bg_e"
			, "com_bg_f"
			, "com_black"
			, "com_btn_close"
			, "com_dialog"
			, "com_flame"
		};
		/// <summary>
		/// 	共通項目のアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCOMMON_ANM_DATA : short
		{
			/// <summary>
			/// The case of the source name is lost in the enum name (com_arrA becomes ARRA). The
			/// link to the file is by position only, never by name.
			/// </summary>
			ANM_ID_COM_ARRA,           //!< com_arrA
			ANM_ID_COM_BG_A,           //!< com_bg_a
			ANM_ID_COM_BG_B,           //!< com_bg_b
			ANM_ID_COM_BG_C,           //!< com_bg_c
			ANM_ID_COM_BG_D,           //!< com_bg_d
			ANM_ID_COM_BG_E,           //!< com_bg_e
			ANM_ID_COM_BG_F,           //!< com_bg_f
			ANM_ID_COM_BLACK,          //!< com_black
			ANM_ID_COM_BTN_CLOSE,      //!< com_btn_close
			ANM_ID_COM_DIALOG,         //!< com_dialog
			ANM_ID_COM_FLAME,          //!< com_flame

			/// <summary>
			/// Equals AnmList.Length (11). Add any new member above this one.
			/// </summary>
			ANM_ID_TERMINAL,

			// 別の版の名前( 背景 B, C, D )
			ANM_ID_CMN_BASE_GAD_B = ANM_ID_COM_BG_B,
			ANM_ID_CMN_BASE_GAD_C = ANM_ID_COM_BG_C,
			ANM_ID_CMN_BASE_GAD_D = ANM_ID_COM_BG_D,
		};

		// 背景の絵
		public const short SCRIPT_COMMON_BG_PICTURE_FINISH = (short)eCOMMON_ANM_DATA.ANM_ID_COM_BG_A;

		// 背景アニメのラベル番号
		public enum eCOMMON_ANM_INDEX : short
		{
			INDEX_GAD_B_BASE_DEFAULT,
			INDEX_BD_BRONZ,
			INDEX_GAD_C_BASE_DEFAULT,
			INDEX_GAD_D_BASE_DEFAULT,
			INDEX_GAD_D,
		};

		// アニメの先頭ラベル
		public enum anm_common_st_2013 : short
		{
			PLAY,
		};
	}
}
