/*
 * Drives a tabbed quest-list screen: normal quests, an event page, chance battles and story
 * missions, drawn with FlashUI animations, score counters and Message texts, with a scroll window
 * that shows four rows at a time. Start creates every animation, score and message handle and must
 * run first; each public OpenUI overload calls it, then either rebuilds the tabs through
 * OpenUIReset or waits to open one quest's detail. The caller runs Update once per frame, and
 * Update dispatches on mUISequence to one handler per state: the list, a network wait, a dialog or
 * the detail view. Handlers move between states by assigning mUISequence, and request a scene
 * change by setting mNextUISequence, which is only exposed through NextUISequence. ChangeTab hides
 * everything and redraws the chosen tab; UpdateTabNormal, UpdateTabChance and UpdateTabStory fill
 * the visible rows from nsStronghold.ComStronghold and nsStory.ComStory data.
 */
using UnityEngine;
using nsCommon;

public class StrongholdQuest {
    /// <summary>
    /// Indexes into mAnmList and mAnm. The members from ANM_TAB_NORMAL to ANM_TAB_STORY follow eTab
    /// order, and the ANM_SORT_* members follow eSort order, so code can reach them as a base plus
    /// an offset. Because of that, reordering either run breaks the tab and sort hit tests in
    /// UpdateMain.
    /// </summary>
    private enum eAnm {
        ANM_BG_B = 0,
        ANM_BASE,
        ANM_TAB_NORMAL,
        ANM_TAB_BATTLE,
        ANM_TAB_CARD,
        ANM_TAB_EVENT,
        ANM_TAB_CHANCE,
        ANM_TAB_STORY,
        ANM_DIFFICULTY_1,
        ANM_DIFFICULTY_2,
        ANM_DIFFICULTY_3,
        ANM_DIFFICULTY_4,
        ANM_HP_1,
        ANM_HP_2,
        ANM_HP_3,
        ANM_HP_4,
        ANM_SORT_NOT_CLEAR,
        ANM_SORT_CLEAR,
        ANM_SORT_ALL,
        ANM_EVENT_BASE,
        ANM_EVENT_HP,
        ANM_EVENT_DETAIL,
        ANM_EVENT_PACK,
        ANM_EVENT_RANKING,
        ANM_EVENT_BOSS,
        ANM_EVENT_LOG,
        ANM_EVENT_FUEL,
        ANM_EVENT_READY,
        ANM_EVENT_HELP_DIVISION,
        ANM_EVENT_HELP_ALL,
        ANM_EVENT_USE_BOSSTICKET,
        ANM_EVENT_PRELUDE,
        ANM_EVENT_BEHIND,
        ANM_RETURN,
        ANM_NUM
    };
    /// <summary>
    /// Shared FlashUI instance from Common.RefFlashUI. Every animation, score and image call in
    /// this class goes through it, using the handles kept in mAnmList and mScoreList.
    /// </summary>
    private FlashUI mFlashUI;
    /// <summary>
    /// Handles returned by mFlashUI.SetData, one per eAnm member. The array is allocated in Start
    /// and nulled by Destroy, so any method that reads it needs Start to have run since the last
    /// Destroy.
    /// </summary>
    private int[] mAnmList;
    /// <summary>
    /// Per-animation values passed as the first argument of SetData in Start, read by eAnm index.
    /// The table holds exactly ANM_NUM (34) entries, so any change to eAnm needs a matching entry
    /// here at the same position.
    /// </summary>
    private int[] mAnm = {
		  2
		, 17
		, 21
		, 21
		, 21
		, 21
		, 21
		, 21
		, 19
		, 19
		, 19
		, 19
		, 20
		, 20
		, 20
		, 20
		, 18
		, 18
		, 18
		, 1
		, 2
		, 8
		, 8
		, 8
		, 8
		, 6
		, 5
		, 4
		, 3
		, 3
		, 22
		, 3
		, 3
		, 0
    };
    /// <summary>
    /// Score handles returned by SetScoreData or SetScoreDataAddMark, indexed by eScore. Destroy
    /// clears and nulls them along with the animation handles.
    /// </summary>
    private int[] mScoreList;
    /// <summary>
    /// One text per visible list row, indexed by row 0 to 3. ChangeQuestName writes the row's text
    /// and position, and ChangeTab or CloseUI hides all of them.
    /// </summary>
    private Message[] mMessage;
    /// <summary>
    /// Texts for the event page, indexed by eEventMessage. ChangeEvnetTab and
    /// ChangeHugeBossEvnetTab fill them; ChangeTab hides them all before a redraw.
    /// </summary>
    private Message[] mEventMessage;

    /// <summary>
    /// Badge kinds passed to ChangeTabPop and ChangeQuestPop. Each method maps only some kinds to
    /// an image and treats the rest as no badge: ChangeQuestPop has no image for CLEAR or HUGEBOSS,
    /// and ChangeTabPop has none for EVENT.
    /// </summary>
    private enum ePop {
        NONE,
        NEW,
        CLEAR,
        REWARD,
        HELP,
		HUGEBOSS,
		EVENT
    };

    /// <summary>
    /// Row stamp kinds for ChangeQuestStamp. HIDE has no case there, so it falls to the default and
    /// is passed on as -1.
    /// </summary>
    private enum eStamp {
        HIDE,
        COMPLETE,
        ORDER,
        NEW,
        REWARD,
        HELP,
        BATTLE,
        NEW_BATTLE,
        FAILURE
    };

    /// <summary>
    /// Indexes into mScoreList and mScore. SC_HP_1 to SC_QUEST_COUNT form one contiguous run that
    /// ChangeTab switches on as a block for the list tabs. Each HP group of four lines up with
    /// ANM_HP_1 to ANM_HP_4 by row.
    /// </summary>
    private enum eScore {
        SC_HP_1 = 0,
        SC_HP_2,
        SC_HP_3,
        SC_HP_4,
        SC_HP_SLASH_1,
        SC_HP_SLASH_2,
        SC_HP_SLASH_3,
        SC_HP_SLASH_4,
        SC_HP_MAX_1,
        SC_HP_MAX_2,
        SC_HP_MAX_3,
        SC_HP_MAX_4,
        SC_QUEST_CLEAR,
        SC_QUEST_SLASH,
        SC_QUEST_COUNT,
        SC_EVENT_HP,
        SC_EVENT_SLASH,
        SC_EVENT_MAX,
        SC_EVENT_HOUR,
        SC_EVENT_MIN,
        SC_NUM
    };

    /// <summary>
    /// Per-score values passed as the second argument of SetScoreData or SetScoreDataAddMark in
    /// Start, indexed by eScore. The table holds exactly SC_NUM (20) entries and must stay aligned
    /// with that enum.
    /// </summary>
    private int[] mScore = {
        4792,
        4792,
        4792,
        4792,
        4791,
        4791,
        4791,
        4791,
        4790,
        4790,
        4790,
        4790,
        4788,
        4787,
        4786,
        4545,
        4544,
        4543,
        4547,
        4546
    };

    /// <summary>
    /// One member per visible list row; MSG_NUM equals QUEST_LIST_NUM, and ChangeQuestName indexes
    /// mMessage directly by row.
    /// </summary>
    private enum eMessage {
        QUEST_NAME_1 = 0,
        QUEST_NAME_2,
        QUEST_NAME_3,
        QUEST_NAME_4,
        MSG_NUM

    };

    /// <summary>
    /// Slots in mEventMessage. TITLE and FROM_TO are drawn at x 400; MESSAGE_1 to MESSAGE_4 are
    /// drawn at x 316 with per-line y values chosen by the event page builders.
    /// </summary>
    private enum eEventMessage
    {
        TITLE = 0,
        FROM_TO,
        MESSAGE_1,
        MESSAGE_2,
        MESSAGE_3,
        MESSAGE_4,
        NUM
    };

    /// <summary>
    /// List filters. NUM sizes the sort-button loop in UpdateMain, which hit-tests
    /// ANM_SORT_NOT_CLEAR plus each value.
    /// </summary>
    private enum eSort {
        NOT_CLEAR,
        CLEAR,
        ALL,
        NUM
    }

    /// <summary>
    /// Selected filter for each tab, indexed by eTab, so every tab keeps its own filter. Start sets
    /// all of them to ALL, and OpenUIReset overrides the normal, chance and story entries when it
    /// resets.
    /// </summary>
    private StrongholdQuest.eSort[] mSelectSort;

    /// <summary>
    /// Tabs, in the same order as ANM_TAB_NORMAL to ANM_TAB_STORY. NUM sizes mSelectSort and the
    /// tab loops.
    /// </summary>
    private enum eTab {
        NORNAL,
        BATTLE,
        CARD,
        EVENT,
        CHANCE,
        STORY,
        NUM
    }
    //クエストリスト_ヒットID
    private int[] QUEST_LIST_HIT = {
          4781
        , 4782
        , 4783
        , 4784
    };

    /// <summary>
    /// Name-row layout values; ChangeQuestName uses QUEST_NAME_ADD as the vertical gap between
    /// rows.
    /// </summary>
    private const int QUEST_NAME_X = 192;
    private const int QUEST_NAME_Y = 114;
    private const int QUEST_NAME_ADD = 58;

    private const int QUEST_SELECT_NAME_X = 573;
    private const int QUEST_SELECT_NAME_Y = 98;

    private const int QUEST_TEXT_X = 396;
    private const int QUEST_TEXT_Y = 212;

    private const int QUEST_SELECT_X = 20;
    private const int QUEST_SELECT_Y = 91;
    private const int QUEST_SELECT_ADD = 58;

    /// <summary>
    /// Marks mSelectQuestIndex as having no selection; UpdateOpenWait compares against it to decide
    /// whether a requested chance battle was found.
    /// </summary>
    private const int INVALID_INDEX = -1;

    /// <summary>
    /// Number of rows visible at once. It sizes mScrollQuestViewIndex and bounds each scroll window
    /// as ScrollIndex up to ScrollIndex + 4.
    /// </summary>
    private const int QUEST_LIST_NUM = 4;
    private const int DIFFICULTY_STAR_NUM = 7;

    /// <summary>
    /// Scroll list for the quest rows. Its ScrollIndex is the first data position shown; the Update
    /// helpers give it the filtered total through SetContentsCount.
    /// </summary>
    private ScrollUI2 mScrollUI;
    /// <summary>
    /// Current state, read by Update to pick a handler. It also gates OnGUI, ExternalStop and
    /// ExternalReStart.
    /// </summary>
    private eUISequence mUISequence;
    /// <summary>
    /// Scene change requested from the caller. This class only writes it; OpenUIReset and the
    /// OpenUI overloads reset it to UISEQUENCE_INVALID.
    /// </summary>
    private eNextUISequence mNextUISequence;
    private eTab mSelectTab;
    /// <summary>
    /// Maps each visible row (0 to 3) to its index in the source list, so a tap on row i opens
    /// mScrollQuestViewIndex[i]. Only the first mScrollQuestViewCount entries are current.
    /// </summary>
    private int[] mScrollQuestViewIndex;
    private int mScrollQuestViewCount;
    /// <summary>
    /// Source-list indices of the normal or story quests that pass the current filter, in display
    /// order. UpdateTabNormal and UpdateTabStory share this array, and it is handed to the detail
    /// view together with mSortedNormalQuestCount.
    /// </summary>
    private int[] mSortedNormalQuestList;
    private int mSortedNormalQuestCount;
    /// <summary>
    /// Chance-battle indices that pass the current filter, in display order, built by
    /// UpdateTabChance. It is grown but never shrunk, so only the first mSortedBossQuestCount
    /// entries are current.
    /// </summary>
    private int[] mSortedBossQuestList;
    private int mSortedBossQuestCount;
    /// <summary>
    /// Set by OpenHugeBossDetail so the next network result opens the huge-boss log view instead of
    /// a chance battle. ChangeTab and OpenQuestDetail clear it.
    /// </summary>
    private bool mIsHugeBossLog;
    /// <summary>
    /// Step counter inside the multi-step dialog handlers (fuel, ready, help). Each handler treats
    /// its values separately, and paths that return to the list reset it to 0.
    /// </summary>
    private int mSubSequence;
    /// <summary>
    /// False means a boss picture is still waiting to be loaded. Update retries the load every
    /// frame until it succeeds and then sets this to true; ChangeTab sets it to true to cancel a
    /// pending load.
    /// </summary>
    private bool mCharacterInit;
    /// <summary>
    /// Chooses between a help request to the division (true) and a help request to all (false).
    /// OnHelpDivisionButton and OnHelpAllButton set it, and UpdateDialogHelpWait passes it to
    /// SendNetChanceBattleHelp.
    /// </summary>
    private bool mHelpDivisionFlag;

    /// <summary>
    /// States dispatched by Update. Four dialog states (BOSSTICKET, PRELUDE, BEHIND, NOTICE) share
    /// one handler, and EXTERNALSTOP does nothing until ExternalReStart.
    /// </summary>
    public enum eUISequence {
        UISEQUENCE_MAIN,
        UISEQUENCE_DETAIL,
        UISEQUENCE_DIALOG,
        UISEQUENCE_WAIT,
        UISEQUENCE_OPEN_WAIT,
        UISEQUENCE_OPEN_STORY_WAIT,
        UISEQUENCE_EXTERNALSTOP,
        UISEQUENCE_GLOBALMENU,
        UISEQUENCE_DIALOG_FUEL,
        UISEQUENCE_DIALOG_READY,
        UISEQUENCE_DIALOG_HELP_WAIT,
        UISEQUENCE_DIALOG_HELP,
        UISEQUENCE_DIALOG_BOSSTICKET,
        UISEQUENCE_DIALOG_PRELUDE,
        UISEQUENCE_DIALOG_BEHIND,
        UISEQUENCE_DIALOG_NOTICE,
        UISEQUENCE_DIALOG_HUGEBOSS_DEFEAT,
    }

    /// <summary>
    /// Destinations this screen can request through NextUISequence; UISEQUENCE_INVALID means no
    /// request.
    /// </summary>
    public enum eNextUISequence {
        UISEQUENCE_INVALID,
        UISEQUENCE_MAIN,
        UISEQUENCE_WORLD_MAP,
        UISEQUENCE_CHANCE_BATTLE,
        UISEQUENCE_EVENT_DETAIL,
        UISEQUENCE_EVENT_PACK,
        UISEQUENCE_EVENT_RANKING,
        UISEQUENCE_EVENT_BOSS_DETAIL,
        UISEQUENCE_PROFILE,
        UISEQUENCE_STORY,
        UISEQUENCE_STORYEDITDECK,
        UISEQUENCE_CONTINUATIONBOSS,
        UISEQUENCE_GLOBALMENU,
        UISEQUENCE_WARNING
    }

    /// <summary>
    /// Scene passed to Common.SetGMenuUse while the list or the global menu is active.
    /// </summary>
    public static ComGMenu.eScene s_GMenuScene = ComGMenu.eScene.MISSION;
    public static ComGMenu.eScene s_GMenuSceneAnother = ComGMenu.eScene.MISSION_ANOTHER;
    /// <summary>
    /// Detail view shown in the UISEQUENCE_DETAIL state. It is created in Start, driven by
    /// UpdateDetail and OnGUI, and destroyed by Destroy.
    /// </summary>
    private StrongholdQuestDetail mQuestDetail;

    /// <summary>
    /// Chance battle id requested through OpenUI(long); UpdateOpenWait turns it into a list index.
    /// </summary>
    private long mSelectBattleId;
    /// <summary>
    /// Story mission id requested through OpenUI_StoryTab; UpdateOpenStoryWait consumes it and sets
    /// it back to -1.
    /// </summary>
    private int mSelectStoryMissionId;
    /// <summary>
    /// Frames left before the buttons are enabled again after a dialog closes. While it is above
    /// zero, UpdateMain counts it down and ignores taps.
    /// </summary>
    private int mEnableButtonDelay;
    /// <summary>
    /// Index of the quest whose detail is open or being requested, in the source list of the
    /// current tab; INVALID_INDEX when none.
    /// </summary>
    private int mSelectQuestIndex;
    public int SelectQuestIndex { get { return mSelectQuestIndex; } }
    /// <summary>
    /// With this value, UpdateMain returns early on three frames: the third re-enables the buttons,
    /// and input is read again on the fourth.
    /// </summary>
    private const int ENABLE_BUTTON_DELAY = 3;
    public eNextUISequence NextUISequence { get { return mNextUISequence; } }

    /// <summary>
    /// Builds every UI resource for the screen: animation handles, positions, image swaps, score
    /// counters, messages, the scroll list and the detail view. Any handles from a previous Start
    /// are not released here, so callers run Destroy (through CloseUI) between two Start calls. It
    /// ends in UISEQUENCE_MAIN with the character load marked done.
    /// </summary>
    public void Start()
    {
        mFlashUI = Common.RefFlashUI();
        //------------------------------------------------------
        //アニメーション登録
        //------------------------------------------------------
        mAnmList = new int[(int)eAnm.ANM_NUM];
        // The background is started at frame 0 right after loading, and again at frame 2 once all
        // other animations are registered.
        mAnmList[(int)eAnm.ANM_BG_B] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_BG_B], nsCOMMON.common_anm_data.AnmList, 142, false);
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BG_B], 0);
        // Each SetData call receives this animation's value from mAnm, a data table and a number
        // that differs by group (233 for the list widgets, 231 for most event widgets, 154 for the
        // return button).
        mAnmList[(int)eAnm.ANM_BASE] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_BASE], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_TAB_NORMAL] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_TAB_NORMAL], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_TAB_BATTLE] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_TAB_BATTLE], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_TAB_CARD] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_TAB_CARD], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_TAB_EVENT] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_TAB_EVENT], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_TAB_CHANCE] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_TAB_CHANCE], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_TAB_STORY] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_TAB_STORY], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_DIFFICULTY_1] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_DIFFICULTY_1], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_DIFFICULTY_2] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_DIFFICULTY_2], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_DIFFICULTY_3] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_DIFFICULTY_3], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_DIFFICULTY_4] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_DIFFICULTY_4], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_HP_1] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_HP_1], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_HP_2] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_HP_2], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_HP_3] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_HP_3], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_HP_4] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_HP_4], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_SORT_NOT_CLEAR] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_SORT_NOT_CLEAR], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_SORT_CLEAR] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_SORT_CLEAR], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_SORT_ALL] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_SORT_ALL], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_EVENT_BASE] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_BASE], nsQUEST.quest_anm_data.AnmList, 231, false);
        mAnmList[(int)eAnm.ANM_EVENT_HP] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_HP], nsQUEST.quest_anm_data.AnmList, 231, false);
        mAnmList[(int)eAnm.ANM_EVENT_DETAIL] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_DETAIL], nsQUEST.quest_anm_data.AnmList, 231, false);
        mAnmList[(int)eAnm.ANM_EVENT_PACK] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_PACK], nsQUEST.quest_anm_data.AnmList, 231, false);
        mAnmList[(int)eAnm.ANM_EVENT_RANKING] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_RANKING], nsQUEST.quest_anm_data.AnmList, 231, false);
        mAnmList[(int)eAnm.ANM_EVENT_BOSS] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_BOSS], nsQUEST.quest_anm_data.AnmList, 231, false);
        // ANM_EVENT_LOG is loaded and positioned only when PROG_OPEN_BIG_BOSS is open, and
        // InitButton registers its button under the same check. Otherwise its mAnmList slot keeps
        // the array default of 0.
        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
        {
            mAnmList[(int)eAnm.ANM_EVENT_LOG] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_LOG], nsQUEST.quest_anm_data.AnmList, 231, false);
        }
        mAnmList[(int)eAnm.ANM_EVENT_FUEL] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_FUEL], nsQUEST.quest_anm_data.AnmList, 231, false);
        mAnmList[(int)eAnm.ANM_EVENT_READY] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_READY], nsQUEST.quest_anm_data.AnmList, 231, false);
        mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_HELP_DIVISION], nsQUEST.quest_anm_data.AnmList, 231, false);
        mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_HELP_ALL], nsQUEST.quest_anm_data.AnmList, 231, false);
        mAnmList[(int)eAnm.ANM_EVENT_USE_BOSSTICKET] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_USE_BOSSTICKET], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_EVENT_PRELUDE] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_PRELUDE], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_EVENT_BEHIND] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_BEHIND], nsQUEST.quest_anm_data.AnmList, 233, false);
        mAnmList[(int)eAnm.ANM_RETURN] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_RETURN], nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, 154, false);
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BG_B], 2);

        // Difficulty and HP widgets for rows 0 to 3 sit 58 units apart vertically (142, 200, 258,
        // 316), the same gap as QUEST_NAME_ADD between the name rows.
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_DIFFICULTY_1], 367.0f, 142.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_DIFFICULTY_2], 367.0f, 200.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_DIFFICULTY_3], 367.0f, 258.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_DIFFICULTY_4], 367.0f, 316.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_HP_1], 357.0f, 142.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_HP_2], 357.0f, 200.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_HP_3], 357.0f, 258.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_HP_4], 357.0f, 316.0f);

        // The three sort buttons share one animation. Replacing two images on the CLEAR and ALL
        // copies turns them into distinct buttons, while NOT_CLEAR keeps the images it was loaded
        // with.
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SORT_CLEAR], 4774, 4776);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SORT_CLEAR], 4775, 4777);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SORT_ALL], 4774, 4778);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SORT_ALL], 4775, 4779);

        // Sort buttons are laid out 74 units apart at the same height.
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_SORT_NOT_CLEAR], 475.0f, 94.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_SORT_CLEAR], 549.0f, 94.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_SORT_ALL], 623.0f, 94.0f);

        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_HP], 168.0f, 351.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_DETAIL], 317.0f, 268.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_PACK], 510.0f, 268.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_RANKING], 317.0f, 321.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_BOSS], 510.0f, 321.0f);
        // The four event page buttons come from one animation; each gets its own image by
        // replacing image 4587.
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_DETAIL], 4587
            , 4587);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PACK], 4587
            , 4586);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_RANKING], 4587
            , 4582);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BOSS], 4587
            , 4585);

        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_FUEL], 574.0f, 407.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_READY], 257.0f, 407.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION], 11.0f, 407.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL], 134.0f, 407.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_USE_BOSSTICKET], 257.0f, 407.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], 486.0f, 407.0f);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_BEHIND], 75.0f, 407.0f);
        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
        {
            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_LOG], 609.0f, 407.0f);
        }
        // The prelude and behind buttons both take texture set 231 as an extra texture for image 0
        // and swap images 4538 and 4510 in it for themselves. ShowPreludeButton and
        // ShowBehindButton later replace image 4535 again depending on state.
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], 4535
            , 4814);
        int[] prefChildNo = { 231 };
        int[] imgChildNo = { 0 };
        mFlashUI.SetOtherTexture(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], imgChildNo, prefChildNo);
        mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], 4538
            , 4538, 0);
        mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], 4510
            , 4510, 0);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BEHIND], 4535
            , 4812);
        int[] prefChildNo2 = { 231 };
        int[] imgChildNo2 = { 0 };
        mFlashUI.SetOtherTexture(mAnmList[(int)eAnm.ANM_EVENT_BEHIND], imgChildNo2, prefChildNo2);
        mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.ANM_EVENT_BEHIND], 4538
            , 4538, 0);
        mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.ANM_EVENT_BEHIND], 4510
            , 4510, 0);
        // Every tab starts on the ALL filter; OpenUIReset may override the normal, chance and
        // story tabs when it runs with isReset true.
        mSelectSort = new eSort[(int)eTab.NUM];
        for (int i = 0; i < mSelectSort.Length; i++)
        {
            mSelectSort[i] = eSort.ALL;
        }
        //------------------------------------------------------
        //タブ
        //------------------------------------------------------
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_BATTLE], 4754
            , 4746);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_BATTLE], 4755
            , 4747);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_CARD], 4754
            , 4750);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_CARD], 4755
            , 4751);
        // Besides its two images, the event tab gets 4754 and 4755 replaced with -1, the same
        // value ChangeTabPop passes for ePop.NONE.
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_EVENT], 4824
            , 4752);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_EVENT], 4825
            , 4753);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_EVENT], 4754
            , -1);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_EVENT], 4755
            , -1);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_CHANCE], 4754
            , 4748);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_CHANCE], 4755
            , 4749);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_STORY], 4754
            , 4804);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_TAB_STORY], 4755
            , 4805);
        // With PROG_OPEN_ADV_PART open, four tabs are placed 98 units apart starting at x 226;
        // otherwise three tabs start at x 256 and the story tab is hidden. UpdateMain skips tabs
        // that are not drawn, so a hidden tab cannot be tapped.
        if (Common.GetProgOpenNo(Common.PROG_OPEN_ADV_PART))
        {
            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TAB_EVENT], 226.0f, 26.0f);
            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TAB_NORMAL], 324.0f, 26.0f);
            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TAB_STORY], 422.0f, 26.0f);
            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TAB_CHANCE], 520.0f, 26.0f);
        }
        else
        {
            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TAB_EVENT], 256.0f, 26.0f);
            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TAB_NORMAL], 354.0f, 26.0f);
            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TAB_CHANCE], 452.0f, 26.0f);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TAB_STORY], false);
        }
        // The BATTLE and CARD tabs are always hidden here. ChangeTab never turns their draw flag
        // back on, so UpdateMain never selects them.
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TAB_BATTLE], false);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TAB_CARD], false);
        //------------------------------------------------------
        //メニュー再生
        //------------------------------------------------------
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BASE], 0);
        //------------------------------------------------------

        for (int i = 0; i < (int)eTab.NUM; ++i)
        {
            // Clears every tab badge; OpenUIReset sets the real badges later from the current
            // data.
            ChangeTabPop((eTab)i, ePop.NONE);
        }

        // Each row starts with no badge and the NEW stamp. ChangeTab then sets every stamp to HIDE
        // before the row helpers draw the real ones.
        for (int i = 0; i < QUEST_LIST_NUM; ++i)
        {
            ChangeQuestPop(i, ePop.NONE);
            ChangeQuestStamp(i, eStamp.NEW);
        }

        //------------------------------------------------------
        //スコア登録
        //------------------------------------------------------
        mScoreList = new int[(int)eScore.SC_NUM];
        // Each of the four rows gets three counters attached to its HP animation: current HP, a
        // mark passed as 8 to SetScoreDataAddMark, and maximum HP. For row 2, for example, the
        // indices used are SC_HP_3, SC_HP_SLASH_3 and SC_HP_MAX_3.
        int index = 0;
        for (int i = 0; i < QUEST_LIST_NUM; ++i)
        {
            index = (int)eScore.SC_HP_1 + i;
            mScoreList[index] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_HP_1 + i], mScore[index], 0);
            mFlashUI.SetScoreSpaceSize(mScoreList[index], 11);
            mFlashUI.SetScoreSide(mScoreList[index], 2);

            index = (int)eScore.SC_HP_SLASH_1 + i;
            mScoreList[index] = mFlashUI.SetScoreDataAddMark(mAnmList[(int)eAnm.ANM_HP_1 + i], mScore[index], 0, (short)8);

            index = (int)eScore.SC_HP_MAX_1 + i;
            mScoreList[index] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_HP_1 + i], mScore[index], 0);
            mFlashUI.SetScoreSpaceSize(mScoreList[index], 9);
            mFlashUI.SetScoreSide(mScoreList[index], 2);
        }
        //------------------------------------------------------
        //クエスト数
        //------------------------------------------------------
        //クエストクリア数
        mScoreList[(int)eScore.SC_QUEST_CLEAR] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_BASE], mScore[(int)eScore.SC_QUEST_CLEAR], 0);
        //区切り文字
        mScoreList[(int)eScore.SC_QUEST_SLASH] = mFlashUI.SetScoreDataAddMark(mAnmList[(int)eAnm.ANM_BASE], mScore[(int)eScore.SC_QUEST_SLASH], 0
            , (short)8);
        //クエスト総数
        mScoreList[(int)eScore.SC_QUEST_COUNT] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_BASE], mScore[(int)eScore.SC_QUEST_COUNT], 0);

        //イベントHP
        mScoreList[(int)eScore.SC_EVENT_HP] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_EVENT_BASE], mScore[(int)eScore.SC_EVENT_HP], 0);
        // The event page counters (HP, mark, maximum, hours, minutes) are attached to
        // ANM_EVENT_BASE. Hours and minutes are fixed to two digits by SetScoreDigitsFix, so the
        // value 5 is drawn with two digits.
        mScoreList[(int)eScore.SC_EVENT_SLASH] = mFlashUI.SetScoreDataAddMark(mAnmList[(int)eAnm.ANM_EVENT_BASE], mScore[(int)eScore.SC_EVENT_SLASH], 0
            , (short)8);
        mScoreList[(int)eScore.SC_EVENT_MAX] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_EVENT_BASE], mScore[(int)eScore.SC_EVENT_MAX], 0);
        mScoreList[(int)eScore.SC_EVENT_HOUR] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_EVENT_BASE], mScore[(int)eScore.SC_EVENT_HOUR], 0);
        mScoreList[(int)eScore.SC_EVENT_MIN] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_EVENT_BASE], mScore[(int)eScore.SC_EVENT_MIN], 0);
        mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_EVENT_HOUR], 2);
        mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_EVENT_MIN], 2);

        mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_EVENT_HP], 10);
        mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_EVENT_MAX], 8);
        mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_EVENT_HOUR], 15);
        mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_EVENT_MIN], 15);
        mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_EVENT_MAX], 2);

        mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_QUEST_CLEAR], 13);
        mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_QUEST_COUNT], 13);
        mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_QUEST_COUNT], 0);
        // The huge-boss log flag starts cleared only when that feature is open; otherwise it keeps
        // its field default, which is also false.
        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
        {
            mIsHugeBossLog = false;
        }
        //------------------------------------------------------
        //メッセージを生成
        //------------------------------------------------------
        mMessage = new Message[(int)eMessage.MSG_NUM];
        // Messages are created once per Start and released in Destroy, which skips the release
        // only when the array is null.
        for (int i = 0; i < mMessage.Length; ++i)
        {
            mMessage[i] = new Message();
        }

        mEventMessage = new Message[(int)eEventMessage.NUM];
        for (int i = 0; i < mEventMessage.Length; ++i)
        {
            mEventMessage[i] = new Message();
        }
        //------------------------------------------------------
        //基本非表示
        //------------------------------------------------------
        mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_BASE], 4785);
        // Images 4785 on the base and 4542 on the event base start hidden; Update later calls
        // ReplaceImageHide with false for the boss picture slot it fills.
        mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4542);

        //------------------------------------------------------
        //戻るボタンの位置
        //------------------------------------------------------
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RETURN], 736.0f, 416.0f);
        //------------------------------------------------------
        //スクロール
        //------------------------------------------------------
        mScrollUI = new ScrollUI2(ScrollUI2.eScrollType.SCROLL_QUEST);
        // Priority 81 for the scroll list, passed to ScrollUI2.SetPri.
        mScrollUI.SetPri(81);
        //------------------------------------------------------
        //クエスト詳細
        //------------------------------------------------------
        mQuestDetail = new StrongholdQuestDetail();
        mScrollQuestViewIndex = new int[QUEST_LIST_NUM];

        // Starting at true means no boss picture is loaded until an event page builder sets the
        // flag to false.
        mCharacterInit = true;
        mUISequence = eUISequence.UISEQUENCE_MAIN;
        mEnableButtonDelay = 0;
    }

    /// <summary>
    /// Releases every handle made by Start and nulls the arrays, so Start must run again before the
    /// screen is used. Each block checks for null first, so a second call finds nothing left to
    /// release.
    /// </summary>
    public void Destroy()
    {
        if (mAnmList != null)
        {
            for (int i = 0; i < mAnmList.Length; ++i)
            {
                mFlashUI.ClearData(mAnmList[i]);
            }
        }

        if (mScoreList != null)
        {
            for (int i = 0; i < mScoreList.Length; ++i)
            {
                mFlashUI.ClearScoreData(mScoreList[i]);
            }
        }

        if (mMessage != null)
        {
            for (int i = 0; i < mMessage.Length; ++i)
            {
                mMessage[i].Release();
            }
        }

        if (mEventMessage != null)
        {
            for (int i = 0; i < mEventMessage.Length; ++i)
            {
                mEventMessage[i].Release();
            }
        }

        // The arrays are nulled only after their contents are released, so a later Destroy skips
        // straight to the scroll and detail checks.
        mAnmList = null;
        mScoreList = null;
        mMessage = null;
        mEventMessage = null;

        if (mScrollUI != null)
        {
            mScrollUI.Destroy();
            mScrollUI = null;
        }

        if (mQuestDetail != null)
        {
            mQuestDetail.Destroy();
            mQuestDetail = null;
        }
    }

    /// <summary>
    /// Forwards IMGUI drawing to the detail view, and only while it is the active state.
    /// </summary>
    public void OnGUI()
    {
        if (mQuestDetail == null)
        {
            return;
        }

        if (mUISequence != eUISequence.UISEQUENCE_DETAIL)
        {
            return;
        }

        mQuestDetail.OnGUI();

    }

    /// <summary>
    /// Per-frame entry point. It disables the global menu first, and only UpdateMain and
    /// UpdateGlobalMenu turn it back on, so the menu is usable only in those states. After the
    /// state handler it runs the pending boss picture load.
    /// </summary>
    public void Update()
    {
        Common.SetGMenuUse(false);

        switch (mUISequence)
        {
            case eUISequence.UISEQUENCE_MAIN:
                UpdateMain();
                break;

            case eUISequence.UISEQUENCE_DIALOG:
                UpdateDialog();
                break;

            case eUISequence.UISEQUENCE_DETAIL:
                UpdateDetail();
                break;

            case eUISequence.UISEQUENCE_WAIT:
                UpdateWait();
                break;

            case eUISequence.UISEQUENCE_OPEN_WAIT:
                UpdateOpenWait();
                break;

			case eUISequence.UISEQUENCE_OPEN_STORY_WAIT:
				UpdateOpenStoryWait();
				break;
            // While stopped from outside, nothing updates until ExternalReStart returns the state
            // to UISEQUENCE_MAIN.
            case eUISequence.UISEQUENCE_EXTERNALSTOP:
                break;
            case eUISequence.UISEQUENCE_DIALOG_FUEL:
                UpdateDialogFuel();
                break;
            case eUISequence.UISEQUENCE_DIALOG_READY:
                UpdateDialogReady();
                break;
            case eUISequence.UISEQUENCE_DIALOG_HELP_WAIT:
                UpdateDialogHelpWait();
                break;
            case eUISequence.UISEQUENCE_DIALOG_HELP:
                UpdateDialogHelp();
                break;
            // These four dialog states all end on the item dialog's result, so one handler serves
            // them.
            case eUISequence.UISEQUENCE_DIALOG_BOSSTICKET:
            case eUISequence.UISEQUENCE_DIALOG_PRELUDE:
            case eUISequence.UISEQUENCE_DIALOG_BEHIND:
            case eUISequence.UISEQUENCE_DIALOG_NOTICE:
                UpdateDialogBossTicket();
                break;
            case eUISequence.UISEQUENCE_DIALOG_HUGEBOSS_DEFEAT:
                UpdateDialogHugeBossDefeat();
                break;
            case eUISequence.UISEQUENCE_GLOBALMENU:
                UpdateGlobalMenu();
                break;
            default:
                break;
        }

        // Loads the boss picture for the event page once its asset is ready. The check runs every
        // frame while mCharacterInit is false, so a slow asset only delays the image and blocks
        // nothing else.
        if (!mCharacterInit)
        {
            // The picture id comes from the first huge-boss entry's picture id during a huge-boss
            // battle, and otherwise from parameter 2 of the event leader's card.
            int charIdForBossImage = 0;
            if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
            {
                if (nsStronghold.ComStronghold.IsEventHugeBossBattle())
                {
                    var hugeBossId = 0;
                    var hugeBossInfo = nsStronghold.ComStronghold.HugeBossInfoList.hugeBossInfoList[hugeBossId];
                    charIdForBossImage = (int)hugeBossInfo.hugeBossPictureId;
                }
                else
                {
                    charIdForBossImage = Param2Common.Param2CommonGetParamCard(nsStronghold.ComStronghold.EventBattleInfo.leaderId).GetParam(
                         2);
                }
            }
            else
            {
                charIdForBossImage = Param2Common.Param2CommonGetParamCard(nsStronghold.ComStronghold.EventBattleInfo.leaderId).GetParam(
                     2);
            }
            // Huge-boss path: it needs a boss to exist and the boss asset read to report 1 for the
            // entry at BOSS_PNG's top plus the id minus 2. For id 5 that is the top plus 3, and
            // the texture index passed below is 218 + 3 = 221. It returns in either case, so the
            // character path below never runs during a huge-boss battle.
            if (nsStronghold.ComStronghold.IsEventHugeBossBattle())
            {
                if (nsStronghold.ComStronghold.IsExistHugeBoss() && nsCommon.ComAssetBundle.ComAssetBundleContReadReq(nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.BOSS_PNG) + charIdForBossImage - 2) == 1)
                {
                    // Slot 4665 receives the huge-boss picture after being unhidden; slot 4558 is
                    // used for the normal character picture below.
                    int charImageIndex = 4665;
                    mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE]
                        , charImageIndex, false);

                    string textureName = Common2dData.CommonHugeBossTexDataGetFileName(charIdForBossImage);
                    mFlashUI.SetOtherTexture(mAnmList[(int)eAnm.ANM_EVENT_BASE]
                        , new int[1], textureName
                        );
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.ANM_EVENT_BASE]
                                 , charImageIndex
                                 , 218 + charIdForBossImage - 2
                                 , 0);
                    // Setting the flag stops further load attempts until an event page builder
                    // clears it again.
                    mCharacterInit = true;
                }
                return;
            }
            // Normal path: waits until the character texture for the id has been read, then puts
            // its texture data into slot 4558 of the event base.
            if (nsCommon.ComAssetBundle.ComAssetBundleContReadCharaTex(charIdForBossImage))
            {
                int charImageIndex = 4558;
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE]
                    , charImageIndex, false);


                string textureName = Common2dData.CommonCharaTexDataGetFileName(charIdForBossImage);
                mFlashUI.SetOtherTexture(mAnmList[(int)eAnm.ANM_EVENT_BASE]
                    , new int[1], textureName
                    );
                mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.ANM_EVENT_BASE]
                             , charImageIndex
                             , nsCommon.ComDisp2dCard.ComDisp2dCardGetTexData(charIdForBossImage, 7)
                              , 0
                              );
                // Bilinear filtering is set on extra texture 0 of the event base, the texture
                // SetOtherTexture just attached.
                mFlashUI.SetOtherPackTextureFilter(
                    mAnmList[(int)eAnm.ANM_EVENT_BASE],
                    0,
                    FilterMode.Bilinear);
                mCharacterInit = true;
            }
        }
    }

    /// <summary>
    /// Runs after OpenUI(long). It waits until neither network queue has pending work, then looks
    /// up mSelectBattleId in the chance battle list and opens its detail directly, skipping the
    /// list.
    /// </summary>
    private void UpdateOpenWait()
    {
        // Both queues must be empty, because data read below may still be changing while a request
        // is pending.
        if (nsStronghold.ComStronghold.NetMain.GetQueCount() != 0)
        {
            return;
        }
        if (nsStory.ComStory.NetMain.GetQueCount() != 0)
        {
            return;
        }

        int quest_select_index = INVALID_INDEX;

        // Only the CHANCE tab is searched, and OpenUI(long) always sets CHANCE. The loop does not
        // stop at a match, so with duplicate ids the last index wins.
        switch (mSelectTab)
        {
            case eTab.CHANCE:
                for (int i = 0; i < nsStronghold.ComStronghold.ChanceBattleList.battleList.Length; i++)
                {
                    if (nsStronghold.ComStronghold.ChanceBattleList.battleList[i].id == (LongInt)mSelectBattleId)
                    {
                        quest_select_index = i;
                        ComDebugLog.Log("SthQuest.OpenUI:FindChanceBattle Id:" + mSelectBattleId + " index:" + quest_select_index);
                    }
                }
                break;
        }

        // A failed search stores INVALID_INDEX here, and the branch below rebuilds the list
        // instead of opening a detail.
        mSelectQuestIndex = quest_select_index;

        if (quest_select_index == INVALID_INDEX)
        {
            mUISequence = eUISequence.UISEQUENCE_MAIN;
            // OpenUIReset(false) runs InitButton and redraws the tab kept in mSelectTab (CHANCE)
            // without resetting the filters.
            OpenUIReset(false);
            return;
        }

        // The detail view opens first; CloseUI(false) then hides this screen but keeps its
        // resources for the return trip.
        mUISequence = eUISequence.UISEQUENCE_DETAIL;
        mQuestDetail.OpenUI((int)mSelectTab, mSelectQuestIndex);

        CloseUI(false);

        // A flag of 2 is the same value OpenUIReset and ChangeChanceBattleList turn into a NEW or
        // HELP badge. Clearing it to 0 in the local list drops that badge for this battle the next
        // time the list is drawn.
        if ((mSelectTab == eTab.CHANCE) && (nsStronghold.ComStronghold.ChanceBattleList.battleList[quest_select_index].flag == 2))
        {
            nsStronghold.ComStronghold.ChanceBattleList.battleList[quest_select_index].flag = 0;
        }
    }

	/// <summary>
	/// Runs after OpenUI_StoryTab. Once both network queues are empty, it selects the story
	/// mission, converts its id into a list index and opens the detail view.
	/// </summary>
	private void UpdateOpenStoryWait()
	{
		if (nsStronghold.ComStronghold.NetMain.GetQueCount() != 0)
		{
			return;
		}
		if (nsStory.ComStory.NetMain.GetQueCount() != 0)
		{
			return;
        }
        nsStory.ComStory.Select(mSelectStoryMissionId);
        mSelectQuestIndex = nsStory.ComStory.getStoryNetMissionIdToIndex(mSelectStoryMissionId);
        // Resetting to -1 leaves no stale mission id for a later open.
        mSelectStoryMissionId = -1;


		mUISequence = eUISequence.UISEQUENCE_DETAIL;
		mQuestDetail.OpenUI((int)mSelectTab, mSelectQuestIndex);

		CloseUI(false);
	}

	/// <summary>
	/// Completes a tap started by OpenQuestDetail. It waits for the request queue of the current
	/// tab to empty, re-enables the buttons and opens the detail view with the current sorted list
	/// so the detail can step through it.
	/// </summary>
	private void UpdateWait()
    {
        switch (mSelectTab)
        {
            // Normal quests need only the queue to drain; no result code is checked.
            case eTab.NORNAL:
                if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
                {
                    nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                    mUISequence = eUISequence.UISEQUENCE_DETAIL;
                    mQuestDetail.OpenUI((int)mSelectTab, mSelectQuestIndex, mSortedNormalQuestList, mSortedNormalQuestCount);
                    CloseUI(false);
                }
                break;

            // Event and chance requests go through nsStronghold's result code. 0 opens the detail,
            // 327 and 328 show error dialogs, and any other code returns to the list and asks for
            // a fresh chance battle list.
            case eTab.EVENT:
            case eTab.CHANCE:
                if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
                {
                    switch (nsStronghold.ComStronghold.RecvResult)
                    {
                        case 0:
                            nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                            mUISequence = eUISequence.UISEQUENCE_DETAIL;
                            if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
                            {
                                // The huge-boss log view opens when OpenHugeBossDetail set
                                // mIsHugeBossLog; otherwise the chance battle at mSelectQuestIndex
                                // opens, and its flag of 2 is cleared as in UpdateOpenWait.
                                if (mIsHugeBossLog)
                                {
                                    mQuestDetail.OpenHugeBossUI();
                                    CloseUI(false);
                                }
                                else
                                {
                                    mQuestDetail.OpenUI((int)mSelectTab, mSelectQuestIndex, mSortedBossQuestList, mSortedBossQuestCount);
                                    CloseUI(false);
                                    if (nsStronghold.ComStronghold.ChanceBattleList.battleList[mSelectQuestIndex].flag == 2)
                                    {
                                        nsStronghold.ComStronghold.ChanceBattleList.battleList[mSelectQuestIndex].flag = 0;
                                    }
                                }
                            }
                            else
                            {
                                mQuestDetail.OpenUI((int)mSelectTab, mSelectQuestIndex, mSortedBossQuestList, mSortedBossQuestCount);
                                CloseUI(false);
                                if (nsStronghold.ComStronghold.ChanceBattleList.battleList[mSelectQuestIndex].flag == 2)
                                {
                                    nsStronghold.ComStronghold.ChanceBattleList.battleList[mSelectQuestIndex].flag = 0;
                                }
                            }
                            break;


                        case 327: //ベルゼブブからのエラーコード。コラボバトルキャンセルのエラー中の一つ
                            if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
                            {
                                SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG2);
                            }
                            else
                            {
                                SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG2);
                            }
                            break;

                        case 328: //ベルゼブブからのエラーコード。コラボバトルキャンセルのエラー中の一つ
                            SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG1);
                            break;
                        // mEnableButtonDelay is not set on this path, so the buttons stay disabled
                        // from OpenQuestDetail until something else enables them.
                        default:
                            mUISequence = eUISequence.UISEQUENCE_MAIN;
                            nsStronghold.ComStronghold.NetMain.SendNetChanceBattleList();
                            break;

                    }
                }
                break;
            // Story quests select the mission by the id stored at mSelectQuestIndex and reuse the
            // normal sorted list, which UpdateTabStory fills.
            case eTab.STORY:
                if (nsStory.ComStory.NetMain.GetQueCount() == 0)
                {
                    nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                    mUISequence = eUISequence.UISEQUENCE_DETAIL;
                    nsStory.ComStory.Select(nsStory.ComStory.storyNetParamStoryList.storymissionList[mSelectQuestIndex].storymissionId);
                    mQuestDetail.OpenUI((int)mSelectTab, mSelectQuestIndex, mSortedNormalQuestList, mSortedNormalQuestCount);
                    CloseUI(false);
                }
                break;
        }
    }

    /// <summary>
    /// Shows a one-button error dialog for a failed chance battle request. It resets RecvResult to
    /// 0 first, so a later check does not see the same error again, then requests a fresh chance
    /// battle list and switches to UISEQUENCE_DIALOG.
    /// </summary>
    private void SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum msgId)
    {
        nsStronghold.ComStronghold.RecvResult = 0; //出力エラー内容
        MenuDialog_Base.Instance();
        MenuDialogCommon ret_dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
        // Sound effects are muted while the dialog is set up and unmuted afterwards; the warning
        // sound below is played explicitly instead.
        ret_dialog.MuteSEFlag = true;
        ret_dialog.Initialize();
        ret_dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
        ret_dialog.AddButton(MenuDialog_Base.eButtonType.OK);
        ret_dialog.SetMessage(msgId);
        ret_dialog.MuteSEFlag = false;
        
        nsStronghold.ComStronghold.Sound.PlaySeWarning();
        // UpdateDialog waits for this list request to finish, as well as for a dialog result,
        // before returning to the list.
        nsStronghold.ComStronghold.NetMain.SendNetChanceBattleList();
        mUISequence = eUISequence.UISEQUENCE_DIALOG;
    }

    /// <summary>
    /// Updates the detail view and acts on the destination it requests. The three destinations that
    /// lead back into this screen wait until both network queues are empty, and the others set
    /// mNextUISequence at once.
    /// </summary>
    private void UpdateDetail()
    {
        mQuestDetail.Update();

        switch (mQuestDetail.NextUISequence)
        {
            // Returning to the list closes the detail and redraws the remembered tab through
            // OpenUIReset(false), keeping the scroll position.
            case StrongholdQuestDetail.eNextUISequence.UISEQUENCE_MAIN:
                if (nsStronghold.ComStronghold.NetMain.GetQueCount() != 0)
                {
                    break;
                }

                if (nsStory.ComStory.NetMain.GetQueCount() != 0)
                {
                    break;
                }

                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mQuestDetail.CloseUI();
                OpenUIReset(false);
                break;
            // Same as returning to the list, except the event tab is forced, so OpenUIReset(false)
            // redraws the event page.
            case StrongholdQuestDetail.eNextUISequence.UISEQUENCE_HUGEBOSS:

                if (nsStronghold.ComStronghold.NetMain.GetQueCount() != 0)
                {
                    break;
                }

                if (nsStory.ComStory.NetMain.GetQueCount() != 0)
                {
                    break;
                }
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mQuestDetail.CloseUI();
                mSelectTab = eTab.EVENT;
                OpenUIReset(false);
                break;
            // The detail stays open here; only the continuation request is passed on through
            // mNextUISequence.
            case StrongholdQuestDetail.eNextUISequence.UISEQUENCE_CONTINUATIONBOSS:

                if (nsStronghold.ComStronghold.NetMain.GetQueCount() != 0)
                {
                    break;
                }

                if (nsStory.ComStory.NetMain.GetQueCount() != 0)
                {
                    break;
                }
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mNextUISequence = eNextUISequence.UISEQUENCE_CONTINUATIONBOSS;
                break;
            case StrongholdQuestDetail.eNextUISequence.UISEQUENCE_CLOSE:
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mNextUISequence = eNextUISequence.UISEQUENCE_WORLD_MAP;
                break;

            case StrongholdQuestDetail.eNextUISequence.UISEQUENCE_CHANCE_BATTLE:
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mNextUISequence = eNextUISequence.UISEQUENCE_CHANCE_BATTLE;
                break;

            case StrongholdQuestDetail.eNextUISequence.UISEQUENCE_PROFILE:
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mNextUISequence = eNextUISequence.UISEQUENCE_PROFILE;
                break;
            case StrongholdQuestDetail.eNextUISequence.UISEQUENCE_STORY:
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mNextUISequence = eNextUISequence.UISEQUENCE_STORY;
                break;
            case StrongholdQuestDetail.eNextUISequence.UISEQUENCE_STORYEDITDECK:
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mNextUISequence = eNextUISequence.UISEQUENCE_STORYEDITDECK;
                break;
            case StrongholdQuestDetail.eNextUISequence.UISEQUENCE_GLOBALMENU:
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mNextUISequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
                break;
        }
    }

    /// <summary>
    /// Waits for both network queues and for any dialog result. It then returns to the list and
    /// starts the button re-enable countdown.
    /// </summary>
    private void UpdateDialog()
    {
        if (nsStronghold.ComStronghold.NetMain.GetQueCount() != 0)
        {
            return;
        }

        if (nsStory.ComStory.NetMain.GetQueCount() != 0)
        {
            return;
        }

        if (MenuDialog_Base.Result == MenuDialog_Base.eResult.INVALID)
        {
            return;
        }

        mEnableButtonDelay = ENABLE_BUTTON_DELAY;
        mUISequence = eUISequence.UISEQUENCE_MAIN;
    }

    /// <summary>
    /// List state. It opens the second-half notice dialog when the event flags one; otherwise it
    /// handles the button countdown, the global menu and taps on tabs, sort buttons and rows. It
    /// then always updates the scroll list and the event countdown.
    /// </summary>
    private void UpdateMain()
    {
        // While lateHalfBattleNoticeFlg is 1, this branch runs instead of the input handling. The
        // state moves to UISEQUENCE_DIALOG_NOTICE, and UpdateDialogBossTicket brings it back once
        // the item dialog has a result.
        if (nsStronghold.ComStronghold.EventBattleInfo != null && nsStronghold.ComStronghold.EventBattleInfo.lateHalfBattleNoticeFlg == 1)
        {
            mUISequence = eUISequence.UISEQUENCE_DIALOG_NOTICE;
            nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
            nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.BOSSRANKUP_NOTICE_ENTER);
        }
        else
        {
            Common.SetGMenuUse(true, s_GMenuScene);

            // The early return also skips the scroll update below, so the list cannot scroll
            // during the countdown.
            if (mEnableButtonDelay > 0)
            {
                mEnableButtonDelay--;
                if (mEnableButtonDelay == 0)
                {
                    nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                }
                return;
            }

            // When the global menu reports it is in use, buttons are disabled and UpdateGlobalMenu
            // takes over until the menu closes.
            if (Common.ChkGMenu())
            {
                mUISequence = eUISequence.UISEQUENCE_GLOBALMENU;
                nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
            }
            else
            {
                // The tab loop adds i to ANM_TAB_NORMAL, which only works because eTab and the
                // ANM_TAB_* members share an order. Tabs that are not drawn are skipped, so the
                // BATTLE and CARD tabs, and the story tab while PROG_OPEN_ADV_PART is closed,
                // never react.
                for (int i = 0; i < (int)eTab.NUM; ++i)
                {
                    if (!mFlashUI.GetDrawFlag(mAnmList[(int)eAnm.ANM_TAB_NORMAL + i]))
                    {
                        continue;
                    }

                    // 4793 is the hit area checked on each tab animation; only eHIT_TOUCH counts
                    // as a tap.
                    if (mFlashUI.CheckClickHitPos(mAnmList[(int)eAnm.ANM_TAB_NORMAL + i]
                        , 4793) != enHitState.eHIT_TOUCH)
                    {
                        continue;
                    }

                    nsStronghold.ComStronghold.Sound.PlaySeButton();

                    ChangeTab((eTab)i, true);

                }

                for (int i = 0; i < (int)eSort.NUM; ++i)
                {
                    if (mFlashUI.CheckClickHitPos(mAnmList[(int)eAnm.ANM_SORT_NOT_CLEAR + i]
                         , 4789) != enHitState.eHIT_TOUCH)
                    {
                        continue;
                    }

                    nsStronghold.ComStronghold.Sound.PlaySeButton();

                    ChangeSort((eSort)i);
                    // Changing the filter redraws the current tab with isReset true, which scrolls
                    // back to the top.
                    ChangeTab(mSelectTab, true);
                }


                // Only the rows drawn by the last list update are tested, through QUEST_LIST_HIT,
                // and each hit maps back through mScrollQuestViewIndex to the source-list index.
                for (int i = 0; i < mScrollQuestViewCount; ++i)
                {
                    if (mFlashUI.CheckClickHitPos(mAnmList[(int)eAnm.ANM_BASE], QUEST_LIST_HIT[i]) != enHitState.eHIT_TOUCH)
                    {
                        continue;
                    }

                    nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

                    OpenQuestDetail(mScrollQuestViewIndex[i]);
                }
            }
        }

        //---------------------------------------------------------------------
        //	スクロール
        //---------------------------------------------------------------------
        int tmp_index = mScrollUI.ScrollIndex;
        // The rows are refilled only when ScrollUI2.Update changed the scroll index; the EVENT tab
        // has no list, so no case for it is needed.
        mScrollUI.Update();
        if (tmp_index != mScrollUI.ScrollIndex)
        {

            switch (mSelectTab)
            {
                case eTab.NORNAL:
                    UpdateTabNormal();
                    break;
                case eTab.CHANCE:
                    UpdateTabChance();
                    break;
                case eTab.STORY:
                    UpdateTabStory();
                    break;
            }

        }

        // The event countdown updates every frame while the event tab is shown, using the
        // huge-boss timers during a huge-boss battle and the event battle timer otherwise.
        if (mSelectTab == eTab.EVENT)
        {
            if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
            {
                if (nsStronghold.ComStronghold.IsEventHugeBossBattle())
                {
                    UpdateHugeBossBattleTime();
                    UpdateHugeBossComboRemainTime();
                }
                else
                {
                    UpdateEventBattleTime();
                }
            }
            else
            {
                UpdateEventBattleTime();
            }


        }
        //---------------------------------------------------------------------
    }

    /// <summary>
    /// Keeps the global menu active while it is open. When it closes, the state returns to the list
    /// with the button countdown; when it is waiting to change scene, the request is passed on as
    /// UISEQUENCE_GLOBALMENU.
    /// </summary>
    private void UpdateGlobalMenu()
    {
        Common.SetGMenuUse(true, s_GMenuScene);

        if (!Common.ChkGMenu())
        {
            mUISequence = eUISequence.UISEQUENCE_MAIN;
            mEnableButtonDelay = ENABLE_BUTTON_DELAY;
        }
        else if (Common.ChkGMenuNextSceneWait())
        {
            mNextUISequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
        }
    }

    /// <summary>
    /// Two steps: step 0 waits for a fuel choice, stores the cost (1, 2 or 3) and swaps the fuel
    /// button image to match; step 1 waits for the dialog to close and then opens the ready dialog
    /// through OnReadyButton.
    /// </summary>
    private void UpdateDialogFuel()
    {
        if (mSubSequence == 0)
        {
            if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
            {
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_FUEL_1)
                {
                    ComUser.ComUserSetFuelCost(1);
                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_FUEL]
          , 4518
          , 4516);
                }
                else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_FUEL_2)
                {
                    ComUser.ComUserSetFuelCost(2);
                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_FUEL]
          , 4518
          , 4517);
                }
                else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_FUEL_3)
                {
                    ComUser.ComUserSetFuelCost(3);
                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_FUEL]
          , 4518
          , 4518);
                }
                // Any result, including ones other than the three fuel buttons, moves to step 1,
                // so closing the dialog without a choice still continues to the ready dialog with
                // the previous cost.
                mSubSequence = 1;
            }
        }
        else if (!MenuDialog_Base.IsOpened())
        {
            mSubSequence = 0;
            OnReadyButton();
        }
    }

    /// <summary>
    /// Shared end of the boss ticket, prelude, behind and notice dialogs. Once the item dialog
    /// reports a result, the current tab is redrawn from the top, since the dialog may have changed
    /// event data, and input resumes after the countdown.
    /// </summary>
    private void UpdateDialogBossTicket()
    {
        if (nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.INVALID)
        {
            return;
        }

        ChangeTab(mSelectTab, true);
        mUISequence = eUISequence.UISEQUENCE_MAIN;
        mEnableButtonDelay = ENABLE_BUTTON_DELAY;
        mSubSequence = 0;
    }

    /// <summary>
    /// Waits for the defeat dialog opened by ChangeHugeBossEvnetTab. Buttons are disabled again
    /// every frame, and the state returns to the list only after the info request has finished and
    /// the dialog has a result.
    /// </summary>
    private void UpdateDialogHugeBossDefeat()
    {
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
        if (nsStronghold.ComStronghold.NetMain.GetQueCount() != 0)
        {
            return;
        }

        if (MenuDialog_Base.Result == MenuDialog_Base.eResult.INVALID)
        {
            return;
        }

        mUISequence = eUISequence.UISEQUENCE_MAIN;
        mEnableButtonDelay = ENABLE_BUTTON_DELAY;
        mSubSequence = 0;

    }

    /// <summary>
    /// Battle start confirmation. Step 0 reads yes or no; step 1 checks the fuel after the dialog
    /// closes; step 2 waits on the fuel recovery warning; any other step (3 after no) waits for the
    /// dialog to close and returns to the list.
    /// </summary>
    private void UpdateDialogReady()
    {

        if (mSubSequence == 0)
        {
            if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
            {
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                {
                    mSubSequence = 1;
                }
                else
                {
                    mSubSequence = 3;
                }
            }
        }
        else if (mSubSequence == 1)
        {
            // Step 1 acts only once the dialog result reads CLOSE. With enough fuel for
            // ComUserGetFuelCost the battle starts; otherwise the recovery warning opens. For
            // example, a cost of 2 with 1 fuel left goes to step 2.
            if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
            {
                if (nsStronghold.ComStronghold.GetFuelCurrent() >= ComUser.ComUserGetFuelCost())
                {
                    mUISequence = eUISequence.UISEQUENCE_MAIN;
                    mEnableButtonDelay = ENABLE_BUTTON_DELAY;
                    // ReturnToQuestEvent is set before leaving for the battle; OnReturnButton is
                    // the only other place in this file that writes it, and it writes false.
                    nsStronghold.ComStronghold.ReturnToQuestEvent = true;
                    if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
                    {
                        // During a huge-boss battle the battle id comes from the first huge-boss
                        // entry and is passed as the fourth argument to
                        // Battle2SettingMainSetBattleStart. Otherwise the event's chance battle id
                        // is stored and passed as the third argument.
                        if (nsStronghold.ComStronghold.IsEventHugeBossBattle())
                        {
                            var hugeBossId = 0; //0番目は仮
                            nsStronghold.ComStronghold.HugeBossBattleId = (long)nsStronghold.ComStronghold.HugeBossInfoList.hugeBossInfoList[hugeBossId].hugeBossBattleId;
                            nsBattle2.Battle2SettingMain.Battle2SettingMainSetBattleStart(
                                0,
                                0,
                                -1,
                                nsStronghold.ComStronghold.HugeBossBattleId);
                        }
                        else
                        {
                            nsStronghold.ComStronghold.ChanceBattleId = (long)nsStronghold.ComStronghold.EventBattleInfo.chanceBattleId;
                            nsBattle2.Battle2SettingMain.Battle2SettingMainSetBattleStart(
                                  0
                                 , 0
                                 , (long)nsStronghold.ComStronghold.EventBattleInfo.chanceBattleId
                             );
                        }
                    }
                    else
                    {
                        nsStronghold.ComStronghold.ChanceBattleId = (long)nsStronghold.ComStronghold.EventBattleInfo.chanceBattleId;
                        nsBattle2.Battle2SettingMain.Battle2SettingMainSetBattleStart(
                              0
                             , 0
                             , (long)nsStronghold.ComStronghold.EventBattleInfo.chanceBattleId
                         );
                    }
                    mNextUISequence = eNextUISequence.UISEQUENCE_CHANCE_BATTLE;
                }
                else
                {
                    // The recovery warning can restore fuel; step 2 then loops back to step 1 to
                    // check the fuel again.
                    nsStronghold.ComStronghold.ItemDialog.OpenDialogFuelRecoveryWarning();
                    mSubSequence = 2;
                }
            }
        }
        else if (mSubSequence == 2)
        {
            // Step 2 waits until the item dialog both has a result and is closed. COMPLETE returns
            // to the fuel check; any other result abandons the start and returns to the list.
            if (nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.INVALID && nsStronghold.ComStronghold.ItemDialog.IsClosed())
            {
                if (nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE)
                {
                    mSubSequence = 1;
                }
                else
                {
                    mUISequence = eUISequence.UISEQUENCE_MAIN;
                    mEnableButtonDelay = ENABLE_BUTTON_DELAY;
                    mSubSequence = 0;
                }


            }
        }
        else if (!MenuDialog_Base.IsOpened())
        {
            mUISequence = eUISequence.UISEQUENCE_MAIN;
            mEnableButtonDelay = ENABLE_BUTTON_DELAY;
            mSubSequence = 0;
        }
    }

    /// <summary>
    /// After a help request: step 0 waits for the reply and, on success, opens the member-scroll
    /// dialog in SEND_HELP_MEMBER mode; step 1 waits for that dialog's result and redraws the event
    /// tab.
    /// </summary>
    private void UpdateDialogHelp()
    {
        switch (mSubSequence)
        {
            case 0:
                if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
                {
                    switch (nsStronghold.ComStronghold.RecvResult)
                    {
                        case 0:
                            // Error codes 327 and 328 reuse SetErrorDialog, which moves the state
                            // to UISEQUENCE_DIALOG, so mSubSequence stays 0 on those paths.
                            MenuDialog_Base.Instance(nsResource.DialogResource.eType.SCRIPT_OBJ_QUEST_SCROLL);
                            MenuDialogQuestScroll ret_dialog = (MenuDialogQuestScroll)MenuDialog_Base.GetComponent();
                            ret_dialog.Initialize(MenuDialogQuestScroll.eDialogMode.SEND_HELP_MEMBER);
                            mSubSequence = 1;
                            break;

                        case 327: //ベルゼブブからのエラーコード。コラボバトルキャンセルのエラー中の一つ
                            SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG2);
                            break;

                        case 328: //ベルゼブブからのエラーコード。コラボバトルキャンセルのエラー中の一つ
                            SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG1);
                            break;

                        default:
                            mUISequence = eUISequence.UISEQUENCE_MAIN;
                            mEnableButtonDelay = ENABLE_BUTTON_DELAY;
                            break;
                    }
                }
                break;

            case 1:
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.INVALID)
                {
                    break;
                }

                // The event tab is redrawn because SendNetEventBattleInfo was requested together
                // with the help request, so the page can show the refreshed data.
                ChangeTab(eTab.EVENT, true);
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mEnableButtonDelay = ENABLE_BUTTON_DELAY;
                mSubSequence = 0;
                break;
        }
    }

    /// <summary>
    /// Waits on the help confirmation. The comment dialog is used only when comments are enabled
    /// and the division was chosen; otherwise a yes/no dialog is used. Sending moves to
    /// UISEQUENCE_DIALOG_HELP; cancelling returns to the list with the button countdown.
    /// </summary>
    private void UpdateDialogHelpWait()
    {
        // This check has to match the one in OnHelpDivisionButton, because each branch reads the
        // result of a different dialog class.
        if (nsStronghold.ComStronghold.EnableHelpComment && mHelpDivisionFlag)
        {
            if (StrongholdQuestHelpDialog.Result == StrongholdQuestHelpDialog.eResult.INVALID)
            {
            }
            else if (StrongholdQuestHelpDialog.Result == StrongholdQuestHelpDialog.eResult.PRESS_SEND)
            {
                string comment = StrongholdQuestHelpDialog.GetComponent().Comment;
                nsStronghold.ComStronghold.NetMain.SendNetChanceBattleHelp((long)nsStronghold.ComStronghold.EventBattleInfo.chanceBattleId, mHelpDivisionFlag, comment);
                // Event info is requested right after the help request, so both are queued when
                // UpdateDialogHelp waits for the queue to drain.
                nsStronghold.ComStronghold.SendNetEventBattleInfo();
                mUISequence = eUISequence.UISEQUENCE_DIALOG_HELP;
            }
            else
            {
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mEnableButtonDelay = ENABLE_BUTTON_DELAY;
            }
        }
        else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.INVALID)
        {
        }
        else
        {
            // Results other than PRESS_YES and PRESS_NO keep the state unchanged, so the handler
            // keeps polling.
            if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
            {
                nsStronghold.ComStronghold.NetMain.SendNetChanceBattleHelp((long)nsStronghold.ComStronghold.EventBattleInfo.chanceBattleId, mHelpDivisionFlag);
                nsStronghold.ComStronghold.SendNetEventBattleInfo();
                mUISequence = eUISequence.UISEQUENCE_DIALOG_HELP;
            }
            if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
            {
                mUISequence = eUISequence.UISEQUENCE_MAIN;
                mEnableButtonDelay = ENABLE_BUTTON_DELAY;
            }
        }
    }


    /// <summary>
    /// Sends the requests a detail view needs for the quest at index in the current tab's source
    /// list, disables all buttons and waits in UISEQUENCE_WAIT, where UpdateWait opens the detail
    /// once the replies arrive.
    /// </summary>
    private void OpenQuestDetail(int index)
    {
        if (mSelectTab == eTab.NORNAL)
        {
            ComDebugLog.Log("OpenQuestDetail. index:" + index);

            // An unread normal quest is reported as read once, and readFlg is set locally at the
            // same time, so the NEW badge drops on the next redraw without waiting for a server
            // refresh.
            if (nsStronghold.ComStronghold.QuestList[index].readFlg == 0)
            {
                nsStronghold.ComStronghold.NetMain.SendNetSetQuestProgress(nsStronghold.ComStronghold.QuestList[index].questId, 1);
                nsStronghold.ComStronghold.QuestList[index].readFlg = 1;
            }
        }
        else if (mSelectTab == eTab.CHANCE || mSelectTab == eTab.EVENT)
        {
            ComDebugLog.Log("OpenQuestDetail. index:" + index + " id:" + nsStronghold.ComStronghold.ChanceBattleList.battleList[index].id);
            // With the huge-boss feature open and mIsHugeBossLog set, the latest huge-boss info is
            // requested instead of the info for one chance battle.
            if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
            {
                if (mIsHugeBossLog)
                {
                    // 一番最新のボスの情報を問い合わせ
                    nsStronghold.ComStronghold.SendGetEventHugeBossBattleInfo();
                }
                else
                {

                    nsStronghold.ComStronghold.NetMain.SendNetChanceBattleInfo((long)nsStronghold.ComStronghold.ChanceBattleList.battleList[index].id);

                }
            }
            else
            {
                nsStronghold.ComStronghold.NetMain.SendNetChanceBattleInfo((long)nsStronghold.ComStronghold.ChanceBattleList.battleList[index].id);
            }
        }
		else if (mSelectTab == eTab.STORY)
		{
			ComDebugLog.Log("OpenQuestDetail. index:" + index);
			// Story missions: one still NotOpen gets a read request; one past both NotOpen and
			// NotOrder also gets its battle info; every mission gets a story info request for its
			// id.
			nsStory.eStoryNetMissionState status = (nsStory.eStoryNetMissionState)nsStory.ComStory.storyNetParamStoryList.storymissionList[index].storymissionStatus;
			if (status == nsStory.eStoryNetMissionState.NotOpen)
			{
				nsStory.ComStory.SendReadStoryNetData(index);
			}
			if (status != nsStory.eStoryNetMissionState.NotOpen && status != nsStory.eStoryNetMissionState.NotOrder)
			{
				nsStory.ComStory.SendNetBattleInfoData(index);
			}
			nsStory.ComStory.NetMain.SendNetStoryInfo(nsStory.ComStory.storyNetParamStoryList.storymissionList[index].storymissionId);
		}


        // Buttons stay disabled until UpdateWait or a dialog handler enables them again.
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
        mUISequence = eUISequence.UISEQUENCE_WAIT;

        // The flag is cleared after use, so a later tap opens a chance battle normally.
        mIsHugeBossLog = false;
        mSelectQuestIndex = index;
    }

    /// <summary>
    /// Starts the huge-boss log detail. No request is sent here; UpdateWait opens OpenHugeBossUI
    /// once the stronghold queue is empty and RecvResult is 0.
    /// </summary>
    private void OpenHugeBossDetail()
    {
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
        mUISequence = eUISequence.UISEQUENCE_WAIT;
        mIsHugeBossLog = true;
    }

    /// <summary>
    /// Stores the filter for the current tab and sets the sort buttons' frames: 5 for the selected
    /// one and 0 for the others. Callers redraw the list themselves afterwards.
    /// </summary>
    private void ChangeSort(eSort sort)
            {
                mSelectSort[(int)mSelectTab] = sort;

                for (int i = 0; i < (int)eSort.NUM; ++i)
                {
                    if (mSelectSort[(int)mSelectTab] == (eSort)i)
                    {
                        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SORT_NOT_CLEAR + i], 5);
                    }
                    else
                    {
                        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SORT_NOT_CLEAR + i], 0);
                    }
                }
            }

    /// <summary>
    /// Shows tab as the current tab. It hides every widget, badge, stamp and text, disables all
    /// event buttons, re-shows the tab bar and return button, then builds the chosen tab's content.
    /// isReset scrolls the list back to the top.
    /// </summary>
    private void ChangeTab(eTab tab, bool isReset)
    {
        // The previous tab decides whether the scroll list needs OpenUI: it is reopened only when
        // the tab actually changes, so redrawing the same tab keeps the scroll list as it is.
        eTab before_tab = mSelectTab;
        mSelectTab = tab;
        for (int i = 0; i < (int)eTab.NUM; ++i)
        {
            if (mSelectTab == (eTab)i)
            {
                mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_TAB_NORMAL + i], 1);
            }
            else
            {
                mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_TAB_NORMAL + i], 0);
            }
        }
        // Restores this tab's own filter, so switching tabs also switches the highlighted sort
        // button.
        ChangeSort(mSelectSort[(int)tab]);

        // Any pending boss picture load is cancelled; the event page builders clear the flag again
        // when they need a picture.
        mCharacterInit = true;

        mIsHugeBossLog = false;
        if (isReset)
        {
            mScrollUI.SetScrollIndex(0);
        }
        //------------------------------------------------------
        //基本非表示
        //------------------------------------------------------
        for (int i = 0; i < (int)eAnm.ANM_NUM; ++i)
        {
            // Hiding everything first means each case below only has to show what its tab uses.
            mFlashUI.SetDrawFlag(mAnmList[i], false);
        }

        for (int i = 0; i < (int)eScore.SC_NUM; ++i)
        {
            mFlashUI.SetScoreDrawFlag(mScoreList[i], false);
        }

        for (int i = 0; i < mMessage.Length; ++i)
        {
            mMessage[i].SetDrawFlag(false);
        }

        for (int i = 0; i < mEventMessage.Length; ++i)
        {
            mEventMessage[i].SetDrawFlag(false);
        }



        for (int i = 0; i < QUEST_LIST_NUM; ++i)
        {
            ChangeQuestPop(i, ePop.NONE);
            ChangeQuestStamp(i, eStamp.HIDE);
            ChangeQuestStampDivision(i, false);
        }

        // The tab bar and return button are visible on every tab; the story tab only when
        // PROG_OPEN_ADV_PART is open.
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_BG_B], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TAB_NORMAL], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TAB_EVENT], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TAB_CHANCE], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);
        if (Common.GetProgOpenNo(Common.PROG_OPEN_ADV_PART))
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TAB_STORY], true);
        }

        // Every event page button starts disabled; the event builders and the CHANCE case enable
        // only the ones that apply.
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_DETAIL], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PACK], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_RANKING], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_BOSS], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_FUEL], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_READY], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_USE_BOSSTICKET], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_BEHIND], false);
        ChangeQuestTitle(mSelectTab);

        switch (mSelectTab)
        {
            case eTab.NORNAL:
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_BASE], true);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SORT_NOT_CLEAR], true);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SORT_CLEAR], true);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SORT_ALL], true);
                // SC_HP_1 to SC_QUEST_COUNT are contiguous in eScore, so this loop turns on the
                // row HP counters and the clear and total counters together.
                for (int i = (int)eScore.SC_HP_1; i <= (int)eScore.SC_QUEST_COUNT; ++i)
                {
                    mFlashUI.SetScoreDrawFlag(mScoreList[i], true);
                }


                if (before_tab != mSelectTab)
                {
                    mScrollUI.OpenUI();
                }



                UpdateTabNormal();
                break;


            // The event tab has no list, so the scroll list is closed. With the huge-boss feature
            // open, the huge-boss page is built if its info exists and the normal event page
            // otherwise; with neither info present, frame 3 and the "no event" title are shown.
            case eTab.EVENT:
                mScrollUI.CloseUI();

                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_BASE], true);
                mEventMessage[(int)eEventMessage.TITLE].SetDrawFlag(true);
                if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
                {
                    if (nsStronghold.ComStronghold.EventBattleInfo == null && nsStronghold.ComStronghold.HugeBossInfoList == null)
                    {
                        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], 3);
                        mEventMessage[(int)eEventMessage.TITLE].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_NONE, 400, 101);
                    }
                    else
                    {
                        if (nsStronghold.ComStronghold.HugeBossInfoList != null)
                        {
                            ChangeHugeBossEvnetTab();
                        }
                        else
                        {
                            ChangeEvnetTab();
                        }
                    }
                }
                else
                {
                    if (nsStronghold.ComStronghold.EventBattleInfo == null)
                    {
                        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], 3);
                        mEventMessage[(int)eEventMessage.TITLE].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_NONE, 400, 101);
                    }
                    else
                    {
                        ChangeEvnetTab();
                    }
                }
                break;


            case eTab.BATTLE:

                int debug_max_count = UnityEngine.Random.Range(1, 20);
                ChangeQuestCount(UnityEngine.Random.Range(0, debug_max_count), debug_max_count);

                for (int i = 0; i < QUEST_LIST_NUM; ++i)
                {
                    ChangeQuestName(i, "BattleQuestTest" + UnityEngine.Random.Range(0, 20).ToString());
                    ChangeQuestDifficulty(i, UnityEngine.Random.Range(1, 10));
                }


                break;

            case eTab.CARD:
                int debug_max_count2 = UnityEngine.Random.Range(1, 20);
                ChangeQuestCount(UnityEngine.Random.Range(0, debug_max_count2), debug_max_count2);

                for (int i = 0; i < QUEST_LIST_NUM; ++i)
                {
                    ChangeQuestName(i, "CardQuestTest" + UnityEngine.Random.Range(0, 20).ToString());
                    ChangeQuestDifficulty(i, UnityEngine.Random.Range(1, 10));
                }

                break;


            // The chance tab shows the list plus the prelude button (only with event info), the
            // behind button and the boss ticket button. Off-season the ticket button is drawn with
            // image 4821 and disabled; otherwise it uses 4822 and is enabled.
            case eTab.CHANCE:
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_BASE], true);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SORT_NOT_CLEAR], true);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SORT_CLEAR], true);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SORT_ALL], true);
                if (nsStronghold.ComStronghold.EventBattleInfo != null)
                {
                    ShowPreludeButton();
                }
                ShowBehindButton();
                if (!ComUser.ComUserGetSeasonOffFlg())
                {
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_USE_BOSSTICKET], true);
                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_USE_BOSSTICKET]
                        , 4822
                        , 4822);
                    nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_USE_BOSSTICKET], true);

                }
                else
                {
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_USE_BOSSTICKET], true);
                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_USE_BOSSTICKET]
                        , 4822
                        , 4821);
                    nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_USE_BOSSTICKET], false);
                }


                if (before_tab != mSelectTab)
                {
                    mScrollUI.OpenUI();
                }
                for (int i = (int)eScore.SC_HP_1; i <= (int)eScore.SC_QUEST_COUNT; ++i)
                {
                    mFlashUI.SetScoreDrawFlag(mScoreList[i], true);
                }

                // A missing list shows 0 of 0 and leaves the rows empty. Otherwise the clear count
                // includes battles with flag 1 or status 7; for example, 2 flag-1 battles and 1
                // status-7 battle out of 10 show 3 of 10. A battle with both is counted once.
                if (nsStronghold.ComStronghold.ChanceBattleList == null || nsStronghold.ComStronghold.ChanceBattleList.battleList == null)
                {
                    ChangeQuestCount(0, 0);
                }
                else
                {
                    mScrollUI.SetContentsCount((int)nsStronghold.ComStronghold.ChanceBattleList.battleList.Length);

                    int clearCount = 0;
                    for (int i = 0; i < nsStronghold.ComStronghold.ChanceBattleList.battleList.Length; ++i)
                    {
                        if (nsStronghold.ComStronghold.ChanceBattleList.battleList[i].flag == 1 || nsStronghold.ComStronghold.ChanceBattleList.battleList[i].status == 7)
                        {
                            clearCount++;
                        }
                    }
                    ChangeQuestCount(clearCount, (int)nsStronghold.ComStronghold.ChanceBattleList.battleList.Length);

                    UpdateTabChance();
                }
                break;




            // The story tab mirrors the normal tab: list widgets, counters, scroll list reopened
            // only on a tab change, then UpdateTabStory fills the rows.
            case eTab.STORY:
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_BASE], true);

                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SORT_NOT_CLEAR], true);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SORT_CLEAR], true);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SORT_ALL], true);

                for (int i = (int)eScore.SC_HP_1; i <= (int)eScore.SC_QUEST_COUNT; ++i)
                {
                    mFlashUI.SetScoreDrawFlag(mScoreList[i], true);
                }
                if (before_tab != mSelectTab)
                {
                    mScrollUI.OpenUI();
                }
                UpdateTabStory();
                break;


        }
    }

    /// <summary>
    /// Builds the event page from the first huge-boss entry: title, date range, HP and countdown
    /// while the boss can be fought, the player's contribution lines, and the pack and detail
    /// buttons. It also sends the read notices and starts the boss picture load. A pending defeat
    /// notice switches the screen to the defeat dialog.
    /// </summary>
    private void ChangeHugeBossEvnetTab() { 
        if (nsStronghold.ComStronghold.HugeBossInfoList != null && nsStronghold.ComStronghold.HugeBossInfoList.hugeBossInfoList != null) {
			// Only entry 0 of hugeBossInfoList is used, here and in the timers and in Update's
			// picture lookup.
			var hugeBossId = 0;
			var hugeBossInfo = nsStronghold.ComStronghold.HugeBossInfoList.hugeBossInfoList[hugeBossId];
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_DETAIL], true);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_PACK], true);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_READY], true);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_LOG], true);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_FUEL], false);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_FUEL], false);

            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL], false);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL], false);

            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION], false);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION], false);

            mEventMessage[(int)eEventMessage.TITLE].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, 400, 101, hugeBossInfo.eventName);

            mEventMessage[(int)eEventMessage.TITLE].SetMsgAnchor(TextAnchor.UpperCenter);
            mEventMessage[(int)eEventMessage.TITLE].SetMsgColor(62, 39, 11);
            mEventMessage[(int)eEventMessage.TITLE].SetDispSize(25);

            // Dates are converted from Unix time, and the weekday is added in brackets; the end
            // date also gets its time as HH:mm.
            System.DateTime dt_from_day = Common.FromUnixTime((long)hugeBossInfo.eventStDateTime);
            string from_day_of_week = (dt_from_day.ToString("yyyy/MM/dd") + "(" + Common.GetDayOfWeekString((int)hugeBossInfo.eventStDateTime) + ")");

            System.DateTime dt_to_day = Common.FromUnixTime((long)hugeBossInfo.eventEdDateTime);
            string to_day_of_week = dt_to_day.ToString("yyyy/MM/dd") + "(" + Common.GetDayOfWeekString((int)hugeBossInfo.eventEdDateTime) + ") " + dt_to_day.ToString("HH:mm");


            mEventMessage[(int)eEventMessage.FROM_TO].SetDrawFlag(true);
            mEventMessage[(int)eEventMessage.FROM_TO].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_TIME_FROM_TO, 400, 137, from_day_of_week, to_day_of_week);

            mEventMessage[(int)eEventMessage.MESSAGE_1].SetDrawFlag(true);

            // The log button is shown only outside the off-season and when IsCoverHugeBoss is
            // false.
            ShowLogButton();

            // A hugeBossAppearRemainTime of 0 or less uses the ended layout: frame 13 if the boss
            // is defeated or covered and frame 9 otherwise, image 4584 on the boss button, and no
            // ready button. Any other value uses the active layout.
            if (hugeBossInfo.hugeBossAppearRemainTime <= 0)
            {
                if (nsStronghold.ComStronghold.IsDefeatHugeBoss() || nsStronghold.ComStronghold.IsCoverHugeBoss())
                {
                    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], 13);
                }
                else
                {
                    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], 9);
                }

                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BOSS]
                   , 4587
                   , 4584);

                nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_READY], false);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_READY], false);
            }
            else
            {
                // While the combo timer runs, frame 10 is played instead of 8.
                // UpdateHugeBossComboRemainTime switches frames again as the timer changes.
                if (0 < hugeBossInfo.hugeBossComboRemainTime)
                {
                    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], 10);
                }
                else
                {
                    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], 8);
                }

                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BOSS]
                    , 4587
                    , 4585);
                nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_BOSS], true);

                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_HP], true);
                // The HP bar frame is current HP over initial HP; for example 2500 of 10000 plays
                // at 0.25.
                mFlashUI.PlayPerFrameFromLabel(mAnmList[(int)eAnm.ANM_EVENT_HP], 1, 0, (float)(long)hugeBossInfo.hugeBossCurtHp / (float)(long)hugeBossInfo.hugeBossInitHp);
                mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_EVENT_HP], (long)hugeBossInfo.hugeBossCurtHp);
                mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_EVENT_MAX], (long)hugeBossInfo.hugeBossInitHp);

                mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_EVENT_HOUR], true);
                mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_EVENT_MIN], true);
                mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_EVENT_HP], true);
                mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_EVENT_SLASH], true);
                mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_EVENT_MAX], true);

                nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_READY], true);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_READY], true);

                UpdateHugeBossBattleTime();
                UpdateHugeBossComboRemainTime();
            }

            // The detail and pack buttons are moved down to the row used by ranking and boss on
            // the normal event page.
            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_DETAIL], 317.0f, 321.0f);
            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_PACK], 510.0f, 321.0f);

            if (hugeBossInfo.hugeBossUserInfo != null)
            {
                if (nsStronghold.ComStronghold.IsExistHugeBoss())
                {
                    mEventMessage[(int)eEventMessage.MESSAGE_1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSS_EVENT_MY_INFO_1, 316, 177, hugeBossInfo.hugeBossPartsName);
                }
                else
                {
                    mEventMessage[(int)eEventMessage.MESSAGE_1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSS_EVENT_MY_INFO_1, 316, 177, "???");
                }
                // A contributionRewardRank of 999 is shown as the text MAX; any other value is
                // shown as the rank number.
                if (hugeBossInfo.hugeBossUserInfo.contributionRewardRank == 999)
                {
                    mEventMessage[(int)eEventMessage.MESSAGE_2].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSS_EVENT_MY_INFO_2, 316, 233,
                        "MAX", hugeBossInfo.hugeBossUserInfo.contributionRewardRemainNum);
                }
                else
                {
                    mEventMessage[(int)eEventMessage.MESSAGE_2].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSS_EVENT_MY_INFO_2, 316, 233,
                        hugeBossInfo.hugeBossUserInfo.contributionRewardRank, hugeBossInfo.hugeBossUserInfo.contributionRewardRemainNum);
                }
                mEventMessage[(int)eEventMessage.MESSAGE_2].SetDrawFlag(true);
                mEventMessage[(int)eEventMessage.MESSAGE_3].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSS_EVENT_MY_INFO_3, 316, 260, hugeBossInfo.hugeBossUserInfo.contributionRewardHitName);
                mEventMessage[(int)eEventMessage.MESSAGE_3].SetDrawFlag(true);
                mEventMessage[(int)eEventMessage.MESSAGE_4].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSS_EVENT_MY_INFO_4, 316, 287, hugeBossInfo.hugeBossUserInfo.contributionRewardPoint);
                mEventMessage[(int)eEventMessage.MESSAGE_4].SetDrawFlag(true);
            }
            else
            {
                mEventMessage[(int)eEventMessage.MESSAGE_1].SetDrawFlag(false);
                mEventMessage[(int)eEventMessage.MESSAGE_2].SetDrawFlag(false);
                mEventMessage[(int)eEventMessage.MESSAGE_3].SetDrawFlag(false);
                mEventMessage[(int)eEventMessage.MESSAGE_4].SetDrawFlag(false);
            }

          

            // The pack button is enabled with image 4586 only when IsEventCardPack is true;
            // otherwise it is disabled and shows 4600.
            if (nsStronghold.ComStronghold.IsEventCardPack())
            {
                nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PACK], true);
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PACK]
                    , 4587
                    , 4586);
            }
            else
            {
                nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PACK], false);
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PACK]
                    , 4587
                    , 4600); 
            }

            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_DETAIL], true);

            // Appear-read and warning-read are sent for this boss each time the page is built,
            // followed by a request for the appear notice.
            nsStronghold.ComStronghold.NetMain.SendSetHugeBossAppearRead(hugeBossInfo.hugeBossId);
            nsStronghold.ComStronghold.NetMain.SendSetHugeBossWarningRead(hugeBossInfo.hugeBossId);
            nsStronghold.ComStronghold.NetMain.SendGetHugeBossAppearNotice();

            // Clearing the flag makes Update try to load the boss picture on the following frames.
            mCharacterInit = false;

            // When the defeat notice flag is 1, the defeat dialog names the defeated part and the
            // main part if the boss still exists, or the boss name otherwise. The info is
            // requested again, and UpdateDialogHugeBossDefeat keeps the buttons disabled until the
            // dialog is answered.
            if (hugeBossInfo.hugeBossUserInfo != null && hugeBossInfo.hugeBossUserInfo.defeatPartsNoticeFlg == 1)
            {
                if (nsStronghold.ComStronghold.IsExistHugeBoss())
                {
                    string vanguardname = hugeBossInfo.hugeBossUserInfo.defeatPartsName;
                    string mainname = hugeBossInfo.hugeBossPartsName;

                    nsStronghold.ComStronghold.ItemDialog.SetDialogHugeBossDefeat(vanguardname, mainname);

                }
                else
                {
                    nsStronghold.ComStronghold.ItemDialog.SetDialogHugeBossDefeat(hugeBossInfo.hugeBossName);
                }
                nsStronghold.ComStronghold.SendGetEventHugeBossBattleInfo();
                mUISequence = eUISequence.UISEQUENCE_DIALOG_HUGEBOSS_DEFEAT;
                nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);


            }


        }
    }
    /// <summary>
    /// Builds the normal event page from EventBattleInfo: title and dates, rank and points, next
    /// reward, current battle name, then either the ended layout or HP, countdown, ready and help
    /// buttons. The caller must have checked that EventBattleInfo is not null.
    /// </summary>
    private void ChangeEvnetTab()
    {
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_DETAIL], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_PACK], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_RANKING], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_BOSS], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_READY], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_FUEL], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_FUEL], false);

        // The help buttons are drawn but disabled, with their inactive images; the active layout
        // below enables them when helpFlag is 1.
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION], true);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL]
           , 4535
           , 4534);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION]
          , 4535
         , 4536);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION], false);

        // ShowPreludeButton reads EventBattleInfo directly, so it also needs that info to be
        // present.
        ShowPreludeButton();

        mEventMessage[(int)eEventMessage.TITLE].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, 400, 101
            , nsStronghold.ComStronghold.EventBattleInfo.eventName);
        mEventMessage[(int)eEventMessage.TITLE].SetMsgAnchor(TextAnchor.UpperCenter);
        mEventMessage[(int)eEventMessage.TITLE].SetMsgColor(62, 39, 11);
        mEventMessage[(int)eEventMessage.TITLE].SetDispSize(25);

        // The start line shows only the date and weekday; the end line adds HH:mm.
        System.DateTime dt_from_day = Common.FromUnixTime(nsStronghold.ComStronghold.EventBattleInfo.eventFrom);
        string from_day_of_week = (dt_from_day.ToString("yyyy/MM/dd")
          + "(" + Common.GetDayOfWeekString(nsStronghold.ComStronghold.EventBattleInfo.eventFrom) + ")");

        System.DateTime dt_to_day = Common.FromUnixTime(nsStronghold.ComStronghold.EventBattleInfo.eventTo);
        string to_day_of_week = dt_to_day.ToString("yyyy/MM/dd") + "(" + Common.GetDayOfWeekString(nsStronghold.ComStronghold.EventBattleInfo.eventTo) + ") " + dt_to_day.ToString("HH:mm");


        mEventMessage[(int)eEventMessage.FROM_TO].SetDrawFlag(true);

        mEventMessage[(int)eEventMessage.FROM_TO].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_TIME_FROM_TO, 400, 137
            , from_day_of_week, to_day_of_week);

        mEventMessage[(int)eEventMessage.MESSAGE_1].SetDrawFlag(true);

        // For each rankingType, MESSAGE_1 shows the rank ("----" when rank is 0), the points of
        // the current half (firstHalfPoint when currentHalfBattleType is 1, else lateHalfPoint)
        // and the total points.
        if (nsStronghold.ComStronghold.EventBattleInfo.rankingType == 2)
        {
            if (nsStronghold.ComStronghold.EventBattleInfo.currentHalfBattleType == 1)
            {
                string rankStr =
                    nsStronghold.ComStronghold.EventBattleInfo.rank == 0 ?
                        "----" : nsStronghold.ComStronghold.EventBattleInfo.rank.ToString();
                mEventMessage[(int)eEventMessage.MESSAGE_1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_MY_INFO_1, 316, 177
                    , rankStr, nsStronghold.ComStronghold.EventBattleInfo.firstHalfPoint, nsStronghold.ComStronghold.EventBattleInfo.point);
            }
            else
            {
                string rankStr =
                    nsStronghold.ComStronghold.EventBattleInfo.rank == 0 ?
                        "----" : nsStronghold.ComStronghold.EventBattleInfo.rank.ToString();
                mEventMessage[(int)eEventMessage.MESSAGE_1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_MY_INFO_1, 316, 177,
                  rankStr, nsStronghold.ComStronghold.EventBattleInfo.lateHalfPoint, nsStronghold.ComStronghold.EventBattleInfo.point);
            }
        }
        else if (nsStronghold.ComStronghold.EventBattleInfo.rankingType == 1)
        {
            if (nsStronghold.ComStronghold.EventBattleInfo.currentHalfBattleType == 1)
            {
                string rankStr =
                    nsStronghold.ComStronghold.EventBattleInfo.rank == 0 ?
                        "----" : nsStronghold.ComStronghold.EventBattleInfo.rank.ToString();
                mEventMessage[(int)eEventMessage.MESSAGE_1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_MY_INFO_1, 316, 177,
                  rankStr, nsStronghold.ComStronghold.EventBattleInfo.firstHalfPoint, nsStronghold.ComStronghold.EventBattleInfo.point);
            }
            else
            {
                string rankStr =
                    nsStronghold.ComStronghold.EventBattleInfo.rank == 0 ?
                        "----" : nsStronghold.ComStronghold.EventBattleInfo.rank.ToString();
                mEventMessage[(int)eEventMessage.MESSAGE_1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_MY_INFO_1, 316, 177
                    , rankStr, nsStronghold.ComStronghold.EventBattleInfo.lateHalfPoint, nsStronghold.ComStronghold.EventBattleInfo.point);
            }

        }
        else
        {
            if (nsStronghold.ComStronghold.EventBattleInfo.currentHalfBattleType == 1)
            {
                string rankStr =
                    nsStronghold.ComStronghold.EventBattleInfo.rank == 0 ?
                        "----" : nsStronghold.ComStronghold.EventBattleInfo.rank.ToString();
                mEventMessage[(int)eEventMessage.MESSAGE_1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_MY_INFO_1, 316, 177
                    , rankStr, nsStronghold.ComStronghold.EventBattleInfo.firstHalfPoint, nsStronghold.ComStronghold.EventBattleInfo.point);
            }
            else
            {
                string rankStr =
                    nsStronghold.ComStronghold.EventBattleInfo.rank == 0 ?
                        "----" : nsStronghold.ComStronghold.EventBattleInfo.rank.ToString();
                mEventMessage[(int)eEventMessage.MESSAGE_1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_MY_INFO_1, 316, 177, rankStr, nsStronghold.ComStronghold.EventBattleInfo.lateHalfPoint, nsStronghold.ComStronghold.EventBattleInfo.point);
            }
        }

        // The next-reward line is shown only when nextPoint is not 0; GetRewardName formats the
        // reward.
        if (nsStronghold.ComStronghold.EventBattleInfo.nextPoint != 0)
        {
            mEventMessage[(int)eEventMessage.MESSAGE_2].SetDrawFlag(true);
            mEventMessage[(int)eEventMessage.MESSAGE_2].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_MY_INFO_2, 316, 204
            , nsStronghold.ComStronghold.EventBattleInfo.nextPoint, GetRewardName(nsStronghold.ComStronghold.EventBattleInfo.rewardType
            , nsStronghold.ComStronghold.EventBattleInfo.rewardNumber, nsStronghold.ComStronghold.EventBattleInfo.rewardDetail, nsStronghold.ComStronghold.EventBattleInfo.rewardDetailName));
        }

        mEventMessage[(int)eEventMessage.MESSAGE_3].SetDrawFlag(true);

        // The battle name follows the current half in the same way as the points above.
        if (nsStronghold.ComStronghold.EventBattleInfo.currentHalfBattleType == 1)
        {
            mEventMessage[(int)eEventMessage.MESSAGE_3].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_MY_INFO_3, 316, 234, nsStronghold.ComStronghold.EventBattleInfo.firstHalfBattleName);
        }
        else
        {
            mEventMessage[(int)eEventMessage.MESSAGE_3].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_MY_INFO_3, 316, 234, nsStronghold.ComStronghold.EventBattleInfo.lateHalfBattleName);
        }

        mEventMessage[(int)eEventMessage.MESSAGE_4].SetDrawFlag(false);

        // An endTime of 0 or less uses the ended layout: frame 2, image 4584 on the boss button,
        // and no ready or help buttons. Any other value plays frame 1 and shows HP, the countdown
        // and ready.
        if (nsStronghold.ComStronghold.EventBattleInfo.endTime <= 0)
        {
            mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], 2);
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BOSS]
              , 4587
                , 4584);

            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_READY], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_READY], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION], false);
        }
        else
        {
            mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], 1);
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BOSS]
                , 4587
                , 4585);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_BOSS], true);


            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_HP], true);
            // HP bar fraction as on the huge-boss page: current HP over initial HP.
            mFlashUI.PlayPerFrameFromLabel(mAnmList[(int)eAnm.ANM_EVENT_HP], 1, 0, (float)(long)nsStronghold.ComStronghold.EventBattleInfo.currentHP / (float)(long)nsStronghold.ComStronghold.EventBattleInfo.initHP);
            mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_EVENT_HP], (long)nsStronghold.ComStronghold.EventBattleInfo.currentHP);
            mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_EVENT_MAX], (long)nsStronghold.ComStronghold.EventBattleInfo.initHP);

            mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_EVENT_HOUR], true);
            mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_EVENT_MIN], true);
            mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_EVENT_HP], true);
            mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_EVENT_SLASH], true);
            mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_EVENT_MAX], true);

            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_READY], true);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_READY], true);



            //ヘルプ
            if (nsStronghold.ComStronghold.EventBattleInfo.helpFlag == 1)
            {
                // helpFlag 1 enables help-to-all. Help-to-division also needs the player to have
                // joined a division with more than one member, so a division of 1 leaves that
                // button disabled.
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL]
                  , 4535
                   , 4535);
                nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL], true);



                if (ComDivision.GetMyDivisionJoinState() == ComDivision.eDivState.JOIN && ComDivision.NetGetUserDivision.memberNum > 1)
                {
                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION]
                      , 4535
                      , 4537);
                    nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION], true);
                }
            }

            // Draws the countdown right away so it is correct before the next UpdateMain.
            UpdateEventBattleTime();

            // While a second-half notice is pending (flag not 0), no picture load is started;
            // UpdateMain opens the notice dialog instead.
            if (nsStronghold.ComStronghold.EventBattleInfo.lateHalfBattleNoticeFlg == 0)
            {
                mCharacterInit = false;
            }
        }

        if (nsStronghold.ComStronghold.IsEventCardPack())
        {
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PACK], true);
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PACK]
              , 4587
                , 4586);
        }
        else
        {
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PACK], false);
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PACK]
                , 4587
                , 4600);
        }

        // The detail and ranking buttons are always enabled on this page, in both the ended and
        // active layouts.
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_DETAIL], true);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_RANKING], true);

    }

    /// <summary>
    /// Fills the normal quest rows for the current scroll window and filter, records every matching
    /// index in mSortedNormalQuestList, and updates the scroll size and the clear/total counters.
    /// Quests with status 0 are left out of everything.
    /// </summary>
    private void UpdateTabNormal()
    {
        int clear_count = 0;
        int normal_count = 0;

        // The window covers filtered positions limit to limit + 3; for example, at scroll index 2
        // the third to sixth matching quests go to rows 0 to 3.
        int limit = mScrollUI.ScrollIndex;
        int heighLimit = limit + QUEST_LIST_NUM;
        int total = 0;

        // The row count is rebuilt from zero so UpdateMain tests only the rows filled below.
        mScrollQuestViewCount = 0;

        // First pass counts the listed quests (status not 0) and the cleared ones (status 3 or 4);
        // these counts feed the counter, whatever the filter.
        for (int i = 0; i < nsStronghold.ComStronghold.QuestList.Length; i++)
        {
            if (nsStronghold.ComStronghold.QuestList[i].questStatus == 0)
            {
                continue;
            }

            normal_count++;
            if (nsStronghold.ComStronghold.QuestList[i].questStatus == 3 || nsStronghold.ComStronghold.QuestList[i].questStatus == 4)
            {
                clear_count++;
            }

        }

        // The buffer is grown when it is too small and never shrunk; only the first
        // mSortedNormalQuestCount entries are current.
        if (mSortedNormalQuestList == null || mSortedNormalQuestList.Length < normal_count)
        {
            mSortedNormalQuestList = new int[normal_count];
        }

        // The CLEAR filter lists status 3 quests first and status 4 quests after them, each pass
        // in source order; position numbering carries on across both passes.
        if (mSelectSort[(int)mSelectTab] == eSort.CLEAR)
        {
            for (int i = 0; i < nsStronghold.ComStronghold.QuestList.Length; ++i)
            {
                if (nsStronghold.ComStronghold.QuestList[i].questStatus != 3)
                {
                    continue;
                }


                // A matching quest is drawn only when its position falls in the window, but it is
                // recorded in the sorted list either way, so the detail view gets the full order.
                if (limit <= total && total < heighLimit)
                {
                    int viewIndex = total - limit;
                    ShowNormalQuest(viewIndex, i);
                    mScrollQuestViewCount++;

                }
                mSortedNormalQuestList[total] = i;
                total++;
            }

            for (int i = 0; i < nsStronghold.ComStronghold.QuestList.Length; ++i)
            {
                if (nsStronghold.ComStronghold.QuestList[i].questStatus != 4)
                {
                    continue;
                }


                if (limit <= total && total < heighLimit)
                {
                    int viewIndex = total - limit;
                    ShowNormalQuest(viewIndex, i);
                    mScrollQuestViewCount++;

                }
                mSortedNormalQuestList[total] = i;
                total++;
            }
        }
        else
        {

            // NOT_CLEAR drops quests with status 3 or 4; ALL keeps every quest whose status is not
            // 0.
            for (int i = 0; i < nsStronghold.ComStronghold.QuestList.Length; ++i)
            {
                bool clear = false;
                if (nsStronghold.ComStronghold.QuestList[i].questStatus == 0)
                {
                    continue;
                }

                if (nsStronghold.ComStronghold.QuestList[i].questStatus == 3 || nsStronghold.ComStronghold.QuestList[i].questStatus == 4)
                {
                    clear = true;
                }

                if (mSelectSort[(int)mSelectTab] == eSort.NOT_CLEAR && clear)
                {
                    continue;
                }

                if (limit <= total && total < heighLimit)
                {
                    int viewIndex = total - limit;
                    ShowNormalQuest(viewIndex, i);
                    mScrollQuestViewCount++;
                }

                mSortedNormalQuestList[total] = i;

                total++;
            }
        }
        mSortedNormalQuestCount = total;

        // The scroll list is sized by the filtered total, while the counter shows clear_count over
        // every listed quest, so the two can differ.
        mScrollUI.SetContentsCount(total);

        ChangeQuestCount(clear_count, normal_count);
    }

    /// <summary>
    /// The huge-boss log button is visible and enabled only outside the off-season and while the
    /// boss is not covered; otherwise it is hidden and disabled.
    /// </summary>
    private void ShowLogButton()
    {
        if (!ComUser.ComUserGetSeasonOffFlg() && !nsStronghold.ComStronghold.IsCoverHugeBoss())
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_LOG], true);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_LOG], true);
        }
        else
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_LOG], false);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_LOG], false);
        }
    }
    /// <summary>
    /// The behind button is always drawn; off-season it uses image 4813 and is disabled, otherwise
    /// 4812 and enabled.
    /// </summary>
    private void ShowBehindButton()
    {
        if (!ComUser.ComUserGetSeasonOffFlg())
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_BEHIND], true);
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BEHIND]
                , 4535
                , 4812);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_BEHIND], true);
        }
        else
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_BEHIND], true);
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BEHIND]
                , 4535
                , 4813);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_BEHIND], false);
        }
    }

    /// <summary>
    /// Chooses the prelude button's image and state. In the first half (type 1) it appears only if
    /// lateHalfBattleAvailable is 1, using 4817 or, off-season, 4816 disabled; outside the first
    /// half it uses 4814 or, off-season, 4815 disabled.
    /// </summary>
    private void ShowPreludeButton()
    {
        if (nsStronghold.ComStronghold.EventBattleInfo.currentHalfBattleType == 1)
        {
            if (nsStronghold.ComStronghold.EventBattleInfo.lateHalfBattleAvailable == 1)
            {
                if (!ComUser.ComUserGetSeasonOffFlg())
                {
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], true);
                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE]
                        , 4535
                        , 4817);
                    nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], true);
                }
                else
                {
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], true);
                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE]
                        , 4535
                        , 4816);
                    nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], false);
                }
            }
            else
            {
                // When the second half is not available, the button is hidden and disabled, and
                // also given the off-season image.
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], false);
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE]
                    , 4535
                    , 4816);
                nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], false);
            }

        }
        else
        {
            if (!ComUser.ComUserGetSeasonOffFlg())
            {
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], true);
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE]
                    , 4535
                    , 4814);
                nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], true);
            }
            else
            {
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], true);
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE]
                    , 4535
                    , 4815);
                nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE], false);
            }
        }
    }

    /// <summary>
    /// Draws one normal quest into a row: its name, difficulty, NEW badge and status stamp. It also
    /// records the row-to-quest mapping used by taps.
    /// </summary>
    private void ShowNormalQuest(int viewIndex, int questIndex)
    {
        // The name message id is 1510 + (questId - 1) * 4; for example, questId 3 reads message
        // 1518.
        ChangeQuestName(viewIndex, Common.GetMessageLoader().GetMessage((nsMsgEnum.MsgEnumData_Quest.eMsgNum)(1510 + ((nsStronghold.ComStronghold.QuestList[questIndex].questId - 1) * 4))));

        ChangeQuestDifficulty(viewIndex, nsStronghold.ComStronghold.QuestList[questIndex].difficulty);

        // The NEW badge needs readFlg 0 and a status of 0 or 1; OpenQuestDetail sets readFlg,
        // which removes it.
        if (nsStronghold.ComStronghold.QuestList[questIndex].readFlg == 0 && (nsStronghold.ComStronghold.QuestList[questIndex].questStatus == 1 || nsStronghold.ComStronghold.QuestList[questIndex].questStatus == 0))
        {
            ChangeQuestPop(viewIndex, ePop.NEW);
        }
        else
        {
            ChangeQuestPop(viewIndex, ePop.NONE);
        }

        // Stamps: status 0 or 1 gets NEW, 2 ORDER, 3 REWARD, 4 COMPLETE; any other status leaves
        // the HIDE stamp that ChangeTab set.
        switch (nsStronghold.ComStronghold.QuestList[questIndex].questStatus)
        {
            case 0:
            case 1:
                ChangeQuestStamp(viewIndex, eStamp.NEW);
                break;
            case 2:
                ChangeQuestStamp(viewIndex, eStamp.ORDER);
                break;
            case 3:
                ChangeQuestStamp(viewIndex, eStamp.REWARD);
                break;
            case 4:
                ChangeQuestStamp(viewIndex, eStamp.COMPLETE);
                break;
        }

        mScrollQuestViewIndex[viewIndex] = questIndex;

    }

    /// <summary>
    /// Same scheme as UpdateTabNormal for story missions: every mission is counted (none is
    /// excluded by status) and status 9 counts as cleared. The window, the sorted list and the
    /// counters work the same way.
    /// </summary>
    private void UpdateTabStory()
    {
        int clear_count = 0;
        int normal_count = 0;

        int limit = mScrollUI.ScrollIndex;
        int heighLimit = limit + QUEST_LIST_NUM;
        int total = 0;

        mScrollQuestViewCount = 0;

        for (int i = 0; i < nsStory.ComStory.storyNetParamStoryList.storymissionList.Length; i++)
        {
            normal_count++;
            if (nsStory.ComStory.storyNetParamStoryList.storymissionList[i].storymissionStatus == 9)
            {
                clear_count++;
            }
        }
        // The story tab reuses mSortedNormalQuestList, so it holds story indices while this tab is
        // shown.
        if (mSortedNormalQuestList == null || mSortedNormalQuestList.Length < normal_count)
        {
            mSortedNormalQuestList = new int[normal_count];
        }

        // The CLEAR filter lists status 3 missions first and status 9 after them.
        if (mSelectSort[(int)mSelectTab] == eSort.CLEAR)
        {
            for (int i = 0; i < nsStory.ComStory.storyNetParamStoryList.storymissionList.Length; ++i)
            {
                if (nsStory.ComStory.storyNetParamStoryList.storymissionList[i].storymissionStatus != 3)
                {
                    continue;
                }

                if (limit <= total && total < heighLimit)
                {
                    int viewIndex = total - limit;
                    ShowStoryQuest(viewIndex, i);
                    mScrollQuestViewCount++;
                }

                mSortedNormalQuestList[total] = i;
                total++;
            }

            for (int i = 0; i < nsStory.ComStory.storyNetParamStoryList.storymissionList.Length; ++i)
            {
                if (nsStory.ComStory.storyNetParamStoryList.storymissionList[i].storymissionStatus != 9)
                {
                    continue;
                }

                if (limit <= total && total < heighLimit)
                {
                    int viewIndex = total - limit;
                    ShowStoryQuest(viewIndex, i);
                    mScrollQuestViewCount++;
                }

                mSortedNormalQuestList[total] = i;
                total++;
            }
        }
        else
        {

            for (int i = 0; i < nsStory.ComStory.storyNetParamStoryList.storymissionList.Length; ++i)
            {
                bool clear = false;
                // NOT_CLEAR leaves out status 9 and status 3; ALL keeps every mission.
                if (nsStory.ComStory.storyNetParamStoryList.storymissionList[i].storymissionStatus == 9 || nsStory.ComStory.storyNetParamStoryList.storymissionList[i].storymissionStatus == 3)
                {
                    clear = true;
                }

                if (mSelectSort[(int)mSelectTab] == eSort.NOT_CLEAR && clear)
                {
                    continue;
                }

                if (limit <= total && total < heighLimit)
                {
                    int viewIndex = total - limit;
                    ShowStoryQuest(viewIndex, i);
                    mScrollQuestViewCount++;
                }

                mSortedNormalQuestList[total] = i;
                total++;
            }
        }
        mSortedNormalQuestCount = total;

        mScrollUI.SetContentsCount(total);

        ChangeQuestCount(clear_count, normal_count);
    }

    /// <summary>
    /// Draws one story mission into a row, with the title from getStoryMissionTitleName and the
    /// same badge and stamp helpers as the normal list.
    /// </summary>
    private void ShowStoryQuest(int viewIndex, int questIndex)
    {
        ChangeQuestName(viewIndex, Common.GetMessageLoader().GetMessage(nsStory.ComStory.getStoryMissionTitleName(nsStory.ComStory.storyNetParamStoryList.storymissionList[questIndex].storymissionId)));

        ChangeQuestDifficulty(viewIndex, nsStory.ComStory.storyNetParamStoryList.storymissionList[questIndex].difficulty);

        // Only status 0 shows the NEW badge here; no read flag is checked.
        if (nsStory.ComStory.storyNetParamStoryList.storymissionList[questIndex].storymissionStatus == 0)
        {
            ChangeQuestPop(viewIndex, ePop.NEW);
        }
        else
        {
            ChangeQuestPop(viewIndex, ePop.NONE);
        }

        // Story stamps: 0 or 1 NEW, 2 ORDER, 3 REWARD, 9 COMPLETE, 4 or 5 FAILURE; other statuses
        // stay hidden.
        switch (nsStory.ComStory.storyNetParamStoryList.storymissionList[questIndex].storymissionStatus)
        {
            case 0:
            case 1:
                ChangeQuestStamp(viewIndex, eStamp.NEW);
                break;
            case 2:
                ChangeQuestStamp(viewIndex, eStamp.ORDER);
                break;
            case 3:
                ChangeQuestStamp(viewIndex, eStamp.REWARD);
                break;
            case 9:
                ChangeQuestStamp(viewIndex, eStamp.COMPLETE);
                break;
			case 4:
			case 5:
				ChangeQuestStamp(viewIndex, eStamp.FAILURE);
				break;
        }

        mScrollQuestViewIndex[viewIndex] = questIndex;

    }
    /// <summary>
    /// Fills the chance battle rows for the current window and filter and records each matching
    /// index in mSortedBossQuestList. Unlike the other tabs, it writes mScrollQuestViewIndex and
    /// uses a separate row counter.
    /// </summary>
    private void UpdateTabChance()
    {
        int limit = mScrollUI.ScrollIndex;
        int heighLimit = limit + QUEST_LIST_NUM;
        // The window end is capped at the list length; for example, 3 battles at scroll index 0
        // give an end of 3 instead of 4.
        if (heighLimit > nsStronghold.ComStronghold.ChanceBattleList.battleList.Length)
        {
            heighLimit = (int)nsStronghold.ComStronghold.ChanceBattleList.battleList.Length;
        }

        int total = 0;
        int view = 0;
        mScrollQuestViewCount = 0;

        if (mSortedBossQuestList == null || mSortedBossQuestList.Length < nsStronghold.ComStronghold.ChanceBattleList.battleList.Length)
        {
            mSortedBossQuestList = new int[nsStronghold.ComStronghold.ChanceBattleList.battleList.Length];
        }

        for (int i = 0; i < nsStronghold.ComStronghold.ChanceBattleList.battleList.Length; ++i)
        {
            // CLEAR keeps status 0 in this first pass; status 7 follows in the second pass below.
            // NOT_CLEAR drops both 0 and 7, and ALL keeps everything in source order.
            if (mSelectSort[(int)mSelectTab] == eSort.CLEAR && nsStronghold.ComStronghold.ChanceBattleList.battleList[i].status != 0)
            {
                continue;
            }

            if (mSelectSort[(int)mSelectTab] == eSort.NOT_CLEAR && (nsStronghold.ComStronghold.ChanceBattleList.battleList[i].status == 0
                || nsStronghold.ComStronghold.ChanceBattleList.battleList[i].status == 7))

            {
                continue;
            }

            // Rows are filled in order through view, which advances only for drawn battles, so row
            // numbers stay 0 to 3 whatever the source index.
            if (limit <= total && total < heighLimit)
            {
                ChangeChanceBattleList(view, i);
                mScrollQuestViewIndex[view] = i;
                mScrollQuestViewCount++;
                view++;
            }

            mSortedBossQuestList[total] = i;
            total++;
        }

        // Second CLEAR pass: status 7 battles are appended after the status 0 ones, and positions
        // continue from the first pass.
        if (mSelectSort[(int)mSelectTab] == eSort.CLEAR)
        {
            for (int i = 0; i < nsStronghold.ComStronghold.ChanceBattleList.battleList.Length; ++i)
            {
                if (nsStronghold.ComStronghold.ChanceBattleList.battleList[i].status == 7)
                {
                    if (limit <= total && total < heighLimit)
                    {
                        ChangeChanceBattleList(view, i);
                        mScrollQuestViewIndex[view] = i;
                        mScrollQuestViewCount++;
                        view++;
                    }

                    mSortedBossQuestList[total] = i;
                    total++;
                }
            }
        }
        mScrollUI.SetContentsCount(total);

        mSortedBossQuestCount = total;
    }

    /// <summary>
    /// Draws one chance battle into row index: name, HP bar, badge, status stamp and the division
    /// mark.
    /// </summary>
    private void ChangeChanceBattleList(int index, int chanceBattleIndex)
    {
        ChangeQuestName(index, nsStronghold.ComStronghold.ChanceBattleList.battleList[chanceBattleIndex].name);

        ChangeQuestHp(index, nsStronghold.ComStronghold.ChanceBattleList.battleList[chanceBattleIndex].currentHP, nsStronghold.ComStronghold.ChanceBattleList.battleList[chanceBattleIndex].initHP);

        // eventFlag 1 shows the EVENT badge in place of the flag-based one. Otherwise flag 0 shows
        // none and 1 CLEAR, which ChangeQuestPop maps to no image. Flag 2 shows HELP for status 5
        // or 6 and NEW for any other status.
        if (nsStronghold.ComStronghold.ChanceBattleList.battleList[chanceBattleIndex].eventFlag == 1)
        {
            ChangeQuestPop(index, ePop.EVENT);
        }
        else
        {
            switch (nsStronghold.ComStronghold.ChanceBattleList.battleList[chanceBattleIndex].flag)
            {
                case 0:
                    ChangeQuestPop(index, ePop.NONE);
                    break;
                case 1:
                    ChangeQuestPop(index, ePop.CLEAR);
                    break;
                case 2:
                    if ((nsStronghold.ComStronghold.ChanceBattleList.battleList[chanceBattleIndex].status == 5)
                      || (nsStronghold.ComStronghold.ChanceBattleList.battleList[chanceBattleIndex].status == 6))
                    {
                        ChangeQuestPop(index, ePop.HELP);
                    }
                    else
                    {
                        ChangeQuestPop(index, ePop.NEW);
                    }
                    break;
            }
        }
        // Stamps by status: 0 REWARD, 1 to 3 BATTLE, 4 NEW_BATTLE, 5 or 6 HELP, 7 COMPLETE; other
        // statuses keep the stamp ChangeTab set.
        switch (nsStronghold.ComStronghold.ChanceBattleList.battleList[chanceBattleIndex].status)
        {
            case 0:
                ChangeQuestStamp(index, eStamp.REWARD);
                break;
            case 1:
                ChangeQuestStamp(index, eStamp.BATTLE);
                break;
            case 2:
                ChangeQuestStamp(index, eStamp.BATTLE);
                break;
            case 3:
                ChangeQuestStamp(index, eStamp.BATTLE);
                break;
            case 4:
                ChangeQuestStamp(index, eStamp.NEW_BATTLE);
                break;
            case 5:
                ChangeQuestStamp(index, eStamp.HELP);
                break;
            case 6:
                ChangeQuestStamp(index, eStamp.HELP);
                break;
            case 7:
                ChangeQuestStamp(index, eStamp.COMPLETE);
                break;
        }

        // The division mark appears only for status 2 or 5, and every other status hides it, so a
        // reused row never keeps an old mark.
        if (nsStronghold.ComStronghold.ChanceBattleList.battleList[chanceBattleIndex].status == 2
         || nsStronghold.ComStronghold.ChanceBattleList.battleList[chanceBattleIndex].status == 5)
        {
            ChangeQuestStampDivision(index, true);
        }
        else
        {
            ChangeQuestStampDivision(index, false);
        }


    }

    /// <summary>
    /// Sets the badge image on a tab by replacing image 4744 on that tab's animation. NONE passes
    /// -1; HUGEBOSS uses 4823. EVENT has no case, so the image is left unchanged.
    /// </summary>
    private void ChangeTabPop(eTab tab, ePop pop)
    {
        // Adding the eTab value to ANM_TAB_NORMAL depends on the matching enum order.
        int anmIndex = mAnmList[(int)eAnm.ANM_TAB_NORMAL + (int)tab];
        switch (pop)
        {
            case ePop.NONE:
                mFlashUI.ReplaceImageTex(anmIndex, 4744, -1);
                break;
            case ePop.NEW:
                mFlashUI.ReplaceImageTex(anmIndex, 4744, 4744);
                break;
            case ePop.CLEAR:
                mFlashUI.ReplaceImageTex(anmIndex, 4744, 4743);
                break;
            case ePop.REWARD:
                mFlashUI.ReplaceImageTex(anmIndex, 4744, 4745);
                break;
            case ePop.HELP:
                mFlashUI.ReplaceImageTex(anmIndex, 4744
                    , 4801);
                break;

			case ePop.HUGEBOSS:
				mFlashUI.ReplaceImageTex(anmIndex, 4744
					, 4823);
				break;

        }
    }

    /// <summary>
    /// Sets the badge for a list row by replacing that row's badge slot on ANM_BASE. Rows 0 to 2
    /// have their own slot, and any higher index shares the slot for row 3.
    /// </summary>
    private void ChangeQuestPop(int index, ePop pop)
    {
        int popFlagIndex = 0;
        switch (index)
        {
            case 0:
                popFlagIndex = 4756;
                break;
            case 1:
                popFlagIndex = 4757;
                break;
            case 2:
                popFlagIndex = 4758;
                break;
            default:
                popFlagIndex = 4759;
                break;
        }

        int pop_index;
        // Only NEW, REWARD, HELP and EVENT have images; NONE, CLEAR, HUGEBOSS and anything else
        // pass -1.
        switch (pop)
        {
            case ePop.NONE:
                pop_index = -1;
                break;

            case ePop.NEW:
                pop_index = 4760;
                break;

            case ePop.REWARD:
                pop_index = 4761;
                break;

            case ePop.HELP:
                pop_index = 4802;
                break;
            case ePop.EVENT:
                pop_index = 4803;
                break;

            default:
                pop_index = -1;
                break;
        }

        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], popFlagIndex, pop_index);
    }

    /// <summary>
    /// Sets a row's stamp by replacing that row's stamp slot (4762 to 4765) on ANM_BASE; indexes
    /// above 2 map to the row 3 slot.
    /// </summary>
    private void ChangeQuestStamp(int index, eStamp stamp)
    {
        int popFlagIndex = 0;
        switch (index)
        {
            case 0:
                popFlagIndex = 4762;
                break;
            case 1:
                popFlagIndex = 4763;
                break;
            case 2:
                popFlagIndex = 4764;
                break;
            default:
                popFlagIndex = 4765;
                break;
        }

        int stampIndex;
        // COMPLETE, ORDER, NEW and REWARD reuse the slot ids 4762 to 4765 as their images, so each
        // slot's image depends on the stamp chosen, not on the row.
        switch (stamp)
        {
            case eStamp.COMPLETE:
                stampIndex = 4762;
                break;

            case eStamp.ORDER:
                stampIndex = 4763;
                break;

            case eStamp.NEW:
                stampIndex = 4764;
                break;

            case eStamp.REWARD:
                stampIndex = 4765;
                break;

            case eStamp.HELP:
                stampIndex = 4794;
                break;

            case eStamp.BATTLE:
                stampIndex = 4795;
                break;

            case eStamp.NEW_BATTLE:
                stampIndex = 4796;
                break;
			case eStamp.FAILURE:
				stampIndex = 4811;
				break;
            // HIDE and any unlisted stamp pass -1.
            default:
                stampIndex = -1;
                break;
        }

        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], popFlagIndex, stampIndex);
    }

    /// <summary>
    /// Shows or hides a row's division mark. The slot order differs from the row order: row 0 uses
    /// 4800, and rows 1 to 3 use 4797 to 4799.
    /// </summary>
    private void ChangeQuestStampDivision(int index, bool isVisible)
    {
        int popFlagIndex = 0;
        switch (index)
        {
            case 0:
                popFlagIndex = 4800;
                break;
            case 1:
                popFlagIndex = 4797;
                break;
            case 2:
                popFlagIndex = 4798;
                break;
            default:
                popFlagIndex = 4799;
                break;
        }

        // Showing passes the slot's own id as its image; hiding passes -1.
        if (isVisible)
        {
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], popFlagIndex, popFlagIndex);
        }
        else
        {
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], popFlagIndex, -1);
        }


    }

    /// <summary>
    /// Shows a row's difficulty on a two-image, seven-step scale. Values 1 to 7 use image 4739 and
    /// 8 to 14 use 4740, and the frame is (difficulty - 1) % 7; for example, 10 gives image 4740 at
    /// frame 2.
    /// </summary>
    private void ChangeQuestDifficulty(int index, int difficulty)
    {
        // Rows beyond the fourth are ignored, since only four difficulty animations exist.
        if (index >= QUEST_LIST_NUM)
        {
            return;
        }

        // Difficulty 0 or above 14 returns before the draw flag is set, so the widget stays
        // hidden, as ChangeTab left it.
        if (difficulty == 0 || difficulty > 14)
        {
            return;
        }

        int anmIndex = mAnmList[(int)eAnm.ANM_DIFFICULTY_1 + index];

        mFlashUI.SetDrawFlag(anmIndex, true);

        if (difficulty <= 7)
        {
            mFlashUI.ReplaceImageTex(anmIndex, 4739, 4739);
        }
        else
        {
            mFlashUI.ReplaceImageTex(anmIndex, 4739, 4740);
        }

        switch ((difficulty - 1) % 7)
        {
            case 0:
                mFlashUI.PlayAnimeOnce(anmIndex, 0);
                break;
            case 1:
                mFlashUI.PlayAnimeOnce(anmIndex, 1);
                break;
            case 2:
                mFlashUI.PlayAnimeOnce(anmIndex, 2);
                break;
            case 3:
                mFlashUI.PlayAnimeOnce(anmIndex, 3);
                break;
            case 4:
                mFlashUI.PlayAnimeOnce(anmIndex, 4);
                break;
            case 5:
                mFlashUI.PlayAnimeOnce(anmIndex, 5);
                break;
            case 6:
                mFlashUI.PlayAnimeOnce(anmIndex, 6);
                break;
        }
    }

    /// <summary>
    /// Shows a row's HP bar and numbers. The bar frame is hp / hpMax as a float, so 300 of 1200
    /// plays at 0.25; the current and maximum counters of the same row get the raw values.
    /// </summary>
    private void ChangeQuestHp(int index, LongInt hp, LongInt hpMax)
    {
        if (index >= QUEST_LIST_NUM)
        {
            return;
        }

        int anmIndex = mAnmList[(int)eAnm.ANM_HP_1 + index];

        mFlashUI.SetDrawFlag(anmIndex, true);
        // Multiplying by 1.0f turns the division into a floating-point one, so 300 / 1200 gives
        // 0.25 instead of 0.
        mFlashUI.PlayPerFrameFromLabel(anmIndex, 2, 1, ((long)hp * 1.0f) / (long)hpMax);

        mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_HP_1 + index], (long)hp);
        mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_HP_MAX_1 + index], (long)hpMax);
    }

    /// <summary>
    /// Sets the list header image by replacing 4771 on ANM_BASE. The normal tab keeps 4771 itself;
    /// a tab without a case leaves the header unchanged.
    /// </summary>
    private void ChangeQuestTitle(eTab tab)
    {
        switch (tab)
        {
            case eTab.NORNAL:
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], 4771
                    , 4771);
                break;
            case eTab.BATTLE:
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], 4771
                    , 4767);
                break;
            case eTab.CARD:
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], 4771
                    , 4769);
                break;
            case eTab.EVENT:
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], 4771
                    , 4770);
                break;
            case eTab.CHANCE:
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], 4771
                    , 4768);
                break;
        }
    }

    /// <summary>
    /// Sets the clear and total counters on the base animation; the mark counter between them is
    /// left as it is.
    /// </summary>
    private void ChangeQuestCount(int clearCount, int questCount)
    {
        mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_QUEST_CLEAR], clearCount);
        mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_QUEST_COUNT], questCount);

    }

    /// <summary>
    /// Writes a row's name at x 115 and y 158 + 58 * index, so row 2 lands at y 274, in the shared
    /// colour and size. The text is shown at once, and the index must be below 4 because mMessage
    /// holds four texts.
    /// </summary>
    private void ChangeQuestName(int index, string questName)
    {
        mMessage[index].SetMessage(questName, 115, 158 + QUEST_NAME_ADD * index);
        mMessage[index].SetMsgAnchor(TextAnchor.UpperLeft);
        mMessage[index].SetMsgColor(62, 39, 11);
        mMessage[index].SetDispSize(20);
        mMessage[index].SetDrawFlag(true);
    }

    private void InitScrollMessage()
    {
    }

    /// <summary>
    /// Formats a reward for display. Types 1, 2 and 3 append DCT, TP or GP to the number (500 with
    /// type 1 gives 500DCT); types 0, 8 and 9 use rewardDetailName; any other type logs a warning
    /// and returns an empty string.
    /// </summary>
    public static string GetRewardName(int rewardType, int rewardNumber, int rewardDetail, string rewardDetailName)
    {
        string rewardstr = string.Empty;

        switch (rewardType)
        {
            case 0:
                rewardstr = rewardDetailName;
                break;
            case 1:
                rewardstr = rewardNumber + "DCT";
                break;
            case 2:
                rewardstr = rewardNumber + "TP";
                break;

            case 3:
                rewardstr = rewardNumber + "GP";
                break;
            case 8:
                rewardstr = rewardDetailName;
                break;
            case 9:
                rewardstr = rewardDetailName;
                break;

            default:
                ComDebugLog.LogWarning("EventReward:TypeFailed. Type:" + rewardType);
                break;

        }

        return rewardstr;
    }

    /// <summary>
    /// Draws the event countdown. It returns when there is no event info or the event has ended;
    /// when no time is left, it shows zero and hides and disables the ready, fuel and help buttons.
    /// </summary>
    private void UpdateEventBattleTime()
    {
        if (nsStronghold.ComStronghold.EventBattleInfo == null)
        {
            return;
        }

        if (nsStronghold.ComStronghold.EventBattleInfo.endTime <= 0)
        {
            return;
        }

        // GetEventBattleInfoTimeCurrent is read again for each digit group below, so values are
        // taken at slightly different moments.
        if (nsStronghold.ComStronghold.GetEventBattleInfoTimeCurrent() == 0)
        {

            mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_EVENT_MIN], 0, 13);
            mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_EVENT_HOUR], 0, 13);

            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_READY], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_FUEL], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION], false);

            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_READY], false);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_FUEL], false);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL], false);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION], false);

        }
        else
        {
            // The value is split as seconds: hours = value / 3600 and minutes = value / 60 % 60 +
            // 1. For 3725 that gives hours 1 and minutes 2 + 1 = 3, so partial minutes count up.
            mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_EVENT_MIN], nsStronghold.ComStronghold.GetEventBattleInfoTimeCurrent() / 60 % 60 + 1, 0);
            mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_EVENT_HOUR], nsStronghold.ComStronghold.GetEventBattleInfoTimeCurrent() / 60 / 60, 0);
        }
    }

    /// <summary>
    /// Huge-boss version of the countdown, using entry 0. It does nothing once the boss is no
    /// longer shown (hugeBossAppearRemainTime of 0 or less). At zero time it shows 1 in both
    /// counters with mark 13 and disables only the ready button.
    /// </summary>
    private void UpdateHugeBossBattleTime()
    {
		// The id passed to the time getters below is also 0, matching the list index used here.
		var hugeBossId = 0;

        var hugeBossInfo = nsStronghold.ComStronghold.HugeBossInfoList.hugeBossInfoList[hugeBossId];

        if (hugeBossInfo == null)
        {
            return;
        }

        if (hugeBossInfo.hugeBossAppearRemainTime <= 0)
        {
            return;
        }

        if (nsStronghold.ComStronghold.GetHugeBossBattleInfoTimeCurrent(hugeBossId) == 0)
        {
            mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_EVENT_MIN], 1, 13);
            mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_EVENT_HOUR], 1, 13);

            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_READY], false);

            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_EVENT_READY], false);
        }
        else
        {
            // Same split as the event countdown: hours from value / 3600, and minutes as value /
            // 60 % 60 + 1.
            mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_EVENT_MIN], nsStronghold.ComStronghold.GetHugeBossBattleInfoTimeCurrent(hugeBossId) / 60 % 60 + 1, 0);
            mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_EVENT_HOUR], nsStronghold.ComStronghold.GetHugeBossBattleInfoTimeCurrent(hugeBossId) / 60 / 60, 0);
        }
    }

    /// <summary>
    /// Draws the combo counter and the combo timer on the event base for huge-boss entry 0. With no
    /// combo time or no battle time left, it plays frame 8 and changes nothing else.
    /// </summary>
    private void UpdateHugeBossComboRemainTime()
    {
		var hugeBossId = 0;
        var hugeBossInfo = nsStronghold.ComStronghold.HugeBossInfoList.hugeBossInfoList[hugeBossId];

        if (hugeBossInfo == null)
        {
            return;
        }

        if (hugeBossInfo.hugeBossAppearRemainTime <= 0)
        {
            return;
        }

        int comboRemainTime = nsStronghold.ComStronghold.GetHugeBossComboRemainTime(hugeBossId);
        if (comboRemainTime == 0 || nsStronghold.ComStronghold.GetHugeBossBattleInfoTimeCurrent(0) == 0)
        {
            mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], 8);

        }
        else
        {
            // A combo count of 0 hides the four digit images and moves image 4650 to 4672. A count
            // above 0 unhides them, restores 4672 to 4649, plays frame 12 and draws the digits.
            if (hugeBossInfo.hugeBossComboCnt == 0)
            {
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4649, true);
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4650, true);
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4655, true);
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4645, true);

                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4650,
                                            4672);

            }
            else
            {
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4649, false);
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4650, false);
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4655, false);
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4645, false);

                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4672,
                   4649);
                mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], 12);



                // Digits are drawn as 4649 plus the digit. For 123: hundreds 1, then the count
                // becomes 23, tens 2, units 3. For 105: hundreds 1, tens 0 (still shown because
                // the original count is at least 10), units 5. For 7, hundreds and tens are
                // hidden.
                int hugeBossComboCount = hugeBossInfo.hugeBossComboCnt;
                // The hide checks test the original hugeBossComboCnt, not the reduced copy, so a
                // zero tens digit is still drawn when a hundreds digit exists.
                if (hugeBossInfo.hugeBossComboCnt < 100)
                {
                    mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4649, true);
                }
                else
                {
                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4649,
                             4649 + hugeBossComboCount / 100);
                    hugeBossComboCount %= 100;
                }

                if (hugeBossInfo.hugeBossComboCnt < 10)
                {
                    mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4650, true);
                }
                else
                {
                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4650,
                             4649 + hugeBossComboCount / 10);
                }


                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4655,
                   4649 + hugeBossComboCount % 10);

            }

            // The timer is split into minutes and seconds, each drawn as two digits; for 125 that
            // gives 0, 2, 0 and 5 on images 4651 to 4654.
            int remainTimeMinutes = comboRemainTime / 60;
            int remainTimeSeconds = comboRemainTime % 60;

            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4651,
                4649 + remainTimeMinutes / 10);

            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4652,
                4649 + remainTimeMinutes % 10);

            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4653,
                4649 + remainTimeSeconds / 10);

            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4654,
                4649 + remainTimeSeconds % 10);
        }
    }

    /// <summary>
    /// Each event button handler plays the menu sound and requests its destination through
    /// mNextUISequence; the screen itself stays in its current state.
    /// </summary>
    private void OnEventDetailButton()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        mNextUISequence = eNextUISequence.UISEQUENCE_EVENT_DETAIL;
    }

    private void OnEventPackButton()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        mNextUISequence = eNextUISequence.UISEQUENCE_EVENT_PACK;
    }

    private void OnEventRankingButton()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        mNextUISequence = eNextUISequence.UISEQUENCE_EVENT_RANKING;
    }

    /// <summary>
    /// Finds the battle behind the event boss button and opens it like a tapped row. With huge-boss
    /// info it matches HugeBossBattleId against the huge-boss list; otherwise it matches the
    /// event's chance battle id in the chance battle list.
    /// </summary>
    private void OnEventBossButton()
    {
        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
        {
            if (nsStronghold.ComStronghold.HugeBossInfoList != null)
            {
                for (int i = 0; i < nsStronghold.ComStronghold.HugeBossInfoList.hugeBossInfoList.Length; ++i)
                {
                    // The loop does not stop at a match, so a duplicate id would call
                    // OpenQuestDetail again with a later index.
                    if (nsStronghold.ComStronghold.HugeBossInfoList.hugeBossInfoList[i].hugeBossBattleId == (LongInt)nsStronghold.ComStronghold.HugeBossBattleId)
                    {
                        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
                        OpenQuestDetail(i);
                    }
                }
            }
            else
            {
                for (int i = 0; i < nsStronghold.ComStronghold.ChanceBattleList.battleList.Length; ++i)
                {
                    if (nsStronghold.ComStronghold.ChanceBattleList.battleList[i].id == nsStronghold.ComStronghold.EventBattleInfo.chanceBattleId)
                    {
                        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
                        OpenQuestDetail(i);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < nsStronghold.ComStronghold.ChanceBattleList.battleList.Length; ++i)
            {
                if (nsStronghold.ComStronghold.ChanceBattleList.battleList[i].id == nsStronghold.ComStronghold.EventBattleInfo.chanceBattleId)
                {
                    nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
                    OpenQuestDetail(i);
                }
            }
        }
    }

    /// <summary>
    /// Opens the huge-boss log; the request happens through UISEQUENCE_WAIT and the mIsHugeBossLog
    /// flag.
    /// </summary>
    private void OnHugeBossLogButton()
    {
        ComDebugLog.Log("OnLogButton");
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        OpenHugeBossDetail();
    }

    /// <summary>
    /// Registered on the ready button. It opens the three-choice fuel dialog first, and
    /// UpdateDialogFuel then leads on to the ready confirmation in OnReadyButton.
    /// </summary>
    private void OnFuelButton()
    {
        ComDebugLog.Log("OnFuelButton");
        MenuDialog_Base.Instance();
        MenuDialogCommon ret_dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
        ret_dialog.Initialize();
        ret_dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
        ret_dialog.AddButton(MenuDialog_Base.eButtonType.FUEL_1);
        ret_dialog.AddButton(MenuDialog_Base.eButtonType.FUEL_2);
        ret_dialog.AddButton(MenuDialog_Base.eButtonType.FUEL_3);

        ret_dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_FUEL_SELECT);

        mUISequence = eUISequence.UISEQUENCE_DIALOG_FUEL;
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
    }

    /// <summary>
    /// Division help: uses the comment dialog when comments are enabled, otherwise a yes/no dialog.
    /// UpdateDialogHelpWait applies the same test to know which dialog's result to read.
    /// </summary>
    private void OnHelpDivisionButton()
    {
        ComDebugLog.Log("OnHelpDivisionButton");
        // The flag has to be set before the comment dialog is created, since Initialize receives
        // it.
        mHelpDivisionFlag = true;
        if (nsStronghold.ComStronghold.EnableHelpComment)
        {
            StrongholdQuestHelpDialog.Instance();
            StrongholdQuestHelpDialog ret_dialog = StrongholdQuestHelpDialog.GetComponent();
            ret_dialog.Initialize(mHelpDivisionFlag);
        }
        else
        {
            MenuDialog_Base.Instance();
            MenuDialogCommon ret_dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
            ret_dialog.Initialize();
            ret_dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
            ret_dialog.AddButton(MenuDialog_Base.eButtonType.YES);
            ret_dialog.AddButton(MenuDialog_Base.eButtonType.NO);
            ret_dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_HELP_CONFILM_1);
        }
        mUISequence = eUISequence.UISEQUENCE_DIALOG_HELP_WAIT;
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
    }

    /// <summary>
    /// Help-to-all always uses the yes/no dialog, because mHelpDivisionFlag is false and the
    /// comment path needs it to be true.
    /// </summary>
    private void OnHelpAllButton()
    {
        ComDebugLog.Log("OnHelpAllButton");
        mHelpDivisionFlag = false;

        MenuDialog_Base.Instance();
        MenuDialogCommon ret_dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
        ret_dialog.Initialize();
        ret_dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
        ret_dialog.AddButton(MenuDialog_Base.eButtonType.YES);
        ret_dialog.AddButton(MenuDialog_Base.eButtonType.NO);
        ret_dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_HELP_CONFILM_2);

        mUISequence = eUISequence.UISEQUENCE_DIALOG_HELP_WAIT;
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
    }

    /// <summary>
    /// The boss ticket, prelude and behind buttons each open a StrongholdItemDialog of their type
    /// and disable all buttons; UpdateDialogBossTicket ends all three.
    /// </summary>
    private void OnBossTicketButton()
    {
        ComDebugLog.Log("OnBossTicketButton");
        nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.BOSSTICKETUSE);
        mUISequence = eUISequence.UISEQUENCE_DIALOG_BOSSTICKET;
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
    }

    private void OnPreludeButton()
    {
        ComDebugLog.Log("OnPreludeButton");
        nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.BOSSRANKUP_CHANGEHALFBATTLE_SELECT);
        mUISequence = eUISequence.UISEQUENCE_DIALOG_PRELUDE;
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
    }

    private void OnBehindButton()
    {
        ComDebugLog.Log("OnBehindButton");
        nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.BOSSRANKUP_INREADINESS_SELECT);
        mUISequence = eUISequence.UISEQUENCE_DIALOG_BEHIND;
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
    }

    /// <summary>
    /// Asks for battle start confirmation, with the message chosen by the stored fuel cost (1 to
    /// 3). Any other cost adds no message.
    /// </summary>
    private void OnReadyButton()
    {
        ComDebugLog.Log("OnReadyButton");

        MenuDialog_Base.Instance();
        MenuDialogCommon ret_dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
        ret_dialog.Initialize();
        ret_dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
        ret_dialog.AddButton(MenuDialog_Base.eButtonType.YES);
        ret_dialog.AddButton(MenuDialog_Base.eButtonType.NO);

        switch (ComUser.ComUserGetFuelCost())
        {
            case 1:
                ret_dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_FUEL_1);
                break;
            case 2:
                ret_dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_FUEL_2);
                break;
            case 3:
                ret_dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_FUEL_3);
                break;
        }

        mUISequence = eUISequence.UISEQUENCE_DIALOG_READY;
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
    }

    /// <summary>
    /// Leaves the screen: ReturnToQuestEvent is cleared and the caller is asked to go to
    /// UISEQUENCE_MAIN.
    /// </summary>
    private void OnReturnButton()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
        nsStronghold.ComStronghold.ReturnToQuestEvent = false;
        mNextUISequence = eNextUISequence.UISEQUENCE_MAIN;
    }

    /// <summary>
    /// Rebuilds the button table from scratch. Init clears it, then each widget is paired with a
    /// hit id, a handler and four values passed to AddButton. OpenUIReset calls it each time, so it
    /// must run after Start has created the handles.
    /// </summary>
    private void InitButton()
    { 
        nsStronghold.ComStronghold.Button.Init();
        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN]
            , 3318, OnReturnButton
            , 1
            , 2
            , 3
            , 4);

        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_DETAIL]
              , 4583, OnEventDetailButton
              , 1
              , 2
              , 3
              , 4
              );

        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_PACK]
            , 4583, OnEventPackButton
            , 1
            , 2
            , 3
            , 4
            );

        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_RANKING]
            , 4583, OnEventRankingButton
            , 1
            , 2
            , 3
            , 4
            );
        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_BOSS]
            , 4583, OnEventBossButton
            , 1
            , 2
            , 3
            , 4
            );

        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_HELP_ALL]
            , 4548, OnHelpAllButton
            , 1
            , 2
            , 3
            , 4
            );

        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_USE_BOSSTICKET]
            , 4818, OnBossTicketButton
            , 1
            , 2
            , 3
            , 4
            );

        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_PRELUDE]
            , 4548, OnPreludeButton
            , 1
            , 2
            , 3
            , 4
            );

        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_BEHIND]
            , 4548, OnBehindButton
            , 1
            , 2
            , 3
            , 4
            );

        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_HELP_DIVISION]
            , 4548, OnHelpDivisionButton
            , 1
            , 2
            , 3
            , 4
            );

        // The ready button calls OnFuelButton, so a battle start always begins with the fuel
        // choice.
        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_READY]
            , 4549, OnFuelButton
            , 1
            , 2
            , 3
            , 4
            );
        // The log button exists only with the huge-boss feature open, matching its loading in
        // Start, and is registered with the values 21 to 24 instead of 1 to 4.
        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
        {
            nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_LOG]
            , 4539, OnHugeBossLogButton
            , 21
            , 22
            , 23
            , 24
            );
        }


    }

    /// <summary>
    /// Pauses the screen on request from outside. From the list it disables the global menu, enters
    /// EXTERNALSTOP and returns true; in the detail view the detail decides; any other state
    /// refuses with false.
    /// </summary>
    public bool ExternalStop()
    {
        if (mUISequence == eUISequence.UISEQUENCE_MAIN)
        {
            Common.SetGMenuUse(false);
            mUISequence = eUISequence.UISEQUENCE_EXTERNALSTOP;
            return true;
        }
        else if (mUISequence == eUISequence.UISEQUENCE_DETAIL)
        {
            return mQuestDetail.ExternalStop();
        }
        return false;
    }

    /// <summary>
    /// Undoes ExternalStop: from EXTERNALSTOP it returns to the list, and in the detail view the
    /// detail decides. Any other state returns false.
    /// </summary>
    public bool ExternalReStart()
    {
        if (mUISequence == eUISequence.UISEQUENCE_EXTERNALSTOP)
        {
            mUISequence = eUISequence.UISEQUENCE_MAIN;
            return true;
        }
        else if (mUISequence == eUISequence.UISEQUENCE_DETAIL)
        {
            return mQuestDetail.ExternalReStart();
        }
        return false;
    }

    /// <summary>
    /// Opens the screen fresh: Start builds everything, then OpenUIReset(true) chooses tabs and
    /// filters from the current data.
    /// </summary>
    public void OpenUI()
    {
        Start();
        OpenUIReset(true);
    }

    /// <summary>
    /// Opens the detail of one chance battle. After Start it stores the id, waits in
    /// UISEQUENCE_OPEN_WAIT and runs Update at once, so the detail can open on this call if the
    /// queues are already empty.
    /// </summary>
    public void OpenUI(long chanceQuestId)
    {
        Start();

        mSelectTab = eTab.CHANCE;

        mSelectBattleId = chanceQuestId;
        mUISequence = eUISequence.UISEQUENCE_OPEN_WAIT;
        mNextUISequence = eNextUISequence.UISEQUENCE_INVALID;
        Update();
    }

	/// <summary>
	/// Story equivalent of OpenUI(long): waits in UISEQUENCE_OPEN_STORY_WAIT for the mission id,
	/// then opens its detail.
	/// </summary>
	public void OpenUI_StoryTab(int story_mission_id)
	{
		Start();
		mSelectTab = eTab.STORY;
		mSelectStoryMissionId = story_mission_id;
		mUISequence = eUISequence.UISEQUENCE_OPEN_STORY_WAIT;
		mNextUISequence = eNextUISequence.UISEQUENCE_INVALID;
		Update();
	}

	/// <summary>
	/// Rebuilds the buttons, updates the tab badges from the current data and picks the tab to
	/// show. isReset true also chooses each list's filter and starts from the top; false keeps the
	/// current tab and scroll position.
	/// </summary>
	private void OpenUIReset(bool isReset)
    {

        InitButton();

        // The fuel gauge is opened in its quest mode each time the list is rebuilt.
        nsStronghold.ComStronghold.FuelGage.OpenUIQuest();

        // The scroll position is saved first, because the tab changes below can reset it.
        int mem_index = mScrollUI.ScrollIndex;

        // The event tab is preferred on a reset when either a normal event battle or a huge-boss
        // battle is running; the bitwise OR evaluates both checks.
        bool isEvent = nsStronghold.ComStronghold.IsEventBattle() | nsStronghold.ComStronghold.IsEventHugeBossBattle();

        // Chance badge priority: HELP (flag 2 with status 5 or 6) overrides everything; REWARD
        // (status 0) overrides NEW and NONE but not HELP; NEW is set only while the badge is still
        // NONE.
        if (nsStronghold.ComStronghold.ChanceBattleList != null && nsStronghold.ComStronghold.ChanceBattleList.battleList != null)
        {
            bool isBattleNo = false;
            ePop pop = ePop.NONE;
            for (int i = 0; i < nsStronghold.ComStronghold.ChanceBattleList.battleList.Length; i++)
            {
                if (nsStronghold.ComStronghold.ChanceBattleList.battleList[i].flag == 2)
                {
                    if ((nsStronghold.ComStronghold.ChanceBattleList.battleList[i].status == 5)
                      || (nsStronghold.ComStronghold.ChanceBattleList.battleList[i].status == 6))
                    {
                        pop = ePop.HELP;
                    }
                    else if (pop == ePop.NONE)
                    {
                        pop = ePop.NEW;
                    }
                }

                if (nsStronghold.ComStronghold.ChanceBattleList.battleList[i].status == 0 && pop != ePop.HELP)
                {
                    pop = ePop.REWARD;
                    isBattleNo = true;
                }
            }

            ChangeTabPop(eTab.CHANCE, pop);

            // On reset, a list that contains a status 0 battle opens on the CLEAR filter so it
            // appears first; otherwise it opens on NOT_CLEAR.
            if (isReset)
            {
                if (isBattleNo)
                {
                    mSelectSort[(int)eTab.CHANCE] = eSort.CLEAR;
                }
                else
                {
                    mSelectSort[(int)eTab.CHANCE] = eSort.NOT_CLEAR;
                }
            }
        }

        // Normal quest badge: status 3 sets REWARD and beats NEW; an unread quest sets NEW only
        // while no badge is set yet; status 0 quests are ignored. The filter rule on reset matches
        // the chance tab.
        if (nsStronghold.ComStronghold.QuestList != null)
        {
            bool isBattleNo = false;
            ePop pop = ePop.NONE;
            for (int i = 0; i < nsStronghold.ComStronghold.QuestList.Length; ++i)
            {
                if (nsStronghold.ComStronghold.QuestList[i].questStatus == 0)
                {
                    continue;
                }

                if (nsStronghold.ComStronghold.QuestList[i].questStatus == 3)
                {
                    pop = ePop.REWARD;
                    isBattleNo = true;
                }
                else if (nsStronghold.ComStronghold.QuestList[i].readFlg == 0 && pop == ePop.NONE)
                {
                    pop = ePop.NEW;
                }
            }

            ChangeTabPop(eTab.NORNAL, pop);

            if (isReset)
            {
                if (isBattleNo)
                {
                    mSelectSort[(int)eTab.NORNAL] = eSort.CLEAR;
                }
                else
                {
                    mSelectSort[(int)eTab.NORNAL] = eSort.NOT_CLEAR;
                }
            }
        }

        // Story badge: status 3 gives REWARD, status 0 gives NEW when no badge is set yet, with
        // the same filter rule on reset.
        if (nsStory.ComStory.storyNetParamStoryList != null)
        {
            bool isBattleNo = false;
            ePop pop = ePop.NONE;
            for (int i = 0; i < nsStory.ComStory.storyNetParamStoryList.storymissionList.Length; ++i)
            {
                if (nsStory.ComStory.storyNetParamStoryList.storymissionList[i].storymissionStatus == 3)
                {
                    pop = ePop.REWARD;
                    isBattleNo = true;
                }
                else if (nsStory.ComStory.storyNetParamStoryList.storymissionList[i].storymissionStatus == 0 && pop == ePop.NONE)
                {
                    pop = ePop.NEW;
                }
            }

            ChangeTabPop(eTab.STORY, pop);

            if (isReset)
            {
                if (isBattleNo)
                {
                    mSelectSort[(int)eTab.STORY] = eSort.CLEAR;
                }
                else
                {
                    mSelectSort[(int)eTab.STORY] = eSort.NOT_CLEAR;
                }
            }
        }


        // A huge-boss appear notice marks the event tab and makes it current. This also affects a
        // non-reset call, because that path redraws mSelectTab.
        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS) && nsStronghold.ComStronghold.IsHugeBossAppearNotice())
        {
            ChangeTabPop(eTab.EVENT, ePop.HUGEBOSS);
            mSelectTab = eTab.EVENT;
        }


        // The event tab is drawn when a non-reset call was already on it, or when a reset finds an
        // event running. The list tabs otherwise reopen the scroll list: a reset starts on the
        // normal tab, and a non-reset call restores the saved scroll position before redrawing the
        // current tab.
        if ((!isReset && mSelectTab == eTab.EVENT)
          || (isReset && isEvent)
          )
        {
            mSelectQuestIndex = INVALID_INDEX;
            ChangeTab(eTab.EVENT, isReset);
            mNextUISequence = eNextUISequence.UISEQUENCE_INVALID;
        }
        else
        {
            mScrollUI.OpenUI();

            if (isReset)
            {
                mSelectQuestIndex = INVALID_INDEX;
                ChangeTab(eTab.NORNAL, isReset);
            }
            else
            {
                // SetScrollIndex runs before ChangeTab, and ChangeTab does not reset the scroll
                // because isReset is false, so the saved position survives.
                mScrollUI.SetScrollIndex(mem_index);
                ChangeTab(mSelectTab, isReset);
            }

        }
        // A pending scene request is cleared, and one Update runs at once so the first frame
        // already reflects the new state.
        mNextUISequence = eNextUISequence.UISEQUENCE_INVALID;
        Update();
    }


    /// <summary>
    /// Public close: hides the screen, closes the detail view and releases everything through
    /// Destroy.
    /// </summary>
    public void CloseUI()
    {
        CloseUI(true);
    }

    /// <summary>
    /// Hides every widget, counter and text and closes the scroll list. With isAll false, resources
    /// are kept so the screen can be shown again through OpenUIReset when the detail view returns.
    /// </summary>
    private void CloseUI(bool isAll)
    {
        // The global menu is disabled here as well, since Update would otherwise only disable it
        // on its next frame.
        Common.SetGMenuUse(false);
        for (int i = 0; i < (int)eAnm.ANM_NUM; ++i)
        {
            mFlashUI.SetDrawFlag(mAnmList[i], false);
        }

        for (int i = 0; i < (int)eScore.SC_NUM; ++i)
        {
            mFlashUI.SetScoreDrawFlag(mScoreList[i], false);
        }

        for (int i = 0; i < mMessage.Length; ++i)
        {
            mMessage[i].SetDrawFlag(false);
        }

        for (int i = 0; i < mEventMessage.Length; ++i)
        {
            mEventMessage[i].SetDrawFlag(false);
        }

        mScrollUI.CloseUI();

        // Full close also closes the detail view before Destroy releases it, so the detail's UI is
        // shut before its object is dropped.
        if (isAll)
        {
            mQuestDetail.CloseUI();
            Destroy();
        }
    }
}
