namespace nsCOMMON_TYP
{
	/// <summary>
	/// 	共通項目（キャラタイプ別)のアニメーションデータ一覧.
	/// </summary>
	static public class common_typ_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "com_typ_icon"
			, "com_typ_leader"
			, "com_typ_rarity"
		};
		/// <summary>
		/// 	共通項目（キャラタイプ別)のアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCOMMON_TYP_ANM_DATA : short
		{
			/// <summary>
			/// Positions 0 to 2 match com_typ_icon, com_typ_leader and com_typ_rarity in that
			/// order.
			/// </summary>
			ANM_ID_COM_TYP_ICON,   		//!< com_typ_icon
			ANM_ID_COM_TYP_LEADER,		//!< com_typ_leader
			ANM_ID_COM_TYP_RARITY, 		//!< com_typ_rarity

			/// <summary>
			/// Equals AnmList.Length, which is 3.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
