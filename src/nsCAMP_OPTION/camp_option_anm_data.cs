namespace nsCAMP_OPTION
{
	/// <summary>
	/// 	キャンペーンオプションのアニメーションデータ一覧.
	/// </summary>
	static public class camp_option_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "cmp_op_base"
			, "cmp_op_volume"
		};
		/// <summary>
		/// 	キャンペーンオプションのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCAMP_OPTION_ANM_DATA : short
		{
			/// <summary>
			/// The value 0 maps to AnmList[0], which is cmp_op_base.
			/// </summary>
			ANM_ID_CMP_OP_BASE,   				//!< cmp_op_base
			ANM_ID_CMP_OP_VOLUME, 			//!< cmp_op_volume

			/// <summary>
			/// Equals AnmList.Length, which is 2.
			/// </summary>
			ANM_ID_TERMINAL
		};
	}
}
