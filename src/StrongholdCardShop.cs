/*
 * Runs the card shop screen as a state machine driven once per frame. OpenUI calls Start to
 * register every Flash animation, score and message, then InitShop to choose a tab and page; after
 * that, Update dispatches on mSequence and OnGUI draws the scrolling pack banners. A purchase goes
 * from the amount dialog through the capacity and price checks in UpdateDialog and
 * BuySelectCardPack, sends the buy request, and waits in UpdateGetRecvWait until
 * ComStronghold.GetCardList is filled. The reveal then plays through UpdateGetEffect and
 * UpdateGetEffectChance and ends on either a single-card view or a list, where cards can be
 * inspected, sold, locked or stocked. mCardList, mLockList, mCheckList and
 * ComStronghold.GetCardList share indices and are rebuilt together whenever cards are removed;
 * leaving the screen is signalled through NextUISequence.
 */
using UnityEngine;

// カード屋UI
public class StrongholdCardShop {
	// ----------------------------------------------------
	// define

	private const int RETURN_BUTTON_X		= 721; // 戻るボタン位置
	private const int RETURN_BUTTON_Y		= 400;

	// Priority
	private const short PRI_DEFAULT			= 3;
	private const short PRI_CARD			= 4;
	private const short PRI_EFFECT			= 5;
	private const short PRI_CARD_INFO		= 6;
	private const short PRI_CARD_INFO_BUTTON= 9;

	/// <summary>
	/// Counted in frames by mEffectDelayCounter inside UpdateGetEffect. The counter only starts
	/// advancing once the get-effect anime has ended, so the reveal waits roughly 45 frames after
	/// that before moving on, unless skip was pressed.
	/// </summary>
	private const int EFFECT_DELAY			= 45; // GUIFaderの演出を開始してからカード情報を表示するまでのディレイ
	/// <summary>
	/// UpdateGetEffectChance increments its counter before comparing it with this value. With 0,
	/// the plain (no special effect) path advances on the first frame it runs.
	/// </summary>
	private const int CARD_INFO_DELAY		= 0;  // カード情報を表示してからダイアログを表示するまでのディレイ

	/// <summary>
	/// There are exactly three pack and info anime slots (ANM_PACK_0..2, ANM_INFO_0..2), so the
	/// normal tab can lay out at most three packs as fixed buttons. Other tabs use scrolling
	/// banners instead.
	/// </summary>
	private const int PACK_BUTTON_COUNT		= 3;  // 画面に表示可能なカードパックボタンの数
	private const int PACK_BUTTON_LABEL_COUNT = 5; // カードパックボタン内で使用するメッセージ数
	private const int INVALID_INDEX	        = -1; // 無効なインデックス

	// TermsTypeに対応した定数
	private const short TERMS_TYPE_TP		= 0;
	private const short TERMS_TYPE_GP		= 1;
	private const short TERMS_TYPE_ST		= 2;
	/// <summary>
	/// Packs with termsType 3 never reach the purchase dialog: OnPackBuyButton sends them to the
	/// BOX gacha screen, and only when the shop sequence is active.
	/// </summary>
	private const short TERMS_TYPE_BP		= 3;
	/// <summary>
	/// Exposed through NextUISequence. Button handlers set it to request leaving the screen, and
	/// CloseUI checks it to decide whether the card shop BGM keeps playing.
	/// </summary>
	public enum eNextUISequence {
		UISEQUENCE_INVALID,		// なし
		UISEQUENCE_MAIN,		// メインメニュー画面へ
		UISEQUENCE_PACK_INFO,	// カードパック詳細画面へ
		UISEQUENCE_EVENT_INFO,	// イベントカードパック詳細画面へ
		UISEQUENCE_POOL,		// カードプール画面へ
		UISEQUENCE_BOX_GACHA,	// BOXガチャ結果画面へ
		UISEQUENCE_GLOBALMENU,	// グローバルメニュー遷移
	}

	// シーケンス
	private enum eSequence {
		/// <summary>
		/// Update and OnGUI both switch on this value every frame. The *_GMENU states mirror their
		/// base state while the global menu is open and return to that base state once it closes.
		/// </summary>
		SEQUENCE_SHOP,					// カード屋
		SEQUENCE_DIALOG,				// 購入ダイアログ
		SEQUENCE_SELL_DIALOG,			// 売却ダイアログ
		SEQUENCE_PACK_INFO,				// パック情報
		SEQUENCE_GET_RECV_WAIT,			// 受信待ち
		SEQUENCE_GET_EFFECT,			// 獲得演出
		SEQUENCE_GET_EFFECT_CHANCE,		// 特殊演出
		SEQUENCE_GET_INFO,				// カード１枚情報
		SEQUENCE_GET_INFO_LIST,			// 獲得カードリスト
		SEQUENCE_GET_INFO_SELECT,		// 獲得カード１枚個別
		SEQUENCE_GET_INFO_GIFT,			// ギフト画面
		SEQUENCE_TUTORIAL,				// チュートリアル
		SEQUENCE_GLOBALMENU,			// グローバルメニュー
		SEQUENCE_GET_INFO_GMENU,		// カード１枚情報からグローバルメニュー
		SEQUENCE_GET_INFO_LIST_GMENU,	// 獲得カードリストからグローバルメニュー
		SEQUENCE_GET_INFO_SELECT_GMENU,	// 獲得カード１枚個別からグローバルメニュー
	}

	// カードパックボタンの種類
	private enum eCardPackButtonType {
		/// <summary>
		/// HIDE hides both the pack anime and its info anime. Each other type registers buy and
		/// info buttons that differ only in the anime frame sets they pass to AddButtonIndex.
		/// </summary>
		HIDE,			// 非表示
		NORMAL,			// 通常
		GOLD,			// ゴールド
		SPECIAL,		// スペシャル
		EVENT_TEXT,		// イベント（テキスト）
		EVENT,			// イベント
	}

	// カードパックの最大数
	private const int CARD_PACK_LIST_MAX	= 3;
	
	// Anime
	private enum eAnm {
		/// <summary>
		/// These values index mAnmList, which holds the handles returned by FlashUI. The values up
		/// to ANM_POOL also index the mAnm table, which lists the anime number each handle is
		/// created from.
		/// </summary>
		ANM_BG_B = 0,			// グラデーションの飾り 青
		ANM_BG_C,				// グラデーションの飾り 黄色

		// GetEffect
		ANM_GET_EFFECT,			// GetEffect
		ANM_GET_EFFECT_BG_0,	// GetEffectBgMain @ 正面
		ANM_GET_EFFECT_BG_1,	// GetEffectBgMain @ 左側
		ANM_GET_EFFECT_BG_2,	// GetEffectBgMain @ 右側
		ANM_GET_EFFECT_BG_3,	// GetEffectBgMain @ 左外側
		ANM_GET_EFFECT_BG_4,	// GetEffectBgMain @ 右外側
		ANM_GET_EFFECT_FOIL_0,	// foil
		ANM_GET_EFFECT_FOIL_1,
		ANM_GET_EFFECT_FOIL_2,
		ANM_GET_EFFECT_FOIL_3,
		ANM_GET_EFFECT_FOIL_4,
		ANM_HANS_EFFECT,		// ハンスフラッシュ
		ANM_YADE_EFFECT,		// ヤデフラッシュ

		// Shop
		ANM_SHOP_BASE,			// カード屋のベース
		ANM_PACK_0,				// カードパック1
		ANM_PACK_1,				// カードパック2
		ANM_PACK_2,				// カードパック3
		ANM_INFO_0,				// カードパック1の情報
		ANM_INFO_1,				// カードパック2の情報
		ANM_INFO_2,				// カードパック3の情報
		ANM_GET_TEXT,			// カード１枚獲得時表示

		ANM_SKIP,				// スキップ
		ANM_DISCARD,			// 売却
		ANM_DRAW,				// さらに引く
		ANM_PREV,				// 前のカード
		ANM_NEXT,				// 次のカード
		ANM_EVENT_INFO,			// イベント情報
		ANM_POOL,				// ストック
		ANM_GP_INFO,			// ゴールド残高
		ANM_TP_INFO,			// チケット残高
		ANM_RETURN,				// 戻る
		ANM_NUM,
	}

	// Message
	private enum eMessage {
		/// <summary>
		/// Only two DETAIL entries exist, which is why SetCardPackText shows pack details only when
		/// a group has fewer than PACK_BUTTON_COUNT packs.
		/// </summary>
		GROUP_TEXT,
		PACK_NAME_0,
		PACK_NAME_1,
		PACK_NAME_2,
		PRICE_0,
		PRICE_1,
		PRICE_2,
		DETAIL_0,
		DETAIL_1,
		MSG_NUM,
	}

	// Score
	private enum eScore {
		/// <summary>
		/// These values index mScoreList. There are only two ticket count scores, so
		/// SetCardPackTicketPossession shows the possession number for slots 0 and 1 only.
		/// </summary>
		SC_GP = 0,		// GP
		SC_TP,			// TP
		SC_GPB,			// GPの文字色修正用
		SC_TPB,			// TPの文字色修正用
		SC_CARD_COUNT,	// カード所持数
		SC_CARD_MAX,	// カード保管数
		SC_POOL,		// ストック所持数
		SC_POOL_MAX,	// ストック保管数
		SC_TICKET_COUNT_0, // チケット所持数
		SC_TICKET_COUNT_1, // チケット所持数
		SC_GET_INFO_INDEX,// カードリストのインデックス
		SC_NUM,
	}

	/// <summary>
	/// Anime numbers passed to FlashUI.SetData in Start, in eAnm order. The table ends at ANM_POOL;
	/// ANM_GP_INFO, ANM_TP_INFO and ANM_RETURN are created in Start from literal numbers in other
	/// anime data sets. A new eAnm value placed before ANM_GP_INFO therefore also needs an entry
	/// here at the same position.
	/// </summary>
	private int[] mAnm = {
		// Anime.flax
		2,	// 背景ベース		ANM_BG_B
		3,	// 背景ベース		ANM_BG_C

		// God_Effect.flax
		5,	// GodEffect		ANM_GET_EFFECT
		7,	// GetEffectBgMain	ANM_GET_EFFECT_BG_0
		9,	// GetEffectBgMain	ANM_GET_EFFECT_BG_1
		11,	// GetEffectBgMain	ANM_GET_EFFECT_BG_2
		13,	// GetEffectBgMain	ANM_GET_EFFECT_BG_3
		15,	// GetEffectBgMain	ANM_GET_EFFECT_BG_4
		8,	// foil				ANM_GET_EFFECT_FOILE_0
		10,	// foil				ANM_GET_EFFECT_FOILE_1
		12,	// foil				ANM_GET_EFFECT_FOILE_2
		14,	// foil				ANM_GET_EFFECT_FOILE_3
		16,	// foil				ANM_GET_EFFECT_FOILE_4
		3,	// ハンスエフェクト	ANM_HANS_EFFECT
		23,	// ヤデエフェクト	ANM_YADE_EFFECT

		// GachaShop.flax
		1,	// カード屋のベース	ANM_SHOP_BASE
		17,	// カードパック1	ANM_PACK_0
		17,	// カードパック2	ANM_PACK_1
		17,	// カードパック3	ANM_PACK_2
		18,	// カードパック情報1 ANM_INFO_0
		18,	// カードパック情報1 ANM_INFO_1
		18,	// カードパック情報1 ANM_INFO_2
		21,	// カード１枚獲得時 ANM_GET_TEXT

		19,	// スキップ			ANM_SKIP
		19,	// 売却				ANM_DISCARD
		19,	// さらに引く		ANM_DRAW
		19,	// 前のカード		ANM_PREV
		19,	// 次のカード		ANM_NEXT
		19,	// イベント情報		ANM_EVENT_INFO
		19,	// 移動				ANM_POOL
	};

	// Tab
	public static readonly int TAB_NORMAL = 0;
	public static readonly int TAB_SPECIAL = 1;
	public static readonly int TAB_EVENT = 2;
	/// <summary>
	/// Tab ids are compared against groupList[i].tab in the server card pack list. The event tab
	/// and the event GP tab share the event page counter mSelectEventPage.
	/// </summary>
	public static readonly int TAB_EVENTGP = 3; // イベントガシャBGタブ
	// dragonizeシーン遷移先
	public static ComGMenu.eScene s_GMenuScene = ComGMenu.eScene.CARD_SHOP;
	/// <summary>
	/// The get-info screens (single card, list and selection) register this scene with the global
	/// menu; the pack listing registers s_GMenuScene.
	/// </summary>
	public static ComGMenu.eScene s_GMenuSceneAnother = ComGMenu.eScene.CARD_SHOP_ANOTHER;
	
	// ----------------------------------------------------


	// ----------------------------------------------------
	// member
	private static int		mReturnGroupId		= 0;
	/// <summary>
	/// Shared FlashUI instance obtained in Start. Every anime, score and texture swap on this
	/// screen goes through it, and Destroy clears everything that was registered here.
	/// </summary>
	private FlashUI			mFlashUI			= null;		// FlashUI
	private int[]			mAnmList			= null;		// アニメーションリスト
	private int[]			mScoreList			= null;		// スコアリスト
	private Message[]		mMessageList		= null;		// メッセージリスト
	/// <summary>
	/// Card data for the cards just drawn. It starts with 10 entries, is grown by UpdateGetRecvWait
	/// when more cards arrive, and is reordered and trimmed together with
	/// ComStronghold.GetCardList.
	/// </summary>
	private nsCommon.Owner2Card[]	mCardList			= null;		// UpdateCardInfoで作成したカードリスト

	/// <summary>
	/// Tab currently shown. ChangeTab sets it; UpdateShop uses it to ignore taps on the active tab;
	/// OnGUI_Shop uses it to decide whether to draw banners.
	/// </summary>
	private int				mSelectTab			= 0;		// 初期化時に開いているタブ
	private int				mSelectTabPageCount = 0;		// このタブに登録されているガチャ数
	private int				mSelectNormalPage	= 0;		// 初期化時に表示するガチャページ
	private int				mSelectSpecialPage	= 0;		// 初期化時に表示するガチャページ
	private int				mSelectEventPage	= 0;		// 初期化時に表示するガチャページ
	/// <summary>
	/// Position of the chosen pack within mSelectGroup.cardPackList. OpenDialog, UpdateDialog and
	/// BuySelectCardPack read the pack through this index, so it must be valid before any of them
	/// runs. OnPackBuyButton leaves it at INVALID_INDEX if no id matches.
	/// </summary>
	private int				mSelectIndex		= 0;		// 現在選んでいるカードパックのインデックス
	/// <summary>
	/// Banners built by InitShopGroup for the non-normal tabs. OnGUI_Shop draws them inside the
	/// scroll view, and each banner calls back OnPackBuyButton or OnPackInfoButton with its pack.
	/// </summary>
	private System.Collections.Generic.List<CardPackBanner> mPackButtonList;	// カードパックボタンリスト
	private nsStronghold.StrongholdNetCardPackGroup	mSelectGroup		= null;		// 現在選んでいるカードパックのリスト

	/// <summary>
	/// State that Update dispatches on. Dialog, sell and tutorial flows save the current state in
	/// mOldSequence and restore it through ChangeOldSequence.
	/// </summary>
	private eSequence		mSequence			= eSequence.SEQUENCE_SHOP;	// シーケンス
	/// <summary>
	/// ChangeOldSequence restores it and then resets it to SEQUENCE_SHOP. The sell flow also reads
	/// it to tell whether the sale started from the single-card view, the selection view or the
	/// list.
	/// </summary>
	private eSequence		mOldSequence		= eSequence.SEQUENCE_SHOP;	// ダイアログを表示する時点のシーケンス
	private int				mSubSequence		= 0;		// サブシーケンス
	private int				mOldSubSequence		= 0;		// ダイアログを表示する時点のシーケンス

	private bool			mOpenCardStatus		= false;	// カードステータスウィンドウ表示中
	/// <summary>
	/// Ids of the cards chosen for sale, taken from ComStronghold.GetCardList. OnSellButton fills
	/// it, and UpdateSellDialog sends it and then filters the sold ids out of every card array.
	/// </summary>
	private long[]			mSellCardList		= null;
	/// <summary>
	/// Per-card sale checkboxes, indexed like ComStronghold.GetCardList. The list view's info
	/// window supplies it, and it is rebuilt alongside the other arrays after a sale or a stock
	/// move.
	/// </summary>
	private bool[]			mCheckList			= null;
	/// <summary>
	/// Per-card lock state, indexed like the obtained card list. UpdateSellButtonForLock uses it to
	/// disable selling for locked cards. UpdateGetRecvWait replaces it with a fresh all-false array
	/// when mCardList has to grow.
	/// </summary>
	private bool[]			mLockList			= null;
	/// <summary>
	/// Scroll state saved from the list view when a single card is opened, so ReturnCardList can
	/// rebuild the list at the same scroll position.
	/// </summary>
	private nsGUI.ScrollGUI	mScrollGUIBuffer	= null;
	private int				mCardPackCount		= 0;		// 選択したカードパックの購入個数
	private int				mEffectDelayCounter	= 0;		// GUIFaderの演出を開始してからカード情報を表示するまでのディレイ

	private bool			mIsSkip				= false;	// スキップフラグ
	/// <summary>
	/// Reveal loading stage: 0 keeps requesting card data from the DB, 1 waits for the first card's
	/// character texture and then sorts, 2 means the data is ready and the reveal may advance.
	/// </summary>
	private int				mCardInfoLoadFlag	= 0;
	private nsCommon.ComDisp2dCard	mComCard			= null;
	private int				mEffectType			= 0;		// 演出タイプ
	/// <summary>
	/// Number of cards from the current draw that are still held. It is cleared by ReturnShop, so
	/// drawing again from the result screen starts over.
	/// </summary>
	private int				mGetCardCount		= 0;		// カード獲得枚数
	/// <summary>
	/// Running total of cards obtained since OpenUI, minus cards sold or stocked. Only OpenUI
	/// resets it, and GetCardCount reports it to the tutorial arrow.
	/// </summary>
	private int				mGetCardCountTotal	= 0;		// カード獲得枚数
	private int				mCardInfoIndex		= 0;		// カードインフォのインデックス
	private int				mOldCardInfoIndex	= 0;		// カードインフォのインデックス
	private bool			mTouchNextButton	= false;	// 次ページタッチフラグ
	private bool			mTouchPrevButton	= false;	// 前ページタッチフラグ
	private bool			mTouchReturnButton	= false;	// 戻るタッチフラグ
	/// <summary>
	/// When positive, Update only counts it down and skips the sequence update. On the frame it
	/// reaches zero, buttons and the pack info GUI are re-enabled. This keeps the tap that closed a
	/// dialog from also hitting a shop button.
	/// </summary>
	private int				mWaitFrame			= 0;		// ダイアログから戻ってきた時に使用するウェイト

	private int				mPackInfoCardIndex	= 0;		// パック情報ページのパック選択位置
	private int				mPackInfoCursorIndex = 0;		// パック情報ページのパック選択位置

	private StrongholdLoginReward	mUILoginReward = null;	// ログインボーナスUI
	private nsGUI.ScrollGUI			mScrollGUI = null;			// スクロールビューGUI
	private float					mScrollGUIContentHeight = 0;// コンテントの高さ
	private ScrollUI				mScrollUI = null;			// スクロールバー

	protected eNextUISequence		mNextUISequence		= eNextUISequence.UISEQUENCE_INVALID;	// 復帰後シーケンス

	/// <summary>
	/// Set when a sell request fails. Update waits for the fade-out started alongside it and then
	/// logs out and cancels all pending network traffic.
	/// </summary>
	private bool					mIsError;					// 通信エラーフラグ
	/// <summary>
	/// Set when the capacity warning offered moving the cards into the pool. OpenCardStatus then
	/// opens the status panel with buttons disabled. InitShopGroup clears it.
	/// </summary>
	private bool					m_IsSendPool;				// ストック送りフラグ

	/// <summary>
	/// Screen area of the pack banner scroll view. InitShopGroup stacks banners from its top-left
	/// corner, and OnGUI_Shop uses it as both the view rect and the content origin.
	/// </summary>
	private UnityEngine.Rect GUI_PACK_SCROLLAREA = new UnityEngine.Rect(26, 159, 748, 244);		// カードプールスクロールビュー
	/// <summary>
	/// Encoded page request used by InitShop: values below 100 mean a normal tab page, below 200 a
	/// special tab page, and below 300 an event tab page, with the page number taken modulo 100. -1
	/// means no request, and InitShop resets the value to -1 after using it.
	/// </summary>
	public static int mPackPageReqest = -1;
	/// <summary>
	/// Only allocates the banner list and the scroll view and clears the flags. All FlashUI
	/// registration happens later in Start, which OpenUI calls.
	/// </summary>
	public StrongholdCardShop() {
		mPackButtonList = new System.Collections.Generic.List<CardPackBanner>();
		mScrollGUI = new nsGUI.ScrollGUI();
		mIsError = false;
		m_IsSendPool = false;
	}

	/// <summary>
	/// Number of card display slots created in ComDisp2dCard. This screen only ever uses slot 0.
	/// </summary>
	public const int	CARD_DISP_MAX		= 2;		// 同時に使用するカード表示数

	/// <summary>
	/// UpdateGetRecvWait maps ComStronghold.GetCardChanceFlag 0, 1 and 2 onto these values.
	/// InitGetEffectChance and UpdateGetEffectChance then pick the matching special anime, or none.
	/// </summary>
	public const int	EFFECT_NONE			= 0;
	public const int	EFFECT_YADE			= 1;		// ヤデ赤エフェクト
	public const int	EFFECT_HANS			= 2;		// ハンス青エフェクト

	/// <summary>
	/// Number of Update calls to skip after a dialog closes or the selection view opens; see
	/// mWaitFrame.
	/// </summary>
	public const int	WAIT_FRAME			= 5;

	// パックID
	public const int	TUTORIAL_CARD_PACK_ID = 1;

	// パック一覧GUIの設定
	// パック情報GUI
	// パック一覧スクロールエリアの左上
	public const int	PACK_INFO_LIST_X	= 342;
	public const int	PACK_INFO_LIST_Y	= 214;
	// パック一覧の間隔
	public const int	PACK_INFO_LIST_ADD	= 30;


	// 一度に表示できるパック情報の個数
	public const int	SCROLL_VIEW_COUNT	= 8;


	// ----------------------------------------------------
	// accessor

	public eNextUISequence					NextUISequence						{ get { return mNextUISequence; } }					// NextUISequence

	// ----------------------------------------------------
	// function

	// リセット
	public static void Reset() {
		// Marks that there is no group to return to, so InitShop falls through to its other ways
		// of choosing a tab instead of restoring a group from the pack detail screen.
		mReturnGroupId		= -1;
	}
	
	// 開始処理
	public void Start() {

		// Everything created here is released in Destroy. mAnmList, mScoreList and mMessageList
		// must exist before InitShop or InitDrawFlag run, which is why OpenUI calls Start first.
		mFlashUI		= nsCommon.Common.RefFlashUI();
		mAnmList		= new int[(int)eAnm.ANM_NUM];
		mScoreList		= new int[(int)eScore.SC_NUM];
		mMessageList	= new Message[(int)eMessage.MSG_NUM];

		// アニメデータ
		mAnmList[(int)eAnm.ANM_BG_B]			= mFlashUI.SetData(mAnm[(int)eAnm.ANM_BG_B],			nsCOMMON.common_anm_data.AnmList,		142, false);	// 背景ベース
		mAnmList[(int)eAnm.ANM_BG_C]			= mFlashUI.SetData(mAnm[(int)eAnm.ANM_BG_C],			nsCOMMON.common_anm_data.AnmList,		143, false);	// 背景ベース

		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BG_B], 1);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BG_C], 0);
		
		mAnmList[(int)eAnm.ANM_GET_EFFECT]		= mFlashUI.SetData(mAnm[(int)eAnm.ANM_GET_EFFECT],		nsGATSHA.gatsha_anm_data.AnmList,		158, false);	// GetEffect
		mFlashUI.StopAnime(mAnmList[(int)eAnm.ANM_GET_EFFECT]);

		// Creates the five rarity backgrounds and the five foils in one pass. This relies on
		// ANM_GET_EFFECT_BG_0 through ANM_GET_EFFECT_FOIL_4 being contiguous in eAnm, which is
		// also the order of the mAnm table.
		for(int i=(int)eAnm.ANM_GET_EFFECT_BG_0; i<=(int)eAnm.ANM_GET_EFFECT_FOIL_4; ++i) {
			mAnmList[i]						= mFlashUI.SetData(mAnm[i],								nsGATSHA.gatsha_anm_data.AnmList,		160, false);
			mFlashUI.StopAnime(mAnmList[i]);
		}

		mAnmList[(int)eAnm.ANM_HANS_EFFECT]		= mFlashUI.SetData(mAnm[(int)eAnm.ANM_HANS_EFFECT],		nsGATSHA.gatsha_anm_data.AnmList,		158, false);	// ハンスエフェクト
		mAnmList[(int)eAnm.ANM_YADE_EFFECT]		= mFlashUI.SetData(mAnm[(int)eAnm.ANM_YADE_EFFECT],		nsGATSHA.gatsha_anm_data.AnmList,		158, false);	// ヤデエフェクト
		mFlashUI.StopAnime(mAnmList[(int)eAnm.ANM_HANS_EFFECT]);
		mFlashUI.StopAnime(mAnmList[(int)eAnm.ANM_YADE_EFFECT]);

		// Covers the shop base, the three packs, the three infos, the get text and the button
		// anims, stopping before ANM_GP_INFO because mAnm has no entries past ANM_POOL.
		for(int i=(int)eAnm.ANM_SHOP_BASE; i<(int)eAnm.ANM_GP_INFO; ++i) {
			mAnmList[i]						= mFlashUI.SetData(mAnm[i],								nsGATSHA.gatsha_anm_data.AnmList,		162, false);
			mFlashUI.StopAnime(mAnmList[i]);
		}

		// メッセージ
		for(int i=0; i<mMessageList.Length; ++i) {
			mMessageList[i] = new Message();
		}

		// プライオリティ設定
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_0], PRI_EFFECT);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_1], PRI_EFFECT);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_2], PRI_EFFECT);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_3], PRI_EFFECT);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_4], PRI_EFFECT);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_HANS_EFFECT], PRI_EFFECT);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_YADE_EFFECT], PRI_EFFECT);


		// GP残高
		mAnmList[(int)eAnm.ANM_GP_INFO]		= mFlashUI.SetData(4,			nsCAMP_STATUS.camp_status_anm_data.AnmList,				140, false);
		// TP残高
		mAnmList[(int)eAnm.ANM_TP_INFO]		= mFlashUI.SetData(5,			nsCAMP_STATUS.camp_status_anm_data.AnmList,				140, false);
		// 戻るボタン
		mAnmList[(int)eAnm.ANM_RETURN] = mFlashUI.SetData(0, nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, 154, false);
		// The event info button is placed directly on screen rather than embedded in the base.
		// InitShopGroup shows it only on the event tabs while event card packs exist.
		mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_EVENT_INFO], 310, 425);

		// 戻るボタンをベースに配置
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3964, mAnmList[(int)eAnm.ANM_RETURN]);

		// スコアデータの登録
		mScoreList[(int)eScore.SC_TICKET_COUNT_0] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_PACK_0], 4021, 0);
		mScoreList[(int)eScore.SC_TICKET_COUNT_1] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_PACK_1], 4021, 0);
		// The ticket possession numbers stay hidden until SetCardPackTicketPossession finds a
		// ticket-priced pack in slot 0 or 1.
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_TICKET_COUNT_0], 13);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_TICKET_COUNT_1], 13);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_TICKET_COUNT_0], false);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_TICKET_COUNT_1], false);
	
		// 土台のスコア
		mScoreList[(int)eScore.SC_CARD_COUNT]	= mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3961, 0);
		mScoreList[(int)eScore.SC_CARD_MAX]		= mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3962, 0);
		// Spacing and side settings for the held/max card counters on the shop base.
		// UpdateResourceInfo fills in their values every frame of the shop state.
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_CARD_COUNT], 16);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_CARD_MAX], 12);
		mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_CARD_MAX], 0);

		// 黄色いカードの情報のスコア
		mScoreList[(int)eScore.SC_GET_INFO_INDEX]	= mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_GET_TEXT], 3972, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_GET_INFO_INDEX], 13);

		// GP残高のスコア
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GP_INFO], 0);
		// Embeds the GP balance anime into an image slot of the base, the same way the return
		// button was placed above. Each balance has two scores: one for values under 100000 and
		// one for larger values (see UpdateResourceInfo).
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3966, mAnmList[(int)eAnm.ANM_GP_INFO]);
		mScoreList[(int)eScore.SC_GP]		= mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_GP_INFO], 2871, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_GP], 17);
		mScoreList[(int)eScore.SC_GPB]		= mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_GP_INFO], 2971, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_GPB], 10);

		// TP残高のスコア
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3967, mAnmList[(int)eAnm.ANM_TP_INFO]);
		mScoreList[(int)eScore.SC_TP]		= mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_TP_INFO], 2872, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_TP], 17);
		mScoreList[(int)eScore.SC_TPB]		= mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_TP_INFO], 2972, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_TPB], 10);

		// Sets the starting frames of the discard, draw, previous and next buttons before they are
		// embedded into the base below.
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_DISCARD], 0);
		// 個数変更ボタン
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_DRAW], 10);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_PREV], 0);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_NEXT], 0);


		// The skip and discard buttons share one anime number in mAnm, so they are told apart by
		// swapping in different textures for the same image.
		mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SKIP], 3940, 4013);
		mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DISCARD], 3940, 4016);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3963, mAnmList[(int)eAnm.ANM_SKIP]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3965, mAnmList[(int)eAnm.ANM_DISCARD]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3970, mAnmList[(int)eAnm.ANM_DRAW]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3971, mAnmList[(int)eAnm.ANM_PREV]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3969, mAnmList[(int)eAnm.ANM_NEXT]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4077, mAnmList[(int)eAnm.ANM_POOL]);

		// ストックのスコア
		mScoreList[(int)eScore.SC_POOL]		= mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_POOL], 4073, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_POOL], 14);
		mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_POOL], 2);
		mScoreList[(int)eScore.SC_POOL_MAX]	= mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_POOL], 4074, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_POOL_MAX], 14);
		mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_POOL_MAX], 0);

		// Placed at the right edge of the pack scroll area.
		mScrollUI = new ScrollUI(ScrollUI.eScrollType.SCROLL_ONLY);
		mScrollUI.SetPos(694, 179);

		// ComDisp2dカードクラス作成
		mComCard = new nsCommon.ComDisp2dCard(mFlashUI, CARD_DISP_MAX);
		// Card display has to be initialised before ShowCardInfo, OpenCardStatus and the reveal
		// update loops use slot 0.
		mComCard.ComDisp2dCardInitData();

		// カード情報は0番目のカードから
		mCardList = new nsCommon.Owner2Card[10];	// 最大10枚
		// Initial capacity only; UpdateGetRecvWait grows mCardList when a draw returns more cards
		// than it can hold.
		for(int i=0; i<mCardList.Length; ++i) {
			mCardList[i] = new nsCommon.Owner2Card();
		}

		// Sized to match the initial mCardList so that index lookups during the first single-card
		// view stay in range.
		mLockList = new bool[10];

		// No pack is selected until a buy button is pressed, so the tutorial arrow receives
		// INVALID_INDEX until then.
		mSelectIndex = INVALID_INDEX;

		mSelectTab = TAB_NORMAL;
		mSelectNormalPage = 0;
		mSelectSpecialPage = 0;
		mSelectEventPage = 0;
		mSelectGroup = null;
		mUILoginReward = new StrongholdLoginReward();
		// 初期シーケンス設定
		mSequence = eSequence.SEQUENCE_SHOP;
	}
	// 終了処理
	public void Destroy() {
		// アニメクリア
		if(mAnmList != null) {
			// Each registered handle is cleared individually, including handles for anims that
			// were never shown.
			for(int i=0; i<mAnmList.Length; ++i) {
				mFlashUI.ClearData(mAnmList[i]);
			}
		}

		// スコアクリア
		if(mScoreList != null) {
			for(int i=0; i<mScoreList.Length; ++i) {
				mFlashUI.ClearScoreData(mScoreList[i]);
			}
		}

		// メッセージリリース
		if (mMessageList != null) {
			for (int i = 0; i < mMessageList.Length; ++i) {
				mMessageList[i].Release();
			}
		}

		if(mComCard != null) {
			mComCard.ComDisp2dCardSetRelease();
		}

		if(mScrollUI != null) {
			mScrollUI.Destroy();
		}
		if(null != mUILoginReward) {
			mUILoginReward.Destroy();
		}

		mAnmList				= null;
		mScoreList				= null;
		mMessageList			= null;
		mComCard				= null;
		mScrollUI = null;
		mUILoginReward = null;

		// カード表示
		StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
		// The pack open info window is a separate component that outlives this object unless it is
		// destroyed here.
		if (info != null) {
			info.Destroy();
		}
	}
	// 更新
	public void Update() {
		// フェード終了を受けてトップに戻る
		if(GUIFader.IsEndFadeOut() && mIsError) {
			// Runs only after a sell failure has set mIsError and its fade-out has finished: it
			// leaves the scene and cancels all outstanding requests.
			nsCommon.Common.SetLogoutScene(0, -2);
			nsCommon.Common.GetComNet().SetCancelAll();
			mIsError = false;
		}

		// Example: with mWaitFrame = 5, the next five Update calls do nothing but count down, and
		// the fifth re-enables the buttons; sequence handling resumes on the sixth call.
		if(mWaitFrame > 0) {
			-- mWaitFrame;
			if(mWaitFrame == 0) {
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
				StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
				if (info != null) {
					info.GUIEnable = true;
				}
			}
			return;
		}

		// The global menu is disabled by default each frame. Only the sequences that allow it
		// switch it back on inside their own update.
		nsCommon.Common.SetGMenuUse(false);

		// シーケンス毎にアップデート
		switch(mSequence) {
		case eSequence.SEQUENCE_SHOP:
			UpdateShop();
			break;

		case eSequence.SEQUENCE_DIALOG:
			UpdateDialog();
			break;

		case eSequence.SEQUENCE_SELL_DIALOG:
			UpdateSellDialog();
			break;

		case eSequence.SEQUENCE_PACK_INFO:
			UpdatePackInfo();
			break;

		case eSequence.SEQUENCE_GET_RECV_WAIT:
			UpdateGetRecvWait();
			break;


		case eSequence.SEQUENCE_GET_EFFECT:
			UpdateGetEffect();
			break;

		case eSequence.SEQUENCE_GET_EFFECT_CHANCE:
			UpdateGetEffectChance();
			break;

		case eSequence.SEQUENCE_GET_INFO:
			UpdateGetInfo();
			break;

		case eSequence.SEQUENCE_GET_INFO_LIST:
			UpdateGetInfoList();
			break;

		case eSequence.SEQUENCE_GET_INFO_SELECT:
			UpdateGetInfoSelect();
			break;

		case eSequence.SEQUENCE_GET_INFO_GIFT:
			UpdateGetInfoGift();
			break;

		case eSequence.SEQUENCE_TUTORIAL:
			// Holds the shop inactive while the tutorial is on its card arrow or card text step.
			// Once the step moves on, the saved sequence is restored and the current group is
			// rebuilt so its buttons are registered again.
			if(	nsStronghold.ComStronghold.Tutorial.Step != StrongholdTutorial.eTutorialStep.CARD_ARROW &&
				nsStronghold.ComStronghold.Tutorial.Step != StrongholdTutorial.eTutorialStep.CARD_TEXT
			) {
				ChangeOldSequence();
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
				InitShopGroup(mSelectGroup);
			}
			break;
		case eSequence.SEQUENCE_GLOBALMENU:
			UpdateGlobalMenu();
			break;
		case eSequence.SEQUENCE_GET_INFO_GMENU:
			UpdateGetInfoGmenu();
			break;
		case eSequence.SEQUENCE_GET_INFO_LIST_GMENU:
			UpdateGetInfoListGmenu();
			break;
		case eSequence.SEQUENCE_GET_INFO_SELECT_GMENU:
			UpdateGetInfoSelectGmenu();
			break;
		}
	}

	// カード屋
	public void InitShop() {
		// 各アニメ
		InitDrawFlag();
		// InitDrawFlag has just hidden everything, so only the shop elements are switched back on
		// here. Reveal elements stay hidden until the purchase flow turns them on.
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_BG_B], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_BG_C], true);
		for(int i=(int)eAnm.ANM_SHOP_BASE; i<=(int)eAnm.ANM_INFO_2; ++i) {
			mFlashUI.SetDrawFlag(mAnmList[i], true);
		}
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_POOL], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GP_INFO], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TP_INFO], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);

		// SC_GP through SC_TICKET_COUNT_1 form a contiguous range in eScore. This temporarily
		// shows both balance variants, and UpdateResourceInfo then hides whichever one does not
		// apply.
		for(int i=(int)eScore.SC_GP; i<=(int)eScore.SC_TICKET_COUNT_1; ++i) {
			mFlashUI.SetScoreDrawFlag(mScoreList[i], true);
		}

		mEffectType = EFFECT_NONE;

		// お金情報などの表示
		UpdateResourceInfo();

		// Tab choice priority: restore the group saved before opening pack details, then keep the
		// current group, then honour mPackPageReqest, then open the event tab when event packs
		// exist and the card tutorial is not active, and otherwise open normal page 0.
		if(mReturnGroupId != INVALID_INDEX) {
			// UIを制御していたグローバル変数が保存してあるIDに戻す
			mSelectGroup = nsStronghold.ComStronghold.GetCardPackGroup(mReturnGroupId);

			// グループ毎ページ数の取得
			int pageNum = 0;
			// Converts the saved group id into a page number by counting earlier groups on the
			// same tab. Example: with group tabs [0, 1, 0, 0] and the fourth group saved, the
			// first and third groups are counted, giving page 2.
			for(int i = 0; i < nsStronghold.ComStronghold.CardPackList.groupList.Length; i++) {
				if(nsStronghold.ComStronghold.CardPackList.groupList[i].tab == mSelectGroup.tab) {
					if(nsStronghold.ComStronghold.CardPackList.groupList[i].id == mReturnGroupId) {
						break;
					}
					++pageNum;
				}
			}
			// ページとタブの設定
			ChangeTab(mSelectGroup.tab, pageNum);

			// Page is stored per tab so that switching tabs later reopens the same page. ChangeTab
			// has already done this for the normal, special and event tabs.
			if(mSelectGroup.tab == TAB_NORMAL) {
				mSelectNormalPage = pageNum;
			}
			else if(mSelectGroup.tab == TAB_SPECIAL) {
				mSelectSpecialPage = pageNum;
			}
			else if(mSelectGroup.tab == TAB_EVENT) {
				mSelectEventPage = pageNum;
			}

			mReturnGroupId = INVALID_INDEX;
		}
		else if(mSelectGroup != null) {
			// Rebuilds the group left selected before returning from the reveal, without
			// recalculating tab or page.
			InitShopGroup(mSelectGroup);
		} else if (mPackPageReqest >= 0){
			// Example: a request of 105 opens page 5 of the special tab, and 250 opens page 50 of
			// the event tab when event packs exist. If no event packs exist, or the value is 300
			// or more, normal page 0 opens.
			if (mPackPageReqest < 100) {
				ChangeTab(TAB_NORMAL, mPackPageReqest % 100);
			} else if (mPackPageReqest < 200){
				ChangeTab(TAB_SPECIAL, mPackPageReqest % 100);
			} else if (mPackPageReqest < 300 && nsStronghold.ComStronghold.IsEventCardPack()) {
				ChangeTab(TAB_EVENT, mPackPageReqest % 100);
			} else {
				ChangeTab(TAB_NORMAL, 0);
			}
			mPackPageReqest = -1;
		}
		else if(nsCommon.ComTutorial.GetTutoNo() != nsCommon.ComTutorial.eTutoNo.eCARD_GET && nsStronghold.ComStronghold.IsEventCardPack())
		{
			ChangeTab(TAB_EVENT, 0);
		}
		else {
			// Fallback whenever no saved group, no current group and no page request is present.
			ChangeTab(TAB_NORMAL, 0);
		}
	}
	/// <summary>
	/// Stores a page encoded as described for mPackPageReqest. InitShop reads it only when there is
	/// no saved return group and no current group.
	/// </summary>
	public static void SetPackPageReqest(int page) {
		mPackPageReqest = page;
	}

	// タブとページを切替える
	public int ChangeTab(int tabId, int page) {
		// Resets the banner scroll position, because the new group rebuilds the banner list.
		mScrollGUI.Reset();
		// タブの設定
		mSelectTab = tabId;

		// カードパックタブ内のページ数を取得
		mSelectTabPageCount = 0;
		// Counts the groups that belong to the requested tab; this count is the number of pages
		// for that tab.
		for(int i = 0; i < nsStronghold.ComStronghold.CardPackList.groupList.Length; i++) {
			if(nsStronghold.ComStronghold.CardPackList.groupList[i].tab == tabId) {
				mSelectTabPageCount++;
			}
		}
		// page補正
		page = nsCommon.Common.Repeat(page, mSelectTabPageCount);
		// ページの設定
		int targetPage = 0;
		// Finds the group at the normalised page among the groups of this tab, in groupList order,
		// and builds the shop for it.
		for(int i = 0; i < nsStronghold.ComStronghold.CardPackList.groupList.Length; i++) {
			if(nsStronghold.ComStronghold.CardPackList.groupList[i].tab == tabId) {
				if(page == targetPage) {
					InitShopGroup(nsStronghold.ComStronghold.CardPackList.groupList[i]);
					if(tabId == TAB_NORMAL) {
						mSelectNormalPage = page;
					}
					else if(tabId == TAB_SPECIAL) {
						mSelectSpecialPage = page;
					}
					else if(tabId == TAB_EVENT) {
						mSelectEventPage = page;
					}
                    else if (tabId == TAB_EVENTGP) {
                        mSelectEventPage = page;
                    }
					// Returns the page actually shown. Callers store it as the tab's page, so a
					// page number that went out of range is replaced by the corrected value.
					return targetPage;
				}
				targetPage++;
			}
		}
		// Reached when no group matches, for example when the tab has no groups at all; page 0 is
		// returned and the shop is left unchanged.
		nsCommon.ComDebugLog.LogError("PageError.");
		return 0;
	}

	// カード屋グループ
	public void InitShopGroup(nsStronghold.StrongholdNetCardPackGroup cardPackGroup) {
		// Every tab rebuild goes through here: it clears the registered buttons, resets tab images
		// and texts, hides all pack slots, then builds either fixed pack buttons (normal tab) or
		// scrolling banners (other tabs), and finally re-adds the pool and return buttons.
		mSelectGroup = cardPackGroup;

		// ボタン初期化
		nsStronghold.ComStronghold.Button.Init();

		// 画像を初期化しておく
		mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4031); // EVENTタブBGイメージ
		// Both event tab backgrounds start hidden. Each is drawn only when at least one group with
		// that tab exists, using an active image for the selected tab and an inactive image
		// otherwise.
		mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4099); // EVENTGPタブBGイメージ
		if (!CheckHideEventTab()) {
			// EVENTタブ画像設定
			if (cardPackGroup.tab == TAB_EVENT)
			{
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], GetTabIDToDotID(TAB_EVENT), 4029); // ページが有効
			}
			else
			{
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], GetTabIDToDotID(TAB_EVENT), 4024); // ページが無効
			}
		}
		if (!CheckHideEventGpTab()) {
			// EVENTGPタブ設定
			if (cardPackGroup.tab == TAB_EVENTGP)
			{
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], GetTabIDToDotID(TAB_EVENTGP), 4096); // ページが有効
			}
			else
			{
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], GetTabIDToDotID(TAB_EVENTGP), 4097); // ページが無効
			}
		}


		// タブ名
		mMessageList[(int)eMessage.GROUP_TEXT].SetDrawFlag(true);
		// The group's detail string is used as the tab title.
		mMessageList[(int)eMessage.GROUP_TEXT].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_TAB_TITLE, 399, 136, cardPackGroup.detail);

		// パック非表示設定
		for(int i = 0; i < PACK_BUTTON_COUNT; i++) {
			// All three fixed slots start hidden with no ticket count, so a group with fewer packs
			// leaves the unused slots empty.
			SetCardPackButton(i, eCardPackButtonType.HIDE);
			SetCardPackTicketPossession(i, 0, 0, false);	// チケット所持数は表示しないので 0 を渡す
			mMessageList[(int)eMessage.PACK_NAME_0 + i].SetDrawFlag(false);
			mMessageList[(int)eMessage.PRICE_0 + i].SetDrawFlag(false);
		}
		// Covers the DETAIL_0 and DETAIL_1 messages, the last two entries of eMessage.
		for(int i = 0; i < (int)eMessage.MSG_NUM - (int)eMessage.DETAIL_0; i++) {
			mMessageList[(int)eMessage.DETAIL_0 + i].SetDrawFlag(false);
		}

		// 情報非表示設定
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_INFO], false);

		// Banners from the previous group are dropped. The normal tab builds none, so OnGUI_Shop
		// has nothing to draw there.
		mPackButtonList.Clear();

		// パックの個数に合わせて変更
		if(cardPackGroup.tab == TAB_NORMAL) {
			// カードパックのレアリティ・値段・詳細を設定
			for(int i = 0; i < cardPackGroup.cardPackList.Length; i++) {
				// Assumes the normal tab's groups hold at most PACK_BUTTON_COUNT packs, because
				// each index addresses one of the three fixed slots and their messages.
				SetCardPackRarity(i, cardPackGroup.cardPackList[i].rarity);
				SetCardPackTicketPossession(i, cardPackGroup.cardPackList[i].termsType, cardPackGroup.cardPackList[i].termsPossession, (cardPackGroup.cardPackList[i].firstFlg != 0));
				SetCardPackText(cardPackGroup.cardPackList.Length, i, cardPackGroup.cardPackList[i]);
			}

			// アニメ設定
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 43);
			// Embeds the three pack and three info anims into their image slots on the base. The
			// base frame played just above decides where those slots sit.
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3955, mAnmList[(int)eAnm.ANM_PACK_0]);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3956, mAnmList[(int)eAnm.ANM_PACK_1]);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3957, mAnmList[(int)eAnm.ANM_PACK_2]);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3976, mAnmList[(int)eAnm.ANM_INFO_0]);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3977, mAnmList[(int)eAnm.ANM_INFO_1]);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3978, mAnmList[(int)eAnm.ANM_INFO_2]);

			// 上限解放ボタン
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3987, OnCardMaxUpButton, 44, 45, 46, 47);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4034, 4026);	// タブの画像設定
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3960, 4027);	// 通常ガシャタブの画像設定

			// ボタン設定
			for(int i = 0; i < cardPackGroup.cardPackList.Length; i++) {
				// TP-priced packs use the NORMAL button frames; every other price type uses the
				// GOLD frames.
				if(cardPackGroup.cardPackList[i].termsType == TERMS_TYPE_TP) {
					SetCardPackButton(i, eCardPackButtonType.NORMAL);
				}
				else {
					SetCardPackButton(i, eCardPackButtonType.GOLD);
				}
			}

			// During the card tutorial only the first pack's buy button stays active. Once the
			// tutorial card has been obtained (IsGetCard), that button is disabled too and its
			// image and name are greyed out.
			if(nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eCARD_GET) {
				nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PACK_1], 3988, false);
				nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PACK_2], 3988, false);
				nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_INFO_0], 3991, false);
				nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_INFO_1], 3991, false);
				nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_INFO_2], 3991, false);

				if(nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.CARD_ARROW)
				{
					// Replaces the third slot's name with a fixed label and hides two prices while
					// the tutorial arrow step is shown.
					mMessageList[(int)eMessage.PACK_NAME_2].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_NAME, 532, 300, "１１連　　　");
					mMessageList[(int)eMessage.PRICE_1].SetDrawFlag(false);
					mMessageList[(int)eMessage.PRICE_2].SetDrawFlag(false);
				}

				mMessageList[(int)eMessage.PACK_NAME_1].SetMsgColor(186, 141, 94);
				mMessageList[(int)eMessage.PACK_NAME_2].SetMsgColor(186, 141, 94);
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_PACK_1], 4019, 4048);
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_INFO_1], 3950, 4049);
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_PACK_2], 4019, 4048);
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_INFO_2], 3950, 4049);
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_INFO_0], 3950, 4049);

				if(nsStronghold.ComStronghold.Tutorial.IsGetCard)
				{
					nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PACK_0], 3988, false);
					mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_PACK_0], 4022, 4052);
					mMessageList[(int)eMessage.PACK_NAME_0].SetMsgColor(186, 141, 94);
				}
			}

		}
		else if(cardPackGroup.tab == TAB_SPECIAL) {
			// アニメ変更
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 48);

			// ボタン設定
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3987, OnCardMaxUpButton, 49, 50, 51, 52);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4034, 4028);	// タブの画像設定
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3960, 4025);	// 通常ガシャタブの画像設定

			// The special tab fills mPackButtonList with banners whose callbacks receive the pack
			// object, not a slot index.
			mPackButtonList.Clear();
			// Example: three banners 80 px high are placed at y = 159, 239 and 319, and the
			// content height becomes 240, which OnGUI_Shop uses as the scroll range.
			mScrollGUIContentHeight = 0;
			UnityEngine.Vector2 curPos = new UnityEngine.Vector2(GUI_PACK_SCROLLAREA.x, GUI_PACK_SCROLLAREA.y);
			// バナー作成
			foreach(nsStronghold.StrongholdNetCardPack cardPack in mSelectGroup.cardPackList) {
				CardPackBanner banner = new CardPackBanner();
				banner.setup(mSelectGroup.tab, cardPack);
				banner.Position = curPos;
				curPos.y += banner.Size.y;
				mScrollGUIContentHeight += banner.Size.y;
				banner.SetPushBuyButtonDelegate(OnPackBuyButton);
				banner.SetPushDetailButtonDelegate(OnPackInfoButton);
				mPackButtonList.Add(banner);
			}

		}
		else if(cardPackGroup.tab == TAB_EVENT) {

			// アニメ変更
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 53);

			// ボタン設定
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3987, OnCardMaxUpButton, 54, 55, 56, 57);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4034, 4028);	// タブの画像設定
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3960, 4027);	// 通常ガシャタブの画像設定
		    // The event info button appears only while event card packs exist, and it is
		    // re-registered each time the group is rebuilt because Button.Init cleared it.
		    if (nsStronghold.ComStronghold.IsEventCardPack()) {
		        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_INFO], true);
		        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_INFO], 3990, OnEventInfoButton, 16, 17, 18, 19);
		    }
		    mScrollGUIContentHeight = 0;
			UnityEngine.Vector2 curPos = new UnityEngine.Vector2(GUI_PACK_SCROLLAREA.x, GUI_PACK_SCROLLAREA.y);
			// バナー作成
			foreach(nsStronghold.StrongholdNetCardPack cardPack in mSelectGroup.cardPackList) {
				CardPackBanner banner = new CardPackBanner();
				banner.setup(mSelectGroup.tab, cardPack);
				banner.Position = curPos;
				curPos.y += banner.Size.y;
				mScrollGUIContentHeight += banner.Size.y;
				banner.SetPushBuyButtonDelegate(OnPackBuyButton);
				banner.SetPushDetailButtonDelegate(OnPackInfoButton);
				mPackButtonList.Add(banner);
			}
		}
		else if (cardPackGroup.tab == TAB_EVENTGP)
		{
		
			// アニメ変更
		    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 53);
		
			// ボタン設定
		    nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3987, OnCardMaxUpButton, 54, 55, 56, 57);
		    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4034, 4028);	// タブの画像設定
		    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3960, 4027);	// 通常ガシャタブの画像設定
		    if (nsStronghold.ComStronghold.IsEventCardPack()) {
		        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_INFO], true);
		        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_EVENT_INFO], 3990, OnEventInfoButton, 16, 17, 18, 19);
		    }
		
		    mScrollGUIContentHeight = 0;
		    UnityEngine.Vector2 curPos = new UnityEngine.Vector2(GUI_PACK_SCROLLAREA.x, GUI_PACK_SCROLLAREA.y);
		    // バナー作成
		    foreach (nsStronghold.StrongholdNetCardPack cardPack in mSelectGroup.cardPackList) {
				CardPackBanner banner = new CardPackBanner();
				banner.setup(mSelectGroup.tab, cardPack);
				banner.Position = curPos;
				curPos.y += banner.Size.y;
				mScrollGUIContentHeight += banner.Size.y;
				banner.SetPushBuyButtonDelegate(OnPackBuyButton);
				banner.SetPushDetailButtonDelegate(OnPackInfoButton);
				mPackButtonList.Add(banner);
			}
		}
		else {
			// A group with an unknown tab id gets no pack controls, but the pool and return
			// buttons below are still added.
			nsCommon.ComDebugLog.LogError("empty tab id = " + cardPackGroup.tab);
		}

		// プールの設定
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_POOL], nsStronghold.ComStronghold.PoolNum.count);
		// The pool counters come from ComStronghold.PoolNum, so it must be set before a group is
		// built.
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_POOL_MAX], nsStronghold.ComStronghold.PoolNum.capacity);
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_POOL], 3989, OnPoolButton, 31, 32, 33, 34);
		// 戻る
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318, OnReturnButton, 1, 2, 3, 4);

		// The card tutorial hides the other tab backgrounds and the pool button, so only the
		// tutorial pack can be used.
		if(nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eCARD_GET) {
			mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3960); // TP通常BG
			mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4031); // EVENTタブBGイメージ
			mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4099); // EVENTGPタブBGイメージ

			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_POOL], false);
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_POOL], 3989, false);
		}

		// A rebuilt shop always starts without the send-to-pool choice from a previous purchase.
		m_IsSendPool = false;
	}

    /// <summary>
    /// Only records the request; the owner reacts once it reads NextUISequence.
    /// </summary>
    private void OnEventInfoButton() {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        mNextUISequence = eNextUISequence.UISEQUENCE_EVENT_INFO;
    }


	// スクロールボタン押下
	private void OnArrowLButton() {
		nsStronghold.ComStronghold.Sound.PlaySeButton();
		if(mSelectTab == TAB_NORMAL) {
			mSelectNormalPage = ChangeTab(TAB_NORMAL, --mSelectNormalPage);
		}
		else if(mSelectTab == TAB_SPECIAL) {
			mSelectSpecialPage = ChangeTab(TAB_SPECIAL, --mSelectSpecialPage);
		}
		else {
			mSelectEventPage = ChangeTab(TAB_EVENT, --mSelectEventPage);
		}
	}
	/// <summary>
	/// Increments the tab's stored page in the same way; ChangeTab normalises pages that go past
	/// the last group.
	/// </summary>
	private void OnArrowRButton() {
		nsStronghold.ComStronghold.Sound.PlaySeButton();
		if(mSelectTab == TAB_NORMAL) {
			mSelectNormalPage = ChangeTab(TAB_NORMAL, ++mSelectNormalPage);
		}
		else if(mSelectTab == TAB_SPECIAL) {
			mSelectSpecialPage = ChangeTab(TAB_SPECIAL, ++mSelectSpecialPage);
		}
		else {
			mSelectEventPage = ChangeTab(TAB_EVENT, ++mSelectEventPage);
		}
	}

	// プール押下
	private void OnPoolButton() {
		// Requests the pool screen. Outside the shop state, the revealed card and the pack info
		// window are also removed so that they do not remain on screen during the transition.
		mNextUISequence = eNextUISequence.UISEQUENCE_POOL;
		if(mSequence != eSequence.SEQUENCE_SHOP) {
			mComCard.ComDisp2dCardSetDispFlg(0, false);
            StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
            if (info != null) {
				info.Destroy();
			}
		}
	}


	// イベントタブが有効かどうかのチェック
	public bool CheckHideEventTab()
	{
		// Returns true when no group in the card pack list uses the event tab; the first match
		// ends the search.
		bool result = true;

		for(int i = 0; i < nsStronghold.ComStronghold.CardPackList.groupList.Length; i++)
		{
			if(nsStronghold.ComStronghold.CardPackList.groupList[i].tab == TAB_EVENT)
			{
				result = false;
				break;
			}
		}

		return result;
	}
	// イベントタブが有効かどうかのチェック
	public bool CheckHideEventGpTab()
	{
		// Same check as CheckHideEventTab, but for the event GP tab.
		bool result = true;

		for(int i = 0; i < nsStronghold.ComStronghold.CardPackList.groupList.Length; i++)
		{
			if(nsStronghold.ComStronghold.CardPackList.groupList[i].tab == TAB_EVENTGP)
			{
				result = false;
				break;
			}
		}

		return result;
	}

	// タブIDからドットシンボルIDの取得
	private int GetTabIDToDotID(int _tabID)
	{
		// Maps a tab id to the image on the shop base that marks that tab. The event tab uses a
		// different image depending on whether an event GP group also exists. Unknown ids give -1.
		if(_tabID == TAB_NORMAL)	return 4034;
		if(_tabID == TAB_SPECIAL)	return 3960;
		if(_tabID == TAB_EVENTGP)	return 4031;
		if(_tabID == TAB_EVENT)
		{
			if(!CheckHideEventGpTab())
			{
				return 4099;
			}
			else
			{
				return 4031;
			}
		}
		return -1;
	}

	// タブ構成変更時のインデックスからタブIDを返す
	private int TabIndexToTabID(int _index)
	{
		// Maps a tab button slot on screen to a tab id. Slot 2 holds the event GP tab when one
		// exists and the event tab otherwise; slot 3 holds the event tab only when event groups
		// exist, and gives INVALID_INDEX otherwise.
		switch(_index) {
		case 0:	return TAB_NORMAL;
		case 1:	return TAB_SPECIAL;
		case 2:
			if(!CheckHideEventGpTab())
			{
				return TAB_EVENTGP;
			}
			return TAB_EVENT;
		case 3: 
			if(!CheckHideEventTab())
			{
				return TAB_EVENT;
			}
			return INVALID_INDEX;
		default:
			nsCommon.ComDebugLog.LogError("error not index" + _index);
			break;
		}
		return INVALID_INDEX;
	}


	// カードパックテキストの設定
	private void SetCardPackText(int max, int index, nsStronghold.StrongholdNetCardPack pack) {

		// Each slot owns one name message and one price message, indexed by the pack's position in
		// the group.
		Message packNameMsg = mMessageList[(int)eMessage.PACK_NAME_0 + index];	// カードパック名
		Message priceMsg = mMessageList[(int)eMessage.PRICE_0 + index];	// カードパック値段
		Message detailMsg = null;	// カードパック詳細
		packNameMsg.SetDrawFlag(true);
		priceMsg.SetDrawFlag(true);

		int	x	= 0;
		int	y	= 259;

		// Only one- and two-pack groups have room for detail text, and eMessage has exactly two
		// DETAIL entries. With three packs detailMsg stays null, and the three-pack case below
		// does not use it.
		if(max < PACK_BUTTON_COUNT) {
			detailMsg = mMessageList[(int)eMessage.DETAIL_0 + index];
			detailMsg.SetDrawFlag(true);
		}

		// Layout by group size: one pack is centred at x 399; two packs sit at x 230 and 570;
		// three packs put the first at the top centre and the other two at the bottom left and
		// right, with their prices at y 372 instead of 259.
		switch(max) {
		case 1 :
			packNameMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_NAME, 361, 187, pack.name);
			detailMsg.SetMessage(pack.detail, 399, 354);
			detailMsg.SetLineSpace(0);
			detailMsg.SetMsgAnchor(UnityEngine.TextAnchor.MiddleCenter);
			detailMsg.SetMsgColor(80, 65, 51);
			detailMsg.SetDispSize(20);
			x	= 399;
			break;

		case 2 :
			if(index == 0) {
				packNameMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_NAME, 191, 187, pack.name);
				detailMsg.SetMessage(pack.detail, 230, 354);
				x	= 230;
			}
			else {
				packNameMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_NAME, 532, 187, pack.name);
				detailMsg.SetMessage(pack.detail, 570, 354);
				x	= 570;
			}

			detailMsg.SetLineSpace(0);
			detailMsg.SetMsgAnchor(UnityEngine.TextAnchor.MiddleCenter);
			detailMsg.SetMsgColor(80, 65, 51);
			detailMsg.SetDispSize(20);
			break;

		case 3 :
			if(index == 0) {
				packNameMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_NAME, 361, 187, pack.name);
				x	= 399;
			}
			else if(index == 1) {
				packNameMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_NAME, 191, 300, pack.name);
				x	= 230;
				y	= 372;
			}
			else {
				packNameMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_NAME, 532, 300, pack.name);
				x	= 570;
				y	= 372;
			}
			break;
		}

		// カードパックの値段を設定
		if(pack.termsType == TERMS_TYPE_TP) {
			// The price uses the same x and y chosen above, so it lines up under the pack.
			priceMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_PRICE_TP, x, y, pack.termsValue);
		}
		else if(pack.termsType == TERMS_TYPE_GP)
		{
			// GP packs with firstFlg == 1 use the first-purchase price message. Any terms type
			// other than TP or GP is shown as a ticket price using the pack's termsName.
			if (pack.firstFlg == 1) {
				priceMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_PRICE_GP_FIRST, x, y, pack.termsValue);
			} else {
				priceMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_PRICE_GP, x, y, pack.termsValue);
			}
		}
		else {
			priceMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_PRICE_TICKET, x, y, pack.termsName, pack.termsValue);
		}
	}

	// カードパックボタンの変更
	private void SetCardPackButton(int index, eCardPackButtonType type) {
		// The pack anime and its info anime share the slot index, so a slot is always shown or
		// hidden as a pair.
		int anmIndex1		= mAnmList[(int)eAnm.ANM_PACK_0 + index];	// カードパックアニメ
		int anmIndex2		= mAnmList[(int)eAnm.ANM_INFO_0 + index];	// カードパック説明アニメ

		// ボタン削除
		if(type == eCardPackButtonType.HIDE) {
			mFlashUI.SetDrawFlag(anmIndex1, false);
			mFlashUI.SetDrawFlag(anmIndex2, false);
		}
		else {
			mFlashUI.SetDrawFlag(anmIndex1, true);
			mFlashUI.SetDrawFlag(anmIndex2, true);
			// The buy button (image 3988) and the info button (image 3991) receive the slot index,
			// which the int overloads of OnPackBuyButton and OnPackInfoButton use to find the pack
			// in mSelectGroup.
			switch(type) {
			case eCardPackButtonType.NORMAL:
				// ボタンを変更
				nsStronghold.ComStronghold.Button.AddButtonIndex(anmIndex1, 3988, OnPackBuyButton, index, 1, 2, 3, 4);
				nsStronghold.ComStronghold.Button.AddButtonIndex(anmIndex2, 3991, OnPackInfoButton, index, 1, 2, 3, 4);
				break;

			case eCardPackButtonType.GOLD:
				nsStronghold.ComStronghold.Button.AddButtonIndex(anmIndex1, 3988, OnPackBuyButton, index, 6, 7, 8, 9);
				nsStronghold.ComStronghold.Button.AddButtonIndex(anmIndex2, 3991, OnPackInfoButton, index, 6, 7, 8, 9);
				break;

			case eCardPackButtonType.SPECIAL:
				nsStronghold.ComStronghold.Button.AddButtonIndex(anmIndex1, 3988, OnPackBuyButton, index, 11, 12, 13, 14);
				nsStronghold.ComStronghold.Button.AddButtonIndex(anmIndex2, 3991, OnPackInfoButton, index, 11, 12, 13, 14);
				break;

			case eCardPackButtonType.EVENT_TEXT:
				nsStronghold.ComStronghold.Button.AddButtonIndex(anmIndex1, 3988, OnPackBuyButton, index, 16, 17, 18, 19);
				nsStronghold.ComStronghold.Button.AddButtonIndex(anmIndex2, 3991, OnPackInfoButton, index, 16, 17, 18, 19);
				break;

			// EVENT uses its own frames for the buy button but the EVENT_TEXT frames for the info
			// button.
			case eCardPackButtonType.EVENT:
				nsStronghold.ComStronghold.Button.AddButtonIndex(anmIndex1, 3988, OnPackBuyButton, index, 21, 22, 23, 24);
				nsStronghold.ComStronghold.Button.AddButtonIndex(anmIndex2, 3991, OnPackInfoButton, index, 16, 17, 18, 19);
				break;
			}
		}
	}

	// カードパックチケット所持数の設定
	private void SetCardPackTicketPossession(int index, short termsType, int termsPossession, bool firstFlg) {
		// Only ticket-priced packs show the "held N" label. The number itself is limited to slots
		// 0 and 1, because only two ticket count scores exist.
		if(termsType == TERMS_TYPE_ST) {
			mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_PACK_0 + index], 4030, false);	// 「所持 枚」を表示
			if(index < 2) {
				mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_TICKET_COUNT_0 + index], true);
				mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_TICKET_COUNT_0 + index], termsPossession);
			}
		}
		else {
			mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_PACK_0 + index], 4030, true);	// 「所持 枚」を隠す
			if(index < 2) {
				mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_TICKET_COUNT_0 + index], false);
			}
		}

		// The first-purchase badge follows the pack's firstFlg in every slot.
		if(firstFlg) {
			mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_PACK_0 + index], 4095, false);	// 「初回特典あり」を表示
		}
		else {
			mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_PACK_0 + index], 4095, true);	// 「初回特典あり」を隠す
		}
	}

	// カードパックレアリティの設定
	private void SetCardPackRarity(int index, int rarity) {
		int		anmIndex	= mAnmList[(int)eAnm.ANM_PACK_0 + index];

		// Rarity 0 through 4 each swap in their own frame texture, and 5 sets the image to its own
		// id. Any other rarity leaves the previous texture in place.
		switch(rarity) {
		case 0 :
			mFlashUI.ReplaceImageTex(anmIndex, 3947, -1);	// 画像の変更	// 白
			break;
		case 1 :
			mFlashUI.ReplaceImageTex(anmIndex, 3947, 4009);	// 画像の変更	// 銅
			break;
		case 2 :
			mFlashUI.ReplaceImageTex(anmIndex, 3947, 4010);	// 画像の変更	// 銀
			break;
		case 3 :
			mFlashUI.ReplaceImageTex(anmIndex, 3947, 4011);	// 画像の変更	// 金
			break;
		case 4 :
			mFlashUI.ReplaceImageTex(anmIndex, 3947, 4008);	// 画像の変更	// 虹
			break;
		case 5 :
			mFlashUI.ReplaceImageTex(anmIndex, 3947, 3947);
			break;
		}
	}

	// カード屋グループ
	public void UpdateShop() {
		// Lets the global menu open over the shop for as long as this state is active.
		nsCommon.Common.SetGMenuUse(true, StrongholdCardShop.s_GMenuScene);

		// The tutorial arrow receives the selected pack index and the total number of cards
		// obtained, so the arrow can follow the tutorial's progress.
		nsStronghold.ComStronghold.Tutorial.ViewCardShopArrow(mSelectIndex, GetCardCount());

		// お金情報の更新
		UpdateResourceInfo();

		// During the card tutorial, tab switching, scrolling and the global menu are all skipped;
		// only the pack buttons registered for the tutorial work.
		if(nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eCARD_GET) {
			return;
		}

		// スクロール更新
		if(mSelectTab != TAB_NORMAL) {
			// Only non-normal tabs have a scroll view.
			mScrollGUI.Update();
		}

		// グローバルメニューへ遷移チェック
		if(nsCommon.Common.ChkGMenu()) {
			// Buttons are disabled while the global menu is open; UpdateGlobalMenu re-enables them
			// when it closes.
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
			mSequence = eSequence.SEQUENCE_GLOBALMENU;
		}
		// タブ切替えボタン
		else if(mSelectTab != TabIndexToTabID(0) && mFlashUI.CheckClickHitPos(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4036) == enHitState.eHIT_TOUCH) {
			// Each tab is hit-tested only when it is not already the active tab, and the tab's
			// stored page is reopened. The two event slots additionally require that the active
			// tab's marker image is not hidden.
			nsStronghold.ComStronghold.Sound.PlaySeButton();
			mSelectNormalPage = ChangeTab(TAB_NORMAL, mSelectNormalPage);
		}
		else if(mSelectTab != TabIndexToTabID(1) && mFlashUI.CheckClickHitPos(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4037) == enHitState.eHIT_TOUCH) {
			nsStronghold.ComStronghold.Sound.PlaySeButton();
			mSelectSpecialPage = ChangeTab(TAB_SPECIAL, mSelectSpecialPage);
		}
		else if(mSelectTab != TabIndexToTabID(2) && mFlashUI.CheckClickHitPos(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4035) == enHitState.eHIT_TOUCH) {
			if(!mFlashUI.IsHideImage(mAnmList[(int)eAnm.ANM_SHOP_BASE], GetTabIDToDotID(mSelectTab))) {
				nsStronghold.ComStronghold.Sound.PlaySeButton();
				mSelectEventPage = ChangeTab(TabIndexToTabID(2), mSelectEventPage);
			}
		}
		else if(mSelectTab != TabIndexToTabID(3) && mFlashUI.CheckClickHitPos(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4100) == enHitState.eHIT_TOUCH) {
			if(!mFlashUI.IsHideImage(mAnmList[(int)eAnm.ANM_SHOP_BASE], GetTabIDToDotID(mSelectTab))) {
				nsStronghold.ComStronghold.Sound.PlaySeButton();
				mSelectEventPage = ChangeTab(TabIndexToTabID(3), mSelectEventPage);
			}
		}
	}

	// お金と営業情報の更新
	public void UpdateResourceInfo() {

		// 所持GP
		if(nsCommon.ComUser.ComUserGetGP() < 100000) {
			// Balances below 100000 use SC_GP; larger ones switch to SC_GPB, capped at 99999999.
			// Example: 250000 is shown by SC_GPB as 250000, and 123456789 is shown as 99999999.
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_GP], true);
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_GPB], false);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_GP], nsCommon.ComUser.ComUserGetGP());
		}
		else {
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_GP], false);
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_GPB], true);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_GPB], System.Math.Min(nsCommon.ComUser.ComUserGetGP(), 99999999));
		}

		// 所持TP
		if(nsCommon.ComUser.ComUserGetTP() < 100000) {
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_TP], true);
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_TPB], false);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_TP], nsCommon.ComUser.ComUserGetTP());
		}
		else {
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_TP], false);
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_TPB], true);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_TPB], System.Math.Min(nsCommon.ComUser.ComUserGetTP(), 99999999));
		}

		// カード所持数
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CARD_COUNT], nsCommon.ComUser.ComUserGetCardNum());
		// Card counters are read from ComUser every call, so local updates after a purchase, sale
		// or stock move show up on the next frame.
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CARD_MAX], nsCommon.ComUser.ComUserGetCardMaxNum());
	}

	// カードパック個別（パック情報）
	public void InitPackInfo() {
	}

	// UI実行処理カードパック情報
	public void UpdatePackInfo() {
	}

	// ダイアログを開く
	public void OpenDialog() {
		// Requires a valid mSelectIndex; both buy handlers set it just before calling this.
		int packId = mSelectGroup.cardPackList[mSelectIndex].id;
		nsCommon.ComDebugLog.Log("packBuy:"+packId);
		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
		MenuDialogItemAmount.InstanceItemAmount();
		// The amount dialog is created through a static instance and then fetched as the current
		// MenuDialog_Base component. UpdateDialog sub-sequence 0 reads its Result and ItemAmount.
		MenuDialogItemAmount dialog = (MenuDialogItemAmount)MenuDialog_Base.GetComponent();
		dialog.Initialize(MenuDialogItemAmount.eMode.CARD_PACK_BUY, packId);
		// Only the main sequence is saved here; mOldSubSequence keeps whatever value it already
		// had.
		mOldSequence	= mSequence;
		mSequence		= eSequence.SEQUENCE_DIALOG;
	}

	/// <summary>
	/// Sub-sequences: 0 waits for the amount dialog; 1 and 2 open the capacity or funds warning
	/// once the amount dialog closes; 3 and 4 wait for those warnings; 5 waits for the card-add
	/// dialog from OnCardMaxUpButton; 6 waits for the GP confirmation; 7 reports that the purchase
	/// limit is exceeded.
	/// </summary>
	public void UpdateDialog() {
		switch(mSubSequence) {
		case 0:
			// 購入本数決定
			if(MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID) {
				// The chosen amount is kept for every later price and capacity check, including
				// the ones made after the warning dialogs.
				mCardPackCount		= MenuDialogItemAmount.ItemAmount;

				// termsType 1 is TERMS_TYPE_GP. GP purchases first close the amount dialog at once
				// and ask for confirmation of the total price (price × amount) in sub-sequence 6.
				// Other types go straight to the capacity check.
				if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY) {
					// 確認ダイアログGPなら ItemDialog使う
					if(mSelectGroup.cardPackList[mSelectIndex].termsType == 1) {
						MenuDialogItemAmount dlg = (MenuDialogItemAmount)MenuDialog_Base.GetComponent();
						if( dlg != null ){
							dlg.SetAutoCloseTime(0.0f);
						}
						mSubSequence	= 6;
						nsStronghold.ComStronghold.ItemDialog.OpenDialogGpUseConfilm( mSelectGroup.cardPackList[mSelectIndex].name, mSelectGroup.cardPackList[mSelectIndex].termsValue  * mCardPackCount);
					}
					// 容量を確認して購入
					else {
                        // On success the purchase has been sent. On failure the amount dialog is
                        // closed, and the warning chosen by BuySelectCardPack or the capacity
                        // check follows once its Result becomes CLOSE.
                        bool f = BuySelectCardPackCheckCapacity();
                        if (f)
                        {
                            nsStronghold.ComStronghold.Sound.PlaySeOK();
                        }
                        else
                        {
                            MenuDialogItemAmount dlg = (MenuDialogItemAmount)MenuDialog_Base.GetComponent();
                            if (dlg != null)
                            {
                                dlg.SetAutoCloseTime(0.0f);
                            }
                        }
					}
				}
				else if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL) {
					// Cancelling restores the saved sequence and skips a few frames, so the tap
					// that cancelled is not taken as a shop button press.
					ChangeOldSequence();
					mWaitFrame		= WAIT_FRAME;
				}
			}
			break;

		// Example: pool capacity 100, pool count 90, buying one pack of 10 cards: 100 >= 90 + 10,
		// so the warning offers to send the cards to the pool and m_IsSendPool is set. With 91
		// cards already in the pool the plain capacity warning opens instead.
		case 1:
			// キャパシティオーバー
			if(MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE) {
				nsStronghold.StrongholdNetCardPack cardPack = mSelectGroup.cardPackList[mSelectIndex];
				if( nsStronghold.ComStronghold.PoolNum != null && nsStronghold.ComStronghold.PoolNum.capacity >= nsStronghold.ComStronghold.PoolNum.count + (mCardPackCount * cardPack.cardNumber) )
				{
					nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.CARD_ADD_POOL_WARNING);
					m_IsSendPool = true;
				}
				else
				{
					nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.CARD_ADD_WARNING);
				}
				mSubSequence	= 3;
			}
			break;

		case 2:
			// 金銭不足
			if(MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE) {
				nsStronghold.StrongholdNetCardPack cardPack = mSelectGroup.cardPackList[mSelectIndex];
				// Picks the shortage dialog by currency; ticket packs name the ticket that is
				// missing.
				switch(cardPack.termsType) {
				case TERMS_TYPE_TP :
					nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.TP);
					break;

				case TERMS_TYPE_GP :
					nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.GP);
					break;

				case TERMS_TYPE_ST :
					nsStronghold.ComStronghold.ItemDialog.OpenLackDialog(cardPack.termsName);
					break;

				}

				mSubSequence	= 4;
			}
			break;

		// If the pool can hold the whole draw, the purchase goes ahead without checking card
		// capacity again. Otherwise the counters are refreshed and the capacity check runs again,
		// which either buys or returns to sub-sequence 1.
		case 3:
			// カードの容量が足りません
			if(nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.IDLE) {
				if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE) {
					nsStronghold.StrongholdNetCardPack cardPack = mSelectGroup.cardPackList[mSelectIndex];
					if (nsStronghold.ComStronghold.PoolNum != null && nsStronghold.ComStronghold.PoolNum.capacity >= nsStronghold.ComStronghold.PoolNum.count + (mCardPackCount * cardPack.cardNumber)) {
						BuySelectCardPack();
					}
					else {
						mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CARD_COUNT], nsCommon.ComUser.ComUserGetCardNum());
						mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CARD_MAX], nsCommon.ComUser.ComUserGetCardMaxNum());
                        BuySelectCardPackCheckCapacity();
					}
				}
				else {
					mWaitFrame		= WAIT_FRAME;
					mSubSequence	= 0;
					ChangeOldSequence();
				}
			}
			break;

		// Reached after the funds warning or the purchase limit warning. Completing the dialog
		// retries the purchase with the same amount, and any other result returns to the saved
		// sequence.
		case 4:
			// 足りません
			if(nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.IDLE) {
				if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE) {
					BuySelectCardPack();
				}
				else {
					mWaitFrame		= WAIT_FRAME;
					mSubSequence	= 0;
					ChangeOldSequence();
				}
			}
			break;

		// The card-add dialog returns to the saved sequence whatever its result.
		case 5:
			// カード拡張不可画面
			if(nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.IDLE) {
				mWaitFrame		= WAIT_FRAME;
				mSubSequence	= 0;
				ChangeOldSequence();
			}
			break;
		// A confirmed GP purchase still goes through the capacity check before buying.
		case 6:
			// GP使用確認
			if(nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.IDLE) {
				if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE) {
                    BuySelectCardPackCheckCapacity();
				}
				else {
					ChangeOldSequence();
					mWaitFrame		= WAIT_FRAME;

				}
			}
			break;
		// Shows the purchase limit warning after the amount dialog has closed, then shares
		// sub-sequence 4's result handling.
		case 7:
			// BuyNumオーバー画面
			if(MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE) {
				nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.CARD_BUYNUM_OVER);
				mSubSequence	= 4;
			}
			break;
		}
	}
	// 選択したカードを購入する
	private bool BuySelectCardPack() {
		// Uses mSelectIndex and mCardPackCount as left by the amount dialog; either failure path
		// sets mSubSequence and returns false without sending anything.
		nsStronghold.StrongholdNetCardPack cardPack = mSelectGroup.cardPackList[mSelectIndex];

		// remainPurchaseNumber -1 means no limit. Example: with 2 purchases remaining, an amount
		// of 3 moves to sub-sequence 7.
		if( cardPack.remainPurchaseNumber != -1 && mCardPackCount > cardPack.remainPurchaseNumber) {  // カード購入可能数がマイナスの場合購入不可能
			mSubSequence = 7;  // 購入数をオーバーしていると判断
			return false;
		}

		bool		check	= false;
		
		// TP and GP are deducted locally as soon as the price fits, before the request is sent.
		// Ticket packs are only compared with termsPossession and nothing is deducted here. Any
		// other terms type passes without a check.
		switch(cardPack.termsType) {
		case TERMS_TYPE_TP :
			if(cardPack.termsValue * mCardPackCount > nsCommon.ComUser.ComUserGetTP()) {
				check	= true;
			}
			else {
				nsCommon.ComUser.ComUserSetTP(nsCommon.ComUser.ComUserGetTP() - (cardPack.termsValue * mCardPackCount));
			}
			break;
			
		case TERMS_TYPE_GP :
			if(cardPack.termsValue * mCardPackCount > nsCommon.ComUser.ComUserGetGP()) {
				check	= true;
			}
			else {
				nsCommon.ComUser.ComUserSetGP(nsCommon.ComUser.ComUserGetGP() - (cardPack.termsValue * mCardPackCount));
			}
			break;
			
		case TERMS_TYPE_ST :
			if(cardPack.termsValue * mCardPackCount > cardPack.termsPossession) {
				check	= true;
			}
			break;
		}

		// A shortage moves to sub-sequence 2, which opens the matching shortage dialog after the
		// amount dialog closes.
		if(check) {
			mSubSequence	= 2;
			return false;
		}

		// Cleared so that UpdateGetRecvWait can tell when the response has filled it again.
		nsStronghold.ComStronghold.GetCardList = null;

		// The card tutorial always buys one of the fixed tutorial pack, whatever was selected.
		if(nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eCARD_GET) {
			nsStronghold.ComStronghold.NetMain.SendNetCardPackBuy(TUTORIAL_CARD_PACK_ID, 1);
		} else {
			nsStronghold.ComStronghold.NetMain.SendNetCardPackBuy((int)cardPack.id, mCardPackCount);
		}

		// カードリストを更新する
		nsStronghold.ComStronghold.NetMain.SendNetCardPackList();
		// The pack list is requested again right after the purchase, so mSelectGroup can be
		// refreshed in UpdateGetRecvWait.
		nsStronghold.ComStronghold.Tutorial.IsGetCard	= true;

		// フェードを開始
		GUIFader.SetColor(GUIFader.eColor.BLACK);
		// A black fade-out hides the shop while the response is awaited.
		GUIFader.StartFadeOut();
		mEffectDelayCounter = 0;
		mSequence			= eSequence.SEQUENCE_GET_RECV_WAIT;
		mSubSequence		= 0;
		return true;
	}
	
	// カード購入可能チェック
    // カードコンテナに空きが存在するかどうか
    private bool BuySelectCardPackCheckCapacity() {
        // Example: capacity 100, 95 cards held, buying 1 pack of 10: 100 < 105, so the capacity
        // warning path (sub-sequence 1) is taken and nothing is bought.
        if (nsCommon.ComUser.ComUserGetCardMaxNum() < nsCommon.ComUser.ComUserGetCardNum() + (mCardPackCount * mSelectGroup.cardPackList[mSelectIndex].cardNumber)) {
            mSubSequence = 1;		// 空きがないという旨をダイアログ表示
            return false;
        }
        return BuySelectCardPack();
    }

	// シーケンスを戻す
	private void ChangeOldSequence() {
		// Restores the saved state and then clears the saved values to SEQUENCE_SHOP and 0, so a
		// later restore without a new save returns to the shop.
		mSequence		= mOldSequence;
		mSubSequence	= mOldSubSequence;
		mOldSequence	= eSequence.SEQUENCE_SHOP;
		mOldSubSequence	= 0;
	}

	// 売却ダイアログ更新
	public void UpdateSellDialog() {

		// Sub-sequence 0 waits for the yes/no answer and makes the first sell request on yes.
		// Sub-sequence 1 polls that request until it finishes. Any other value waits for the
		// result dialog and then updates the card lists.
		if(mSubSequence == 0) {
			if(MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID) {
				if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
					// DB送信
					nsCommon.Common.GetComNet().ComNetSetCardSellDbAccessReq(mSellCardList);
					mSubSequence = 1;
				}
				else {
					// Declining re-enables the buttons and the pack info GUI that OnSellButton
					// disabled.
					nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
					StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
					if (info != null) {
						info.GUIEnable = true;
					}
					ChangeOldSequence();
				}
			}
		}
		else if(mSubSequence == 1) {
			// Polling starts only after the confirmation dialog reports CLOSE; the same request
			// call is then repeated each frame until it returns a final step.
			if(MenuDialog_Base.Result != MenuDialog_Base.eResult.CLOSE) {
				return;
			}

			// DB送信
			nsNet.ComNetMain.eAccessStep		result = nsCommon.Common.GetComNet().ComNetSetCardSellDbAccessReq(mSellCardList);

			if(result == nsNet.ComNetMain.eAccessStep.eCOMP) {
				// TP加算フェーズ
				int		tp	= 0;

				// GetCardListとmSellCardListでidの照合を行いTPの加算を行う
				for(int i = 0; i < nsStronghold.ComStronghold.GetCardList.Length; ++i) {
					for(int j = 0; j < mSellCardList.Length; ++j) {
						if(nsStronghold.ComStronghold.GetCardList[i].id == mSellCardList[j]) {
							// Adds up the sale value per sold card as parameter 12 × the user's
							// sell percentage / 100, using integer division. Example: 150 and 80 %
							// give 120 TP. mCardList[i] matches GetCardList[i] because both arrays
							// are reordered together.
							tp	+= mCardList[i].GetMasterCard().GetParam(12) * nsCommon.ComUser.ComUserGetCardSellPer() / 100;
							break;
						}
					}
				}

				// 売却成功ダイアログ
				MenuDialog_Base.Instance();
				MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
				dialog.Initialize();
				dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				dialog.AddButton(MenuDialog_Base.eButtonType.OK);
				dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG5, tp);

				// Sub-sequence 2 then waits for the OK on this dialog before updating the card
				// lists.
				mSubSequence	= 2;
			}
			else if(result == nsNet.ComNetMain.eAccessStep.eERROR	||
				result == nsNet.ComNetMain.eAccessStep.eFAILED	||
				result == nsNet.ComNetMain.eAccessStep.eMAINTE) {
				// A failed sale drops the audio, fades out and sets mIsError; Update then leaves
				// to the logout scene once the fade has ended.
				nsCommon.ComDebugLog.Log("SellFailed! " + mSellCardList[0]);
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
				StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
				if (info != null) {
					info.GUIEnable = true;
				}
				if (nsStronghold.ComStronghold.Sound != null) {
					nsStronghold.ComStronghold.Sound.Destroy();
				}
				GUIFader.StartFadeOut(0);
				mIsError = true;
				ChangeOldSequence();
			}
		}
		else {
			// ダイアログ終了時
			if(MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID) {
				// Any answer to the result dialog returns to sub-sequence 0, ready for the next
				// sale.
				mSubSequence	= 0;
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);

				StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
				if (info != null) {
					info.GUIEnable = true;
					// The checkbox and lock arrays are taken from the info window only when the
					// sale started from the list; the single-card views keep their own arrays.
					if(mOldSequence != eSequence.SEQUENCE_GET_INFO && mOldSequence != eSequence.SEQUENCE_GET_INFO_SELECT)
					{
						mCheckList			= info.CheckList;
						mLockList			= info.LockList;
					}
				}

				// カードの枚数を減らす
				if(nsStronghold.ComStronghold.GetCardPoolFlag) {
					// The sold cards are subtracted from the pool count or from the card count,
					// depending on where this draw's cards went.
					nsStronghold.ComStronghold.PoolNum.count -= mSellCardList.Length;
				}
				else {
					nsCommon.ComUser.ComUserSetCardNum(nsCommon.ComUser.ComUserGetCardNum() - mSellCardList.Length);
				}

				// カードの情報欄を開いていた場合は閉じる
				if(mOpenCardStatus) {
					CloseCardStatus();
				}

				// 売却したカードを抜いたカードリストを再作成する

				if(mGetCardCount <= mSellCardList.Length) {
					// When every card of the draw has been sold, there is nothing left to list, so
					// the view returns to the shop.
					ReturnShop();
				}
				else {
					// カードリストから売却したカードを抜く
					nsStronghold.StrongholdNetId[]		newGetCardList	= new nsStronghold.StrongholdNetId[mGetCardCount - mSellCardList.Length];
					// Example: 10 cards with 3 sold gives new arrays of 7 entries, copied in the
					// original order with the sold ids skipped. Lock and check values are copied
					// only when those arrays exist.
					nsCommon.Owner2Card[]				newCardList		= new nsCommon.Owner2Card[mGetCardCount - mSellCardList.Length];
					bool[]					newLockList		= new bool[mGetCardCount - mSellCardList.Length];
					bool[]					newCheckList	= new bool[mGetCardCount - mSellCardList.Length];
					int						insertIndex		= 0;

					for(int i = 0; i < nsStronghold.ComStronghold.GetCardList.Length; ++i) {
						// 売却対象のカードか調べる
						bool	skipCard	= false;
						for(int j = 0; j < mSellCardList.Length; ++j) {
							if(nsStronghold.ComStronghold.GetCardList[i].id == mSellCardList[j]) {
								skipCard	= true;
								break;
							}
						}

						// 売却対象じゃなければコピー
						if(!skipCard) {
							newGetCardList[insertIndex]	= nsStronghold.ComStronghold.GetCardList[i];
							newCardList[insertIndex]	= mCardList[i];
							if(mLockList != null) {
								newLockList[insertIndex]	= mLockList[i];
							}
							if(mCheckList != null) {
								newCheckList[insertIndex]	= mCheckList[i];
							}

							++insertIndex;
						}
					}

					// All four arrays are replaced together so that their indices keep matching.
					nsStronghold.ComStronghold.GetCardList	= newGetCardList;
					mCardList		= newCardList;
					mLockList		= newLockList;
					mCheckList		= newCheckList;
					mGetCardCount	-= mSellCardList.Length;
					mGetCardCountTotal	-= mSellCardList.Length;

					// A sale from the list rebuilds the list window with the new arrays and no
					// saved scroll position. A sale from the selection view returns through
					// ReturnCardList, which uses mScrollGUIBuffer.
					if(mOldSequence == eSequence.SEQUENCE_GET_INFO_LIST) {
						if(info != null) {
							info.Destroy();
						}
						info = CreateCardPackOpenInfo();
						info.SetCardList(nsStronghold.ComStronghold.GetCardList, mCardList, mCheckList, mLockList, null);
						ChangeOldSequence();
					}
					else if(mOldSequence == eSequence.SEQUENCE_GET_INFO_SELECT) {
						// ReturnCardList sets the sequence to the list view itself, so
						// ChangeOldSequence is not called on this path.
						ReturnCardList();
					}
				}
			}
		}
	}

	// 演出待機
	public void UpdateGetRecvWait() {
		// 情報を待ってる間は購入ダイアログを透明にしておく
		if(GUIFader.IsEndFadeOut()) {
			// Once the fade-out has finished the counter runs every frame. On the first such frame
			// the amount dialog, which is still open under the fade, is closed at once.
			if(mEffectDelayCounter == 0) {
				MenuDialogItemAmount dlg = (MenuDialogItemAmount)MenuDialog_Base.GetComponent();
				if( dlg != null ){
					dlg.SetAutoCloseTime(0.0f);
				}
			}
			// The counter also sets a minimum wait: the result is used only after more than 10
			// frames have passed since the fade-out ended.
			mEffectDelayCounter++;
		}

		// ネットの情報待ち
		if(nsStronghold.ComStronghold.GetCardList != null && nsStronghold.ComStronghold.NetMain.GetQueCount() == 0
			&& mEffectDelayCounter > 10
		) {
			// The response is used only when GetCardList is set and no requests are queued, so the
			// refreshed pack list has also arrived. Counts are added, so a draw is added to any
			// cards from an earlier draw that are still held.
			mGetCardCount	+= nsStronghold.ComStronghold.GetCardList.Length;
			mGetCardCountTotal += nsStronghold.ComStronghold.GetCardList.Length;
			UpdateResourceInfo();

			// 獲得したカードの枚数加算
			if(nsStronghold.ComStronghold.GetCardPoolFlag) {
				// Cards sent to the pool raise the pool count; otherwise the held card count
				// rises.
				nsStronghold.ComStronghold.PoolNum.count += nsStronghold.ComStronghold.GetCardList.Length;
			}
			else {
				nsCommon.ComUser.ComUserSetCardNum(nsCommon.ComUser.ComUserGetCardNum() + nsStronghold.ComStronghold.GetCardList.Length);
			}		

			// 一定のデータ数よりも少なければ拡張
			if(mGetCardCount > mCardList.Length) {
				nsCommon.Owner2Card[]	newCardList	= new nsCommon.Owner2Card[mGetCardCount];

				for(int i = 0; i < mCardList.Length; ++i) {
					newCardList[i]	= mCardList[i];
				}
				for(int i = mCardList.Length; i < newCardList.Length; ++i) {
					newCardList[i]	= new nsCommon.Owner2Card();
				}

				mCardList		= newCardList;
				// The lock array is recreated at the new size with every entry false.
				mLockList		= new bool[mGetCardCount];
				for(int i = 0; i < mLockList.Length; ++i) {
					mLockList[i]	= false;
				}
			}

			// グループ情報の更新
			mSelectGroup = nsStronghold.ComStronghold.GetCardPackGroup(mSelectGroup.id);
			// 演出の初期化
			mIsSkip			= false;
			// Resets the loading stage and the delay counter, which UpdateGetEffect reuses for its
			// own timing.
			mCardInfoLoadFlag = 0;
			mEffectDelayCounter = 0;
			// Chance flags other than 0, 1 and 2 leave mEffectType unchanged; InitShop sets it to
			// EFFECT_NONE.
			switch(nsStronghold.ComStronghold.GetCardChanceFlag) {
			case 0 :	// 通常
				mEffectType = EFFECT_NONE;
				break;
			case 1 :	// ヤデ
				mEffectType = EFFECT_YADE;
				break;
			case 2 :	// ハンス
				mEffectType = EFFECT_HANS;
				break;
			}
			// The effect scene is set up before the fade-in starts, so it is what fades in.
			InitGetEffect();
			GUIFader.StartFadeIn();
			nsStronghold.ComStronghold.Sound.PlaySeCardOpen();
			mSequence			= eSequence.SEQUENCE_GET_EFFECT;
		}
	}

	// UI実行処理演出
	public void InitGetEffect() {
		// Hides everything, then shows only the base and the get effect. The skip button is
		// registered now but hidden and disabled until card data has loaded.
		InitDrawFlag();
		mComCard.ComDisp2dCardSetDispFlg(0, false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SHOP_BASE], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT], true);

		// アニメ再生
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 20);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_EFFECT], 0);

		// スキップボタン
		nsStronghold.ComStronghold.Button.Init();
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SKIP], 3989, OnSkipButton, 1, 2, 3, 4);

		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], false);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SKIP], false);
	}

	// 演出更新
	public void UpdateGetEffect() {

		// GetEffect(BGのフェードイン演出)
		if(mEffectDelayCounter == 0) {
			// GUIFaderが終わったらアニメ再生
			if(GUIFader.IsEndFadeIn()) {
				// 獲得したカード枚数で演出変更
				switch(mGetCardCount) {
				// The opening segment depends on how many cards were drawn: 1 to 4 cards each have
				// their own frame pair, and five or more share frames 8 and 9.
				case 1 :
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_EFFECT], 0, 1);
					break;
				case 2 :
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_EFFECT], 2, 3);
					break;
				case 3 :
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_EFFECT], 4, 5);
					break;
				case 4 :
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_EFFECT], 6, 7);
					break;
				default :
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_EFFECT], 8, 9);
					break;
				}
				// From here the counter counts frames after the effect anime ends. It is 1 on the
				// first ended frame, which starts the white fade-out, and is compared with
				// EFFECT_DELAY below.
				mEffectDelayCounter				= 1;
			}
		}
		// GetEffectのアニメ終了
		else if(mFlashUI.IsAnimeEnd(mAnmList[(int)eAnm.ANM_GET_EFFECT])) {
			if(mEffectDelayCounter == 1) {
				// WHITEフェードに変更
				GUIFader.SetColor(GUIFader.eColor.WHITE);
				GUIFader.StartFadeOut();
			}
			mEffectDelayCounter++;
		}

		// カード情報の取得
		if(mCardInfoLoadFlag == 0) {
			// Card ids are copied into a plain array for the DB request. The request is repeated
			// each frame until it reports eCOMP, and it fills mCardList in place.
			long[]			carId	= new long[ nsStronghold.ComStronghold.GetCardList.Length ];
			
			for(int i = 0; i < nsStronghold.ComStronghold.GetCardList.Length; ++i) {
				carId[i]		= (long)nsStronghold.ComStronghold.GetCardList[i].id;
			}
			
			// カードIDをNetIdにコピー
			// DBからカード情報を取得
			nsNet.ComNetMain.eAccessStep		result	= nsCommon.Common.m_ComNetMain.ComNetSetOwner2CardListDbAccessReq(ref mCardList, carId);
			
			if(result == nsNet.ComNetMain.eAccessStep.eCOMP) {
				mCardInfoLoadFlag	= 1;
			}
		}

		// カードのデータが取得できたらData設定
		if(mCardInfoLoadFlag == 1 && nsCommon.ComAssetBundle.ComAssetBundleContReadCharaTex(mCardList[0].GetParam(32))) {
			// Runs once the first card's character texture is ready. It refreshes each card's
			// parameters and gives a repeated card the new flag of an earlier new card with the
			// same parameter 0, so duplicates within one draw are also marked.
			for(int i = 0; i < nsStronghold.ComStronghold.GetCardList.Length; ++i) {
				mCardList[i].SetParamUpdate2();
				// NEWカードなら次に進む
				if(  nsStronghold.ComStronghold.GetCardList[i].newFlg != 0) {
					continue;
				}

				// すでに存在するカードなら以前に獲得したデータを使う
				for(int j = 0; j < i; ++j) {
					if( nsStronghold.ComStronghold.GetCardList[j].newFlg != 0 && mCardList[i].GetParam(0) == mCardList[j].GetParam(0)) {
						nsStronghold.ComStronghold.GetCardList[i].newFlg = nsStronghold.ComStronghold.GetCardList[j].newFlg;
						break;
					}
				}
			}

			// カード表示順ソート（レアリティＳＳＲ以上、ＳＲ、ＲＲ、Ｒ、Ｃ）
			nsStronghold.StrongholdNetId[]	newGetCardList	= new nsStronghold.StrongholdNetId[nsStronghold.ComStronghold.GetCardList.Length];
			// The sorted arrays replace GetCardList and mCardList together, so both keep the same
			// order.
			nsCommon.Owner2Card[]			newCardList		= new nsCommon.Owner2Card[nsStronghold.ComStronghold.GetCardList.Length];
			int								insertIndex		= 0;
			System.Collections.Generic.List<int> sortWorkIndexList = new System.Collections.Generic.List<int>();
			for(int i = 0; i < nsStronghold.ComStronghold.GetCardList.Length; ++i) {
				// 入れ替え順を作成する
				int		index			= mCardList[i].GetParam(0) % 10000;
				// Sort key = new-card bonus + (9 − rarity) × 10000 + parameter 0 mod 10000, with
				// the source index in the last three digits. Example: a new rarity-4 card with
				// parameter 0 = 12345 gets 52345; a non-new rarity-1 card with parameter 0 = 3
				// gets 180003.
				int		rareSort		= (9 - mCardList[i].GetParam(34)) * 10000;
				int		newCardSort		= nsStronghold.ComStronghold.GetCardList[i].newFlg != 0 ? 0 : 100000;
				int		sortCount		= newCardSort + rareSort + index;
				// Packing the index into the low three digits lets the sorted value lead back to
				// its source entry, as long as the draw holds fewer than 1000 cards.
				sortWorkIndexList.Add(sortCount * 1000 + i);
			}

			// Ascending order puts new cards first, then higher rarity, then lower card number
			// within the same rarity.
			sortWorkIndexList.Sort();

			foreach(int srcIndex in sortWorkIndexList) {
				// Takes the last three digits back out to find which source entry goes into this
				// position.
				int getCardIndex = srcIndex % 1000;
				newGetCardList[insertIndex]	= nsStronghold.ComStronghold.GetCardList[getCardIndex];
				newCardList[insertIndex]	= mCardList[getCardIndex];
				++insertIndex;
			}

			nsStronghold.ComStronghold.GetCardList	= newGetCardList;
			mCardList		= newCardList;

			// スキップボタン表示
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], true);
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SKIP], true);
			// Stage 2 means the data is loaded and sorted, and the skip button is now usable.
			mCardInfoLoadFlag	= 2;
		}

		// 演出を次に進める
		if(mCardInfoLoadFlag == 2) {
			// Advances once the delay after the effect anime has passed, or at once when skip was
			// pressed. A rarity of 2 or more on any drawn card selects the rare sound.
			if(mEffectDelayCounter > EFFECT_DELAY || mIsSkip) {
				mEffectDelayCounter	= 0;
				InitGetEffectChance();
				// 演出分岐
				bool		isRare = false;
				for(int i_ = 0; i_ < mGetCardCount; ++i_ ) {
					if( mCardList[ i_ ].GetParam( 34 ) >= 2 )
					{
						isRare = true; break;
					}
				}
				if( isRare ){
					nsStronghold.ComStronghold.Sound.PlaySeCardRare();
				}
				else{
					nsStronghold.ComStronghold.Sound.PlaySeCardNormal();
				}
				GUIFader.StartFadeIn();
				mSequence	= eSequence.SEQUENCE_GET_EFFECT_CHANCE;
			}
		}
	}
	
	// 演出開始
	public void InitGetEffectChance() {
		// エフェクト非表示
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT], false);

		// One card is shown in the large single-card view with its rarity frame. Two or more cards
		// open the list window with the shop base set to the list frame.
		if(mGetCardCount == 1) {
			// 表示（１枚）
			ShowCardInfo(mCardList[0]);
			// アニメ設定
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 15);

			// カード表示
			StrongholdCardPackOpenInfo packInfo = CreateCardPackOpenInfo();
			// The pack info window is created from scratch for each reveal; CreateCardPackOpenInfo
			// loads its textures.
			packInfo.SetCard(nsStronghold.ComStronghold.GetCardList[0], mCardList[0]);
		}
		else {

			// 表示（１０枚）
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_0], true);
			// The list view reuses the first rarity background as its frame, together with the get
			// text anime.
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_TEXT], true);
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_TEXT], 0);

			// アニメ設定
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 22);

			// カード表示
			StrongholdCardPackOpenInfo packInfo = CreateCardPackOpenInfo();
			packInfo.SetCardList(nsStronghold.ComStronghold.GetCardList, mCardList);
		}

		// 特殊カードの演出
		switch(mEffectType) {
		case EFFECT_NONE :
			// When a gift list is pending, the pack info window is hidden so the gift screen
			// opened later starts without it.
			if(nsStronghold.ComStronghold.CardPackGiftList != null && nsStronghold.ComStronghold.CardPackGiftList.Length > 0) {
				StrongholdCardPackOpenInfo.GetComponent().IsVisible = false;
			}
			break;

		// Special effects hide the skip button; UpdateGetEffectChance waits for the effect anime
		// to end before moving on.
		case EFFECT_YADE :
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_YADE_EFFECT], 0, 1);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_YADE_EFFECT], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], false);
			break;

		case EFFECT_HANS :
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_HANS_EFFECT], 0, 1);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_HANS_EFFECT], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], false);
			break;
		}
	}

	// 演出更新
	public void UpdateGetEffectChance() {
		// The counter is incremented before the check, so with CARD_INFO_DELAY 0 the plain path
		// advances on its first frame.
		mEffectDelayCounter++;
		bool	next = false;
		// 特殊カードの演出
		switch (mEffectType) {
		case EFFECT_NONE:
			if (mEffectDelayCounter > CARD_INFO_DELAY || mIsSkip) {
				next = true;
			}
			break;

		case EFFECT_YADE:
			if (mFlashUI.IsAnimeEnd(mAnmList[(int)eAnm.ANM_YADE_EFFECT])) {
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_YADE_EFFECT], false);
				next = true;
			}
			break;

		case EFFECT_HANS:
			if (mFlashUI.IsAnimeEnd(mAnmList[(int)eAnm.ANM_HANS_EFFECT])) {
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_HANS_EFFECT], false);
				next = true;
			}
			break;
		}

		// A single revealed card is redrawn every frame while this state lasts.
		if (mGetCardCount == 1) {
			mComCard.ComDisp2dCardContDispUpdate(0);
		}
		UpdateResourceInfo();

		if(next) {
			nsCommon.ComDebugLog.Log("GetEffect2->GetInfo");
			// 分岐
			if(mGetCardCount == 1) {
				// The next view is set up first; a pending gift list then overrides the sequence
				// with the gift screen, which hides the card and the info window until it closes.
				mSequence	= eSequence.SEQUENCE_GET_INFO;
				InitGetInfo();
			}
			else {
				mSequence	= eSequence.SEQUENCE_GET_INFO_LIST;
				InitGetInfoList();
			}

			// ログインボーナス判定
			if(nsStronghold.ComStronghold.CardPackGiftList != null && nsStronghold.ComStronghold.CardPackGiftList.Length > 0) {
				// UpdateGetInfoGift brings the saved single or list view back once the gift screen
				// closes.
				mSequence	= eSequence.SEQUENCE_GET_INFO_GIFT;
				mUILoginReward.OpenUICardPackGift();
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);

				StrongholdCardPackOpenInfo.GetComponent().IsVisible = false;
				mComCard.ComDisp2dCardSetDispFlg(0, false);
			}

			// 不要な演出変数をもとに戻す
			mEffectType	= EFFECT_NONE;
		}
	}

	// カード１枚情報表示
	public void InitGetInfo() {
		// Shows the single-card result controls and pool counters and registers their buttons. In
		// the card tutorial, the draw and sell buttons are swapped for their disabled images.
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 15);
		mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DRAW], 3944, 3944);
		mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DISCARD], 3940, 4016);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DISCARD], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DRAW], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_POOL], true);

		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);

		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_POOL], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_POOL_MAX], true);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_POOL], nsStronghold.ComStronghold.PoolNum.count);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_POOL_MAX], nsStronghold.ComStronghold.PoolNum.capacity);

		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_COUNT], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_MAX], true);

		// ボタン設定
		InitButtonGetInfo();

		// The swapped images only show the buttons as disabled; InitButtonGetInfo has already
		// skipped registering them during this tutorial.
		if(nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eCARD_GET) {
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DRAW], 3944, 4051);	// 引き直し不可
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DISCARD], 3940, 4050);	// 売却不可
		}
	}

	// カード１枚選択時
	public void InitGetInfoSelect() {
		// Selection view: shows the card number (1-based), the previous/next and discard buttons,
		// hides the pool and card counters, and rebuilds the info window for the chosen card.
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 27);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_TEXT], 1);

		// 番号表示
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_GET_INFO_INDEX], true);
		// Shown as mCardInfoIndex + 1; for example, the first card in the list displays 1.
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_GET_INFO_INDEX], mCardInfoIndex + 1);

		mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DISCARD], 3940, 4016);

		// 非表示
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DRAW], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_POOL], false);

		// 前・次のカード
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DISCARD], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_PREV], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_NEXT], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);

		// ストックカード数 / ストック上限数表示
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_POOL], false);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_POOL_MAX], false);

		// カード所持数は表示しない
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_COUNT], false);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_MAX], false);

		// カードステータス
		ShowCardInfo(mCardList[mCardInfoIndex]);

		// カードパック情報ウィンドウ表示
		StrongholdCardPackOpenInfo packInfo = CreateCardPackOpenInfo();
		// The info window is recreated for the single chosen card; UpdateGetInfoList destroyed the
		// list window just before this.
		packInfo.SetCard(nsStronghold.ComStronghold.GetCardList[mCardInfoIndex], mCardList[mCardInfoIndex]);

		// ボタン設定
		InitButtonGetInfoSelect();

		// ボタンリセット
		mTouchPrevButton	= false;
		mTouchNextButton	= false;

		// データが取れているのを確認できたカードなら次へ（スカしたとき用）
		UpdatePrevNextButton();

		// ストックボタン有効無効化
		UpdateSellButtonForLock(mLockList[mCardInfoIndex]);
	}

	// カードパック情報ウィンドウ生成
	private StrongholdCardPackOpenInfo CreateCardPackOpenInfo() {
		// Each call makes a new pack info instance and assigns 11 textures read from resource
		// indices 0 to 10 of the card pack open info container.
		StrongholdCardPackOpenInfo.Instance();
		StrongholdCardPackOpenInfo packInfo	= StrongholdCardPackOpenInfo.GetComponent();
		packInfo.Initialize(false);

		// テクスチャ
		nsResource.UnityResourceBase		baseRes	= nsCommon.Common.GetResources().Container(UnityResources.eType.CARD_PACK_OPEN_INFO);
		System.Collections.Generic.List<Texture2D>	binList		= new System.Collections.Generic.List<Texture2D>();
		for(int i = 0 ; i < 11; ++i) {
			binList.Add(baseRes.Data((short)i).Obj as Texture2D);
		}
		packInfo.SetTexture(binList.ToArray());

		return packInfo;
	}

	// 獲得カードのリストを見る
	public void InitGetInfoList() {
		// Switches the discard button to the list texture and the shop base to the list frame,
		// then shows the pool and card counters.
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 22);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], false);

		// ストック表示
		mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DISCARD], 3940, 4012);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DISCARD], true);
		mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DRAW], 3944, 3944);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DRAW], true);

		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_POOL], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_POOL], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_POOL_MAX], true);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_POOL], nsStronghold.ComStronghold.PoolNum.count);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_POOL_MAX], nsStronghold.ComStronghold.PoolNum.capacity);

		// お金と営業情報表示
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_COUNT], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_MAX], true);

		// 選択カードまで戻す
		mCardInfoIndex	= 0;
		// Returning to the list always resets the selection to the first card.
		mOldCardInfoIndex	= 0;

		// ボタン設定
		InitButtonGetInfo();
	}

	// カード１枚情報更新
	public void UpdateGetInfo() {
		// お金と営業情報表示
		UpdateResourceInfo();
		// Nothing else happens until the card display has finished updating this frame.
		if(!mComCard.ComDisp2dCardContDispUpdate(0)) {
			return;
		}
		// ロックボタンが押されたとき
		if(mSubSequence == 1) {
			// The lock request is repeated each frame until it completes or fails. Success stores
			// the new lock state in slot 0, the only card in this view; failure just leaves the
			// request.
			nsNet.ComNetMain.eAccessStep		result	= nsCommon.Common.GetComNet().ComNetSetCardGardDbAccessReq(mCardList[mCardInfoIndex].GetId(), mComCard.ComDisp2dStatus2GetStatusRockFlg());

			// 成功したら失敗するまで送る
			switch(result)
			{
			case nsNet.ComNetMain.eAccessStep.eCOMP:
				mCardList[0].m_RockFlg		= mComCard.ComDisp2dStatus2GetStatusRockFlg();
				mLockList[0]				= mComCard.ComDisp2dStatus2GetStatusRockFlg();
				mSubSequence				= 0;
				break;
			case nsNet.ComNetMain.eAccessStep.eERROR:
			case nsNet.ComNetMain.eAccessStep.eFAILED:
			case nsNet.ComNetMain.eAccessStep.eMAINTE:
				mSubSequence				= 0;
				break;
			}
			if(mSubSequence == 1) {
				return;
			}
		}

		// With the status panel closed, this checks the global menu and opens the panel when the
		// card is tapped (not during the card tutorial). With it open, the panel's sell, lock,
		// stock and close actions are handled.
		if(!mOpenCardStatus) {
			// グローバルメニューへ遷移チェック
			nsCommon.Common.SetGMenuUse(true, s_GMenuSceneAnother );
			if (nsCommon.Common.ChkGMenu()) {
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
				mSequence = eSequence.SEQUENCE_GET_INFO_GMENU;
				return;
			}
			// カードがタッチされたら情報ぱねるを出す
			if(mComCard.ComDisp2dCardChkClick1(0) == enHitState.eHIT_TOUCH && nsCommon.ComTutorial.GetTutoNo() != nsCommon.ComTutorial.eTutoNo.eCARD_GET) {
				// The single card is index 0, so both status arrows are hidden.
				UpdateCardStatusCursor(0);
				OpenCardStatus();
			}
		    nsStronghold.ComStronghold.Tutorial.ViewCardShopArrow(mSelectIndex, GetCardCount());
		}
		else {
			mComCard.ComDisp2dStatus2ContUpdate(0);
			
			// ボタン処理
			if(mComCard.ComDisp2dStatus2GetStatusButtonTouch() == 1) {
				// Touch code 1 means sell and 2 means lock, as returned by the status panel.
				OnSellButton();
			}
			else if(mComCard.ComDisp2dStatus2GetStatusButtonTouch() == 2) {
				mSubSequence = 1;
			}
			// 閉じるボタンが押された時
			else if(mComCard.ComDisp2dStatus2ChkStatusStockComp()) {
				// Stocking the card moves it from the card count into the pool count and returns
				// to the shop, since no card remains in this view.
				mComCard.ComDisp2dStatus2SetStatusStockButtonFlg(false);
				mTouchReturnButton	= false;
				CloseCardStatus();
				UpdateSellButtonForLock(mLockList[0]);
				// カードストックしたので、カード所持数－１
				nsCommon.ComUser.ComUserSetCardNum(nsCommon.ComUser.ComUserGetCardNum() - 1);
				mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CARD_COUNT], nsCommon.ComUser.ComUserGetCardNum());
				if(nsStronghold.ComStronghold.PoolNum != null) {
					nsStronghold.ComStronghold.PoolNum.count++;
					mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_POOL], nsStronghold.ComStronghold.PoolNum.count);
				}
				ReturnShop();
			}
			// 閉じるボタンが押された時（スカしたとき用）
			else if(mTouchReturnButton) {
				// Closes the panel when the return button was pressed while it was open;
				// OnReturnButton sets the flag.
				mTouchReturnButton	= false;
				CloseCardStatus();
				UpdateSellButtonForLock(mLockList[0]);
			}
		}
	}

	// カード１枚情報更新　カードステータス表示時に戻るキーを監視
	public void UpdateGetInfoGmenu() {
		// Holds the single-card view until the global menu closes, then restores buttons and the
		// view. A scene change from the menu is passed on through mNextUISequence.
		nsCommon.Common.SetGMenuUse(true, s_GMenuSceneAnother );
		// グローバルメニューが閉じたらn復帰
		if (!nsCommon.Common.ChkGMenu()) {
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
			mSequence = eSequence.SEQUENCE_GET_INFO;
			return;
		}
		// グローバルメニュー呼び出し
		if (nsCommon.Common.ChkGMenuNextSceneWait() ) {
			mNextUISequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
		}
	}

	// カード情報モード時に戻るキーを監視
	private void UpdateGlobalMenu() {
		// Same as UpdateGetInfoGmenu, but returns to the shop state.
		nsCommon.Common.SetGMenuUse(true, s_GMenuScene );
		// グローバルメニューが閉じたらn復帰
		if (!nsCommon.Common.ChkGMenu()) {
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
			mSequence = eSequence.SEQUENCE_SHOP;
			return;
		}
		// グローバルメニュー呼び出し
		if (nsCommon.Common.ChkGMenuNextSceneWait() ) {
			mNextUISequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
		}
    }

	// カードステータスを開く
	public void OpenCardStatus() {
		// The panel's buttons are disabled when this draw was sent to the pool. The card image and
		// the pack info window are hidden while the panel is open.
		bool	buttonFlg = true;

		if(m_IsSendPool) {
			buttonFlg = false;
		}

		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		mOpenCardStatus	= true;

		mComCard.ComDisp2dCardSetDispFlg(0, false);

		mComCard.ComDisp2dStatus2SetDispReq(true, mCardList[mCardInfoIndex], 6, buttonFlg);
		mComCard.ComDisp2dStatus2SetStatusCompoFlg(false);
		mComCard.ComDisp2dStatus2SetStatusRockFlg(mCardList[mCardInfoIndex].GetRockFlg());
		
		if(!buttonFlg) {
			mComCard.ComDisp2dStatus2SetStatusRockButtonFlg(false);
		}
		else {
			mComCard.ComDisp2dStatus2SetStatusRockButtonFlg(true);
		}

		// ボタンの無効化
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_DISCARD], false);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_DRAW], false);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SHOP_BASE], false);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PREV], false);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_NEXT], false);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_POOL], false);

		// カードパック情報を非表示にする
		StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
		if (info != null) {
			info.IsVisible = false;
		}


		// 閉じるボタン前に出す
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_RETURN], PRI_CARD_INFO_BUTTON);
		// The panel is updated once right away, so it appears on the same frame it is opened.
		mComCard.ComDisp2dStatus2ContUpdate(0);
	}

	// カードステータスを閉じる
	public void CloseCardStatus() {

		// Reverses OpenCardStatus: shows the card again, closes the panel request, re-enables the
		// screen buttons and the info window, and moves the return button back to the default
		// layer.
		mOpenCardStatus	= false;
		mComCard.ComDisp2dCardSetDispFlg(0, true);
		mComCard.ComDisp2dStatus2SetDispReq(false, mCardList[mCardInfoIndex], 6, true);

		// ボタンの有効化
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_DISCARD], true);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_DRAW], true);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SHOP_BASE], true);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PREV], true);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_NEXT], true);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_POOL], true);

		// カードパック情報表示	
		StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
		if (info != null) {
			info.IsVisible = true;
		}


		// 閉じるボタン後ろに出す
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_RETURN], PRI_DEFAULT);
	}

	// 次・前ボタンの矢印点灯
	private void UpdateCardStatusCursor(int index) {
		// Example: with 10 cards, index 0 shows only the right arrow, index 9 only the left, and
		// any index in between shows both.
		if(index > 0) {
			mComCard.ComDisp2dStatus2SetStatusAllowLDispFlg(true);
		}
		else {
			mComCard.ComDisp2dStatus2SetStatusAllowLDispFlg(false);
		}

		if(index < mGetCardCount - 1) {
			mComCard.ComDisp2dStatus2SetStatusAllowRDispFlg(true);
		}
		else {
			mComCard.ComDisp2dStatus2SetStatusAllowRDispFlg(false);
		}
	}

	// 獲得カードリスト更新
	public void UpdateGetInfoList() {
		nsCommon.Common.SetGMenuUse(true, s_GMenuSceneAnother );
		// お金と営業情報表示
		UpdateResourceInfo();

		// The list view expects the pack info window to exist; its selection, checkbox and lock
		// arrays drive this state.
		StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
		// グローバルメニューへ遷移チェック
		if (nsCommon.Common.ChkGMenu()) {
			// The global menu disables both the info window's GUI and the screen buttons until
			// UpdateGetInfoListGmenu sees it close.
			info.GUIEnable = false;
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
			mSequence = eSequence.SEQUENCE_GET_INFO_LIST_GMENU;

		}
		// カード選択に移行
		else if (info.SelectBarIndex != -1) {
			// Copies the window's arrays and scroll state before destroying it, so the selection
			// view and a later return to the list keep them.
			mCheckList		= info.CheckList;
			mLockList			= info.LockList;
			mScrollGUIBuffer	= info.ScrollGUI;
			mCardInfoIndex = info.SelectBarIndex;
			info.Destroy();
			InitGetInfoSelect();
			mSequence	= eSequence.SEQUENCE_GET_INFO_SELECT;
			// The wait stops the tap that selected the card from reaching the selection view's
			// buttons.
			mWaitFrame	= WAIT_FRAME;
		}
	}
	// 獲得カードリスト更新　カードステータス表示時に戻るキーを監視
	public void UpdateGetInfoListGmenu() {
		nsCommon.Common.SetGMenuUse(true, s_GMenuSceneAnother );
		// Re-enables the info window GUI and the buttons when the global menu closes; otherwise
		// forwards a scene change request.
		if (!nsCommon.Common.ChkGMenu()) {
			StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
			info.GUIEnable = true;
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
			mSequence = eSequence.SEQUENCE_GET_INFO_LIST;
			return;
		}
		// グローバルメニュー呼び出し
		if (nsCommon.Common.ChkGMenuNextSceneWait() ) {
			mNextUISequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
		}
	}

	// ストックした後に次のカード名表示やら諸々の処理を行う
	private void IntoStockResetGetCardList() {
		// カードストックしたので、カード所持数－１
		nsCommon.ComUser.ComUserSetCardNum(nsCommon.ComUser.ComUserGetCardNum() - 1);
		// Moves one card from the held count to the pool count and updates both counters at once.
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CARD_COUNT], nsCommon.ComUser.ComUserGetCardNum());

		// ストック増やス
		if(nsStronghold.ComStronghold.PoolNum != null) {
			nsStronghold.ComStronghold.PoolNum.count++;
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_POOL], nsStronghold.ComStronghold.PoolNum.count);
		}

		// Saves the current state before closing the panel, in the same way OnSellButton does
		// before a sale.
		mOldSequence	= mSequence;
		mOldSubSequence	= mSubSequence;
		if(mOpenCardStatus) {
			CloseCardStatus();
		}

		// カードリストからストックしたカードを抜く
		nsStronghold.StrongholdNetId[]		newGetCardList	= new nsStronghold.StrongholdNetId[mGetCardCount - 1];
		// Example: 5 cards with index 2 stocked gives 4-entry arrays holding the former entries 0,
		// 1, 3 and 4.
		nsCommon.Owner2Card[]				newCardList		= new nsCommon.Owner2Card[mGetCardCount - 1];
		bool[]					newLockList		= new bool[mGetCardCount - 1];
		bool[]					newCheckList	= new bool[mGetCardCount - 1];
		int						insertIndex		= 0;

		for(int i = 0; i < nsStronghold.ComStronghold.GetCardList.Length; ++i) {
			// ストックしたカードかどうか調べる
			bool	skipCard	= false;
			if(i == mCardInfoIndex) {
				skipCard	= true;
			}

			// ストック対象じゃなければコピー
			if(!skipCard) {
				newGetCardList[insertIndex]	= nsStronghold.ComStronghold.GetCardList[i];
				newCardList[insertIndex]	= mCardList[i];
				if(mLockList != null) {
					newLockList[insertIndex]	= mLockList[i];
				}
				if(mCheckList != null) {
					newCheckList[insertIndex]	= mCheckList[i];
				}

				++insertIndex;
			}
		}

		nsStronghold.ComStronghold.GetCardList	= newGetCardList;
		mCardList		= newCardList;
		mLockList		= newLockList;
		mCheckList		= newCheckList;
		// Both draw counts go down by one. The list is shown again while cards remain, and the
		// shop when the last one was stocked.
		mGetCardCount	-= 1;
		mGetCardCountTotal	-= 1;

		if(mGetCardCount > 0) {
			ReturnCardList();
		}
		else {
			ReturnShop();
		}
	}

	// 獲得カード１枚個別
	public void UpdateGetInfoSelect() {
		UpdateResourceInfo();
		// カードのアプデが終わらなかったら終わらせちゃう
		if(!mComCard.ComDisp2dCardContDispUpdate(0)) {
			// Nothing is done until the card display has finished its update for this frame.
			return;
		}
		// ロックボタンが押されたとき
		if(mSubSequence == 1) {
			// The lock request is repeated each frame. On success it stores the lock state for the
			// viewed card and clears that card's checkbox.
			nsNet.ComNetMain.eAccessStep		result	= nsCommon.Common.GetComNet().ComNetSetCardGardDbAccessReq(mCardList[mCardInfoIndex].GetId(), mComCard.ComDisp2dStatus2GetStatusRockFlg());

			// 成功したら失敗するまで送る
			switch(result)
			{
			case nsNet.ComNetMain.eAccessStep.eCOMP:
				mCardList[mCardInfoIndex].m_RockFlg		= mComCard.ComDisp2dStatus2GetStatusRockFlg();
				mLockList[mCardInfoIndex]				= mComCard.ComDisp2dStatus2GetStatusRockFlg();
				mCheckList[mCardInfoIndex]				= false;
				mSubSequence							= 0;
				break;
			case nsNet.ComNetMain.eAccessStep.eERROR:
			case nsNet.ComNetMain.eAccessStep.eFAILED:
			case nsNet.ComNetMain.eAccessStep.eMAINTE:
				mSubSequence							= 0;
				break;
			}
			if(mSubSequence == 1) {
				return;
			}
		}

		// With the panel closed, the next/previous flags set by the button handlers are consumed
		// here, clamped to the list bounds, and cleared on every frame.
		if(!mOpenCardStatus) {
			// グローバルメニューへ遷移チェック
			nsCommon.Common.SetGMenuUse(true, s_GMenuSceneAnother );
			if (nsCommon.Common.ChkGMenu()) {
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
				mSequence = eSequence.SEQUENCE_GET_INFO_SELECT_GMENU;
				return;
			}
			// 「次・前」ボタン処理
			if(mTouchNextButton) {
				// Example: at index 9 of 10 cards, "next" leaves the index unchanged and the flag
				// is dropped.
				if(mCardInfoIndex < mGetCardCount - 1) {
					mCardInfoIndex++;
				}
			}
			else if(mTouchPrevButton) {
				if(mCardInfoIndex > 0) {
					mCardInfoIndex--;
				}
			}
			mTouchNextButton	= false;
			mTouchPrevButton	= false;

			// 表示するカードが変わったら画像の取得などを行う
			if(mOldCardInfoIndex != mCardInfoIndex) {
				// A change of index refreshes the number, the card, the info window, the sell
				// button lock state and the arrow buttons in one go.
				mOldCardInfoIndex	= mCardInfoIndex;
				mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_GET_INFO_INDEX], mCardInfoIndex + 1);
				ShowCardInfo(mCardList[mCardInfoIndex]);

				// カードパック情報ウィンドウを移動 or 生成して表示する
				StrongholdCardPackOpenInfo packInfo = StrongholdCardPackOpenInfo.GetComponent();
				packInfo.SetCard(nsStronghold.ComStronghold.GetCardList[mCardInfoIndex], mCardList[mCardInfoIndex]);

				// ストックボタン有効無効化
				UpdateSellButtonForLock(mLockList[mCardInfoIndex]);

				// 「次・前」ボタンのアニメ反映
				UpdatePrevNextButton();
			}

			// カードがタッチされたら情報ぱねるを出す
			if(mComCard.ComDisp2dCardChkClick1(0) == enHitState.eHIT_TOUCH) {
				// Opening the panel is followed by setting the arrows for the current index.
				OpenCardStatus();
				UpdateCardStatusCursor(mCardInfoIndex);
			}
		    nsStronghold.ComStronghold.Tutorial.ViewCardShopArrow(mSelectIndex, GetCardCount());
		}
		else {
			// カードの内容が変わったらカードの差し替え
			if(mOldCardInfoIndex != mCardInfoIndex) {
				// While the panel is open, a change of index replaces the panel's card and
				// refreshes its lock, sell and arrow state. The lock button is disabled when the
				// held cards plus this purchase would exceed the card maximum.
				mOldCardInfoIndex	= mCardInfoIndex;
				mComCard.ComDisp2dStatus2SetDispReq(true, mCardList[mCardInfoIndex], 6, true);
				mComCard.ComDisp2dStatus2SetStatusCompoFlg(false);
				mComCard.ComDisp2dStatus2SetStatusRockFlg(mCardList[mCardInfoIndex].GetRockFlg());
				mComCard.ComDisp2dStatus2SetStatusSellButtonFlg(mCardList[mCardInfoIndex].GetRockFlg() == false);

				if(nsCommon.ComUser.ComUserGetCardMaxNum() < nsCommon.ComUser.ComUserGetCardNum() + (mCardPackCount * mSelectGroup.cardPackList[mSelectIndex].cardNumber)) {
					mComCard.ComDisp2dStatus2SetStatusRockButtonFlg(false);
				}
				else {
					mComCard.ComDisp2dStatus2SetStatusRockButtonFlg(true);
				}

				UpdateCardStatusCursor(mCardInfoIndex);
			}

			// Sell (1), lock (2), stock completion, and the panel's next and previous requests are
			// handled in that order, one per frame.
			mComCard.ComDisp2dStatus2ContUpdate(0);
			
			// ボタン処理
			if(mComCard.ComDisp2dStatus2GetStatusButtonTouch() == 1) {
				// 売却
				OnSellButton();
			}
			else if(mComCard.ComDisp2dStatus2GetStatusButtonTouch() == 2) {
				// ロック
				mSubSequence = 1;
			}
			// 閉じるボタンが押された時
			else if(mComCard.ComDisp2dStatus2ChkStatusStockComp()) {
				// Stocking from the panel removes the viewed card through
				// IntoStockResetGetCardList.
				mComCard.ComDisp2dStatus2SetStatusStockButtonFlg(false);
				IntoStockResetGetCardList();
			}
			else if(mComCard.ComDisp2dStatus2GetStatusNextCardReq() == 2) {
				// 次カードへ
				if(mCardInfoIndex < mGetCardCount - 1) {
					// Next and previous requests from the panel redraw the card and hide slot 0's
					// display; mOldCardInfoIndex catches the change on the next frame.
					mCardInfoIndex++;
					ShowCardInfo(mCardList[mCardInfoIndex]);
					mComCard.ComDisp2dCardSetDispFlg(0, false);
				}
			}
			else if(mComCard.ComDisp2dStatus2GetStatusNextCardReq() == 1) {
				// 前カードへ
				if(mCardInfoIndex > 0) {
					mCardInfoIndex--;
					ShowCardInfo(mCardList[mCardInfoIndex]);
					mComCard.ComDisp2dCardSetDispFlg(0, false);
				}
			}

			// スカしたとき用
			if(mTouchReturnButton) {
				// Closing the panel through the return button refreshes the whole selection view
				// for the current index.
				mTouchReturnButton	= false;
				CloseCardStatus();
				mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_GET_INFO_INDEX], mCardInfoIndex + 1);
				ShowCardInfo(mCardList[mCardInfoIndex]);

				// カードパック情報ウィンドウを移動 or 生成して表示する
				StrongholdCardPackOpenInfo packInfo = StrongholdCardPackOpenInfo.GetComponent();
				packInfo.SetCard(nsStronghold.ComStronghold.GetCardList[mCardInfoIndex], mCardList[mCardInfoIndex]);

				// ストックボタン有効無効化
				UpdateSellButtonForLock(mLockList[mCardInfoIndex]);

				// データが取れているのを確認できたカードなら次へ（スカしたとき用）
				UpdatePrevNextButton();
			}
		}
	}

	// カードステータス表示時に戻るキーを監視
	public void UpdateGetInfoSelectGmenu() {
		// Returns to the selection view when the global menu closes.
		nsCommon.Common.SetGMenuUse(true, s_GMenuSceneAnother );
		if (!nsCommon.Common.ChkGMenu()) {
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
			mSequence = eSequence.SEQUENCE_GET_INFO_SELECT;
			return;
		}
		// グローバルメニュー呼び出し
		if (nsCommon.Common.ChkGMenuNextSceneWait() ) {
			mNextUISequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
		}
	}
	// カード獲得処理ログインギフト画面
	private void UpdateGetInfoGift() {
		// The gift screen updates first; when it closes the gift list is cleared and either the
		// single card or the list is shown again.
		mUILoginReward.Update();
		UpdateResourceInfo();

		if(mUILoginReward.IsClose()) {
			nsStronghold.ComStronghold.CardPackGiftList = null;
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
			StrongholdCardPackOpenInfo.GetComponent().IsVisible = true;
			if(mGetCardCount == 1) {
				mSequence = eSequence.SEQUENCE_GET_INFO;
				mComCard.ComDisp2dCardSetDispFlg(0, true);
				InitGetInfo();
			}
			else {
				mSequence = eSequence.SEQUENCE_GET_INFO_LIST;
				InitGetInfoList();
			}
		}
	}
	// ロック中のカードの売却ボタンを無効化する
	private void UpdateSellButtonForLock(bool isLock) {
		// Locked cards cannot be sold: the sell button is disabled and shown grey until an
		// unlocked card is viewed.
		if(isLock) {
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_DISCARD], false);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DISCARD], 3940, 4050); // グレーの売却ボタン
		}
		else {
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_DISCARD], true);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DISCARD], 3940, 4016);
		}
	}

	// ナビゲートボタンの状態を更新する
	private void UpdatePrevNextButton() {
		// The previous button is active above index 0 and the next button below the last index.
		// Each button's enabled state and anime frame (4 active, 5 inactive) follow that rule.
		if(mCardInfoIndex > 0) {
			// 「前」をアクティブに
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_PREV], 3940, 4018); // アクティブ用のボタンに
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PREV], 3989, true);
			mFlashUI.PlayAnimeOnce2(mAnmList[(int)eAnm.ANM_PREV], 4);
		}
		else {
			// 「前」を非アクティブに
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_PREV], 3940, 4018); // 非アクティブ用のボタンに
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PREV], 3989, false);
			mFlashUI.PlayAnimeOnce2(mAnmList[(int)eAnm.ANM_PREV], 5);
		}
		if(mCardInfoIndex < mGetCardCount - 1) {
			// 「次」をアクティブに
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_NEXT], 3940, 4017); // アクティブ用のボタンに
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_NEXT], 3989, true);
			mFlashUI.PlayAnimeOnce2(mAnmList[(int)eAnm.ANM_NEXT], 4);
		}
		else {
			// 「次」を非アクティブに
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_NEXT], 3940, 4017); // 非アクティブ用のボタンに
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_NEXT], 3989, false);
			mFlashUI.PlayAnimeOnce2(mAnmList[(int)eAnm.ANM_NEXT], 5);
		}
	}

	// カード枠のレアリティ演出を非表示
	private void ResetCardBg() {
		// Hides all five rarity backgrounds and foils before ShowCardInfo turns on the one that
		// matches.
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_0], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_0], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_1], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_1], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_2], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_2], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_3], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_3], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_4], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_4], false);
	}

	// カード情報を表示する
	private void ShowCardInfo(nsCommon.Owner2Card card) {
		// Rarity parameter 34 selects one of five background and foil pairs. Rare and promo share
		// pair 2, and legend and UL rare share pair 4. Any other value leaves all five hidden.
		ResetCardBg();
		// レアリティ表示ON
		switch((nsCommon.eCardRare)(short)card.GetParam(34)) {
		case nsCommon.eCardRare.eCOMMON :
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_0], 0, 1);
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_0], 0, 1);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_0], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_0], true);
			break;
		case nsCommon.eCardRare.eUN_COMMON :
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_1], 0, 1);
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_1], 0, 1);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_1], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_1], true);
			break;
		case nsCommon.eCardRare.eRARE :
		case nsCommon.eCardRare.ePROMO :
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_2], 0, 1);
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_2], 0, 1);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_2], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_2], true);
			break;
		case nsCommon.eCardRare.eSP_RARE :
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_3], 0, 1);
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_3], 0, 1);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_3], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_3], true);
			break;
		case nsCommon.eCardRare.eLEGEND :
		case nsCommon.eCardRare.eUL_RARE :
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_4], 0, 1);
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_4], 0, 1);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_4], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_4], true);
			break;
		}

		// データの取得漏れがないか調べる
		card.SetParamUpdate2();

		// キャラIDのデータが用意できているかのチェック
		mComCard.ComDisp2dCardInitCharaTex(0, card.GetParam(32));


		// データの取得漏れがいよいよなければキャラセット
		mComCard.ComDisp2dCardInitDispStart(0, card, nsCommon.ComDisp2dCard.eCardSize.eSIZE1);
		// The card is drawn in slot 0 at a fixed screen position on the card layer, under the
		// effect and info layers.
		mComCard.ComDisp2dCardSetDispFlg(0, true);
		mComCard.ComDisp2dCardSetPos(0, 322, 69);
		mComCard.ComDisp2dCardSetPri(0, PRI_CARD);
	}

	// カード名を取得（名前＋種類（カード番号依存））
	private string GetCardName(nsCommon.Owner2Card card) {
		// Returns the name registered for the card's character id.
		string 		name		= ComCharaIdList.ComCharaTypeListGetName(card.GetCharaId());
		return name;
	}

	// 兵士情報ウィンドウを初期化
	private void InitArmInfo(int arm) {
		// Builds a large OK dialog with two messages set through SetMessage; the arm argument is
		// not read here.
		MenuDialogArmInfo.InstanceArmInfo();
		MenuDialogArmInfo armInfo = (MenuDialogArmInfo)MenuDialog_Base.GetComponent();
		armInfo.Initialize();
		armInfo.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
		armInfo.AddButton(MenuDialog_Base.eButtonType.OK);
		armInfo.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_BUILD);
		armInfo.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_POOL_MOVE);
	}

	// リターンボタン押下
	public void OnReturnButton() {
		// The return button means something different in each state: leave the shop, close the
		// status panel, go back from a single card to the list, or otherwise return to the shop
		// listing.
		nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
		// トップ画面に戻る
		if(mSequence == eSequence.SEQUENCE_SHOP) {
			mNextUISequence = eNextUISequence.UISEQUENCE_MAIN;
		}
		// 情報ページを閉じる
		else if(mOpenCardStatus) {
			// Only sets a flag; the update for the current view closes the panel and refreshes the
			// view.
			mTouchReturnButton	= true;
		}
		// カードリストに戻る
		else if(mSequence == eSequence.SEQUENCE_GET_INFO_SELECT) {
			ReturnCardList();
		}
		// カード屋リストに戻る
		else {
			ReturnShop();
		}
	}

	// カードリストにもどる
	private void ReturnCardList() {
		// Rebuilds the list window from the current arrays and the saved scroll state, hides the
		// single card, and restores the list's frame, background and buttons.
		mComCard.ComDisp2dCardSetDispFlg(0, false);
		StrongholdCardPackOpenInfo packInfo = StrongholdCardPackOpenInfo.GetComponent();
		if (packInfo != null) {
			packInfo.Destroy();
		}

		packInfo = CreateCardPackOpenInfo();
		// mScrollGUIBuffer holds the scroll state saved when the card was opened from the list.
		packInfo.SetCardList(nsStronghold.ComStronghold.GetCardList, mCardList, mCheckList, mLockList, mScrollGUIBuffer);

		ResetCardBg();
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_0], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_TEXT], true);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_TEXT], 0);

		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 22);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_GET_INFO_INDEX], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_PREV], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_NEXT], false);

		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DRAW], true);
		InitGetInfoList();
		mSequence	= eSequence.SEQUENCE_GET_INFO_LIST;
	}

	// カード屋リストに戻る
	private void ReturnShop() {
		mComCard.ComDisp2dCardSetDispFlg(0, false);
		StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
		if (info != null) {
			info.Destroy();
		}

		// Only the draw count is cleared; the running total is kept for the tutorial.
		mGetCardCount	= 0;
		// InitShop picks the tab again; since mSelectGroup is normally still set, it usually
		// rebuilds the same group.
		InitShop();
		mSequence		= eSequence.SEQUENCE_SHOP;
	}
	
	// 購入ボタン押下
	public void OnPackBuyButton(nsStronghold.StrongholdNetCardPack _pack) {

		// 押したカードパックのインデックスを建てる
		mSelectIndex = INVALID_INDEX;
		// Finds the slot by pack id; if ids repeat, the last match wins.
		for(int i = 0; i < mSelectGroup.cardPackList.Length; i++) {
			if(mSelectGroup.cardPackList[i].id == _pack.id) {
				mSelectIndex = i;
			}
		}

		// BOX packs request the BOX gacha screen and skip the amount dialog, and only from the
		// shop state.
		if(_pack.termsType == TERMS_TYPE_BP)
		{ // BOXガチャ
			if(mSequence == eSequence.SEQUENCE_SHOP) {
		        nsStronghold.ComStronghold.BoxGachaPackId = _pack.id;
				nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
				mNextUISequence = eNextUISequence.UISEQUENCE_BOX_GACHA;
			}
		}
		else
		{
			// Records the tutorial touch before the dialog opens.
			nsStronghold.ComStronghold.Tutorial.IsTouchCardPackButton = true;
			OpenDialog();
		}
	}

	// 购入按钮按下
	public void OnPackBuyButton(int index) {
		// 选择的卡片包的索引设置
		nsStronghold.ComStronghold.Tutorial.IsTouchCardPackButton = true;
		// The fixed pack buttons pass their slot index directly.
		mSelectIndex = index;
		OpenDialog();
	}

	/// <summary>
	/// Reports the running total since OpenUI, not the current draw size.
	/// </summary>
	public int GetCardCount() {
		return mGetCardCountTotal;
	}

	// 詳細ボタン押下
	public void OnPackInfoButton(nsStronghold.StrongholdNetCardPack _pack) {
		// Saves the current group id in the static mReturnGroupId, so InitShop can reopen this
		// group and page after the pack detail screen.
		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

		// カードパック詳細Netモードの構築
		DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eCARD_PACK, (int)_pack.id, _pack.name, _pack.detail2);

		// 詳細シーンから戻るインデックスの設定
		mReturnGroupId		= mSelectGroup.id;
		mNextUISequence = eNextUISequence.UISEQUENCE_PACK_INFO;
	}

	// 詳細按钮按下
	public void OnPackInfoButton(int index) {
		// Takes the pack from the slot index of the fixed buttons and then follows the same path
		// as the overload that receives the pack.
		nsStronghold.StrongholdNetCardPack _pack = mSelectGroup.cardPackList[index];

		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

		// カードパック詳細Netモードの構築
		DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eCARD_PACK, (int)_pack.id, _pack.name, _pack.detail2);

		// 詳細シーンから戻るインデックスの設定
		mReturnGroupId		= mSelectGroup.id;
		mNextUISequence = eNextUISequence.UISEQUENCE_PACK_INFO;
	}


	// スキップボタン押下
	public void OnSkipButton() {
		// Only the first press plays the sound; mIsSkip is cleared when the next draw arrives.
		if(!mIsSkip) {
			nsStronghold.ComStronghold.Sound.PlaySeButton();
			mIsSkip	= true;
		}
	}

	// 売却ボタン押下
	public void OnSellButton() {
		// GUIは一通り押せないように
		nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);

		// Saves the current state so the sell flow can return to it and tell which view started
		// the sale.
		mOldSequence = mSequence;
		mOldSubSequence = mSubSequence;
		mSequence = eSequence.SEQUENCE_SELL_DIALOG;
		mSubSequence = 0;
		MenuDialog_Base.Instance();
		MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		dialog.Initialize();

		// シーケンス毎に変更する
		if(mOldSequence == eSequence.SEQUENCE_GET_INFO || mOldSequence == eSequence.SEQUENCE_GET_INFO_SELECT) {
			// レアカードは確認チェックボックス付き
			if(mCardList[mCardInfoIndex].GetParam(34) >= 2) {
				// Cards with rarity 2 or more get a large dialog with an extra confirmation
				// checkbox.
				dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
				dialog.AddButton(MenuDialog_Base.eButtonType.YES);
				dialog.AddButton(MenuDialog_Base.eButtonType.NO);
				dialog.AddCheckBox(nsCommon.Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG7));
				dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG41);
			}
			// その他のカード
			else {
				dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				dialog.AddButton(MenuDialog_Base.eButtonType.YES);
				dialog.AddButton(MenuDialog_Base.eButtonType.NO);
				dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG21);
			}

			mSellCardList	= new long[1];
			// The single-card view always sells entry 0; the selection view sells the viewed card.
			if(mGetCardCount == 1) {
				mSellCardList[0]	= (long)nsStronghold.ComStronghold.GetCardList[0].id;
			}
			else {
				mSellCardList[0]	= (long)nsStronghold.ComStronghold.GetCardList[mCardInfoIndex].id;
			}
		}
		else {
			// カードパック詳細ダイアログの場合は、
			// チェックボックスがチェックされているか確認
			StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
			// The list sale disables the info window's GUI until the sell flow re-enables it.
			info.GUIEnable = false;

			// チェックされているカード枚数数える
			int			checkCount	= 0;
			for(int i = 0; i < info.CheckList.Length; ++i) {
				if(info.CheckList[i]) {
					++checkCount;
				}
			}

			// With nothing checked, only an OK dialog opens and mSellCardList keeps its previous
			// contents.
			if(checkCount == 0) {
				// 選択中ですダイアログ
				dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				dialog.AddButton(MenuDialog_Base.eButtonType.OK);
				dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG1);
			}
			else {
				// チェックしたカードでSellCardListを作成
				mSellCardList	= new long[checkCount];
				// Collects the checked ids in list order and notes whether any checked card has
				// rarity 2 or more, which selects the dialog with the checkbox.
				int				insertIndex		= 0;

				bool		isRarePromo = false;
				for(int i = 0; i < info.CheckList.Length; ++i) {
					if(info.CheckList[i]) {
						mSellCardList[insertIndex]	= (long)nsStronghold.ComStronghold.GetCardList[i].id;
						++insertIndex;
						if(mCardList[i].GetParam(34) >= 2) {
							isRarePromo = true;
						}
					}
				}

				// レアカードを含む場合は確認チェックボックス付き
				if( isRarePromo == true ) {
					dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
					dialog.AddCheckBox(nsCommon.Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG7));
					dialog.AddButton(MenuDialog_Base.eButtonType.YES);
					dialog.AddButton(MenuDialog_Base.eButtonType.NO);
					dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG31);
				}
				// その他のカード
				else {
					dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
					dialog.AddButton(MenuDialog_Base.eButtonType.YES);
					dialog.AddButton(MenuDialog_Base.eButtonType.NO);
					dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG2);
				}
			}
		}
	}

	// リストに戻るボタン押下
	public void OnDrawButton() {
		// Returns to the shop and reopens the amount dialog for the same pack at mSelectIndex.
		ReturnShop();
		OpenDialog();
	}

	// ＜前のカードボタン押下
	public void OnPrevButton() {
		// Only sets a flag; UpdateGetInfoSelect moves the index on its next frame.
		mTouchPrevButton	= true;
		nsStronghold.ComStronghold.Sound.PlaySeButton();
	}

	// 次のカード＞ボタン押下
	public void OnNextButton() {
		mTouchNextButton	= true;
		nsStronghold.ComStronghold.Sound.PlaySeButton();
	}

	// プール上限解放ボタン押下
	public void OnCardMaxUpButton() {
		// Disables all input, opens the card-add dialog and waits in UpdateDialog sub-sequence 5,
		// which returns to the saved state whatever the result.
		nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
		StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
		if (info != null) {
			info.GUIEnable = false;
		}

		nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.CARD_ADD);
		mOldSequence = mSequence;
		mSequence = eSequence.SEQUENCE_DIALOG;
		mSubSequence = 5;
	}

	// 獲得カード１枚個別ボタン
	public void InitButtonGetInfoSelect() {
		// Clears all buttons and registers discard, previous, next and return for the selection
		// view.
		nsStronghold.ComStronghold.Button.Init();
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_DISCARD], 3989, OnSellButton, 1, 2, 3, 4);
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_PREV], 3989, OnPrevButton, 1, 2, 3, 4);
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_NEXT], 3989, OnNextButton, 1, 2, 3, 4);
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318, OnReturnButton, 1, 2, 3, 4);
	}

	// 獲得カードリストのボタン
	public void InitButtonGetInfo() {
		// Clears all buttons. Outside the card tutorial it adds sell, draw and pool; while the
		// tutorial is not finished it recolours the pool icon and counters.
		nsStronghold.ComStronghold.Button.Init();

		// チュートリアル中以外は売却と上限解放
		if(nsCommon.ComTutorial.GetTutoNo() != nsCommon.ComTutorial.eTutoNo.eCARD_GET) {
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_DISCARD], 3989, OnSellButton, 1, 2, 3, 4);
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_DRAW], 3990, OnDrawButton, 11, 12, 13, 14);
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_POOL], 3989, OnPoolButton, 31, 32, 33, 34);
		}

		// チュートリアル中はストックもできない仕様
		if(!nsCommon.ComTutorial.ChkTutoEnd()) {
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_POOL], 4075, 4076);	// アイコンを＋に
			mFlashUI.SetScoreBaseColor(mScoreList[(int)eScore.SC_POOL], 166, 131, 101);	// 所持ストック＋上限の（数字・下にある数値）の色を変更
			mFlashUI.SetScoreBaseColor(mScoreList[(int)eScore.SC_POOL_MAX], 166, 131, 101);	// 所持ストック＋上限の数字・上にある数値）の色を変更
		}

		// The card max-up button uses a different frame set in the single-card view than in the
		// list view.
		if(mSequence == eSequence.SEQUENCE_GET_INFO) {
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3987, OnCardMaxUpButton, 16, 17, 18, 19);
		}
		else {
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3987, OnCardMaxUpButton, 23, 24, 25, 26);
		}
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318, OnReturnButton, 1, 2, 3, 4);
	}

	// シーン開始時に呼ばれるべき処理
	public void OpenUI() {
		// Start must run before InitShop, because InitShop uses the registered anims; counters and
		// the exit request are reset after the shop is built.
		Start();
		InitShop();
		mNextUISequence	= eNextUISequence.UISEQUENCE_INVALID;
		mGetCardCount = 0;
		mGetCardCountTotal	= 0;
		// チュートリアル引っかかってたら
		if(nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.CARD_ARROW || nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.CARD_TEXT) {
			// Enters the tutorial hold state when the tutorial is on a card step; Update releases
			// it once the step changes.
			mOldSequence	= mSequence;
			mSequence		= eSequence.SEQUENCE_TUTORIAL;
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
		}
		// One Update runs immediately, so the first frame already reflects the chosen state.
		Update();
		// ひとつ前の画面での操作を許容する
		nsStronghold.ComStronghold.Tutorial.IsTouchCardButton = true;
		nsStronghold.ComStronghold.Sound.PlayBGMCardShop();
	}

	// シーン終了時に呼ばれるべき処理
	public void CloseUI() {
		// Pack details and BOX gacha keep the card shop BGM; every other exit switches to the main
		// BGM before everything is destroyed.
		switch(mNextUISequence) {
		case eNextUISequence.UISEQUENCE_PACK_INFO:
		case eNextUISequence.UISEQUENCE_BOX_GACHA:
			// 引き継ぎなので、BGMはそのまま
			break;
		default:
			nsStronghold.ComStronghold.Sound.PlayBGMMain();
			break;
		}
		nsCommon.Common.SetGMenuUse(false);
		Destroy();
	}

	// 描画フラグ最初にオフにしておくとか
	private void InitDrawFlag() {
		// Hides every registered anime, score and message; each view then turns on only the parts
		// it needs.
		for(int i = 0; i < mAnmList.Length; ++i) {
			mFlashUI.SetDrawFlag(mAnmList[i], false);
		}
		for(int i = 0; i < mScoreList.Length; ++i) {
			mFlashUI.SetScoreDrawFlag(mScoreList[i], false);
		}
		for(int i = 0; i < mMessageList.Length; ++i) {
			mMessageList[i].SetDrawFlag(false);
		}
	}

	// GUI描画
	public void OnGUI() {
		// Saves GUI.enabled and restores it at the end, so the disabled state used here does not
		// leak into other GUI code.
		bool	guiInit = GUI.enabled;
		GUI.depth	= 6;
		nsCommon.Common.SetupResolutionForGUI();

		switch(mSequence) {
		case eSequence.SEQUENCE_SHOP :
			// The banners are clickable only while no exit has been requested, and are drawn
			// disabled under a dialog, the global menu, the receive wait and the tutorial hold.
			GUI.enabled = (mNextUISequence == eNextUISequence.UISEQUENCE_INVALID);
			OnGUI_Shop();
			break;
			
		case eSequence.SEQUENCE_DIALOG :
		case eSequence.SEQUENCE_GLOBALMENU:
			// Under a dialog or the global menu the banners are drawn only when the state was
			// entered from the shop.
			if(mOldSequence == eSequence.SEQUENCE_SHOP) {
				GUI.enabled = false;
				OnGUI_Shop();
			}
			break;
			
		case eSequence.SEQUENCE_SELL_DIALOG :
		case eSequence.SEQUENCE_PACK_INFO :
			break;

		case eSequence.SEQUENCE_GET_RECV_WAIT :
			GUI.enabled = false;
			OnGUI_Shop();
			break;
			
		case eSequence.SEQUENCE_GET_EFFECT :
		case eSequence.SEQUENCE_GET_EFFECT_CHANCE :
		case eSequence.SEQUENCE_GET_INFO :
		case eSequence.SEQUENCE_GET_INFO_LIST :
		case eSequence.SEQUENCE_GET_INFO_SELECT :
		case eSequence.SEQUENCE_GET_INFO_GIFT :
			break;

		case eSequence.SEQUENCE_TUTORIAL :
			GUI.enabled = false;
			OnGUI_Shop();
			break;
		default:
			break;
		}
		GUI.enabled = guiInit;
	}
	// GUI_カード屋
	private void OnGUI_Shop() {
		// The normal tab uses Flash buttons only. Other tabs draw their banners in the scroll
		// view, and only in the scene named "Stronghold".
		if(mSelectTab == TAB_NORMAL) {
			// effect.txtの都合で文章読み込めないタブは表示しない
		}
		else if(nsCommon.Common.GetSceneName() == "Stronghold") {
				mScrollGUI.SetViewArea(GUI_PACK_SCROLLAREA.x, GUI_PACK_SCROLLAREA.y, GUI_PACK_SCROLLAREA.width, GUI_PACK_SCROLLAREA.height);
				mScrollGUI.SetContentArea(GUI_PACK_SCROLLAREA.x, GUI_PACK_SCROLLAREA.y, GUI_PACK_SCROLLAREA.width, mScrollGUIContentHeight);
				mScrollGUI.Begin();

				// Each banner draws itself relative to the scroll view; the content height was
				// summed when the banners were built.
				foreach(CardPackBanner button in mPackButtonList) {
					button.OnGUI(mScrollGUI);
				}
	
				mScrollGUI.End();
		}
	}

	/// <summary>
	/// Reverses the usual comparison: for 3 and 5 it returns a positive value, so a sort using it
	/// puts 5 before 3.
	/// </summary>
	private static int CompareDescending(int x, int y) {
		return y.CompareTo(x);
	}
}
