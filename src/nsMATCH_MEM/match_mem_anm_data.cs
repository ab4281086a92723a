namespace nsMATCH_MEM
{
	/// <summary>
	/// 	対戦挑戦のアニメーションデータ一覧.
	/// </summary>
	static public class match_mem_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "mtc_mem_base"
			, "mtc_mem_p1"
			, "mtc_mem_p2"
		};
		/// <summary>
		/// 	対戦挑戦のアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eMATCH_MEM_ANM_DATA : short
		{
			/// <summary>
			/// Positions 0 to 2 follow AnmList: base, then p1, then p2.
			/// </summary>
			ANM_ID_MTC_MEM_BASE,   		//!< mtc_mem_base
			ANM_ID_MTC_MEM_P1,   		//!< mtc_mem_p1
			ANM_ID_MTC_MEM_P2,   		//!< mtc_mem_p2

			/// <summary>
			/// Equals AnmList.Length, which is 3.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
