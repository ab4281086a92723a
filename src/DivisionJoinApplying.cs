/*
 * Shows the player's own pending application to join a division, either a normal join or a merge
 * join, with a cancel button and an OK button. Start reads the application from
 * ComDivision.NetGetApplyJoin into one info message. OnButton sends a request and records which
 * button was pressed. The server's replies then arrive through OnNetError and OnNetRecvComplete,
 * which open info dialogs. OnUpdate reacts when the player presses OK on those dialogs, so a
 * single cancel can pass through several request, reply and dialog rounds before the screen
 * leaves.
 */
using UnityEngine;

public class DivisionJoinApplying : DivisionMenuBase {

	private enum eAnmNo {
		BG,
		BASE,
		NUM
	}
	
	private enum eMsgNo {
		DIV_INFO,
		NUM
	}
	
	/// <summary>
	/// Read once in Start. It decides which request the OK button sends and how an invalid-join
	/// dialog is handled.
	/// </summary>
	private ComDivision.eDivState m_DivState;
	
	// 0:cancel 1:ok
	private int m_PushButtonIndex;
	
	/// <summary>
	/// Each button i takes the labels at i, i+2, i+4 and i+6, so button 0 gets 16,17,18,19 and
	/// button 1 gets 21,22,23,24.
	/// </summary>
	private short[] m_Label = { 16,21,17,22,18,23,19,24 };
	
	// 初期化
	protected override void Start() {
		//---
		m_Anm = new int[(int)eAnmNo.NUM];
		m_Msg = new Message[(int)eMsgNo.NUM];
		for(int i=0;i<m_Msg.Length;i++) m_Msg[i] = new Message();
		//---
		int[] useAnmID = new int[] { 1,16 };
		string[][] useAnmName = new string[][] {
			nsCOMMON.common_anm_data.AnmList,
			nsCAMP_COMMUNITY.camp_community_anm_data.AnmList
		};
		int[] useAnmData = new int[] { 146,45 };
		for(int i=0;i<m_Anm.Length;i++) {
			m_Anm[i] = m_RefFlaUI.SetData(useAnmID[i],useAnmName[i],useAnmData[i]);
			m_RefFlaUI.StopAnime(m_Anm[i]);
		}
		//---
		int[] buttonFlaID = new int[]{ 1027,1037 };
		// Both buttons are attached to the BASE animation, and the loop index becomes the hIndex
		// passed to OnButton.
		int index = m_Anm[(int)eAnmNo.BASE];
		for(int i=0;i<buttonFlaID.Length;i++) {
			m_ButtonUI.AddButtonIndex(index,buttonFlaID[i],OnButton,i,m_Label[i],m_Label[i+2],m_Label[i+4],m_Label[i+6]);
		}
		
		string userName = string.Empty;
		int rank = 0;
		int memberNum = 0;
		int maxMemberNum = 0;


nsCommon.Common.DebugLog( "PrevSeq:" + ComDivision.PrevSeq );
		m_PushButtonIndex = 0;
		m_DivState = ComDivision.GetMyDivisionState();
		if( m_DivState == ComDivision.eDivState.JOIN_APPLYING ) {
nsCommon.Common.DebugLog("Normal Join Applyinn. division id:" + ComDivision.NetGetApplyJoin.divisionId);
			userName = ComDivision.NetGetApplyJoin.divisionName;
			rank = ComDivision.NetGetApplyJoin.divisionRank;
			memberNum = ComDivision.NetGetApplyJoin.memberNum;
			maxMemberNum = ComDivision.NetGetApplyJoin.maxMemberNum;
		}else if( m_DivState == ComDivision.eDivState.JOIN_MERGE_APPLYING ) {
nsCommon.Common.DebugLog( "Merge Join Applying" );
			userName = ComDivision.NetGetApplyJoin.divisionName;
			rank = ComDivision.NetGetApplyJoin.divisionRank;
			memberNum = ComDivision.NetGetApplyJoin.memberNum;
			maxMemberNum = ComDivision.NetGetApplyJoin.maxMemberNum;
		}
		
		// In any state other than the two applying states, the message is filled with an empty
		// name and zeros.
		m_Msg[(int)eMsgNo.DIV_INFO].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_JOIN_APPLYING,400,171,userName,rank,memberNum,maxMemberNum);
	
	}
	
	// 戻るボタン押した
	public override void OnReturnButton() {
		// Setting -1 makes OnNetRecvComplete ignore any reply that arrives while the screen fades
		// out, because it acts only when the index is 0.
		m_PushButtonIndex = -1;
		SetNextSequence( ComDivision.eDivSeq.TO_STRONGHOLD,ComDivision.eChangeSeqFadeType.USE_FADE_OUT );
	}
	
	// ボタン押した
	private void OnButton(int hIndex) {
		// Read before branching, but only the merge path uses it.
		int	applyDivFflag = ComDivision.NetGetApplyJoin.divisionId;
		
		m_PushButtonIndex = hIndex;
		if( m_PushButtonIndex == 0 ) {
			// Cancel does not leave the screen here. It waits for the CHECK_APPLY_JOIN reply in
			// OnNetRecvComplete.
			ComDivision.NetMain.SendReqCheckApplyJoin();
nsCommon.Common.DebugLog( "Pushd Cancel." );
		}else {
			if( m_DivState == ComDivision.eDivState.JOIN_APPLYING ) {
				ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
			}else if( m_DivState == ComDivision.eDivState.JOIN_MERGE_APPLYING ) {
nsCommon.Common.DebugLog("applyDivisionId:" + applyDivFflag );
				ComDivision.NetMain.SendReqGetDivision( applyDivFflag );
			}
			// OK leaves for the main menu at once and does not wait for the reply to the request
			// it just sent.
			SetNextSequence(ComDivision.eDivSeq.MAIN_MENU,ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
			nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		}
	}

	protected override void OnUpdate() {
		ComInfoDialog.eType dlgType = nsCommon.Common.InfoDialog.OpenDialogType;
		
		// 確認毎
		if( nsCommon.Common.InfoDialog.IsPressedOKButton() ) {
			if( dlgType == ComInfoDialog.eType.DIV_ALREADY_JOIN_PERMITTED ) {
				ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
			}else if( dlgType == ComInfoDialog.eType.DISMISSED_DIVISION ) {
				SetNextSequence( ComDivision.eDivSeq.TO_STRONGHOLD,ComDivision.eChangeSeqFadeType.USE_FADE_OUT );
			}else if( dlgType == ComInfoDialog.eType.DIV_ALREADY_INVALID_JOIN ) {
				if( m_DivState == ComDivision.eDivState.JOIN_APPLYING ) {
					SetNextSequence( ComDivision.eDivSeq.TO_STRONGHOLD,ComDivision.eChangeSeqFadeType.USE_FADE_OUT );
				}else if( m_DivState == ComDivision.eDivState.JOIN_MERGE_APPLYING ) {
					// A merge applicant re-fetches its own division, and the GET_DIVISION reply
					// moves to the main menu.
					ComDivision.NetMain.SendReqGetDivision( ComDivision.GetMyDivisionId() );
				}
			}
		}
	}
	
	protected override void OnGUIUpdate() {
	}


	// 通信エラーを受け取る
	public override void OnNetError(nsDivision.eDivisonNetParamType hType, nsNetBase.ComNetBaseParam hParam) {
		// ユーザー添付可能
		if( hParam.result == 154 ) {
			// Result 154 opens the already-permitted dialog and 169 opens the invalid-join dialog.
			// Every other result opens no dialog here.
			nsCommon.Common.InfoDialog.OpenDialog( ComInfoDialog.eType.DIV_ALREADY_JOIN_PERMITTED );
		}
		// 騎士団解散厨
		else if( hParam.result == 168 ) {
		}
		// entry済
		else if( hParam.result == 169 ) {
			nsCommon.Common.InfoDialog.OpenDialog( ComInfoDialog.eType.DIV_ALREADY_INVALID_JOIN );
		}
	}
	
	// 通信完了を受け取る
	public override void OnNetRecvComplete(nsDivision.eDivisonNetParamType hType) {
		int divId = ComDivision.GetMyDivisionId();
		ComInfoDialog.eType prevDlgType = nsCommon.Common.InfoDialog.PrevOpenDialogType;
		
		// キャンセルボタン
		if( m_PushButtonIndex == 0 ) {
			if( hType == nsDivision.eDivisonNetParamType.GET_USER_DIVISION ) {
				if( prevDlgType == ComInfoDialog.eType.DIV_ALREADY_JOIN_PERMITTED ) {
					// 解散済
					if( divId == -1 ) {
						nsCommon.Common.DebugLogWarning("already dissmissed");
						nsCommon.Common.InfoDialog.OpenDialog( ComInfoDialog.eType.DISMISSED_DIVISION );
					}
					// 通常
					else {
						SetNextSequence(ComDivision.eDivSeq.MAIN_MENU,ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
					}
				}
			}
			else if( hType == nsDivision.eDivisonNetParamType.GET_DIVISION ) {
				SetNextSequence(ComDivision.eDivSeq.MAIN_MENU,ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
			}
			else if( hType == nsDivision.eDivisonNetParamType.CHECK_APPLY_JOIN ) {
				nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
				// The cancel flow opens a new mail addressed to the division leader before the
				// cancel sequence runs.
				nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.DIVISION_PENDING;
				nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_NEW;
nsCommon.Common.DebugLog( "DivisionLeader -> " + ComDivision.GetDivisionLeaderName() );
				nsMenu.MenuData.SetLastMailInfo_SendUserName( ComDivision.GetDivisionLeaderName() ); // メール送信先
				SetNextSequence(ComDivision.eDivSeq.CANCEL_JOIN_APPLY,ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
			}
		}
	
	}

}
