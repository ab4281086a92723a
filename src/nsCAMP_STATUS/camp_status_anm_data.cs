namespace nsCAMP_STATUS
{
	/// <summary>
	/// 	キャンペーンステータスのアニメーションデータ一覧.
	/// </summary>
	static public class camp_status_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "cmp_sigen"
			, "cmp_st"
			, "cmp_st_bullet"
			, "cmp_st_dct"
			, "cmp_st_gp"
			, "cmp_st_tp"
		};
		/// <summary>
		/// 	キャンペーンステータスのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCAMP_STATUS_ANM_DATA : short
		{
			/// <summary>
			/// Sorted as strings, so cmp_sigen sits before cmp_st. This enum must keep the same
			/// order.
			/// </summary>
			ANM_ID_CMP_SIGEN,      	//!< cmp_sigen
			ANM_ID_CMP_ST,         		//!< cmp_st
			ANM_ID_CMP_ST_BULLET,  	//!< cmp_st_bullet
			ANM_ID_CMP_ST_DCT,     		//!< cmp_st_dct
			ANM_ID_CMP_ST_GP,      		//!< cmp_st_gp
			ANM_ID_CMP_ST_TP,      		//!< cmp_st_tp

			/// <summary>
			/// Count of entries (6). It is not itself a valid index.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
