/*
 * Shows the division's cheer log as a three-row window over ComDivision.NetCheerList, with a date,
 * comment, cheer button and clickable user name in each row. Scrolling or a finished network
 * receive rebuilds the rows through UpdateList. A cheer button opens DivisionCheerDialog as CHEER
 * or COMMENT, depending on the row's cheerFlg, and locks the buttons. OnUpdate then polls the
 * dialog's static Result; a send requests a fresh list, and its arrival refreshes the rows again.
 * Clicking a name stores the user id and scene data and moves to the profile sequence.
 */
using UnityEngine;

/// <summary>
/// 部隊敬礼ログリスト
/// </summary>
public class DivisionCheerList : DivisionMenuBase {
    /// <summary>
    /// Rows visible at once. Rows, buttons and texts are spaced 80 pixels apart.
    /// </summary>
    private const int LIST_VIEW = 3;
    private ScrollUI2 mScrollUI;
    /// <summary>
    /// True from opening the dialog until its Result is read. It keeps the buttons and GUI disabled
    /// and stops scrolling.
    /// </summary>
    private bool mIsOpenDialog;

    protected override void Start() {
        this.InitializeAnime();
        InitializeMessage();
        InitializeScrollUI();
        UpdateList();
    }
    public override void OnReturnButton() {
        SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
    }

    /// <summary>
    /// アニメの初期化
    /// </summary>
    private void InitializeAnime() {
        m_Anm = new int[(int)eAnm.NUM];
        m_Anm[(int)eAnm.BG_B] = m_RefFlaUI.SetData(2, nsCOMMON.common_anm_data.AnmList, 142);
        m_Anm[(int)eAnm.BG_D] = m_RefFlaUI.SetData(4, nsCOMMON.common_anm_data.AnmList, 143);
        m_Anm[(int)eAnm.BASE] = m_RefFlaUI.SetData(2, nsCAMP_COMMUNITY.camp_community_anm_data.AnmList, 41);
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnm.BG_B], (short)0);
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnm.BG_D], (short)0);
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnm.BASE], (short)0);
        m_RefFlaUI.ReplaceImageHide(m_Anm[(int)eAnm.BASE], 875);

        m_ButtonUI.Initialize();
        for(int i = 0; i < LIST_VIEW; ++i) {
            m_Anm[(int)eAnm.CHEER_BUTTON_1 + i] = m_RefFlaUI.SetData(3, nsCAMP_COMMUNITY.camp_community_anm_data.AnmList, 41);
            m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnm.CHEER_BUTTON_1 + i], (short)0);
            // Buttons sit at y 150, 230 and 310, 80 pixels apart, to match the row texts.
            m_RefFlaUI.SetPos(m_Anm[(int)eAnm.CHEER_BUTTON_1 + i], 564.0f, 150 + (80 * i));
            m_ButtonUI.AddButtonIndex(m_Anm[(int)eAnm.CHEER_BUTTON_1 + i], 876, OnCheerButton, i, 1, 2, 3, 4);
        }
    }
    /// <summary>
    /// 文字の初期化
    /// </summary>
    private void InitializeMessage() {
        m_Msg = new Message[(int)eMsg.NUM];
        for(int i = 0; i < (int)eMsg.NUM; ++i) {
            m_Msg[i] = new Message();
        }
    }
    /// <summary>
    /// スクロールの初期化
    /// </summary>
    private void InitializeScrollUI() {
        // Starts with zero contents. UpdateList sets the real count once the list data is present.
        mScrollUI = new ScrollUI2(ScrollUI2.eScrollType.SCROLL_CHEER);
        mScrollUI.OpenUI();
        mScrollUI.SetScrollIndex(0);
        mScrollUI.SetContentsCount(0);
        mScrollUI.Update();
    }

    /// <summary>
    /// 敬礼ログ一覧を更新する
    /// </summary>
    private void UpdateList() {
        // Without received data nothing is set, so the scroll stays empty until OnNetRecvComplete
        // calls this again.
        if (ComDivision.NetCheerList == null || ComDivision.NetCheerList.cheerList == null) { return; }


        mScrollUI.SetContentsCount(ComDivision.NetCheerList.cheerList.Length);
        m_Msg[(int)eMsg.TITLE].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER_TODAY, 400, 95, ComDivision.NetCheerList.cheerNum, ComDivision.NetGetMemberList.tp);

        // Exclusive end of the visible range. With 5 entries and ScrollIndex 3, the value 6 is
        // clamped to 5, so entries 3 and 4 are shown and the third row is left empty.
        int list_view = mScrollUI.ScrollIndex + LIST_VIEW;
        if (ComDivision.NetCheerList.cheerList.Length < list_view) {
            list_view = ComDivision.NetCheerList.cheerList.Length;
            // With fewer than three entries left, the button image is hidden on every row. Rows
            // that do have an entry get their texture set again below.
            m_RefFlaUI.ReplaceImageHide(m_Anm[(int)eAnm.CHEER_BUTTON_1], 877);
            m_RefFlaUI.ReplaceImageHide(m_Anm[(int)eAnm.CHEER_BUTTON_2], 877);
            m_RefFlaUI.ReplaceImageHide(m_Anm[(int)eAnm.CHEER_BUTTON_3], 877);
        }

        // All rows are first disabled and cleared, so a row with no entry stays blank and
        // unclickable.
        for(int i = 0; i < LIST_VIEW; ++i) {
            m_ButtonUI.SetButtonEnable(m_Anm[(int)eAnm.CHEER_BUTTON_1 + i], 876, false);
            m_Msg[(int)eMsg.DATE_1 + i].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, 321, 146 + (80 * i), "");
            m_Msg[(int)eMsg.COMMENT_1 + i].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, 321, 176 + (80 * i), "");
        }
        for (int i = mScrollUI.ScrollIndex; i < list_view; ++i) {
            var index = i - mScrollUI.ScrollIndex;
            m_Msg[(int)eMsg.DATE_1 + index].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, 321, 146 + (80 * index), nsCommon.Common.GetDateString(ComDivision.NetCheerList.cheerList[i].cheerTime));
            m_Msg[(int)eMsg.COMMENT_1 + index].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, 321, 176 + (80 * index), ComDivision.NetCheerList.cheerList[i].comment);
            m_Msg[(int)eMsg.DATE_1 + index].SetMsgAnchor(TextAnchor.UpperLeft);
            m_Msg[(int)eMsg.COMMENT_1 + index].SetMsgAnchor(TextAnchor.UpperCenter);

            // The button texture depends on whether the entry's cheerFlg is 0.
            if (ComDivision.NetCheerList.cheerList[i].cheerFlg == 0) {
                m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnm.CHEER_BUTTON_1 + index], 877, 877);
            }
            else {
                m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnm.CHEER_BUTTON_1 + index], 877, 880);
            }
            m_ButtonUI.SetButtonEnable(m_Anm[(int)eAnm.CHEER_BUTTON_1 + index], 876, true);
        }
    }

    /// <summary>
    /// 敬礼ダイアログ
    /// </summary>
    /// <param name="index"></param>
    private void OnCheerButton(int index) {
        // ダイアログ開いてたら処理しない
        if (!DivisionCheerDialog.IsClosed()) {
            return;
        }

        // index is the row within the window, so the entry is at ScrollIndex + index.
        int userId = ComDivision.NetCheerList.cheerList[mScrollUI.ScrollIndex + index].userId;
        string name = ComDivision.NetCheerList.cheerList[mScrollUI.ScrollIndex + index].userName;
        mIsOpenDialog = true;
        m_ButtonUI.SetButtonEnableAll(false);
        // Initialize is called right after Instance, so the static Result is reset to NO_CHANGE
        // before OnUpdate can read a value left over from an earlier dialog.
        var dialog = DivisionCheerDialog.Instance();
        var comp = DivisionCheerDialog.GetComponent();
        if(ComDivision.NetCheerList.cheerList[mScrollUI.ScrollIndex + index].cheerFlg == 0) {
            comp.Initialize(DivisionCheerDialog.eDialogType.CHEER, userId, name);
        }else {
            comp.Initialize(DivisionCheerDialog.eDialogType.COMMENT, userId, name);
        }
    }

    protected override void OnUpdate() {
        if (mIsOpenDialog) {
            // PRESS_SEND also covers failed sends. Either way a fresh list is requested, and the
            // buttons are enabled again.
            if (DivisionCheerDialog.Result != DivisionCheerDialog.eResult.NO_CHANGE) {
                if (DivisionCheerDialog.Result == DivisionCheerDialog.eResult.PRESS_SEND) {
                    ComDivision.NetMain.SendReqCheerList();
                }
                mIsOpenDialog = false;
                m_ButtonUI.SetButtonEnableAll(true);
            }
        }else {
            // While the global menu is open, wheel scrolling is blocked and the scroll is not
            // updated.
            if(nsCommon.Common.ChkGMenu()) {
                mScrollUI.SetScrollWheelBlockReq();
            }
            // ScrollIndex is compared before and after Update, so the rows are rebuilt only on an
            // actual scroll.
            int index = mScrollUI.ScrollIndex;
            if(!nsCommon.Common.ChkGMenu()) {
                mScrollUI.Update();
            }
            if(index != mScrollUI.ScrollIndex) {
                UpdateList();
            }
        }
    }

    protected override void OnDestroy() {
        mScrollUI.CloseUI();
        base.OnDestroy();
    }

    protected override void OnGUIUpdate() {
        if (ComDivision.NetCheerList == null || ComDivision.NetCheerList.cheerList == null) { return; }
        // GUI.enabled is saved and restored so that the disabled state applies only to the name
        // buttons here.
        bool backupEnable = UnityEngine.GUI.enabled;
        if(mIsOpenDialog || nsCommon.Common.ChkGMenu()) {
            UnityEngine.GUI.enabled = false;
        }else {
            UnityEngine.GUI.enabled = true;
        }

        // Same visible-range clamp as in UpdateList.
        int list_view = mScrollUI.ScrollIndex + LIST_VIEW;
        if(ComDivision.NetCheerList.cheerList.Length < list_view) {
            list_view = ComDivision.NetCheerList.cheerList.Length;
        }
        SetActiveGuiButtonColor(nsCommon.Common.ChkGMenu());
        for(int i = mScrollUI.ScrollIndex; i < list_view; ++i) {
            var index = i - mScrollUI.ScrollIndex;
            // Each row's user name is a button at x 91, y 146 + 80 times the row, sized 170×30 and
            // aligned with that row's date text.
            if (ComDivision.isGUIButton(new Rect(91, 146 + (80 * index), 170, 30), ComDivision.NetCheerList.cheerList[i].userName)) {
                nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.PROFILE_FROM_DIVISION;
                nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.DIVISION_CHEER_LIST;
                nsMenu.MenuData.lastProfileUserId = ComDivision.NetCheerList.cheerList[i].userId;
                SetNextSequence(ComDivision.eDivSeq.PROF_FROM_MEMBER_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
            }
        }
        UnityEngine.GUI.enabled = backupEnable;
    }

    /// <summary>
    /// Any finished receive, whatever its type, rebuilds the rows.
    /// </summary>
    public override void OnNetRecvComplete(nsDivision.eDivisonNetParamType hType) {
        UpdateList();
    }

    /// <summary>
    /// アニメの登録番号
    /// </summary>
    private enum eAnm {
        BG_B = 0,
        BG_D,
        BASE,
        CHEER_BUTTON_1,
        CHEER_BUTTON_2,
        CHEER_BUTTON_3,
        NUM,
    };
    /// <summary>
    /// メッセージの登録番号
    /// </summary>
    private enum eMsg {
        /// <summary>
        /// DATE_1 to DATE_3 and COMMENT_1 to COMMENT_3 must stay consecutive, because rows index
        /// them as DATE_1 + i and COMMENT_1 + i.
        /// </summary>
        TITLE = 0,
        DATE_1,
        DATE_2,
        DATE_3,
        COMMENT_1,
        COMMENT_2,
        COMMENT_3,
        NAME_1,
        NAME_2,
        NAME_3,
        NUM,
    };
    /// <summary>
    /// 数値の登録番号
    /// </summary>
    private enum eScore {
        NUM = 0,
    };
}
