/*
 * Runs the division profile screen. Start registers animations and score counters, then loads the
 * division name, profile text and recruiting flag from either the player's own division data or
 * another division's data, and builds the main menu buttons. Each frame, OnUpdate recomputes
 * whether editing is allowed, and OnGUIUpdate draws the name field, the scrolling profile area and
 * the edit buttons while tracking which named control has focus. When focus leaves the name field
 * or the profile area, the edited text is checked for NG words and sent to the server; replies
 * come back through OnNetRecvComplete and OnNetError, which re-enable buttons, open dialogs or
 * leave the screen. A two-value step switches between the main menu and a management sub-menu,
 * which takes over drawing and net replies while open. Leaving always goes through
 * MenuDataReturnFunc, which picks the next sequence from MenuData's previous and root scenes, or
 * else from the player's division state.
 */
using System;
using UnityEngine;
using nsCommon;
using nsMenu;
using nsCOMMON;
using nsCAMP_COMMUNITY;
using nsCAMP_MENU;
using nsGUI;
using nsStronghold;
using nsDivision;

/// <summary>
/// Profile screen for one division. Whether it shows the player's own division or another one is
/// decided once in Start, and that choice drives the data source, the button set and edit rights.
/// </summary>
public class DivisionMainMenu : DivisionMenuBase
{
    /// <summary>
    /// Slots in m_Anm. The order must match the handle, refFile and anmName arrays in Start, entry
    /// for entry; NUM sizes m_Anm. Start refers to slot 5, which is NEW, by its literal index.
    /// </summary>
    enum eAnmNo : int
    {
        BG1 = 0,
        BG2,
        BASE,
        PRF_BTN,
        RECRUIT,
        NEW,
        NUM
    }

    /// <summary>
    /// Slots in m_Score. InitializeScore pairs each slot with one scoreData id and one spacing
    /// value, so all three arrays must keep the same order.
    /// </summary>
    enum eScoreNo : int
    {
        RANK = 0,
        MEMBER_NUM,
        MEMBER_MAX_NUM,
        NUM
    }

    /// <summary>
    /// Slots in m_Msg, filled by UpdatePostUserNameMessage with the leader and sub-leader names.
    /// </summary>
    enum eMsgNo : int
    {
        DIV_LEADER_NAME = 0,
        DIV_SUBLEADER_NAME,
        NUM,
    }

    //床面の色
    const int CURSUR_BASE_R = 62;
    /// <summary>
    /// These three values go through SetGuiSkinCursorColor whenever the profile text area has
    /// focus; focusing the name field switches the cursor back to white (255, 255, 255).
    /// </summary>
    const int CURSUR_BASE_G = 39;
    const int CURSUR_BASE_B = 11;

    /// <summary>
    /// Values match the index i that UpdateMainMenuButton registers with each button and that
    /// OnMainMenuButton receives as hType, so each value indexes its SeqArray. On another
    /// division's profile, index 0 maps to JOIN_APPLY rather than MANAGEMENT.
    /// </summary>
    public enum eMainMenuButtonType
    {
        MANAGEMENT = 0,
        MEMBER_LIST,
        HISTORY,
        THREAD_LIST
    }

    //メインメニューのステップ
    enum eMainMenuStep
    {
        /// <summary>
        /// MAIN_MENU allows profile editing and focus tracking. MANAGEMENT_MENU hands drawing and
        /// net replies to m_MgrMenu and blocks editing.
        /// </summary>
        MAIN_MENU,
        MANAGEMENT_MENU,
    }

    /// <summary>
    /// Working copy of the displayed profile. m_IsRecruitingFlag is treated as 0 or 1, since
    /// UpdateEditRecruitButton toggles it with XOR 1.
    /// </summary>
    public struct stEditProfileData
    {
        public string   m_DivisionName;
        public string   m_Profile;
        public short    m_IsRecruitingFlag;
    };

    //プロフィール編集に関するコントロール名
    const string DIVISION_NAME_TEXT_FIELD = "DivisionNameTextField";
    /// <summary>
    /// Both control names are given to GUI.SetNextControlName and compared with
    /// GUI.GetNameOfFocusedControl and m_LastControlName. Renaming one must keep every use
    /// identical, or focus changes will stop being detected.
    /// </summary>
    const string EDIT_PROF_TEXT_AREA      = "EditProfTextArea";

    /// <summary>
    /// Label ids in 4 rows of 4. Button i reads entries i, i+4, i+8 and i+12; for example, button 1
    /// gets 6, 7, 8, 9.
    /// </summary>
    short[] m_MyProfBtnLbl =
    {
        1, 6, 11, 16,

        2, 7, 12, 17,

        3, 8, 13, 18,

        4, 9, 14, 19,
    };

    /// <summary>
    /// Label ids in 4 rows of 3. Button i reads entries i, i+3, i+6 and i+9; for example, button 2
    /// gets 31, 32, 33, 34.
    /// </summary>
    short[] m_OtherProfBtnLbl =
    {
        21, 26, 31,

        22, 27, 32,

        23, 28, 33,

        24, 29, 34
    };

    public Rect m_DivisionNameArea;                 //!<部隊名のエディタエリアRect
    public Rect m_ProfileSelectArea;                //!<部隊概要のエディタエリアRect
    public int  m_ProfileTextMaxLength;             //!<部隊概要の最大文字数
    public int  m_ProfileMaxLine;                   //!<部隊概要の最大行数
    public Texture m_ProfileOutlineTex;             //!<部隊概要のエリアの青枠
    public int m_TextAreaInsideOfs;                 //!<部隊概要のエディタエリアを文字が隠れてしまうので、インデントする
    public Texture m_DivNameOuelineTex;             //!<部隊名のエディタエリアの青枠
    public int m_EditButtonSizeX;                   //!<編集ボタンのサイズ　横
    public int m_EditButtonSizeY;                   //!<編集ボタンのサイズ　縦
    public int m_EditButtonPosY;                    //!<編集ボタンＹ座標
    /// <summary>
    /// InitializeEditButtonRect advances this value in place. After Start it holds the third
    /// button's x, not the first.
    /// </summary>
    public int m_EditButtonStartPosX;               //!<編集ボタンの初期Ｘ座標
    bool m_IsMyDivisionProfile;                     //!<マイ部隊のプロフィールかどうか
    bool m_IsAvailableRecruitButton;                //!<募集ボタンを押せるか
    bool m_IsFocusedProfTextArea;                   //!<部隊概要プロフィールにフォーカスしているか
    bool m_IsEnableEditProfile;                     //!<プロフィール編集が可能か
    /// <summary>
    /// Horizontal step between neighbouring edit buttons, set in Start to the button width plus a
    /// 30-pixel gap.
    /// </summary>
    int m_EditButtonOfsX;                           //!<編集ボタンのオフセットＸ

    /// <summary>
    /// The three names work together. m_ControlName is re-read on every GUI pass, and
    /// UpdateGuiFocus compares it with m_OldControlName to detect a focus change. m_LastControlName
    /// keeps the last non-empty control that lost focus, so a dialog's OK can put focus back on it.
    /// </summary>
    string m_OldControlName;                        //!<1フレーム前のフォーカスが当たったコントロール名
    string m_LastControlName;                       //!<最後にフォーカスが当たったコントロール名
    string m_ControlName;                           //!<現在フォーカスが当たっているコントロール名

    /// <summary>
    /// Inset copy of m_ProfileSelectArea built in Start. The text area GUI draws in it and the
    /// scroll view is sized to it.
    /// </summary>
    Rect m_ProfileTextArea;                         //!<部隊概要テキストエリア
    Rect m_EditDivisionNameButton;                  //!<部隊名編集ボタンエリア
    Rect m_EditLetterButton;                        //!<部隊概要編集ボタンエリア
    Rect m_EditRecruitButton;                       //!<部隊メンバー募集編集ボタンエリア

    eMainMenuStep m_Step;                           //!<メインメニューのステップ
    stEditProfileData m_Data;                       //!<プロフィール情報
    ScrollGUI m_ScrGui;                             //!<スクロールGUI
    GUIStyle  m_EditButtonStyle;                    //!<編集ボタン用スタイル
    /// <summary>
    /// Set when Return is pressed while a field has focus. The focus-loss handlers and the edit
    /// replies then call MenuDataReturnFunc instead of staying. Dialog OK, main-step cancel, any
    /// net error and MenuDataReturnFunc all clear it.
    /// </summary>
    bool m_IsPushReturnMainMenuStep;                //!<戻るボタンを押してメインメニューで戻るフローに入ったか
    DivisionManagementMenu m_MgrMenu;               //!<管理メニュー
    TextAreaGUI m_TextAreaGui;                      //!<TextAreaGUI

    //!<初期化
    protected override void Start()
    {
        // Three parallel arrays with one column per eAnmNo slot; column i is passed as handle,
        // table and name index to m_RefFlaUI.SetData. BASE, PRF_BTN and RECRUIT share name index
        // 44 but use different handles.
        int[] handle = new int[]{
            2,
            3,
            12,
            13,
            14,
            5,
        };

        string[][] refFile = new string[][] {
            common_anm_data.AnmList,
            common_anm_data.AnmList,
            camp_community_anm_data.AnmList,
            camp_community_anm_data.AnmList,
            camp_community_anm_data.AnmList,
            camp_menu_anm_data.AnmList,
        };

        int[] anmName = new int[]{
            142,
            143,
            44,
            44,
            44,
            131
        };

        // 初期化
        m_Anm = new int[(int)eAnmNo.NUM];
        m_Score = new int[(int)eScoreNo.NUM];
        // Each handle is stopped right after it is registered. Playback starts only through the
        // PlayAnimeOnce calls below and in UpdateDivisionItem and ResetProfileData.
        for (int i = 0; i < m_Anm.Length; i++)
        {
            m_Anm[i] = m_RefFlaUI.SetData(handle[i], refFile[i], anmName[i]);
            m_RefFlaUI.StopAnime(m_Anm[i]);
        }

        /// アニメーションの再生
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BG1], (short)3);
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BG2], (short)2);

        // Slot 5 is NEW. It is placed and hidden, then shown only when unread threads exist and
        // the displayed division id equals the player's own division id.
        m_RefFlaUI.PlayAnimeOnce(m_Anm[5], (short)0);
        m_RefFlaUI.SetPos(m_Anm[5], 545.0f, 336.0f);
        m_RefFlaUI.SetDrawFlag(m_Anm[5], false);
        if(ComStronghold.UnreadThreadNum > 0 && ComDivision.GetMyDivisionId() == ComDivision.GetDivisionId())
        {
            m_RefFlaUI.SetDrawFlag(m_Anm[5], true);
        }

        // Fixed for the lifetime of the screen. Nearly every later branch reads it, so other code
        // should not change it after Start.
        m_IsMyDivisionProfile = ComDivision.IsMyProfile();
        m_IsFocusedProfTextArea = false;
        m_IsEnableEditProfile = true;
        m_IsAvailableRecruitButton = true;
        // For example, with m_EditButtonSizeX at 60 the step is 90, so the buttons sit 30 pixels
        // apart.
        m_EditButtonOfsX = (m_EditButtonSizeX + 30);

        // An empty string means no control has focus. OnReturnButton and UpdateGuiFocus compare
        // against it.
        m_OldControlName = string.Empty;
        m_LastControlName = string.Empty;
        m_ControlName = string.Empty;

        m_ProfileTextArea = m_ProfileSelectArea;
        // The text is inset by the full offset on the left and right and by half of it at the top,
        // and the height shrinks only by that top inset, so the bottom edge stays put. With an
        // offset of 10, an area (100, 200, 300, 150) becomes (110, 205, 280, 145).
        int IndentSize = m_TextAreaInsideOfs / 2;
        m_ProfileTextArea.x += (m_TextAreaInsideOfs);
        m_ProfileTextArea.y += (IndentSize);
        m_ProfileTextArea.width -= (m_TextAreaInsideOfs * 2);
        m_ProfileTextArea.height -= (IndentSize);
        Common.DebugLog("ProfileTextArea:" + m_ProfileTextArea.x + ". " + m_ProfileTextArea.y + ", " + m_ProfileTextArea.width + ", " + m_ProfileTextArea.height);

        //編集ボタンのRect初期化
        InitializeEditButtonRect();

        //管理メニュー初期化
        m_MgrMenu = new DivisionManagementMenu();

        m_TextAreaGui = null;

        //各種初期化
        m_Data = new stEditProfileData();
        // The ScrollGUI must exist before the TextAreaGUI receives it as RefScrGui, and the skin
        // must be set up before the text area takes custom style 5.
        m_ScrGui = new ScrollGUI();
        m_EditButtonStyle = new GUIStyle();
        InitializeGuiTextField();
        m_TextAreaGui = new TextAreaGUI(m_ProfileMaxLine, m_GuiSkin.customStyles[5]);
        m_TextAreaGui.TextArea = m_ProfileTextArea;
        m_TextAreaGui.RefScrGui = m_ScrGui;
        m_TextAreaGui.MaxStrLen = 512;

        //マイ部隊じゃない場合はキーボードを開かない
        if (!m_IsMyDivisionProfile)
        {
            // This is only the starting mode. UpdateProfileLetter reassigns EditType on every GUI
            // pass.
            m_TextAreaGui.EditType = ComDivision.getTextAreaEditType(TextAreaGUI.eEditType.NOT_EDIT_NOT_OPEN_KEYBOARD);
            m_GuiSkin.textArea.padding.top = 2;
        }

        // InitializeScore needs m_Anm[BASE] from above. UpdateDisp below needs m_Score, m_Msg and
        // m_TextAreaGui, so these calls must run first.
        InitializeScore();
        InitializeMessage();
        m_ScrGui.DragScrollFlag = false;
        // Matches the scroll view to the inset text area so that scrolling clips to the same
        // rectangle.
        m_ScrGui.SetViewArea(m_TextAreaGui.TextArea.x, m_TextAreaGui.TextArea.y, m_TextAreaGui.TextArea.width, m_TextAreaGui.TextArea.height);
        
        // Builds the buttons, copies profile data into m_Data and the text area, and writes the
        // leader names.
        UpdateDisp();

        // Coming back from join permit, dismiss-member list or nominate reopens the management
        // menu at once with OpenQuick and keeps the main buttons disabled until it closes.
        if (ComDivision.PrevSeq == ComDivision.eDivSeq.JOIN_PERMIT
            || ComDivision.PrevSeq == ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS
            || ComDivision.PrevSeq == ComDivision.eDivSeq.NOMINATE)
        {
            m_Step = eMainMenuStep.MANAGEMENT_MENU;
            m_MgrMenu.OpenQuick();
            SetEnableMainMenuButton(false);
        }
        else
        {
            m_Step = eMainMenuStep.MAIN_MENU;
        }

        m_IsPushReturnMainMenuStep = false;
    }

    //!<スコアの初期化
    void InitializeScore()
    {
        // One score id per eScoreNo slot, each attached to the BASE animation. NumSpaceSize gives
        // each counter its own digit spacing: 19, 17 and 11.
        int[] scoreData = new int[]{
            987,
            988,
            989,
        };

        int[] NumSpaceSize = new int[]{
            19, 17, 11
        };

        for (int i = 0; i < (int)eScoreNo.NUM; i++)
        {
            m_Score[i] = m_RefFlaUI.SetScoreData(m_Anm[(int)eAnmNo.BASE], scoreData[i], 0);
            m_RefFlaUI.SetScoreSpaceSize(m_Score[i], NumSpaceSize[i]);
        }

    }

    //!<編集ボタンのRect初期化
    void InitializeEditButtonRect()
    {
        //部隊名の編集ボタン
        m_EditDivisionNameButton.x = (float)m_EditButtonStartPosX;
        m_EditDivisionNameButton.y = (float)m_EditButtonPosY;
        m_EditDivisionNameButton.width = (float)m_EditButtonSizeX;
        m_EditDivisionNameButton.height = (float)m_EditButtonSizeY;

        m_EditButtonStartPosX += m_EditButtonOfsX;

        //部隊概要の編集ボタン
        m_EditLetterButton.x = (float)m_EditButtonStartPosX;
        m_EditLetterButton.y = (float)m_EditButtonPosY;
        m_EditLetterButton.width = (float)m_EditButtonSizeX;
        m_EditLetterButton.height = (float)m_EditButtonSizeY;

        m_EditButtonStartPosX += m_EditButtonOfsX;

        //部隊募集の編集ボタン
        m_EditRecruitButton.x = (float)m_EditButtonStartPosX;
        m_EditRecruitButton.y = (float)m_EditButtonPosY;
        m_EditRecruitButton.width = (float)m_EditButtonSizeX;
        m_EditRecruitButton.height = (float)m_EditButtonSizeY;
    }

    //GUITextFieldの表示の初期化
    void InitializeGuiTextField()
    {
        //文字列描画のSkinを初期化
        m_GuiSkin.textField.padding.left = 0;
        m_GuiSkin.textField.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_GuiSkin.textField.hover.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_GuiSkin.textField.focused.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_GuiSkin.textField.active.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_GuiSkin.textField.alignment = TextAnchor.MiddleCenter;
        m_GuiSkin.settings.cursorColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    }

    //GUITextEditorカーソルカラー変更
    void SetGuiSkinCursorColor(int hR, int hG, int hB)
    {
        // Converts 0–255 channel values to Unity's 0–1 range; for example, 62 becomes about 0.243.
        // Alpha is always 1.
        float SetR = (float)hR / 255.0f;
        float SetG = (float)hG / 255.0f;
        float SetB = (float)hB / 255.0f;
        
        Color SetColor = new Color(SetR, SetG, SetB, 1.0f);

        m_GuiSkin.settings.cursorColor = SetColor;
    }

    //メニュー時の戻り値で処理する
    void MenuDataReturnFunc()
    {
        // Chooses where Return leads. Most branches go back to the stronghold after setting
        // MenuData so that the scene the player came from reopens.
        Common.DebugLog("PrevScene:" + MenuData.PrevScene + "\nRootScene:" + MenuData.RootScene);

        // An empty name blocks leaving. CheckEmptyDivisionName opens its dialog, and the flags
        // cleared at the end are left as they are.
        if (CheckEmptyDivisionName()) { return; }

        // Read up front but used only in the final branch, when neither the previous nor the root
        // scene names a destination.
        ComDivision.eDivState State = ComDivision.GetMyDivisionState();
        // When coming from a profile, that profile reopens next, with its own back target set to
        // the ranking if the root was the full ranking, or to this screen otherwise.
        if(MenuData.PrevScene == MenuData.eScene.PROFILE)
        {
            MenuData.NextScene = MenuData.PrevScene;
            if(MenuData.RootScene == MenuData.eScene.RANKING_ALL) //!<ランキング遷移の場合
            {
                MenuData.PrevScene = MenuData.eScene.RANKING_ALL;
            }
            else
            {
                MenuData.PrevScene = MenuData.eScene.DIVISION_TOP;
            }
            MenuData.ValidReturnWindow = true;
            SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
        }
        else if(MenuData.PrevScene == MenuData.eScene.RANKING_ALL)
        {
            MenuData.NextScene = MenuData.PrevScene;
            MenuData.PrevScene = MenuData.eScene.DIVISION_TOP;
            MenuData.ValidReturnWindow = true;

            // The full ranking is opened through the world map only when the stronghold's kept
            // sequence is WORLD_MAP; the division sequence moves to the stronghold either way.
            if (ComStronghold.KeepSeq == ComStronghold.eKeepSeq.WORLD_MAP)
            {
                ComWorldMap.SetNextSequence(ComWorldMap.eSeq.ALL_RANK_FROM_DIVISION, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
            }
            SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
        }
        else if (MenuData.PrevScene == MenuData.eScene.RANKING_ARENA)
        {
            MenuData.NextScene = MenuData.PrevScene;
            MenuData.PrevScene = MenuData.eScene.DIVISION_TOP;
            MenuData.ValidReturnWindow = true;
            SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
        }
        else if (MenuData.PrevScene == MenuData.eScene.RANKING_AREA)
        {
            MenuData.NextScene = MenuData.PrevScene;
            MenuData.PrevScene = MenuData.eScene.DIVISION_TOP;
            MenuData.ValidReturnWindow = true;
            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.AREA_RANK_FROM_DIVISION, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
            SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
        }
        else if (MenuData.PrevScene == MenuData.eScene.MESSAGE ||
                MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_RECV ||
                MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_REPORT ||
                MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_SEND)
        {
            MenuData.NextScene = MenuData.PrevScene;
            MenuData.PrevScene = MenuData.eScene.DIVISION_TOP;
            MenuData.ValidReturnWindow = true;
            SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
        }
        else if (MenuData.RootScene != MenuData.eScene.NONE)
        {
            if (MenuData.RootScene != MenuData.eScene.PROFILE)
            {
                MenuData.NextScene = MenuData.RootScene;
                MenuData.ValidReturnWindow = true;
            }

            SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
        }
        else
        {
            // With no scene to return to, the player's division state decides. NOT_JOIN goes to
            // the stronghold after a dismissal and otherwise to RANKING; JOIN_APPLYING goes to its
            // own sequence, and every other state goes to the stronghold. DivisionId is only
            // logged.
            int DivisionId = ComDivision.GetMyDivisionId();
            Common.DebugLog("my division id:" + DivisionId);
            if (State == ComDivision.eDivState.NOT_JOIN)
            {

                if (ComDivision.DismissedFlag)
                {
                    SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
                }
                else
                {
                    SetNextSequence(ComDivision.eDivSeq.RANKING, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                }
            }
            else if (State == ComDivision.eDivState.JOIN)
            {
                SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
            }
            else if (State == ComDivision.eDivState.JOIN_APPLYING)
            {
                Common.DebugLog("Return to JOIN_APPLYING");
                SetNextSequence(ComDivision.eDivSeq.JOIN_APPLYING, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
            }
            else
            {
                Common.DebugLog("Return to TO_STRONGHOLD");
                SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
            }
        }

        // Reached by every branch except the empty-name return, so the pending-return flag and the
        // dismissal flag are consumed once.
        m_IsPushReturnMainMenuStep = false;
        ComDivision.DismissedFlag = false;
    }


    //!<戻るボタンを押したときのコールバック
    public override void OnReturnButton()
    {
        //管理メニュー
        if (m_Step == eMainMenuStep.MANAGEMENT_MENU)
        {
            // Only asks the menu to close. OnGUIUpdate moves the step back to MAIN_MENU once
            // IsCloseEnd reports true.
            if (m_MgrMenu.FadeState != DivisionManagementMenu.eFadeState.CLOSE)
            {
                m_MgrMenu.Close();
            }
        }
        //そのほか
        else
        {
            // The screen is left directly only when nothing has focus now or on the last tracked
            // pass. Otherwise the flag is raised and the focus name cleared, so UpdateGuiFocus
            // sees the field lose focus. For example, with the name field focused,
            // UpdateFocusDivisionName runs next; an unchanged name leaves at once, and a changed
            // one leaves when the EDIT_DIVISION_NAME reply arrives.
            if (m_ControlName == string.Empty && m_ControlName == m_OldControlName)
            {
                MenuDataReturnFunc();
                return;
            }

            m_IsPushReturnMainMenuStep = true;
            m_ControlName = string.Empty;
            UpdateGuiFocus();
        }
    }

    //!<プロフィール編集が可能かどうかの更新
    void UpdateEnableEditProfile()
    {
        // Editing needs all of these: the main step, no queued sequence change, a finished
        // fade-in, no open dialog, an empty network queue, no G menu, the player's own division
        // and the LEADER post. The first failing check sets false and returns.
        if(m_Step != eMainMenuStep.MAIN_MENU)
        {
            m_IsEnableEditProfile = false;
            return;
        }

        if (ComDivision.NextSeq != ComDivision.eDivSeq.NONE)
        {
            m_IsEnableEditProfile = false;
            return;
        }

        if(GUIFader.IsEndFadeIn() == false)
        {
            m_IsEnableEditProfile = false;
            return;
        }

        if(MenuDialog_Base.IsOpened())
        {
            m_IsEnableEditProfile = false;
            return;
        }
        
        // 通信中なら
        if( ComDivision.NetMain.GetQueCount() > 0 )
        {
            m_IsEnableEditProfile = false;
            return;
        }

        // Ｇメニューからなら
        if(Common.ChkGMenu())
        {
            m_IsEnableEditProfile = false;
            return;
        }

        // HasAuthorityEditProfile only asks for a post, so a post holder who is not leader still
        // sees the edit controls, drawn in their disabled styles.
        if(m_IsMyDivisionProfile)
        {
            if(ComDivision.GetMyDivisionPost() == ComDivision.ePostType.LEADER)
            {
                m_IsEnableEditProfile = true;
                return;
            }
        }

        m_IsEnableEditProfile = false;
    }

    //!<更新
    protected override void OnUpdate()
    {
        // GMenuOpen is forced false on every frame until the management menu has fully closed.
        if(!m_MgrMenu.IsCloseEnd())
        {
            ComDivision.GMenuOpen = false;
        }

        // Recomputed on every frame; the drawing and button methods called from OnGUIUpdate read
        // the result.
        UpdateEnableEditProfile();
        m_ScrGui.Update();
    }

    //部隊募集ボタンの描画更新処理
    bool IsAvailableRecruitButton()
    {
        // Returns false when the division facility is not built or when the member count equals
        // the maximum; otherwise returns true.
        DivisionNetParamGetUserDivision UserDivision = ComDivision.NetGetUserDivision;

        //本部会議室がない
        if(ComStronghold.IsConstructedFacility(nsStronghold.eFacilityType.FACILITY_DIVISION) == false)
        {
            return false;
        }

        //メンバー上限まで達している
        if (UserDivision.memberNum == UserDivision.maxMemberNum)
        {
            return false;
        }

        return true;
    }

    //編集ボタンの更新描画処理(部隊名)
    void UpdateEditDivisionNameButton()
    {
        // The _BK style variant is used whenever editing is blocked, so the button stays visible
        // but looks inactive.
        if(m_IsEnableEditProfile)
        {
            m_EditButtonStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_PRF05);
        }
        else
        {
            m_EditButtonStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_PRF05_BK);
        }

        // The button sound type and push-sound flag are global. They are left set here, also apply
        // to the letter button drawn next, and are restored at the end of UpdateEditRecruitButton,
        // so the three buttons must be drawn in this order.
        GuiUtil.PlayButtonPushSeFlag = m_IsEnableEditProfile;
        GuiUtil.SeType = GuiUtil.eSeType.BUTTON;
        // A press only moves focus to the name field; saving happens later, when focus leaves it.
        if (ComDivision.isGUIButton(m_EditDivisionNameButton, new GUIContent(), m_EditButtonStyle) && m_IsEnableEditProfile && !MenuDialog_Base.IsOpened())
        {
            GUI.FocusControl(DIVISION_NAME_TEXT_FIELD);
        }
    }

    //編集ボタンの更新描画処理(部隊概要プロフィール)
    void UpdateEditProfileLetterButton()
    {
        if(m_IsEnableEditProfile)
        {
            m_EditButtonStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_PRF06);
        }
        else
        {
            m_EditButtonStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_PRF06_BK);
        }

        // Besides focusing the text area, this sets the flag that keeps its outline drawn until
        // UpdateFocusProfileLetter clears it.
        if (ComDivision.isGUIButton(m_EditLetterButton, new GUIContent(), m_EditButtonStyle) && m_IsEnableEditProfile && !MenuDialog_Base.IsOpened())
        {
            GUI.FocusControl(EDIT_PROF_TEXT_AREA);
            m_IsFocusedProfTextArea = true;
        }
     }

    //編集ボタンの更新描画処理(部隊メンバー募集)
    void UpdateEditRecruitButton()
    {
        // Four styles cover recruiting or not and editable or not. When recruiting is unavailable,
        // the greyed not-recruiting style is used with its backgrounds set explicitly and no push
        // sound.
        short NextRecruitFlag = 0;

        if(m_IsAvailableRecruitButton)
        {
            if(m_Data.m_IsRecruitingFlag == 1)
            {
                if(m_IsEnableEditProfile)
                {
                    m_EditButtonStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_PRF07);
                }
                else
                {
                    m_EditButtonStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_PRF07_BK);
                }
            }
            else
            {
                if(m_IsEnableEditProfile)
                {
                    m_EditButtonStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_PRF08);
                }
                else
                {
                    m_EditButtonStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_PRF08_BK);
                }
            }
        }
        else
        {
            m_EditButtonStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_PRF08_BK);
            m_EditButtonStyle.normal.background = ComDivisionTexture.GetTexture(ComDivisionTexture.eTexType.DIV_PRF08_BK);
            m_EditButtonStyle.hover.background = ComDivisionTexture.GetHoverTexture(ComDivisionTexture.eTexType.DIV_PRF08_BK);
            m_EditButtonStyle.active.background = ComDivisionTexture.GetActiveTexture(ComDivisionTexture.eTexType.DIV_PRF08_BK);

            GuiUtil.PlayButtonPushSeFlag = false;
        }

        if (ComDivision.isGUIButton(m_EditRecruitButton, new GUIContent(), m_EditButtonStyle) && m_IsEnableEditProfile && m_IsAvailableRecruitButton)
        {
            // XOR with 1 flips the flag: 1 becomes 0 and 0 becomes 1.
            NextRecruitFlag = (short)(m_Data.m_IsRecruitingFlag ^ 1);
            OnPushRecruitIconButton(NextRecruitFlag);
        }

        // Restores the global sound settings changed for the name button, so later buttons use the
        // default sound.
        GuiUtil.SeType = GuiUtil.eSeType.DEFAULT;
        GuiUtil.PlayButtonPushSeFlag = true;
    }

    //部隊プロフィールデータのリセット
    void ResetProfileData()
    {
        // Reloads the editable fields from the user-division reply, turning null strings into
        // empty ones so the empty-name checks work.
        short IsNextNoneRecruit = 0;
        short IsRecruitFlag = ComDivision.NetGetUserDivision.recruitingFlg;
        string DivisionName = ComDivision.NetGetUserDivision.divisionName;
        string Profile = ComDivision.NetGetUserDivision.profile;

        if (DivisionName == null) { DivisionName = string.Empty; }
        if (Profile == null) { Profile = string.Empty; }
        m_Data.m_DivisionName = DivisionName;
        m_Data.m_Profile = Profile;
        m_Data.m_IsRecruitingFlag = IsRecruitFlag;

        // The animation frame is the inverse of the flag: recruiting (1) plays frame 0, and not
        // recruiting plays frame 1. OnPushRecruitIconButton and UpdateDivisionItem use the same
        // mapping.
        if(m_Data.m_IsRecruitingFlag == 0)
        {
            IsNextNoneRecruit = 1;
        }
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.RECRUIT], IsNextNoneRecruit);
    }

    //!<更新描画処理
    void UpdateProfileDivisionName()
    {
        //プロフィール編集権限がある
        if(HasAuthorityEditProfile())
        {
            // The blue outline appears on hover or while the field has focus, but only on the main
            // step with no dialog and no G menu.
            if (m_Step == eMainMenuStep.MAIN_MENU)
            {
                if (MenuDialog_Base.IsOpened() == false && !Common.ChkGMenu())
                {
                    if (Common.IsRectInsideMousePos2d(m_DivisionNameArea) || m_ControlName == DIVISION_NAME_TEXT_FIELD)
                    {
                        GUI.DrawTexture(m_DivisionNameArea, m_DivNameOuelineTex);
                    }
                }
            }

            // The name is read right after the field is named. UpdateProfileLetter reads it again
            // later in the same pass, so m_ControlName ends up holding the value from that later
            // read.
            GUI.SetNextControlName(DIVISION_NAME_TEXT_FIELD);
            m_ControlName = GUI.GetNameOfFocusedControl();

            if (m_IsEnableEditProfile)
            {
                // Names are capped at 8 characters. Only this editable branch stores what the
                // field returns; the other branches draw it disabled and discard the result.
                m_Data.m_DivisionName = GUI.TextField(m_DivisionNameArea, m_Data.m_DivisionName, 8);
            }
            else
            {
                GUI.enabled = m_IsEnableEditProfile;
                GUI.TextField(m_DivisionNameArea, m_Data.m_DivisionName, 8);
                GUI.enabled = true;
            }
        }
        //権限がない
        else
        {
            // Without edit rights the field is shown read-only, greyed out during the management
            // step or the G menu.
            if (m_Step != eMainMenuStep.MAIN_MENU) { GUI.enabled = false; }
            if (Common.ChkGMenu()) { GUI.enabled = false; }
            GUI.TextField(m_DivisionNameArea, m_Data.m_DivisionName, 8);
            GUI.enabled = true;
        }
    }

    //!<更新描画処理
    void UpdateProfileLetter()
    {
        // The outline follows the hover position or the flag set by the letter button. Leaving the
        // main step clears that flag.
        if (HasAuthorityEditProfile())
        {
            if (m_Step == eMainMenuStep.MAIN_MENU)
            {
                if (MenuDialog_Base.IsOpened() == false && !Common.ChkGMenu())
                {
                    if (Common.IsRectInsideMousePos2d(m_ProfileSelectArea) || m_IsFocusedProfTextArea)
                    {
                        GUI.DrawTexture(m_ProfileSelectArea, m_ProfileOutlineTex);
                    }
                }
            }
            else
            {
                m_IsFocusedProfTextArea = false;
            }
        }

        // The scroll begin and end calls bracket the text area update, so its contents are clipped
        // and scrolled by m_ScrGui.
        ComDivision.scrollBegin(ref m_ScrGui);
        if (HasAuthorityEditProfile())
        {
            GUI.SetNextControlName(EDIT_PROF_TEXT_AREA);
            m_ControlName = GUI.GetNameOfFocusedControl();

            GUI.SetNextControlName(EDIT_PROF_TEXT_AREA);
            m_ControlName = GUI.GetNameOfFocusedControl();
            if (m_ControlName == EDIT_PROF_TEXT_AREA)
            {
                SetGuiSkinCursorColor(CURSUR_BASE_R, CURSUR_BASE_G, CURSUR_BASE_B);
            }

            // With edit rights the area is editable only when editing is allowed; otherwise it
            // neither edits nor opens a keyboard.
            m_TextAreaGui.EditType = m_IsEnableEditProfile ? TextAreaGUI.eEditType.DEFAULT : TextAreaGUI.eEditType.NOT_EDIT_NOT_OPEN_KEYBOARD;
        }
        else
        {
            m_TextAreaGui.EditType = m_IsEnableEditProfile ? TextAreaGUI.eEditType.MENU_NON_COLOR : TextAreaGUI.eEditType.NOT_EDIT_NOT_OPEN_KEYBOARD;
            if (m_ControlName == EDIT_PROF_TEXT_AREA)
            {
                SetGuiSkinCursorColor(CURSUR_BASE_R, CURSUR_BASE_G, CURSUR_BASE_B);
            }
        }

        // The management step overrides both branches above and always locks the text.
        if(m_Step == eMainMenuStep.MANAGEMENT_MENU)
        {
            m_TextAreaGui.EditType = TextAreaGUI.eEditType.NOT_EDIT_NOT_OPEN_KEYBOARD;
        }
        m_TextAreaGui.Update();
        m_ScrGui.End();

    }

    //!<部隊名にフォーカスが移ったとき
    void UpdateFocusDivisionName()
    {
        // Runs when focus leaves the name field. Only a name that differs from the server copy is
        // checked, and the check takes the name by ref. Each failing result opens its own dialog
        // and sends nothing.
        ComNGWord.eResult Result = ComNGWord.eResult.OK;
        if (m_Data.m_DivisionName != ComDivision.NetGetUserDivision.divisionName)
        {
            Result = ComNGWord.CheckInputWord(ref m_Data.m_DivisionName, ComNGWord.eSearchType.CHECK_NAME);
            if (Result == ComNGWord.eResult.NO_INPUT)
            {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_NAME_INPUT_INFO);
            }
            else if (Result == ComNGWord.eResult.CONTAIN_NG)
            {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD_NAME);
            }
            else if(Result == ComNGWord.eResult.CONTAIN_SPACE)
            {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.CANT_INPUT_SPACE);
            }

            // A valid name is sent, followed by a refresh request. The reply is handled in
            // OnNetRecvComplete, or in OnNetError for a duplicate name.
            if (Result == ComNGWord.eResult.OK)
            {
                Common.DebugLog("SendReqEditDivisionName");
                ComDivision.NetMain.SendReqEditDivisionName(m_Data.m_DivisionName);

                ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
            }
        }
        else if (m_IsPushReturnMainMenuStep)
        {
            MenuDataReturnFunc();
        }
        else
        {
            m_Step = eMainMenuStep.MAIN_MENU;
            SetEnableMainMenuButton(true);
        }
    }

    //!<部隊概要プロフィールにフォーカスが移ったとき
    void UpdateFocusProfileLetter()
    {
        ComNGWord.eResult Result = ComNGWord.eResult.OK;

        // Whether to send is decided by comparing the text area's m_Text with the server copy,
        // while the text checked and sent is m_InputText. Only an NG-word result gets a dialog;
        // other non-OK results send nothing without notice.
        if (m_TextAreaGui.m_Text != ComDivision.NetGetUserDivision.profile)
        {
            Result = ComNGWord.CheckInputWord(ref m_TextAreaGui.m_InputText, ComNGWord.eSearchType.NORMAL);
            if (Result == ComNGWord.eResult.CONTAIN_NG)
            {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
            }
            if (Result == ComNGWord.eResult.OK)
            {
                ComDivision.NetMain.SendReqEditProfile(m_TextAreaGui.m_InputText);

                ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();                
            }

            // m_InputText is copied into m_Text whether or not it was sent.
            m_TextAreaGui.m_Text = m_TextAreaGui.m_InputText;
        }
        else if(m_IsPushReturnMainMenuStep)
        {
            MenuDataReturnFunc();
        }
        else
        {
            m_Step = eMainMenuStep.MAIN_MENU;
            SetEnableMainMenuButton(true);
        }

        m_IsFocusedProfTextArea = false;
    }

    //部隊名が空の場合の処理
    bool CheckEmptyDivisionName()
    {
        // Only an empty string is caught here. UpdateDivisionItem and ResetProfileData turn null
        // names into empty strings.
        if (m_Data.m_DivisionName == string.Empty)
        {
            // Recording the name field lets UpdateDialog return focus to it when this dialog's OK
            // is pressed.
            m_LastControlName = DIVISION_NAME_TEXT_FIELD;

            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_NAME_INPUT_INFO);
            SetEnableMainMenuButton(false);
            return true;
        }

        return false;
    }

    //!<Gui入力時のフォーカスによる更新
    void UpdateGuiFocus()
    {
        // With no edit rights, or while a dialog is open, m_OldControlName is not updated, so the
        // focus change is handled on a later pass.
        if (!HasAuthorityEditProfile()) { return; }
        if(MenuDialog_Base.IsOpened()) { return; }

        // Runs once per focus change. The cursor colour is set for the newly focused control
        // before the handler for the control that lost focus runs.
        if (m_OldControlName != m_ControlName)
        {
            if(m_ControlName == EDIT_PROF_TEXT_AREA)
            {
                SetGuiSkinCursorColor(CURSUR_BASE_R, CURSUR_BASE_G, CURSUR_BASE_B);
                m_IsFocusedProfTextArea = true;
            }
            else if(m_ControlName == DIVISION_NAME_TEXT_FIELD)
            {
                SetGuiSkinCursorColor(255, 255, 255);
            }
            
            // An empty previous name is never stored, so m_LastControlName always names a real
            // control once it has been set.
            if(m_OldControlName != string.Empty) { m_LastControlName = m_OldControlName; }

            //フォーカスが外れたコントロール
            if (m_OldControlName == DIVISION_NAME_TEXT_FIELD)
            {
                UpdateFocusDivisionName();
            }
            else if (m_OldControlName == EDIT_PROF_TEXT_AREA)
            {
                UpdateFocusProfileLetter();
            }

            // Main buttons are enabled only when no field has focus and the name is not empty.
            SetEnableMainMenuButton((m_ControlName == string.Empty && m_Data.m_DivisionName != string.Empty));
            Common.DebugLog("GUICtrl:" + m_ControlName + "\n LastGUICtrl:" + m_LastControlName);

            // Updated last, so the next pass compares against the control that now has focus.
            m_OldControlName = m_ControlName;
        }
    }

    //!<更新描画
    protected override void OnGUIUpdate()
    {
        // Debug output of the pointer position, drawn on every pass.
        short MouseX, MouseY;
        Common.GetMousePos2d(out MouseX, out MouseY);
        DebugFont.DrawFont(0, 50, "MousePos:" + MouseX + "," + MouseY);

        // While a dialog is open the two profile fields are drawn disabled. GUI.enabled is reset
        // before the buttons are drawn.
        GUI.enabled = !MenuDialog_Base.IsOpened();

        UpdateProfileDivisionName();
        UpdateProfileLetter();

        GUI.enabled = true;

        //編集権限がある
        if(HasAuthorityEditProfile())
        {
            UpdateEditDivisionNameButton(); //部隊名の編集ボタンの描画
            UpdateEditProfileLetterButton(); //部隊概要の編集ボタンの描画
            UpdateEditRecruitButton(); //募集編集ボタンの描画
        }

        // Once Return is pending, focus tracking stops here. The UpdateGuiFocus call made inside
        // OnReturnButton is the one that processes the change.
        if (m_Step == eMainMenuStep.MAIN_MENU)
        {
            if (!m_IsPushReturnMainMenuStep)
            {
                UpdateGuiFocus();
            }
        }
        //管理メニュー
        else if(m_Step == eMainMenuStep.MANAGEMENT_MENU)
        {
            m_MgrMenu.UpdateMain();
            // After the close animation ends, all buttons are re-enabled; the main-button call
            // keeps the management gate, and the step returns to MAIN_MENU.
            if(m_MgrMenu.IsCloseEnd())
            {
                Common.DebugLog("Close End MgrMenu");
                m_ButtonUI.SetButtonEnableAll(true);
                SetEnableMainMenuButton(true);
                m_Step = eMainMenuStep.MAIN_MENU;
                m_MgrMenu.Enable = false;
            }
        }

        //ダイアログ入力
        UpdateDialog();
    }

    //!<破棄
    protected override void OnDestroy()
    {
        // m_MgrMenu.OnDestroy must run before the reference is dropped. The base cleanup runs
        // last.
        m_ScrGui = null;
        m_EditButtonStyle = null;
        m_MgrMenu.OnDestroy();
        m_MgrMenu = null;
        if (m_TextAreaGui != null) { m_TextAreaGui = null; }
        base.OnDestroy();
    }

    bool IsTouchedRectInside(Rect hRect)
    {
        // Returns true only on a frame where a trigger input happened with the pointer inside
        // hRect. Unity's Rect.Contains includes the minimum edges and excludes the maximum ones.
        short TrgX = 0;
        short TrgY = 0;

        if(!Common.GetTrg()) { return false; }
        Common.GetMousePos2d(out TrgX, out TrgY);

        Vector2 vPos = new Vector2();
        vPos.x = TrgX;
        vPos.y = TrgY;

        if(!hRect.Contains(vPos)) { return false; }
        return true;
    }

    //ダイアログ入力
    void UpdateDialog()
    {
        // The dialog type is read before the buttons are checked, so the OK handling below
        // branches on the dialog that was just answered.
        long AlreadyRecvMailID = 0;
        ComInfoDialog.eType OpenType;

        OpenType = Common.InfoDialog.OpenDialogType;

        if(Common.InfoDialog.IsPressedOKButton())
        {
            m_IsPushReturnMainMenuStep = false;
            if(m_Step != eMainMenuStep.MANAGEMENT_MENU)
            {
                // For name and NG-word dialogs, focus goes back to the control that lost it, and
                // the buttons stay disabled while that field is edited again.
                if (OpenType == ComInfoDialog.eType.DUPLICATE_DIVNAME ||
                    OpenType == ComInfoDialog.eType.DIV_NAME_INPUT_INFO ||
                    OpenType == ComInfoDialog.eType.NG_WORD_NAME ||
                    OpenType == ComInfoDialog.eType.NG_WORD ||
                    OpenType == ComInfoDialog.eType.CANT_INPUT_SPACE)
                {
                    GUI.FocusControl(m_LastControlName);
                    SetEnableMainMenuButton(false);
                }
                else if (OpenType == ComInfoDialog.eType.DIV_ALREADY_INVITED)
                {
                    // When an invitation already exists, the received-mail screen opens on that
                    // invitation's mail id and this screen leaves for the stronghold.
                    AlreadyRecvMailID = ComDivision.NetGetDivision.mailId;
                    MenuData.PrevScene = MenuData.eScene.DIVISION_TOP_FOR_JOIN_BUTTON;
                    MenuData.NextScene = MenuData.eScene.MESSAGE_MAIL_RECV;
                    MenuData.SetLastMailInfo_MailID(AlreadyRecvMailID);
                    SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
                }
                else if(OpenType == ComInfoDialog.eType.DISMISSED_DIVISION)
                {
                    MenuDataReturnFunc();
                }
                else if(OpenType == ComInfoDialog.eType.DIV_CANT_EDIT_MGR_MENU_NOT_HAVE_POST || 
                    OpenType == ComInfoDialog.eType.NOT_SUPPORT_STRING)
                {
                    // Requests fresh user-division data. OnNetRecvComplete sees this dialog as the
                    // previous type and either reports a dismissal or reloads the profile.
                    ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
                }
            }
            else
            {
                // In the management step, these two dialogs refresh the data and close the menu
                // unless it is already closed.
                if(OpenType == ComInfoDialog.eType.CANT_RETIRE_HAV_POST ||
                    OpenType == ComInfoDialog.eType.DIV_CANT_EDIT_MGR_MENU_NOT_HAVE_POST)
                {
                    if (m_MgrMenu.FadeState != DivisionManagementMenu.eFadeState.CLOSE)
                    {
                        ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
                        m_MgrMenu.Close();
                        Common.DebugLog("MgrMenu Close.");
                    }
                }
            }
        }
        else if(Common.InfoDialog.IsPressedCancelButton())
        {
            Common.DebugLog("Push cancel");
            if(m_Step != eMainMenuStep.MANAGEMENT_MENU)
            {
                m_IsPushReturnMainMenuStep = false;
            }
        }

        // Tapping the profile area while the name is empty forces focus back onto the name field.
        if(IsTouchedRectInside(m_ProfileSelectArea) && m_Data.m_DivisionName == string.Empty)
        {
            m_ControlName = DIVISION_NAME_TEXT_FIELD;
            SetEnableMainMenuButton(false);
            GUI.FocusControl(m_ControlName);
        }
    }

    //!<ネットワークエラーの受信
    public override void OnNetError(eDivisonNetParamType hType, nsNetBase.ComNetBaseParam hParam)
    {
        // Only two error results are handled: 156 on a name edit opens the duplicate-name dialog,
        // and 172 on a retire request opens the post-holder dialog; both disable every button
        // first.
        if(hType == eDivisonNetParamType.EDIT_DIVISION_NAME)
        {
            if(hParam.result == 156)
            {
                Common.DebugLogWarning("Division name duplicate!");
                m_ButtonUI.SetButtonEnableAll(false);
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DUPLICATE_DIVNAME);
            }
        }
        else if(hType == eDivisonNetParamType.RETIRE_DIVISION)
        {
            if(hParam.result == 172)
            {
                Common.DebugLogWarning("Can't retire division. Because, you have a post.");
                m_ButtonUI.SetButtonEnableAll(false);
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.CANT_RETIRE_HAV_POST);
            }
        }

        // Any error cancels a pending Return, so the player stays on the screen to deal with it.
        m_IsPushReturnMainMenuStep = false;
    }

    //!<ネットワーク受信完了
    public override void OnNetRecvComplete(eDivisonNetParamType hType)
    {
        // The dialog types are captured on entry so that the branches below see the values from
        // before any dialog they open.
        ComInfoDialog.eType PrevOpenType = Common.InfoDialog.PrevOpenDialogType;
        ComInfoDialog.eType OpenType = Common.InfoDialog.OpenDialogType;
        int MyDivisionId = ComDivision.GetMyDivisionId();

        Common.DebugLog("prevOpenType:" + PrevOpenType + "\nOpenType:" + OpenType + "\nrecvType:" + hType);

        // While the management menu is open it receives every reply.
        if(m_Step == eMainMenuStep.MANAGEMENT_MENU)
        {
            m_MgrMenu.OnNetRecvComp(hType);
        }
        else if(m_Step == eMainMenuStep.MAIN_MENU)
        {
            // A finished profile or name edit completes a pending Return; otherwise the player
            // stays and the buttons are enabled again.
            if(hType == eDivisonNetParamType.EDIT_PROFILE)
            {
                if(m_IsPushReturnMainMenuStep)
                {
                    m_IsPushReturnMainMenuStep = false;
                    MenuDataReturnFunc();
                }
                else
                {
                    m_Step = eMainMenuStep.MAIN_MENU;
                    SetEnableMainMenuButton(true);
                }
            }
            else if (hType == eDivisonNetParamType.EDIT_DIVISION_NAME)
            {
                if (m_IsPushReturnMainMenuStep)
                {
                    m_IsPushReturnMainMenuStep = false;
                    MenuDataReturnFunc();
                }
                else
                {
                    m_Step = eMainMenuStep.MAIN_MENU;
                    SetEnableMainMenuButton(true);
                }
            }
            else if (hType == eDivisonNetParamType.GET_THREAD_LIST)
            {
                // The thread-list move happens here, not in OnMainMenuButton, which only sends the
                // request.
                ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();

                ComStronghold.Sound.PlaySeMenuOn();
                SetNextSequence(ComDivision.eDivSeq.THREAD_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
            }
            else if(hType == eDivisonNetParamType.GET_USER_DIVISION)
            {
                // Reacts only after the two dialogs whose OK requested this data. A division id of
                // -1 opens the dismissal dialog, and any other id reloads the profile. The
                // previous type is then cleared so later replies do not repeat this.
                if (PrevOpenType == ComInfoDialog.eType.DIV_CANT_EDIT_MGR_MENU_NOT_HAVE_POST ||
                    PrevOpenType == ComInfoDialog.eType.NOT_SUPPORT_STRING)
                {
                    if(MyDivisionId == -1)
                    {
                        Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DISMISSED_DIVISION);
                    }
                    else
                    {
                        ResetProfileData();
                    }

                    Common.InfoDialog.PrevOpenDialogType = ComInfoDialog.eType.NONE;
                }
            }
        }

        // After every reply, an empty name keeps the main buttons disabled.
        if(m_Data.m_DivisionName == string.Empty)
        {
            SetEnableMainMenuButton(false);
        }
    }

    //!<部隊メンバー募集アイコンを押されたとき
    void OnPushRecruitIconButton(short hFlag)    
    {
        // The local flag and its animation change at once, before the server confirms. The queued
        // requests make UpdateEnableEditProfile block editing until the queue empties.
        m_Data.m_IsRecruitingFlag = hFlag;
        short IsNextNoneRecruit = 0;

        if (m_Data.m_IsRecruitingFlag == 0)
        {
            IsNextNoneRecruit = 1;
        }

        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.RECRUIT], IsNextNoneRecruit);
        ComDivision.NetMain.SendReqEditRecruitFlag(m_Data.m_IsRecruitingFlag);
        ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
    }

    //プロフィール編集の権限があるかどうか
    bool HasAuthorityEditProfile()
    {
        // Edit rights need the player's own division and a post in it; the leader check comes
        // later, in UpdateEnableEditProfile.
        if(!m_IsMyDivisionProfile)
        {
            return false;
        }

        return ComDivision.IsBelongToPost();
    }


    //すでに招待を受けているかどうか
    bool IsAlreadyInvited()
    {
        // True only when the displayed division's invitingFlg is exactly 1.
        if(ComDivision.NetGetDivision.invitingFlg == 1)
        {
            return true;
        }

        return false;
    }

    //!<メインメニューのボタンを押したときのイベント
    void OnMainMenuButton(int hType)
    {
        // hType indexes SeqArray, whose order follows eMainMenuButtonType. On the player's own
        // profile, index 0 is NONE and opens the management menu instead of changing sequence.
        ComDivision.eDivSeq[] SeqArray;
        // Defaults to the player's division id and is replaced by the displayed division's id on
        // another division's profile.
        int SelectedDivisionId = ComDivision.NetGetUserDivision.divisionId;

        //マイ部隊のプロフィールの場合
        if(m_IsMyDivisionProfile)
        {
            SeqArray = new ComDivision.eDivSeq[]{
                ComDivision.eDivSeq.NONE,
                ComDivision.eDivSeq.MEMBER_LIST,
                ComDivision.eDivSeq.HISTORY,
                ComDivision.eDivSeq.THREAD_LIST,
            };

            if(CheckEmptyDivisionName())
            {
                return;
            }

            // After the menu opens, execution continues: NONE sends no request and plays no sound,
            // but still reaches SetNextSequence.
            if (hType == (int)eMainMenuButtonType.MANAGEMENT)
            {
                m_Step = eMainMenuStep.MANAGEMENT_MENU;
                m_MgrMenu.Open();
                ComStronghold.Sound.PlaySeMenuOn();
                SetEnableMainMenuButton(false);
            }
        }
        else
        {
            SelectedDivisionId = ComDivision.NetGetDivision.divisionId;
            SeqArray = new ComDivision.eDivSeq[]{
                ComDivision.eDivSeq.JOIN_APPLY,
                ComDivision.eDivSeq.MEMBER_LIST,
                ComDivision.eDivSeq.HISTORY,
                ComDivision.eDivSeq.THREAD_LIST,
            };
        }

        bool IsGoNextSeq = true;

        if(CheckEmptyDivisionName())
        {
            return;
        }
        // A join request is refused with a dialog if an invitation already exists. Otherwise
        // MenuData is set so the new-mail screen opens addressed to the division leader.
        if(SeqArray[hType] == ComDivision.eDivSeq.JOIN_APPLY)
        {
            if(IsAlreadyInvited())
            {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_ALREADY_INVITED);
                IsGoNextSeq = false;
            }
            else
            {
                //部隊参加申請メール画面に送るパラメータ
                MenuData.PrevScene = MenuData.eScene.DIVISION_TOP;            //!<このシーンから遷移してきた
                MenuData.NextScene = MenuData.eScene.MESSAGE_MAIL_NEW;        //!<指定したシーンに飛ぶ
                MenuData.SetLastMailInfo_SendUserName(ComDivision.GetDivisionLeaderName());
            }
        }
        else if(SeqArray[hType] == ComDivision.eDivSeq.MEMBER_LIST)
        {
            ComDivision.NetMain.SendReqMemberListSortHonor(SelectedDivisionId);
        }
        else if(SeqArray[hType] == ComDivision.eDivSeq.HISTORY)
        {
            ComDivision.NetMain.SendReqGetDivisionHistory(SelectedDivisionId);
        }
        else if(SeqArray[hType] == ComDivision.eDivSeq.THREAD_LIST)
        {
            // The move waits for the GET_THREAD_LIST reply in OnNetRecvComplete, so no sequence
            // change happens here.
            ComDivision.NetMain.SendReqGetThreadList(SelectedDivisionId);
            IsGoNextSeq = false;
        }
        
        bool AlreadyInvited = IsAlreadyInvited();
        Common.DebugLog("PushButton:" + SeqArray[hType] + "\nIsAlreadyInvited:" + AlreadyInvited + "\nIsGoNextSeq:" + IsGoNextSeq);
        if(IsGoNextSeq)
        {
            // No menu sound plays for NONE, the management case.
            if(SeqArray[hType] != ComDivision.eDivSeq.NONE)
            {
                ComStronghold.Sound.PlaySeMenuOn();
            }
            SetNextSequence(SeqArray[hType], ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
        }
    }

    //!<ボタンボタン押下有効化
    void SetEnableMainMenuButton(bool hEnable)
    {
        // Four buttons on the player's own profile, three on another's. The ids must match those
        // registered in UpdateMainMenuButton.
        int AnmIndex = m_IsMyDivisionProfile ? 4 : 3;
        int Anm = m_Anm[(int)eAnmNo.PRF_BTN];
        int[] ButtonId = new int[AnmIndex];

        if(m_IsMyDivisionProfile)
        {
            ButtonId[0] = 979;
            ButtonId[1] = 980;
            ButtonId[2] = 981;
            ButtonId[3] = 982;
        }
        else
        {
            ButtonId[0] = 983;
            ButtonId[1] = 980;
            ButtonId[2] = 981;
        }

        for(int i = 0; i < AnmIndex; ++i)
        {
            // Button 0 on the player's own profile also needs IsSelectableManagementButton. For
            // example, enabling while the facility is being removed leaves 979 off and turns 980
            // to 982 on.
            m_ButtonUI.SetButtonEnable(Anm, ButtonId[i], hEnable && !(m_IsMyDivisionProfile && i == 0 && !IsSelectableManagementButton()));
        }

        ButtonId = null;
    }

    //!<部隊アイテムの更新描画処理
    void UpdateDivisionItem()
    {
        // Copies the displayed profile into m_Data and the text area, then chooses animation
        // frames. Own profiles read the user-division reply; other profiles read the division
        // reply.
        DivisionNetParamGetDivision Division = ComDivision.NetGetDivision;
        DivisionNetParamGetUserDivision UserDivision = ComDivision.NetGetUserDivision;

        short Country = 0;
        short IsPole = 0;
        short IsRecruit = 0;

        if (m_IsMyDivisionProfile) //マイ部隊プロフィール
        {
            m_Data.m_DivisionName = UserDivision.divisionName;
            m_Data.m_Profile = UserDivision.profile;

            m_Data.m_IsRecruitingFlag = UserDivision.recruitingFlg;
            m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.RANK], (int)UserDivision.divisionRank);
            m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.MEMBER_NUM], (int)UserDivision.memberNum);
            m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.MEMBER_MAX_NUM], (int)UserDivision.maxMemberNum); //今の所一定

            // On the player's own profile the country comes from the player's nationality, not
            // from the division data.
            Country = (byte)ComUser.ComUserGetNationality();
            m_TextAreaGui.TextArea = m_ProfileTextArea;

            if (m_Data.m_Profile == null) { m_Data.m_Profile = string.Empty; }
            m_TextAreaGui.m_InputText = m_Data.m_Profile;
        }
        else //他の部隊プロフィール
        {
            m_Data.m_DivisionName = Division.divisionName;
            m_Data.m_Profile = Division.profile;

            if (m_Data.m_Profile == null) { m_Data.m_Profile = string.Empty; }
            m_TextAreaGui.m_InputText = m_Data.m_Profile;
            m_Data.m_IsRecruitingFlag = Division.recruitingFlg;

            m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.RANK], (int)Division.divisionRank);
            m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.MEMBER_NUM], (int)Division.memberNum);
            m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.MEMBER_MAX_NUM], (int)Division.maxMemberNum); //今の所一定

            Country = (short)Division.country;
        }

        // Starting m_Text equal to the loaded profile means UpdateFocusProfileLetter sends nothing
        // until the text changes.
        m_TextAreaGui.m_Text = m_Data.m_Profile;
        Common.DebugLog("Init Profile:" + m_TextAreaGui.m_Text);

        if (m_Data.m_DivisionName == null) { m_Data.m_DivisionName = string.Empty; }
        // Recruiting (1) plays RECRUIT frame 0; not recruiting plays frame 1.
        if (m_Data.m_IsRecruitingFlag == 0) { IsRecruit = 1; }
        // Only the low byte of the country is compared. A zero byte plays BASE frame 2, and any
        // other value plays frame 0.
        if((byte)Country == 0)
        {
            IsPole = 2;
        }
        else
        {
            IsPole = 0;
        }

        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BASE], IsPole);
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.RECRUIT], IsRecruit);
    }

    //!<メッセージの初期化
    void InitializeMessage()
    {
        // Creates one empty Message per eMsgNo slot. UpdatePostUserNameMessage fills them in.
        m_Msg = new Message[(int)eMsgNo.NUM];
        for (int i = 0; i < m_Msg.Length; ++i)
        {
            m_Msg[i] = new Message();
        }
    }

    //!<メッセージの更新描画更新
    void UpdateDisp()
    {
        // The buttons are built first, then the profile data is loaded, then the leader names are
        // written.
        UpdateMainMenuButton();
        UpdateDivisionItem();
        UpdatePostUserNameMessage();
    }

    //!<ユーザー名(団隊長、副団隊長)の描画
    void UpdatePostUserNameMessage()
    {
        string LeaderName = string.Empty;
        string SubleaderName = string.Empty;

        // Both names share x 150, font size 20 and one colour, with the sub-leader 34 pixels below
        // the leader (y 95 and 129).
        int SetPosX = 150;
        int DSetFontSize = 20;

        int ColR = 75;
        int ColG = 53;
        int ColB = 29;
      
        if (m_IsMyDivisionProfile)
        {
            LeaderName = ComDivision.GetMyDivisionLeaderName();
            SubleaderName = ComDivision.GetMyDivisionSubLeaderName();
        }
        else
        {
            LeaderName = ComDivision.GetDivisionLeaderName();
            SubleaderName = ComDivision.GetDivisionSubLeaderName();
        }

        m_Msg[(int)eMsgNo.DIV_LEADER_NAME].SetMessage(LeaderName, SetPosX, 95);
        m_Msg[(int)eMsgNo.DIV_LEADER_NAME].SetDispSize(DSetFontSize);
        m_Msg[(int)eMsgNo.DIV_LEADER_NAME].SetMsgColor(ColR, ColG, ColB);
        m_Msg[(int)eMsgNo.DIV_LEADER_NAME].SetMsgAnchor(TextAnchor.UpperLeft);
        
        m_Msg[(int)eMsgNo.DIV_SUBLEADER_NAME].SetMessage(SubleaderName, SetPosX, 129);
        m_Msg[(int)eMsgNo.DIV_SUBLEADER_NAME].SetDispSize(DSetFontSize);
        m_Msg[(int)eMsgNo.DIV_SUBLEADER_NAME].SetMsgColor(ColR, ColG, ColB);
        m_Msg[(int)eMsgNo.DIV_SUBLEADER_NAME].SetMsgAnchor(TextAnchor.UpperLeft);
    }

    bool IsSelectableJoinApplyButton() //他の部隊のプロフィールを表示している場合
    {
        // Checks run in order and the first failure returns false: season off, a different
        // country, not recruiting, an application already pending, a non-leader member, no free
        // slots, too little room, or a merge application pending.
        short AppCountry = (byte)ComUser.ComUserGetNationality();
        ComDivision.eDivState MyDivState = ComDivision.GetMyDivisionState();

        DivisionNetParamGetUserDivision UserDivision = ComDivision.NetGetUserDivision;
        DivisionNetParamGetDivision Division = ComDivision.NetGetDivision;

        // Free slots in the target division; for example, a maximum of 30 with 25 members gives 5.
        int ForwardJoinCount = (Division.maxMemberNum - Division.memberNum); //加入できるかどうか

        if(ComUser.ComUserGetSeasonOffFlg())
        {
            return false;
        }
        if(AppCountry != Division.country)
        {
            Common.DebugLogWarning("Different Country. can't JoinApplyButton");
            return false;
        }
        if (Division.recruitingFlg == 0)
        {
            Common.DebugLogWarning("This division is not recruiting.  can't JoinApplyButton");
            return false;
        }
        if(MyDivState == ComDivision.eDivState.JOIN_APPLYING)
        {
            Common.DebugLogWarning("you join applying now. can't JoinApplyButton");
            return false;
        }
        // A player who belongs to a division must be its leader. A player with no division needs
        // at least one free slot.
        if(UserDivision.divisionId != -1) //部隊に所属している
        {
            if (ComDivision.GetMyDivisionPost() != ComDivision.ePostType.LEADER) 
            {
                Common.DebugLogWarning("you are not division leader. can't JoinApplyButton");
                return false;
            }
        }
        else
        {
            if(ForwardJoinCount <= 0)
            {
                Common.DebugLogWarning("memberNum is full or over memberMaxNum. can't JoinApplyButton");
                return false;
            }
        }
        
        // The target's free slots must cover the applicant's own member count. With 5 free slots,
        // a division of 6 is refused and a division of 5 passes.
        if(ForwardJoinCount < UserDivision.memberNum)
        {
            Common.DebugLogWarning("target division space lack. can't JoinApplyButton");
            return false;
        }

        if(MyDivState == ComDivision.eDivState.JOIN_MERGE_APPLYING)
        {
            Common.DebugLogWarning("you are division merge applying. can't JoinApplyButton");
            return false;
        }

        return true;
    }

    bool IsSelectableManagementButton() //管理ボタンを押せるかどうか
    {
        // The management button is unavailable while the division facility is being removed or
        // during the season-off period.
        if (ComDivision.IsRemovingMyFacilityDivision())
        {
            return false;
        }

        if(ComUser.ComUserGetSeasonOffFlg())
        {
            return false;
        }

        return true;
    }

    //!<メインメニューボタンの更新描画処理
    void UpdateMainMenuButton()
    {
        // The id lists must match SetEnableMainMenuButton. Each button registers OnMainMenuButton
        // with its index i as hType, and its four labels come from column i of the label tables.
        int[] MyProfileBtnId = new int[]{
            979,
            980,
            981,
            982,
        };

        int[] OtherProfileBtnId = new int[]{
            983,
            980,
            981,
        };

        int Anm = m_Anm[(int)eAnmNo.PRF_BTN];
        int IndexStatusId = 999;
        int IndexCloseStatusId = 1019;

        int LabelIndexNormalStatusId = 1003;
        int LabelIndexNormalCloseStatusId = 1018;

        int i = 0;

        m_ButtonUI.Initialize();
        if (m_IsMyDivisionProfile)
        {
            //ボタン押下の追加をする
            for (i = 0; i < 4; i++)
            {
                m_ButtonUI.AddButtonIndex(Anm, MyProfileBtnId[i], OnMainMenuButton, i,
                    m_MyProfBtnLbl[i],
                    m_MyProfBtnLbl[i + 4],
                    m_MyProfBtnLbl[i + 8],
                    m_MyProfBtnLbl[i + 12]);
            }

            // When management is unavailable, the button is disabled and image 999 is replaced
            // with 1019.
            if (!IsSelectableManagementButton())
            {
                m_ButtonUI.SetButtonEnable(Anm, MyProfileBtnId[0], false);
                m_RefFlaUI.ReplaceImageTex(Anm, IndexStatusId, IndexCloseStatusId);
            }
        }
        else
        {
            //ボタン押下の追加をする
            if (IsSelectableJoinApplyButton())
            {
                for (i = 0; i < 3; i++)
                {
                    m_ButtonUI.AddButtonIndex(Anm, OtherProfileBtnId[i], OnMainMenuButton, i,
                        m_OtherProfBtnLbl[i],
                        m_OtherProfBtnLbl[i + 3],
                        m_OtherProfBtnLbl[i + 6],
                        m_OtherProfBtnLbl[i + 9]);
                }
            }
            else
            {
                // When joining is not possible, image 1003 is replaced with 1018 and only buttons
                // 1 and 2 are registered, so JOIN_APPLY is never delivered to OnMainMenuButton.
                m_RefFlaUI.ReplaceImageTex(Anm, LabelIndexNormalStatusId, LabelIndexNormalCloseStatusId);
                for (i = 1; i < 3; i++)
                {
                    m_ButtonUI.AddButtonIndex(Anm, OtherProfileBtnId[i], OnMainMenuButton, i,
                        m_OtherProfBtnLbl[i],
                        m_OtherProfBtnLbl[i + 3],
                        m_OtherProfBtnLbl[i + 6],
                        m_OtherProfBtnLbl[i + 9]);
                }
            }
        }
    }

}
