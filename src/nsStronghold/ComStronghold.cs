/*
 * Holds the client-side state of the stronghold screens in static fields and works out live values
 * from server snapshots plus local elapsed time. Network handlers store responses through the
 * properties. Queries such as GetCurrentResource, GetAmmoCurrent and the remaining-time getters
 * project those snapshots forward by comparing Time.realtimeSinceStartup with a stored local
 * timestamp. Facility, land and construction-queue arrays are fixed-size buffers, and a separate
 * count marks how many leading entries are valid. Shop, item, event and huge-boss helpers search
 * the cached lists, and several helpers send follow-up requests through NetMain, which has to be
 * assigned before they run.
 */
using UnityEngine;
using System;
using nsNet;
using nsCommon;
using nsCardParam2;

namespace nsStronghold{
	/// <summary>
	/// Every member is static, so this state lasts for the whole process. Reset and FlowReset clear
	/// only the flags they name; every other cached value stays until a setter or update method
	/// overwrites it.
	/// </summary>
	public static class ComStronghold {
		/// <summary>invalid object id</summary>
		public const int INVALID_ID = -1;
		/// <summary>invalid index</summary>
		public const int INVALID_INDEX = -1;
		
		/* Land */
		public const int LAND_WIDTH = 8;
		/// <summary>
		/// Land is allocated as [LAND_HEIGHT, LAND_WIDTH], so the first index is y and the second
		/// is x. AbleConstructionLand takes its bounds from the array itself through GetLength
		/// rather than from these constants.
		/// </summary>
		public const int LAND_HEIGHT = 8;
		
		/* Resource */
		private const int CARD_MAX_NUM_MAX = 100;
		/// <summary>
		/// Capacity step used by CardMaxUpItemAbleBuyCount, which divides the remaining card
		/// headroom by this value; for example, 30 free slots of headroom give 3 steps.
		/// </summary>
		public const int CARD_MAX_UP_NUM = 10;
		public const int GP_MAX = 99999999;
		public const int TP_MAX = 99999999;
		public const int ST_MAX = 999;
		/// <summary>
		/// This constant and TICKET_COUNT_MAX are private fallbacks, returned by
		/// GetSystemItemMaxNum and GetSystemTicketMaxNum only while no SystemMax response is
		/// cached. CARD_MAX_NUM_MAX above serves GetSystemCardMaxNumMax in the same way.
		/// </summary>
		private const int ITEM_COUNT_MAX = 99;
		private const int TICKET_COUNT_MAX = 999;
		/// <summary>
		/// Compared with TabProductInfo.buyCurrency. BuildTabInfoList hides every product priced in
		/// the DCT type while there is no shop facility or the shop is at level 0.
		/// </summary>
		public const int ITEM_PRICE_TYPE_GP = 1;
		public const int ITEM_PRICE_TYPE_DCT = 2;
		
		/* Recovery (milli sec) */
		public const int RECOVERY_RATE_BASE = 1000;
		
		/* Injury */
		public const int INJURY_STATUS_NONE = 0;
		public const int INJURY_STATUS_HEAVY = 1;
		public const int INJURY_STATUS_HEAL = 2;
		public const int INJURY_STATUS_MINOR = 3;

		/* Menu */
		public const int MAIN_RB_BUTTON_MAX = 3;
		/// <summary>
		/// Sizes mMenuButtonType. InitMenuButtonType fills all ten slots, just as it fills the
		/// three slots sized by MAIN_RB_BUTTON_MAX for mMainRbButtonType.
		/// </summary>
		public const int MENU_BUTTON_MAX = 10;
		public enum eMenuButtonType{
			MENU_DECK, MENU_CONSTRUCTION, MENU_GUILD, MENU_ITEM, MENU_RANKING, MENU_MAIL,
			MENU_PROFILE,MENU_OPTION, MENU_HELP,
			MENU_WORLDMAP, MENU_QUEST, MENU_TUTORIAL, MENU_COLLECTION, MENU_MENU,
			/// <summary>
			/// Alias that shares MENU_DECK's value, so a switch cannot hold separate cases for the
			/// two names, and both select the same button.
			/// </summary>
			MENU_FORMATION = MENU_DECK,
		}
				
		/* Construction */
		public const int PARALLEL_CONSTRUCTION_NUM = 1;
		/// <summary>
		/// Physical length of mConstructionQue and the fallback for GetSystemConstructionQueueMax.
		/// The usable limit is the separate ConstructionQueMax, which starts at
		/// CONSTRUCTION_QUE_DEFAULT (2) and is checked by AbleAddConstructionQue.
		/// </summary>
		private const int CONSTRUCTION_QUE_MAX = 5;
		public const int CONSTRUCTION_QUE_DEFAULT = 2;
		
		/* Quest */
		private const int QUEST_ORDER_MAX = 5;
		
		/* Layer Priority */
		public const short PRI_BASE = 3;
		public const short PRI_FACILITY = 4;
		public const short PRI_NAME = 80;
		public const short PRI_UI = 81;
		public const short PRI_FACILITY_MENU = 82;
		public const short PRI_RESOURCE = 83;
		public const short PRI_BLACK = 84;
		public const short PRI_MENU = 85;
		/// <summary>
		/// Priorities rise from background facilities to UI, overlays and tutorial. PRI_MENU and
		/// PRI_CARDLIST share 85, so this value does not decide which of the two draws on top.
		/// </summary>
		public const short PRI_CARDLIST = 85;
		public const short PRI_TUTORIAL = 98;
		
		/* Resource */
		private static int mDucatInc;
		/// <summary>
		/// Resource snapshot as of mResourceUpdateTime. The stored value does not grow by itself;
		/// GetCurrentResource adds the production earned since that moment each time it is asked.
		/// </summary>
		private static ParamResource mResource;
		/// <summary>
		/// Production per hour from facilities. mItemIncreaseResource is added to it both for
		/// accrual in GetCurrentResource and for the time-to-full estimate in
		/// GetResourceRecoveryTime.
		/// </summary>
		private static ParamResource mIncreaseResource;
		/// <summary>
		/// Upper bounds for wood, steel and ragnite. GetCurrentResource clamps the projected value
		/// to them, and GetResourceRecoveryTime measures the gap up to them.
		/// </summary>
		private static ParamResource mResourceCapacity;
		private static int mAmmoMaxItemEndTime;
		private static int mFuelMaxItemEndTime;
		private static int mReservationItemNum;
		private static int mSupplyAmmoUseNum;
		private static int mSupplyAmmoMaxUseNum;
		private static int mSupplyFuelUseNum;
		private static int mSupplyFuelMaxUseNum;
		/// <summary>
		/// Milliseconds of Time.realtimeSinceStartup when mResource was last written by
		/// UpdateResource. It is also the baseline for the food, steel, ragnite and card stock move
		/// countdowns.
		/// </summary>
		private static int mResourceUpdateTime;
		
		/* Construction */
		private static int mParallelConstructionNum;
		/// <summary>
		/// Current number of queue slots the player may use, which is smaller than or equal to the
		/// physical array length. ConstructionQueUpdate lowers it by one per finished construction
		/// while both it and the queue count exceed 2.
		/// </summary>
		private static int mConstructionQueMax;

		/* Facility */
		private static FacilityBase[] mFacilityList;
		/// <summary>
		/// Number of valid leading entries in mFacilityList, whose capacity is 64. Every lookup
		/// stops at this count, so entries past it are ignored even if non-null.
		/// </summary>
		private static int mFacilityCount;
		/// <summary>
		/// When non-null, ConstructionQueUpdate requests this facility's detail again after a
		/// construction finishes.
		/// </summary>
		private static FacilityBase mSelectFacility;
		
		/* Construction */
		private static ParamConstruction[] mConstructionQue;
		/// <summary>
		/// Number of valid leading entries in mConstructionQue, kept in queue order.
		/// AbleConstructionCancel only allows cancelling the entry at index count - 1.
		/// </summary>
		private static int mConstructionQueCount;
		
		/* Fields */
		private static StrongholdNetId[] mGetCardList;			// スカウト時のみ
		private static int mGetCardChanceFlag;					// チャンス時に使用
		private static bool mGetCardPoolFlag;					// プール時に使用
		private static CardPackGift[] mCardPackGiftList;		// プレゼント時に使用
		
		private static int mCardPackGiftGetFlg;					// 貰った時だけ使用
		
		// リワードのまわりをしていないのにスキップされたのフラグ
		private static bool mIsRewardOver;
		
		/* server time */
		private static int mServerTimeStamp;
		/// <summary>
		/// Whole seconds of Time.realtimeSinceStartup paired with mServerTimeStamp.
		/// ConstructionQueUpdate adds the seconds passed since then to the server stamp, and resets
		/// this value to the current time when it sends refresh requests.
		/// </summary>
		private static int mServerUpdateLocalTime;
		
		/// <summary>
		/// Result code also exposed through RecvResult; RECV_RES at the end of the class names some
		/// of its values.
		/// </summary>
		public static int mRecvResult;
		
		/* Land */
		private static int[,] mLand;
		
		/* AbleConstruction */
		// 建設可能なリスト(uitopにあるやつ)
		private static eFacilityType[] mAbleConstructionFacilityArray;
		// 建設可能なレベルプランのリスト（倉庫、コンテナで使用）
		private static ParamFacilityLevelPlan[] mAbleConstructionFacilityLevelPlan;
		/// <summary>
		/// Number of leading entries in the two buildable arrays written by
		/// UpdateAbleConstructionFacility; the rest of mAbleConstructionFacilityArray is
		/// FACILITY_INVALID.
		/// </summary>
		private static int mAbleConstructionFacilityCount;
		
		/* Mail */
		private static int mUnreadMailNum;
		
		/* Cheer */
		private static int mUnreadCheerNum;
		private static int mCheerLevel;
		
		/* Thread */
		private static int mUnreadThreadNum;
		
		/* Login Bonus */
		private static int mRecoveryAmmoCount;
		
		/* Class */
		private static StrongholdTutorial mStrongholdTutorial;
		private static StrongholdNetMain mStrongholdNetMain;
		private static StrongholdButton mStrongholdButton;
		private static StrongholdAmmo mStrongholdAmmo;
		private static StrongholdFuel mStrongholdFuel;
		private static StrongholdItemDialog mStrongholdItemDialog;
		private static StrongholdSound mStrongholdSound;
		
		/* Net Cache */
		private static eMenuButtonType[] mMainRbButtonType = new eMenuButtonType[MAIN_RB_BUTTON_MAX];
		/// <summary>
		/// Both arrays are created here at their fixed sizes and filled with defaults by
		/// InitMenuButtonType from the static constructor.
		/// </summary>
		private static eMenuButtonType[] mMenuButtonType = new eMenuButtonType[MENU_BUTTON_MAX];
		
		private static bool mInitItemData;
		private static bool mInitRecvData;
		/// <summary>
		/// These three flags start false and are cleared again by Reset.
		/// </summary>
		private static bool mInitPackData;
		
		/* NetProduct */
		private static StrongholdNetParamProductGetTabList mShopData;
		/// <summary>
		/// Filtered view of mShopData rebuilt by BuildShopData. It is created empty in the static
		/// constructor so BuildTabInfoList can write its list fields, and GetProductEnableBuy
		/// answers from it rather than from mShopData.
		/// </summary>
		private static StrongholdNetParamProductGetTabList mCurrentShopData;
		private static StrongholdNetParamItemGetPersonalList mPersonalItem;
		/* NetItem */
		private static StrongholdNetParamItemImageData mImageItemList;
		private static StrongholdNetParamCardPackList mCardPackList;
		
		/// <summary>
		/// Set together by SetAmmoFuelTime. The Inc values are the time for one unit to recover,
		/// and the Recovery values are the total time left until full at the moment of setting.
		/// </summary>
		private static int mAmmoIncTime;
		private static int mAmmoRecoveryTime;
		private static int mFuelIncTime;
		private static int mFuelRecoveryTime;
		/// <summary>
		/// Milliseconds since startup when SetAmmoFuelTime ran. The ammo and fuel recovery getters
		/// and the ammo and fuel item timers count elapsed seconds from here.
		/// </summary>
		private static int mAmmoFuelSetTime;
		
		private static ParamResource mItemIncreaseResource;
		
		/* Food Steel Ragnite Item */
		private static int mFoodItemEndTime;
		private static int mSteelItemEndTime;
		/// <summary>
		/// Remaining item durations stored at the moment of mResourceUpdateTime; the
		/// Get...ItemTimeCurrent methods subtract the seconds elapsed since then.
		/// </summary>
		private static int mRagniteItemEndTime;
		
		/*チャンス戦*/
		private static StrongholdNetParamChanceBattleList mChanceBattleList;
		private static StrongholdNetParamChanceBattleInfo mChanceBattleInfo;
		private static StrongholdNetParamChanceBattleHelp mChanceBattleHelp;
		private static StrongholdNetParamChanceBattleReward mChanceBattleReward;
		/// <summary>
		/// -1 means no chance battle is selected; ResetChanceBattleId restores that value, and
		/// SetNewChanceBattleId replaces it.
		/// </summary>
		private static long mChanceBattleId;
		private static bool mChanceBattleNew;
		private static long mContinuationChanceBattleId;
		private static int mChanceBattleInfoUpdateLocalTime;
		private static int mEventBattleInfoUpdateLocalTime;
		/// <summary>
		/// These three are millisecond timestamps of Time.realtimeSinceStartup taken when the
		/// matching info was cached. The remaining-time getters subtract elapsed seconds from the
		/// server's remaining time using them.
		/// </summary>
		private static int mHugeBossBattleInfoUpdateLocalTime;
		
		/*クエスト*/
		private static QuestData[] mQuestList;
		private static StrongholdNetParamRankChangeInfo mRankChangeInfo;

		//ランキング
		private static RankingData			mRankingTotalFame;
		private static RankingData			mRankingTotalDivision;
		private static RankingData			mRankingTotalFindBoss;
		private static RankingData			mRankingTotalMedal;
		private static RankingData			mRankingTotalKillBoss;
		private static RankingData			mRankingTotalCombutPower;
		private static RankingData			mRankingAreaConquest;
		private static RankingData			mRankingAreaFindBoss;
		private static RankingData			mRankingAreaKillBoss;
		private static RankingData			mRankingAreaMedal;
		private static RankingData			mRankingAreaDivision;
		private static RankingData			mRankingAreaCombutPower;
		private static RankingData			mRankingEvent;
		
		/* Event */
		private static StrongholdNetParamEventBattleInfo mEventBattleInfo;
		private static StrongholdNetParamEventBattleDetail mEventBattleDetail;
		private static StrongholdNetParamCurrentEvent mCurrentEvent;
		
		/* Login GiftBonus */		
		private static StrongholdNetParamLoginRewardInfo mLoginRewardInfo;
		private static StrongholdNetParamLoginRewardGet mLoginRewardGet;		
		
		/* PR */
		private static StrongholdNetParamPrMessage mPrMessage;
		
		/* MaxNum */
		private static StrongholdNetParamSystemMax mSystemMax;
		
		/* GetPool */
		private static StrongholdNetParamPoolNum mPoolNum;
		private static StrongholdNetParamPoolList mPoolList;
		
		/* 親善試合 */		
		private static StrongholdNetParamBossTicketInfo		m_BossTicketInfo;
		private static StrongholdNetParamUseBossTicket		m_UseBossTicket;
		
		private static int mSystemIlustRare;
		private static int mSystemIlustLevel;
		
		/// <summary>
		/// Event ids whose dialog was already handed out. A 0 marks a free slot; SetReadEventDialog
		/// fills slots from the front and Reset zeroes them all. With eight slots, a ninth distinct
		/// event id is not recorded.
		/// </summary>
		private static int[] mEventDialogRead = new int[8];
		
		private static bool mReturnFromDeckEditToWorldMap;
		/// <summary>
		/// Navigation flags. Reset and FlowReset each clear a different subset of them, and
		/// ReturnFromLog is also cleared by ResetChanceBattleId and ResetHugeBossBattleId.
		/// </summary>
		private static bool mReturnFromBattleFlag = false;
		private static bool mReturnFromCardPackInfo;
		private static bool mReturnToCardShop;
		private static bool mReturnToEventInfo;
		private static bool mReturnToQuestEvent;
		private static bool mReturnToCardListFromStock;
		private static bool mReturnToDeckEditToStoryMission;
		private static bool mReturnToPlayStoryMission;
		private static bool mReturnFromLog;
		private static bool mReturnFromWarning;
		
		/// <summary>
		/// Starts at the int default 0 and becomes -1 once Reset or FlowReset runs.
		/// </summary>
		private static int mReturnToProfile;
		private static int mReturnToProfileSubSequence;
		
		/// <summary>
		/// Remaining time at mResourceUpdateTime for GetCardStockMoveTime; a value of 0 or below
		/// means nothing is pending.
		/// </summary>
		private static int mCardStockMoveEndTime;

		private static ComGMenu.eScene mGlobalMenuSelectScene;
		/// <summary>
		/// Set once _InitDefaultGUISkin succeeds, so InitDefaultGUISkin patches the skin only the
		/// first time.
		/// </summary>
		private static bool mbInitSetDefaultGUISkin;

		/* 巨神獣 */
		private static	HugeBossAppearNotice		m_HugeBossAppearNotice;
		private static	HugeBossInfoList			m_HugeBossInfoList;
		private static	HugeBossAppearRead			m_HugeBossAppearRead;
		private static	HugeBossWarningRead			m_HugeBossWarningRead;
		private static	HugeBossDefeatReward		m_HugeBossDefeatReward;

		/// <summary>
		/// -1 means no huge boss battle is selected; ResetHugeBossBattleId restores that value.
		/// </summary>
		private static	long						m_HugeBossBattleId;

		/* BOXガチャ */
		private static	int							m_BoxGachaPackId;
		private static	BoxGachaGetInfo				m_BoxGachaInfo;
		private static	BoxGachaBuy					m_BoxGachaBuy;
		private static  BoxGachaGetContents			m_BoxGachaContents;
		
		/// <summary>
		/// Runs once, before the first use of the class. It allocates the fixed buffers and fills
		/// every queue slot with an invalid placeholder, so the Init call in ConstructionQueUpdate
		/// finds an object in the last slot. It then zeroes the land grid, installs the default
		/// menu buttons and sets both queue limits. Next it sizes the buildable arrays from
		/// FacilityData.mParamFacility, which must already be loaded at that point. Finally,
		/// ResetBattleId sets all battle ids to -1.
		/// </summary>
		static ComStronghold(){
			mFacilityList = new FacilityBase[64];
			mFacilityCount = 0;
			mConstructionQue = new ParamConstruction[CONSTRUCTION_QUE_MAX];
			mConstructionQueCount = 0;
			for(int i = 0; i < CONSTRUCTION_QUE_MAX; i++){
				mConstructionQue[i] = new ParamConstruction(0, eFacilityType.FACILITY_INVALID, 0, 0, 0);
			}
			mLand = new int[LAND_HEIGHT, LAND_WIDTH];
			for(int y = 0; y < LAND_HEIGHT; y++){
				for(int x = 0; x < LAND_WIDTH; x++){
					// A new int array already holds zeros; the loop keeps every cell at 0, the
					// value AbleConstructionLand treats as free ground.
					Land[y, x] = 0;
				}
			}
			InitMenuButtonType();
			ParallelConstructionNum = PARALLEL_CONSTRUCTION_NUM;
			ConstructionQueMax = CONSTRUCTION_QUE_DEFAULT;
			AbleConstructionFacilityArray = new eFacilityType[FacilityData.mParamFacility.Length];
			AbleConstructionFacilityLevelPlan = new ParamFacilityLevelPlan[FacilityData.mParamFacility.Length];
			AbleConstructionFacilityCount = 0;
			mGlobalMenuSelectScene = ComGMenu.eScene.NONE;
			mCurrentShopData = new StrongholdNetParamProductGetTabList();
			ResetBattleId();
			mReturnFromLog = false;
			mReturnFromWarning = false;
			mIsRewardOver = false;
		}
		
		public static int DucatInc{
			get{return mDucatInc;}
			set{mDucatInc = value;}
		}
		/// <summary>
		/// Setting Resource directly leaves mResourceUpdateTime untouched, so accrual continues
		/// from the old timestamp. UpdateResource sets both fields and restarts accrual from the
		/// new snapshot.
		/// </summary>
		public static ParamResource Resource{
			get{return mResource;}
			set{mResource = value;}
		}
		public static ParamResource IncreaseResource{
			get{return mIncreaseResource;}
			set{mIncreaseResource = value;}
		}
		public static ParamResource ResourceCapacity{
			get{return mResourceCapacity;}
			set{mResourceCapacity = value;}
		}
		public static int AmmoMaxItemEndTime{
			get{return mAmmoMaxItemEndTime;}
			set{mAmmoMaxItemEndTime = value;}
		}
		public static int FuelMaxItemEndTime{
			get{return mFuelMaxItemEndTime;}
			set{mFuelMaxItemEndTime = value;}
		}
		public static int ReservationItemNum{
			get{return mReservationItemNum;}
			set{mReservationItemNum = value;}
		}
		public static int SupplyAmmoUseNum{
			get{return mSupplyAmmoUseNum;}
			set{mSupplyAmmoUseNum = value;}
		}
		public static int SupplyAmmoMaxUseNum{
			get{return mSupplyAmmoMaxUseNum;}
			set{mSupplyAmmoMaxUseNum = value;}
		}
		public static int SupplyFuelUseNum{
			get{return mSupplyFuelUseNum;}
			set{mSupplyFuelUseNum = value;}
		}
		public static int SupplyFuelMaxUseNum{
			get{return mSupplyFuelMaxUseNum;}
			set{mSupplyFuelMaxUseNum = value;}
		}
		public static ParamResource ItemIncreaseResource{
			get{return mItemIncreaseResource;}
			set{mItemIncreaseResource = value;}
		}
		public static int FoodItemEndTime{
			get{return mFoodItemEndTime;}
			set{mFoodItemEndTime = value;}
		}
		public static int SteelItemEndTime{
			get{return mSteelItemEndTime;}
			set{mSteelItemEndTime = value;}
		}
		public static int RagniteItemEndTime{
			get{return mRagniteItemEndTime;}
			set{mRagniteItemEndTime = value;}
		}
		public static int ResourceUpdateTime{
			get{return mResourceUpdateTime;}
			set{mResourceUpdateTime = value;}
		}
		
		/* Selected Facility */
		public static FacilityBase SelectFacility{
			get{return mSelectFacility;}
			set{mSelectFacility = value;}
		}
		
		/* Construction */
		public static int ParallelConstructionNum{
			get{return mParallelConstructionNum;}
			set{mParallelConstructionNum = value;}
		}
		public static int ConstructionQueMax{
			get{return mConstructionQueMax;}
			set{mConstructionQueMax = value;}
		}
		/// <summary>
		/// When this array is replaced, FacilityCount must match it, because every lookup indexes
		/// it up to FacilityCount. A null array makes GetCurrentResource and
		/// GetResourceRecoveryTime fall back to the raw snapshot and to zeros.
		/// </summary>
		public static FacilityBase[] FacilityList{
			get{return mFacilityList;}
			set{mFacilityList = value;}
		}
		public static int FacilityCount{
			get{return mFacilityCount;}
			set{mFacilityCount = value;}
		}
		/// <summary>
		/// A replacement array needs at least CONSTRUCTION_QUE_MAX non-null entries, because
		/// ConstructionQueUpdate calls Init on the entry at index CONSTRUCTION_QUE_MAX - 1.
		/// </summary>
		public static ParamConstruction[] ConstructionQue{
			get{return mConstructionQue;}
			set{mConstructionQue = value;}
		}
		public static int ConstructionQueCount{
			get{return mConstructionQueCount;}
			set{mConstructionQueCount = value;}
		}
		
		/* スカウト */
		public static StrongholdNetId[] GetCardList{
			get{return mGetCardList;}
			set{mGetCardList = value;}
		}
		// チャンスにて利用
		public static int GetCardChanceFlag{
			get{return mGetCardChanceFlag;}
			set{mGetCardChanceFlag = value;}
		}
		public static bool GetCardPoolFlag{
			get{return mGetCardPoolFlag;}
			set{mGetCardPoolFlag = value;}
		}
		// プレゼント用
		public static CardPackGift[] CardPackGiftList{
			get{return mCardPackGiftList;}
			set{mCardPackGiftList = value;}
		}
		// プレゼントのみ、もらったよーって値をもつ
		public static int CardPackGiftGetFlg{
			get{return mCardPackGiftGetFlg;}
			set{mCardPackGiftGetFlg = value;}
		}
		// リワードのまわりをしていないのにスキップされたのフラグ
		public static bool IsRewardOver{
			get{return mIsRewardOver;}
			set{mIsRewardOver = value;}
		}
		
		public static int ServerTimeStamp{
			get{return mServerTimeStamp;}
			set{mServerTimeStamp = value;}
		}
		public static int ServerUpdateLocalTime{
			get{return mServerUpdateLocalTime;}
			set{mServerUpdateLocalTime = value;}
		}
		
		public static int RecvResult {
			get{return mRecvResult;}
			set{mRecvResult = value;}
		}
		
		/* Land */
		public static int[,] Land{
			get{return mLand;}
			set{mLand = value;}
		}
		
		/* AbleConstruction */
		public static eFacilityType[] AbleConstructionFacilityArray{
			get{return mAbleConstructionFacilityArray;}
			set{mAbleConstructionFacilityArray = value;}
		}
		public static ParamFacilityLevelPlan[] AbleConstructionFacilityLevelPlan{
			get{return mAbleConstructionFacilityLevelPlan;}
			set{mAbleConstructionFacilityLevelPlan = value;}
		}
		public static int AbleConstructionFacilityCount{
			get{return mAbleConstructionFacilityCount;}
			set{mAbleConstructionFacilityCount = value;}
		}
		
		/* Mail */
		public static int UnreadMailNum{
			get{return mUnreadMailNum;}
			set{mUnreadMailNum = value;}
		}
		
		/* Cheer */
		public static int UnreadCheerNum{
			get{return mUnreadCheerNum;}
			set{mUnreadCheerNum = value;}
		}
		public static int CheerLevel{
			get{return mCheerLevel;}
			set{mCheerLevel = value;}
		}
		
		/* Thread */
		public static int UnreadThreadNum{
			get{return mUnreadThreadNum;}
			set{mUnreadThreadNum = value;}
		}
		
		/* Login Bonus */
		public static int RecoveryAmmoCount{
			get{return mRecoveryAmmoCount;}
			set{mRecoveryAmmoCount = value;}
		}
		
		/* Net Cache Set */
		public static eMenuButtonType[] MainRbButtonType{
			get{return mMainRbButtonType;}
			set{mMainRbButtonType = value;}
		}
		public static eMenuButtonType[] MenuButtonType{
			get{return mMenuButtonType;}
			set{mMenuButtonType = value;}
		}
		/// <summary>
		/// Every Send helper below calls through this object, so it has to be assigned before any
		/// of them runs.
		/// </summary>
		public static StrongholdNetMain NetMain{
			get{return mStrongholdNetMain;}
			set{mStrongholdNetMain = value;}
		}
		public static StrongholdButton Button{
			get{return mStrongholdButton;}
			set{mStrongholdButton = value;}
		}
		public static StrongholdTutorial Tutorial{
			get{return mStrongholdTutorial;}
			set{mStrongholdTutorial = value;}
		}
		public static StrongholdAmmo AmmoGage{
			get{return mStrongholdAmmo;}
			set{mStrongholdAmmo = value;}
		}
		public static StrongholdFuel FuelGage{
			get{return mStrongholdFuel;}
			set{mStrongholdFuel = value;}
		}
		public static StrongholdItemDialog ItemDialog{
			get{return mStrongholdItemDialog;}
			set{mStrongholdItemDialog = value;}
		}
		public static StrongholdSound Sound{
			get{return mStrongholdSound;}
			set{mStrongholdSound = value;}
		}
		
		public static bool InitItemData{
			get{return mInitItemData;}
			set{mInitItemData = value;}
		}
		public static bool InitRecvData{
			get{return mInitRecvData;}
			set{mInitRecvData = value;}
		}
		public static bool InitPackData{
			get{return mInitPackData;}
			set{mInitPackData = value;}
		}
		/* NetProduct Attribute */
		public static StrongholdNetParamProductGetTabList ShopData{
			get{return mShopData;}
			set{mShopData = value;}
		}
		public static StrongholdNetParamProductGetTabList CurrentShopData{
			get{return mCurrentShopData;}
			set{mCurrentShopData = value;}
		}
		public static StrongholdNetParamItemGetPersonalList PersonalItem{
			get{return mPersonalItem;}
			set{mPersonalItem = value;}
		}
		/* NetItem Attribute */
		public static StrongholdNetParamItemImageData ImageItemList{
			get { return mImageItemList; }
			set { mImageItemList = value; }
		}
		public static StrongholdNetParamCardPackList CardPackList{
			get { return mCardPackList; }
			set { mCardPackList = value; }
		}
		
		/* チャンス戦 Attribute */
		public static StrongholdNetParamChanceBattleList ChanceBattleList
		{
			get { return mChanceBattleList; }
			set { mChanceBattleList = value; }
		}
		public static StrongholdNetParamChanceBattleInfo ChanceBattleInfo
		{
			get { return mChanceBattleInfo; }
			set { mChanceBattleInfo = value; }
		}
		public static StrongholdNetParamChanceBattleHelp ChanceBattleHelp
		{
			get { return mChanceBattleHelp; }
			set { mChanceBattleHelp = value; }
		}
		public static StrongholdNetParamChanceBattleReward ChanceBattleReward
		{
			get { return mChanceBattleReward; }
			set { mChanceBattleReward = value; }
		}
		public static long ChanceBattleId
		{
			get { return mChanceBattleId; }
			set { mChanceBattleId = value; }
		}
		public static bool ChanceBattleNew
		{
			get { return mChanceBattleNew; }
			set { mChanceBattleNew = value; }
		}
		public static long ContinuationChanceBattleId
		{
			get { return mContinuationChanceBattleId; }
			set { mContinuationChanceBattleId = value; }
		}
		public static int ChanceBattleInfoUpdateLocalTime
		{
			get { return mChanceBattleInfoUpdateLocalTime; }
			set { mChanceBattleInfoUpdateLocalTime = value; }
		}
		public static int EventBattleInfoUpdateLocalTime
		{
			get { return mEventBattleInfoUpdateLocalTime; }
			set { mEventBattleInfoUpdateLocalTime = value; }
		}
		public static int HugeBossBattleInfoUpdateLocalTime
		{
			get { return mHugeBossBattleInfoUpdateLocalTime; }
			set { mHugeBossBattleInfoUpdateLocalTime = value; }
		}
		
		/*クエスト Attribute*/
		public static QuestData[] QuestList
		{
			get { return mQuestList; }
			set { mQuestList = value; }
		}
		
		/* ランク変動 Attribute */
		public static StrongholdNetParamRankChangeInfo RankChangeInfo
		{
			get { return mRankChangeInfo; }
			set { mRankChangeInfo = value; }
		}
		
		public static RankingData RankingTotalFame
		{
			get { return mRankingTotalFame; }
			set { mRankingTotalFame = value; }
		}
		public static RankingData RankingTotalDivision
		{
			get { return mRankingTotalDivision; }
			set { mRankingTotalDivision = value; }
		}
		public static RankingData RankingTotalFindBoss
		{
			get { return mRankingTotalFindBoss; }
			set { mRankingTotalFindBoss = value; }
		}
		public static RankingData RankingTotalMedal
		{
			get { return mRankingTotalMedal; }
			set { mRankingTotalMedal = value; }
		}
		public static RankingData RankingTotalKillBoss
		{
			get { return mRankingTotalKillBoss; }
			set { mRankingTotalKillBoss = value; }
		}
		public static RankingData RankingTotalCombutPower
		{
			get { return mRankingTotalCombutPower; }
			set { mRankingTotalCombutPower = value; }
		}
		public static RankingData RankingAreaConquest
		{
			get { return mRankingAreaConquest; }
			set { mRankingAreaConquest = value; }
		}
		public static RankingData RankingAreaFindBoss
		{
			get { return mRankingAreaFindBoss; }
			set { mRankingAreaFindBoss = value; }
		}
		public static RankingData RankingAreaKillBoss
		{
			get { return mRankingAreaKillBoss; }
			set { mRankingAreaKillBoss = value; }
		}
		public static RankingData RankingAreaMedal
		{
			get { return mRankingAreaMedal; }
			set { mRankingAreaMedal = value; }
		}
		public static RankingData RankingAreaDivision
		{
			get { return mRankingAreaDivision; }
			set { mRankingAreaDivision = value; }
		}
		public static RankingData RankingAreaCombutPower
		{
			get { return mRankingAreaCombutPower; }
			set { mRankingAreaCombutPower = value; }
		}
		public static RankingData RankingEvent
		{
			get { return mRankingEvent; }
			set { mRankingEvent = value; }
		}

		/* Event */
		public static StrongholdNetParamEventBattleInfo EventBattleInfo
		{
			get { return mEventBattleInfo; }
			set { mEventBattleInfo = value; }
		}
		public static StrongholdNetParamEventBattleDetail EventBattleDetail
		{
			get { return mEventBattleDetail; }
			set { mEventBattleDetail = value; }
		}
		public static StrongholdNetParamCurrentEvent CurrentEvent
		{
			get { return mCurrentEvent; }
			set { mCurrentEvent = value; }
		}
		
		/* GiftBonus */
		public static StrongholdNetParamLoginRewardInfo LoginRewardInfo
		{
			get { return mLoginRewardInfo; }
			set { mLoginRewardInfo = value; }
		}
		public static StrongholdNetParamLoginRewardGet LoginRewardGet
		{
			get { return mLoginRewardGet; }
			set { mLoginRewardGet = value; }
		}
		
		/* Login Reward */
		public static bool HasLoginReward(){
			return LoginRewardInfo != null && LoginRewardInfo.rewardList != null && LoginRewardInfo.rewardList.Length > 0;
		}
		
		/* CardPackGift */
		public static bool HasCardPackGift(){
			return CardPackGiftList != null && CardPackGiftList.Length > 0;
		}
		
		/* PR */
		public static StrongholdNetParamPrMessage PrMessage
		{
			get { return mPrMessage; }
			set { mPrMessage = value; }
		}
		
		/* System Max */
		public static StrongholdNetParamSystemMax SystemMax
		{
			get { return mSystemMax; }
			set { mSystemMax = value; }
		}
		
		/* Get Pool */
		public static StrongholdNetParamPoolNum PoolNum
		{
			get {return mPoolNum; }
			set {mPoolNum = value; }
		}
		public static StrongholdNetParamPoolList PoolList
		{
			get {return mPoolList; }
			set {mPoolList = value; }
		}

		/* 親善試合 */
		public static StrongholdNetParamBossTicketInfo BossTicketInfo {
			get {return m_BossTicketInfo; }
			set {m_BossTicketInfo = value; }
		}
		public static StrongholdNetParamUseBossTicket UseBossTicket {
			get {return m_UseBossTicket; }
			set {m_UseBossTicket = value; }
		}
		
		
		public static int SystemIlustLevel
		{
			get {return mSystemIlustLevel; }
			set {mSystemIlustLevel = value; }
		}
		
		public static int SystemIlustRare
		{
			get {return mSystemIlustRare; }
			set {mSystemIlustRare = value; }
		}
		
		/// <summary>
		/// Fixed true; there is no setter.
		/// </summary>
		public static bool EnableHelpComment
		{
			get {return true; }
		}
		
		/* ReturnFromDeckEditToWorldMap */
		public static bool ReturnFromDeckEditToWorldMap{
			get{return mReturnFromDeckEditToWorldMap;}
			set{mReturnFromDeckEditToWorldMap = value;}
		}
		public static bool ReturnFromBattleFlag{
			get{return mReturnFromBattleFlag;}
			set{mReturnFromBattleFlag = value;}
		}
		public static bool ReturnFromCardPackInfo{
			get{return mReturnFromCardPackInfo;}
			set{mReturnFromCardPackInfo = value;}
		}
		public static bool ReturnToCardShop{
			get{return mReturnToCardShop;}
			set{mReturnToCardShop = value;}
		}
		public static bool ReturnToEventInfo{
			get{return mReturnToEventInfo;}
			set{mReturnToEventInfo = value;}
		}
		public static bool ReturnToQuestEvent{
			get{return mReturnToQuestEvent;}
			set{mReturnToQuestEvent = value;}
		}
		public static bool ReturnToCardListFromStock{
			get{return mReturnToCardListFromStock;}
			set{mReturnToCardListFromStock = value;}
		}
		public static bool ReturnToDeckEditToStoryMission{
			get{return mReturnToDeckEditToStoryMission;}
			set{mReturnToDeckEditToStoryMission = value;}
		}
		public static bool ReturnToPlayStoryMission{
			get{return mReturnToPlayStoryMission;}
			set{mReturnToPlayStoryMission = value;}
		}
		
		public static bool ReturnFromLog{
			get{return mReturnFromLog;}
			set{mReturnFromLog = value;}
		}
		
		public static bool ReturnFromWarning{
			get{return mReturnFromWarning;}
			set{mReturnFromWarning = value;}
		}
		
		public static int ReturnToProfile{
			get{return mReturnToProfile;}
			set{mReturnToProfile = value;}
		}
		
		public static int ReturnToProfileSubSequence{
			get{return mReturnToProfileSubSequence;}
			set{mReturnToProfileSubSequence = value;}
		}
		
		public static int CardStockMoveEndTime{
			get{return mCardStockMoveEndTime;}
			set{mCardStockMoveEndTime = value;}
		}
		
		public static ComGMenu.eScene GlobalMenuSelectScene{
			get{return mGlobalMenuSelectScene;}
			set{mGlobalMenuSelectScene = value;}
		}
		
		public static bool IsInitSetDefaultGUISkin{
			get{return mbInitSetDefaultGUISkin;}
			set{mbInitSetDefaultGUISkin = value;}
		}
		
		/* 巨神獣 */
		public static HugeBossAppearNotice HugeBossAppearNotice{
			get{return m_HugeBossAppearNotice;}
			set{m_HugeBossAppearNotice = value;}
		}
		public static HugeBossInfoList HugeBossInfoList{
			get{return m_HugeBossInfoList;}
			set{m_HugeBossInfoList = value;}
		}
		public static HugeBossAppearRead HugeBossAppearRead{
			get{return m_HugeBossAppearRead;}
			set{m_HugeBossAppearRead = value;}
		}
		public static HugeBossWarningRead HugeBossWarningRead{
			get{return m_HugeBossWarningRead;}
			set{m_HugeBossWarningRead = value;}
		}
		public static HugeBossDefeatReward HugeBossDefeatReward{
			get{return m_HugeBossDefeatReward;}
			set{m_HugeBossDefeatReward = value;}
		}
		public static long HugeBossBattleId{
			get{return m_HugeBossBattleId;}
			set{m_HugeBossBattleId = value;}
		}
		
		/* BOXガチャ */
		public static int BoxGachaPackId{
			get{return m_BoxGachaPackId;}
			set{m_BoxGachaPackId = value;}
		}
		public static BoxGachaGetInfo BoxGachaInfo{
			get{return m_BoxGachaInfo;}
			set{m_BoxGachaInfo = value;}
		}
		public static BoxGachaBuy BoxGachaBuy{
			get{return m_BoxGachaBuy;}
			set{m_BoxGachaBuy = value;}
		}
		public static BoxGachaGetContents BoxGachaContents{
			get{return m_BoxGachaContents;}
			set{m_BoxGachaContents = value;}
		}
		
		/// <summary>
		/// Writes the fixed default order into whichever arrays the two fields currently hold.
		/// MENU_FORMATION does not appear separately because it has the same value as MENU_DECK.
		/// </summary>
		public static void InitMenuButtonType(){
			mMainRbButtonType[0] = eMenuButtonType.MENU_WORLDMAP;
			mMainRbButtonType[1] = eMenuButtonType.MENU_TUTORIAL;
			mMainRbButtonType[2] = eMenuButtonType.MENU_MENU;
			
			mMenuButtonType[0] = eMenuButtonType.MENU_DECK;
			mMenuButtonType[1] = eMenuButtonType.MENU_CONSTRUCTION;
			mMenuButtonType[2] = eMenuButtonType.MENU_GUILD;
			mMenuButtonType[3] = eMenuButtonType.MENU_ITEM;
			mMenuButtonType[4] = eMenuButtonType.MENU_RANKING;
			mMenuButtonType[5] = eMenuButtonType.MENU_MAIL;
			mMenuButtonType[6] = eMenuButtonType.MENU_PROFILE;
			mMenuButtonType[7] = eMenuButtonType.MENU_COLLECTION;
			mMenuButtonType[8] = eMenuButtonType.MENU_OPTION;
			mMenuButtonType[9] = eMenuButtonType.MENU_HELP;
		}
		
		// リセット
		public static void Reset(){
			mInitItemData = false;
			mInitRecvData = false;
			mInitPackData = false;
			
			for(int i = 0; i < mEventDialogRead.Length; i++) mEventDialogRead[i] = 0;
			
			mReturnFromBattleFlag = false;
			
			mReturnFromCardPackInfo = false;
			
			mReturnFromDeckEditToWorldMap = false;
			mReturnToCardShop = false;
			mReturnToEventInfo = false;
			mReturnToQuestEvent = false;
			mReturnToCardListFromStock = false;
			mReturnToProfile = -1;
		}
		
		/// <summary>
		/// Result of GetQuestMenuIconFlag. NONE is -1, so NEW starts at 0 and the later values
		/// follow it.
		/// </summary>
		public enum eMissionStatus
		{
			NONE = -1,
			NEW,
			REWARD,
			HELP,
			EVENT,
			HUGEBOSS,
		}

		
		/* Resource */
		public static void UpdateResource(ParamResource res){
			mResource = res;
			mResourceUpdateTime = (int)(Time.realtimeSinceStartup * 1000);
		}
		/// <summary>
		/// Folds accrued production into the snapshot: the projected and clamped current value
		/// becomes mResource and the clock restarts, so later reads accrue from here. Because the
		/// baseline moves, the food, steel, ragnite and card stock countdowns restart from their
		/// stored values.
		/// </summary>
		public static void UpdateResource(){
			UpdateResource(GetCurrentResource());
		}
		/// <summary>
		/// Adds to the projected current amount rather than to the old snapshot, so production
		/// earned since the last update is kept. The sum is stored without clamping, and later
		/// reads through GetCurrentResource clamp wood, steel and ragnite.
		/// </summary>
		public static void AddResource(ParamResource res){
			UpdateResource(GetCurrentResource() + res);
		}
		/// <summary>
		/// Tests the projected amount with CanSubCompare and stores the difference only when that
		/// test passes. On false, nothing changes, not even the timestamp.
		/// </summary>
		public static bool SubResource(ParamResource res){
			ParamResource mTmpCurrentRes = GetCurrentResource();
			
			if(mTmpCurrentRes.CanSubCompare(res)){
				UpdateResource(mTmpCurrentRes - res);
				return true;
			}
			
			return false;
		}
		/// <summary>
		/// Returns the snapshot unchanged when there is no facility list or the season-off flag is
		/// set. Otherwise it projects the snapshot linearly forward from mResourceUpdateTime.
		/// </summary>
		public static ParamResource GetCurrentResource(){
			if(mFacilityList == null){
				return mResource;
			}
			if(ComUser.ComUserGetSeasonOffFlg()){
				return mResource;
			}
			
			ParamResource increase = mIncreaseResource + mItemIncreaseResource;
			
			// Elapsed milliseconds divided by 3600000 give hours. For example, with 600 wood per
			// hour in total and 30 minutes elapsed, the factor is 0.5 and 300 wood is added.
			ParamResource current = increase * ((Time.realtimeSinceStartup * 1000 - mResourceUpdateTime) / (3600000.0f));
			current = current + mResource;
			// Only these three fields are clamped. Continuing the example, 400 stored plus 300
			// accrued gives 700, which a wood capacity of 650 cuts to 650.
			if(current.mWood > mResourceCapacity.mWood){ current.mWood = mResourceCapacity.mWood; }
			if(current.mSteel > mResourceCapacity.mSteel){ current.mSteel = mResourceCapacity.mSteel; }
			if(current.mRagnite > mResourceCapacity.mRagnite){ current.mRagnite = mResourceCapacity.mRagnite; }
			return current;
		}
		/// <summary>
		/// Estimates the seconds until each resource reaches capacity, measured from the snapshot
		/// and then reduced by the time already elapsed. It returns all zeros when there is no
		/// facility list, no wood production or the season is off.
		/// </summary>
		public static ParamResource GetResourceRecoveryTime(){
			ParamResource result = new ParamResource(0, 0, 0);
			if(mFacilityList == null){
				return result;
			}
			// Zero wood production counts as no production at all, and the method returns zeros
			// before any division takes place.
			if(mIncreaseResource.mWood == 0){
				return result;
			}
			if(ComUser.ComUserGetSeasonOffFlg()){
				return result;
			}
			// Gap to capacity times seconds per unit. For example, capacity 1000, stored 400 and
			// 500 + 100 per hour give 600 × (3600 / 600) = 3600 seconds.
			result.mWood =    (int)((mResourceCapacity.mWood -    mResource.mWood)    * (3600.0f / (mIncreaseResource.mWood    + mItemIncreaseResource.mWood)));
			result.mSteel =   (int)((mResourceCapacity.mSteel -   mResource.mSteel)   * (3600.0f / (mIncreaseResource.mSteel   + mItemIncreaseResource.mSteel)));
			result.mRagnite = (int)((mResourceCapacity.mRagnite - mResource.mRagnite) * (3600.0f / (mIncreaseResource.mRagnite + mItemIncreaseResource.mRagnite)));
			// Subtracts the whole seconds elapsed since mResourceUpdateTime through
			// ParamResource's subtraction with an int; in the example, 600 elapsed seconds leave
			// 3000.
			result = result - (int)((Time.realtimeSinceStartup * 1000 - mResourceUpdateTime) / 1000);
			return result;
		}
		
		/* FacilityList */
		public static  int GetFacilityTypeCount(eFacilityType type){
			int j=0;
			for(int i=0; i < mFacilityCount; i++){
				if(type == mFacilityList[i].Type){
					j++;
				}
			}
			return j;
		}
		
		/// <summary>
		/// Returns the first facility of that type in list order, or null. When several of a type
		/// exist, the later ones are never returned by this overload.
		/// </summary>
		public static FacilityBase GetFacility(eFacilityType type){
			for(int i=0; i < mFacilityCount; i++){
				if(type == mFacilityList[i].Type){
					return mFacilityList[i];
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Search by facility id over the valid prefix; null when no entry matches.
		/// </summary>
		public static FacilityBase GetFacility(int id){
			for(int i=0; i < mFacilityCount; i++){
				if(id == mFacilityList[i].Id){
					return mFacilityList[i];
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Checks only the first facility of the type found by GetFacility, and requires it to
		/// report IsUseful.
		/// </summary>
		public static bool IsConstructedFacility(eFacilityType type){
			FacilityBase t = GetFacility(type);
			return t != null && t.IsUseful();
		}
		
		/// <summary>
		/// True when any facility of the type has reached the level, so a second, higher-level copy
		/// also counts.
		/// </summary>
		public static bool IsConstructedFacilityLevel(eFacilityType type, int level){
			for(int i=0; i < mFacilityCount; i++){
				if(type == mFacilityList[i].Type && mFacilityList[i].Level >= level){
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Scans only the occupied part of the queue for the facility id.
		/// </summary>
		public static bool IsUnderConstruction(int id){
			for(int i=0; i < mConstructionQueCount; i++){
				if(id == mConstructionQue[i].mFacilityId){
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Looks for any queued entry whose mLevel is -1.
		/// </summary>
		public static bool IsStorageConstruction(){
			for(int i=0; i < mConstructionQueCount; i++){
				if(mConstructionQue[i].mLevel == -1) return true;
			}
			return false;
		}
		
		
		/* IsAbleConstructionLand */
		public static bool AbleConstructionLand(Point pos, Point size, int direction){
			if(pos.y < 0 || pos.x < 0){
				return false;
			}
			
			// For example, size (2, 3) with direction 1 becomes 3 wide and 2 high; at pos (6, 6)
			// on the 8-wide grid, column 8 falls outside and the result is false.
			int xSize = direction == 0 ? size.x : size.y;
			int ySize = direction == 0 ? size.y : size.x;
			
			for(int y=0; y < ySize; y++){
				for(int x=0; x < xSize; x++){
					// Bounds are tested per cell inside the loop, so a rectangle running past the
					// edge returns false as soon as the first outside cell is reached.
					if(Land.GetLength(0) <= pos.y + y) return false;
					if(Land.GetLength(1) <= pos.x + x) return false;
					if(Land[pos.y + y, pos.x + x] != 0) return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Single-cell form of the check, which also rejects negative coordinates on each axis.
		/// </summary>
		public static bool AbleConstructionLand(int x, int y){
			if(Land.GetLength(0) <= y || y < 0) return false;
			if(Land.GetLength(1) <= x || x < 0) return false;
			if(Land[y, x] != 0) return false;
			return true;
		}
		
		/// <summary>
		/// Compares the count against the adjustable limit ConstructionQueMax, not against the
		/// physical array length.
		/// </summary>
		public static bool AbleAddConstructionQue(){
			if(mConstructionQueCount >= mConstructionQueMax){
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Rebuilds the list of facility types that can still be built, in the order given by
		/// FacilityData.ConstructionSort. It first sets every slot to FACILITY_INVALID, then writes
		/// eligible types from the front and stores how many it wrote.
		/// </summary>
		public static void UpdateAbleConstructionFacility(){
			for(int i = 0; i < AbleConstructionFacilityArray.Length; i++){
				AbleConstructionFacilityArray[i] = eFacilityType.FACILITY_INVALID;
			}
			
			FacilityContainer container = GetFacility(eFacilityType.FACILITY_CONTAINER) as FacilityContainer;
			
			int ableCount = 0;
			for(int i=0; i < FacilityData.mParamFacility.Length; i++){
				// Indexes through ConstructionSort, so that array needs at least as many entries
				// as mParamFacility; null parameter slots are skipped.
				ParamFacility param = FacilityData.mParamFacility[FacilityData.ConstructionSort[i]];
				if(param == null){
					continue;
				}
				
				int constructionCount = GetFacilityTypeCount(param.mType);
				// Facilities held in the container count toward the limit too; when there is no
				// container facility, only placed ones count.
				if(container != null){
					constructionCount += container.GetFacilityTypeCount(param.mType);
				}
				
				// A type is left out once built plus stored copies reach mConstructionMax. For
				// example, a limit of 2 with one placed and one in the container excludes it.
				if(param.mConstructionMax <= constructionCount){
					continue;
				}
				
				AbleConstructionFacilityArray[ableCount] = param.mType;
				ableCount++;
			}
			AbleConstructionFacilityCount = ableCount;
		}
		
		/// <summary>
		/// Evaluates the three requirement slots of the facility's parameters and writes each
		/// result into condition. It returns true only if all three pass. The caller's array needs
		/// at least three elements.
		/// </summary>
		public static bool AbleConstruction(ref bool[] condition, eFacilityType type){
			bool allConditionFlag = true;
			ParamFacility param = FacilityData.GetParamFacility(type);

			for(int condI=0; condI < 3; condI++){
				bool conditionFlag = false;
				// Category -1 means no requirement. Category 0 needs a placed facility of
				// mNeedType at or above mNeedLevel. Category 1 needs an owned card whose
				// parameters 33 and 1 match mNeedType and reach mNeedLevel. Category 2 needs a
				// fame rank of at least mNeedType. Any other category leaves the slot false.
				switch(param.mNeedCategory[condI]){
				case -1:
					conditionFlag = true;
					break;
				case 0:
					for(int i=0; i < mFacilityCount; i++){
						if((int)mFacilityList[i].Type == param.mNeedType[condI] && mFacilityList[i].Level >= param.mNeedLevel[condI]){
							conditionFlag = true;
							break;
						}
					}
					break;
				case 1:
					// Walks every owned card until one meets both parameter checks.
					for(int j=0; j < ComUser.ComUserGetCardNum(); j++){
						ComOwner2Card card = ComUser.ComUserGetComOwner2Card(j);
						Owner2Card owner2Card = card.ComOwner2CardGetCardParam();
						if(owner2Card.GetParam(33) == param.mNeedType[condI] && owner2Card.GetParam(1) >= param.mNeedLevel[condI]){
							conditionFlag = true;
							break;
						}
					}
					break;
				case 2:
					// Here mNeedType holds the rank threshold; for example, 5 passes once the fame
					// rank is 5 or more.
					if(ComUser.ComUserGetFameRank() >= param.mNeedType[condI]){
						conditionFlag = true;
					}
					break;
				}
				// A failed slot does not stop the loop, so condition is filled for all three slots
				// even after the first failure.
				if(!conditionFlag){
					allConditionFlag = false;
				}
				
				condition[condI] = conditionFlag;
			}
			
			return allConditionFlag;
		}
		
		/// <summary>
		/// Convenience form for callers that need only the overall answer; the per-slot results go
		/// into a throwaway array.
		/// </summary>
		public static bool AbleConstruction(eFacilityType type){
			bool[] tmpBool = new bool[3];
			return AbleConstruction(ref tmpBool, type);
		}
		
		/// <summary>
		/// Treats the enum values 10 through 17 inclusive as training facilities; any reordering of
		/// eFacilityType changes this result.
		/// </summary>
		public static bool IsFacilityTraining(eFacilityType type){
			if((int)type >= 10 && (int)type <= 17){
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Only the last queued entry can be cancelled, and an empty queue answers false.
		/// </summary>
		public static bool AbleConstructionCancel(FacilityBase facility){
			if(mConstructionQueCount == 0){
				return false;
			}
			if(mConstructionQue[mConstructionQueCount - 1].mFacilityId == facility.Id){
				return true;
			}
			return false;
		}
		
		// 複数個同時に終了した場合は考慮していません
		public static void ConstructionQueUpdate(){
			// Detects at most one finished construction per call, using the server time projected
			// by the local seconds elapsed since mServerUpdateLocalTime.
			if(0 < mConstructionQueCount){
				// Local seconds since the server stamp was paired, minus one.
				int margin = (int)Time.realtimeSinceStartup - mServerUpdateLocalTime - 1;
				for(int i = 0; i < mConstructionQueCount; i++){
					ParamConstruction construction = mConstructionQue[i];
					// Done once end time minus projected server time reaches 0. For example, end
					// 1000 and stamp 900 finish once 101 local seconds have passed: the margin is
					// then 100 and 1000 - 900 - 100 = 0.
					if(construction.mEndTime - ServerTimeStamp - margin <= 0){		// 建設終了
						Common.DebugLog("ConstructionQueUpdateSend.");
						// Refreshes resources, facilities, the construction list and quests from
						// the server. A finished division also triggers a division request, and a
						// selected facility triggers a detail request.
						mStrongholdNetMain.SendNetResourceInfo();
						mStrongholdNetMain.SendNetFacilityList();
						mStrongholdNetMain.SendNetUnderConstList();
						mStrongholdNetMain.SendNetGetQuestList();
						if(construction.mFacilityType == eFacilityType.FACILITY_DIVISION){	// 師団は特例 
							ComDivision.NetMain.SendReqGetUserDivision();
						}
						if(SelectFacility != null){
							SendNetFacilityDetail(mSelectFacility);
						}
						// Restarting the local clock prevents later calls from detecting the same
						// entry again before new server data arrives.
						mServerUpdateLocalTime = (int)Time.realtimeSinceStartup;
						// Shifts later entries down by one to close the gap, which keeps the queue
						// order that AbleConstructionCancel depends on.
						for(int j=i; j < mConstructionQueCount - 1; j++){
							mConstructionQue[j] = mConstructionQue[j+1];
						}
						
						//建設キューを最初に戻す
						if( ConstructionQueMax > 2 && mConstructionQueCount > 2 ){
							// Lowers the limit only while both the limit and the count exceed 2,
							// so this path never takes it below 2. For example, limit 4 with 3
							// queued becomes 3.
							ConstructionQueMax--;
						}
						
						mConstructionQueCount--;
						// 空になったところを初期化
						mConstructionQue[(CONSTRUCTION_QUE_MAX - 1)].Init();
						// Stops after the first finished entry, so any further finished entries
						// are handled by later calls.
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Rebuilds each tab of mCurrentShopData from mShopData, filtered by shop level and fame
		/// rank. Without a shop facility, the level is 0. It does nothing until shop data has been
		/// received.
		/// </summary>
		public static void BuildShopData(){
			if(mShopData == null){
				return;
			}
			
			int rank = ComUser.ComUserGetFameRank();
			int shopLevel = 0;
			FacilityBase shop = GetFacility(eFacilityType.FACILITY_SHOP);
			if(shop != null){
				shopLevel = shop.Level;
			}
			
			BuildTabInfoList(ref mCurrentShopData.popularItemList, mShopData.popularItemList, shopLevel, rank);
			BuildTabInfoList(ref mCurrentShopData.saleItemList, mShopData.saleItemList, shopLevel, rank);
			BuildTabInfoList(ref mCurrentShopData.classicItemList, mShopData.classicItemList, shopLevel, rank);
			BuildTabInfoList(ref mCurrentShopData.usefulItemList, mShopData.usefulItemList, shopLevel, rank);
		}
		
		/// <summary>
		/// Copies the products the player may buy into newList, keeping their order, and sets the
		/// remaining slots to null. newList is reallocated only when it is missing or shorter than
		/// the source. With a null or empty source, the target list is left as it was.
		/// </summary>
		private static void BuildTabInfoList(ref TabProductInfo[] newList, TabProductInfo[] sourceList, int shopLevel, int fameRank){
			if(sourceList == null || sourceList.Length == 0){
				return;
			}
			if(newList == null || newList.Length < sourceList.Length){
				newList = new TabProductInfo[sourceList.Length];
			}
			
			bool ableBuyItem = false;
			// When CardMaxUpItemAbleBuyCount is 0 or less, product id 201 is left out of every
			// tab.
			if( CardMaxUpItemAbleBuyCount() <= 0 ){
				ableBuyItem = true;
			}
			
			int count = 0;
			for(int i = 0; i < sourceList.Length; i++){
				// Products priced in the DCT type need a shop of level 1 or more.
				if(sourceList[i].buyCurrency == ITEM_PRICE_TYPE_DCT && shopLevel == 0){
					continue;
				}
				
				if(sourceList[i].productId == 201){
					if(ableBuyItem){
						continue;
					}
				}
				
				// Both the shop-level and fame-rank thresholds of the product must be met.
				if(shopLevel >= sourceList[i].buyLevel && fameRank >= sourceList[i].buyRank){
					newList[count] = sourceList[i];
					count++;
				}
			}
			// A null tail marks the end of the valid entries; GetProductEnableBuy skips these
			// nulls.
			for(int i = count; i < newList.Length; i++){
				newList[i] = null;
			}
		}
		
		//商品イメージ番号を取得
		public static StrongholdNetParamItemImageData.stProductImageData GetProductImageData(int productId){
			// Linear search of the cached image list, which must have been received; returns null
			// when the id is absent.
			for(int loop = 0; loop < mImageItemList.productList.Length; loop++){
				if(mImageItemList.productList[loop].id == productId){
					return mImageItemList.productList[loop];
				}
			}
			
			return null;
		}
		
		//商品のスモール画像UVIDを取得
		public static int GetProductSmallImageUVID(int productId){
			// The product must be in the image list and its image field must hold a decimal
			// integer string, since int.Parse throws otherwise.
			return ItemData.GetItemIconSmallFromViewId(int.Parse(GetProductImageData(productId).image));
		}
		//商品のビック画像UVIDを取得
		public static int GetProductBigImageUVID(int productId){
			return ItemData.GetItemIconBigFromViewId(int.Parse(GetProductImageData(productId).image));
		}
		
		//アイテムイメージ番号を取得
		public static StrongholdNetParamItemImageData.stItemImageData GetItemImageData(int itemId){
			// Same search as GetProductImageData, run over the item part of the image list.
			for(int loop = 0; loop < mImageItemList.itemList.Length; loop++){
				if(mImageItemList.itemList[loop].id == itemId){
					return mImageItemList.itemList[loop];
				}
			}
			
			return null;
		}
		
		//アイテムのスモール画像UVIDを取得
		public static int GetItemSmallImageUVID(int itemId){
			return ItemData.GetItemIconSmallFromViewId(int.Parse(GetItemImageData(itemId).image));
		}
		//アイテムのスモール画像UVIDを取得
		public static int GetItemSmallImageUVID(ItemData.eItemId itemId){
			// Enum overload that casts the id to int; it has the same preconditions as the int
			// form, including the numeric image string.
			return ItemData.GetItemIconSmallFromViewId(int.Parse(GetItemImageData((int)itemId).image));
		}
		//アイテムのビック画像UVIDを取得
		public static int GetItemBigImageUVID(int itemId){
			return ItemData.GetItemIconBigFromViewId(int.Parse(GetItemImageData(itemId).image));
		}
		//アイテムのビック画像UVIDを取得
		public static int GetItemBigImageUVID(ItemData.eItemId itemId){
			return ItemData.GetItemIconBigFromViewId(int.Parse(GetItemImageData((int)itemId).image));
		}
		
		/* アイテム情報 */
		//持っているアイテムのインデックスを取得
		private static int GetItemIndex(int itemId){
			// Index of the first owned-item entry with that id, or INVALID_INDEX when there is no
			// match or no personal item data.
			if(mPersonalItem == null){
				return INVALID_INDEX;
			}
			
			for(int loop = 0; loop < mPersonalItem.personalItemList.Length; loop++){
				if(mPersonalItem.personalItemList[loop].itemId == itemId){
					return loop;
				}
			}
			
			return INVALID_INDEX;
		}
		
		// アイテム所持数の取得
		public static int GetItemCount(int itemId){
			// Items that are not owned report 0 rather than an error.
			int index = GetItemIndex(itemId);
			if(index == INVALID_INDEX){
				return 0;
			}
			return mPersonalItem.personalItemList[index].possessionNum;
		}
		public static int GetItemCount(ItemData.eItemId itemId){
			return GetItemCount((int)itemId);
		}
		
		// アイテム売却価格取得
		public static int GetItemSellPrice(int itemId){
			// Unknown items report a sell price of 0.
			int index = GetItemIndex(itemId);
			if(index == INVALID_INDEX){
				return 0;
			}
			return mPersonalItem.personalItemList[index].sellPrice;
		}
		public static int GetItemSellPrice(ItemData.eItemId itemId){
			return GetItemSellPrice((int)itemId);
		}
		
		/* 商品情報 */
		// 商品情報の取得
		public static TabProductInfo GetProductData(int _productId) {
			// Searches the unfiltered shop lists in the order classic, popular, useful, sale. Each
			// match overwrites the previous one, so a product listed in several tabs returns its
			// sale entry. It returns null when nothing matches or no shop data exists.
			if (mShopData == null) {
				ComDebugLog.LogWarning("empty ShopData");
				return null;
			}
			
			TabProductInfo tmpTabProductInfo = null;
			
			if( mShopData.classicItemList != null){
				for (int i = 0; i < mShopData.classicItemList.Length;  i++) {
					if(mShopData.classicItemList[i].productId == _productId) {
						tmpTabProductInfo = mShopData.classicItemList[i];break;
					}
				}
			}
			
			if(mShopData.popularItemList != null){
				for (int i = 0; i < mShopData.popularItemList.Length;  i++) {
					if (mShopData.popularItemList[i].productId == _productId) {
						tmpTabProductInfo = mShopData.popularItemList[i];break;
					}
				}
			}
			
			if(mShopData.usefulItemList != null){
				for (int i = 0; i < mShopData.usefulItemList.Length;  i++) {
					if (mShopData.usefulItemList[i].productId == _productId) {
						tmpTabProductInfo = mShopData.usefulItemList[i];break;
					}
				}
			}
			
			if(mShopData.saleItemList != null){
				for (int i = 0; i < mShopData.saleItemList.Length;  i++) {
					if (mShopData.saleItemList[i].productId == _productId) {
						tmpTabProductInfo = mShopData.saleItemList[i];break;
					}
				}
			}
			
			return tmpTabProductInfo;
		}
		/// <summary>
		/// The item id is used directly as the product id.
		/// </summary>
		public static TabProductInfo GetProductDataFromItemId(ItemData.eItemId itemId){
			return GetProductData((int)itemId);
		}
		public static TabProductInfo GetProductDataFromItemId(int itemId){
			return GetProductData(itemId);
		}
		
		//商品の値段を取得
		public static int GetProductPrice(int _productId)
		{
			// Same overwrite order as GetProductData, so a sale entry's price takes precedence.
			// The result is 0 when there is no match or no shop data.
			int				price		= 0;
			
			if( mShopData == null){
				return price;
			}
			
			if( mShopData.classicItemList != null){
				for (int i = 0; i < mShopData.classicItemList.Length;  i++) {
					if(mShopData.classicItemList[i].productId == _productId) {
						price = mShopData.classicItemList[i].price;break;
					}
				}
			}
			
			if( mShopData.popularItemList != null ){
				for (int i = 0; i < mShopData.popularItemList.Length;  i++) {
					if (mShopData.popularItemList[i].productId == _productId) {
						price = mShopData.popularItemList[i].price;break;
					}
				}
			}
			
			if( mShopData.usefulItemList != null ){
				for (int i = 0; i < mShopData.usefulItemList.Length;  i++) {
					if (mShopData.usefulItemList[i].productId == _productId) {
						price = mShopData.usefulItemList[i].price;break;
					}
				}
			}
			
			if( mShopData.saleItemList != null ){
				for (int i = 0; i < mShopData.saleItemList.Length;  i++) {
					if (mShopData.saleItemList[i].productId == _productId) {
						price = mShopData.saleItemList[i].price;break;
					}
				}
			}
			return price;
		}
		
		// アイテムIDから値段を取得
		public static int GetItemPrice(ItemData.eItemId itemId){
			return GetProductPrice((int)itemId);
		}
		public static int GetItemPrice(int itemId){
			return GetProductPrice(itemId);
		}
		
		//商品の名前を取得
		public static string GetProductName(int _productId) {
			// Unlike price and product lookups, the first match wins here, in the order classic,
			// popular, useful, sale. After that come the owned items. Missing names log a warning
			// and return an empty string.
			if(mShopData != null){
				if(mShopData.classicItemList != null){
					for (int i = 0; i < mShopData.classicItemList.Length;  i++) {
						if (mShopData.classicItemList[i].productId == _productId) {
							return mShopData.classicItemList[i].productName;
						}
					}
				}
				
				if(mShopData.popularItemList != null){
					for (int i = 0; i < mShopData.popularItemList.Length;  i++) {
						if (mShopData.popularItemList[i].productId == _productId) {
							return mShopData.popularItemList[i].productName;
						}
					}
				}
				
				if(mShopData.usefulItemList != null){
					for (int i = 0; i < mShopData.usefulItemList.Length;  i++) {
						if (mShopData.usefulItemList[i].productId == _productId) {
							return mShopData.usefulItemList[i].productName;
						}
					}
				}
				
				if(mShopData.saleItemList != null){
					for (int i = 0; i < mShopData.saleItemList.Length;  i++) {
						if (mShopData.saleItemList[i].productId == _productId) {
							return mShopData.saleItemList[i].productName;
						}
					}
				}
			}
			if(mPersonalItem != null && mPersonalItem.personalItemList != null){
				for(int i = 0; i < mPersonalItem.personalItemList.Length; i++){
					if(mPersonalItem.personalItemList[i].itemId == _productId){
						return mPersonalItem.personalItemList[i].itemName;
					}
				}
			}
			
			ComDebugLog.LogWarning("empty ProductName : " + _productId);
			return string.Empty;
		}
		// アイテムIDから商品名を取得
		public static string GetItemName(ItemData.eItemId itemId){
			return GetProductName((int)itemId);
		}
		public static string GetItemName(int itemId){
			return GetProductName(itemId);
		}
		
		//商品がセール中であるか
		public static bool GetProductSaleFlag(int _productId)
		{
			// True only when the product appears in the raw sale list.
			if(mShopData != null && mShopData.saleItemList != null){
				for (int i = 0; i < mShopData.saleItemList.Length;  i++) {
					if (mShopData.saleItemList[i].productId == _productId) {
						return true;
					}
				}
			}
			
			return false;
		}
		//買えるかどうか
		public static bool GetProductEnableBuy(int _productId)
		{
			// Answers from the filtered lists built by BuildShopData, so it stays false for every
			// product until that has run.
			if(mCurrentShopData != null){
				if(mCurrentShopData.classicItemList != null){
					for (int i = 0; i < mCurrentShopData.classicItemList.Length;  i++) {
						if(mCurrentShopData.classicItemList[i] != null && mCurrentShopData.classicItemList[i].productId == _productId) {
							return true;
						}
					}
				}
				
				if(mCurrentShopData.popularItemList != null){
					for (int i = 0; i < mCurrentShopData.popularItemList.Length;  i++) {
						if (mCurrentShopData.popularItemList[i] != null && mCurrentShopData.popularItemList[i].productId == _productId) {
							return true;
						}
					}
				}
				
				if(mCurrentShopData.usefulItemList != null){
					for (int i = 0; i < mCurrentShopData.usefulItemList.Length;  i++) {
						if (mCurrentShopData.usefulItemList[i] != null && mCurrentShopData.usefulItemList[i].productId == _productId) {
							return true;
						}
					}
				}
				
				if(mCurrentShopData.saleItemList != null){
					for (int i = 0; i < mCurrentShopData.saleItemList.Length;  i++) {
						if (mCurrentShopData.saleItemList[i] != null && mCurrentShopData.saleItemList[i].productId == _productId) {
							return true;
						}
					}
				}
			}
			
			return false;
		}
		public static bool GetItemEnableBuy(ItemData.eItemId itemId){
			return GetProductEnableBuy((int)itemId);
		}
		
		// 所持しているアイテムの種類数
		public static int GetPersonalItemCount(){
			// Counts only entries with possession above 0, so the zeroed tail that UseItem leaves
			// behind is not counted.
			int result = 0;
			
			if( mPersonalItem == null || mPersonalItem.personalItemList == null){
				return result;
			}
			
			for (int i = 0; i < mPersonalItem.personalItemList.Length;  i++) {
				if(mPersonalItem.personalItemList[i].possessionNum > 0) result++;
			}
			
			return result;
		}
		
		//アイテムの増加
		public static bool AddItemCount(int itemId, int count){
			// Returns false without changes when no personal list is cached. A new id gets an
			// array one entry longer, with the old entries copied in and the id and count written
			// into the last slot. A known id has its count increased in place.
			if( mPersonalItem == null || mPersonalItem.personalItemList == null){
				return false;
			}
			int index = GetItemIndex(itemId);
			if(index == INVALID_INDEX){
				PersonalItemInfo[] add = new PersonalItemInfo[mPersonalItem.personalItemList.Length + 1];
				for(int i=0; i < mPersonalItem.personalItemList.Length; i++){
					add[i] = mPersonalItem.personalItemList[i];
				}
				add[add.Length - 1].itemId = itemId;
				add[add.Length - 1].possessionNum = count;
				mPersonalItem.personalItemList = add;
			}else{
				mPersonalItem.personalItemList[index].possessionNum += count;
			}
			return true;
		}
		
		//アイテムを使用
		public static bool UseItem(int itemId, int count){
			// Subtracts count only from an entry that holds at least one unit. Any result of 0 or
			// below, including overshoot such as 2 owned minus 3, removes the entry.
			int index = GetItemIndex(itemId);
			if(index != INVALID_INDEX && mPersonalItem.personalItemList[index].possessionNum > 0){
				mPersonalItem.personalItemList[index].possessionNum -= count;
				if(mPersonalItem.personalItemList[index].possessionNum <= 0){
					// Removal shifts later entries left by one and zeroes the fields of the final
					// slot; the array keeps its length.
					int end = mPersonalItem.personalItemList.Length - 1;
					for(int i=index; i < end; i++){
						mPersonalItem.personalItemList[i] = mPersonalItem.personalItemList[i+1];
					}
					mPersonalItem.personalItemList[end].itemId = 0;
					mPersonalItem.personalItemList[end].minorClassification = 0;
					mPersonalItem.personalItemList[end].possessionNum = 0;
				}
				return true;
			}
			return false;
		}
		
		public static bool UseItem(int itemId){
			return UseItem(itemId, 1);
		}
		
		// 燃料弾薬
		public static void SetAmmoFuelTime(int ammoIncTime, int ammoRecoveryTime, int fuelIncTime, int fuelRecoveryTime){
			mAmmoIncTime = ammoIncTime;
			mAmmoRecoveryTime = ammoRecoveryTime;
			mFuelIncTime = fuelIncTime;
			mFuelRecoveryTime = fuelRecoveryTime;
			mAmmoFuelSetTime = (int)(Time.realtimeSinceStartup * 1000);
		}
		/// <summary>
		/// Seconds left until full, computed as the stored total minus the whole seconds elapsed
		/// since SetAmmoFuelTime, and never below 0.
		/// </summary>
		public static int GetAmmoRecoveryTime(){
			int rest = (int)(Time.realtimeSinceStartup * 1000 - mAmmoFuelSetTime) / RECOVERY_RATE_BASE;
			if(mAmmoRecoveryTime - rest <= 0){
				return 0;
			}
			return mAmmoRecoveryTime - rest;
		}
		/// <summary>
		/// With either timer at 0, it returns the user's stored ammo. Otherwise it derives the
		/// amount from the time left, counting any unit in progress as still missing.
		/// </summary>
		public static int GetAmmoCurrent(){
			if(mAmmoIncTime == 0 || mAmmoRecoveryTime == 0){
				return ComUser.ComUserGetAmmo();
			}
			// Subtracts the number of missing units, rounded up. For example, max 10, 300 seconds
			// per unit and 900 seconds left give (900 + 299) / 300 = 3, so 7 is returned; with 0
			// left, 10 is returned.
			int ammo = ComUser.ComUserGetAmmoMax() - (GetAmmoRecoveryTime() + mAmmoIncTime - 1) / mAmmoIncTime;
			if(ammo >= ComUser.ComUserGetAmmoMax()){
				return ComUser.ComUserGetAmmoMax();
			}
			return ammo;
		}
		/// <summary>
		/// Fuel counterpart of GetAmmoRecoveryTime, sharing the same set time.
		/// </summary>
		public static int GetFuelRecoveryTime(){
			int rest = (int)(Time.realtimeSinceStartup * 1000 - mAmmoFuelSetTime) / RECOVERY_RATE_BASE;
			if(mFuelRecoveryTime - rest <= 0){
				return 0;
			}
			return mFuelRecoveryTime - rest;
		}
		/// <summary>
		/// Same rounding as GetAmmoCurrent; for example, max 10, 300 seconds per unit and 99
		/// seconds left give 1 missing unit, so 9.
		/// </summary>
		public static int GetFuelCurrent(){
			if(mFuelIncTime == 0 || mFuelRecoveryTime == 0){
				return ComUser.ComUserGetFuel();
			}
			int fuel = ComUser.ComUserGetFuelMax() - (GetFuelRecoveryTime() + mFuelIncTime - 1) / mFuelIncTime;
			if(fuel >= ComUser.ComUserGetFuelMax()){
				return ComUser.ComUserGetFuelMax();
			}
			return fuel;
		}
		
		// 食料鋼鉄・ラグナ
		public static int GetFoodItemTimeCurrent(){
			if(ComUser.ComUserGetSeasonOffFlg()){
				return Math.Max(0, mFoodItemEndTime);
			}
			int remain = (int)(mFoodItemEndTime - ((Time.realtimeSinceStartup * 1000 - mResourceUpdateTime) / RECOVERY_RATE_BASE));
			return Math.Max(remain, 0);
		}
		public static int GetSteelItemTimeCurrent(){
			if(ComUser.ComUserGetSeasonOffFlg()){
				return Math.Max(0, mSteelItemEndTime);
			}
			int remain = (int)(mSteelItemEndTime - ((Time.realtimeSinceStartup * 1000 - mResourceUpdateTime) / RECOVERY_RATE_BASE));
			return Math.Max(remain, 0);
		}
		public static int GetRagniteItemTimeCurrent(){
			if(ComUser.ComUserGetSeasonOffFlg()){
				return Math.Max(0, mRagniteItemEndTime);
			}
			int remain = (int)(mRagniteItemEndTime - ((Time.realtimeSinceStartup * 1000 - mResourceUpdateTime) / RECOVERY_RATE_BASE));
			return Math.Max(remain, 0);
		}
		/// <summary>
		/// Unlike the food, steel and ragnite timers, the ammo and fuel item timers count from
		/// mAmmoFuelSetTime and ignore the season-off flag.
		/// </summary>
		public static int GetAmmoItemTimeCurrent(){
			int remain = (int)(mAmmoMaxItemEndTime - ((Time.realtimeSinceStartup * 1000 - mAmmoFuelSetTime) / RECOVERY_RATE_BASE));
			return Math.Max(remain, 0);
		}
		public static int GetFuelItemTimeCurrent(){
			int remain = (int)(mFuelMaxItemEndTime - ((Time.realtimeSinceStartup * 1000 - mAmmoFuelSetTime) / RECOVERY_RATE_BASE));
			return Math.Max(remain, 0);
		}
		
		/// <summary>
		/// Counts down from mResourceUpdateTime; a stored value of 0 or below returns 0 whatever
		/// the elapsed time.
		/// </summary>
		public static int GetCardStockMoveTime(){
			int remain = (int)(mCardStockMoveEndTime - ((Time.realtimeSinceStartup * 1000 - mResourceUpdateTime) / RECOVERY_RATE_BASE));
			if(mCardStockMoveEndTime <= 0){
				return 0;
			}
			return Math.Max(remain, 0);
		}
		
		// チャンス戦
		public static int GetChanceBattleInfoTimeCurrent(){
			if(ChanceBattleInfo == null)
			{
				return 0;
			}
			int remain = (int)(ChanceBattleInfo.endTime - ((Time.realtimeSinceStartup * 1000 - mChanceBattleInfoUpdateLocalTime) / RECOVERY_RATE_BASE));
			return remain < 0 ? 0 : remain;			
		}
		
		// イベント戦
		public static int GetEventBattleInfoTimeCurrent(){
			if(EventBattleInfo == null)
			{
				return 0;
			}
			int remain = (int)(EventBattleInfo.endTime - ((Time.realtimeSinceStartup * 1000 - mEventBattleInfoUpdateLocalTime) / RECOVERY_RATE_BASE));
			return remain < 0 ? 0 : remain;			
		}
		
		// 巨神獣
		public static int GetHugeBossBattleInfoTimeCurrent( int infoNo ){
			if( HugeBossInfoList == null ){
				return 0;
			}
			if( HugeBossInfoList.hugeBossInfoList.Length <= infoNo ){
				return 0;
			}
			if( HugeBossInfoList.hugeBossInfoList[infoNo] == null ){
				return 0;
			}
			int remain = (int)(HugeBossInfoList.hugeBossInfoList[infoNo].hugeBossAppearRemainTime - ((Time.realtimeSinceStartup * 1000 - mHugeBossBattleInfoUpdateLocalTime) / RECOVERY_RATE_BASE) );
			return remain < 0 ? 0 : remain;			
		}
		
		// 巨神獣合体残り時間取得
		public static int GetHugeBossComboRemainTime( int infoNo ){
			if( HugeBossInfoList == null ){
				return 0;
			}
			if( HugeBossInfoList.hugeBossInfoList.Length <= infoNo ){
				return 0;
			}
			if( HugeBossInfoList.hugeBossInfoList[infoNo] == null ){
				return 0;
			}
			int remain = (int)(HugeBossInfoList.hugeBossInfoList[infoNo].hugeBossComboRemainTime - ((Time.realtimeSinceStartup * 1000 - mHugeBossBattleInfoUpdateLocalTime) / RECOVERY_RATE_BASE) );
			return remain < 0 ? 0 : remain;			
		}
		
		/// <summary>
		/// Picks one menu badge from quests, chance battles, event battles and the huge-boss
		/// notice. REWARD and HELP outrank NEW, and EVENT replaces only NONE or NEW. HUGEBOSS is
		/// chosen only when no event battle is found, and then replaces any earlier result.
		/// </summary>
		public static eMissionStatus GetQuestMenuIconFlag()
		{
			eMissionStatus result = eMissionStatus.NONE;			

			//受注中のクエストチェック
			if( QuestList != null )
			{
				for( int loop = 0; loop < QuestList.Length; ++loop )
				{
					// Among active quests, status 3 sets REWARD. An unread quest sets NEW only
					// while nothing else is set, so it cannot replace REWARD.
					if( QuestList[loop].questStatus != 0 )
					{
						if( QuestList[loop].questStatus == 3 )
						{
							result = eMissionStatus.REWARD;
						}
						else if(QuestList[loop].readFlg == 0 && result == eMissionStatus.NONE)
						{
							result = eMissionStatus.NEW;
						}
					}
				}
			}

			//チャンス戦チェック
			if( mChanceBattleList != null && mChanceBattleList.battleList != null )
			{
				for( int loop = 0; loop < mChanceBattleList.battleList.Length; ++loop )
				{
					// Flag 2 entries with status 5 or 6 set HELP, replacing REWARD or NEW. Other
					// flag 2 entries set NEW only from NONE.
					if( mChanceBattleList.battleList[loop].flag == 2 )		// チャンスの場合のみ
					{
						if( mChanceBattleList.battleList[loop].status == 5 || mChanceBattleList.battleList[loop].status == 6 )		// 戦闘済みかクリアが終わってない場合
						{
							result = eMissionStatus.HELP;
						}
						else if( result == eMissionStatus.NONE )
						{
							result = eMissionStatus.NEW;
						}
					}
					else if(mChanceBattleList.battleList[loop].status == 0 && result != eMissionStatus.HELP)		//クリア報酬未取得
					{
						// For entries whose flag is not 2, status 0 sets REWARD unless HELP is
						// already set.
						result = eMissionStatus.REWARD;
					}
		
				}
			}
			
			// An event battle leaves HELP and REWARD in place and replaces NONE or NEW with EVENT.
			if( IsFindEventBattle() )
			{
				if( result != eMissionStatus.HELP && result != eMissionStatus.REWARD ){
					result = eMissionStatus.EVENT;
				}
			}
			else if(Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS) && IsHugeBossAppearNotice()){
				// Requires both Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS) and an active appearance notice.
				result = eMissionStatus.HUGEBOSS;
			}

			return result;
		}
		
		// カードパックグループの取得
		public static StrongholdNetCardPackGroup GetCardPackGroup(int groupId){
			// Returns the first group with the id, or null when no pack list is cached.
			if(mCardPackList == null || mCardPackList.groupList == null){
				return null;
			}
			
			for(int i = 0; i < mCardPackList.groupList.Length; i++){
				if(mCardPackList.groupList[i].id == groupId){
					return mCardPackList.groupList[i];
				}
			}
			
			return null;
		}
		
		// カードパックの取得
		public static StrongholdNetCardPack GetCardPack(int packId){
			// Searches every group's packs and returns the first pack with the id; groups without
			// a pack list are skipped.
			if(mCardPackList == null || mCardPackList.groupList == null){
				return null;
			}
			
			for(int i = 0; i < mCardPackList.groupList.Length; i++){
				StrongholdNetCardPackGroup group = mCardPackList.groupList[i];
				if(group.cardPackList != null){
					for(int j = 0; j < group.cardPackList.Length; j++){
						if(group.cardPackList[j].id == packId){
							return group.cardPackList[j];
						}
					}
				}
			}
			return null;
		}

		// カード名の取得
		public static string GetCardName(int id)
		{
			// Reads column 0 of the name table; an id at or past the number of rows returns an
			// empty string.
			string tmp = string.Empty;
			if( id < CardData2Import.m_CardNameStr.GetLength(0) )
			{
				tmp = CardData2Import.m_CardNameStr[id, 0];
			}
			return tmp;
		}
		
		// 戦闘開始用のフラグ解除
		public static void ResetBattleId(){
			// Sets the chance, huge-boss and continuation battle ids back to -1; the first two
			// resets also clear ReturnFromLog.
			ResetChanceBattleId();
			ResetHugeBossBattleId();
			ResetContinuationChanceBattleId();
		}
		// 戦闘開始用のフラグ解除
		public static void ResetChanceBattleId(){
			// Clearing ReturnFromLog along with the id keeps a stale log-return state from
			// applying to the next battle.
			mChanceBattleId = -1;
			ReturnFromLog = false;
		}
		public static void ResetContinuationChanceBattleId(){
			mContinuationChanceBattleId = -1;
		}

		public static void ResetHugeBossBattleId(){
			m_HugeBossBattleId = -1;
			ReturnFromLog = false;
		}
		
		// 戦闘開始用のフラグセット
		public static void SetNewChanceBattleId(long id){
			// Stores the id without validation; ResetChanceBattleId undoes it.
			mChanceBattleId = id;
		}
		
		/// <summary>
		/// Server-supplied maximum when SystemMax is cached; otherwise it logs a warning and
		/// returns the local fallback. The next four methods follow the same pattern.
		/// </summary>
		public static int GetSystemCardMaxNumMax(){
			if(mSystemMax != null){
				return mSystemMax.systemMaxCard;
			}
			
			ComDebugLog.LogWarning("GetSystemCardMaxNumMax:mSystemMaxNull.");
			
			return CARD_MAX_NUM_MAX;	// default
		}
		
		public static int GetSystemItemMaxNum(){				
			if(mSystemMax != null){
				return mSystemMax.systemMaxItem;
			}
			
			ComDebugLog.LogWarning("GetSystemItemMaxNum:mSystemMaxNull.");
			
			return ITEM_COUNT_MAX;	// default
		}
		
		public static int GetSystemTicketMaxNum(){				
			if(mSystemMax != null){
				return mSystemMax.systemMaxTicket;
			}
			
			ComDebugLog.LogWarning("GetSystemTicketMaxNum:mSystemMaxNull.");
			
			return TICKET_COUNT_MAX;	// default
		}
		
		public static int GetSystemConstructionQueueMax(){
			if(mSystemMax != null){
				return mSystemMax.systemMaxQueue;
			}
			
			ComDebugLog.LogWarning("GetSystemConstructionQueueMax:mSystemMaxNull.");
			
			return CONSTRUCTION_QUE_MAX;	// default
		}
		
		public static int GetSystemQuestOrderMax(){
			if(mSystemMax != null){
				return mSystemMax.systemMaxQuest;
			}
			
			ComDebugLog.LogWarning("GetSystemQuestOrderMax:mSystemMaxNull.");
			
			return QUEST_ORDER_MAX;	// default
		}
		
		/// <summary>
		/// Remaining headroom divided into CARD_MAX_UP_NUM steps, minus the items already owned.
		/// For example, (100 - 70) / 10 - 1 = 2. Integer division drops partial steps, and the
		/// result can be negative.
		/// </summary>
		public static int CardMaxUpItemAbleBuyCount(){
			return (GetSystemCardMaxNumMax() - ComUser.ComUserGetCardMaxNum()) / CARD_MAX_UP_NUM - (int)GetItemCount(ItemData.eItemId.CARD_MAX_UP);
		}
		
		/// <summary>
		/// True when any chance battle has eventFlag 1 and a status other than 0 or 7.
		/// </summary>
		public static bool IsFindEventBattle(){
			if(ChanceBattleList != null && ChanceBattleList.battleList != null){
				for(int i=0; i<ChanceBattleList.battleList.Length; ++i){
					if(ChanceBattleList.battleList[i].eventFlag == 1 && ChanceBattleList.battleList[i].status != 0 && ChanceBattleList.battleList[i].status != 7){
						return true;
					}
				}	
			}
			return false;
		}
		
		/// <summary>
		/// True when any current event reports IsEventBattle; null or empty event data gives false.
		/// </summary>
		public static bool IsEventBattle(){
			if( mCurrentEvent != null && mCurrentEvent.eventList != null && mCurrentEvent.eventList.Length > 0){
				for( int loop = 0; loop < mCurrentEvent.eventList.Length; loop++ ){
					if( mCurrentEvent.eventList[loop].IsEventBattle() ){
						return true;
					}
				}
			}
			return false;
		}

		public static bool IsEventHugeBossBattle(){
			if( mCurrentEvent != null && mCurrentEvent.eventList != null && mCurrentEvent.eventList.Length > 0){
				for( int loop = 0; loop < mCurrentEvent.eventList.Length; loop++ ){
					if( mCurrentEvent.eventList[loop].IsEventHugeBossBattle() ){
						return true;
					}
				}
			}
			return false;
		}
		
		public static bool IsEventCardPack(){
			if( mCurrentEvent != null && mCurrentEvent.eventList != null && mCurrentEvent.eventList.Length > 0){
				for( int loop = 0; loop < mCurrentEvent.eventList.Length; loop++ ){
					if( mCurrentEvent.eventList[loop].IsEventCardPack() ){
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Looks only at the first info entry and treats a picture id of 0 as no boss present.
		/// </summary>
		public static bool IsExistHugeBoss( ){
			if( HugeBossInfoList == null ){
				return false;
			}
			int		infoNo		= 0;
			HugeBossInfo info = HugeBossInfoList.hugeBossInfoList[infoNo];
			if( info == null ){
				return false;
			}
			
			if( info.hugeBossPictureId == 0 ){
				return false;
			}
			
			return true;
		}
		
		//討伐完了して、ログ消した状態になっているか
		public static bool IsDefeatHugeBoss( ){
			// With no list or no first entry it returns true. Otherwise it returns true only when
			// no boss is present and hugeBossLogList is non-empty, that is, when IsCoverHugeBoss
			// is false.
			if( HugeBossInfoList == null ){
				return true;
			}
			int		infoNo		= 0;
			HugeBossInfo info = HugeBossInfoList.hugeBossInfoList[infoNo];
			if( info == null ){
				return true;
			}
			
			if( IsExistHugeBoss() ){
				return false;
			}
			
			if( IsCoverHugeBoss() ){
				return false;
			}
			
			return true;
		}
		
		//ログを見せないようにするか
		public static bool IsCoverHugeBoss( ){
			// With no list or no first entry it returns true. It returns false while a boss is
			// present or any log entry exists, and true otherwise.
			if( HugeBossInfoList == null ){
				return true;
			}
			int		infoNo		= 0;
			HugeBossInfo info = HugeBossInfoList.hugeBossInfoList[infoNo];
			if( info == null ){
				return true;
			}
			
			if( IsExistHugeBoss() ){
				return false;
			}
			
			if( HugeBossInfoList.hugeBossLogList.Length > 0){
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Returns the battle whose id matches mEventBattleInfo.chanceBattleId, checked only when
		/// an event battle is found. Otherwise it returns a new empty ChanceBattleData, never null.
		/// </summary>
		public static ChanceBattleData GetEventBattleData(){
			if(ChanceBattleList != null && ChanceBattleList.battleList != null){
				if(IsFindEventBattle()){
					for(int i=0; i < ChanceBattleList.battleList.Length; ++i){
						if(ChanceBattleList.battleList[i].id == mEventBattleInfo.chanceBattleId){
							return ChanceBattleList.battleList[i];
						}
					}
				}
			}
			return new ChanceBattleData();
		}
		
		/// <summary>
		/// Checks for an event dialog without marking it read, unlike GetEventDialogInfo.
		/// </summary>
		public static bool CheckEventDialog(){
			if(GetReadEventDialogIndex() != -1){
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Returns the first event with images that is not yet marked read, and marks it. Repeated
		/// calls therefore step through such events one by one until none are left and an empty
		/// CurrentEventInfo comes back.
		/// </summary>
		public static CurrentEventInfo GetEventDialogInfo(){
			int index = GetReadEventDialogIndex();
			if(index != -1){
				SetReadEventDialog(mCurrentEvent.eventList[index].eventId);
				return mCurrentEvent.eventList[index];
			}
			return new CurrentEventInfo();
		}
		
		/// <summary>
		/// Stores the id in the first free slot and returns true. It returns false when the id is
		/// already stored or all eight slots are full. The scan stops at the first zero, so it
		/// relies on filled slots staying packed at the front.
		/// </summary>
		public static bool SetReadEventDialog(int eventId){
			for(int i=0; i<mEventDialogRead.Length; ++i){
				if(mEventDialogRead[i] == 0){
					mEventDialogRead[i] = eventId;
					return true;
				}
				if(mEventDialogRead[i] == eventId){
					return false;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Index of the first event that has at least one image and whose id is not in
		/// mEventDialogRead; -1 when there is none or no event data.
		/// </summary>
		private static int GetReadEventDialogIndex(){
			if(mCurrentEvent == null)
			{
				return -1;
			}
			
			if(mCurrentEvent.eventList != null){
				for(int i=0; i<mCurrentEvent.eventList.Length; ++i){
					if(mCurrentEvent.eventList[i].imageList != null && mCurrentEvent.eventList[i].imageList.Length > 0){
						bool isRead = false;
						for(int j=0; j<mEventDialogRead.Length; ++j){
							if(mEventDialogRead[j] == mCurrentEvent.eventList[i].eventId){
								isRead = true;
								break;
							}
						}
						if(isRead == false){
							return i;
						}
					}
				}
			}
			
			return -1;
		}
		
		/// <summary>
		/// True when any event with a non-empty image list reports IsEpisode.
		/// </summary>
		public static bool IsEpisodeButtonEnable()
		{
			if(mCurrentEvent == null)
			{
				return false;
			}
			
			if(mCurrentEvent.eventList != null)
			{
				for(int i = 0; i < mCurrentEvent.eventList.Length; ++i)
				{
					if(mCurrentEvent.eventList[i].imageList == null)
					{
						continue;
					}
					
					if(mCurrentEvent.eventList[i].imageList.Length <= 0)
					{
						continue;
					}
					
					if(mCurrentEvent.eventList[i].IsEpisode())
					{
						return true;
					}
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Uses the same selection as IsEpisodeButtonEnable but hands back the first matching
		/// event. It always assigns _out, to an empty CurrentEventInfo when there is no match.
		/// </summary>
		public static bool GetEpisodeDialogInfo(out CurrentEventInfo _out){
			if(mCurrentEvent == null)
			{
				_out = new CurrentEventInfo();
				return false;
			}
		
			if(mCurrentEvent.eventList != null){
				for(int i=0; i<mCurrentEvent.eventList.Length; ++i){
					if(mCurrentEvent.eventList[i].imageList == null || mCurrentEvent.eventList[i].imageList.Length <= 0)
					{
						continue;
					}
					
					if(mCurrentEvent.eventList[i].IsEpisode()){
						_out = mCurrentEvent.eventList[i];
						return true;
					}
					
				}
			}
			
			_out = new CurrentEventInfo();
			return false;
		}
		
		/// <summary>
		/// Requests the data each facility screen needs, chosen by type. A terminal refreshes every
		/// wood, steel and ragnite terminal and clears their RecvComplete flags so the screen waits
		/// for fresh replies. The shop requests sale, tab and personal lists. Training types
		/// request their effect.
		/// </summary>
		public static void SendNetFacilityDetail(FacilityBase facility){
			switch(facility.Type){
			case eFacilityType.FACILITY_TERMINAL:
				for(int i=0; i < mFacilityCount; i++){
					if(mFacilityList[i].Type == eFacilityType.FACILITY_TERMINAL_WOOD || 
							mFacilityList[i].Type == eFacilityType.FACILITY_TERMINAL_STEEL || 
							mFacilityList[i].Type == eFacilityType.FACILITY_TERMINAL_RAGNITE){
						mStrongholdNetMain.SendNetResourceDetail(mFacilityList[i].Id);
						mFacilityList[i].RecvComplete = false;
					}
				}
				break;
			case eFacilityType.FACILITY_WAREHOUSE:
				mStrongholdNetMain.SendNetCapacityInfo(facility.Id);
				break;
			case eFacilityType.FACILITY_CONTAINER:
				mStrongholdNetMain.SendNetGetStorageFacilityList(facility.Id);
				break;
			case eFacilityType.FACILITY_SHOP:
				mStrongholdNetMain.SendNetItemGetSaleList(facility.Id);
				mStrongholdNetMain.SendNetItemGetTabList();
				mStrongholdNetMain.SendNetItemGetPersonalList();
				break;
			default:
				if(IsFacilityTraining(facility.Type)){
					mStrongholdNetMain.SendNetTrainingGetEffect(facility.Id);
				}
				break;
			}
			
			// Warehouses get only the capacity request; every other type also requests the generic
			// facility detail.
			if(facility.Type != eFacilityType.FACILITY_WAREHOUSE){
				mStrongholdNetMain.SendNetFacilityDetail(facility.Id);
			}
		}
		
		/// <summary>
		/// Sends a request for the first event battle only, after clearing EventBattleInfo so stale
		/// info is not shown while the reply is pending.
		/// </summary>
		public static bool SendNetEventBattleInfo(){
			if(mCurrentEvent != null && mCurrentEvent.eventList != null){
				for(int i=0; i < mCurrentEvent.eventList.Length; ++i){
					if(mCurrentEvent.eventList[i].IsEventBattle()){
						ComStronghold.EventBattleInfo = null;
						ComStronghold.NetMain.SendNetEventBattleInfo(mCurrentEvent.eventList[i].eventId);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Requests huge-boss info for the first event flagged as a huge-boss battle and reports
		/// whether one was found.
		/// </summary>
		public static bool SendGetEventHugeBossBattleInfo(){
			if(mCurrentEvent != null && mCurrentEvent.eventList != null){
				for(int i=0; i < mCurrentEvent.eventList.Length; ++i){
					if(mCurrentEvent.eventList[i].IsEventHugeBossBattle()){
						ComStronghold.NetMain.SendGetHugeBossInfoList(mCurrentEvent.eventList[i].eventId);
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Uses the same IsEventHugeBossBattle test to choose which event's box gacha contents to
		/// request.
		/// </summary>
		public static bool SendGetBoxGachaContents(){
			if(mCurrentEvent != null && mCurrentEvent.eventList != null){
				for(int i=0; i < mCurrentEvent.eventList.Length; ++i){
					if(mCurrentEvent.eventList[i].IsEventHugeBossBattle()){
						ComStronghold.NetMain.SendGetBoxGachaContents(mCurrentEvent.eventList[i].eventId);
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Sends one warning-read request per info entry. It returns true when at least one entry
		/// exists and false for a missing or empty list.
		/// </summary>
		public static bool SendGetEventHugeBossWarningRead( ){
			if( HugeBossInfoList == null ){
				return false;
			}
			
			bool		ret		= false;
			for( int i = 0; i < HugeBossInfoList.hugeBossInfoList.Length; i++ ){
				ComDebugLog.Log("SendGetEventHugeBossWarningRead");
				HugeBossInfo info = HugeBossInfoList.hugeBossInfoList[i];
				ComStronghold.NetMain.SendSetHugeBossWarningRead( info.hugeBossId );
				ret = true;
			}
			return ret;
		}
		
		/// <summary>
		/// Sends a detail request for the first battle, card pack or power event. Around the send,
		/// the user's battle event number is set to -1 and then to that event's id.
		/// </summary>
		public static void SendNetEventBattleDetail(){
			if(mCurrentEvent != null && mCurrentEvent.eventList != null){
				for(int i=0; i < mCurrentEvent.eventList.Length; ++i){
					if(mCurrentEvent.eventList[i].IsEventBattle() || mCurrentEvent.eventList[i].IsEventCardPack() || mCurrentEvent.eventList[i].IsEventPower()){
						ComUser.ComUserSetBattleEventNo(-1);
						ComStronghold.NetMain.SendNetEventBattleDetail(mCurrentEvent.eventList[i].eventId);
						ComUser.ComUserSetBattleEventNo(mCurrentEvent.eventList[i].eventId);
						break;
					}
				}
			}
		}
		
		// プールガチャ用
		public static Owner2Card[] CreatePoolListToOwner2Card(){
			// Converts each pooled card record into an Owner2Card; PoolList must be cached with a
			// card list.
			int num = PoolList.tCardDtoList.Length;
			Owner2Card[] add = new Owner2Card[num];
			
			for(int i=0; i < num; i++){
				add[i] = new Owner2Card();
				cardList data = PoolList.tCardDtoList[i];
				add[i].m_Id                = data.tCardId;
				add[i].m_Exp               = data.cardExp;
				add[i].m_RockFlg           = data.cardGardFlg == 0 ? false : true;
				add[i].m_CardTime          = data.cardGetTime;
				add[i].m_Param[0]          = data.mCardId;
				add[i].m_Param[1]          = data.cardLevel;
				add[i].m_Param[2]          = data.orderId;
				add[i].m_Param[3]          = data.orderLevel;
				add[i].m_Param[4]          = data.potentialId;
				add[i].m_Param[5]          = data.potentialLevel;
				add[i].m_Param[6]          = data.assistId;
				add[i].m_Param[7]          = data.assistLevel;
				add[i].m_Param[8]          = data.friendCharaId1;
				add[i].m_Param[9]          = data.friendCharaId2;
				add[i].m_Param[10]         = data.friendCharaId3;
				// The branch rank is stored one lower than the server value, so 1 becomes 0. A
				// nonzero guard flag becomes a locked card.
				add[i].m_Param[11]         = data.cardBranchRank - 1;
				add[i].m_Param[12]         = data.cardLimitBreakFlg;
				
				// Called after all parameter slots are filled, so anything it derives sees the
				// complete data.
				add[i].SetParamUpdate2();
			}
			
			return add;
		}
		
		/// <summary>
		/// Clears navigation state for a fresh flow, including division and arena sequence
		/// positions. Unlike Reset, it leaves the init flags and the event-dialog read list alone.
		/// </summary>
		public static void FlowReset(){
			ReturnFromDeckEditToWorldMap = false;
			ReturnToQuestEvent = false;
			ReturnToCardListFromStock = false;
			ReturnToProfile = -1;
			GlobalMenuSelectScene = ComGMenu.eScene.NONE;
			
			// 師団
			ComDivision.Seq = ComDivision.eDivSeq.MAIN_MENU;
			// 闘技場
			ComArena.ReturnToArenaInfo = false;
			ComArena.Seq = ComArena.eSequence.MAIN;
			ComArena.ScrollIndex = 0;
		}
		
		/// <summary>
		/// Patches the default skin once; the flag is set only when the helper reports success.
		/// </summary>
		public static void InitDefaultGUISkin()
		{
			if( !IsInitSetDefaultGUISkin )
			{
				if( _InitDefaultGUISkin() )
				{
					IsInitSetDefaultGUISkin = true;
				}
			}
		}
		
		/// <summary>
		/// Swaps the default skin's vertical scrollbar and thumb backgrounds for textures from
		/// entries 9 and 10 of the card pack open info container. GUI.skin is only usable inside
		/// OnGUI, so this has to run there.
		/// </summary>
		private static bool _InitDefaultGUISkin()
		{
			GUISkin tmpDefSkin = GUI.skin;
			// Assigning null makes GUI.skin return Unity's default skin, so the following edits
			// change that default rather than the active custom skin.
			GUI.skin = null;
			var dataContainer = Common.GetResources().Container(UnityResources.eType.CARD_PACK_OPEN_INFO);
			{
				GUIStyleState scroll = new GUIStyleState();
				Texture2D		mTex = dataContainer.Data(9).Load(string.Empty) as Texture2D;
				scroll.background = mTex;
				GUI.skin.verticalScrollbar.normal = scroll;
			}
			{
				GUIStyleState thumb  = new GUIStyleState();
				Texture2D		mTex = dataContainer.Data(10).Load(string.Empty) as Texture2D;
				thumb.background = mTex;
				GUI.skin.verticalScrollbarThumb.normal = thumb;
			}
			// Restores the caller's skin after editing the default one.
			GUI.skin = tmpDefSkin;
			return true;
		}
		
		// 巨神獣のワーニングが出るか
		public static bool IsHugeBossAppearWarning()
		{
			// False while no appearance notice is cached; otherwise true only for warningFlag 1.
			if( m_HugeBossAppearNotice == null ) return false;
			return (m_HugeBossAppearNotice.warningFlag == 1);
		}
		
		// 巨神獣の告知があるか
		public static bool IsHugeBossAppearNotice(){
			if( m_HugeBossAppearNotice == null ) return false;
			return (m_HugeBossAppearNotice.hugeBossAppearNotice == 1);
		}
		
		// 巨神獣のバトルIDを取得する
		public static long GetHugeBossBattleId(){
			// Reads the first info entry only; -1 when no info list is cached.
			if( m_HugeBossInfoList == null ) return -1;
			int		infoNo		= 0;
			return m_HugeBossInfoList.hugeBossInfoList[infoNo].hugeBossBattleId;
		}
		
		/// <summary>
		/// True when any reward from the last box gacha purchase has a nonzero win flag; a purchase
		/// result must be cached.
		/// </summary>
		public static bool IsWinBoxGacha(){
			for(int i= 0; i < m_BoxGachaBuy.boxGachaRewardList.Length; i++){
				if(m_BoxGachaBuy.boxGachaRewardList[i].boxGachaWinFlg != 0){
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Screen to keep or return to, stored in mKeepSeq; NONE is 0 and the rest follow in order.
		/// </summary>
		public enum eKeepSeq
		{
			NONE						= 0,
			WORLD_MAP					,
			RANKING_ALL					,
			PROFILE						,
			MESSAGE						,
			ARENA_RANKING_ALL			,
		}
		
		static ComStronghold.eKeepSeq mKeepSeq = eKeepSeq.NONE;
		

		public static eKeepSeq KeepSeq
		{
			get { return ComStronghold.mKeepSeq; }
			set { ComStronghold.mKeepSeq = value; }
		}

		// プロフィールへ戻った後に開く画面（ReturnToProfileSubSequence、0 はなし）
		public enum EReturnToProfileSubSquence
		{
			JOIN_PERMIT = 1,
			MEMBER_LIST,
		}

		// サーバーの結果コード（RecvResult）
		public static class RECV_RES
		{
			/// <summary>
			/// Named server result codes; 0 means no error.
			/// </summary>
			public const int ID_ST_COM_NOERROR = 0;
			public const int ID_ST_CH_ALREADY_END = 327;
			public const int ID_ST_CH_EVENT_PERIOD_END_BEFORE_STOPPED = 328;
			public const int ID_ST_CH_COMMENT_NUMBER_IS_OVER = 329;
		}

		// 購入数の上限が決まっているカードパックのID
		public enum eCardPackType
		{
			NORMAL = 1,
			GOLD,
			FRIEND,
		}
	}
}
