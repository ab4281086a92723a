/*
 * Shows a paged ranking screen. It asks a menu network layer for ranking lists, turns each reply
 * into page numbers, score digits and icons on a Flash UI, and draws clickable name buttons with
 * Unity's immediate-mode GUI. Each reply fills refMenuMain lists that are read in two halves of
 * five rows: an odd drawn page shows indices 0 to 4 and an even drawn page shows 5 to 9. Each
 * frame, Update applies any finished ranking reply, polls the dialog state, and updates buttons
 * only while no dialog or request is pending; OnGUI then draws rows from the same lists.
 * Initialize must run before Start, because Start's display reset writes into the message objects
 * that Initialize creates, and Start must run before Update, because it builds the buttons.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// MenuWindow_RankingPart.
/// </summary>
public class MenuWindow_RankingPart : MenuWindow_Base
{
    /// <summary>
    /// Left edge, top and width of the first row's user-name button in the non-division layout;
    /// each later row moves down by 項目高さ.
    /// </summary>
    public float 名前基準_X = 170.0f;
    public float 名前基準_Y = 171.0f;
    public float 名前幅 = 200.0f;
    /// <summary>
    /// Position and width of the division-name button in the non-division layout; these have no
    /// initializer, so they stay 0 unless assigned elsewhere.
    /// </summary>
    public float 師団名基準_X;
    public float 師団名基準_Y;
    public float 師団名幅;
    /// <summary>
    /// Used both as each row button's height and as the step between rows, so row n (counting from
    /// 0) sits at base Y + n * 項目高さ; with the defaults the third row of names is at 171 + 2 * 37 =
    /// 245.
    /// </summary>
    public float 項目高さ = 37.0f;
    /// <summary>
    /// Division-sort layout: position and width of the division-name button in each row, which
    /// opens that division's screen.
    /// </summary>
    public float 師団ソート_師団名基準_X;
    public float 師団ソート_師団名基準_Y;
    public float 師団ソート_師団名幅;
    /// <summary>
    /// Division-sort layout: position and width of the leader-name button in each row, which opens
    /// that user's profile.
    /// </summary>
    public float 師団ソート_師団長名基準_X;
    public float 師団ソート_師団長名基準_Y;
    public float 師団ソート_師団長名幅;

    /// <summary>
    /// Screen position of the event name text that msgTitleName draws when the ranking type is
    /// EVENT.
    /// </summary>
    public int タイトル名_X;
    public int タイトル名_Y;
    /// <summary>
    /// Screen position of the aggregate-time text that ResetDisplay writes into msgUpdateTime.
    /// </summary>
    public int 更新時間_X = 13;
    public int 更新時間_Y = 439;

    /// <summary>
    /// Decide callbacks, built in Start in eButtonType order, so index i pairs with buttonList[i],
    /// buttonHItList[i] and row i of both label tables.
    /// </summary>
    private ButtonUI.ButtonDelegate[] buttonFuncList = null;
    private ButtonUI buttonReturn = null;

    /// <summary>
    /// Rows per drawn page. Two drawn pages share one received list: pageNumDraw % 2 == 0 starts at
    /// index 5, otherwise at index 0.
    /// </summary>
    private static readonly int ITEM_DRAW_NUM = 5;
    /// <summary>
    /// Points at or above this ten-digit value get digit spacing 10 instead of 12 in SetDrawScore
    /// and UpdateNextData.
    /// </summary>
    private static readonly long DIGIT_OVER_NUM = 1000000000;

    /// <summary>
    /// Hit ids indexed by eButtonType; AddButton in Start and SetButtonEnable both look up a
    /// button's id here by the same index.
    /// </summary>
    private int[] buttonHItList = new int[]
	{
		2713,	// TITLE
		2715,	// TOP_10
		2716,	// MY_RANK
		2717,	// JUMP_RANK
		2718,	// CURSOR_UP
		2719,	// CURSOR_LOW
	};
	
    // 基本ボタンラベル
	private short[,] buttonSelectLabelList = new short[,]
	{
		{ 1, 2 },	// TITLE
		{ 11, 12 },	// TOP_10
		{ 16, 17 },	// MY_RANK
		{ 21, 22 },	// JUMP_RANK
		{ 26, 27 },	// CURSOR_UP
		{ 31, 32 },	// CURSOR_LOW
	};

    /// <summary>
    /// Second pair of label values per button, passed as the last two AddButton arguments after the
    /// pair from buttonSelectLabelList; rows follow eButtonType order.
    /// </summary>
    private short[,] buttonSelectCancelLabelList = new short[,]
	{
		{ 3, 4 },	// TITLE
		{ 13, 14 },	// TOP_10
		{ 18, 19 },	// MY_RANK
		{ 23, 24 },	// JUMP_RANK
		{ 28, 29 },	// CURSOR_UP
		{ 33, 34 },	// CURSOR_LOW
	};

	// ボタン
    enum eButtonType
    {
        /// <summary>
        /// Order matters: each value indexes buttonHItList, both label tables and buttonFuncList,
        /// and TYPE_NUM sizes buttonList and bounds the loops in Start and Update.
        /// </summary>
        TITLE = 0,
		TOP10,
		MY_RANK,
		JUMP_RANK,
        CURSOR_UP,
        CURSOR_LOW,
        TYPE_NUM
    }

    /// <summary>
    /// Entries stay null until Start creates and initializes them.
    /// </summary>
    private ButtonUI[] buttonList = new ButtonUI[(int)eButtonType.TYPE_NUM];

    /// <summary>
    /// Fetched once in the constructor and used for every texture swap, score digit and animation
    /// on this screen.
    /// </summary>
    private FlashUI refFlashUI = null;

    // UIの画像インデックス(共通パーツ)
    private readonly int[] titleImageIdList = new int[]
	{
        2724,   // RANKING_TITLE_FAME
        2725,   // RANKING_TITLE_DIVISION
        2726,   // RANKING_TITLE_DISCOVERY_BOSS
        2727,   // RANKING_TITLE_GET_MEDAL
        2728,   // RANKING_TITLE_KILL_BOSS
        0,      // RANKING_TITLE_EVENT
        0,      // RANKING_TITLE_COMBUT_POWER
        2809,    //ARENA_SINGLE
        2811,    //ARENA_DIVISION
        2725,    //ARENA_DIV_TROPHY
        2812,    //ARENA_IN_DIVISION
        2810     //ARENA_ACE_DIVISION
    };

    // UIの画像インデックス(UserName or DivisionName)
    private readonly int[] itemImageIdList = new int[]
	{
        2765,   // RANKING_ITEM_NORMAL
        2764,   // RANKING_ITEM_ALLIANCE
        2766,   // RANKING_ITEM_DISCOVERY_BOSS
        2768,   // RANKING_ITEM_GET_MEDAL
        2769,   // RANKING_ITEM_KILL_BOSS
        2807,   // RANKING_ITEM_EVENT
        0,      // RANKING_ITEM_COMBUT_POWER
        2807,   // ARENA_SINGLE
        2807,   // ARENA_DIVISION
        2807,   // ARENA_DIV_TROPHY
        2807,   // ARENA_IN_DIVISION
        2807    ///ARENA_ACE_DIVISION
	};

    // UIの画像インデックス(UserName or DivisionName)
    private readonly int[] itemAnimeIdList = new int[]
    {
         0,   // RANKING_ITEM_NORMAL
         2,   // RANKING_ITEM_ALLIANCE
         0,   // RANKING_ITEM_DISCOVERY_BOSS
         0,   // RANKING_ITEM_GET_MEDAL
         0,   // RANKING_ITEM_KILL_BOSS
         0,   // RANKING_ITEM_EVENT
         0,   // RANKING_ITEM_COMBUT_POWER
         0,   // ARENA_SINGLE
         0,   // ARENA_DIVISION
         2,   // ARENA_DIV_TROPHY
         0,   // ARENA_IN_DIVISION
         0   /// ARENA_ACE_DIVISION
    };

    // 勢力アイコン
    private readonly int[] classImageIdList = new int[]
	{
        2796,   // TABLE_CLASS0
        2797,   // TABLE_CLASS1
        2798,   // TABLE_CLASS2
        2785,   // TABLE_CLASS3
        2786,   // TABLE_CLASS4
    };

    /// <summary>
    /// Division-sort counterpart of classImageIdList; SetDrawClassIcon picks an entry from one list
    /// or the other by the same row slot 0 to 4.
    /// </summary>
    private readonly int[] classImageIdListDivision = new int[]
	{
        2787,   // TABLE_CLASS0
        2788,   // TABLE_CLASS1
        2789,   // TABLE_CLASS2
        2790,   // TABLE_CLASS3
        2791,   // TABLE_CLASS4
    };

    // 募集アイコン
    private readonly int[] DivMemberImageIdList = new int[]
	{
        2800,   // TABLE_MEMBER0
        2782,   // TABLE_MEMBER1
        2783,   // TABLE_MEMBER2
        2780,   // TABLE_MEMBER3
        2781,   // TABLE_MEMBER4
    };

    // 描画順
    private nsMenu.MenuData.eRankingType rankingType = nsMenu.MenuData.eRankingType.FAME;

    // 描画部分
    private int pageNumDraw = 1;
    /// <summary>
    /// Drawn page that was current when the last reply was applied. The cursor buttons compare
    /// pageNumDraw against it to decide whether the list already held still covers the new page;
    /// moves within the same list do not update it.
    /// </summary>
    private int lastRecvPageNum = 1;
    /// <summary>
    /// Rank being looked for, or -1 or 0 for none. UpdateRecvData overwrites it with the rank in
    /// each reply, and SearchRankAndPageShift sets it back to -1 once the matching entry is found.
    /// </summary>
    private int searchRankNum = -1;
    /// <summary>
    /// When set, SearchMyRankAndPageShift looks for the player's own user id, or own division id in
    /// division sorts, in the next reply so the page lands on the half that holds it.
    /// </summary>
    private bool bMyRankSearch = false;
    /// <summary>
    /// When set, the next ranking reply recomputes pageNumDraw from the server page number. Start
    /// clears it when it restores the page after a profile visit.
    /// </summary>
    private bool bUpdatePageNum = false;
    /// <summary>
    /// Set only by the up cursor when it fetches the previous list for an even page; after the
    /// reply, UpdateRecvData adds one so the second half is shown.
    /// </summary>
    private bool bUpdatePageUp = false;
    /// <summary>
    /// Set when a search is sent from the input dialog. While it is set, WaitDialog keeps reporting
    /// a pending dialog, and Update opens a cancel-only waiting dialog once and clears it.
    /// </summary>
    private bool bSearching = false;	// 検索中フラグ追加
    /// <summary>
    /// Set when a typed rank cannot be parsed or a reply carries no rank; UpdateRecvData opens the
    /// not-found caution dialog once the current dialog reports CLOSE, then clears it.
    /// </summary>
    private bool bFailedSearch = false;

    /// <summary>
    /// Start of the aggregate window as HH:mm, rebuilt by ResetDisplay on every redraw.
    /// </summary>
    private string strUpdateTime = string.Empty;
    /// <summary>
    /// Created in Initialize and released in OnDestroy; Start, SetDraw and ResetDisplay all write
    /// to it, so it must exist first.
    /// </summary>
    private Message msgUpdateTime = null;
    /// <summary>
    /// Same lifetime as msgUpdateTime; drawn only for the EVENT ranking type.
    /// </summary>
    private Message msgTitleName = null;

    /// <summary>
    /// Each value other than NONE selects the Wait method that WaitDialog polls every frame; NONE
    /// means no dialog of this screen is pending.
    /// </summary>
    private enum eDialogState
    {
        NONE = 0,
        INPUT_RANK,
        SEARCHING,
        SORT,
        CAUTION,
    }
    /// <summary>
    /// Set by the buttons that open dialogs and by WaitDialog, and returned to NONE when the
    /// matching Wait method reports the dialog done.
    /// </summary>
    private eDialogState dialogState = eDialogState.NONE;

    /// <summary>
    /// Only the Flash UI reference is fetched here; buttons are built in Start and messages in
    /// Initialize.
    /// </summary>
    public MenuWindow_RankingPart()
    {
        this.refFlashUI = nsCommon.Common.RefFlashUI();
    }

    /// <summary>
    /// Switches to another ranking type from outside. The title, column images and recruiting icons
    /// change at once, while rows and digits follow when the reply for the player's own rank
    /// arrives; bUpdatePageNum lets that reply set the page.
    /// </summary>
    public void SetParam(nsMenu.MenuData.eRankingType rankType)
    {
        this.rankingType = rankType;
        this.bUpdatePageNum = true;
        this.SetDrawTitle(true);
        this.SetDrawItem();
        this.SetDrawDivisionMemberIcon();

        RequestRank_MyRank();
    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public void Initialize()
    {
        // 直前の画面を保持（遷移後に画面情報が必要なもののみ）
        prevScene = nsMenu.MenuData.PrevScene;

        // The arena root always opens on ARENA_SINGLE; otherwise the type depends on whether the
        // screen was reached from an event quest.
        if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
        {
            this.rankingType = nsMenu.MenuData.eRankingType.ARENA_SINGLE;
        }
        else
        {
            if (nsStronghold.ComStronghold.ReturnToQuestEvent)
            {   // イベント戦のランキング
                this.rankingType = nsMenu.MenuData.eRankingType.EVENT;
                MenuDialog_Base.Result = MenuDialog_Base.eResult.CLOSE;
            }
            else
            {   // 通常他人のプロフィール参照のデフォルト
                this.rankingType = nsMenu.MenuData.eRankingType.FAME;
            }
        }

        // 初期化
        this.pageNumDraw = 1;
        // Starts on the first half of the first list, and lastRecvPageNum matches it so the first
        // cursor move compares against page 1.
        this.lastRecvPageNum = this.pageNumDraw;
        // No rank search and no own-entry search are pending until a reply or button sets them.
        this.searchRankNum = -1;
        this.bMyRankSearch = false;

        // Cleared so a search flag left over from an earlier visit does not hold the screen in a
        // waiting dialog.
        this.bSearching = false;

        // Created only once, so repeated Initialize calls reuse the same message objects.
        if (this.msgUpdateTime == null)
        {	// メッセージ情報作成
            this.msgUpdateTime = new Message();
        }
        if (this.msgTitleName == null)
        {	// メッセージ情報作成
            this.msgTitleName = new Message();
        }

        // 最初に自分がいるランキングページをリクエスト
        RequestRank_First();

        // Set right after the request, before its reply can be handled in a later Update, so that
        // reply sets the page from the server's page number; bUpdatePageUp is cleared so it lands
        // on the first half.
        this.bUpdatePageNum = true;
        this.bUpdatePageUp = false;

        // 賞アイコンをオフ
        SetDrawPrizeIcon(false);
    }

    // Use this for initialization
    public new void Start()
    {
        // ========================================
        // ボタンUI
        // ========================================
        if (this.buttonReturn == null)
        {	// 左上の戻るボタン
            // The return button and the six ranking buttons are created once and re-initialized on
            // every Start.
            this.buttonReturn = new ButtonUI();
        }
        this.buttonReturn.Initialize();
        for (int i = 0; i < (int)eButtonType.TYPE_NUM; ++i)
        {
            if (this.buttonList[i] == null)
            {	// ランキング画面のボタン
                this.buttonList[i] = new ButtonUI();
            }
            this.buttonList[i].Initialize();
        }

        // The order must match eButtonType, because the loop below takes the callback at the same
        // index as the hit id and labels.
        this.buttonFuncList = new ButtonUI.ButtonDelegate[]
		{
			new ButtonUI.ButtonDelegate(this.DecideButton_Title),
			new ButtonUI.ButtonDelegate(this.DecideButton_Top10),
			new ButtonUI.ButtonDelegate(this.DecideButton_MyRank),
			new ButtonUI.ButtonDelegate(this.DecideButton_JumpRank),
            new ButtonUI.ButtonDelegate(this.DecideButton_CursorUp),
            new ButtonUI.ButtonDelegate(this.DecideButton_CursorLow),
		};

        // ボタン追加
		int resourceId = this.refDispMain.ResourceReturnButton;
		// The return button uses the shared return resource, hit id and labels from MenuData
		// rather than the ranking tables.
		this.buttonReturn.AddButton(
			resourceId,
			(int)nsMenu.MenuData.buttonHitIdReturn,
			new ButtonUI.ButtonDelegate(this.DecideButton_Return),
			nsMenu.MenuData.buttonLabelReturn_InS,
			nsMenu.MenuData.buttonLabelReturn_InE,
			nsMenu.MenuData.buttonLabelReturn_OutS,
			nsMenu.MenuData.buttonLabelReturn_OutE
        );

        // All six ranking buttons live on the first ranking-part resource; SetButtonEnable and
        // SetDrawButtonArrow use the same one.
        resourceId = this.refDispMain.ResourceListRankingPart[0];

        // Index i of the hit id, callback and label tables is the same button, so these tables
        // must stay aligned with eButtonType.
        for (int buttonType = 0; buttonType < (int)eButtonType.TYPE_NUM; ++buttonType)
        {
            this.buttonList[buttonType].AddButton(
                resourceId,
                this.buttonHItList[buttonType],
                this.buttonFuncList[buttonType],
                this.buttonSelectLabelList[buttonType,0],
                this.buttonSelectLabelList[buttonType,1],
                this.buttonSelectCancelLabelList[buttonType,0],
                this.buttonSelectCancelLabelList[buttonType,1]
            );
        }

        // Returning from a profile outside the arena root restores the page that was shown, using
        // the server page number still held by refMenuMain.
        if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.PROFILE &&
            nsMenu.MenuData.RootScene != nsMenu.MenuData.eScene.RANKING_ARENA)
        {	// プロフィールから戻ってきた
            // RankingPageNum * 2 - 1 is the first drawn page of that list; for example, server
            // page 3 gives drawn page 5, and the increment below then shows drawn page 6.
            this.pageNumDraw = (this.refMenuMain.RankingPageNum * 2) - 1;
            this.lastRecvPageNum = this.pageNumDraw;
            // Cleared so a reply that arrives later does not overwrite the restored page.
            this.bUpdatePageNum = false;
            this.pageNumDraw++;
        }

        // 表示初期化
        this.ResetDisplay();

        // WEBからアリーナランキングの場合
        if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
        {
            // アリーナタイトル
            this.refFlashUI.ReplaceImageTex(this.refDispMain.ResourceListRankingPart[0], 2801, -1);

            // タイトルボタン非活性
            SetButtonEnable(eButtonType.TITLE, false);
        }
    }

    // Update is called once per frame
    public new void Update()
    {
        // The global menu is switched off every frame and switched back on below only when no
        // dialog or request is pending and the root scene is not the arena ranking.
        nsCommon.Common.SetGMenuUse(false);

        // Runs first, so a reply finished this frame updates the page, digits and icons before
        // dialogs are polled.
        this.UpdateRecvData();

        // WaitDialog is always called first, so dialogs are polled even while requests are queued;
        // the queue count is checked only when no dialog is pending.
        if (this.WaitDialog()
            || this.refMenuNetMain.GetQueCount() > 0)
        {	// ダイアログ表示中 or サーバ通信中
            // This is reached after a search was sent and the input dialog reported CLOSE; a
            // cancel-only waiting dialog replaces it, and clearing bSearching makes this happen
            // once.
            if (this.dialogState == eDialogState.SEARCHING
                && this.bSearching == true
                )
            {
                MenuDialog_Base.eButtonType[] buttonTypeList = new MenuDialog_Base.eButtonType[]
				{
					MenuDialog_Base.eButtonType.CANCEL,	// キャンセル
				};
                this.refMenuMain.OpenCommonDialog(
                    MenuDialog_Base.eDialogType.WINDOW_S,
                    buttonTypeList
                    );
                this.refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_SEARCH_DIALOG);

                this.bSearching = false;
            }
        }
        else if (ComDivision.NetMain.GetQueCount() <= 0 &&
                !MenuDialog_Base.IsOpened())
        {
            // Buttons react only after the fade-in has finished and the global menu is closed.
            if (!nsCommon.Common.ChkGMenu() && GUIFader.IsEndFadeIn() == true)
            {	// 上から下まで演出が終わった
                this.buttonReturn.Update();

                // 各ボタン更新
                for (int buttonType = 0; buttonType < (int)eButtonType.TYPE_NUM; ++buttonType)
                {
                    this.buttonList[buttonType].Update();
                }
            }
            // Under the arena root the global menu stays off.
            if (nsMenu.MenuData.RootScene != nsMenu.MenuData.eScene.RANKING_ARENA)
            {
                nsCommon.Common.SetGMenuUse(
                    true,
                    ComGMenu.eScene.BASE_CAMP_ANOTHER
                    );
            }
        }

        // When the global menu reports a pending scene change, this screen records itself as the
        // previous scene and hands over to the global menu.
        if (nsCommon.Common.ChkGMenuNextSceneWait())
        {
            nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_ALL;
            nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.GLOBALMENU;
        }
    }
	
	/// <summary>
	/// Draws one clickable name button per row over the Flash UI, reading the same half of the list
	/// that the score digits show.
	/// </summary>
	public new void OnGUI()
    {
        GUI.skin = this.guiSkin;

        // GUIを描画しない条件追加
        if (   this.dialogState != eDialogState.NONE
            || this.refMenuNetMain.GetQueCount() > 0
            || GUIFader.IsEndFadeIn() != true)
        {
            // While a dialog, request, fade or global menu is active, the rows are still drawn but
            // do not react to clicks.
            GUI.enabled = false;
        }
        else if (
            ComDivision.NetMain.GetQueCount() > 0 ||
            MenuDialog_Base.IsOpened() ||
            nsCommon.Common.ChkGMenu())
        {
            // The division-request queue and common dialogs block clicks in the same way.
            GUI.enabled = false;
        }
        else
        {
            // Re-enabled explicitly, because GUI.enabled keeps the last value set.
            GUI.enabled = true;
        }

        // Fixed GUI depth so these buttons layer consistently with other OnGUI drawers.
        GUI.depth = 6;

		// Must run before any Rect is built, so the layout fields below are interpreted in the
		// common GUI resolution.
		nsCommon.Common.SetupResolutionForGUI();

        // Division sorts read RankDivisionList and use the two division layout fields; other sorts
        // read RankAllList.
        bool bDivSort = IsDivisionSort();

        // 師団情報を参照した場合と個人プロフィールを参照した場合で、
        // ボタンやテキストの描画を変えるため処理を分ける
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;

        // Reset for each call; every row overwrites all four values before they are used.
        int userId = 0;
        string userName = string.Empty;
        
        int divisionId = 0;
        string divisionName = string.Empty;
        
        // ========================================
        // 個人プロフィール参照部分
        // ========================================
        int start = (this.pageNumDraw % 2 == 0) ? ITEM_DRAW_NUM : 0;
        // With an empty list, end is 0 and no rows are drawn; otherwise the loop reads indices
        // start to start + 4. Example: pageNumDraw 4 gives start 5 and end 10.
        int end = (rankNum == 0) ? 0 : start + ITEM_DRAW_NUM;
        // Row slot 0 to 4 on screen, used for the vertical offset while count walks the list
        // index.
        int loop = 0;
        for (int count = start; count < end; count++)
        {
            if (bDivSort)
            {
                // The division list has separate user and division fields; the leader's user id
                // feeds the profile button.
                userId = this.refMenuMain.RankDivisionList[count].userId;
                divisionId = this.refMenuMain.RankDivisionList[count].divisionId;
                userName = this.refMenuMain.RankDivisionList[count].userName;
                divisionName = this.refMenuMain.RankDivisionList[count].divisionName;
            }
            else
            {
                // The user list names the user id as id and the user name as name.
                userId = this.refMenuMain.RankAllList[count].id;
                divisionId = this.refMenuMain.RankAllList[count].divisionId;
                userName = this.refMenuMain.RankAllList[count].name;
                divisionName = this.refMenuMain.RankAllList[count].divisionName;
            }

            if (bDivSort)
            {   // 師団情報を参照
                // A negative division id or a null name means the row has no division to open, so
                // no button is drawn.
                if (divisionId >= 0 && divisionName != null)
                {
                    // 名前に対応するボタンを置く（師団の所属さん）
                    if (GUI.Button(
                        new Rect(this.師団ソート_師団名基準_X, this.師団ソート_師団名基準_Y + (loop * this.項目高さ), this.師団ソート_師団名幅,
                            this.項目高さ), divisionName))
                    {
                        // Runs as a coroutine because it waits across frames for the division
                        // reply before it changes scene.
                        base.StartCoroutine(changeDivisionWindow(divisionId));
                    }
                }

                // A negative user id means the row has no profile to open; a null name is shown as
                // an empty button.
                if (0 <= userId)
                {
                    // 名前に対応するボタンを置く（師団の代表者）
                    if (GUI.Button(
                        new Rect(this.師団ソート_師団長名基準_X, this.師団ソート_師団長名基準_Y + (loop * this.項目高さ), this.師団ソート_師団長名幅,
                            this.項目高さ), (userName != null) ? userName : string.Empty))
                    {
                        // The sound and fade start at once; the scene change itself is left to
                        // whoever reads NextScene.
                        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

                        GUIFader.StartFadeOut();

                        // プロフィールへ
                        if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
                        {
                            // PrevScene records which ranking screen to return to; on the way
                            // back, Start restores the page only when PrevScene is PROFILE and the
                            // root is not the arena.
                            nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_ARENA;
                        }
                        else
                        {
                            nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_ALL;
                        }
                        // Profile target; lastProfileUserId tells the profile screen whose data to
                        // show.
                        nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.PROFILE;

                        // 相手のプロフィール情報を取得
                        nsMenu.MenuData.lastProfileUserId = userId;
                    }
                }
            }
            else
            {   // プロフィール参照
                // Non-division sorts put the user-name button first and the division button
                // second, with their own layout fields.
                if (0 <= userId)
                {
                    // 名前に対応するボタンを置く
                    if (GUI.Button(
                        new Rect(this.名前基準_X, this.名前基準_Y + (loop * this.項目高さ), this.名前幅,
                            this.項目高さ), (userName != null) ? userName : string.Empty))
                    {
                        // Same profile hand-off as in the division layout.
                        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

                        GUIFader.StartFadeOut();

                        // プロフィールへ
                        if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
                        {
                            // Arena root returns to the arena ranking, others to the general
                            // ranking.
                            nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_ARENA;
                        }
                        else
                        {
                            nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_ALL;
                        }
                        // The profile screen reads lastProfileUserId, set next.
                        nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.PROFILE;

                        // 相手のプロフィール情報を取得
                        nsMenu.MenuData.lastProfileUserId = userId;
                    }
                }

                // Shown only when the entry belongs to a division.
                if (divisionId >= 0 && divisionName != null)
                {
                    // 名前に対応するボタンを置く（師団の所属さん）
                    if (GUI.Button(
                        new Rect(this.師団名基準_X, this.師団名基準_Y + (loop * this.項目高さ), this.師団名幅,
                            this.項目高さ), divisionName))
                    {
                        // Same division hand-off as in the division layout.
                        base.StartCoroutine(changeDivisionWindow(divisionId));
                    }
                }
            }

            // Advances only once per list entry, so row slot and list index stay five apart on
            // even pages.
            loop++;
        }

        // The skin is cleared so later OnGUI code does not inherit this screen's skin.
        GUI.skin = null;
    }

    /// <summary>
    /// GetGUINameButton.
    /// </summary>
    /// <returns><c>true</c>, if GUI name button was gotten, <c>false</c> otherwise.</returns>
    /// <param name="_rect">Rect.</param>
    /// <param name="_name">Name.</param>
    private bool getGUINameButton(Rect _rect, string _name)
    {
        // ボタンのテキストが6文字より長いか
        bool bName = _name.Length > 6 ? true : false;

        // Only names longer than six characters get the clickable colours and can report a click;
        // names of six or fewer are drawn in one grey for every state, and the result is false
        // even when pressed.
        if (bName)
        {
            // The colours are written into the shared guiSkin, so they stay in effect for any
            // later button drawn with it.
            guiSkin.button.normal.textColor = new Color(0.0f, 0.0f, 1.0f, 1.0f);
            guiSkin.button.hover.textColor = new Color(0.19215687f, 0.3019608f, 0.45490196f, 1.0f);
            guiSkin.button.active.textColor = new Color(0.9019608f, 0.9019608f, 0.9019608f, 1.0f);

            return GUI.Button(_rect, _name);
        }
        else
        {
            // The same grey for normal, hover and active makes the button show no reaction.
            Color col = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1.0f);

            guiSkin.button.normal.textColor = col;
            guiSkin.button.hover.textColor = col;
            guiSkin.button.active.textColor = col;

            GUI.Button(_rect, _name);

            return false;
        }
    }

    /// <summary>
    /// OnDestroy this instance.
    /// </summary>
    public void OnDestroy()
    {
        // Both messages are released and nulled, so a later Initialize creates fresh ones.
        if (this.msgTitleName != null)
        {
            this.msgTitleName.Release();
            this.msgTitleName = null;
        }
        if (this.msgUpdateTime != null)
        {
            this.msgUpdateTime.Release();
            this.msgUpdateTime = null;
        }

        // Leaves the global menu switched off when this screen goes away.
        nsCommon.Common.SetGMenuUse(false);
    }

    /// <summary>
    /// OnEnable.
    /// </summary>
    public void OnEnable()
    {
        // Coming back from the division screen requests the list that holds the current drawn
        // page: pageNumDraw - pageNumDraw / 2 turns drawn page 6 into 6 - 3 = 3 and drawn page 5
        // into 5 - 2 = 3.
        if (nsMenu.MenuData.PrevScene == nsMenu.MenuData.eScene.DIVISION_TOP)
        {
            // 表示しているランキングの偶数ページ目に戻る
            int pageNum = this.pageNumDraw - (this.pageNumDraw / 2);
            // bUpdatePageNum is not set here, so the reply keeps pageNumDraw and only the list is
            // refreshed.
            this.RequestRank_Page(pageNum);
        }
    }

    /// <summary>
    /// Shows or hides the whole screen: window, column images, return button, title, update time
    /// and all score digits.
    /// </summary>
    public void SetDraw(bool drawFlag, bool bDrawTime, bool returnButtonDrawFlag)
    {
        // The window image depends on the ranking type, so the current type is passed along.
        this.refDispMain.SetDrawRankingPartWindow(drawFlag, this.rankingType);

        // Column images and recruiting icons are refreshed even when hiding.
        this.SetDrawItem();
        this.SetDrawDivisionMemberIcon();

        // The return button can be hidden independently of the window.
        this.refFlashUI.SetDrawFlag(this.refDispMain.ResourceReturnButton, returnButtonDrawFlag);

        this.SetDrawTitle(bDrawTime);
        // bDrawTime controls both the event title text and the update-time text.
        this.msgUpdateTime.SetDrawFlag(bDrawTime);

        // 全部非表示
        for (int i = 0; i < (int)nsMenu.MenuData.eResourceRankingScore.RESOURCE_NUM; i++ )
        {
            // Every score slot takes drawFlag first; showing then lets SetDrawScore hide rows that
            // have no data.
            this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[i], drawFlag);

        }

        // Digits are refilled only when showing; hiding leaves every slot hidden by the loop
        // above.
        if (drawFlag)
        {
            SetDrawScore();
        }
    }

    #region // サーバ要求

    /// <summary>
    /// The first request, like My Rank, asks for the list that contains the player.
    /// </summary>
    private void RequestRank_First()
    {
        this.RequestRank_MyRank();
    }

	/// <summary>
	/// Request kind 1: the value is a rank as text. Top10 sends "1", and the search dialog sends
	/// the parsed rank.
	/// </summary>
	private void RequestRank_Rank(string rank)
	{
        if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
        {
            // Arena types count from ARENA_SINGLE, so ARENA_SINGLE gives 0 here and
            // RequestRank_Arena sends 1 for it.
            int arenaRankingType = (int)this.rankingType - (int)nsMenu.MenuData.eRankingType.ARENA_SINGLE;
            RequestRank_Arena(arenaRankingType, 1, rank);
        }
        else
        {
		    if(IsDivisionSort())
		    {
			    // Division sorts use the division list request, which takes no ranking type.
			    refMenuNetMain.SendReq_GetRankDivisionList(1, rank);
		    }
		    else
		    {
			    // Non-division types are renumbered for the server by changeRankingType.
			    short rankType = this.changeRankingType(rankingType);
			    refMenuNetMain.SendReq_GetRankAllList(rankType, 1, rank);
		    }
        }
	}

	/// <summary>
	/// Request kind 2: the value is a server page number, computed by callers as pageNumDraw -
	/// pageNumDraw / 2.
	/// </summary>
	private void RequestRank_Page(int page)
	{
        if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
        {
            int arenaRankingType = (int)this.rankingType - (int)nsMenu.MenuData.eRankingType.ARENA_SINGLE;
            // Same arena offset as RequestRank_Rank, with the page as text.
            RequestRank_Arena(arenaRankingType, 2, page.ToString());
        }
        else
        {
		    if(IsDivisionSort())
		    {
			    // Division list request for that page.
			    refMenuNetMain.SendReq_GetRankDivisionList(2, page.ToString());
		    }
		    else
		    {
			    short rankType = this.changeRankingType(rankingType);
			    // Non-division list request for that page.
			    refMenuNetMain.SendReq_GetRankAllList(rankType, 2, page.ToString());
		    }
        }
	}

	/// <summary>
	/// Request kind 3: the value is the player's own user id, also for division sorts.
	/// </summary>
	private void RequestRank_MyRank()
	{
        if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
        {
            int arenaRankingType = (int)this.rankingType - (int)nsMenu.MenuData.eRankingType.ARENA_SINGLE;
            // Arena request for the page holding the player.
            RequestRank_Arena(arenaRankingType, 3, nsCommon.ComUser.ComUserGetUserId().ToString());
        }
        else
        {
		    if(IsDivisionSort())
		    {
			    // Division sorts also send the user id.
			    this.refMenuNetMain.SendReq_GetRankDivisionList(3, nsCommon.ComUser.ComUserGetUserId().ToString());
		    }
		    else
		    {
			    short rankType = this.changeRankingType(this.rankingType);
			    // Non-division request for the page holding the player.
			    this.refMenuNetMain.SendReq_GetRankAllList(rankType, 3, nsCommon.ComUser.ComUserGetUserId().ToString());
		    }
        }
	}

	/// <summary>
	/// Request kind 4: the value is the text typed in the search dialog, unchanged.
	/// </summary>
	private void RequestRank_Name(string name)
	{
        if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
        {
            int arenaRankingType = (int)this.rankingType - (int)nsMenu.MenuData.eRankingType.ARENA_SINGLE;
            // Arena name search.
            RequestRank_Arena(arenaRankingType, 4, name);
        }
        else
        {
		    if(IsDivisionSort())
		    {
			    // Division name search.
			    refMenuNetMain.SendReq_GetRankDivisionList(4, name);
		    }
		    else
		    {
			    short rankType = this.changeRankingType(rankingType);
			    // Non-division name search.
			    refMenuNetMain.SendReq_GetRankAllList(rankType, 4, name);
		    }
        }
	}

    // アリーナランキング情報の検索
    private void RequestRank_Arena(int arenaRankingType, int paramType, string paramValue)
    {
        // Division arena rankings are requested with only the arena id and request kind; the other
        // arena types also send arenaRankingType + 1.
        if (IsDivisionSort())
        {   // 師団アリーナ情報を取得
            refMenuNetMain.SendReq_GetRankArenaDivisionList(nsStronghold.ComArena.CurrentArenaId, paramType, paramValue);            
        }
        else
        {   // アリーナ情報を取得
            refMenuNetMain.SendReq_GetRankArenaList(nsStronghold.ComArena.CurrentArenaId, arenaRankingType + 1, paramType, paramValue);
        }
    }

    #endregion // サーバ要求

	#region // ボタン処理

    /// <summary>
    /// ChangeRankingType.
    /// </summary>
    /// <returns>サーバ要求用のランキング種別</returns>
    /// <param name="rankType">ランキングType</param>
    private short changeRankingType(nsMenu.MenuData.eRankingType rankType)
    {
        // Types above DIVISION move down by one so the server numbering has no gap for DIVISION,
        // which is requested through the division list instead. Example: an input of 5 above
        // DIVISION becomes 4.
        short advRankType = (int)rankType > (int)nsMenu.MenuData.eRankingType.DIVISION ? (short)((int)rankType - 1) : (short)((int)rankType);
        // A result above 6 moves down one more. Example: 9 becomes 8 in the step above and 7 here,
        // while 4 stays 4.
        advRankType = (advRankType > 6) ? (short)(advRankType - 1) : advRankType;

        return advRankType;
    }

    /// <summary>
    /// IsDivisionSort.
    /// </summary>
    /// <returns><c>true</c>, if the ranking is sorted by division, <c>false</c> otherwise.</returns>
    private bool IsDivisionSort()
    {
        // Only DIVISION and ARENA_DIVISION read RankDivisionList; ARENA_IN_DIVISION,
        // ARENA_ACE_DIVISION and every other type fall to default and use RankAllList.
        switch (rankingType)
        {
            case nsMenu.MenuData.eRankingType.DIVISION:
            case nsMenu.MenuData.eRankingType.ARENA_DIVISION:
                return true;
            default:
                return false;
        }
    }

	/// <summary>
	/// Sends one division request and waits frame by frame for its result before it changes scene.
	/// </summary>
	private System.Collections.IEnumerator changeDivisionWindow(int divisionId)
    {
        // RecvResult stays -100000 until the response arrives. 0 opens the team screen and 168
        // shows "not found". Any other result ends the coroutine without changing scene.
        ComDivision.NetMain.SendReqGetDivision(divisionId);
        // Each branch that sees a reply ends with yield break, so the loop repeats only while the
        // result is still the waiting value.
        while(true)
        {
            // レスポンス待ち
            if (ComDivision.NetMain.RecvResult == -100000)
            {
                yield return null;
            }
            else
            {
                if (0 == ComDivision.NetMain.RecvResult)
                {
                    // Same hand-off as the name buttons: sound, fade, then the scene values below.
                    nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

                    GUIFader.StartFadeOut();

                    // 他の師団の参照へ
                    if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
                    {
                        // Arena root returns to the arena ranking, others to the general ranking.
                        nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_ARENA;
                    }
                    else
                    {
                        nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_ALL;
                    }
                    nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.DIVISION_TOP;

                    // リクエストしたdivisionIdを保持しておく.
                    // => どの師団の情報を要求しているのか？の保持。
                    ComDivision.DivLastInfo.m_NowReferDivisionId = divisionId;
                    yield break;
                }
                if (168 == ComDivision.NetMain.RecvResult)
                {
                    // 「該当する師団は見つかりませんでした。」
                    nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_RNK_SEARCH_NOT_FOUND);
                    yield break;
                }
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Return button: leaves the ranking, choosing the next scene from the scene stored in
    /// Initialize.
    /// </summary>
    private void DecideButton_Return()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOff();

        GUIFader.StartFadeOut();

        // Set first; the quest-event branch overrides it with RANKING_ALL_EVENT.
        nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_ALL;

        // Going back to world-map stats also sends a chronology request for that screen.
        if (this.prevScene == nsMenu.MenuData.eScene.WORLD_MAP_STATS)
        {
            nsMenu.MenuData.NextScene = this.prevScene;
            ComWorldMap.SendReqWorldChronology();
        }
        else if (this.prevScene == nsMenu.MenuData.eScene.STRONGHOLD_QUEST
            && nsStronghold.ComStronghold.ReturnToQuestEvent)
        {
            // Returning to an event quest marks the previous scene as the event ranking.
            nsMenu.MenuData.NextScene = this.prevScene;
            nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_ALL_EVENT;
        }
        else
        {
            // Any other origin goes back to the stronghold.
            nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.STRONGHOLD;
        }
    }

	private void DecideButton_Title()
	{
        // The current type is handed to refMenuMain before the sort dialog opens; WaitSort then
        // reads the choice.
        this.refMenuMain.RankingType = this.rankingType;

        // WaitDialog now polls WaitSort each frame until a type is picked or the dialog closes.
        this.dialogState = eDialogState.SORT;

        if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
        {
            // The arena root uses its own sort dialog, whose item index WaitSort adds to
            // ARENA_SINGLE.
            this.refMenuMain.OpenArenaSortDialog();
        }
        else
        {
            this.refMenuMain.OpenSortDialog();
        }
	}

	private void DecideButton_Top10()
	{
		nsStronghold.ComStronghold.Sound.PlaySeButton();

		// 参加者がいなければ実行しない
        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;
		// With no entries loaded the press only plays the sound; the same guard is used by MyRank,
		// JumpRank and both cursors.
		if (rankNum == 0)
		{
			return;
		}
		// pageNumDraw is set to 1 first, so its text "1" is the rank requested.
		this.pageNumDraw = 1;
		this.RequestRank_Rank(pageNumDraw.ToString());
		// The reply then sets the page from the server page number.
		this.bUpdatePageNum = true;
	}

	/// <summary>
	/// My Rank button: refetches the list holding the player and, after the reply, moves to the
	/// half that holds the player's entry.
	/// </summary>
	private void DecideButton_MyRank()
	{
		nsStronghold.ComStronghold.Sound.PlaySeButton();

		// 参加者がいなければ実行しない
        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;
		if (rankNum == 0)
		{
			return;
		}

		this.RequestRank_MyRank();
		// bMyRankSearch makes SearchMyRankAndPageShift look for the player's own id in the reply.
		this.bMyRankSearch = true;
		this.bUpdatePageNum = true;
	}

	/// <summary>
	/// Jump button: opens a text-input dialog offering search by name or by rank; the dialog's
	/// result is handled in WaitInputRank.
	/// </summary>
	private void DecideButton_JumpRank()
	{
		// 参加者がいなければ実行しない
        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;
		if (rankNum == 0)
		{
			return;
		}

		// WaitDialog polls WaitInputRank from the next frame on.
		this.dialogState = eDialogState.INPUT_RANK;
		// Any search sent from the dialog sets the page from its reply.
		this.bUpdatePageNum = true;
		MenuDialog_Base.eButtonType[] buttonTypeList = new MenuDialog_Base.eButtonType[]
		{
			MenuDialog_Base.eButtonType.SEARCH_NAME,	// 名前で検索
			MenuDialog_Base.eButtonType.SEARCH_RANK,	// 順位で検索
		};
		this.refMenuMain.OpenCommonDialogInput(
			MenuDialog_Base.eDialogType.WINDOW_L,
			buttonTypeList
            );

        // Division sorts show their own prompt text.
        int msgno = bDivSort ? (int)nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIVISION_RANKING_SEARCH_DIALOG
                             : (int)nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_SEARCH_DIALOG;
		this.refMenuMain.SetCommonDialogMsg((nsMsgEnum.MsgEnumData.eMsgNum)msgno);
	}

	/// <summary>
	/// Up cursor: moves one drawn page back, wrapping from the first page to the last, and
	/// refetches when the new page lies in another list.
	/// </summary>
	private void DecideButton_CursorUp()
	{
		nsStronghold.ComStronghold.Sound.PlaySeButton();

		// 参加者がいなければ実行しない
        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;
		if (rankNum == 0)
		{
			return;
		}

		bool isPageOver = false;
		// Drawn pages count from 1 to RankingTotalPageNum.
		this.pageNumDraw--;
		// Going up from drawn page 1 wraps to the last page; for example, with a total of 7, page
		// 1 becomes 0 and then 7, and a wrap always refetches.
		if (this.pageNumDraw <= 0)
		{
			this.pageNumDraw += this.refMenuMain.RankingTotalPageNum;
			isPageOver = true;
		}

		// lastRecvPageNum is odd after any reply with entries, so this holds when moving from an
		// odd page to an even one, which belongs to the previous list. Example: after receiving
		// drawn page 3, moving from 4 to 3 stays local, while moving from 3 to 2 refetches.
		bool isChangeRecvPage = (((this.lastRecvPageNum % 2) != 0) && ((this.pageNumDraw % 2) == 0));
		if (isPageOver || isChangeRecvPage)
		{
			// The server page that holds the new drawn page: drawn 2 gives 2 - 1 = 1.
			int pageNum = this.pageNumDraw - (this.pageNumDraw / 2);
			this.RequestRank_Page(pageNum);
			this.bUpdatePageNum = true;
			// An even target is the second half, so UpdateRecvData adds one after computing the
			// page: server page 1 gives 1 * 2 - 1 = 1, then 2.
			if ((this.pageNumDraw % 2) == 0)
			{
				this.bUpdatePageUp = true;
			}

            if (bDivSort)
            {
    			// Emptying the list makes OnGUI draw no rows and SetDrawClassIcon hide every class
    			// icon until the reply arrives, so no old entries appear under the new page
    			// number.
    			this.refMenuMain.RankDivisionList.Clear();
                this.refMenuMain.RankDivisionList.Capacity = 0;
            }
            else
            {
                this.refMenuMain.RankAllList.Clear();
                this.refMenuMain.RankAllList.Capacity = 0;
            }
		}
		else
		{
			// Same list, other half: only the display is redrawn.
			this.UpdateNextData();
		}

		// Class icons are redrawn here because UpdateNextData does not redraw them after
		// ResetDisplay.
		SetDrawClassIcon();
	}

	/// <summary>
	/// Down cursor: moves one drawn page forward, wrapping from the last page to 1, and refetches
	/// when the new page lies in another list.
	/// </summary>
	private void DecideButton_CursorLow()
	{
		nsStronghold.ComStronghold.Sound.PlaySeButton();

		// 参加者がいなければ実行しない
        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;
		if (rankNum == 0)
		{
			return;
		}

		// Past the last drawn page the view wraps back to page 1.
		this.pageNumDraw++;
		if (this.pageNumDraw > this.refMenuMain.RankingTotalPageNum)
		{
			this.pageNumDraw = 1;
		}

		// Two or more drawn pages away from the last received page means another list. Example:
		// after receiving drawn page 3, moving from 3 to 4 has a distance of 1 and stays local,
		// while moving from 4 to 5 has a distance of 2 and asks for server page 5 - 2 = 3.
		bool isNextPageOver = System.Math.Abs(this.pageNumDraw - this.lastRecvPageNum) >= 2;
		// An odd target with an odd last-received page also refetches; this covers moves that land
		// back on an odd page without reaching a distance of 2.
		bool isChangeRecvPage = (((this.pageNumDraw % 2) != 0) && ((this.lastRecvPageNum % 2) != 0));
		if (isNextPageOver || isChangeRecvPage)
		{
            // ceil(pageNumDraw / 2) in integer form; bUpdatePageUp is not needed because a forward
            // move into a new list lands on its odd first half.
            int pageNum = this.pageNumDraw - (this.pageNumDraw / 2);
			this.RequestRank_Page(pageNum);
			this.bUpdatePageNum = true;

            // Emptying the list hides rows and class icons until the reply arrives.
            if (bDivSort)
            {
    			this.refMenuMain.RankDivisionList.Clear();
    			this.refMenuMain.RankDivisionList.Capacity = 0;
            }
            else
            {
                this.refMenuMain.RankAllList.Clear();
                this.refMenuMain.RankAllList.Capacity = 0;
            }
		}
		else
		{
			// Same list, other half: only the display is redrawn.
			this.UpdateNextData();
		}

		// Class icons are redrawn for the new half or cleared for the emptied list.
		SetDrawClassIcon();
	}

	#endregion // ボタン処理

	#region // ダイアログ処理

	/// <summary>
	/// Returns true while this screen's dialog flow is pending, which makes Update skip button
	/// updates; it also moves dialogState back to NONE when the current dialog finishes.
	/// </summary>
	private bool WaitDialog()
	{
		// Any dialog state other than NONE counts as pending until its Wait method reports it is
		// done.
		bool isRet = true;

		bool bDialogClose = false;

		if (dialogState == eDialogState.INPUT_RANK)
		{	// プロフィール検索中
			bDialogClose = this.WaitInputRank();
		}
		else if (dialogState == eDialogState.SEARCHING)
		{
			bDialogClose = this.WaitSearching();
		}
		else if (dialogState == eDialogState.SORT)
		{	// ソート種類選択中
			bDialogClose = this.WaitSort();
		}
		else if (dialogState == eDialogState.CAUTION)
		{	// 注意事項ダイアログ待ち中
			bDialogClose = this.WaitCaution();
		}
		else
		{
			// No dialog: nothing pending, unless a search is still flagged below.
			isRet = false;
		}

		// 検索中ならばダイアログを再度表示する
		if (this.bSearching == true)
		{
		    // After a search, the input dialog reports CLOSE; switching to SEARCHING lets Update
		    // open the waiting dialog, and WaitSearching is polled from then on.
		    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
			{
                dialogState = eDialogState.SEARCHING;
		    }
            // A flagged search keeps the screen blocked even when the Wait method reported done,
            // so dialogState is not reset to NONE.
            isRet = true;
		}
        else if (bDialogClose)
        {	// ダイアログ終わりにしてもらう
            // Only a finished dialog with no search pending frees the screen.
            dialogState = eDialogState.NONE;
            isRet = false;
        }

		return isRet;
	}

	/// <summary>
	/// Returns true when the input dialog's job is done, meaning a search was sent or the dialog
	/// closed.
	/// </summary>
	private bool WaitInputRank()
	{
		// The typed text is sent as is for a name search.
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_SEARCH_NAME)
		{	// 名前から検索
			this.RequestRank_Name(MenuDialogCommon.InputText);
			this.bSearching = true;
			return true;
		}
		else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_SEARCH_RANK)
		{	// 順位から検索
			// An unparsable entry keeps the dialog open (false) and flags a failure; the caution
			// dialog follows once UpdateRecvData sees Result CLOSE.
			if (nsMenu.MenuData.GetRankingSearchNum(MenuDialogCommon.InputText, out this.searchRankNum))
			{
				this.RequestRank_Rank(this.searchRankNum.ToString());
				this.bSearching = true;
				return true;
			}
			else
			{
                // Also blocks the caution check until the dialog reports CLOSE.
                this.bFailedSearch = true;
				return false;
			}
		}
		else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_RETURN)
		{	// 戻るボタンが押された
			// The return press alone does not end this state; it ends when the dialog later
			// reports CLOSE.
			return false;
		}
		else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
		{	// ダイアログ閉じられた
			return true;
		}

		// No result yet: keep waiting.
		return false;
	}

	/// <summary>
	/// Returns true when the search request has finished or the user cancelled it.
	/// </summary>
	private bool WaitSearching()
	{
		bool bDivSort = IsDivisionSort();

		// ランキング検索終わった
		if (this.refMenuNetMain.GetQueCount() == 0)
		{
			// An empty queue means the reply has already been handled by UpdateRecvData, so the
			// waiting dialog is closed.
			this.refMenuMain.CloseCommonDialog();
			return true;
		}
		else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL)
		{	// 通信キャンセル
			// Marks the queued request kind for cancelling: division sorts cancel
			// RANKING_GET_DIVISION, others RANKING_GET_ALL.
			this.refMenuMain.CancelCueueType = bDivSort ? nsMenu.eMenuNetParamType.RANKING_GET_DIVISION : nsMenu.eMenuNetParamType.RANKING_GET_ALL;
			return true;
		}

		// Request still queued and no cancel yet.
		return false;
	}

	/// <summary>
	/// Returns true once a ranking type has been chosen and requested, or the sort dialog closed
	/// without a choice.
	/// </summary>
	private bool WaitSort()
	{
		// A non-negative SelectItemNo means an entry was picked.
		if (MenuDialogSortRanking.SelectItemNo >= 0)
		{
            if (nsMenu.MenuData.RootScene == nsMenu.MenuData.eScene.RANKING_ARENA)
            {
                // Arena types are consecutive from ARENA_SINGLE; for example, item 2 gives
                // ARENA_SINGLE + 2.
                this.rankingType = (nsMenu.MenuData.eRankingType)((int)nsMenu.MenuData.eRankingType.ARENA_SINGLE + MenuDialogSortRanking.SelectItemNo);
            }
            else
            {
			    // Outside the arena, the sort dialog maps its own selection to a type.
			    this.rankingType = MenuDialogSortRanking.getRankingType_ByStrongHold();
            }

			// The new type first shows the list holding the player; title, column images and
			// recruiting icons switch at once, while rows and digits follow the reply.
			this.RequestRank_MyRank();
			this.bUpdatePageNum = true;

			this.SetDrawTitle(true);
			this.SetDrawItem();
			this.SetDrawDivisionMemberIcon();

			return true;
		}
		else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
		{
			// Closed without a choice: the type stays as it was.
			return true;
		}

		return false;
	}

	/// <summary>
	/// The caution dialog has only an OK button; pressing it returns the screen to NONE.
	/// </summary>
	bool WaitCaution()
	{
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
		{	// OKが押された
			return true;
		}
		return false;
	}

	#endregion // ダイアログ処理

	#region // 受け取ったデータを解析して、すぐ表示可能なデータを作成

	/// <summary>
	/// Applies a finished ranking reply: it takes the rank from the reply, recomputes the drawn
	/// page, moves to the half holding the searched rank or the player's entry, and redraws
	/// everything.
	/// </summary>
	private void UpdateRecvData()
	{
        // A failed search shows the caution dialog only after the current dialog reports CLOSE,
        // and returns without reading any reply this frame.
        if (this.bFailedSearch && MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
        {
            this.OpenCautionDialog();
			this.bFailedSearch = false;
            return;
        }

        // Nothing is done until the current request in the menu queue is complete.
        if (this.refMenuNetMain.GetCurrentCueComplete() == false)
        {	// 何も受け取ってない
            return;
        }

        // Completed requests of other kinds belong to other screens and are ignored.
        if (this.refMenuNetMain.GetCurrentCueType() != (int)nsMenu.eMenuNetParamType.RANKING_GET_ALL
			&& this.refMenuNetMain.GetCurrentCueType() != (int)nsMenu.eMenuNetParamType.RANKING_GET_DIVISION
            && this.refMenuNetMain.GetCurrentCueType() != (int)nsMenu.eMenuNetParamType.RANKING_GET_ARENA
            && this.refMenuNetMain.GetCurrentCueType() != (int)nsMenu.eMenuNetParamType.RANKING_GET_ARENA_DIVISION)
        {	// ランキング情報ではない
            return;
        }

        // The reply's rank is taken as the rank to look for on the page.
        this.searchRankNum = this.refMenuMain.RankingRank;

        // A positive rank also arms the own-entry search, which runs only if no entry matches the
        // rank.
        if (this.searchRankNum > 0)
        {
            this.bMyRankSearch = true;
        }
		else
		{
			// A rank of zero or less counts as a failed search. Unless the reply marks the ranking
			// as not yet aggregated, nothing else is updated and the caution dialog follows.
			this.bFailedSearch = true;
            // For a ranking that is not yet aggregated, the page is still drawn, but with the
            // prize icons hidden first.
            if (!this.refMenuMain.RankingNotAggrigateFlag)
            {
                return;
            }
            // 集計が更新されていない場合
            SetDrawPrizeIcon(false);
		}

        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;

		// Page recomputation only happens when a button or initializer asked for it; plain page
		// refetches keep pageNumDraw.
		if (this.bUpdatePageNum == true)
		{
            if (rankNum > 0)
            {
                // Server page to first drawn page: RankingPageNum 4 gives drawn page 7.
                this.pageNumDraw = this.refMenuMain.RankingPageNum * 2 - 1;
            }
            else
            {
                // An empty reply shows page 0.
                this.pageNumDraw = 0;
            }

			// Remembered for the cursor buttons' next decision.
			this.lastRecvPageNum = this.pageNumDraw;

			this.bUpdatePageNum = false;
			// Set by the up cursor for an even target: drawn page 7 becomes 8.
			if (this.bUpdatePageUp == true)
			{
				this.pageNumDraw++;

				this.bUpdatePageUp = false;
			}
		}

		// The rank search runs first and clears bMyRankSearch on a match, so the own-id search
		// only moves the page when the searched rank was not found in the list.
		this.SearchRankAndPageShift();
		this.SearchMyRankAndPageShift();

		// Redraws digits, icons, title and time for the page chosen above.
		this.ResetDisplay();
	}

    /// <summary>
    /// Redraws every part of the screen that depends on the current list and page: arrows, page
    /// counters, rows, icons, title and update time.
    /// </summary>
    private void ResetDisplay()
    {
		// Arrows are enabled and shown only when there is more than one drawn page.
		if(this.refMenuMain.RankingTotalPageNum > 1)
		{
			SetDrawButtonArrow(true);
		}
		else
		{
			SetDrawButtonArrow(false);
        }

        // Page counters show pageNumDraw over RankingTotalPageNum, and the total entry count is
        // shown beside them.
        this.refFlashUI.SetScoreNumber(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.CURRENT_PAGE_NO], this.pageNumDraw);
        this.refFlashUI.SetScoreNumber(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.ALL_PAGE_NUM], this.refMenuMain.RankingTotalPageNum);
        this.refFlashUI.SetScoreNumber(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.ALL_NUMBER], this.refMenuMain.RankingTotalNum);
        
        // Each helper reads the same half of the list that OnGUI draws.
        SetDrawScore();
        SetDrawDivisionMemberIcon();
        SetDrawClassIcon();
        SetDrawPrizeIcon(true);
        SetDrawAllNumber();

        SetDrawTitle(true);
		
        // The aggregate time is shown as a one-hour window; for example, an aggregate at 14:00
        // gives "14:00～15:00".
        strUpdateTime = nsCommon.Common.FromUnixTime(refMenuMain.RankingAggregateTime).ToString("HH:mm");
        string updateEndTime = nsCommon.Common.FromUnixTime(refMenuMain.RankingAggregateTime).AddHours(1.0).ToString("HH:mm");

        // The window text is placed at 更新時間_X and 更新時間_Y.
        this.msgUpdateTime.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_UPDATE_TIME, this.更新時間_X, this.更新時間_Y, new object[] { strUpdateTime + "～" + updateEndTime});
    }

	/// <summary>
	/// Redraws after a cursor move within the list already held: a full ResetDisplay followed by a
	/// second pass over rank and point digits for the new half.
	/// </summary>
	private void UpdateNextData()
	{
        ResetDisplay();

        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;

        int rank = 0;
        long point = 0;

        // Division sorts use the DIV_POINT slots, others the POINT slots; row slot n adds n to
        // either base.
        int pointId = bDivSort ? (int)nsMenu.MenuData.eResourceRankingScore.DIV_POINT_1 : (int)nsMenu.MenuData.eResourceRankingScore.POINT_1;

		// Same half selection as OnGUI; an empty list gives no rows.
		int start = (this.pageNumDraw % 2 == 0) ? ITEM_DRAW_NUM : 0;
		int end = (rankNum == 0) ? 0 : start + ITEM_DRAW_NUM;
        int loop = 0;
        for (int count = start; count < end; count++)
        {
            if(bDivSort)
            {
                rank = this.refMenuMain.RankDivisionList[count].rank;
            }
            else
            {
			    rank = this.refMenuMain.RankAllList[count].rank;
            }
            // A rank of zero or less hides that row's rank digits.
            if (rank > 0)
            {
                this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.RANK_1 + loop], true);
                this.refFlashUI.SetScoreNumber(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.RANK_1 + loop], rank);
            }
            else
            {
                this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.RANK_1 + loop], false);
            }

            if (bDivSort)
            {
                point = (long)(this.refMenuMain.RankDivisionList[count].point);
            }
            else
            {
			    point = this.refMenuMain.RankAllList[count].point;
            }
            // Negative points hide the row's points; zero is shown.
            if (point >= 0)
            {
                this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[pointId + loop], true);
                this.refFlashUI.SetScoreNumber(this.refDispMain.ResourceListRankingScore[pointId + loop], point);

				// Ten or more digits, for example 1,234,567,890, get spacing 10 and smaller values
				// get 12.
				if (point >= DIGIT_OVER_NUM)
				{
					this.refFlashUI.SetScoreSpaceSize(this.refDispMain.ResourceListRankingScore[pointId + loop], 10);
				}
				else
				{
					this.refFlashUI.SetScoreSpaceSize(this.refDispMain.ResourceListRankingScore[pointId + loop], 12);
				}
            }
            else
            {
                // A negative point hides this row's slot in both point sets.
                this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[pointId + loop], false);

                if (bDivSort)
                {
                    this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.POINT_1 + loop], false);
                }
                else
                {
                    this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.DIV_POINT_1 + loop], false);
                }
            }

            loop++;
        }

        // Recruiting and prize icons are redrawn for the new half.
        SetDrawDivisionMemberIcon();
        SetDrawPrizeIcon(true);
	}

	/// <summary>
	/// Moves the drawn page to the second half when the searched rank sits at index 5 or later in
	/// the list.
	/// </summary>
	private void SearchRankAndPageShift()
	{
		// Zero or negative means no rank search is pending.
		if (this.searchRankNum <= 0)
		{
			return;
		}
        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;

		int rank = 0;
		// Linear scan of the whole list; only the first entry with the rank counts.
		for (int i = 0; i < rankNum; ++i)
		{
            if (bDivSort)
            {
                rank = this.refMenuMain.RankDivisionList[i].rank;
            }
            else
            {
			    rank = this.refMenuMain.RankAllList[i].rank;
            }
			if (rank == this.searchRankNum)
			{
				// The page set by UpdateRecvData is the odd first half, so an entry at index 7 on
				// drawn page 3 moves the view to 4.
				if (i >= ITEM_DRAW_NUM)
				{
					this.pageNumDraw++;
				}
				// Both searches end once the rank is found.
				this.searchRankNum = -1;
				this.bMyRankSearch = false;
				break;
			}
		}

		return;
	}

	/// <summary>
	/// Moves to the second half when the player's own entry, or own division in division sorts,
	/// sits at index 5 or later.
	/// </summary>
	private void SearchMyRankAndPageShift()
	{
		// Runs only after My Rank or a reply with a positive rank armed it.
		if (this.bMyRankSearch != true)
		{
			return;
		}

        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;

        // Division sorts match by the player's division id, others by user id.
        int loginId = 0;
        if (bDivSort)
        {
            loginId = ComDivision.GetMyDivisionId();
        }
        else
        {
            loginId = nsCommon.ComUser.ComUserGetUserId();
        }
		int rankId = 0;
		for (int i = 0; i < rankNum; ++i)
		{
            if (bDivSort)
            {
                rankId = this.refMenuMain.RankDivisionList[i].divisionId;
            }
            else
            {
			    rankId = this.refMenuMain.RankAllList[i].id;
            }
			if (rankId == loginId)
			{
				// Same half shift as the rank search.
				if (i >= ITEM_DRAW_NUM)
				{
					this.pageNumDraw++;
				}
				// With no match the flag stays set, and the search runs again on the next reply.
				this.bMyRankSearch = false;
				break;
			}
		}

		return;
	}

	/// <summary>
	/// Sets the title area: an image per ranking type, or the event name as text for EVENT.
	/// </summary>
	private void SetDrawTitle(bool bDrawFlag)
	{
		if (bDrawFlag == true)
		{
			// EVENT has no title image of its own, so its name is drawn as text instead.
			if(rankingType == nsMenu.MenuData.eRankingType.EVENT)
			{	// イベントランキング
				// The title slot receives -1, the value the hiding paths in this class use.
				this.refFlashUI.ReplaceImageTex(
					this.refDispMain.ResourceListRankingPart[(int)nsMenu.MenuData.eResourceRankingPart.BASE],
					titleImageIdList[(int)nsMenu.MenuData.eRankingType.FAME - 1],
					-1
				);

				// A null event name leaves the earlier text in place; size, colour and anchor are
				// still set.
				if(this.refMenuMain.RankingEventName != null)
				{
					this.msgTitleName.SetMessage(this.refMenuMain.RankingEventName, this.タイトル名_X, this.タイトル名_Y);
				}
				
				// White, size 20, centred on タイトル名_X and タイトル名_Y.
				this.msgTitleName.SetDispSize(20);
				this.msgTitleName.SetMsgColor(255, 255, 255, 255);
				this.msgTitleName.SetMsgAnchor(TextAnchor.MiddleCenter);
				this.msgTitleName.SetDrawFlag(bDrawFlag);
			}
			else
			{	// 普通の場合
				// Any event text from an earlier type is hidden.
				this.msgTitleName.SetDrawFlag(false);
				// titleImageIdList[FAME - 1] serves as the slot id, and the entry at rankingType -
				// 1 is the image placed in it.
				this.refFlashUI.ReplaceImageTex(
					this.refDispMain.ResourceListRankingPart[(int)nsMenu.MenuData.eResourceRankingPart.BASE],
					titleImageIdList[(int)nsMenu.MenuData.eRankingType.FAME - 1],
					titleImageIdList[(int)rankingType - 1]
				);
			}
		}
		else
		{	// 表示不要の場合
			// Only the text is hidden; the title image is left as it is.
			this.msgTitleName.SetDrawFlag(false);
		}
	}

	/// <summary>
	/// Switches the column header for the ranking type: it plays the type's animation and places
	/// its image in the division-name or user-name slot.
	/// </summary>
	private void SetDrawItem()
	{
		int resourceId = this.refDispMain.ResourceListRankingPart[(int)nsMenu.MenuData.eResourceRankingPart.ITEM];

        // Index is rankingType - 1, the same offset used by the title lists.
        this.refFlashUI.PlayAnimeOnce(
            resourceId,
            (short)itemAnimeIdList[(int)rankingType - 1]
        );

        // The header slot follows IsDivisionSort, so the arena division types that use RankAllList
        // get the user-name slot.
        if (IsDivisionSort())
		{	// 師団描画
			this.refFlashUI.ReplaceImageTex(
				resourceId,
				(int)nsMenu.MenuData.TABLE_ITEM.DIVISION_NAME,
				itemImageIdList[(int)rankingType - 1]
			);
		}
		else
		{	// その他描画
			this.refFlashUI.ReplaceImageTex(
				resourceId,
				(int)nsMenu.MenuData.TABLE_ITEM.USER_NAME,
				itemImageIdList[(int)rankingType - 1]
			);
		}
	}

	/// <summary>
	/// Shows a recruiting icon on each division row whose recruitingFlg is positive, and clears the
	/// icon on all other rows.
	/// </summary>
	private void SetDrawDivisionMemberIcon()
	{
		int resourceId = this.refDispMain.ResourceListRankingPart[(int)nsMenu.MenuData.eResourceRankingPart.ITEM];

        bool bDivSort = IsDivisionSort();
        // Outside division sorts rankNum is 0, so invitFlag stays -1 and all five recruiting icons
        // are cleared.
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : 0;

		short invitFlag = -1;
		// start walks the drawn half; for example, drawn page 2 reads RankDivisionList[5] to [9]
		// for rows 0 to 4.
		int start = (this.pageNumDraw % 2 == 0) ? ITEM_DRAW_NUM : 0;
		for (int loop = 0; loop < ITEM_DRAW_NUM; loop++)
		{
            if (rankNum > 0 && bDivSort)
            {
			    invitFlag = this.refMenuMain.RankDivisionList[start].recruitingFlg;
            }

			if (invitFlag > 0)
			{	// 募集中
				// A recruiting row gets the image of the first list entry in its own slot.
				this.refFlashUI.ReplaceImageTex(
					resourceId,
					DivMemberImageIdList[loop],
					this.DivMemberImageIdList[0]
				);
			}
			else
			{	// 非募集中
				// -1 clears the row's slot.
				this.refFlashUI.ReplaceImageTex(
					resourceId,
					DivMemberImageIdList[loop],
					-1
				);
			}
			// List index and row slot advance together.
			start++;
		}
	}

	/// <summary>
	/// Shows or clears the prize icon of each of the five rows; when showing, the icon is chosen
	/// from the row's rank and the tier table of the current ranking type.
	/// </summary>
	private void SetDrawPrizeIcon(bool flag)
	{
		int resourceId = this.refDispMain.ResourceTrophy;

		if (flag == true)
		{
            bool bDivSort = IsDivisionSort();
            int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;

            // rank stays -1 when the list is empty, and the tier lookup receives that value for
            // every row.
            int rank = -1;
			int start = (this.pageNumDraw % 2 == 0) ? ITEM_DRAW_NUM : 0;
			for (int loop = 0; loop < ITEM_DRAW_NUM; loop++)
			{
				if (rankNum > 0)
				{
                    if (bDivSort)
                    {
                        rank = this.refMenuMain.RankDivisionList[start].rank;
                    }
                    else
                    {
					    rank = this.refMenuMain.RankAllList[start].rank;
                    }
				}

				// ぽんこつロジック発動
				if (rankingType == nsMenu.MenuData.eRankingType.FAME)
				{
					// Each ranking type has its own tier function; the four arena types all use
					// ChangeTexturePrizeIcon_ArenaSingle, and types not listed leave their slots
					// untouched.
					this.ChangeTexturePrizeIcon_Fame(rank, loop);
				}
				else if (rankingType == nsMenu.MenuData.eRankingType.DIVISION)
				{
					this.ChangeTexturePrizeIcon_Division(rank, loop);
				}
				else if (rankingType == nsMenu.MenuData.eRankingType.DISCOVERY_BOSS)
				{
					this.ChangeTexturePrizeIcon_DiscoveryBoss(rank, loop);
				}
				else if (rankingType == nsMenu.MenuData.eRankingType.GET_MEDAL)
				{
					this.ChangeTexturePrizeIcon_GetMedal(rank, loop);
				}
				else if (rankingType == nsMenu.MenuData.eRankingType.KILL_BOSS)
				{
					this.ChangeTexturePrizeIcon_KillBoss(rank, loop);
				}
				else if (rankingType == nsMenu.MenuData.eRankingType.EVENT)
				{
					this.ChangeTexturePrizeIcon_Event(rank, loop);
				}
				else if (rankingType == nsMenu.MenuData.eRankingType.COMBUT_POWER)
				{
					this.ChangeTexturePrizeIcon_CombutPower(rank, loop);
				}
                else if (rankingType == nsMenu.MenuData.eRankingType.ARENA_SINGLE)
                {
                    this.ChangeTexturePrizeIcon_ArenaSingle(rank, loop);
                }
                else if (rankingType == nsMenu.MenuData.eRankingType.ARENA_DIVISION)
                {
                    this.ChangeTexturePrizeIcon_ArenaSingle(rank, loop);
                }
                else if (rankingType == nsMenu.MenuData.eRankingType.ARENA_IN_DIVISION)
                {
                    this.ChangeTexturePrizeIcon_ArenaSingle(rank, loop);
                }
                else if (rankingType == nsMenu.MenuData.eRankingType.ARENA_ACE_DIVISION)
                {
                    this.ChangeTexturePrizeIcon_ArenaSingle(rank, loop);
                }

				start++;
			}
		}
		else
		{
            // Hiding clears all five trophy slots with -1, as Initialize does on entry.
            for (int loop = 0; loop < ITEM_DRAW_NUM; loop++)
            {
			    this.refFlashUI.ReplaceImageTex(
				    resourceId,
				    nsMenu.MenuData.prizeTexList[loop],
				    -1
				    );
            }
		}
	}
	/// <summary>
	/// Picks the fame prize icon for one row from RankingTotalFame's tiers and writes it into that
	/// row's trophy slot.
	/// </summary>
	private void ChangeTexturePrizeIcon_Fame(int rank, int itemNo)
	{
		int resourceId = this.refDispMain.ResourceTrophy;

		int texArrayId = -1;
		// RankingData.find maps a rank to a tier index; -1 leaves the slot empty, and tiers
		// outside 0 to 4 log a warning and also leave it empty.
		nsStronghold.RankingData ranking = nsStronghold.ComStronghold.RankingTotalFame;
		if (ranking != null)
		{
			switch(ranking.find(rank))
			{
				case -1:
				break;
				// Fame has five tiers; the other non-event types use three.
				case 0:
					texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TICKET_GOLD;
				break;
				case 1:
					texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_FIVE;
				break;
				case 2:
					texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_GOLD;
				break;
				case 3:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_BRONCE;
				break;
				case 4:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_WOOD;
				break;
				default:
					nsCommon.ComDebugLog.LogWarning( "Ranking IconFailed." );
				break;
			}
		}

		// The slot is always written, so a row without a tier is cleared rather than keeping the
		// icon from the previous page.
		this.refFlashUI.ReplaceImageTex(
			resourceId,
			nsMenu.MenuData.prizeTexList[itemNo],
			texArrayId
			);
	}

	/// <summary>
	/// Division prize icon for one row: three tiers from RankingTotalDivision, using the same
	/// empty-slot rules as the fame version.
	/// </summary>
	private void ChangeTexturePrizeIcon_Division(int rank, int itemNo)
	{
		int resourceId = this.refDispMain.ResourceTrophy;

		int texArrayId = -1;
		nsStronghold.RankingData ranking = nsStronghold.ComStronghold.RankingTotalDivision;
		if (ranking != null)
		{
			switch(ranking.find(rank))
			{
				case -1:
				break;
				case 0:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_GOLD;
				break;
				case 1:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_BRONCE;
				break;
				case 2:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_WOOD;
				break;
				default:
					nsCommon.ComDebugLog.LogWarning( "Ranking IconFailed." );
				break;
			}
		}

		this.refFlashUI.ReplaceImageTex(
			resourceId,
			nsMenu.MenuData.prizeTexList[itemNo],
			texArrayId
			);
	}

	/// <summary>
	/// Boss-discovery prize icon for one row: three tiers from RankingTotalFindBoss.
	/// </summary>
	private void ChangeTexturePrizeIcon_DiscoveryBoss(int rank, int itemNo)
	{
		int resourceId = this.refDispMain.ResourceTrophy;

		int texArrayId = -1;
		nsStronghold.RankingData ranking = nsStronghold.ComStronghold.RankingTotalFindBoss;
		if (ranking != null)
		{
			switch(ranking.find(rank))
			{
				case -1:
				break;
				case 0:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_GOLD;
				break;
				case 1:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_BRONCE;
				break;
				case 2:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_WOOD;
				break;
				default:
					nsCommon.ComDebugLog.LogWarning( "Ranking IconFailed." );
				break;
			}
		}

		this.refFlashUI.ReplaceImageTex(
			resourceId,
			nsMenu.MenuData.prizeTexList[itemNo],
			texArrayId
			);
	}

	/// <summary>
	/// Medal-count prize icon for one row: three tiers from RankingTotalMedal.
	/// </summary>
	private void ChangeTexturePrizeIcon_GetMedal(int rank, int itemNo)
	{
		int resourceId = this.refDispMain.ResourceTrophy;

		int texArrayId = -1;
		nsStronghold.RankingData ranking = nsStronghold.ComStronghold.RankingTotalMedal;
		if (ranking != null)
		{
			switch(ranking.find(rank))
			{
				case -1:
				break;
				case 0:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_GOLD;
				break;
				case 1:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_BRONCE;
				break;
				case 2:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_WOOD;
				break;
				default:
					nsCommon.ComDebugLog.LogWarning( "Ranking IconFailed." );
				break;
			}
		}

		this.refFlashUI.ReplaceImageTex(
			resourceId,
			nsMenu.MenuData.prizeTexList[itemNo],
			texArrayId
			);
	}

	/// <summary>
	/// Boss-kill prize icon for one row: three tiers from RankingTotalKillBoss.
	/// </summary>
	private void ChangeTexturePrizeIcon_KillBoss(int rank, int itemNo)
	{
		int resourceId = this.refDispMain.ResourceTrophy;

		int texArrayId = -1;
		nsStronghold.RankingData ranking = nsStronghold.ComStronghold.RankingTotalKillBoss;
		if (ranking != null)
		{
			switch(ranking.find(rank))
			{
				case -1:
				break;
				case 0:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_GOLD;
				break;
				case 1:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_BRONCE;
				break;
				case 2:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_WOOD;
				break;
				default:
					nsCommon.ComDebugLog.LogWarning( "Ranking IconFailed." );
				break;
			}
		}

		this.refFlashUI.ReplaceImageTex(
			resourceId,
			nsMenu.MenuData.prizeTexList[itemNo],
			texArrayId
			);
	}

	/// <summary>
	/// Event prize icon for one row, taken from the event's reward bands when they are loaded, and
	/// otherwise from RankingEvent's tiers.
	/// </summary>
	private void ChangeTexturePrizeIcon_Event(int rank, int itemNo)
	{
		int resourceId = this.refDispMain.ResourceTrophy;
		int texArrayId = -1;

		// Reward bands take priority: the first band with rankFrom <= rank <= rankTo decides the
		// icon by its position in rewardList.
		if( nsStronghold.ComStronghold.EventBattleDetail != null
			&& nsStronghold.ComStronghold.EventBattleDetail.rewardList != null)
		{	// イベント情報が取得できた場合
			for (int i = 0; i < nsStronghold.ComStronghold.EventBattleDetail.rewardList.Length; i++)
			{
				if (nsStronghold.ComStronghold.EventBattleDetail.rewardList[i].rankFrom <= rank
					&& rank <= nsStronghold.ComStronghold.EventBattleDetail.rewardList[i].rankTo)
				{
                    // Band position to icon: 0 to 3 are medals, 4 and 5 trophies, and 6 or later
                    // TROPHY_WOOD; for example, a rank inside band 2 shows MEDAL_BRONZE.
                    switch (i)
                    {
	                    case 0: // 1位
		                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.MEDAL_GOLD;
		                    break;
	                    case 1: // 2位
						    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.MEDAL_SILVER;
		                    break;
	                    case 2: // 3位
						    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.MEDAL_BRONZE;
		                    break;
	                    case 3: // 4位
						    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.MEDAL_BRONZE2;
		                    break;
	                    case 4:
                            texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_GOLD;
		                    break;
	                    case 5:
                            texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_BRONCE;
		                    break;
	                    default:
                            texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_WOOD;
		                    break;
                    }
                    // Stops at the first matching band; with no match the slot is cleared.
                    break;
				}
			}
		}
		else if (nsStronghold.ComStronghold.RankingEvent != null)
		{
			// Without bands, RankingEvent.find is used; unlike the other types, unknown tiers map
			// to TROPHY_WOOD instead of logging a warning.
			switch(nsStronghold.ComStronghold.RankingEvent.find(rank))
			{
				case -1:
				break;
				case 0:	// 1位
				    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.MEDAL_GOLD;
                    break;
                case 1:
				    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.MEDAL_SILVER;
                    break;
                case 2:
				    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.MEDAL_BRONZE;
                    break;
                case 3:
				    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.MEDAL_BRONZE2;
                    break;
                case 4:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_GOLD;
                    break;
                case 5:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_BRONCE;
                    break;
                default:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_WOOD;
                    break;
			}
		}

		this.refFlashUI.ReplaceImageTex(
			resourceId,
			nsMenu.MenuData.prizeTexList[itemNo],
			texArrayId
			);
	}
	
	/// <summary>
	/// Combat-power prize icon for one row: three tiers from RankingTotalCombutPower.
	/// </summary>
	private void ChangeTexturePrizeIcon_CombutPower(int rank, int itemNo)
	{
		int resourceId = this.refDispMain.ResourceTrophy;

		int texArrayId = -1;
		nsStronghold.RankingData ranking = nsStronghold.ComStronghold.RankingTotalCombutPower;
		if (ranking != null)
		{
			switch(ranking.find(rank))
			{
				case -1:
				break;
				case 0:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_GOLD;
				break;
				case 1:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_BRONCE;
				break;
				case 2:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_WOOD;
				break;
				default:
					nsCommon.ComDebugLog.LogWarning( "Ranking IconFailed." );
				break;
			}
		}

		this.refFlashUI.ReplaceImageTex(
			resourceId,
			nsMenu.MenuData.prizeTexList[itemNo],
			texArrayId
			);
	}

    /// <summary>
    /// Prize icon for all arena types, using RankingTotalCombutPower's tiers with the same
    /// three-tier mapping.
    /// </summary>
    private void ChangeTexturePrizeIcon_ArenaSingle(int rank, int itemNo)
    {
        int resourceId = this.refDispMain.ResourceTrophy;

        int texArrayId = -1;
        nsStronghold.RankingData ranking = nsStronghold.ComStronghold.RankingTotalCombutPower;
        if (ranking != null)
        {
            switch (ranking.find(rank))
            {
                case -1:
                    break;
                case 0:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_GOLD;
                    break;
                case 1:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_BRONCE;
                    break;
                case 2:
                    texArrayId = (int)nsMenu.MenuData.TEX_ARRAY.TROPHY_WOOD;
                    break;
                default:
                    nsCommon.ComDebugLog.LogWarning("Ranking IconFailed.");
                    break;
            }
        }

        this.refFlashUI.ReplaceImageTex(
            resourceId,
            nsMenu.MenuData.prizeTexList[itemNo],
            texArrayId
            );
    }

    /// <summary>
    /// Shows each row's class icon from its rankCategory, choosing own-country or enemy-country
    /// textures by comparing the row's country with the player's nationality.
    /// </summary>
    private void SetDrawClassIcon()
	{
        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;

		// rank holds rankCategory here; it stays 0 with an empty list, so every slot is cleared.
		int rank = 0;
		int start = (this.pageNumDraw % 2 == 0) ? ITEM_DRAW_NUM : 0;
		// Unlike OnGUI, end does not drop to 0 for an empty list; the rankNum > 0 check guards the
		// reads instead.
		int end = start + ITEM_DRAW_NUM;
		int loop = 0;
		int pointObjId = this.refDispMain.ResourceListRankingPart[(int)nsMenu.MenuData.eResourceRankingPart.ITEM];
        int country = 0;
		for (int count = start; count < end; count++)
		{
			if (rankNum > 0)
			{
                rank = bDivSort ? this.refMenuMain.RankDivisionList[count].rankCategory : this.refMenuMain.RankAllList[count].rankCategory;
			}
			// A category of zero or less clears the slot.
			if (rank > 0)
			{
                country = bDivSort ? this.refMenuMain.RankDivisionList[count].currentCountry : this.refMenuMain.RankAllList[count].country;

                // Rows from another country use classEnemyCountryTexList and the player's own
                // country uses classMyCountryTexList; both are indexed by rankCategory - 1, so
                // category 3 reads entry 2.
                if ((byte)nsCommon.ComUser.ComUserGetNationality() != country)
                {
                    if (bDivSort)
                    {
                        // The last argument passes the row slot 0 to 4 along with the image.
                        this.refFlashUI.ReplaceImageOtherTex(pointObjId,
                            classImageIdListDivision[loop],
                            nsMenu.MenuData.classEnemyCountryTexList[this.refMenuMain.RankDivisionList[count].rankCategory - 1],
                            loop);
                    }
                    else
                    {
                        this.refFlashUI.ReplaceImageOtherTex(pointObjId,
                            classImageIdList[loop],
                            nsMenu.MenuData.classEnemyCountryTexList[this.refMenuMain.RankAllList[count].rankCategory - 1],
                            loop);
                    }
                }
                else
                {
                    if (bDivSort)
                    {
                        this.refFlashUI.ReplaceImageOtherTex(pointObjId,
                            classImageIdListDivision[loop],
                            nsMenu.MenuData.classMyCountryTexList[this.refMenuMain.RankDivisionList[count].rankCategory - 1],
                            loop);
                    }
                    else
                    {
                        this.refFlashUI.ReplaceImageOtherTex(pointObjId,
                            classImageIdList[loop],
                            nsMenu.MenuData.classMyCountryTexList[this.refMenuMain.RankAllList[count].rankCategory - 1],
                            loop);
                    }
                }
			}
			else
			{
                // -1 clears the slot in whichever icon list the sort uses.
                if (bDivSort)
                {
                    this.refFlashUI.ReplaceImageOtherTex(pointObjId,
                        classImageIdListDivision[loop],
                        -1,
                        loop);
                }
                else
                {
				    this.refFlashUI.ReplaceImageOtherTex(pointObjId,
					    classImageIdList[loop],
					    -1,
					    loop);
                }
			}
			loop++;
		}
	}

	/// <summary>
	/// Sets the total-count labels: division sorts show the division total label and clear the
	/// people label, and other sorts show both.
	/// </summary>
	private void SetDrawAllNumber()
	{
        bool bDivSort = IsDivisionSort();

		int resourceId = this.refDispMain.ResourceListRankingPart[(int)nsMenu.MenuData.eResourceRankingPart.BASE];

		// Division totals count divisions, so the people label is cleared.
		if (bDivSort)
		{	// 師団描画
			this.refFlashUI.ReplaceImageTex(
				resourceId,
				(int)nsMenu.MenuData.TITLE_ITEM.TOTAL_NUM,
				(int)nsMenu.MenuData.TEX_ARRAY.DIVISION_TOTAL_NUM
				);
			this.refFlashUI.ReplaceImageTex(
				resourceId,
				(int)nsMenu.MenuData.TITLE_ITEM.TOTAL_NUM_PEOPLE,
				-1
				);
		}
		else
		{	// その他描画
			// Other sorts show the plain total label with the people label next to it.
			this.refFlashUI.ReplaceImageTex(
				resourceId,
				(int)nsMenu.MenuData.TITLE_ITEM.TOTAL_NUM,
                (int)nsMenu.MenuData.TEX_ARRAY.TOTAL_NUM
				);
			this.refFlashUI.ReplaceImageTex(
				resourceId,
				(int)nsMenu.MenuData.TITLE_ITEM.TOTAL_NUM_PEOPLE,
				(int)nsMenu.MenuData.TEX_ARRAY.TOTAL_NUM_PEOPLE
				);
		}
	}

    // ランキング情報を反映する
    private void SetDrawScore()
    {
        // Both point sets are hidden first, so switching between division and other sorts leaves
        // no digits in the set that is not used.
        for (int i = 0; i < ITEM_DRAW_NUM; ++i)
        {
            this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.POINT_1 + i], false);
            this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.DIV_POINT_1 + i], false);
        }

        bool bDivSort = IsDivisionSort();
        int rankNum = bDivSort ? this.refMenuMain.RankDivisionList.Count : this.refMenuMain.RankAllList.Count;

        // rank and point keep these values when the list is empty, so every row's rank and point
        // is hidden.
        int rank = 0;
        long point = -1;

        // Division sorts write DIV_POINT slots, others POINT slots; row n adds n to the base.
        int pointId = bDivSort ? (int)nsMenu.MenuData.eResourceRankingScore.DIV_POINT_1 : (int)nsMenu.MenuData.eResourceRankingScore.POINT_1;

        // Same half selection as OnGUI: even drawn pages read indices 5 to 9.
        int start = (this.pageNumDraw % 2 == 0) ? ITEM_DRAW_NUM : 0;
        int end = start + ITEM_DRAW_NUM;
        int loop = 0;
        for (int count = start; count < end; ++count)
        {
            if (rankNum > 0)
            {
                if (bDivSort)
                {
                    rank = this.refMenuMain.RankDivisionList[count].rank;
                }
                else
                {
                    rank = this.refMenuMain.RankAllList[count].rank;
                }
            }
            // Rank zero or less hides the row's rank digits.
            if (rank > 0)
            {
                this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.RANK_1 + loop], true);
                this.refFlashUI.SetScoreNumber(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.RANK_1 + loop], rank);
            }
            else
            {
                this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[(int)nsMenu.MenuData.eResourceRankingScore.RANK_1 + loop], false);
            }

            if (rankNum > 0)
            {
                if (bDivSort)
                {
                    point = (long)(this.refMenuMain.RankDivisionList[count].point);
                }
                else
                {
                    point = this.refMenuMain.RankAllList[count].point;
                }
            }
            // Points of zero or more are shown; negative points hide the slot.
            if (point >= 0)
            {
                this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[pointId + loop], true);
                this.refFlashUI.SetScoreNumber(this.refDispMain.ResourceListRankingScore[pointId + loop], point);

				// For example, 1,234,567,890 is at least 1,000,000,000 and gets spacing 10, while
				// 999,999,999 gets 12.
				if (point >= DIGIT_OVER_NUM)
				{
					this.refFlashUI.SetScoreSpaceSize(this.refDispMain.ResourceListRankingScore[pointId + loop], 10);
				}
				else
				{
					this.refFlashUI.SetScoreSpaceSize(this.refDispMain.ResourceListRankingScore[pointId + loop], 12);
				}
            }
            else
            {
                this.refFlashUI.SetScoreDrawFlag(this.refDispMain.ResourceListRankingScore[pointId + loop], false);
            }

            loop++;
        }
    }

    /// <summary>
    /// Opens the not-found dialog with a single OK button and makes WaitDialog wait for OK.
    /// </summary>
    private void OpenCautionDialog()
    {
		nsStronghold.ComStronghold.Sound.PlaySeWarning();

        // WaitCaution now decides when the screen is freed.
        this.dialogState = eDialogState.CAUTION;

        MenuDialog_Base.eButtonType[] buttonTypeList = new MenuDialog_Base.eButtonType[]
		{
			MenuDialog_Base.eButtonType.OK,//OK
		};

        this.refMenuMain.OpenCommonDialogMuteSE(
            MenuDialog_Base.eDialogType.WINDOW_S,
            buttonTypeList
            );

		// The same not-found message is used for rank and name searches.
		this.refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_SEARCH_NOT_FOUND);
    }

    /// <summary>
    /// Enables or disables one ranking button by its eButtonType, looking up its hit id in
    /// buttonHItList.
    /// </summary>
    private void SetButtonEnable(eButtonType buttonType, bool flag)
    {
        int resourceId = this.refDispMain.ResourceListRankingPart[0];

        int buttonTypeId = (int)buttonType;

        // Uses the resource the buttons were added to in Start.
        buttonList[buttonTypeId].SetButtonEnable(
            resourceId,
			this.buttonHItList[buttonTypeId],
			flag
        );
    }

    /// <summary>
    /// Enables both cursor buttons and shows their four arrow images, or disables and hides them.
    /// </summary>
    private void SetDrawButtonArrow(bool flag)
    {
        int resourceId = this.refDispMain.ResourceListRankingPart[0];

        // ボタン有効無効の切り替え
        SetButtonEnable(eButtonType.CURSOR_UP, flag);
        // Both cursors change together; ResetDisplay passes true only when there is more than one
        // drawn page.
        SetButtonEnable(eButtonType.CURSOR_LOW, flag);

        // Slot ids of the arrow images on the first ranking-part resource.
        int[] buttonArrowList = new int[]
        {
            2773,   //TOP
            2774,   //LOW
            2771,   //PAGE_UP
            2772    //PAGE_DOWN
        };

        // ボタン表示、非表示の切り替え
        for (int i = 0; i < buttonArrowList.Length; ++i)
        {
            // Showing puts each arrow's own id back as its texture; hiding puts -1.
            if (flag)
            {
                this.refFlashUI.ReplaceImageTex(
                    resourceId,
                    buttonArrowList[i],
                    buttonArrowList[i]
                );
            }
            else
            {
                this.refFlashUI.ReplaceImageTex(
                    resourceId,
                    buttonArrowList[i],
                    -1
                );
            }
        }
    }
    
    /// <summary>
    /// Values run from INVALID = 0 through IN_DIVISION = 4.
    /// </summary>
    private enum eArenaRankingType
    {
        INVALID = 0,    //無効
        SINGLE,         //シングル戦績
	    DIVISION,       //師団戦績
        ACE_DIVISION,    //師団勝利数
	    IN_DIVISION,    //師団内累計勝利数
    }
	#endregion // 受け取ったデータを解析して、すぐ表示可能なデータを作成
}
