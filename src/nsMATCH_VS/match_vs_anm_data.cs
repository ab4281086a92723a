namespace nsMATCH_VS
{
	/// <summary>
	/// 	対戦マッチングのアニメーションデータ一覧.
	/// </summary>
	static public class match_vs_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "mtc_vs_base"
			, "mtc_vs_big_boss_base"
			, "mtc_vs_boss_base"
			, "mtc_vs_boss_face"
			, "mtc_vs_face"
		};
		/// <summary>
		/// 	対戦マッチングのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eMATCH_VS_ANM_DATA : short
		{
			/// <summary>
			/// String order puts big_boss_base before boss_base, and face after all the boss
			/// entries. The enum must match that order.
			/// </summary>
			ANM_ID_MTC_VS_BASE,         //!< mtc_vs_base
			ANM_ID_MTC_VS_BIG_BOSS_BASE, //!< mtc_vs_big_boss_base
			ANM_ID_MTC_VS_BOSS_BASE,    //!< mtc_vs_boss_base
			ANM_ID_MTC_VS_BOSS_FACE,    //!< mtc_vs_boss_face
			ANM_ID_MTC_VS_FACE,         //!< mtc_vs_face

			/// <summary>
			/// Count of entries (5). It is not a valid index.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
