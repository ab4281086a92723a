/*
 * Lists the scroll bar animation definition files with an enum giving each one's AnmList position.
 * Both lists must keep the same order, and ANM_ID_TERMINAL (10) is the count.
 */
namespace nsCOMMON_SCRL
{
	/// <summary>
	/// 	共通項目（スクロールバー）のアニメーションデータ一覧.
	/// </summary>
	static public class common_scrl_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "com_scrl"
			, "com_scrl2"
			, "com_scrl2_arr_down"
			, "com_scrl2_arr_up"
			, "com_scrl2_box"
			, "com_scrl2_slct"
			, "com_scrl_arr_down"
			, "com_scrl_arr_up"
			, "com_scrl_box"
			, "com_scrl_slct"
		};
		/// <summary>
		/// 	共通項目（スクロールバー）のアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCOMMON_SCRL_ANM_DATA : short
		{
			ANM_ID_COM_SCRL,              //!< com_scrl
			ANM_ID_COM_SCRL2,             //!< com_scrl2
			/// <summary>
			/// Ordinal order puts '2' before '_', so all com_scrl2 entries (1 to 5) come ahead of
			/// com_scrl_arr_down at 6.
			/// </summary>
			ANM_ID_COM_SCRL2_ARR_DOWN,    //!< com_scrl2_arr_down
			ANM_ID_COM_SCRL2_ARR_UP,      //!< com_scrl2_arr_up
			ANM_ID_COM_SCRL2_BOX,         //!< com_scrl2_box
			ANM_ID_COM_SCRL2_SLCT,        //!< com_scrl2_slct
			ANM_ID_COM_SCRL_ARR_DOWN,     //!< com_scrl_arr_down
			ANM_ID_COM_SCRL_ARR_UP,       //!< com_scrl_arr_up
			ANM_ID_COM_SCRL_BOX,          //!< com_scrl_box
			ANM_ID_COM_SCRL_SLCT,         //!< com_scrl_slct

			ANM_ID_TERMINAL
		};
	}
}
