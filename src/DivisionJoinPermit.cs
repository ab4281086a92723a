/*
 * Lists the division's incoming join applications (applyType 0) and its outstanding invitations
 * (applyType 1), taken from ComDivision.NetGetApplyJoinList, inside a scroll view. UpdateUIDisp
 * rebuilds every per-row message from the latest data, both in Start and after each network reply.
 * OnUpdate re-requests the list once more than 60 seconds have passed and works out which rows are
 * visible. OnGUIUpdate draws only those rows. The permit, reject and invite-cancel buttons store
 * mail details in MenuData and switch to a mail sequence.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using nsNetBase;
using nsMenu;
using nsDivision;
using nsMsgEnum;
using nsCOMMON;
using nsCAMP_COMMUNITY;
using eMsgNum = nsMsgEnum.MsgEnumData.eMsgNum;

public class DivisionJoinPermit : DivisionMenuBase {
	
	/// <summary>
	/// NUM gives the size of m_Anm, and the other members index into it.
	/// </summary>
	private enum eAnmNo {
		BG1,
		BG2,
		BS,
		NUM
	};
	
	private enum eScoreNo {
		MAX_MEM,
		SLA,
		CURRENT_MEM,
		NUM
	}
	
	private const int MSG_FAMERANK_POSX = 309;
	/// <summary>
	/// Rows drawn per frame are the visible window plus a margin: DISP_MAX plus 6, starting 3 rows
	/// above the scroll position.
	/// </summary>
	private const int DISP_MAX = 5;
	
	/// <summary>
	/// The public fields are pixel positions and sizes used for the scroll area, buttons and
	/// message rows.
	/// </summary>
	public Rect m_ScrollArea;
	/// <summary>
	/// Public, but UpdateTimeStamp overwrites it with the number of entries in the received list.
	/// </summary>
	public int m_ListLen;
	
	public int m_LeftButtonPosX;
	public int m_RightButtonPosX;
	public int m_TimeX;
	
	public int m_ButtonHei;
	public int m_PermitButtonWid;
	public int m_RestTimeLabelWid;
	
	public int m_NameMsgStartPoxX;
	public int m_FameRankMsgStartPosX;
	public int m_MsgStartPosY;

	public int m_ButtonStartPosY;
	public int m_MsgOfsY;
	
	public int m_ScrFakeBarX;
	public int m_ScrFakeBarY;
	
	private int m_InvitingNum;
	private int m_OldScrCur;
	/// <summary>
	/// First row drawn, and one past the last row drawn. Both are recomputed in OnUpdate.
	/// </summary>
	private int m_ScrCurrent;
	private int m_ScrMax;
	
	/// <summary>
	/// Free places in the division. Permit buttons appear only while it is above 0.
	/// </summary>
	private int m_MemberSpace;
	private int[] m_RemainLimitTimeList;
	
	private float m_LastUpdateTime;
	
	/// <summary>
	/// Grow-only pools indexed by row or by kind. They are reused on each rebuild and released only
	/// in OnDestroy.
	/// </summary>
	private List<GuiMessage> m_FameRankMsgList;
	private List<GuiMessage> m_InvitingMsgList;
	private List<GuiMessage> m_NoEmptyMsgList;
	private List<GuiMessage> m_LimitDateMsgList;
	
	private int m_OldListLen;
	
	private int m_CurrentTimeStamp;
	/// <summary>
	/// Server time from the last reply, moved back 59 seconds. Every remaining time is measured
	/// from it.
	/// </summary>
	private DateTime m_TimeStampDate;

	private nsGUI.ScrollGUI m_ScrollGUI;
	
	protected override void Start()
	{
		m_Anm = new int[(int)eAnmNo.NUM];
		m_Score = new int[(int)eScoreNo.NUM];

		m_InvitingNum = 0;
		m_OldScrCur = -1;
		m_ScrCurrent = 0;
		m_ScrMax = 0;

		m_MemberSpace = 0;		
		m_LastUpdateTime = Time.realtimeSinceStartup;
		m_ScrollGUI = new nsGUI.ScrollGUI();
		m_OldListLen = 0;
		
		// The order matters: InitializeScore attaches its scores to the BS animation, and
		// UpdateUIDisp needs the message lists to exist.
		InitializeAnime();
		InitializeScore();
		InitializeMessage();
		UpdateUIDisp();
		UpdateScrollGuiViewContent();
	}

	public override void OnReturnButton()
	{
		SetNextSequence(ComDivision.eDivSeq.MAIN_MENU,ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
	}

	private void InitializeAnime()
	{
		int[] useAnmID = new int[] { 2,4,0 };
		int[] useAnmData = new int[] { 142,143,40 };
		string[][] useAnmName = new string[][] {
			nsCOMMON.common_anm_data.AnmList,
			nsCOMMON.common_anm_data.AnmList,
			nsCAMP_COMMUNITY.camp_community_anm_data.AnmList
		};

		for(int i = 0;i < m_Anm.Length;i++) {
			m_Anm[i] = m_RefFlaUI.SetData(useAnmID[i],useAnmName[i],useAnmData[i]);
			m_RefFlaUI.StopAnime(m_Anm[i]);
		}
	}
	
	private void InitializeScore()
	{
		int[] scoreFlaId = new int[] { 848,849,850 };
		int space = 14;
		
		for(int i = 0;i < m_Score.Length;i++) {	
			// Each score is created on the BS animation handle, so m_Anm must already be filled.
			m_Score[i] = m_RefFlaUI.SetScoreData(m_Anm[(int)eAnmNo.BS],scoreFlaId[i],0);
			m_RefFlaUI.SetScoreSpaceSize(m_Score[i], space);
		}
		
		m_RefFlaUI.SetScoreSide(m_Score[(int)eScoreNo.MAX_MEM],0);
	}

	private void InitializeMessage()
	{
		m_FameRankMsgList = new List<GuiMessage>();
		m_InvitingMsgList = new List<GuiMessage>();
		m_NoEmptyMsgList = new List<GuiMessage>();
		m_LimitDateMsgList = new List<GuiMessage>();
	}
	
	private void UpdateBaseAnime()
	{
		short time_anm_no = 1;
		// Plays segment 2 of the BS animation when the list is empty and segment 1 otherwise.
		if( m_ListLen == 0 ) {
			time_anm_no = 2;
		}
		m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BS], time_anm_no);
	}
	
	private void UpdateScoreDisp()
	{
		// スコア更新
		int currentMemArg	= ComDivision.NetGetApplyJoinList.memberNum;
		int maxMemNum		= ComDivision.NetGetApplyJoinList.maxMemberNum;
		
		// For example, a maximum of 20 with 18 members gives 2 free places, so permit buttons are
		// shown. With 20 members it is 0, and the no-empty message replaces them.
		m_MemberSpace = maxMemNum - currentMemArg;
		
		m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.CURRENT_MEM],currentMemArg);
		m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.MAX_MEM],maxMemNum);
		m_RefFlaUI.SetScoreNumberAddMark(m_Score[(int)eScoreNo.SLA],0,8);
	}

	private void AddInvitingMsgList(int hIndex)
	{
		// Only one element is appended per call, so callers must pass indices in order from 0. The
		// existing element is reused otherwise.
		if (m_InvitingMsgList.Count <= hIndex) {
			m_InvitingMsgList.Add(new GuiMessage());
		}
		m_InvitingMsgList[hIndex].SetMessage(eMsgNum.MSG_DIV_INVITING, 0, 0);
	}
	
	private void AddNoEmptyMsgList(int hIndex)
	{
		if (m_NoEmptyMsgList.Count <= hIndex) {
			m_NoEmptyMsgList.Add(new GuiMessage());
		}
		m_NoEmptyMsgList[hIndex].SetMessage(eMsgNum.MSG_DIV_JOIN_NOEMPTY, 0, 0);
	}
	
	private void AddFameRankMsgList(int hIndex, eMsgNum hMsgId)
	{
		if (m_FameRankMsgList.Count <= hIndex) {
			m_FameRankMsgList.Add(new GuiMessage());
		}
		m_FameRankMsgList[hIndex].SetMessage(hMsgId, MSG_FAMERANK_POSX, m_MsgStartPosY + (hIndex * m_MsgOfsY));
		m_FameRankMsgList[hIndex].SetMsgAnchor(TextAnchor.UpperCenter);
	}
	
	private void AddJoinLimitDateMsgList(int hIndex, string hLimitStr)
	{
		if (m_LimitDateMsgList.Count <= hIndex) {
			m_LimitDateMsgList.Add(new GuiMessage());
		}
		m_LimitDateMsgList[hIndex].SetMessage(eMsgNum.COM_ARG, m_TimeX, m_MsgStartPosY + (hIndex * m_MsgOfsY), hLimitStr);
		m_LimitDateMsgList[hIndex].SetMsgAnchor(TextAnchor.UpperCenter);
	}
	
	private void UpdateJoinPermitList()
	{
		short rankCategory = 0;
		short applyType = 0;
		int listIndex = 0;
		int inviIndex = 0;
		// Despite its name, this is an x value: the centre of the permit button column. For
		// example, a left position of 400 and a width of 100 give 450.
		int permitButtonStartY = m_LeftButtonPosX + (m_PermitButtonWid / 2);
		int applyIndex = 0;
		int NoMemberButtonStartX = permitButtonStartY;
		
		// テキスト系
		string remainTime_Hour = string.Empty;
		string remainTime_Minutes = string.Empty;
		string limitTimeStr = string.Empty;
		
		///枠作業///
		m_InvitingNum = 0;
		// A null list returns early with the invitation count left at 0, and nothing is rebuilt.
		if (ComDivision.NetGetApplyJoinList.applyJoinList == null) {
			return;
		}
		foreach (DivisionApplyJoinData data in ComDivision.NetGetApplyJoinList.applyJoinList)
		{
			if (data.applyType == 1)
			{
				m_InvitingNum++;
			}
		}
		// The number of application rows, one no-empty message each. Indices restart at 0, so both
		// pools hold the same rows.
		int emptyNum = m_ListLen - m_InvitingNum;
		
		for (listIndex = 0; listIndex < m_InvitingNum; listIndex++)
		{
			AddInvitingMsgList(listIndex);
		}
		
		for (listIndex = 0; listIndex < emptyNum; listIndex++)
		{
			AddNoEmptyMsgList(listIndex);
		}
nsCommon.Common.DebugLog("noEmptyMsg Len:" + m_NoEmptyMsgList.Count);

		///メッセージ作業///
		// rank
		eMsgNum rankMsg = eMsgNum.COM_ARG;
		
		// rest time
		DateTime remainTimeStamp;
		TimeSpan timeSpan;

		listIndex = 0;
nsCommon.Common.DebugLog("--------------- Update Permit List ---------------");
		foreach( DivisionApplyJoinData list in ComDivision.NetGetApplyJoinList.applyJoinList ) {
nsCommon.Common.DebugLog( "userName:" + list.userName + " limitDate:" + nsCommon.Common.GetDateStringMMddHHmm( list.applyLimitTime ) );
			// 送信者の名誉ランク テキスト
			rankCategory = list.rankCategory;
			
			// reqApply(0)or invitating(1)
			applyType = list.applyType;
			
			// 制限時間 テキスト
			remainTimeStamp = nsCommon.Common.FromUnixTime(list.applyLimitTime);
			// Because the base time is 59 seconds early, 30 seconds left becomes 89 seconds and
			// shows as "0:01". 125 minutes shows as "2:05".
			timeSpan = remainTimeStamp - m_TimeStampDate;
			
			remainTime_Hour = ((int)timeSpan.TotalHours).ToString();
			remainTime_Minutes = timeSpan.Minutes.ToString();
			
			// Zero-pads the minutes so the text is always two digits.
			if (timeSpan.Minutes < 10) {
				remainTime_Minutes = "0" + remainTime_Minutes;
			}
			
			limitTimeStr = remainTime_Hour + ":" + remainTime_Minutes;
			
			// 騎士団身分 ポップアップ
			if (applyType == 1) // invite
			{
				// Invitation messages keep their own counter but take the y position of this row
				// in the full list.
				m_InvitingMsgList[inviIndex].SetMsgPos( m_LeftButtonPosX + (m_PermitButtonWid / 2),m_MsgStartPosY + (listIndex * m_MsgOfsY) );
				inviIndex++;
			}
			else {
nsCommon.Common.DebugLog("applyIdx : " + applyIndex + "posY:" + (m_MsgStartPosY + (listIndex * m_MsgOfsY)));
				// applyIndex counts only application rows. UpdateGuiListDisp rebuilds the same
				// count to find the message for each drawn row.
				m_NoEmptyMsgList[applyIndex].SetMsgPos( NoMemberButtonStartX, m_MsgStartPosY + (listIndex * m_MsgOfsY) );
				applyIndex++;
			}
			
			
			rankMsg = nsCommon.ComUser.ComUserGetFameRankMsgId( rankCategory );
			AddFameRankMsgList(listIndex, rankMsg);
			AddJoinLimitDateMsgList(listIndex, limitTimeStr);
			
			listIndex++;
		}
nsCommon.Common.DebugLog("--------------------------------------------------");
	}

	private void UpdateTime()
	{
		float curTime = Time.realtimeSinceStartup;
		float updateTime = curTime - m_LastUpdateTime;
		
		// Checked every frame against real time, so a new list is requested once more than 60
		// seconds have passed. The reply rebuilds the rows through OnNetRecvComplete.
		if( updateTime > 60f ) {
			ComDivision.NetMain.SendReqApplyJoinList();
			m_LastUpdateTime = curTime;
		}

	}
	
	private void UpdateScrollGuiViewContent()
	{
		// Content height is rows times the row offset. For example, 8 rows at 60 pixels give 480.
		float vH = m_ListLen * m_MsgOfsY;
		// スクロール用のview系
		m_ScrollGUI.SetViewArea( m_ScrollArea.x, m_ScrollArea.y, m_ScrollArea.width, m_ScrollArea.height );
		// スクロール用のcontent系
		m_ScrollGUI.SetContentArea( m_ScrollArea.x, m_ScrollArea.y, m_ScrollArea.width, vH );
	}

	protected override void OnUpdate()
	{
		if (m_OldListLen != m_ListLen)
		{
			UpdateScrollGuiViewContent();
			m_OldListLen = m_ListLen;
		}
		
		// For example, a scroll y of 300 with a 60-pixel row offset gives 5 - 3 = 2. The end is
		// then min(2 + 11, list length), so with 10 rows, rows 2 to 9 are drawn.
		m_ScrCurrent = (int)(m_ScrollGUI.ScrollPos.y / m_MsgOfsY) - 3;
		if (m_ScrCurrent < 0) {
			m_ScrCurrent = 0;
		}
		int ScrMaxTmp = m_ScrCurrent + DISP_MAX + 6;
		
		// m_ScrMax is recomputed every frame so a list length change is picked up too.
		m_ScrMax = (ScrMaxTmp < m_ListLen) ? ScrMaxTmp : m_ListLen;
		if( m_OldScrCur != m_ScrCurrent ) {
			m_OldScrCur = m_ScrCurrent;
		}

		m_ScrollGUI.Update();
		
		UpdateTime();
	}
	
	protected override void OnDestroy()
	{
		int i = 0;

		// メッージク
		for (i = 0; i < m_FameRankMsgList.Count; ++i) {
			m_FameRankMsgList[i].Release();
		}
		m_FameRankMsgList.TrimExcess();
		m_FameRankMsgList.Clear();
		m_FameRankMsgList.Capacity = 0;
		m_FameRankMsgList = null;
		
		for (i = 0; i < m_InvitingMsgList.Count; ++i) {
			m_InvitingMsgList[i].Release();
		}
		m_InvitingMsgList.TrimExcess();
		m_InvitingMsgList.Clear();
		m_InvitingMsgList.Capacity = 0;
		m_InvitingMsgList = null;
		
		for (i = 0; i < m_NoEmptyMsgList.Count; ++i) {
			m_NoEmptyMsgList[i].Release();
		}
		m_NoEmptyMsgList.TrimExcess();
		m_NoEmptyMsgList.Clear();
		m_NoEmptyMsgList.Capacity = 0;
		m_NoEmptyMsgList = null;
		
		for (i = 0; i < m_LimitDateMsgList.Count; ++i) {
			m_LimitDateMsgList[i].Release();
		}
		m_LimitDateMsgList.TrimExcess();
		m_LimitDateMsgList.Clear();
		m_LimitDateMsgList.Capacity = 0;
		m_LimitDateMsgList = null;
		
		
		base.OnDestroy();
	}
	
	private void UpdateGuiListDisp()
	{
		Vector2 noEmptyMsgOfs = new Vector2(74, 130);

		GUIStyle guiStyle;
		int i = 0;
		float buttonPosY = 0;
		string applyUserName = string.Empty;
		short applyType = 0;
		int applyUserId = 0;
		int noMemberButtonIndex = 0;
		
		ComDivision.scrollBegin( ref m_ScrollGUI );
		// 招待中
		for (i = 0; i < m_InvitingNum; ++i) {
			m_InvitingMsgList[i].DrawGuiMsg();
		}

		DebugFont.DrawFont(0, 440, "ScrCurrent:" + m_ScrCurrent + "\nScrMax:" + m_ScrMax);
		// Counts application rows above the first drawn row, so that the no-empty message index
		// matches the applyIndex used in UpdateJoinPermitList.
		for (i = 0; i < m_ScrCurrent && i < m_ListLen; ++i) {
			if (ComDivision.NetGetApplyJoinList.applyJoinList[i].applyType == 0) {
				noMemberButtonIndex++;
			}
		}
		// 申請中
		for (i = m_ScrCurrent; i < m_ScrMax; ++i) {
			DivisionApplyJoinData divisonData = ComDivision.NetGetApplyJoinList.applyJoinList[i];
			// Rows use their absolute index for y inside the scroll content, so the window limits
			// only which rows are drawn, not where they sit.
			buttonPosY = (m_ButtonStartPosY + i * m_MsgOfsY);

			// 送信者名ボタン
			applyUserName = divisonData.userName;
			applyUserId = divisonData.userId;
			applyType = divisonData.applyType;
			if (ComDivision.isGUIButton(new Rect(m_NameMsgStartPoxX, m_MsgStartPosY + (i * m_MsgOfsY), 170, 50), applyUserName)) {
				nsCommon.Common.DebugLog("UserName -> " + applyUserName + " to Profile");
				
				MenuData.NextScene = MenuData.eScene.PROFILE_FROM_DIVISION;
				MenuData.PrevScene = MenuData.eScene.DIVISION_AUTH;
				MenuData.lastProfileUserId = applyUserId;
				
				SetNextSequence(ComDivision.eDivSeq.PROF_FROM_JOIN_PERMIT, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
			}

			// メッージ
			// ランク
			// 残り時間
			m_FameRankMsgList[i].DrawGuiMsg();
			m_LimitDateMsgList[i].DrawGuiMsg();
			
			if( applyType == 0 ) {
				// 許可ボタン
				if( m_MemberSpace > 0 ) {
					//許可ボタン
					guiStyle = ComDivisionTexture.GetGuiStyle( ComDivisionTexture.eTexType.DIV_PMT );
					if (ComDivision.isGUIButton(new Rect(m_LeftButtonPosX, buttonPosY, m_PermitButtonWid, m_ButtonHei), new GUIContent(), guiStyle)) {
						MenuData.PrevScene = MenuData.eScene.DIVISION_AUTH_PERMIT;
						MenuData.NextScene = MenuData.eScene.MESSAGE_MAIL_NEW;
						MenuData.SetLastMailInfo_SendUserName(applyUserName); // メール送信先
						MenuData.SetLastMailInfo_RequestID(divisonData.id); // リクエストID
						SetNextSequence(ComDivision.eDivSeq.JOIN_PERMIT_MAIL, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
					}
				}
				else {
					//騎士団人数制限
					m_NoEmptyMsgList[noMemberButtonIndex].DrawGuiMsg();
					noMemberButtonIndex++;
				}

				// 却下ボタン
				guiStyle = ComDivisionTexture.GetGuiStyle( ComDivisionTexture.eTexType.DIV_REJ );
				if (ComDivision.isGUIButton(new Rect(m_RightButtonPosX, buttonPosY, m_PermitButtonWid, m_ButtonHei), new GUIContent(), guiStyle)) {
					MenuData.PrevScene = MenuData.eScene.DIVISION_AUTH_REJECT;
					MenuData.NextScene = MenuData.eScene.MESSAGE_MAIL_NEW;
					MenuData.SetLastMailInfo_SendUserName(applyUserName); // メール送信先
					MenuData.SetLastMailInfo_RequestID(divisonData.id); // リクエストID
					SetNextSequence( ComDivision.eDivSeq.JOIN_REJECT_MAIL, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
				}
			} else {
				//招待キャンセルボタン
				guiStyle = ComDivisionTexture.GetGuiStyle( ComDivisionTexture.eTexType.DIV_CAC );
				// Cancelling an invitation stores the user id as the mail target, where permit and
				// reject store the request id.
				if (ComDivision.isGUIButton(new Rect(m_RightButtonPosX, buttonPosY, m_PermitButtonWid, m_ButtonHei), new GUIContent(), guiStyle)) {
					MenuData.NextScene = MenuData.eScene.MESSAGE_MAIL_NEW;
					MenuData.PrevScene = MenuData.eScene.DIVISION_AUTH_INVITE_CANCEL;
					MenuData.SetLastMailInfo_SendUserName( applyUserName ); // メール送信先
					MenuData.SetLastMailInfo_SendUserID( applyUserId ); // 送信先ユーザid
					SetNextSequence(ComDivision.eDivSeq.INVITE_CANCEL_MAIL, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
				}
			}
		}
		
		m_ScrollGUI.End();
	}
	
	protected override void OnGUIUpdate()
	{
		// scrollBar
		m_ScrollGUI.SetFakeVerticalScrollbar( m_ScrFakeBarX, m_ScrFakeBarY );

		// m_ListLen is 0 when the list is null, so this check also keeps the list from being
		// indexed then.
		if( m_ListLen > 0 ) {
			UpdateGuiListDisp();
		}
	}
	
	private void UpdateTimeStamp()
	{
		m_ListLen = 0;
		if (ComDivision.NetGetApplyJoinList.applyJoinList != null)
		{
			m_ListLen = ComDivision.NetGetApplyJoinList.applyJoinList.Length;
			// The base time is taken 59 seconds before the server time, which adds 59 seconds to
			// every remaining time shown.
			m_CurrentTimeStamp = ComDivision.NetGetApplyJoinList.currentTimeStamp - 59;
			m_TimeStampDate = nsCommon.Common.FromUnixTime(m_CurrentTimeStamp);
		}
	}
	
	private void UpdateUIDisp()
	{
		// Must run first: it sets m_ListLen and the base time that the following three steps read.
		UpdateTimeStamp();
		UpdateBaseAnime();
		UpdateJoinPermitList();
		UpdateScoreDisp();
	}
	
	public override void OnNetRecvComplete(eDivisonNetParamType hType)
	{
		// Any completed reply, whatever its type, rebuilds the display from the current data.
		UpdateUIDisp();
	}
}
