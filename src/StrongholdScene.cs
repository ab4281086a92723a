/*
 * Runs the base camp as a frame-driven state machine that hosts many screens inside one Unity
 * scene: facilities, construction, card shop and pool, items, quests, world map, division, arena,
 * rankings and messages. Awake only queues the first server requests. Update holds all other setup
 * until two asset bundles report ready, then runs OnAwake and OnStart once. After that,
 * mSystemSequence gates fades and network waits, mUISequence picks the active screen, and
 * mSubSequence tracks dialogs inside it. Screens change through ChangeUISequence, either directly
 * or after a fade. Leaving the scene goes through SetNextSceneNo and ContNextSceneChange, and
 * static flags in ComStronghold tell OnStart where to resume on the way back.
 */
using UnityEngine;
using nsCommon;
using nsStronghold;
using nsBattle2;
using nsMsgEnum;
using nsWorldMap;
using nsMenu;
using nsAssetBundle;
using nsStory;
using nsDivision;
using System;

/// <summary>
/// Expects a DbAccess component on the same GameObject. Awake and OnAwake pass it to the network
/// receivers, the division and story handlers, the sub menu and the world map, so all of them share
/// one data access object.
/// </summary>
public class StrongholdScene : MonoBehaviour
{
    /// <summary>
    /// Screen position of the cancel button shown while a build site is chosen. OnAwake places
    /// ANIM_RETURN here, and the button is only drawn during UISEQUENCE_SELECT_POS.
    /// </summary>
    private const int RETURN_BUTTON_X = 736;
    private const int RETURN_BUTTON_Y = 416;

    /// <summary>
    /// The three right-side menu buttons share one column at x 642 and are spaced
    /// MAIN_RB_BUTTON_ADD_Y apart from y 272, so slots 0, 1 and 2 sit at y 272, 340 and 408. The
    /// two effect icons use the same formula to land on a slot.
    /// </summary>
    private const int MAIN_RB_BUTTON_X     = 642;
    private const int MAIN_RB_BUTTON_Y     = 272;
    private const int MAIN_RB_BUTTON_ADD_Y = 68;
    /// <summary>
    /// Number of right-side slots. UpdateRbQuestIcon compares against MAIN_RB_BUTTON_MAX - 1, which
    /// is slot 2, to tell when the mission icon is on the last slot.
    /// </summary>
    private const int MAIN_RB_BUTTON_MAX   = 3;

    private const int MENU_BUTTON_X     = 79;
    private const int MENU_BUTTON_Y     = 48;
    private const int MENU_BUTTON_ADD_X = 328;
    private const int MENU_BUTTON_ADD_Y = 80;

    // タッチ可能な島部分の定義
    private const int LAND_TOUCH_X_GP   = 240;
    /// <summary>
    /// AbleTouchLandArea cuts two rectangles out of the top-left of the island area with these
    /// pairs. It rejects a point that is both left of x 240 and above y 100, or both left of x 80
    /// and above y 160.
    /// </summary>
    private const int LAND_TOUCH_Y_GP   = 100;
    private const int LAND_TOUCH_X_CARD = 80;
    private const int LAND_TOUCH_Y_CARD = 160;
	
    /// <summary>
    /// Touch area of the island in screen coordinates, running from x 16 to 616 and from y 0 to
    /// 420. Unity's Rect.Contains counts a point on the right or bottom edge as outside.
    /// </summary>
    private Rect LAND_TOUCH_RECT = new Rect(16, 0, 600, 420);

    /// <summary>
    /// Scene names looked up by the numeric value of eNextSceneNo in ContNextSceneChange, so this
    /// order must follow that enum. Index 2 (eNEXT_SCENE_NET) loads "Battle2NetMatching" and index
    /// 3 (eNEXT_SCENE_DECK_MAKE) loads "DeckManager". The empty entries line up with
    /// eNEXT_SCENE_NONE, which never starts a change, and with eNEXT_SCENE_STORY, which goes
    /// through ComStory instead of a scene name.
    /// </summary>
    private string[] mSceneNameList = new string[]
    {
        string.Empty,
        "MarchMap",
        "Battle2NetMatching",
        "DeckManager",
        "Startup",
        "Battle",
        string.Empty,
    };

    /// <summary>
    /// Hit-area ids and animation labels for the two main buttons, kept as parallel arrays: index 0
    /// belongs to ANIM_BUTTON and index 1 to ANIM_BUTTON_GP_BUY. InitButtonMain passes the element
    /// at the same index of each array and hands that index to OnMainButton as the button id.
    /// </summary>
    private int[] mMainButtonHit             = new int[]   { 2418, 2419 };
    private short[] mMainButtonPutInSLabel   = new short[] { 1, 1 };
    private short[] mMainButtonPutInELabel   = new short[] { 2, 2 };
    private short[] mMainButtonPutOutSLabel  = new short[] { 3, 3 };
    private short[] mMainButtonPutOutELabel  = new short[] { 4, 4 };

    /// <summary>
    /// Animation labels for the right-side buttons, five per eMenuButtonType in enum order. Element
    /// type*5 is played to show that type on a slot. Elements type*5+1 to type*5+4 go to
    /// AddButtonIndex in the same order as the put-in start, put-in end, put-out start and put-out
    /// end arrays above. For example, a slot holding type 2 uses elements 10 to 14, which are
    /// labels 25 to 29. The 70 entries cover types 0 to 13, so a new menu type needs a new block of
    /// five here.
    /// </summary>
    private short[] mMainRbButtonLabel = new short[]
    {
        15,
        16,
        17,
        18,
        19,

        10,
        11,
        12,
        13,
        14,

        25,
        26,
        27,
        28,
        29,

        30,
        31,
        32,
        33,
        34,

        35,
        36,
        37,
        38,
        39,

        40,
        41,
        42,
        43,
        44,

        60,
        61,
        62,
        63,
        64,

        45,
        46,
        47,
        48,
        49,

        50,
        51,
        52,
        53,
        54,

        20,
        21,
        22,
        23,
        24,

        55,
        56,
        57,
        58,
        59,

        5,
        6,
        7,
        8,
        9,

        65,
        66,
        67,
        68,
        69,

        0,
        1,
        2,
        3,
        4,
    };

    private StrongholdFacilityControl mUIFacility;
    private StrongholdConstruction    mUIConstruction;

    /// <summary>
    /// Facility type and rank being placed on the site-selection screen. OnUpdateConstruction sets
    /// them for a new build with rank 0. OnUpdateFacility sets them for a facility taken out of the
    /// container, taking the rank from its stored level.
    /// </summary>
    private nsStronghold.eFacilityType mUIConstructionSelectType;
    private int mUIConstructionSelectRank = 0;
    /// <summary>
    /// Nonzero only while placing a facility taken out of container storage. In that case the
    /// confirmation sends a rebuild request instead of a new build. It goes back to 0 whenever the
    /// site-selection screen closes.
    /// </summary>
    private int mUIConstructionSelectId   = 0;

    /// <summary>
    /// Global menu scene ids passed to Common.SetGMenuUse: the first one on the main camp screen,
    /// the second while a build site is being chosen.
    /// </summary>
    public static ComGMenu.eScene s_GMenuScene        = ComGMenu.eScene.BASE_CAMP;
    public static ComGMenu.eScene s_GMenuScene_Another = ComGMenu.eScene.BASE_CAMP_ANOTHER;

    private FlashUI mFlashUI;
    /// <summary>
    /// Animation handles returned by mFlashUI.SetData and indexed by eAnimBase. Every draw,
    /// position, image and button call on the camp's own animations goes through this array. It
    /// stays null until OnAwake runs, which OnDestroy checks for.
    /// </summary>
    private int[] mAnmList;

    private StrongholdRecv      mStrongholdRecv;
    private nsWorldMap.WorldMapNetReceive m_WorldMapRecv;

    private WorldMapMain        mWorldMapMain;

    private nsMenu.MenuMain     mSubMenuMain;

    /// <summary>
    /// Outer state. SYS_UPDATE runs the active screen. SYS_FADE_IN waits for the fade-in to end.
    /// SYS_FADE_OUT and SYS_RECV_WAIT hold the screen until the fade ends or the request queue
    /// drains, and then switch to mUINextSequence.
    /// </summary>
    private eSystemSequence     mSystemSequence;
    /// <summary>
    /// Active screen. Only ChangeUISequence assigns it, and it first closes the screen named here
    /// before storing the new value.
    /// </summary>
    private eUISequence         mUISequence;
    /// <summary>
    /// Dialog or wait state inside the active screen, shared by several screens. SUB_SEQUENCE_WAIT
    /// counts frames in mSubStep before the buttons are turned back on.
    /// </summary>
    private eSubSequence        mSubSequence;
    private int                 mSubStep;

    private short               mAddCardId;

    /// <summary>
    /// When true, Update also runs OnUpdateMainUI so the resource bar, gauges, report window and
    /// island keep updating. Screens that cover the camp clear it when they open, and
    /// ChangeUISequence sets it again when most of them close.
    /// </summary>
    private bool                mIsUpdateMainUI;

    /// <summary>
    /// Scene to leave for. Any value other than eNEXT_SCENE_NONE makes ContNextSceneChange fade out
    /// and switch scenes. mNextSceneSequence latches, so the fade-out starts only once.
    /// </summary>
    private eNextSceneNo        mNextSceneNo;
    private bool                mNextSceneSequence;
    private eDirection          mSelectDirection;
    /// <summary>
    /// Build site in 1-based island grid coordinates. The code subtracts 1 before checking the land
    /// or placing a local facility, and sends the 1-based values to the server.
    /// </summary>
    private Point               mConstructionSelectPos;
    /// <summary>
    /// On devices that are neither iOS nor phones, true while a tap has fixed the site and the
    /// confirm button is shown. On the other devices any touch outside the buttons clears it.
    /// </summary>
    private bool                mSelectPosFlag;
    private bool                mIsAbleConstruction;

    private   StrongholdSound   mSound;

    private StrongholdLand mUILand                          = null;
    private StrongholdAmmo mUIAmmoGage                      = null;
    private StrongholdFuel mUIFuelGage                      = null;
    private StrongholdResource  mUIResource                 = null;
    private StrongholdMenu mUIMenu                          = null;
    private StrongholdReportWindow mUIReportWindow          = null;
    private StrongholdCardShop mUICardShop                  = null;
    private StrongholdCardPool  mUICardPool                 = null;
    private StrongholdItem mUIItem                          = null;
    private StrongholdFacilityShopBuy mUIShopBuy            = null;
    private StrongholdOption mUIOption                      = null;
    private StrongholdQuest mUIQuest                        = null;
    private StrongholdBoxGacha mUIBoxGacha                  = null;
    private StrongholdEventInfo mUIEvent                    = null;
    private StrongholdItemDialog mUIItemDialog              = null;
    private StrongholdRankChangeInfo mUIRankChangeInfo      = null;
    private StrongholdLoginReward mUILoginReward            = null;
    private ArenaMain mUIArena             = null;

    private StrongholdTutorial  mTutorial                   = null;

    private DivisionMain mUIDivisionMain                    = null;

    private StoryRecv            mStoryRecv;

    private Vector2                 mOldScrollPos;
    private int                     mScaleMapWaitFrame;

    /// <summary>
    /// Set once OnUpdateLoad has finished. Until then, ChangeUISequence turns any request for the
    /// main screen into UISEQUENCE_LOAD.
    /// </summary>
    private bool                    mIsLoaded;

    /// <summary>
    /// Becomes true on the frame the two asset bundles checked in Update are ready and OnAwake and
    /// OnStart have run. Before that, Update only pumps the network receivers.
    /// </summary>
    private bool                    mInitAsseBundle;
    /// <summary>
    /// Set by SendNetSequenceInfo when the card shop or card pool is requested. The fade-out wait
    /// in Update then holds the screen change until ComLoad reports the owned card count.
    /// </summary>
    private bool                    mRequestLoadCardNum;

    /// <summary>
    /// Remembers that the card pool was opened from the card shop, so leaving the pool returns to
    /// the shop and not to main. It is cleared when the pool screen closes.
    /// </summary>
    private bool                    mbChangePoolFromCardShop;

    /// <summary>
    /// Screen to open when a fade-out or receive wait finishes. UISEQUENCE_INVALID means nothing is
    /// pending, and the value is set back to that after the switch.
    /// </summary>
    private eUISequence             mUINextSequence;

    /// <summary>
    /// Static so the values survive the scene being unloaded for the read-only deck viewer. OnStart
    /// copies them back into MenuData and ComDivision to reopen the same profile or division list.
    /// </summary>
    private static int mLastProfileUserId;
    private static int mLastDivisionId;

    /// <summary>
    /// Makes the next arena entry open the detail view instead of the arena top. ChangeUISequence
    /// clears it when the arena screen opens.
    /// </summary>
    private bool mIsReturnArenaDetail;

    private bool mIsDrawDebugGUI;

    private StrongholdWarning mUIWarning;
    private StrongholdPreQuest mUIPreQuest;

    /// <summary>
    /// Keeps the box gacha exit from requesting the personal item list more than once. It is reset
    /// each time the box gacha screen opens.
    /// </summary>
    private bool mIsSendGetPersonalList;

    /// <summary>
    /// Resets the tutorial, card shop and camp state that live in static classes. It is static
    /// because that state outlives any one instance of this scene.
    /// </summary>
    public static void Reset()
    {
        StrongholdTutorial.Reset();
        StrongholdCardShop.Reset();
        ComStronghold.Reset();
    }

    /// <summary>
    /// Runs before the asset bundles are ready, so it only builds the network receivers and queues
    /// requests. Everything that needs loaded assets waits for OnAwake, which Update calls later.
    /// </summary>
    public void Awake()
    {
        mNextSceneNo = eNextSceneNo.eNEXT_SCENE_NONE;

        mFlashUI = Common.RefFlashUI();

        DbAccess db = GetComponent<DbAccess>();
        mStrongholdRecv = new StrongholdRecv(db);
        m_WorldMapRecv  = new WorldMapNetReceive(db);

        mUIDivisionMain = new DivisionMain(db);
        mStoryRecv = new StoryRecv(db);

        // The system pack and image item lists are fetched once per run, tracked by
        // ComStronghold.InitPackData. The card pack lists are requested on every scene entry.
        if (ComStronghold.InitPackData == false)
        {
            ComStronghold.NetMain.SendNetGetSystemPack();
            ComStronghold.NetMain.SendNetImageItemList();
        }
        ComStronghold.NetMain.SendNetCardPackList();
        ComStronghold.NetMain.SendNetCardPackGiftInfo();

        // Resets the refresh timers that SendNetSequenceInfo later reads through the matching
        // IsUpdateTime methods on mStrongholdRecv.
        mStrongholdRecv.ResetTimeResourceInfo();
        mStrongholdRecv.ResetTimeFacilityList();
        mStrongholdRecv.ResetTimeUnderConstList();

        // Starts in SYS_UPDATE with MAIN as the current screen. UpdateMain is still not reached
        // until OnAwake and OnStart have run.
        mSystemSequence   = eSystemSequence.SYS_UPDATE;
        mUISequence       = eUISequence.UISEQUENCE_MAIN;
        mInitAsseBundle = false;

        mbChangePoolFromCardShop = false;

        //チュートリアル動作
        ComDisp2dTuto.SetStrongholdFlg(true);

        ComStory.Initialize();
        ComStory.NetMain.SendNetStoryList();
        // Loading must come before saving. LoadMenuButton copies any saved layout into
        // ComStronghold, and SaveMenuButton then writes the resulting layout, defaults included,
        // back to the options.
        LoadMenuButton();
        SaveMenuButton();
        // The global menu stays off until a screen enables it through Common.SetGMenuUse.
        Common.SetGMenuUse(false);

        // ハグレボス
        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
        {
            ComStronghold.NetMain.SendGetHugeBossAppearNotice();
        }
    }

    /// <summary>
    /// Second stage of setup, run once from Update after the asset bundles are ready. It registers
    /// the twelve camp animations, creates every sub-screen object, publishes shared ones through
    /// ComStronghold and loads dialog resources. The three arrays below are parallel and indexed by
    /// eAnimBase, so entry i gives the layout number, animation table and flash index for
    /// mAnmList[i].
    /// </summary>
    private void OnAwake()
	{
		DbAccess db = GetComponent<DbAccess>();

        int[] resArrayLayoutNo = new int[]
        {
            1,
            3,
            2,
            2,
            2,
            5,
            5,
            0,
            70,
            71,
            71,
            7,
        };

        string[][] tableName = new string[][]
        {
            nsCAMP_MENU.camp_menu_anm_data.AnmList,
            nsCAMP_MENU.camp_menu_anm_data.AnmList,
            nsCAMP_MENU.camp_menu_anm_data.AnmList,
            nsCAMP_MENU.camp_menu_anm_data.AnmList,
            nsCAMP_MENU.camp_menu_anm_data.AnmList,
            nsCAMP_MENU.camp_menu_anm_data.AnmList,
            nsCAMP_MENU.camp_menu_anm_data.AnmList,
            nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList,
            nsCAMP_FACILITY.camp_facility_anm_data.AnmList,
            nsCAMP_FACILITY.camp_facility_anm_data.AnmList,
            nsCAMP_FACILITY.camp_facility_anm_data.AnmList,
            nsCOMMON.common_anm_data.AnmList,
        };
        int[] tableFlashIndex = new int[]
        {
            132,
            132,
            133,
            133,
            133,
            131,
            131,
            154,
            89,
            89,
            89,
            147,
        };


        // Only the first animation is registered with the three-argument SetData. The rest are
        // registered with false and stopped at once, so they stay still until a screen plays or
        // shows them.
        mAnmList = new int[(int)eAnimBase.ANIM_NUM];
        mAnmList[0] = mFlashUI.SetData(resArrayLayoutNo[0], tableName[0], tableFlashIndex[0]);
        for(int i = 1; i < mAnmList.Length; ++i)
        {
            mAnmList[i] = mFlashUI.SetData(resArrayLayoutNo[i], tableName[i], tableFlashIndex[i], false);
            mFlashUI.StopAnime(mAnmList[i]);
        }

        // キャンプメインは以下まとめて
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_BUTTON            ], 81 );
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_BUTTON_GP_BUY     ], 81 );
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1       ], 81 );
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_2       ], 81 );
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_3       ], 81 );
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON    ], 81 );
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON_2  ], 81 );
        // facilityはまとめて
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_RETURN            ], 85 );
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION_MODE ], 85 );
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION      ], 85 );
        mFlashUI.SetPri(mAnmList[(int)eAnimBase.ANIM_REVERSE           ], 85 );

        // The rotate button takes an image replacement so it can reuse the construction button's
        // data. The construct and rotate buttons sit at fixed positions near the top right, 76
        // pixels apart.
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_REVERSE], 1594, 1595);
        mFlashUI.SetPos(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION], 696, 8);
        mFlashUI.SetPos(mAnmList[(int)eAnimBase.ANIM_REVERSE], 696, 84);

        // The site-selection controls and the black overlay start hidden. ChangeUISequence shows
        // the controls only when UISEQUENCE_SELECT_POS opens, and SetDrawFlag always keeps them
        // hidden.
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RETURN           ], false);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION_MODE], false);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION     ], false);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_REVERSE          ], false);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_BLACK            ], false);

        // 建築キャンセルのアイコン
        mFlashUI.SetPos(mAnmList[(int)eAnimBase.ANIM_RETURN], RETURN_BUTTON_X, RETURN_BUTTON_Y);

        // アイコン
        mFlashUI.SetPos(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1], MAIN_RB_BUTTON_X, MAIN_RB_BUTTON_Y);
        mFlashUI.SetPos(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_2], MAIN_RB_BUTTON_X, MAIN_RB_BUTTON_Y + MAIN_RB_BUTTON_ADD_Y);
        mFlashUI.SetPos(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_3], MAIN_RB_BUTTON_X, MAIN_RB_BUTTON_Y + MAIN_RB_BUTTON_ADD_Y * 2);

        // Sound, item dialog, tutorial and both gauges are also stored in ComStronghold so other
        // camp classes reach these same instances.
        mSound = new StrongholdSound();
        mSound.Load();
        ComStronghold.Sound = mSound;

        mUILand        = new StrongholdLand();
        mUIConstruction= new StrongholdConstruction();
        mUIFacility    = new StrongholdFacilityControl();
        mUIMenu        = new StrongholdMenu();
        mUIItemDialog  = new StrongholdItemDialog();
        ComStronghold.ItemDialog = mUIItemDialog;
        mUIRankChangeInfo = new StrongholdRankChangeInfo();
        mUIReportWindow = new StrongholdReportWindow();
        // The report window opens here and gets the delegates that put mSubSequence into
        // SUB_SEQUENCE_DIALOG while its own dialog is open.
        mUIReportWindow.OpenUI();
        mUIReportWindow.SetDialogDelegate(OpenReportWindowDialog, CloseReportWindowDialog);

        ComWorldMap.LoadAreaPositionData();

        mTutorial      = new StrongholdTutorial(mUILand);
        ComStronghold.Tutorial = mTutorial;
        mUICardShop    = new StrongholdCardShop();
        mUICardPool    = new StrongholdCardPool();
        mUIItem        = new StrongholdItem();
        mUIShopBuy     = new StrongholdFacilityShopBuy();
        mUIOption      = new StrongholdOption();
        mUIAmmoGage    = new StrongholdAmmo();
        ComStronghold.AmmoGage = mUIAmmoGage;
        mUIFuelGage    = new StrongholdFuel();
        ComStronghold.FuelGage = mUIFuelGage;
        mUIResource    = new StrongholdResource();
        mUIQuest       = new StrongholdQuest();
        mUIBoxGacha    = new StrongholdBoxGacha();
        mUIEvent        = new StrongholdEventInfo();
        mUILoginReward = new StrongholdLoginReward();

        mUIArena       = new ArenaMain();
        mUIWarning     = new StrongholdWarning();
        mUIPreQuest    = new StrongholdPreQuest();

        // profileをロードしておく
        mSubMenuMain = new MenuMain();
        mSubMenuMain.Initialize(db);
        mSubMenuMain.Load();
        mSubMenuMain.ReqestProfileData();

        // sceneですのでダイアログのリソースロード
        for (int i = 0; i < 12; ++i)
        {
            // Loads quest scroll dialog resources 0 to 11 one by one through the shared resource
            // container.
            Common.GetResources().Container(UnityResources.eType.QUEST_SCROLL_DIALOG).Data((short)i).Load("", -1);
        }
        MenuDialogItemAmount.LoadResource();
        MenuDialogItemSelect.LoadResource();

        StrongholdCardPackOpenInfo.Load();
        DivisionCheerDialog.Load();
        StrongholdCharge.Load();
        StrongholdEventDialog.Load();
        ComNetImageLoad.Load();

        // The world map gets the same sub menu, so the profile, ranking and message views behave
        // the same from the map and from the camp. InitButtonMain reads mAnmList and several
        // sub-screens created above, so it has to stay last.
        mWorldMapMain = new WorldMapMain(db, mSubMenuMain);
        mIsUpdateMainUI = false;
        InitButtonMain();
	}

    /// <summary>
    /// A zero-length fade-out keeps the screen black until a screen calls StartFadeIn.
    /// </summary>
    public void Start()
    {
        GUIFader.StartFadeOut(0.0f);
    }
    
    /// <summary>
    /// Picks the first screen after entering the scene from static flags left by the previous
    /// scene. Pending battles are first turned into chance-battle or boss ids. Then the first
    /// matching case wins, in this order: card pack info return, profile return, huge boss, chance
    /// battle, huge boss warning, card list from stock, arena, global menu choice, battle return,
    /// deck-edit return, story mission, and finally main.
    /// </summary>
    private void OnStart()
	{
        // A pending chance battle becomes ChanceBattleId when none is active, and
        // ContinuationChanceBattleId otherwise. The source is cleared with (false, -1) so it is
        // used only once. Boss battles are checked only when no chance battle is pending.
        if (Battle2SettingMain.Battle2SettingMainGetChanceBattleNew() != -1)
        {
            if (ComStronghold.ChanceBattleId == -1)
            {
                ComStronghold.ChanceBattleNew = true;
                ComStronghold.ChanceBattleId = Battle2SettingMain.Battle2SettingMainGetChanceBattleNew();
                Battle2SettingMain.Battle2SettingMainSetChanceBattleNew(false, -1);
            }
            else
            {
                ComStronghold.ChanceBattleNew = true;
                ComStronghold.ContinuationChanceBattleId = Battle2SettingMain.Battle2SettingMainGetChanceBattleNew();
                Battle2SettingMain.Battle2SettingMainSetChanceBattleNew(false, -1);
            }
        }
        else if (Battle2SettingMain.Battle2SettingMainGetBossBattleNew() != -1)
        {
            ComStronghold.ChanceBattleNew = true;
            ComStronghold.HugeBossBattleId = Battle2SettingMain.Battle2SettingMainGetBossBattleNew();
            Battle2SettingMain.Battle2SettingMainSetBossBattleNew(false, -1);
        }

        // Coming back from card pack info reopens the card shop and skips starting the camp BGM.
        if (ComStronghold.ReturnFromCardPackInfo)
        {
            ChangeUISequenceFade(eUISequence.UISEQUENCE_CARD);
            ComStronghold.ReturnFromCardPackInfo = false;
        }
        else
        {
            mSound.PlayBGMMain();

            // ReturnToProfile holds an eUISequence value cast to int, or -1 for none. It was saved
            // before leaving for the read-only deck viewer. Each branch reopens that screen and
            // fills MenuData so the profile that was open is shown again.
            if (ComStronghold.ReturnToProfile != -1)
            {
                if (ComStronghold.ReturnToProfile == (int)eUISequence.UISEQUENCE_PROFILE)
                {
                    ChangeUISequence(eUISequence.UISEQUENCE_PROFILE);
                }
                else if (ComStronghold.ReturnToProfile == (int)eUISequence.UISEQUENCE_RANKING_ALL)
                {
                    ChangeUISequence(eUISequence.UISEQUENCE_RANKING_ALL);
                    mSubMenuMain.Update();
                    MenuData.NextScene = MenuData.eScene.PROFILE;
                    MenuData.PrevScene = MenuData.eScene.RANKING_ALL;
                    MenuData.RootScene = MenuData.eScene.RANKING_ALL;
                    MenuData.JumpSceneFlag = true;
                }
                else if (ComStronghold.ReturnToProfile == (int)eUISequence.UISEQUENCE_DIVISION)
                {
                    // The sub-sequence picks the division list to return to: join permit, cheer
                    // list (which also re-requests the member list) or member list. Each restores
                    // the division being viewed from the static mLastDivisionId.
                    if (ComStronghold.ReturnToProfileSubSequence == (int)ComStronghold.EReturnToProfileSubSquence.JOIN_PERMIT)
                    {
                        ComDivision.DivLastInfo.m_NowReferDivisionId = mLastDivisionId;
                        ComDivision.OpenSeq = ComDivision.eDivSeq.PROF_FROM_JOIN_PERMIT;
                        ChangeUISequence(eUISequence.UISEQUENCE_DIVISION);
                        
                        MenuData.NextScene     = MenuData.eScene.PROFILE_FROM_DIVISION;
                        MenuData.PrevScene     = MenuData.eScene.DIVISION_AUTH;
                        MenuData.RootScene     = MenuData.eScene.DIVISION_AUTH;
                        MenuData.JumpSceneFlag = true;
                    }
                    else if (ComStronghold.ReturnToProfileSubSequence == (int)ComStronghold.EReturnToProfileSubSquence.MEMBER_LIST)
                    {
                        ComDivision.DivLastInfo.m_NowReferDivisionId = mLastDivisionId;
                        ComDivision.OpenSeq = ComDivision.eDivSeq.PROF_FROM_MEMBER_LIST;
                        ChangeUISequence(eUISequence.UISEQUENCE_DIVISION);
                        
                        MenuData.NextScene     = MenuData.eScene.PROFILE_FROM_DIVISION;
                        MenuData.PrevScene     = MenuData.eScene.DIVISION_CHEER_LIST;
                        MenuData.RootScene     = MenuData.eScene.DIVISION_CHEER_LIST;
                        MenuData.JumpSceneFlag = true;
                        
                        ComDivision.NetMain.SendReqMemberList(eDivMemListSort.JOIN);
                    }
                    else
                    {
                        ComDivision.DivLastInfo.m_NowReferDivisionId = mLastDivisionId;
                        ComDivision.OpenSeq = ComDivision.eDivSeq.PROF_FROM_MEMBER_LIST;
                        ChangeUISequence(eUISequence.UISEQUENCE_DIVISION);
                        
                        MenuData.NextScene     = MenuData.eScene.PROFILE_FROM_DIVISION;
                        MenuData.PrevScene     = MenuData.eScene.DIVISION_MEMBERLIST;
                        MenuData.RootScene     = MenuData.eScene.DIVISION_MEMBERLIST;
                        MenuData.JumpSceneFlag = true;
                    }
                }
                else if (ComStronghold.ReturnToProfile == (int)eUISequence.UISEQUENCE_WORLD_MAP)
                {
                    // Returning to the world map fades in at once, refreshes resources and the
                    // area list, and tells the world map to go straight to the profile view.
                    GUIFader.StartFadeIn(0);
                    ComStronghold.NetMain.SendNetResourceInfo();
                    ComWorldMap.NetMain.SendReqGetAreaList();
                    ComWorldMap.SetNextSequence(ComWorldMap.eSeq.TO_PROFILE, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT_IN);
                    ComWorldMap.DeckCheckFlag = true;
                    ChangeUISequence(eUISequence.UISEQUENCE_WORLD_MAP);
                    
                    MenuData.NextScene     = MenuData.eScene.PROFILE_FROM_AREA_RANK;
                    MenuData.PrevScene     = MenuData.eScene.RANKING_AREA;
                    MenuData.RootScene     = MenuData.eScene.RANKING_AREA;
                    MenuData.JumpSceneFlag = true;
                }
                else if (ComStronghold.ReturnToProfile == (int)eUISequence.UISEQUENCE_ARENA_RANKING)
                {
                    ComStronghold.NetMain.SendNetArenaInfo(ComArena.CurrentArenaId);
                    ComStronghold.NetMain.SendNetUnreadMailNum();
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_ARENA_RANKING);
                    
                    MenuData.NextScene     = MenuData.eScene.PROFILE_FROM_ARENA_RANK;
                    MenuData.PrevScene     = MenuData.eScene.RANKING_ARENA;
                    MenuData.RootScene     = MenuData.eScene.RANKING_ARENA;
                    MenuData.JumpSceneFlag = true;
                }
                else if (ComStronghold.ReturnToProfile == (int)eUISequence.UISEQUENCE_MESSAGE)
                {
                    ChangeUISequence(eUISequence.UISEQUENCE_MESSAGE);
                    MenuData.NextScene     = MenuData.eScene.PROFILE;
                    MenuData.PrevScene     = MenuData.eScene.MESSAGE;
                    MenuData.RootScene     = MenuData.eScene.MESSAGE;
                    MenuData.JumpSceneFlag = true;
                }
                // Runs for every ReturnToProfile value. Clearing both flags keeps the next scene
                // entry from repeating the jump.
                MenuData.lastProfileUserId = mLastProfileUserId;
                ComStronghold.ReturnToProfile = -1;
                ComStronghold.ReturnToProfileSubSequence = 0; // clear
            }
            else if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS) && ComStronghold.HugeBossBattleId != -1)
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
            }
            else if (ComStronghold.ChanceBattleId != -1)
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
            }
            else if (ComStronghold.IsHugeBossAppearWarning() && !ComGame.GetMatchingCancelFlg() && ComStronghold.ReturnFromBattleFlag)
            {
                // The warning shows only right after a battle whose matching was not cancelled.
                // The cancel flag is cleared here too.
                ComGame.SetMatchingCancelFlg(false);
                ComDebugLog.Log("Division Hugeboss Warning");
                ChangeUISequenceFade(eUISequence.UISEQUENCE_WARNING);
            }
            else if (ComStronghold.ReturnToCardListFromStock)
            {
                ChangeUISequence(eUISequence.UISEQUENCE_POOL, false);
            }
            else if(ComArena.ReturnToArenaInfo)
            {
                // The arena reopens in its detail view. Clearing ReturnFromBattleFlag keeps a
                // later entry from taking the battle-return branch.
                mIsReturnArenaDetail = true;
                ComStronghold.ReturnFromBattleFlag = false;

                ComStronghold.NetMain.SendNetArenaInfo(ComArena.CurrentArenaId);
                ComStronghold.NetMain.SendNetUnreadMailNum();

                ChangeUISequence(eUISequence.UISEQUENCE_ARENA);
            }
            else if (ComStronghold.GlobalMenuSelectScene != ComGMenu.eScene.NONE)
            {
                // A choice made in another scene's global menu maps to the matching camp screen.
                // Values without a case here only clear the stored choice.
                switch (ComStronghold.GlobalMenuSelectScene)
                {
                case ComGMenu.eScene.BASE_CAMP:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
                    break;
                case ComGMenu.eScene.MISSION:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
                    break;
                case ComGMenu.eScene.CARD_SHOP:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_CARD);
                    break;
                case ComGMenu.eScene.CARD_STOCK:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_POOL);
                    break;
                case ComGMenu.eScene.WORLD_MAP:
                    GUIFader.StartFadeIn(0);
                    ComWorldMap.NetMain.SendReqGetAreaList();
                    ComWorldMap.SetNextSequence(ComWorldMap.eSeq.MAIN, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT_IN);
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_WORLD_MAP);
                    break;
                case ComGMenu.eScene.DIVISION:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_DIVISION);
                    break;
                case ComGMenu.eScene.ARENA_TOP:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_ARENA);
                    break;
                }
                ComStronghold.GlobalMenuSelectScene = ComGMenu.eScene.NONE;
            }
            else if (ComStronghold.ReturnFromBattleFlag)
            {
                // A first-battle tutorial state of 0 on return marks that tutorial as cleared
                // before the world map reopens.
                if (ComWorldMap.GetTutoBattle1State() == 0) 
                {
                    ComTutorial.SetTutoClearFlg(ComTutorial.eTutoNo.eBATTLE1);
                }

                GUIFader.StartFadeIn(0);
                ComStronghold.NetMain.SendNetResourceInfo();
                ComWorldMap.NetMain.SendReqGetAreaList();
                ComWorldMap.SetNextSequence(ComWorldMap.eSeq.MAIN, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT_IN);
                ChangeUISequence(eUISequence.UISEQUENCE_WORLD_MAP);
                ComStronghold.ReturnFromBattleFlag = false;
            }
            else if (ComStronghold.ReturnFromDeckEditToWorldMap)
            {
                GUIFader.StartFadeIn(0);
                ComWorldMap.NetMain.SendReqGetAreaList();
                ComWorldMap.SetNextSequence(ComWorldMap.eSeq.MAIN, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT_IN);
                ChangeUISequence(eUISequence.UISEQUENCE_WORLD_MAP);
                ComStronghold.ReturnFromDeckEditToWorldMap = false;
            }
            else if (ComStronghold.ReturnToDeckEditToStoryMission)
            {
                ChangeUISequence(eUISequence.UISEQUENCE_STORY_QUEST_WAIT);
            }
            else if (ComStronghold.ReturnToPlayStoryMission)
            {
                ChangeUISequence(eUISequence.UISEQUENCE_STORY_QUEST_WAIT);
            }
            else
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
            }
        }
	}
	
    /// <summary>
    /// Releases what Awake and OnAwake created. Each object is null-checked because the scene can
    /// be destroyed before the asset bundles load, and in that case OnAwake never ran and these
    /// fields are still null.
    /// </summary>
    public void OnDestroy()
	{
        ComDisp2dTuto.SetStrongholdFlg(false);
        if (mSubMenuMain != null) mSubMenuMain.Release();
        if (mUIDivisionMain != null) mUIDivisionMain.OnDestroy();
        if (m_WorldMapRecv != null) m_WorldMapRecv.OnDestroy();
        if (mWorldMapMain != null) mWorldMapMain.OnDestroy();
        if (mAnmList != null)
        {
            for (int i = 0; i < mAnmList.Length; ++i)
            {
                mFlashUI.ClearData(mAnmList[i]);
            }
        }

        if (mUIAmmoGage != null)    mUIAmmoGage.Destroy();
        if (mUIFuelGage != null)    mUIFuelGage.Destroy();
        if (mUIResource != null)    mUIResource.Destroy();
        if (mUILand != null)        mUILand.Destroy();

        if (mUIConstruction != null)    mUIConstruction.Destroy();
        if (mUIFacility != null)        mUIFacility.Destroy();
        if (mUIMenu != null)            mUIMenu.Destroy();
        if (mUIItemDialog != null)      mUIItemDialog.Destroy();
        if (mUIRankChangeInfo != null)  mUIRankChangeInfo.Destroy();
        if (mUILoginReward != null)     mUILoginReward.Destroy();

        if (mUICardShop != null)        mUICardShop.Destroy();
        if (mUICardPool != null)        mUICardPool.Destroy();
        if (mUIItem != null)            mUIItem.Destroy();
        if (mUIShopBuy != null)         mUIShopBuy.Destroy();
        if (mUIOption != null)          mUIOption.Destroy();
        if (mUIQuest != null)           mUIQuest.Destroy();
        if (mUIBoxGacha != null)        mUIBoxGacha.Destroy();
        if (mUIEvent != null)           mUIEvent.Destroy();
        if (mUIReportWindow != null)    mUIReportWindow.Destroy();

        if (mUIArena != null)    mUIArena.Destroy();

        if (mTutorial != null)          mTutorial.Destroy();

        ComWorldMap.ReleaseAreaPositionData();
    }
    
    /// <summary>
    /// Per-frame driver. Until setup is done it only polls the asset bundles and pumps the
    /// receivers, so replies to Awake's requests are still handled. After that it runs, in order:
    /// the tutorial, the item dialog, the mSystemSequence state, the main UI if enabled, the
    /// receivers, the sub menu, story, pending scene changes and the tutorial display.
    /// </summary>
    public void Update()
	{
        if (mInitAsseBundle == false)
        {
            // The second bundle is only checked when the first returns 1, so setup runs only on a
            // frame where both report 1.
            if (ComAssetBundle.ComAssetBundleContReadReq(AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.CMP_PNG)) == 1)
            {
                if (ComAssetBundle.ComAssetBundleContReadReq(AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.GACHA_PNG)) == 1)
                {
                    ComDebugLog.Log("ComAssetBundle(AssetBundleDef.eDataTbl.CMP_PNG) Success.");
                    // OnAwake must run before OnStart, because OnStart uses mSound, mSubMenuMain
                    // and the sub-screens that OnAwake creates.
                    OnAwake(); OnStart();
                    mInitAsseBundle = true;
                }
            }
            mStrongholdRecv.Update();
            mStoryRecv.Update();
            m_WorldMapRecv.Update();
            return;
        }

        UpdateDebug();
        mSound.UpdateBGM();

        if (mTutorial != null) mTutorial.Update();

        if (mUIItemDialog != null) mUIItemDialog.Update();

        switch (mSystemSequence)
        {
        case eSystemSequence.SYS_UPDATE:
            UpdateMain();
            break;
        case eSystemSequence.SYS_FADE_IN:
            if (GUIFader.IsEndFadeIn())
            {
                mSystemSequence = eSystemSequence.SYS_UPDATE;
            }
            break;
        // Fade-out wait. The next screen opens only when all of these hold: the fade has ended,
        // the stronghold and story queues are empty, facility asset bundles have loaded if the
        // facility list changed, and any requested card count has loaded.
        case eSystemSequence.SYS_FADE_OUT:
            bool assetBundle = false;
            if (mStrongholdRecv.IsUpdateFacility() && mUILand.FacilityAssetBundleLoad() == false)
            {
                assetBundle = true;
            }

            // カード枚数取得
            if (mRequestLoadCardNum && ComStronghold.NetMain.GetQueCount() == 0)
            {
                // The card count is loaded only after every stronghold request has been answered,
                // and a nonzero result ends this wait.
                if (ComLoad.OwnerCardNumLoad(true) != 0)
                {
                    mRequestLoadCardNum = false;
                }
            }

            if (GUIFader.IsEndFadeOut() && 
                ComStronghold.NetMain.GetQueCount() == 0 && 
                ComStory.NetMain.GetQueCount() == 0 &&
                assetBundle == false &&
                mRequestLoadCardNum == false)
            {
                // Even when everything is ready, the switch is held while MenuData.NextScene is
                // STRONGHOLD or DIVISION_TOP, except for DIVISION_TOP reached from RANKING_AREA.
                // For example, NextScene NONE lets it pass, while NextScene STRONGHOLD keeps the
                // state in SYS_FADE_OUT.
                if ((MenuData.NextScene != MenuData.eScene.STRONGHOLD
                    && MenuData.NextScene != MenuData.eScene.DIVISION_TOP)
                    || (MenuData.NextScene == MenuData.eScene.DIVISION_TOP
                    && MenuData.PrevScene == MenuData.eScene.RANKING_AREA))
                {
                    // Passes false because ChangeUISequenceFade already sent this screen's
                    // requests before the fade started.
                    if (mUINextSequence != eUISequence.UISEQUENCE_INVALID)
                    {
                        ChangeUISequence(mUINextSequence, false);
                        mUINextSequence = eUISequence.UISEQUENCE_INVALID;
                    }
                    mSystemSequence = eSystemSequence.SYS_UPDATE;
                }
            }
            break;
        // Receive wait used when opening a facility: there is no fade, only a wait until every
        // queued stronghold request has been answered.
        case eSystemSequence.SYS_RECV_WAIT:
            if (ComStronghold.NetMain.GetQueCount() == 0)
            {
                mSystemSequence = eSystemSequence.SYS_UPDATE;
                if (mUINextSequence != eUISequence.UISEQUENCE_INVALID)
                {
                    ChangeUISequence(mUINextSequence, false);
                    mUINextSequence = eUISequence.UISEQUENCE_INVALID;
                }
            }
            break;
        default:
            break;
        }

        // Runs after the state machine so the camp overlay reflects screen changes made earlier in
        // this frame.
        if (mIsUpdateMainUI)
        {
            OnUpdateMainUI();
        }

        

        mStrongholdRecv.Update();
        mStoryRecv.Update();
        m_WorldMapRecv.Update();
        mUIDivisionMain.UpdateNet();

        mSubMenuMain.Update();

        ComStory.Update();
        // Checked after all screen logic, so a scene change requested anywhere earlier in the
        // frame starts its fade-out in the same frame.
        ContNextSceneChange();

        ComDisp2dTuto.SetUpdateFlag(true);
        ComDisp2dTuto.ComDisp2dTutoContUpdate();
    }

    /// <summary>
    /// Passes control to the active screen. Most screens have their own handler. World map,
    /// ranking, profile, division and arena ranking are handled inline by reading exit requests
    /// that shared menu code leaves in ComWorldMap, MenuData and ComDivision.
    /// </summary>
    private void UpdateMain()
    {
        switch(mUISequence)
        {
        case eUISequence.UISEQUENCE_LOAD:
            OnUpdateLoad();
            break;
        case eUISequence.UISEQUENCE_MAIN:
            OnUpdateMain();
            break;
        case eUISequence.UISEQUENCE_MENU:
            OnUpdateMenu();
            break;
        case eUISequence.UISEQUENCE_MENU_CHANGE:
            OnUpdateMenuChange();
            break;
        case eUISequence.UISEQUENCE_FACILITY:
            OnUpdateFacility();
            break;
        case eUISequence.UISEQUENCE_CONSTRUCTION:
            OnUpdateConstruction();
            break;
        case eUISequence.UISEQUENCE_SELECT_POS:
            OnUpdateSelectPos();
            break;
        case eUISequence.UISEQUENCE_CARD:
            OnUpdateCard();
            break;
        case eUISequence.UISEQUENCE_POOL:
            OnUpdatePool();
            break;
        case eUISequence.UISEQUENCE_SHOP_BUY:
            OnUpdateShopBuy();
            break;
        case eUISequence.UISEQUENCE_ITEM:
            OnUpdateItem();
            break;
        case eUISequence.UISEQUENCE_OPTION:
            OnUpdateOption();
            break;
        case eUISequence.UISEQUENCE_QUEST:
            OnUpdateQuest();
            break;
        case eUISequence.UISEQUENCE_BOX_GACHA:
            OnUpdateBoxGacha();
            break;
        case eUISequence.UISEQUENCE_STORY_QUEST_WAIT:
            OnUpdateStoryQuestWait();
            break;
        case eUISequence.UISEQUENCE_EVENT:
            OnUpdateEvent();
            break;
        case eUISequence.UISEQUENCE_WORLD_MAP:
            // The world map runs alongside the ammo and fuel gauges. Its exit request in
            // ComWorldMap.NextSeq is checked first, and MenuData.NextScene is used only when no
            // world map request matches.
            ComDisp2dTuto.ComDisp2dTutoSetAllowClearAll();

            mUIAmmoGage.Update();
            mUIFuelGage.Update();
            mWorldMapMain.Update();
            if (ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_STRONGHOLD)
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
            }
            else if (ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_DECK_EDIT)
            {
                // Deck editing leaves the scene. ReturnFromDeckEditToWorldMap makes OnStart reopen
                // the world map on return.
                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_MANAGER);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
                ComStronghold.ReturnFromDeckEditToWorldMap = true;
            }
            else if (ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_MISSION)
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
                Common.DebugLog("To misson menu");
            }
            else if (ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_BATTLE)
            {
                // Country and area come from the selected area. While the first-battle tutorial
                // state is below 1, they are replaced with the fixed tutorial values.
                int country = ComWorldMap.NetGetAreaList.areaList[ComWorldMap.LastSelectAreaNo].country;
                int areaId = ComWorldMap.GetLastSelectNetAreaId();
                if ((int)ComWorldMap.GetTutoBattle1State() < 1) 
                {
                    country = ComWorldMap.Tutorial.TutorialBattleCountry;
                    areaId  = ComWorldMap.Tutorial.TUTO_AREA_ID;
                }
                ComDebugLog.Log("BattleSetting OK areaId:" + areaId + " country:" + country );
                Battle2SettingMain.Battle2SettingMainSetBattleStart(areaId, country, -1);
                
                // マッチングへ
                ChangeUISequenceFade(eUISequence.UISEQUENCE_TOMATCHING);
                // ChangeUISequence sets the network matching scene and ReturnFromBattleFlag when
                // the matching screen opens. The world map sequence is set back to MAIN so the
                // next map entry starts on the map.
                ComWorldMap.SetNextSequence( ComWorldMap.eSeq.MAIN, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT );
            }
            else if (ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_MAIL_REPORT)
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MESSAGE);
            }
            else if (ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_SURVEY_MAIL)
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MESSAGE);
            }
            else if (MenuData.NextScene == MenuData.eScene.DIVISION_TOP)
            {
                ComDivision.OpenSeq = ComDivision.eDivSeq.MAIN_MENU;
                ChangeUISequenceFade(eUISequence.UISEQUENCE_DIVISION);
            }
            else if (MenuData.NextScene == MenuData.eScene.READ_DECK)
            {
                // Read-only deck viewing leaves the scene. The viewed user and the screen to
                // return to are stored so OnStart can rebuild the profile view afterwards.
                mLastProfileUserId = MenuData.lastProfileUserId;
                ComStronghold.ReturnToProfile = (int)eUISequence.UISEQUENCE_WORLD_MAP;
                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_READ_ONLY);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
            }
            else if (MenuData.NextScene == MenuData.eScene.GLOBALMENU)
            {
                ChangeGlobalMenu();
            }
            break;
        case eUISequence.UISEQUENCE_MESSAGE:
            OnUpdateMessage();
            break;
        // The ranking and profile views are drawn by the shared sub menu. These branches only
        // watch MenuData.NextScene for the moment the player leaves.
        case eUISequence.UISEQUENCE_RANKING_ALL:
            if (MenuData.NextScene == MenuData.eScene.STRONGHOLD)
            {
                // Resets the facility and construction refresh timers before the fade back to
                // main.
                mStrongholdRecv.ResetTimeFacilityList();
                mStrongholdRecv.ResetTimeUnderConstList();
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
            }
            else if (MenuData.NextScene == MenuData.eScene.STRONGHOLD_QUEST)
            {
                if (ComStronghold.ReturnToQuestEvent)
                {
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
                    ComStronghold.ReturnToQuestEvent = false;
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.DIVISION_TOP)
            {
                ComDivision.OpenSeq = ComDivision.eDivSeq.MAIN_MENU;
                ChangeUISequenceFade(eUISequence.UISEQUENCE_DIVISION);
            }
            else if (MenuData.NextScene == MenuData.eScene.READ_DECK)
            {
                ComStronghold.ReturnToProfile = (int)eUISequence.UISEQUENCE_RANKING_ALL;
                mLastProfileUserId = MenuData.lastProfileUserId;
                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_READ_ONLY);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
            }
            else if (MenuData.NextScene == MenuData.eScene.GLOBALMENU)
            {
                ChangeGlobalMenu();
            }
            break;
        case eUISequence.UISEQUENCE_PROFILE:
            if (MenuData.NextScene == MenuData.eScene.STRONGHOLD)
            {
                // Leaving the profile for the camp goes to quests instead of main while a chance
                // battle or huge boss battle is pending.
                if (ComStronghold.ChanceBattleId != -1)
                {
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
                }
                else if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS) && ComStronghold.HugeBossBattleId != -1)
                {
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
                }
                else
                {
                    mStrongholdRecv.ResetTimeFacilityList();
                    mStrongholdRecv.ResetTimeUnderConstList();
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.READ_DECK)
            {
                ComStronghold.ReturnToProfile = (int)eUISequence.UISEQUENCE_PROFILE;
                mLastProfileUserId = MenuData.lastProfileUserId;
                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_READ_ONLY);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
            }
            else if (MenuData.NextScene == MenuData.eScene.DIVISION_TOP)
            {
                ComDivision.OpenSeq = ComDivision.eDivSeq.MAIN_MENU;
                ChangeUISequenceFade(eUISequence.UISEQUENCE_DIVISION);
            }
            else if (MenuData.NextScene == MenuData.eScene.GLOBALMENU)
            {
                ChangeGlobalMenu();
            }
            break;
        case eUISequence.UISEQUENCE_DIVISION:
            OnUpdateDivision();

            // Records where deck viewing started so OnStart returns to the same list. Join permit
            // and cheer list keep the player's own division id, and other paths keep the division
            // being viewed.
            if (MenuData.NextScene == MenuData.eScene.READ_DECK)
            {
                mLastProfileUserId = MenuData.lastProfileUserId;
                ComStronghold.ReturnToProfile = (int)eUISequence.UISEQUENCE_DIVISION;
                if (ComDivision.Seq == ComDivision.eDivSeq.PROF_FROM_JOIN_PERMIT)
                {
                    ComStronghold.ReturnToProfileSubSequence = (int)ComStronghold.EReturnToProfileSubSquence.JOIN_PERMIT;
                    mLastDivisionId = ComDivision.GetMyDivisionId();
                }
                else if (ComDivision.PrevSeq == ComDivision.eDivSeq.CHEER_LIST)
                {
                    ComStronghold.ReturnToProfileSubSequence = (int)ComStronghold.EReturnToProfileSubSquence.MEMBER_LIST;
                    mLastDivisionId = ComDivision.GetMyDivisionId();
                }
                else
                {
                    mLastDivisionId = ComDivision.GetDivisionId();
                }
                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_READ_ONLY);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
            }
            
            // Leaving division for the camp. When MenuData points at a profile, ranking or message
            // view, KeepSeq (the screen closed before division opened) picks the screen to
            // restore, and KeepSeq is then cleared. Otherwise it goes to messages when division
            // was opened from its join button, and to main in every other case.
            if (ComDivision.NextSeq == ComDivision.eDivSeq.TO_STRONGHOLD)
            {
                if (MenuData.NextScene == MenuData.eScene.PROFILE ||
                    MenuData.NextScene == MenuData.eScene.PROFILE_FROM_DIVISION ||
                    MenuData.NextScene == MenuData.eScene.RANKING_ALL ||
                    MenuData.NextScene == MenuData.eScene.RANKING_AREA ||
                    MenuData.NextScene == MenuData.eScene.RANKING_ARENA ||
                    MenuData.NextScene == MenuData.eScene.MESSAGE)
                {
                    if (ComStronghold.KeepSeq == ComStronghold.eKeepSeq.RANKING_ALL)
                    {
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_RANKING_ALL);
                    }
                    else if (ComStronghold.KeepSeq == ComStronghold.eKeepSeq.ARENA_RANKING_ALL)
                    {
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_ARENA_RANKING);
                    }
                    else if (ComStronghold.KeepSeq == ComStronghold.eKeepSeq.PROFILE)
                    {
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_PROFILE);
                    }
                    else if (ComStronghold.KeepSeq == ComStronghold.eKeepSeq.MESSAGE)
                    {
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_MESSAGE);
                    }
                    else if (ComStronghold.KeepSeq == ComStronghold.eKeepSeq.WORLD_MAP)
                    {
                        // When the restored screen is the world map, MenuData.NextScene picks
                        // which world map view it reopens on and which fade it uses.
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_WORLD_MAP);
                        if(MenuData.NextScene == MenuData.eScene.RANKING_ALL)
                        {
                            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.ALL_RANK_FROM_DIVISION, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
                        }
                        if(MenuData.NextScene == MenuData.eScene.RANKING_ARENA)
                        {
                            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.ALL_RANK_FROM_DIVISION, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
                        }
                        else if (MenuData.NextScene == MenuData.eScene.PROFILE)
                        {
                            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.TO_PROFILE, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
                        }
                        else if (MenuData.NextScene == MenuData.eScene.RANKING_ALL)
                        {
                            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.ALL_RANK_FROM_DIVISION, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT_IN);
                        }
                        else
                        {
                            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.AREA_RANK_FROM_DIVISION, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT_IN);
                        }
                    }
                    ComStronghold.KeepSeq = ComStronghold.eKeepSeq.NONE;
                }
                else
                {
                    if(MenuData.PrevScene == MenuData.eScene.DIVISION_TOP_FOR_JOIN_BUTTON)
                    {
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_MESSAGE);
                    }
                    else
                    {
                        mStrongholdRecv.ResetTimeResourceInfo();
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
                    }
                }
            }
            
            // A global menu choice made inside division is routed the same way as anywhere else,
            // with MenuData set to GLOBALMENU first.
            if (ComDivision.NextSeq == ComDivision.eDivSeq.TO_GLOBAL_MENU)
            {
                MenuData.NextScene = MenuData.eScene.GLOBALMENU;
                ChangeGlobalMenu();
            }
            break;
        case eUISequence.UISEQUENCE_ARENA:
            OnUpdateArena();
            break;
        case eUISequence.UISEQUENCE_ARENA_RANKING:
            // Leaving arena ranking for the camp reopens the arena detail. Going to division sets
            // ReturnToArenaInfo, which the quest, pool and OnStart paths check to come back to the
            // arena.
            if (MenuData.NextScene == MenuData.eScene.STRONGHOLD)
            {
                mIsReturnArenaDetail = true;
                ChangeUISequenceFade(eUISequence.UISEQUENCE_ARENA);
            }
            else if (MenuData.NextScene == MenuData.eScene.DIVISION_TOP)
            {
                ComArena.ReturnToArenaInfo = true;
                ComDivision.OpenSeq = ComDivision.eDivSeq.MAIN_MENU;
                ChangeUISequenceFade(eUISequence.UISEQUENCE_DIVISION);
            }
            else if(MenuData.NextScene == MenuData.eScene.READ_DECK)
            {
                mLastProfileUserId = MenuData.lastProfileUserId;
                ComStronghold.ReturnToProfile = (int)eUISequence.UISEQUENCE_ARENA_RANKING;
                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_READ_ONLY);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
            }
            else if (MenuData.NextScene == MenuData.eScene.GLOBALMENU)
            {
                ChangeGlobalMenu();
            }
            break;
        case eUISequence.UISEQUENCE_WARNING:
            OnUpdateWarning();
            break;
        case eUISequence.UISEQUENCE_PREQUEST:
            OnUpdatePreQuest();
            break;
        default:
            break;
       }
    }

    /// <summary>
    /// Handles exits from the message view, which the shared sub menu drives. It acts only once
    /// MenuData.NextScene has been set.
    /// </summary>
    private void OnUpdateMessage()
    {
        if (MenuData.NextScene != MenuData.eScene.NONE)
        {
            switch(MenuData.NextScene)
            {
            case MenuData.eScene.STRONGHOLD:
                // Resets the unread-mail refresh timer on mStrongholdRecv before returning to
                // main.
                mStrongholdRecv.ResetTimeUnreadMailNum();
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
                break;
            case MenuData.eScene.WORLD_MAP:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_WORLD_MAP);
                break;
            case MenuData.eScene.WORLD_MAP_AREA_RESULT:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_WORLD_MAP);
                break;
            case MenuData.eScene.WORLD_MAP_QUESTIONARY:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_WORLD_MAP);
                break;
            case MenuData.eScene.DIVISION_TOP:
                ComDivision.OpenSeq = ComDivision.eDivSeq.MAIN_MENU;
                ChangeUISequenceFade(eUISequence.UISEQUENCE_DIVISION);
                break;
            case MenuData.eScene.READ_DECK:
                mLastProfileUserId = MenuData.lastProfileUserId;
                ComStronghold.ReturnToProfile = (int)eUISequence.UISEQUENCE_MESSAGE;
                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_READ_ONLY);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
                break;
            case MenuData.eScene.GLOBALMENU:
                // ガチャ・クエスト・デッキ編集をするためにアイテムリストを作り直す
                if (Common.GetGMenuNextScene() == ComGMenu.eScene.MISSION ||
                    Common.GetGMenuNextScene() == ComGMenu.eScene.WORLD_MAP ||
                    Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_SHOP ||
                    Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_STOCK ||
                    Common.GetGMenuNextScene() == ComGMenu.eScene.BASE_CAMP ||
                    Common.GetGMenuNextScene() == ComGMenu.eScene.BASE_CAMP_ANOTHER ||
                    Common.GetGMenuNextScene() == ComGMenu.eScene.DIVISION ||
                    Common.GetGMenuNextScene() == ComGMenu.eScene.DIVISION_ANOTHER ||
                    Common.GetGMenuNextScene() == ComGMenu.eScene.ARENA_TOP
                    )
                {
                    // アイテムリストを作り直す
                    ComStronghold.NetMain.SendNetItemGetPersonalList();
                }

                ChangeGlobalMenu();
                break;
            default:
                // An unhandled target only logs a warning and leaves the message screen active.
                ComDebugLog.LogWarning("not next scene(" + MenuData.NextScene.ToString() + ")");
                break;
            }
            
        }
    }

    /// <summary>
    /// Waits for the warning screen to pick the next step. Only a quest choice leads anywhere, and
    /// the warning UI stops updating once any choice is set.
    /// </summary>
    private void OnUpdateWarning()
    {
        if(mUIWarning.NextUISequence != StrongholdWarning.eNextUISequence.UISEQUENCE_INVALID)
        {
            switch(mUIWarning.NextUISequence)
            {
                default:
                    break;
                case StrongholdWarning.eNextUISequence.UISEQUENCE_INVALID:
                    break;
                case StrongholdWarning.eNextUISequence.UISEQUENCE_QUEST:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
                    break;
            }
        }
        else
        {
            mUIWarning.Update();
        }
    }

    /// <summary>
    /// Same pattern for the pre-quest screen, which can lead to quests or to the warning screen.
    /// </summary>
    private void OnUpdatePreQuest()
    {
        if(mUIPreQuest.NextUISequence != StrongholdPreQuest.eNextUISequence.UISEQUENCE_INVALID)
        {
            switch(mUIPreQuest.NextUISequence)
            {
                default:
                    break;
                case StrongholdPreQuest.eNextUISequence.UISEQUENCE_INVALID:
                    break;
                case StrongholdPreQuest.eNextUISequence.UISEQUENCE_QUEST:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
                    break;
                case StrongholdPreQuest.eNextUISequence.UISEQUENCE_WARNING:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_WARNING);
                    break;
            }
        }
        else
        {
            mUIPreQuest.Update();
        }
    }
    
    /// <summary>
    /// Loading screen used on the first entry to main. Once every stronghold and story request is
    /// answered and story data is ready, it switches main UI updates on, builds the buttons, shows
    /// the camp, opens the gauges and fades in.
    /// </summary>
    private void OnUpdateLoad()
    {
        if (ComStronghold.NetMain.GetQueCount() == 0 && ComStory.NetMain.GetQueCount() == 0 && ComStory.isReady)
        {
            mUISequence = eUISequence.UISEQUENCE_MAIN;
            mIsUpdateMainUI = true;
            mIsLoaded = true;
            InitButtonMain();
            SetDrawFlag(true);

            mUIAmmoGage.OpenUI();
            mUIAmmoGage.SetPos(StrongholdAmmo.eAmmoPos.AMMO_POS_STRONGHOLD);
            mUIAmmoGage.SetDialogDelegate(OpenAmmoGageDialog, CloseAmmoGageDialog);
            mUIFuelGage.OpenUI();
            mUIFuelGage.SetPos(StrongholdFuel.eFuelPos.FUEL_POS_STRONGHOLD);
            mUIFuelGage.SetDialogDelegate(OpenFuelGageDialog, CloseFuelGageDialog);

            mUILand.SetArenaNameVisible(ComOption.GetFaciNameOn());

            // Called after mIsLoaded is set, so its ChangeUISequence(MAIN, false) builds the real
            // main screen instead of turning back into loading.
            MenuButtonTutorialToQuest(false);
            UpdateRbQuestIcon();

            StartFadeIn();
        }
    }

    /// <summary>
    /// Per-frame update of the camp overlay. During the terminal log tutorial step only the report
    /// message advances. During that step and the terminal placement step, the normal report window
    /// update and facility animation refresh are skipped.
    /// </summary>
    private void OnUpdateMainUI()
    {
        mUIResource.Update();
        mUIAmmoGage.Update();
        mUIFuelGage.Update();

        if(mTutorial.Step == StrongholdTutorial.eTutorialStep.SH1_TERMINAL_LOG)
        {
            mUIReportWindow.UpdateReportMessage();
        }
        if(mTutorial.Step != StrongholdTutorial.eTutorialStep.SH1_TERMINAL_LOG &&
            mTutorial.Step != StrongholdTutorial.eTutorialStep.SH1_TERMINAL_POS )
        {
            mUIReportWindow.Update();

            // Facility animations are rebuilt only after a new facility list has arrived and its
            // asset bundles have loaded.
            if (mStrongholdRecv.IsUpdateFacility() == true && mUILand.FacilityAssetBundleLoad())
            {
                mStrongholdRecv.ResetUpdateFacility();
                mUILand.InitFacilityAnime();
            }
        }

        // Mission icons refresh once a new quest list has arrived and no stronghold request is
        // still queued.
        if (ComStronghold.NetMain.GetQueCount() == 0 && mStrongholdRecv.IsUpdateQuest())
        {
            mStrongholdRecv.ResetUpdateQuest();
            UpdateRbQuestIcon();
        }

        // メニューへ切り替え中は無効
        if (mStrongholdRecv.IsUpdateFacility() == false)
        {
            mUILand.Update();
        }
    }

    /// <summary>
    /// Site-selection screen. NONE handles placement unless the global menu opens. DIALOG waits for
    /// the build confirmation. TUTORIAL waits until the tutorial reaches a placement step.
    /// GLOBALMENU waits for the menu to close or choose a scene.
    /// </summary>
    public void OnUpdateSelectPos()
    {
        // The global menu is switched off every frame and back on only in SYS_UPDATE, so it can't
        // be used during fades or receive waits.
        Common.SetGMenuUse(false);

        switch(mSubSequence)
        {
        case eSubSequence.SUB_SEQUENCE_NONE:
            if (mSystemSequence == eSystemSequence.SYS_UPDATE)
            {
                Common.SetGMenuUse(true, s_GMenuScene_Another);
            }

            if (Common.ChkGMenu())
            {
                ComStronghold.Button.SetButtonEnableAll(false);
                mSubSequence = eSubSequence.SUB_SEQUENCE_GLOBALMENU;
            }
            else
            {
                OnUpdateSelectPosMain();
            }
            break;
        case eSubSequence.SUB_SEQUENCE_DIALOG:
            if(MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE )
            {
                ComStronghold.Button.SetButtonEnableAll(true);
                if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                {
                    // On YES during the terminal placement tutorial step, the terminal is only
                    // added to the local facility list at 0-based coordinates and no request is
                    // sent. Otherwise a rebuild (for a facility from storage) or a new build is
                    // sent with the 1-based position, followed by refresh requests.
                    ParamFacility current = FacilityData.GetParamFacility(mUIConstructionSelectType);
                    
                    Point pos = new Point(mConstructionSelectPos.x, mConstructionSelectPos.y);
                    pos.x -= 1; // server client is different
                    pos.y -= 1;
                    
                    if(mTutorial.Step == StrongholdTutorial.eTutorialStep.SH1_TERMINAL_POS)
                    {
                        FacilityTerminal terminal = new FacilityTerminal();
                        terminal.Type              = eFacilityType.FACILITY_TERMINAL;
                        terminal.Level             = 0;
                        terminal.ConstructionLevel = 1;
                        terminal.SetPos(pos.x, pos.y);

                        // Writes at index FacilityCount and then increments it, so the list needs
                        // a free slot at that index.
                        ComStronghold.FacilityList[ComStronghold.FacilityCount] = terminal;
                        ComStronghold.FacilityCount++;
                        mUILand.InitFacilityAnime();
                    }
                    else
                    {
                        if(mUIConstructionSelectId != 0)
                        {
                            // A rebuild sends the container's id together with the stored
                            // facility's id, so a container facility has to exist at this point.
                            ComStronghold.NetMain.SendNetRebuildFacility(ComStronghold.GetFacility(eFacilityType.FACILITY_CONTAINER).Id, mUIConstructionSelectId , current.mType, pos.x + 1 , pos.y + 1 , (int)mSelectDirection);
                        }
                        else
                        {
                            ComStronghold.NetMain.SendNetBuildFacility(current.mType, pos.x + 1, pos.y + 1, (int)mSelectDirection);
                        }
                        ComStronghold.NetMain.SendNetResourceInfo();
                        ComStronghold.NetMain.SendNetFacilityList();
                        ComStronghold.NetMain.SendNetUnderConstList();
                    }
                    // WAIT is set before the switch so the main screen turns the buttons back on
                    // after two frames. ChangeUISequence(MAIN) also sends the main-screen refresh
                    // requests.
                    mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT;
                    ChangeUISequence(eUISequence.UISEQUENCE_MAIN);
                }
                else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
                {
                    // NO rebuilds the site-selection buttons and returns to free placement with
                    // nothing fixed.
                    InitButtonSelectPos();
                    mSelectPosFlag = false;
                    mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
                }
            }
            break;
        case eSubSequence.SUB_SEQUENCE_TUTORIAL:
            // チュートリアル会話中
            if (ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH1_TERMINAL_POS ||
                ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH2_WAREHOUSE_POS)
            {
                // 建築開始時から変えていない
                mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
                ComStronghold.Button.SetButtonEnableAll(true);
            }
            break;
        case eSubSequence.SUB_SEQUENCE_GLOBALMENU:
            if (mSystemSequence == eSystemSequence.SYS_UPDATE)
            {
                Common.SetGMenuUse(true, s_GMenuScene_Another);
            }
            if (Common.ChkGMenu() == false)
            {
                ComStronghold.Button.SetButtonEnableAll(true);
                mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
            }
            else
            {
                if (Common.ChkGMenuNextSceneWait())
                {
                    ChangeGlobalMenu();
                }
            }
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Moves the build cursor and shows whether the site is buildable. isNotIpadPetit is true when
    /// the device is neither iOS nor a phone. There, a tap toggles mSelectPosFlag, which fixes the
    /// site and shows the confirm button, plus the rotate button for non-square facilities. On
    /// other devices the cursor follows touches inside the island, and any touch outside the
    /// buttons clears mSelectPosFlag.
    /// </summary>
    private void OnUpdateSelectPosMain()
    {
        ParamFacility current = FacilityData.GetParamFacility(mUIConstructionSelectType);
        bool isNotIpadPetit = !(Common.CheckIos() || Common.CheckPhone());

        if (isNotIpadPetit)
        {
            // Taps count only when they are not on a button or the report window and the island
            // isn't zooming.
            if (Common.GetTouchInput().GetTap() > 0 && !ComStronghold.Button.IsTouchButton() && mUILand.IsScale == false && !mUIReportWindow.IsTouch())
            {
                mSelectPosFlag = !mSelectPosFlag;

                if (mSelectPosFlag == false)
                {
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION     ], false);
                    ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION     ], 1600, false);
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_REVERSE          ], false);
                    ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_REVERSE          ], 1600, false);
                }
                else 
                {
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION     ], true);
                    ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION     ], 1600, true);
                    if (current.mSize.x != current.mSize.y)
                    {
                        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_REVERSE          ], true);
                        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_REVERSE          ], 1600, true);
                    }
                }
            }
        }
        else
        {
            if (mSelectPosFlag && Common.GetTouchInput().GetTouch() > 0 && !ComStronghold.Button.IsTouchButton() )
            {
                mSelectPosFlag = false;
            }
        }

        mUILand.UpdateScroll();

        mUILand.UpdateScale();

        // The site doesn't follow the pointer while the island zooms or scrolls, or while
        // mSelectPosFlag has fixed it.
        if (!mUILand.IsScale && !mUILand.IsScroll)
        {
            Vector2 position;
            short x = 0, y = 0;
            Common.GetMousePos2d(out x, out y);
            position = new Vector2(x, y);

            // IP専用：建設位置と建設確認は別れているのでこのとき設定しない
            if ((!isNotIpadPetit && !mSelectPosFlag && AbleTouchLandArea((short)position.x, (short)position.y)) ||
                 (isNotIpadPetit && !mSelectPosFlag)) 
            {
                mUILand.UpdateSelectPos(true);
                mConstructionSelectPos = mUILand.SelectLandPos;
            }
        }

        // Keeps the footprint inside the 8 by 8 grid. When x plus the width exceeds 8, x becomes 9
        // minus the width. For example, a facility 3 cells wide at x 8 moves to x 6 and covers
        // columns 6 to 8. The y axis is clamped the same way.
        Point directionSize = current.GetDirectionSize(mSelectDirection);

        if (mConstructionSelectPos.x + directionSize.x > 8)
        {
            mConstructionSelectPos.x = 8 - directionSize.x + 1;
        }
        if(mConstructionSelectPos.y + directionSize.y > 8)
        {
            mConstructionSelectPos.y  = 8 - directionSize.y + 1;
        }

        // Draws the footprint and the facility preview at the clamped site. The land then reports
        // whether every covered cell is free to build on.
        mUILand.SelectLandArea(mConstructionSelectPos, directionSize);
        mUILand.SelectLandAreaFacility(mConstructionSelectPos, directionSize, mUIConstructionSelectType, mUIConstructionSelectRank);
        mIsAbleConstruction = mUILand.GetSelectLandAbleConstruction();

        // IP専用：最終確認中でなければパースはいつも建設可能と同じ設定にする
        if (!isNotIpadPetit || mSelectPosFlag)
        {
            // The construct button shows a different image and is enabled only while the site is
            // buildable.
            if (mIsAbleConstruction)
            {
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION], 1594, 1594);
                ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION], 1600, true);
            }
            else
            {
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION], 1594, 1599);
                ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION], 1600, false);
            }
        }

        mTutorial.SetScrollMap(mUILand.BgScrollPos);

        // The tutorial arrow points at the construct button only when pressing it would work: on
        // desktop-style devices after a buildable site is fixed, and on the others whenever the
        // site is buildable.
        if (isNotIpadPetit)
        {
            if (mSelectPosFlag && mIsAbleConstruction)
            {
                mTutorial.ViewConstructionPosArrow(mUIConstructionSelectType, true);
            }
            else
            {
                mTutorial.ViewConstructionPosArrow(mUIConstructionSelectType, false);
            }
        }
        else
        {
            mTutorial.ViewConstructionPosArrow(mUIConstructionSelectType, mIsAbleConstruction);
        }
    }

    /// <summary>
    /// Confirm button handler. It converts the site to 0-based, checks the footprint for the
    /// current direction, and only when the site is buildable opens a yes/no dialog and disables
    /// all buttons. OnUpdateSelectPos reads the answer.
    /// </summary>
    private void OnConstructionButton()
    {
        ParamFacility current   = FacilityData.GetParamFacility(mUIConstructionSelectType);
        Point position = new Point(mConstructionSelectPos.x, mConstructionSelectPos.y);
        position.x -= 1;
        position.y -= 1;
        if (ComStronghold.AbleConstructionLand(position, current.mSize, (int)mSelectDirection))
        {
            mSubSequence = eSubSequence.SUB_SEQUENCE_DIALOG;
            ComStronghold.Button.SetButtonEnableAll(false);
            MenuDialog_Base.Instance();
            MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
            dialog.Initialize();
            dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
            dialog.AddButton(MenuDialog_Base.eButtonType.YES);
            dialog.AddButton(MenuDialog_Base.eButtonType.NO);
            dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_BUILD, FacilityData.GetFacilityName(mUIConstructionSelectType));
        }
    }

    /// <summary>
    /// Toggles between left and right. GetDirectionSize uses the new value to orient the footprint
    /// on the next frame of OnUpdateSelectPosMain.
    /// </summary>
    private void OnDirectionButton()
    {
        mSelectDirection = mSelectDirection == eDirection.DIRECTION_LEFT ? eDirection.DIRECTION_RIGHT : eDirection.DIRECTION_LEFT;
    }

    /// <summary>
    /// Facility screen. It keeps updating the facility UI until that UI reports a next screen, then
    /// acts on the request without updating it again.
    /// </summary>
    private void OnUpdateFacility()
    {
        switch(mUIFacility.GetNextUISequence())
        {
        case StrongholdFacilityBase.eNextUISequence.UISEQUENCE_INVALID:
            mUIFacility.Update();
            break;
        case StrongholdFacilityBase.eNextUISequence.UISEQUENCE_MAIN:
            ChangeUISequence(eUISequence.UISEQUENCE_MAIN);
            break;
        case StrongholdFacilityBase.eNextUISequence.UISEQUENCE_MAIN_RETURN:
            ChangeUISequence(eUISequence.UISEQUENCE_MAIN, false);
            break;
        case StrongholdFacilityBase.eNextUISequence.UISEQUENCE_SELECT_POS:
            // Placing a stored facility: its type and rank are found in the container's storage
            // list by id. If no entry matches, the previous type and rank stay as they were.
            mUIConstructionSelectId = mUIFacility.GetSelectId();
            FacilityContainer cont = ComStronghold.GetFacility(eFacilityType.FACILITY_CONTAINER) as FacilityContainer;
            for(int i = 0; i < cont.StorageList.Length; ++i)
            {
                if(cont.StorageList[i].id == mUIConstructionSelectId)
                {
                    mUIConstructionSelectType = (eFacilityType)cont.StorageList[i].type;
                    mUIConstructionSelectRank = FacilityData.GetRank(cont.StorageList[i].level);
                    break;
                }
            }

            ChangeUISequence(eUISequence.UISEQUENCE_SELECT_POS);
            break;
        case StrongholdFacilityBase.eNextUISequence.UISEQUENCE_SHOP_BUY:
            ChangeUISequenceFade(eUISequence.UISEQUENCE_SHOP_BUY);
            break;
        // Synthesis leaves the scene for the deck manager in card composition mode. Main is set
        // first without sending requests.
        case StrongholdFacilityBase.eNextUISequence.UISEQUENCE_SYNTHESIS:
            ChangeUISequence(eUISequence.UISEQUENCE_MAIN, false);
            DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eCARD_COMPO);
            SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
            break;
        case StrongholdFacilityBase.eNextUISequence.UISEQUENCE_GLOBALMENU:
            ChangeGlobalMenu();
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Construction list. It updates the resources and the list until the list picks main, a
    /// facility to place (new builds always start at rank 0), or the global menu.
    /// </summary>
    private void OnUpdateConstruction()
    {
        switch(mUIConstruction.NextUISequence)
        {
        case StrongholdConstruction.eNextUISequence.UISEQUENCE_INVALID:
            mUIResource.Update();
            mUIConstruction.Update();
            break;
        case StrongholdConstruction.eNextUISequence.UISEQUENCE_MAIN:
            ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
            break;
        case StrongholdConstruction.eNextUISequence.UISEQUENCE_SELECT_POS:
            mUIConstructionSelectType = mUIConstruction.ConstructionSelectType;
            mUIConstructionSelectRank = 0;
            ChangeUISequenceFade(eUISequence.UISEQUENCE_SELECT_POS);
            break;
        case StrongholdConstruction.eNextUISequence.UISEQUENCE_GLOBALMENU:
            ChangeGlobalMenu();
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Menu overlay. When the menu starts rearranging buttons, the screen moves to
    /// UISEQUENCE_MENU_CHANGE while the tutorial arrow keeps updating.
    /// </summary>
    private void OnUpdateMenu()
    {
        mUIMenu.Update();

        if(mUIMenu.IsMenuChangeSequence)
        {
            ChangeUISequence(eUISequence.UISEQUENCE_MENU_CHANGE);
        }
        // チュートリアル
        mTutorial.ViewMenuArrow();
    }

    /// <summary>
    /// While IsMenuChangeSequence is true, previews the right-side column: the hovered slot among
    /// the first two plays the label of the type being moved, and the other slot plays its own
    /// type. When the rearrangement ends, the menu applies it, the layout is saved and the screen
    /// returns to main.
    /// </summary>
    private void OnUpdateMenuChange()
    {
        mUIMenu.Update();

        // nextPos predicts which slot the effect icons belong on. It starts at the quest button's
        // current slot, or 2 if there is none. Hovering slot i moves it to i when quest is on slot
        // 2, and to 2 when quest is already on slot i. For example, with quest on slot 0 and the
        // pointer over slot 0, nextPos becomes 2.
        int nextPos = 2;

        if(mUIMenu.IsMenuChangeSequence == false)
        {
            mUIMenu.ChangeMenu();
            mUIMenu.SetDrawFlagMenuChange(false);
            SaveMenuButton();
            ChangeUISequence(eUISequence.UISEQUENCE_MAIN);
        }
        else
        {
            mUIMenu.SetDrawFlagMenuChange(true);
            mUIMenu.ChangeRbButtonIndex = -1;
            for (int i = 0; i < ComStronghold.MainRbButtonType.Length; ++i)
            {
                if(ComStronghold.MainRbButtonType[i] == ComStronghold.eMenuButtonType.MENU_QUEST)
                {
                    nextPos = i; break;
                }
            }
            // Only slots 0 and 1 are hit-tested, using hit area 2434 on each slot's animation.
            for (int i = 0; i < 2; ++i)
            {
                enHitState ret = mFlashUI.CheckClickHitPos(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1 + i], 2434);
                if (ret == enHitState.eHIT_RANGE)
                {
                    mUIMenu.SetDrawFlagMenuChange(false);
                    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1 + i], mMainRbButtonLabel[(int)mUIMenu.ChangeMenuType * 5]);
                    mUIMenu.ChangeRbButtonIndex = i;
                    if(nextPos == 2)
                    {
                        nextPos = i;
                    }
                    else if (nextPos == i)
                    {
                        nextPos = 2;
                    }
                }
                else
                {
                    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1 + i], mMainRbButtonLabel[(int)ComStronghold.MainRbButtonType[i] * 5]);
                }
            }

            UpdateRbDivisionIcon(nextPos);
            UpdateRbQuestIcon(nextPos);
        }
    }

    /// <summary>
    /// Main camp screen. Each frame it switches the global menu off and runs the tutorial sequence,
    /// then handles the sub-state: dialogs waiting for an answer, the tutorial conversation, the
    /// rank change, login reward and card pack gift popups, the event dialog, the global menu, or
    /// the short WAIT before the buttons come back. The default state is normal play on the island.
    /// </summary>
    private void OnUpdateMain()
    {
        Common.SetGMenuUse(false);

        mTutorial.UpdateSequence();

        switch (mSubSequence)
        {
        case eSubSequence.SUB_SEQUENCE_DIALOG:
            break;
        case eSubSequence.SUB_SEQUENCE_DIALOG_OK:
            if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
            {
                mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT;
            }
            break;
        case eSubSequence.SUB_SEQUENCE_DIALOG_CANCEL:
            if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
            {
                mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT;
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                {
                    // YES cancels construction of the selected facility and refreshes resources,
                    // facilities and the construction list. Either answer moves to WAIT.
                    ComStronghold.NetMain.SendNetCancelFacility(ComStronghold.SelectFacility.Id);
                    ComStronghold.NetMain.SendNetResourceInfo();
                    ComStronghold.NetMain.SendNetFacilityList();
                    ComStronghold.NetMain.SendNetUnderConstList();
                }
            }
            break;
        case eSubSequence.SUB_SEQUENCE_TUTORIAL:
            switch(ComTutorial.GetTutoNo())
            {
            case ComTutorial.eTutoNo.eHELLO_WORLD:
            case ComTutorial.eTutoNo.eBATTLE1:
            case ComTutorial.eTutoNo.eSTRONGHOLD3:
                mTutorial.ViewMainArrow();
                break;
            }
            // チュートリアル会話終了待ち
            if(mTutorial.isDispTutorial() == false && 
                mTutorial.Step != StrongholdTutorial.eTutorialStep.SH1_TERMINAL_LOG)
            {
                // Once the tutorial conversation has ended (except in the terminal log step), the
                // buttons are refreshed for tutorial progress and a tutorial slot may become the
                // quest button.
                UpdateButtonTutorial();
                MenuButtonTutorialToQuest(true);
                mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT;
            }
            break;
        case eSubSequence.SUB_SEQUENCE_DIALOG_ITEM:
            if (ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.INVALID)
            {
                mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT;
            }
            break;
        case eSubSequence.SUB_SEQUENCE_RANK_CHANGE:
            mUIRankChangeInfo.Update();
            if(mUIRankChangeInfo.IsClose())
            {
                ComStronghold.RankChangeInfo = null;
                mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT;
            }
            break;
        case eSubSequence.SUB_SEQUENCE_LOGIN_REWARD:
            mUILoginReward.Update();
            if(mUILoginReward.IsClose())
            {
                ComStronghold.LoginRewardInfo = null;

                // レポートウィンドウを表示する
                mUIReportWindow.SetMessageDrawFlag(true);
                mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT;
            }
            break;
        case eSubSequence.SUB_SEQUENCE_CARD_PACK_GIFT:
            mUILoginReward.Update();
            if(mUILoginReward.IsClose())
            {
                ComStronghold.CardPackGiftList = null;

                // レポートウィンドウを表示する
                mUIReportWindow.SetMessageDrawFlag(true);
                mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT;
            }
            break;
        case eSubSequence.SUB_SEQUENCE_EVENT_DIALOG:
            if (StrongholdEventDialog.Result == StrongholdEventDialog.eResult.PRESS_EVENT)
            {
                // イベント詳細へ
                ChangeUISequenceFade(eUISequence.UISEQUENCE_EVENT);
                ComStronghold.Button.SetButtonEnableAll(true);
                mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
            }
            else if (StrongholdEventDialog.Result == StrongholdEventDialog.eResult.PRESS_CLOSE)
            {
                mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT;
            }
            break;
        // Two-frame pause. mSubStep goes from 0 to 1, then to 2, which passes the check, so the
        // buttons come back on the second frame and the session timer is reset.
        case eSubSequence.SUB_SEQUENCE_WAIT:
            mSubStep++;
            if (mSubStep > 1)
            {
                mSubStep = 0;
                ComStronghold.Button.SetButtonEnableAll(true);
                mStrongholdRecv.ResetTimeSession();
                mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
            }
            break;
        case eSubSequence.SUB_SEQUENCE_GLOBALMENU:
            // While the global menu is open, the island, gauges and buttons stay disabled. Closing
            // it enables them again, and choosing a scene hands over to ChangeGlobalMenu.
            Common.SetGMenuUse(true, s_GMenuScene);
            if (Common.ChkGMenu() == false)
            {
                mUILand.IsSelectEnable = true;
                mUIAmmoGage.SetEnable(true);
                mUIFuelGage.SetEnable(true);
                ComStronghold.Button.SetButtonEnableAll(true);
                mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
            }
            else
            {
                if (Common.ChkGMenuNextSceneWait())
                {
                    ChangeGlobalMenu();
                }
            }
            break;
        default:
            // Normal play. A tutorial conversation comes first, then completion of the terminal
            // tutorial once a terminal exists. Otherwise, after the tutorial, at most one popup
            // opens per frame, in this order: login reward, card pack gift, rank-up info, cheer
            // level up, event dialog.
            if (mTutorial.isDispTutorial())
            {
                // チュートリアル会話へ
                mSubSequence = eSubSequence.SUB_SEQUENCE_TUTORIAL;
                ComStronghold.Button.SetButtonEnableAll(false);
            }
            else if(mTutorial.Step == StrongholdTutorial.eTutorialStep.SH1_TERMINAL_POS &&
                ComStronghold.GetFacility( eFacilityType.FACILITY_TERMINAL ) != null )
            {
                mTutorial.IsClear = true;
                mUIReportWindow.SetTutorialReport();
                mUILand.Update();
            }
            else
            {
                if (ComTutorial.ChkTutoEnd())
                {
                    if(ComStronghold.HasLoginReward())
                    {
                        mUILoginReward.OpenUI();
                        
                        // レポートウィンドウを表示しない
                        mUIReportWindow.SetMessageDrawFlag(false);

                        ComStronghold.Button.SetButtonEnableAll(false);
                        mSubSequence = eSubSequence.SUB_SEQUENCE_LOGIN_REWARD;
                        // This break, and those in the card pack gift, rank-up and cheer branches,
                        // leave the switch. On the frame such a popup opens, the health check and
                        // island input are skipped. The event dialog branch has no break and
                        // carries on.
                        break;
                    }
                    else if(ComStronghold.HasCardPackGift())
                    {
                        mUILoginReward.OpenUICardPackGift();
                        
                        // レポートウィンドウを表示しない
                        mUIReportWindow.SetMessageDrawFlag(false);
                        
                        ComStronghold.Button.SetButtonEnableAll(false);
                        mSubSequence = eSubSequence.SUB_SEQUENCE_CARD_PACK_GIFT;
                        break;
                    }
                    else if(ComStronghold.RankChangeInfo != null && ComStronghold.RankChangeInfo.rankUp != 0)
                    {
                        mUIRankChangeInfo.OpenUI();
                        ComStronghold.Button.SetButtonEnableAll(false);
                        mSubSequence = eSubSequence.SUB_SEQUENCE_RANK_CHANGE;
                        break;
                    }
                    else if(ComStronghold.CheerLevel > 0)
                    {
                        MenuDialog_Base.Instance();
                        MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
                        dialog.Initialize();
                        dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
                        dialog.AddButton(MenuDialog_Base.eButtonType.OK);
                        dialog.SetMessage(MsgEnumData.eMsgNum.MSG_DIV_CHEER_LVUP, ComStronghold.CheerLevel);
                        // Cleared right after the message is built, so each level-up is announced
                        // once.
                        ComStronghold.CheerLevel = 0;
                        mSubSequence = eSubSequence.SUB_SEQUENCE_DIALOG_OK;
                        ComStronghold.Button.SetButtonEnableAll(false);
                        break;
                    }
                    else if(ComStronghold.CheckEventDialog())
                    {
                        StrongholdEventDialog dialog = StrongholdEventDialog.Instance();
                        dialog.Initialize(ComStronghold.GetEventDialogInfo());
                        mSubSequence = eSubSequence.SUB_SEQUENCE_EVENT_DIALOG;
                        ComStronghold.Button.SetButtonEnableAll(false);
                    }
                }
                
                // キャンプ健康性チェック処理(mStrongholdレシーブから移動)
                UpdateHealthCheck();

                //  レイアウト切り替えをチュートリアルに通知
                mTutorial.SetScrollMap(mUILand.BgScrollPos);
                mTutorial.ViewMainArrow();

                TouchInput touchInput = Common.GetTouchInput();

                // Cleared every frame, and set again below only when a tap selects a facility.
                ComStronghold.SelectFacility = null;

                // Island input is ignored while the global menu, a button, zooming, the report
                // window, a fade or a queued request is active. Phones read the touch position,
                // and other devices read the mouse.
                if (!Common.ChkGMenu() && !ComStronghold.Button.IsTouchButton() && mUILand.IsScale == false && !mUIReportWindow.IsTouch() && mIsDrawDebugGUI == false && !GUIFader.ChkFade() && ComStronghold.NetMain.GetQueCount() == 0)
                {
                    short x = 0, y = 0;
                    if (Common.CheckPhone()) Common.GetTouchPos2d(out x, out y);
                    else Common.GetMousePos2d(out x, out y);

                    // 島上のカーソル移動
                    if (AbleTouchLandArea(x, y))
                    {
                        mUILand.IsSelectEnable = true;
                        if (touchInput.GetTap() > 0)
                        {
                            // A finished facility opens its screen after its detail requests come
                            // back. A facility still being built opens the cancel dialog if it can
                            // be cancelled.
                            if (mUILand.SelectFacility != null)
                            {
                                ComStronghold.SelectFacility = mUILand.SelectFacility;
                                if (mUILand.SelectFacility.IsUseful())
                                {
                                    mSound.PlaySeMenuOn();
                                    ChangeUISequenceRecvWait(eUISequence.UISEQUENCE_FACILITY);
                                }
                                else if (ComStronghold.AbleConstructionCancel(mUILand.SelectFacility))
                                {
                                    OpenConstructionCancelDialog();
                                }
                            }
                            else
                            {
                                // A tap on empty land counts only when both coordinates are
                                // nonzero. It opens the construction list if anything can be
                                // built. Otherwise it opens the container so a stored facility can
                                // be placed, or the construction list when there is no container.
                                if (mUILand.SelectLandPos.x != 0 && mUILand.SelectLandPos.y != 0)
                                {
                                    mSound.PlaySeMenuOn();
                                    ComStronghold.UpdateAbleConstructionFacility();

                                    if (ComStronghold.AbleConstructionFacilityCount > 0)
                                    {
                                        ChangeUISequenceFade(eUISequence.UISEQUENCE_CONSTRUCTION);
                                    }
                                    else
                                    {
                                        FacilityBase storage = ComStronghold.GetFacility(eFacilityType.FACILITY_CONTAINER);
                                        if (storage != null)
                                        {
                                            ComStronghold.SelectFacility = storage;
                                            ChangeUISequenceRecvWait(eUISequence.UISEQUENCE_FACILITY);
                                        }
                                        else
                                        {
                                            ChangeUISequenceFade(eUISequence.UISEQUENCE_CONSTRUCTION);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        mUILand.IsSelectEnable = false;
                    }
                }
                else
                {
                    mUILand.IsSelectEnable = false;
                }

                // アリーナ選択

                if (ComTutorial.ChkTutoEnd())
                {
                    // Arena facility taps are handled only after the tutorial. Before that, the
                    // arena name visibility just follows the facility-name option.
                    if(mUILand.UpdateArenaFacilityCheckHit(mUILand.IsSelectEnable) == true)
                    {
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_ARENA);
                    }
                }
                else
                {
                    mUILand.SetArenaNameVisible(ComOption.GetFaciNameOn());
                }

                if (mIsDrawDebugGUI == false)
                {
                    mUILand.UpdateScroll();

                    mUILand.UpdateScale();
                }

                mUILand.UpdateSelectSinglePos();

                // Opening the global menu disables the island, gauges and buttons and moves to
                // GLOBALMENU. Otherwise the mail, cheer and thread buttons on the resource bar
                // open messages or a division list. If none of them was touched, the global menu
                // is made available again while in SYS_UPDATE.
                if (Common.ChkGMenu())
                {
                    Common.SetGMenuUse(true, s_GMenuScene);
                    mUILand.IsSelectEnable = false;
                    mUIAmmoGage.SetEnable(false);
                    mUIFuelGage.SetEnable(false);
                    ComStronghold.Button.SetButtonEnableAll(false);
                    mSubSequence = eSubSequence.SUB_SEQUENCE_GLOBALMENU;
                }
                else if(mUIResource.IsTouchMailButton)
                {
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_MESSAGE);
                }
                else if(mUIResource.IsTouchCheerButton)
                {
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_DIVISION);
                    ComDivision.NetMain.SendReqMemberList(eDivMemListSort.JOIN);
                    ComDivision.OpenSeq = ComDivision.eDivSeq.CHEER_LIST;
                }
                else if(mUIResource.IsTouchThreadButton)
                {
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_DIVISION);
                    ComDivision.NetMain.SendReqGetThreadList();
                    ComDivision.OpenSeq = ComDivision.eDivSeq.THREAD_LIST;
                }
                else if(mSystemSequence == eSystemSequence.SYS_UPDATE)
                {
                    Common.SetGMenuUse(true, s_GMenuScene);
                }
            }
            break;
        }
    }

    // 島のタッチ可能範囲の調整
    private bool AbleTouchLandArea(short x, short y)
    {
        // Accepts a point only inside LAND_TOUCH_RECT and outside both top-left cut-outs. For
        // example, (100, 50) is rejected by the first cut-out (x below 240, y below 100), (50,
        // 120) by the second (x below 80, y below 160), and (100, 120) is accepted.
        if( LAND_TOUCH_RECT.Contains(new Vector2((float)x, (float)y)) == false )
        {
            return false;
        }

        if (x < LAND_TOUCH_X_GP && y < LAND_TOUCH_Y_GP) return false;
        if (x < LAND_TOUCH_X_CARD && y < LAND_TOUCH_Y_CARD) return false;

        return true;
    }

    /// <summary>
    /// Runs only when no stronghold or division request is queued. When mStrongholdRecv.IsUpdate is
    /// true, it re-sends the main-screen requests through SendNetSequenceInfo. Otherwise it fades
    /// to black and leaves through Common.SetLogoutScene.
    /// </summary>
    private void UpdateHealthCheck()
    {
        if (ComStronghold.NetMain.GetQueCount() == 0 && ComDivision.NetMain.GetQueCount() == 0)
        {
            if (mStrongholdRecv.IsUpdate() == true)
            {
                SendNetSequenceInfo(eUISequence.UISEQUENCE_MAIN);
            }
            else
            {
                // The zero-length fade-out is started again on every frame this branch runs. The
                // logout call happens on the first frame GUIFader reports the fade-out as
                // finished.
                GUIFader.StartFadeOut(0f);
                if (GUIFader.IsEndFadeOut())
                {// sv通信不正につきログアウト
                    Common.SetLogoutScene(0, 19);        
                }
            }    
        }
    }

    /// <summary>
    /// Card shop. Each exit request either sets return flags for the next screen or leaves the
    /// scene.
    /// </summary>
    private void OnUpdateCard()
    {
        switch(mUICardShop.NextUISequence)
        {
        case StrongholdCardShop.eNextUISequence.UISEQUENCE_INVALID:
            mUICardShop.Update();
            break;
        case StrongholdCardShop.eNextUISequence.UISEQUENCE_PACK_INFO:
            // Pack info is shown in another scene. ReturnFromCardPackInfo makes OnStart reopen the
            // card shop on return, and mNextSceneNo is set directly here.
            ComStronghold.ReturnFromCardPackInfo = true;
            mNextSceneNo = eNextSceneNo.eNEXT_SCENE_DECK_MAKE;
            break;
        case StrongholdCardShop.eNextUISequence.UISEQUENCE_EVENT_INFO:
            // ReturnToEventInfo and ReturnToCardShop record which of the card shop and the event
            // screen opened the other, so each can return to its caller. Coming back consumes the
            // existing flag instead of setting a new one.
            if (ComStronghold.ReturnToEventInfo == true)
            {
                ComStronghold.ReturnToEventInfo = false;
            }
            else
            {
                ComStronghold.ReturnToCardShop = true;
            }
            ChangeUISequenceFade(eUISequence.UISEQUENCE_EVENT);
            break;
        case StrongholdCardShop.eNextUISequence.UISEQUENCE_MAIN:
            mStrongholdRecv.ResetTimeResourceInfo();
            if (ComStronghold.ReturnToEventInfo == true)
            {
                ComStronghold.ReturnToEventInfo = false;
                ChangeUISequenceFade(eUISequence.UISEQUENCE_EVENT);
            }
            else if(ComStronghold.ReturnToQuestEvent)
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
                ComStronghold.ReturnToQuestEvent = false;
            }
            else
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
            }
            break;
        case StrongholdCardShop.eNextUISequence.UISEQUENCE_POOL:
            mbChangePoolFromCardShop = true;
            ChangeUISequenceFade(eUISequence.UISEQUENCE_POOL);
            break;
        case StrongholdCardShop.eNextUISequence.UISEQUENCE_BOX_GACHA:
            ChangeUISequenceFade(eUISequence.UISEQUENCE_BOX_GACHA);
            break;
        case StrongholdCardShop.eNextUISequence.UISEQUENCE_GLOBALMENU:
            ChangeGlobalMenu();
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Card pool. It exits only when the pool raises ReturnFlag, and the targets are checked in
    /// order: global menu, arena deck, card list in the deck manager, back to the card shop, or
    /// main.
    /// </summary>
    private void OnUpdatePool()
    {
        mUICardPool.Update();

        if(mUICardPool.ReturnFlag)
        {
            if(mUICardPool.EndType == StrongholdCardPool.enEndType.GlobalMenu)
            {
                ChangeGlobalMenu();
            }
            else if(ComArena.ReturnToArenaInfo)
            {
                // Arena flows map the stock value to its deck value (after becomes
                // arenaToDeckFromCardStock, before becomes arenaToDeck) before going to the arena
                // deck editor.
                if(ComGame.m_DeckToCardStockData == (int)ComGame.enCardStockFromDeck.arenaAfter)
                {
                    ComGame.m_DeckToCardStockData = (int)ComGame.enCardStockFromDeck.arenaToDeckFromCardStock;
                }
                else if(ComGame.m_DeckToCardStockData == (int)ComGame.enCardStockFromDeck.arenaBefore)
                {
                    ComGame.m_DeckToCardStockData = (int)ComGame.enCardStockFromDeck.arenaToDeck;
                }
                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_ARENA);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
            }
            else if(ComStronghold.ReturnToCardListFromStock)
            {
                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_MANAGER);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
            }
            else if(mbChangePoolFromCardShop)
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_CARD);
            }
            else
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
            }
            
        }
    }

    /// <summary>
    /// Facility shop purchase. It updates the shop and the resources until the shop asks to leave.
    /// Returning to the facility turns every button back on.
    /// </summary>
    private void OnUpdateShopBuy()
    {
        switch(mUIShopBuy.NextUISequence)
        {
        case StrongholdFacilityShopBuy.eNextUISequence.UISEQUENCE_INVALID:
            mUIShopBuy.Update();
            mUIResource.Update();
            break;
        case StrongholdFacilityShopBuy.eNextUISequence.UISEQUENCE_FACILITY:
            ChangeUISequenceFade(eUISequence.UISEQUENCE_FACILITY);
            ComStronghold.Button.SetButtonEnableAll(true);
            break;
        case StrongholdFacilityShopBuy.eNextUISequence.UISEQUENCE_GLOBALMENU:
            ChangeGlobalMenu();
            break;
        default:
            break;        
        }
    }

    /// <summary>
    /// Item screen. It keeps the resources, gauges and short report window running. In NONE it
    /// updates the item UI until an exit is chosen. DIALOG freezes it while a gauge dialog is open.
    /// WAIT ends when mSubStep passes 2, on the third frame, and then forces a list refresh and
    /// turns the buttons back on.
    /// </summary>
    private void OnUpdateItem()
    {
        mUIResource.Update();
        mUIAmmoGage.Update();
        mUIFuelGage.Update();
        mUIReportWindow.Update();

        switch(mSubSequence)
        {
        case eSubSequence.SUB_SEQUENCE_NONE:
            switch (mUIItem.NextUISequence)
            {
            case StrongholdItem.eNextUISequence.UISEQUENCE_INVALID:
                mUIItem.Update();
                break;
            case StrongholdItem.eNextUISequence.UISEQUENCE_MAIN:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
                break;
            case StrongholdItem.eNextUISequence.UISEQUENCE_GLOBALMENU:
                ChangeGlobalMenu();
                break;
            }
            break;
        case eSubSequence.SUB_SEQUENCE_DIALOG:
            break;
        case eSubSequence.SUB_SEQUENCE_WAIT:
            mSubStep++;
            if (mSubStep > 2)
            {
                mSubStep = 0;
                mUIItem.UpdateListForce();
                ComStronghold.Button.SetButtonEnableAll(true);
                mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
            }
            break;
        }
    }

    /// <summary>
    /// Options. When the player leaves, BGM stops if it was switched off, or restarts if it was
    /// switched on and isn't playing.
    /// </summary>
    private void OnUpdateOption()
    {
        if (mUIOption.UINextSequence != StrongholdOption.eNextUISequence.UISEQUENCE_INVALID)
        {
            switch (mUIOption.UINextSequence)
            {
            case StrongholdOption.eNextUISequence.UISEQUENCE_MAIN:

                if (ComOption.GetBgmOn() == false)
                {
                    mSound.StopBGM();
                }
                else if (mSound.IsPlayBGM() == false)
                {
                    mSound.PlayBGMMain();
                }

                ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
                break;
            case StrongholdOption.eNextUISequence.UISEQUENCE_GLOBALMENU:
                // When leaving through the global menu to deck, card composition, or card list
                // (while that entry is unlocked), the BGM is left untouched.
                if (Common.GetGMenuNextScene() != ComGMenu.eScene.CARD_DECK && Common.GetGMenuNextScene() != ComGMenu.eScene.CARD_COMP)
                {
                    if (!Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST) || Common.GetGMenuNextScene() != ComGMenu.eScene.CARD_LIST)
                    {
                        if (ComOption.GetBgmOn() == false)
                        {
                            mSound.StopBGM();
                        }
                        else if (mSound.IsPlayBGM() == false)
                        {
                            mSound.PlayBGMMain();
                        }
                    }
                }
                ChangeGlobalMenu();
                break;
            default:
                ComDebugLog.LogError("not select flow");
                break;
            }
        }
        else
        {
            mUIOption.Update();
        }
    }

    /// <summary>
    /// Quest screen. The fuel gauge runs every frame. Exit requests from the quest UI are routed
    /// first; otherwise the quest UI updates unless a gauge dialog or a WAIT is active.
    /// </summary>
    private  void OnUpdateQuest()
    {
        mUIFuelGage.Update();

        if(mUIQuest.NextUISequence != StrongholdQuest.eNextUISequence.UISEQUENCE_INVALID)
        {
            if(mUIQuest.NextUISequence == StrongholdQuest.eNextUISequence.UISEQUENCE_CHANCE_BATTLE)
            {
                // A chance battle keeps ChanceBattleNew and the battle ids and leaves for network
                // matching.
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_NET);
            }
            else if(mUIQuest.NextUISequence == StrongholdQuest.eNextUISequence.UISEQUENCE_PROFILE)
            {
                ComStronghold.ChanceBattleNew = false;
                ComStronghold.ReturnFromWarning = false;
                ChangeUISequenceFade(eUISequence.UISEQUENCE_PROFILE);
            }
            else if(mUIQuest.NextUISequence == StrongholdQuest.eNextUISequence.UISEQUENCE_CONTINUATIONBOSS)
            {
                ComStronghold.ChanceBattleNew = false;
                ComStronghold.ReturnFromWarning = false;
                //連戦ボス開始している場合はリセットしてはいけないのでここまで
                ChangeUISequence(eUISequence.UISEQUENCE_QUEST, false);
            }
            else
            {
                // Every remaining exit clears the chance-battle and warning flags and the battle
                // ids before routing.
                ComStronghold.ChanceBattleNew = false;
                ComStronghold.ReturnFromWarning = false;
                ComStronghold.ResetBattleId();

                switch (mUIQuest.NextUISequence)
                {
                case StrongholdQuest.eNextUISequence.UISEQUENCE_MAIN:
                    // Quests opened from the world map return to the map, quests opened from the
                    // arena return to the arena detail, and all others return to main.
                    if (ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_MISSION)
                    {
                        ComWorldMap.SetNextSequence(ComWorldMap.eSeq.MAIN, ComWorldMap.eChangeSeqFadeType.USE_FADE_IN);
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_WORLD_MAP);
                    }
                    else if(ComArena.ReturnToArenaInfo)
                    {
                        mIsReturnArenaDetail = true;
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_ARENA);
                    }
                    else
                    {
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
                    }
                    break;
                case StrongholdQuest.eNextUISequence.UISEQUENCE_WORLD_MAP:
                    ComWorldMap.SetNextSequence(ComWorldMap.eSeq.MAIN, ComWorldMap.eChangeSeqFadeType.USE_FADE_IN);
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_WORLD_MAP);
                    break;
                case StrongholdQuest.eNextUISequence.UISEQUENCE_EVENT_DETAIL:
                    // Event detail, event pack and event ranking set ReturnToQuestEvent so those
                    // screens come back to quests.
                    ComStronghold.ReturnToQuestEvent = true;
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_EVENT);
                    break;
                case StrongholdQuest.eNextUISequence.UISEQUENCE_EVENT_PACK:
                    ComStronghold.ReturnToQuestEvent = true;
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_CARD);
                    break;
                case StrongholdQuest.eNextUISequence.UISEQUENCE_EVENT_RANKING:
                    ComStronghold.ReturnToQuestEvent = true;
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_RANKING_ALL);
                    // Set after ChangeUISequenceFade so the ranking view opens in event mode.
                    // ChangeUISequence keeps RANKING_ALL_EVENT when the ranking screen opens.
                    MenuData.NextScene = MenuData.eScene.RANKING_ALL_EVENT;
                    MenuData.PrevScene = MenuData.eScene.STRONGHOLD_QUEST;
                    break;
                case StrongholdQuest.eNextUISequence.UISEQUENCE_STORY:
                    // Story play and story deck editing leave the scene with a flag. On return,
                    // OnStart opens the story wait, which reopens quests on the story tab.
                    ComStronghold.ReturnToPlayStoryMission = true;
                    SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_STORY);
                    break;
                case StrongholdQuest.eNextUISequence.UISEQUENCE_STORYEDITDECK:
                    ComStronghold.ReturnToDeckEditToStoryMission = true;
                    SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
                    break;
                case StrongholdQuest.eNextUISequence.UISEQUENCE_GLOBALMENU:
                    ChangeGlobalMenu();
                    break;
                default :
                    break;
                }
            }
        }
        else
        {
            // No exit requested: update the quest UI, stay frozen during a gauge dialog, or wait
            // three frames before turning the buttons back on.
            switch(mSubSequence)
            {
            case eSubSequence.SUB_SEQUENCE_NONE:
                mUIQuest.Update();
                break;
            case eSubSequence.SUB_SEQUENCE_DIALOG:
                break;
            case eSubSequence.SUB_SEQUENCE_WAIT:
                mSubStep++;
                if (mSubStep > 2)
                {
                    mSubStep = 0;
                    ComStronghold.Button.SetButtonEnableAll(true);
                    mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Box gacha. The gauges run every frame. Exits are routed once they are requested, and
    /// otherwise the gacha updates under the same dialog and three-frame wait rules as the item
    /// screen.
    /// </summary>
    private void OnUpdateBoxGacha()
    {
        mUIAmmoGage.Update();
        mUIFuelGage.Update();

        if(mUIBoxGacha.NextSequence != StrongholdBoxGacha.eNextSequence.SEQUENCE_INVALID)
        {
            // On exit, the personal item list is requested once, and the switch waits until the
            // stronghold queue is empty so the next screen sees the updated items.
            if(mIsSendGetPersonalList == false)
            {
                ComStronghold.NetMain.SendNetItemGetPersonalList();
                mIsSendGetPersonalList = true;
            }

            if(ComStronghold.NetMain.GetQueCount() <= 0)
            {
                switch(mUIBoxGacha.NextSequence)
                {
                case StrongholdBoxGacha.eNextSequence.SEQUENCE_CARD_SHOP:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_CARD);
                    break;
                case StrongholdBoxGacha.eNextSequence.SEQUENCE_MAIN:
                    ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
                    break;
                case StrongholdBoxGacha.eNextSequence.SEQUENCE_GLOBALMENU:
                    ChangeGlobalMenu();
                    break;
                default :
                    break;
                }
            }
        }
        else
        {
            switch(mSubSequence)
            {
            case eSubSequence.SUB_SEQUENCE_NONE:
                mUIBoxGacha.Update();
                break;
            case eSubSequence.SUB_SEQUENCE_DIALOG:
                break;
            case eSubSequence.SUB_SEQUENCE_WAIT:
                mSubStep++;
                if (mSubStep > 2)
                {
                    mSubStep = 0;
                    ComStronghold.Button.SetButtonEnableAll(true);
                    mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
                }
                break;
            }
        }
    }

    /// <summary>
    /// ストーリー使用準備
    /// </summary>
    private void OnUpdateStoryQuestWait()
    {
        // Waits until both queues are empty and story data is ready. Quests then open without new
        // requests, because this wait's own entry already sent the quest and story requests.
        if (ComStronghold.NetMain.GetQueCount() == 0 && ComStory.NetMain.GetQueCount() == 0 && ComStory.isReady)
        {
            ChangeUISequence(eUISequence.UISEQUENCE_QUEST, false);
        }
    }
    
    /// <summary>
    /// Event screen. While mSubStep is 0 it waits for the event asset bundle and then fades in and
    /// moves to step 1. After that, exits are read from mUIEvent, which is updated on every frame
    /// including the loading frames.
    /// </summary>
    private void OnUpdateEvent()
    {
        if (mSubStep == 0)
        {
            if(mUIEvent.AssetBundleLoad())
            {
                StartFadeIn();
                mSubStep = 1;
            }
        }
        else if (mUIEvent.NextUISequence == StrongholdEventInfo.eNextUISequence.MAIN)
        {
            if(ComStronghold.ReturnToCardShop)
            {
                ComStronghold.ReturnToCardShop = false;
                ChangeUISequenceFade(eUISequence.UISEQUENCE_CARD);
            }
            else if (ComStronghold.ReturnToQuestEvent)
            {
                ComStronghold.ReturnToQuestEvent = false;
                ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
            }
            else
            {
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
            }
            mSubStep = 0;
        }
        else if (mUIEvent.NextUISequence == StrongholdEventInfo.eNextUISequence.PACK_INFO)
        {
            if (ComStronghold.ReturnToCardShop == true)
            {
                ComStronghold.ReturnToCardShop = false;
            }
            else
            {
                ComStronghold.ReturnToEventInfo = true;
            }
            ChangeUISequenceFade(eUISequence.UISEQUENCE_CARD);

            mSubStep = 0;
        }
        else if (mUIEvent.NextUISequence == StrongholdEventInfo.eNextUISequence.EVENTDIALOG)
        {
            // Closing through the event dialog clears the world map request and all return flags.
            // When the event screen closes into main, ChangeUISequence opens the episode dialog.
            ComWorldMap.NextSeq = ComWorldMap.eSeq.NONE;
            ComStronghold.ReturnToQuestEvent   = false;
            ComStronghold.ReturnToCardShop     = false;
            ComStronghold.ReturnToEventInfo    = false;
            ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
            mSubStep = 0;
        }
        mUIEvent.Update();
    }

    private void OnUpdateDivision()
    {
        mUIDivisionMain.Update();
    }

    /// <summary>
    /// Arena. It updates the arena UI and the health check, then acts on ComArena.Transition, which
    /// is cleared at the end of every frame so each request is handled once.
    /// </summary>
    private void OnUpdateArena()
    {
        mUIArena.Update();

        UpdateHealthCheck();

        switch (ComArena.Transition)
        {
        case ComArena.eSequence.RETURN:
            ComArena.ScrollIndex = 0;
            ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
            break;
        case ComArena.eSequence.QUEST://クエスト登録ボタンで帰ってきた時用
            ComArena.ReturnToArenaInfo = true;
            ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
            break;
        case ComArena.eSequence.DECK_EDIT:
            ComArena.ReturnToArenaInfo = true;
            DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_ARENA);
            SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
            break;
        case ComArena.eSequence.RANKING:
            ChangeUISequenceFade(eUISequence.UISEQUENCE_ARENA_RANKING);
            break;
        case ComArena.eSequence.BATTLE_MATCH:
            ComArena.ReturnToArenaInfo = true;
            // ReturnToArenaInfo makes the post-battle flow in OnStart come back to the arena
            // detail.
            Battle2SettingMain.Battle2SettingMainSetArenaBattleStart(32);
            ChangeUISequenceFade(eUISequence.UISEQUENCE_TOMATCHING);
            break;
        case ComArena.eSequence.GLOBAL_MENU:
            ChangeGlobalMenu();
            break;
        default:
            break;
        }

        ComArena.Transition = ComArena.eSequence.NONE;
    }

	/// <summary>
	/// Short form that also sends the target screen's requests.
	/// </summary>
	private void ChangeUISequence(eUISequence sequence)
	{
        ChangeUISequence(sequence, true);
	}

    /// <summary>
    /// Switches screens in these steps: optionally queue the target's requests with
    /// SendNetSequenceInfo, close the screen held in mUISequence, open the target, store it, and
    /// unload unused assets. Callers that already sent requests pass false. Close and open both set
    /// mIsUpdateMainUI and the draw flags, so the order matters: the open step can hide what the
    /// close step just showed.
    /// </summary>
    private void ChangeUISequence(eUISequence sequence, bool isSendNet)
    {
        if (isSendNet)
        {
            SendNetSequenceInfo(sequence);
        }

        switch (mUISequence)
        {
        case eUISequence.UISEQUENCE_MAIN:
            Common.SetGMenuUse(false);
            break;
        case eUISequence.UISEQUENCE_FACILITY:
            SetDrawFlagStatus(true);
            mUIFacility.CloseUI();
            break;
        case eUISequence.UISEQUENCE_MENU:
            mUIMenu.CloseUI();
            SetDrawFlagResource(true);
            SetDrawFlagStatus(true);
            mUIAmmoGage.OpenUI();
            mUIAmmoGage.SetPos(StrongholdAmmo.eAmmoPos.AMMO_POS_STRONGHOLD);
            mUIFuelGage.OpenUI();
            mUIFuelGage.SetPos(StrongholdFuel.eFuelPos.FUEL_POS_STRONGHOLD);
            break;
        case eUISequence.UISEQUENCE_CONSTRUCTION:
            mIsUpdateMainUI = true;
            mUIConstruction.CloseUI();
            SetDrawFlag(true);
            break;
        case eUISequence.UISEQUENCE_SELECT_POS:
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RETURN           ], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION_MODE], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION     ], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_REVERSE          ], false);
            mUILand.InitSelectAreaDrawFlag();
            mUILand.ClearSelectLandAreaFacility();
            SetDrawFlagResource(true);
            SetDrawFlagStatus(true);
            mUIConstructionSelectId = 0;
            Common.SetGMenuUse(false);
            break;
        case eUISequence.UISEQUENCE_CARD:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUICardShop.CloseUI();
            break;
        case eUISequence.UISEQUENCE_POOL:
            mbChangePoolFromCardShop = false;
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUICardPool.CloseUI();
            break;
        case eUISequence.UISEQUENCE_SHOP_BUY:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUIShopBuy.CloseUI();
            if (mSystemSequence == eSystemSequence.SYS_FADE_OUT)
            {
                StartFadeIn();
            }
            break;
        case eUISequence.UISEQUENCE_ITEM:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUIItem.CloseUI();
            mUIReportWindow.CloseUI();
            break;
        case eUISequence.UISEQUENCE_OPTION:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUIOption.CloseUI();
            break;
        case eUISequence.UISEQUENCE_QUEST:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUIQuest.CloseUI();
            break;
        case eUISequence.UISEQUENCE_BOX_GACHA:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUIBoxGacha.CloseUI();
            break;
        case eUISequence.UISEQUENCE_EVENT:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUIEvent.CloseUI();
            break;
        case eUISequence.UISEQUENCE_WORLD_MAP:
            mIsUpdateMainUI = true;
            mWorldMapMain.Close();
            SetDrawFlag(true);
            ComStronghold.KeepSeq = ComStronghold.eKeepSeq.WORLD_MAP;
            break;
        case eUISequence.UISEQUENCE_MESSAGE:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            ComStronghold.KeepSeq = ComStronghold.eKeepSeq.MESSAGE;
            MenuData.RootScene   = MenuData.eScene.MESSAGE;
            break;
        case eUISequence.UISEQUENCE_RANKING_ALL:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            ComStronghold.KeepSeq = ComStronghold.eKeepSeq.RANKING_ALL;
            MenuData.RootScene   = MenuData.eScene.RANKING_ALL;
            break;
        case eUISequence.UISEQUENCE_PROFILE:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            ComStronghold.KeepSeq = ComStronghold.eKeepSeq.PROFILE;
            MenuData.RootScene    = MenuData.eScene.PROFILE;
            break;
        case eUISequence.UISEQUENCE_DIVISION:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUIDivisionMain.Close();
            break;
        case eUISequence.UISEQUENCE_ARENA:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUIArena.Close();
            break;
        case eUISequence.UISEQUENCE_ARENA_RANKING:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            ComStronghold.KeepSeq = ComStronghold.eKeepSeq.ARENA_RANKING_ALL;
            MenuData.RootScene   = MenuData.eScene.RANKING_ARENA;
            break;
        case eUISequence.UISEQUENCE_WARNING:
            mIsUpdateMainUI = true;
            SetDrawFlag(true);
            mUIWarning.CloseUI();
            break;
        case eUISequence.UISEQUENCE_PREQUEST:
            SetDrawFlag(true);
            mUIPreQuest.CloseUI();
            break;
        }

        // While loading isn't finished, a main request becomes UISEQUENCE_LOAD with the camp
        // hidden, and OnUpdateLoad turns it into main later.
        if (sequence == eUISequence.UISEQUENCE_MAIN)
        {
            if (mIsLoaded == false)
            {
                SetDrawFlag(false);
                sequence = eUISequence.UISEQUENCE_LOAD;
                mIsUpdateMainUI = false;
            }
            else
            {
                InitButtonMain();
                // Leaving the event screen through its dialog exit shows the episode dialog on
                // main and disables the buttons until it closes.
                if (mUISequence == eUISequence.UISEQUENCE_EVENT
                    && mUIEvent.NextUISequence == StrongholdEventInfo.eNextUISequence.EVENTDIALOG)
                {
                    CurrentEventInfo currentEventInfo;
                    if (ComStronghold.GetEpisodeDialogInfo(out currentEventInfo))
                    {
                        StrongholdEventDialog dialog = StrongholdEventDialog.Instance();
                        dialog.Initialize(currentEventInfo);
                        mSubSequence = eSubSequence.SUB_SEQUENCE_EVENT_DIALOG;
                        ComStronghold.Button.SetButtonEnableAll(false);
                    }
                    else
                    {
                        ComDebugLog.LogError("empty episode infodata");
                    }
                }
                mUIAmmoGage.OpenUI();
                mUIAmmoGage.SetPos(StrongholdAmmo.eAmmoPos.AMMO_POS_STRONGHOLD);
                mUIAmmoGage.SetDialogDelegate(OpenAmmoGageDialog, CloseAmmoGageDialog);
                mUIFuelGage.OpenUI();
                mUIFuelGage.SetPos(StrongholdFuel.eFuelPos.FUEL_POS_STRONGHOLD);
                mUIFuelGage.SetDialogDelegate(OpenFuelGageDialog, CloseFuelGageDialog);
                mUIReportWindow.OpenUI();

                UpdateRbQuestIcon();

                // Fades in only when a fade-out has finished.
                if (GUIFader.IsEndFadeOut())
                {
                    StartFadeIn();
                }
                // Entering main clears the menu navigation history, the kept screen and the battle
                // ids, so later profile and ranking trips start fresh.
                MenuData.RootScene = MenuData.eScene.NONE;
                MenuData.PrevScene = MenuData.eScene.NONE;
                ComStronghold.KeepSeq = ComStronghold.eKeepSeq.NONE;
                ComStronghold.ResetBattleId();
            }
            // The session timer is reset whether main or loading was entered.
            mStrongholdRecv.ResetTimeSession();
        }
        else if (sequence == eUISequence.UISEQUENCE_FACILITY)
        {
            // The facility screen hides the status area and the gauges and opens on
            // ComStronghold.SelectFacility, which has to be set before this call.
            SetDrawFlagStatus(false);
            mUIAmmoGage.CloseUI();
            mUIFuelGage.CloseUI();
            mUIFacility.OpenUI(ComStronghold.SelectFacility);
        }
        else if (sequence == eUISequence.UISEQUENCE_MENU)
        {

            mUIMenu.InitButton(OnMenuButton, OnReturnButton);
            mUIMenu.OpenUI();
            SetDrawFlagStatus(false);
            SetDrawFlagResource(false);
            mUIAmmoGage.CloseUI();
            mUIFuelGage.CloseUI();
        }
        else if (sequence == eUISequence.UISEQUENCE_MENU_CHANGE)
        {
            UpdateRbQuestIcon();
        }
        else if (sequence == eUISequence.UISEQUENCE_CONSTRUCTION)
        {
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            mUIResource.SetResourceDrawFlag(true);
            mUIConstruction.OpenUI();
            StartFadeIn();
        }
        else if(sequence == eUISequence.UISEQUENCE_SELECT_POS)
        {
            // Shows the cancel, mode and construct controls, plus rotate for non-square
            // facilities. On desktop-style devices the construct and rotate buttons are then
            // hidden and disabled until a site is fixed by a tap.
            mFlashUI.SetDrawFlag( mAnmList[(int)eAnimBase.ANIM_RETURN], true );
            mFlashUI.SetDrawFlag( mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION_MODE], true );
            mFlashUI.SetDrawFlag( mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION], true );
            ParamFacility current = FacilityData.GetParamFacility(mUIConstructionSelectType);
            if (current.mSize.x != current.mSize.y)
            {
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_REVERSE], true);
            }
            mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION_MODE], (short)0);
            SetDrawFlagStatus(false);
            SetDrawFlagResource(false);
            mUIAmmoGage.CloseUI();
            mUIFuelGage.CloseUI();
            mIsAbleConstruction = false;
            InitButtonSelectPos();
            mSelectPosFlag = false;
            mUILand.IsSelectEnable = true;
            mSelectDirection = eDirection.DIRECTION_LEFT;

            bool isNotIpadPetit = !(Common.CheckIos() || Common.CheckPhone());
            if (isNotIpadPetit)
            {
                mFlashUI.SetDrawFlag( mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION], false );
                mFlashUI.SetDrawFlag( mAnmList[(int)eAnimBase.ANIM_REVERSE], false );
                ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION], 1600, false);
                ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_REVERSE], 1600, false);
            }

            StartFadeIn();

            // チュートリアル
            if (ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH1_TERMINAL_SELECT ||
                ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH2_WAREHOUSE_SELECT)
            {
                // In the terminal and warehouse selection tutorial steps, the buttons stay off and
                // the sub-state waits until the tutorial moves to its placement step.
                mSubSequence = eSubSequence.SUB_SEQUENCE_TUTORIAL;
                mTutorial.IsClear = true;
                ComStronghold.Button.SetButtonEnableAll(false);
            }
        }
        else if (sequence == eUISequence.UISEQUENCE_CARD)
        {
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            mUICardShop.OpenUI();
            mTutorial.IsTouchCardButton = true;
            mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
            StartFadeIn();
        }
        else if (sequence == eUISequence.UISEQUENCE_POOL)
        {
            ComStronghold.Button.Init();
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            mUICardPool.OpenUI();
            StartFadeIn();
        }
        else if (sequence == eUISequence.UISEQUENCE_SHOP_BUY)
        {
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            mUIResource.SetResourceDrawFlag(true);
            mUIResource.SetShopBuyGpDrawFlag(true);
            mUIShopBuy.OpenUI();
            StartFadeIn();
        }
        else if (sequence == eUISequence.UISEQUENCE_ITEM)
        {
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            mUIItem.OpenUI();
            mUIResource.SetResourceDrawFlag(true);
            mUIAmmoGage.OpenUI();
            mUIAmmoGage.SetPos(StrongholdAmmo.eAmmoPos.AMMO_POS_ITEM_MENU);
            mUIAmmoGage.SetDialogDelegate(OpenAmmoGageDialog, CloseAmmoGageDialog);
            mUIFuelGage.OpenUI();
            mUIFuelGage.SetPos(StrongholdFuel.eFuelPos.FUEL_POS_ITEM_MENU);
            mUIFuelGage.SetDialogDelegate(OpenFuelGageDialog, CloseFuelGageDialog);
            mUIReportWindow.OpenUIShort();
            StartFadeIn();
        }
        else if (sequence == eUISequence.UISEQUENCE_OPTION)
        {
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            mUIOption.OpenUI();

            StartFadeIn();
        }
        else if(sequence == eUISequence.UISEQUENCE_QUEST)
        {
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            // A pending chance battle opens the quest screen on that battle and clears its id.
            // Story returns open the story tab. Both story flags are cleared afterwards.
            if(ComStronghold.ChanceBattleId != -1)
            {
                mUIQuest.OpenUI(ComStronghold.ChanceBattleId);
                ComStronghold.ResetChanceBattleId();
            }
            else if(ComStronghold.ReturnToDeckEditToStoryMission)
            {
                mUIQuest.OpenUI_StoryTab(ComStory.NowSelectMissionId);
            }
            else if(ComStronghold.ReturnToPlayStoryMission)
            {
                mUIQuest.OpenUI_StoryTab(ComStory.NowSelectMissionId);
            }
            else
            {
                mUIQuest.OpenUI();
            }
            mUIFuelGage.OpenUIQuest();
            mUIFuelGage.SetPos(StrongholdFuel.eFuelPos.FUEL_POS_CHANCE_BATTLE);
            mUIFuelGage.SetDialogDelegate(OpenFuelGageDialog, CloseFuelGageDialog);
            mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
            ComStronghold.ReturnToPlayStoryMission      = false;
            ComStronghold.ReturnToDeckEditToStoryMission = false;
            StartFadeIn();
        }
        else if(sequence == eUISequence.UISEQUENCE_BOX_GACHA)
        {
            mIsUpdateMainUI = false;
            mIsSendGetPersonalList = false;
            mSubSequence = eSubSequence.SUB_SEQUENCE_NONE;
            SetDrawFlag(false);
            mUIBoxGacha.OpenUI(true);
            StartFadeIn();
        }
        else if(sequence == eUISequence.UISEQUENCE_EVENT)
        {
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            mUIEvent.OpenUI();
        }
        else if(sequence == eUISequence.UISEQUENCE_WORLD_MAP)
        {
            ComStronghold.Button.Init();
            mIsUpdateMainUI = false;
            ComDebugLog.Log("Start UISeq_WAORDMAP");
            // The world map opens without a fade-in here. Its own sequence in ComWorldMap controls
            // the fading.
            mWorldMapMain.Open();
            SetDrawFlag(false);

            mUIAmmoGage.SetPos(StrongholdAmmo.eAmmoPos.AMMO_POS_WORLD_MAP);
            mUIFuelGage.SetPos(StrongholdFuel.eFuelPos.FUEL_POS_WORLD_MAP);

            //Tutorial
            if (ComTutorial.GetTutoNo() == ComTutorial.eTutoNo.eBATTLE1)
            {
                mTutorial.IsWorldMap = true;
            }
        }
        else if(sequence == eUISequence.UISEQUENCE_MESSAGE)
        {
            ComStronghold.Button.Init();
            mIsUpdateMainUI = false;
            SetDrawFlag(false);

            // A battle replay target becomes the end-of-battle report. Returns from world map
            // views or division fade in with MenuData kept. Any other entry opens the message list
            // as reached from the camp.
            if(MenuData.NextScene == MenuData.eScene.BATTLE_REPLAY)
            {
                MenuData.NextScene = MenuData.eScene.BATTLE_END_MSG_REPORT;
                MenuData.PrevScene = MenuData.eScene.MESSAGE;
            }
            else if(MenuData.PrevScene == MenuData.eScene.WORLD_MAP_AREA_RESULT ||
                    MenuData.PrevScene == MenuData.eScene.WORLD_MAP_QUESTIONARY ||
                    MenuData.PrevScene == MenuData.eScene.WORLD_MAP_STATS ||
                    MenuData.PrevScene == MenuData.eScene.DIVISION_TOP ||
                    MenuData.PrevScene == MenuData.eScene.DIVISION_TOP_FOR_JOIN_BUTTON)
            {
                StartFadeIn();
            }
            else
            {
                MenuData.NextScene = MenuData.eScene.MESSAGE;
                MenuData.PrevScene = MenuData.eScene.STRONGHOLD;
            }
        }
        else if(sequence == eUISequence.UISEQUENCE_RANKING_ALL)
        {
            ComStronghold.Button.Init();
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            ComStronghold.KeepSeq = ComStronghold.eKeepSeq.RANKING_ALL;
            MenuData.RootScene   = MenuData.eScene.RANKING_ALL;

            // MenuData is kept when arriving from division, from the ranking itself, or for event
            // ranking. Otherwise the ranking list is opened as reached from the camp.
            if( MenuData.PrevScene == MenuData.eScene.DIVISION_TOP && MenuData.NextScene == MenuData.eScene.PROFILE)
            {
                ;// 何もしない
            }
            else if( MenuData.PrevScene == MenuData.eScene.DIVISION_TOP && MenuData.NextScene == MenuData.eScene.RANKING_ALL)
            {
                ;// 何もしない
            }
            else if( MenuData.PrevScene == MenuData.eScene.RANKING_ALL )
            {
                ;// 何もしない
            }
            else if( MenuData.NextScene == MenuData.eScene.RANKING_ALL_EVENT )
            {
                ;// 何もしない
            }
            else
            {
                MenuData.NextScene = MenuData.eScene.RANKING_ALL;
                MenuData.PrevScene = MenuData.eScene.STRONGHOLD;
            }
        }
        else if(sequence == eUISequence.UISEQUENCE_PROFILE)
        {
            ComStronghold.Button.Init();
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            ComStronghold.KeepSeq = ComStronghold.eKeepSeq.PROFILE;
            MenuData.RootScene   = MenuData.eScene.PROFILE;
            MenuData.NextScene   = MenuData.eScene.PROFILE;
            MenuData.PrevScene   = MenuData.eScene.STRONGHOLD;
            
            // The profile defaults to the player's own user id unless returning from a log or
            // during a chance battle. When the big boss feature is open, the huge boss check below
            // can set it to the player's own id again.
            if(ComStronghold.ReturnFromLog == false && ComStronghold.ChanceBattleId == -1)
            {
                MenuData.lastProfileUserId = ComUser.ComUserGetUserId();
            }
            
            if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
            {
                // ハグレボス途中は自分
                if(ComStronghold.ReturnFromLog == false && ComStronghold.HugeBossBattleId == -1)
                {
                    MenuData.lastProfileUserId = ComUser.ComUserGetUserId();
                }
            }
        }
        else if(sequence == eUISequence.UISEQUENCE_DIVISION)
        {
            ComStronghold.Button.Init();
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            mUIDivisionMain.Open();
        }
        else if (sequence == eUISequence.UISEQUENCE_TOMATCHING)
        {
            // Matching leaves the scene through ContNextSceneChange. ReturnFromBattleFlag makes
            // OnStart reopen the world map afterwards.
            SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_NET);
            ComStronghold.ReturnFromBattleFlag = true;
            mIsUpdateMainUI = false;
        }
        else if(sequence == eUISequence.UISEQUENCE_ARENA)
        {
            // The arena return flag is used up when the arena opens. mIsReturnArenaDetail decides
            // between the detail view and the arena top.
            ComArena.ReturnToArenaInfo = false;

            ComStronghold.Button.Init();
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            StartFadeIn();
            if(mIsReturnArenaDetail)
            {
                mUIArena.OpenDetail();
                mIsReturnArenaDetail = false;
            }
            else
            {
                mUIArena.Open();
            }
        }
        else if(sequence == eUISequence.UISEQUENCE_ARENA_RANKING)
        {
            ComStronghold.Button.Init();
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            ComStronghold.KeepSeq  = ComStronghold.eKeepSeq.ARENA_RANKING_ALL;
            MenuData.RootScene     = MenuData.eScene.RANKING_ARENA;

            if( MenuData.PrevScene == MenuData.eScene.DIVISION_TOP && MenuData.NextScene == MenuData.eScene.PROFILE)
            {
                ;// 何もしない
            }
            else if( MenuData.PrevScene == MenuData.eScene.DIVISION_TOP && MenuData.NextScene == MenuData.eScene.RANKING_ARENA)
            {
                ;// 何もしない
            }
            else if( MenuData.PrevScene == MenuData.eScene.RANKING_ARENA )
            {
                ;// 何もしない
            }
            else
            {
                MenuData.NextScene   = MenuData.eScene.RANKING_ARENA;
                MenuData.PrevScene   = MenuData.eScene.STRONGHOLD;
            }
        }
        else if(sequence == eUISequence.UISEQUENCE_WARNING)
        {
            ComDebugLog.Log("Sequence Warning");

            ComStronghold.Button.Init();
            ComStronghold.ReturnFromWarning = true;
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            mUIWarning.Open();
            StartFadeIn();
        }
        else if(sequence == eUISequence.UISEQUENCE_PREQUEST)
        {
            ComDebugLog.Log("Sequence PreQuest");
            mIsUpdateMainUI = false;
            SetDrawFlag(false);
            mUIPreQuest.Open();
        }

        // Stored only after the close and open steps, because the close step reads the previous
        // screen from this field.
        mUISequence = sequence;

        UnityEngine.Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Sends the target's requests now so they can be answered during the fade, starts the fade-out
    /// and leaves the switch to Update's SYS_FADE_OUT state. While an event huge boss battle is
    /// active, a quest request becomes the pre-quest screen, except when leaving the warning or
    /// pre-quest screens, so those can still reach quests.
    /// </summary>
    private void ChangeUISequenceFade(eUISequence sequence)
    {
        ComDebugLog.Log("ChangeUISequenceFade");

        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS) && ComStronghold.IsEventHugeBossBattle() && sequence == eUISequence.UISEQUENCE_QUEST && mUISequence != eUISequence.UISEQUENCE_WARNING && mUISequence != eUISequence.UISEQUENCE_PREQUEST)
        {
            ComDebugLog.Log("ChangeUISequence Quest -> PreQuest");
            sequence = eUISequence.UISEQUENCE_PREQUEST;
        }

        SendNetSequenceInfo(sequence);
        StartFadeOut();
        ComStronghold.Button.Init();
        mUINextSequence = sequence;
    }

    /// <summary>
    /// Enters SYS_FADE_OUT without starting a fade, so the switch happens as soon as GUIFader
    /// reports a finished fade-out and the other wait conditions hold.
    /// </summary>
    private void ChangeUISequenceFadeZero(eUISequence sequence)
    {
        ComDebugLog.Log("ChangeUISequenceFade");

        SendNetSequenceInfo(sequence);
        mSystemSequence = eSystemSequence.SYS_FADE_OUT;
        mUINextSequence = sequence;
    }

    /// <summary>
    /// Used when opening a facility. It waits only for the request queue to drain and does not
    /// fade.
    /// </summary>
    private void ChangeUISequenceRecvWait(eUISequence sequence)
    {
        ComDebugLog.Log("ChangeUISequenceRecvWait");

        SendNetSequenceInfo(sequence);
        mSystemSequence = eSystemSequence.SYS_RECV_WAIT;
        mUINextSequence = sequence;
    }

    /// <summary>
    /// Queues the server requests a screen needs before it opens. Screens not listed here send
    /// nothing.
    /// </summary>
    private void SendNetSequenceInfo(eUISequence sequence)
    {
       if (sequence == eUISequence.UISEQUENCE_MAIN)
       {
            bool hit = false;
            // The first main entry of a run sends the full set and sets InitRecvData. Later
            // entries send only requests whose refresh timer says they are due, and skip the
            // facility list during the terminal placement tutorial step.
            if (ComStronghold.InitRecvData == false)
            {
                ComStronghold.NetMain.SendNetResourceInfo();
                ComStronghold.NetMain.SendNetFacilityList();
                ComStronghold.NetMain.SendNetUnderConstList();
                ComStronghold.NetMain.SendNetGetGp();
                ComStronghold.NetMain.SendNetUnreadMailNum();
                ComStronghold.NetMain.SendNetRankChangeInfo();
                ComStronghold.NetMain.SendNetLoginRewardInfo();
                ComStronghold.NetMain.SendNetGetQuestList();
                ComStronghold.NetMain.SendNetChanceBattleList();
                ComStronghold.NetMain.SendNetGetPrMessage();
                ComStronghold.NetMain.SendNetArenaNew();

                if (Common.GetProgOpenNo(Common.PROG_OPEN_DRAW_EVENT_INFO))
                {
                    ComStronghold.SendNetEventBattleInfo();
                }
                if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
                {
                    ComStronghold.NetMain.SendGetHugeBossAppearNotice();
                }
                ComDivision.NetMain.SendReqGetUserDivision();
                ComStory.NetMain.SendNetStoryList();

                ComStronghold.InitRecvData = true;
                hit = true;
            }
            else
            {
                if (mStrongholdRecv.IsUpdateTimeResourceInfo())
                {
                    ComStronghold.NetMain.SendNetResourceInfo();
                    hit = true;
                }
                if (mStrongholdRecv.IsUpdateTimeFacilityList() && mTutorial.Step != StrongholdTutorial.eTutorialStep.SH1_TERMINAL_POS)
                {
                    ComStronghold.NetMain.SendNetFacilityList();
                }
                if (mStrongholdRecv.IsUpdateTimeUnderConstList())
                {
                    ComStronghold.NetMain.SendNetUnderConstList();
                }
                if (mStrongholdRecv.IsUpdateTimeGp())
                {
                    ComStronghold.NetMain.SendNetGetGp();
                }
                if (mStrongholdRecv.IsUpdateTimeUnreadMailNum())
                {
                    ComStronghold.NetMain.SendNetUnreadMailNum();
                }
                if (mStrongholdRecv.IsUpdateTimeRankChangeInfo())
                {
                    ComStronghold.NetMain.SendNetRankChangeInfo();
                }
                if (mStrongholdRecv.IsUpdateTimeLoginRewardInfo())
                {
                    ComStronghold.NetMain.SendNetLoginRewardInfo();
                }
                if (mStrongholdRecv.IsUpdateTimeQuestList())
                {
                    ComStronghold.NetMain.SendNetGetQuestList();
                }
                if (mStrongholdRecv.IsUpdateTimeChanceBattleList())
                {
                    ComStronghold.NetMain.SendNetChanceBattleList();
                }
                if (mStrongholdRecv.IsUpdateTimePrMessage())
                {
                    ComStronghold.NetMain.SendNetGetPrMessage();
                }
                if( mStrongholdRecv.IsUpdateTimeArenaNew() )
                {
                    ComStronghold.NetMain.SendNetArenaNew();
                }
                if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS) && mStrongholdRecv.IsUpdateTimeGetHugeBossAppearNotice())
                {
                    ComStronghold.NetMain.SendGetHugeBossAppearNotice();
                }
                if(ComDivision.NetRecv.IsUpdateTimeUserDivision())
                {
                    ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
                }
            }
            // Item tabs and the personal list are fetched once per run. Resource info is added
            // only if it wasn't already sent above, which hit tracks.
            if (ComStronghold.InitItemData == false)
            {
                ComStronghold.NetMain.SendNetItemGetTabList();
                ComStronghold.NetMain.SendNetItemGetPersonalList();
                if (!hit)
                {
                    ComStronghold.NetMain.SendNetResourceInfo();
                }
                ComStronghold.InitItemData = true;
            }
       }
       else if (sequence == eUISequence.UISEQUENCE_FACILITY)
       {
            // Facility data depends on the type. The terminal asks for the details of every wood,
            // steel and ragnite terminal, the warehouse for its capacity, the container for its
            // storage, the shop for its sale and item lists, and training facilities for their
            // effect. Every type except the warehouse also asks for facility details. RecvComplete
            // false marks data that is still awaiting replies.
            switch (ComStronghold.SelectFacility.Type)
            {
            case eFacilityType.FACILITY_TERMINAL:
                for (int i = 0; i < ComStronghold.FacilityCount; ++i)
                {
                    if (ComStronghold.FacilityList[i].Type == eFacilityType.FACILITY_TERMINAL_WOOD ||
                       ComStronghold.FacilityList[i].Type == eFacilityType.FACILITY_TERMINAL_STEEL ||
                       ComStronghold.FacilityList[i].Type == eFacilityType.FACILITY_TERMINAL_RAGNITE)
                    {
                        ComStronghold.NetMain.SendNetResourceDetail(ComStronghold.FacilityList[i].Id);
                        ComStronghold.FacilityList[i].RecvComplete = false;
                    }
                }
                break;
            case eFacilityType.FACILITY_WAREHOUSE:
                ComStronghold.NetMain.SendNetCapacityInfo(ComStronghold.SelectFacility.Id);
                break;
            case eFacilityType.FACILITY_CONTAINER:
                ComStronghold.NetMain.SendNetGetStorageFacilityList(ComStronghold.SelectFacility.Id);
                break;
            case eFacilityType.FACILITY_SHOP:
                ComStronghold.NetMain.SendNetItemGetSaleList(ComStronghold.SelectFacility.Id);
                ComStronghold.NetMain.SendNetItemGetTabList();
                ComStronghold.NetMain.SendNetItemGetPersonalList();
                break;
            default:
                if (ComStronghold.IsFacilityTraining(ComStronghold.SelectFacility.Type))
                {
                    ComStronghold.NetMain.SendNetTrainingGetEffect(ComStronghold.SelectFacility.Id);
                }
                break;
            }
            if (ComStronghold.SelectFacility.Type != eFacilityType.FACILITY_WAREHOUSE)
            {
                ComStronghold.NetMain.SendNetFacilityDetail(ComStronghold.SelectFacility.Id);
            }
            ComStronghold.SelectFacility.RecvComplete = false;
       }
       else if (sequence == eUISequence.UISEQUENCE_MENU)
       {
       }
       else if (sequence == eUISequence.UISEQUENCE_CONSTRUCTION)
       {
            // Loads level data at level 0 for each facility that can be built, reusing an existing
            // plan object where one is already stored.
            ComStronghold.UpdateAbleConstructionFacility();
            for (int i = 0; i < ComStronghold.AbleConstructionFacilityCount; ++i)
            {
                if (ComStronghold.AbleConstructionFacilityLevelPlan[i] != null)
                {
                    FacilityData.LoadLevelData(ComStronghold.AbleConstructionFacilityLevelPlan[i], ComStronghold.AbleConstructionFacilityArray[i], 0);
                }
                else
                {
                    ComStronghold.AbleConstructionFacilityLevelPlan[i] = FacilityData.LoadLevelData(ComStronghold.AbleConstructionFacilityArray[i], 0);
                }
            }
       }
       else if (sequence == eUISequence.UISEQUENCE_SELECT_POS)
       {
       }
       else if(sequence == eUISequence.UISEQUENCE_CARD)
       {
            // The card shop and card pool also set mRequestLoadCardNum, so the fade-out wait loads
            // the owned card count after these replies arrive.
            ComStronghold.NetMain.SendNetCardPackList();
            ComStronghold.NetMain.SendNetPoolNum();
            ComStronghold.NetMain.SendNetPoolCardList();
            ComStronghold.SendGetBoxGachaContents();
            mRequestLoadCardNum = true;
       }
       else if(sequence == eUISequence.UISEQUENCE_POOL)
        {
            ComStronghold.NetMain.SendNetPoolNum();
            ComStronghold.NetMain.SendNetPoolCardList();
            mRequestLoadCardNum = true;
       }
       else if (sequence == eUISequence.UISEQUENCE_ITEM)
       {
           ComStronghold.NetMain.SendNetItemGetPersonalList();
       }
       else if (sequence == eUISequence.UISEQUENCE_SHOP_BUY)
       {
           ComStronghold.NetMain.SendNetImageItemList();
       }
       else if (sequence == eUISequence.UISEQUENCE_QUEST || sequence == eUISequence.UISEQUENCE_STORY_QUEST_WAIT)
       {
           // The quest screen and the story quest wait send the same requests.
           ComStronghold.NetMain.SendNetChanceBattleList();
           ComStronghold.NetMain.SendNetGetQuestList();
           ComStronghold.SendNetEventBattleInfo();

           if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
           {
               ComStronghold.SendGetEventHugeBossBattleInfo();
           }

           // A pending chance battle also refreshes resources, GP and division data and requests
           // that battle's info.
           if (ComStronghold.ChanceBattleId != -1)
           {
               ComStronghold.NetMain.SendNetResourceInfo();
               ComStronghold.NetMain.SendNetGetGp();
               ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
               ComStronghold.NetMain.SendNetChanceBattleInfo(ComStronghold.ChanceBattleId);
           }

           if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
           {
               if (ComStronghold.HugeBossBattleId != -1)
               {
                   ComStronghold.NetMain.SendNetResourceInfo();
                   ComStronghold.NetMain.SendNetGetGp();
               }
               ComStronghold.SendGetEventHugeBossWarningRead();
               ComStronghold.NetMain.SendGetHugeBossAppearNotice();
           }

           ComStory.NetMain.SendNetStoryList();
       }
       else if (sequence == eUISequence.UISEQUENCE_BOX_GACHA)
       {
           // Fetches box gacha info for the pack id held in ComStronghold.BoxGachaPackId.
           ComStronghold.NetMain.SendGetBoxGachaInfo(ComStronghold.BoxGachaPackId);
       }
       else if (sequence == eUISequence.UISEQUENCE_WORLD_MAP)
       {
           // マップに入るとき
           if (ComWorldMap.NextSeq == ComWorldMap.eSeq.MAIN)
           {
               // Event battle info is requested only once the first-battle tutorial is over.
               if ( ComTutorial.ChkTutoEnd() || ComTutorial.GetTutoNo() > ComTutorial.eTutoNo.eBATTLE1)
               {
                   ComStronghold.SendNetEventBattleInfo();
                   if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
                   {
                       ComStronghold.SendGetEventHugeBossBattleInfo();
                   }
               }
           }
           ComWorldMap.NetMain.SendReqGetAreaList();
       }
       else if(sequence == eUISequence.UISEQUENCE_STORY)
       {
       }
        else if (sequence == eUISequence.UISEQUENCE_ARENA)
        {
            ComStronghold.NetMain.SendNetArenaList();
            ComStronghold.NetMain.SendNetArenaRecord();
        }
        else if(sequence == eUISequence.UISEQUENCE_WARNING)
        {
            // イベント情報用に送信している
            // ココは送らないで良い
        }
        else if(sequence == eUISequence.UISEQUENCE_PREQUEST)
        {
            ComStronghold.NetMain.SendGetHugeBossAppearNotice();
        }
    }

    /// <summary>
    /// Routes a global menu choice. It resets shared flow flags, the resource timer and the world
    /// map request. Mission, card shop, card stock, base camp and arena use fades, while the world
    /// map and division switch at once. Any other target is outside this scene, so only the sound
    /// is released here. The choice is always acknowledged with SetGMenuNextSceneReq.
    /// </summary>
    private void ChangeGlobalMenu()
    {
        // グローバルメニュー用変数リセット
        ComStronghold.FlowReset();

        mStrongholdRecv.ResetTimeResourceInfo();
        ComWorldMap.NextSeq = ComWorldMap.eSeq.NONE;

        if (Common.GetGMenuNextScene() == ComGMenu.eScene.MISSION)
        {
            ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
        }
        else if (Common.GetGMenuNextScene() == ComGMenu.eScene.WORLD_MAP)
        {
            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.MAIN, ComWorldMap.eChangeSeqFadeType.USE_FADE_IN);
            ChangeUISequence(eUISequence.UISEQUENCE_WORLD_MAP);
        }
        else if (Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_SHOP)
        {
            ChangeUISequenceFade(eUISequence.UISEQUENCE_CARD);
        }
        else if (Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_STOCK)
        {
            ChangeUISequenceFade(eUISequence.UISEQUENCE_POOL);
        }
        else if (Common.GetGMenuNextScene() == ComGMenu.eScene.BASE_CAMP ||
                 Common.GetGMenuNextScene() == ComGMenu.eScene.BASE_CAMP_ANOTHER)
        {
            ChangeUISequenceFade(eUISequence.UISEQUENCE_MAIN);
        }
        else if (Common.GetGMenuNextScene() == ComGMenu.eScene.DIVISION ||
                 Common.GetGMenuNextScene() == ComGMenu.eScene.DIVISION_ANOTHER)
        {
            ComStronghold.KeepSeq = ComStronghold.eKeepSeq.NONE;
            ChangeUISequence(eUISequence.UISEQUENCE_DIVISION);
        }
        else if (Common.GetGMenuNextScene() == ComGMenu.eScene.ARENA_TOP)
        {
            ChangeUISequenceFade(eUISequence.UISEQUENCE_ARENA);
        }
        else
        {
            mSound.Destroy();
        }

        Common.SetGMenuNextSceneReq();
    }

    /// <summary>
    /// The cancel dialog message depends on ConstructionLevel: -1 uses the storage message, 0 the
    /// delete message, and anything else the plain cancel message. OnUpdateMain's
    /// SUB_SEQUENCE_DIALOG_CANCEL reads the answer.
    /// </summary>
    private void OpenConstructionCancelDialog()
    {
        mSubSequence = eSubSequence.SUB_SEQUENCE_DIALOG_CANCEL;
        MenuDialog_Base.Instance();
        MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
        dialog.Initialize();
        dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
        dialog.AddButton(MenuDialog_Base.eButtonType.YES);
        dialog.AddButton(MenuDialog_Base.eButtonType.NO);
        if (ComStronghold.SelectFacility.ConstructionLevel == -1)
        {
            dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_CANCEL_STORAGE, FacilityData.GetFacilityName(ComStronghold.SelectFacility.Type));
        }
        else if (ComStronghold.SelectFacility.ConstructionLevel == 0)
        {
            dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_CANCEL_DELETE, FacilityData.GetFacilityName(ComStronghold.SelectFacility.Type));
        }
        else
        {
            dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_CANCEL, FacilityData.GetFacilityName(ComStronghold.SelectFacility.Type));
        }
        ComStronghold.Button.SetButtonEnableAll(false);
    }
    /// <summary>
    /// When a gauge dialog opens over the item or quest screen, that screen is paused. Other
    /// screens are left alone. A failed pause is only logged.
    /// </summary>
    private void OpenGageDialog()
    {
        switch(mUISequence)
        {
        case eUISequence.UISEQUENCE_ITEM:
            if(mUIItem.ExternalStop() == false)
            {
                ComDebugLog.LogError("error mUIItem.ExternalStop");
            }
            break;
        case eUISequence.UISEQUENCE_QUEST:
            if (mUIQuest.ExternalStop() == false)
            {
                ComDebugLog.LogError("error mUIQuest.ExternalStop");
            }
            break;
        default:
            break;
        }
    }

    private void CloseGageDialog()
    {
        switch (mUISequence)
        {
        case eUISequence.UISEQUENCE_ITEM:
            if (mUIItem.ExternalReStart() == false)
            {
                ComDebugLog.LogError("error mUIItem.ExternalReStart");
            }
            break;
        case eUISequence.UISEQUENCE_QUEST:
            if (mUIQuest.ExternalReStart() == false)
            {
                ComDebugLog.LogError("error mUIQuest.ExternalReStart");
            }
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Gauge dialog delegates. Opening pauses the active screen, sets DIALOG and disables the
    /// buttons. Closing resumes it and sets WAIT, which turns the buttons back on after a few
    /// frames in screens that handle WAIT.
    /// </summary>
    private void OpenAmmoGageDialog()
    {
        ComDebugLog.Log("OpenAmmoGageDaialog");
        OpenGageDialog();
        mSubSequence = eSubSequence.SUB_SEQUENCE_DIALOG;
        ComStronghold.Button.SetButtonEnableAll(false);
    }

    private void CloseAmmoGageDialog()
    {
        ComDebugLog.Log("CloseAmmoGageDaialog");
        CloseGageDialog();
        mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT;
    }

    private void OpenFuelGageDialog()
    {
        ComDebugLog.Log("OpenFuelGageDaialog");
        OpenGageDialog();
        mSubSequence = eSubSequence.SUB_SEQUENCE_DIALOG;
        ComStronghold.Button.SetButtonEnableAll(false);
    }

    private void CloseFuelGageDialog()
    {
        ComDebugLog.Log("CloseFuelGageDaialog");
        CloseGageDialog();
        mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT ;
    }

    /// <summary>
    /// Report window dialog delegates. They follow the same DIALOG-then-WAIT pattern without
    /// pausing any screen.
    /// </summary>
    private void OpenReportWindowDialog()
    {
        ComDebugLog.Log("OpenReportWindowDaialog");
        mSubSequence = eSubSequence.SUB_SEQUENCE_DIALOG;
        ComStronghold.Button.SetButtonEnableAll(false);
    }

    private void CloseReportWindowDialog()
    {
        ComDebugLog.Log("CloseReportWindowDaialog");
        mSubSequence = eSubSequence.SUB_SEQUENCE_WAIT ;
    }

    /// <summary>
    /// Skips the fade-in when the last receive result is a logout error, and leaves mSystemSequence
    /// unchanged in that case.
    /// </summary>
    private void StartFadeIn()
    {
        if (ComStronghold.RecvResult != 0 && mStrongholdRecv.CheckLogoutError(ComStronghold.RecvResult))
        {
            ComDebugLog.Log("StartFadeIn-Error.");
            return;
        }
        mSystemSequence = eSystemSequence.SYS_FADE_IN;
        GUIFader.StartFadeIn();
        ComDebugLog.Log("StartFadeIn");
    }
    /// <summary>
    /// Puts the outer state into SYS_FADE_OUT. Update then waits for the fade and the other
    /// conditions before opening mUINextSequence.
    /// </summary>
    private void StartFadeOut()
    {
        mSystemSequence = eSystemSequence.SYS_FADE_OUT;
        GUIFader.StartFadeOut();
        ComDebugLog.Log("Stronghold StartFadeOut");
    }

    /// <summary>
    /// Index 0 opens the card shop. Index 1 opens the GP purchase dialog, whose result OnUpdateMain
    /// waits for in SUB_SEQUENCE_DIALOG_ITEM.
    /// </summary>
    private void OnMainButton(int index)
    {
        mSound.PlaySeMenuOn();

        if (index == 0)
        {
            ChangeUISequenceFade(eUISequence.UISEQUENCE_CARD);
        }
        else
        {
            ComStronghold.ItemDialog.OpenDialogGpBuy();
            ComStronghold.Button.SetButtonEnableAll(false);
            mSubSequence = eSubSequence.SUB_SEQUENCE_DIALOG_ITEM;
        }
    }

    /// <summary>
    /// Converts a right-side slot to the menu type it currently holds.
    /// </summary>
    private void OnMainRbButton(int index)
    {
        OnMenuButton(ComStronghold.MainRbButtonType[index]);
    }

    public void OnMenuButton(int index)
    {
        OnMenuButton(ComStronghold.MenuButtonType[index]);
    }

    /// <summary>
    /// Runs a menu action. Deck and collection leave the scene for the deck manager. Help opens a
    /// web window without changing screen. The menu button opens the overlay at once. The tutorial
    /// button shows a reminder. Every other action fades to its screen.
    /// </summary>
    public void OnMenuButton(ComStronghold.eMenuButtonType menuType )
    {
        mSound.PlaySeMenuOn();

        #region 切り替え
        switch (menuType)
        {
            #region 編成ボタン
            case ComStronghold.eMenuButtonType.MENU_DECK:
                mTutorial.TouchEditButton();            //チュートリアル関連

                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_MANAGER);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
                break;
            #endregion
            #region 施設ボタン
            case ComStronghold.eMenuButtonType.MENU_CONSTRUCTION:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_CONSTRUCTION);
                break;
            #endregion
            #region 部隊ボタン
            case ComStronghold.eMenuButtonType.MENU_GUILD:
                if (ComTutorial.ChkTutoEnd())
                {
                    // Division opens only after the tutorial, and only when the season isn't off
                    // or the player already belongs to a division (id 0 or above).
                    if (!ComUser.ComUserGetSeasonOffFlg() || ComDivision.GetMyDivisionId() >= 0)
                    {
                        ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
                        ChangeUISequenceFade(eUISequence.UISEQUENCE_DIVISION);
                    }
                }
                break;
            #endregion
            #region アイテムボタン
            case ComStronghold.eMenuButtonType.MENU_ITEM:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_ITEM);
                break;
            #endregion
            #region ランキングボタン
            case ComStronghold.eMenuButtonType.MENU_RANKING:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_RANKING_ALL);
                break;
            #endregion
            #region メールボタン
            case ComStronghold.eMenuButtonType.MENU_MAIL:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_MESSAGE);
                break;
            #endregion
            #region ユーザー設定ボタン
            case ComStronghold.eMenuButtonType.MENU_PROFILE:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_PROFILE);
                break;
            #endregion
            #region コレくションボタン
            case ComStronghold.eMenuButtonType.MENU_COLLECTION:
                DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eCARD_COLLECTION);
                SetNextSceneNo(eNextSceneNo.eNEXT_SCENE_DECK_MAKE);
                break;
            #endregion
            #region オプションボタン
            case ComStronghold.eMenuButtonType.MENU_OPTION:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_OPTION);
                break;
            #endregion
            #region ヘルプボタン
            case ComStronghold.eMenuButtonType.MENU_HELP:
                HttpAdrData.SetOpenWindowHelp();
                break;
            #endregion
            #region メニューボタン
            case ComStronghold.eMenuButtonType.MENU_MENU:
                ChangeUISequence(eUISequence.UISEQUENCE_MENU);
                break;
            #endregion
            #region こんてぃにゅー
            case ComStronghold.eMenuButtonType.MENU_WORLDMAP:
                ComWorldMap.SetNextSequence(ComWorldMap.eSeq.MAIN, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT_IN);
                ChangeUISequenceFade(eUISequence.UISEQUENCE_WORLD_MAP);
                break;
            #endregion
            #region クエスト
            case ComStronghold.eMenuButtonType.MENU_QUEST:
                ChangeUISequenceFade(eUISequence.UISEQUENCE_QUEST);
                break;
            #endregion
            #region チュートリアル
            case ComStronghold.eMenuButtonType.MENU_TUTORIAL:
                ComStronghold.Tutorial.ViewTutorialReminder();
                break;
            #endregion
        }
        #endregion
    }

    /// <summary>
    /// Returns to main without sending requests. In the terminal placement tutorial step, it also
    /// tells the tutorial the player went back.
    /// </summary>
    public void OnReturnButton()
    {
        mSound.PlaySeMenuOff();
        ChangeUISequence(eUISequence.UISEQUENCE_MAIN, false);

        // チュートリアル専用処理
        if(mTutorial.Step == StrongholdTutorial.eTutorialStep.SH1_TERMINAL_POS)
        {
            mTutorial.IsReturn = true;
        }
    }

    /// <summary>
    /// Rebuilds the main screen's buttons. Button.Init clears every earlier registration, so this
    /// must run after anything that added buttons for another screen. Each right-side slot gets hit
    /// area 2434 and labels from mMainRbButtonLabel for the menu type it holds.
    /// </summary>
    private void InitButtonMain()
    {
        ComStronghold.Button.Init();
        ComStronghold.Button.AddButtonIndex(mAnmList[(int)eAnimBase.ANIM_BUTTON], mMainButtonHit[0], OnMainButton, 0,
                                    mMainButtonPutInSLabel[0], mMainButtonPutInELabel[0], mMainButtonPutOutSLabel[0], mMainButtonPutOutELabel[0]);
        ComStronghold.Button.AddButtonIndex(mAnmList[(int)eAnimBase.ANIM_BUTTON_GP_BUY], mMainButtonHit[1], OnMainButton, 1,
       					mMainButtonPutInSLabel[1], mMainButtonPutInELabel[1], mMainButtonPutOutSLabel[1], mMainButtonPutOutELabel[1]);
        for (int i = 0; i < ComStronghold.MainRbButtonType.Length; ++i)
        {
            int type = (int)ComStronghold.MainRbButtonType[i];
            ComStronghold.Button.AddButtonIndex(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1 + i]
                                    , 2434
                                    , OnMainRbButton, i,
                                       mMainRbButtonLabel[type * 5 + 1], mMainRbButtonLabel[type * 5 + 2],
                                       mMainRbButtonLabel[type * 5 + 3], mMainRbButtonLabel[type * 5 + 4]);
        }

        UpdateButtonTutorial();

        mUIResource.InitButton();
        mUIReportWindow.InitButton();

        mUILand.IsSelectEnable = true;
    }

    /// <summary>
    /// Right-side slot 0 is usable only after the tutorial ends or DECK_EDIT2 is cleared. The card
    /// shop button is disabled during the deck edit and first-battle tutorials. In both cases the
    /// disabled state also shows a different image.
    /// </summary>
    private void UpdateButtonTutorial()
    {
        if(ComTutorial.ChkTutoEnd() || ComTutorial.ChkTutoClearFlg(ComTutorial.eTutoNo.eDECK_EDIT2))
        {
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1], 2443, 2443);
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1], true);
        }
        else
        {
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1], 2443, 2460 );
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1], false);
        }

        switch(ComTutorial.GetTutoNo())
        {
        case ComTutorial.eTutoNo.eDECK_EDIT1:
        case ComTutorial.eTutoNo.eDECK_EDIT2:
        case ComTutorial.eTutoNo.eBATTLE1:
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_BUTTON], false);
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_BUTTON], 2425, 2427);
            break;
        default:
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnimBase.ANIM_BUTTON], true);
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_BUTTON], 2425, 2425);
            break;
        }
    }

    /// <summary>
    /// Site-selection buttons: cancel, construct, and rotate only for facilities whose width and
    /// depth differ.
    /// </summary>
    private void InitButtonSelectPos()
    {
        ComStronghold.Button.Init();
        ComStronghold.Button.AddButton(mAnmList[(int)eAnimBase.ANIM_RETURN], 3318, OnReturnButton, 1, 2, 3, 4);
        ComStronghold.Button.AddButton(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION], 1600, OnConstructionButton,          1, 2, 3, 4);
        ParamFacility current = FacilityData.GetParamFacility(mUIConstructionSelectType);
        if (current.mSize.x != current.mSize.y)
        {
            ComStronghold.Button.AddButton(mAnmList[(int)eAnimBase.ANIM_REVERSE], 1600, OnDirectionButton,          1, 2, 3, 4);
        }
    }

    /// <summary>
    /// After the tutorial, the first tutorial slot becomes quest, its label is replayed and main is
    /// re-entered; if no slot holds the tutorial, nothing happens. Before the end of the tutorial,
    /// the menu types go back to defaults, are saved, every slot's label is replayed and main is
    /// re-entered. isUpdate is passed on as the send-requests flag.
    /// </summary>
    private void MenuButtonTutorialToQuest(bool isUpdate)
    {
        if (ComTutorial.ChkTutoEnd())
        {
            for (int i = 0; i < ComStronghold.MainRbButtonType.Length; ++i)
            {
                if (ComStronghold.MainRbButtonType[i] == ComStronghold.eMenuButtonType.MENU_TUTORIAL)
                {
                    ComStronghold.MainRbButtonType[i] = ComStronghold.eMenuButtonType.MENU_QUEST;
                    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1 + i], mMainRbButtonLabel[(int)ComStronghold.MainRbButtonType[i] * 5]);
                    ChangeUISequence(eUISequence.UISEQUENCE_MAIN, isUpdate);
                    break;
                }
            }
        }
        else
        {
            ComStronghold.InitMenuButtonType();
            SaveMenuButton();
            for (int i = 0; i < ComStronghold.MainRbButtonType.Length; ++i)
            {
                mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1 + i], mMainRbButtonLabel[(int)ComStronghold.MainRbButtonType[i] * 5]);
            }
            ChangeUISequence(eUISequence.UISEQUENCE_MAIN, isUpdate);
        }
    }

    /// <summary>
    /// Hides both effect icons before the tutorial ends or while slot 0 is hidden. Otherwise the
    /// division icon goes to the guild slot and the mission icon to the quest slot, with slot 2
    /// used when a type isn't on any slot.
    /// </summary>
    private void UpdateRbQuestIcon()
    {
        if( ComTutorial.ChkTutoEnd() == false || mFlashUI.GetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1]) == false )
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON  ], false );
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON_2], false );
            return;
        }

        int index = 2;
        for (int i = 0; i < ComStronghold.MainRbButtonType.Length; ++i)
        {
            if (ComStronghold.MainRbButtonType[i] == ComStronghold.eMenuButtonType.MENU_GUILD)
            {
                index = i;
                break;
            }
        }
        UpdateRbDivisionIcon(index);

        index = 2;
        for (int i = 0; i < ComStronghold.MainRbButtonType.Length; ++i)
        {
            if (ComStronghold.MainRbButtonType[i] == ComStronghold.eMenuButtonType.MENU_QUEST)
            {
                index = i;
                break;
            }
        }
        UpdateRbQuestIcon(index);
    }

    /// <summary>
    /// Places the mission icon on slot index, at y 272 + 68 * index, so index 2 gives 408. On the
    /// last slot with any mission status, the division icon is hidden. NEW, REWARD, HELP, EVENT and
    /// HUGEBOSS each pick an image, and any other status hides the icon.
    /// </summary>
    private void UpdateRbQuestIcon(int index)
    {
        mFlashUI.SetPos(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON  ], MAIN_RB_BUTTON_X, MAIN_RB_BUTTON_Y + MAIN_RB_BUTTON_ADD_Y * index);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON  ], true);
        ComStronghold.eMissionStatus mission = ComStronghold.GetQuestMenuIconFlag();
        if (index == MAIN_RB_BUTTON_MAX - 1 && mission != ComStronghold.eMissionStatus.NONE)
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON_2], false);
        }
        
        switch( mission )
        {
        case ComStronghold.eMissionStatus.NEW:
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON], 2394, 2394);
            break;
        case ComStronghold.eMissionStatus.REWARD:
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON], 2394, 2395);
            break;           
        case ComStronghold.eMissionStatus.HELP:
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON], 2394, 2396);
            break;
        case ComStronghold.eMissionStatus.EVENT:
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON], 2394, 2405);
            break;
        case ComStronghold.eMissionStatus.HUGEBOSS:
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON], 2394, 2410);
           break;
        default:
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON  ], false );
            break;
        }
    }

    /// <summary>
    /// Places the division icon on the given slot, showing and replaying it only while there are
    /// unread threads.
    /// </summary>
    private void UpdateRbDivisionIcon(int index)
    {
        mFlashUI.SetPos(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON_2], MAIN_RB_BUTTON_X, MAIN_RB_BUTTON_Y + MAIN_RB_BUTTON_ADD_Y * index);

        if (ComStronghold.UnreadThreadNum > 0)
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON_2  ], true );
            mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON_2], (short)0);
        }
        else
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON_2  ], false );
        }
    }

    /// <summary>
    /// Shows or hides every camp animation, but the site-selection controls and the black overlay
    /// are always hidden. The island, resource bar, gauges and report window follow isVisible, and
    /// the gauge dialog delegates are set again on show.
    /// </summary>
    private void SetDrawFlag(bool isVisible)
    {
        for (int i = 0; i < mAnmList.Length; ++i)
        {
            mFlashUI.SetDrawFlag(mAnmList[i], isVisible);
        }
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RETURN           ], false );
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION     ], false );
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_CONSTRUCTION_MODE], false );
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_REVERSE          ], false );
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_BLACK            ], false );
        mUILand.InitSelectAreaDrawFlag();
        mUILand.SetDrawFlag(isVisible);

        if (isVisible)
        {
            mUIResource.OpenUI();
            mUIAmmoGage.OpenUI();
            mUIFuelGage.OpenUI();
            mUIReportWindow.OpenUI();
            mUIAmmoGage.SetDialogDelegate(OpenAmmoGageDialog, CloseAmmoGageDialog);
            mUIFuelGage.SetDialogDelegate(OpenFuelGageDialog, CloseFuelGageDialog);
        }
        else
        {
            mUIResource.CloseUI();
            mUIAmmoGage.CloseUI();
            mUIFuelGage.CloseUI();
            mUIReportWindow.CloseUI();
        }
    }

    /// <summary>
    /// Shows or hides the status area only: the main buttons, points and unread markers, the
    /// right-side slots and their icons, and the report window.
    /// </summary>
    private void SetDrawFlagStatus(bool isVisible)
    {
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_BUTTON        ], isVisible );
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_BUTTON_GP_BUY ], isVisible );
        mUIResource.SetPointDrawFlag( isVisible );
        mUIResource.SetUnreadDrawFlag( isVisible );
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_1   ], isVisible );
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_2   ], isVisible );
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_BUTTON_3   ], isVisible );
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON  ], isVisible  );
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnimBase.ANIM_RB_EFFECT_ICON_2], isVisible  );
        if (isVisible)
        {
            mUIReportWindow.OpenUI();
        }
        else
        {
            mUIReportWindow.CloseUI();
        }
    }

    private void SetDrawFlagResource(bool isVisible)
    {
        mUIResource.SetResourceDrawFlag(isVisible);
    }

    /// <summary>
    /// Saved layout: option slots 0 to 2 hold the right column and slots 3 to 12 the menu. It is
    /// used only when slots 0 and 1 don't sum to 0, and a slot holding -1 keeps its default. For
    /// example, saved values 4 and 7 give 11, so the layout is loaded. The counts 3 and 10 must
    /// match the lengths of the ComStronghold arrays.
    /// </summary>
    private void LoadMenuButton()
    {
        if (ComOption.GetStrongholdMenu(0) + ComOption.GetStrongholdMenu(1) != 0)
        {
            for (int i = 0; i < 3; ++i)
            {
                if (ComOption.GetStrongholdMenu(i) != -1)
                {
                    ComStronghold.MainRbButtonType[i] = (ComStronghold.eMenuButtonType)ComOption.GetStrongholdMenu(i);
                }
            }
            for (int i = 0; i < 10; ++i)
            {
                if (ComOption.GetStrongholdMenu(i + 3) != -1)
                {
                    ComStronghold.MenuButtonType[i] = (ComStronghold.eMenuButtonType)ComOption.GetStrongholdMenu(i + 3);
                }
            }
        }
    }

    /// <summary>
    /// Writes both layouts back in the same 3-then-10 slot order that LoadMenuButton reads.
    /// </summary>
    private void SaveMenuButton()
    {
        for (int i = 0; i < 3; ++i)
        {
            ComOption.SetStrongholdMenu(i, (int)ComStronghold.MainRbButtonType[i]);
        }
        for (int i = 0; i < 10; ++i)
        {
            ComOption.SetStrongholdMenu(i + 3, (int)ComStronghold.MenuButtonType[i]);
        }
    }

    /// <summary>
    /// The numeric values index mSceneNameList, so an entry added here needs a matching name at the
    /// same position there.
    /// </summary>
    private enum eNextSceneNo : byte
    {
        eNEXT_SCENE_NONE = 0,
        eNEXT_SCENE_WORLD_MAP,
        eNEXT_SCENE_NET,
        eNEXT_SCENE_DECK_MAKE,
        eNEXT_SCENE_STARTUP,
        eNEXT_SCENE_BATTLE,
        eNEXT_SCENE_STORY,
        eNEXT_SCENE_NO_NUM,
    };
    private void SetNextSceneNo(eNextSceneNo scene_no)
    {
        mNextSceneNo = scene_no;
    }
    /// <summary>
    /// Runs every frame. On the first frame with a pending scene it latches, disables the buttons
    /// and starts a fade-out. Once the fade ends, it releases the sound and either starts the story
    /// event or loads the scene named by mNextSceneNo, read at that moment.
    /// </summary>
    public void ContNextSceneChange()
    {
        if (!mNextSceneSequence && mNextSceneNo != eNextSceneNo.eNEXT_SCENE_NONE)
        {
            mNextSceneSequence = true;
            ComStronghold.Button.SetButtonEnableAll(false);
            GUIFader.StartFadeOut();
        }
        if (mNextSceneSequence && GUIFader.IsEndFadeOut())
        {
            mSound.Destroy();
            if (mNextSceneNo == eNextSceneNo.eNEXT_SCENE_STORY)
            {
                ComStory.ChangeNextEvent_Default();
            }
            else
            {
                Common.ChangeScene(mSceneNameList[(int)mNextSceneNo]);
            }
        }
    }

	private void UpdateDebug()
	{
	}

    /// <summary>
    /// Immediate-mode GUI. It installs the default skin, then lets the active screen draw. Quest
    /// and box gacha set GUI.skin back to null after drawing.
    /// </summary>
    public void OnGUI()
    {
        ComStronghold.InitDefaultGUISkin();

        switch (mUISequence)
        {
        case eUISequence.UISEQUENCE_MAIN:
            break;
        case eUISequence.UISEQUENCE_CONSTRUCTION:
            mUIConstruction.OnGUI();
            break;
        case eUISequence.UISEQUENCE_FACILITY:
            mUIFacility.OnGUI();
            break;
        case eUISequence.UISEQUENCE_WORLD_MAP:
            mWorldMapMain.OnGUIUpdate();
            break;
        case eUISequence.UISEQUENCE_CARD:
            mUICardShop.OnGUI();
            break;
        case eUISequence.UISEQUENCE_POOL:
            mUICardPool.OnGUI();
            break;
        case eUISequence.UISEQUENCE_QUEST:
            mUIQuest.OnGUI();
            GUI.skin = null;
            break;
        case eUISequence.UISEQUENCE_BOX_GACHA:
            mUIBoxGacha.OnGUI();
            GUI.skin = null;
            break;
        case eUISequence.UISEQUENCE_DIVISION:
            mUIDivisionMain.OnGUIUpdate();
            break;
        case eUISequence.UISEQUENCE_ARENA:
            mUIArena.OnGUI();
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Indexes mAnmList and the parallel tables in OnAwake. The three right-side buttons are
    /// consecutive, so ANIM_RB_BUTTON_1 + i addresses slot i. ANIM_NUM is the array length, so a
    /// new entry goes before it, along with a row in each OnAwake table.
    /// </summary>
    private enum eAnimBase
    {
        ANIM_BUTTON = 0,
        ANIM_BUTTON_GP_BUY,
        ANIM_RB_BUTTON_1,
        ANIM_RB_BUTTON_2,
        ANIM_RB_BUTTON_3,
        ANIM_RB_EFFECT_ICON,
        ANIM_RB_EFFECT_ICON_2,
        ANIM_RETURN,
        ANIM_CONSTRUCTION_MODE,
        ANIM_CONSTRUCTION,
        ANIM_REVERSE,
        ANIM_BLACK,
        ANIM_NUM,
    }

    /// <summary>
    /// Sub-states inside a screen. Main, site selection, items, quests and box gacha each read only
    /// the values they use.
    /// </summary>
    private enum eSubSequence
    {
        SUB_SEQUENCE_NONE = 0,
        SUB_SEQUENCE_DIALOG,
        SUB_SEQUENCE_DIALOG_OK,
        SUB_SEQUENCE_DIALOG_CANCEL,
        SUB_SEQUENCE_TUTORIAL,
        SUB_SEQUENCE_DIALOG_ITEM,
        SUB_SEQUENCE_RANK_CHANGE,
        SUB_SEQUENCE_LOGIN_REWARD,
        SUB_SEQUENCE_CARD_PACK_GIFT,
        SUB_SEQUENCE_EVENT_DIALOG,
        SUB_SEQUENCE_GLOBALMENU,
        SUB_SEQUENCE_WAIT,
    }

    /// <summary>
    /// Outer state read by Update. Only SYS_UPDATE lets the active screen run.
    /// </summary>
    public enum eSystemSequence
    {
        SYS_UPDATE = 0,
        SYS_FADE_IN,
        SYS_FADE_OUT,
        SYS_RECV_WAIT,
    }

    /// <summary>
    /// Values are cast to int and kept in ComStronghold.ReturnToProfile across scene loads, where
    /// -1 means nothing to return to, the same value as UISEQUENCE_INVALID. Renumbering changes
    /// which screen a stored value reopens.
    /// </summary>
    public enum eUISequence
    {
        UISEQUENCE_INVALID = -1,
        UISEQUENCE_MAIN = 0,
        UISEQUENCE_MENU,
        UISEQUENCE_MENU_CHANGE,
        UISEQUENCE_FACILITY,
        UISEQUENCE_CONSTRUCTION,
        UISEQUENCE_DIVISION,
        UISEQUENCE_SELECT_POS,
        UISEQUENCE_DECK_EDIT,
        UISEQUENCE_CARD,
        UISEQUENCE_POOL,
        UISEQUENCE_SHOP_BUY,
        UISEQUENCE_ITEM,
        UISEQUENCE_OPTION,
        UISEQUENCE_QUEST,
        UISEQUENCE_BOX_GACHA,
        UISEQUENCE_STORY_QUEST_WAIT,
        UISEQUENCE_EVENT,
        UISEQUENCE_LOAD,
        UISEQUENCE_WORLD_MAP,
        UISEQUENCE_MESSAGE,
        UISEQUENCE_RANKING_ALL,
        UISEQUENCE_PROFILE,
        UISEQUENCE_TOMATCHING,
        UISEQUENCE_STORY,
        UISEQUENCE_ARENA,
        UISEQUENCE_ARENA_RANKING,
        UISEQUENCE_WARNING,
        UISEQUENCE_PREQUEST,
    }
}
