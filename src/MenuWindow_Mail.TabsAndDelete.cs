/*
 * Draws the sent-mail list and the blacklist as scrolling IMGUI rows, switches between the five
 * mail tabs, and handles the Return, delete, clear and mark-all-read buttons. All of it works on
 * lists held by refMenuMain: MailSendList, MailRecvList, BlackList, MailCheckBoxList and the
 * protect lists. Rows are looked up in those lists by the same index. Network calls go through
 * refMenuNetMain, and their results come back through callbacks registered with SetCbNetRecvEvent.
 * The delete and clear buttons only open a yes/no dialog and set dialogState, so the code that
 * reads dialogState later acts on the user's answer.
 */
using nsStronghold;
using System;
using System.Collections.Generic;
using UnityEngine;
using nsCommon;
using nsMenu;
using nsMsgEnum;

public partial class MenuWindow_Mail : MenuWindow_Base
{
	/// <summary>
	/// Draws one frame of the sent-mail list. Only the rows near the scroll position are drawn, but
	/// each is placed at its full-list Y, so the scroll content still spans count * itemHeight.
	/// Each row has a protect toggle, a delete checkbox if the mail is unprotected, a subject
	/// button, the recipient and the send time.
	/// </summary>
	private void DrawGUISendMail()
	{
		// GUI.enabled is saved here and restored after scrollGUI.End, so this window's enable
		// state does not leak into later GUI calls.
		bool enabled = GUI.enabled;
		GUI.enabled = !Common.ChkGMenu();
		int count = this.refMenuMain.MailSendList.Count;
		bool isProtect = false;
		this.mail.scrollGUI.SetViewArea(this.mailListParam.scrViewULX, this.mailListParam.scrViewULY, this.mailListParam.scrViewWidth, this.mailListParam.scrViewHeight);
		this.mail.scrollGUI.SetContentArea(this.mailListParam.scrViewULX, this.mailListParam.scrViewULY, this.mailListParam.scrViewWidth, count * this.mailListParam.itemHeight);
		this.mail.scrollGUI.SetFakeVerticalScrollbar(this.mailListParam.フェイクバーX, this.mailListParam.フェイクバーY);
		this.mail.scrollGUI.Begin(GUI.enabled);
		float height = (float)(count * this.mailListParam.itemHeight);
		// height / count is just itemHeight, so this is the scroll offset divided by the row
		// height. For example, itemHeight 40 and ScrollPos.y 130 give itemStart 3.
		int itemStart = (int)(this.mail.scrollGUI.ScrollPos.y / (height / (float)count));
		// One extra row is drawn past MAIL_LIST_ITEM_NUM so a row that is partly scrolled into
		// view still appears.
		int itemEnd = itemStart + MenuWindow_Mail.MAIL_LIST_ITEM_NUM + 1;
		if (count < MenuWindow_Mail.MAIL_LIST_ITEM_NUM)
		{
			itemEnd = count;
		}
		else
		{
			// When scrolled to the bottom, itemStart is pulled back so the last MAIL_LIST_ITEM_NUM
			// + 1 rows are drawn. For example, with count 10 and MAIL_LIST_ITEM_NUM 6, the cap is
			// 3 and itemEnd becomes 10.
			if (itemStart > count - MenuWindow_Mail.MAIL_LIST_ITEM_NUM - 1)
			{
				itemStart = count - MenuWindow_Mail.MAIL_LIST_ITEM_NUM - 1;
			}
		}
		// Clamping at both ends keeps i inside the list, even when the list is shorter than the
		// window.
		if (itemStart < 0)
		{
			itemStart = 0;
		}
		if (itemEnd > count)
		{
			itemEnd = count;
		}
		for (int i = itemStart; i < itemEnd; i++)
		{
			MenuNetMailSendListData menuNetMailSendListData = this.refMenuMain.MailSendList[i];
			// The protect state is read from SendMailProtectList only when it has one entry per
			// mail. Otherwise isProtect keeps the value it had before.
			if (this.refMenuMain.SendMailProtectList.Count == count)
			{
				isProtect = (this.refMenuMain.SendMailProtectList[i] == 1);
			}
			bool toggleProtect = GUI.Toggle(new Rect((float)this.mailListParam.保護チェック_X, (float)((int)((float)this.mailListParam.保護チェック_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.保護チェック_幅, (float)this.mailListParam.保護チェック_高さ), isProtect, string.Empty, GUI.skin.customStyles[4]);
			// GUI.changed alone can be set by any earlier control in the frame, so the toggle
			// result is also compared with the stored state. That way only a real flip of this row
			// is acted on.
			if (GUI.changed && isProtect != toggleProtect)
			{
				ComStronghold.Sound.PlaySeCheckBox();
				// A mail whose protection changes has its delete checkbox cleared. If no row is
				// left checked, the delete button's image is swapped and the button is disabled.
				this.refMenuMain.MailCheckBoxList[i] = false;
				if (!this.refMenuMain.IsMailListChecking())
				{
					int resourceMain = this.refDispMain.ResourceListMessage[0];
					this.refFlashUI.ReplaceImageTex(resourceMain, 2482, 2513);
					this.mail.button.SetButtonEnable(resourceMain, this.buttonHitList[2], false);
				}
				// The new flag is stored before the limit check, so IsOverMailProtect sees the
				// raised ProtectMailNum.
				this.refMenuMain.SendMailProtectList[i] = (short)((!toggleProtect) ? 0 : 1);
				if (toggleProtect)
				{
					this.refMenuMain.ProtectMailNum++;
					// When the protect limit is exceeded, the row's flag is set back to 0 and a
					// caution dialog is shown. In that case no state request is sent to the
					// server.
					if (this.IsOverMailProtect())
					{
						this.refMenuMain.SendMailProtectList[i] = 0;
						this.dialogState = MenuWindow_Mail.eDialogState.CAUTION;
						this.refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_L, new MenuDialog_Base.eButtonType[]
						{
							MenuDialog_Base.eButtonType.OK
						});
						this.refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_PROTECT_OVER, new object[0]);
					}
					else
					{
						// The first argument, 3, is the same value CallBack_SendMailSelectSubject
						// stores as mailType for sent mail. The last argument is the new protect
						// flag, 0 or 1.
						this.refMenuNetMain.SendReq_SetMailState(3, (long)menuNetMailSendListData.mailId, 0, 0, this.refMenuMain.SendMailProtectList[i]);
					}
				}
				else
				{
					this.refMenuMain.ProtectMailNum--;
					this.refMenuNetMain.SendReq_SetMailState(3, (long)menuNetMailSendListData.mailId, 0, 0, this.refMenuMain.SendMailProtectList[i]);
				}
				// The protect count is requested again after every change, whether or not the
				// limit was hit.
				this.RequestSendMailProtectNum();
			}
			// Protected rows get no delete checkbox at all, so they cannot be chosen for deletion.
			if (!isProtect)
			{
				if (this.refMenuMain.MailCheckBoxList.Count == count)
				{
					bool oldCheck = this.refMenuMain.MailCheckBoxList[i];
					this.refMenuMain.MailCheckBoxList[i] = GUI.Toggle(new Rect((float)this.mailListParam.チェックBOX_X, (float)((int)((float)this.mailListParam.チェックBOX_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.チェックBOX_幅, (float)this.mailListParam.チェックBOX_高さ), this.refMenuMain.MailCheckBoxList[i], string.Empty);
					if (GUI.changed && oldCheck != this.refMenuMain.MailCheckBoxList[i])
					{
						ComStronghold.Sound.PlaySeCheckBox();
						this.UpdateSendMailList();
					}
				}
				else
				{
					// While MailCheckBoxList does not match the list length, an unchecked toggle
					// is drawn and its result is thrown away. The row keeps its layout, but
					// nothing can be selected.
					GUI.Toggle(new Rect((float)this.mailListParam.チェックBOX_X, (float)((int)((float)this.mailListParam.チェックBOX_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.チェックBOX_幅, (float)this.mailListParam.チェックBOX_高さ), false, string.Empty);
				}
			}
			string subject = MenuData.IsOverViewRect(menuNetMailSendListData.subject, new Rect((float)this.mailListParam.送信_件名_X, (float)((int)((float)this.mailListParam.送信_件名_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.送信_件名_W, this.mailListParam.itemHeight), this.guiSkin.GetStyle("Button"), false);
			// Clicking the subject does something only when no dialog is open and the network
			// queue is empty. This stops a second body request from being stacked on one that is
			// still pending.
			if (GUI.Button(new Rect((float)this.mailListParam.送信_件名_X, (float)((int)((float)this.mailListParam.送信_件名_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.送信_件名_W, this.mailListParam.itemHeight), subject) && this.dialogState == MenuWindow_Mail.eDialogState.NULL)
			{
				if (this.refMenuNetMain.GetQueCount() == 0)
				{
					ComStronghold.Sound.PlaySeMenuOn();
					this.refMenuNetMain.SendReq_GetMailBody((long)menuNetMailSendListData.mailId);
					// Only the mail id is stored, not the row index. The callback finds the row
					// again by this id.
					this.mailArticle.mailInfo.mailId = (long)menuNetMailSendListData.mailId;
					this.refMenuMain.SetCbNetRecvEvent(new MenuMain.MenuNetRecvCallBack(this.CallBack_SendMailSelectSubject));
				}
			}
			// A single recipient gets its own widget. Several recipients are shown as one
			// truncated button that opens a list of all names.
			if (menuNetMailSendListData.receiveUserList != null && menuNetMailSendListData.receiveUserList.Length == 1)
			{
				MenuNetMailUserData menuNetMailUserData = menuNetMailSendListData.receiveUserList[0];
				// The TO_DIVISION_ALL name is shown as a plain label, so it cannot be clicked
				// through to a profile.
				if (menuNetMailUserData.receiveUserName == MenuData.TO_DIVISION_ALL)
				{
					GUI.Label(new Rect((float)this.mailListParam.送信_送信先_X, (float)((int)((float)this.mailListParam.送信_送信先_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.送信_送信先_W, this.mailListParam.itemHeight), menuNetMailUserData.receiveUserName, this.guiSkin.customStyles[8]);
				}
				else
				{
					string userName = MenuData.IsOverViewRect(menuNetMailUserData.receiveUserName, new Rect((float)this.mailListParam.送信_送信先_X, (float)((int)((float)this.mailListParam.送信_送信先_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.送信_送信先_W, this.mailListParam.itemHeight), this.guiSkin.customStyles[8], false);
					if (GUI.Button(new Rect((float)this.mailListParam.送信_送信先_X, (float)((int)((float)this.mailListParam.送信_送信先_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.送信_送信先_W, this.mailListParam.itemHeight), userName))
					{
						ComStronghold.Sound.PlaySeMenuOn();
						// Going to a profile fades out and sets the scene pair and
						// lastProfileUserId. The scene switch itself is left to whatever reads
						// MenuData.
						GUIFader.StartFadeOut();
						MenuData.PrevScene = MenuData.eScene.MESSAGE;
						MenuData.NextScene = MenuData.eScene.PROFILE;
						MenuData.lastProfileUserId = menuNetMailUserData.receiveUserId;
					}
				}
			}
			else if (menuNetMailSendListData.receiveUserList != null)
			{
				MenuNetMailUserData menuNetMailUserData = menuNetMailSendListData.receiveUserList[0];
				// The final true passed to IsOverViewRect differs from the single-recipient call,
				// which passes false.
				string text = MenuData.IsOverViewRect(menuNetMailUserData.receiveUserName, new Rect((float)this.mailListParam.送信_送信先_X, (float)((int)((float)this.mailListParam.送信_送信先_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.送信_送信先_W, this.mailListParam.itemHeight), this.guiSkin.customStyles[8], true);
				if (GUI.Button(new Rect((float)this.mailListParam.送信_送信先_X, (float)((int)((float)this.mailListParam.送信_送信先_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.送信_送信先_W, this.mailListParam.itemHeight), text))
				{
					// The row index is kept in selectMailIndex, and dialogState is set to
					// USER_LIST, so the list dialog's result can be tied back to this mail.
					this.mail.selectMailIndex = i;
					string[] array = new string[menuNetMailSendListData.receiveUserList.Length];
					for (int j = 0; j < menuNetMailSendListData.receiveUserList.Length; j++)
					{
						array[j] = menuNetMailSendListData.receiveUserList[j].receiveUserName;
					}
					MenuData.PrevScene = MenuData.eScene.MESSAGE;
					this.refMenuMain.OpenScrollButtonListDialog(array);
					this.dialogState = MenuWindow_Mail.eDialogState.USER_LIST;
				}
			}
			DateTime dateTime = Common.FromUnixTime(menuNetMailSendListData.sendDate);
			string text2;
			// DateTime.Today is midnight at the start of the current day, so only mail sent later
			// today shows a time. A mail sent exactly at midnight, or on any earlier day, shows
			// month and day instead.
			if (DateTime.Today < dateTime)
			{
				text2 = dateTime.ToString("HH:mm");
			}
			else
			{
				text2 = dateTime.ToString("MM/dd");
			}
			GUI.Label(new Rect((float)this.mailListParam.送信_時間_X, (float)((int)((float)this.mailListParam.送信_時間_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.送信_時間_W, this.mailListParam.itemHeight), text2, this.guiSkin.customStyles[9]);
		}
		this.mail.scrollGUI.End();
		GUI.enabled = enabled;
	}

	/// <summary>
	/// Runs when the body request sent from a subject click completes. On result 0 it builds
	/// MenuData.LastMailInfo from the sent-list row and opens the sent-article window. On result
	/// 125 it shows a warning dialog and requests the sent list again. Any other result does
	/// nothing here.
	/// </summary>
	private void CallBack_SendMailSelectSubject(int result)
	{
		if (result == 0)
		{
			// The row is found again by the stored mail id, because the list may have been redrawn
			// or reordered since the click.
			int mailIndexNo = this.GetMailIndexNo(this.mailArticle.mailInfo.mailId);
			MenuNetMailSendListData menuNetMailSendListData = this.refMenuMain.MailSendList[mailIndexNo];
			MenuData.MailInfo lastMailInfo = default(MenuData.MailInfo);
			lastMailInfo.listReceiveUserData = new List<MenuNetMailUserData>();
			// A null receiveUserList leaves listReceiveUserData as an empty list rather than null.
			for (int i = 0; menuNetMailSendListData.receiveUserList != null && i < menuNetMailSendListData.receiveUserList.Length; i++)
			{
				lastMailInfo.listReceiveUserData.Add(menuNetMailSendListData.receiveUserList[i]);
			}
			lastMailInfo.date = menuNetMailSendListData.sendDate;
			lastMailInfo.mailId = (long)menuNetMailSendListData.mailId;
			lastMailInfo.divisionApplyType = menuNetMailSendListData.divisionApplyType;
			lastMailInfo.divisionId = menuNetMailSendListData.divisionId;
			lastMailInfo.divisionApplyJoinId = menuNetMailSendListData.divisionApplyJoinId;
			lastMailInfo.approvalStatus = menuNetMailSendListData.approvalStatus;
			lastMailInfo.mailType = 3;
			lastMailInfo.reportType = MenuData.eReportType.DAMMY;
			lastMailInfo.protectFlg = this.refMenuMain.SendMailProtectList[mailIndexNo];
			// Fields that a sent mail does not carry are filled with -1, an empty string, 0 or
			// false, so no stale values from a previous LastMailInfo remain.
			lastMailInfo.reportFlg = 0;
			lastMailInfo.sendUserId = -1;
			lastMailInfo.sendUserName = string.Empty;
			lastMailInfo.subject = menuNetMailSendListData.subject;
			lastMailInfo.battleId = -1L;
			lastMailInfo.areaId = -1L;
			lastMailInfo.battleNumber = -1L;
			lastMailInfo.receivedFlag = -1;
			lastMailInfo.surveyId = -1;
			lastMailInfo.surveyActiveFlg = -1;
			lastMailInfo.surveyAnsweredFlg = -1;
			lastMailInfo.bRejectUser = false;
			lastMailInfo.allSendFlg = menuNetMailSendListData.allSendFlg;
			// LastMailInfo must be set before the window changes, because ChangeWindow_NewMail
			// later reads it back through SetMailInfo.
			MenuData.LastMailInfo = lastMailInfo;
			this.mail.selectMailIndex = mailIndexNo;
			this.refDispMain.ChangeMailSendWindow();
			this.InitMailArticle();
		}
		else if (result == 125)
		{
			ComStronghold.Sound.PlaySeWarning();
			this.dialogState = MenuWindow_Mail.eDialogState.CAUTION;
			// The muted dialog variant is used because the warning sound has just been played on
			// the line above.
			this.refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[]
			{
				MenuDialog_Base.eButtonType.OK
			});
			this.refMenuMain.SetCommonDialogMsg(this.GetErrorMsg(result), new object[0]);
			this.RequestSendMail();
		}
	}

	/// <summary>
	/// Draws the blacklist rows using the same visible-range logic as DrawGUISendMail. Every row
	/// has a delete checkbox, because there is no protect state here. Each row also shows the user
	/// name and division name, both truncated to fit.
	/// </summary>
	private void DrawGUIBlacklist()
	{
		bool enabled = GUI.enabled;
		GUI.enabled = !Common.ChkGMenu();
		int count = this.refMenuMain.BlackList.Count;
		this.mail.scrollGUI.SetViewArea(this.mailListParam.scrViewULX, this.mailListParam.scrViewULY, this.mailListParam.scrViewWidth, this.mailListParam.scrViewHeight);
		this.mail.scrollGUI.SetContentArea(this.mailListParam.scrViewULX, this.mailListParam.scrViewULY, this.mailListParam.scrViewWidth, count * this.mailListParam.itemHeight);
		this.mail.scrollGUI.SetFakeVerticalScrollbar(this.mailListParam.フェイクバーX, this.mailListParam.フェイクバーY);
		this.mail.scrollGUI.Begin(GUI.enabled);
		float height = (float)(count * this.mailListParam.itemHeight);
		// As in the sent list, this works out to ScrollPos.y divided by itemHeight.
		int itemStart = (int)(this.mail.scrollGUI.ScrollPos.y / (height / (float)count));
		int itemEnd = itemStart + MenuWindow_Mail.MAIL_LIST_ITEM_NUM + 1;
		if (count < MenuWindow_Mail.MAIL_LIST_ITEM_NUM)
		{
			itemEnd = count;
		}
		else
		{
			if (itemStart > count - MenuWindow_Mail.MAIL_LIST_ITEM_NUM - 1)
			{
				itemStart = count - MenuWindow_Mail.MAIL_LIST_ITEM_NUM - 1;
			}
		}
		if (itemStart < 0)
		{
			itemStart = 0;
		}
		if (itemEnd > count)
		{
			itemEnd = count;
		}
		for (int i = itemStart; i < itemEnd; i++)
		{
			MenuNetMailBlacklistData menuNetMailBlacklistData = this.refMenuMain.BlackList[i];
			// The checkbox state is kept in the shared MailCheckBoxList, so it counts only when
			// that list matches the blacklist's length.
			if (this.refMenuMain.MailCheckBoxList.Count == count)
			{
				bool oldCheck = this.refMenuMain.MailCheckBoxList[i];
				this.refMenuMain.MailCheckBoxList[i] = GUI.Toggle(new Rect((float)this.mailListParam.チェックBOX_X, (float)((int)((float)this.mailListParam.チェックBOX_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.チェックBOX_幅, (float)this.mailListParam.チェックBOX_高さ), this.refMenuMain.MailCheckBoxList[i], string.Empty);
				if (GUI.changed && oldCheck != this.refMenuMain.MailCheckBoxList[i])
				{
					ComStronghold.Sound.PlaySeCheckBox();
					// UpdateBlacklist runs on each real checkbox flip, not on every frame.
					this.UpdateBlacklist();
				}
			}
			else
			{
				GUI.Toggle(new Rect((float)this.mailListParam.チェックBOX_X, (float)((int)((float)this.mailListParam.チェックBOX_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.チェックBOX_幅, (float)this.mailListParam.チェックBOX_高さ), false, string.Empty);
			}
			string text = MenuData.IsOverViewRect(menuNetMailBlacklistData.rejectUserName, new Rect((float)this.mailListParam.BL_名前_X, (float)((int)((float)this.mailListParam.BL_名前_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.BL_名前_W, this.mailListParam.itemHeight), this.guiSkin.customStyles[8], false);
			GUI.Label(new Rect((float)this.mailListParam.BL_名前_X, (float)((int)((float)this.mailListParam.BL_名前_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.BL_名前_W, this.mailListParam.itemHeight), text, this.guiSkin.customStyles[8]);
			string text2 = MenuData.IsOverViewRect(menuNetMailBlacklistData.divisionName, new Rect((float)this.mailListParam.BL_師団名_X, (float)((int)((float)this.mailListParam.BL_師団名_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.BL_師団名_W, this.mailListParam.itemHeight), this.guiSkin.customStyles[8], false);
			GUI.Label(new Rect((float)this.mailListParam.BL_師団名_X, (float)((int)((float)this.mailListParam.BL_師団名_Y + (float)i * this.mailListParam.itemHeight)), (float)this.mailListParam.BL_師団名_W, this.mailListParam.itemHeight), text2, this.guiSkin.customStyles[8]);
		}
		this.mail.scrollGUI.End();
		GUI.enabled = enabled;
	}

	/// <summary>
	/// Polls the five tab buttons, whose resources are ResourceListMessage[1] through [5]. It acts
	/// on the first one that reports a touch.
	/// </summary>
	private void UpdateTab()
	{
		int num = -1;
		bool flag = false;
		for (int i = 0; i < 5; i++)
		{
			num = this.refDispMain.ResourceListMessage[1 + i];
			enHitState enHitState = this.refFlashUI.CheckClickHitPos(num, 2503);
			if (enHitState == enHitState.eHIT_TOUCH)
			{
				ComStronghold.Sound.PlaySeButton();
				// Tabs are refetched when picked directly (bUpdate is true). Scrolling is reset
				// for every tab except index 3, which DecideTabButton maps to the new-mail window.
				this.DecideTabButton(i, true);
				if (i != 3)
				{
					this.mail.scrollGUI.Reset();
				}
				flag = true;
			}
			// The hit state is recorded before the break, so the touched tab is stored. Tabs after
			// it keep last frame's value.
			this.hitStateLastTab[i] = enHitState;
			if (flag)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Switches to tab index 0 to 4 (report, received, sent, new, blacklist). If the current window
	/// is an article or new-mail view, it is hidden first. Then the list window is shown, the tab's
	/// setup runs, and the buttons, caption and scroll motion are refreshed. Any other index only
	/// does the refresh.
	/// </summary>
	private void DecideTabButton(int index, bool bUpdate)
	{
		// Only non-list windows have an overlay to close, and which one is closed depends on the
		// tab that was open before.
		if (this.windowType != MenuWindow_Mail.eWindowType.LIST)
		{
			if (this.mail.nowWindow == MenuWindow_Mail.eTabType.NEW)
			{
				this.refDispMain.SetDrawMessageMailWindow(false);
			}
			if (this.mail.nowWindow == MenuWindow_Mail.eTabType.REPORT)
			{
				this.refDispMain.SetDrawMessageMailReportArticleWindow(false);
			}
			if (this.mail.nowWindow == MenuWindow_Mail.eTabType.RECV)
			{
				this.refDispMain.SetDrawMessageMailRecvArticleWindow(false);
			}
			if (this.mail.nowWindow == MenuWindow_Mail.eTabType.SEND)
			{
				this.refDispMain.SetDrawMessageMailSendArticleWindow(false);
			}
		}
		this.refDispMain.SetDrawMailWindow(true);
		if (index == 0)
		{
			this.ChangeWindow_Report(bUpdate);
		}
		else if (index == 1)
		{
			this.ChangeWindow_Recv(bUpdate);
		}
		else if (index == 2)
		{
			this.ChangeWindow_Send(bUpdate);
		}
		else if (index == 3)
		{
			this.ChangeWindow_NewMail();
		}
		else if (index == 4)
		{
			this.ChangeWindow_Blacklist(bUpdate);
		}
		this.ChangeButton();
		this.ChangeCaption();
		this.mail.scrollGUI.ResetMove();
	}

	/// <summary>
	/// Makes the report tab current. With bUpdate it requests the unread count and the reports, and
	/// empties MailRecvList. The reports and the received mail share that list, so the old contents
	/// must not be shown under the new tab.
	/// </summary>
	private void ChangeWindow_Report(bool bUpdate)
	{
		this.mail.nowWindow = MenuWindow_Mail.eTabType.REPORT;
		this.windowType = MenuWindow_Mail.eWindowType.LIST;
		if (bUpdate)
		{
			this.RequestUnreadMailNum();
			this.RequestReport();
			this.refMenuMain.MailRecvList.Clear();
			// Setting Capacity to 0 after Clear also drops the list's backing storage.
			this.refMenuMain.MailRecvList.Capacity = 0;
		}
		// Exactly one tab plays its decide animation and the other four play wait, so the tab
		// highlight always follows nowWindow.
		this.PlayAnimeReportButtonDecide();
		this.PlayAnimeRecvButtonWait();
		this.PlayAnimeSendButtonWait();
		this.PlayAnimeNewButtonWait();
		this.PlayAnimeBlacklistButtonWait();
		this.UpdateReportList();
	}

	/// <summary>
	/// Same pattern as the report tab, but it also requests the received-mail protect count,
	/// because the received list has protect flags.
	/// </summary>
	private void ChangeWindow_Recv(bool bUpdate)
	{
		this.mail.nowWindow = MenuWindow_Mail.eTabType.RECV;
		this.windowType = MenuWindow_Mail.eWindowType.LIST;
		if (bUpdate)
		{
			this.RequestUnreadMailNum();
			this.RequestRecvMail();
			this.RequestRecvMailProtectNum();
			this.refMenuMain.MailRecvList.Clear();
			this.refMenuMain.MailRecvList.Capacity = 0;
		}
		this.PlayAnimeRecvButtonDecide();
		this.PlayAnimeReportButtonWait();
		this.PlayAnimeSendButtonWait();
		this.PlayAnimeNewButtonWait();
		this.PlayAnimeBlacklistButtonWait();
		this.UpdateRecvMailList();
	}

	/// <summary>
	/// The sent tab does not request the unread count. It refreshes the sent list and its protect
	/// count, and empties MailSendList.
	/// </summary>
	private void ChangeWindow_Send(bool bUpdate)
	{
		this.mail.nowWindow = MenuWindow_Mail.eTabType.SEND;
		this.windowType = MenuWindow_Mail.eWindowType.LIST;
		if (bUpdate)
		{
			this.RequestSendMail();
			this.RequestSendMailProtectNum();
			this.refMenuMain.MailSendList.Clear();
			this.refMenuMain.MailSendList.Capacity = 0;
		}
		this.PlayAnimeSendButtonDecide();
		this.PlayAnimeReportButtonWait();
		this.PlayAnimeRecvButtonWait();
		this.PlayAnimeNewButtonWait();
		this.PlayAnimeBlacklistButtonWait();
		this.UpdateSendMailList();
	}

	/// <summary>
	/// The new-mail tab never refetches. It resets the compose view and then fills it from
	/// MenuData.LastMailInfo, which still holds the last mail opened.
	/// </summary>
	private void ChangeWindow_NewMail()
	{
		this.mail.nowWindow = MenuWindow_Mail.eTabType.NEW;
		this.windowType = MenuWindow_Mail.eWindowType.NEW;
		this.PlayAnimeNewButtonDecide();
		this.PlayAnimeReportButtonWait();
		this.PlayAnimeRecvButtonWait();
		this.PlayAnimeSendButtonWait();
		this.PlayAnimeBlacklistButtonWait();
		this.refDispMain.ChangeMailNewWindow();
		this.InitMailNew();
		this.SetNewMailInfo();
		this.SetMailInfo(MenuData.LastMailInfo);
	}

	/// <summary>
	/// The blacklist tab empties BlackList on refresh and calls no list-update method here.
	/// </summary>
	private void ChangeWindow_Blacklist(bool bUpdate)
	{
		this.mail.nowWindow = MenuWindow_Mail.eTabType.BLACK_LIST;
		this.windowType = MenuWindow_Mail.eWindowType.LIST;
		if (bUpdate)
		{
			this.RequestBlacklist();
			this.refMenuMain.BlackList.Clear();
			this.refMenuMain.BlackList.Capacity = 0;
		}
		this.PlayAnimeBlacklistButtonDecide();
		this.PlayAnimeReportButtonWait();
		this.PlayAnimeRecvButtonWait();
		this.PlayAnimeSendButtonWait();
		this.PlayAnimeNewButtonWait();
	}

	/// <summary>
	/// Handles Return. From a list it fades back to the stronghold scene and sets bDestroy. From an
	/// article it goes back to the same tab's list without refetching. From new mail it goes to the
	/// received tab and refetches.
	/// </summary>
	private void DecideButton_Return()
	{
		if (this.windowType == MenuWindow_Mail.eWindowType.LIST)
		{
			GUIFader.StartFadeOut();
			MenuData.PrevScene = MenuData.eScene.MESSAGE;
			MenuData.NextScene = MenuData.eScene.STRONGHOLD;
			this.bDestroy = true;
		}
		else if (this.windowType == MenuWindow_Mail.eWindowType.ARTICLE)
		{
			if (this.mail.nowWindow == MenuWindow_Mail.eTabType.REPORT)
			{
				// Leaving a report whose reward is still unclaimed (receivedFlag 0) opens a yes/no
				// dialog instead. The early return skips the sound and the tab change, so the
				// answer decides what happens.
				if (this.refMenuMain.MailRecvList[this.GetMailIndexNo()].receivedFlag == 0)
				{
					this.dialogState = MenuWindow_Mail.eDialogState.ARTICLE_NOT_GET_REWARD;
					this.refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[]
					{
						MenuDialog_Base.eButtonType.YES,
						MenuDialog_Base.eButtonType.NO
					});
					this.refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_MESSAGE_LEAVE_WITH_PAY_NOT_ACQUIRED, new object[0]);
					return;
				}
				this.UpdateReportList();
			}
			// The eTabType value is passed as the tab index, so the enum's integer values must
			// stay in the same 0 to 4 order that DecideTabButton uses.
			this.DecideTabButton((int)this.mail.nowWindow, false);
			this.ResetMailIcon();
		}
		else if (this.windowType == MenuWindow_Mail.eWindowType.NEW)
		{
			this.mail.scrollGUI.Reset();
			this.DecideTabButton(1, true);
		}
		ComStronghold.Sound.PlaySeMenuOn();
	}

	/// <summary>
	/// Asks for confirmation before deleting the checked reports. If any checked report still has
	/// an unclaimed reward, the message used warns about attachments being deleted.
	/// MailCheckBoxList is indexed by MailRecvList position, so it must be at least as long.
	/// </summary>
	private void DecideButton_ReportDelete()
	{
		bool flag = false;
		for (int i = 0; i < this.refMenuMain.MailRecvList.Count; i++)
		{
			if (this.refMenuMain.MailCheckBoxList[i] && this.refMenuMain.MailRecvList[i].receivedFlag == 0)
			{
				flag = true;
				break;
			}
		}
		this.dialogState = MenuWindow_Mail.eDialogState.DELETE_CHECK_LIST_REPORT;
		this.refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[]
		{
			MenuDialog_Base.eButtonType.YES,
			MenuDialog_Base.eButtonType.NO
		});
		MsgEnumData.eMsgNum msgParam = (!flag) ? MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_DELETE_REPORT_CHECKED : MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_DELETE_CHECKED_DELETE_ATTACH;
		this.refMenuMain.SetCommonDialogMsg(msgParam, new object[0]);
	}

	/// <summary>
	/// With no unclaimed reward, all reports are only marked read on the spot. Otherwise a
	/// claim-all request is sent if any report has receivedFlag 0. The callback is registered in
	/// that branch even when no request was sent.
	/// </summary>
	private void DecideButton_ReportAllReaded()
	{
		if (!this.refMenuMain.NotReceivedRewardFlag)
		{
			ComStronghold.Sound.PlaySeButton();
			this.SetReportAllRead();
		}
		else if (this.refMenuMain.NotReceivedRewardFlag || this.refMenuMain.UnreadReportNum > 0)
		{
			bool flag = false;
			for (int i = 0; i < this.refMenuMain.MailRecvList.Count; i++)
			{
				if (this.refMenuMain.MailRecvList[i].receivedFlag == 0)
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				this.refMenuNetMain.SendReq_GetMailAllReward(false);
			}
			this.refMenuMain.SetCbNetRecvEvent(new MenuMain.MenuNetRecvCallBack(this.CallBack_ReportAllReaded));
		}
	}

	private void CallBack_ReportAllReaded(int result)
	{
		// Result 238 is handled as a success too. It only picks a different message than result 0.
		if (result == 0 || result == 238)
		{
			// On success every row's receivedFlag is set to 1 locally. Each element is read,
			// edited and stored back into the list, so the change is kept on MailRecvList itself
			// rather than on a copy.
			ComStronghold.InitItemData = false;
			this.refMenuMain.NotReceivedRewardFlag = false;
			int count = this.refMenuMain.MailRecvList.Count;
			for (int i = 0; i < count; i++)
			{
				MenuNetMailRecvListData value = this.refMenuMain.MailRecvList[i];
				value.receivedFlag = 1;
				this.refMenuMain.MailRecvList[i] = value;
			}
			this.dialogState = MenuWindow_Mail.eDialogState.GET_REWARD_ALL;
			this.refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[]
			{
				MenuDialog_Base.eButtonType.OK
			});
			if (result == 0)
			{
				this.refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_ALL, new object[0]);
			}
			else
			{
				this.refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_OVER_CARD_3, new object[0]);
			}
		}
		else
		{
			// OpenDialogRewardError returns whether it showed a dialog for this result.
			// REWARD_ALL_ERROR is set only in that case, and otherwise only an error is logged.
			bool flag = ComStronghold.ItemDialog.OpenDialogRewardError(result);
			if (flag)
			{
				this.dialogState = MenuWindow_Mail.eDialogState.REWARD_ALL_ERROR;
			}
			else
			{
				Common.DebugLogError("全ての報酬受け取り時に致命的なエラーが発生.");
			}
		}
	}

	/// <summary>
	/// Marks every unread report as read and as received. Their ids go into one batched request
	/// with four parallel arrays, one entry per unread mail, all in the same order.
	/// </summary>
	private void SetReportAllRead()
	{
		bool flag = false;
		List<long> list = new List<long>();
		List<short> list2 = new List<short>();
		List<short> list3 = new List<short>();
		List<short> list4 = new List<short>();
		int count = this.refMenuMain.MailRecvList.Count;
		for (int i = 0; i < count; i++)
		{
			MenuNetMailRecvListData value = this.refMenuMain.MailRecvList[i];
			if (value.readFlg == 0)
			{
				list.Add((long)value.mailId);
				// For each mail, the three values added here are 0, 1 and 0. Entry k of every
				// array belongs to list[k].
				list2.Add(0);
				list3.Add(1);
				list4.Add(0);
				value.readFlg = 1;
				value.receivedFlag = 1;
				this.refMenuMain.MailRecvList[i] = value;
				flag = true;
			}
		}
		this.ResetMailIcon();
		// The request and the unread-count refresh are sent only if at least one mail changed. An
		// empty batch is never sent.
		if (flag)
		{
			this.refMenuNetMain.SendReq_SetMailStateList(1, list.ToArray(), list2.ToArray(), list3.ToArray(), list4.ToArray());
			this.RequestUnreadMailNum();
		}
		// The all-read button's image is swapped and the button is disabled even when nothing was
		// unread.
		int num = this.refDispMain.ResourceListMessage[0];
		this.refFlashUI.ReplaceImageTex(num, 2465, 2464);
		this.mail.button.SetButtonEnable(num, this.buttonHitList[4], false);
	}

	private void DecideButton_RecvDelete()
	{
		this.dialogState = MenuWindow_Mail.eDialogState.DELETE_CHECK_LIST_RECV;
		this.refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[]
		{
			MenuDialog_Base.eButtonType.YES,
			MenuDialog_Base.eButtonType.NO
		});
		this.refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_DELETE_CHECKED, new object[0]);
	}

	/// <summary>
	/// Marks every unread received mail as read in one batched request. Unlike SetReportAllRead,
	/// the fourth array carries each mail's current protect flag, and receivedFlag is left
	/// unchanged. RecvMailProtectList is indexed by MailRecvList position.
	/// </summary>
	private void DecideButton_RecvAllReaded()
	{
		ComStronghold.Sound.PlaySeButton();
		bool flag = false;
		List<long> list = new List<long>();
		List<short> list2 = new List<short>();
		List<short> list3 = new List<short>();
		List<short> list4 = new List<short>();
		int count = this.refMenuMain.MailRecvList.Count;
		for (int i = 0; i < count; i++)
		{
			MenuNetMailRecvListData value = this.refMenuMain.MailRecvList[i];
			if (value.readFlg == 0)
			{
				list.Add((long)value.mailId);
				list2.Add(0);
				list3.Add(1);
				list4.Add(this.refMenuMain.RecvMailProtectList[i]);
				value.readFlg = 1;
				this.refMenuMain.MailRecvList[i] = value;
				flag = true;
			}
		}
		// The list, unread count, icon and button are updated only if something was marked.
		// Otherwise only the button sound plays.
		if (flag)
		{
			this.refMenuNetMain.SendReq_SetMailStateList(1, list.ToArray(), list2.ToArray(), list3.ToArray(), list4.ToArray());
			this.UpdateRecvMailList();
			this.RequestUnreadMailNum();
			this.ResetMailIcon();
			int num = this.refDispMain.ResourceListMessage[0];
			this.refFlashUI.ReplaceImageTex(num, 2466, 2514);
			this.mail.button.SetButtonEnable(num, this.buttonHitList[1], false);
		}
	}

	/// <summary>
	/// Like the received-mail delete, this only sets dialogState and shows the confirmation. The
	/// deletion runs when the dialog's answer is processed.
	/// </summary>
	private void DecideButton_SendDelete()
	{
		this.dialogState = MenuWindow_Mail.eDialogState.DELETE_CHECK_LIST_SEND;
		this.refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[]
		{
			MenuDialog_Base.eButtonType.YES,
			MenuDialog_Base.eButtonType.NO
		});
		this.refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_DELETE_CHECKED, new object[0]);
	}

	/// <summary>
	/// Clearing the blacklist follows the same pattern. CLEAR_CHECK_BLACKLIST marks which question
	/// the yes/no answer belongs to.
	/// </summary>
	private void DecideButton_BlacklistClear()
	{
		this.dialogState = MenuWindow_Mail.eDialogState.CLEAR_CHECK_BLACKLIST;
		this.refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[]
		{
			MenuDialog_Base.eButtonType.YES,
			MenuDialog_Base.eButtonType.NO
		});
		this.refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_MESSAGE_CLEAR_BLACKLIST, new object[0]);
	}
}
