/*
 * Runs the new-mail compose screen, covering ordinary mails and the division mails chosen by the
 * previous scene: Initialize and InitButtons prefill the address, subject and body, OnGUI draws
 * and edits them, and Update drives input and the send flow each frame. The send button checks for
 * NG words and validates the address, then opens a confirmation dialog. WaitDialog then walks
 * dialogState through confirm, sending and result, with SendMail issuing the network request and
 * CallBack_SendMail recording its result. DecideReturnButton picks the next scene and division
 * sequence from where the screen was opened and how the send ended, then sets bDestroy.
 * SetMailInfo should run before Initialize, because InitButtons reads mailInfo.
 */
using UnityEngine;

public class MenuWindow_MailNew : MenuWindow_Base
{

	/// <summary>
	/// Rectangle for the label that shows strSendUser, the logged-in user's name.
	/// </summary>
	public float _送信者_X;
	public float _送信者_Y;
	public float _送信者_幅;
	public float _送信者_高さ;

	/// <summary>
	/// Rectangle for the label showing the current local time, which is re-formatted every frame.
	/// </summary>
	public float _日時_X;
	public float _日時_Y;
	public float _日時_幅;
	public float _日時_高さ;

	// 宛先最大入力数
	public int _宛先_最大文字数 = 15;
 	/// <summary>
 	/// Maximum lengths passed to GUI.TextField and GUI.TextArea, which stop typing at these counts.
 	/// </summary>
 	public int _件名_最大文字数 = 15;
	public int _本文_最大文字数  = 5000;

	/// <summary>
	/// Rectangle for the address field. It is drawn as a read-only label for division mails and as
	/// an editable text field otherwise.
	/// </summary>
	public float _宛先_X = 50.0f;
	public float _宛先_Y = 50.0f;
	public float _宛先_幅 = 300.0f;
	public float _宛先_高さ = 40.0f;

	public float _件名_X = 50.0f;
	public float _件名_Y = 90.0f;
	public float _件名_幅 = 300.0f;
	public float _件名_高さ = 40.0f;

	/// <summary>
	/// Visible body rectangle, used as the scroll view area; the text area inside grows by the
	/// measured text height.
	/// </summary>
	public float _本文_X = 25.0f;
	public float _本文_Y = 130.0f;
	public float _本文_幅 = 600.0f;
	public float _本文_高さ = 200.0f;

	/// <summary>
	/// Position handed to scrollGUI.SetFakeVerticalScrollbar on every OnGUI pass.
	/// </summary>
	public float フェイクスクロールバー_X;
	public float フェイクスクロールバー_Y;

	//! テクスチャ情報参照用
	private FlashUI refFlashUI;
	//! ボタン制御クラス
	private ButtonUI button;
	/// <summary>
	/// Created once in Initialize with drag scrolling off; updated in Update only while no dialog,
	/// queued request or fade is pending.
	/// </summary>
	private nsGUI.ScrollGUI scrollGUI;

	/// <summary>
	/// Raw comma-split pieces of strAdress, rebuilt by each ShapingAddress call.
	/// </summary>
	private string[] strAdressMulti;
	/// <summary>
	/// Trimmed, de-duplicated recipients from ShapingAddress; SendMail sends this array and
	/// compares its first entry with TO_DIVISION_ALL.
	/// </summary>
	System.Collections.Generic.List<string> strAdressDefinition;

	/// <summary>
	/// Mail being replied to or acted on. InitButtons, SendMail, WaitSendMailComp and
	/// IsAdressToDivisionMail read its fields.
	/// </summary>
	private nsMenu.MenuData.MailInfo mailInfo;
    /// <summary>
    /// Set by InitMailInfo_Division; like IsAdressToDivisionMail, it makes the address a label and
    /// skips the address hover animation.
    /// </summary>
    private bool bDivisionMail = false;
	private string strSendUser = string.Empty;
    private string strAdress = string.Empty;
	private string strSubject = string.Empty;
	private string strContent = string.Empty;
    /// <summary>
    /// Set only when CallBack_SendMail gets 0. Once true, DecideSendButton ignores presses, and
    /// DecideReturnButton takes its success routes.
    /// </summary>
    private bool bSendMailSuccess = false;
	/// <summary>
	/// One-shot flags set in WaitDialog and cleared by Update after it opens the matching dialog.
	/// They keep WaitDialog returning true until the dialog reports CLOSE.
	/// </summary>
	private bool bSending = false;
	private bool bSendComp = false;
	/// <summary>
	/// Set when the screen is leaving. Update then does nothing, and OnGUI draws the fields without
	/// writing edits back.
	/// </summary>
	private bool bDestroy = false;
	/// <summary>
	/// Raw server result from CallBack_SendMail; 0 means success, and specific non-zero values pick
	/// dialog size, message and return route.
	/// </summary>
	private int  sendResult = 0;

	/// <summary>
	/// Set once the global menu has been checked, so later waiting frames can still leave toward
	/// the global menu scene.
	/// </summary>
	private bool bGMenu;
	
	//! 入力エリアボタンのアニメ調整用テンポラリ
	private enHitState hitStateLastName;
	/// <summary>
	/// Hit state from the previous frame for each input area, so the enter and leave animations
	/// play once per transition.
	/// </summary>
	private enHitState hitStateLastSubject;
	private enHitState hitStateLastContent;

	/// <summary>
	/// Current step of the dialog flow polled by WaitDialog; any value other than NONE also
	/// disables GUI input in OnGUI.
	/// </summary>
	private eDialogState dialogState;

	/// <summary>
	/// Normal flow is NONE, SEND_CONFIRM, SENDING, SEND_COMP, then NONE. SEND_FAILED replaces
	/// SEND_COMP on an error result, and CAUTION follows an NG word hit.
	/// </summary>
	private enum eDialogState
	{
		NONE = 0,
		SEND_CONFIRM,
		SENDING,
		SEND_COMP,
		SEND_FAILED,
		CAUTION
    }

	/// <summary>
	/// Cast to int for SendReq_SendNewMailList; both calls in SendMail pass TO_PERSON.
	/// </summary>
	private enum eMailSendType : int
	{
		TO_PERSON = 1,
		TO_DIVISION,
		FROM_SYSTEM
	}

	/// <summary>
	/// Stores the mail context; call it before Initialize so the prefill branches see it.
	/// </summary>
	public void SetMailInfo(nsMenu.MenuData.MailInfo mailInfo)
	{
		this.mailInfo = mailInfo;
	}

	//-----------------------------------------------------------
	//! 初期化（最初に一度だけ実行される）
	//-----------------------------------------------------------
	public void Initialize()
	{
        // Kept in prevScene because DecideReturnButton returns there after overwriting
        // MenuData.PrevScene.
        prevScene = nsMenu.MenuData.PrevScene;
		refFlashUI = nsCommon.Common.RefFlashUI();

		bDivisionMail = false;

        // The recipient list and scroll GUI are reused if Initialize runs again on the same
        // instance.
        if (strAdressDefinition == null)
        {
            strAdressDefinition = new System.Collections.Generic.List<string>();
        }

		if (scrollGUI == null)
		{
			scrollGUI = new nsGUI.ScrollGUI();
		}
		scrollGUI.DragScrollFlag = false;

		// Runs before the hit rectangles are registered; it also fills strAdress, strSubject and
		// strContent from the previous scene.
		InitButtons();
		
		// アタッチされたレイアウトへのボタンの設定
		int ResourceId = refDispMain.ResourceListMessageMail[2];
		// Registers the address, subject and body input areas; UpdateEntryField queries them with
		// the same resource and id pairs.
		refFlashUI.AddRectHitImageId(ResourceId, 2537); // ボタン範囲
		ResourceId = refDispMain.ResourceListMessageMail[3];
		refFlashUI.AddRectHitImageId(ResourceId, 2594); // ボタン範囲
		ResourceId = refDispMain.ResourceListMessageMail[4];
		refFlashUI.AddRectHitImageId(ResourceId, 2604); // ボタン範囲

		hitStateLastName = enHitState.eHIT_NONE;
		hitStateLastSubject = enHitState.eHIT_NONE;
		hitStateLastContent = enHitState.eHIT_NONE;

		// Sender shown is the current user, regardless of the mail being answered.
		strSendUser = nsCommon.ComUser.ComUserGetUserName();

		sendResult = 0;
		bGMenu = false;
    }

    /// <summary>
    /// Shows the send-all button only when arriving from the received or sent mail list and the
    /// user has a division (id 0 or more); otherwise its image is hidden.
    /// </summary>
    public void Start()
    {
		if ((nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV) ||
			(nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_SEND))
		{
			if (ComDivision.GetMyDivisionId() >= 0)
			{
				int ResourceId = refDispMain.ResourceListMessageMail[1];	
				int flaIndex = 2538;
				button.AddButton(ResourceId, flaIndex, DecideSendAllButton);
				refFlashUI.ReplaceImageTex(ResourceId, 2528, 2527); 
			}
			else
			{
				refFlashUI.SetDrawFlag(refDispMain.ResourceListMessageMail[1], false);
			}

		}
		else
		{
			refFlashUI.SetDrawFlag(refDispMain.ResourceListMessageMail[1], false);
		}
    }

    //-----------------------------------------------------------
    //! 更新（毎フレーム実行される、GUI描画後に呼び出される）
    //-----------------------------------------------------------
    public void Update()
	{
		if (bDestroy)
            return;

		// Global menu use is switched off first and only switched back on in the global-menu and
		// idle branches, so it stays off while waiting.
		nsCommon.Common.SetGMenuUse(false);
		if (nsCommon.Common.ChkGMenu())
        {
			nsCommon.Common.SetGMenuUse(true, ComGMenu.eScene.BASE_CAMP_ANOTHER);
			// Leaves for the global menu once it reports its next scene is ready, by setting the
			// scenes and bDestroy.
			if (nsCommon.Common.ChkGMenuNextSceneWait())
			{
				nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_NEW;
				nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.GLOBALMENU;
				bDestroy = true;
			}
			bGMenu = true;
        }
		else if (WaitDialog() || refMenuNetMain.GetQueCount() > 0 || !GUIFader.IsEndFadeIn())
		{
			// First waiting frame after the confirm dialog closed: opens the sending notice once,
			// then clears bSending.
			if ((dialogState == eDialogState.SENDING) && (bSending == true))
            {
				refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S);
				refMenuMain.SetCommonDialogMsg( nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SENDING );
				bSending = false;
            }
			else if ((dialogState == eDialogState.SEND_COMP) && (bSendComp == true))
            {
				if (bSendMailSuccess)
				{
					MenuDialog_Base.eButtonType[] ComBtnTypes = new MenuDialog_Base.eButtonType[1];
					ComBtnTypes[0] = MenuDialog_Base.eButtonType.OK;

					// Success text depends on the originating scene; banish, accept, reject and
					// invite-cancel messages include mailInfo.sendUserName, and accept and reject
					// also include the division name.
					if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.PROFILE_BANISH)
					{
						refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, ComBtnTypes);
						refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_COMP_BANISHED, mailInfo.sendUserName);
					}
					else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_AUTH_PERMIT)
					{
						refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_M, ComBtnTypes);
						refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_COMP_REQUEST_ACCEPT, mailInfo.sendUserName, ComDivision.NetGetUserDivision.divisionName);
					}
					else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_AUTH_REJECT)
					{
						refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_M, ComBtnTypes);
						refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_COMP_REQUEST_REJECT, mailInfo.sendUserName, ComDivision.NetGetUserDivision.divisionName);
					}
					else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_AUTH_INVITE_CANCEL)
					{
						refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_M, ComBtnTypes);
						refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_COMP_INVITE_CANCEL, mailInfo.sendUserName);
					}
					else
					{
						refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, ComBtnTypes);
						refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_COMP);
					}
				}
				else
				{
					// Moves to SEND_FAILED so WaitCaution handles the OK press; the dialog opens
					// with its own sound muted because the warning sound has just played.
					nsStronghold.ComStronghold.Sound.PlaySeWarning();
					dialogState = eDialogState.SEND_FAILED;

					MenuDialog_Base.eButtonType[] ComBtnTypes = new MenuDialog_Base.eButtonType[1];
					ComBtnTypes[0] = MenuDialog_Base.eButtonType.OK;
					// Results 169, 170 and 171 use the larger WINDOW_M window; all other failures
					// use WINDOW_S.
					if(sendResult == 169 || 
						sendResult == 170 ||
						sendResult == 171)
					{	//!<追加フレーム分のメッセージを取得する。
						refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_M, ComBtnTypes);
					}
					else
					{
						refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, ComBtnTypes);
					}
					
					// Only result 171 passes the recipient name into the error message.
					if(sendResult == 171)
					{	//!<返信に成功したがメンバーは既に脱退していたため、申請取り消し文を送信。掲示板など登録を消す為、引数を渡す。
						refMenuMain.SetCommonDialogMsg(GetErrorMsg(sendResult),mailInfo.sendUserName);
					}
					else
					{
						refMenuMain.SetCommonDialogMsg(GetErrorMsg(sendResult));
					}
				}
				bSendComp = false;
            }
			else if (bGMenu &&
				((nsCommon.Common.GetGMenuNextScene() == 0) || 
				(nsCommon.Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_DECK) || 
				(nsCommon.Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_SHOP) || 
				(nsCommon.Common.GetGMenuNextScene() == ComGMenu.eScene.DIVISION) || 
				(nsCommon.Common.GetGMenuNextScene() == ComGMenu.eScene.ARENA_TOP) || 
				(nsCommon.Common.GetGMenuNextScene() == ComGMenu.eScene.WORLD_MAP) || 
				(nsCommon.Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_COMP) || 
				(nsCommon.Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_STOCK) || 
				(nsCommon.Common.GetGMenuNextScene() == ComGMenu.eScene.MISSION)))
            {
				nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_NEW;
				nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.GLOBALMENU;
				bDestroy = true;
            }
			else if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_GMENU_CARD_LIST))
				{
					if (bGMenu)
					{
						if (nsCommon.Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_LIST)
						{
							nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_NEW;
							nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.GLOBALMENU;
							bDestroy = true;
						}
					}
				}
		}
		else
        {
			// Idle frame: re-enables the global menu and updates scrolling, input-area animations
			// and buttons, which may fire the Decide callbacks.
			nsCommon.Common.SetGMenuUse(true, ComGMenu.eScene.BASE_CAMP_ANOTHER);
			if (!bDestroy)
            {
				scrollGUI.Update();
				UpdateEntryField();
				button.Update();
			}
		}
    }

    //-----------------------------------------------------------
    //! 描画（毎フレーム実行される）
    //-----------------------------------------------------------
    public void OnGUI()
    {
	    // Division mails show the address as a label, so it cannot be edited.
	    bool isDivision = IsAdressToDivisionMail()|| bDivisionMail;
		GUI.skin = guiSkin;

		// Disables every GUI control while a dialog is active, a request is queued or the screen
		// is leaving.
		if ((dialogState != eDialogState.NONE) || (refMenuNetMain.GetQueCount() > 0) || bDestroy)
        {
			GUI.enabled = false;
        }
        else
        {
	        GUI.enabled = true;
        }

		GUI.depth = 6;

		nsCommon.Common.SetupResolutionForGUI();

		// While leaving, the fields are still drawn but their return values are discarded, so the
		// text stays as it was.
		if (bDestroy)
        {
			if (isDivision)
			{
				GUI.Label(new Rect(_宛先_X, _宛先_Y, _宛先_幅, _宛先_高さ), strAdress, guiSkin.customStyles[8]);
			}
			else
			{
				GUI.TextField(new Rect(_宛先_X, _宛先_Y, _宛先_幅, _宛先_高さ), strAdress, _宛先_最大文字数);
			}
			GUI.TextField(new Rect(_件名_X, _件名_Y, _件名_幅, _件名_高さ), strSubject, _件名_最大文字数);
        }
        else
        {
			if (isDivision)
			{
				GUI.Label(new Rect(_宛先_X, _宛先_Y, _宛先_幅, _宛先_高さ), strAdress, guiSkin.customStyles[8]);
			}
			else
			{
				strAdress = GUI.TextField(new Rect(_宛先_X, _宛先_Y, _宛先_幅, _宛先_高さ), strAdress, _宛先_最大文字数);
			}
			strSubject = GUI.TextField(new Rect(_件名_X, _件名_Y, _件名_幅, _件名_高さ), strSubject, _件名_最大文字数);
		}

		GUI.Label(new Rect(_送信者_X, _送信者_Y, _送信者_幅, _送信者_高さ),strSendUser, guiSkin.customStyles[8]);

        // Shows the local clock at draw time, e.g. 24/03/05 14:07 for two-digit year/month/day and
        // 24-hour time.
        System.DateTime sendDate = System.DateTime.Now;
		GUI.Label(new Rect(_日時_X, _日時_Y, _日時_幅, _日時_高さ), sendDate.ToString("yy/MM/dd HH:mm"), guiSkin.customStyles[8]);

	    // Height the body text needs at the body width; it sizes the scroll content. The text area
	    // is drawn _本文_高さ taller, e.g. 200 + 300 = 500 for 300 pixels of text.
	    float height = guiSkin.textArea.CalcHeight(new GUIContent(strContent), _本文_幅);

		// スクロールビュー領域を設定
		scrollGUI.SetViewArea(_本文_X, _本文_Y, _本文_幅, _本文_高さ);
		// スクロールの内容領域を設定
		scrollGUI.SetContentArea(_本文_X, _本文_Y, _本文_幅, height);

		scrollGUI.SetFakeVerticalScrollbar(フェイクスクロールバー_X, フェイクスクロールバー_Y);

		// スクロールビュー開始
		scrollGUI.Begin();

		if (bDestroy)
        {
			// 本文
			GUI.TextArea(new Rect(_本文_X, _本文_Y, _本文_幅, _本文_高さ+height), strContent, _本文_最大文字数);
        }
        else
		{
			// 本文
			strContent = GUI.TextArea(new Rect(_本文_X, _本文_Y, _本文_幅, _本文_高さ+height), strContent, _本文_最大文字数);
		}

		// スクロールビュー終了
		scrollGUI.End();

		// Clears the skin so GUI code drawn later does not inherit it.
		GUI.skin = null;

	}

	//-----------------------------------------------------------
	//! ボタン関連初期化
	//-----------------------------------------------------------
	private void InitButtons()
    {
		// ボタンコントローラー作成
		if (button == null)
        {
			button = new ButtonUI();
        }

		button.Initialize();
		
		// 送信ボタン
		int ResourceId = refDispMain.ResourceListMessageMail[7];
		int flaIndex = 2551;
		button.AddButton(ResourceId, flaIndex, DecideSendButton);

		//! 遷移元シーン判定を行い、リソースを切り替える
		if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_TOP)
		{
			refFlashUI.ReplaceImageTex(ResourceId, 2534, 2568);	//送信ボタン（部隊申請用のボタンに交換）
			InitMailInfo_Division(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_APPLY_TITLE, nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_APPLY);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_PENDING)
		{
			refFlashUI.ReplaceImageTex(ResourceId, 2534, 2569);	//送信ボタン（部隊申請キャンセルのボタンに交換）
			InitMailInfo_Division(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_CANCEL_TITLE, nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_CANCEL);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_AUTH_PERMIT)
		{
			refFlashUI.ReplaceImageTex(ResourceId, 2534, 2570);	//送信ボタン（部隊申請受理のボタンに交換）
			InitMailInfo_Division(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_ACCEPT_TITLE, nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_ACCEPT);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_AUTH_REJECT)
		{
			refFlashUI.ReplaceImageTex(ResourceId, 2534, 2571);	//送信ボタン（部隊申請拒否のボタンに交換）
			InitMailInfo_Division(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_REJECT_TITLE, nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_REJECT, ComDivision.NetGetUserDivision.divisionName);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.PROFILE_INVITATION)
		{
			refFlashUI.ReplaceImageTex(ResourceId, 2534, 2574);	//送信ボタン（勧誘のボタンに交換）
			InitMailInfo_Division(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_REQUEST_TITLE, nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_REQUEST, ComDivision.NetGetUserDivision.divisionName);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_AUTH_INVITE_CANCEL)
		{
			refFlashUI.ReplaceImageTex(ResourceId, 2534, 2572);	//送信ボタン（申請取消のボタンに交換）
			InitMailInfo_Division(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_REQUEST_CANCEL_TITLE, nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_REQUEST_CANCEL);
		}
		else if ((nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_APPROVAL) && (mailInfo.divisionApplyType == 5))
		{
			refFlashUI.ReplaceImageTex(ResourceId, 2534, 2566);	// 人材紹介（部隊申請に同意するのボタンに交換）
			InitMailInfo_Division(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_INVITE_AGREE_TITLE, nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_REQUEST_AGREE);
		}
		else if ((nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_INVITE_CANCEL) && (mailInfo.divisionApplyType == 5))
		{
			refFlashUI.ReplaceImageTex(ResourceId, 2534, 2567);	// 人材紹介（部隊申請キャンセル同意のボタンに交換）
			InitMailInfo_Division(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_INVITE_AGREE_TITLE, nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_REQUEST_AGREE_CANCEL);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.PROFILE_BANISH)
		{
			refFlashUI.ReplaceImageTex(ResourceId, 2534, 2573);	//送信ボタン（追放のボタンに交換）
			InitMailInfo_Division(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_BANISH_TITLE, nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_BANISH);
		}
		else
		{
			refFlashUI.ReplaceImageTex(ResourceId, 2534, 2525);	//送信ボタン（通常のメールの送信ボタンに交換）
			refFlashUI.ReplaceImageAnime(refDispMain.ResourceListMessageMail[6], 2555, refDispMain.ResourceListMessageMail[7]);
			InitMailInfo_Normal();
		}
		// Applies the send button's animation to whichever image this branch chose.
		refFlashUI.ReplaceImageAnime(refDispMain.ResourceListMessageMail[6], 2555, ResourceId);

		// 戻るボタン
		ResourceId = refDispMain.ResourceReturnButton;	
		button.AddButton(ResourceId, (int)nsMenu.MenuData.buttonHitIdReturn, DecideReturnButton, nsMenu.MenuData.buttonLabelReturn_InS, 
			nsMenu.MenuData.buttonLabelReturn_InE, nsMenu.MenuData.buttonLabelReturn_OutS, nsMenu.MenuData.buttonLabelReturn_OutE);
    }

	/// <summary>
	/// A mailId of 0 or more means a reply: the address is the sender, type 1 prefixes "Re:", and
	/// type 3 copies the subject and the received body. With a negative mailId, only a non-null
	/// sendUserName is prefilled.
	/// </summary>
	private void InitMailInfo_Normal()
	{
		if (mailInfo.mailId >= 0)
		{
			// メールを返信する場合はユーザー名が指定されている
			strAdress = mailInfo.sendUserName;
			
			if (mailInfo.mailType == 1)
			{
				strSubject = "Re:" + mailInfo.subject;
			}
			else if (mailInfo.mailType == 3)
			{
				strSubject = mailInfo.subject;
				strContent = refMenuMain.MailRecvBody;
			}
		}
		else if (mailInfo.sendUserName != null)
		{
			strAdress = mailInfo.sendUserName;
		}
	}

	/// <summary>
	/// Fills subject and body from message ids, formatting the body with ComArgs. The address
	/// becomes the division name when IsAdressToDivisionMail holds, and the original sender
	/// otherwise.
	/// </summary>
	private void InitMailInfo_Division(nsMsgEnum.MsgEnumData.eMsgNum msgIdSubject, nsMsgEnum.MsgEnumData.eMsgNum msgIdContent, params object[] ComArgs)
	{
		bDivisionMail = true;

		GuiMessage subject = new GuiMessage();
		subject.SetMessage(msgIdSubject, 0, 0);
        
		GuiMessage content = new GuiMessage();
        content.SetMessage(msgIdContent, 0, 0, ComArgs);

		if (IsAdressToDivisionMail())
		{
			strAdress = ComDivision.NetGetDivision.divisionName;
		}
		else
		{
			strAdress = mailInfo.sendUserName;
		}
        strSubject = subject.GetMessage();
        strContent = content.GetMessage();
    }

	//-----------------------------------------------------------
	//! 入力エリアボタンの描画前処理
	//-----------------------------------------------------------
	public void UpdateEntryField()
	{
		int ResourceId;
		enHitState res;

		if (!IsAdressToDivisionMail() && !bDivisionMail)
		{
			ResourceId = refDispMain.ResourceListMessageMail[2];
			res = refFlashUI.CheckClickHitPos(ResourceId, 2537);
			if ((res == enHitState.eHIT_RANGE)	&& (hitStateLastName == enHitState.eHIT_NONE))
			{
				refFlashUI.PlayAnimeOnce(ResourceId, 1, 2);
			}
			else if ((res == enHitState.eHIT_NONE) && (hitStateLastName == enHitState.eHIT_RANGE))
			{
				refFlashUI.PlayAnimeOnce(ResourceId, 3, 4);
			}
			hitStateLastName = res;
		}

		ResourceId = refDispMain.ResourceListMessageMail[3];
		res = refFlashUI.CheckClickHitPos(ResourceId, 2594);
		if ((res == enHitState.eHIT_RANGE)	&& (hitStateLastSubject == enHitState.eHIT_NONE))
		{
			refFlashUI.PlayAnimeOnce(ResourceId, 1, 2);
		}
		else if ((res == enHitState.eHIT_NONE) && (hitStateLastSubject == enHitState.eHIT_RANGE))
		{
			refFlashUI.PlayAnimeOnce(ResourceId, 3, 4);
		}
		hitStateLastSubject = res;

		ResourceId = refDispMain.ResourceListMessageMail[4];
		res = refFlashUI.CheckClickHitPos(ResourceId, 2604);
		if ((res == enHitState.eHIT_RANGE)	&& (hitStateLastContent == enHitState.eHIT_NONE))
		{
			refFlashUI.PlayAnimeOnce(ResourceId, 1, 2);
		}
		else if ((res == enHitState.eHIT_NONE) && (hitStateLastContent == enHitState.eHIT_RANGE))
		{
			refFlashUI.PlayAnimeOnce(ResourceId, 3, 4);
		}
		hitStateLastContent = res;

    }
 
	/// <summary>
	/// Returns -1 when no address is left, -2 when the trimmed subject is empty, and 0 otherwise.
	/// For example " a, b,,a " is trimmed, split into "a", " b", "" and "a", and counted as 3,
	/// while the list keeps "a" and "b".
	/// </summary>
	private int ShapingAddress()
    {
		strAdress = strAdress.Trim();

		strAdressMulti = strAdress.Split(new char[]{','});

		if (strAdressMulti.Length == 0)
        {
            return -1;
        }

		int size = 0;
       	// The list is cleared on every call, so a second send attempt does not inherit recipients
       	// from the first.
       	strAdressDefinition.Clear();
        strAdressDefinition.Capacity = 0;

		for (var i = 0; i < strAdressMulti.Length; ++i)
		{
			if (strAdressMulti[i].Length > 0 && strAdressMulti[i].IndexOf(',') != 0)
			{
	        	strAdressMulti[i] = strAdressMulti[i].Trim();
	 			++size;

				Debug.Log ("MailTo:"
					 + strAdressMulti[i]);

				if (!strAdressDefinition.Contains(strAdressMulti[i]))
				{
					strAdressDefinition.Add(strAdressMulti[i]);
				}
			}
		}

		if (size == 0)
		{
			return -1;
		}

        // The subject is trimmed in place, so the trimmed text is also what gets sent.
        strSubject = strSubject.Trim();
        if (strSubject.Length == 0)
        {
            return -2;
        }

		return 0;
    }

	/// <summary>
	/// The originating scene chooses the division request, with join ids and user ids taken from
	/// mailInfo or MenuData. Any other scene sends to the recipient list, and the last argument is
	/// 1 when the first recipient is TO_DIVISION_ALL. The result callback is registered after the
	/// request is queued.
	/// </summary>
	private void SendMail()
	{
		if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_TOP)
		{
			// 部隊に参加希望
			refMenuNetMain.SendReq_SendJoinRequestMail(ComDivision.GetDivisionId(), strSubject, strContent);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_PENDING)
		{
			// 部隊への参加希望取消し
			refMenuNetMain.SendReq_SendJoinRequestCancelMail(ComDivision.GetDivisionId(), strSubject, strContent);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_AUTH_PERMIT)
		{
			// 部隊への参加希望許可
			refMenuNetMain.SendReq_SendJoinAuthMail(ComDivision.GetDivisionId(), mailInfo.divisionApplyJoinId, strSubject, strContent, 1);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_AUTH_REJECT)
		{
			// 部隊への参加希望拒否
			refMenuNetMain.SendReq_SendJoinAuthMail(ComDivision.GetDivisionId(), mailInfo.divisionApplyJoinId, strSubject, strContent, 0);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.PROFILE_INVITATION)
		{
			// 勧誘
			refMenuNetMain.SendReq_SendInviteMail(ComDivision.GetMyDivisionId(), nsMenu.MenuData.lastProfileUserId, strSubject, strContent);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_AUTH_INVITE_CANCEL)
		{
			// 勧誘取消し
			refMenuNetMain.SendReq_SendInviteCancelMail(ComDivision.GetMyDivisionId(), mailInfo.sendUserId, strSubject, strContent);
		}
		else if ((nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_APPROVAL) && (mailInfo.divisionApplyType == 5))
		{
			// 人材招聘への回答
			refMenuNetMain.SendReq_SendInviteAgreeMail(mailInfo.divisionId, mailInfo.divisionApplyJoinId, strSubject, strContent, 1);
		}
		else if ((nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_INVITE_CANCEL) && (mailInfo.divisionApplyType == 5))
		{
			// 人材招聘キャンセル
			refMenuNetMain.SendReq_SendInviteAgreeMail(mailInfo.divisionId, mailInfo.divisionApplyJoinId, strSubject, strContent, 0);
		}
		else if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.PROFILE_BANISH)
		{
			// 部隊からの追放
			refMenuNetMain.SendReq_SendBanishMail(ComDivision.GetMyDivisionId(), mailInfo.sendUserId, strSubject, strContent);
		}
		else if (strAdressDefinition[0] == nsMenu.MenuData.TO_DIVISION_ALL)	
		{
			//全体送信
			refMenuNetMain.SendReq_SendNewMailList((int)eMailSendType.TO_PERSON, strAdressDefinition.ToArray(), strSubject, strContent, 1);
		}
		else
		{
			//送信
			refMenuNetMain.SendReq_SendNewMailList((int)eMailSendType.TO_PERSON, strAdressDefinition.ToArray(), strSubject, strContent, 0);
		}

		refMenuMain.SetCbNetRecvEvent(CallBack_SendMail);
	}

	/// <summary>
	/// Stores the raw result for the dialog and return logic; every branch other than 0 sets
	/// failure.
	/// </summary>
	private void CallBack_SendMail(int result)
	{		
		sendResult = result;

		if (result == 0)
		{
			// リクエスト成功
			bSendMailSuccess = true;
		}
		else if ((result == 20) ||
				 (result == 154) ||
				 (result == 157) ||
				 (result == 163) ||
				 (result == 164) ||
				 (result == 165) ||
				 (result == 168) ||
				 (result == 169) ||
				 (result == 170) ||
				 (result == 171) ||
				 (result == 190))
		{
			// リクエスト失敗
			bSendMailSuccess = false;
		}
		else
		{
			// それ以外は全部エラーとする
			bSendMailSuccess = false;
		}
	}

	/// <summary>
	/// The address, subject and body are checked for NG words in that order, and the first hit
	/// opens the caution dialog. Only when all three pass is the address shaped and the
	/// confirmation dialog opened.
	/// </summary>
	private void DecideSendButton()
	{
		// 既に送信された場合は何もしない
		if (bSendMailSuccess)
			return;

		if (ComNGWord.IsContainNGWord(ref strAdress, ComNGWord.eSearchType.NORMAL))	// 宛先
		{
			// NGワードを含むので、入力できない
			nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
			dialogState = eDialogState.CAUTION;
		}
		else if (ComNGWord.IsContainNGWord(ref strSubject, ComNGWord.eSearchType.NORMAL))	// 件名
		{
			// NGワードを含むので、入力できない
			nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
			dialogState = eDialogState.CAUTION;
		}
		else if (ComNGWord.IsContainNGWord(ref strContent, ComNGWord.eSearchType.NORMAL))	// 本文
		{
			// NGワードを含むので、入力できない
			nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
			dialogState = eDialogState.CAUTION;
		}
		else
		{
			// 送信先、件名、本文のデータ整形を行う
			int result = ShapingAddress();

			// エラーが無ければ、送信確認メッセージを表示する。
			if (result == 0)
			{
				dialogState = eDialogState.SEND_CONFIRM;
				MenuDialog_Base.eButtonType[] ComBtnTypes = new MenuDialog_Base.eButtonType[2];
				ComBtnTypes[0] = MenuDialog_Base.eButtonType.YES;
				ComBtnTypes[1] = MenuDialog_Base.eButtonType.NO;
				refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, ComBtnTypes);
				refMenuMain.SetCommonDialogMsg( nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_CONFIRM );
			}
			else
			{
				// エラーが発生していたら、エラーメッセージを表示する。
				nsStronghold.ComStronghold.Sound.PlaySeWarning();
				dialogState = eDialogState.SEND_FAILED;
                
				MenuDialog_Base.eButtonType[] ComBtnTypes = new MenuDialog_Base.eButtonType[1];
				ComBtnTypes[0] = MenuDialog_Base.eButtonType.OK;
				refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, ComBtnTypes);

				// ShapingAddress codes map to messages: -1 for a missing address, -2 for a missing
				// subject, and a general failure text otherwise.
				if (result == -1)
				{
					refMenuMain.SetCommonDialogMsg( nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE_NO_ADDRESS );
				}
				else if (result == -2)
				{
					refMenuMain.SetCommonDialogMsg( nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE_NO_SUBJECT );
				}
				else
				{
					refMenuMain.SetCommonDialogMsg( nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE );
				}
			}
		}
	}

	// 管轄全体送信ボタン
	private void DecideSendAllButton()
	{
		nsStronghold.ComStronghold.Sound.PlaySeButton();
		strAdress = nsMenu.MenuData.TO_DIVISION_ALL;
	}

	// 戻るボタン
	private void DecideReturnButton()
	{
		nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
		//! **********************************************************
		//! 画面切り替え用情報切り替え
		if ((prevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_APPROVAL) ||
			(prevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_INVITE_CANCEL))
		{
			prevScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV;
		}

		GUIFader.StartFadeOut();
		nsMenu.MenuData.NextScene = prevScene;
		nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_NEW;
		//! **********************************************************

		if (nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.DIVISION_TOP)
		{
			if (bSendMailSuccess == true)
			{
				ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
				ComDivision.SetNextSequence(ComDivision.eDivSeq.JOIN_APPLYING, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
			}
			else if (sendResult == 168)
			{
				nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.STRONGHOLD;
				ComDivision.SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
			}
			else
			{
				ComDivision.SetNextSequence(ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
			}
		}
		else if (nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.DIVISION_PENDING)
		{
			if (bSendMailSuccess == true)
			{
				ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
				if (ComDivision.GetMyDivisionState() == ComDivision.eDivState.JOIN_MERGE_APPLYING)
				{
					nsCommon.Common.DebugLog("Success Division merge Cancel.");
					ComDivision.SetNextSequence(ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
					ComDivision.NetMain.SendReqGetDivision(ComDivision.GetMyDivisionId());
				}
				else if (ComDivision.GetMyDivisionState() == ComDivision.eDivState.JOIN_APPLYING)
				{
					nsCommon.Common.DebugLog("Success Division normal Cancel.");
					ComDivision.SetNextSequence(ComDivision.eDivSeq.PREV_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
				}
			}
			else if (sendResult == 154)
			{
				ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
				ComDivision.SetNextSequence(ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
			}
			else if ((sendResult == 164)
					 || (sendResult == 168))
			{
				nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.DIVISION_PENDING;
				ComDivision.SetNextSequence(ComDivision.eDivSeq.PREV_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
			}
			else
			{
				ComDivision.SetNextSequence(ComDivision.eDivSeq.JOIN_APPLYING, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
			}
		}
		else if ((nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.DIVISION_AUTH_PERMIT) ||
				 (nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.DIVISION_AUTH_REJECT) ||
				 (nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.DIVISION_AUTH_INVITE_CANCEL))
		{
			if (bSendMailSuccess == true)
			{
				ComDivision.NetMain.SendReqApplyJoinList();
				ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
			}
			ComDivision.SetNextSequence(ComDivision.eDivSeq.JOIN_PERMIT, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
		}
		else if (prevScene == nsMenu.MenuData.eScene.PROFILE_BANISH)
		{
			ComDivision.NetMain.SendReqMemberListSortHonor();
			ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();

			//! 追放申請済かどうかボタンを制御するフラグ
			if (bSendMailSuccess == true)
			{
				refMenuMain.DivisionBanishFlag = false;
				ComDivision.SetNextSequence(ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
				nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.DIVISION_MEMBERLIST_BANISH;
				bDestroy = true;
				return;
			}
		}

		if ((nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.PROFILE_INVITATION) ||
			(nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.PROFILE_APPOINT) ||
			(nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.PROFILE_BANISH) ||
			(nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.PROFILE_DISMISSAL))
		{
			refMenuNetMain.SendReq_GetProfile(nsMenu.MenuData.lastProfileUserId);
			nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.PROFILE;
		}

		bDestroy = true;
	}

	/// <summary>
	/// Returns true while the dialog flow should block input. YES on confirm sends and sets
	/// bSending, and the dialog's CLOSE moves to SENDING. An empty queue sets bSendComp, and CLOSE
	/// then moves to SEND_COMP. An OK on the result or caution dialog resets to NONE and returns
	/// false.
	/// </summary>
	private bool WaitDialog()
	{
		bool result = true;
		bool bReqNetwork = false;

		if (dialogState == eDialogState.SEND_CONFIRM)
		{
			bReqNetwork = WaitSendConfirm();
			if (bReqNetwork)
			{
				bSending = true;
			}
		}
		else if (dialogState == eDialogState.SENDING)
		{
			bReqNetwork = WaitSendingMail();
			if (bReqNetwork)
			{
				bSendComp = true;
			}
		}
		else if (dialogState == eDialogState.SEND_COMP)
		{
			bReqNetwork = WaitSendMailComp();
		}
		else if (dialogState == eDialogState.SEND_FAILED)
		{
			bReqNetwork = WaitCaution();
		}
		else if (dialogState == eDialogState.CAUTION)
		{
			bReqNetwork = WaitCaution();
		}
		else
		{
			result = false;
		}

		// The one-shot flags take priority, keeping the result true until Update has opened the
		// next dialog.
		if (bSending)
		{
			if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
			{
				dialogState = eDialogState.SENDING;
			}
			result = true;
		}
		else if (bSendComp)
		{
			if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
			{
				dialogState = eDialogState.SEND_COMP;
			} 
			result = true;
		}
		else if (bReqNetwork)
		{
			dialogState = eDialogState.NONE;
			result = false;
		}

		return result;
	}

	/// <summary>
	/// YES sends and reports progress. NO drops back to NONE while returning false, so WaitDialog
	/// still reports waiting for that frame.
	/// </summary>
	private bool WaitSendConfirm()
	{
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
		{
			SendMail();
			return true;
		}
		else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
		{
			dialogState = eDialogState.NONE;
		}
		
		return false;
	}

	/// <summary>
	/// An empty network queue means the request has been answered; the sending notice is closed
	/// only if the completion step has not started.
	/// </summary>
	private bool WaitSendingMail()
	{
		if (refMenuNetMain.GetQueCount() == 0)
		{
			if (!bSendComp)
			{
				refMenuMain.CloseCommonDialog();
			}
		
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// On OK after an approval or invite-cancel reply with type 5, every matching received mail
	/// gets type 0 and status 1 or 2. Each entry is copied out, changed and written back, so the
	/// change also reaches the list when entries are value types. It then leaves through
	/// DecideReturnButton.
	/// </summary>
	private bool WaitSendMailComp()
	{
		// OK選択
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
		{
			// 許可または拒否による送信の場合メール内のフラグを書き換える
			if ((nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_APPROVAL) &&
				(mailInfo.divisionApplyType == 5))
			{
				for (int i = 0; i < refMenuMain.MailRecvList.Count; i++)
				{
					if (refMenuMain.MailRecvList[i].mailId == (LongInt)mailInfo.mailId)
					{
						nsMenu.MenuNetMailRecvListData temp = refMenuMain.MailRecvList[i];
						temp.divisionApplyType = 0;
						temp.approvalStatus = 1;
						refMenuMain.MailRecvList[i] = temp;
					}
				}
			}
			else if ((nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_INVITE_CANCEL) &&
					 (mailInfo.divisionApplyType == 5))
			{
				for (int i = 0; i < refMenuMain.MailRecvList.Count; i++)
				{
					if (refMenuMain.MailRecvList[i].mailId == (LongInt)mailInfo.mailId)
					{
						nsMenu.MenuNetMailRecvListData temp = refMenuMain.MailRecvList[i];
						temp.divisionApplyType = 0;
						temp.approvalStatus = 2;
						refMenuMain.MailRecvList[i] = temp;
					}
				}
			}

			// 返信ならメール一覧へ
			DecideReturnButton();

			// 返信以外（拒否、キャンセル、スカウト等）なら詳細へ
			if ((nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.PROFILE_INVITATION) ||
				(nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.PROFILE_APPOINT) ||
				(nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.PROFILE_BANISH) ||
				(nsMenu.MenuData.NextScene == nsMenu.MenuData.eScene.PROFILE_DISMISSAL))
			{
				refMenuMain.DivisionBanishFlag = false;
			}
			return true;
		}

		return false;
	}

	/// <summary>
	/// Any OK ends the caution. Results 154, 164, 168 and 171 also leave the screen, while other
	/// errors keep the form open for editing.
	/// </summary>
	private bool WaitCaution()
	{
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
		{
			if ((sendResult == 154) ||
				(sendResult == 164) ||
				(sendResult == 168) ||
				(sendResult == 171))
			{
				//! 戻る
				if (sendResult == 171)
				{	//!<返信に成功したがメンバーは既に脱退していたため、申請取り消し文を送信。通知などをクリア。
					ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
					refMenuMain.DivisionBanishFlag = false;	//!<追放ボタン表示フラグ強制打ち消し。
				}
				
				DecideReturnButton();
			}
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// True for scenes whose mail goes to a division rather than a person: join request, join
	/// cancel, and the type-5 approval and invite-cancel replies.
	/// </summary>
	private bool IsAdressToDivisionMail()
	{
		if((nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_TOP) || 
			(nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_PENDING) || 
			((nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_APPROVAL) && (mailInfo.divisionApplyType == 5)) || 
			((nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_INVITE_CANCEL) && (mailInfo.divisionApplyType == 5)))
		{
			return true;
		}
		return false;
	}
}
