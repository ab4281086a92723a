/*
 * Lists the campaign message screen's animation definition files, an enum whose members are their
 * AnmList positions, and per-animation label enums. The file id picks which definition to use from
 * AnmList. The label enum value then selects a label inside that definition, counted from 0. The
 * id enum and AnmList must be kept in the same order, with ANM_ID_TERMINAL last as the count of
 * 12.
 */
namespace nsCAMP_MESSAGE
{
	/// <summary>
	/// 	キャンペーンメッセージのアニメーションデータ一覧.
	/// </summary>
	static public class camp_message_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "message_base"
			, "message_base_btn"
			, "message_base_item"
			, "message_base_unread"
			, "message_mail"
			, "message_mail_arr"
			, "message_mail_btn"
			, "message_mail_btn_dot"
			, "message_mail_slct"
			, "message_mail_slct2"
			, "message_mail_slct3"
			, "message_mail_top"
		};
		/// <summary>
		/// 	キャンペーンメッセージのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eCAMP_MESSAGE_ANM_DATA : short
		{
			/// <summary>
			/// message_base is 0, message_mail is 4 and message_mail_top is 11.
			/// </summary>
			ANM_ID_MESSAGE_BASE,         		//!< message_base
			ANM_ID_MESSAGE_BASE_BTN,     		//!< message_base_btn
			ANM_ID_MESSAGE_BASE_ITEM,    		//!< message_base_item
			ANM_ID_MESSAGE_BASE_UNREAD,  	//!< message_base_unread
			ANM_ID_MESSAGE_MAIL,         		//!< message_mail
			ANM_ID_MESSAGE_MAIL_ARR,     		//!< message_mail_arr
			ANM_ID_MESSAGE_MAIL_BTN,     		//!< message_mail_btn
			ANM_ID_MESSAGE_MAIL_BTN_DOT, 	//!< message_mail_btn_dot
			ANM_ID_MESSAGE_MAIL_SLCT,    		//!< message_mail_slct
			ANM_ID_MESSAGE_MAIL_SLCT2,   		//!< message_mail_slct2
			ANM_ID_MESSAGE_MAIL_SLCT3,   		//!< message_mail_slct3
			ANM_ID_MESSAGE_MAIL_TOP,     		//!< message_mail_top

			ANM_ID_TERMINAL
		};

		// 各アニメのラベル
		public enum ANM_INDEX_MESSAGE_BASE : short { INDEX_DEFAULT = 0, };
		/// <summary>
		/// The label numbers in these names start at 1 while the values start at 0, so 01_DEFAULT
		/// is 0 and 06_OFF is 5. Labels 1 to 4 have no name here.
		/// </summary>
		public enum ANM_INDEX_MESSAGE_BASE_BTN : short { INDEX_01_DEFAULT = 0, INDEX_06_OFF = 5, };
		public enum ANM_INDEX_MESSAGE_BASE_ITEM : short { INDEX_DEFAULT = 0, };
		public enum ANM_INDEX_MESSAGE_MAIL : short { INDEX_DEFAULT = 0, };
		/// <summary>
		/// Members without an initializer continue counting from 0, so INDEX_001_RECV is 1 and
		/// INDEX_002_LOSS is 2.
		/// </summary>
		public enum ANM_INDEX_MESSAGE_MAIL_ARR : short { INDEX_000_DEFAULT = 0, INDEX_001_RECV, INDEX_002_LOSS, };
		public enum ANM_INDEX_MESSAGE_MAIL_BTN : short { INDEX_DEFAULT = 0, };
		public enum ANM_INDEX_MESSAGE_MAIL_BTN_DOT : short { INDEX_DEFAULT = 0, };
		public enum ANM_INDEX_MESSAGE_MAIL_SLCT : short { INDEX_DEFAULT = 0, };
		public enum ANM_INDEX_MESSAGE_MAIL_SLCT2 : short { INDEX_DEFAULT = 0, };
		public enum ANM_INDEX_MESSAGE_MAIL_SLCT3 : short { INDEX_DEFAULT = 0, };
		public enum ANM_INDEX_MESSAGE_MAIL_TOP : short { INDEX_DEFAULT = 0, };
	}
}
