/*
 * Runs the title screen as a per-frame state machine. Start picks the title animation from two
 * time windows, sets up the version and account text, and fades in. OnUpdate first resolves the
 * account by fetching a ticket and SNO and looking up the account ID. On phones it then drives the
 * account-link flow in ContLoginLink, and a screen touch moves m_Step through SNO_CHECK and
 * PAYMENT_CHECK to TITLE_END and a timed fade to world selection. OnGUIUpdate draws the link,
 * profile and install-clear buttons and runs the install-clear sequence. Every dialog goes through
 * SetCommonDialog and ChkCommonDialog, which share m_CommonDialogType, so only one dialog is
 * tracked at a time.
 */
using UnityEngine;

public class WorldTitle : WorldMenuBase
{
	/// <summary>
	/// Indices into m_Anm; NUM sizes the array.
	/// </summary>
	private enum eAnmNo
	{
		TITLE = 0,
		
		NUM
	}

    /// <summary>
    /// Steps of the link flow walked by ContLoginLink. BUTTON is the idle state in which
    /// OnGUIUpdate shows the link button. NONE, START, BUTTON and FINISH reach the final else of
    /// ContLoginLink and return true, so they never block the title sequence.
    /// </summary>
    protected enum eLoginLinkStep
    {
        NONE = 0,
		START,
        BUTTON,
        ID_INPUT,
        ID_CHECK,
        GET_TICKET1,
        CONFIRM1,
        SELECT,
        CONFIRM2,
        CONFIRM3,
        ID_LINK1,
        ID_LINK2,
        ID_OTHER,
        FINISH,
        FAILED,
        MAINTE,
        
        NUM
    }

    /// <summary>
    /// Steps walked by ContItemPaymentCheck. START moves straight to WAIT_CHECK by increment, so
    /// GET_ITEM is skipped.
    /// </summary>
    protected enum ePayItemStep
    {
        START = 0,
        WAIT_CHECK,
        GET_ITEM,
        DIALOG,
        FINISH,
        
        NUM
    }

    /// <summary>
    /// Indices into m_Msg. VERSION_SHADOW and VERSION both hold the version string, drawn 2 pixels
    /// apart in white and black; ACCID and SNO hold the account text.
    /// </summary>
    private enum eMsgNo
    {
        VERSION_SHADOW = 0,
        VERSION,
        ACCID,
        SNO,
        
        NUM
    }

	/// <summary>
	/// Title sequence states for OnUpdate. ERROR stops OnUpdate after its counter increment.
	/// FADEOUT has no branch, so nothing further runs once the fade to world selection has been
	/// requested.
	/// </summary>
	private enum eStep
	{
		MAIN = 0,
        SNO_CHECK,
        LOGIN_CHECK,
        PAYMENT_CHECK,
        CHECK_END,
		TITLE_END,
		ERROR,
		
		WAIT_FADEOUT,
		FADEOUT
	}

    /// <summary>
    /// Install-data clear sequence. The confirm button sets REQ, ChkCommonDialog turns it into
    /// START or back to NONE, and OnGUIUpdate then advances START, DELETE, COMPLETE and AFTER. Any
    /// value other than NONE disables title touches.
    /// </summary>
    protected enum eInstallClearStep
    {
        NONE = 0,

        REQ,
        START,
        DELETE,
        COMPLETE,
        AFTER,

        NUM
    }

    /// <summary>
    /// Compared in WAIT_FADEOUT against Time.realtimeSinceStartup minus m_LastTime, so it is in
    /// unscaled real seconds.
    /// </summary>
    public float						m_WaitFadeOutTime;		//タッチ後のタイトルを見せておく時間

    /// <summary>
    /// Current title state, advanced by OnUpdate and also set to ERROR by CheckHspGetData and
    /// OnNetError.
    /// </summary>
    private WorldTitle.eStep            m_Step;

    /// <summary>
    /// Real time stamped in TITLE_END when the touch animation starts; it is the start point of the
    /// fade-out wait.
    /// </summary>
    private float						m_LastTime;
    
    private WorldTitle.eLoginLinkStep   m_LoginLinkStep;
    private WorldTitle.ePayItemStep     m_PayItemStep;

    /// <summary>
    /// Frames spent in the current link step. SetLoginLinkStep resets it to 0 and OnUpdate adds 1
    /// before calling ContLoginLink, so a step's first run sees 1 and opens its dialog exactly
    /// once.
    /// </summary>
    private	int							m_CntLoginLinkStep;
    /// <summary>
    /// Result of the ID_CHECK request, kept so GET_TICKET1 can branch on it on the next frame.
    /// </summary>
    private	nsNet.ComNetMain.eAccessStep	m_LoginChkAccessStep;
    private nsNet.ComNetMain.eLoginLinkStat m_LoginLinkStat;
    /// <summary>
    /// When true, SNO_CHECK skips the second account lookup and sends the login request at once.
    /// </summary>
    private	bool						m_LoginLinkReqFlg;
    /// <summary>
    /// Set once CheckHspGetData finishes a lookup. Until then OnUpdate keeps retrying the first
    /// check, and the link button and payment check stay off.
    /// </summary>
    private bool						m_LoginStartChk;

	/// <summary>
	/// Type of the tracked common dialog, or -1 when none; SetCommonDialog refuses to open a new
	/// one while this is 0 or more.
	/// </summary>
	private	int							m_CommonDialogType;
	/// <summary>
	/// Polls since the tracked dialog opened; ChkCommonDialog uses the value 1 to ignore a touch on
	/// its first poll.
	/// </summary>
	private	int							m_CntCommonDialog;
	/// <summary>
	/// Choice recorded by ChkCommonDialog: 0 pending, 2 for OK or the first choice, 3 for Cancel or
	/// the second.
	/// </summary>
	private	int							m_CommonDialogRet;
    /// <summary>
    /// -1 when idle. OnApplicationFocus sets it to 0 and OnUpdate then adds one per frame;
    /// ContLoginLink treats a value above 90 in ID_INPUT as a timeout.
    /// </summary>
    private int                         m_ResumeFocusCnt;
    /// <summary>
    /// Counts OnGUIUpdate calls; it is reset on entering DELETE so the cache clear waits a fixed
    /// number of calls.
    /// </summary>
    private int                         m_CntInstallClearStep;
    /// <summary>
    /// Set for a single update on regaining focus, then cleared at the end of OnUpdate.
    /// </summary>
    private bool                        m_ResumeFocusFlg;
    /// <summary>
    /// Chooses between the two sets of animation numbers in InitializeAnime and TITLE_END.
    /// </summary>
    private bool                        m_LogoDispFlg;

    private WorldTitle.eInstallClearStep
                                        m_InstallClearStep;

    /// <summary>
    /// Set when an account lookup returns eERR_OTHER. While true, OnUpdate only retries the lookup
    /// with tp1 = 1 and returns early.
    /// </summary>
    private bool                        m_IsHspError;

    //-----------------------------------------------------
    protected override void Start()
	{
        // Both arrays are sized from their enum's NUM, so adding an entry before NUM grows them
        // automatically.
        m_Anm   = new int[(int)eAnmNo.NUM];
        m_Msg   = new Message[(int)eMsgNo.NUM];


        int anmNo       = 0;
        // Default animation number, used when no time window is active.
        int setAnmNo    = 237;

        string[] anmList = nsTITLE.title_anm_data.AnmList;

        int dayNo = 0;

        for (int i = 0; i < m_Msg.Length; i++)
        {
            m_Msg[i] = new Message();
        }

        m_Step = eStep.MAIN;
        m_LogoDispFlg = true;

        // Checks the two rows of m_TitleTimer as Unix-time start and end pairs and takes the first
        // whose inclusive range holds the current time. dayNo becomes 1 for the first row, 2 for
        // the second and stays 0 if neither matches.
        for (int i = 0; i < 2; i++)
        {
            System.DateTime startDay = nsCommon.Common.FromUnixTime(nsCommon.Common.m_TitleTimer[i, 0]);
            System.DateTime endDay = nsCommon.Common.FromUnixTime(nsCommon.Common.m_TitleTimer[i, 1]);
            
            if (startDay <= System.DateTime.Now && endDay >= System.DateTime.Now)
            {
                if (i == 0)
                {
                    dayNo = 1;
                }
                else if (i == 1)
                {
                    dayNo = 2;
                }

                break;
            }
        }


        // Either active window switches to the alternative animation, and the second window also
        // hides the logo.
        if(dayNo == 1 || dayNo == 2)
        {
            setAnmNo = 235;
        }
        else if (dayNo == 3 || dayNo == 4)
        {
            setAnmNo = 236;
        }

        if (dayNo == 2 || dayNo == 4)
        {
            m_LogoDispFlg = false;
        }

        // For a closed game a program-open flag decides the logo flag either way, overriding the
        // window result.
        if (nsCommon.Common.IsClosedGame() == true)
        {
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_CLOSED_GAME_INVISIBLE_LOGO) == true)
            {
                m_LogoDispFlg = false;
            }
            else
            {
                m_LogoDispFlg = true;
            }
        }

        // The returned handle is used by every later PlayAnime and ReplaceImage call on this
        // title.
        m_Anm[(int)eAnmNo.TITLE] = m_RefFlaUI.SetData(anmNo, anmList, setAnmNo);
        
        m_LastTime = 0.0f;

		MenuDialog_Base.Load();

        InitializePubVersionDisp();
        // Must run after m_LogoDispFlg and m_Anm are set, because it reads both.
        InitializeAnime();

        GUIFader.StartFadeIn(0.3f);

        anmList = null;

        // Without this reset the default 0 would make SetCommonDialog refuse every dialog.
        m_CommonDialogType = -1;
		m_CommonDialogRet = 0;
        m_ResumeFocusCnt = -1;
        
        m_LoginChkAccessStep= nsNet.ComNetMain.eAccessStep.eNONE;
        m_LoginLinkStat     = nsNet.ComNetMain.eLoginLinkStat.NONE;
        m_LoginLinkReqFlg   = false;
        m_LoginStartChk     = false;
        m_ResumeFocusFlg    = false;
        m_PayItemStep       = ePayItemStep.START;
        m_InstallClearStep  = eInstallClearStep.NONE;

        // Starts the link flow idle in BUTTON and zeroes its step counter.
        SetLoginLinkStep(eLoginLinkStep.BUTTON);
        
        m_IsHspError = false;
    }
    /// <summary>
    /// Unity calls this on focus changes. On regaining focus it starts the resume counter used by
    /// the ID_INPUT timeout and redraws the account text.
    /// </summary>
    public void OnApplicationFocus(bool bFocus)
    {
        if (bFocus)
        {
            m_ResumeFocusCnt = 0;
            m_ResumeFocusFlg = true;

            nsCommon.Common.DebugLog("OnApplicationFocus true");

            InitializeUserDataDisp();
        }
    }
    private void InitializePubVersionDisp()
    {
        int posX = 9;
        int posY = 463;
        int interval = 2;

        int versionNum = nsCommon.Common.GetRomVersion();
        int[] versionInt = new int[] { versionNum / 1000 / 1000, versionNum / 1000 % 1000, versionNum % 1000 };

        string versionString = versionInt[0].ToString() + "." + versionInt[1].ToString() + "." + versionInt[2].ToString() + "." + 14.ToString();

        // Fills only the two version slots, because the loop stops before ACCID. Each slot is
        // shifted 2 pixels right and down from the previous one.
        for (int i = 0; i < (int)eMsgNo.ACCID; i++)
        {
            m_Msg[i].SetMessage("Ver " + versionString, posX, posY);
            m_Msg[i].SetMsgAnchor(TextAnchor.UpperLeft);
            m_Msg[i].SetDispSize(13);

            posX += interval;
            posY += interval;
        }

        m_Msg[(int)eMsgNo.VERSION_SHADOW].SetMsgColor(255, 255, 255);
        m_Msg[(int)eMsgNo.VERSION].SetMsgColor(0, 0, 0);
    }
    /// <summary>
    /// Draws the account ID at the top right, and the SNO below it on phones. It does nothing when
    /// the show flag is closed, on Windows, or before an account ID exists, so it is called again
    /// after each successful lookup or link.
    /// </summary>
    private void InitializeUserDataDisp()
    {
        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_SHOW_ACCID_SNO) == false)
        {
            return;
        }

        if (nsCommon.Common.CheckWindows() == true)
        {
            return;
        }

        string viewString = nsCommon.ComUser.ComUserGetAccId();

        if (viewString == null)
        {
            return;
        }

        int posX = 790;
        int posY = 9;
        int scale = 16;

        // Removes the "@HG" marker wherever it appears before display.
        viewString = viewString.Replace("@HG", string.Empty);

        // Prefixes a platform digit: 1 for web player, 2 for Android, 3 for iOS, and none on other
        // platforms.
        if (nsCommon.Common.CheckWebPlayer() == true)
        {
            viewString = "1" + viewString;
        }
        else if (nsCommon.Common.CheckAndroid() == true)
        {
            viewString = "2" + viewString;
        }
        else if (nsCommon.Common.CheckIos() == true)
        {
            viewString = "3" + viewString;
        }

        // Inserts a comma every three digits from the right. The + i term skips commas already
        // added. Example: "21234567" has length 8, so viewMax = ceil(8/3) - 1 = 2; the first
        // insert at index 5 gives "21234,567", and the second at 9 - 7 = 2 gives "21,234,567".
        int viewNum = 3;
        int viewMax = Mathf.CeilToInt((float)viewString.Length / viewNum) - 1;

        for (int i = 0; i < viewMax; i++)
        {
            viewString = viewString.Insert(viewString.Length - ((i + 1) * viewNum + i), ",");
        }

        m_Msg[(int)eMsgNo.ACCID].SetMessage("認証1 : " + viewString, posX, posY);
        m_Msg[(int)eMsgNo.ACCID].SetMsgAnchor(TextAnchor.UpperRight);
        m_Msg[(int)eMsgNo.ACCID].SetMsgColor(255, 255, 255);
        m_Msg[(int)eMsgNo.ACCID].SetDispSize(scale);

        nsCommon.Common.DebugLog("InitializeUserDataDisp ACCID : " + viewString);

        if (nsCommon.Common.CheckPhone() == true)
        {
            viewString = nsCommon.ComUser.ComUserGetSno();

            viewNum = 3;
            viewMax = Mathf.CeilToInt((float)viewString.Length / viewNum) - 1;

            for (int i = 0; i < viewMax; i++)
            {
                viewString = viewString.Insert(viewString.Length - ((i + 1) * viewNum + i), ",");
            }

            // Uses the same grouping, placed scale + 4 pixels below the account line.
            m_Msg[(int)eMsgNo.SNO].SetMessage("認証2 : " + viewString, posX, posY + scale + 4);
            m_Msg[(int)eMsgNo.SNO].SetMsgAnchor(TextAnchor.UpperRight);
            m_Msg[(int)eMsgNo.SNO].SetMsgColor(255, 255, 255);
            m_Msg[(int)eMsgNo.SNO].SetDispSize(scale);
            nsCommon.Common.DebugLog("InitializeUserDataDisp SNO : " + viewString);
        }
    }

	/// <summary>
	/// Starts the title loop animation and chains the next loop. Without the logo, frame numbers 6
	/// to 9 replace 0 to 3.
	/// </summary>
	private void InitializeAnime()
	{
        short playUnLink      = 0;
        short playLinkLoop    = 1;
        short playLinkNext    = 2;
        short playLinkWait    = 3;
        int chgSnoNo1       = 4849;
        int chgSnoNo2       = 4854;

        if (m_LogoDispFlg == false)
        {
            playUnLink      = 6;
            playLinkLoop    = 7;
            playLinkNext    = 8;
            playLinkWait    = 9;
        }

        m_RefFlaUI.PlayAnimeOnce    (m_Anm[(int)eAnmNo.TITLE], playUnLink,      playLinkLoop);
        m_RefFlaUI.PlayAnimeNextLoop(m_Anm[(int)eAnmNo.TITLE], playLinkNext,    playLinkWait);

        // On phones, ReplaceImageTex is called with the two image numbers. When the screen-touch
        // flag is open, those same two images are hidden.
        if (nsCommon.Common.CheckPhone() == true)
        {
            m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.TITLE], chgSnoNo1, chgSnoNo2);
        }

        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_SHOW_SCREEN_TOUCH) == true)
        {
            m_RefFlaUI.ReplaceImageHide(m_Anm[(int)eAnmNo.TITLE], chgSnoNo1);
            m_RefFlaUI.ReplaceImageHide(m_Anm[(int)eAnmNo.TITLE], chgSnoNo2);
        }
    }
    
    /// <summary>
    /// Any non-null ticket ID counts as available, including an empty string.
    /// </summary>
    private bool IsAvailableTicketId()
    {
        string ticketId = string.Empty;

        ticketId = nsCommon.ComUser.ComUserGetTicketId();

        if (ticketId == null)
        {
            return false;
        }

        return true;
    }

	protected override void OnUpdate()
	{
        bool logonFlg = false;

        // Counted before the ERROR return, so the link step counter still advances while the
        // screen is stopped.
        nsCommon.Common.AddCount(ref m_CntLoginLinkStep, 1);

        if (m_Step == eStep.ERROR)
		{
			return;
		}

        // Retried every frame until a lookup completes; logonFlg marks the frame on which it
        // succeeded.
        if (m_LoginStartChk == false)
        {
            if (CheckHspGetData(0) == true)
            {
                logonFlg = true;

                InitializeUserDataDisp();
            }
        }

        // After an eERR_OTHER result, all other title processing stops. Lookups with tp1 = 1,
        // which may send an entry request when no account ID exists, repeat until one succeeds.
        if (m_IsHspError == true)
        {
            if (CheckHspGetData(1) == true)
            {
                m_IsHspError = false;

                InitializeUserDataDisp();
            }

            return;
        }

        // On the phone frame where login resolves, a stored link status of 3 marks the link as
        // already requested. It also parks the link flow in NONE, so ContLoginLink stops blocking
        // and SNO_CHECK skips its second lookup.
        if (nsCommon.Common.CheckPhone() == true && logonFlg == true)
        {
            if (nsCommon.ComUser.ComUserGetLoginLinkStat() == 3)
            {
                m_LoginLinkReqFlg = true;
                SetLoginLinkStep(eLoginLinkStep.NONE);
            }
        }
        else
        {
            bool loginLinkBusy = false;

            // ContLoginLink returns false while a link step is running, and the title sequence
            // waits for that frame.
            if (nsCommon.Common.CheckPhone() == true)
            {
                if (ContLoginLink() == false)
                {
                    loginLinkBusy = true;
                }
            }

            if (loginLinkBusy == true)
            {
                //ログイン連携処理中
            }
            else if (m_Step == eStep.MAIN)
            {
                // Starts true; each excluded region or blocking condition below clears it.
                bool flg = true;
                short touchPos2dX, touchPos2dY;

                if (nsCommon.Common.CheckPhone() == true)
                {
                    NoahInterface.ReqShowBanner();
                }

                if (m_InstallClearStep != eInstallClearStep.NONE)
                {
                    //インストールデータ消去中はタッチ判定無効
                }
                else if (nsCommon.Common.GetTouchPos2d(out touchPos2dX, out touchPos2dY, false))
                {
                    //フェード中はタッチ判定無効
                    if (GUIFader.ChkFade() == true)
                    {
                        flg = false;
                    }

                    // Ignores touches in the bottom-left area where the GUI buttons sit and in the
                    // 60 by 60 profile corner. In BUTTON the excluded area grows to y > 300 to
                    // cover the clear button, which moves up to y 344 when the link button is
                    // shown.
                    if ((touchPos2dX < 300) && (touchPos2dY > 350))
                    {
                        flg = false;
                    }

                    if (touchPos2dX < 60 && touchPos2dY < 60)
                    {
                        flg = false;
                    }

                    if (m_LoginLinkStep == eLoginLinkStep.BUTTON)
                    {
                        if (touchPos2dX < 300 && touchPos2dY > 300)
                        {
                            flg = false;
                        }
                    }
                    else if(m_LoginLinkStep == eLoginLinkStep.ID_INPUT)
                    {
                        flg = false;
                    }

                    // On phones the top 80-pixel band and an open profile view also block the
                    // touch.
                    if (nsCommon.Common.CheckPhone() == true)
                    {
                        if (touchPos2dY < 80)
                        {
                            flg = false;
                        }

                        if (nsCommon.Common.GetMainController().ProfileContFlg == true)
                        {
                            flg = false;
                        }
                    }

                    if (flg == true)
                    {
                        if (nsCommon.Common.CheckPhone() == true)
                        {
                            NoahInterface.ReqCloseBanner();
                        }

                        GUIFader.StartFadeIn(0.0f); //チラツキ防止

                        // A valid touch closes the phone banner and hides the header before the
                        // account checks begin.
                        m_Step = eStep.SNO_CHECK;

                        nsCommon.Common.SetHideHeader();
                    }
                }
            }
            else if (m_Step == eStep.SNO_CHECK)
            {
                // With the link already requested, the login request is sent at once. Otherwise
                // the lookup is re-run with tp1 = 1 each frame until it reports done.
                if (m_LoginLinkReqFlg == true)
                {
                    ComWorld.NetMain.SendReqPrivilixLogin();
                    
                    m_Step = eStep.PAYMENT_CHECK;
                }
                else
                {
                    if (CheckHspGetData(1) == true)
                    {
                        ComWorld.NetMain.SendReqPrivilixLogin();
                        
                        m_Step = eStep.PAYMENT_CHECK;
                    }
                }
            }
            else if (m_Step == eStep.PAYMENT_CHECK)
            {
                // Non-phone platforms skip the payment check. Phones wait for an account ID and a
                // finished lookup, then poll ContItemPaymentCheck each frame.
                if (nsCommon.Common.CheckPhone() == false)
                {
                    m_Step = eStep.TITLE_END;
                }
                else if (nsCommon.ComUser.ComUserGetAccId() != null && m_LoginStartChk == true)
                {
                    if (ContItemPaymentCheck() == true)
                    {
                        m_Step = eStep.TITLE_END;
                    }
                }
            }
            else if (m_Step == eStep.CHECK_END)
            {
                //ネットワークの応答待ち
            }
            else if (m_Step == eStep.TITLE_END)
            {
                //ロゴ用タイトル
                short titleTouchNoFrom    = 4;
                // Runs for one frame: it plays the touch sound, stamps the start time, plays the
                // touch animation (10 to 11 without the logo) and moves on to the wait.
                short titleTouchNoTo      = 5;

                nsCommon.Common.GetComSound().SetTitleTouch();

                //選択タイトル
                m_LastTime = Time.realtimeSinceStartup;

                if (m_LogoDispFlg == false)
                {
                    titleTouchNoFrom = 10;
                    titleTouchNoTo = 11;
                }

                m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.TITLE], titleTouchNoFrom, titleTouchNoTo);
                m_Step = eStep.WAIT_FADEOUT;
            }
            else if (m_Step == eStep.WAIT_FADEOUT)
            {
                float time = Time.realtimeSinceStartup;

                // Once m_WaitFadeOutTime seconds have passed, it requests the fade to world
                // selection; FADEOUT then does nothing further.
                if ((time - m_LastTime) > m_WaitFadeOutTime)
                {
                    SetNextSequenceUseFade(ComWorld.eSeq.WORLD_SEL);
                    
                    nsCommon.Common.DebugLog("Fade out");
                    
                    m_Step = eStep.FADEOUT;
                }
            }
        }

        // Once OnApplicationFocus sets the counter to 0, it climbs one per frame until the link
        // button resets it to -1. The ERROR and lookup-error returns skip this increment.
        if (m_ResumeFocusFlg == true || m_ResumeFocusCnt >= 0)
        {
            m_ResumeFocusCnt++;
        }

        m_ResumeFocusFlg = false;
    }

    /// <summary>
    /// Advances the link flow by at most one step per call. It returns false while a link step is
    /// in progress and true for the idle steps. Dialog steps open their dialog on the step's first
    /// frame and move on only when ChkCommonDialog records a choice and the dialog reports CLOSE.
    /// </summary>
    protected bool ContLoginLink()
    {
        // Waits for the external ID login, fetching a missing ticket or SNO along the way. A
        // stored auth ID moves to ID_CHECK. Otherwise a login result of 2, any callback result, or
        // more than 90 frames after focus returned falls back to BUTTON.
        if (m_LoginLinkStep == eLoginLinkStep.ID_INPUT)
        {
            m_LoginLinkReqFlg = false;

            if (nsCommon.ComUser.ComUserGetSnoTicketId() == null)
            {
                nsCommon.Common.DebugLog("ContLoginLink()  TicketId " + nsCommon.ComUser.ComUserGetTicketId());
                    
                nsCommon.Common.GetHspTicket();
            }

            if (nsCommon.ComUser.ComUserGetSno() == null)
            {
                nsCommon.Common.DebugLog("ContLoginLink()  Sno " + nsCommon.ComUser.ComUserGetSno());
                
                nsCommon.Common.GetHspSno();
            }
    
            if (nsCommon.ComUser.ComUserGetAuthHangameId() != null)
            {
                SetLoginLinkStep(eLoginLinkStep.ID_CHECK);

                nsCommon.Common.DebugLog("ContLoginLink() 1");
            }
            else
            {
                if (nsCommon.Common.GetMainController().ChkAuthLoginResult() == 2
                    || m_ResumeFocusCnt > 90)
                {
                    SetLoginLinkStep(eLoginLinkStep.BUTTON);

                    nsCommon.Common.DebugLog("ContLoginLink() 2-1");
                }

                if (nsCommon.HglCallbackImpl.GetHglCallbackResult() != nsCommon.HglCallbackData.eHglCallbackResult.NONE
                    || m_ResumeFocusCnt > 90)
                {
                    SetLoginLinkStep(eLoginLinkStep.BUTTON);

                    nsCommon.Common.DebugLog("ContLoginLink() 2-2");
                }
            }
        }
        else if (m_LoginLinkStep == eLoginLinkStep.ID_CHECK)
        {
            // Polled every frame with argument -1. Both eCOMP and eERROR move to GET_TICKET1,
            // where the saved access step picks the outcome. Maintenance opens dialog 2, and any
            // other result keeps polling.
            m_LoginChkAccessStep = nsCommon.Common.GetComNet().ComNetSetSnoAndPrivilixIdCoopAccessReq(out m_LoginLinkStat, -1);
            m_LoginLinkReqFlg = false;

            switch (m_LoginChkAccessStep)
            {
                case nsNet.ComNetMain.eAccessStep.eCOMP:
                    SetLoginLinkStep(eLoginLinkStep.GET_TICKET1);
                    break;
                case nsNet.ComNetMain.eAccessStep.eERROR:
                    SetLoginLinkStep(eLoginLinkStep.GET_TICKET1);
                    break;
                case nsNet.ComNetMain.eAccessStep.eMAINTE:
                    SetCommonDialog(2);
                    SetLoginLinkStep(eLoginLinkStep.MAINTE);
                    break;
            }
        }
        else if (m_LoginLinkStep == eLoginLinkStep.GET_TICKET1)
        {
            // Refreshes the ticket and routes on the saved link status. ID_FREE goes to CONFIRM1,
            // ID_OTHER to ID_OTHER, ID_NONE to CONFIRM2 and ID_THROUGH to FINISH; ID_LINK and any
            // unknown status return to BUTTON.
            nsCommon.Common.GetHspTicket();

            switch (m_LoginChkAccessStep)
            {
                case nsNet.ComNetMain.eAccessStep.eCOMP:
                    if (m_LoginLinkStat == nsNet.ComNetMain.eLoginLinkStat.ID_FREE)
                    {
                        SetLoginLinkStep(eLoginLinkStep.CONFIRM1);
                    }
                    else if (m_LoginLinkStat == nsNet.ComNetMain.eLoginLinkStat.ID_OTHER)
                    {
                        SetLoginLinkStep(eLoginLinkStep.ID_OTHER);
                    }
                    else if (m_LoginLinkStat == nsNet.ComNetMain.eLoginLinkStat.ID_LINK)
                    {
                        SetLoginLinkStep(eLoginLinkStep.BUTTON);
                    }
                    else if (m_LoginLinkStat == nsNet.ComNetMain.eLoginLinkStat.ID_NONE)
                    {
                        SetLoginLinkStep(eLoginLinkStep.CONFIRM2);
                    }
                    else if (m_LoginLinkStat == nsNet.ComNetMain.eLoginLinkStat.ID_THROUGH)
                    {
                        SetLoginLinkStep(eLoginLinkStep.FINISH);
                    }
                    else
                    {
                        SetLoginLinkStep(eLoginLinkStep.BUTTON);
                    }
                    break;
                case nsNet.ComNetMain.eAccessStep.eERROR:
                    SetCommonDialog(1);
                    SetLoginLinkStep(eLoginLinkStep.FAILED);
                    break;
                case nsNet.ComNetMain.eAccessStep.eMAINTE:
                    SetCommonDialog(2);
                    SetLoginLinkStep(eLoginLinkStep.MAINTE);
                    break;
            }
        }
        else if (m_LoginLinkStep == eLoginLinkStep.CONFIRM1)
        {
            // Dialog 4 has OK and Cancel. OK goes to the choice dialog; Cancel clears the stored
            // auth ID and returns to BUTTON.
            if (m_CntLoginLinkStep == 1)
            {
                SetCommonDialog(4);
            }

            ChkCommonDialog();
            if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
            {
                if (m_CommonDialogRet == 2)
                {
                    SetLoginLinkStep(eLoginLinkStep.SELECT);
                }
                else if (m_CommonDialogRet == 3)
                {
                    nsCommon.ComUser.ComUserSetAuthHangameIdClear();
                    SetLoginLinkStep(eLoginLinkStep.BUTTON);
                }
            }
        }
        else if (m_LoginLinkStep == eLoginLinkStep.SELECT)
        {
            // Dialog 0 shows two choice buttons. The first (result 2) sets the request flag and
            // goes to CONFIRM2; the second (result 3) goes to CONFIRM3.
            if (m_CntLoginLinkStep == 1)
            {
                SetCommonDialog(0);
            }

            ChkCommonDialog();
            if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
            {
                if (m_CommonDialogRet == 2)
                {
                    m_LoginLinkReqFlg = true;
                    SetLoginLinkStep(eLoginLinkStep.CONFIRM2);
                }
                else if (m_CommonDialogRet == 3)
                {
                    m_LoginLinkReqFlg = false;
                    SetLoginLinkStep(eLoginLinkStep.CONFIRM3);
                }
            }
        }
        else if (m_LoginLinkStep == eLoginLinkStep.CONFIRM2)
        {
            // OK starts ID_LINK1. Cancel clears the auth ID and the request flag and returns to
            // BUTTON.
            if (m_CntLoginLinkStep == 1)
            {
                SetCommonDialog(5);
            }

            ChkCommonDialog();

            if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
            {
                if (m_CommonDialogRet == 2)
                {
                    m_LoginLinkReqFlg = true;
                    SetLoginLinkStep(eLoginLinkStep.ID_LINK1);
                }
                else if (m_CommonDialogRet == 3)
                {
                    nsCommon.ComUser.ComUserSetAuthHangameIdClear();
                    m_LoginLinkReqFlg = false;
                    SetLoginLinkStep(eLoginLinkStep.BUTTON);
                }
            }
        }
        else if (m_LoginLinkStep == eLoginLinkStep.CONFIRM3)
        {
            // Same shape as CONFIRM2, but OK starts ID_LINK2.
            if (m_CntLoginLinkStep == 1)
            {
                SetCommonDialog(6);
            }
            
            ChkCommonDialog();

            if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
            {
                if (m_CommonDialogRet == 2)
                {
                    m_LoginLinkReqFlg = true;
                    SetLoginLinkStep(eLoginLinkStep.ID_LINK2);
                }
                else if (m_CommonDialogRet == 3)
                {
                    nsCommon.ComUser.ComUserSetAuthHangameIdClear();
                    m_LoginLinkReqFlg = false;
                    SetLoginLinkStep(eLoginLinkStep.BUTTON);
                }
            }
        }
        else if (m_LoginLinkStep == eLoginLinkStep.ID_LINK1 || m_LoginLinkStep == eLoginLinkStep.ID_LINK2)
        {
            // Sends the link request with argument 0 for ID_LINK1 or 1 for ID_LINK2 and polls it
            // each frame. On success it refreshes the ticket, finishes and redraws the account
            // text. On error or maintenance it clears the auth ID and shows a dialog.
            nsNet.ComNetMain.eAccessStep accStep = nsNet.ComNetMain.eAccessStep.eNONE;
            nsNet.ComNetMain.eLoginLinkStat tmpLinkStat;

            if (m_LoginLinkStep == eLoginLinkStep.ID_LINK1)
            {
                accStep = nsCommon.Common.GetComNet().ComNetSetSnoAndPrivilixIdCoopAccessReq(out tmpLinkStat, 0);
            }
            else
            {
                accStep = nsCommon.Common.GetComNet().ComNetSetSnoAndPrivilixIdCoopAccessReq(out tmpLinkStat, 1);
            }

            switch (accStep)
            {
                case nsNet.ComNetMain.eAccessStep.eCOMP:
                    nsCommon.Common.GetHspTicket();

                    SetLoginLinkStep(eLoginLinkStep.FINISH);
                    InitializeUserDataDisp();
                    break;
                case nsNet.ComNetMain.eAccessStep.eERROR:
                    nsCommon.ComUser.ComUserSetAuthHangameIdClear();
                    SetCommonDialog(1);
                    SetLoginLinkStep(eLoginLinkStep.FAILED);
                    break;
                case nsNet.ComNetMain.eAccessStep.eMAINTE:
                    nsCommon.ComUser.ComUserSetAuthHangameIdClear();
                    SetCommonDialog(2);
                    SetLoginLinkStep(eLoginLinkStep.MAINTE);
                    break;
            }
        }
        else if (m_LoginLinkStep == eLoginLinkStep.ID_OTHER)
        {
            // Dialog 3 has only OK, which returns to BUTTON.
            if (m_CntLoginLinkStep == 1)
            {
                SetCommonDialog(3);
            }

            ChkCommonDialog();
            if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
            {
                if (m_CommonDialogRet == 2)
                {
                    SetLoginLinkStep(eLoginLinkStep.BUTTON);
                }
            }
        }
		else if (m_LoginLinkStep == eLoginLinkStep.FAILED || m_LoginLinkStep == eLoginLinkStep.MAINTE)
		{
            // The error or maintenance dialog was opened when the step was set, so this step only
            // waits for OK.
            ChkCommonDialog();
            if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
            {
                if (m_CommonDialogRet == 2)
                {
                    SetLoginLinkStep(eLoginLinkStep.BUTTON);
                }
            }
		}
		else
		{
            return true;
		}

        return false;
    }

    /// <summary>
    /// Walks m_PayItemStep once per call and returns true when the check is done; non-phones finish
    /// on the first call. In WAIT_CHECK, -1 keeps waiting, -2 shows failure dialog 8, 0 finishes
    /// without a dialog, and any other value shows dialog 7. DIALOG waits for the dialog to report
    /// CLOSE.
    /// </summary>
    protected bool ContItemPaymentCheck()
    {
        switch (m_PayItemStep)
        {
            case ePayItemStep.START:
                if (nsCommon.Common.CheckPhone() == true)
                {
                    m_PayItemStep++;
                }
                else
                {
                    return true;
                }
                break;
            case ePayItemStep.WAIT_CHECK:
                int checkRet = nsCommon.Common.GetMainController().GetItemPaymentServerCheck();

                if (checkRet == -1)
                {
                    //待ち
                }
                else if (checkRet == -2)
                {
                    SetCommonDialog(8);
                    m_PayItemStep = ePayItemStep.DIALOG;
                    
                }
                else if (checkRet == 0)
                {
                    m_PayItemStep = ePayItemStep.FINISH;
                }
                else
                {
                    SetCommonDialog(7);
                    m_PayItemStep = ePayItemStep.DIALOG;
                }
                break;
            case ePayItemStep.DIALOG:
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
                {
                    m_PayItemStep = ePayItemStep.FINISH;
                }
                break;
            case ePayItemStep.FINISH:
                return true;
        }

        return false;
    }

    /// <summary>
    /// While an install clear is running, this runs that sequence and returns before drawing any
    /// buttons. Otherwise it draws the link, profile and clear buttons.
    /// </summary>
    protected override void OnGUIUpdate()
    {
        bool isShowedButtonWithinPub = false;
        
        m_CntInstallClearStep++;

        // Waits until no dialog is open, then shows in-progress dialog 12 and restarts the call
        // counter.
        if (m_InstallClearStep == eInstallClearStep.START)
        {
            if (MenuDialog_Base.IsOpened() == false)
            {
                SetCommonDialog(12);

                m_InstallClearStep = eInstallClearStep.DELETE;
                m_CntInstallClearStep = 0;
            }

            return;
        }
        else if (m_InstallClearStep == eInstallClearStep.DELETE)
        {
            // After 12 calls in DELETE, it clears the caches and closes the dialog. It also resets
            // m_CommonDialogType itself, because ChkCommonDialog is not polled here, so that
            // SetCommonDialog will accept the completion dialog.
            if (m_CntInstallClearStep == 12)
            {
                ContReInstall();

                m_InstallClearStep = eInstallClearStep.COMPLETE;
                
                MenuDialog_Base.GetComponent().CloseDialog();
                m_CommonDialogType = -1;
            }

            return;
        }
        else if (m_InstallClearStep == eInstallClearStep.COMPLETE)
        {
            // Phones get dialog 10, whose OK quits the application through ChkCommonDialog; other
            // platforms get dialog 9.
            if (MenuDialog_Base.IsOpened() == false)
            {
                if (nsCommon.Common.CheckPhone() == true)
                {
                    SetCommonDialog(10);
                }
                else
                {
                    SetCommonDialog(9);
                }

                m_InstallClearStep = eInstallClearStep.AFTER;
            }

            return;
        }
        else if (m_InstallClearStep == eInstallClearStep.AFTER)
        {
            ChkCommonDialog();
            return;
        }

        // Sets the draw order depth for the buttons drawn below.
        GUI.depth = 5;
		
        // The link button shows on phones in BUTTON after the first lookup, with no profile open.
        // A press only counts in MAIN; it resets the resume counter, starts the auth login, clears
        // the callback result and stored auth ID, and enters ID_INPUT.
        if (nsCommon.Common.CheckPhone() == true && m_Step != eStep.ERROR && m_LoginLinkStep == eLoginLinkStep.BUTTON && m_LoginStartChk == true
            && nsCommon.Common.GetMainController().ProfileContFlg == false)
        {
            if (GUI.Button(new Rect(1.0f, 404.0f, 152.0f, 52.0f), string.Empty, m_GuiSkin.customStyles[1]))
            {
                if (m_LoginLinkStep == eLoginLinkStep.BUTTON && m_Step == eStep.MAIN)
                {
                    m_ResumeFocusCnt = -1;
                    nsCommon.Common.GetComSound().SetOk();

                    nsCommon.Common.SetAuthLogin();
                    nsCommon.HglCallbackImpl.SetHglCallbackResultClear();
                    nsCommon.ComUser.ComUserSetAuthHangameIdClear();

                    SetLoginLinkStep(eLoginLinkStep.ID_INPUT);
                }
            }

            isShowedButtonWithinPub = true;
        }

        // Shows the top-left profile button in MAIN on phones. While a profile is open, the open
        // profile is polled instead.
        if (nsCommon.Common.CheckPhone() == true && m_Step != eStep.ERROR && m_Step == eStep.MAIN)
        {
            if (nsCommon.Common.GetMainController().ProfileContFlg == false)
            {
                if (GUI.Button(new Rect(0.0f, 0.0f, 60.0f, 60.0f), string.Empty, m_GuiSkin.customStyles[3]))
                {
                    nsCommon.Common.GetMainController().SetMyProfile();
                }
            }
            else
            {
                nsCommon.Common.GetMainController().ChkMyProfile();
            }
        }

        if (m_Step != eStep.ERROR && nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_SHOW_SCREEN_TOUCH) == false)
        {
            if (m_InstallClearStep == eInstallClearStep.NONE)
            {
                // When the link button was drawn, the clear button moves up by 60 pixels, from y
                // 404 to 344, so the two do not overlap.
                int buttonPosY = 404;

                if (isShowedButtonWithinPub == true)
                {
					buttonPosY -= 60;
                }

                // Opens clear-confirm dialog 11 and enters REQ. ChkCommonDialog is then polled on
                // each call, and its OK or Cancel sets START or NONE.
                if (GUI.Button(new Rect(1.0f, buttonPosY, 152.0f, 52.0f), string.Empty, m_GuiSkin.customStyles[2]))
                {
                    SetCommonDialog(11);
                    m_InstallClearStep = eInstallClearStep.REQ;
                }
            }

            if (m_InstallClearStep == eInstallClearStep.REQ)
            {
                ChkCommonDialog();
            }
        }
    }

    /// <summary>
    /// Clears the stored asset version and empties Unity's Caching store, which holds downloaded
    /// AssetBundles.
    /// </summary>
    private void ContReInstall()
    {
        nsCommon.ComOption.SetAssetVersionClear();

        Caching.CleanCache();
    }
    
    /// <summary>
    /// Acts only in CHECK_END, moving the title on to TITLE_END; in any other state the
    /// notification is ignored.
    /// </summary>
    public override void OnNetRecvComplete(nsWorldNet.eWorldNetParamType hType)
	{
        if (m_Step != eStep.CHECK_END)
        {
            return;
        }

        m_Step = eStep.TITLE_END;
    }

	/// <summary>
	/// A login response with result 31 stops the title in ERROR and opens the account-freeze dialog
	/// with the reason from the response.
	/// </summary>
	public override void OnNetError(nsNetBase.ComNetBaseParam hParamBase)
	{
        nsWorldNet.WorldNetPrivilixLoginData param = hParamBase as nsWorldNet.WorldNetPrivilixLoginData;

		if (param != null && param.result == 31)
		{
            m_Step = eStep.ERROR;

            nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.TITLE_ACC_FREEZE, param.accountSuspensionReason);
		}
	}

    /// <summary>
    /// Resolves the account one stage per call. The web player returns true at once without setting
    /// m_LoginStartChk. Otherwise it fetches a missing ticket, then a missing SNO, then sends the
    /// account request. It returns true only for eCOMP, for eERR_OTHER (which also sets
    /// m_IsHspError), or for eERR_TYPE1 when tp1 is 0, and false while pending.
    /// </summary>
    protected bool CheckHspGetData(int tp1)
    {
        if (nsCommon.Common.CheckWebPlayer() == true)
        {
            return true;
        }

        if (nsCommon.ComUser.ComUserGetSnoTicketId() == null)
        {
            nsCommon.Common.GetHspTicket();
        }
        else if (nsCommon.ComUser.ComUserGetSno() == null)
        {
            nsCommon.Common.GetHspSno();
        }
        else
        {
            nsNet.ComNetMain.eAccessStep accStep;

            // With a nonzero tp1 and no account ID yet, the entry request is sent instead of the
            // account-ID lookup.
            if (nsCommon.ComUser.ComUserGetAccId() == null && tp1 != 0)
            {
                accStep = nsCommon.Common.GetComNet().ComNetSetSnoToEntryAccessReq();
            }
            else
            {
                accStep = nsCommon.Common.GetComNet().ComNetSetSnoToAccidAccessReq();
            }
            
            if (accStep == nsNet.ComNetMain.eAccessStep.eERR_OTHER)
            {
                nsCommon.Common.GetHspTicket();

                m_LoginStartChk = true;
                m_IsHspError = true;

                return true;
            }
            else if (accStep == nsNet.ComNetMain.eAccessStep.eCOMP)
            {
                nsCommon.Common.GetHspTicket();

                m_LoginStartChk = true;

                return true;
            }
            else if (accStep == nsNet.ComNetMain.eAccessStep.eMAINTE)
            {
                m_Step = eStep.ERROR;

                nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.MAINTE);
            }
            else if (accStep == nsNet.ComNetMain.eAccessStep.eERR_TYPE1 && tp1 == 0)
            {
                nsCommon.Common.GetHspTicket();

                m_LoginStartChk = true;

                return true;
            }
            else if (accStep == nsNet.ComNetMain.eAccessStep.eERROR || accStep == nsNet.ComNetMain.eAccessStep.eERR_TYPE1)
            {
                nsCommon.Common.GetHspTicket();

                m_Step = eStep.ERROR;

                nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.TITLE_INVALID_TICKED_ID);
            }
        }

        return false;
    }

    /// <summary>
    /// Zeroing the counter lets the new step's first ContLoginLink call see 1.
    /// </summary>
    protected void SetLoginLinkStep(eLoginLinkStep step)
    {
        m_LoginLinkStep = step;
        m_CntLoginLinkStep = 0;

        nsCommon.Common.DebugLog("SetLoginLinkStep " + step);
    }
    
	/// <summary>
	/// Opens the shared dialog from row type of dataTbl, which holds the message number and a
	/// button kind: 0 for none, 1 for OK, 2 for OK and Cancel. Type 0 gets two choice buttons
	/// instead. For example, type 11 uses message 54 with OK and Cancel. It is ignored while
	/// another dialog is tracked, and type must be 0 to 12.
	/// </summary>
	protected void SetCommonDialog(int type)
	{
		int[,]	dataTbl =
		{
            //メッセージ番号  ボタンタイプ
            {62,    2},		//ハンゲームＩＤ or スマートフォン
            {59,    1},		//ハンゲームＩＤ使用失敗
			{36,    1},		//メンテナンス中
            {60,    1},		//他のスマートフォンと連携済み
			{61,    2},	//連動確認
			{63,    2},	//ハンゲームＩＤユーザーを使用確認
			{64,    2},	//スマートフォンユーザーを使用確認
            {65,    1},	//購入したＧＰを受け取りました。
            {66,    1},	//購入したＧＰの受け取りに失敗しました。
            {52,    0},      //インストール・データの消去完了
            {53,    1},      //インストール・データの消去完了・アプリ終了
            {54,    2},      //インストール・データを消去確認
            {55,    0}       //インストール・データを消去中
		};

		if (m_CommonDialogType >= 0)
		{
			return;
		}

		// The shared dialog is created before GetComponent is called, and GetComponent's result is
		// cast to MenuDialogCommon.
		MenuDialog_Base.Instance();
		MenuDialogCommon refDialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();

		refDialog.Initialize();
		refDialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);

		if (type == 0)
		{
			refDialog.AddButton(MenuDialog_Base.eButtonType.HANGAME_ID);
			refDialog.AddButton(MenuDialog_Base.eButtonType.SMART_PHONE);
		}
		else if (dataTbl[type, 1] > 0)
		{
			refDialog.AddButton(MenuDialog_Base.eButtonType.OK);
			
			if (dataTbl[type, 1] == 2)
			{
				refDialog.AddButton(MenuDialog_Base.eButtonType.CANCEL);
			}
		}
	    refDialog.SetMessage((nsMsgEnum.MsgEnumData.eMsgNum)dataTbl[type, 0]);
		// Resets the counter and result so that ChkCommonDialog starts fresh for this dialog.
		m_CommonDialogType = type;
		m_CntCommonDialog = 0;
		m_CommonDialogRet = 0;
		
		// Only logs the dialog type; it changes no state.
		switch (type)
		{
            case 0://ハンゲームＩＤ or スマートフォン
                nsCommon.Common.DebugLog("ハンゲームＩＤ or スマートフォン");
                break;
            case 1://ハンゲームＩＤ使用失敗
                nsCommon.Common.DebugLog("ハンゲームＩＤ使用失敗");
                break;
            case 2://メンテナンス中
                nsCommon.Common.DebugLog("メンテナンス中");
                break;
            case 3://他のスマートフォンと連携済み
                nsCommon.Common.DebugLog("他のスマートフォンと連携済み");
                break;
            case 4://連動確認
                nsCommon.Common.DebugLog("連動確認");
                break;
            case 5://ハンゲームＩＤユーザーを使用確認
                nsCommon.Common.DebugLog("ハンゲームＩＤユーザーを使用確認");
                break;
            case 6://スマートフォンユーザーを使用確認
                nsCommon.Common.DebugLog("スマートフォンユーザーを使用確認");
                break;
            case 7://購入したＧＰを受け取りました。
                nsCommon.Common.DebugLog("購入したＧＰを受け取りました。");
                break;
            case 8://購入したＧＰの受け取りに失敗しました。
                nsCommon.Common.DebugLog("購入したＧＰの受け取りに失敗しました。");
                break;
        }
	}

	/// <summary>
	/// Polls the tracked dialog and returns 0 when there is none and 1 while waiting. Otherwise it
	/// returns the recorded choice, 2 or 3, and frees the slot. Types 9 and 12 have no case and
	/// never record a choice; type 10 quits the application on OK without recording one.
	/// </summary>
	protected int ChkCommonDialog()
	{
		if (m_CommonDialogType < 0)
		{
			return 0;
		}
		
		m_CntCommonDialog++;

		// A touch seen on the first poll after opening is ignored for that poll.
		if (nsCommon.Common.ChkTouch(false) && m_CntCommonDialog == 1)
		{
			return 1;//NONE
		}
		
		switch (m_CommonDialogType)
		{
			case 0:
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_HANGAME_ID)
				{
					m_CommonDialogRet = 2;
				}
				else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_SMART_PHONE)
				{
					m_CommonDialogRet = 3;
				}
				break;
			case 1:
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
				{
					m_CommonDialogRet = 2;
				}
				break;
			case 2:
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
				{
					m_CommonDialogRet = 2;
				}
				break;
			case 3:
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
				{
					m_CommonDialogRet = 2;
				}
				break;
			case 4:
			case 5:
			case 6:
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
				{
					m_CommonDialogRet = 2;
				}
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL)
				{
					m_CommonDialogRet = 3;
				}
				break;
			case 7:
			case 8:
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
				{
					m_CommonDialogRet = 2;
				}
				break;
            case 10:
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
                {
                    Application.Quit();
                }
                break;
            case 11:
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
                {
                    m_CommonDialogRet = 2;
                    m_InstallClearStep = eInstallClearStep.START;
                    nsCommon.Common.DebugLog("インストールデータ消去確認・ＯＫ");
                }
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL)
                {
                    m_CommonDialogRet = 3;
                    m_InstallClearStep = eInstallClearStep.NONE;
                    nsCommon.Common.DebugLog("インストールデータ消去確認・キャンセル");
                }
                break;

        }

		// Freeing the slot here lets the next SetCommonDialog call open a new dialog.
		if (m_CommonDialogRet != 0)
		{
			m_CommonDialogType = -1;
			return m_CommonDialogRet;
		}

		return 1;//NONE
	}
}
