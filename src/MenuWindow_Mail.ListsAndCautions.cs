/*
 * Handles the mail window's list screens and the confirmation dialogs they open. UpdateReportList
 * and UpdateBlacklist turn message ids into display text and enable or disable the bulk-action
 * buttons from the check-box and unread state in refMenuMain. WaitDialog runs each frame while a
 * dialog is open. It calls the handler in dlgWaitDialog that matches dialogState, and each Wait*
 * handler reads MenuDialog_Base.Result. A handler returns true once the dialog has been answered
 * and false while it must keep waiting. Confirmed actions send requests through refMenuNetMain and
 * then ask for a fresh copy of the affected list.
 */
using UnityEngine;
using System.Collections.Generic;
using nsMsgEnum;
using nsMenu;
using nsSWF_UV_ID;
public partial class MenuWindow_Mail : MenuWindow_Base{

	/// <summary>
	/// Refreshes the report tab: rebuilds each received item's subject text, converts the
	/// result-name table once, and sets the two bulk buttons.
	/// </summary>
	void UpdateReportList()
	{
		// The subject is always rebuilt from reportSubjectId and its parameter, so running this
		// again gives the same text rather than converting text twice.
		int cnt = refMenuMain.MailRecvList.Count;
		for (int i = 0; i < cnt; i++)
		{
			//表示はクライアント側でメッセージ→システムメッセージにコンバート
			MsgEnumData.eMsgNum msgId1 = MenuData.GetMessageIdFromString(refMenuMain.MailRecvList[i].reportSubjectId);
			GuiMessage message1 = new GuiMessage();
			message1.SetMessage(msgId1, 0, 0, new object[]{ refMenuMain.MailRecvList[i].reportSubjectParam });
			// The element is read, changed and written back so that the list itself holds the new
			// subject.
			nsMenu.MenuNetMailRecvListData data = refMenuMain.MailRecvList[i];
			data.subject = message1.GetMessage();
			refMenuMain.MailRecvList[i] = data;
		}

		// strReportResultIdList is overwritten in place with display text, so the flag makes sure
		// this runs only once; a second pass would feed text back in as message ids.
		if (!mail.bConvMsgIdReportResult)
		{
			GuiMessage message2 = new GuiMessage();
			// Index 0 is left unconverted; conversion starts at entry 1.
			for (int i = 1; i < strReportResultIdList.Length; i++)
			{
				//表示はクライアント側でメッセージ→システムメッセージにコンバート
				MsgEnumData.eMsgNum msgId2 = MenuData.GetMessageIdFromString(strReportResultIdList[i]);
				message2.SetMessage(msgId2, 0, 0, new object[]{});
				strReportResultIdList[i] = message2.GetMessage();
			}
			mail.bConvMsgIdReportResult = true;
		}

		// The first ResourceListMessage entry is the resource that holds every button in this
		// window, so it is passed to each texture and enable call.
		int index = refDispMain.ResourceListMessage[0];
		//ハット報酬ある場合はすべて読むボタン有効（既読・未読に関わらず）、なけるば無効。
		if(refMenuMain.NotReceivedRewardFlag)
		{
			//すべて読むON
			refFlashUI.ReplaceImageTex(index, 2465, 2465);
			mail.button.SetButtonEnable(index, buttonHitList[4], true);
		}
		else
		{
			// With no pending reward, the buttonHitList[4] button stays usable only while at least
			// one report is unread, e.g. UnreadReportNum 0 disables it.
			if(refMenuMain.UnreadReportNum > 0)
			{
				refFlashUI.ReplaceImageTex(index, 2465, 2465);
				mail.button.SetButtonEnable(index, buttonHitList[4], true);
			}
			else
			{
				refFlashUI.ReplaceImageTex(index, 2465, 2464);
				mail.button.SetButtonEnable(index, buttonHitList[4], false);
			}
		}

		// The buttonHitList[3] button is enabled only while at least one row is checked.
		if (IsCheckMail())
		{
			//全てON
			refFlashUI.ReplaceImageTex(index, 2482, 2482);
			mail.button.SetButtonEnable(index, buttonHitList[3], true);
		}
		else
		{
			refFlashUI.ReplaceImageTex(index, 2482, 2513);
			mail.button.SetButtonEnable(index, buttonHitList[3], false);
		}

	}

	/// <summary>
	/// Enables the buttonHitList[5] blacklist button when any row is checked, using the same
	/// resource index and the same image-swap pattern as the report tab.
	/// </summary>
	void UpdateBlacklist()
	{
		int index = refDispMain.ResourceListMessage[0];
		//一つでもチェックが入っていたら有効にする。
		if (IsCheckMail())
		{
			//すべて解除ON
			refFlashUI.ReplaceImageTex(index, 2505, 2505);
			mail.button.SetButtonEnable(index, buttonHitList[5], true);
		}
		else
		{
			//すべて解除OFF
			refFlashUI.ReplaceImageTex(index, 2505, 2512);
			mail.button.SetButtonEnable(index, buttonHitList[5], false);
		}
	}

	/// <summary>
	/// The test is strict: with a maximum of 100, a count of 100 is not over the limit and 101 is.
	/// </summary>
	bool IsOverMailProtect()
	{
		return refMenuMain.ProtectMailNum > mailListParam.保護メール最大件数;
	}

	/// <summary>
	/// Returns on the first checked box; an empty list gives false.
	/// </summary>
	bool IsCheckMail ()
	{
		for (int i = 0; i < refMenuMain.MailCheckBoxList.Count; i++)
		{
			if (refMenuMain.MailCheckBoxList[i])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Linear search of the blacklist by rejectUserId; an empty blacklist gives false.
	/// </summary>
	bool IsRegistBlacklist (int userId)
	{
		for (int i = 0; i < refMenuMain.BlackList.Count; i++)
		{
			if (refMenuMain.BlackList[i].rejectUserId == userId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Stores a blank MailInfo as MenuData.LastMailInfo. Every field is set to -1, 0, empty, false
	/// or DAMMY, so no value from an earlier mail carries over.
	/// </summary>
	void SetNewMailInfo ()
	{
		MenuData.MailInfo mailInfo;

		mailInfo.listReceiveUserData = null;
		mailInfo.date = -1;
		mailInfo.mailId = -1;
		mailInfo.divisionApplyType = -1;
		mailInfo.divisionId = -1;
		mailInfo.divisionApplyJoinId = -1;
		mailInfo.approvalStatus = -1;
		mailInfo.mailType = 0;
		mailInfo.reportType = MenuData.eReportType.DAMMY;
		mailInfo.protectFlg = 0x00;
		mailInfo.reportFlg = 0x00;
		mailInfo.sendUserId = -1;
		mailInfo.sendUserName = string.Empty;
		mailInfo.subject = string.Empty;
		mailInfo.battleId = -1;
		mailInfo.areaId = -1;
		mailInfo.battleNumber = -1;
		mailInfo.receivedFlag = -1;
		mailInfo.surveyId = -1;
		mailInfo.surveyActiveFlg = -1;
		mailInfo.surveyAnsweredFlg = -1;
		mailInfo.bRejectUser = false;
		mailInfo.allSendFlg = 0x00;//ALLSEND_FLG_OFF

		MenuData.LastMailInfo = mailInfo;
	}

	/// <summary>
	/// Called per frame while a dialog is active; returns true to keep waiting and false once the
	/// dialog flow is over.
	/// </summary>
	private bool WaitDialog () {
		bool continueFlag = true;
		bool bRequestDialog = false;

		// Runs the handler for the current state; its true/false result means the dialog was
		// answered or is still open.
		bRequestDialog = dlgWaitDialog[(int)this.dialogState]();		

		//送信確認
		if ((int)this.dialogState == (int)eDialogState.NEW_SEND_CONFIRM) {
			if (bRequestDialog) {
				this.mailNew.bSending = true;
			}
		}
		//送信実行中
		else if ((int)this.dialogState == (int)eDialogState.NEW_SENDING) {
			//送信完了で送信完了メッセージへ
			if (bRequestDialog) {
				this.mailNew.bSendComp = true;
			}
		}


		// bSending is checked before bSendComp, so while it is set, a CLOSE result moves to
		// NEW_SENDING and the wait continues.
		if (this.mailNew.bSending) {
			//サーバから返事がきた時にダイアログ表示
			if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE) {
				this.dialogState = eDialogState.NEW_SENDING;
			}
			continueFlag = true;
		} else if (this.mailNew.bSendComp) {
			//送信完了メッセージを閉じる
			if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE) {
				this.dialogState = eDialogState.NEW_SEND_COMP;
			}
			continueFlag = true;
		} else if (bRequestDialog) {
			this.dialogState = eDialogState.NONE;
			continueFlag = false;
		}
		// If the handler returned false and no send flag is set, continueFlag stays true and
		// waiting continues.
		return continueFlag;
	}

	/// <summary>
	/// Handler for the NONE state; returning true lets WaitDialog end the flow at once.
	/// </summary>
	private bool Wait_None ()
	{
		return true;
	}

	/// <summary>
	/// On YES, deletes every checked received mail that is not protected, then refreshes the list.
	/// YES and NO both end the dialog, and any other result keeps waiting.
	/// </summary>
	private bool WaitDeleteRecvMail () {
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
			bool bDelete = false;
			bool isUnreadMail = false;
			List<long> tempMailIdList = new List<long>();
			List<short> tempMailTypeList = new List<short>();
			List<short> tempReadStateList = new List<short>();
			List<short> tempProtectStateList = new List<short>();
			// Both MailRecvList and RecvMailProtectList are read with each index of
			// MailCheckBoxList, so they must be at least as long as the check-box list.
			for (int i = 0; i < refMenuMain.MailCheckBoxList.Count; i++) {
				nsMenu.MenuNetMailRecvListData data = refMenuMain.MailRecvList[i];

				//保護メールの場合は消せないので飛ばす
				if(data.protectFlg == 1)
				{
					continue;
				}

				//自動保護メールの場合は消せないので飛ばす
				if(refMenuMain.RecvMailProtectList[i] == 1)
				{
					continue;
				}

				//チェックボックスがついてるもの確認し
				if (refMenuMain.MailCheckBoxList[i])
				{
					// The four lists stay parallel: entry n in each describes the same mail in the
					// batch request.
					tempMailIdList.Add(data.mailId);
					tempMailTypeList.Add((short)1);
					tempReadStateList.Add(data.readFlg);
					tempProtectStateList.Add(data.protectFlg);
					bDelete = true;
					if(data.readFlg == 0)
					{
						isUnreadMail = true;
					}
				}
			}
			// A request is sent only when at least one mail qualified; if nothing was checked or
			// every checked mail was protected, nothing is sent.
			if (bDelete)
			{
				mail.scrollGUI.Reset();
				this.refMenuNetMain.SendReq_SetMailStateList(1, tempMailIdList.ToArray(), tempMailTypeList.ToArray(), tempReadStateList.ToArray(), tempProtectStateList.ToArray());
				// The unread count is asked for again only when an unread mail was deleted, since
				// only then can it change.
				if(isUnreadMail)
				{
					this.RequestUnreadMailNum();
				}
				this.RequestRecvMail();
			}
			return true;
		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Same as WaitDeleteRecvMail for reports, except that protected reports are not skipped and
	/// the report list is requested afterwards.
	/// </summary>
	private bool WaitDeleteReport () {
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
			bool bDelete = false;
			bool isUnreadMail = false;
			List<long> tempMailIdList = new List<long>();
			List<short> tempMailTypeList = new List<short>();
			List<short> tempReadStateList = new List<short>();
			List<short> tempProtectStateList = new List<short>();
			for (int i = 0; i < refMenuMain.MailCheckBoxList.Count; i++) {
				nsMenu.MenuNetMailRecvListData data = refMenuMain.MailRecvList[i];

				//お知らせは保護メールでも消せる仕様

				//チェックボックスがついてるもの確認し
				if (refMenuMain.MailCheckBoxList[i])
				{
					tempMailIdList.Add(data.mailId);
					tempMailTypeList.Add((short)1);
					tempReadStateList.Add(data.readFlg);
					tempProtectStateList.Add(data.protectFlg);
					bDelete = true;
					if(data.readFlg == 0)
					{
						isUnreadMail = true;
					}
				}
			}
			if (bDelete)
			{
				mail.scrollGUI.Reset();
				this.refMenuNetMain.SendReq_SetMailStateList(1, tempMailIdList.ToArray(), tempMailTypeList.ToArray(), tempReadStateList.ToArray(), tempProtectStateList.ToArray());
				if(isUnreadMail)
				{
					this.RequestUnreadMailNum();
				}
				this.RequestReport();
			}
			return true;
		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Deletes checked sent mail, skipping protected and auto-protected items. It uses request kind
	/// 3 and sends a read state of 0 for each mail. The unread count is not refreshed here.
	/// </summary>
	private bool WaitDeleteSendMail () {
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
			bool bDelete = false;
			List<long> tempMailIdList = new List<long>();
			List<short> tempMailTypeList = new List<short>();
			List<short> tempReadStateList = new List<short>();
			List<short> tempProtectStateList = new List<short>();
			for (int i = 0; i < refMenuMain.MailCheckBoxList.Count; i++) {
				nsMenu.MenuNetMailSendListData data = refMenuMain.MailSendList[i];

				//保護メールの場合は消せないので飛ばす
				if(data.protectFlg == 1)
				{
					continue;
				}

				//自動保護メールの場合は消せないので飛ばす
				if(refMenuMain.SendMailProtectList[i] == 1)
				{
					continue;
				}

				//チェックボックスがついてるもの確認し
				if (refMenuMain.MailCheckBoxList[i])
				{
					tempMailIdList.Add(data.mailId);
					tempMailTypeList.Add((short)1);
					tempReadStateList.Add(0);
					tempProtectStateList.Add(data.protectFlg);
					bDelete = true;
				}
			}
			if (bDelete)
			{
				mail.scrollGUI.Reset();
				this.refMenuNetMain.SendReq_SetMailStateList(3, tempMailIdList.ToArray(), tempMailTypeList.ToArray(), tempReadStateList.ToArray(), tempProtectStateList.ToArray());
				this.RequestSendMail();
			}
			return true;
		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// On YES, removes every checked user from the blacklist in one request and then reloads the
	/// blacklist; BlackList is indexed by each check-box position.
	/// </summary>
	private bool WaitClearBlacklist () {
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
			bool bDelete = false;
			List<int> tempUserIdList = new List<int>();
			for (int i = 0; i < refMenuMain.MailCheckBoxList.Count; i++) {
				nsMenu.MenuNetMailBlacklistData data = refMenuMain.BlackList[i];
				if (refMenuMain.MailCheckBoxList[i])
				{
					bDelete = true;
					tempUserIdList.Add(data.rejectUserId);
				}
			}
			if (bDelete) {
				this.refMenuNetMain.SendReq_ResetBlacklist(tempUserIdList.ToArray());
				this.RequestBlacklist();
			}
			return true;
		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// On OK, marks all reports as read locally through SetReportAllRead.
	/// </summary>
	private bool WaitGetRewardAll ()
	{
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK) {
			SetReportAllRead();
			return true;
		}
		return false;
	}

	/// <summary>
	/// YES returns false so waiting continues, as the existing comment notes. CLOSE sends the
	/// claim-all request and registers CallBack_ReportAllReaded to handle the reply.
	/// </summary>
	private bool WaitGetRewardAllCaution()
	{
		//未受取アイテムを受取りますか？
		if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
		{
			//OKボタンのところが処理されてるのでおわる
			return false;
		}
		else if(MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
		{
			refMenuNetMain.SendReq_GetMailAllReward(true);
			refMenuMain.SetCbNetRecvEvent(CallBack_ReportAllReaded);
			return true;
		}
		else if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// YES starts the send and returns true, which makes WaitDialog set bSending. NO clears the
	/// state itself and returns false, so the next frame's Wait_None ends the flow.
	/// </summary>
	private bool WaitSendConfirm () {
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
			this.SendMail();
			return true;
		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
			this.dialogState = eDialogState.NONE;
			return false;
		}
		return false;
	}

	/// <summary>
	/// Finishes only when the network request queue is empty. The common dialog is closed unless
	/// the completion message is already due.
	/// </summary>
	private bool WaitSendingMail () {//送信中
		if (this.refMenuNetMain.GetQueCount () == 0) {
			//完了時作成画面へ
			if (!this.mailNew.bSendComp) {
				this.refMenuMain.CloseCommonDialog();
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// OK on the send-complete message returns from the compose screen through DecideButton_Return.
	/// </summary>
	private bool WaitSendMailComp () {
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK) {
			this.DecideButton_Return();
			return true;
		}
		return false;
	}

	private bool WaitSendMailFailed () {
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK) {
			//この時点で新規作成から一覧画面に切り替わっているので遷移しない
			return true;
		}
		return false;
	}

	/// <summary>
	/// Deletes the mail being read in a single request, leaves the article view, then reloads the
	/// list of the tab it came from: SEND, tab 0 (reports), or otherwise received mail.
	/// </summary>
	private bool WaitDeleteMail () {
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
			this.refMenuNetMain.SendReq_SetMailState(this.mailArticle.mailInfo.mailType, this.mailArticle.mailInfo.mailId, 1, 1, this.mailArticle.mailInfo.protectFlg);
			this.mail.scrollGUI.Reset();
			this.DecideButton_Return();
			//リスト取りなおす
			if (this.mail.nowWindow == MenuWindow_Mail.eTabType.SEND) {
				//送信メール
				this.RequestSendMail();
			} else if ((int)this.mail.nowWindow == 0) {
				//お知らせ
				this.RequestReport();
			} else {
				//受信メール
				this.RequestRecvMail();
			}
			return true;
		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Deletes a report whose reward is unclaimed. Its list entry is marked received (receivedFlag
	/// 1) at GetMailIndexNo, then the reports are reloaded.
	/// </summary>
	private bool WaitDeleteMail_NotReceivedReward () {
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
			//削除は送信する
			this.refMenuNetMain.SendReq_SetMailState(this.mailArticle.mailInfo.mailType, this.mailArticle.mailInfo.mailId, 1, 1, this.mailArticle.mailInfo.protectFlg);
			this.mail.scrollGUI.Reset();

			//リストの方の受取状態を変更
			int tempIndex = GetMailIndexNo();
			nsMenu.MenuNetMailRecvListData data = refMenuMain.MailRecvList[tempIndex];
			data.receivedFlag = 1;		//受取済みとする
			refMenuMain.MailRecvList[tempIndex] = data;

			this.DecideButton_Return();

			this.RequestReport();
			return true;
		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
			return true;
		}
		return false;
	}


	/// <summary>
	/// Blocks the sender: sends the add request and then asks for the blacklist again. It switches
	/// the button to its blocked state and disables the button at ResourceListMessageMail[9].
	/// </summary>
	private bool WaitRegistBlacklist () {
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
			this.refMenuNetMain.SendReq_SetBlacklist(this.mailArticle.mailInfo.sendUserId);
			this.refMenuNetMain.SendReq_GetBlackList();

			//ブロック状態に移行
			SetButtonOff (MenuWindow_Mail.eButtonTypeReport.BLOCK_OFF, MenuData.eResourceMessageMail.BUTTON_2_R, sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, this.DecideButtonRecv_Blocked);
			//お気に入り操作不能にする
			int tempIndex = refDispMain.ResourceListMessageMail[9];
			mailArticle.buttonBottom.SetButtonEnable(tempIndex, buttonHitId, false);
			return true;
		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
			return true;
		}
		return false;
	}

	private bool WaitGetReward ()
	{
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK) {
			//何もないので元の状態に戻る
			return true;
		}
		return false;
	}

	/// <summary>
	/// YES keeps waiting. CLOSE sends the claim request that matches the report type and registers
	/// the callback for its reply. NO ends the dialog.
	/// </summary>
	private bool WaitGetRewardCaution ()
	{
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
			//OKボタンのところが処理されてるのでおわる
			return false;

		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE) {
			bool bHat;
			// bHat is true only when the report type's integer value is below -1, e.g. -2 gives
			// true and -1 gives false. It is passed to the area, season and capitulation requests.
			if((int)mailArticle.mailInfo.reportType < -1)
			{
				bHat = true;
			}
			else
			{
				bHat = false;
			}

			if(mailArticle.mailInfo.reportType == MenuData.eReportType.BATTLE_AREA_GET_REWARD)
			{
				//報酬獲得
				this.refMenuNetMain.SendReq_GetMailAreaReward(mailArticle.mailInfo.areaId, mailArticle.mailInfo.battleNumber, true, bHat);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.DIV_CHANGE_REWARD)
			{
				//難易度変更報酬を獲得
				this.refMenuNetMain.SendReq_GetMailAreaReward(mailArticle.mailInfo.areaId, mailArticle.mailInfo.battleNumber, true, bHat);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.HANDICAP_COUNTRY_BONUS)
			{
				//情報提供ハンデキャップ
				this.refMenuNetMain.SendReq_GetDisAdvanceReward();
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.LOGIN_BONUS)
			{
				//ログインボーナス
				this.refMenuNetMain.SendReq_GetLoginReward(this.mailArticle.mailInfo.battleId, true);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.EVENT_POINT || mailArticle.mailInfo.reportType == MenuData.eReportType.EVENT_RANKING_REWARD)
			{
				//イベント報酬
				this.refMenuNetMain.SendReq_GetBattleEventReward(mailArticle.mailInfo.battleId, true);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.SEASON_REPORT_REWARD || mailArticle.mailInfo.reportType == MenuData.eReportType.SEASON_REPORT_REWARD_HAT)
			{
				//リーグ報酬
				this.refMenuNetMain.SendReq_GetSeasonReward(bHat, true);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.BASE_CAPITULATION_BONUS || mailArticle.mailInfo.reportType == MenuData.eReportType.BASE_CAPITULATION_BONUS_HAT)
			{
				//陣地攻略ボーナス
				this.refMenuNetMain.SendReq_GetCapitulationReward(bHat, true);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_ENTRY)
			{
				//アリーナ参加報酬
				this.refMenuNetMain.SendReq_GetArenaReward(this.mailArticle.mailInfo.battleId, true);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_POINT)
			{
				//アリーナポイント報酬
				this.refMenuNetMain.SendReq_GetArenaReward(this.mailArticle.mailInfo.battleId, true);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_GET)
			{
				//アリーナロビー報酬
				this.refMenuNetMain.SendReq_GetArenaReward(this.mailArticle.mailInfo.battleId, true);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.HUGEBOSS_DEFEAT_REWARD)
			{
				//BOSSレイドバトル撃破報酬
				this.refMenuNetMain.SendReq_GetHugeBossDefeatReward(this.mailArticle.mailInfo.battleId, true);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			else if(mailArticle.mailInfo.reportType == MenuData.eReportType.BOX_GACHA_REWARD)
			{
				//BOXGACHA撃破報酬
				this.refMenuNetMain.SendReq_GetBoxGachaReward(this.mailArticle.mailInfo.battleId, true);
				refMenuMain.SetCbNetRecvEvent(this.CallBack_GetDisAdvanceReward);
			}
			// A report type that matches no branch sends nothing, but the dialog still ends.
			return true;

		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// YES reloads the current tab and resets the mail icons, putting the view back into the
	/// unreceived state.
	/// </summary>
	private bool WaitNotGetReward ()
	{
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
			//未受取りの元に戻す必要があるので、とりあえず元に戻す。
			DecideTabButton((int)this.mail.nowWindow, false);
			this.ResetMailIcon();
			return true;
		} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// A selected row (SelectItemNo 0 or more) followed by CLOSE opens that user's profile; with no
	/// selection, CLOSE only ends the dialog.
	/// </summary>
	private bool WaitUserList ()
	{
		//メッセージ閉じてなければボタンの所の処理がはいってる
		if(MenuDialogScrollButtonList.SelectItemNo >= 0)
		{
			if(MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
			{
				//プロフィールに行くことにした。
				GUIFader.StartFadeOut();
				MenuData.NextScene = MenuData.eScene.PROFILE;
				// The user id is taken from the received list when the previous scene was received
				// mail and from the sent list otherwise, indexed by selectMailIndex and the chosen
				// row.
				if(MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_RECV)
				{
					MenuData.lastProfileUserId = refMenuMain.MailRecvList[mail.selectMailIndex].receiveUserList[MenuDialogScrollButtonList.SelectItemNo].receiveUserId;
				}
				else
				{
					MenuData.lastProfileUserId = refMenuMain.MailSendList[mail.selectMailIndex].receiveUserList[MenuDialogScrollButtonList.SelectItemNo].receiveUserId;
				}
				return true;
			}
		}
		else if(MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Caution dialogs end on OK; any other result keeps waiting.
	/// </summary>
	private bool WaitCaution()
	{
		if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
		{
			return true;
		}
		return false;
	}
}
