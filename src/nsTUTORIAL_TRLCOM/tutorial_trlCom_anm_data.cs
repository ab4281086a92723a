namespace nsTUTORIAL_TRLCOM
{
	/// <summary>
	/// 	チュートリアル共通のアニメーションデータ一覧.
	/// </summary>
	static public class tutorial_trlCom_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "trl_com_arrow"
			, "trl_com_bln"
			, "trl_com_btn"
			, "trl_com_check"
			, "trl_com_nv"
			, "trl_com_nv_eff"
			, "trl_com_scrl"
		};
		/// <summary>
		/// 	チュートリアル共通のアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eTUTORIAL_TRLCOM_ANM_DATA : short
		{
			ANM_ID_TRL_COM_NV = 4,		//!< trl_com_nv
		};
	}
}
