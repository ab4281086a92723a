/*
 * Drives an in-game mail menu with three screens: a tabbed list of received mail, reports, sent
 * mail and a blacklist; a compose screen; and an article view. Initialize fills delegate tables
 * indexed by eWindowType, so Update and OnGUI run the init, update and draw routines of the
 * current screen. dialogState picks a wait routine from dlgWaitDialog in the same way. Each frame,
 * Update first yields to the global menu, then to an open dialog, queued network requests, an
 * unfinished fade-in or the first-open flag, and only otherwise updates the tabs, the current
 * screen and the return button. Server requests go through refMenuNetMain, fetched lists are read
 * from refMenuMain, and the mail being opened passes between screens through
 * MenuData.LastMailInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using nsGUI;
using nsCommon;
using nsMenu;
using nsMsgEnum;

public partial class MenuWindow_Mail : MenuWindow_Base
{
	/// <summary>
	/// Layout values for the list, compose and article screens; as public fields of serializable
	/// classes, Unity stores them with the component.
	/// </summary>
	public MailListParam mailListParam = new MailListParam();
	public MailNewParam mailNewParam = new MailNewParam();
	public MailArticleParam mailArticleParam = new MailArticleParam();

	/// <summary>
	/// Static, so every instance shares it and it outlives any one window; while it is set, Awake
	/// skips SetNewMailInfo and Update treats the window as busy, so no tab or screen input is
	/// handled.
	/// </summary>
	private static bool bFirstOpenRecvArticle = false;

    /// <summary>
    /// Write-only, so the flag can be read only inside this class.
    /// </summary>
    public static bool FirstOpenRecvArticleFlag
    {
        set { bFirstOpenRecvArticle = value; }
    }

	/// <summary>
	/// Cached in Initialize; every texture swap, hit rectangle and animation call below goes
	/// through it, so Initialize must run before InitButtons, SetButton or the arrow methods.
	/// </summary>
	private FlashUI refFlashUI = null;

	// 詳細他で使用するので一時変数的に使わない
	private MailMember mail = new MailMember();
	private MailNewMember mailNew = new MailNewMember();
	private MailArticleMember mailArticle = new MailArticleMember();
	/// <summary>
	/// Created once in InitButtons and updated by Update only in its idle branch.
	/// </summary>
	private ButtonUI buttonReturn = null;
	private bool bDestroy = false;
	/// <summary>
	/// Index into dlgInit, dlgUpdate and dlgOnGUI; InitMailArticle switches it to ARTICLE itself.
	/// </summary>
	private eWindowType windowType;
	/// <summary>
	/// Read by OnGUI to disable all controls whenever it is not NONE, and by Update to decide which
	/// send dialog to open.
	/// </summary>
	private eDialogState dialogState;
	private Func<bool>[] dlgWaitDialog;
	private Action[] dlgInit;
	private Action[] dlgUpdate;
	private Action[] dlgOnGUI;
	/// <summary>
	/// These three texture lists and arrowHitIdList share one index, and SetDrawButtonArrow swaps
	/// all three layers of one arrow together.
	/// </summary>
	private readonly int[] arrowReplaceTexListNormal = new int[]{ 2543, 2561, 2606, 2600 };
	private readonly int[] arrowReplaceTexListSelect = new int[]{ 2544, 2562, 2607, 2601 };
	private readonly int[] arrowReplaceTexListShadow = new int[]{ 2560, 2563, 2599, 2602 };
	private readonly int[] arrowHitIdList = new int[]{ 2545, 2546, 2603, 2605 };
	/// <summary>
	/// One entry per eTabType value.
	/// </summary>
	private enHitState[] hitStateLastTab = new enHitState[5];
	/// <summary>
	/// baseAnimList and itemAnimList hold one animation number per eTabType and are read by
	/// ChangeCaption; for RECV (1) both give 0.
	/// </summary>
	private readonly short[] baseAnimList = new short[]{20, 0, 10, 10, 25};
	private readonly short[] itemAnimList = new short[]{1, 0, 2, 2, 3};
	/// <summary>
	/// buttonHitList and the four buttonAnimList arrays are read at the same index as
	/// mail.buttonFuncList in InitButtons, so all six lists must keep the same order and a length
	/// of six.
	/// </summary>
	private readonly int[] buttonHitList = new int[]{2495, 2496, 2498, 2500, 2501, 2509};
	private readonly short[] buttonAnimList_SelectStart = new short[]{1, 6, 11, 16, 21, 26};
	private readonly short[] buttonAnimList_SelectEnd = new short[]{2, 7, 12, 17, 22, 27};
	private readonly short[] buttonAnimList_SelectCancelStart = new short[]{3, 8, 13, 18, 23, 28};
	private readonly short[] buttonAnimList_SelectCancelEnd = new short[]{4, 9, 14, 19, 24, 29};
	private readonly int[] unreadMailTexList = new int[]{2484, 2485, 2486, 2487, 2488, 2489, 2490, 2491, 2492, 2493};
	/// <summary>
	/// Indexed by eButtonTypeReport in SetButton; its 13 entries cover indices 0 to 12, including
	/// APPROVAL_MAIL and INVITE_CANCEL.
	/// </summary>
	private readonly int[] buttonReplaceTexDestList = new int[]{2532, 2533, 2558, 2534, 2559, 2548, 2547, 2535, 2524, 2550, 2525, 2564, 2565};
	/// <summary>
	/// In/out animation ranges and the hit id shared by every article button that SetButton places;
	/// buttonReplaceTexSrc is the texture SetButton swaps out on each of them.
	/// </summary>
	private readonly short buttonAnim_InStart = 1;
	private readonly short buttonAnim_InEnd = 2;
	private readonly short buttonAnim_OutStart = 3;
	private readonly short buttonAnim_OutEnd = 4;
	private readonly int buttonReplaceTexSrc = 2534;
	private readonly int buttonHitId = 2551;
	/// <summary>
	/// Index 0 is a plain dash string rather than a message id.
	/// </summary>
	private string[] strReportResultIdList = new string[]
	{
		"----",
		"MSG_MESSAGE_REPORT_LIST_RESULT_WIN",
		"MSG_MESSAGE_REPORT_LIST_RESULT_LOSE",
		"MSG_MESSAGE_REPORT_LIST_RESULT_SUCCESS",
		"MSG_MESSAGE_REPORT_LIST_RESULT_FAILURE"
	};

	/// <summary>
	/// Used as the count of tab resources registered in InitButtons and as the number of item
	/// heights subtracted in CalcScrollViewRefreshInterval.
	/// </summary>
	private static readonly int MAIL_LIST_ITEM_NUM = 5;
	private static readonly int MAIL_LIST_MAX = 50;
	/// <summary>
	/// Integer division drops any remainder; if MAIL_LIST_RECV_NUM were 10 this gives 5 pages, and
	/// if it were 15 it gives 3.
	/// </summary>
	private static readonly int MAIL_LIST_PAGE_MAX = MAIL_LIST_MAX / MenuData.MAIL_LIST_RECV_NUM;

	/// <summary>
	/// Unless an article is to open on entry, new-mail info is set first; the last opened mail's
	/// info is then applied in every case.
	/// </summary>
	public void Awake()
	{
		if (!bFirstOpenRecvArticle)
		{
			SetNewMailInfo();
		}
		SetMailInfo(MenuData.LastMailInfo);
	}

	/// <summary>
	/// Must run before the first Update or OnGUI, since both index the tables built here, and
	/// Update calls buttonReturn, which dlgInit[LIST] creates through InitMailList and InitButtons.
	/// </summary>
	public void Initialize()
	{
		refFlashUI = Common.RefFlashUI();
		windowType = eWindowType.LIST;
		bDestroy = false;

		// Order must match eDialogState value for value: 21 routines for NONE through
		// REWARD_ALL_ERROR, with the alias BATTLE_GET_REWARD sharing slot 11, WaitDeleteMail.
		dlgWaitDialog = new Func<bool>[]
		{
			Wait_None,
			WaitDeleteRecvMail, WaitDeleteReport, WaitDeleteSendMail,
			WaitClearBlacklist,
			WaitGetRewardAll, WaitGetRewardAllCaution,
			WaitSendConfirm, WaitSendingMail, WaitSendMailComp, WaitSendMailFailed,
			WaitDeleteMail, WaitDeleteMail_NotReceivedReward,
			WaitRegistBlacklist,
			WaitGetReward, WaitGetRewardCaution, WaitNotGetReward,
			WaitUserList, WaitCaution, WaitRewardError, WaitRewardAllError
		};		// GUIの状態を表す関数
		
		// All three tables are indexed by (int)windowType, so their order must follow eWindowType:
		// LIST, NEW, ARTICLE.
		dlgInit = new Action[] 
		{
			InitMailList, InitMailNew, InitMailArticle
		};
		
		dlgUpdate = new Action[]
		{
			UpdateMailList, UpdateMailNew, UpdateMailArticle
		};
		
		dlgOnGUI = new Action[]
		{
			OnGUIMailList, OnGUIMailNew, OnGUIMailArticle
		};

		// 既定の状態をコール
		dlgInit[(int)windowType]();
	}
	public void Start()
	{
	}

	public void Update()
	{
		if( bDestroy )
		{
			return;
		}
	 
		// The global menu is switched off before UpdateRecvData and switched on again only in the
		// global-menu and idle branches, so it stays off while a dialog, request or fade is
		// pending.
		Common.SetGMenuUse(false);
		UpdateRecvData();
		if( Common.ChkGMenu() )
		{
			Common.SetGMenuUse(true, ComGMenu.eScene.BASE_CAMP_ANOTHER);
			// Once the global menu waits to change scene, this mail scene is recorded as the one
			// being left and the global menu as the target.
			if( Common.ChkGMenuNextSceneWait() )
			{
				MenuData.PrevScene = MenuData.eScene.MESSAGE_MAIL_SEND;
				MenuData.NextScene = MenuData.eScene.GLOBALMENU;
			}
		}
		else if( WaitDialog() == true || refMenuNetMain.GetQueCount() > 0 || GUIFader.IsEndFadeIn() == false || bFirstOpenRecvArticle == true )
		{
			//定型通知文送信はここでダイアログを表示(他のボタン類をすべて押下不能にしたいため)
			if (dialogState == eDialogState.NEW_SENDING && mailNew.bSending)
			{
				// Opened with null buttons, so the sending notice has no button; clearing bSending
				// right after makes this a one-time open, even though this branch runs every frame
				// while the window is busy.
				refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, null);
				refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SENDING);
				mailNew.bSending = false;
			}
			else if (dialogState == eDialogState.NEW_SEND_COMP && mailNew.bSendComp)
			{
				// bSendComp is cleared after either outcome, so the result dialog opens once; on
				// success it shows the completion message with an OK button.
				if (mailNew.bSendMailSuccess)
				{
					MenuDialog_Base.eButtonType[] showType = {MenuDialog_Base.eButtonType.OK};
					refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, showType);
					refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_COMP);
				}
				else
				{
					// On failure the warning sound plays here and the dialog opens through the
					// mute variant; dialogState moves to NEW_SEND_FAILED, the WaitSendMailFailed
					// slot, and the text comes from GetErrorMsg for sendResult.
					nsStronghold.ComStronghold.Sound.PlaySeWarning();
					dialogState = eDialogState.NEW_SEND_FAILED;
					MenuDialog_Base.eButtonType[] showTypeMute = {MenuDialog_Base.eButtonType.OK};
					refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, showTypeMute);
					refMenuMain.SetCommonDialogMsg(GetErrorMsg(mailNew.sendResult));
				}
				mailNew.bSendComp = false;
			}
		}
		else
		{
			// Reached only when no global menu, dialog, request, fade or first-open flag blocks
			// input.
			Common.SetGMenuUse(true, ComGMenu.eScene.BASE_CAMP_ANOTHER);
			UpdateTab();
			dlgUpdate[(int)windowType]();
			buttonReturn.Update();
		}
	}

	public void OnGUI()
	{
		// Reset to null at the end so this skin does not carry over to other OnGUI code drawn
		// after this one.
		GUI.skin = this.guiSkin;
		// 何かウィンドウが表示されているならGUIを殺す
		if( dialogState != eDialogState.NONE || refMenuNetMain.GetQueCount() > 0 || bDestroy || GUIFader.IsEndFadeIn() == false )
		{
			// Blocks every control drawn by the screen routines below; OnGUIMailNew also disables
			// controls while the global menu is open and then restores this value.
			GUI.enabled = false;
		}
		else
		{
			GUI.enabled = true;
		}
		
		// Unity draws lower depth values on top of higher ones across OnGUI components.
		GUI.depth = 6;
		Common.SetupResolutionForGUI();
		
		dlgOnGUI[(int)windowType]();
		
		GUI.skin = null;
	}

	// メールリスト取得
	public void RequestRecvMailFirst()
	{
		// 初回読み込みだけメール数を取得して表示用のページ数FWへセットする
        refMenuMain.RefreshPageFlag = true;
		// bGetNextPage is raised only here among the request methods; RefreshPageFlag is raised on
		// every list request except the blacklist.
		mail.bGetNextPage = true;
		refMenuNetMain.SendReq_GetRecvMailList( (short)MenuData.eMailListType.INIT, 1 );
	}
	
	public void RequestRecvMail()
	{
        refMenuMain.RefreshPageFlag = true;
		refMenuNetMain.SendReq_GetRecvMailList( (short)MenuData.eMailListType.RECEIVE, 1 );
	}
	public void RequestReport()
	{
        // The profiler is reset and started only before the report list request.
        MenuData.ResetProfiler();
        MenuData.StartProfiler();
        refMenuMain.RefreshPageFlag = true;
		refMenuNetMain.SendReq_GetRecvMailList( (short)MenuData.eMailListType.REPORT, 1 );
	}
	public void RequestSendMail()
	{
        refMenuMain.RefreshPageFlag = true;
		refMenuNetMain.SendReq_GetSendMailList( 1 );
	}
	public void RequestBlacklist()
	{
		refMenuNetMain.SendReq_GetBlackList();
	}
	// メール未読件数取得
	public void RequestUnreadMailNum()
	{
		refMenuNetMain.SendReq_GetUnreadMailDetailNum();
	}
	// 受信メール保護数取得
	public void RequestRecvMailProtectNum()
	{
		refMenuNetMain.SendReq_GetMailProtectNum((short)MenuData.eMailListType.RECEIVE);
	}
	// 送信トレイ保護数取得
	public void RequestSendMailProtectNum()
	{
		refMenuNetMain.SendReq_GetMailProtectNum((short)MenuData.eMailListType.SEND);
	}
	// 次ページの受信メールリスト取得
	public void RequestRecvMailNext()
	{
		// Returns only when the page number already exceeds MAIL_LIST_PAGE_MAX; with a maximum of
		// 5, page numbers up to 5 send a request for the next page and 6 or more return at once.
		if( refMenuMain.MailListPageNum > MAIL_LIST_PAGE_MAX )
		{
			return;
		}
		refMenuNetMain.SendReq_GetRecvMailList( (short)MenuData.eMailListType.RECEIVE, (short)(refMenuMain.MailListPageNum + 1) );
		// The list is refreshed right after the request is queued, before any response to it has
		// been handled here.
		UpdateRecvMailList();
	}
	public void RequestReportMailNext()
	{
		// Same page guard and order as RequestRecvMailNext, for the report list.
		if(refMenuMain.MailListPageNum > MAIL_LIST_PAGE_MAX)
		{
			return;
		}
		refMenuNetMain.SendReq_GetRecvMailList( (short)MenuData.eMailListType.REPORT, (short)(refMenuMain.MailListPageNum + 1) );
		UpdateReportList();
	}

	public void RequestSendMailNext()
	{
		// Same page guard and order as RequestRecvMailNext, for the send list.
		if( refMenuMain.MailListPageNum > MAIL_LIST_PAGE_MAX )
		{
			return;
		}
		refMenuNetMain.SendReq_GetSendMailList( (short)(refMenuMain.MailListPageNum + 1) );
		UpdateSendMailList();
	}

	public void SetDrawMailListWindow(bool drawFlag, bool returnButtonDrawFlag)
	{
		refDispMain.SetDrawMailWindow(drawFlag);
		refFlashUI.SetDrawFlag(refDispMain.ResourceReturnButton, returnButtonDrawFlag);

		if( drawFlag )
		{
			// Re-applies the current tab's button state each time the window is shown again.
			DecideTabButton((int)mail.nowWindow, false);
		}
	}

	// 初期化系
	void OnDisable()
	{
		// Clears any scroll movement still in progress when Unity disables the component.
		mail.scrollGUI.ResetMove();
	}

	private void InitButtons()
	{
		// 矢印タブ（疑似タブボタン）　初期化
		int id = 0;
		// The five tab resources sit at ResourceListMessage[1] to [5], one per eTabType, and each
		// gets the same hit image.
		for (int i = 0; i < MAIL_LIST_ITEM_NUM; i++)
		{
			id = refDispMain.ResourceListMessage[1 + i];
			refFlashUI.AddRectHitImageId(id, 2503);
		}
		// ボタンクリックのデリケート初期化
		if( mail.buttonFuncList == null )
		{
			// Built only once; its order pairs with buttonHitList and the buttonAnimList arrays,
			// and ChangeButton maps the six positions to the tabs RECV, RECV, SEND, REPORT, REPORT
			// and BLACK_LIST.
			mail.buttonFuncList = new ButtonUI.ButtonDelegate[]
			{
				DecideButton_RecvDelete,
				DecideButton_RecvAllReaded,
				DecideButton_SendDelete,
				DecideButton_ReportDelete,
				DecideButton_ReportAllReaded,
				DecideButton_BlacklistClear
			};
		}
		
		// メニューボタン初期化（選択・戻・次　　ボタン）
		if( mail.button == null )
		{
			mail.button = new ButtonUI();
		}
		// Initialize is called before AddButton here and for buttonReturn, so each call of
		// InitButtons registers the six list buttons on ResourceListMessage[0] afresh.
		mail.button.Initialize();
		id = refDispMain.ResourceListMessage[0];
		for (int i = 0; i < 6; i++)
		{
			mail.button.AddButton(
				id, buttonHitList[i], mail.buttonFuncList[i],
				buttonAnimList_SelectStart[i], buttonAnimList_SelectEnd[i],
				buttonAnimList_SelectCancelStart[i], buttonAnimList_SelectCancelEnd[i]
			);
		}

		if( buttonReturn == null )
		{
			buttonReturn = new ButtonUI();
		}
		buttonReturn.Initialize();
		id = refDispMain.ResourceReturnButton;
		buttonReturn.AddButton(id, (int)MenuData.buttonHitIdReturn, DecideButton_Return, MenuData.buttonLabelReturn_InS, MenuData.buttonLabelReturn_InE, MenuData.buttonLabelReturn_OutS, MenuData.buttonLabelReturn_OutE);
	}

	private float CalcScrollViewRefreshInterval(int pageNum)
	{
		// Height of all loaded rows, less five rows and 2; for example, itemHeight 40,
		// MAIL_LIST_RECV_NUM 10 and pageNum 2 give 40*20 - 40*5 - 2 = 598.
		return mailListParam.itemHeight * (MenuData.MAIL_LIST_RECV_NUM * pageNum) - mailListParam.itemHeight * MAIL_LIST_ITEM_NUM - 2;
	}

	private void OpenRecvArticleWindow()
	{
		// The list searched depends on mail.nowWindow, so this expects a tab other than SEND;
		// RecvMailProtectList is read at the same index, so it must stay parallel to MailRecvList.
		int recvListNo = GetMailIndexNo(MenuData.LastMailInfo.mailId);
		nsMenu.MenuNetMailRecvListData listData = refMenuMain.MailRecvList[recvListNo];
		
		// 返信用送信者チェック
		bool bRejectUser = IsRegistBlacklist(listData.sendUserId);

		// 開封情報をセット
		MenuData.MailInfo info = new MenuData.MailInfo();
		// The receiver array is copied into a new list; a null array leaves the list empty rather
		// than null.
		info.listReceiveUserData = new List<MenuNetMailUserData>();
		if( listData.receiveUserList != null )
		{
			for( int i=0; i<listData.receiveUserList.Length; i++)
			{
				info.listReceiveUserData.Add(listData.receiveUserList[i]);	
			}
		}
		info.date = listData.sendDate;
		info.mailId = listData.mailId;
		info.sendUserId = listData.sendUserId;
		info.mailType = (int)MenuData.MailInfo.eMailType.RECV;
		info.divisionApplyType = listData.divisionApplyType;
		info.divisionId = listData.divisionId;
		info.divisionApplyJoinId = listData.divisionApplyJoinId;
		info.approvalStatus = listData.approvalStatus;
		info.reportType = MenuData.eReportType.DAMMY;	// 通常メールだからReportTypeはDAMMY
		info.protectFlg = refMenuMain.RecvMailProtectList[recvListNo];
		info.reportFlg = (int)MenuData.eReportType.DAMMY;	// 通常メールだからReportFlgはDAMMY
		info.sendUserName = listData.sendUserName;
		info.subject = listData.subject;
		info.battleId = listData.battleId;
		info.areaId = listData.areaId;
		info.battleNumber = listData.battleNumber;
		info.receivedFlag = listData.receivedFlag;
		info.surveyId = listData.surveyId;
		info.surveyActiveFlg = listData.surveyActiveFlg;
		info.surveyAnsweredFlg = listData.surveyAnsweredFlg;
		info.bRejectUser = bRejectUser;
		info.allSendFlg = listData.allSendFlg;
		// Must be set before InitMailArticle below, which reads it back as the article to show.
		MenuData.LastMailInfo = info;

		// 開封フラグを立ててサーバに通知
		if( listData.readFlg == (int)MenuData.eReadFlgType.NOT_READ){
			// Only an unread mail changes state: the entry is updated and stored back into
			// MailRecvList, the server is sent the old and new read flags with the protect flag,
			// and the unread count is requested again.
			listData.readFlg = (int)MenuData.eReadFlgType.READ;
			refMenuMain.MailRecvList[recvListNo] = listData;
            refMenuNetMain.SendReq_SetMailState((int)MenuData.eMailListType.RECEIVE, info.mailId, (int)MenuData.eReadFlgType.NOT_READ, (int)MenuData.eReadFlgType.READ, info.protectFlg);
			RequestUnreadMailNum();
		}

		refDispMain.ChangeMailRecvWindow();

		InitMailArticle();
	}

	private void InitMailList()
	{
		mail.bConvMsgIdReportResult = false;
		if( mail.scrollGUI == null )
		{
			mail.scrollGUI = new nsGUI.ScrollGUI();
		}
		// A new icon list is created on each list init, so icons from the previous list are not
		// kept.
		mail.mailIconList = new List<Texture2D>();
		// The list always reopens on the RECV tab; InitButtons follows so the buttons are
		// registered for that state.
		mail.nowWindow = eTabType.RECV;

		InitButtons();
	}

	//! 新規メール入力画面の初期化
	private void InitMailNew()
	{
		// Cleared and shrunk to capacity 0, so no address definitions carry over between compose
		// sessions.
		if( mailNew.strAdressDefinition == null )
		{
			mailNew.strAdressDefinition = new List<string>();
		}
		mailNew.strAdressDefinition.Clear();
		mailNew.strAdressDefinition.Capacity = 0;

		if( mailNew.scrollGUI == null )
		{
			mailNew.scrollGUI = new nsGUI.ScrollGUI();
		}

		// Send flags and the result are reset, so a new compose screen starts with no sending or
		// completion dialog pending in Update.
		mailNew.scrollGUI.DragScrollFlag = false;
		mailNew.bSendMailSuccess = false;
		mailNew.bSending = false;
		mailNew.bSendComp = false;
		mailNew.sendResult = 0;
		mailNew.hitStateLastName = enHitState.eHIT_NONE;
		mailNew.hitStateLastSubject = enHitState.eHIT_NONE;
		mailNew.hitStateLastContent = enHitState.eHIT_NONE;

		mailNew.strSendUser = ComUser.ComUserGetUserName();
		mailNew.strAdress = string.Empty;
		mailNew.strContent = string.Empty;
		mailNew.strSubject = string.Empty;

		// デフォルト書類
		int res = refDispMain.ResourceListMessageMail[2];
		// Hit images for ResourceListMessageMail slots 2, 3 and 4 are registered on every init.
		refFlashUI.AddRectHitImageId(res, 2537);
		res = refDispMain.ResourceListMessageMail[3];
		refFlashUI.AddRectHitImageId(res, 2594);
		res = refDispMain.ResourceListMessageMail[4];
		refFlashUI.AddRectHitImageId(res, 2604);

		if( mailNew.button == null )
		{
			mailNew.button = new ButtonUI();
		}
		mailNew.button.Initialize();
		res = refDispMain.ResourceListMessageMail[7];
		int hitId = 2551;
		// Uses the same hit id and 1–4 animation range as the buttonHitId and buttonAnim fields.
		mailNew.button.AddButton(res, hitId, DecideButtonNew_Send, 1, 2, 3, 4);

		// 全員へのメールボタンを追加
		if( ComDivision.GetMyDivisionId() >= 0 )
		{
			// The send-to-all button is added only when GetMyDivisionId returns 0 or more.
			res = refDispMain.ResourceListMessageMail[1];
			hitId = 2538;
			mailNew.button.AddButton(res, hitId, DecideButtonNew_SendAll, 1, 2, 3, 4);
		}
		
		// 受信情報をエントリーフィールドの初期データとして流し込む
		if( mailNew.mailInfo.mailId >= 0 )
		{
			// A mailId of 0 or more means compose starts from an existing mail; re-edit is checked
			// before reply, so it wins when both are set.
			if(mailNew.bReEdit)
			{
				if(mailNew.mailInfo.listReceiveUserData.Count > 0)
				{
					mailNew.strAdress = string.Empty;
					// Receiver names are joined with ", " and no trailing separator, so receivers
					// A, B and C give "A, B, C"; with no receivers the address stays empty.
					int cnt = mailNew.mailInfo.listReceiveUserData.Count;
					for( int i=0; i<cnt; i++ )
					{
						mailNew.strAdress += mailNew.mailInfo.listReceiveUserData[i].receiveUserName;
						if(i+1 != cnt){
							mailNew.strAdress += ", ";
						}
					}
				}
			}
			// 返信の場合
			else if( mailNew.bReply )
			{
				mailNew.strAdress = mailNew.mailInfo.sendUserName;
			}
			
			// A received mail gives "Re:" plus its subject and an empty body; a sent mail keeps
			// its subject and copies MailRecvBody as the body.
			if( mailNew.mailInfo.mailType == (int)MenuData.MailInfo.eMailType.RECV )
			{
				mailNew.strSubject = "Re:" + mailNew.mailInfo.subject;
			}
			else if( mailNew.mailInfo.mailType == (int)MenuData.MailInfo.eMailType.SEND )
			{
				mailNew.strSubject = mailNew.mailInfo.subject;
				mailNew.strContent = refMenuMain.MailRecvBody;
			}
		}
		else
		{
			// Without a source mail, only a preset sender name, if any, becomes the address; the
			// receiver list is emptied and is created first if it is null.
			if(mailNew.mailInfo.sendUserName != null){
				mailNew.strAdress = mailNew.mailInfo.sendUserName;
			}
			if(mailNew.mailInfo.listReceiveUserData == null){
				mailNew.mailInfo.listReceiveUserData = new List<MenuNetMailUserData>();
			}
			mailNew.mailInfo.listReceiveUserData.Clear();
			mailNew.mailInfo.listReceiveUserData.Capacity = 0;
		}

		// Both modes are cleared so they apply to this one init only; callers must set them again
		// before the next compose.
		mailNew.bReply = false;
		mailNew.bReEdit = false;
	}

	//! 開封画面の初期化
	private void InitMailArticle()
	{
		// Switching windowType here routes the next Update and OnGUI to the article routines
		// without going through dlgInit.
		windowType = eWindowType.ARTICLE;	// GUI状態

		mailArticle.mailInfo = MenuData.LastMailInfo;

		// The body is requested before the buttons are built, and nothing here waits for the
		// response.
		refMenuNetMain.SendReq_GetMailBody(mailArticle.mailInfo.mailId);

		
		if( mailArticle.scrollGUI == null )
		{
			mailArticle.scrollGUI = new nsGUI.ScrollGUI();
		}
		
		// メール開封画面の練兵場を流用したので、ボタンを生成
		if( mailArticle.buttonTop == null )
		{
			mailArticle.buttonTop = new ButtonUI();
		}
		if( mailArticle.buttonBottom == null )
		{
			mailArticle.buttonBottom = new ButtonUI();
		}
		// Both button sets are cleared before the arrows and the type-specific buttons are added,
		// so reopening an article does not keep the previous mail's buttons.
		mailArticle.buttonTop.Initialize();
		mailArticle.buttonBottom.Initialize();
		SetButtonArrow();
		SetButtonUnreadArrow();

		// reportFlg is checked first, so a battle report never reaches the mailType checks; a mail
		// that matches none of the three cases gets only the arrow buttons.
		if( mailArticle.mailInfo.reportFlg == (int)MenuData.eReportType.BATTLE_REPORT )
		{
			InitReportMail();
		}
		else if( mailArticle.mailInfo.mailType == (int)MenuData.MailInfo.eMailType.RECV )
		{
			InitRecvMail();
		}
		else if( mailArticle.mailInfo.mailType == (int)MenuData.MailInfo.eMailType.SEND )
		{
			InitSendMail();
		}

		mailArticle.hitStateLastName = enHitState.eHIT_NONE;
	}

	private void UpdateMailList()
	{
		mail.scrollGUI.Update();
		mail.button.Update();
	}

	//! 新規メール編集画面更新
	private void UpdateMailNew()
	{
		if( bDestroy )
		{
			return;
		}

		// GUIの更新
		mailNew.scrollGUI.Update();
		// The entry-field update runs between the scroll view and the button update each frame.
		UpdateEntryFieldNewMail();
		mailNew.button.Update();
	}

	//! 開封画面の更新
	private void UpdateMailArticle()
	{
		mailArticle.scrollGUI.Update();
		mailArticle.buttonTop.Update();
		mailArticle.buttonBottom.Update();
	}

	// 各GUI描画関数を
	private void OnGUIMailList()
	{
		// The NEW tab has no branch, so this routine draws nothing for it.
		if( mail.nowWindow == eTabType.RECV )
		{
			DrawGUIRecvMail();
		}
		else if( mail.nowWindow == eTabType.REPORT )
		{
			DrawGUIReport();
		}
		else if( mail.nowWindow == eTabType.SEND )
		{
			DrawGUISendMail();
		}
		else if( mail.nowWindow == eTabType.BLACK_LIST )
		{
			DrawGUIBlacklist();
		}
	}

	//! 新規メール編集画面描画
	private void OnGUIMailNew()
	{
		// GUI可否を保存
		bool bOldEnable = GUI.enabled;
		// Controls are also disabled while the global menu is open; the earlier value is restored
		// at the end, so OnGUI's own setting is not lost.
		GUI.enabled = !Common.ChkGMenu();

		// 各コントロールを描く前の状態
		if( bDestroy )
		{
			// 宛先エントリーフィールド
			GUI.TextField( new Rect( mailNewParam.宛先_X, mailNewParam.宛先_Y, mailNewParam.宛先_幅, mailNewParam.宛先_高さ ), mailNew.strAdress, mailNewParam.宛先_最大文字数 );
			// 件名エントリーフィールド
			GUI.TextField( new Rect( mailNewParam.件名_X, mailNewParam.件名_Y, mailNewParam.件名_幅, mailNewParam.件名_高さ ), mailNew.strSubject, mailNewParam.件名_最大文字数 );
		}
		else
		{
			// 宛先エントリーフィールド
			mailNew.strAdress = GUI.TextField( new Rect( mailNewParam.宛先_X, mailNewParam.宛先_Y, mailNewParam.宛先_幅, mailNewParam.宛先_高さ ), mailNew.strAdress, mailNewParam.宛先_最大文字数 );
			// 件名エントリーフィールド
			mailNew.strSubject = GUI.TextField( new Rect( mailNewParam.件名_X, mailNewParam.件名_Y, mailNewParam.件名_幅, mailNewParam.件名_高さ ), mailNew.strSubject, mailNewParam.件名_最大文字数 );
		}
		GUI.Label(new Rect(mailNewParam.送信者_X,mailNewParam.送信者_Y,mailNewParam.送信者_幅,mailNewParam.送信者_高さ),mailNew.strSendUser,this.guiSkin.customStyles[(int)MenuData.eCustomStyle.COMMON_LABEL]);
		System.DateTime now = System.DateTime.Now;
		// The header shows the device's local time with a two-digit year, redrawn every frame.
		GUI.Label(new Rect(mailNewParam.日時_X,mailNewParam.日時_Y,mailNewParam.日時_幅,mailNewParam.日時_高さ),now.ToString("yy/MM/dd HH:mm"),this.guiSkin.customStyles[(int)MenuData.eCustomStyle.COMMON_LABEL]);

		float height = 0;
		// Height of the whole body text at the body width; the scroll content uses this height,
		// while the text area is drawn with the view height plus this height.
		height = this.guiSkin.textArea.CalcHeight(new GUIContent(mailNew.strContent),mailNewParam.本文_幅);
		// スクロールビューの設定
		mailNew.scrollGUI.SetViewArea( mailNewParam.本文_X, mailNewParam.本文_Y, mailNewParam.本文_幅, mailNewParam.本文_高さ);
		mailNew.scrollGUI.SetContentArea( mailNewParam.本文_X, mailNewParam.本文_Y, mailNewParam.本文_幅, height );
		mailNew.scrollGUI.SetFakeVerticalScrollbar(mailNewParam.フェイクバーX,mailNewParam.フェイクバーY);

		// Begin and End must pair around the text area so it is clipped to, and scrolled within,
		// the view area set above.
		mailNew.scrollGUI.Begin();	// スクロールビュー開始

		// 本文エントリーフィールド
		if( bDestroy )
		{
			// While the window is being destroyed the fields are still drawn, but their return
			// values are dropped (as for the address and subject above), so typed text is not
			// stored.
			GUI.TextArea( new Rect( mailNewParam.本文_X, mailNewParam.本文_Y, mailNewParam.本文_幅, mailNewParam.本文_高さ + height ), mailNew.strContent, mailNewParam.本文_最大文字数 );
		}
		else
		{
			mailNew.strContent = GUI.TextArea( new Rect( mailNewParam.本文_X, mailNewParam.本文_Y, mailNewParam.本文_幅, mailNewParam.本文_高さ + height ), mailNew.strContent, mailNewParam.本文_最大文字数 );
		}

		mailNew.scrollGUI.End();	// スクロールビュー終了

		// enabled内容を復帰
		GUI.enabled = bOldEnable;
	}

	//-----------------------------------------------------------------------
	//  各ピースから使う型とメンバ
	//-----------------------------------------------------------------------
	// 表示中の画面（dlgInit, dlgUpdate, dlgOnGUI の並び）
	private enum eWindowType
	{
		LIST = 0,
		NEW,
		ARTICLE,
	}

	// タブ（ResourceListMessage[1 + タブ]のボタンの並び）
	private enum eTabType
	{
		REPORT = 0,
		RECV,
		SEND,
		NEW,
		BLACK_LIST,
	}

	// ダイアログの状態（dlgWaitDialog の並び）
	private enum eDialogState
	{
		NONE = 0,
		DELETE_CHECK_LIST_RECV,
		DELETE_CHECK_LIST_REPORT,
		DELETE_CHECK_LIST_SEND,
		CLEAR_CHECK_BLACKLIST,
		GET_REWARD_ALL,
		GET_REWARD_ALL_CAUTION,
		NEW_SEND_CONFIRM,
		NEW_SENDING,
		NEW_SEND_COMP,
		NEW_SEND_FAILED,
		ARTICLE_DELETE_MAIL,
		BATTLE_GET_REWARD2,
		ARTICLE_REGIST_BLACKLIST,
		ARTICLE_GET_REWARD,
		ARTICLE_GET_REWARD_CAUTION,
		ARTICLE_NOT_GET_REWARD,
		USER_LIST,
		CAUTION,
		REWARD_ERROR,
		REWARD_ALL_ERROR,

		/// <summary>
		/// NULL is an alias of NONE; BATTLE_GET_REWARD shares value 11 with ARTICLE_DELETE_MAIL, so
		/// both states use the same dlgWaitDialog slot.
		/// </summary>
		NULL = NONE,
		BATTLE_GET_REWARD = ARTICLE_DELETE_MAIL,	// 報酬受取済みの報告書の削除
	}

	// 記事のボタン（buttonReplaceTexDestList の添字）
	private enum eButtonTypeReport
	{
		DELETE_ON = 0,
		DELETE_OFF,
		GET_REWARD_ON,
		GET_REWARD_OFF,
		AREA_RESULT,
		SELECT_AREA_ON,
		SELECT_AREA_OFF,
		BLOCK_ON,
		BLOCK_OFF,
		/// <summary>
		/// Values 9 and 10 are skipped, so APPROVAL_MAIL and INVITE_CANCEL read the last two of the
		/// 13 entries in buttonReplaceTexDestList.
		/// </summary>
		APPROVAL_MAIL = 11,
		INVITE_CANCEL = 12,
	}

	// 記事の矢印（arrowHitIdList, arrowReplaceTexList～ の添字）
	private enum eButtonTypeArrow
	{
		UP = 0,
		LOW,
		UNREAD_UP,
		UNREAD_LOW,
	}

	// 一覧のレイアウト
	[Serializable]
	public class MailListParam
	{
		public float scrViewULX;
		public float scrViewULY;
		public float scrViewWidth;
		public float scrViewHeight;
		public float itemHeight;
		public float フェイクバーX;
		public float フェイクバーY;
		public int 保護メール最大件数;
		public float 保護チェック_X;
		public float 保護チェック_Y;
		public float 保護チェック_幅;
		public float 保護チェック_高さ;
		public float チェックBOX_X;
		public float チェックBOX_Y;
		public float チェックBOX_幅;
		public float チェックBOX_高さ;
		public float メールICON_X;
		public float メールICON_Y;
		public float メールICON_幅;
		public float メールICON_高さ;
		public float メールICON_報酬あり;
		public float 受信_件名_X;
		public float 受信_件名_Y;
		public float 受信_件名_W;
		public float 受信_送信者_X;
		public float 受信_送信者_Y;
		public float 受信_送信者_W;
		public float 受信_時間_X;
		public float 受信_時間_Y;
		public float 受信_時間_W;
		public float 報告書_結果_X;
		public float 報告書_結果_Y;
		public float 報告書_結果_W;
		public float 報告書_件名_X;
		public float 報告書_件名_Y;
		public float 報告書_件名_W;
		public float 報告書_時間_X;
		public float 報告書_時間_Y;
		public float 報告書_時間_W;
		public float 送信_件名_X;
		public float 送信_件名_Y;
		public float 送信_件名_W;
		public float 送信_送信先_X;
		public float 送信_送信先_Y;
		public float 送信_送信先_W;
		public float 送信_時間_X;
		public float 送信_時間_Y;
		public float 送信_時間_W;
		public float BL_名前_X;
		public float BL_名前_Y;
		public float BL_名前_W;
		public float BL_師団名_X;
		public float BL_師団名_Y;
		public float BL_師団名_W;
	}

	// 新規作成のレイアウト
	[Serializable]
	public class MailNewParam
	{
		public float 送信者_X;
		public float 送信者_Y;
		public float 送信者_幅;
		public float 送信者_高さ;
		public float 日時_X;
		public float 日時_Y;
		public float 日時_幅;
		public float 日時_高さ;
		/// <summary>
		/// Maximum lengths passed to GUI.TextField and GUI.TextArea; the defaults below stack the
		/// address at y 50, the subject at 90 and the body at 130, each entry field 40 tall.
		/// </summary>
		public int 宛先_最大文字数 = 15;
		public int 件名_最大文字数 = 15;
		public int 本文_最大文字数 = 5000;
		public float 宛先_X = 50.0f;
		public float 宛先_Y = 50.0f;
		public float 宛先_幅 = 300.0f;
		public float 宛先_高さ = 40.0f;
		public float 件名_X = 50.0f;
		public float 件名_Y = 90.0f;
		public float 件名_幅 = 300.0f;
		public float 件名_高さ = 40.0f;
		public float 本文_X = 25.0f;
		public float 本文_Y = 130.0f;
		public float 本文_幅 = 600.0f;
		public float 本文_高さ = 200.0f;
		public float フェイクバーX;
		public float フェイクバーY;
	}

	// 記事のレイアウト
	[Serializable]
	public class MailArticleParam
	{
		public float 送信者_X;
		public float 送信者_Y;
		public float 送信者_幅;
		public float 送信者_高さ;
		public float 宛先_X;
		public float 宛先_Y;
		public float 宛先_幅;
		public float 宛先_高さ;
		public float 件名_X;
		public float 件名_Y;
		public float 件名_幅;
		public float 件名_高さ;
		public float 日時_X;
		public float 日時_Y;
		public float 日時_幅;
		public float 日時_高さ;
		public float 本文_X;
		public float 本文_Y;
		public float 本文_幅;
		public float 本文_高さ;
		public float フェイクバーX;
		public float フェイクバーY;
	}

	// 一覧画面の状態
	private class MailMember
	{
		/// <summary>
		/// Current tab; it also decides which list GetMailIndexNo searches and which buttons
		/// ChangeButton leaves alone.
		/// </summary>
		public eTabType nowWindow;
		public nsGUI.ScrollGUI scrollGUI;
		public ButtonUI button;
		public ButtonUI.ButtonDelegate[] buttonFuncList;
		public List<Texture2D> mailIconList;
		public int selectMailIndex;
		public bool bGetNextPage;
		public bool bConvMsgIdReportResult;
	}

	// 新規作成画面の状態
	private class MailNewMember
	{
		/// <summary>
		/// Source mail for a reply or re-edit; a negative mailId means a blank compose.
		/// </summary>
		public MenuData.MailInfo mailInfo;
		public nsGUI.ScrollGUI scrollGUI;
		public ButtonUI button;
		public string strSendUser;
		public string strAdress;
		public string strSubject;
		public string strContent;
		public string[] strAdressMulti;
		public List<string> strAdressDefinition;
		public enHitState hitStateLastName;
		public enHitState hitStateLastSubject;
		public enHitState hitStateLastContent;
		public bool bReply;
		public bool bReEdit;
		/// <summary>
		/// Flags read by Update: bSending opens the sending notice, and bSendComp opens the result
		/// dialog using bSendMailSuccess and sendResult; each is cleared once its dialog is open.
		/// </summary>
		public bool bSending;
		public bool bSendComp;
		public bool bSendMailSuccess;
		public int sendResult;
	}

	// 記事画面の状態
	private class MailArticleMember
	{
		public MenuData.MailInfo mailInfo;
		public nsGUI.ScrollGUI scrollGUI;
		public ButtonUI buttonTop;
		public ButtonUI buttonBottom;
		public enHitState hitStateLastName;
		/// <summary>
		/// Filled by MakeReportBody with the stacked height of the report lines.
		/// </summary>
		public float totalBodyHeight;
	}

	//! 開いている記事のリストNo
	private int GetMailIndexNo()
	{
		return GetMailIndexNo(mailArticle.mailInfo.mailId);
	}

	//! メールIDのリストNo（送信タブは送信リスト、他は受信リスト）
	private int GetMailIndexNo(long mailId)
	{
		// Linear search by mailId: on the SEND tab only the send list is searched, on every other
		// tab only the receive list; a miss returns MenuData.DEFAULT_MAIL_INDEX.
		if (mail.nowWindow == eTabType.SEND)
		{
			for (int i = 0; i < refMenuMain.MailSendList.Count; i++)
			{
				if ((long)refMenuMain.MailSendList[i].mailId == mailId)
				{
					return i;
				}
			}
		}
		else
		{
			for (int i = 0; i < refMenuMain.MailRecvList.Count; i++)
			{
				if ((long)refMenuMain.MailRecvList[i].mailId == mailId)
				{
					return i;
				}
			}
		}
		return MenuData.DEFAULT_MAIL_INDEX;
	}

	//! mailNoより上の未読メール（無ければ-1）
	private int SearchUnreadMailUpper(int mailNo)
	{
		// Scans toward index 0 and returns the nearest unread mail above; mailNo 4 with unread
		// mails at 1 and 3 returns 3, and mailNo 0 returns -1 without reading the list.
		for (int i = mailNo - 1; i >= 0; i--)
		{
			if (refMenuMain.MailRecvList[i].readFlg == (short)MenuData.eReadFlgType.NOT_READ)
			{
				return i;
			}
		}
		return -1;
	}

	//! mailNoより下の未読メール（無ければmax）
	private int SearchUnreadMailLower(int mailNo, int max)
	{
		// Scans toward max and returns the nearest unread mail below, or max if none; with max 10
		// and mailNo 9 the loop does not run and 10 is returned.
		for (int i = mailNo + 1; i < max; i++)
		{
			if (refMenuMain.MailRecvList[i].readFlg == (short)MenuData.eReadFlgType.NOT_READ)
			{
				return i;
			}
		}
		return max;
	}

	//! 記事のボタンをクリア
	private void ResetButton()
	{
		mailArticle.buttonTop.Initialize();
		mailArticle.buttonBottom.Initialize();
	}

	//! 記事のボタンを配置
	private void SetButton(eButtonTypeReport type, MenuData.eResourceMessageMail buttonID, nsSWF_UV_ID.sprite_uv_data.eSPRITE_UV_DATA dotId, ButtonUI.ButtonDelegate func)
	{
		// The graphic is made by swapping texture buttonReplaceTexSrc for the type's entry in
		// buttonReplaceTexDestList and copying the dot animation onto the same resource; the
		// button is then added to buttonBottom.
		int res = refDispMain.ResourceListMessageMail[(int)buttonID];
		refFlashUI.ReplaceImageTex(res, buttonReplaceTexSrc, buttonReplaceTexDestList[(int)type]);
		refFlashUI.ReplaceImageAnime(refDispMain.ResourceListMessageMail[(int)MenuData.eResourceMessageMail.BUTTON_DOT], (int)dotId, res);
		mailArticle.buttonBottom.AddButton(res, buttonHitId, func, buttonAnim_InStart, buttonAnim_InEnd, buttonAnim_OutStart, buttonAnim_OutEnd);
	}

	//! 記事のボタンを押せない状態で配置
	private void SetButtonOff(eButtonTypeReport type, MenuData.eResourceMessageMail buttonID, nsSWF_UV_ID.sprite_uv_data.eSPRITE_UV_DATA dotId, ButtonUI.ButtonDelegate func)
	{
		SetButton(type, buttonID, dotId, func);
		// The button is added first and then disabled, so it is shown but cannot be pressed.
		mailArticle.buttonBottom.SetButtonEnable(refDispMain.ResourceListMessageMail[(int)buttonID], buttonHitId, false);
	}

	//! 未読▲▼ボタンを配置
	private void SetButtonUnreadArrow()
	{
		int res = refDispMain.ResourceListMessageMail[(int)MenuData.eResourceMessageMail.ARROW];
		// Both unread arrows share the ARROW resource and differ only by hit id and animation
		// range (11–14 for up, 16–19 for down).
		mailArticle.buttonBottom.AddButton(res, arrowHitIdList[(int)eButtonTypeArrow.UNREAD_UP], DecideButton_UnreadArrowUp, 11, 12, 13, 14);
		mailArticle.buttonBottom.AddButton(res, arrowHitIdList[(int)eButtonTypeArrow.UNREAD_LOW], DecideButton_UnreadArrowLow, 16, 17, 18, 19);

		// 送信メールに未読は無い
		bool bRecvList = (mail.nowWindow != eTabType.SEND);
		// On the SEND tab bRecvList is false, so both searches are skipped; there mailNo is an
		// index into the send list and would not match the receive list.
		int mailNo = GetMailIndexNo();
		int max = refMenuMain.MailRecvList.Count;
		// The up arrow shows only if an unread mail exists above; the down arrow shows only if
		// SearchUnreadMailLower returns less than max.
		SetDrawButtonArrow(eButtonTypeArrow.UNREAD_UP, bRecvList && SearchUnreadMailUpper(mailNo) >= 0);
		SetDrawButtonArrow(eButtonTypeArrow.UNREAD_LOW, bRecvList && SearchUnreadMailLower(mailNo, max) < max);
	}

	//! 矢印の表示・非表示（非表示なら押せない）
	private void SetDrawButtonArrow(eButtonTypeArrow type, bool flag)
	{
		int res = refDispMain.ResourceListMessageMail[(int)MenuData.eResourceMessageMail.ARROW];
		int i = (int)type;
		// The hit id and all three textures change together: each texture is replaced by itself
		// when shown and by -1 when hidden, so a hidden arrow also cannot be pressed.
		mailArticle.buttonBottom.SetButtonEnable(res, arrowHitIdList[i], flag);
		refFlashUI.ReplaceImageTex(res, arrowReplaceTexListNormal[i], flag ? arrowReplaceTexListNormal[i] : -1);
		refFlashUI.ReplaceImageTex(res, arrowReplaceTexListSelect[i], flag ? arrowReplaceTexListSelect[i] : -1);
		refFlashUI.ReplaceImageTex(res, arrowReplaceTexListShadow[i], flag ? arrowReplaceTexListShadow[i] : -1);
	}

	//! 他のタブのボタンを押せなくする（今のタブのボタンは Update～List で更新）
	private void ChangeButton()
	{
		// Positions match mail.buttonFuncList and buttonHitList, tying each list button to the tab
		// it belongs to.
		eTabType[] buttonTabList = new eTabType[]{ eTabType.RECV, eTabType.RECV, eTabType.SEND, eTabType.REPORT, eTabType.REPORT, eTabType.BLACK_LIST };
		int res = refDispMain.ResourceListMessage[(int)MenuData.eResourceMessage.BASE];
		for (int i = 0; i < buttonTabList.Length; i++)
		{
			// Only buttons of other tabs are disabled here and none are enabled, so the current
			// tab's buttons depend on the list update routines.
			if (buttonTabList[i] != mail.nowWindow)
			{
				mail.button.SetButtonEnable(res, buttonHitList[i], false);
			}
		}
	}

	//! タブの見出し
	private void ChangeCaption()
	{
		// Both captions play the animation listed for the current tab, so switching tabs must set
		// mail.nowWindow before calling this.
		refFlashUI.PlayAnimeOnce(refDispMain.ResourceListMessage[(int)MenuData.eResourceMessage.BASE], baseAnimList[(int)mail.nowWindow]);
		refFlashUI.PlayAnimeOnce(refDispMain.ResourceListMessage[(int)MenuData.eResourceMessage.ITEM], itemAnimList[(int)mail.nowWindow]);
	}

	//! 報告書本文の各行を本文枠に並べる
	private void MakeReportBody()
	{
		// Each report line is wrapped to the body width and placed below the previous one; with
		// 本文_Y 100 and line heights 20 and 30, the lines sit at 100 and 120 and the total height
		// is 50.
		float posY = mailArticleParam.本文_Y;
		for (int i = 0; i < refMenuMain.ReportBodyMsgList.Count; i++)
		{
			GuiMessage message = refMenuMain.ReportBodyMsgList[i];
			message.SetWordWidth((int)mailArticleParam.本文_幅);
			message.SetMsgPos(mailArticleParam.本文_X, posY);
			posY += message.getTotalHeight();
		}
		mailArticle.totalBodyHeight = posY - mailArticleParam.本文_Y;
	}

	//! タブボタンのアニメ（選択中はOFF）
	private void PlayAnimeTabButton(eTabType tab, bool bDecide)
	{
		// The selected tab plays the OFF animation and an unselected one the default animation;
		// tab resources sit at ResourceListMessage[1 + tab].
		refFlashUI.PlayAnimeOnce(refDispMain.ResourceListMessage[1 + (int)tab], bDecide
			? (short)nsCAMP_MESSAGE.camp_message_anm_data.ANM_INDEX_MESSAGE_BASE_BTN.INDEX_06_OFF
			: (short)nsCAMP_MESSAGE.camp_message_anm_data.ANM_INDEX_MESSAGE_BASE_BTN.INDEX_01_DEFAULT);
	}
	/// <summary>
	/// Wrappers that fix the tab and the selected flag, one pair per eTabType value.
	/// </summary>
	private void PlayAnimeReportButtonDecide()		{ PlayAnimeTabButton(eTabType.REPORT, true); }
	private void PlayAnimeReportButtonWait()		{ PlayAnimeTabButton(eTabType.REPORT, false); }
	private void PlayAnimeRecvButtonDecide()		{ PlayAnimeTabButton(eTabType.RECV, true); }
	private void PlayAnimeRecvButtonWait()			{ PlayAnimeTabButton(eTabType.RECV, false); }
	private void PlayAnimeSendButtonDecide()		{ PlayAnimeTabButton(eTabType.SEND, true); }
	private void PlayAnimeSendButtonWait()			{ PlayAnimeTabButton(eTabType.SEND, false); }
	private void PlayAnimeNewButtonDecide()			{ PlayAnimeTabButton(eTabType.NEW, true); }
	private void PlayAnimeNewButtonWait()			{ PlayAnimeTabButton(eTabType.NEW, false); }
	private void PlayAnimeBlacklistButtonDecide()	{ PlayAnimeTabButton(eTabType.BLACK_LIST, true); }
	private void PlayAnimeBlacklistButtonWait()		{ PlayAnimeTabButton(eTabType.BLACK_LIST, false); }
}
