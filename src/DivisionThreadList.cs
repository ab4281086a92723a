/*
 * Shows a scrollable list of division message-board threads: each row has a comment count, a
 * last-write date, a clickable title and a NEW marker, and there is a create-thread button for
 * leaders. Start sets up animations and the button, then UpdateDisp sizes the scroll content from
 * ComDivision.NetBoardGetThreadList.threadList and fills one GuiMsgList per thread. Each frame,
 * OnUpdate turns the scroll offset into a row window from m_ScrCurrent up to m_ScrMax, and
 * OnGUIUpdate draws only those rows. Clicking a title requests that thread, and OnNetRecvComplete
 * either opens the thread screen or rebuilds the rows when a fresh list arrives.
 */
using UnityEngine;
using nsStronghold;
using nsCommon;
using nsMsgEnum;
using nsDivision;
using System.Collections.Generic;
using nsGUI;
using nsNetBase;

public class DivisionThreadList : DivisionMenuBase
{
    /// <summary>
    /// Base number of rows in the window OnUpdate computes; six more rows are added on top of it as
    /// margin.
    /// </summary>
    private const int DISP_MAX = 5;

    private enum eStep
    {
        MAIN,
    }

    /// <summary>
    /// Holds the two text objects for one row; the row's Release must run before the list drops it,
    /// and afterwards both properties return null.
    /// </summary>
    public class GuiMsgList
    {
        private GuiMessage m_CommentNumMsg;
        private GuiMessage m_LastDateMsg;

        public GuiMsgList()
        {
            m_CommentNumMsg = new GuiMessage();
            m_LastDateMsg = new GuiMessage();
        }
        public void Release()
        {
            m_CommentNumMsg.Release();
            m_LastDateMsg.Release();
            m_CommentNumMsg = null;
            m_LastDateMsg = null;
        }
        public GuiMessage CommentNumMsg { get { return this.m_CommentNumMsg; } }
        public GuiMessage LastDateMsg { get { return this.m_LastDateMsg; } }
    };

    /// <summary>
    /// Indices into m_Anm; NUM only sizes the array.
    /// </summary>
    private enum eAnm
    {
        BG_B,
        BG_D,
        BASE,
        THREAD_CREATE_BUTTON,
        NUM
    }

    //文字の間隔
    public int m_LineSpace = 48;
    //スレタイトルの開始ｘ座標
    public int m_TitleX = 139;
    //スレタイトルの幅
    public int m_TitleWidth = 285;
    //返信数の開始Ｘ座標
    public int m_CommentX = 460;
    public int m_CommentWidth = 95;
    //最終書き込み日時の開始X座標
    public int m_DateX = 567;
    public int m_DateWidth = 133;

    /// <summary>
    /// Y of the first row; row i sits at m_StartPosY + i * m_LineSpace, both for the text and for
    /// the title button.
    /// </summary>
    public int m_StartPosY;
    /// <summary>
    /// Serves as the view area and as the origin of the content area, whose height comes from the
    /// thread count.
    /// </summary>
    public Rect m_ScrollRect;
    public int m_ScrFakeBarX;
    public int m_ScrFakeBarY;

    private int m_ThreadCount;

    private ScrollGUI m_ScrollGUI;

    private Texture2D m_NewIcon;

    /// <summary>
    /// Starts at -1 so the first OnUpdate always sees the cursor as changed.
    /// </summary>
    int m_OldScrCur;
    int m_ScrCurrent;
    int m_ScrMax;
    /// <summary>
    /// Only grows: a shorter list later leaves extra entries unused, and they are not drawn because
    /// m_ScrMax is capped by m_ThreadCount.
    /// </summary>
    List<GuiMsgList> m_MsgList;

    protected override void Start()
    {
        m_ScrollGUI = new ScrollGUI();
        m_MsgList = new List<GuiMsgList>();

        //アニメーションの生成
        m_Anm = new int[(int)eAnm.NUM];
        m_Anm[(int)eAnm.BG_B] = m_RefFlaUI.SetData(2, nsCOMMON.common_anm_data.AnmList, 142);
        m_Anm[(int)eAnm.BG_D] = m_RefFlaUI.SetData(4, nsCOMMON.common_anm_data.AnmList, 143);
        m_Anm[(int)eAnm.BASE] = m_RefFlaUI.SetData(0, nsCAMP_COMMUNITY.camp_community_anm_data.AnmList, 40);
        m_Anm[(int)eAnm.THREAD_CREATE_BUTTON] = m_RefFlaUI.SetData(1, nsCAMP_COMMUNITY.camp_community_anm_data.AnmList, 40);

        //スレタイBG
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnm.BG_B], 0);
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnm.BG_D], 0);
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnm.BASE], 0);
        m_RefFlaUI.SetPos(m_Anm[(int)eAnm.THREAD_CREATE_BUTTON], 273, 417);

        // Button id 837 must match the one SetCreateThreadButtonEnable uses, or enabling and
        // hiding would act on a different button.
        m_ButtonUI.AddButton(m_Anm[(int)eAnm.THREAD_CREATE_BUTTON],
                                837,
                                OnCreateThreadButton,
                                1,
                                2,
                                3,
                                4);

        //文字位置を中央にしたかったので
        m_GuiSkin.button.alignment = TextAnchor.UpperCenter;

        //スクロールの更新用
        m_OldScrCur = (-1);
        m_ScrCurrent = 0;
        m_ScrMax = 0;

        // Rows must exist before the first OnGUIUpdate, which indexes m_MsgList directly.
        this.UpdateDisp();
        this.SetCreateThreadButtonEnable(IsHasAuthorityCreateThreadUser());

        nsResource.UnityResourceBase volatileItem = Common.GetResources()
            .Container(UnityResources.eType.CARD_PACK_OPEN_INFO)
            .Data(7);

        // The loaded texture is kept for the NEW marker drawn beside unread threads.
        volatileItem.Load(string.Empty, -1);

        m_NewIcon = volatileItem.Obj as Texture2D;
    }

    private bool IsHasAuthorityCreateThreadUser()
    {
        // Only a leader or sub-leader may create threads.
        if (ComDivision.GetMyDivisionPost() == ComDivision.ePostType.LEADER ||
            ComDivision.GetMyDivisionPost() == ComDivision.ePostType.SUB_LEADER)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// GuiMsgListのデータがなければ生成
    /// </summary>
    /// <param name="hIndex"></param>
    private void AddGuiMsgList(int hIndex)
    {
        // Adds at most one entry per call, so indices must come in order from 0; with Count 3,
        // index 3 adds an entry and index 2 adds nothing.
        if (m_MsgList.Count <= hIndex)
        {
            m_MsgList.Add(new GuiMsgList());
        }
    }

    /// <summary>
    /// 画面を更新
    /// </summary>
    private void UpdateDisp()
    {
        int wCounter = 0;
        int wPosY = 0;
        string wDateTime = string.Empty;

        if (ComDivision.NetBoardGetThreadList.threadList == null)
        {
            m_ThreadCount = 0;
        }
        else
        {
            m_ThreadCount = ComDivision.NetBoardGetThreadList.threadList.Length;
        }

        // For example, 10 threads at 48 pixels give a content height of 479; with no threads it is
        // -1.
        int h = (m_ThreadCount * m_LineSpace) - 1;
        m_ScrollGUI.SetViewArea(m_ScrollRect.x, m_ScrollRect.y, m_ScrollRect.width, m_ScrollRect.height);
        m_ScrollGUI.SetContentArea(m_ScrollRect.x, m_ScrollRect.y, m_ScrollRect.width, h);

        // The scroll area is still resized first, so an empty list leaves no stale content height.
        if (ComDivision.NetBoardGetThreadList.threadList == null)
        {
            return;
        }

        GuiMsgList wGuiMsgList;
        foreach (DivisionThreadData wData in ComDivision.NetBoardGetThreadList.threadList)
        {
            wDateTime = Common.GetDateStringYYMMDD(wData.lastWriteTime);
            AddGuiMsgList(wCounter);
            wGuiMsgList = m_MsgList[wCounter];
            wPosY = m_StartPosY + wCounter * m_LineSpace;
            // The comment count is centred in its column at m_CommentX, and the date at m_DateX.
            wGuiMsgList.CommentNumMsg.SetMessage(MsgEnumData.eMsgNum.COM_ARG, m_CommentX, wPosY, wData.commentNum);
            wGuiMsgList.LastDateMsg.SetMessage(MsgEnumData.eMsgNum.COM_ARG, m_DateX, wPosY, wDateTime);
            wGuiMsgList.CommentNumMsg.SetMsgAnchor(TextAnchor.UpperCenter);
            wGuiMsgList.LastDateMsg.SetMsgAnchor(TextAnchor.UpperCenter);

            wCounter++;
        }
    }

    protected override void OnDestroy()
    {
        // Each row's messages are released before the list is cleared and dropped, then the base
        // class cleans up.
        for (int i = 0; i < m_MsgList.Count; i++)
        {
            m_MsgList[i].Release();
        }
        m_MsgList.TrimExcess();
        m_MsgList.Clear();
        m_MsgList.Capacity = 0;
        m_MsgList = null;

        base.OnDestroy();
    }

    /// <summary>
    /// 前に戻る
    /// </summary>
    public override void OnReturnButton()
    {
        Common.DebugLog("OnReturnButton");
        // When the saved opening sequence is THREAD_LIST, it goes straight to the stronghold;
        // otherwise it refreshes the user's division and join state before returning to the main
        // menu.
        if (ComDivision.OpenSeqBackup == ComDivision.eDivSeq.THREAD_LIST)
        {
            SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD,
                            ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
        }
        else
        {
            ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();

            SetNextSequence(ComDivision.eDivSeq.MAIN_MENU,
                            ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
        }
    }

    protected override void OnUpdate()
    {
        //スクロール位置を取得
        m_ScrCurrent = (int)(m_ScrollGUI.ScrollPos.y / m_LineSpace) - 3;
        //念の為
        if (m_ScrCurrent < 0)
        {
            m_ScrCurrent = 0;
        }
        //表示最大を計算
        int wScrMax = (m_ScrCurrent + DISP_MAX) + 2 + 4;
        // With cursor 7 the end is 7 + 5 + 2 + 4 = 18, capped at the thread count, so 20 threads
        // draw rows 7 to 17.
        m_ScrMax = (wScrMax < m_ThreadCount ? wScrMax : m_ThreadCount);

        //更新チェック
        if (m_OldScrCur != m_ScrCurrent)
        {
            //表示最大を計算
            m_ScrMax = (wScrMax < m_ThreadCount ? wScrMax : m_ThreadCount);
            // Kept for comparison on the next frame.
            m_OldScrCur = m_ScrCurrent;
        }

        m_ScrollGUI.Update();

        UpdateDialog();
    }

    private void SetCreateThreadButtonEnable(bool hEnable)
    {
        // Disabling also hides the button, so users without permission never see it.
        int wId = 837;
        int wAnm = m_Anm[(int)eAnm.THREAD_CREATE_BUTTON];

        m_ButtonUI.SetButtonEnable(wAnm, wId, hEnable);
        m_RefFlaUI.SetDrawFlag(wAnm, hEnable);
    }

    private void UpdateDialog()
    {
        ComInfoDialog.eType wOpenType = Common.InfoDialog.OpenDialogType;
        // After OK on any dialog, the button's state is re-checked against the user's post, which
        // undoes the disable done when the list was full.
        if (Common.InfoDialog.IsPressedOKButton())
        {
            SetCreateThreadButtonEnable(IsHasAuthorityCreateThreadUser());

            if (wOpenType == ComInfoDialog.eType.DIV_MBD_THREAD_NOT_EXIST)
            {
                // The reply arrives as GET_THREAD_LIST and goes through UpdateDisp.
                ComDivision.NetMain.SendReqGetThreadList();
            }
            else if(wOpenType == ComInfoDialog.eType.DISMISSED_DIVISION)
            {
                // Same exits as OnReturnButton, used when the division was dismissed.
                if (ComDivision.OpenSeqBackup == ComDivision.eDivSeq.THREAD_LIST)
                {
                    SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD,
                                    ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
                }
                else
                {
                    ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();

                    SetNextSequence(ComDivision.eDivSeq.MAIN_MENU,
                                    ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                }

            }
        }
    }

    protected override void OnGUIUpdate()
    {
        int wThreadId = 0;       //id
        int wPosY = 0;           //表示開始Ｙ座標
        string wThreadTitle = string.Empty;  //スレタイトル
        

        m_ScrollGUI.SetFakeVerticalScrollbar(m_ScrFakeBarX, m_ScrFakeBarY);
        ComDivision.scrollBegin(ref m_ScrollGUI);

        // Valid because m_ScrMax never exceeds m_ThreadCount, and UpdateDisp made one row for each
        // thread.
        for (int i = m_ScrCurrent; i < m_ScrMax; i++)
        {
            m_MsgList[i].CommentNumMsg.DrawGuiMsg();
            m_MsgList[i].LastDateMsg.DrawGuiMsg();
        }

        //ボタン制御BEGIN
        GUI.enabled = (!MenuDialog_Base.IsOpened());
        //スレタイ
        for (int i = m_ScrCurrent; i < m_ScrMax; i++)
        {
            wThreadTitle = ComDivision.NetBoardGetThreadList.threadList[i].threadTitle;
            wThreadId = ComDivision.NetBoardGetThreadList.threadList[i].threadId;

            // Buttons are inactive while a menu dialog is open, since GUI.enabled is cleared
            // around this loop.
            if (ComDivision.isGUIButton(new Rect(m_TitleX, m_StartPosY + (m_LineSpace * (i)), m_TitleWidth, m_GuiButtonHeight), wThreadTitle))
            {
                //所属してるかどうかを知りたいので。
                ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
                // The thread id is stored in DivLastInfo, and the GET_THREAD reply moves on to
                // THREAD_MAIN.
                ComDivision.NetMain.SendReqGetThread(wThreadId);
                ComDivision.DivLastInfo.m_ThreadId = wThreadId;
                Common.DebugLog("ThreadId : " + wThreadId.ToString());
            }

            // The NEW marker uses fixed coordinates, not m_StartPosY and m_LineSpace, so changing
            // those fields does not move it.
            if (ComDivision.NetBoardGetThreadList.threadList[i].unreadFlag > 0)
            {
                // NEW描画
                GUI.DrawTexture(new Rect(76, 145 + (48*i), m_NewIcon.width, m_NewIcon.height), m_NewIcon);
            }
        }
        //ボタン制御END
        GUI.enabled = true;

        // Closes the scroll area opened by scrollBegin above.
        m_ScrollGUI.End();

        DebugFont.DrawFont(5, 380, "cursor:" + m_ScrCurrent.ToString() + "\nmax:" + m_ScrMax.ToString() + "\nscroll:" + m_ScrollGUI.ScrollPos.y);
    }

    private void OnCreateThreadButton()
    {
        // Below the server's maximum it moves to thread creation; at the limit it hides the button
        // and shows the thread-full dialog instead.
        if (m_ThreadCount < ComDivision.NetBoardGetThreadList.maxThreadNum)
        {
            SetNextSequence(ComDivision.eDivSeq.CREATE_THREAD,
                            ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
            ComStronghold.Sound.PlaySeMenuOn();
        }
        else
        {
            SetCreateThreadButtonEnable(false);
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_MBD_THREAD_FULL);
        }
    }

    public override void OnNetError(eDivisonNetParamType hType, ComNetBaseParam hParam)
    {
        // Result code 175 opens the thread-not-exist dialog, and its OK then requests a fresh
        // list.
        if (hParam.result == 175)
        {
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_MBD_THREAD_NOT_EXIST);
        }
    }

    public override void OnNetRecvComplete(eDivisonNetParamType hType)
    {
        // The GET_THREAD reply comes from a title click, and GET_THREAD_LIST from the
        // dialog-driven reload.
        if (hType == eDivisonNetParamType.GET_THREAD)
        {
            SetNextSequence(ComDivision.eDivSeq.THREAD_MAIN,
                            ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
        }
        else if (hType == eDivisonNetParamType.GET_THREAD_LIST)
        {
            this.UpdateDisp();
        }
    }
}
