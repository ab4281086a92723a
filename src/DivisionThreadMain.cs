/*
 * Drives one message-board thread screen. It shows the thread text, a scrollable list of comments
 * and a box for writing a new comment, and sends write, delete and refetch requests through
 * ComDivision.NetMain. Start builds the animations, GUI helpers and header messages from
 * ComDivision.NetBoardGetThread, then UpdateDisp turns the thread's comment array into cached
 * messages and pixel layout. OnUpdate handles scrolling and dialog answers, while OnGUIUpdate
 * draws each pass according to m_Step. Requests are followed by a thread refetch, and a GET_THREAD
 * reply in OnNetRecvComplete rebuilds the display and returns to MAIN.
 */
using UnityEngine;
using nsCommon;
using nsCOMMON;
using nsMsgEnum;
using nsGUI;
using nsCAMP_COMMUNITY;
using System;
using System.Collections.Generic;


public class DivisionThreadMain : DivisionMenuBase {
    /// <summary>
    /// Indexes into m_Anm; NUM sizes the three per-animation arrays in Start, so a new entry goes
    /// before NUM and needs a value in each of those arrays.
    /// </summary>
    private enum eAnmNo : int {
        BG1 = 0,
        BG2,
        BASE,
        BTN,

        NUM,
    };

    /// <summary>
    /// Indexes into m_GuiMsg, which NUM sizes; every entry is created in InitializeThreadOwnerMsg
    /// and drawn on each GUI pass.
    /// </summary>
    private enum eMsgNo : int {
        TITLE = 0,
		NAME,
		CMT_NUM,
		
		NUM,
	};

    /// <summary>
    /// MAIN shows the comment list, CMT shows the comment editor, and DEL_CMT_POPUP keeps the list
    /// visible while the delete-comment dialog is open; a GET_THREAD reply always sets it back to
    /// MAIN.
    /// </summary>
    private enum eStep : int {
        MAIN = 0,
        CMT,
        DEL_CMT_POPUP,
    }

    /// <summary>
    /// Name given to the comment text area so focus can be set and detected by name in
    /// UpdateEditComment and UpdateStep.
    /// </summary>
    private const string CMT_LETTER_NAME = "CommentLetter";     // ｺﾒﾝﾄ文字入力TextArea名

    /// <summary>
    /// These layout values are only read in this class, never assigned; m_DeleteThreadButton also
    /// supplies the width and height of every per-comment delete button.
    /// </summary>
    public Rect m_DeleteThreadButton;       // 掲示板削除ボタン
    public Rect m_ThreadDetailRect;         // 掲示板内文書表示用文書枠
    public Rect m_EditCommentRect;          // 編集ｺﾒﾝﾄ枠
    public Rect m_CommentListRect;          // ｺﾒﾝﾄ一覧表示枠
    public Rect m_CommentLetterRect;        // ｺﾒﾝﾄ文字枠
    public Rect m_CommentLetterOutlineRect; // ｺﾒﾝﾄ文字枠（枠線）

    public Vector2  m_CommentButtonStartPos;    // ｺﾒﾝﾄ開始位置
    public Vector2  m_CommentFrameSize;         // ｺﾒﾝﾄ枠サイズ
    public Vector2  m_ButtonPos;                // ボタン表示位置
    public Vector2  m_SeparateLineSize;         // 仕切り線のサイズ

    public Texture  m_CommentLetterTexture;     // ｺﾒﾝﾄ文字枠用テクスチャ

    public int  m_DeleteButtonRelativeX;    // 削除ボタンX座標からの相対位置
    public int  m_CommentUserNameRelativeX; // ｺﾒﾝﾄ者名X座標からの相対位置
    public int  m_CommentUserNameRelativeY; // ｺﾒﾝﾄ者名Y座標からの相対位置
    public int  m_CommentRelativeY;         // ｺﾒﾝﾄY座標からの相対位置
    public int  m_SeparateLineRelativeY;    // 仕切り線Y座標からの相対位置

    /// <summary>
    /// Together with m_CommentRelativeY and m_SeparateLineRelativeY this spacing fixes the vertical
    /// gap between comments; see m_CommentBaseHei in Start.
    /// </summary>
    public int  m_NextCommentFrameOfsY; // 次のｺﾒﾝﾄの開始座標
    public int  m_CommentLineMax;       // ｺﾒﾝﾄ行の最大値
    public int  m_ThreadTitleMsgX;      // 掲示板ﾀｲﾄﾙメッセージx

    public int  m_LetterScrollFakeBarX; // 掲示板内文章表示スクロールバーGUI描画X座標
	public int	m_LetterScrollFakeBarY;	// 掲示板内文章表示スクロールバーGUI描画Y座標

	public int	m_CommentListScrollFakeBarX;	// ｺﾒﾝﾄ一覧スクロールバーGUI描画X座標
	public int	m_CommentListScrollFakeBarY;	// ｺﾒﾝﾄ一覧スクロールバーGUI描画Y座標

    /// <summary>
    /// Set after the first thread-not-found dialog so repeated GET_THREAD failures do not reopen
    /// it; only Start clears it.
    /// </summary>
    private bool m_IsNetError;                  // ﾈｯﾄｴﾗｰﾌﾗｸﾞ
    /// <summary>
    /// True while the comment text area has focus, so the outline texture stays drawn even when the
    /// mouse is elsewhere.
    /// </summary>
    private bool m_IsDrawCommentLetterTexture;  // ｺﾒﾝﾄ文字枠用テクスチャ描画フラグ
    /// <summary>
    /// Comment count of the last thread data; drawing loops use it instead of list Count because
    /// the cached lists never shrink.
    /// </summary>
    private int m_CommentNum;                   // ｺﾒﾝﾄの数
    /// <summary>
    /// Id of the comment chosen for deletion, held from the delete button press until the dialog's
    /// OK calls DeleteComment.
    /// </summary>
    private int m_CommentId;                    // ｺﾒﾝﾄid
    /// <summary>
    /// Fixed vertical space of one comment, not counting its measured text height.
    /// </summary>
    private float m_CommentBaseHei;             // ｺﾒﾝﾄ基礎の縦
    
    /// <summary>
    /// Focus names from this pass and the last; comparing them lets the outline flag change only
    /// when focus moves.
    /// </summary>
    private string m_GuiCtrlName;       // ｺﾝﾄﾛｰﾙ名
    private string m_OldGuiCtrlName;    // 前回のｺﾝﾄﾛｰﾙ名
    private string m_Detail;            // 文書

    private ScrollGUI m_ScrollDetailGui;                        // 掲示板内文章GUI
    private ScrollGUI m_ScrollCommentListGui;                   // ｺﾒﾝﾄ一覧表示用GUI
    private TextAreaGUI m_TextAreaGui;                          // ｺﾒﾝﾄ文字GUI
    private TextAreaGUI m_ThreadDetailAreaGui;                  // 掲示板内文書表示用GUI
    /// <summary>
    /// Layout cache indexed like the thread's comment array; entries are reused, and any past
    /// m_CommentNum are stale and ignored.
    /// </summary>
    private List<Comment2DData> m_CommentList;                  // 掲示板ｺﾒﾝﾄindex保存用
    private List<GuiMessage> m_CommentUserNameMsgList;          // ｺﾒﾝﾄﾕｰｻﾞ名メッセージ
    private List<GuiMessage> m_CommentDayMsgList;               // ｺﾒﾝﾄ日にちメッセージ
    private GuiMessage[] m_GuiMsg;                              // 掲示板用メッセージ
    private eStep m_Step;                                       // 現在のステップ
    private eStep m_OldStep;                                    // 直前のステップ

    /// <summary>
    /// Pixel positions and measured text height for one comment inside the list's scroll content,
    /// filled by UpdateCommentList.
    /// </summary>
    public class Comment2DData {
        /// <summary>
        /// 基準座標
        /// </summary>
        public Vector2 m_BasePos;

        /// <summary>
        /// 削除ボタン座標
        /// </summary>
        public Vector2 m_DeleteButtonPos;

        /// <summary>
        /// ｺﾒﾝﾄ名座標
        /// </summary>
        public Vector2 m_CommentUserName;

        /// <summary>
        /// ｺﾒﾝﾄ座標
        /// </summary>
        public Vector2 m_CommentPos;

        /// <summary>
        /// ｺﾒﾝﾄ日座標
        /// </summary>
        public Vector2 m_CommentDatePos;

        /// <summary>
        /// 仕切り線座標
        /// </summary>
        public Vector2 m_SeparateLinePos;

        /// <summary>
        /// ｺﾒﾝﾄ縦幅
        /// </summary>
        public float m_CommentHei;

        /// <summary>
        /// ｺﾒﾝﾄ
        /// </summary>
        public string m_Comment;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Comment2DData() {
            // Starts zeroed, the same state a reused entry gets from Initialize in AddCommentList.
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize() {
            // 基準座標
            m_BasePos.x = 0;
            m_BasePos.y = 0;
            // 削除ボタン座標
            m_DeleteButtonPos.x = 0;
            m_DeleteButtonPos.y = 0;
            // ｺﾒﾝﾄ名座標
            m_CommentUserName.x = 0;
            m_CommentUserName.y = 0;
            // ｺﾒﾝﾄ座標
            m_CommentPos.x = 0;
            m_CommentPos.y = 0;
            // ｺﾒﾝﾄ日座標
            m_CommentDatePos.x = 0;
            m_CommentDatePos.y = 0;
            // 仕切り線座標
            m_SeparateLinePos.x = 0;
            m_SeparateLinePos.y = 0;
            // ｺﾒﾝﾄ縦幅
            m_CommentHei = 0;
            // ｺﾒﾝﾄ
            m_Comment = string.Empty;
        }
    }

    /// <summary>
	/// 開始時
	/// </summary>
	protected override void Start() {
        // m_Anm holds the handles returned by SetData, indexed by eAnmNo.
        m_Anm = new int[(int)eAnmNo.NUM];

        // 描画順
	    int[] anmId = new int[(int)eAnmNo.NUM] {
	        2,
            4,
	        7,
            8,
        };

        // anmIndex
        int[] anm = new int[(int)eAnmNo.NUM] {
            142,
            143,
            43,
            43,
        };

        // The three arrays are parallel: entry i of the draw order, anim index and animation list
        // arrays together describe m_Anm[i].
        string[][] animeList = new string[(int)eAnmNo.NUM][] {
            nsCOMMON.common_anm_data.AnmList,
            nsCOMMON.common_anm_data.AnmList,
            camp_community_anm_data.AnmList,
            camp_community_anm_data.AnmList
        };

        // Each animation is loaded stopped; only BASE is then played once, with pattern 1.
        for ( int l_i = 0; l_i < m_Anm.Length; ++l_i ) {
            m_Anm[l_i] = m_RefFlaUI.SetData( anmId[l_i], animeList[l_i], anm[l_i] );
            m_RefFlaUI.StopAnime( m_Anm[l_i] );
        }

        short patern = (int)nsFLASH_UI.FLASH_UI.ANIME_PATTERN.PATTERN_1;
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BASE], patern);

        m_IsDrawCommentLetterTexture = false;

        m_CommentNum = 0;
        m_CommentId = 0;

        // A null comment array means an empty thread, so the count stays 0.
        if (ComDivision.NetBoardGetThread.commentList != null) {
            m_CommentNum = ComDivision.NetBoardGetThread.commentList.Length;
        }

        // Matches the fixed parts of UpdateCommentList's layout: text offset, 19-pixel date gap,
        // separator offset and gap to the next comment. With offsets 30, 20 and 10 the base height
        // is 30+19+20+10 = 79, so a comment whose text measures 40 takes 119 pixels.
        int LetterSize = 19;
        m_CommentBaseHei = m_CommentRelativeY + LetterSize + m_SeparateLineRelativeY + m_NextCommentFrameOfsY;

        m_GuiCtrlName = string.Empty;
        m_OldGuiCtrlName = string.Empty;
        m_Detail = ComDivision.NetBoardGetThread.threadDetail;

        // Creation order matters: InitializeDetailScrollGui reads m_ThreadDetailAreaGui.TextArea
        // and m_Detail, and UpdateDisp needs every list and m_GuiMsg, so these must exist before
        // the calls below.
        m_ScrollDetailGui = new ScrollGUI();
        m_ScrollCommentListGui = new ScrollGUI();
        m_TextAreaGui = new TextAreaGUI(m_CommentLineMax, m_GuiSkin.customStyles[(int)nsFLASH_UI.FLASH_UI.TEXTURE_TYPE.TEX_DIV_MBD_COMMENT]);
        m_TextAreaGui.TextArea = m_CommentLetterRect;
        int LetterMax = 50;
        m_ThreadDetailAreaGui = new TextAreaGUI(LetterMax, m_GuiSkin.customStyles[(int)nsFLASH_UI.FLASH_UI.TEXTURE_TYPE.TEX_DIV_MBD_COMMENT]);
        m_ThreadDetailAreaGui.TextArea = m_ThreadDetailRect;
        m_ThreadDetailAreaGui.MaxStrLen = 384;
        m_ThreadDetailAreaGui.RefScrGui = m_ScrollDetailGui;
        m_CommentList = new List<Comment2DData>();
        m_CommentUserNameMsgList = new List<GuiMessage>();
        m_CommentDayMsgList = new List<GuiMessage>();
        m_GuiMsg = new GuiMessage[(int)eMsgNo.NUM];

        // Drag scrolling is turned off for the thread text view only; the comment list keeps the
        // ScrollGUI default.
        m_ScrollDetailGui.DragScrollFlag = false;

        m_Step = eStep.MAIN;
        m_OldStep = eStep.MAIN;

        InitializeDetailScrollGui();
        InitializeCommentListScrollGui();

        InitializeCommentButton();
        InitializeThreadOwnerMsg();
        InitializeGuiSkin();

        // Builds the comment messages and layout from the thread data that was already received
        // when this screen started.
        UpdateDisp();

		// Only logs the server's comment limit.
		if( ComDivision.NetBoardGetThread != null ){
			nsCommon.Common.DebugLog( "MaxCommentNum:" + ComDivision.NetBoardGetThread.maxCommentNum );
		}

		m_IsNetError = false;
    }

    /// <summary>
    /// Zero padding puts text at the area's top-left; the cursor color is given as byte RGB divided
    /// by 255 into the 0..1 range that Color expects.
    /// </summary>
    private void InitializeGuiSkin() {
        m_GuiSkin.textArea.padding.left = 0;
        m_GuiSkin.textArea.padding.top = 0;

        m_GuiSkin.textField.alignment = TextAnchor.UpperLeft;
        float r = (float)62 / 255;
        float g = (float)39 / 255;
        float b = (float)11 / 255;
        m_GuiSkin.settings.cursorColor = new Color(r, g, b, 1);
    }

    /// <summary>
    /// Refetches the current thread; the reply reaches OnNetRecvComplete as GET_THREAD, which
    /// redraws the screen.
    /// </summary>
    private void SendReqGetThread() {
        ComDivision.NetMain.SendReqGetThread( ComDivision.DivLastInfo.m_ThreadId );
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    public override void OnReturnButton() {
        // From the list, the back button leaves the screen, requesting the thread list before the
        // fading sequence change. From editing or the delete popup, it only returns to the list:
        // the base animation and button image are restored and a refetch redraws the data.
        if (m_Step == eStep.MAIN) {
            ComDivision.NetMain.SendReqGetThreadList();
            SetNextSequence(ComDivision.eDivSeq.THREAD_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
        } else {
            PlayCommentListAnime();
            SendReqGetThread();
            m_Step = eStep.MAIN;
        }
    }

    /// <summary>
    /// ｺﾒﾝﾄ一覧表示用GUI初期化
    /// </summary>
    private void InitializeCommentListScrollGui() {
        // The view area is fixed here; the content height is set each time UpdateCommentList runs.
        m_ScrollCommentListGui.SetViewArea(m_CommentListRect.x, m_CommentListRect.y, m_CommentListRect.width, m_CommentListRect.height);
    }

    /// <summary>
    /// 掲示板内文書GUI初期化
    /// </summary>
    private void InitializeDetailScrollGui() {
        m_ScrollDetailGui.SetViewArea(m_ThreadDetailAreaGui.TextArea.x, m_ThreadDetailAreaGui.TextArea.y,
            m_ThreadDetailAreaGui.TextArea.width, m_ThreadDetailAreaGui.TextArea.height);

        // The thread text starts copy-only; UdpateThreadDetailTextAreaGui may change the edit type
        // on each pass.
        m_ThreadDetailAreaGui.EditType = TextAreaGUI.eEditType.USE_COPY_PASTE_ONLY;
        m_ThreadDetailAreaGui.m_InputText = m_Detail;
    }
    /// <summary>
    /// Enables or disables the comment button and swaps its image: the write image when enabled,
    /// the inactive image when disabled.
    /// </summary>
    private void SetEnableCommentButton(bool hEnable) {
        int    BtnName       = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.BTN_BUTTON; // パーツ名
        int    CmtBtn        = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT;
        int    WriteCmtBtn   = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT_WRITE;
        int    NextCmtBtn    = WriteCmtBtn;

        if ( !hEnable ) {
            NextCmtBtn = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT_INACTIVE;
        }

        int fuiId = m_Anm[(int)eAnmNo.BTN];
        m_ButtonUI.SetButtonEnable(fuiId, BtnName, hEnable);        // ボタンの有効/無効をセット
        m_RefFlaUI.ReplaceImageTex( fuiId, CmtBtn, NextCmtBtn );
    }

    /// <summary>
    /// ｺﾒﾝﾄﾎﾞﾀﾝ初期化
    /// </summary>
    private void InitializeCommentButton() {
        // Places the comment button, shows the write image, and registers OnCommentButton with the
        // four animation patterns passed in order.
        int    BtnName       = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.BTN_BUTTON; // パーツ名
        short[] patern = new short[] {
            (int)nsFLASH_UI.FLASH_UI.ANIME_PATTERN.PATTERN_1,
            (int)nsFLASH_UI.FLASH_UI.ANIME_PATTERN.PATTERN_2,
            (int)nsFLASH_UI.FLASH_UI.ANIME_PATTERN.PATTERN_3,
            (int)nsFLASH_UI.FLASH_UI.ANIME_PATTERN.PATTERN_4,
        };  // パターン番号

        int    FuiId         = m_Anm[(int)eAnmNo.BTN];
        int    CmtBtn        = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT;
        int    NextCmtBtn    = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT_WRITE;

        m_RefFlaUI.SetPos(FuiId, m_ButtonPos.x, m_ButtonPos.y );
        m_RefFlaUI.ReplaceImageTex(FuiId, CmtBtn, NextCmtBtn);

        m_ButtonUI.AddButton(FuiId, BtnName, OnCommentButton, patern[0], patern[1], patern[2], patern[3]); // ボタンを追加して、patern番号でアニメ再生
    }

    /// <summary>
    /// 掲示板主情報メッセージ初期化
    /// </summary>
    private void InitializeThreadOwnerMsg() {
        // Every header message is created first, because OnGUIUpdate and OnDestroy walk the whole
        // array.
        for ( int i = 0; i < m_GuiMsg.Length; ++i ) {
            m_GuiMsg[i] = new GuiMessage();
        }

        string ThreadTitle = ComDivision.NetBoardGetThread.threadTitle;
        string UserName = ComDivision.NetBoardGetThread.userName;

        // Fixed pixel positions; the comment count's y of 360 is repeated in UpdateCommentNumDisp,
        // and the two must agree.
        int UserX = 99;
        int TitleY = 105;
        int UserY = 131;
        int CmtNumY = 360;
        
        m_GuiMsg[(int)eMsgNo.TITLE].SetMessage(MsgEnumData.eMsgNum.COM_ARG, m_ThreadTitleMsgX, TitleY, ThreadTitle);
        m_GuiMsg[(int)eMsgNo.TITLE].SetMsgColor(255, 255, 255);

        m_GuiMsg[(int)eMsgNo.NAME].SetMessage(MsgEnumData.eMsgNum.COM_ARG, UserX, UserY, UserName);
        m_GuiMsg[(int)eMsgNo.NAME].SetMsgAnchor(TextAnchor.UpperLeft);

        // Uses the m_CommentNum set in Start; UpdateCommentNumDisp rewrites this message after
        // each refetch.
        m_GuiMsg[(int)eMsgNo.CMT_NUM].SetMessage(MsgEnumData.eMsgNum.MSG_DIV_MBD_COMMENT_NUM, m_ThreadTitleMsgX, CmtNumY, m_CommentNum);
    }

    /// <summary>
    /// 編集ｺﾒﾝﾄ開始アニメを再生
    /// </summary>
    private void PlayEditCommentAnime() {
        // Switches to the editor look: base pattern 2 and the list-up image on the comment button;
        // UpdateDialog uses it when a rejection dialog sends the user back to editing.
        short patern = (int)nsFLASH_UI.FLASH_UI.ANIME_PATTERN.PATTERN_2;
        int CmtBtn = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT;
        int CmtUpImg = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_COMMENT_LIST_UP_IMG_W;

        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BASE], patern);
        m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.BTN], CmtBtn, CmtUpImg);
    }

    /// <summary>
    /// ｺﾒﾝﾄ一覧アニメを再生
    /// </summary>
    private void PlayCommentListAnime() {
        // Restores the list look: base pattern 1 and the write image on the comment button.
        short patern = (int)nsFLASH_UI.FLASH_UI.ANIME_PATTERN.PATTERN_1;
        int CmtInitImg = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT_WRITE;
        int CmtBtn = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT;

        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BASE], patern);
        m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.BTN], CmtBtn, CmtInitImg);
    }

    /// <summary>
    /// ｺﾒﾝﾄﾎﾞﾀﾝ（書き込むボタン/編集ﾎﾞﾀﾝ）
    /// </summary>
    private void OnCommentButton() {
        // In MAIN the first press opens the editor; in CMT the press submits. The text is checked
        // by ComNGWord.CheckInputWordNormal, which takes the input by ref. NO_INPUT or CONTAIN_NG
        // disable the button, lock editing and open a dialog whose OK in UpdateDialog reopens the
        // editor. Only OK writes the comment and selects base pattern 1.
        short patern = (int)nsFLASH_UI.FLASH_UI.ANIME_PATTERN.PATTERN_2;
        int CmtBtn = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT;
        int CmtUpImg = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT_WRITE;
        ComNGWord.eResult result = ComNGWord.eResult.OK;

        if (m_Step == eStep.MAIN) {         // 初期状態
            m_Step = eStep.CMT;             // 編集状態に
            CmtUpImg = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_COMMENT_LIST_UP_IMG_W;
            
            m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.BTN], CmtBtn, CmtUpImg);
        } else if (m_Step == eStep.CMT) {   // 編集状態か?
            result = ComNGWord.CheckInputWordNormal(ref m_TextAreaGui.m_InputText, false);
            if (result == ComNGWord.eResult.NO_INPUT) {
                SetEnableCommentButton(false);
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_MBD_COMMENT_UNWRITE);
                m_TextAreaGui.EditType = TextAreaGUI.eEditType.NOT_EDIT;
            } else if (result == ComNGWord.eResult.CONTAIN_NG) {
                SetEnableCommentButton(false);
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
                m_TextAreaGui.m_Text = m_TextAreaGui.m_InputText;
                m_TextAreaGui.EditType = TextAreaGUI.eEditType.NOT_EDIT;
            } else if (result == ComNGWord.eResult.OK) {
                WriteComment();
                patern = (int)nsFLASH_UI.FLASH_UI.ANIME_PATTERN.PATTERN_1;
            }
        }
        // The button sound plays whenever the result stayed OK, so rejected input is silent; the
        // base animation then plays pattern 2 unless a write chose pattern 1.
        if (result == ComNGWord.eResult.OK) {
            nsStronghold.ComStronghold.Sound.PlaySeButton();
        }
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BASE], patern);
    }

    /// <summary>
    /// ｺﾒﾝﾄ書き込みﾘｸｴｽﾄ送信
    /// </summary>
    private void WriteComment() {
        // Restores the write image, sends the text, queues a refetch and clears the input; m_Step
        // stays CMT until the GET_THREAD reply sets MAIN.
        int CmtBtn = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT;
        int CmtInitImg = (int)nsFLASH_UI.FLASH_UI.ANIME_PART_ID_LIST.COMMUNITY_BTN_COMMENT_WRITE;

        m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.BTN], CmtBtn, CmtInitImg);
        ComDivision.NetMain.SendReqWriteComment(ComDivision.DivLastInfo.m_ThreadId, m_TextAreaGui.m_InputText);
        SendReqGetThread();
        m_TextAreaGui.m_InputText = string.Empty;
    }

    /// <summary>
    /// ｺﾒﾝﾄ削除ﾘｸｴｽﾄ送信
    /// </summary>
    private void DeleteComment() {
        // Deletes the comment saved by UpdateDeleteCommentButtonDisp, then refetches so the list
        // is rebuilt without it.
        ComDivision.NetMain.SendReqDeleteComment(m_CommentId);
        SendReqGetThread();
    }

    /// <summary>
    /// ｺﾒﾝﾄ数更新
    /// </summary>
    private void UpdateCommentNumDisp() {
        int CommentNumY = 360;
        m_GuiMsg[(int)eMsgNo.CMT_NUM].SetMessage(MsgEnumData.eMsgNum.MSG_DIV_MBD_COMMENT_NUM, m_ThreadTitleMsgX, CommentNumY, m_CommentNum);
    }

    /// <summary>
	/// 破棄時
	/// </summary>
	protected override void OnDestroy() {
        // Each GuiMessage is released before its reference is dropped; the per-comment lists are
        // released entry by entry, including cached entries past m_CommentNum.
        foreach (var i in m_GuiMsg)  i.Release();
        m_ScrollDetailGui = null;
        m_ScrollCommentListGui = null;
        m_GuiMsg = null;

        for ( int l_i = 0; l_i < m_CommentDayMsgList.Count; ++l_i ){
            m_CommentDayMsgList[l_i].Release();
        }
        m_CommentDayMsgList.TrimExcess();
        m_CommentDayMsgList.Clear();
        m_CommentDayMsgList.Capacity = 0;
        m_CommentDayMsgList = null;

        for ( int l_i = 0; l_i < m_CommentUserNameMsgList.Count; ++l_i ){
            m_CommentUserNameMsgList[l_i].Release();
        }
        m_CommentUserNameMsgList.TrimExcess();
        m_CommentUserNameMsgList.Clear();
        m_CommentUserNameMsgList.Capacity = 0;
        m_CommentUserNameMsgList = null;

        m_CommentList.TrimExcess();
        m_CommentList.Clear();
        m_CommentList.Capacity = 0;
        m_CommentList = null;
        m_TextAreaGui = null;
        m_ThreadDetailAreaGui = null;

        base.OnDestroy();
    }

    /// <summary>
    /// ダイアログ更新
    /// </summary>
    private void UpdateDialog() {
        // Acts only on the frame a button of the info dialog is pressed, branching on which dialog
        // type is open. Most OK answers refetch the thread or the thread list so the screen
        // follows the server, and the empty-input and NG-word dialogs return to editing. Cancel
        // refetches the thread, or the thread list if the thread no longer exists.
        ComInfoDialog.eType OpenDialogType = Common.InfoDialog.OpenDialogType;

        if (Common.InfoDialog.IsPressedOKButton()) {
            if (OpenDialogType == ComInfoDialog.eType.DIV_CANT_EDIT_THREAD_NOT_HAVE_POST) {
                ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
                SendReqGetThread();
            } else if (OpenDialogType == ComInfoDialog.eType.DIV_MBD_DEL_THREAD) {
                // The DELETE_THREAD reply in OnNetRecvComplete is what moves the screen to the
                // thread list.
                ComDivision.NetMain.SendReqDeleteThread(ComDivision.DivLastInfo.m_ThreadId);
                ComDivision.NetMain.SendReqGetThreadList();
            } else if (OpenDialogType == ComInfoDialog.eType.DIV_MBD_DEL_COMMENT) {
                DeleteComment();
            } else if (OpenDialogType == ComInfoDialog.eType.DIV_MBD_COMMENT_UNWRITE
                || OpenDialogType == ComInfoDialog.eType.NG_WORD)
            {
                // Returns to the editor with typing enabled, the button re-enabled and the editor
                // animation replayed.
                m_Step = eStep.CMT;
                m_TextAreaGui.EditType = TextAreaGUI.eEditType.USE_EDIT;
                SetEnableCommentButton(true);
                PlayEditCommentAnime();
            } else if (OpenDialogType == ComInfoDialog.eType.DIV_MBD_COMMENT_NOT_EXIST) {
                SendReqGetThread();
            } else if (OpenDialogType == ComInfoDialog.eType.DIV_MBD_THREAD_NOT_EXIST) {
                ComDivision.NetMain.SendReqGetThreadList();
            } else if (OpenDialogType == ComInfoDialog.eType.DIV_MBD_ALREADY_COMMENT_FULL) {
                SendReqGetThread();
            } else if (OpenDialogType == ComInfoDialog.eType.NOT_SUPPORT_STRING) {
                SendReqGetThread();
            } else if( OpenDialogType == ComInfoDialog.eType.DISMISSED_DIVISION ){
				ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
                // Leaves for the main menu after requesting fresh division data.
                SetNextSequence( ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN );
            }
        } else if (Common.InfoDialog.IsPressedCancelButton()) {
		    if( OpenDialogType == ComInfoDialog.eType.DIV_MBD_THREAD_NOT_EXIST ){
				ComDivision.NetMain.SendReqGetThreadList();
            }else{
                SendReqGetThread();
            }
        }
    }

    /// <summary>
    /// ｽｸﾛｰﾙGUI更新
    /// </summary>
    private void UpdateScrollGui() {
        // The comment list scrolls only in the steps where UpdateStep draws it.
        m_ScrollDetailGui.Update();
        if (m_Step == eStep.MAIN || m_Step == eStep.DEL_CMT_POPUP) {
            m_ScrollCommentListGui.Update();
        }
    }

    /// <summary>
	/// 更新
	/// </summary>
	protected override void OnUpdate () {
        // The comment editor accepts typing only while no menu dialog is open; this is
        // re-evaluated every frame.
        if (MenuDialog_Base.IsOpened()) {
            m_TextAreaGui.EditType = TextAreaGUI.eEditType.NOT_EDIT;
        } else {
            m_TextAreaGui.EditType = TextAreaGUI.eEditType.USE_EDIT;
        }

        UpdateScrollGui();
        UpdateDialog();
	}

    /// <summary>
    /// 指定したGuiの範囲にﾏｳｽが合っているかチェック
    /// </summary>
    /// <param name="hRect">判定Gui範囲</param>
    /// <returns>判定Gui範囲にﾏｳｽが合っているか（true:合っている false:合っていない）</returns>
    private bool IsHitRect(Rect hRect) {
        // Input.mousePosition has its y origin at the bottom while GUI rects use the top, so y is
        // flipped with Common.ScreenHeight. Edges count as inside: for x=10 and width=20, any
        // mouse x from 10 to 30 passes.
        float x = Input.mousePosition.x;
        float y = Common.ScreenHeight - Input.mousePosition.y;

        // 左端
        if (hRect.x > x) {
            return false;
        }

        // 右端
        if (hRect.x + hRect.width < x) {
            return false;
        }

        // 上端
        if (hRect.y > y) {
            return false;
        }

        // 下端
        if (hRect.y + hRect.height < y) {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// ｺﾒﾝﾄﾍﾟｰｼﾞ更新
    /// </summary>
    private void UpdateEditComment() {
        // The outline is drawn when hovered or focused, but not while MenuDialog_Base.IsOpened or
        // Common.ChkGMenu is true.
        if (!MenuDialog_Base.IsOpened() && !Common.ChkGMenu()) {
            if (IsHitRect(m_CommentLetterOutlineRect) || m_IsDrawCommentLetterTexture) {
                GUI.DrawTexture(m_CommentLetterOutlineRect, m_CommentLetterTexture);
            }
        }

        // The name applies to the next control drawn, here the one drawn by m_TextAreaGui.Update
        // below, so no other control may be drawn in between. The focused name is read before
        // drawing, so it reflects the previous GUI pass.
        GUI.SetNextControlName(CMT_LETTER_NAME);
        m_GuiCtrlName = GUI.GetNameOfFocusedControl();

        // The flag changes only when focus moves, so UpdateStep's forced true on entering CMT
        // holds until focus actually changes.
        if (m_OldGuiCtrlName != m_GuiCtrlName) {
            if (m_GuiCtrlName == CMT_LETTER_NAME) {
                m_IsDrawCommentLetterTexture = true;
            } else {
                m_IsDrawCommentLetterTexture = false;
            }
            m_OldGuiCtrlName = m_GuiCtrlName;
        }

        m_TextAreaGui.Update();
    }

    /// <summary>
    /// Delete rights over the thread and every comment come from ComDivision.IsBelongToPost;
    /// comment authors can still delete their own comments without it.
    /// </summary>
    private bool HasAuthorityDelete() {
        return ComDivision.IsBelongToPost();
    }




    /// <summary>
    /// 指定ｺﾒﾝﾄ削除ﾎﾞﾀﾝ表示更新
    /// </summary>
    /// <param name="hRect">表示位置</param>
    /// <param name="hCommentId">ｺﾒﾝﾄid</param>
    private void UpdateDeleteCommentButtonDisp(Rect hRect, GUIStyle hStyle, int hCommentId) {
        // The push sound is turned off for this button call only and set back to true afterwards.
        // A press remembers the comment id and opens the confirm dialog, whose OK calls
        // DeleteComment.
        GuiUtil.PlayButtonPushSeFlag = false;
        if (ComDivision.isGUIButton(hRect, new GUIContent(), hStyle)) {
            m_Step = eStep.DEL_CMT_POPUP;
            m_CommentId = hCommentId;
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_MBD_DEL_COMMENT);
        }
        GuiUtil.PlayButtonPushSeFlag = true;
    }

    /// <summary>
    /// ｺﾒﾝﾄ一覧GUI表示更新
    /// </summary>
    private void UpdteCommentListGuiDisp() {
        // Nothing is drawn while any request is queued, so the list stays hidden until the queue
        // is empty, for example between a delete and its GET_THREAD reply.
        if ( ComDivision.NetMain.GetQueCount() > 0 ) {
            return;
        }

        int MyUserId = ComUser.ComUserGetUserId();

        GUIStyle guiStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.HOV_NML_END);
        GUIStyle guiStyle2 = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.MBD_LINE);
        GUIStyle guiStyle3 = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.MBD_DEL);
        Rect Buttonrect;
        Buttonrect = new Rect();

        m_ScrollCommentListGui.SetFakeVerticalScrollbar(m_CommentListScrollFakeBarX, m_CommentListScrollFakeBarY);
        ComDivision.scrollBegin(ref m_ScrollCommentListGui);
        {
            // Loops by m_CommentNum, so m_CommentList and both message lists must already hold at
            // least that many entries, which UpdateDisp ensures.
            for (int i = 0; i < m_CommentNum; ++i) {
                Comment2DData cmt2D = m_CommentList[i];

                GUI.Box(new Rect(cmt2D.m_BasePos.x, cmt2D.m_BasePos.y, m_CommentFrameSize.x, m_CommentFrameSize.y), new GUIContent(), guiStyle);

                Buttonrect.x = cmt2D.m_DeleteButtonPos.x;
                Buttonrect.y = cmt2D.m_DeleteButtonPos.y;
                Buttonrect.width = m_DeleteThreadButton.width;
                Buttonrect.height = m_DeleteThreadButton.height;

                // Users with delete rights get a delete button on every comment; others get one
                // only on comments whose userId equals their own.
                if (HasAuthorityDelete()) {
                    UpdateDeleteCommentButtonDisp(Buttonrect, guiStyle3, ComDivision.NetBoardGetThread.commentList[i].commentId);
                } else if (MyUserId == ComDivision.NetBoardGetThread.commentList[i].userId) {
                    UpdateDeleteCommentButtonDisp(Buttonrect, guiStyle3, ComDivision.NetBoardGetThread.commentList[i].commentId);
                }

                m_CommentUserNameMsgList[i].DrawGuiMsg();

                // TextArea部分
				if (Common.CheckPhone()) {
					// On phones the comment text is drawn with GUI disabled, so it cannot be
					// interacted with, and content alpha is set to 2; both values are restored
					// after drawing.
					GUI.enabled = false;
					Color prevColor = GUI.contentColor;
					GUI.contentColor = new Color(GUI.contentColor.r, GUI.contentColor.g, GUI.contentColor.b, 2);
					GUI.TextArea(new Rect(cmt2D.m_CommentPos.x, cmt2D.m_CommentPos.y, m_CommentListRect.width, cmt2D.m_CommentHei), cmt2D.m_Comment);
					GUI.enabled = true;
					GUI.contentColor = prevColor;
				} else {
					// Elsewhere comments are drawn as normal text areas, disabled only while
					// Common.ChkGMenu is true; the string GUI.TextArea returns is discarded, so
					// typing never changes cmt2D.m_Comment.
					if( Common.ChkGMenu() ){
						GUI.enabled = false;
					}
					GUI.TextArea(new Rect(cmt2D.m_CommentPos.x, cmt2D.m_CommentPos.y, m_CommentListRect.width, cmt2D.m_CommentHei), cmt2D.m_Comment);
					if( Common.ChkGMenu() ){
						GUI.enabled = true;
					}
				}
                m_CommentDayMsgList[i].DrawGuiMsg();

                GUI.Box(new Rect(cmt2D.m_SeparateLinePos.x, cmt2D.m_SeparateLinePos.y, m_SeparateLineSize.x, m_SeparateLineSize.y),
                            new GUIContent(), guiStyle2);
            }
        }
        // Closes the scroll view opened by ComDivision.scrollBegin above.
        m_ScrollCommentListGui.End();
    }

    /// <summary>
    /// 掲示板内文章TextAreaGui更新
    /// </summary>
    private void UdpateThreadDetailTextAreaGui() {
		// On phones the thread text is never editable and is drawn with content alpha 2. Elsewhere
		// it allows copy and paste unless a menu dialog is open, a request is queued or a sequence
		// change is pending. Both branches open the scroll view that the shared End below closes.
		if(Common.CheckPhone()){
			Color prevColor = GUI.contentColor;
			GUI.contentColor = new Color(GUI.contentColor.r, GUI.contentColor.g, GUI.contentColor.b, 2);
			m_ThreadDetailAreaGui.EditType = TextAreaGUI.eEditType.NOT_EDIT;
		    m_ScrollDetailGui.SetFakeVerticalScrollbar(m_LetterScrollFakeBarX, m_LetterScrollFakeBarY);
		    ComDivision.scrollBegin(ref m_ScrollDetailGui);
		    m_ThreadDetailAreaGui.Update();
			GUI.contentColor = prevColor;
		}else{
		    if (MenuDialog_Base.IsOpened() || ComDivision.NetMain.GetQueCount() > 0 || ComDivision.NextSeq != ComDivision.eDivSeq.NONE) {
		        m_ThreadDetailAreaGui.EditType = TextAreaGUI.eEditType.NOT_EDIT;
		    } else {
		        m_ThreadDetailAreaGui.EditType = TextAreaGUI.eEditType.USE_COPY_PASTE_ONLY;
		    }
		    m_ScrollDetailGui.SetFakeVerticalScrollbar(m_LetterScrollFakeBarX, m_LetterScrollFakeBarY);
		    ComDivision.scrollBegin(ref m_ScrollDetailGui);
		    m_ThreadDetailAreaGui.Update();
		}
        m_ScrollDetailGui.End();
    }

    /// <summary>
    /// ｽﾃｯﾌﾟ表示更新
    /// </summary>
    private void UpdateStep() {
        // Only one of the editor or the list is drawn per pass, chosen by m_Step.
        if (m_Step == eStep.CMT) {
            UpdateEditComment();
        } else if (m_Step == eStep.MAIN || m_Step == eStep.DEL_CMT_POPUP) {
            UpdteCommentListGuiDisp();
        }

        // On the first pass after entering CMT, the text area gets focus by name and its outline
        // flag is forced on.
        if (m_OldStep != m_Step) {
            if (m_Step == eStep.CMT) {
                GUI.FocusControl(CMT_LETTER_NAME);
                m_IsDrawCommentLetterTexture = true;
            }
            m_OldStep = m_Step;
        }
    }

    /// <summary>
    /// 掲示板削除ﾎﾞﾀﾝGUI表示更新
    /// </summary>
    private void UpdateThreadDeleteButtonDisp() {
        // The thread delete button is drawn only for users with delete rights, and a press opens
        // the confirm dialog only in MAIN.
        if (HasAuthorityDelete()) {
            GUIStyle guiStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.MBD_DEL);
            GuiUtil.PlayButtonPushSeFlag = false;
            if ( ComDivision.isGUIButton(m_DeleteThreadButton, new GUIContent(), guiStyle) && m_Step == eStep.MAIN) {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_MBD_DEL_THREAD);
            }
            GuiUtil.PlayButtonPushSeFlag = true;
        }
    }

    /// <summary>
    /// GUI更新
    /// </summary>
    protected override void OnGUIUpdate() {
        foreach (var i in m_GuiMsg) {
            i.DrawGuiMsg();
        }
        // While a menu dialog is open, the remaining controls are disabled, except on phones where
        // they stay enabled. Off phones, GUI.color alpha is multiplied by 1 when enabled and by 2
        // when disabled.
        GUI.enabled = !MenuDialog_Base.IsOpened();
		if(Common.CheckPhone()){
			GUI.enabled = true;			
		}else{
		    int enabled = GUI.enabled ? 1 : 2;
		    GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, GUI.color.a * enabled);
        }
        UpdateThreadDeleteButtonDisp();
        UpdateStep();
        UdpateThreadDetailTextAreaGui();

        // Resets GUI.enabled so later GUI code starts enabled.
        GUI.enabled = true;
    }

    /// <summary>
    /// 指定日時が、今日のものか判定
    /// (hWriteTime:判定日時)
    /// </summary>
    /// <returns> 今日のものか判定（true:"今日のもの" false:"今日のものではない"）</returns>
    private bool IsTodayWritedComment(int hWriteTime) {
        // Compares the calendar year, month and day of the comment time, as converted by
        // Common.FromUnixTime, with DateTime.Today; the time of day is ignored.
        DateTime DateToday = DateTime.Today;
        DateTime DateCmt = Common.FromUnixTime(hWriteTime);

        // 年が違うか判定
        if (DateToday.Year != DateCmt.Year) {
            return false;
        }

        // 月が違うか判定
        if (DateToday.Month != DateCmt.Month) {
            return false;
        }

        // 日が違うか判定
        if (DateToday.Day != DateCmt.Day) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// ｺﾒﾝﾄﾎﾞﾀﾝ更新
    /// </summary>
    private void UpdateCommentButtonDisp() {
        // Writing is blocked once the count reaches the server's limit: with a limit of 100, 99
        // comments leave the button enabled and 100 disable it.
        if (m_CommentNum >= ComDivision.NetBoardGetThread.maxCommentNum) {
            SetEnableCommentButton(false);
        } else {
            SetEnableCommentButton(true);
        }
    }

    /// <summary>
    /// ｺﾒﾝﾄﾕｰｻﾞ名、日にちGuiﾒｯｾｰｼﾞ更新
    /// </summary>
    private void UpdateCommentGuiMsgDisp() {
        // Builds the name and date messages for each comment at position 0,0, and
        // UpdateCommentList moves them later. Today's comments show the string from
        // GetDateStringHHmm, older ones the string from GetDateStringYYMMDD.
        int l_i = 0;

        for (l_i = 0; l_i < m_CommentNum; ++l_i) {
            int CmtWriteTime = ComDivision.NetBoardGetThread.commentList[l_i].commentWriteTime;
            string HhmmTime = string.Empty;
            string YyMmDdTime = string.Empty;
            string timeStr = string.Empty;
            string strUserName = string.Empty;

            // ｺﾒﾝﾄの日にち取得
            if (IsTodayWritedComment(CmtWriteTime)) {
                HhmmTime = Common.GetDateStringHHmm(CmtWriteTime);
                timeStr = HhmmTime;
            } else {
                YyMmDdTime = Common.GetDateStringYYMMDD(CmtWriteTime);
                timeStr = YyMmDdTime;
            }

            // ﾕｰｻﾞ名取得
            strUserName = ComDivision.NetBoardGetThread.commentList[l_i].userName;

            AddDayMsgList(l_i, timeStr);
            AddUserNameMsgList(l_i, strUserName);
        }
    }
    /// <summary>
    /// ｺﾒﾝﾄListに指定要素を追加
    /// (hIndex:要素を追加するindex)
    /// </summary>
    private void AddCommentList(int hIndex) {
        // Indices must be visited in order from 0: an index equal to Count appends one entry, and
        // a smaller one reuses and resets the existing entry.
        if (m_CommentList.Count <= hIndex) {
            m_CommentList.Add(new Comment2DData());
        }
        m_CommentList[hIndex].Initialize();
    }

    /// <summary>
    /// ｺﾒﾝﾄ日にちGuiMsg 指定要素を追加
    /// (hIndex:要素を追加するindex)
    /// (hTimeStr:設定メッセージ)
    /// </summary>
    private void AddDayMsgList(int hIndex, string hTimeStr) {
        // Follows the same grow-by-one reuse rule as AddCommentList; the date is right-anchored,
        // so its position marks its right edge.
        if (m_CommentDayMsgList.Count <= hIndex) {
            m_CommentDayMsgList.Add(new GuiMessage());
        }
        m_CommentDayMsgList[hIndex].SetMessage(MsgEnumData.eMsgNum.MSG_DIV_MBD_COMMENT_DATE, 0, 0, hTimeStr);
        m_CommentDayMsgList[hIndex].SetMsgAnchor(TextAnchor.UpperRight);
    }

    /// <summary>
    /// ｺﾒﾝﾄﾕｰｻﾞ名GuiMsg 指定要素を追加
    /// (hIndex:要素を追加するindex)
    /// (hUsername:設定メッセージ)
    /// </summary>
    private void AddUserNameMsgList(int hIndex, string hUsername) {
        // Follows the same reuse rule; the name is left-anchored at its position.
        if (m_CommentUserNameMsgList.Count <= hIndex) {
            m_CommentUserNameMsgList.Add(new GuiMessage());
        }
        m_CommentUserNameMsgList[hIndex].SetMessage(MsgEnumData.eMsgNum.COM_ARG, 0, 0, hUsername);
        m_CommentUserNameMsgList[hIndex].SetMsgAnchor(TextAnchor.UpperLeft);
    }

    /// <summary>
    /// ｺﾒﾝﾄ一覧更新
    /// </summary>
    private void UpdateCommentList() {
        // Two passes: the first fills each comment's text and sums measured heights to size the
        // scroll content, and the second lays out every item from top to bottom. Heights are
        // measured with the TEX_DIV_MBD_COMMENT style at the list width.
        Vector2 TempPos = new Vector2();
        TempPos.x = m_CommentButtonStartPos.x;
        TempPos.y = m_CommentButtonStartPos.y;
        int l_i = 0;
        const int LETTER_INTERVAL = 19;
        float localtotalcommenthei = 0;
        float tempcommenthei = 0;

        // ｺﾒﾝﾄ用TextAreaGUIに、ﾃｷｽﾄを割り当てる
        for (l_i = 0; l_i < m_CommentNum; ++l_i) {
            AddCommentList(l_i);

            Comment2DData cmt2d = m_CommentList[l_i];
            cmt2d.m_Comment = ComDivision.NetBoardGetThread.commentList[l_i].comment;
            // 文書の縦幅取得
            tempcommenthei = m_GuiSkin.customStyles[(int)nsFLASH_UI.FLASH_UI.TEXTURE_TYPE.TEX_DIV_MBD_COMMENT].CalcHeight(new GUIContent(m_CommentList[l_i].m_Comment), m_CommentListRect.width);
            // Each comment adds m_CommentBaseHei plus its text height, which matches the step the
            // second pass takes to the next base position.
            localtotalcommenthei += m_CommentBaseHei + tempcommenthei;
        }
        
		m_ScrollCommentListGui.SetContentArea(m_CommentListRect.x, m_CommentListRect.y,
											m_CommentListRect.width, localtotalcommenthei); 
			
        // ﾃﾞｰﾀをUI表示用に変換
        for (l_i = 0; l_i < m_CommentNum; ++l_i) {
            Comment2DData cmt2d = m_CommentList[l_i];

            // 文書の縦幅取得
            cmt2d.m_CommentHei = m_GuiSkin.customStyles[(int)nsFLASH_UI.FLASH_UI.TEXTURE_TYPE.TEX_DIV_MBD_COMMENT].CalcHeight(new GUIContent(cmt2d.m_Comment), m_CommentListRect.width);

            // 基準座標
            cmt2d.m_BasePos.x = TempPos.x;
            cmt2d.m_BasePos.y = TempPos.y;

            // 削除ボタン座標
            cmt2d.m_DeleteButtonPos.x = cmt2d.m_BasePos.x + m_DeleteButtonRelativeX;
            cmt2d.m_DeleteButtonPos.y = cmt2d.m_BasePos.y;

            // ｺﾒﾝﾄ名座標
            cmt2d.m_CommentUserName.x = cmt2d.m_BasePos.x + m_CommentUserNameRelativeX;
            cmt2d.m_CommentUserName.y = cmt2d.m_BasePos.y + m_CommentUserNameRelativeY;

            // ｺﾒﾝﾄ座標
            cmt2d.m_CommentPos.x = cmt2d.m_BasePos.x;
            cmt2d.m_CommentPos.y = cmt2d.m_BasePos.y + m_CommentRelativeY;

            // ｺﾒﾝﾄ日座標
            cmt2d.m_CommentDatePos.x = cmt2d.m_BasePos.x + (int)m_CommentListRect.width - 25;
            // The date sits 19 pixels below the comment text, with its right edge 25 pixels inside
            // the list width.
            cmt2d.m_CommentDatePos.y = cmt2d.m_CommentPos.y + (int)cmt2d.m_CommentHei + LETTER_INTERVAL;

            // 仕切り線座標
            cmt2d.m_SeparateLinePos.x = cmt2d.m_BasePos.x;
            cmt2d.m_SeparateLinePos.y = cmt2d.m_CommentDatePos.y + m_SeparateLineRelativeY;

            m_CommentUserNameMsgList[l_i].SetMsgPos(cmt2d.m_CommentUserName.x, cmt2d.m_CommentUserName.y);
            m_CommentDayMsgList[l_i].SetMsgPos(cmt2d.m_CommentDatePos.x, cmt2d.m_CommentDatePos.y);

            // The next comment starts m_NextCommentFrameOfsY below this separator. With base y 0,
            // text offset 30, height 40, separator offset 20 and gap 10, the text is at 30, the
            // date at 89, the separator at 109 and the next base at 119.
            TempPos.y = cmt2d.m_SeparateLinePos.y + m_NextCommentFrameOfsY;
        }
    }

    /// <summary>
    /// ﾈｯﾄｴﾗｰ発生時処理
    /// </summary>
    public override void OnNetError( nsDivision.eDivisonNetParamType hType, nsNetBase.ComNetBaseParam hParam ) {
        // NOT_EXIST_THREAD opens the thread-missing dialog for any request type, but for
        // GET_THREAD only the first time. A full comment list shows the limit read here, and other
        // results open no dialog.
        int MaxCommentNum = ComDivision.NetBoardGetThread.maxCommentNum;
		if( hParam.result == (int)nsDivision.eDivisonResult.NOT_EXIST_THREAD ){
			if( hType != nsDivision.eDivisonNetParamType.GET_THREAD || m_IsNetError == false ){
				Common.InfoDialog.OpenDialog( ComInfoDialog.eType.DIV_MBD_THREAD_NOT_EXIST );
				m_IsNetError = true;
			}
        } else if ( hParam.result == (int)nsDivision.eDivisonResult.NOT_EXIST_COMMENT_FULL ){
			Common.InfoDialog.OpenDialog( ComInfoDialog.eType.DIV_MBD_ALREADY_COMMENT_FULL,MaxCommentNum );
		} else if ( hParam.result == (int)nsDivision.eDivisonResult.NOT_EXIST_COMMENT ){
			Common.InfoDialog.OpenDialog( ComInfoDialog.eType.DIV_MBD_COMMENT_NOT_EXIST );
		}
	}

    /// <summary>
    /// 表示更新
    /// </summary>
    private void UpdateDisp() {
        // Order matters: the message lists must be filled before UpdateCommentList positions them.
        UpdateCommentButtonDisp();              // ｺﾒﾝﾄボタン更新
        UpdateCommentGuiMsgDisp();              // ｺﾒﾝﾄGUI用ﾃﾞｰﾀ更新（ﾕｰｻﾞ名、日にち）
        UpdateCommentNumDisp();                 // ｺﾒﾝﾄ数更新
        UpdateCommentList();                    // ｺﾒﾝﾄ一覧更新
    }

    /// <summary>
    /// ﾈｯﾄ受信完了通知
    /// </summary>
    public override void OnNetRecvComplete( nsDivision.eDivisonNetParamType hType ) {
        // A thread reply refreshes the count, redraws, re-enables typing and returns to MAIN,
        // closing the editor or the delete popup.
        if ( hType == nsDivision.eDivisonNetParamType.GET_THREAD ) {
            nsCommon.Common.DebugLog( "getThread Recv Complete." );
            if ( ComDivision.NetBoardGetThread.commentList != null ) {
                m_CommentNum = ComDivision.NetBoardGetThread.commentList.Length;
            } else {
                m_CommentNum = 0;
            }

            UpdateDisp();                           // 表示更新
            m_TextAreaGui.EditType = TextAreaGUI.eEditType.USE_EDIT;
            m_Step = eStep.MAIN;
        } else {
            // Other replies only change the sequence: a DELETE_THREAD reply moves to the thread
            // list, and so does a GET_THREAD_LIST reply after the no-post dialog.
            Common.DebugLog( "PrevOpenDialogType:" + Common.InfoDialog.PrevOpenDialogType );
            if ( Common.InfoDialog.PrevOpenDialogType == ComInfoDialog.eType.DIV_CANT_EDIT_THREAD_NOT_HAVE_POST ) {
                if ( hType == nsDivision.eDivisonNetParamType.GET_THREAD_LIST || hType == nsDivision.eDivisonNetParamType.DELETE_THREAD ) {
                    SetNextSequence( ComDivision.eDivSeq.THREAD_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN );
                }
            } else if ( hType == nsDivision.eDivisonNetParamType.DELETE_THREAD ) {
                SetNextSequence( ComDivision.eDivSeq.THREAD_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN );
            }
        }
    }
}
