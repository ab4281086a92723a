/*
 * Runs a quest-detail screen as a polled state machine. The constructor registers every Flash
 * animation, embedded image and score display on the shared FlashUI. The owner then calls Update
 * each frame, which dispatches on mUISequence to one handler per dialog or server wait. Each
 * handler reads MenuDialog_Base or ComStronghold.ItemDialog results, network queue counts and the
 * fuel balance to decide when to start a chance battle, huge-boss battle or story, and exposes the
 * outcome through NextUISequence. mSubSequence is one step counter shared by all handlers, and
 * Destroy releases the Flash handles and messages.
 */
using UnityEngine;
using nsFormation;
using nsResource;
using nsBattle2;
using nsStronghold;
using nsNet;

public partial class StrongholdQuestDetail
{
	/// <summary>
	/// Values a caller can compare against for the outcome of a button press.
	/// </summary>
	public enum eResult //!< ボタンセット.
	{
		NONE,		//!< なにもされていない
		PRESS_OK,	//!< 進む
		PRESS_EXTERNAL_STOP, //!< 内部遷移以外のUI処理停止.
	};

	public enum eNextUISequence
	{
		UISEQUENCE_NONE,		//!< 処理終了.
		UISEQUENCE_RETURN,		//!< 戻る.
		UISEQUENCE_BATTLE_2ND,	//!< 2クエストへ進む.
		UISEQUENCE_QUEST,	//!< クエストモードチェンジ
		UISEQUENCE_CHANCE_BATTLE,	//!< チャンスバトルへ進む.
		UISEQUENCE_STORY,	//!< ストーリー再生へ進む.
		UISEQUENCE_STORY_BATTLE,	//!< ストーリーバトルへ進む.
		UISEQUENCE_MAIN,			//!< クエスト一覧へ戻る.
		UISEQUENCE_CLOSE,			//!< 閉じる.
		UISEQUENCE_PROFILE,			//!< プロフィールへ進む.
		UISEQUENCE_STORYEDITDECK,	//!< ストーリー用デッキ編成へ進む.
		UISEQUENCE_GLOBALMENU,		//!< グローバルメニュー.
		UISEQUENCE_HUGEBOSS,		//!< 巨大ボスへ進む.
		UISEQUENCE_CONTINUATIONBOSS,	//!< 続きのボスへ進む.
		/// <summary>
		/// UISEQUENCE_INVALID and OFF are aliases with the same value 0 as UISEQUENCE_NONE, so
		/// testing against any of the three is one test, and a switch cannot list more than one of
		/// them as separate cases.
		/// </summary>
		UISEQUENCE_INVALID	= UISEQUENCE_NONE,	//!< 遷移なし.
		OFF					= UISEQUENCE_NONE,	//!< 遷移なし.
	};

	/// <summary>
	/// The members have values 0 to 2, while UpdateDialogFuel stores a cost of 1 to 3 in ComUser,
	/// so the cost is not the cast enum value: FUEL_2 is 1 here but sets cost 2.
	/// </summary>
	public enum eFuelType
	{
		FUEL_1,	//!< フュル消費1.
		FUEL_2, //!< フュル消費2.
		FUEL_3,	//!< フュル消費3.
	}
	
	/// <summary>
	/// Explicit values 0 to 13 keep each member stable if members are reordered.
	/// </summary>
	public enum eStoryListAnmType
	{
		NONE = 0,
		PRESS = 1,
		FADE = 2,
		SELECT = 3,
		SELECT_ADV = 4,
		NEW = 5,
		CHANCE_TITLE = 6,
		CHANCE_ADV = 7,
		ADV_TEXT = 8,
		ADV_BG = 9,
		ADV_FIG = 10,
		DESCRIPTION = 11,
		CHANCE_NEW = 12,
		COUNTER_DESC = 13
	}
	
	enum eStroyReadStatus
	{
	    eStroyReadStatus_FALSE = 0,
	    eStroyReadStatus_TRUE,
	    eStroyReadStatus_WAIT,
		eStroyReadStatus_TOUCHWAIT,
	};
	
	/// <summary>
	/// CHANCE_MESSAGE_INFO_LINE sets the length of both mMessageLog and mMessageLogSub, which the
	/// constructor builds as 7 Message objects each.
	/// </summary>
	const int	REWARD_INFO_LINE			= 6;
	const int	CHANCE_MESSAGE_INFO_LINE	= 7;

	const int	CHANCE_MESSAGE_INFO_TIME_X		= 316;
	const int	CHANCE_MESSAGE_INFO_X			= 396;
	const int	CHANCE_MESSAGE_INFO_Y			= 179;
	const int	CHANCE_MESSAGE_INFO_HEIGHT		= 27;
	const int	CHANCE_MESSAGE_INFO_REWARD_TITLE_X	= 316;
	const int	CHANCE_MESSAGE_INFO_REWARD_X		= 346;
	const int	CHANCE_MESSAGE_INFO_AMMOUNT_X	= 512;
	
	const int	CHANCE_TITLE_X		= 400;
	const int	CHANCE_TITLE_Y		= 101;
	const int	CHANCE_STATUS_X		= 400;
	const int	CHANCE_STATUS_Y		= 137;
	
	const int	QUEST_TITLE_X		= 400;
	const int	QUEST_TITLE_Y		= 96;
	const int	QUEST_REWARD_X		= 103;
	const int	QUEST_REWARD_Y		= 130;
	const int	QUEST_ORDER_X		= 103;
	const int	QUEST_ORDER_Y		= 155;
	
	/// <summary>
	/// Every handle in mAnmList and mScoreList was issued by this FlashUI instance, so SetPos,
	/// ReplaceImage* and ClearData calls must all go through it.
	/// </summary>
	private FlashUI						mFlashUI					= null;

	private eNextUISequence				mNextUISequence				= eNextUISequence.UISEQUENCE_NONE;

	/// <summary>
	/// Handles returned by SetData, indexed by anmEnum. Its length comes from anmEnum.NUM, which is
	/// eAnm.ANM_NUM. BODY9 and BODY10 are filled only when PROG_OPEN_BIG_BOSS is open, so otherwise
	/// those slots keep 0.
	/// </summary>
	private int[]						mAnmList					= null;									//!< アニメリスト.
	/// <summary>
	/// Source animation IDs read by position: entry n is loaded into mAnmList slot n of anmEnum, so
	/// reordering anmEnum without this array loads the wrong animation. The four MATERIAL_COLOR_RED
	/// entries give MATERIAL_1 to MATERIAL_4 four separate instances of one animation.
	/// </summary>
	int[] mAnm = new int[] {
		(int)nsCOMMON.common_anm_data.SCRIPT_COMMON_BG_PICTURE_FINISH,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_2,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_4,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_4,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_EVENT_HUGE2,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_4,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_3,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_3_2,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_3_3,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_4_2,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_4_2,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_2_3,
		(int)nsQUEST.quest_anm_data.QUEST_STORY_TUTORIAL,
		(int)nsFORMATION_COMBTN.formation_comBtn_anm_data.SELECT_COLOR_FLASH,
		(int)nsFORMATION_EDITDECK.formation_editDeck_anm_data.MATERIAL_COLOR_RED,
		(int)nsFORMATION_EDITDECK.formation_editDeck_anm_data.MATERIAL_COLOR_RED,
		(int)nsFORMATION_EDITDECK.formation_editDeck_anm_data.MATERIAL_COLOR_RED,
		(int)nsFORMATION_EDITDECK.formation_editDeck_anm_data.MATERIAL_COLOR_RED,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_4_2,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_4_2,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_3,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_3,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_4,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_3_3,
		(int)nsQUEST.quest_anm_data.QUEST_CHALLENGE_BTN_3_2,
	};

	/// <summary>
	/// Score handles from SetScoreData or SetScoreDataAddMark, indexed by scoreEnum.
	/// </summary>
	private int[]						mScoreList					= null;									//!< スコアリスト

	/// <summary>
	/// Score label IDs read by scoreEnum position; the 7 entries match scoreEnum.NUM, so adding a
	/// scoreEnum member needs an entry here in the same place.
	/// </summary>
	int[] mScore = new int[] {
		(int)nsQUEST.quest_anm_data.BODY_PROG_WARNING_TIME_POS_X,
		(int)nsQUEST.quest_anm_data.BODY_PROG_WARNING_TIME_POS_Y,
		(int)nsQUEST.quest_anm_data.EVENT_AREA_CHALLENGE_TOTAL_MARU,
		(int)nsQUEST.quest_anm_data.EVENT_AREA_CHALLENGE_TOTAL_BATU,
		(int)nsQUEST.quest_anm_data.EVENT_AREA_LIMIT_ATTEND,
		(int)nsQUEST.quest_anm_data.CHARA_SELECT_PERSONALITY_POS_X,
		(int)nsQUEST.quest_anm_data.CHARA_SELECT_PERSONALITY_POS_Y
	};

	enum eUISequence										//!< UIシーケンス.
	{
		UISEQUENCE_MAIN,									//!< メイン.
		UISEQUENCE_EXTERNALSTOP,							//!< 内部遷移以外のUI処理停止.
		UISEQUENCE_DIALOG_FUEL,								//!< ダイアログ表示.
		UISEQUENCE_DIALOG_READY,							//!< ダイアログ表示.
		UISEQUENCE_DIALOG_READY_STORY,						//!< ダイアログストーリー用表示.
		UISEQUENCE_DIALOG_OK_RETURN,						//!< ダイアログ表示(戻る).
		UISEQUENCE_DIALOG_REWARD_WAIT,						//!< ダイアログ表示(報酬受け取り).
		UISEQUENCE_DIALOG_REWARD_WAIT_STORY,				//!< ダイアログ表示(報酬受け取りストーリー).
		UISEQUENCE_DIALOG_OK,								//!< ダイアログ表示.
		UISEQUENCE_NORMAL_WAIT,								//!< クエスト表示サーバ待ち.
		UISEQUENCE_CHANCE_WAIT,								//!< チャンス表示サーバ待ち.
		UISEQUENCE_STORY_WAIT,								//!< ストーリー表示サーバ待ち.
		UISEQUENCE_STORY_START_WAIT,						//!< ストーリー開始サーバ待ち.
		UISEQUENCE_SELECT_STORY_DIALOG_WAIT,				//!< ストーリー選択ウェイト.
		UISEQUENCE_GLOBALMENU,								//!< グローバルメニュー.
		UISEQUENCE_DIALOG_HELP_WAIT,						//!< ヘルプダイアログ表示に入る前のウェイト.
		UISEQUENCE_DIALOG_HELP,								//!< ヘルプダイアログ表示	.
		UISEQUENCE_RANKUP,									//!< ランクアップ表示.
	}
	/// <summary>
	/// Current state for the Update dispatch. Most handlers set it back to UISEQUENCE_MAIN and call
	/// SetButtonEnableAll(true) when their dialog ends.
	/// </summary>
	private eUISequence					mUISequence					= eUISequence.UISEQUENCE_MAIN;			//!< UIシーケンス.

	/// <summary>
	/// Step counter inside the current mUISequence handler. All handlers share it, so a value left
	/// behind by one state is what the next state starts from.
	/// </summary>
	private int							mSubSequence				= 0;									//!< サブシーケンス.

	private bool						mRewardForceFlag			= false;								//!< 領域解放強制フラグ.

	/// <summary>
	/// Sized eMessage.MSG_NUM. Every element is created in the constructor and released in Destroy.
	/// </summary>
	private Message[]					mMessage					= null;		//!< メッセージ表示.可能であればString.Formatで対応.

	private Message[]					mMessageLogSub				= null;		//!< 詳細メッセージログ表示.可能であればString.Formatで対応.
	private Message[]					mMessageLog					= null;		//!< 詳細メッセージログ表示.可能であればString.Formatで対応.
	private Message						mMessageRankupMessage		= null;		//!< ランクアップ時のメッセージ.

	private string[]					mStoryMissionDesc			= null;		//!< ストーリーミッション条件メッセージ.

	private int							mMessageLogLineCount		= 0;		//!< メッセージログ行数.
	private int							mRewardLogLineCount			= 0;		//!< 報酬ログ行数.

	private ScrollUI2					mScrollUI					= null;		//!< スクロールUI.

	private GuiMessage					mGUIMessage					= null;		//!< 汎用ダイアログ.

	private nsGUI.ScrollGUI				mGUIScroll					= null;		//!< スクロールデータ.

	/// <summary>
	/// Default FUEL_3 is assigned again in the constructor. UpdateDialogFuel changes it together
	/// with ComUser's fuel cost and the fuel circle image, so the three stay consistent only when
	/// changed there.
	/// </summary>
	private eFuelType					mFuelType					= eFuelType.FUEL_3;					//!< 消費フュル数.

	//! クエストモード.
	public enum eQuestType
	{
 		CHANCE,			//!< チャンス.
 		NORMAL,			//!< ノーマル.
 		EVENT,			//!< イベント.
		LIMITED,		//!< リミテッド.
 		STORY,			//!< ストーリー.
		HUGE_EVENT,		//!< 巨大ボス.
	};
	/// <summary>
	/// Chooses the branch in UpdateDialogRewardWait: CHANCE marks the chance battle list and sends
	/// chance-battle requests, and any other type sends quest-progress requests. ChangeQuestType is
	/// re-run with it to refresh the screen.
	/// </summary>
	private eQuestType					mQuestType					= eQuestType.CHANCE;					//!< クエストタイプ.
	/// <summary>
	/// Sent with SendNetSetQuestProgress when a non-chance reward is claimed.
	/// </summary>
	private int							mQuestId					= 0;					//!< クエストID.
	
	//! タブ.
	public enum eTab
	{
		LOG,			//!< ログ.
		REWARD,			//!< 報酬.
		MISSION,		//!< ミッション.
		BATTLE,			//!< バトル.
		MAX,
 		/// <summary>
 		/// CHANCE and STORY alias LOG (0) and MISSION (2), so MAX stays 4, the count of distinct
 		/// tabs, and the default mSelectTab of CHANCE is LOG.
 		/// </summary>
 		CHANCE	= LOG,		//!< チャンス.
 		STORY	= MISSION,	//!< ストーリー.
	};

	/// <summary>
	/// Copied into ComStronghold.ChanceBattleId before a chance battle starts, and sent with the
	/// chance reward and info requests.
	/// </summary>
	private long						mChanceBattleId				= 0;					//!< チャンスバトル番号.
	private eTab						mSelectTab					= eTab.CHANCE;			//!< 選択タブ
	/// <summary>
	/// Used as the index into ChanceBattleList.battleList, as the story passed to ComStory.Play,
	/// and for GetQuestRewardString, so it must be valid for whichever of these the current quest
	/// type reaches.
	/// </summary>
	private int							mQuestIndex					= 0;					//!< クエスト
	private int							mQuestStatus				= 0;					//!< クエストステータス
	
	private int[]						mSortedQuestList			= null;						//!< クエスト並び順序.
	private int							mSortedQuestCount			= 0;						//!< クエスト数.
	private int							mSortedQuestIndex			= 0;						//!< 序列番号.
	
	private int							mCharacterId				= 0;						//!< キャラクタID反映.
	
	private bool						mCharacterChanceInit		= true;						//!< キャラクタON/OFF一回のみ.
	
	private bool						mHelpDivisionFlag			= false;					//!< ヘルプダイアログで拘束場所を表示しているかどうか
	public GUISkin						mGUISkin					= null;						//!< スキン
	private string						mToolTipString				= null;						//!< ツールチップ表示文言.
	
	private bool						mForceUpdateLogFlag			= false;					//!< ログを強制的に更新するフラグ.

	private short[]					mCharacterTexReadStatus		= null;
	private int[]						mCharacterTexReadReq		= null;
	
	private int						mSelectAdvIndex				= 0;					//!< 進行中のループストーリー.
	/// <summary>
	/// Driven by Update only while mUISequence is UISEQUENCE_SELECT_STORY_DIALOG_WAIT; when it ends
	/// it calls onEndSelectAdv, registered in the constructor.
	/// </summary>
	private StrongholdSelectStoryDialog			mSelectStoryDialog			= null;					//!< 繰り返し再生されているストーリーを選択するためのダイアログ.
	
	/// <summary>
	/// When PROG_OPEN_BIG_BOSS is open, this picks UpdateHugeBoss over UpdateEvent and makes
	/// UpdateDialogReady start the huge-boss battle with mHugeBossBattleId instead of the chance
	/// battle.
	/// </summary>
	private bool						mIsHugeBossLog					= false;
	/// <summary>
	/// -1 is the value before any huge-boss battle is chosen; the constructor sets it again.
	/// </summary>
	private long						mHugeBossBattleId				= -1;
	
	private bool						mIsRankUp						= false;
	
	/// <summary>
	/// Builds all display state in a fixed order. Every animation is created with SetData before
	/// any SetPos, ReplaceImage* or score call uses its handle. MATERIAL_0 to MATERIAL_4 must exist
	/// before ReplaceImageAnime embeds them into BODY, and BODY must exist before the score
	/// displays attach to it.
	/// </summary>
	public StrongholdQuestDetail()
	{
		//! フラッシュ情報取得.
		mFlashUI	= nsCommon.Common.RefFlashUI();

		//! アニメリスト
		mAnmList	= new int[(int)anmEnum.NUM];
		// Each slot takes its source ID from mAnm at the same index, the AnmList table of the
		// namespace that ID belongs to, and a depthEnum pack as the third argument.
		mAnmList[(int)anmEnum.BG]				= mFlashUI.SetData(mAnm[(int)anmEnum.BG],		nsCOMMON.common_anm_data.AnmList, (int)depthEnum.BG2);
		mAnmList[(int)anmEnum.BODY]				= mFlashUI.SetData(mAnm[(int)anmEnum.BODY],		nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.BODY2]			= mFlashUI.SetData(mAnm[(int)anmEnum.BODY2],	nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.BODY3]			= mFlashUI.SetData(mAnm[(int)anmEnum.BODY3],	nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.BODY4]			= mFlashUI.SetData(mAnm[(int)anmEnum.BODY4],	nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY1);
		mAnmList[(int)anmEnum.CHANCE_BG]		= mFlashUI.SetData(mAnm[(int)anmEnum.CHANCE_BG],		nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.CHANCE_WINDOW]		= mFlashUI.SetData(mAnm[(int)anmEnum.CHANCE_WINDOW],		nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.STORY_ADD_1]		= mFlashUI.SetData(mAnm[(int)anmEnum.STORY_ADD_1],		nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.STORY_ADD_2]		= mFlashUI.SetData(mAnm[(int)anmEnum.STORY_ADD_2],		nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.STORY_ADD_3]		= mFlashUI.SetData(mAnm[(int)anmEnum.STORY_ADD_3],		nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.STORY_MISSION]		= mFlashUI.SetData(mAnm[(int)anmEnum.STORY_MISSION],		nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.STORY_MISSION_WINDOW]		= mFlashUI.SetData(mAnm[(int)anmEnum.STORY_MISSION_WINDOW],		nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.MENU_STORY_TUTORIAL]		= mFlashUI.SetData(mAnm[(int)anmEnum.MENU_STORY_TUTORIAL],		nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY0);
		mAnmList[(int)anmEnum.MATERIAL_0]			= mFlashUI.SetData(mAnm[(int)anmEnum.MATERIAL_0],		nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, (int)depthEnum.BODYOBJ00);
		mAnmList[(int)anmEnum.MATERIAL_1]			= mFlashUI.SetData(mAnm[(int)anmEnum.MATERIAL_1],		nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList, (int)depthEnum.BODYOBJ01);
		mAnmList[(int)anmEnum.MATERIAL_2]			= mFlashUI.SetData(mAnm[(int)anmEnum.MATERIAL_2],		nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList, (int)depthEnum.BODYOBJ01);
		mAnmList[(int)anmEnum.MATERIAL_3]			= mFlashUI.SetData(mAnm[(int)anmEnum.MATERIAL_3],		nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList, (int)depthEnum.BODYOBJ01);
		mAnmList[(int)anmEnum.MATERIAL_4]			= mFlashUI.SetData(mAnm[(int)anmEnum.MATERIAL_4],		nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList, (int)depthEnum.BODYOBJ01);
		mAnmList[(int)anmEnum.BODY5]			= mFlashUI.SetData(mAnm[(int)anmEnum.BODY5],			nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		mAnmList[(int)anmEnum.BODY6]			= mFlashUI.SetData(mAnm[(int)anmEnum.BODY6],			nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		// The big-boss buttons are created only when the feature is open. Positioning them below
		// repeats the same check, so the two blocks must keep the same condition or SetPos would
		// receive the unset handle 0.
		if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
		{
			mAnmList[(int)anmEnum.BODY9]			= mFlashUI.SetData(mAnm[(int)anmEnum.BODY9],			nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
			mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.BODY9], (int)stroyImageEnum.STRONGHOLD_BTN_HUGE_ICON_NORMAL, (int)stroyImageEnum.STRONGHOLD_BTN_HUGE_ICON_NORMAL_ON);
			mAnmList[(int)anmEnum.BODY10]			= mFlashUI.SetData(mAnm[(int)anmEnum.BODY10],			nsQUEST.quest_anm_data.AnmList, (int)depthEnum.BODY2);
		}
		//ランクアップ.
		InitRankUp();
		
		// BG plays its single eBGAnm.BG animation (value 0) once.
		mFlashUI.PlayAnimeOnce(mAnmList[(int)anmEnum.BG], 			(short)eBGAnm.BG);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.STORY_MISSION_WINDOW],	168.0f,	351.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.STORY_ADD_3],	64.0f,	407.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.STORY_MISSION],	190.0f, 407.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.STORY_ADD_2],	340.0f, 407.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.STORY_ADD_1],	574.0f, 407.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.CHANCE_WINDOW],	273.0f, 407.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.BODY2],	 256.0f,   26.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.BODY3],	 354.0f,   26.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.BODY4],	 256.0f,   26.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.CHANCE_BG],	 354.0f,   26.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.BODY5],	125.0f, 407.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.BODY6],	557.0f, 407.0f);
		// MATERIAL_1 to MATERIAL_4 form a 2 by 2 grid with a 128 step: (0,0), (128,0), (0,128),
		// (128,128). They are positioned relative to wherever BODY embeds them.
		mFlashUI.SetPos(mAnmList[(int)anmEnum.MATERIAL_1],	  0.0f,   0.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.MATERIAL_2],	 128.0f,   0.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.MATERIAL_3],	  0.0f, 128.0f);
		mFlashUI.SetPos(mAnmList[(int)anmEnum.MATERIAL_4],	 128.0f, 128.0f);
		if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
		{
			mFlashUI.SetPos(mAnmList[(int)anmEnum.BODY9],	580.0f, 407.0f);
			// BODY9 and BODY10 share the position (580, 407).
			mFlashUI.SetPos(mAnmList[(int)anmEnum.BODY10],	580.0f, 407.0f);
		}
		
		// The four materials were loaded from MATERIAL_COLOR_RED but start playing
		// MATERIAL_COLOR_YELLOW.
		mFlashUI.PlayAnimeOnce(mAnmList[(int)anmEnum.MATERIAL_1],		(short)formation_editDeck_anm.MATERIAL_COLOR_YELLOW);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)anmEnum.MATERIAL_2],		(short)formation_editDeck_anm.MATERIAL_COLOR_YELLOW);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)anmEnum.MATERIAL_3],		(short)formation_editDeck_anm.MATERIAL_COLOR_YELLOW);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)anmEnum.MATERIAL_4],		(short)formation_editDeck_anm.MATERIAL_COLOR_YELLOW);

		// Each call takes a handle and two image IDs from stroyImageEnum. BODY3 and CHANCE_BG each
		// get two calls that share the first arguments but pass different second IDs.
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.BODY3],	  (int)stroyImageEnum.EVENT_BTN_NORMAL_ON,	 (int)stroyImageEnum.EVENT_BTN_NORMAL);
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.BODY3],	  (int)stroyImageEnum.EVENT_BTN_NORMAL_OFF,	(int)stroyImageEnum.EVENT_BTN_NORMAL_OFF_STOP);
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.BODY4],	  (int)stroyImageEnum.EVENT_BTN_TIP,  -1);
		// The +6 and +7 offsets depend on the base values of EVENT_BTN_TEXT and
		// EVENT_BTN_TEXT_OFF, so changing either base moves both calls.
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.BODY4],	  (int)stroyImageEnum.EVENT_BTN_TEXT+6,  (int)stroyImageEnum.EVENT_BTN_TEXT_OFF+6);
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.BODY4],	  (int)stroyImageEnum.EVENT_BTN_TEXT+7,  (int)stroyImageEnum.EVENT_BTN_TEXT_OFF+7);
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.CHANCE_BG],	  (int)stroyImageEnum.EVENT_BTN_NORMAL_ON,	 (int)stroyImageEnum.EVENT_BTN_HARD);
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.CHANCE_BG],	  (int)stroyImageEnum.EVENT_BTN_NORMAL_OFF,	 (int)stroyImageEnum.EVENT_BTN_HARD);
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.BODY5],	  (int)stroyImageEnum.BTN_TUTORIAL,	(int)stroyImageEnum.BTN_TUTORIAL_ON);
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.BODY6],	  (int)stroyImageEnum.BTN_TUTORIAL,	(int)stroyImageEnum.BTN_TUTORIAL_OFF);
		// Embeds the MATERIAL_0 animation into BODY at uiAnmKind slot COUNT_ICON (0). The calls
		// that follow embed MATERIAL_1 to MATERIAL_4 at slots COMPLETE_1 to COMPLETE_4 (1 to 4).
		mFlashUI.ReplaceImageAnime(mAnmList[(int)anmEnum.BODY],	 (int)uiAnmKind.COUNT_ICON,	 mAnmList[(int)anmEnum.MATERIAL_0]);
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.CHANCE_WINDOW],	 (int)stroyImageEnum.EVENT_BTN_CHANCE,	(int)stroyImageEnum.EVENT_BTN_CHANCE);
		mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.CHANCE_WINDOW],	 (int)stroyImageEnum.EVENT_BTN_CHANCE,	(int)stroyImageEnum.EVENT_BTN_CHANCE_OFF);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)anmEnum.BODY],	 (int)uiAnmKind.COMPLETE_1,	 mAnmList[(int)anmEnum.MATERIAL_1]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)anmEnum.BODY],	 (int)uiAnmKind.COMPLETE_2,	 mAnmList[(int)anmEnum.MATERIAL_2]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)anmEnum.BODY],	 (int)uiAnmKind.COMPLETE_3,	 mAnmList[(int)anmEnum.MATERIAL_3]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)anmEnum.BODY],	 (int)uiAnmKind.COMPLETE_4,	 mAnmList[(int)anmEnum.MATERIAL_4]);

		//! スコアリスト
		mScoreList	= new int[(int)scoreEnum.NUM];
		// EVENT_TIME through MAX_CLEAR_COUNT attach to BODY, and DESCRIPTION and COUNTER attach to
		// MENU_STORY_TUTORIAL. GAUGE_COUNT alone uses SetScoreDataAddMark with the extra short
		// argument 8.
		mScoreList[(int)scoreEnum.EVENT_TIME]		 = mFlashUI.SetScoreData(mAnmList[(int)anmEnum.BODY], mScore[(int)scoreEnum.EVENT_TIME], 0);
		mScoreList[(int)scoreEnum.GAUGE_COUNT]		 = mFlashUI.SetScoreDataAddMark(mAnmList[(int)anmEnum.BODY], mScore[(int)scoreEnum.GAUGE_COUNT], 0, (short)8);
		mScoreList[(int)scoreEnum.CLEAR_COUNT]		 = mFlashUI.SetScoreData(mAnmList[(int)anmEnum.BODY], mScore[(int)scoreEnum.CLEAR_COUNT], 0);
		mScoreList[(int)scoreEnum.COUNT_FIX]		 = mFlashUI.SetScoreData(mAnmList[(int)anmEnum.BODY], mScore[(int)scoreEnum.COUNT_FIX], 0);
		mScoreList[(int)scoreEnum.MAX_CLEAR_COUNT]		 = mFlashUI.SetScoreData(mAnmList[(int)anmEnum.BODY], mScore[(int)scoreEnum.MAX_CLEAR_COUNT], 0);
		mScoreList[(int)scoreEnum.DESCRIPTION] = mFlashUI.SetScoreData( mAnmList[(int)anmEnum.MENU_STORY_TUTORIAL], mScore[(int)scoreEnum.DESCRIPTION], 0);
		mScoreList[(int)scoreEnum.COUNTER] = mFlashUI.SetScoreData( mAnmList[(int)anmEnum.MENU_STORY_TUTORIAL], mScore[(int)scoreEnum.COUNTER], 0);
		// Spacing, right-side alignment and fixed digit counts are set per display. GAUGE_COUNT
		// gets none of these calls, so it keeps FlashUI's defaults, and only EVENT_TIME and
		// CLEAR_COUNT are set to RIGHT.
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)scoreEnum.EVENT_TIME],	 10);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)scoreEnum.CLEAR_COUNT],	 8);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)scoreEnum.MAX_CLEAR_COUNT],	 15);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)scoreEnum.COUNT_FIX],	 15);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)scoreEnum.DESCRIPTION], 13);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)scoreEnum.COUNTER], 13);
		mFlashUI.SetScoreSide( mScoreList[(int)scoreEnum.EVENT_TIME], ( int )FlashUI.eSCORE_SIDE.RIGHT );
		mFlashUI.SetScoreSide( mScoreList[(int)scoreEnum.CLEAR_COUNT], ( int )FlashUI.eSCORE_SIDE.RIGHT );
		mFlashUI.SetScoreDigitsFix( mScoreList[(int)scoreEnum.MAX_CLEAR_COUNT], 2 );
		mFlashUI.SetScoreDigitsFix( mScoreList[(int)scoreEnum.COUNT_FIX], 2 );
		mFlashUI.SetScoreDigitsFix( mScoreList[(int)scoreEnum.DESCRIPTION], 4 );
		mFlashUI.SetScoreDigitsFix( mScoreList[(int)scoreEnum.COUNTER], 4 );

		//! メッセージ.
		mMessage		= new Message[(int)eMessage.MSG_NUM];
		for(int i=0; i<mMessage.Length; i++)
		{
			mMessage[i]	= new Message();
		}
		// mMessageLog and mMessageLogSub are parallel arrays of the same length. Destroy loops
		// over mMessageLog.Length to release both, so they must keep equal lengths.
		mMessageLog		= new Message[CHANCE_MESSAGE_INFO_LINE];	
		mMessageLogSub		= new Message[CHANCE_MESSAGE_INFO_LINE];	
		for(int i=0; i<CHANCE_MESSAGE_INFO_LINE; i++)
		{
			mMessageLog[i]		= new Message();
			mMessageLogSub[i]		= new Message();

		}
	
		//ランクアップ.
		mMessageRankupMessage = new Message();

		//! スクロール情報初期化.
		mScrollUI = new ScrollUI2(ScrollUI2.eScrollType.SCROLL_QUEST_CHANCE);
		mScrollUI.SetPri(81);

		// Starts at the main state with the default fuel type, matching the field initializers.
		mUISequence = eUISequence.UISEQUENCE_MAIN;
		mFuelType	= eFuelType.FUEL_3;

		//! 汎用ダイアログ.
		mGUIMessage = new GuiMessage();

		//! スクロールデータ.
		mGUIScroll = new nsGUI.ScrollGUI();

		//チャンスキャラクターの初回変更フラグ
		mCharacterChanceInit = true;

		mGUISkin = ScriptableObject.CreateInstance<GUISkin>();
		
		//! 繰り返し再生中のストーリーを選択するダイアログ.
		mSelectStoryDialog				= new StrongholdSelectStoryDialog();
		// Initialize runs before the end delegate is set; onEndSelectAdv is what runs when the
		// dialog finishes.
		mSelectStoryDialog.Initialize();
		mSelectStoryDialog.SetEndDelegate(onEndSelectAdv);
		
		// Huge-boss mode starts off with no battle id, and no rank-up is pending.
		mIsHugeBossLog = false;
		mHugeBossBattleId = -1;
		mIsRankUp		= false;
	}

	//==========================================================
	// 関数.
	//==========================================================
	/// <summary>
	/// 次の処理を返す.
	/// </summary>
	/// <returns>次の処理.</returns>
	public eNextUISequence NextUISequence
	{
		// The only assignments in the shown code are UISEQUENCE_CHANCE_BATTLE when a battle starts
		// and UISEQUENCE_STORY when story playback hands over.
		get{return mNextUISequence;}
	}

	/// <summary>
	/// UI演出開始.
	/// </summary>
	public void Start()
	{
	}

	/// <summary>
	/// UI演出終了.
	/// </summary>
	public void Destroy()
	{
		// Each block checks for null first and sets the field to null afterwards, so calling
		// Destroy a second time skips the arrays already released.
		if( mAnmList != null )
		{
			for(int i=0; i<mAnmList.Length; i++)
			{
				mFlashUI.ClearData(mAnmList[i]);
			}
			mAnmList = null;
		}

		if( mScoreList != null )
		{
			for(int i=0; i<mScoreList.Length; i++)
			{
				mFlashUI.ClearScoreData(mScoreList[i]);
			}
			mScoreList = null;
		}

		if( mMessage != null )
		{
			for(int i=0; i<mMessage.Length; i++)
			{
				mMessage[i].Release();
			}
			mMessage = null;
		}

		if( mMessageLog != null )
		{
			for(int i=0; i<mMessageLog.Length; i++)
			{
				// The sub log shares this loop and its length.
				mMessageLog[i].Release();
				mMessageLogSub[i].Release();
				
			}
			mMessageLog = null;
		}

		if(mScrollUI != null)
		{
			mScrollUI.Destroy();
			mScrollUI = null;
		}

		if(mGUISkin != null)
		{
			mGUISkin = null;
		} 
	}

	/// <summary>
	/// UI更新.
	/// </summary>
	public void Update()
	{
		// The huge-boss path is taken only when both the feature is open and mIsHugeBossLog is
		// true; with the feature closed, a true mIsHugeBossLog still runs UpdateEvent.
		if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
		{
			if (mIsHugeBossLog) {
				UpdateHugeBoss();
			}
			else {
				UpdateEvent();
			}
		}
		else {
			UpdateEvent();
		}
	}

	/// <summary>
	/// Matches UpdateEvent except that UISEQUENCE_CHANCE_WAIT goes to UpdateHugeBossWait and
	/// UISEQUENCE_RANKUP runs UpdateRankUp. The two help states have no case here, so a frame in
	/// either does nothing.
	/// </summary>
	private void UpdateHugeBoss()
	{
		// Called every frame before dispatch, so the global menu use flag stays false for as long
		// as this screen is updated.
		nsCommon.Common.SetGMenuUse(false);

		switch (mUISequence) {
		case eUISequence.UISEQUENCE_MAIN:						UpdateMain();					break;
		case eUISequence.UISEQUENCE_EXTERNALSTOP:				break;
		case eUISequence.UISEQUENCE_DIALOG_FUEL:				UpdateDialogFuel();				break;
		case eUISequence.UISEQUENCE_DIALOG_READY:				UpdateDialogReady();			break;
		case eUISequence.UISEQUENCE_DIALOG_READY_STORY:				UpdateDialogReady_Story();			break;
		case eUISequence.UISEQUENCE_DIALOG_REWARD_WAIT:			UpdateDialogRewardWait();		break;
		case eUISequence.UISEQUENCE_DIALOG_REWARD_WAIT_STORY:			UpdateDialogRewardWaitStory();		break;
		case eUISequence.UISEQUENCE_DIALOG_OK:					UpdateDialogOK();				break;
		case eUISequence.UISEQUENCE_NORMAL_WAIT:				UpdateNormalWait();				break;
		case eUISequence.UISEQUENCE_CHANCE_WAIT:				UpdateHugeBossWait();				break;
		case eUISequence.UISEQUENCE_STORY_WAIT:				UpdateStoryWait();				break;
		case eUISequence.UISEQUENCE_STORY_START_WAIT:				UpdateStoryStartWait();				break;
		case eUISequence.UISEQUENCE_SELECT_STORY_DIALOG_WAIT:		mSelectStoryDialog.Update();	break;
		case eUISequence.UISEQUENCE_DIALOG_OK_RETURN:			UpdateDialogOKReturn();			break;
		case eUISequence.UISEQUENCE_GLOBALMENU:					UpdateGlobalMenu();				break;
		case eUISequence.UISEQUENCE_RANKUP:					UpdateRankUp();				break;
		}
	}
	
	/// <summary>
	/// UISEQUENCE_RANKUP has no case here, so on this path a rank-up state does nothing per frame.
	/// </summary>
	private void UpdateEvent()
	{
		nsCommon.Common.SetGMenuUse(false);

		switch (mUISequence) {
		case eUISequence.UISEQUENCE_MAIN:						UpdateMain();					break;
		case eUISequence.UISEQUENCE_EXTERNALSTOP:				break;
		case eUISequence.UISEQUENCE_DIALOG_FUEL:				UpdateDialogFuel();				break;
		case eUISequence.UISEQUENCE_DIALOG_READY:				UpdateDialogReady();			break;
		case eUISequence.UISEQUENCE_DIALOG_READY_STORY:				UpdateDialogReady_Story();			break;
		case eUISequence.UISEQUENCE_DIALOG_REWARD_WAIT:			UpdateDialogRewardWait();		break;
		case eUISequence.UISEQUENCE_DIALOG_REWARD_WAIT_STORY:			UpdateDialogRewardWaitStory();		break;
		case eUISequence.UISEQUENCE_DIALOG_OK:					UpdateDialogOK();				break;
		case eUISequence.UISEQUENCE_NORMAL_WAIT:				UpdateNormalWait();				break;
		case eUISequence.UISEQUENCE_CHANCE_WAIT:				UpdateChanceWait();				break;
		case eUISequence.UISEQUENCE_STORY_WAIT:				UpdateStoryWait();				break;
		case eUISequence.UISEQUENCE_STORY_START_WAIT:				UpdateStoryStartWait();				break;
		case eUISequence.UISEQUENCE_SELECT_STORY_DIALOG_WAIT:		mSelectStoryDialog.Update();	break;
		case eUISequence.UISEQUENCE_DIALOG_HELP_WAIT:		UpdateDialogHelpWait();				break;
		case eUISequence.UISEQUENCE_DIALOG_HELP:				UpdateDialogHelp();				break;
		case eUISequence.UISEQUENCE_DIALOG_OK_RETURN:			UpdateDialogOKReturn();			break;
		case eUISequence.UISEQUENCE_GLOBALMENU:					UpdateGlobalMenu();				break;
		}
	}

	/// <summary>
	/// Step 0 waits for the fuel dialog result and maps it to a fuel type, the ComUser cost and the
	/// circle image on STORY_ADD_1. For example, PRESS_FUEL_2 gives FUEL_2, cost 2 and CIRCLE_2.
	/// Any other non-NONE result also moves to step 1, with no change. Step 1 waits until the
	/// dialog has closed, then resets the step and calls OnReadyButton.
	/// </summary>
	private void UpdateDialogFuel()
	{
		if(mSubSequence == 0)
		{
			if(MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
			{
				if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_FUEL_1)
				{
					mFuelType = eFuelType.FUEL_1;
					nsCommon.ComUser.ComUserSetFuelCost(1);
					mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.STORY_ADD_1], (int)common_tex.SAMURAI_MENU_CIRCLE_1, (int)common_tex.SAMURAI_MENU_CIRCLE_4);
				}
				else if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_FUEL_2)
				{
					mFuelType = eFuelType.FUEL_2;
					nsCommon.ComUser.ComUserSetFuelCost(2);
					mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.STORY_ADD_1], (int)common_tex.SAMURAI_MENU_CIRCLE_1, (int)common_tex.SAMURAI_MENU_CIRCLE_2);
				}
				else if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_FUEL_3)
				{
					mFuelType = eFuelType.FUEL_3;
					nsCommon.ComUser.ComUserSetFuelCost(3);
					mFlashUI.ReplaceImageTex(mAnmList[(int)anmEnum.STORY_ADD_1], (int)common_tex.SAMURAI_MENU_CIRCLE_1, (int)common_tex.SAMURAI_MENU_CIRCLE_1);
				}
				mSubSequence = 1;
			}
		}
		else
		{
			// Waiting for the dialog to close before OnReadyButton keeps it from acting while the
			// fuel dialog is still open.
			if(MenuDialog_Base.IsOpened() == false)
			{
				mSubSequence = 0;
				OnReadyButton();
			}
		}
	}

	/// <summary>
	/// A three-step confirmation for starting a battle. Step 0 waits for yes or no, step 1 waits
	/// for the dialog to close and checks fuel, and step 2 waits for the fuel recovery dialog. A
	/// COMPLETE from recovery returns to step 1 so fuel is checked again. Any other result ends in
	/// the main state with buttons enabled.
	/// </summary>
	private void UpdateDialogReady()
	{
		if(mSubSequence == 0)
		{
			if(MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
			{
				if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
				{
					mSubSequence = 1;
				}
				else
				{
					mUISequence = eUISequence.UISEQUENCE_MAIN;
					nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
				}
			}
		}
		else if(mSubSequence == 1)
		{
			if(MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
			{
				// Fuel is compared with the cost chosen in UpdateDialogFuel. With 2 fuel and a
				// cost of 3, the recovery warning opens instead of a battle.
				if(nsStronghold.ComStronghold.GetFuelCurrent() >= nsCommon.ComUser.ComUserGetFuelCost())
				{
					mUISequence = eUISequence.UISEQUENCE_MAIN;
					nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
					if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
					{
						if (mIsHugeBossLog) {
							// The battle id is stored on ComStronghold before the battle is
							// started. Huge boss uses the four-argument overload with -1 in the
							// third place and the huge-boss id last.
							nsStronghold.ComStronghold.HugeBossBattleId = mHugeBossBattleId;
							nsBattle2.Battle2SettingMain.Battle2SettingMainSetBattleStart(0, 0, -1, mHugeBossBattleId);
						}
						else
						{
							nsStronghold.ComStronghold.ChanceBattleId = mChanceBattleId;
							nsBattle2.Battle2SettingMain.Battle2SettingMainSetBattleStart(0, 0, mChanceBattleId);
						}
					}
					else
					{
						nsStronghold.ComStronghold.ChanceBattleId = mChanceBattleId;
						nsBattle2.Battle2SettingMain.Battle2SettingMainSetBattleStart(0, 0, mChanceBattleId);
					}
					mNextUISequence				= eNextUISequence.UISEQUENCE_CHANCE_BATTLE;
				}
				else
				{
					nsStronghold.ComStronghold.ItemDialog.OpenDialogFuelRecoveryWarning();
					mSubSequence = 2;
				}
			}
		}
		else
		{
			if(nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.NONE && nsStronghold.ComStronghold.ItemDialog.IsClosed())
			{
				if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE)
				{
					mSubSequence = 1;
				}
				else
				{
					mUISequence = eUISequence.UISEQUENCE_MAIN;
					nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
					mSubSequence = 0;
				}
			}
		}	
	}
	
	/// <summary>
	/// Follows UpdateDialogReady's fuel gate, but on success it plays the story for mQuestIndex.
	/// Step 3 then waits for ComStory.isNextEvent before returning to the main state and reporting
	/// UISEQUENCE_STORY.
	/// </summary>
	private void UpdateDialogReady_Story()
	{
		if(mSubSequence == 0)
		{
			if(MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
			{
				if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
				{
					mSubSequence = 1;
				}
				else
				{
					mUISequence = eUISequence.UISEQUENCE_MAIN;
					nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
				}
			}
		}
		else if(mSubSequence == 1)
		{
			if(MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
			{
				if(nsStronghold.ComStronghold.GetFuelCurrent() >= nsCommon.ComUser.ComUserGetFuelCost())
				{
					nsStory.ComStory.Play( mQuestIndex );
					mSubSequence = 3;
				}
				else
				{
					nsStronghold.ComStronghold.ItemDialog.OpenDialogFuelRecoveryWarning();
					mSubSequence = 2;
				}
			}
		}
		else if(mSubSequence == 2)
		{
			if(nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.NONE && nsStronghold.ComStronghold.ItemDialog.IsClosed())
			{
				if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE)
				{
					mSubSequence = 1;
				}
				else
				{
					mUISequence = eUISequence.UISEQUENCE_MAIN;
					nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
					mSubSequence = 0;
				}
			}
		}	
		else if( mSubSequence == 3 )
		{
			if( nsStory.ComStory.isNextEvent )
			{
				mUISequence = eUISequence.UISEQUENCE_MAIN;
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
				mSubSequence = 0;

				mNextUISequence = eNextUISequence.UISEQUENCE_STORY;
			}
		}
	}

	/// <summary>
	/// ダイアログOK更新.
	/// </summary>
	private void UpdateDialogOK()
	{
		// Waits for both a dialog result and empty Stronghold and Story network queues, so
		// requests queued before entering this state have completed before ChangeQuestType
		// rebuilds the battle information.
		if(MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE && 
			  nsStronghold.ComStronghold.NetMain.GetQueCount() == 0 &&
			  nsStory.ComStory.NetMain.GetQueCount() == 0
		  )
		{
			mUISequence = eUISequence.UISEQUENCE_MAIN;
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
			//挑戦ようバトル情報を更新するために、モード変更.
			ChangeQuestType(mQuestType);
		}
	}

	/// <summary>
	/// ダイアログOK更新(戻る).
	/// </summary>
	private void UpdateDialogOKReturn()
	{
		// Any non-NONE result counts. The state is set to main before OnReturnButton runs, and
		// buttons are re-enabled after it.
		if(MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
		{
			mUISequence	= eUISequence.UISEQUENCE_MAIN;
			OnReturnButton();
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
		}
	}
	
	/// <summary>
	/// Step 0 waits for the Stronghold queue to empty, then reads RecvResult. On success it opens
	/// the reward dialog, queues refresh requests and moves to UISEQUENCE_DIALOG_OK, which waits
	/// for those requests to finish. On an error it opens an error dialog and goes to step 1, where
	/// the player chooses to retry, force or cancel.
	/// </summary>
	private void UpdateDialogRewardWait()
	{
		switch(mSubSequence) {
		case 0:
			if(nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
			{
				if(nsStronghold.ComStronghold.RecvResult == nsStronghold.ComStronghold.RECV_RES.ID_ST_COM_NOERROR)
				{
					if(mQuestType == eQuestType.CHANCE) {
						// On a chance reward, this entry is marked claimed locally (BATTLE_REWARD,
						// value 7) at once, using mQuestIndex as the list index.
						nsStronghold.ComStronghold.ChanceBattleList.battleList[mQuestIndex].status = (int)eChanceStatus.BATTLE_REWARD;
						MenuDialog_Base.Instance(DialogResource.eType.SCRIPT_OBJ_QUEST_SCROLL);
						MenuDialogQuestScroll	dialog  = MenuDialog_Base.GetComponent() as MenuDialogQuestScroll;
						dialog.Initialize(MenuDialogQuestScroll.eDialogMode.GET_QUEST_REWARD);
					} else {
						MenuDialog_Base.Instance();
						MenuDialogCommon	dialog  = MenuDialog_Base.GetComponent() as MenuDialogCommon;
						dialog.Initialize();
						dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
						dialog.AddButton(MenuDialog_Base.eButtonType.OK);
						dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_QUEST_GET_REWARD, GetQuestRewardString(mQuestIndex));
						nsStronghold.ComStronghold.NetMain.SendNetGetQuestList();
					}
					
					nsStronghold.ComStronghold.NetMain.SendNetItemGetPersonalList();
					mUISequence = eUISequence.UISEQUENCE_DIALOG_OK;
				}
				else
				{
					// If the error dialog does not open, the step stays at 0 and the same result
					// is checked again next frame. Once it opens, RecvResult is reset to NOERROR
					// so the retry is judged only by the reply to the new request.
					if(nsStronghold.ComStronghold.ItemDialog.OpenDialogRewardError(nsStronghold.ComStronghold.RecvResult))
					{
						nsStronghold.ComStronghold.RecvResult = nsStronghold.ComStronghold.RECV_RES.ID_ST_COM_NOERROR;
						mSubSequence = 1;
					}
				}					
			}
			break;
		case 1:
			// COMPLETE resends the claim without force and FORCE resends it with force true. Both
			// return to step 0 to wait for the reply. In the quest branch only COMPLETE also sends
			// SendNetGetGp.
			if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE)
			{
				if(mQuestType == eQuestType.CHANCE) {
					nsStronghold.ComStronghold.NetMain.SendNetChanceBattleReward(mChanceBattleId, false);
					nsStronghold.ComStronghold.NetMain.SendNetChanceBattleInfo(mChanceBattleId);
					nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
				} else {
					nsStronghold.ComStronghold.NetMain.SendNetSetQuestProgress(mQuestId,(int)eQuestStatus.UNLOCKING_DONE);
					nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
					nsStronghold.ComStronghold.NetMain.SendNetGetGp();
				}
				mSubSequence = 0;
			}
			else if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.FORCE)
			{
				if(mQuestType == eQuestType.CHANCE) {
					nsStronghold.ComStronghold.NetMain.SendNetChanceBattleReward(mChanceBattleId, true);
					nsStronghold.ComStronghold.NetMain.SendNetChanceBattleInfo(mChanceBattleId);
					nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
				} else {
					nsStronghold.ComStronghold.NetMain.SendNetSetQuestProgress(mQuestId,(int)eQuestStatus.UNLOCKING_DONE,true);
					nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
				}
				mSubSequence = 0;
			}
			else if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.CANCEL)
			{
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
				mUISequence = eUISequence.UISEQUENCE_MAIN;
				mSubSequence = 0;
				ChangeQuestType(mQuestType);
			}
			break;
		}
	}

	//==========================================================
	// 分割ファイルが使う別名 (添字は eAnm / eScore と同じ並び).
	//==========================================================
	enum anmEnum
	{
		BG,						//!< ANM_BG_B.
		BODY,					//!< ANM_BASE.
		BODY2,					//!< ANM_TAB_LOG.
		BODY3,					//!< ANM_TAB_REWARD.
		BODY4,					//!< ANM_TAB_MISSION.
		CHANCE_BG,				//!< ANM_TAB_BATTLE.
		CHANCE_WINDOW,			//!< ANM_GET_REWARD.
		STORY_ADD_1,			//!< ANM_FUEL.
		STORY_ADD_2,			//!< ANM_READY.
		STORY_ADD_3,			//!< ANM_HELP_DIVISION.
		STORY_MISSION,			//!< ANM_HELP_ALL.
		STORY_MISSION_WINDOW,	//!< ANM_HP.
		MENU_STORY_TUTORIAL,	//!< ANM_ARROW.
		MATERIAL_0,				//!< ANM_RETURN.
		MATERIAL_1,				//!< ANM_CHARA01.
		MATERIAL_2,
		MATERIAL_3,
		MATERIAL_4,
		BODY5,					//!< ANM_EDITDECK.
		BODY6,					//!< ANM_ST_CANCEL.
		BODY9,					//!< ANM_APPEAR_BOSS.
		BODY10,					//!< ANM_APPEAR_HUGEBOSS.
		NUM		= (int)eAnm.ANM_NUM,
	}

	/// <summary>
	/// The same 22 positions as anmEnum under other names: member n here has the same value as
	/// member n of anmEnum.
	/// </summary>
	enum eAnmList
	{
		BG,						//!< ANM_BG_B.
		WINDOW,					//!< ANM_BASE.
		CHANCE,					//!< ANM_TAB_LOG.
		CHANCE_2,				//!< ANM_TAB_REWARD.
		STORY,					//!< ANM_TAB_MISSION.
		STM,					//!< ANM_TAB_BATTLE.
		QUES_RECEIVE,			//!< ANM_GET_REWARD.
		QUES_FUEL,				//!< ANM_FUEL.
		QUES_SMALLGET,			//!< ANM_READY.
		QUES_ACTIVE,			//!< ANM_HELP_DIVISION.
		QUES_ACTIVE2,			//!< ANM_HELP_ALL.
		STM_HP,					//!< ANM_HP.
		PAGE,					//!< ANM_ARROW.
		TAB,					//!< ANM_RETURN.
		QUES_CHARA_1,			//!< ANM_CHARA01.
		QUES_CHARA_2,
		QUES_CHARA_3,
		QUES_CHARA_4,
		STM_RESULT,				//!< ANM_EDITDECK.
		STM_RESULT_FAIL_MARK,	//!< ANM_ST_CANCEL.
		LOG,					//!< ANM_APPEAR_BOSS.
		HUGEBOSS,				//!< ANM_APPEAR_HUGEBOSS.
	}

	/// <summary>
	/// The values are copied from eAnm members rather than taken by position, so these names follow
	/// eAnm even if anmEnum's order changes.
	/// </summary>
	enum eGuiAnm
	{
		ANM_MAIN			= (int)eAnm.ANM_BASE,
		ANM_TAB_TOP			= (int)eAnm.ANM_TAB_LOG,
		ANM_CHARACTER_1		= (int)eAnm.ANM_CHARA01,
		ANM_RANK_UP_BASE	= (int)eAnm.ANM_BLACK,
		ANM_RANK_UP_TITLE	= (int)eAnm.ANM_RANKUP,
		ANM_RANK_UP_TEXT	= (int)eAnm.ANM_RANKUP_EFFECT,
	}

	/// <summary>
	/// RANK_FRAME, RANK_UP_ICON and RANK_UP_FIREWORKS_UP have the same eAnm values as the rank-up
	/// names in eGuiAnm.
	/// </summary>
	enum eFlashID
	{
		APPROVAL_BUTTON			= (int)eAnm.ANM_GET_REWARD,
		FUEL_BUTTON_B			= (int)eAnm.ANM_FUEL,
		FUEL_BUTTON_A			= (int)eAnm.ANM_READY,
		HELP_DIVISION_BUTTON	= (int)eAnm.ANM_HELP_DIVISION,
		HELP_ALL_BUTTON			= (int)eAnm.ANM_HELP_ALL,
		ARROW_BUTTON_L			= (int)eAnm.ANM_ARROW,
		RETURN_BUTTON			= (int)eAnm.ANM_RETURN,
		DECK_EDIT_BUTTON		= (int)eAnm.ANM_EDITDECK,
		REPORT_BUTTON			= (int)eAnm.ANM_ST_CANCEL,
		CONTINUATIONBOSS_BUTTON	= (int)eAnm.ANM_APPEAR_BOSS,
		HUGEBOSS_BUTTON			= (int)eAnm.ANM_APPEAR_HUGEBOSS,
		RANK_FRAME				= (int)eAnm.ANM_BLACK,
		RANK_UP_ICON			= (int)eAnm.ANM_RANKUP,
		RANK_UP_FIREWORKS_UP	= (int)eAnm.ANM_RANKUP_EFFECT,
	}

	/// <summary>
	/// The order must match the mScore array. NUM (7) sets the length of mScoreList.
	/// </summary>
	enum scoreEnum
	{
		EVENT_TIME,			//!< SC_HP.
		GAUGE_COUNT,		//!< SC_HP_SLASH.
		CLEAR_COUNT,		//!< SC_HP_MAX.
		COUNT_FIX,			//!< SC_MIN.
		MAX_CLEAR_COUNT,	//!< SC_HOUR.
		DESCRIPTION,		//!< SC_QUEST_CURRENT.
		COUNTER,			//!< SC_QUEST_MAX.
		NUM,
	}

	//! パックテクスチャID.
	enum depthEnum
	{
		BG2			= 147,	//!< com_bg_a_pack.
		BODY0		= 229,	//!< qst_arr_pack.
		BODY1		= 232,	//!< qst_ev_pack.
		BODY2		= 231,	//!< qst_dtl_pack.
		BODYOBJ00	= 154,	//!< フォーメーション共通ボタン.
		BODYOBJ01	= 157,	//!< denw_main_pack.
	}

	//! 画像ID.
	enum stroyImageEnum
	{
		EVENT_BTN_CHANCE_OFF		= 4522,
		EVENT_BTN_CHANCE			= 4523,
		EVENT_BTN_NORMAL_ON			= 4524,
		EVENT_BTN_NORMAL_OFF		= 4525,
		EVENT_BTN_NORMAL			= 4526,
		EVENT_BTN_NORMAL_OFF_STOP	= 4527,
		EVENT_BTN_TEXT				= 4518,		//!< +6,+7 でタブ画像.
		EVENT_BTN_TEXT_OFF			= 4599,		//!< +6,+7 でストーリー用タブ画像.
		EVENT_BTN_HARD				= 4605,
		EVENT_BTN_TIP				= 4630,
		BTN_TUTORIAL_OFF			= 4534,
		BTN_TUTORIAL				= 4535,
		BTN_TUTORIAL_ON				= 4537,
		STRONGHOLD_BTN_HUGE_ICON_NORMAL		= 4665,
		/// <summary>
		/// No explicit value, so it is one more than STRONGHOLD_BTN_HUGE_ICON_NORMAL. The
		/// constructor passes the two as a pair for BODY9.
		/// </summary>
		STRONGHOLD_BTN_HUGE_ICON_NORMAL_ON,
	}

	//! 本体アニメに差し込む画像ID.
	enum uiAnmKind
	{
		COUNT_ICON,
		COMPLETE_1,
		COMPLETE_2,
		COMPLETE_3,
		COMPLETE_4,
	}

	enum eBGAnm
	{
		BG,
	}

	//! 出撃フュル画像ID.
	enum common_tex
	{
		SAMURAI_MENU_CIRCLE_4	= 4516,
		SAMURAI_MENU_CIRCLE_2	= 4517,
		SAMURAI_MENU_CIRCLE_1	= 4518,
	}

	//! 本体アニメのラベル.
	enum eAnmLabel
	{
		QUEST,
		CHANCE,
		/// <summary>
		/// STM_MAX restarts the count at 0, so STM_ZERO is 1. QUEST and STM_MAX therefore share 0,
		/// and CHANCE and STM_ZERO share 1.
		/// </summary>
		STM_MAX		= 0,	//!< ゲージ開始.
		STM_ZERO,			//!< ゲージ終了.
	}

	//! チャンスバトル状態.
	enum eChanceStatus
	{
		NOT_BEAT,						//!< 報酬未取得.
		LICENSSE_JOIN,
		HELPCOUNT_EMPTY,
		HELPCOUNT_EMPTY_DONE_POSSIBLE,
		NOT_SUPPORT_SELL,
		SUPPORT_EMPTY,
		SUPPORT_EMPTY_DONE_POSSIBLE,
		/// <summary>
		/// KILL is 7, counting from NOT_BEAT at 0, and BATTLE_REWARD aliases it. This is the value
		/// UpdateDialogRewardWait writes into the chance battle list.
		/// </summary>
		KILL,							//!< 報酬取得済み.
		BATTLE_REWARD	= KILL,
	}

	//! ストーリーミッション状態 (nsStory.eStoryNetMissionState).
	enum eStoryMissionStatus
	{
		RECEIVE,			//!< New.
		COMPLETE,			//!< NotOrder.
		UNDETERMINATION,	//!< 受注中.
		ORDER_OK,			//!< 報酬受け取り可能.
		REWARD_NG,			//!< NewFailure.
		NG,					//!< Failure.
		/// <summary>
		/// RECEIVE to NG are 0 to 5, then REWARD_GET jumps to 9, leaving 6 to 8 without names here.
		/// </summary>
		REWARD_GET	= 9,	//!< Clear.
	}

	enum eStoryMissionRewardStatus
	{
		UNDETERMINATION,	//!< 未受け取り.
	}

	//! クエスト進行状態.
	enum eQuestStatus
	{
		/// <summary>
		/// Numbering starts at 2, so COMPLETE is 3 and DONE is 4. UNLOCKING_DONE aliases DONE, so
		/// SendNetSetQuestProgress receives 4 when a reward is claimed.
		/// </summary>
		RECEIVE		= 2,	//!< 受注.
		COMPLETE,			//!< 達成.
		DONE,				//!< 報告済み.
		UNLOCKING_DONE	= DONE,
	}

	enum eCharImg
	{
		CHAR_FLASH_HYOUJI	= 3445,
	}

	enum eCharacterTexReadStatus
	{
		INIT,
		NORMAL_REQ,
	}

	//! Param2Card のパラメータ番号.
	enum eCharacterId
	{
		_id_chara_id		= 2,
		_id_card_evo_switch	= 13,
	}
}
