/*
 * Holds all shared state for a 2D deck-management screen: card-list paging and drag scrolling, the
 * deck slots, fusion animation, selling, stocking, tutorial and dialog handling. The constructor
 * sizes its buffers from the scene type and platform, marks every slot and card buffer with -1 as
 * empty, and then picks the first display type. DeckManagerDisp2dMainContMain runs once per frame.
 * It first runs deck load/save, back-button, dialog, tutorial, sell and stock processing, then
 * hands the frame to the handler for m_DispType, and returns true once ending has finished.
 * DeckManagerDisp2dMainContDispDeckList scrolls and lays out the deck slots and turns a tap or
 * long press into a select or status request.
 */
using UnityEngine;
namespace nsCommon
{
public partial class DeckManagerDisp2dMain
{
	/// <summary>
	/// Plays the decide and menu-open sounds when the deck list accepts a tap on a slot.
	/// </summary>
	private DeckManagerSound m_Sound;				//サウンド
	private FlashUI m_FlashUI;						//FlashUIクラス
	/// <summary>
	/// Scroll bar for the deck list. Each frame its index percent is read to get the pixel position
	/// and then written back after clamping, so the bar and the list never drift apart.
	/// </summary>
	private ScrollUI2 m_Scr2;						//スクロールクラス
	/// <summary>
	/// Card view with m_CardDispMaxNum + 2 entries. The deck list passes its slot index i straight
	/// through as the entry index.
	/// </summary>
	private ComDisp2dCard m_ComCard;				//共通カード表示クラス
	/// <summary>
	/// All 21 windows are allocated and constructed in the constructor; the count 21 is repeated
	/// there, so change both together.
	/// </summary>
	private Message[] m_Message;					//メッセージウィンドウクラス
	private DeckManagerNet m_Net;					//ネットクラス

//カードリスト用
	private const int CARD_LIST_W_NUM = 4;			//カードリスト横カード枚数
	private const int CARD_LIST_H_NUM = 3;			//カードリスト縦カード枚数
	/// <summary>
	/// Equals CARD_LIST_W_NUM × CARD_LIST_H_NUM (4 × 3 = 12). It is the starting value of
	/// m_CardDispMaxNum and the fixed size of m_Parts.
	/// </summary>
	private const int CARD_LIST_DISP_MAX = 12;		//カードリスト表示フル枚数
	/// <summary>
	/// Of the 13 fusion slots, slot DEFINE_COMPO_MAIN_NO (0) holds the base card and materials
	/// start at DEFINE_COMPO_MAIN_BASE_NO (1), which leaves 13 − 1 = 12 material slots.
	/// </summary>
	public  const int COMP_LIST_ADD_NUM = (13 - 1);	//合成素材カードリスト表示数
	/// <summary>
	/// The constructor raises m_CardDispMaxNum to this value for every scene except collection and
	/// pack. It also sizes m_CompoCardNo, m_CompoCardId and m_DeckAutoRockFlg, and matches the 13
	/// rows of the deck-list position table.
	/// </summary>
	private const int COMP_LIST_MAX_NUM = (13);		//合成素材カードリスト表示最大数
	private const int COMP_ANM_CARD_MAX_NUM = (9);	//合成アニメーション時の最大表示数
	private const int COMP_EXP_ANM_SPEED = 6;		//レベルアップ時に経験値バーが上昇する速さ
	private const int CARD_LIST_POS_X = 4;			//カードリストX座標
	private const int CARD_LIST_POS_Y1 = 9;			//カードリストY座標1
	private const int CARD_LIST_POS_Y2 = 64;		//カードリストY座標2
	private const int CARD_LIST_POS_W = 160;		//カードリストワード数
	private const int CARD_LIST_POS_H = 240;		//カードリストハイト数
	private const int CARD_LIST_SCROLL_SP = 150;	//カードリストのスクロールスポット
	private const float CARD_LIST_SC_BAR_RATE = 100.0f;	//カードリストの縦スクロールバー増加率
	private const int CARD_LIST_SC_DRAG_AFTER_FRM = 3;	//カードリストスクロール後の慣性フレーム数
	private const int CARD_LIST_SC_DRAG_SCROLL_DOWN = 9;//カードリスト慣性スクロールバー下降率
	/// <summary>
	/// Sized to m_CardListDispMaxNum1 in the constructor and filled with -1 there, meaning no card
	/// recorded for that position.
	/// </summary>
	private int[] m_CardListPageCardNo;				//カードリスト前ページ用カード番号
	/// <summary>
	/// The web, Android and iOS limits below are all 60 at present. The constructor keeps only the
	/// one for the running platform in m_CardListDispMaxNum1.
	/// </summary>
	private const int CARD_LIST_DISP_MAX_WEB = 60;	//WEB再取得しないカードリスト表示枚数
	private const int CARD_LIST_DISP_MAX_AND = 60;	//AND再取得しないカードリスト表示枚数
	private const int CARD_LIST_DISP_MAX_IOS = 60;	//iOS再取得しないカードリスト表示枚数
	/// <summary>
	/// Chosen once in the constructor by platform check: iOS first, then Android, otherwise the web
	/// value.
	/// </summary>
	private int m_CardListDispMaxNum1;				//カードリスト最大表示数
	private int m_CardListDispMaxNum2;				//カードリストの次ページから先頭ページまでの枚数
	private int m_CardListDispPageTopNo;			//カードリストページの先頭値
	private int m_CardListDispPageEndNo;			//カードリストページの末尾値
	private int m_CardListDispPageCount;			//カードリストページの枚数
	private int m_CardListNextPageTouchNo;			//カードリストの次ページ移動枚数
	private int m_CardListBackPageTouchNo;			//カードリストの前ページ移動枚数
	private int m_CardListPageDirCnt;				//カードリストページ移動方向カウント
	private int m_CardListPageDragCnt;				//カードリストページ移動ドラッグカウント
	private int m_CardListPageDragDirCnt;			//カードリストページ移動ドラッグ方向カウント
	private int m_CardListPageDragPosOldX;			//カードリストページ移動ドラッグ座標X
	private int m_CardListPageDragPosOldY;			//カードリストページ移動ドラッグ座標Y
	private const int CARD_LIST_PAGE_DIR_FRM = 5;	//カードリストページ移動フレーム数
	private const int CARD_LIST_PAGE_DIR_SPEED = 10;	//カードリストページ移動速度

//デッキリスト用
	private const int DECK_LIST_ALL_HEIGHT = 960;	//デッキリストの最大スクロール値１
	private const int DECK_LIST_HEIGHT = 480;		//デッキリストの最大スクロール値２
	private const int DECK_LIST_DRAG_Y = 3;			//デッキリストのスクロールバー増加率
	private const int DECK_LIST_SCROLL_SP = 40;		//デッキリストのスクロールスポット

//合成用
	private int[] m_CardParts;		//カードに使用しているパーツの番号
	private int[] m_CardBufNo;		//格納カードバッファ番号
	/// <summary>
	/// Card number per deck slot. Any negative value marks an empty slot, and the deck list then
	/// refuses long presses, auto-lock toggles and read-only status on it.
	/// </summary>
	private int[] m_DeckCardNo;		//格納カード順番
	private int[] m_AutoDeckBackup;	//自動編成バックアップ用カード番号
	/// <summary>
	/// Initialised to -1 per slot alongside m_DeckCardNo.
	/// </summary>
	private long[] m_DeckCardId;	//デッキのカードID

	private const int COMPO_LIST_ALL_HEIGHT = 960;			//合成リストスクロール値
	private int m_CompoMainHeight;							//合成リスト縦幅
	private int m_CompoMainDispPosY;						//合成リストスクロールデータ
	private int m_CompoMainSelectNo;						//合成リスト選択データ
	private int m_CompoMainAddCardNum;						//合成素材カード数
	private int m_CompoBaseCardExpPer;						//合成時の経験値割合
	private int m_CompoBaseCardExpPerDraw;
	private int m_CompoBaseCardExpPerBuffer;
	private int m_CompoDctCost;								//合成時に割り引かれたゴールド
	private int m_CompoPotUp;								//合成でポテンシャルが上昇した数
	private int m_CompoOrderUp;								//合成でオーダー値が上昇した数
	private int m_CompoRankUp;								//合成でランクが上昇した数
	/// <summary>
	/// Initialised to -1 for all 13 fusion slots in the constructor, meaning no card placed.
	/// </summary>
	private int[] m_CompoCardNo;							//合成ベースカード格納データ
	private long[] m_CompoCardId;							//合成ベースのカードID

	private int[] m_CompoAnm;								//合成移動バッファ
	private int m_CompoEffectSequence;						//合成演出のシーケンス
	private int m_CompoGreatEffectStep;						//「GREAT!」エフェクトのステップ
	private int m_CompoGreatEffectSequence;					//「GREAT!」エフェクトのシーケンス
	private int m_CompoSequenceStep;
	private int m_CompoAnimCardCount;
	private enHitState m_CompoSkipOldHit;
	private enHitState m_CompoSkipHit;

	/// <summary>
	/// Per-slot lock used in the auto deck view. A single tap on an occupied slot toggles it, and a
	/// locked slot gets an extra select effect drawn.
	/// </summary>
	private bool[] m_DeckAutoRockFlg;						//デッキ自動編成ロックフラグ
	private bool m_CompoBaseCardExpLevelUpFlag;
	private bool m_CompoBaseCardRankUpFlag;
	private bool m_CompoBaseCardOrderUpFlag;
	private bool m_CompoBaseCardPotentialUpFlag;
	private bool m_CompoBaseCardGreatFlag;
	private bool m_CompoBaseCardRestartFlg;
	private	bool m_CompoSkipFlag;							//合成演出飛ばしフラグ
	private bool m_CompoListEndReq;
	private bool m_CompoPutReq;
	private const int DIALOG_AFTER_FREEZE_CNT = 6;			//ダイアログ表示後のフリーズカウント

//カード売却用
	private int m_CardSellDct;								//売却することによって得られるゴールド
	private const int CARD_SELL_CHK_RARE = 2;				//売却時にチェックするカードレア度
	private const int CARD_SELL_CHK_LEVEL = 1;				//売却時にチェックする最大レベル

//カード自動選択用
	private const int CARD_COMP_ADD_AUTO_OUT_RARE = 3;		//合成で自動ボタンを押したときに除外するカードレア度
	private const int CARD_CHK_HIGH_RANK = 1;				//ドロップアップ防止チェックでチェックするランク
	private bool m_CompoAddAutoSelect;						//合成で自動ボタンを押したとき

//フォント関係
	private int[] m_NumTexTbl = new int[]{ 3517, 3518, 3519, 3520, 3521, 3522, 3523, 3524, 3525, 3526, 3527, 3528, 3529, 3530 };

//パラメータ表示順
	private ComDisp2dCard.eCardParamType[] m_DeckSetParamType = new ComDisp2dCard.eCardParamType[] {
		ComDisp2dCard.eCardParamType.eTOTAL,
		ComDisp2dCard.eCardParamType.eTOTAL,
		ComDisp2dCard.eCardParamType.eTOTAL,
		ComDisp2dCard.eCardParamType.eTOTAL,
		ComDisp2dCard.eCardParamType.eTOTAL,
		ComDisp2dCard.eCardParamType.eHP,
		ComDisp2dCard.eCardParamType.eAP,
		ComDisp2dCard.eCardParamType.eSEARCH,
		ComDisp2dCard.eCardParamType.eATTACK,
		ComDisp2dCard.eCardParamType.eHIT,
		ComDisp2dCard.eCardParamType.eDEFENSE,
		ComDisp2dCard.eCardParamType.eAVOID,
		ComDisp2dCard.eCardParamType.eRECOVER
	};

//カードレア
	private nsMsgEnum.MsgEnumData.eMsgNum[] m_CardRare = new nsMsgEnum.MsgEnumData.eMsgNum[]{
		nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_RARE_C,
		nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_RARE_UC,
		nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_RARE_R,
		nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_RARE_SR,
		nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_RARE_L,
		nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_RARE_P,
		nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_RARE_UR
	};

//チュートリアル用
	public DeckManagerTutoData[] m_TutoData = new DeckManagerTutoData[]{
		new DeckManagerTutoData(  -1, 1, true  ),	//00
		new DeckManagerTutoData( 187, 2, true  ),	//01
		new DeckManagerTutoData( 188, 2, true  ),	//02
		new DeckManagerTutoData(  -1, 2, false ),	//03
		new DeckManagerTutoData(  -1, 2, false ),	//04
		new DeckManagerTutoData( 189, 2, true  ),	//05
		new DeckManagerTutoData( 190, 2, true  ),	//06
		new DeckManagerTutoData(  -1, 2, false ),	//07
		new DeckManagerTutoData(  -2, 1, false ),	//08
		new DeckManagerTutoData( 193, 1, true  ),	//09
		new DeckManagerTutoData(  -1, 1, false ),	//10
		new DeckManagerTutoData(  -1, 1, false ),	//11
		new DeckManagerTutoData( 194, 1, true  ),	//12
		new DeckManagerTutoData( 195, 2, true  ),	//13
		new DeckManagerTutoData( 196, 2, true  ),	//14
		new DeckManagerTutoData(  -1, 1, false ),	//15
		new DeckManagerTutoData(  -1, 1, false ),	//16
		new DeckManagerTutoData( 197, 3, true  ),	//17
		new DeckManagerTutoData(  -1, 1, false ),	//18
		new DeckManagerTutoData(  -1, 1, false ),	//19
		new DeckManagerTutoData(  -2, 1, false ),	//20
		new DeckManagerTutoData( 222, 1, true  ),	//21
		new DeckManagerTutoData(  -1, 1, false ),	//22
		new DeckManagerTutoData( 223, 1, true  ),	//23
		new DeckManagerTutoData(  -1, 1, false ),	//24
		new DeckManagerTutoData( 224, 1, true  ),	//25
		new DeckManagerTutoData(  -1, 1, false ),	//26
		new DeckManagerTutoData( 225, 1, true  ),	//27
		new DeckManagerTutoData( 226, 1, true  ),	//28
		new DeckManagerTutoData( 227, 3, true  ),	//29
		new DeckManagerTutoData( 228, 3, true  ),	//30
		new DeckManagerTutoData( 229, 3, true  ),	//31
		new DeckManagerTutoData( 230, 3, true  ),	//32
		new DeckManagerTutoData(  -1, 1, false ),	//33
		new DeckManagerTutoData(  -1, 1, false ),	//34
		new DeckManagerTutoData(  -1, 1, false ),	//35
		new DeckManagerTutoData( 231, 3, true  ),	//36
		new DeckManagerTutoData( 232, 3, true  ),	//37
		new DeckManagerTutoData( 233, 3, true  ),	//38
		new DeckManagerTutoData(  -1, 3, false ),	//39
		new DeckManagerTutoData(  -2, 1, false ),	//40
		new DeckManagerTutoData( 262, 1, true  ),	//41
		new DeckManagerTutoData( 263, 1, true  ),	//42
		new DeckManagerTutoData(  -1, 1, false ),	//43
		new DeckManagerTutoData( 264, 1, true  ),	//44
		new DeckManagerTutoData(  -1, 1, false ),	//45
		new DeckManagerTutoData( 265, 1, true  ),	//46
		new DeckManagerTutoData( 266, 1, true  ),	//47
		new DeckManagerTutoData( 267, 1, true  ),	//48
		new DeckManagerTutoData( 268, 1, true  ),	//49
		new DeckManagerTutoData(  -1, 1, false ),	//50
		new DeckManagerTutoData( 269, 1, true  ),	//51
		new DeckManagerTutoData(  -1, 1, false ),	//52
		new DeckManagerTutoData(  -1, 1, false ),	//53
		new DeckManagerTutoData( 270, 1, true  ),	//54
		new DeckManagerTutoData( 271, 1, true  ),	//55
		new DeckManagerTutoData(  -1, 1, false ),	//56
		new DeckManagerTutoData(  -1, 1, false ),	//57
		new DeckManagerTutoData( 272, 1, true  ),	//58
		new DeckManagerTutoData(  -1, 1, false ),	//59
		new DeckManagerTutoData(  -2, 1, false )	//60
	};

//変数
	private DeckManagerScene.eSceneType m_SceneType;	//シーンタイプ
	private string m_PackText1;							//パックテキスト1
	private string m_PackText2;							//パックテキスト2
	private int m_CntDispType;							//表示タイプカウント
	private int m_CntCardSellStep;						//カード売却ステップカウント
	private int m_CntCardStockStep;
	private int m_CardDispMaxNum;						//カード表示最大数
	/// <summary>
	/// Starts at -1 before any deck load has run.
	/// </summary>
	private int m_DeckLoadStat;

	/// <summary>
	/// -1 means no leader set; the same holds for the leader ID below.
	/// </summary>
	private int m_LeaderCardNo;							//デッキのリーダーカード番号
	private long m_LeaderCardId;						//デッキのリーダーカードID

	private int[] m_Parts;								//カードリスト上のカードパーツ
	private int m_CardListTopNo;						//カードリスト先頭カードNo
	private int m_CardListTopReqNo;						//カードリスト次回検索リクエストNo
	private int m_CardListDispNum;						//カードリスト１フレーム表示枚数
	private int m_CardListDispPosY;						//カードリストY座標
	private int m_CardListDispPosOldY;					//カードリスト前回表示Y座標
	private int m_CardListDispSpeed;					//カードリストスクロール速度
	private int m_CardListDragXDirCnt;					//カードリストドラッグX方向カウント
	/// <summary>
	/// The deck list only accepts slot clicks while this is 0, so a tap can never fire in the
	/// middle of a drag.
	/// </summary>
	private int m_CardListDragYCnt;						//カードリストドラッグ移動時間カウント
	/// <summary>
	/// Rest frames after a drag. The deck list counts this down by one per frame and ignores slot
	/// clicks until it reaches 0.
	/// </summary>
	private int m_CardListDragAfterRest1;				//カードリストドラッグ後のドラッグフレーム
	private int m_CardListDragAfterRest2;				//カードリストドラッグ後のドラッグ移動量
	private int m_CardListDragY;						//カードリストドラッグ移動量
	/// <summary>
	/// -1 means nothing selected, the value set in the constructor.
	/// </summary>
	private int m_CardListSelectNo;						//カードリスト選択No

	private int m_CardListHeight;						//カードリストのマックス

	private int m_CardListSortSetType1;					//カードリストの識別工程
	private int m_CardListSortSetType2;					//カードリストの識別猶予

	private int m_CardListButtonType;					//合成と売却どっちを押したか
	private int m_CardListReleaseNo;					//離したカード番号
	private int m_CardListCheckCardNum;					//カードの所持数チェック
	private int m_CardListBeforeSelNo;					//前回選択したカードパッグ番号

	/// <summary>
	/// Pixel scroll offset of the deck list, clamped to 0..480 and subtracted from every slot's Y
	/// position.
	/// </summary>
	private int m_DeckListDispPosY;						//デッキリストY座標
	private int m_DeckListDispPosOldY;					//デッキリスト前回表示Y座標
	private int m_DeckListDispSpeed;					//デッキリストスクロール速度
	/// <summary>
	/// Stores the slot index that was tapped, not the card number in that slot.
	/// </summary>
	private int m_DeckListSelectNo;						//デッキリスト選択No
	private int m_DeckListTotalPow;						//デッキ総合力
	private int m_DeckListTotalCost;					//デッキ総コスト
	private int m_DeckListSelectCost;					//デッキ編成中のコスト
	private int m_DeckListMainUnitNum;					//デッキ編成中のユニット数
	/// <summary>
	/// Integer percent of the scroll range. For example, position 240 gives 240 × 100 / 480 = 50.
	/// </summary>
	private int m_DeckListScrollPer;					//デッキコストの割合

	private int m_TouchCardNo;							//押したカート番号
	private int m_CntTouchCard1;						//リーダーカードのリリースを管理するカウント
	private int m_CntTouchCard2;
	private int m_CntTouchScreen;						//リーダーカードの画面を見る時間を管理するカウント
	private bool m_TouchCheckBoxFlg;

	/// <summary>
	/// In the normal deck list this holds the card number from m_DeckCardNo. In read-only mode it
	/// holds the slot index instead, so readers must know which mode set it.
	/// </summary>
	private int m_CardStatusCardNo;

	private int m_MainButtonSel;
	private int m_MainButtonSubSel;
	private int m_DialogFreezeFrm;
	private DeckManagerDisp2dMain.eCompoAnmSequence m_CompoMainSequence;			// 合成演出の流れのインデックス

	/// <summary>
	/// The load/save request, running and complete flags are all cleared in the constructor. While
	/// either running flag is set, ContMain keeps the game menu disabled at the end of the frame.
	/// </summary>
	private bool m_DeckLoadReq;							//デッキ番号読み込み要求
	private bool m_DeckLoadNowFlg;						//デッキ番号読み込み実行中
	private bool m_DeckLoadCompFlg;						//デッキ番号読み込み完了
	private bool m_DeckSaveReq;							//デッキ番号書き込み要求
	private bool m_DeckSaveNowFlg;						//デッキ番号書き込み実行中
	private bool m_DeckSaveCompFlg;						//デッキ番号書き込み完了

	private bool m_BackButtonTouchFlg;

	private bool m_CardListResetReq;					//カードリストリセット要求
	private bool m_CardListInputFlg;					//カードリスト入力可否
	private bool m_CardListEndReq;						//カードリスト終了要求
	private bool m_CardListReleaseFlg;					//カードリスト離したかフラグ
	private bool m_CardListBackPageFlg;					//カードリスト前ページフラグ
	private bool m_CardListNextPageFlg;					//カードリスト次ページフラグ

	private bool m_DeckListResetReq;					//デッキリストリセット要求
	private bool m_DeckListInputFlg;					//デッキリスト入力可否
	/// <summary>
	/// Set together with either m_DeckListSelectNo or m_CardStatusReq whenever the deck list
	/// accepts a tap, which closes the list in the same frame as the request.
	/// </summary>
	private bool m_DeckListEndReq;						//デッキリスト終了要求
	private bool m_DeckListBackReq;						//デッキリスト戻る要求
	private bool m_DeckListOutFlg;						//デッキリスト閉じるフラグ
	private bool m_DeckListLeaderSelFlg;				//デッキリストリーダー選択フラグ
	private bool m_DeckListLeaderSelReq;				//デッキリストリーダー選択要求
	private bool m_DeckListMainTankFlg;					//デッキリストメインタンク表示フラグ
	private bool m_DeckListSubTankFlg;					//デッキリストサブタンク表示フラグ
	private bool m_DeckListMainV2Flg;					//デッキリストメインV2表示フラグ
	private bool m_DeckListSubV2Flg;					//デッキリストサブV2表示フラグ

	private bool m_CardStatusReq;						//カードステータス要求
	private bool m_CardStatusSellFlg;					//カードステータス売却ボタン表示フラグ
	private bool m_CardStatusStockFlg;					//カードステータスストックボタン表示フラグ

	private bool m_SortDialogFlg;
	private bool m_CardListSortReq;						//カードリストのソート要求

	private bool m_CardSellNowFlg;
	private bool m_CardSellCompFlg;
	private bool m_CardGardReq;

//カード売却用
	private DeckManagerDisp2dMain.eCardSellStep m_CardSellStep;

//カード合成用
	private DeckManagerDisp2dMain.eCompoAccessStep m_CompoAccessStep;

//カードストック用
	private DeckManagerDisp2dMain.eCardStockStep m_CardStockStep;

//オートデッキ用
	private int m_DeckSelectNo;							//選択中のデッキ番号
	/// <summary>
	/// -1 means no deck load pending; the same holds for the last-loaded number below.
	/// </summary>
	private int m_DeckNoLoadReq;						//デッキ読み込み要求番号
	private int m_DeckNoLoadLast;						//最終読み込みデッキ番号
	private bool m_DeckAutoReq;							//オートデッキ要求
	private bool m_DeckAutoDialogReq;					//オートデッキ確認ダイアログ要求
	private bool m_DeckAssistDialogReq;					//リーダーアシスト確認ダイアログ要求

	//タッチ情報
	private const int CARD_TOUCH_NONE = 0;				//タッチしていない
	/// <summary>
	/// The deck list compares the state returned by DeckManagerDisp2dMainChkCardTouch against the
	/// literals 0 and 1, which match NONE and SINGLE here. Any other state is treated as a status
	/// (long/double) request.
	/// </summary>
	private const int CARD_TOUCH_SINGLE = 1;			//シングルタッチ
	private const int CARD_TOUCH_DOUBLE = 2;			//ダブルタッチ
	private const int CARD_TOUCH_LONG = 3;				//ロングタッチ
	private const int CARD_TOUCH_INPUT_CNT1 = 6;		//タッチ入力を受け付けるフレーム数１
	private const int CARD_TOUCH_INPUT_CNT2 = 12;		//タッチ入力を受け付けるフレーム数２

	/// <summary>
	/// Selects which handler ContMain dispatches to. It starts as eNONE and is set at the end of
	/// the constructor.
	/// </summary>
	private DeckManagerDisp2dMain.eDispType m_DispType;						//表示タイプ
	private DeckManagerDisp2dMain.eDispType m_DispTypeOld;					//前回表示タイプ
	private DeckManagerDisp2dMain.eDispType m_DispTypeCompoOld;				//前回表示タイプ合成

	/// <summary>
	/// Seven ratios copied from ComGame.m_CardControlPointRatio in the constructor.
	/// m_ControlPointFlg becomes true if any of them is above 0.
	/// </summary>
	private int[] m_ControlPointList;						//コントロールポイントリスト
	private int m_DeckControlPoint;//トータルコントロールポイント
	private bool m_ControlPointFlg;							//コントロールポイント使用フラグ

	/// <summary>
	/// Built in the constructor with this instance and the pack number.
	/// </summary>
	private DeckManagerDisp2dCardList m_CardList;						//カードリストクラス

	private bool m_CollectNotGet;						//図鑑でのカード取得フラグ
	private int m_CardCollectionNum;					//カード図鑑データの参考枚数
	private int m_CardCollectionMax;					//カード図鑑データの参考用最大枚数

	/// <summary>
	/// -1 for the collection scene, the passed pack number for the pack scene, and -2 for every
	/// other scene.
	/// </summary>
	private int m_CollectPackNo;						//カードリスト表示パック番号

	private bool m_DialogFlg;							//ダイアログ表示フラグ
	private DeckManagerDisp2dMain.eComDialogType m_DialogType;				//値段を表示するダイアログ表示中のタイプ
	private DeckManagerDisp2dMain.eComDialogType m_DialogReq;				//ダイアログ表示要求

	/// <summary>
	/// One entry per owned-card slot up to ComUser.OWNER_CARD_MAX, all reset to eNONE in the
	/// constructor.
	/// </summary>
	private eCardChkStat[] m_CardListChkStat;
	private Owner2Card[] m_CollectCard;
	private Owner2Card m_OldOwnerCard;
	private Owner2Card m_StatusCard;
	/// <summary>
	/// When set, or when the game menu is waiting on a scene change or a logout is in progress,
	/// ContMain begins ending.
	/// </summary>
	private bool m_EndReq;

//リード情報
	private Owner2Card[] m_ReadOnlyCard;

	private bool m_TutoFlg;								//チュートリアル表示フラグ
	private DeckManagerDisp2dMain.eTutoStep m_TutoStep;						//チュートリアルのステップ
	private int m_TutoStepNo;							//チュートリアルのステップ番号
	private int m_CntTutoStep;							//チュートリアルのステップカウント
	private bool m_TutoNextStepReq;						//次のチュートリアルへの要求
	private bool m_TutoBackStepReq;						//前のチュートリアルへの要求

	private int m_TutoWork1;							//チュートリのファイル番号に使用されている

	/// <summary>
	/// Cleared at the start of each frame and set when any card view's display update returns
	/// false. Ending waits until it stays false.
	/// </summary>
	private bool m_CardTexReadNow;

	private int m_CompoExpUp;							//合成でランクが増加した数
	private bool m_CompoLimitBreakFlg;					//合成でリミットブレイクしたか
	private int m_CardNum;								//カード数
	private bool m_ErrorDialogFlg;						//エラーダイアログ表示フラグ
	private bool m_EventBattlePointFlg;					//イベントバトルポイント使用判定フラグ
	private int m_EventBattlePointPer;
	private int m_EventBattlePointNum;

	private bool m_BackButtonStopReq;					//UIボタンのバック一時停止
	private bool m_GMenuLoopFlg;						//ゲームメニューループ判定
	private bool m_GMenuSaveDeckFlg;					//ゲームメニューでデッキセーブした判定

	private int m_CompoWarningStep;
	/// <summary>
	/// Ending finishes only after this is true, unless a logout forces it.
	/// </summary>
	private bool m_EndAccessFlg;

	//デッキ用左上MENU
	private const short DEF_PRI = 92;
	private const short DECK_MAIN_BUTTON_PRI = 96;
	private const short DECK_CARD_PRI = 95;
	private const short DECK_CARD_STATUS_PRI = 95;
	private const short CARD_LIST_UPPER_PRI = 96;
	private const short BACK_BUTTON_PRI = 98;
	private const short BG_PRI = 92;
	private const short DECK_BOARD_PRI = 93;
	private const short DECK_CARD_BASE_PRI = 94;
	private const short SORT_DIALOG_PRI = 95;
	private const short TUTO_PRI = 99;
	private const short COST_BOOST_PANEL_PRI = 96;

	//カードストック
	private const short STOCK_SUB_DATA_PRI = 95;

	//合成用
	private const short COMPO_BASE_PRI = 92;
	private const short COMPO_SUB_CARD_PRI = 93;
	private const short COMPO_BASE_CARD_PRI = 94;
	private const short COMPO_EFFECT_PRI = 95;

	//バトル場用
	public bool m_ArenaMode;							//バトル場モードか
	public bool m_ArenaDeckLoadFlg;						//バトル場でデッキデータが読み込まれた

	//デバッグ用
	public bool m_DebugCompoStock;						//デバックでカードを作成する

	//テクスチャ
	private Texture2D m_BgTex;

	//コンストラクタ
	public DeckManagerDisp2dMain( DeckManagerNet net, DeckManagerScene.eSceneType type1, int type2, string text1, string text2 )
	{
		// The first display type chosen at the end of this constructor depends on packNo, the
		// scene type and the stock-return flag, so every buffer must already exist before that
		// call.
		int i;
		// -2 marks a scene with no pack, -1 marks the collection, and any other value is a pack
		// number. The later test packNo >= -1 sends the collection and pack scenes to the
		// collection view.
		int packNo = -2;

		//表示枚数とパック番号の決定
		m_CardDispMaxNum = CARD_LIST_DISP_MAX;
		m_SceneType = type1;
		if( m_SceneType == DeckManagerScene.eSceneType.eCARD_COLLECTION ){
			packNo = -1;
		}else if( m_SceneType == DeckManagerScene.eSceneType.eCARD_PACK ){
			packNo = type2;
		}else if( m_CardDispMaxNum < COMP_LIST_MAX_NUM ){
			m_CardDispMaxNum = COMP_LIST_MAX_NUM;
		}
		m_PackText1 = text1;
		m_PackText2 = text2;

		//プラットフォーム別のカードリスト最大表示数
		if( Common.CheckIos() ){
			m_CardListDispMaxNum1 = CARD_LIST_DISP_MAX_IOS;
		}else if( Common.CheckAndroid() ){
			m_CardListDispMaxNum1 = CARD_LIST_DISP_MAX_AND;
		}else{
			m_CardListDispMaxNum1 = CARD_LIST_DISP_MAX_WEB;
		}

		//クラス・バッファの生成
		m_FlashUI = Common.RefFlashUI();
		m_Net = net;
		m_Scr2 = new ScrollUI2( ScrollUI2.eScrollType.SCROLL_DECK );
		m_Message = new Message[21];
		m_ComCard = new ComDisp2dCard( m_FlashUI, m_CardDispMaxNum + 2 );
		m_CardList = new DeckManagerDisp2dCardList( this, packNo );
		m_CollectCard = new Owner2Card[m_CardDispMaxNum];
		m_OldOwnerCard = new Owner2Card();
		m_StatusCard = new Owner2Card();
		m_CardListChkStat = new eCardChkStat[ComUser.OWNER_CARD_MAX];
		// Always 12 entries regardless of m_CardDispMaxNum, which may be 13.
		m_Parts = new int[CARD_LIST_DISP_MAX];
		m_CardParts = new int[m_CardDispMaxNum];
		m_CardBufNo = new int[m_CardDispMaxNum];
		m_DeckCardNo = new int[m_CardDispMaxNum];
		m_DeckCardId = new long[m_CardDispMaxNum];
		m_AutoDeckBackup = new int[m_CardDispMaxNum];
		m_CompoCardNo = new int[COMP_LIST_MAX_NUM];
		m_CompoCardId = new long[COMP_LIST_MAX_NUM];
		m_DeckAutoRockFlg = new bool[COMP_LIST_MAX_NUM];
		m_CompoAnm = new int[16];
		m_CardListPageCardNo = new int[m_CardListDispMaxNum1];
		m_ControlPointList = new int[7];

		// Fills card-list parts and slot parts with -1 and creates a card object per slot, so
		// later code can test for "no part" without null checks.
		for( i = 0; i < CARD_LIST_DISP_MAX; i++ ){
			m_Parts[i] = -1;
		}
		for( i = 0; i < m_CardDispMaxNum; i++ ){
			m_CollectCard[i] = new Owner2Card();
			m_CardParts[i] = -1;
		}
		for( i = 0; i < 21; i++ ){
			m_Message[i] = new Message();
		}
		for( i = 0; i < COMP_LIST_MAX_NUM; i++ ){
			m_CompoCardNo[i] = -1;
			m_CompoCardId[i] = -1;
		}
		// -1 in every page entry means no card recorded for that position yet.
		for( i = 0; i < m_CardListDispMaxNum1; i++ ){
			m_CardListPageCardNo[i] = -1;
		}

		//状態の初期化
		m_DispType = DeckManagerDisp2dMain.eDispType.eNONE;
		m_DispTypeOld = DeckManagerDisp2dMain.eDispType.eNONE;
		m_DispTypeCompoOld = DeckManagerDisp2dMain.eDispType.eNONE;
		m_CardSellStep = DeckManagerDisp2dMain.eCardSellStep.eNONE;
		m_CompoAccessStep = DeckManagerDisp2dMain.eCompoAccessStep.eNONE;
		m_DialogReq = DeckManagerDisp2dMain.eComDialogType.eNONE;
		m_CardStockStep = DeckManagerDisp2dMain.eCardStockStep.NONE;

		// -1 is the "none" value for load status, leader, selections, release number, touch
		// counters and warning step. The scroll positions and totals start at 0.
		m_DeckLoadStat = -1;
		m_LeaderCardNo = -1;
		m_LeaderCardId = -1;
		m_CardListTopNo = 0;
		m_CardListTopReqNo = 0;
		m_CardListDispNum = 0;
		m_CardListDispPosY = 0;
		m_CardListDispPosOldY = 0;
		m_CardListDispSpeed = 0;
		m_CardListSelectNo = -1;
		m_CardListSortSetType1 = 0;
		m_CardListSortSetType2 = 0;
		m_CardListReleaseNo = -1;
		m_CardListBeforeSelNo = -1;
		m_DeckListDispPosY = 0;
		m_DeckListDispPosOldY = 0;
		m_DeckListDispSpeed = 0;
		m_DeckListSelectNo = -1;
		m_DeckListTotalPow = 0;
		m_DeckListTotalCost = 0;
		m_DeckListSelectCost = 0;
		m_DeckListMainUnitNum = 0;
		m_DeckListScrollPer = 0;
		m_TouchCardNo = -1;
		m_CntTouchCard1 = -1;
		m_CntTouchCard2 = -1;
		m_DialogFreezeFrm = 0;
		m_CompoMainDispPosY = 0;
		m_CompoMainSelectNo = -1;
		m_CompoMainAddCardNum = 0;
		m_CardCollectionNum = 0;
		m_CardCollectionMax = 0;
		m_CardSellDct = 0;
		m_CompoWarningStep = -1;
		m_EventBattlePointPer = -1;
		m_EventBattlePointNum = -1;
		m_DeckSelectNo = 0;
		m_DeckNoLoadReq = -1;
		m_DeckNoLoadLast = -1;
		m_DeckControlPoint = 0;
		m_CntCardStockStep = 0;

		m_EndReq = false;
		m_DialogFlg = false;
		m_DeckLoadReq = false;
		m_DeckLoadNowFlg = false;
		m_DeckLoadCompFlg = false;
		m_DeckSaveReq = false;
		m_DeckSaveNowFlg = false;
		m_DeckSaveCompFlg = false;
		m_BackButtonTouchFlg = false;
		m_CardListResetReq = false;
		m_CardListInputFlg = false;
		m_CardListEndReq = false;
		m_CardListReleaseFlg = false;
		m_CardListBackPageFlg = false;
		m_CardListNextPageFlg = false;
		m_DeckListResetReq = false;
		m_DeckListInputFlg = false;
		m_DeckListEndReq = false;
		m_DeckListBackReq = false;
		m_DeckListOutFlg = false;
		m_DeckListLeaderSelFlg = false;
		m_DeckListLeaderSelReq = false;
		m_DeckListMainTankFlg = false;
		m_DeckListSubTankFlg = false;
		m_DeckListMainV2Flg = false;
		m_DeckListSubV2Flg = false;
		m_CardStatusReq = false;
		m_CardStatusSellFlg = false;
		m_CardStatusStockFlg = false;
		m_SortDialogFlg = false;
		m_CardListSortReq = false;
		m_CardSellNowFlg = false;
		m_CardSellCompFlg = false;
		m_CardGardReq = false;
		m_CompoListEndReq = false;
		m_CompoPutReq = false;
		m_CollectNotGet = true;
		m_TutoFlg = false;
		m_TutoNextStepReq = false;
		m_TutoBackStepReq = false;
		m_CardTexReadNow = false;
		m_EndAccessFlg = false;
		m_DeckAutoReq = false;
		m_DeckAutoDialogReq = false;
		m_DeckAssistDialogReq = false;
		m_TouchCheckBoxFlg = false;
		m_CompoAddAutoSelect = false;
		m_ErrorDialogFlg = false;
		m_EventBattlePointFlg = false;
		m_GMenuLoopFlg = false;
		m_GMenuSaveDeckFlg = false;
		m_BackButtonStopReq = false;
		m_ControlPointFlg = false;
		m_CompoBaseCardRestartFlg = false;

		//コントロールポイント
		for( i = 0; i < 7; i++ ){
			m_ControlPointList[i] = ComGame.m_CardControlPointRatio[i];
			if( m_ControlPointList[i] > 0 ){
				m_ControlPointFlg = true;
			}
		}

		m_BgTex = null;
		// Owned-card count read once at construction.
		m_CardNum = ComUser.ComUserGetCardNum();

		for( i = 0; i < ComUser.OWNER_CARD_MAX; i++ ){
			m_CardListChkStat[i] = eCardChkStat.eNONE;
		}
		for( i = 0; i < m_CardDispMaxNum; i++ ){
			m_DeckCardNo[i] = -1;
			m_DeckCardId[i] = -1;
		}
		for( i = 0; i < COMP_LIST_MAX_NUM; i++ ){
			m_DeckAutoRockFlg[i] = false;
		}

		m_CollectPackNo = packNo;
		// Read once here; the event point per-value and count stay -1 until set elsewhere.
		m_EventBattlePointFlg = Param2Common.Param2CommonChkEventCardUpPoint();

		//最初の表示タイプ
		if( nsStronghold.ComStronghold.ReturnToCardListFromStock ){
			// Cleared right away so the return is handled only once.
			nsStronghold.ComStronghold.ReturnToCardListFromStock = false;
			if( ComGame.m_DeckToCardStockData == 0 ){
				DeckManagerDisp2dMainSetDispType( DeckManagerDisp2dMain.eDispType.eCARD_LIST );
			}else if( ComGame.m_DeckToCardStockData == 1 ){
				m_CompoBaseCardRestartFlg = true;
				DeckManagerDisp2dMainSetDispType( DeckManagerDisp2dMain.eDispType.eCARD_ADD );
			}else if( ComGame.m_DeckToCardStockData == 2 ){
				DeckManagerDisp2dMainSetDispType( DeckManagerDisp2dMain.eDispType.eCARD_LIST );
				m_ArenaMode = true;
			}else if( ComGame.m_DeckToCardStockData == 3 ){
				m_CompoBaseCardRestartFlg = true;
				DeckManagerDisp2dMainSetDispType( DeckManagerDisp2dMain.eDispType.eCARD_ADD );
				m_ArenaMode = true;
			}
		}else if( m_SceneType == DeckManagerScene.eSceneType.eDECK_READ_ONLY ){
			DeckManagerDisp2dMainSetDispType( DeckManagerDisp2dMain.eDispType.eDECK_READ_ONLY );
		}else if( m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA ){
			DeckManagerDisp2dMainSetDispType( DeckManagerDisp2dMain.eDispType.eDECK_ARENA );
			m_ArenaMode = true;
		}else if( packNo >= -1 ){
			DeckManagerDisp2dMainSetDispType( DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION );
		}else if( m_SceneType == DeckManagerScene.eSceneType.eCARD_COMPO ){
			DeckManagerDisp2dMainSetDispType( DeckManagerDisp2dMain.eDispType.eCARD_COMPO );
		}else if( Common.GetProgOpenNo( Common.PROG_OPEN_GMENU_CARD_LIST ) && m_SceneType == DeckManagerScene.eSceneType.eCARD_LIST ){
			DeckManagerDisp2dMainSetDispType( DeckManagerDisp2dMain.eDispType.eCARD_LIST );
		}else{
			DeckManagerDisp2dMainSetDispType( DeckManagerDisp2dMain.eDispType.eDECK_LIST );
		}
	}

	//メイン処理（終了したらtrue）
	public bool DeckManagerDisp2dMainContMain()
	{
		// Becomes true only in the frame where ending completes.
		bool endFlg = false;

		// Reset here so that only this frame's card updates can mark textures as still loading.
		m_CardTexReadNow = false;
		Common.AddCount( ref m_CntDispType, 1 );
		// The game menu is disabled at the start of every frame. Handlers run after this line, and
		// the check at the end forces it off again during save, load or arena.
		Common.SetGMenuUse( false );

		// Collection and read-only views never load or write decks, so deck access is skipped for
		// them.
		if( m_DispType != DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION && m_DispType != DeckManagerDisp2dMain.eDispType.eDECK_READ_ONLY ){
			DeckManagerDisp2dMainContDeckLoadWriteMain();
		}
		DeckManagerDisp2dMainChkBackButton();
		DeckManagerDisp2dMainChkDialog();

		// The tutorial, an ongoing sale and an ongoing stock operation advance before the display
		// handler, whatever the current view is.
		if( m_TutoFlg ){
			DeckManagerDisp2dMainContTutorialMain();
		}
		if( m_CardSellStep != DeckManagerDisp2dMain.eCardSellStep.eNONE ){
			DeckManagerDisp2dMainContCardSell();
		}
		if( m_CardStockStep != DeckManagerDisp2dMain.eCardStockStep.NONE ){
			DeckManagerDisp2dMainContCardStock();
		}

		// eNONE and any type not listed here run no handler for the frame.
		switch( m_DispType ){
		case DeckManagerDisp2dMain.eDispType.eCARD_LIST:
		case DeckManagerDisp2dMain.eDispType.eCARD_SELL:
		case DeckManagerDisp2dMain.eDispType.eCARD_SELECT:
		case DeckManagerDisp2dMain.eDispType.eCARD_ADD:
		case DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION:
		case DeckManagerDisp2dMain.eDispType.eCARD_STOCK:
			DeckManagerDisp2dMainContCardListMain();
			break;
		case DeckManagerDisp2dMain.eDispType.eDECK_LIST:
		case DeckManagerDisp2dMain.eDispType.eDECK_AUTO:
		case DeckManagerDisp2dMain.eDispType.eDECK_ARENA:
			DeckManagerDisp2dMainContDeckListMain();
			break;
		case DeckManagerDisp2dMain.eDispType.eCARD_STATUS:
			DeckManagerDisp2dMainContCardStatusMain();
			break;
		case DeckManagerDisp2dMain.eDispType.eCARD_COMPO:
			DeckManagerDisp2dMainContCompoListMain();
			break;
		case DeckManagerDisp2dMain.eDispType.eCARD_DIR_COMPO:
			DeckManagerDisp2dMainContDirCompoMain();
			break;
		case DeckManagerDisp2dMain.eDispType.eDECK_READ_ONLY:
			DeckManagerDisp2dMainContDeckReadOnlyMain();
			break;
		}

		//終了処理
		if( m_EndReq || Common.ChkGMenuNextSceneWait() || Common.ChkSceneLogout() ){
			if( !m_GMenuSaveDeckFlg && !m_EndAccessFlg ){
				DeckManagerDisp2dMainEndAccess();
			}
			m_ComCard.ComDisp2dCardSetReadCharaTexCancel();
			if( Common.ChkSceneLogout() ){
				endFlg = DeckManagerDisp2dMainEndAll();
			}else if( !m_CardTexReadNow && !ComAssetBundle.ComAssetBundleChkRequest() && GUIFader.IsEndFadeOut() && m_EndAccessFlg ){
				endFlg = DeckManagerDisp2dMainEndAll();
			}
		}

		// Keeps the game menu off while a deck save or load is running or arena mode is active,
		// overriding anything set earlier in the frame.
		if( m_DeckSaveNowFlg || m_DeckLoadNowFlg || m_ArenaMode ){
			Common.SetGMenuUse( false );
		}
		return endFlg;
	}

	// ================================ //
	// 合成画面の部品番号
	private const int DEFINE_COMPO_MAIN_NO = 0;							//合成ベースカード位置
	private const int DEFINE_COMPO_MAIN_BASE_NO = 1;					//合成素材カード先頭位置
	private const int DEFINE_PARTS_COMPO_BASE_UI = (int)eParts.eBG;				//背景
	private const int DEFINE_PARTS_COMPO_BASE_DIR = (int)eParts.eDECK_BOARD;	//本体
	private const int DEFINE_PARTS_COMPO_BASE_BAR = (int)eParts.eCOMPO_MAIN_BOARD;	//合成素材スクロール部

	/// <summary>
	/// デッキリスト表示: scrolls the deck list (snapping through DeckManagerDisp2dMainChkDispDeckScroll),
	/// places the 13 deck slots on the same grid as the fusion list, and turns a tap on a slot into
	/// a card select request and a long press into a card status request.
	/// </summary>
	private void DeckManagerDisp2dMainContDispDeckList()
	{
		int check_card1 = -1;
		int check_card2 = -1;
		int check_card3 = -1;
		int touch_state;
		int dispy;
		bool check_box_wk = false;
		// 960 − 480 = 480 pixels of scroll travel, so the list position runs from 0 to 480.
		const int SCROLL_MAX = DECK_LIST_ALL_HEIGHT - DECK_LIST_HEIGHT;
		// Slot 0 sits alone at (64, 4). Slots 1–12 form 3 rows of 4 with X step 160 and Y step
		// 236. The table has 13 rows, so m_CardDispMaxNum must not exceed 13.
		int[ , ] dispListPos = new int [ , ] {
			{ 64, 4 },
			{ 4, 257 }, { 164, 257 }, { 324, 257 }, { 484, 257 },
			{ 4, 493 }, { 164, 493 }, { 324, 493 }, { 484, 493 },
			{ 4, 729 }, { 164, 729 }, { 324, 729 }, { 484, 729 }
		};

		// Counts down one rest frame per call; slot clicks stay blocked until it reaches 0.
		if( m_CardListDragAfterRest1 > 0 ){
			m_CardListDragAfterRest1--;
		}
		// While a dialog is open, the scroll position is left as it is.
		if( !m_DialogFlg ){
			// Converts the bar's 0..1 percent to pixels. For example, 0.25 × 480 = 120.
			m_DeckListDispPosY = (int)System.Math.Round( m_Scr2.GetScrollIndexPer() * SCROLL_MAX );
			// May move the position further, so the clamp below must run after it.
			DeckManagerDisp2dMainChkDispDeckScroll();
			// Clamping also zeroes the speed, so motion stops at either end instead of pushing
			// past.
			if( m_DeckListDispPosY < 0 ){
				m_DeckListDispPosY = 0;
				m_DeckListDispSpeed = 0;
			}
			if( m_DeckListDispPosY > SCROLL_MAX ){
				m_DeckListDispPosY = SCROLL_MAX;
				m_DeckListDispSpeed = 0;
			}
			// Writes the clamped position back so the bar shows the same place as the list.
			m_Scr2.SetScrollIndexPer( (float)m_DeckListDispPosY / (float)SCROLL_MAX );
			m_DeckListScrollPer = m_DeckListDispPosY * 100 / SCROLL_MAX;
			m_DeckListDispPosOldY = m_DeckListDispPosY;
		}
		for( int i = 0; i < m_CardDispMaxNum; i++ ){
			// For example, slot 5 at Y 493 with scroll 240 is drawn at 493 − 240 = 253.
			dispy = dispListPos[ i, 1 ] - m_DeckListDispPosY;
			m_FlashUI.SetPos( m_CardParts[ i ], dispListPos[ i, 0 ], dispy );
			m_ComCard.ComDisp2dCardSetPos( i, dispListPos[ i, 0 ], dispy );
			// A drag or the rest frames after it never select a slot.
			if( m_CardListDragYCnt == 0 && m_CardListDragAfterRest1 == 0 && DeckManagerDisp2dMainChkDeckListInputFlg( i ) && !m_DialogFlg ){
				// A pointer over the slot marks it for the hover highlight. A touch on the slot is
				// handed to the touch checker as check_card2.
				if( m_ComCard.ComDisp2dCardChkClick1( i ) == enHitState.eHIT_RANGE ){
					check_card1 = i;
				}
				if( m_ComCard.ComDisp2dCardChkClick2( i ) == enHitState.eHIT_TOUCH ){
					check_card2 = i;
				}
			}
			// Empty slots show no power. Slots 0–4 show the total, and slots 5–12 each show one
			// stat from m_DeckSetParamType.
			if( m_DeckCardNo[ i ] >= 0 ){
				m_ComCard.ComDisp2dCardSetDispUnitPower( i, m_DeckSetParamType[ i ] );
			}
			// The base select effect is reapplied every frame. Locked auto slots and the hovered
			// slot then add their own flags on top.
			m_ComCard.ComDisp2dCardSetEffSelect( i, 1, true );
			if( m_DispType == eDispType.eDECK_AUTO && m_DeckAutoRockFlg[ i ] ){
				m_ComCard.ComDisp2dCardSetEffSelect( i, 0x02000, true );
			}
			if( !m_EndReq && check_card1 == i ){
				m_ComCard.ComDisp2dCardSetEffSelect( i, 0x200000, true );
			}
		}
		// Any slot whose display update returns false marks textures as still loading, which holds
		// back ending.
		for( int i = 0; i < m_CardDispMaxNum; i++ ){
			if( !m_ComCard.ComDisp2dCardContDispUpdate( i ) ){
				m_CardTexReadNow = true;
			}
		}
		// Nothing below runs unless the touch input check passes.
		if( !DeckManagerDisp2dMainChkTouchInput( 1 ) ){
			return;
		}
		// check_card3 receives the touched slot, and the return value is the touch kind: 0 none, 1
		// single, anything else long/double.
		touch_state = DeckManagerDisp2dMainChkCardTouch( ref check_card3, ref check_box_wk, check_card2 );
		// Stops on no touch, or on a non-single touch on an empty slot. A single tap on an empty
		// slot goes on and can still select it in the normal deck list.
		if( touch_state == 0 || ( touch_state != 1 && m_DeckCardNo[ check_card3 ] < 0 ) ){
			return;
		}
		if( m_DispType == eDispType.eDECK_AUTO ){
			// オート編成: a tap fixes or frees the slot's card for the auto fill.
			if( touch_state == 1 && m_DeckCardNo[ check_card3 ] >= 0 ){
				// Each tap flips the lock, so two taps leave the slot as it was.
				m_DeckAutoRockFlg[ check_card3 ] = !m_DeckAutoRockFlg[ check_card3 ];
				m_Sound.DeckManagerSoundSetSeDecide();
			}
		}else if( m_DispType == eDispType.eDECK_READ_ONLY ){
			// 閲覧のみ: the status view reads the card by slot number.
			if( m_DeckCardNo[ check_card3 ] >= 0 ){
				// Stores the slot index rather than the card number, unlike the normal long-press
				// path below.
				m_CardStatusCardNo = check_card3;
				m_CardStatusReq = true;
				m_DeckListEndReq = true;
				m_Sound.DeckManagerSoundSetSeMenuOn();
			}
		}else if( touch_state == 1 ){
			// A single tap records the slot and closes the list, so the slot can then be filled or
			// swapped.
			m_DeckListSelectNo = check_card3;
			m_DeckListEndReq = true;
			m_Sound.DeckManagerSoundSetSeDecide();
		}else{
			// A long or double press on an occupied slot asks for the status of the card number
			// held in that slot.
			m_CardStatusCardNo = m_DeckCardNo[ check_card3 ];
			m_CardStatusReq = true;
			m_DeckListEndReq = true;
			m_Sound.DeckManagerSoundSetSeMenuOn();
		}
	}
}
}
