/*
 * Shows a division's member list four rows at a time, reading from ComDivision.NetGetMemberList,
 * in three modes: plain listing, picking a member to dismiss, and picking a member to nominate.
 * Start builds animations, scores, messages, the scroll UI, buttons and icons in a fixed order,
 * then fills the rows with UpdateListDisp. m_ScrollUI.ScrollIndex plus a row number selects the
 * list entry in every draw and click path. OnUpdate polls scrolling and the cheer dialog and
 * redraws when the index moves. OnGUIUpdate draws the name buttons, saves the scroll index to
 * DivLastInfo and moves to the next sequence. Sort and cheer-send requests are followed by a
 * refresh in OnNetRecvComplete.
 */
using UnityEngine;
using nsDivision;
using nsMsgEnum;
using eMsgNum = nsMsgEnum.MsgEnumData.eMsgNum;

public class DivisionMemberList : DivisionMenuBase {

	//内部定義------------------------------------

	//アニメ
	private enum eAnmNo {
		/// <summary>
		/// Slots in m_Anm: BG1=0, BG2=1, BS=2, the four cheer buttons 3–6, the two sort buttons
		/// 7–8, NUM=9. The per-slot tables in InitializeAnime must follow this order and length.
		/// </summary>
		BG1,
		BG2,
		BS,
		CHEER_ST,
		CHEER_ED = CHEER_ST + DISP_MAX - 1,
		SORT_ST,
		SORT_ED,
		NUM,
	};

	//メッセージ
	private enum eMsgNo {
		/// <summary>
		/// Slots in m_Msg: row rank texts 0–3, row post texts 4–7, row honor texts 8–11, own-row
		/// texts 12–15 and the prompt line DISMISS at 16. Row i of a column is its _ST value plus
		/// i.
		/// </summary>
		RANK_ST,
		RANK_ED = RANK_ST + DISP_MAX - 1,
		POST_ST,
		POST_ED = POST_ST + DISP_MAX - 1,
		HONOR_ST,
		HONOR_ED = HONOR_ST + DISP_MAX - 1,
		MY_RANK,
		MY_POST,
		MY_NAME,
		MY_HONOR,
		DISMISS,
		NUM,
	};

	//スコア
	private enum eScoreNo {
		/// <summary>
		/// Each entry pairs with the image id at the same position in ScoreData inside
		/// InitializeScoreDisp.
		/// </summary>
		MAX_MEM,
		SLA,
		CURRENT_MEM,
		CHEER_LV,
		NUM,
	};

	private const int RANK_MSG_POSX		= 113;
	private const int POST_MSG_POSX		= 193;
	private const int HONOR_MSG_POSX	= 524;
	/// <summary>
	/// Honor column x used outside the plain MEMBER_LIST sequence, for the list rows and for the
	/// own row in dismiss mode.
	/// </summary>
	private const int DISMISS_HONOR_MSG_POSX = 593;
	private const int MSG_POSY			= 144;
	private const int MY_MSG_POSY		= 347;
	/// <summary>
	/// Row spacing: row i is drawn at MSG_POSY + i * MSG_POSY_OFS, so row 3 sits at 144 + 144 =
	/// 288, above the own row at MY_MSG_POSY 347.
	/// </summary>
	private const int MSG_POSY_OFS		= 48;

	//ソートボタン
	private const int SORT_BUTTON_NUM	= 2;
	private const int NAME_BUTTON_POSX	= 311;
	private const int CHEER_BTN_POSX	= 594;
	private const int CHEER_BTN_POSY	= 140;

	//表示数
	private const int DISP_MAX			= 4;

	//変数--------------------------------------
	private ScrollUI2 m_ScrollUI;				//スクロールUI
	/// <summary>
	/// Count of entries actually received in divisionMemberList. UpdateScrollUI refreshes it after
	/// each network reply.
	/// </summary>
	private int m_MemberListNum;
	/// <summary>
	/// Number of rows drawn, at most DISP_MAX. Rows from this value up to DISP_MAX - 1 are hidden.
	/// </summary>
	private int m_DispNum;
	/// <summary>
	/// Label indices passed to m_ButtonUI.AddButtonIndex for every cheer or comment button.
	/// </summary>
	private short[] m_CheerLabel = new short[DISP_MAX]
				{ 1, 2, 3, 4 };

	//名声ランクのid(アセットに出てくる順？)
	private int[] m_SrcFameIconId = new int[DISP_MAX] 
				{ 912, 913, 914, 915 };
	/// <summary>
	/// Set when a cheer or comment dialog opens, and cleared when OnUpdate sees a result other than
	/// NO_CHANGE. While it is set, scrolling stops and GUI buttons are disabled.
	/// </summary>
	private bool m_IsOpenDialog;

	// 初期化 /////////////////////////
	protected override void Start() {

		//表示数の決定
		m_MemberListNum = ComDivision.NetGetMemberList.divisionMemberList.Length;
		// Row count rule: if fewer than DISP_MAX entries arrived, memberNum from the same reply is
		// used; otherwise the count is capped at DISP_MAX. UpdateListDisp repeats this rule.
		int MemberNum = ComDivision.NetGetMemberList.memberNum;

		if (m_MemberListNum < DISP_MAX) {
			m_DispNum = MemberNum;
		}
		else {
			m_DispNum = DISP_MAX;
		}

		short Index = 1;

		//初期化
		InitializeAnime();
		InitializeScoreDisp();
		InitializeScrollUI();
		InitializeMemberListMessage();
		InitializeCheerButtonDisp();
		InitializeSortButton();
		InitializeFameRankIcon();

		nsCommon.Common.DebugLog("prevSeq:"+ComDivision.PrevSeq);

		//直接表示か指名/解任か
		if (ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST) {
			// In the plain listing, the own-row summary is shown and the GUI button colors follow
			// the G-menu state.
			InitializeMyMessage();
			SetActiveGuiButtonColor( nsCommon.Common.ChkGMenu() );
		}
		else {
			// Dismiss and nominate modes play the BS animation once from index 1, write a prompt
			// into the DISMISS slot, and hide the cheer level and cheer buttons.
			m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BS], Index);//暗闇出す

			// Dismiss mode uses a fixed prompt. Any other non-list sequence gets the nominate
			// prompt built from the selected post.
			if (ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS){
				m_Msg[(int)eMsgNo.DISMISS].SetMessage(
					eMsgNum.MSG_DIV_SEL_DISMISS_MEM,
					400,
					343);
			}
			else {
				InitializeNominateMessage();
			}

			m_Msg[(int)eMsgNo.DISMISS].SetDrawFlag(true);

			//不要ならスコア、名声アイコン、メッセージ、ボタンを消す
			m_RefFlaUI.SetScoreDrawFlag(m_Score[(int)eScoreNo.CHEER_LV], false);

			for (int i = 0; i < DISP_MAX; i++) {
				int TmpAnm = m_Anm[(int)eAnmNo.CHEER_ST + i];
				m_RefFlaUI.SetDrawFlag(TmpAnm, false);
			}
		}

		// Name buttons drawn in OnGUIUpdate with this skin align their text to the top left.
		m_GuiSkin.button.alignment = TextAnchor.UpperLeft;

		// Fills the rows; this needs m_ScrollUI.ScrollIndex, which InitializeScrollUI has already
		// set.
		UpdateListDisp();
	}

	// 戻る /////////////////////////
	public override void OnReturnButton() {
		// Dismiss mode and the plain listing return to the division main menu, and nominate mode
		// returns to the nominate screen. Any other sequence leaves the button without effect.
		if( (ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST)
			||( ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS)){

			//軍団TOPへ
			SetNextSequence(ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
		}
		else if(ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST_FOR_NOMINATE) {
			//指名後軍団長選択へ
			SetNextSequence(ComDivision.eDivSeq.NOMINATE, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
		}
	}

	//アニメ初期化 //////////////////
	private void InitializeAnime() {
		m_Anm = new int[(int)eAnmNo.NUM];
		m_Score = new int[(int)eScoreNo.NUM];
		m_Msg = new Message[(int)eMsgNo.NUM];


		// These three tables are indexed by eAnmNo, so each needs exactly one entry per slot, nine
		// in all.
		string[][] sAnmList = { 
			nsCOMMON.common_anm_data.AnmList,
			nsCOMMON.common_anm_data.AnmList,
			nsCAMP_COMMUNITY.camp_community_anm_data.AnmList,
			nsCAMP_COMMUNITY.camp_community_anm_data.AnmList,
			nsCAMP_COMMUNITY.camp_community_anm_data.AnmList,
			nsCAMP_COMMUNITY.camp_community_anm_data.AnmList,
			nsCAMP_COMMUNITY.camp_community_anm_data.AnmList,
			nsCAMP_COMMUNITY.camp_community_anm_data.AnmList,//ソートボタン1
			nsCAMP_COMMUNITY.camp_community_anm_data.AnmList,//ソートボタン2
		};

		int[] sAnmType = {
			2,
			4,
			4,
			6,
			6,
			6,
			6,
			5,
			5,
		};

		int[] sDepth = {
			142,
			143,
			42,
			42,42,42,42,42,42  
		};

		// BS is skipped here because it needs the cut and depth lists of SetData2 below. Every
		// other animation is created and stopped at once, so nothing plays until asked.
		for (int i = 0; i < (int)eAnmNo.NUM; i++) {
			//ｱﾆﾒ設定
			if (i == (int)eAnmNo.BS) {
				continue;
			}

			m_Anm[i] = m_RefFlaUI.SetData(sAnmType[i], sAnmList[i], sDepth[i]);
			m_RefFlaUI.StopAnime(m_Anm[i]);
		}

		//BS 
		int sSrcImgIndex = (int)eAnmNo.BS;

		// Five cuts, 0–4, of the BS animation; the parallel Depth array places every one of them
		// at 149.
		int[] CutIndex = {
			0,
			1,
			2,
			3,
			4,//暗闇
		};

		int[] Depth = {
			149,
			149,
			149,
			149,
			149,
		};

		m_Anm[sSrcImgIndex] = m_RefFlaUI.SetData2(
			sAnmType[sSrcImgIndex],
			sAnmList[sSrcImgIndex],
			sDepth[sSrcImgIndex],
			CutIndex,
			Depth,
			true);

		m_RefFlaUI.StopAnime(m_Anm[sSrcImgIndex]);
	}

	//スコア初期化 /////////////////////////
	private void InitializeScoreDisp() {
		
		// Image ids inside BS for each score, in eScoreNo order.
		int[] ScoreData = {
			931,  //最大人数
			932,  //8
			933,  //現在人数
			935 };//応援レベル

		//スコア計数設定
		int SpaceFactor = 14;
		// Each score is bound to the BS animation and given a digit spacing of 14.
		for (int i = 0; i < m_Score.Length; i++) {
			m_Score[i] = m_RefFlaUI.SetScoreData(
				m_Anm[(int)eAnmNo.BS], 
				ScoreData[i], 
				0);//設定スコアを無効

			m_RefFlaUI.SetScoreSpaceSize(m_Score[i], SpaceFactor);
		}
		short Level = ComDivision.NetGetMemberList.cheerLevel;

		// SLA gets fixed arguments 0 and 8 through SetScoreNumberAddMark rather than data from the
		// reply.
		m_RefFlaUI.SetScoreNumberAddMark(m_Score[(int)eScoreNo.SLA], 0, 8);
		// Current and maximum member counts come from the reply. The cheer level set below is
		// hidden again by Start outside the plain listing.
		m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.CURRENT_MEM], (int)ComDivision.NetGetMemberList.memberNum);
		m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.MAX_MEM], (int)ComDivision.NetGetMemberList.maxMemberNum);
		m_RefFlaUI.SetScoreSide(m_Score[(int)eScoreNo.MAX_MEM], 0);// シフトJIS扱い

		m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.CHEER_LV], (int)Level);
		m_RefFlaUI.SetScoreSide(m_Score[(int)eScoreNo.CHEER_LV], 0);// シフトJIS扱い
	}

	//スクロールUI初期化 //////////////////
	private void InitializeScrollUI() {

		//スクロールUIの生成,設定
		//Unity上で設定したスクロール/ボタン領域をフレーム枠に射影する
		m_ScrollUI = new ScrollUI2(ScrollUI2.eScrollType.SCROLL_DIV_MEM_LIST);

		//スクロールUIの初期化
		m_ScrollUI.OpenUI();
		m_ScrollUI.InitSelectIndex();//スクロールのindex初期化
		// Pushes the content and view counts into the scroll UI before the saved index is applied.
		UpdateScrollUI();
		// Arriving from the main menu or the nominate screen starts at the top. Any other previous
		// sequence reuses the index that OnGUIUpdate stored before leaving.
		if((ComDivision.PrevSeq == ComDivision.eDivSeq.MAIN_MENU)
			|| (ComDivision.PrevSeq == ComDivision.eDivSeq.NOMINATE)){
			//軍団TOPか軍団長選択の次はindex初期化
			ComDivision.DivLastInfo.m_MemberListScrollIndex = 0;
		}

		// Clamp so the saved window fits the list. With 10 entries and a saved index of 8, 8 + 4 =
		// 12 > 10, so the index becomes 10 - 4 = 6. With four or fewer entries it is always 0.
		if((m_MemberListNum - DISP_MAX) <= 0) {
			//項目が1-4個の場合
			ComDivision.DivLastInfo.m_MemberListScrollIndex = 0;
		}
		else if((ComDivision.DivLastInfo.m_MemberListScrollIndex + DISP_MAX) > m_MemberListNum) {
			//項目が5個以上でlastの場合
			ComDivision.DivLastInfo.m_MemberListScrollIndex = m_MemberListNum - DISP_MAX;
		}

		m_ScrollUI.SetScrollIndex(ComDivision.DivLastInfo.m_MemberListScrollIndex);
		nsCommon.Common.DebugLog( "listNum:" + m_MemberListNum + "\nLastScrollIndex:" + ComDivision.DivLastInfo.m_MemberListScrollIndex);
	}

	//任命用メッセージ //////////////////
	private void InitializeNominateMessage() {

		//任命しますか指名中かメッセージ
		eMsgNum MsgId;
		// Turns the selected post into a message id, then renders it through a temporary Message
		// to get a string that is inserted into the prompt. The temporary is released at the end.
		MsgId = nsCommon.ComUser.ComUserGetDivisionPostMsgId(
			(short)ComDivision.DivLastInfo.m_SelectNominatePost);

		Message PostMsgSrc = new Message();
		PostMsgSrc.SetMessage(MsgId, 0, 0);
		string PostMsg = PostMsgSrc.GetMessage();

		int SrcX = 400;
		int cpy = 341;

		string NameMsg = ComDivision.GetNominatePostUserName();

		// Three prompts: if the post holder's name equals the current leader's name, the
		// new-leader prompt is used. An empty name gives the nominate prompt, and any other name
		// gives nominate-or-remove. The last two include the post text.
		if (NameMsg == ComDivision.GetMyDivisionLeaderName()) {	//二重指定
			m_Msg[(int)eMsgNo.DISMISS].SetMessage(
				eMsgNum.MSG_DIV_SEL_NEWLEADER,
				SrcX,
				cpy);

		} else if (NameMsg == string.Empty) {
			m_Msg[(int)eMsgNo.DISMISS].SetMessage(
				eMsgNum.MSG_DIV_NOMINATE,
				SrcX,
				cpy,
				PostMsg );

		} else {
			m_Msg[(int)eMsgNo.DISMISS].SetMessage(
				eMsgNum.MSG_DIV_NOMINATE_OR_REMOVE,
				SrcX,
				cpy,
				PostMsg);
		}

		PostMsgSrc.Release();
	}

	//メッセージ表示設定 //////////////////
	private void InitializeMemberListMessage() {
		// Shared text color 62/39/11 and size 20 for every message slot.
		int Red			= 62;
		int Green		= 39;
		int Blue		= 11;
		int DispSize	= 20;
		int r;
		int g;
		int b;

		//全メッセージの基本設定
		for (int i = 0; i < m_Msg.Length; i++) {
			// Every slot gets a Message with empty text and is hidden, so later code can call
			// SetMessage and SetDrawFlag on any slot.
			m_Msg[i]	= new Message();
			m_Msg[i].SetMessage(string.Empty, 0, 0);
			m_Msg[i].SetMsgColor(Red, Green, Blue);
			m_Msg[i].SetDispSize(DispSize);
			m_Msg[i].SetDrawFlag(false);
		}

		// Here r, g and b hold the rank, post and honor message indices of row i; only the first
		// m_DispNum rows become visible.
		for (int i = 0; i < m_DispNum; i++) {
			r = (int)eMsgNo.RANK_ST + i;
			g = (int)eMsgNo.POST_ST + i;
			b = (int)eMsgNo.HONOR_ST + i;

			m_Msg[r].SetDrawFlag(true);
			m_Msg[g].SetDrawFlag(true);
			m_Msg[b].SetDrawFlag(true);
		}
	}

	//応援ボタン項目を消去 //////////////////
	private void InitializeCheerButtonDisp() {
		ComDivision.eDivState state = ComDivision.GetMyDivisionState();
		int ef,ef2;

		//申請中や新規加入希望中はボタンを出さない
		if (state == ComDivision.eDivState.JOIN_APPLYING
			|| state == ComDivision.eDivState.NOT_JOIN) {
			// Players who are applying to join, or who are not in a division, get all four cheer
			// buttons hidden.
			ef = 0;
			for (ef = 0; ef < DISP_MAX; ef++) {
				ef2 = (int)eAnmNo.CHEER_ST + ef;
				m_RefFlaUI.SetDrawFlag(m_Anm[ef2], false);
			}
		}
		//所属軍団以外の選択肢の機能を殺す
		else {
			ef = 0;
			// Otherwise the first m_DispNum buttons are shown at x 594 and y 140 + 48 * row (row 2
			// is at 236), and the rest are hidden.
			for (ef = 0; ef < m_DispNum; ef++) {
				ef2 = (int)eAnmNo.CHEER_ST + ef;
				m_RefFlaUI.SetDrawFlag(m_Anm[ef2], true);
				m_RefFlaUI.SetPos(m_Anm[ef2], CHEER_BTN_POSX, CHEER_BTN_POSY + (ef * MSG_POSY_OFS));
			}
			ef = m_DispNum;
			for (ef = m_DispNum; ef < DISP_MAX; ef++) {
				ef2 = (int)eAnmNo.CHEER_ST + ef;
				m_RefFlaUI.SetDrawFlag(m_Anm[ef2], false);
			}
		}

		// 直接表示の場合
		if (!IsEnableCheer()) {
			// IsEnableCheer overrides both branches above. Buttons survive only in the plain
			// listing of the player's own division while joined.
			for (ef = 0; ef < DISP_MAX; ef++) {
				ef2 = (int)eAnmNo.CHEER_ST + ef;
				m_RefFlaUI.SetDrawFlag(m_Anm[ef2], false);
			}
		}
	}

	//自軍団メッセージを更新 //////////////////
	private void UpdateMyMessage() {
		// The own row is filled only when the shown division is the player's and the player is in
		// JOIN state. Otherwise its texts keep the empty content from initialization.
		int MyDivisionId = ComDivision.GetMyDivisionId();
		int TgtDivisionId = ComDivision.GetDivisionId();

		ComDivision.eDivState State = ComDivision.GetMyDivisionState();

		//自軍団表示じゃない場合は自軍団情報を出さない
		if (MyDivisionId != TgtDivisionId || State != ComDivision.eDivState.JOIN) {
			return;
		}

		//位置指定
		int MyRank = (int)eMsgNo.MY_RANK;
		int MyPost = (int)eMsgNo.MY_POST;
		int MyName = (int)eMsgNo.MY_NAME;
		int MyHonor = (int)eMsgNo.MY_HONOR;

		//パラメータ
		int rank = 0;
		short divisionPostType = 0;
		short rankCategory = 0;
		int honorPoint = 0;

		//ユーザ名照合
		string PlayerName = nsCommon.ComUser.ComUserGetUserName();
		//順位/役職/指名/貢献取得
		eMsgNum MsgId = nsCommon.ComUser.ComUserGetDivisionPostMsgId(1);

		// Own-row honor x follows the list rows: 593 in dismiss mode, 524 otherwise.
		int HonorMsgPosX = HONOR_MSG_POSX;
		if (ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS) {
			HonorMsgPosX = DISMISS_HONOR_MSG_POSX;
		}

		//全員参照
		for (int i = 0; i < m_MemberListNum; i++) {

			//ユーザ名と一致
			if (PlayerName == ComDivision.NetGetMemberList.divisionMemberList[i].userName) {
				// The first entry whose userName equals the player's name supplies the values. If
				// none matches, rank and honor print 0, the post prints ---, and the icon uses
				// category 0.
				rank = ComDivision.NetGetMemberList.divisionMemberList[i].rank;
				divisionPostType = ComDivision.NetGetMemberList.divisionMemberList[i].divisionPostType;
				rankCategory = ComDivision.NetGetMemberList.divisionMemberList[i].rankCategory;
				MsgId = nsCommon.ComUser.ComUserGetDivisionPostMsgId(divisionPostType);
				honorPoint = ComDivision.NetGetMemberList.divisionMemberList[i].honorPoint;
				break;
			}
		}

		//メッセージ出力
		//順位
		m_Msg[MyRank].SetMessage(
			rank.ToString(),
			RANK_MSG_POSX, MY_MSG_POSY);
		m_Msg[MyRank].SetMsgColor(62, 39, 11, 255);

		//役職
		if (divisionPostType == 0) {
			// Post type 0 is printed as --- instead of a post name.
			m_Msg[MyPost].SetMessage("---",
				POST_MSG_POSX, MY_MSG_POSY);
		}
		else {
			m_Msg[MyPost].SetMessage(
				MsgId,
				POST_MSG_POSX, MY_MSG_POSY);
		}
		m_Msg[MyPost].SetMsgColor(62, 39, 11, 255);

		//指名
		m_Msg[MyName].SetMessage(
			PlayerName,
			NAME_BUTTON_POSX, MY_MSG_POSY);
		m_Msg[MyName].SetMsgColor(62, 39, 11, 255);

		//貢献
		m_Msg[MyHonor].SetMessage(
			honorPoint.ToString(), HonorMsgPosX, MY_MSG_POSY);
		
		m_Msg[MyHonor].SetMsgColor(62, 39, 11, 255);

		//位置調整
		m_Msg[MyRank].SetMsgAnchor(TextAnchor.UpperCenter);
		m_Msg[MyPost].SetMsgAnchor(TextAnchor.UpperCenter);
		m_Msg[MyName].SetMsgAnchor(TextAnchor.UpperLeft);
		m_Msg[MyHonor].SetMsgAnchor(TextAnchor.UpperCenter);

		// 名声ランク
		int imgIdWk = 916;
		// The own-row fame icon, image 916 in BS, is swapped on layer 0 for the texture chosen by
		// rank category.
		int tgtTexNo = GetFameRankIconReplaceDstImageId( rankCategory);// 置換
		m_RefFlaUI.ReplaceImageOtherTex(m_Anm[(int)eAnmNo.BS], imgIdWk, tgtTexNo, 0 );
	}

	//自軍団表示設定 //////////////////
	private void InitializeMyMessage() {
		// Makes the four own-row slots visible, then fills them. UpdateMyMessage does not change
		// visibility, so OnNetRecvComplete depends on this having run in Start.
		int MyRank	= (int)eMsgNo.MY_RANK;
		int MyPost	= (int)eMsgNo.MY_POST;
		int MyName	= (int)eMsgNo.MY_NAME;
		int MyHonor	= (int)eMsgNo.MY_HONOR;

		//メッセージ可視
		m_Msg[MyRank].SetDrawFlag(true);
		m_Msg[MyPost].SetDrawFlag(true);
		m_Msg[MyName].SetDrawFlag(true);
		m_Msg[MyHonor].SetDrawFlag(true);

		UpdateMyMessage();
	}

	//貢献ソートボタンを更新 //////////////////
	private void InitializeSortButton() {
		// The two sort animations. Loop index 0 is the honor-point sort and 1 is the join-order
		// sort, matching OnSortButton.
		int[] vSortAnmList = {//ドロー解除対応
			(int)eAnmNo.SORT_ST,
			(int)eAnmNo.SORT_ED,
		};

		// ボタン位置
		int btnDepth = 924;
		int[] vPosX = { 502, 642 };
		int baseY = 21;
			
		short[] vIndex = { 1, 2, 3, 4 };

		int tgtOrg = 911;
		// Image 911 in each sort animation is replaced by 911 for the first button and 905 for the
		// second, placed at x 502 and 642, y 21.
		int[] vSrtOrg = {
			911,
			905
		};

		//当該シーン:貢献pt
		int i;
		int anmCastIdx;
		for (i = 0; i < vSortAnmList.Length; i++) {
			anmCastIdx = m_Anm[vSortAnmList[i]];
			m_RefFlaUI.ReplaceImageTex(anmCastIdx, tgtOrg,	vSrtOrg[i] );//再利用
			//位置
			m_RefFlaUI.SetPos(anmCastIdx, vPosX[i], baseY );
			// Registered at depth 924; OnSortButton receives the loop index.
			m_ButtonUI.AddButtonIndex(anmCastIdx, btnDepth,
				OnSortButton, i,
				vIndex[0], vIndex[1], vIndex[2], vIndex[3]);
		}
	}

	private void InitializeFameRankIcon() {

		// セットする画像IDを差し替え、
		int imgIdWk = 916;
		// Passes -1 as the replacement for the own-row icon (916, layer 0) and for the icons of
		// unused rows (layer i + 1). UpdateListDisp sets the rows below m_DispNum later.
		m_RefFlaUI.ReplaceImageOtherTex( m_Anm[(int)eAnmNo.BS], imgIdWk, -1, 0 );
		for( int i = m_DispNum; i < DISP_MAX; i++) {
			// 置いたところ上書き
			m_RefFlaUI.ReplaceImageOtherTex( m_Anm[(int)eAnmNo.BS], m_SrcFameIconId[i], -1, i + 1 );
		}
		
	}

	// 名声ランクカテゴリ→差し替えリソースID 取得
	private int GetFameRankIconReplaceDstImageId( short hFameRank) {
		// Table offset: 0 for the player's own division, 14 for another division that
		// IsAllyDivision reports as not allied, and 0 for an allied one.
		int ofsOfRealImgId = 0;

		if (ComDivision.GetMyDivisionId() == ComDivision.GetDivisionId()) {
			ofsOfRealImgId = 0;
		}
		else if ( !ComDivision.IsAllyDivision()) {// 敵のみの軍団
			ofsOfRealImgId = 14;
		}
		int[] xlat_tbl = new int[] {
			 3050,
			 3050,
			 3051,
			 3052,
			 3053,
			 3054,
			 3055,
			 3056,
			 3057,
			 3058,
			 3059,
			 3060,
			 3061,
			 3062,
			 3063,
			 3064,
			 3065,
			 3066,
			 3067,
			 3068,
			 3069,
			 3070,
			 3071,
			 3072,
			 3073,
			 3074,
			 3075,
			 3076,
			 3077,
		};
		// The index is category plus offset and must lie in 0–28, or the lookup throws
		// IndexOutOfRangeException. Example: category 3 gives 3052 in the own division, and index
		// 17, 3066, for a non-allied one.
		int retResult = xlat_tbl[hFameRank + ofsOfRealImgId];
		return retResult;
	}

	//応援ボタンの有効性 //////////////////
	private bool IsEnableCheer() {
		//メンバー一覧(通常)以外のときは応援できない
		if (ComDivision.Seq != ComDivision.eDivSeq.MEMBER_LIST ) return false;
		//自分が軍団に加入していない
		if (ComDivision.GetMyDivisionState() != ComDivision.eDivState.JOIN)
			return false;
		//所属軍団以外
		if (ComDivision.GetMyDivisionId() != ComDivision.GetDivisionId())
			return false;
		// Cheering needs all three conditions: the plain listing, JOIN state, and the shown
		// division being the player's own.
		return true;
	}

	//リスト表示更新 //////////////////
	private void UpdateListDisp() {
		DivisionMemberData MemberBuf;
		int btnDepth = 925;
		int sCheerAnmIndex = 906;  //送るボタン
		int sOthCheerAnmIndex = 904;  //コメントボタン
		// UserId starts as the player's id but is overwritten with each row's member id before
		// use.
		int UserId = nsCommon.ComUser.ComUserGetUserId();
		int Rank = 0;
		short PostType = 0;
		short RankCategory = 0;
		int HonorPoint = 0;
		short IsCheered = 0;

		// Honor x is 524 only in the plain listing, and 593 in dismiss and nominate modes.
		int HonorMsgPosX = DISMISS_HONOR_MSG_POSX;
		if (ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST) {
			HonorMsgPosX = HONOR_MSG_POSX;
		}

		//メンバーリストの表示
		int memberNum = ComDivision.NetGetMemberList.memberNum;
		if (m_MemberListNum < DISP_MAX) {
			m_DispNum = memberNum;
		}
		else {
			m_DispNum = DISP_MAX;
		}
		
		// 初期取得
		eMsgNum MsgId = nsCommon.ComUser.ComUserGetFameRankMsgId(1);

		int i = 0;
		for (i = 0; i < m_DispNum; i++) {
			// Row i shows entry ScrollIndex + i. With ScrollIndex 6 and four rows, entries 6 to 9
			// are drawn.
			int DataIndex = m_ScrollUI.ScrollIndex + i;
			int sBtnAnm;
			MemberBuf = ComDivision.NetGetMemberList.divisionMemberList[DataIndex];

			int rankMsg	= (int)eMsgNo.RANK_ST + i;
			int postMsg	= (int)eMsgNo.POST_ST + i;
			int honorMsg = (int)eMsgNo.HONOR_ST + i;

			sBtnAnm = m_Anm[(int)eAnmNo.CHEER_ST + i];
			UserId = MemberBuf.userId;
			Rank = MemberBuf.rank;
			PostType = MemberBuf.divisionPostType;
			RankCategory = MemberBuf.rankCategory;

			// 名声ランク
			MsgId = nsCommon.ComUser.ComUserGetDivisionPostMsgId(PostType);
			HonorPoint = MemberBuf.honorPoint;
			IsCheered = MemberBuf.cheerFlg;
			// Row i's fame icon, one of m_SrcFameIconId, is swapped on layer i + 1 for the texture
			// of the member's rank category.
			int imgIdWk = m_SrcFameIconId[i];// セットする画像IDを差し替え
			int tgtTexNo = GetFameRankIconReplaceDstImageId( RankCategory);
			m_RefFlaUI.ReplaceImageOtherTex( m_Anm[(int)eAnmNo.BS], imgIdWk, tgtTexNo, i + 1 );

			//ボタン
			if(IsEnableCheer()){
				// Cheer controls change only when IsEnableCheer is true. The player's own row has
				// its button disabled and hidden.
				if (UserId != nsCommon.ComUser.ComUserGetUserId()) {

					// cheerFlg 1 turns the button into a comment button by showing image 904 in
					// place of 906; otherwise it stays a cheer button with 906. Both callbacks
					// receive the row index i, not the list index.
					if (IsCheered == 1) {
						// 応援済みはコメントボタンへ差し替え
						m_ButtonUI.AddButtonIndex(sBtnAnm, btnDepth, OnCommentButton, i,
							m_CheerLabel[0], m_CheerLabel[1], m_CheerLabel[2], m_CheerLabel[3]);
						m_RefFlaUI.ReplaceImageTex( sBtnAnm, sCheerAnmIndex, sOthCheerAnmIndex);
					} else {
						m_ButtonUI.AddButtonIndex(sBtnAnm, btnDepth, OnCheerButton, i,
							m_CheerLabel[0], m_CheerLabel[1], m_CheerLabel[2], m_CheerLabel[3]);
						// 通常
						m_RefFlaUI.ReplaceImageTex( sBtnAnm, sCheerAnmIndex, sCheerAnmIndex);
					}
					m_RefFlaUI.SetDrawFlag(sBtnAnm, true);
				} else {
					m_ButtonUI.SetButtonEnable(sBtnAnm, btnDepth, false);
					m_RefFlaUI.SetDrawFlag(sBtnAnm, false);
				}
			}

			// Text rows are placed at y 144 + 48 * i, so row 2 is at 240.
			m_Msg[rankMsg].SetMessage(
				Rank.ToString(),
				RANK_MSG_POSX, MSG_POSY + (i * MSG_POSY_OFS));
			m_Msg[rankMsg].SetMsgColor(62,39,11,255);

			if (PostType == 0)
				m_Msg[postMsg].SetMessage("---",
					POST_MSG_POSX, MSG_POSY + (i * MSG_POSY_OFS));
			else {
				m_Msg[postMsg].SetMessage(
					MsgId,
					POST_MSG_POSX, MSG_POSY + (i * MSG_POSY_OFS));
			}

 				m_Msg[postMsg].SetMsgColor( 62, 39, 11, 255);

			m_Msg[honorMsg].SetMessage(
				HonorPoint.ToString(),
				HonorMsgPosX,
				MSG_POSY + (i * MSG_POSY_OFS));
			m_Msg[honorMsg].SetMsgColor( 62, 39, 11, 255);


			m_Msg[rankMsg].SetMsgAnchor(TextAnchor.UpperCenter);
			m_Msg[postMsg].SetMsgAnchor(TextAnchor.UpperCenter);
			m_Msg[honorMsg].SetMsgAnchor(TextAnchor.UpperCenter);
		}

		//消す部分は描画を殺す
		for (i = m_DispNum; i < DISP_MAX; i++) {
			// Rows past m_DispNum clear their icon with -1 and hide their button and texts.
			int sBtnAnm = m_Anm[(int)eAnmNo.CHEER_ST + i];
			int rankMsg = (int)eMsgNo.RANK_ST + i;
			int postMsg = (int)eMsgNo.POST_ST + i;
			int honorMsg = (int)eMsgNo.HONOR_ST + i;

			m_RefFlaUI.ReplaceImageOtherTex( m_Anm[(int)eAnmNo.BS], m_SrcFameIconId[i], -1, i + 1 );

			//ボタン
			m_RefFlaUI.SetDrawFlag(sBtnAnm, false);

			m_Msg[rankMsg].SetDrawFlag(false);
			m_Msg[postMsg].SetDrawFlag(false);
			m_Msg[honorMsg].SetDrawFlag(false);
		}
	}

	//貢献ソートボタンを押した処理 //////////////////
	private void OnSortButton(int Index) {

		// Plays the button sound and requests the list sorted by honor (index 0) or by join order
		// (any other index). Nothing is redrawn here; OnNetRecvComplete redraws.
		nsStronghold.ComStronghold.Sound.PlaySeButton();

		if (Index == 0) {
			//貢献ptソート
			ComDivision.NetMain.SendReqMemberListSortHonor(
				ComDivision.GetDivisionId());
		}
		else {
			//加入順ソート
			ComDivision.NetMain.SendReqMemberListSortJoin(
				ComDivision.GetDivisionId());
		}
	}

	//メンバーデータを返却 ///////////////
	private DivisionMemberData GetDivisionMemberData(int Index){
		// No bounds check. Callers pass ScrollIndex plus a row index below m_DispNum.
		return ComDivision.NetGetMemberList.divisionMemberList[Index];
	}

	//応援ボタンを押した処理 //////////////////
	private void OnCheerButton(int Index) {
		if (!DivisionCheerDialog.IsClosed()) { return; }	//2重押し防止

		DivisionMemberData MemberData;

		// Index is the row number; adding ScrollIndex maps it to the list entry.
		MemberData = GetDivisionMemberData(m_ScrollUI.ScrollIndex + Index);

		m_IsOpenDialog = true;	//ダイアログを開いているか
		// Buttons stay disabled until OnUpdate sees a dialog result.
		m_ButtonUI.SetButtonEnableAll(false);

		DivisionCheerDialog.Instance();
		DivisionCheerDialog Dialog = DivisionCheerDialog.GetComponent();
		Dialog.Initialize(DivisionCheerDialog.eDialogType.CHEER,
			MemberData.userId,
			MemberData.userName);
	}

	//コメント呼び出し //////////////////
	private void OnCommentButton(int Index) {
		if (!DivisionCheerDialog.IsClosed()) { return; }	//2重押し防止

		DivisionMemberData MemberData;

		MemberData = GetDivisionMemberData(m_ScrollUI.ScrollIndex + Index);

		m_IsOpenDialog = true;	//ダイアログを開いているか
		m_ButtonUI.SetButtonEnableAll(false);

		DivisionCheerDialog.Instance();
		DivisionCheerDialog Dialog = DivisionCheerDialog.GetComponent();
		// Same flow as OnCheerButton, but the dialog opens in COMMENT mode.
		Dialog.Initialize(DivisionCheerDialog.eDialogType.COMMENT,
			MemberData.userId,
			MemberData.userName);
	}

	//毎フレーム更新 //////////////////
	protected override void OnUpdate() {
		// While the G menu is open, the scroll wheel is blocked and scroll updates below are
		// skipped.
		if( nsCommon.Common.ChkGMenu()) {
			 m_ScrollUI.SetScrollWheelBlockReq();
		}

		//ダイアログを開いている場合応援結果処理(応援結果検査、更新)
		if (m_IsOpenDialog) {
			// NO_CHANGE means the dialog is still open. Any other result closes it and re-enables
			// buttons.
			if (DivisionCheerDialog.Result != DivisionCheerDialog.eResult.NO_CHANGE) {

				m_IsOpenDialog = false;
				m_ButtonUI.SetButtonEnableAll(true);

				if (DivisionCheerDialog.Result ==
						DivisionCheerDialog.eResult.PRESS_SEND) {
					// A sent cheer triggers a new honor-sorted list request, here called without a
					// division id. The reply refreshes the rows through OnNetRecvComplete.
					ComDivision.NetMain.SendReqMemberListSortHonor();
				}
			}
		}
		else {
			//スクロールUI
			int OldIndex = m_ScrollUI.ScrollIndex;
			
			if( !nsCommon.Common.ChkGMenu()){
				m_ScrollUI.Update();
			}

			//新規データによるリスト更新をする
			if (OldIndex != m_ScrollUI.ScrollIndex) {
				UpdateListDisp();
			}
		}
	}

	//破棄処理 /////////////////
	protected override void OnDestroy() {
		// The scroll UI is closed and destroyed before the base class cleanup.
		m_ScrollUI.CloseUI();
		m_ScrollUI.Destroy();

		base.OnDestroy();
	}

	//ボタン押下可能かどうか
	private bool IsPushableGuiButton(){
		//ダイアログが閉じている
		if( !m_IsOpenDialog) return true;
		//G-MENUが開いていない
		if( !nsCommon.Common.ChkGMenu()) return true;
		//ダイアログを閉じた
		if( (DivisionCheerDialog.Result == DivisionCheerDialog.eResult.PRESS_SEND) 
			|| (DivisionCheerDialog.Result == DivisionCheerDialog.eResult.PRESS_CANCEL)){
			return true;
		}
		// Reached only when a dialog is open and the G menu is open; returns false unless the
		// dialog result is PRESS_SEND or PRESS_CANCEL.
		return false;
	}

	//GUI更新処理 //////////////////
	protected override void OnGUIUpdate() {
		short PostType = 0;
		string strName = string.Empty;
		
		int MemberId = 0;
		int TableIndex = 0;

		bool isPlaySeSelect = true;
		// The incoming GUI.enabled value is saved and restored at the end, so the disabling below
		// does not leak to other GUI code.
		bool isGuiEnable = UnityEngine.GUI.enabled;

		if( m_IsOpenDialog || nsCommon.Common.ChkGMenu()) {
			UnityEngine.GUI.enabled = false;
		}
		else {
			UnityEngine.GUI.enabled = true;
		}

		//ボタン判定
		for (int i = 0; i < m_DispNum; i++) {
			// Rows map to list entries the same way as in UpdateListDisp.
			TableIndex = m_ScrollUI.ScrollIndex + i;
			strName	= ComDivision.NetGetMemberList.divisionMemberList[TableIndex].userName;
			MemberId = ComDivision.NetGetMemberList.divisionMemberList[TableIndex].userId;
			PostType = ComDivision.NetGetMemberList.divisionMemberList[TableIndex].divisionPostType;

			isPlaySeSelect = true;

			if (ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS) {
				// In dismiss mode, leader and sub-leader rows are greyed and cannot be picked. In
				// nominate mode, the row whose name equals the current leader's name is greyed.
				if (PostType == ((short)ComDivision.ePostType.SUB_LEADER)
					|| PostType == ((short)ComDivision.ePostType.LEADER)) {

					SetNonActiveGuiButtonColor();
					isPlaySeSelect = false;
				}
				else {
					SetActiveGuiButtonColor( nsCommon.Common.ChkGMenu() );
				}
			}
			else if (ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST_FOR_NOMINATE) {
				if (strName == ComDivision.GetMyDivisionPostUserName(ComDivision.ePostType.LEADER)) {
					SetNonActiveGuiButtonColor();
					isPlaySeSelect = false;
				}
				else {
					SetActiveGuiButtonColor( nsCommon.Common.ChkGMenu() );
				}
			}

			if(!isPlaySeSelect || !IsPushableGuiButton() ){
				// Turns off the push sound for rows that cannot be picked or while buttons are not
				// pushable; the flag is set back to true at the end of each completed row.
				GuiUtil.PlayButtonPushSeFlag = false;
			}


			// Name button for row i at x 307, y 144 + 48 * i, width 170 and height
			// m_GuiButtonHeight, labelled with the member name.
			if (ComDivision.isGUIButton(
				new Rect(
				  307f,
				  MSG_POSY + (i * MSG_POSY_OFS),
				  170f,
				  m_GuiButtonHeight),
				  strName)) {

					if(!IsPushableGuiButton()){
						continue;
					}

					//一致項目がなければ何もしない
					if (!isPlaySeSelect) { continue; }

				//スクロールindex保存
				ComDivision.DivLastInfo.m_MemberListScrollIndex = m_ScrollUI.ScrollIndex;
								
				
				// The scroll index saved just above lets InitializeScrollUI restore the same
				// window later. Dismiss mode leads to the dismiss mail flow, nominate mode to the
				// appoint profile, and the plain listing to the profile; the first two also store
				// the member name.
				if (ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS) {
					//指名解任
					nsMenu.MenuData.NextScene =  nsMenu.MenuData.eScene.PROFILE_BANISH;
					nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.DIVISION_MEMBERLIST_BANISH;

					nsMenu.MenuData.SetLastMailInfo_SendUserName(strName);
					nsMenu.MenuData.lastProfileUserId = MemberId;

					//プロフ→メール
					SetNextSequence(ComDivision.eDivSeq.DISMISS_MAIL,
						ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
				}
				else if (ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST_FOR_NOMINATE) {
					//任命
					nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.PROFILE_APPOINT;
					nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.DIVISION_MEMBERLIST_APPOINT;

					nsMenu.MenuData.SetLastMailInfo_SendUserName(strName);
					nsMenu.MenuData.lastProfileUserId = MemberId;

					SetNextSequence(ComDivision.eDivSeq.PROF_FROM_NOMINATE_MEMBER_LIST,
						ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
				}
				else {
					//通常
					nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.PROFILE_FROM_DIVISION;
					nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.DIVISION_MEMBERLIST;

					nsMenu.MenuData.lastProfileUserId = MemberId;

					SetNextSequence(ComDivision.eDivSeq.PROF_FROM_MEMBER_LIST,
						ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
				}
			}

			GuiUtil.PlayButtonPushSeFlag = true;
		}

		UnityEngine.GUI.enabled = isGuiEnable;
	}

	/*
	 * スクロールの内容更新
	 */
	private void UpdateScrollUI() {
		int dispMaxNum;
		int selectMaxNum;
		int currentIndex;
		dispMaxNum = DISP_MAX;

		// Refreshes m_MemberListNum from the array, uses min(DISP_MAX, count) as the view size,
		// and pulls the index back so the window fits. With 6 entries and index 3, the limit is 6
		// - 4 = 2.
		m_MemberListNum = ComDivision.NetGetMemberList.divisionMemberList.Length;

		if (m_MemberListNum < dispMaxNum) {
			dispMaxNum = m_MemberListNum;
		}
		currentIndex = m_ScrollUI.ScrollIndex;
		selectMaxNum = m_MemberListNum - dispMaxNum;
		if (currentIndex > selectMaxNum) {
			m_ScrollUI.SetScrollIndex(selectMaxNum);
		}

		// The scroll UI gets the new counts and one update so its bar matches the list.
		m_ScrollUI.SetContentsCount(m_MemberListNum);
		m_ScrollUI.SetContentsViewCount(dispMaxNum);
		m_ScrollUI.Update();
	}

	/*
	 * ネット通信完了時処理
	 * <param name="hType">通信が完了した種別</param>
	 */
	public override void OnNetRecvComplete(nsDivision.eDivisonNetParamType hType) {
		// Every completed request, whatever hType is, re-clamps the scroll and redraws the rows.
		// In the plain listing it also redraws the own row.
		UpdateScrollUI();
		UpdateListDisp();
		if (ComDivision.Seq == ComDivision.eDivSeq.MEMBER_LIST) {
			UpdateMyMessage();
		}
	}
}
