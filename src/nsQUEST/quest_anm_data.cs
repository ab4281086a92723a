/*
 * Maps the quest screens' animation definition files to enum ids equal to their AnmList positions,
 * then exposes some of those ids as int constants under button and tutorial names. A second group
 * of constants holds fixed literal numbers that do not come from the enum. Inserting or removing a
 * file shifts every later id and every constant derived from one. The literal group stays
 * unchanged.
 */
namespace nsQUEST
{
	/// <summary>
	/// 	クエストのアニメーションデータ一覧.
	/// </summary>
	static public class quest_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "qst_arr"
			, "qst_dtl_bs"
			, "qst_dtl_p1"
			, "qst_dtl_p2"
			, "qst_dtl_p3"
			, "qst_dtl_p4"
			, "qst_dtl_p5"
			, "qst_dtl_p6"
			, "qst_dtl_p7"
			, "qst_dtl_scrl"
			, "qst_dtl_scrl_box"
			, "qst_ev_btn"
			, "qst_ev_p1"
			, "qst_ev_p2"
			, "qst_ev_p3"
			, "qst_ev_p4"
			, "qst_ev_p5"
			, "qst_lst_bs"
			, "qst_lst_p1"
			, "qst_lst_p2"
			, "qst_lst_p3"
			, "qst_lst_p4"
			, "qst_lst_p5"
			, "qst_wng"
		};
		/// <summary>
		/// 	クエストのアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eQUEST_ANM_DATA : short
		{
			/// <summary>
			/// Value 0, used below for QUEST_STORY_TUTORIAL.
			/// </summary>
			ANM_ID_QST_ARR,             //!< qst_arr
			ANM_ID_QST_DTL_BS,          //!< qst_dtl_bs
			ANM_ID_QST_DTL_P1,          //!< qst_dtl_p1
			ANM_ID_QST_DTL_P2,          //!< qst_dtl_p2
			ANM_ID_QST_DTL_P3,          //!< qst_dtl_p3
			ANM_ID_QST_DTL_P4,          //!< qst_dtl_p4
			ANM_ID_QST_DTL_P5,          //!< qst_dtl_p5
			ANM_ID_QST_DTL_P6,          //!< qst_dtl_p6
			ANM_ID_QST_DTL_P7,          //!< qst_dtl_p7
			ANM_ID_QST_DTL_SCRL,        //!< qst_dtl_scrl
			ANM_ID_QST_DTL_SCRL_BOX,    //!< qst_dtl_scrl_box
			ANM_ID_QST_EV_BTN,          //!< qst_ev_btn
			ANM_ID_QST_EV_P1,           //!< qst_ev_p1
			ANM_ID_QST_EV_P2,           //!< qst_ev_p2
			ANM_ID_QST_EV_P3,           //!< qst_ev_p3
			ANM_ID_QST_EV_P4,           //!< qst_ev_p4
			ANM_ID_QST_EV_P5,           //!< qst_ev_p5
			ANM_ID_QST_LST_BS,          //!< qst_lst_bs
			ANM_ID_QST_LST_P1,          //!< qst_lst_p1
			ANM_ID_QST_LST_P2,          //!< qst_lst_p2
			ANM_ID_QST_LST_P3,          //!< qst_lst_p3
			ANM_ID_QST_LST_P4,          //!< qst_lst_p4
			ANM_ID_QST_LST_P5,          //!< qst_lst_p5
			ANM_ID_QST_WNG,             //!< qst_wng

			/// <summary>
			/// 24, the number of files.
			/// </summary>
			ANM_ID_TERMINAL
		};

		/// <summary>
		/// クエスト詳細で使うアニメーション.
		/// </summary>
		public const int QUEST_CHALLENGE_BTN_2				= (int)eQUEST_ANM_DATA.ANM_ID_QST_DTL_BS;
		public const int QUEST_CHALLENGE_BTN_2_3			= (int)eQUEST_ANM_DATA.ANM_ID_QST_DTL_P1;
		public const int QUEST_CHALLENGE_BTN_4_2			= (int)eQUEST_ANM_DATA.ANM_ID_QST_DTL_P2;
		public const int QUEST_CHALLENGE_BTN_3_3			= (int)eQUEST_ANM_DATA.ANM_ID_QST_DTL_P3;
		public const int QUEST_CHALLENGE_BTN_3_2			= (int)eQUEST_ANM_DATA.ANM_ID_QST_DTL_P4;
		/// <summary>
		/// The constant names do not follow the p number: BTN_4 is qst_dtl_p6 (7) and BTN_3 is
		/// qst_dtl_p7 (8), while BTN_2_3 is qst_dtl_p1 (2).
		/// </summary>
		public const int QUEST_CHALLENGE_BTN_4				= (int)eQUEST_ANM_DATA.ANM_ID_QST_DTL_P6;
		public const int QUEST_CHALLENGE_BTN_3				= (int)eQUEST_ANM_DATA.ANM_ID_QST_DTL_P7;
		/// <summary>
		/// qst_ev_p2 is 13, since the event group starts with qst_ev_btn at 11.
		/// </summary>
		public const int QUEST_CHALLENGE_BTN_EVENT_HUGE2	= (int)eQUEST_ANM_DATA.ANM_ID_QST_EV_P2;
		public const int QUEST_STORY_TUTORIAL				= (int)eQUEST_ANM_DATA.ANM_ID_QST_ARR;

		/// <summary>
		/// クエスト詳細のスコア表示位置の画像ID.
		/// </summary>
		public const int BODY_PROG_WARNING_TIME_POS_X		= 4545;
		/// <summary>
		/// These are written as literals rather than derived from an enum, so reordering AnmList
		/// does not move them. They also fall outside the 0 to 23 range of the ids above.
		/// </summary>
		public const int BODY_PROG_WARNING_TIME_POS_Y		= 4544;
		public const int EVENT_AREA_CHALLENGE_TOTAL_MARU	= 4543;
		public const int EVENT_AREA_CHALLENGE_TOTAL_BATU	= 4546;
		public const int EVENT_AREA_LIMIT_ATTEND			= 4547;
		public const int CHARA_SELECT_PERSONALITY_POS_X		= 4414;
		public const int CHARA_SELECT_PERSONALITY_POS_Y		= 4415;
	}
}
