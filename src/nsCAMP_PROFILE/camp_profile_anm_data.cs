namespace nsCAMP_PROFILE
{
	/// <summary>
	/// 	キャンペーンプロフィールのアニメーションデータ一覧.
	/// </summary>
	static public class camp_profile_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "prf_bs"
			, "prf_bs_btn_a"
			, "prf_bs_btn_b"
			, "prf_bs_btn_c"
			, "prf_bs_icn"
			, "prf_bs_ttl"
		};
		/// <summary>
		/// 	キャンペーンプロフィールのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCAMP_PROFILE_ANM_DATA : short
		{
			/// <summary>
			/// Positions 0 to 5 line up with the six names in AnmList, in the same order.
			/// </summary>
			ANM_ID_PRF_BS,         		//!< prf_bs
			ANM_ID_PRF_BS_BTN_A,   	//!< prf_bs_btn_a
			ANM_ID_PRF_BS_BTN_B,   	//!< prf_bs_btn_b
			ANM_ID_PRF_BS_BTN_C,   	//!< prf_bs_btn_c
			ANM_ID_PRF_BS_ICN,     		//!< prf_bs_icn
			ANM_ID_PRF_BS_TTL,     		//!< prf_bs_ttl

			/// <summary>
			/// The count sentinel (6), not an index into AnmList.
			/// </summary>
			ANM_ID_TERMINAL
		};

		// 各アニメのラベル
		public enum ANM_INDEX_PRF_BS : short { INDEX_ANM_GENERAL = 0, };
		public enum ANM_INDEX_PRF_BS_BTN_A : short { INDEX_DEFAULT = 0, };
		public enum ANM_INDEX_PRF_BS_BTN_B : short { INDEX_DEFAULT = 0, };
		public enum ANM_INDEX_PRF_BS_BTN_C : short { INDEX_DEFAULT = 0, };
		public enum ANM_INDEX_PRF_BS_ICN : short { INDEX_STOP_ICN_0 = 0, };
		public enum ANM_INDEX_PRF_BS_TTL : short { INDEX_DEFAULT = 0, };
	}
}
