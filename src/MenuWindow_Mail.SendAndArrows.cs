/*
 * Handles the mail window's send button and its article navigation arrows. The send path checks
 * the address, subject and body for NG words, then uses the result of ShapingAddress to open
 * either a YES/NO confirmation or a failure dialog. Navigation is split into two phases. A Decide
 * handler finds the displayed mail in MailSendList or MailRecvList by mailId, requests the
 * neighbouring mail's body and registers a callback. When the network reply arrives with result 0,
 * the callback calls a PageShift method that locates the current mail again, builds a fresh
 * MailInfo from the target entry, marks unread received mail as read and redraws the article
 * through SetDrawArticleWindow. Because mailArticle.mailInfo still holds the old mail until that
 * point, the index found in the callback is the pre-move index.
 */
using UnityEngine;
using System.Collections.Generic;
using nsMenu;

public partial class MenuWindow_Mail : MenuWindow_Base
{
	/// <summary>
	/// ボタン決定時の操作（新規作成）：送信確認
	/// </summary>
	void DecideButtonNew_Send()
	{
		// Once this draft has been sent successfully, the button does nothing, so a second press
		// cannot open the confirmation again.
		if(mailNew.bSendMailSuccess)
		{
			return;
		}

		//NGワードチェック
		if(ComNGWord.IsContainNGWord(ref mailNew.strAdress, ComNGWord.eSearchType.NORMAL))
		{
			// Address, subject and body are checked in that order. The first field with a hit
			// opens the NG-word dialog and sets CAUTION, and the later fields are not checked. The
			// fields are passed by ref, so the check is able to write back into them.
			nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
			dialogState = eDialogState.CAUTION;
			return;
		}
		else if(ComNGWord.IsContainNGWord(ref mailNew.strSubject, ComNGWord.eSearchType.NORMAL))
		{
			nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
			dialogState = eDialogState.CAUTION;
			return;
		}
		else if(ComNGWord.IsContainNGWord(ref mailNew.strContent, ComNGWord.eSearchType.NORMAL))
		{
			nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
			dialogState = eDialogState.CAUTION;
			return;
		}

		// ShapingAddress returns 0 on success. A result of -1 selects the no-address message, -2
		// selects the no-subject message, and any other nonzero value (for example -3) selects the
		// generic failure message below.
		int result = ShapingAddress();
		if(result == 0)
		{
			// dialogState records that the open dialog is the send confirmation. It is set just
			// before the YES/NO dialog opens so the answer can be told apart from other dialogs
			// this window opens.
			dialogState = eDialogState.NEW_SEND_CONFIRM;
			refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[] { MenuDialog_Base.eButtonType.YES, MenuDialog_Base.eButtonType.NO });
			refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_CONFIRM);
		}
		else
		{
			// The warning sound is played here, and the dialog is then opened through the MuteSE
			// variant. Only the failure branch plays this warning.
			nsStronghold.ComStronghold.Sound.PlaySeWarning();
			dialogState = eDialogState.NEW_SEND_FAILED;
			refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[] { MenuDialog_Base.eButtonType.OK });
			if(result == -1)
			{
				refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE_NO_ADDRESS);
			}
			else if(result == -2)
			{
				refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE_NO_SUBJECT);
			}
			else
			{
				refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE);
			}
		}
	}


	/// <summary>
	/// ボタン決定時の操作（新規作成）：同盟全員に送信
	/// </summary>
	void DecideButtonNew_SendAll()
	{
		// The address is only filled in with the whole-division value; nothing is sent. A later
		// press of send still runs the NG-word and ShapingAddress checks on this value.
		nsStronghold.ComStronghold.Sound.PlaySeButton();

		mailNew.strAdress = nsMenu.MenuData.TO_DIVISION_ALL;
		return;
	}


	/// <summary>
	/// 記事ウィンドウのデシジョン▲
	/// </summary>
	void DecideButton_ArrowUp()
	{
		// Moves to the mail one row above the displayed one (index i - 1) in the list for the
		// current tab. If the displayed mail is first in the list or is not found, nothing is
		// requested.
		nsStronghold.ComStronghold.Sound.PlaySeButton();

		int i = 0;
		// Only the SEND tab uses MailSendList. Every other tab, received and report alike, shares
		// MailRecvList.
		bool tabFlg = (mail.nowWindow == eTabType.SEND);
		if(tabFlg)
		{
			int max = refMenuMain.MailSendList.Count;
			for(i = 0; i < max; i++)
			{
				nsMenu.MenuNetMailSendListData wkData = refMenuMain.MailSendList[i];
				if(mailArticle.mailInfo.mailId == wkData.mailId)
				{
					// Example: if the displayed mail is at index 0, nextNo is -1 and the method
					// returns without a request, leaving the article unchanged.
					int nextNo = i - 1;
					if(nextNo < 0)
					{
						return;
					}
                    // 次のメールを取得する
					nsMenu.MenuNetMailSendListData nextData = refMenuMain.MailSendList[nextNo];
					// Only the body request and the callback registration happen here. The article
					// itself switches later, in CallBack_ArrowUpSendMail, when the reply arrives.
					refMenuNetMain.SendReq_GetMailBody(nextData.mailId);
					refMenuMain.SetCbNetRecvEvent(CallBack_ArrowUpSendMail);

					break;
				}
			}
		}
		else
		{
			int max = refMenuMain.MailRecvList.Count;
			for(i = 0; i < max; i++)
			{
				nsMenu.MenuNetMailRecvListData wkData = refMenuMain.MailRecvList[i];
				if(mailArticle.mailInfo.mailId == wkData.mailId)
				{
					int nextNo = i - 1;
					if (nextNo < 0)
					{
						return;
					}
					nsMenu.MenuNetMailRecvListData nextData = refMenuMain.MailRecvList[nextNo];
					refMenuNetMain.SendReq_GetMailBody(nextData.mailId);
					refMenuMain.SetCbNetRecvEvent(CallBack_ArrowUpRecvReportMail);

					break;
				}
			}
		}
	}

	/// <summary>
	/// 受信メール/報告書メールを要求した後にくるイベント
	/// </summary>
	void CallBack_ArrowUpRecvReportMail(int result)
	{
		// On success, the page shift returns the index of the mail that was displayed before the
		// move. An index of 1 or less means the new mail sits at index 0, so the up arrow is
		// hidden. Example: old index 1 gives new index 0, and UP is hidden. Old index 5 gives new
		// index 4, and LOW is shown because a mail now lies below.
		if (result == 0)
		{
			int no = PageShiftRecvReport_ArrowUp();
			if (no <= 1)
			{
				SetDrawButtonArrow(eButtonTypeArrow.UP, false);
			}
			else
			{
				SetDrawButtonArrow(eButtonTypeArrow.LOW, true);
			}
		}
		else if (result == 125)
		{
			nsStronghold.ComStronghold.Sound.PlaySeWarning();
			dialogState = eDialogState.CAUTION;
			refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[] { MenuDialog_Base.eButtonType.OK });
			refMenuMain.SetCommonDialogMsg(GetErrorMsg(result));
			DecideButton_Return();
            // リストの更新をする
			if (mail.nowWindow == eTabType.REPORT)
			{
				RequestReport();
			}
			else if (mail.nowWindow == eTabType.RECV)
			{
				RequestRecvMail();
			}
		}
		return;
	}


	/// <summary>
	/// 送信メールを要求した後にくるコールバック▲
	/// </summary>
	void CallBack_ArrowUpSendMail(int result)
	{
		if (result == 0)
		{
			// Works like the received-mail callback but uses the send list. An old index of 1 or
			// less means the new mail is first, so the up arrow is hidden.
			int no = PageShiftSend_ArrowUp();
			if (no <= 1)
			{
				SetDrawButtonArrow(eButtonTypeArrow.UP, false);
			}
			else
			{
				SetDrawButtonArrow(eButtonTypeArrow.LOW, true);
			}
		}
		else if (result == 125)
		{
			// On error 125 only the sent-mail list is requested again, because this callback is
			// registered only from the SEND tab.
			nsStronghold.ComStronghold.Sound.PlaySeWarning();
			dialogState = eDialogState.CAUTION;
			refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[] { MenuDialog_Base.eButtonType.OK });
			refMenuMain.SetCommonDialogMsg(GetErrorMsg(result));
			DecideButton_Return();
			RequestSendMail();
		}
		return;
	}


	/// <summary>
	/// 受信メール/報告メールのページ移動処理＆更新処理＆記事ウィンドウの作成
	/// </summary>
	int PageShiftRecvReport_ArrowUp()
	{
		// Searches the list for the mail still held in mailArticle.mailInfo. It returns that
		// mail's index i, or max when no entry matches. When i is 0 it returns 0 without changing
		// anything.
		int max = refMenuMain.MailRecvList.Count;
		int i = 0;
		for(i = 0; i < max; i++)
		{
			nsMenu.MenuNetMailRecvListData wkData = refMenuMain.MailRecvList[i];
			if(mailArticle.mailInfo.mailId == wkData.mailId)
			{
				int nextNo = i - 1;
				if(nextNo < 0)
				{
					return i;
				}

				//脱退者・除名履歴のチェックをしておく
				bool bRejectUser = false;

				nsMenu.MenuNetMailRecvListData nextData = refMenuMain.MailRecvList[nextNo];

				if(mail.nowWindow == eTabType.REPORT)
				{
					// Hides the current article window for this tab before SetDrawArticleWindow
					// reopens one for the new mail. The blacklist check runs only outside the
					// REPORT tab, so report mails keep bRejectUser false.
					refDispMain.SetDrawMessageMailReportArticleWindow(false);
				}
				else
				{
					refDispMain.SetDrawMessageMailRecvArticleWindow(false);

					bRejectUser = IsRegistBlacklist(nextData.sendUserId);
				}

				//既読判定
				if(nextData.readFlg == 0)
				{
					nextData.readFlg = 1;
					refMenuMain.MailRecvList[nextNo] = nextData;
					refMenuNetMain.SendReq_SetMailState(1, nextData.mailId, 0, 1, nextData.protectFlg);
					RequestUnreadMailNum();
				}

				nsMenu.MenuData.MailInfo mailInfo = new nsMenu.MenuData.MailInfo();
				mailInfo.listReceiveUserData = null;
				// The recipient array is copied element by element into a new list. A null array
				// leaves listReceiveUserData null.
				if(nextData.receiveUserList != null)
				{
					mailInfo.listReceiveUserData = new List<MenuNetMailUserData>();
					for(int j = 0; j < nextData.receiveUserList.Length; j++)
					{
						mailInfo.listReceiveUserData.Add(nextData.receiveUserList[j]);
					}
				}

				mailInfo.date = nextData.sendDate;
				mailInfo.mailId = nextData.mailId;
				mailInfo.divisionApplyType = nextData.divisionApplyType;
				mailInfo.divisionId = nextData.divisionId;
				mailInfo.divisionApplyJoinId = nextData.divisionApplyJoinId;
				mailInfo.approvalStatus = nextData.approvalStatus;
				mailInfo.sendUserId = nextData.sendUserId;
				// mailType 1 marks received and report mail, and 3 marks sent mail. reportFlg
				// follows the current tab. SetDrawArticleWindow chooses the window from these two
				// fields, checking reportFlg first.
				mailInfo.mailType = 1;//受信, 報告, 送信
				mailInfo.reportType = (nsMenu.MenuData.eReportType)nextData.reportType;
				mailInfo.protectFlg = nextData.protectFlg;
				mailInfo.reportFlg = (short)((mail.nowWindow == eTabType.REPORT)? 1 : 0);
				mailInfo.sendUserName = nextData.sendUserName;
				mailInfo.subject = nextData.subject;
				mailInfo.battleId = nextData.battleId;
				mailInfo.areaId = nextData.areaId;
				mailInfo.battleNumber = nextData.battleNumber;
				mailInfo.receivedFlag = nextData.receivedFlag;
				mailInfo.surveyId = nextData.surveyId;
				mailInfo.surveyActiveFlg = nextData.surveyActiveFlg;
				mailInfo.surveyAnsweredFlg = nextData.surveyAnsweredFlg;
				mailInfo.bRejectUser = bRejectUser;
				mailInfo.allSendFlg = nextData.allSendFlg;

				// The new info goes both to MenuData.LastMailInfo and to mailArticle.mailInfo. The
				// latter is what the next arrow press searches by mailId.
				nsMenu.MenuData.LastMailInfo = mailInfo;
				mailArticle.mailInfo = mailInfo;
				refMenuNetMain.SendReq_GetMailBody(mailArticle.mailInfo.mailId);
				// The scroll position is reset so the new article starts at its top.
				mailArticle.scrollGUI.Reset();

				ResetButton();
				SetDrawArticleWindow(true);

				break;
			}
		}
		return i;
	}


	/// <summary>
	/// 送信メールのページ移動処理＆更新処理＆記事ウィンドウの作成
	/// </summary>
	int PageShiftSend_ArrowUp()
	{
		// The send-list counterpart of PageShiftRecvReport_ArrowUp. It returns the old index, or
		// max when the mail is not found, and returns 0 unchanged at the top of the list.
		int max = refMenuMain.MailSendList.Count;
		int i = 0;
		for(i = 0; i < max; i++)
		{
			nsMenu.MenuNetMailSendListData wkData = refMenuMain.MailSendList[i];
			if(mailArticle.mailInfo.mailId == wkData.mailId)
			{
				int nextNo = i - 1;
				if(nextNo < 0)
				{
					return i;
				}
				refDispMain.SetDrawMessageMailSendArticleWindow(false);

				nsMenu.MenuNetMailSendListData nextData = refMenuMain.MailSendList[nextNo];

				nsMenu.MenuData.MailInfo mailInfo = new nsMenu.MenuData.MailInfo();
				mailInfo.listReceiveUserData = null;
				if(nextData.receiveUserList != null)
				{
					mailInfo.listReceiveUserData = new List<MenuNetMailUserData>();
					for(int j = 0; j < nextData.receiveUserList.Length; j++)
					{
						mailInfo.listReceiveUserData.Add(nextData.receiveUserList[j]);
					}
				}

				mailInfo.date = nextData.sendDate;
				mailInfo.mailId = nextData.mailId;
				mailInfo.divisionApplyType = nextData.divisionApplyType;
				mailInfo.divisionId = nextData.divisionId;
				mailInfo.divisionApplyJoinId = nextData.divisionApplyJoinId;
				mailInfo.approvalStatus = nextData.approvalStatus;
				// A sent mail's sender is the current user, so the sender id and name come from
				// ComUser rather than from the list entry.
				mailInfo.sendUserId = nsCommon.ComUser.ComUserGetUserId();
				mailInfo.mailType = 3;//受信, 報告, 送信
				// The report, battle and survey fields do not apply to sent mail. They are filled
				// with SEARCH and -1 values, and bRejectUser is always false.
				mailInfo.reportType = nsMenu.MenuData.eReportType.SEARCH;
				mailInfo.protectFlg = nextData.protectFlg;
				// While the SEND tab is current this yields 0, so SetDrawArticleWindow reaches the
				// mailType 3 branch.
				mailInfo.reportFlg = (short)((mail.nowWindow == eTabType.REPORT)? 1 : 0);
				mailInfo.sendUserName = nsCommon.ComUser.ComUserGetUserName();
				mailInfo.subject = nextData.subject;
				mailInfo.battleId = -1;
				mailInfo.areaId = -1;
				mailInfo.battleNumber = -1;
				mailInfo.receivedFlag = -1;
				mailInfo.surveyId = -1;
				mailInfo.surveyActiveFlg = -1;
				mailInfo.surveyAnsweredFlg = -1;
				mailInfo.bRejectUser = false;
				mailInfo.allSendFlg = nextData.allSendFlg;

				nsMenu.MenuData.LastMailInfo = mailInfo;
				mailArticle.mailInfo = mailInfo;
				refMenuNetMain.SendReq_GetMailBody(mailArticle.mailInfo.mailId);
				mailArticle.scrollGUI.Reset();

				ResetButton();
				SetDrawArticleWindow(true);

				break;
			}
		}
		return i;
	}


	/// <summary>
	/// 記事ウィンドウのデシジョン▼
	/// </summary>
	void DecideButton_ArrowLow()
	{
		// Moves to the mail one row below the displayed one (index i + 1). When the displayed mail
		// is last, so that nextNo equals max, or is not found, nothing is requested.
		nsStronghold.ComStronghold.Sound.PlaySeButton();

		int i = 0;
		bool tabFlg = (mail.nowWindow == eTabType.SEND);
		if(tabFlg)
		{
			int max = refMenuMain.MailSendList.Count;
			for(i = 0; i < max; i++)
			{
				nsMenu.MenuNetMailSendListData wkData = refMenuMain.MailSendList[i];
				if(mailArticle.mailInfo.mailId == wkData.mailId)
				{
					int nextNo = i + 1;
					// Example: with 4 sent mails and the displayed one at index 3, nextNo is 4,
					// which is not less than 4, so the method returns.
					if(nextNo >= max)
					{
						return;
					}
                    // 次のメールを取得する
					nsMenu.MenuNetMailSendListData nextData = refMenuMain.MailSendList[nextNo];
					refMenuNetMain.SendReq_GetMailBody(nextData.mailId);
					refMenuMain.SetCbNetRecvEvent(CallBack_ArrowLowSendMail);

					break;
				}
			}
		}
		else
		{
			int max = refMenuMain.MailRecvList.Count;
			for(i = 0; i < max; i++)
			{
				nsMenu.MenuNetMailRecvListData wkData = refMenuMain.MailRecvList[i];
				if(mailArticle.mailInfo.mailId == wkData.mailId)
				{
					int nextNo = i + 1;
					if (nextNo >= max)
					{
						return;
					}
					nsMenu.MenuNetMailRecvListData nextData = refMenuMain.MailRecvList[nextNo];
					refMenuNetMain.SendReq_GetMailBody(nextData.mailId);
					refMenuMain.SetCbNetRecvEvent(CallBack_ArrowLowRecvReportMail);

					break;
				}
			}
		}
	}


	/// <summary>
	/// 受信メール/報告書メールを要求した後にくるイベント
	/// </summary>
	void CallBack_ArrowLowRecvReportMail(int result)
	{
		// The page shift returns the pre-move index, so the new mail sits at no + 1. When that is
		// the last index (max - 1), the down arrow is hidden. Example: with max 5, old index 3
		// gives 4 ≥ 4, and LOW is hidden. Old index 1 gives 2 < 4, and UP is shown because a mail
		// now lies above.
		if (result == 0)
		{
			int no = PageShiftRecvReport_ArrowLow();
			int max = refMenuMain.MailRecvList.Count;
			// The list count is read after the page shift, which changes only the read flag of an
			// entry and never the number of entries.
			if (no + 1 >= max - 1)
			{
				SetDrawButtonArrow(eButtonTypeArrow.LOW, false);
			}
			else
			{
				SetDrawButtonArrow(eButtonTypeArrow.UP, true);
			}
		}
		else if (result == 125)
		{
			nsStronghold.ComStronghold.Sound.PlaySeWarning();
			dialogState = eDialogState.CAUTION;
			refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[] { MenuDialog_Base.eButtonType.OK });
			refMenuMain.SetCommonDialogMsg(GetErrorMsg(result));
			DecideButton_Return();
            // リストの更新をする
			if (mail.nowWindow == eTabType.REPORT)
			{
				RequestReport();
			}
			else if (mail.nowWindow == eTabType.RECV)
			{
				RequestRecvMail();
			}
		}
		return;
	}


	/// <summary>
	/// 送信メールを要求した後にくるコールバック▼
	/// </summary>
	void CallBack_ArrowLowSendMail(int result)
	{
		if (result == 0)
		{
			int no = PageShiftSend_ArrowLow();
			int max = refMenuMain.MailSendList.Count;
			// Same last-row rule as the received list, applied to MailSendList. Example: with max
			// 3, old index 1 gives 2 ≥ 2, and LOW is hidden.
			if (no + 1 >= max - 1)
			{
				SetDrawButtonArrow(eButtonTypeArrow.LOW, false);
			}
			else
			{
				SetDrawButtonArrow(eButtonTypeArrow.UP, true);
			}
		}
		else if (result == 125)
		{
			nsStronghold.ComStronghold.Sound.PlaySeWarning();
			dialogState = eDialogState.CAUTION;
			refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[] { MenuDialog_Base.eButtonType.OK });
			refMenuMain.SetCommonDialogMsg(GetErrorMsg(result));
			DecideButton_Return();
			RequestSendMail();
		}
		return;
	}


	/// <summary>
	/// 受信メール/報告メールのページ移動処理＆更新処理＆記事ウィンドウの作成
	/// </summary>
	int PageShiftRecvReport_ArrowLow()
	{
		// Finds the displayed mail and builds the article for the entry after it. It returns the
		// old index, or max when nothing matches. At the last row it returns i unchanged.
		int max = refMenuMain.MailRecvList.Count;
		int i = 0;
		for(i = 0; i < max; i++)
		{
			nsMenu.MenuNetMailRecvListData wkData = refMenuMain.MailRecvList[i];
			if(mailArticle.mailInfo.mailId == wkData.mailId)
			{
				int nextNo = i + 1;
				if(nextNo >= max)
				{
					return i;
				}

				//脱退者・除名履歴のチェックをしておく
				bool bRejectUser = false;

				nsMenu.MenuNetMailRecvListData nextData = refMenuMain.MailRecvList[nextNo];

				if(mail.nowWindow == eTabType.REPORT)
				{
					refDispMain.SetDrawMessageMailReportArticleWindow(false);
				}
				else
				{
					refDispMain.SetDrawMessageMailRecvArticleWindow(false);

					// The blacklist check on the new mail's sender applies only to received mail,
					// not report mail.
					bRejectUser = IsRegistBlacklist(nextData.sendUserId);
				}

				//既読判定
				if(nextData.readFlg == 0)
				{
					// This is the same mark-as-read sequence as the up direction: list write-back,
					// server state, then the unread count.
					nextData.readFlg = 1;
					refMenuMain.MailRecvList[nextNo] = nextData;
					refMenuNetMain.SendReq_SetMailState(1, nextData.mailId, 0, 1, nextData.protectFlg);
					RequestUnreadMailNum();
				}

				nsMenu.MenuData.MailInfo mailInfo = new nsMenu.MenuData.MailInfo();
				mailInfo.listReceiveUserData = null;
				if(nextData.receiveUserList != null)
				{
					mailInfo.listReceiveUserData = new List<MenuNetMailUserData>();
					for(int j = 0; j < nextData.receiveUserList.Length; j++)
					{
						mailInfo.listReceiveUserData.Add(nextData.receiveUserList[j]);
					}
				}

				mailInfo.date = nextData.sendDate;
				mailInfo.mailId = nextData.mailId;
				mailInfo.divisionApplyType = nextData.divisionApplyType;
				mailInfo.divisionId = nextData.divisionId;
				mailInfo.divisionApplyJoinId = nextData.divisionApplyJoinId;
				mailInfo.approvalStatus = nextData.approvalStatus;
				mailInfo.sendUserId = nextData.sendUserId;
				mailInfo.mailType = 1;//受信, 報告, 送信
				mailInfo.reportType = (nsMenu.MenuData.eReportType)nextData.reportType;
				mailInfo.protectFlg = nextData.protectFlg;
				mailInfo.reportFlg = (short)((mail.nowWindow == eTabType.REPORT)? 1 : 0);
				mailInfo.sendUserName = nextData.sendUserName;
				mailInfo.subject = nextData.subject;
				mailInfo.battleId = nextData.battleId;
				mailInfo.areaId = nextData.areaId;
				mailInfo.battleNumber = nextData.battleNumber;
				mailInfo.receivedFlag = nextData.receivedFlag;
				mailInfo.surveyId = nextData.surveyId;
				mailInfo.surveyActiveFlg = nextData.surveyActiveFlg;
				mailInfo.surveyAnsweredFlg = nextData.surveyAnsweredFlg;
				mailInfo.bRejectUser = bRejectUser;
				mailInfo.allSendFlg = nextData.allSendFlg;

				nsMenu.MenuData.LastMailInfo = mailInfo;
				mailArticle.mailInfo = mailInfo;
				// The body request uses the new mailId that was just stored in
				// mailArticle.mailInfo.
				refMenuNetMain.SendReq_GetMailBody(mailArticle.mailInfo.mailId);
				mailArticle.scrollGUI.Reset();

				ResetButton();
				SetDrawArticleWindow(true);

				break;
			}
		}
		return i;
	}


	/// <summary>
	/// 送信メールのページ移動処理＆更新処理＆記事ウィンドウの作成
	/// </summary>
	int PageShiftSend_ArrowLow()
	{
		int max = refMenuMain.MailSendList.Count;
		int i = 0;
		for(i = 0; i < max; i++)
		{
			nsMenu.MenuNetMailSendListData wkData = refMenuMain.MailSendList[i];
			if(mailArticle.mailInfo.mailId == wkData.mailId)
			{
				int nextNo = i + 1;
				if(nextNo >= max)
				{
					return i;
				}
				// Only the sent-article window is hidden here, because this path runs only from
				// the SEND tab.
				refDispMain.SetDrawMessageMailSendArticleWindow(false);

				nsMenu.MenuNetMailSendListData nextData = refMenuMain.MailSendList[nextNo];

				nsMenu.MenuData.MailInfo mailInfo = new nsMenu.MenuData.MailInfo();
				mailInfo.listReceiveUserData = null;
				if(nextData.receiveUserList != null)
				{
					mailInfo.listReceiveUserData = new List<MenuNetMailUserData>();
					for(int j = 0; j < nextData.receiveUserList.Length; j++)
					{
						mailInfo.listReceiveUserData.Add(nextData.receiveUserList[j]);
					}
				}

				mailInfo.date = nextData.sendDate;
				mailInfo.mailId = nextData.mailId;
				mailInfo.divisionApplyType = nextData.divisionApplyType;
				mailInfo.divisionId = nextData.divisionId;
				mailInfo.divisionApplyJoinId = nextData.divisionApplyJoinId;
				mailInfo.approvalStatus = nextData.approvalStatus;
				// As in the up direction, sender data comes from the current user and the battle
				// and survey fields are filled with -1.
				mailInfo.sendUserId = nsCommon.ComUser.ComUserGetUserId();
				mailInfo.mailType = 3;//受信, 報告, 送信
				mailInfo.reportType = nsMenu.MenuData.eReportType.SEARCH;
				mailInfo.protectFlg = nextData.protectFlg;
				mailInfo.reportFlg = (short)((mail.nowWindow == eTabType.REPORT)? 1 : 0);
				mailInfo.sendUserName = nsCommon.ComUser.ComUserGetUserName();
				mailInfo.subject = nextData.subject;
				mailInfo.battleId = -1;
				mailInfo.areaId = -1;
				mailInfo.battleNumber = -1;
				mailInfo.receivedFlag = -1;
				mailInfo.surveyId = -1;
				mailInfo.surveyActiveFlg = -1;
				mailInfo.surveyAnsweredFlg = -1;
				mailInfo.bRejectUser = false;
				mailInfo.allSendFlg = nextData.allSendFlg;

				nsMenu.MenuData.LastMailInfo = mailInfo;
				mailArticle.mailInfo = mailInfo;
				refMenuNetMain.SendReq_GetMailBody(mailArticle.mailInfo.mailId);
				mailArticle.scrollGUI.Reset();

				ResetButton();
				SetDrawArticleWindow(true);

				break;
			}
		}
		return i;
	}


	/// <summary>
	/// 受信メール記事ウィンドウの、未読▲ボタン操作
	/// </summary>
	void DecideButton_UnreadArrowUp()
	{
		// Jumps upward to the nearest unread mail rather than the adjacent one. It uses
		// MailRecvList only, so it serves the received and report tabs.
		nsStronghold.ComStronghold.Sound.PlaySeButton();

		//現在のメールのリストNo
		int mailNo = GetMailIndexNo();

		//メールリストの上にある未読メールを探す
		int searchNo = SearchUnreadMailUpper(mailNo);
		// SearchUnreadMailUpper yields a negative value when no unread mail lies above. In that
		// case nothing is requested.
		if(searchNo < 0)
		{
			return;
		}

		//未読メールが発見されたのでリクエストメール
		nsMenu.MenuNetMailRecvListData nextData = refMenuMain.MailRecvList[searchNo];
		// The unread mail's body is requested, and the switch is completed by
		// CallBack_UnreadArrowUpRecvReportMail.
		refMenuNetMain.SendReq_GetMailBody(nextData.mailId);
		refMenuMain.SetCbNetRecvEvent(CallBack_UnreadArrowUpRecvReportMail);

		return;
	}


	/// <summary>
	/// 受信メール/報告書メールを要求した後にくるイベント
	/// </summary>
	void CallBack_UnreadArrowUpRecvReportMail(int result)
	{
		// The page shift returns the index the article had before the jump, or 0 when no unread
		// mail was found. A value of 0 or less hides the unread-up arrow. The other arrow settings
		// come from SetDrawArticleWindow.
		if (result == 0)
		{
			//未読の前にあるメールを表示する
			int no = PageShiftRecvReport_UnreadArrowUp();
			if (no <= 0)
			{
				SetDrawButtonArrow(eButtonTypeArrow.UNREAD_UP, false);
			}
		}
		else if (result == 125)
		{
			nsStronghold.ComStronghold.Sound.PlaySeWarning();
			dialogState = eDialogState.CAUTION;
			refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[] { MenuDialog_Base.eButtonType.OK });
			refMenuMain.SetCommonDialogMsg(GetErrorMsg(result));
			DecideButton_Return();
            // リストの更新をする
			if (mail.nowWindow == eTabType.REPORT)
			{
				RequestReport();
			}
			else if (mail.nowWindow == eTabType.RECV)
			{
				RequestRecvMail();
			}
		}
		return;
	}


	/// <summary>
	/// 受信メール/報告のページ移動処理＆更新処理＆記事ウィンドウの作成
	/// </summary>
	int PageShiftRecvReport_UnreadArrowUp()
	{
		//現在のメールのリストNo
		int mailNo = GetMailIndexNo();

		//メールリストの上にある未読メールを探す
		int searchIndexNo = SearchUnreadMailUpper(mailNo);
		// The search is repeated here rather than carried over from the Decide handler, so it
		// starts from the mail still displayed. A negative result returns 0, which makes the
		// callback hide UNREAD_UP.
		int wkIndexNo = searchIndexNo;
		if(wkIndexNo < 0)
		{
			return 0;
		}

		//脱退者・除名履歴のチェックをしておく
		bool bRejectUser = false;

		nsMenu.MenuNetMailRecvListData nextData = refMenuMain.MailRecvList[wkIndexNo];

		if(mail.nowWindow == eTabType.REPORT)
		{
			refDispMain.SetDrawMessageMailReportArticleWindow(false);
		}
		else
		{
			refDispMain.SetDrawMessageMailRecvArticleWindow(false);

			// The blacklist check is skipped for the REPORT tab, as in the plain arrow paths.
			bRejectUser = IsRegistBlacklist(nextData.sendUserId);
		}

		//既読判定
		if(nextData.readFlg == 0)
		{
			// The unread mail being opened is marked read in the list and on the server, and the
			// unread count is requested again.
			nextData.readFlg = 1;
			refMenuMain.MailRecvList[wkIndexNo] = nextData;
			refMenuNetMain.SendReq_SetMailState(1, nextData.mailId, 0, 1, nextData.protectFlg);
			RequestUnreadMailNum();
		}

		nsMenu.MenuData.MailInfo mailInfo = new nsMenu.MenuData.MailInfo();
		mailInfo.listReceiveUserData = null;
		if(nextData.receiveUserList != null)
		{
			mailInfo.listReceiveUserData = new List<MenuNetMailUserData>();
			for(int j = 0; j < nextData.receiveUserList.Length; j++)
			{
				mailInfo.listReceiveUserData.Add(nextData.receiveUserList[j]);
			}
		}

		mailInfo.date = nextData.sendDate;
		mailInfo.mailId = nextData.mailId;
		mailInfo.divisionApplyType = nextData.divisionApplyType;
		mailInfo.divisionId = nextData.divisionId;
		mailInfo.divisionApplyJoinId = nextData.divisionApplyJoinId;
		mailInfo.approvalStatus = nextData.approvalStatus;
		mailInfo.sendUserId = nextData.sendUserId;
		mailInfo.mailType = 1;//受信, 報告, 送信
		mailInfo.reportType = (nsMenu.MenuData.eReportType)nextData.reportType;
		mailInfo.protectFlg = nextData.protectFlg;
		mailInfo.reportFlg = (short)((mail.nowWindow == eTabType.REPORT)? 1 : 0);
		mailInfo.sendUserName = nextData.sendUserName;
		mailInfo.subject = nextData.subject;
		mailInfo.battleId = nextData.battleId;
		mailInfo.areaId = nextData.areaId;
		mailInfo.battleNumber = nextData.battleNumber;
		mailInfo.receivedFlag = nextData.receivedFlag;
		mailInfo.surveyId = nextData.surveyId;
		mailInfo.surveyActiveFlg = nextData.surveyActiveFlg;
		mailInfo.surveyAnsweredFlg = nextData.surveyAnsweredFlg;
		mailInfo.bRejectUser = bRejectUser;
		mailInfo.allSendFlg = nextData.allSendFlg;
		
		nsMenu.MenuData.LastMailInfo = mailInfo;
		// After this assignment GetMailIndexNo would report the new mail. mailNo was read earlier
		// and so still holds the old index.
		mailArticle.mailInfo = mailInfo;
		refMenuNetMain.SendReq_GetMailBody(mailArticle.mailInfo.mailId);
		mailArticle.scrollGUI.Reset();
		
		ResetButton();
		SetDrawArticleWindow(true);
		
		// Returns the index taken before the jump, not the index of the mail now shown.
		return mailNo;
	}


	/// <summary>
	/// 受信メール記事ウィンドウの、未読▼ボタン操作
	/// </summary>
	void DecideButton_UnreadArrowLow()
	{
		// Jumps downward to the nearest unread mail in MailRecvList.
		nsStronghold.ComStronghold.Sound.PlaySeButton();

		//現在のメールのリストNo
		int mailNo = GetMailIndexNo();

		//受信メールのリスト件数を取得
		int max = refMenuMain.MailRecvList.Count;

		//メールリストの下にある未読メールを探す
		int searchNo = SearchUnreadMailLower(mailNo, max);
		// SearchUnreadMailLower signals that nothing was found with a value of max or above, and
		// in that case nothing is requested.
		if(searchNo >= max)
		{
			return;
		}

		//未読メールが発見されたのでリクエストメール
		nsMenu.MenuNetMailRecvListData nextData = refMenuMain.MailRecvList[searchNo];
		// The body request goes out here, and the article switches in
		// CallBack_UnreadArrowLowRecvReportMail.
		refMenuNetMain.SendReq_GetMailBody(nextData.mailId);
		refMenuMain.SetCbNetRecvEvent(CallBack_UnreadArrowLowRecvReportMail);

		return;
	}


	/// <summary>
	/// 受信メール/報告書メールを要求した後にくるイベント
	/// </summary>
	void CallBack_UnreadArrowLowRecvReportMail(int result)
	{
		if (result == 0)
		{
			//未読の後ろにあるメールを表示する
			int no = PageShiftRecvReport_UnreadArrowLow();
			int max = refMenuMain.MailRecvList.Count;
			// The unread-down arrow is hidden when no + 1 reaches the last index. Example: with
			// max 10 and old index 8, 9 ≥ 9 hides UNREAD_LOW. When no unread mail was found, the
			// page shift returns max - 1, so no + 1 equals max and the arrow is also hidden.
			if (no + 1 >= max - 1)
			{
				SetDrawButtonArrow(eButtonTypeArrow.UNREAD_LOW, false);
			}
		}
		else if (result == 125)
		{
			nsStronghold.ComStronghold.Sound.PlaySeWarning();
			dialogState = eDialogState.CAUTION;
			refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[] { MenuDialog_Base.eButtonType.OK });
			refMenuMain.SetCommonDialogMsg(GetErrorMsg(result));
			DecideButton_Return();
            // リストの更新をする
			if (mail.nowWindow == eTabType.REPORT)
			{
				RequestReport();
			}
			else if (mail.nowWindow == eTabType.RECV)
			{
				RequestRecvMail();
			}
		}
		return;
	}


	/// <summary>
	/// 受信メール/報告メールのページ移動処理＆更新処理＆記事ウィンドウの作成
	/// </summary>
	int PageShiftRecvReport_UnreadArrowLow()
	{
		//現在のメールのリストNo
		int mailNo = GetMailIndexNo();

		//受信メールのリスト件数を取得
		int max = refMenuMain.MailRecvList.Count;

		//メールリストの下にある未読メールを探す
		int searchIndexNo = SearchUnreadMailLower(mailNo, max);
		int tmpIndexNo = searchIndexNo;
		// No unread mail below: returning max - 1 makes the callback's test succeed, so UNREAD_LOW
		// is hidden and the article is left as it was.
		if(tmpIndexNo >= max)
		{
			return max - 1;
		}

		//脱退者・除名履歴のチェックをしておく
		bool bRejectUser = false;

		nsMenu.MenuNetMailRecvListData nextData = refMenuMain.MailRecvList[tmpIndexNo];

		if(mail.nowWindow == eTabType.REPORT)
		{
			refDispMain.SetDrawMessageMailReportArticleWindow(false);
		}
		else
		{
			refDispMain.SetDrawMessageMailRecvArticleWindow(false);

			// The blacklist check applies only outside the REPORT tab.
			bRejectUser = IsRegistBlacklist(nextData.sendUserId);
		}

		//既読判定
		if(nextData.readFlg == 0)
		{
			// This is the same mark-as-read sequence as the other paths: list write-back, server
			// state update and unread count refresh.
			nextData.readFlg = 1;
			refMenuMain.MailRecvList[tmpIndexNo] = nextData;
			refMenuNetMain.SendReq_SetMailState(1, nextData.mailId, 0, 1, nextData.protectFlg);
			RequestUnreadMailNum();
		}

		nsMenu.MenuData.MailInfo mailInfo = new nsMenu.MenuData.MailInfo();
		mailInfo.listReceiveUserData = null;
		if(nextData.receiveUserList != null)
		{
			mailInfo.listReceiveUserData = new List<MenuNetMailUserData>();
			for(int j = 0; j < nextData.receiveUserList.Length; j++)
			{
				mailInfo.listReceiveUserData.Add(nextData.receiveUserList[j]);
			}
		}

		mailInfo.date = nextData.sendDate;
		mailInfo.mailId = nextData.mailId;
		mailInfo.divisionApplyType = nextData.divisionApplyType;
		mailInfo.divisionId = nextData.divisionId;
		mailInfo.divisionApplyJoinId = nextData.divisionApplyJoinId;
		mailInfo.approvalStatus = nextData.approvalStatus;
		mailInfo.sendUserId = nextData.sendUserId;
		mailInfo.mailType = 1;//受信, 報告, 送信
		mailInfo.reportType = (nsMenu.MenuData.eReportType)nextData.reportType;
		mailInfo.protectFlg = nextData.protectFlg;
		mailInfo.reportFlg = (short)((mail.nowWindow == eTabType.REPORT)? 1 : 0);
		mailInfo.sendUserName = nextData.sendUserName;
		mailInfo.subject = nextData.subject;
		mailInfo.battleId = nextData.battleId;
		mailInfo.areaId = nextData.areaId;
		mailInfo.battleNumber = nextData.battleNumber;
		mailInfo.receivedFlag = nextData.receivedFlag;
		mailInfo.surveyId = nextData.surveyId;
		mailInfo.surveyActiveFlg = nextData.surveyActiveFlg;
		mailInfo.surveyAnsweredFlg = nextData.surveyAnsweredFlg;
		mailInfo.bRejectUser = bRejectUser;
		mailInfo.allSendFlg = nextData.allSendFlg;
		
		nsMenu.MenuData.LastMailInfo = mailInfo;
		// mailNo was captured before this assignment, so the value returned below is the old
		// index.
		mailArticle.mailInfo = mailInfo;
		refMenuNetMain.SendReq_GetMailBody(mailArticle.mailInfo.mailId);
		mailArticle.scrollGUI.Reset();
		
		ResetButton();
		SetDrawArticleWindow(true);
		
		// Returns the pre-jump index, which the callback adds 1 to when deciding whether the
		// unread-down arrow stays visible.
		return mailNo;
	}


	/// <summary>
	/// 記事ウィンドウの表示・非表示メンバ
	/// </summary>
	public void SetDrawArticleWindow(bool drawFlag)
	{
		// The buttons are reset and both arrow sets recomputed on every call. The callbacks call
		// SetDrawButtonArrow after the page shift returns, so their single-arrow setting is
		// applied after these.
		ResetButton();
		SetButtonArrow();
		SetButtonUnreadArrow();

		// reportFlg is checked before mailType, so a report mail with mailType 1 opens the report
		// window. A mailType other than 1 or 3 without reportFlg only resets the buttons.
		if(mailArticle.mailInfo.reportFlg == 1)
		{
			if(drawFlag)
			{
				// The Init method runs only when the window is being shown. With drawFlag false
				// the window is only hidden.
				InitReportMail();
			}

			refDispMain.SetDrawMessageMailReportArticleWindow(drawFlag);
		}
		else if(mailArticle.mailInfo.mailType == 1)
		{
			if(drawFlag)
			{
				// Received mail is set up through InitRecvMail before its window is shown.
				InitRecvMail();
			}

			refDispMain.SetDrawMessageMailRecvArticleWindow(drawFlag);
		}
		else if(mailArticle.mailInfo.mailType == 3)
		{
			if(drawFlag)
			{
				// Sent mail (mailType 3) is set up through InitSendMail before its window is
				// shown.
				InitSendMail();
			}

			refDispMain.SetDrawMessageMailSendArticleWindow(drawFlag);
		}
		return;
	}
}
