/*
 * Runs one user's profile screen. Initialize queues a profile request and a title request, and
 * UpdateRecvData turns each completed reply into positioned detail messages, a title list with a
 * parallel icon index list, and the set of visible buttons. Update handles input only when no
 * request is queued, no dialog is waiting, the fade-in has ended and the global menu is closed.
 * OnGUI draws the division name button, the comment box (a text area on the user's own profile, a
 * label otherwise) and the scrolling title list. dialogState selects a wait delegate in
 * dlgWaitDialog, and many exits save the own profile first and finish in a network callback that
 * sets MenuData.NextScene and PrevScene.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using nsMenu;
using nsCommon;
using nsGUI;
using nsMsgEnum;

/// <summary>
/// Menu のプロフィールウィンドウ.
/// </summary>
public class MenuWindow_Profile : MenuWindow_Base
{
    /// <summary>
    /// プロフィール画面詳細情報の種類.
    /// </summary>
    private enum eDetail
    {
        /// <summary>
        /// 名前.
        /// </summary>
        USER_NAME = 0,

        /// <summary>
        /// 陣営.
        /// </summary>
        CAMP = 1,

        /// <summary>
        /// 階級.
        /// </summary>
        CLASS = 2,

        /// <summary>
        /// 名声値.
        /// </summary>
        FAME = 3,

        /// <summary>
        /// 次の階級まで.
        /// </summary>
        NEXT_CLASS_P = 4,

        /// <summary>
        /// 総合戦闘力.
        /// </summary>
        TOTAL_POWER = 5,

        /// <summary>
        /// 発見数.
        /// </summary>
        DISCOVERY = 6,

        /// <summary>
        /// 討伐数.
        /// </summary>
        KILLS = 7,

        /// <summary>
        /// 侵攻戦合戦数.
        /// </summary>
        INVERSION = 8,

        /// <summary>
        /// 防衛戦合戦数.
        /// </summary>
        DEFENSE = 9,

        /// <summary>
        /// 師団名.
        /// </summary>
        DIVISION_NAME = 10,

        /// <summary>
        /// 師団での役職.
        /// </summary>
        DIVISION_POST = 11,

        // 終端
        TYPE_NUM,
    };

    /// <summary>
    /// ダイアログ表示のステート.
    /// </summary>
    private enum eDialogState
    {
        /// <summary>
        /// なし.
        /// </summary>
        NONE,

        /// <summary>
        /// 新規任命ダイアログ.
        /// </summary>
        APPOINT_NEW,

        /// <summary>
        /// 任命変更ダイアログ.
        /// </summary>
        APPOINT_CHANGE,

        /// <summary>
        /// 解任ダイアログ
        /// </summary>
        DISMISSAL,

        /// <summary>
        /// 師団に所属しているかのチェック中.
        /// </summary>
        CHECK_DIV_BELONG,

        /// <summary>
        /// 注意表示.
        /// </summary>
        CAUTION,

        /// <summary>
        /// 相手のデッキ公開レベル選択
        /// </summary>
        DECK_OPEN,

        /// <summary>
        /// 数取得.
        /// </summary>
        NUM
    };

    /// <summary>
    /// プロフィール詳細内容の表示位置テーブルの構造体.
    /// </summary>
    private struct DetailInfo
    {
        /// <summary>
        /// The table is read by array index in SetMessageData, not through this field, so
        /// infoDetailList must stay in eDetail order for each entry to match its message slot.
        /// </summary>
        public eDetail type;
        public int x;
        public int y;
        public TextAnchor anchor;

        /// <summary>
        /// DetailInfo コンストラクタ.
        /// </summary>
        /// <param name='type'>
        /// Type.
        /// </param>
        /// <param name='x'>
        /// 詳細項目表示 X座標.
        /// </param>
        /// <param name='y'>
        /// 詳細項目表示 Y座標.
        /// </param>
        /// <param name='anchor'>
        /// アンカーの原点設定.
        /// </param>
        public DetailInfo(eDetail type, int x, int y, TextAnchor anchor)
        {
            // A struct constructor must assign every field before it returns, so all four are set
            // here even where a caller might want defaults.
            this.type = type;
            this.x = x;
            this.y = y;
            this.anchor = anchor;
        }
    };

    /*
     * 詳細表示座標.
     */
    /// <summary>
    /// プロフィール画面師団名ボタンの X座標.
    /// </summary>
    public int 師団名_X;

    /// <summary>
    /// プロフィール画面師団場のボタンの Y座標.
    /// </summary>
    public int 師団名_Y;

    /// <summary>
    /// プロフィール画面師団名ボタンの幅.
    /// </summary>
    public int 師団名_幅;

    /// <summary>
    /// プロフィール画面師団名ボタンの高さ.
    /// </summary>
    public int 師団名_高さ;

    /// <summary>
    /// プロフィール画面の自由入力枠の X座標.
    /// </summary>
    public float 記入枠_X;

    /// <summary>
    /// プロフィール画面の自由入力枠の Y座標.
    /// </summary>
    public float 記入枠_Y;

    /// <summary>
    /// プロフィール画面の自由入力枠の幅.
    /// </summary>
    public float 記入枠_幅;

    /// <summary>
    /// プロフィール画面の自由入力枠の高さ.
    /// </summary>
    public float 記入枠_高さ;

    /// <summary>
    /// プロフィール画面の自由入力枠の枠の太さ.
    /// </summary>
    public float 枠幅;

    /// <summary>
    /// プロフィール画面の自由入力枠の Webプレイヤーフェイスバーの X座標.
    /// </summary>
    public int 記入枠フェイクバーX;

    /// <summary>
    /// プロフィール画面の自由入力枠の Webプレイヤーフェイスバーの Y座標.
    /// </summary>
    public int 記入枠フェイクバーY;

    /// <summary>
    /// プロフィール画面の武勲一覧枠の X座標.
    /// </summary>
    public int 武勲一覧エリア_X;

    /// <summary>
    /// プロフィール画面の武勲一覧枠の Y座標.
    /// </summary>
    public int 武勲一覧エリア_Y;

    /// <summary>
    /// プロフィール画面の武勲一覧項目の X座標.
    /// </summary>
    public int 武勲一覧文字_X;

    /// <summary>
    /// プロフィール画面の武勲一覧項目の Y座標.
    /// </summary>
    public int 武勲一覧文字_Y;

    /// <summary>
    /// プロフィール画面の武勲一覧項目の項目間表示幅.
    /// </summary>
    public int 武勲一覧項目高さ;

    /// <summary>
    /// プロフィール画面の武勲一覧の使用矩形 X座標.
    /// </summary>
    public int 武勲一覧_X;

    /// <summary>
    /// プロフィール画面の武勲一覧の使用矩形 Y座標.
    /// </summary>
    public int 武勲一覧_Y;

    /// <summary>
    /// プロフィール画面の武勲一覧の使用矩形 幅.
    /// </summary>
    public int 武勲一覧_幅;

    /// <summary>
    /// プロフィール画面の武勲一覧の使用矩形 高さ.
    /// </summary>
    public int 武勲一覧_高さ;

    /// <summary>
    /// プロフィール画面の武勲一覧の使用矩形の WEBプレイヤーフェイクバー X座標.
    /// </summary>
    public int 武勲一覧フェイクバーX;

    /// <summary>
    /// プロフィール画面の武勲一覧の使用矩形の WEBプレイヤーフェイクバー Y座標.
    /// </summary>
    public int 武勲一覧フェイクバーY;

    /// <summary>
    /// プロフィール画面の武勲一覧項目の勲章アイコンの X座標.
    /// </summary>
    public int 勲章_X;

    /// <summary>
    /// プロフィール画面の武勲一覧項目の勲章アイコンの Y座標.
    /// </summary>
    public int 勲章_Y;

    /// <summary>
    /// プロフィール画面の武勲一覧項目の勲章アイコンのテクスチャリスト.
    /// </summary>
    public Texture2D[] 勲章アイコンリスト;

    /// <summary>
    /// プロフィール画面の詳細部分の表示位置のテーブル.
    /// </summary>
    private DetailInfo[] infoDetailList = new DetailInfo[]
        {
            new DetailInfo(eDetail.USER_NAME,     152,  92, TextAnchor.MiddleLeft),
            new DetailInfo(eDetail.CAMP,          234, 131, TextAnchor.MiddleCenter),
            new DetailInfo(eDetail.CLASS,         238, 162, TextAnchor.MiddleLeft),
            new DetailInfo(eDetail.FAME,          227, 193, TextAnchor.MiddleRight),
            new DetailInfo(eDetail.NEXT_CLASS_P,  432, 193, TextAnchor.MiddleRight),
            new DetailInfo(eDetail.TOTAL_POWER,   234, 224, TextAnchor.MiddleCenter),
            new DetailInfo(eDetail.DISCOVERY,     200, 287, TextAnchor.MiddleLeft),
            new DetailInfo(eDetail.KILLS,         352, 287, TextAnchor.MiddleLeft),
            new DetailInfo(eDetail.INVERSION,     200, 255, TextAnchor.MiddleLeft),
            new DetailInfo(eDetail.DEFENSE,       352, 255, TextAnchor.MiddleLeft),
            new DetailInfo(eDetail.DIVISION_NAME,  98, 317, TextAnchor.MiddleLeft),
            new DetailInfo(eDetail.DIVISION_POST, 347, 317, TextAnchor.MiddleLeft),
        };

    /// <summary>
    /// 階級名の設定テーブル.
    /// </summary>
    private string[] classNameList =
        {
            "MSG_CLASS_NAME01_CORPORAL" ,
            "MSG_CLASS_NAME02_SERGENT" ,
            "MSG_CLASS_NAME03_MASTER_SGT" ,
            "MSG_CLASS_NAME04_WARRANT" ,
            "MSG_CLASS_NAME05_SECOND_LT" ,
            "MSG_CLASS_NAME06_FIRST_LT" ,
            "MSG_CLASS_NAME07_CAPTAIN" ,
            "MSG_CLASS_NAME08_MAJOR" ,
            "MSG_CLASS_NAME09_LT_COLONEL" ,
            "MSG_CLASS_NAME10_FULL_COLONEL" ,
            "MSG_CLASS_NAME11_MAJ_GENERAL" ,
            "MSG_CLASS_NAME12_LT_GENERAL" ,
            "MSG_CLASS_NAME13_GENERAL" ,
            "MSG_CLASS_NAME14_MARSHAL" ,
        };

    /// <summary>
    /// 師団内方位リスト.
    /// </summary>
    private MsgEnumData.eMsgNum[] postMsgList =
        {
            MsgEnumData.eMsgNum.MSG_POST_DIVISION_COMMANDER,
            MsgEnumData.eMsgNum.MSG_POST_DEPUTY_DIVISION_COMMANDER,
        };

    /// <summary>
    /// 記入枠の最大文字数.
    /// </summary>
    private readonly int FREE_COMMENT_MAX;

    /// <summary>
    /// 同時に表示するタイトルの文字数.
    /// </summary>
    private readonly int TITLE_ITEM_NUM;

    /// <summary>
    /// 任命アイコン テクスチャインデックスリスト.
    /// </summary>
    private int[] postAppointTexList =
        {
            2644,
            2640
        };

    /// <summary>
    /// 除名アイコン テクスチャインデックスリスト.
    /// </summary>
    private int[] postDismissalTexList =
        {
            2644,
            2687
        };

    /// <summary>
    /// 陣営のメッセージへのインデックスリスト.
    /// </summary>
    private MsgEnumData.eMsgNum[] countryMsgList =
        {
            MsgEnumData.eMsgNum.MSG_INFLUENCE_WEST_FULL,
            MsgEnumData.eMsgNum.MSG_INFLUENCE_EAST_FULL,
        };

    /// <summary>
    /// アイコン切替テーブル.
    /// </summary>
    private Dictionary<MsgEnumData.eMsgNum, int> dictIconTexIndex =
        new Dictionary<MsgEnumData.eMsgNum, int>()
        {
            { MsgEnumData.eMsgNum.MSG_TITLE_MOST_FAMOUS,     0},
            { MsgEnumData.eMsgNum.MSG_TITLE_FAMOUS_RANK,     1},
            { MsgEnumData.eMsgNum.MSG_TITLE_MOST_UNIT,       2},
            { MsgEnumData.eMsgNum.MSG_TITLE_UNIT_RANK,       3},
            { MsgEnumData.eMsgNum.MSG_TITLE_MOST_FIND,       4},
            { MsgEnumData.eMsgNum.MSG_TITLE_FIND_RANK,       5},
            { MsgEnumData.eMsgNum.MSG_TITLE_MOST_VALUABLE,   6},
            { MsgEnumData.eMsgNum.MSG_TITLE_DISTINCTION_RANK,7},
            { MsgEnumData.eMsgNum.MSG_TITLE_MOST_DEFEAT,     8},
            { MsgEnumData.eMsgNum.MSG_TITLE_OBL_RANK,        9},
            { MsgEnumData.eMsgNum.MSG_TITLE_MOST_DIVISION,  10},
            { MsgEnumData.eMsgNum.MSG_TITLE_DIVISION_RANK,  11},
            { MsgEnumData.eMsgNum.MSG_TITLE_MAX_POWER,      12},
            { MsgEnumData.eMsgNum.MSG_TITLE_MAX_POWER_RANK, 13},
        };

    /// <summary>
    /// フラッシュUIの参照.
    /// </summary>
    private FlashUI refFlashUI = null;

    /// <summary>
    /// Return ボタンの UIボタン.
    /// </summary>
    private ButtonUI buttonReturn = null;

    /// <summary>
    /// メール.
    /// </summary>
    private ButtonUI buttonMail = null;

    /// <summary>
    /// 師団.
    /// </summary>
    private ButtonUI buttonDivision = null;

    /// <summary>
    /// 任命.
    /// </summary>
    private ButtonUI buttonAppoint = null;

    /// <summary>
    /// 戦歴.
    /// </summary>
    private ButtonUI buttonDeedOfArms = null;

    /// <summary>
    /// デッキ.
    /// </summary>
    private ButtonUI buttonDeck = null;

    /// <summary>
    /// 自由入力のデフォルトメッセージ.
    /// </summary>
    private Message msgDefaultFreeComment = null;

    /// <summary>
    /// Wraps the comment box; OnGUI sets its view and content areas again each frame from the
    /// current text height.
    /// </summary>
    private ScrollGUI scrollGUIComment = null;
    /// <summary>
    /// The comment text. It is replaced by ProfileData.profile, or by the default message when that
    /// is null, on each completed profile get or edit reply, and RequestSendEditProfile sends it.
    /// </summary>
    private string strProfile;

    /// <summary>
    /// Holds 0, 1 or 2, set in WaitDeckOpen from the close, division and open buttons and seeded
    /// from ProfileData in SetDrawDeckButton; it is sent with every profile edit.
    /// </summary>
    private short deckOpenStatus = 0;

    /// <summary>
    /// Initialize resets this to false, so SetMyProfileFlag must be called after Initialize to mark
    /// the user's own profile; it chooses between the editable text area with the deck status
    /// button and the read-only view with the mail, division and appoint buttons.
    /// </summary>
    private bool bMyProfile = false;
    /// <summary>
    /// When true, OnGUI skips the division name button and UpdateRecv_MessageData writes the
    /// division name into the detail text.
    /// </summary>
    private bool bNewProfile = false;
    /// <summary>
    /// Set when the screen is leaving; Update returns at once and OnGUI disables all controls while
    /// it is true, and OnEnable and OnDisable clear it.
    /// </summary>
    private bool bDestroy = false;

    /// <summary>
    /// Set by a confirmed appoint or dismissal dialog; CallBack_DecideReturnButton reads it when
    /// going back to DIVISION_MEMBERLIST_APPOINT to choose the division sequence.
    /// </summary>
    private bool bAppoint = false;

    /// <summary>
    /// ユーザーID.
    /// </summary>
    private int userId;

    private ScrollGUI scrollGUITitle = null;
    /// <summary>
    /// Entry i of msgTitleList and entry i of iconTexIndexList describe the same title;
    /// UpdateRecv_TitleData adds to both in one loop, and DrawGUITitleList indexes both with the
    /// same i.
    /// </summary>
    private List<GuiMessage> msgTitleList = null;
    private List<int> iconTexIndexList = null;

    /// <summary>
    /// Used as an index into dlgWaitDialog, so each value from NONE to DECK_OPEN needs a delegate
    /// in the same position; NUM has no entry.
    /// </summary>
    private eDialogState dialogState = eDialogState.NONE;
    /// <summary>
    /// Each delegate returns true when its dialog has finished, and WaitDialog then resets
    /// dialogState to NONE.
    /// </summary>
    private System.Func<bool>[] dlgWaitDialog = null;
    /// <summary>
    /// Sized TYPE_NUM and indexed by eDetail, in parallel with infoDetailList.
    /// </summary>
    private Message[] msgDetail = null;

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public MenuWindow_Profile()
    {
        // Readonly fields can be assigned only here or in their initializers. TITLE_ITEM_NUM is
        // the number of title rows that fit in the view, and FREE_COMMENT_MAX is passed to
        // GUI.TextArea as its maximum length.
        TITLE_ITEM_NUM = 7;
        FREE_COMMENT_MAX = 80;

        // Rectangle of the comment box. With 枠幅 it also gives the inset scroll view, for example y
        // 367 + 8 = 375 and height 95 - 16 = 79.
        記入枠_X = 21;
        記入枠_Y = 367;
        記入枠_幅 = 399;
        記入枠_高さ = 95;
        枠幅 = 8;

        // Title row k is drawn at y = 武勲一覧文字_Y + k * 武勲一覧項目高さ, so row 2 sits at 149 + 64 = 213.
        武勲一覧エリア_X = 453;
        武勲一覧エリア_Y = 137;
        武勲一覧文字_X = 537;
        武勲一覧文字_Y = 149;
        武勲一覧項目高さ = 32;
    }

    /// <summary>
    /// Prepares the window for userId and records the previous scene. It registers the dialog wait
    /// delegates in eDialogState order and queues the profile and title requests whose replies
    /// UpdateRecvData handles. Objects made by an earlier call are reused, while the text, flags
    /// and lists are reset. bOpenNewProfile decides whether the division name is shown as text or
    /// as a button.
    /// </summary>
    public void Initialize(int userId, bool bOpenNewProfile)
    {
        //前画面遷移を設定
        prevScene = MenuData.PrevScene;

        //フラッシュUI参照を初期化.
        refFlashUI = Common.RefFlashUI();

        // ユーザーIDを格納.
        this.userId = userId;

        //ダイアログ待機デリゲートを登録.
        this.dlgWaitDialog = new System.Func<bool>[]
            {
                Wait_None,
                WaitAppointNew,
                WaitAppointChange,
                WaitDismissal,
                WaitDivisionBelongCheck,
                WaitCaution,
                WaitDeckOpen,
            };

        //プロフィール情報
        refMenuNetMain.SendReq_GetProfile(userId);

        //武名データ一覧
        refMenuNetMain.SendReq_GetProfileTitles(userId);

        //スクロールGUIを初期化.
        if (this.scrollGUIComment == null)
        {
            this.scrollGUIComment = new ScrollGUI();
        }

        //メッセージを初期化.
        if (this.msgDefaultFreeComment == null)
        {
            this.msgDefaultFreeComment = new Message();
        }
        // The default comment text depends on the platform, with one message for the web player or
        // Windows and another for the rest.
        if(nsCommon.Common.CheckWebPlayer() || nsCommon.Common.CheckWindows())
        {
            this.msgDefaultFreeComment.SetMessage(MsgEnumData.eMsgNum.MSG_PROF_COMMENT_PC,0,0);
        }
        else
        {
            this.msgDefaultFreeComment.SetMessage(MsgEnumData.eMsgNum.MSG_PROF_COMMENT_ANDROID,0,0);
        }
        // This message is never drawn; only its text is used, as the fallback for strProfile and
        // in the comparison in RequestSendEditProfile.
        this.msgDefaultFreeComment.SetDrawFlag(false);


        //詳細メッセージ.
        if (this.msgDetail == null)
        {
            // TYPE_NUM is 12, one slot for each detail from USER_NAME to DIVISION_POST.
            this.msgDetail = new Message[(int)eDetail.TYPE_NUM];
        }
        // Every slot is filled so SetMessageData, SetDrawProfileWindow and OnDestroy can use any
        // index; a slot that already exists keeps its Message object.
        for (int i = 0; i < this.msgDetail.Length; ++i)
        {
            if (this.msgDetail[i] == null)
            {
                this.msgDetail[i] = new Message();
            }
        }

        //プロフィール情報文章.
        this.strProfile = string.Empty;

        //自分自身のプロフィールか
        this.bMyProfile = false;

        //新規プロフィール画面として開くか.
        this.bNewProfile = bOpenNewProfile;

        this.bDestroy = false;

        //スクロールGUIを初期化.
        if (this.scrollGUITitle == null)
        {
            this.scrollGUITitle = new ScrollGUI();
        }

        //武勲メッセージリストを初期化.
        if (this.msgTitleList == null)
        {
            this.msgTitleList = new List<GuiMessage>(0);
        }
        // Capacity can be set to 0 only once Count is 0, so Clear must come first; together they
        // drop the backing storage of titles from an earlier profile.
        msgTitleList.Clear();
        msgTitleList.Capacity = 0;

        //アイコン切り替えインデックスリストを初期化.
        if (this.iconTexIndexList == null)
        {
            this.iconTexIndexList = new List<int>(0);
        }
        // Same Clear-then-Capacity order as for msgTitleList, keeping the two parallel lists empty
        // together.
        this.iconTexIndexList.Clear();
        this.iconTexIndexList.Capacity = 0;
    }

    /// <summary>
    /// 自分のプロフィールかのフラグを立てる.
    /// </summary>
    /// <param name='flag'>
    /// true : 自分のプロフィール.
    /// false : 他人のプロフィール.
    /// </param>
    public void SetMyProfileFlag(bool flag)
    {
        // Call after Initialize, which sets the flag back to false.
        this.bMyProfile = flag;
    }

    /// <summary>
    /// Unity calls Start once before the first Update. buttonReturn and buttonDeedOfArms are made
    /// here, and Update uses both without null checks.
    /// </summary>
    public void Start()
    {
        InitButtons();
    }

    //---------------------------------------------------------------------------
    /**
    * 更新.
    */
    public void Update()
    {
        // Once leaving has begun, no more received data or input is handled, so a callback cannot
        // run a second transition.
        if (this.bDestroy == true)
        {
            return;
        }

        // The global menu is turned off every frame unless the world map's next sequence is
        // TO_PROFILE; it is turned back on below when nothing is pending.
        if (ComWorldMap.NextSeq != ComWorldMap.eSeq.TO_PROFILE)
        {
            Common.SetGMenuUse(false);
        }

        //受信データ更新
        UpdateRecvData();

        //通信中か.
        if (refMenuNetMain.GetQueCount() > 0 || this.WaitDialog() == true)
        {
        }
        else
        {
            // WaitDialog runs the current wait delegate, so it is called here and again in the
            // next condition. If a dialog ends in the first call, dialogState is NONE for the
            // second, and when a request is queued the short-circuit skips it entirely.
            Common.SetGMenuUse(true, ComGMenu.eScene.BASE_CAMP_ANOTHER);
        }

        //ウィンドウを閉じている最中か.
        if (refMenuNetMain.GetQueCount() > 0 ||
           this.WaitDialog() == true ||
           GUIFader.IsEndFadeIn() != true ||
           Common.ChkGMenu() == true)
        {
            //グローバルメニュー遷移準備.
            if (Common.ChkGMenu() == true &&
               Common.ChkGMenuNextSceneWait() == true)
            {
                // 遷移情報入力
                MenuData.PrevScene = MenuData.eScene.PROFILE;
                // Going to the global menu clears the three division mode flags, so a later
                // profile opens without banish, appoint or dismissal buttons.
                MenuData.NextScene = MenuData.eScene.GLOBALMENU;
                refMenuMain.DivisionBanishFlag = false;
                refMenuMain.DivisionAppointFlag = false;
                refMenuMain.DivisionDismissalFlag = false;
            }
        }
        else
        {
            //戻るボタン
            buttonReturn.Update();
            // The return button may have started a transition that set bDestroy, for example at
            // once through CallBack_DecideReturnButton(0) on another user's profile, so the other
            // buttons are not updated in that frame.
            if (this.bDestroy == true)
            {
                return;
            }


            //スクロールGUI更新.
            if (bMyProfile == false)
            {
                // プロフィール文章
                if (scrollGUIComment != null)
                {
                    // The scroll view needs input updates only on another user's profile; the
                    // user's own profile edits the comment in a text area.
                    scrollGUIComment.Update();
                }

                //左下のボタン
                if (this.buttonMail != null)
                {
                    this.buttonMail.Update();
                }
                //右下のボタン.
                if (this.buttonDivision != null)
                {
                    this.buttonDivision.Update();
                }
                //右上のボタン.
                if (this.buttonAppoint != null)
                {
                    this.buttonAppoint.Update();
                }
            }

            //左上のボタン
            if (this.buttonDeck != null)
            {
                // The deck button is used in both modes, as a status picker on the own profile and
                // a deck viewer otherwise, and it stays null when SetDrawDeckButton never made it.
                this.buttonDeck.Update();
            }
            //右上のボタン戦歴.
            this.buttonDeedOfArms.Update();

            //勲章を見るボタン
            this.scrollGUITitle.Update();
        }
    }

    //---------------------------------------------------------------------------
    /**
    * GUI描画.
    */
    public void OnGUI()
    {
        // Every GUI call below draws with this window's skin until it is reset at the end.
        GUI.skin = guiSkin;

        // Any pending dialog, queued request, exit in progress or open global menu disables all
        // controls for this frame.
        bool bLeave = (dialogState != eDialogState.NONE)          // ダイアログ表示中
            || (refMenuNetMain.GetQueCount() > 0)   // 通信中
            || (bDestroy == true)                   // 破棄しようとしている
            || nsCommon.Common.ChkGMenu();          // GMenu中

        if (bLeave)
        {
            GUI.enabled = false;
        }
        else
        {
            GUI.enabled = true;
        }

        // UIの奥行きを事前に設定
        GUI.depth = 6;

        // Sets up the resolution mapping for GUI before any rectangle is drawn, so the fixed
        // coordinates in the fields and tables line up.
        nsCommon.Common.SetupResolutionForGUI();

        //新規プロフィールではないか.
        if (bNewProfile == false)
        {
            //師団画面へのボタン
            if (refMenuMain.ProfileData.divisionId >= 0)
            {
                // The button appears only when the profile has a division id of 0 or more, a
                // non-empty division name and applyFlg 0.
                if (refMenuMain.ProfileData.divisionName.Length > 0)
                {
                    if (refMenuMain.ProfileData.applyFlg == 0)
                    {
                        if (GUI.Button(
                            new Rect(師団名_X, 師団名_Y, 師団名_幅, 師団名_高さ),
                                refMenuMain.ProfileData.divisionName) == true)
                        {
                            // On click, the own profile is first checked for NG words and saved;
                            // another user's profile goes straight to the division screen.
                            nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

                            // This local shadows the field; it is copied to the field only when
                            // the click really leaves, so an NG word hit keeps the window open for
                            // editing.
                            bool bDestroy = true;
                            if (this.bMyProfile == true)
                            {
                                // NGワードチェック.
                                if (ComNGWord.IsContainNGWord(ref this.strProfile, ComNGWord.eSearchType.NORMAL))
                                {
                                    Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
                                    // CAUTION makes WaitCaution wait for the info dialog's OK
                                    // before controls are enabled again.
                                    this.dialogState = eDialogState.CAUTION;
                                    bDestroy = false;
                                }
                                else
                                {
                                    // プロフィール送信
                                    this.RequestSendEditProfile();
                                    // The move to the division screen happens when the edit reply
                                    // arrives; that callback sets the scenes without looking at
                                    // the result.
                                    refMenuMain.SetCbNetRecvEvent(this.CallBack_DecideDivisionNameButton);
                                }
                            }
                            else
                            {
                                // Another user's profile has nothing to save, so the transition is
                                // run at once with result 0.
                                this.CallBack_DecideDivisionNameButton(0);
                            }
                            if (bDestroy == true)
                            {
                                this.bDestroy = true;
                            }
                        }
                    }
                }
            }
        }

        //プロフィール文章
        if (this.bMyProfile == true)
        {
            if (bLeave)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 2.0f);
            }
            //自由入力枠
            GUI.Box(new Rect(this.記入枠_X, this.記入枠_Y, this.記入枠_幅, this.記入枠_高さ),
                string.Empty);

            //スクロール用GUIを更新
            float totalHeight = this.guiSkin.label.CalcHeight(new GUIContent(strProfile), 記入枠_幅);
            // The view is inset by 枠幅 at top and bottom and is 5 wider than width minus 枠幅; with
            // the constructor values that gives 396 by 79 at y 375. The content height comes from
            // the skin's label measuring strProfile at the box width.
            this.scrollGUIComment.SetViewArea(this.記入枠_X, this.記入枠_Y + 枠幅, this.記入枠_幅 - 枠幅 + 5, this.記入枠_高さ - 枠幅 * 2);
            this.scrollGUIComment.SetContentArea(this.記入枠_X, this.記入枠_Y, this.記入枠_幅 - 枠幅 + 5, totalHeight);
            // Inside the scroll view the text area is 記入枠_高さ + totalHeight tall and keeps the text
            // to FREE_COMMENT_MAX (80) characters, and its return value is written back to
            // strProfile on each call.
            this.scrollGUIComment.SetFakeVerticalScrollbar(this.記入枠フェイクバーX, this.記入枠フェイクバーY);

            //スクロールGUIを開く.
            this.scrollGUIComment.Begin();

            //テキストエリア
            strProfile = GUI.TextArea(new Rect(this.記入枠_X, this.記入枠_Y, this.記入枠_幅, this.記入枠_高さ + totalHeight),
                strProfile,
                FREE_COMMENT_MAX);

            //スクロールGUIを閉じる.
            this.scrollGUIComment.End();
        }
        else
        {
            if (bLeave)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 2.0f);
            }

            //すでに記入している自由文
            GUI.Box(new Rect(this.記入枠_X, this.記入枠_Y, this.記入枠_幅, this.記入枠_高さ),
                string.Empty);


            //表示部分
            float totalHeight = this.guiSkin.label.CalcHeight(new GUIContent(strProfile), 記入枠_幅);
            // Same scroll layout as the editable branch, so the box looks the same on both kinds
            // of profile.
            this.scrollGUIComment.SetViewArea(this.記入枠_X, this.記入枠_Y + 枠幅, this.記入枠_幅 - 枠幅 + 5, this.記入枠_高さ - 枠幅 * 2);
            this.scrollGUIComment.SetContentArea(this.記入枠_X, this.記入枠_Y, this.記入枠_幅 - 枠幅 + 5, totalHeight);
            this.scrollGUIComment.SetFakeVerticalScrollbar(this.記入枠フェイクバーX, this.記入枠フェイクバーY);
            this.scrollGUIComment.Begin();
            // The label is exactly as tall as the content area set above, so scrolling reaches the
            // last line of the text.
            GUI.Label(new Rect(this.記入枠_X, this.記入枠_Y, this.記入枠_幅, totalHeight),
                    strProfile);
            this.scrollGUIComment.End();
        }


        // The title list is drawn for both own and other profiles, after the comment box.
        DrawGUITitleList();

        // Restores Unity's default skin so later GUI code in the same frame does not draw with
        // guiSkin.
        GUI.skin = null;
    }

    /// <summary>
    /// Releases the message objects and drops the scroll views and lists. It uses iconTexIndexList,
    /// msgTitleList and msgDetail directly, so Initialize must have run before the object is
    /// destroyed.
    /// </summary>
    public void OnDestroy()
    {
        //スクロールGUIを初期化.
        this.scrollGUIComment = null;

        // タイトルリスト解放
        this.scrollGUITitle = null;

        // 勲章レベル表示用タイトルアイコンのインデックス解放.
        this.iconTexIndexList.Clear();
        // Capacity goes to 0 after Clear, and then the list itself is dropped.
        this.iconTexIndexList.Capacity = 0;
        this.iconTexIndexList = null;

        //武勲メッセージリストを解放.
        for (int i = 0; i < this.msgTitleList.Count; ++i)
        {
            // Each GuiMessage is released before its slot is nulled, and then the list is emptied;
            // the list object itself is kept.
            this.msgTitleList[i].Release();
            this.msgTitleList[i] = null;
        }
        this.msgTitleList.Clear();
        this.msgTitleList.Capacity = 0;

        //メッセージを破棄.
        if (this.msgDefaultFreeComment != null)
        {
            this.msgDefaultFreeComment.Release();
            this.msgDefaultFreeComment = null;
        }

        //詳細メッセージを破棄.
        for (int i = 0; i < this.msgDetail.Length; ++i)
        {
            // Slots may be null only if Initialize never filled them, so each is checked before
            // Release.
            if (this.msgDetail[i] != null)
            {
                this.msgDetail[i].Release();
                this.msgDetail[i] = null;
            }
        }
        this.msgDetail = null;
    }

    public void OnEnable()
    {
        // A re-enabled window starts without an exit pending, so Update and OnGUI run normally
        // again.
        this.bDestroy = false;
    }

    public void OnDisable()
    {
        // The global menu is turned off whenever this window is hidden; Update turns it back on
        // when the window is active and idle.
        Common.SetGMenuUse(false);

        this.bDestroy = false;
    }

    //---------------------------------------------------------------------------
    /**
    * プロフィール詳細画面の表示非表示.
    *
    * @param drawFlag       表示/非表示.
    * @param bDrawButtonReturn   戻るボタンを表示するか.
    */
    public void SetDrawProfileWindow(bool drawFlag ,bool bDrawButtonReturn)
    {
        // Showing the window asks for the profile again for MenuData.lastProfileUserId and
        // refreshes the rank and title icons from the data already held on refMenuMain.
        if (drawFlag == true)
        {
            refMenuNetMain.SendReq_GetProfile(MenuData.lastProfileUserId);
            this.UpdateRecv_IconData();
        }

        //メッセージ.
        for (int i = 0; i < this.msgDetail.Length; ++i)
        {
            if (this.msgDetail[i] != null)
            {
                // The detail messages follow drawFlag directly.
                this.msgDetail[i].SetDrawFlag(drawFlag);
            }
        }

        refDispMain.SetDrawProfileWindow(drawFlag, this.bMyProfile, bDrawButtonReturn);

        // The mail, appoint and deck setters return at once when given false, so hiding leaves
        // those buttons as they are; only SetDrawInvitateButton acts on false, and only for
        // another user's profile.
        this.SetDrawMailButton(drawFlag);

        if (this.bMyProfile == false)
        {
            this.SetDrawInvitateButton(drawFlag);
        }

        this.SetDrawAppointButton(drawFlag);
        this.SetDrawDeckButton(drawFlag);
    }

    //---------------------------------------------------------------------------
    /**
    * プロフィール情報編集要求
    */
    private void RequestSendEditProfile()
    {
        // If no profile text is stored and the box still shows the default message, an empty
        // string is sent so the placeholder is never saved as the user's text; any other text,
        // even empty, is sent unchanged together with deckOpenStatus.
        if (refMenuMain.ProfileData.profile == null &&
            this.strProfile == this.msgDefaultFreeComment.GetMessage())
        {
            refMenuNetMain.SendReq_EditProfile(string.Empty, this.deckOpenStatus);
        }
        else
        {
            refMenuNetMain.SendReq_EditProfile(this.strProfile, this.deckOpenStatus);
        }
    }


    //---------------------------------------------------------------------------
    /**
    * ボタン初期化処理.
    */
    private void InitButtons()
    {
        //ボタンを初期化.
        if (buttonReturn == null)
        {
            // Buttons are made only once and kept across repeated Start calls; Initialize runs
            // before AddButton each time.
            buttonReturn = new ButtonUI();
        }
        if (buttonDeedOfArms == null)
        {
            buttonDeedOfArms = new ButtonUI();
        }


        //ボタンを初期化
        buttonReturn.Initialize();
        buttonDeedOfArms.Initialize();

        int resourceId = refDispMain.ResourceReturnButton;
        buttonReturn.AddButton(resourceId, (int)MenuData.buttonHitIdReturn, DecideReturnButton,
                MenuData.buttonLabelReturn_InS, MenuData.buttonLabelReturn_InE,
                MenuData.buttonLabelReturn_OutS, MenuData.buttonLabelReturn_OutE);

        // The deed-of-arms button uses entry 5 of the profile resource list.
        resourceId = refDispMain.ResourceListProfile[5];
        buttonDeedOfArms.AddButton(resourceId, 2662, DecideDeedOfArmsButton,
                1, 2,
                3, 4);
    }

    //---------------------------------------------------------------------------.
    /**
    * 武勲一覧リストの描画.
    */
    private void DrawGUITitleList()
    {
        // Draws only the visible title rows. With titleNum 10, row height 32, TITLE_ITEM_NUM 7 and
        // scroll y 100, begin is 3 and end is 11. begin is then limited to 10 - 7 - 1 = 2 and end
        // to 10, so rows 2 to 9 are drawn.
        int titleNum = this.msgTitleList.Count;

        //ScrollGUIの更新.
        this.scrollGUITitle.SetViewArea(this.武勲一覧_X, this.武勲一覧_Y, this.武勲一覧_幅, this.武勲一覧_高さ);
        // The content is titleNum rows of 武勲一覧項目高さ each, so the scroll range grows with the title
        // count.
        this.scrollGUITitle.SetContentArea(this.武勲一覧_X, this.武勲一覧_Y, this.武勲一覧_幅, titleNum * this.武勲一覧項目高さ);
        this.scrollGUITitle.SetFakeVerticalScrollbar(this.武勲一覧フェイクバーX, this.武勲一覧フェイクバーY);

        //ScrollGUIを開始.
        this.scrollGUITitle.Begin();

        float contentHeight = titleNum * 武勲一覧項目高さ;
        // The scroll offset divided by the row height gives the first visible row, truncated
        // toward zero.
        int begin = (int)(this.scrollGUITitle.ScrollPos.y / (contentHeight / titleNum));
        // One row more than fits is drawn, so a partly scrolled bottom row still shows.
        int end = begin + TITLE_ITEM_NUM + 1;

        //リストの項目が表示枠より少ないか.
        if (titleNum < TITLE_ITEM_NUM)
        {
            // A list shorter than the view draws every row; with no titles, end is 0 and the loop
            // below draws nothing.
            end = titleNum;
        }
        else
        {
            //リストの項目がスクロールしていて最後まで行っている.
            if (begin > titleNum - TITLE_ITEM_NUM - 1)
            {
                // Keeps the range at its end when scrolled to the bottom.
                begin = titleNum - TITLE_ITEM_NUM - 1;
            }
        }

		//表示するタイトル添え字が0以下なら最初から表示.
		if(begin < 0)
		{
			// begin can be negative at this point, for example when titleNum equals
			// TITLE_ITEM_NUM, so it is raised to 0.
			begin = 0;
		}

		//表示するタイトル添え字がタイトル数より大きいなら最後まで表示.
		if(end > titleNum)
		{
			// end can be past the list after begin + TITLE_ITEM_NUM + 1, so it is cut down to the
			// title count.
			end = titleNum;
		}

        //勲章アイコン画像枚数.
        int numHonorTex = this.勲章アイコンリスト[0].width;
        int numHonorTex_y = this.勲章アイコンリスト[0].height;

        //タイトル表示.
        int currentHonorLevelTexIndex;
        for (int i = begin; i < end; ++i)
        {
            // The message already holds its own row position, set in UpdateRecv_TitleData.
            this.msgTitleList[i].DrawGuiMsg();

            currentHonorLevelTexIndex = this.iconTexIndexList[i];
            // -1 marks a title with no entry in dictIconTexIndex; a drawn icon uses the same row
            // offset from 勲章_Y as the message row.
            if(currentHonorLevelTexIndex >= 0)
            {
                GUI.DrawTexture(new Rect(this.勲章_X, this.勲章_Y +  i * 武勲一覧項目高さ,
                    numHonorTex, numHonorTex_y), 勲章アイコンリスト[currentHonorLevelTexIndex]);
            }
        }

        //ScrollGUIを終了.
        this.scrollGUITitle.End();
    }


    //---------------------------------------------------------------------------
    /**
    * 師団の決定ボタン押下時コールバック.
    *
    *   @param  result  通信結果.
    */
    private void CallBack_DecideDivisionNameButton(int result)
    {
        // メニュー遷移情報入力.
        MenuData.PrevScene = MenuData.eScene.PROFILE;
        // The result argument is not checked; the profile's divisionId is recorded as the division
        // the division screen should show.
        MenuData.NextScene = MenuData.eScene.DIVISION_TOP;
        ComDivision.DivLastInfo.m_NowReferDivisionId = refMenuMain.ProfileData.divisionId;
    }


    //---------------------------------------------------------------------------
    /**
    * 戻るボタン押下時処理.
    */
    private void DecideReturnButton()
    {
        // On the own profile, text with NG words opens the NG word dialog and returns before
        // anything is sent or any flag is cleared. Otherwise the profile is saved and the exit
        // waits for the reply.
        nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
        if (bMyProfile == true)
        {
            // NGワードチェック.
            if (ComNGWord.IsContainNGWord(ref this.strProfile, ComNGWord.eSearchType.NORMAL))
            {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);

                this.dialogState = eDialogState.CAUTION;
                return;
            }
            // プロフィール送信
            this.RequestSendEditProfile();
            // The scene change happens in CallBack_DecideReturnButton when the edit reply arrives.
            refMenuMain.SetCbNetRecvEvent(this.CallBack_DecideReturnButton);
        }
        else
        {
            // Another user's profile has nothing to save, so the exit runs at once with result 0.
            this.CallBack_DecideReturnButton(0);
        }

        // These flags are cleared at once, before the deferred callback runs, so the next profile
        // screen starts without division action modes.
        refMenuMain.DivisionBanishFlag = false;
        refMenuMain.DivisionAppointFlag = false;
        refMenuMain.DivisionDismissalFlag = false;
    }

    //---------------------------------------------------------------------------
    /**
    * 編集リクエストのコールバック.
    * @param result   通信結果
    */
    private void CallBack_DecideReturnButton(int result)
    {
        // Result 0 leaves. NextScene becomes the scene recorded in Initialize, and for division
        // scenes the division sequence to return to is set, with PrevScene overwritten by a more
        // specific profile scene. Result 405 shows a caution dialog and keeps the window open; any
        // other result does nothing.
        if (result == 0)
        {
            //フェイドアウト
            GUIFader.StartFadeOut();

            MenuData.PrevScene = MenuData.eScene.PROFILE;
            MenuData.NextScene = this.prevScene;

            this.bDestroy = true;

            // 遷移情報入力
            if (this.prevScene == MenuData.eScene.DIVISION_MEMBERLIST_BANISH)
            {
                // 追放可能な師団員リストへ戻る.
                ComDivision.SetNextSequence(ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                MenuData.PrevScene = MenuData.eScene.PROFILE_BANISH;
            }
            else if (this.prevScene == MenuData.eScene.DIVISION_MEMBERLIST_APPOINT)
            {
                // 任命・解任可能な師団員リストへ戻る.
                if (this.bAppoint == true)
                {
                    // 師団員リストへ戻る.
                    if (ComDivision.GetMyDivisionPost() == ComDivision.ePostType.LEADER &&
                        ComDivision.GetNominatePostUserName() == ComUser.ComUserGetUserName())
                    {
                        // The leader goes to MAIN_MENU when the post holder named by ComDivision
                        // is the leader's own user name, and to NOMINATE otherwise.
                        ComDivision.SetNextSequence(ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                    }
                    else
                    {
                        ComDivision.SetNextSequence(ComDivision.eDivSeq.NOMINATE, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                    }
                    MenuData.PrevScene = MenuData.eScene.PROFILE_APPOINT;
                }
                else
                {
                    // 任命可能な師団員リストへ戻る.
                    ComDivision.SetNextSequence(ComDivision.eDivSeq.MEMBER_LIST_FOR_NOMINATE, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                    // Reached when no appoint or dismissal was confirmed; PrevScene is set to
                    // PROFILE_DISMISSAL.
                    MenuData.PrevScene = MenuData.eScene.PROFILE_DISMISSAL;
                }
            }
            else if (this.prevScene == MenuData.eScene.DIVISION_MEMBERLIST)
            {
                // 師団員リスト戻る.
                ComDivision.SetNextSequence(ComDivision.eDivSeq.MEMBER_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                MenuData.PrevScene = MenuData.eScene.PROFILE_FROM_DIVISION;
            }
            else if (this.prevScene == MenuData.eScene.DIVISION_AUTH)
            {
                // 承認リスト戻る
                ComDivision.SetNextSequence(ComDivision.eDivSeq.JOIN_PERMIT, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                MenuData.PrevScene = MenuData.eScene.PROFILE_FROM_DIVISION;
            }
            else if (this.prevScene == MenuData.eScene.DIVISION_CHEER_LIST)
            {
                // 声援メンバー一覧へ
                ComDivision.SetNextSequence(ComDivision.eDivSeq.CHEER_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                MenuData.PrevScene = MenuData.eScene.PROFILE_FROM_DIVISION;
            }
        }
        else if (result == 405)
        {
            // The dialog opens muted after the warning sound, and CAUTION waits for its OK before
            // controls come back.
            nsStronghold.ComStronghold.Sound.PlaySeWarning();
            this.dialogState = eDialogState.CAUTION;
            refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[] { MenuDialog_Base.eButtonType.OK });
            refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_NOT_SUPPORT_STRING);
        }
    }

    //---------------------------------------------------------------------------
    /**
    * デッキ公開確認ボタン押下時処理.
    */
    private void DecideDeckCheckButton()
    {
        // Unlike the other exits, this sets only the scenes: no fade starts and bDestroy stays
        // false.
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        MenuData.PrevScene = MenuData.eScene.PROFILE;
        MenuData.NextScene = MenuData.eScene.READ_DECK;
    }

    /// <summary>
    /// デッキの公開範囲選択.
    /// </summary>
    private void DecideDeckStatusButton()
    {
        // The button order here must match the results that WaitDeckOpen checks: close, division
        // and open map to deckOpenStatus 0, 1 and 2.
        this.dialogState = eDialogState.DECK_OPEN;
        MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[3];
        buttonTypes[0] = MenuDialog_Base.eButtonType.DECK_CLOSE;
        buttonTypes[1] = MenuDialog_Base.eButtonType.DECK_DIVISION;
        buttonTypes[2] = MenuDialog_Base.eButtonType.DECK_OPEN;
        refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_M, buttonTypes);
        refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_PROFILE_DECK_OPEN_SELECT);
    }

    //---------------------------------------------------------------------------
    /**
    * メールボタン押下時の処理.
    */
    private void DecideMailButton()
    {
        // Starts a new mail to the profile's user. Every other MailInfo field is filled with -1,
        // 0, false, null or empty, so no data from an earlier mail is carried over.
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        GUIFader.StartFadeOut();

        // 遷移情報入力
        MenuData.NextScene = MenuData.eScene.MESSAGE_MAIL_NEW;
        MenuData.PrevScene = MenuData.eScene.PROFILE;
        MenuData.MailInfo mail = new MenuData.MailInfo();
        mail.listReceiveUserData = null;
        mail.date = -1;
        mail.mailId = -1;
        mail.mailType = 0;
        mail.divisionApplyType = 0;
        mail.divisionId = -1;
        mail.divisionApplyJoinId = -1;
        mail.approvalStatus = -1;
        mail.reportType = MenuData.eReportType.DAMMY;
        mail.protectFlg = 0;
        mail.reportFlg = 0;
        mail.sendUserId = -1;
        mail.sendUserName = refMenuMain.ProfileData.userName;
        mail.subject = string.Empty;
        mail.battleId = -1;
        mail.areaId = -1;
        mail.battleNumber = -1;
        mail.receivedFlag = -1;
        mail.surveyId = -1;
        mail.surveyActiveFlg = -1;
        mail.surveyAnsweredFlg = -1;
        mail.bRejectUser = false;
        mail.allSendFlg = 0;
        MenuData.LastMailInfo = mail;

        this.bDestroy = true;
    }

    //---------------------------------------------------------------------------
    /**
    * 師団ボタン押下時の処理.
    */
    private void DecideDivisionButton()
    {
        // Reuses the new-mail scene for an invitation; PROFILE_INVITATION as PrevScene and the
        // stored name and id set the recipient.
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        GUIFader.StartFadeOut();

        // 遷移情報入力
        MenuData.NextScene = MenuData.eScene.MESSAGE_MAIL_NEW;
        MenuData.PrevScene = MenuData.eScene.PROFILE_INVITATION;
        MenuData.SetLastMailInfo_SendUserName(refMenuMain.ProfileData.userName);
        MenuData.SetLastMailInfo_SendUserID(MenuData.lastProfileUserId);

        this.bDestroy = true;
    }

    //---------------------------------------------------------------------------
    /**
    * 追放ボタン押下時の処理.
    */
    private void DecideBanishButton()
    {
        // The membership check waits across frames for a network reply, so it runs as a coroutine
        // rather than inside the button callback.
        this.StartCoroutine(this.DecideBanishButton_DivisionBelongCheck());
    }

    /// <summary>
    /// 所属NGかのチェック.
    /// </summary>
    private IEnumerator DecideBanishButton_DivisionBelongCheck()
    {
        // プロフィールユーザーの所属師団と、申請師団の取得リクエスト発行.
        ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin(MenuData.lastProfileUserId);

        // Polls once per frame while RecvResult is -100000. An OK result with a division id of 0
        // or more opens the banish mail, and any other result shows the no-longer-a-member dialog;
        // both branches end the coroutine.
        while (true)
        {
            if (ComDivision.NetMain.RecvResult == -100000)
            {
                yield return null;
            }
            else if (ComDivision.NetMain.RecvResult == Common.RESULT_ALL_OK &&
                     ComDivision.NetGetUserDivision.divisionId >= 0)
            {
                //師団に所属していたら、このまま処理を進める.
                // SE を鳴らす.
                nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

                // フェイドアウト
                GUIFader.StartFadeOut();

                // メニュー遷移情報入力
                MenuData.NextScene = MenuData.eScene.MESSAGE_MAIL_NEW;
                // bDestroy is not set on this path, so the window stays active during the fade.
                MenuData.PrevScene = MenuData.eScene.PROFILE_BANISH;
                MenuData.SetLastMailInfo_SendUserName(refMenuMain.ProfileData.userName);
                MenuData.SetLastMailInfo_SendUserID(MenuData.lastProfileUserId);

                yield break;
            }
            else
            {
                //師団に所属していないので次へいかない.
                // SE を鳴らす.
                nsStronghold.ComStronghold.Sound.PlaySeWarning();

                // 師団に所属していない旨ダイアログ表示
                this.dialogState = eDialogState.CHECK_DIV_BELONG;
                // CHECK_DIV_BELONG routes the OK press to WaitDivisionBelongCheck, which refreshes
                // division data and leaves the profile.
                MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[1];
                buttonTypes[0] = MenuDialog_Base.eButtonType.OK;
                refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_M, buttonTypes);
                refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_DIV_CHEER_MEMBER_ALREADY_RETIRED,
                        new object[] { refMenuMain.ProfileData.userName });

                yield break;
            }

            yield return null;
        }
    }

    //---------------------------------------------------------------------------
    /**
    * 任命ボタン押下時の処理.
    */
    private void DecideAppointButton()
    {
        // With no current holder of the selected post, the new appointment dialog names this
        // profile's user. Otherwise the change dialog names the current holder first and then this
        // user. Both use the post name from m_SelectNominatePost.
        if (ComDivision.GetNominatePostUserName() == string.Empty)
        {
            // 新規任命ダイアログ.
            this.dialogState = eDialogState.APPOINT_NEW;
            MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[2];
            buttonTypes[0] = MenuDialog_Base.eButtonType.YES;
            buttonTypes[1] = MenuDialog_Base.eButtonType.NO;
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_M, buttonTypes);

            // 方位を取得.
            MsgEnumData.eMsgNum postMsgNo = nsCommon.ComUser.ComUserGetDivisionPostMsgId((short)ComDivision.DivLastInfo.m_SelectNominatePost);
            GuiMessage msgPost = new GuiMessage();
            msgPost.SetMessage(postMsgNo, 0, 0);
            refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_DIV_NOMINATE_DIALOG_NEW, new object[] { refMenuMain.ProfileData.userName, msgPost.GetMessage() });
        }
        else
        {
            // 任命変更ダイアログ.
            this.dialogState = eDialogState.APPOINT_CHANGE;
            MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[2];
            buttonTypes[0] = MenuDialog_Base.eButtonType.YES;
            buttonTypes[1] = MenuDialog_Base.eButtonType.NO;
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_M, buttonTypes);

            // 方位を取得.
            MsgEnumData.eMsgNum postMsgNo = nsCommon.ComUser.ComUserGetDivisionPostMsgId((short)ComDivision.DivLastInfo.m_SelectNominatePost);
            GuiMessage msgPost = new GuiMessage();
            msgPost.SetMessage(postMsgNo, 0, 0);
            refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_DIV_NOMINATE_DIALOG_CHANGE, new object[] { ComDivision.GetNominatePostUserName(), refMenuMain.ProfileData.userName, msgPost.GetMessage() });
        }
    }

    //---------------------------------------------------------------------------
    /**
    * 解任ボタン押下時の処理.
    */
    private void DecideDismissalButton()
    {
        // The dismissal dialog names the current holder of the selected post and the post itself;
        // WaitDismissal handles the answer.
        this.dialogState = eDialogState.DISMISSAL;
        MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[2];
        buttonTypes[0] = MenuDialog_Base.eButtonType.YES;
        buttonTypes[1] = MenuDialog_Base.eButtonType.NO;
        refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_M, buttonTypes);

        // 方位を取得.
        MsgEnumData.eMsgNum postMsgNo = nsCommon.ComUser.ComUserGetDivisionPostMsgId((short)ComDivision.DivLastInfo.m_SelectNominatePost);
        GuiMessage msgPost = new GuiMessage();
        msgPost.SetMessage(postMsgNo, 0, 0);
        refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_DIV_NOMINATE_DIALOG_REMOVE, new object[] { ComDivision.GetNominatePostUserName(), msgPost.GetMessage() });
    }

    //---------------------------------------------------------------------------
    /**
    * 戦歴ボタン押下時の処理.
    */
    private void DecideDeedOfArmsButton()
    {
        // Same save-then-leave pattern as DecideReturnButton. An NG word hit keeps the window
        // open, and only the own profile is saved first.
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        if (bMyProfile == true)
        {
            // NGワードチェック.
            if (ComNGWord.IsContainNGWord(ref this.strProfile, ComNGWord.eSearchType.NORMAL))
            {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);

                this.dialogState = eDialogState.CAUTION;
                return;
            }
            // プロフィール送信
            this.RequestSendEditProfile();
            refMenuMain.SetCbNetRecvEvent(this.CallBack_DecideDeedOfArmsButton);
        }
        else
        {
            this.CallBack_DecideDeedOfArmsButton(0);
        }
    }

    //---------------------------------------------------------------------------
    /**
    * 戦歴決定のコールバック.
    * @param result   通信結果
    */
    private void CallBack_DecideDeedOfArmsButton(int result)
    {
        // On result 0 it goes to OLD_TITLE, keeping PROFILE_BANISH as PrevScene when opened from
        // the banish list, and stores this window's userId in MenuData.lastProfileUserId. Result
        // 405 shows the same caution dialog as the return path.
        if (result == 0)
        {
            //フェイドアウト
            GUIFader.StartFadeOut();

            //履歴メニューに追加.
            if (this.prevScene == MenuData.eScene.DIVISION_MEMBERLIST_BANISH)
            {
                MenuData.PrevScene = MenuData.eScene.PROFILE_BANISH;
            }
            else
            {
                MenuData.PrevScene = MenuData.eScene.PROFILE;
            }
            MenuData.NextScene = MenuData.eScene.OLD_TITLE;
            MenuData.lastProfileUserId = this.userId;

            this.bDestroy = true;
        }
        else if (result == 405)
        {
            nsStronghold.ComStronghold.Sound.PlaySeWarning();
            this.dialogState = eDialogState.CAUTION;
            refMenuMain.OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType.WINDOW_S, new MenuDialog_Base.eButtonType[] { MenuDialog_Base.eButtonType.OK });
            refMenuMain.SetCommonDialogMsg(MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_NOT_SUPPORT_STRING);
        }
    }

    //---------------------------------------------------------------------------
    /**
    * 受信データ更新.
    */
    private void UpdateRecvData()
    {
        // Nothing is done until the current request at the head of the queue has completed.
        if (refMenuNetMain.GetCurrentCueComplete() == false)
        {
            return;
        }

        if (refMenuNetMain.GetCurrentCueType() == (int)eMenuNetParamType.PROFILE_TITLES)
        {
            // Icons are refreshed before the title rows are rebuilt, because the famous-title
            // count is drawn by the Flash UI rather than by the list.
            this.UpdateRecv_IconData();

            this.UpdateRecv_TitleData();
        }
        else if (refMenuNetMain.GetCurrentCueType() == (int)eMenuNetParamType.PROFILE_GET ||
                 refMenuNetMain.GetCurrentCueType() == (int)eMenuNetParamType.PROFILE_EDIT)
        {
            // A get reply and an edit reply both refill the details and overwrite strProfile, so
            // text typed into the box is replaced by whatever is stored on ProfileData.
            this.UpdateRecv_MessageData();

            //プロフィール文章に枠に記入中の文章を入力.
            if (refMenuMain.ProfileData.profile != null)
            {
                this.strProfile = refMenuMain.ProfileData.profile;
            }
            else
            {
                this.strProfile = this.msgDefaultFreeComment.GetMessage();
            }


            //各ボタン
            this.SetDrawMailButton(true);

            // The invitation button is checked only after a get reply for another user's profile,
            // not after an edit.
            if (bMyProfile == false && refMenuNetMain.GetCurrentCueType() == (int)eMenuNetParamType.PROFILE_GET)
            {
                this.SetDrawInvitateButton(true);
            }

            this.SetDrawAppointButton(true);
            this.SetDrawDeckButton(true);
        }
    }


    private void UpdateRecv_IconData()
    {
        // Shows the famous-title animation and count only when TitleFamousNum is above 0, then
        // swaps in the rank image.
        int assetNo = 0;

        //勲章
        if (refMenuMain.TitleFamousNum > 0)
        {
            assetNo = refDispMain.ResourceListProfile[1];
            refFlashUI.PlayAnimeOnce(assetNo, 0);
            refFlashUI.SetScoreNumber(refDispMain.ResourceListProfileScore[0],refMenuMain.TitleFamousNum);
            refFlashUI.SetScoreDrawFlag(refDispMain.ResourceListProfileScore[0],true);
            refFlashUI.SetDrawFlag(assetNo, true);
        }

        assetNo = refDispMain.ResourceListProfile[0];

        // The rank image comes from the enemy-country table when the profile's currentCountry
        // differs from the local user's nationality. rankCategory is used as a 1-based index, so
        // it must be at least 1.
        if((byte)ComUser.ComUserGetNationality() != refMenuMain.ProfileData.currentCountry)
        {
            // 他陣営の階級アイコン
            refFlashUI.ReplaceImageOtherTex(assetNo, 
                2636, 
                MenuData.classEnemyCountryTexList[refMenuMain.ProfileData.rankCategory - 1]);
        }
        else
        {
            // 陣営内の階級アイコン
            refFlashUI.ReplaceImageOtherTex(assetNo, 
                2636, 
                MenuData.classMyCountryTexList[refMenuMain.ProfileData.rankCategory - 1]);
        }
    }

    //---------------------------------------------------------------------------
    /**
    * 表示用メッセージの更新.
    */
    private void UpdateRecv_MessageData()
    {
        //名前
        this.SetMessageData((int)eDetail.USER_NAME, refMenuMain.ProfileData.userName);
        //陣営
        this.SetMessageData((int)eDetail.CAMP, this.countryMsgList[(int)refMenuMain.ProfileData.currentCountry]);
        //階級
        this.SetMessageData((int)eDetail.CLASS, MenuData.GetMessageIdFromString(this.classNameList[refMenuMain.ProfileData.rankCategory - 1]));
        //名声値
        this.SetMessageData((int)eDetail.FAME, refMenuMain.ProfileData.honorPoint.ToString());
        //次の階級まで
        if (refMenuMain.ProfileData.rankOverFlag == 1)
        {
            // With rankOverFlag 1, nextPoint is passed into the MSG_PROF_NEXT_PEOPLE message. At
            // the top rank, where rankCategory equals the 14 entries of classNameList, "-----" is
            // shown. Otherwise the raw nextPoint is shown.
            this.SetMessageData((int)eDetail.NEXT_CLASS_P, MenuData.GetMessageIdFromString("MSG_PROF_NEXT_PEOPLE"), refMenuMain.ProfileData.nextPoint);
        }
        else if (refMenuMain.ProfileData.rankCategory == this.classNameList.Length)
        {
            this.SetMessageData((int)eDetail.NEXT_CLASS_P, "-----");
        }
        else
        {
            this.SetMessageData((int)eDetail.NEXT_CLASS_P, refMenuMain.ProfileData.nextPoint.ToString());
        }
        //総合戦闘力
        this.SetMessageData((int)eDetail.TOTAL_POWER, refMenuMain.ProfileData.score.ToString());
        //発見
        this.SetMessageData((int)eDetail.DISCOVERY, refMenuMain.ProfileData.totalBossFindNumber.ToString());
        //討伐
        this.SetMessageData((int)eDetail.KILLS, refMenuMain.ProfileData.totalBossFinishNumber.ToString());
        //侵攻
        this.SetMessageData((int)eDetail.INVERSION, refMenuMain.ProfileData.totalBattleNumberInvasion.ToString());
        //防衛
        this.SetMessageData((int)eDetail.DEFENSE, refMenuMain.ProfileData.totalBattleNumberDefense.ToString());

        //師団名
        if (this.bNewProfile == true)
        {
            if (refMenuMain.ProfileData.applyFlg == 0)
            {
                // The division name is text only on a new profile with applyFlg 0; otherwise OnGUI
                // shows it as a button.
                this.SetMessageData((int)eDetail.DIVISION_NAME, refMenuMain.ProfileData.divisionName);
            }
        }

        //方位
        if (refMenuMain.ProfileData.divisionPostType > 0)
        {
            if (refMenuMain.ProfileData.applyFlg == 0)
            {
                // divisionPostType 1 selects the commander message and 2 the deputy message from
                // postMsgList; 0 shows no post.
                this.SetMessageData((int)eDetail.DIVISION_POST, this.postMsgList[refMenuMain.ProfileData.divisionPostType - 1]);
            }
        }
    }

    //---------------------------------------------------------------------------
    /**
    * 武勲データの更新.
    */
    private void UpdateRecv_TitleData()
    {
        // 武勲メッセージリストを初期化.
        for (int i = 0; i < this.msgTitleList.Count; ++i)
        {
            // Old messages are released before the list is replaced, so a second title reply does
            // not keep the earlier GuiMessage objects.
            this.msgTitleList[i].Release();
            this.msgTitleList[i] = null;
        }
        this.msgTitleList = null;
        this.msgTitleList = new List<GuiMessage>(0);
        this.msgTitleList.Clear();
        this.msgTitleList.Capacity = 0;

        // アイコン切り替えインデックスリストを初期化.
        this.iconTexIndexList.Clear();
        // The icon list is emptied at the same time so it stays in step with the rebuilt message
        // list.
        this.iconTexIndexList.Capacity = 0;
        

        // Each row's y is 武勲一覧文字_Y + i * 武勲一覧項目高さ. A nonzero paramater is passed before count as a
        // message argument; otherwise count is the only argument.
        int nNum = refMenuMain.TitleList.Count;
        for (int i = 0; i < nNum; ++i)
        {
            GuiMessage msg = new GuiMessage();

            MsgEnumData.eMsgNum msgId = MenuData.GetMessageIdFromString(refMenuMain.TitleList[i].titleNameId);
            if (refMenuMain.TitleList[i].paramater != 0)
            {
                msg.SetMessage(msgId, this.武勲一覧文字_X, this.武勲一覧文字_Y + i * 武勲一覧項目高さ, refMenuMain.TitleList[i].paramater, refMenuMain.TitleList[i].count);
            }
            else
            {

                msg.SetMessage(msgId, this.武勲一覧文字_X, this.武勲一覧文字_Y + i * 武勲一覧項目高さ, refMenuMain.TitleList[i].count);
            }

            this.msgTitleList.Add(msg);

            // Adds exactly one icon index for each title, keeping iconTexIndexList the same length
            // as msgTitleList.
            this.UpdateRecv_TorophyData(msgId);
        }
    }


    //---------------------------------------------------------------------------
    /**
    * 武勲データの種類からテクスチャをインデックス.
    *
    * @param msgId  メッセージインデックス.
    */
    private void UpdateRecv_TorophyData(MsgEnumData.eMsgNum msgId)
    {
        // Titles missing from dictIconTexIndex get -1, which DrawGUITitleList skips.
        if (this.dictIconTexIndex.ContainsKey(msgId))
        {
            this.iconTexIndexList.Add(this.dictIconTexIndex[msgId]);
        }
        else
        {
            this.iconTexIndexList.Add(-1);
        }
    }

    //---------------------------------------------------------------------------
    /**
    * 表示メッセージの設定.
    *
    * @param index  表示する項目番号.
    * @param msg    表示する文字列.
    */
    private void SetMessageData(int index, string msg)
    {
        // Plain text goes through the COM_ARG message with the table's position and anchor, the
        // menu font color and size 20.
        this.msgDetail[index].SetMessage(MsgEnumData.eMsgNum.COM_ARG, this.infoDetailList[index].x, this.infoDetailList[index].y, msg);
        this.msgDetail[index].SetMsgColor(MenuData.FONT_ICOLOR_RED, MenuData.FONT_ICOLOR_GREEN, MenuData.FONT_ICOLOR_BLUE);
        this.msgDetail[index].SetMsgAnchor(this.infoDetailList[index].anchor);
        this.msgDetail[index].SetDispSize(20);
    }

    //---------------------------------------------------------------------------
    /**
    * 表示メッセージの設定.
    *
    * @param index  表示する項目番号.
    * @param msgId  表示する文字列のメッセージインデックス.
    * @param cmdArgs メッセージに埋め込みたい文字.
    */
    private void SetMessageData(int index, MsgEnumData.eMsgNum msgId, params object[] cmdArgs)
    {
        // Message-id text takes only position and anchor from the table; its color and size are
        // not set here.
        this.msgDetail[index].SetMessage(msgId, this.infoDetailList[index].x, this.infoDetailList[index].y, cmdArgs);
        this.msgDetail[index].SetMsgAnchor(this.infoDetailList[index].anchor);
    }

    //---------------------------------------------------------------------------
    /**
    * 招待ボタン表示ステート.
    */
    private bool IsInvitation()
    {
        // 自分が師団長か.
        if (ComDivision.GetMyDivisionPost() == ComDivision.ePostType.LEADER)
        {
            // オフシーズン関係を除く.
            if (ComUser.ComUserGetSeasonOffFlg() == true)
            {
                // Only a leader can invite, and not in the off season, not a user already invited,
                // and not while the leader's own division is being removed. The target must be in
                // the same country and have a divisionId of 0 or less.
                return false;
            }
            // 招待中を除く.
            if (refMenuMain.ProfileData.invitingFlg == 1)
            {
                return false;
            }
            // 自分の師団消滅中か
            if (ComDivision.IsRemovingMyFacilityDivision())
            {
                return false;
            }
            // 同陣営か.
            if (refMenuMain.ProfileData.currentCountry == (byte)ComUser.ComUserGetNationality())
            {
                // 師団での所属なしか
                if (refMenuMain.ProfileData.divisionId <= 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    //---------------------------------------------------------------------------
    /**
    * 追放ボタン表示ステート.
    */
    private bool IsBanish()
    {
        // 招待状態を除く
        if (IsInvitation() == true)
        {
            // Inviting takes priority, so banishing is never offered when the invitation checks
            // pass.
            return false;
        }

        // 自分が師団長か副師団長か.
        if (ComDivision.GetMyDivisionPost() == ComDivision.ePostType.LEADER ||
            ComDivision.GetMyDivisionPost() == ComDivision.ePostType.SUB_LEADER)
        {
            // 自分の師団消滅中か
            if (ComDivision.IsRemovingMyFacilityDivision())
            {
                return false;
            }
            // 追放可能か.
            if (refMenuMain.DivisionBanishFlag == true)
            {
                // A leader or sub-leader whose division is not being removed may banish only while
                // DivisionBanishFlag is set.
                return true;
            }
        }

        return false;
    }

    //---------------------------------------------------------------------------
    // 任命ボタン表示ステート.
    private bool IsAppoint()
    {
        // Only a leader can appoint or dismiss, and only while the appoint or dismissal flag is
        // set and the division is not being removed.
        if (ComDivision.GetMyDivisionPost() == ComDivision.ePostType.LEADER)
        {
            // 自分の師団消滅中か
            if (ComDivision.IsRemovingMyFacilityDivision())
            {
                return false;
            }
            if (refMenuMain.DivisionAppointFlag == true || refMenuMain.DivisionDismissalFlag == true)
            {
                return true;
            }
        }

        return false;
    }

    //---------------------------------------------------------------------------
    // デッキ確認ボタン表示ステート.
    private bool IsDeckCheck()
    {
        // 招待状態を除く
        if (refMenuMain.DivisionAppointFlag == true ||
            refMenuMain.DivisionBanishFlag == true || refMenuMain.DivisionDismissalFlag == true)
        {
            // Any division action mode hides the deck viewer. Status 1 needs the profile's
            // division id to be other than -1 and equal to the viewer's division id. Status 2
            // needs the same country, and status 0 or any other value returns false.
            return false;
        }

        // 師団限定公開
        if (refMenuMain.ProfileData.deckOpenStatus == 1)
        {
            // 自分の師団と相手の師団が一致
            if (ComDivision.NetGetUserDivision != null)
            {
                if (refMenuMain.ProfileData.divisionId != -1 &&
                  refMenuMain.ProfileData.divisionId == ComDivision.NetGetUserDivision.divisionId)
                {
                    return true;
                }

            }
        }
        // 陣営公開
        else if (refMenuMain.ProfileData.deckOpenStatus == 2)
        {
            // プロフィール陣営と自分が同陣営
            if (refMenuMain.ProfileData.currentCountry == (byte)ComUser.ComUserGetNationality())
            {
                return true;
            }
        }

        return false;
    }

    //---------------------------------------------------------------------------
    // メールボタン表示ステート.
    private void SetDrawMailButton(bool bDraw)
    {
        // False is ignored, so this never hides the mail button.
        if (bDraw == false)
        {
            return;
        }

        // Mail is offered only on another user's profile when neither the banish nor the appoint
        // mode applies.
        if (this.bMyProfile == false && IsBanish() == false && this.IsAppoint() == false)
        {
            if (this.buttonMail == null)
            {
                this.buttonMail = new ButtonUI();
            }

            //ボタンを初期化.
            this.buttonMail.Initialize();

            int assetNo = refDispMain.ResourceListProfile[2];
            this.buttonMail.AddButton(assetNo, 2664, this.DecideMailButton,
                    1, 2,
                    3, 4);

            //ボタン表示
            refFlashUI.SetDrawFlag(assetNo, bDraw);
        }
    }

    //---------------------------------------------------------------------------
    // デッキ関連ステート.
    private void SetDrawDeckButton(bool bDraw)
    {
        // False is ignored. The own profile gets the status picker; another user's profile gets
        // the viewer only when IsDeckCheck allows it.
        if (bDraw == false)
        {
            return;
        }

        // 自分のプロフィール.
        if (this.bMyProfile == true)
        {
            if (this.buttonDeck == null)
            {
                this.buttonDeck = new ButtonUI();
            }

            //ボタンを初期化.
            this.buttonDeck.Initialize();

            int assetNo = refDispMain.ResourceListProfile[7];
            this.buttonDeck.AddButton(assetNo, 2664, this.DecideDeckStatusButton,
                    1, 2,
                    3, 4);

            // ボタン表示
            refFlashUI.SetDrawFlag(assetNo, bDraw);
            refFlashUI.PlayAnimeOnce(assetNo, 0);

            // The field starts from the server value, so a save without using the picker sends the
            // status the profile already had.
            this.deckOpenStatus = refMenuMain.ProfileData.deckOpenStatus;
            // The picker image follows the status: 0 and 1 have their own images, and any other
            // value uses the third.
            if (refMenuMain.ProfileData.deckOpenStatus == 0)
            {
                refFlashUI.ReplaceImageTex(assetNo, 2648, 2693);
            }
            else if (refMenuMain.ProfileData.deckOpenStatus == 1)
            {
                refFlashUI.ReplaceImageTex(assetNo, 2648, 2694);
            }
            else
            {
                refFlashUI.ReplaceImageTex(assetNo, 2648, 2695);
            }
        }
        // 他人のプロフィール.
        else
        {
            if (bMyProfile == false && IsDeckCheck() == true)
            {
                if (this.buttonDeck == null)
                {
                    this.buttonDeck = new ButtonUI();
                }

                //ボタンを初期化.
                this.buttonDeck.Initialize();

                int assetNo = refDispMain.ResourceListProfile[6];
                this.buttonDeck.AddButton(assetNo, 2664, this.DecideDeckCheckButton,
                        1, 2,
                        3, 4);

                // ボタン表示
                refFlashUI.SetDrawFlag(assetNo, bDraw);
                refFlashUI.PlayAnimeOnce(assetNo, 0);
            }
        	else
        	{
            	// 表示しない
            }
        }
    }

    //---------------------------------------------------------------------------
    // 招待ボタン表示ステート.
    private void SetDrawInvitateButton(bool bDraw)
    {
        // Unlike the other buttons, this one is registered only when it is first made. When the
        // invitation checks fail, the existing button is disabled and its graphic hidden, whatever
        // bDraw is.
        int assetNo = refDispMain.ResourceListProfile[3];

        if (IsInvitation() == true)
        {
            if (this.buttonDivision == null)
            {
                this.buttonDivision = new ButtonUI();

                //ボタンを初期化.
                this.buttonDivision.Initialize();
                this.buttonDivision.AddButton(assetNo, 2664, DecideDivisionButton,
                        1, 2,
                        3, 4);
            }

            //ボタン表示
            refFlashUI.SetDrawFlag(assetNo, bDraw);
            refFlashUI.PlayAnimeOnce(assetNo, 0);
        }
        else
        {
            if (this.buttonDivision != null)
            {
                this.buttonDivision.SetButtonEnable(assetNo, 2664, false);
                refFlashUI.SetDrawFlag(assetNo, false);
            }
        }
    }

    //---------------------------------------------------------------------------
    // 任命ボタン表示ステート.
    private void SetDrawAppointButton(bool bDraw)
    {
        // Checks run in order: invitation (or the target already being invited) hides the button,
        // then appoint mode, then banish mode, and otherwise the button is hidden. False is
        // ignored.
        if (bDraw == false)
        {
            return;
        }

        int assetNo = refDispMain.ResourceListProfile[4];

        if (IsInvitation() == true || refMenuMain.ProfileData.invitingFlg == 1)
        {
            if (this.buttonAppoint != null)
            {
                this.buttonAppoint.Initialize();
            }
            refFlashUI.SetDrawFlag(assetNo, false);
        }
        else if (IsAppoint() == true)
        {
            if (this.buttonAppoint == null)
            {
                this.buttonAppoint = new ButtonUI();
            }

            //ボタンを初期化.
            this.buttonAppoint.Initialize();

            //ボタン表示
            refFlashUI.SetDrawFlag(assetNo, bDraw);
            refFlashUI.PlayAnimeOnce(assetNo, 0);

            // The dismissal button appears only when the holder of the selected post is this
            // profile's user; otherwise the appoint button is shown.
            if (ComDivision.GetNominatePostUserName() == string.Empty || ComDivision.GetNominatePostUserName() != refMenuMain.ProfileData.userName)
            {
                // 任命ボタン.
                this.buttonAppoint.AddButton(assetNo, 2663, DecideAppointButton,
                        1, 2,
                        3, 4);
                // The table has two entries, so m_SelectNominatePost must be 1 or 2 here and in
                // the dismissal branch.
                refFlashUI.ReplaceImageTex(assetNo, 2644, this.postAppointTexList[(int)ComDivision.DivLastInfo.m_SelectNominatePost - 1]);

            }
            else
            {
                // 解任ボタン.
                this.buttonAppoint.AddButton(assetNo, 2663, DecideDismissalButton,
                        1, 2,
                        3, 4);
                refFlashUI.ReplaceImageTex(assetNo, 2644, this.postDismissalTexList[(int)ComDivision.DivLastInfo.m_SelectNominatePost - 1]);
            }
        }
        else if (IsBanish() == true)
        {
            if (this.buttonAppoint == null)
            {
                this.buttonAppoint = new ButtonUI();

                //ボタンを初期化.
                this.buttonAppoint.Initialize();
                // In banish mode the button is registered only when it is first made; the image is
                // swapped on every call.
                this.buttonAppoint.AddButton(assetNo, 2663, DecideBanishButton,
                        1, 2,
                        3, 4);
            }

            //ボタン表示
            refFlashUI.SetDrawFlag(assetNo, bDraw);
            refFlashUI.ReplaceImageTex(assetNo, 2644, 2641);
            refFlashUI.PlayAnimeOnce(assetNo, 0);
        }
        else
        {
            if (this.buttonAppoint != null)
            {
                this.buttonAppoint.Initialize();
            }
            refFlashUI.SetDrawFlag(assetNo, false);
        }
    }


    //---------------------------------------------------------------------------
    /**
    * ダイアログの待機処理.
    */
    private bool WaitDialog()
    {
        // Returns true while the current dialog still waits and false once it has ended. For
        // example, DECK_OPEN with no press returns true, and a press resets the state to NONE and
        // returns false.
        bool bLeave = true;
        bool endFlag = false;

        //ダイアログ待機処理の呼び出し.
        endFlag = this.dlgWaitDialog[(int)dialogState].Invoke();

        //待機終了.
        if (endFlag == true)
        {
            this.dialogState = eDialogState.NONE;
            bLeave = false;
        }

        return bLeave;
    }

    //---------------------------------------------------------------------------
    /**
    * ダイアログ処理を終了が既定.
    */
    private bool Wait_None()
    {
        // NONE ends at once, so WaitDialog reports nothing pending.
        return true;
    }

    //---------------------------------------------------------------------------
    /**
    * 任命（新規任命）のダイアログ処理.
    */
    private bool WaitAppointNew()
    {
        //はい.
        if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
        {
            // 師団員を任命するリクエスト
            ComDivision.NetMain.SendReqAppointPost(1, MenuData.lastProfileUserId, (short)ComDivision.DivLastInfo.m_SelectNominatePost);
            // 師団情報を送る
            ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
            // YES sends the appointment with first argument 1 and asks for fresh division data,
            // then leaves through DecideReturnButton with bAppoint set. NO leaves without a
            // request.
            this.bAppoint = true;
            this.DecideReturnButton();

            return true;
        }
        //いいえ.
        else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
        {
            this.DecideReturnButton();
            return true;
        }

        return false;
    }

    //---------------------------------------------------------------------------
    /**
    * 任命（任命状態変更）のダイアログ処理.
    */
    private bool WaitAppointChange()
    {
        if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
        {
            // 師団員を任命するリクエスト
            ComDivision.NetMain.SendReqAppointPost(1, MenuData.lastProfileUserId, (short)ComDivision.DivLastInfo.m_SelectNominatePost);
            // 師団情報を送る
            ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
            // Same requests as a new appointment; only the dialog text differed.
            this.bAppoint = true;
            this.DecideReturnButton();
            return true;
        }
        else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
        {
            DecideReturnButton();
            return true;
        }

        return false;
    }

    //---------------------------------------------------------------------------
    /**
    * 解任のダイアログ処理.
    */
    private bool WaitDismissal()
    {
        // Same flow as appointing, but the first argument is 0; bAppoint is still set, so the
        // return uses the appoint branch.
        if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
        {
            // 解任処理を送る
            ComDivision.NetMain.SendReqAppointPost(0, MenuData.lastProfileUserId, (short)ComDivision.DivLastInfo.m_SelectNominatePost);
            // 師団情報を送る
            ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
            this.bAppoint = true;
            this.DecideReturnButton();
            return true;
        }
        else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
        {
            this.DecideReturnButton();
            return true;
        }

        return false;
    }

    //---------------------------------------------------------------------------
    /**
    * 追放のダイアログ処理.
    */
    private bool WaitDivisionBelongCheck()
    {
        // The dialog ends on OK even though the refresh and exit finish later in the coroutine.
        if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
        {
            this.StartCoroutine(this.WaitDivisionBelongCheck_UserDivInfoRecvWait());
            return true;
        }
        return false;
    }

    /// <summary>
    /// 師団に所属しているかのチェック.
    /// </summary>
    private IEnumerator WaitDivisionBelongCheck_UserDivInfoRecvWait()
    {
        // 所属師団取得リクエスト.
        ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();

        // Waits one frame after sending before polling RecvResult.
        yield return null;

        while (true)
        {
            if (ComDivision.NetMain.RecvResult == -100000)
            {
                yield return null;
            }
            else
            {
                // On OK it asks for the member list to be re-sorted and leaves the profile; any
                // other result ends without leaving, and the window stays open.
                if (ComDivision.NetMain.RecvResult == Common.RESULT_ALL_OK)
                {
                    // 師団改組リクエスト.
                    ComDivision.NetMain.SendReqMemberListSortJoin();
                    // プロフィール画面から抜ける.
                    this.DecideReturnButton();
                    yield break;
                }

                yield break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// 警告表示.
    /// </summary>
    private bool WaitCaution()
    {
        // Either OK ends the caution: the info dialog's, used for NG words, or the common
        // dialog's, used after result 405.
        if (Common.InfoDialog.IsPressedOKButton() == true ||
            MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// デッキ公開確認.
    /// </summary>
    private bool WaitDeckOpen()
    {
        // Each deck result updates only the local status and the picker image; the server gets the
        // new value with the next profile save.
        int assetNo = refDispMain.ResourceListProfile[7];

        if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_DECK_CLOSE)
        {
            // 公開しない
            this.deckOpenStatus = 0;
            refFlashUI.ReplaceImageTex(assetNo, 2648, 2693);
            return true;
        }
        else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_DECK_DIVISION)
        {
            //　師団に公開
            this.deckOpenStatus = 1;
            refFlashUI.ReplaceImageTex(assetNo, 2648, 2694);
            return true;
        }
        else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_DECK_OPEN)
        {
            // 公開する
            this.deckOpenStatus = 2;
            refFlashUI.ReplaceImageTex(assetNo, 2648, 2695);
            return true;
        }

        return false;
    }
};
