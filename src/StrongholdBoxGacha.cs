/*
 * Runs a box-gacha screen as a per-frame state machine: Start builds the Flash UI animations, text
 * messages, score displays and card renderer, and OpenUI shows the top menu and registers its
 * buttons. Update is called every frame and dispatches on mSequence. Each Update handler moves the
 * flow on by changing the sequence. The purchase path runs banner button, OpenDialog, UpdateDialog
 * (point check and network sends), UpdateGetRecvWait (fill mCardList from rewards),
 * UpdateGetEffect, UpdateGetEffectChance, and then InitGetInfo and UpdateGetInfo for the result
 * and rank-up view. mWaitFrame, mSelectPackIdx and the shared ComStronghold button set tie these
 * steps together. The caller polls NextSequence to leave, then calls CloseUI, which releases
 * everything through Destroy.
 */
using System.Collections.Generic;
using UnityEngine;

//----------------------------------------------------------------------------
//----------------------------------------------------------------------------
public class StrongholdBoxGacha
{
	//----------------------------------------------------------------------------

	private const int WAIT_FRAME = 5;                   //  メインループに戻すウェイトフレーム数.
	/// <summary>
	/// Marks "no pack selected" in mSelectPackIdx. OpenUI reopens the purchase dialog only when the
	/// index is 0 or more. OpenDialog plays its open sound only when the index is at or below this
	/// value.
	/// </summary>
	private const int INVALID_INDEX = -1;
	private const int ENABLE_BUTTON_DELAY = 3;

	//----------------------------------------------------------------------------
	public enum eNextSequence
	{
		/// <summary>
		/// Means "stay on this screen". OpenUI resets to it, and the caller polls NextSequence for
		/// any other value.
		/// </summary>
		SEQUENCE_INVALID,
		SEQUENCE_MAIN,
		/// <summary>
		/// Set by the return button when neither the card status panel nor the result view is
		/// active. CloseUI plays the main BGM only for this value.
		/// </summary>
		SEQUENCE_CARD_SHOP,
		/// <summary>
		/// Set by UpdateGlobalMenu once the global menu reports it is waiting to move to another
		/// scene.
		/// </summary>
		SEQUENCE_GLOBALMENU,
	}
	/// <summary>
	/// Main states. Update's switch calls one UpdateX handler for each value.
	/// </summary>
	public enum eSequence
	{
		SEQUENCE_MAIN,
		SEQUENCE_DETAIL,
		SEQUENCE_DIALOG,
		SEQUENCE_WAIT,
		/// <summary>
		/// Update runs no handler in this state, so the screen idles until something else changes
		/// mSequence.
		/// </summary>
		SEQUENCE_EXTERNALSTOP,
		SEQUENCE_GLOBAL_MENU,
		SEQUENCE_GET_RECV_WAIT,
		SEQUENCE_GET_EFFECT,
		SEQUENCE_GET_EFFECT_CHANCE,
		SEQUENCE_GET_INFO,
	}
	/// <summary>
	/// Sub states are only valid together with their main state, as listed in SequenceRangeCheck.
	/// Ranges are compared as integers, so the DIALOG values (ERR..CHECK) and the GET_EFFECT values
	/// (INIT..IDLE) must stay contiguous and in this order.
	/// </summary>
	public enum eSubSequence
	{
		SEQ_NONE,
		SEQ_DIALOG_ERR,
		SEQ_DIALOG_BUY,
		SEQ_DIALOG_INSUFFICIENT,
		SEQ_DIALOG_CARD_MAX_UP,
		SEQ_DIALOG_CHECK,
		SEQ_GET_EFFECT_INIT,
		SEQ_GET_EFFECT_ACT_WAIT,
		SEQ_GET_EFFECT_IDLE,
	}
	/// <summary>
	/// Indices into mAnm and mAnmList, and ANM_NUM sizes both arrays. Loops in Start and
	/// ResetCardBg step over BG_0..FOIL_3 and BG_0..BG_3 as ranges, so these entries must stay
	/// adjacent and in order.
	/// </summary>
	private enum eAnm
	{
		ANM_BG = 0,
		ANM_EVENT_BASE,
		ANM_PACK_DETAIL,
		ANM_BANNER_1,
		ANM_BANNER_2,
		ANM_RETURN,
		ANM_DRAW,
		ANM_SKIP,
		ANM_SALE,
		ANM_STOK,
		ANM_GET_EFFECT,
		ANM_GET_EFFECT_BG_0,
		ANM_GET_EFFECT_BG_1,
		ANM_GET_EFFECT_BG_2,
		ANM_GET_EFFECT_BG_3,
		ANM_GET_EFFECT_FOIL_0,
		ANM_GET_EFFECT_FOIL_1,
		ANM_GET_EFFECT_FOIL_2,
		ANM_GET_EFFECT_FOIL_3,
		ANM_GET_RANKUP,
		ANM_SHOP_BASE,
		ANM_NUM,
	}
	/// <summary>
	/// For each eAnm slot, the value passed as the first argument of SetData in Start. The element
	/// order must match eAnm, and the array length must equal ANM_NUM.
	/// </summary>
	private int[] mAnm = new int[(int)eAnm.ANM_NUM] {
		2,
		1,
		6,
		6,
		6,
		0,
		19,
		19,
		19,
		19,
		6,
		7,
		9,
		11,
		13,
		8,
		10,
		12,
		14,
		0,
		1,
	};

	/// <summary>
	/// Indices into mEventMessage for the top-menu texts set in ResetTopMenu. NUM sizes the array.
	/// </summary>
	private enum eEventMessage
	{
		TITLE,
		REST,
		POINT,
		BANNER1U_FRONT,
		BANNER1D_FRONT,
		BANNER1_DETAIL,
		BANNER2U_FRONT,
		BANNER2D_FRONT,
		BANNER2_DETAIL,
		NUM,
	}

	/// <summary>
	/// Number of frames counted in SEQ_GET_EFFECT_IDLE before the result card is brought in, unless
	/// skip is pressed. Because the counter must exceed this value, the move happens on the 46th
	/// idle frame.
	/// </summary>
	private const int EFFECT_DELAY = 45;
	/// <summary>
	/// Number of card slots given to ComDisp2dCard. mCardList is five times this, which is 10
	/// entries.
	/// </summary>
	public const int CARD_DISP_MAX = 2;
	/// <summary>
	/// UpdateGetEffectChance increments its counter before comparing. With 0, the counter is 1 on
	/// the first call, which is already greater, so that phase lasts a single update.
	/// </summary>
	private const int CARD_INFO_DELAY = 0;

	/// <summary>
	/// Priority values handed to SetPri, SetScorePri and ComDisp2dCardSetPri. Their order is
	/// default &lt; card &lt; effect &lt; card info &lt; card info button.
	/// </summary>
	private const short PRI_DEFAULT = 3;
	private const short PRI_CARD = 4;
	private const short PRI_EFFECT = 5;
	private const short PRI_CARD_INFO = 6;
	private const short PRI_CARD_INFO_BUTTON = 7;

	/// <summary>
	/// Indices into mScoreList: a count/max pair on the shop base and a count/max pair on the stock
	/// animation.
	/// </summary>
	private enum eScore
	{
		SC_CARD_COUNT,
		SC_CARD_MAX,
		SC_STOK_COUNT,
		SC_STOK_MAX,
		SC_NUM,
	}


	/// <summary>
	/// Shared UI instance fetched in Start. Every int handle in mAnmList and mScoreList is an id
	/// returned by it.
	/// </summary>
	private FlashUI mFlashUI = null;
	private eNextSequence mNextSequence = eNextSequence.SEQUENCE_INVALID;
	private eSequence mSequence = eSequence.SEQUENCE_MAIN;
	private eSubSequence mSubSequence = eSubSequence.SEQ_NONE;
	/// <summary>
	/// While above zero, Update only counts down and runs no sequence handler. When it reaches
	/// zero, Update re-enables all buttons and the card info panel GUI. It is set to WAIT_FRAME
	/// after dialogs and to 30 after the rank-up OK.
	/// </summary>
	private int mWaitFrame = 0;
	/// <summary>
	/// Handles returned by mFlashUI.SetData, indexed by eAnm. The array is null after Destroy.
	/// </summary>
	private int[] mAnmList = null;
	private Message[] mEventMessage = null;
	/// <summary>
	/// Frames UpdateMain waits before re-enabling buttons. It is set to 3 when the global menu
	/// closes.
	/// </summary>
	private int mEnableButtonDelay = 0;
	/// <summary>
	/// Amount chosen in the amount dialog. It is sent with the purchase and multiplied by the unit
	/// price for the point check.
	/// </summary>
	private int mCardPackCount = 0;
	/// <summary>
	/// cardPackId of the selected cardPackList entry, captured in OpenDialog and sent with
	/// SendBuyBoxGacha.
	/// </summary>
	private int mCardPackId = 0;
	/// <summary>
	/// Set once by the skip button and cleared when the result starts. It shortens the waits in
	/// UpdateGetEffect and UpdateGetEffectChance.
	/// </summary>
	private bool mIsSkip = false;
	/// <summary>
	/// True while the card status panel is open. While it is true, OnReturnButton only raises
	/// mTouchReturnButton.
	/// </summary>
	private bool mOpenCardStatus = false;
	/// <summary>
	/// Raised by the return button while the status panel is open, then consumed and cleared by
	/// UpdateGetInfo, which closes the panel.
	/// </summary>
	private bool mTouchReturnButton = false;
	/// <summary>
	/// Reused by several phases and reset between them. It counts frames after the fade-out in
	/// UpdateGetRecvWait, idle frames in UpdateGetEffect, and frames in UpdateGetEffectChance.
	/// </summary>
	private int mEffectDelayCounter = 0;

	/// <summary>
	/// Number of cards in the current result, set to 1 in UpdateGetRecvWait. The display steps
	/// below act only when it is 1.
	/// </summary>
	private int mGetCardCount = 0;
	/// <summary>
	/// Progress of the result display: 0 waits for the first card's character texture, 1 waits for
	/// the effect delay or skip, and 2 waits until the card renderer is ready.
	/// </summary>
	private int mCardInfoLoadStep = 0;
	/// <summary>
	/// Reward cards copied from boxGachaRewardList. Slot 0 is the card that gets displayed.
	/// </summary>
	private nsCommon.Owner2Card[] mCardList = null;
	private nsCommon.ComDisp2dCard mComCard = null;
	private int[] mScoreList = null;
	/// <summary>
	/// Index into cardPackList (0 or 1 from the banners), or INVALID_INDEX. It is kept after a
	/// purchase so that OnDrawButton's OpenUI(false) reopens the dialog for the same pack. The
	/// return button in the result view clears it first, so the top menu opens without a dialog.
	/// </summary>
	private int mSelectPackIdx = 0;

	/// <summary>
	/// Each row holds a main state, the lowest allowed sub state and the highest allowed sub state,
	/// inclusive. A row whose minimum is SEQ_NONE allows no sub state except SEQ_NONE.
	/// </summary>
	private int[,] SequenceRangeCheck = new int[,]
	{
		{ (int)eSequence.SEQUENCE_MAIN , (int)eSubSequence.SEQ_NONE , (int)eSubSequence.SEQ_NONE },
		{ (int)eSequence.SEQUENCE_DETAIL , (int)eSubSequence.SEQ_NONE , (int)eSubSequence.SEQ_NONE },
		{ (int)eSequence.SEQUENCE_DIALOG , (int)eSubSequence.SEQ_DIALOG_ERR , (int)eSubSequence.SEQ_DIALOG_CHECK },
		{ (int)eSequence.SEQUENCE_WAIT , (int)eSubSequence.SEQ_NONE , (int)eSubSequence.SEQ_NONE },
		{ (int)eSequence.SEQUENCE_EXTERNALSTOP , (int)eSubSequence.SEQ_NONE , (int)eSubSequence.SEQ_NONE },
		{ (int)eSequence.SEQUENCE_GLOBAL_MENU , (int)eSubSequence.SEQ_NONE , (int)eSubSequence.SEQ_NONE },
		{ (int)eSequence.SEQUENCE_GET_RECV_WAIT , (int)eSubSequence.SEQ_NONE , (int)eSubSequence.SEQ_NONE },
		{ (int)eSequence.SEQUENCE_GET_EFFECT , (int)eSubSequence.SEQ_GET_EFFECT_INIT , (int)eSubSequence.SEQ_GET_EFFECT_IDLE },
		{ (int)eSequence.SEQUENCE_GET_EFFECT_CHANCE , (int)eSubSequence.SEQ_NONE , (int)eSubSequence.SEQ_NONE },
		{ (int)eSequence.SEQUENCE_GET_INFO , (int)eSubSequence.SEQ_NONE , (int)eSubSequence.SEQ_NONE },
	};

	/// <summary>
	/// Sets only the start state. The UI objects are built later by Start, which OpenUI(true)
	/// calls.
	/// </summary>
	public StrongholdBoxGacha()
	{
		SetSequence(eSequence.SEQUENCE_MAIN, eSubSequence.SEQ_NONE);
	}

	//----------------------------------------------------------------------------
	//----------------------------------------------------------------------------
	//----------------------------------------------------------------------------
	//----------------------------------------------------------------------------
	//  スタート情報取得.
	//----------------------------------------------------------------------------
	public static ComGMenu.eScene s_GMenuScene = ComGMenu.eScene.CARD_SHOP;
	/// <summary>
	/// Kept alongside s_GMenuScene. Only s_GMenuScene is passed to SetGMenuUse in this class.
	/// </summary>
	public static ComGMenu.eScene s_GMenuSceneAnother = ComGMenu.eScene.CARD_SHOP_ANOTHER;

	//----------------------------------------------------------------------------
	//----------------------------------------------------------------------------
	//  シーケンス
	public eNextSequence NextSequence
	{
		get{ return mNextSequence; }
	}

	//----------------------------------------------------------------------------
	//  シーケンス設定
	//----------------------------------------------------------------------------
	private void SetSequence(eSequence seq_main, eSubSequence seq_sub = eSubSequence.SEQ_NONE)
	{
		// The main state is stored first because the sub-state overload validates against
		// mSequence.
		mSequence = seq_main;
		SetSequence(seq_sub);
	}

	//----------------------------------------------------------------------------
	//  サブシーケンス設定
	//----------------------------------------------------------------------------
	private void SetSequence(eSubSequence seq_sub)
	{
		// SEQ_NONE is accepted for every main state without a table lookup.
		if (seq_sub == eSubSequence.SEQ_NONE)
		{
			mSubSequence = seq_sub;
			return;
		}

		// Scans the table for the row that matches the current main state.
		for (int i = 0; i < SequenceRangeCheck.Length; ++i)
		{
			if (SequenceRangeCheck[i, 0] == (int)mSequence)
			{
				// Accepted only when the row allows sub states and seq_sub lies in its inclusive
				// range. For example, DIALOG with SEQ_DIALOG_BUY (2) falls within ERR (1)..CHECK
				// (5) and is accepted, while DIALOG with SEQ_GET_EFFECT_INIT (6) is rejected.
				if (SequenceRangeCheck[i, 1] != (int)eSubSequence.SEQ_NONE && SequenceRangeCheck[i, 1] <= (int)seq_sub && SequenceRangeCheck[i, 2] >= (int)seq_sub)
				{
					mSubSequence = seq_sub;
					return;
				}
				else
				{
					// A rejected sub state is logged and replaced by SEQ_NONE; the main state is
					// kept.
					nsCommon.ComDebugLog.Log("[ERR] " + seq_sub + " out ob range SequenceRangeCheck");
					mSubSequence = eSubSequence.SEQ_NONE;
					return;
				}
			}
		}
		// Reached when the main state has no row in the table; the sub state falls back to
		// SEQ_NONE.
		nsCommon.ComDebugLog.Log("[ERR] " + mSequence + " not sequence " + "SequenceRangeCheck");
		mSubSequence = eSubSequence.SEQ_NONE;
	}

	//----------------------------------------------------------------------------
	//  初期化
	//----------------------------------------------------------------------------
	public void Start()
	{
		// Start rebuilds every UI object and resets the selection, which is why OpenUI(false)
		// skips it to keep the selected pack.
		mFlashUI = nsCommon.Common.RefFlashUI();

		//............................................................
		mAnmList = new int[(int)eAnm.ANM_NUM];
		// Allocates one Message per eEventMessage entry; ResetTopMenu fills in their text later.
		mEventMessage = new Message[(int)eEventMessage.NUM];
		for (int i = 0; i < mEventMessage.Length; i++)
		{
			mEventMessage[i] = new Message();
		}

		//............................................................
		mCardList = new nsCommon.Owner2Card[StrongholdBoxGacha.CARD_DISP_MAX * 5];
		for (int i = 0; i < mCardList.Length; i++)
		{
			mCardList[i] = new nsCommon.Owner2Card();
		}

		//............................................................
		mComCard = new nsCommon.ComDisp2dCard(mFlashUI, StrongholdBoxGacha.CARD_DISP_MAX);
		// The card renderer is created for CARD_DISP_MAX slots. Only slot 0 is used below.
		mComCard.ComDisp2dCardInitData();

		//............................................................
		mScoreList = new int[(int)eScore.SC_NUM];

		//............................................................
		mAnmList[(int)eAnm.ANM_BG] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_BG], nsCOMMON.common_anm_data.AnmList, 142, false);
		// The background is started once here; OpenUI only toggles its draw flag.
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BG], (short)0);

		// The pack detail and both banners are each loaded, started, and then attached into the
		// event base with ReplaceImageAnime. Showing the base therefore carries all three.
		mAnmList[(int)eAnm.ANM_EVENT_BASE] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_EVENT_BASE], nsQUEST.quest_anm_data.AnmList, 231, false);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_EVENT_BASE], (short)7);

		mAnmList[(int)eAnm.ANM_PACK_DETAIL] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_PACK_DETAIL], nsQUEST.quest_anm_data.AnmList, 231, false);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_PACK_DETAIL], (short)10);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4642, mAnmList[(int)eAnm.ANM_PACK_DETAIL]);

		mAnmList[(int)eAnm.ANM_BANNER_1] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_BANNER_1], nsQUEST.quest_anm_data.AnmList, 231, false);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BANNER_1], (short)5);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4643, mAnmList[(int)eAnm.ANM_BANNER_1]);

		mAnmList[(int)eAnm.ANM_BANNER_2] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_BANNER_2], nsQUEST.quest_anm_data.AnmList, 231, false);
		// Banner 2 uses the same mAnm entry as banner 1; this texture replacement is the only
		// difference in its setup.
		mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BANNER_2], 4669, 4670);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BANNER_2], (short)5);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_EVENT_BASE], 4644, mAnmList[(int)eAnm.ANM_BANNER_2]);

		// The return button is given the top button priority and a fixed screen position. Later it
		// is attached into the shop base as well.
		mAnmList[(int)eAnm.ANM_RETURN] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_RETURN], nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, 154, false);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_RETURN], PRI_CARD_INFO_BUTTON);
		mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RETURN], 736f, 416f);

		// Draw, skip, sale and stock share one mAnm entry. Skip and sale are set apart by their
		// ReplaceImageTex calls.
		mAnmList[(int)eAnm.ANM_DRAW] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_DRAW], nsGATSHA.gatsha_anm_data.AnmList, 162, false);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_DRAW], PRI_CARD_INFO_BUTTON);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_DRAW], (short)10);

		mAnmList[(int)eAnm.ANM_SKIP] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_SKIP], nsGATSHA.gatsha_anm_data.AnmList, 162, false);
		mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SKIP], 3940, 4013);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_SKIP], PRI_CARD_INFO_BUTTON);

		mAnmList[(int)eAnm.ANM_SALE] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_SALE], nsGATSHA.gatsha_anm_data.AnmList, 162, false);
		mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SALE], 3940, 4016);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_SALE], PRI_CARD_INFO_BUTTON);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SALE], (short)0);

		mAnmList[(int)eAnm.ANM_STOK] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_STOK], nsGATSHA.gatsha_anm_data.AnmList, 162, false);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_STOK], PRI_CARD_INFO_BUTTON);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_STOK], (short)30);

		mAnmList[(int)eAnm.ANM_GET_EFFECT] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_GET_EFFECT], nsGATSHA.gatsha_anm_data.AnmList, 159, false);
		// Loaded but stopped until InitGetEffect plays it.
		mFlashUI.StopAnime(mAnmList[(int)eAnm.ANM_GET_EFFECT]);

		// Loads the eight border and foil animations, BG_0 through FOIL_3, in one pass, relying on
		// their adjacent enum order.
		for(int i = (int)eAnm.ANM_GET_EFFECT_BG_0; i <= (int)eAnm.ANM_GET_EFFECT_FOIL_3; i++)
		{
			mAnmList[i] = mFlashUI.SetData(mAnm[i], nsGATSHA.gatsha_anm_data.AnmList, 160, false);
		}

		mAnmList[(int)eAnm.ANM_GET_RANKUP] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_GET_RANKUP], nsGATSHA.gatsha_anm_data.AnmList, 159, false);

		// Foils and the rank-up effect are given effect priority, so they are ordered above the
		// card (PRI_CARD).
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_0], PRI_EFFECT);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_1], PRI_EFFECT);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_2], PRI_EFFECT);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_3], PRI_EFFECT);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_GET_RANKUP], PRI_EFFECT);

		mAnmList[(int)eAnm.ANM_SHOP_BASE] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_SHOP_BASE], nsGATSHA.gatsha_anm_data.AnmList, 162, false);
		// The shop base stays stopped until the purchase effect plays particular frames of it.
		mFlashUI.StopAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE]);

		// Embeds return, draw, skip, sale and stock into the shop base, so each is drawn as part
		// of it.
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3964, mAnmList[(int)eAnm.ANM_RETURN]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3970, mAnmList[(int)eAnm.ANM_DRAW]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3963, mAnmList[(int)eAnm.ANM_SKIP]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3965, mAnmList[(int)eAnm.ANM_SALE]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4077, mAnmList[(int)eAnm.ANM_STOK]);

		// Card count and card max are attached to the shop base. The stock pair is attached to the
		// stock animation and gets button priority.
		mScoreList[(int)eScore.SC_CARD_COUNT] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3961, 0);
		mScoreList[(int)eScore.SC_CARD_MAX] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3962, 0);

		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_CARD_COUNT], 16);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_CARD_MAX], 12);
		mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_CARD_MAX], 0);
		mScoreList[(int)eScore.SC_STOK_COUNT] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_STOK], 4073, 0);
		mScoreList[(int)eScore.SC_STOK_MAX] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_STOK], 4074, 0);

		mFlashUI.SetScorePri(mScoreList[(int)eScore.SC_STOK_COUNT], PRI_CARD_INFO_BUTTON);
		mFlashUI.SetScorePri(mScoreList[(int)eScore.SC_STOK_MAX], PRI_CARD_INFO_BUTTON);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_STOK_COUNT], 14);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_STOK_MAX], 14);
		mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_STOK_COUNT], 2);
		mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_STOK_MAX], 0);

		// No pack is selected after a full start, so OpenUI(true) never reopens the purchase
		// dialog.
		mSelectPackIdx = INVALID_INDEX;
		mEnableButtonDelay = 0;
		//カードリスト初期化中
		mCardInfoLoadStep = 0;

		SetSequence(eSequence.SEQUENCE_MAIN, eSubSequence.SEQ_NONE);
	}

	/// <summary>
	/// Fills the top-menu texts from the current BoxGachaInfo. Both banner price texts index
	/// cardPackList[0] and [1], so at least two packs must be present.
	/// </summary>
	public void ResetTopMenu()
	{
		// Rank 999 is shown as "MAX"; any other rank, for example 3, is shown as its number "3".
		string tRank = (nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaUser.boxGachaRank == 999) ? "MAX" : nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaUser.boxGachaRank.ToString();
		mEventMessage[(int)eEventMessage.TITLE].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_TITLE, 400, 113, nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaName, tRank);
		mEventMessage[(int)eEventMessage.REST].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_REST, 400, 150, nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaUser.boxGachaRemainCnt);
		mEventMessage[(int)eEventMessage.POINT].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_POINT, 400, 180, nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaUser.boxGachaPoint);

		mEventMessage[(int)eEventMessage.BANNER1U_FRONT].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_BANNER1_TITLE1, 335, 225);
		// The banner title texts share one RGBA colour; the detail texts keep their default
		// colour.
		mEventMessage[(int)eEventMessage.BANNER1U_FRONT].SetMsgColor(62, 39, 11, 255);
		mEventMessage[(int)eEventMessage.BANNER1D_FRONT].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_BANNER1_TITLE2, 335, 251, nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.cardPackList[0].cardPackUnitPrice.ToString());
		mEventMessage[(int)eEventMessage.BANNER1D_FRONT].SetMsgColor(62, 39, 11, 255);
		mEventMessage[(int)eEventMessage.BANNER1_DETAIL].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_BANNER1_DETAIL, 445, 205);

		mEventMessage[(int)eEventMessage.BANNER2U_FRONT].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_BANNER2_TITLE1, 335, 321);
		mEventMessage[(int)eEventMessage.BANNER2U_FRONT].SetMsgColor(62, 39, 11, 255);
		mEventMessage[(int)eEventMessage.BANNER2D_FRONT].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_BANNER2_TITLE2, 335, 347, nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.cardPackList[1].cardPackUnitPrice.ToString());
		mEventMessage[(int)eEventMessage.BANNER2D_FRONT].SetMsgColor(62, 39, 11, 255);
		mEventMessage[(int)eEventMessage.BANNER2_DETAIL].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_BANNER2_DETAIL, 445, 300);
	}

	//----------------------------------------------------------------------------
	//  ゲームメインループからの削除命令
	//----------------------------------------------------------------------------
	public void Destroy()
	{
		// Each part is null-checked and then nulled, so a second Destroy does nothing. UI state is
		// rebuilt only by Start.
		if (mAnmList != null)
		{
			for (int i = 0; i < mAnmList.Length; ++i)
			{
				mFlashUI.ClearData(mAnmList[i]);
			}
		}

		if (mEventMessage != null)
		{
			for (int i = 0; i < mEventMessage.Length; ++i)
			{
				mEventMessage[i].Release();
			}
		}

		if (mScoreList != null)
		{
			for (int i = 0; i < mScoreList.Length; ++i)
			{
				mFlashUI.ClearScoreData(mScoreList[i]);
			}
		}

		if (mComCard != null)
		{
			mComCard.ComDisp2dCardSetRelease();
		}

		mAnmList = null;
		mComCard = null;
		mEventMessage = null;
		mScoreList = null;

	}

	//----------------------------------------------------------------------------
	//  更新
	//----------------------------------------------------------------------------
	public void Update()
	{
		// Global menu use is switched off at the start of every frame. Only UpdateMain (once the
		// network queue is empty) and UpdateGlobalMenu switch it back on, so the menu is usable
		// only in those states.
		nsCommon.Common.SetGMenuUse(false);
		// With mWaitFrame = 5, calls one through five only count down. The fifth call re-enables
		// the buttons, and the sixth call runs the sequence handler again.
		if (mWaitFrame > 0)
		{
			mWaitFrame--;
			if (mWaitFrame == 0)
			{
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);

				// Restores the card info panel GUI that OnCardMaxUpButton disabled.
				StrongholdCardPackOpenInfo tCardInfo = StrongholdCardPackOpenInfo.GetComponent();
				if (tCardInfo != null)
				{
					tCardInfo.GUIEnable = true;
				}
			}
			return;
		}

		// Dispatches on the main state. Sub states are handled inside the individual handlers.
		switch (mSequence)
		{
		case eSequence.SEQUENCE_MAIN:
			UpdateMain();
			break;
		case eSequence.SEQUENCE_DIALOG:
			UpdateDialog();
			break;
		case eSequence.SEQUENCE_WAIT:
			UpdateWait();
			break;
		case eSequence.SEQUENCE_DETAIL:
			UpdateDetail();
			break;
		case eSequence.SEQUENCE_EXTERNALSTOP:
			break;
		case eSequence.SEQUENCE_GLOBAL_MENU:
			UpdateGlobalMenu();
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
		}
	}

	//----------------------------------------------------------------------------
	//  描画フラグの初期化
	//----------------------------------------------------------------------------
	private void InitDrawFlag()
	{
		// Hides every animation, message and score, so a caller then turns on only what its screen
		// needs.
		for (int i = 0; i < mAnmList.Length; ++i)
		{
			mFlashUI.SetDrawFlag(mAnmList[i], false);
		}

		for (int i = 0; i < mEventMessage.Length; ++i)
		{
			mEventMessage[i].SetDrawFlag(false);
		}

		for (int i = 0; i < mScoreList.Length; ++i)
		{
			mFlashUI.SetScoreDrawFlag(mScoreList[i], false);
		}
	}

	//----------------------------------------------------------------------------
	//  ボタンの初期化
	//----------------------------------------------------------------------------
	private void InitButton()
	{
		// Init clears the shared button set before the top-menu buttons are registered. Both
		// banners register the same part id with their own animation and callback.
		nsStronghold.ComStronghold.Button.Init();
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318, OnReturnButton,
			1,
			2,
			3,
			4
		);
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_BANNER_1], 4539, OnPackBuyButton1,
			6,
			7,
			8,
			9
		);
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_BANNER_2], 4539, OnPackBuyButton2,
			6,
			7,
			8,
			9
		);
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_PACK_DETAIL], 4539, OnPackDetailButton,
			11,
			12,
			13,
			14
		);
	}

	//----------------------------------------------------------------------------
	//  GUI更新
	//----------------------------------------------------------------------------
	public void OnGUI()
	{
		// Saves GUI.enabled and restores it at the end, so this method leaves the enabled state as
		// it found it.
		bool enable = GUI.enabled;

		//////////////////////////////////////////////////////
		// GUIを手前に
		//////////////////////////////////////////////////////
		GUI.depth = 6;

		//////////////////////////////////////////////////////
		//////////////////////////////////////////////////////
		nsCommon.Common.SetupResolutionForGUI();

		GUI.enabled = enable;
	}

	//----------------------------------------------------------------------------
	//  戻るボタン 押下
	//----------------------------------------------------------------------------
	private void OnReturnButton()
	{
		// Three cases: if the status panel is open, only flag the press; if the result view is
		// showing, go back to the top menu; otherwise leave for the card shop.
		if (mOpenCardStatus)
		{
			//わずかな時間で開閉される可能性があるため、
			//１度だけフラグを立ち上げる。
			mTouchReturnButton = true;
		}
		else if (mSequence == eSequence.SEQUENCE_GET_INFO)
		{
			// Clears the selection first so the OpenUI inside OnDrawButton shows the top menu and
			// does not reopen the purchase dialog.
			mSelectPackIdx = INVALID_INDEX;
			OnDrawButton();
		}
		else
		{
			// Only sets the exit request; the caller acts on NextSequence and calls CloseUI.
			nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
			mNextSequence = eNextSequence.SEQUENCE_CARD_SHOP;
		}
	}

	//----------------------------------------------------------------------------
	//  引くボタン 押下
	//----------------------------------------------------------------------------
	private void OnDrawButton()
	{
		// Hides the result card, destroys the card info panel and rebuilds the top menu with
		// OpenUI(false). If mSelectPackIdx still holds the last pack, that reopens the purchase
		// dialog for another draw.
		nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
		mComCard.ComDisp2dCardSetDispFlg(0, false);

		StrongholdCardPackOpenInfo tCardInfo = StrongholdCardPackOpenInfo.GetComponent();
		if (tCardInfo != null)
		{
			tCardInfo.Destroy();
		}

		OpenUI(false);
	}

	//----------------------------------------------------------------------------
	//  スキップボタン 押下
	//----------------------------------------------------------------------------
	public void OnSkipButton()
	{
		// Only the first press counts, so the sound plays once per result.
		if (!mIsSkip)
		{
			nsStronghold.ComStronghold.Sound.PlaySeButton();
			mIsSkip = true;
		}
	}

	//----------------------------------------------------------------------------
	public void OpenUI(bool init=true)
	{
		// With init true, Start rebuilds everything and resets the selection. With init false, the
		// existing handles are reused and mSelectPackIdx survives.
		if(init)
		{
			Start();
		}
		// Hide everything and then register the buttons before showing the top-menu set below.
		InitDrawFlag();
		InitButton();
		ResetTopMenu();
		
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_BG], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_EVENT_BASE], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_PACK_DETAIL], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_BANNER_1], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_BANNER_2], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);

		mEventMessage[(int)eEventMessage.TITLE].SetDrawFlag(true);
		mEventMessage[(int)eEventMessage.REST].SetDrawFlag(true);
		mEventMessage[(int)eEventMessage.POINT].SetDrawFlag(true);

		mEventMessage[(int)eEventMessage.BANNER1U_FRONT].SetDrawFlag(true);
		mEventMessage[(int)eEventMessage.BANNER1D_FRONT].SetDrawFlag(true);
		mEventMessage[(int)eEventMessage.BANNER1_DETAIL].SetDrawFlag(true);

		mEventMessage[(int)eEventMessage.BANNER2U_FRONT].SetDrawFlag(true);
		mEventMessage[(int)eEventMessage.BANNER2D_FRONT].SetDrawFlag(true);
		mEventMessage[(int)eEventMessage.BANNER2_DETAIL].SetDrawFlag(true);

		// Clears the previous result so the display steps wait for a new purchase.
		mGetCardCount = 0;

		mOpenCardStatus = false;
		mTouchReturnButton = false;

		// The states are assigned directly; the OpenDialog call below may then switch to
		// DIALOG/BUY.
		mNextSequence = eNextSequence.SEQUENCE_INVALID;
		mSequence = eSequence.SEQUENCE_MAIN;
		mSubSequence = eSubSequence.SEQ_NONE;

		if (mSelectPackIdx >= 0)
		{
			OpenDialog(mSelectPackIdx);
		}

		// Runs one frame of logic right away. mWaitFrame is not reset here, so a running countdown
		// still blocks the handlers.
		Update();
	}

	public void CloseUI()
	{
		// Hides all animations and messages before Destroy releases them.
		nsCommon.Common.SetGMenuUse(false);
		for (int i = 0; i < (int)eAnm.ANM_NUM; ++i)
		{
			mFlashUI.SetDrawFlag(mAnmList[i], false);
		}

		for (int i = 0; i < mEventMessage.Length; ++i)
		{
			mEventMessage[i].SetDrawFlag(false);
		}

		// Of the exit values, only the card shop exit plays the main BGM.
		switch (mNextSequence)
		{
			case eNextSequence.SEQUENCE_CARD_SHOP:
				nsStronghold.ComStronghold.Sound.PlayBGMMain();
				break;
		}

		// After this, the handles are null until OpenUI(true) calls Start again.
		Destroy();
	}
	//========================================
	//カードパックページ
	//========================================
	private void UpdateWait()
	{
		// Does nothing until every queued network request has finished. A result of 0 re-enables
		// the buttons and keeps this state; any other result returns to MAIN.
		if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
		{
			int tRet = nsStronghold.ComStronghold.RecvResult;
			if (tRet == 0)
			{
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
			}
			else
			{
				mSequence = eSequence.SEQUENCE_MAIN;
			}
		}
	}
	//========================================
	private void UpdateMain()
	{
		// While requests are queued, the main state does nothing, and the global menu stays off
		// because Update disabled it for this frame.
		if (nsStronghold.ComStronghold.NetMain.GetQueCount() != 0)
		{
			return;
		}
		// Lets the global menu open for the card shop scene for this frame.
		nsCommon.Common.SetGMenuUse(true, s_GMenuScene);

		// With a delay of 3, the buttons are re-enabled on the third main update, and the menu
		// check resumes on the fourth.
		if (mEnableButtonDelay > 0)
		{
			mEnableButtonDelay--;
			if (mEnableButtonDelay == 0)
			{
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
			}
			return;
		}

		//....................................................
		//  メニューを開くかどうか
		//....................................................
		if (nsCommon.Common.ChkGMenu())
		{
			// Switches to the global menu state and disables the screen's buttons while the menu
			// is open.
			mSequence = eSequence.SEQUENCE_GLOBAL_MENU;
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
			return;
		}
	}

	//--------------------------------------------------------------------------------------
	//  グローバルメニュー処理.
	//--------------------------------------------------------------------------------------
	private void UpdateGlobalMenu()
	{
		// The menu must be re-enabled every frame, because Update disables it first.
		nsCommon.Common.SetGMenuUse(true, s_GMenuScene);
		// When the menu closes, return to MAIN with a 3-frame delay before buttons come back.
		if (!nsCommon.Common.ChkGMenu())
		{
			mSequence = eSequence.SEQUENCE_MAIN;
			mEnableButtonDelay = 3;

		}
		else if (nsCommon.Common.ChkGMenuNextSceneWait())
		{
			//	次のシーンに移るときは待受解除
			mNextSequence = eNextSequence.SEQUENCE_GLOBALMENU;
		}
	}
	//========================================
	public void OnPackDetailButton()
	{
		// Disables all buttons and opens the scroll dialog in its box-gacha pack detail mode.
		// UpdateDetail then waits for that dialog's result.
		nsCommon.ComDebugLog.Log("packDetail");
		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);

		MenuDialog_Base.Instance(nsResource.DialogResource.eType.SCRIPT_OBJ_QUEST_SCROLL);
		MenuDialogQuestScroll tDialog = (MenuDialogQuestScroll)MenuDialog_Base.GetComponent();
		tDialog.Initialize(MenuDialogQuestScroll.eDialogMode.BOX_GACHA_PACK_DETAIL);
		SetSequence(eSequence.SEQUENCE_DETAIL, eSubSequence.SEQ_NONE);
	}
	//----------------------------------------------------------------------------
	private void UpdateDetail()
	{
		// Any result other than NON ends the dialog. The 5-frame wait then re-enables the buttons
		// before MAIN runs again.
		if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NON)
		{
			mWaitFrame = WAIT_FRAME;
			SetSequence(eSequence.SEQUENCE_MAIN, eSubSequence.SEQ_NONE);
		}
	}

	//========================================
	public void OnPackBuyButton1()
	{
		// Banner 1 selects cardPackList[0]; banner 2 below selects cardPackList[1].
		OpenDialog(0);
	}

	public void OnPackBuyButton2()
	{
		OpenDialog(1);
	}

	/// <summary>
	/// packIdx must be a valid cardPackList index. It is stored in mSelectPackIdx so that
	/// UpdateDialog and a later redraw can use it.
	/// </summary>
	public void OpenDialog(int packIdx)
	{
		nsCommon.ComDebugLog.Log("packBuy:" + packIdx);
		// The menu-on sound plays only for a fresh open. A reopen from OnDrawButton still holds
		// the previous index and stays silent.
		if (mSelectPackIdx <= INVALID_INDEX)
		{
			nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		}
		nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
		MenuDialogItemAmount.InstanceItemAmount();

		MenuDialogItemAmount tDialog = (MenuDialogItemAmount)MenuDialog_Base.GetComponent();
		tDialog.Initialize(MenuDialogItemAmount.eMode.BOX_GACHA, packIdx);
		// The index must be stored before the pack id lookup on the next line.
		mSelectPackIdx = packIdx;

		mCardPackId = nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.cardPackList[mSelectPackIdx].cardPackId;

		// Dialog handling then proceeds through the BUY sub state in UpdateDialog.
		SetSequence(eSequence.SEQUENCE_DIALOG, eSubSequence.SEQ_DIALOG_BUY);
	}
	//========================================
	public void UpdateDialog()
	{
		// Each sub state polls a different dialog's result; nothing happens until that dialog
		// reports one.
		switch (mSubSequence)
		{
			case eSubSequence.SEQ_DIALOG_BUY:
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY)
				{
					// tPointAmari is the unit price of the selected pack, and tMaxCnt is the
					// user's current box-gacha point total.
					int tPointAmari = nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.cardPackList[mSelectPackIdx].cardPackUnitPrice;
					int tMaxCnt = nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaUser.boxGachaPoint;

					//購入個数
					mCardPackCount = MenuDialogItemAmount.ItemAmount;

					//購入ポイント
					//ユーザーポイント以下ならＯＫ
					if (tPointAmari * mCardPackCount <= tMaxCnt)
					{
						// Reached when price × amount ≤ points. For example, price 100 × 3 = 300
						// passes with 300 points but not with 250. It queues the purchase, a
						// refresh of the point info and a refresh of the contents list;
						// UpdateGetRecvWait waits for all three.
						nsStronghold.ComStronghold.Sound.PlaySeOK();

						//ガチャ送る
						nsStronghold.ComStronghold.NetMain.SendBuyBoxGacha(mCardPackId, mCardPackCount);
						//ポイント情報をもう１度送る
						nsStronghold.ComStronghold.NetMain.SendGetBoxGachaInfo(nsStronghold.ComStronghold.BoxGachaPackId);
						//ボックスガチャ対象カードリストもう１度送る
						nsStronghold.ComStronghold.SendGetBoxGachaContents();

						//こっからガチャ描画開始.................
						GUIFader.SetColor(GUIFader.eColor.BLACK);
						// A black fade-out covers the screen while the requests are processed.
						GUIFader.StartFadeOut();
						// The 5-frame wait delays the receive wait; the effect counter starts from
						// 0 for that phase.
						mWaitFrame = WAIT_FRAME;
						mEffectDelayCounter = 0;
						SetSequence(eSequence.SEQUENCE_GET_RECV_WAIT, eSubSequence.SEQ_NONE);

					}
					else
					{
						// Not enough points: closes the amount dialog immediately, clears the
						// selection and waits for the dialog to report CLOSE.
						MenuDialogItemAmount tDialog = (MenuDialogItemAmount)MenuDialog_Base.GetComponent();
						if (tDialog != null)
						{
							tDialog.SetAutoCloseTime(0.0f);
						}

						mSelectPackIdx = INVALID_INDEX;
						SetSequence(eSubSequence.SEQ_DIALOG_INSUFFICIENT);
					}
				}
				else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL)
				{
					// Cancel clears the selection, so no dialog reopens, and returns to MAIN after
					// the frame wait.
					mWaitFrame = WAIT_FRAME;
					mSelectPackIdx = INVALID_INDEX;
					SetSequence(eSequence.SEQUENCE_MAIN, eSubSequence.SEQ_NONE);
				}
				break;
			case eSubSequence.SEQ_DIALOG_CARD_MAX_UP:
				// Card-max-up dialog finished: return to the result view after the frame wait. The
				// buttons registered there are kept.
				if (nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.INVALID)
				{
					mWaitFrame = WAIT_FRAME;
					SetSequence(eSequence.SEQUENCE_GET_INFO, eSubSequence.SEQ_NONE);
				}
				break;
			case eSubSequence.SEQ_DIALOG_INSUFFICIENT:
				// After the amount dialog closes, the shared lack dialog is opened, and CHECK
				// waits for its result.
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
				{
					nsStronghold.ComStronghold.ItemDialog.OpenLackDialog("ポイント");
					SetSequence(eSubSequence.SEQ_DIALOG_CHECK);
				}
				break;
			case eSubSequence.SEQ_DIALOG_CHECK:
				// Any result from the lack dialog returns to MAIN after the frame wait.
				if (nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.INVALID)
				{
					mWaitFrame = WAIT_FRAME;
					SetSequence(eSequence.SEQUENCE_MAIN, eSubSequence.SEQ_NONE);
				}
				break;
		}
	}
	/// <summary>
	/// Counts frames only after the black fade-out has finished. The first such frame closes the
	/// amount dialog. The result starts once the queue is empty and the counter exceeds 10, which
	/// is at least 11 frames after the fade ends.
	/// </summary>
	public void UpdateGetRecvWait()
	{
		if (GUIFader.IsEndFadeOut())
		{
			if (mEffectDelayCounter == 0)
			{
				MenuDialogItemAmount tDialog = (MenuDialogItemAmount)MenuDialog_Base.GetComponent();
				if (tDialog != null)
				{
					tDialog.SetAutoCloseTime(0.0f);
				}
			}
			mEffectDelayCounter++;
		}

		if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0 && mEffectDelayCounter > 10)
		{
			// The effect screen is set up while the screen is still black, then faded in with the
			// card-open sound.
			InitGetEffect();
			GUIFader.StartFadeIn();
			nsStronghold.ComStronghold.Sound.PlaySeCardOpen();

			//カード描画開始
			mIsSkip = false;
			// Single-card result. The counter is reset so that UpdateGetEffect counts idle frames
			// from zero.
			mGetCardCount = 1;
			mCardInfoLoadStep = 0;
			mEffectDelayCounter = 0;
			// Each reward is copied into mCardList by its card id, so the reward list must not be
			// longer than mCardList (10). Item cards also store the reward's number through
			// SetParam.
			for (int i = 0; i < nsStronghold.ComStronghold.BoxGachaBuy.boxGachaRewardList.Length; ++i)
			{
				nsCommon.Param2Common.Param2CommonCopyParamCardToOwnerCard(mCardList[i], nsStronghold.ComStronghold.BoxGachaBuy.boxGachaRewardList[i].boxGachaRewardMscardId);

				if (mCardList[i].IsItemCard())
				{
					mCardList[i].SetParam(15, nsStronghold.ComStronghold.BoxGachaBuy.boxGachaRewardList[i].boxGachaRewardNumber);
				}
			}

			// Starts the effect at INIT, which waits for the fade-in.
			SetSequence(eSequence.SEQUENCE_GET_EFFECT, eSubSequence.SEQ_GET_EFFECT_INIT);
		}
	}
	//========================================
	//エフェクト
	//========================================
	public void InitGetEffect()
	{
		//エフェクトアニメーション
		InitDrawFlag();

		// Hides everything, including any previous card, then shows only the shop base, the get
		// effect and the skip button.
		mComCard.ComDisp2dCardSetDispFlg(0, false);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], (short)20);
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_EFFECT], (short)0);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SHOP_BASE], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT], true);

		// Clears the shared buttons, so skip is the only button during the effect.
		nsStronghold.ComStronghold.Button.Init();
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SKIP], 3989, OnSkipButton,
			1,
			2,
			3,
			4
		);

		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SKIP], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], true);
	}
	//----------------------------------------------------------------------------
	public void UpdateGetEffect()
	{
		// The sub states play the effect. The load-step checks below run every frame, whatever the
		// sub state.
		switch (mSubSequence)
		{
		case eSubSequence.SEQ_GET_EFFECT_INIT:
			// Waits for the fade-in. A box-gacha win plays one segment pair; otherwise the highest
			// rarity among the cards chooses the segment.
			if (GUIFader.IsEndFadeIn())
			{
				if (nsStronghold.ComStronghold.IsWinBoxGacha())
				{
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_EFFECT], (short)4, (short)5);
				}
				else
				{
					// Keeps the largest parameter-34 value. For example, cards with 1 and 3 give n
					// = 3.
					int n = 0;
					for (int i = 0; i < mGetCardCount; ++i)
					{
						if (mCardList[i].GetParam(34) > n)
						{
							n = mCardList[i].GetParam(34);
						}
					}

					// Common, uncommon, rare and any unlisted value share the low segment pair. SP
					// rare, legend, promo and UL rare share the high pair.
					switch ((nsCommon.eCardRare)n)
					{
					case nsCommon.eCardRare.eCOMMON:
					case nsCommon.eCardRare.eUN_COMMON:
					case nsCommon.eCardRare.eRARE:
					default:
						mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_EFFECT], (short)0, (short)1);
						break;
					case nsCommon.eCardRare.eSP_RARE:
					case nsCommon.eCardRare.eLEGEND:
					case nsCommon.eCardRare.ePROMO:
					case nsCommon.eCardRare.eUL_RARE:
						mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_EFFECT], (short)2, (short)3);
						break;
					}
				}

				// Next, wait for the chosen segment to finish.
				SetSequence(eSubSequence.SEQ_GET_EFFECT_ACT_WAIT);
			}
			break;
		case eSubSequence.SEQ_GET_EFFECT_ACT_WAIT:
			//エフェクトアニメーション
			if (mFlashUI.IsAnimeEnd(mAnmList[(int)eAnm.ANM_GET_EFFECT]))
			{
				//演出終わったらもう一度白い幕を被せることで
				//次のシーケンスへの移行の違和感をなくす
				GUIFader.SetColor(GUIFader.eColor.WHITE);
				// A white fade-out follows the finished effect; the fade-in in step 2 removes it
				// when the card appears.
				GUIFader.StartFadeOut();

				// From here only the idle counter runs until step 1 passes.
				SetSequence(eSubSequence.SEQ_GET_EFFECT_IDLE);
			}
			break;
		case eSubSequence.SEQ_GET_EFFECT_IDLE:
			// Only this state advances the counter, so EFFECT_DELAY counts from the end of the
			// effect.
			mEffectDelayCounter++;
			break;
		}

		//カード情報の読み込みが終わっているかどうか
		if (mCardInfoLoadStep == 0)
		{
			// Polls the character texture load for the first card's parameter 32. When it reports
			// done, the skip button is shown and enabled again.
			if (nsCommon.ComAssetBundle.ComAssetBundleContReadCharaTex(mCardList[0].GetParam(32)))
			{
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], true);
				nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SKIP], true);
				mCardInfoLoadStep = 1;
			}
		}

		if (mCardInfoLoadStep == 1)
		{
			// Proceeds after 46 idle frames or on skip. A skip can cut in while the effect is
			// still playing.
			if (mEffectDelayCounter > EFFECT_DELAY || mIsSkip)
			{
				mEffectDelayCounter = 0;
				InitGetEffectChance();

				// The rare sound plays if any card has parameter 34 of 2 or more, the same value
				// cast to eCardRare above. Otherwise the normal sound plays.
				bool tIsSR = false;
				for (int i = 0; i < mGetCardCount; ++i)
				{
					if (mCardList[i].GetParam(34) >= 2)
					{
						tIsSR = true;
						break;
					}
				}

				if (tIsSR)
				{
					nsStronghold.ComStronghold.Sound.PlaySeCardRare();
				}
				else
				{
					nsStronghold.ComStronghold.Sound.PlaySeCardNormal();
				}
				// Step 2 waits for the card renderer before the card is shown.
				mCardInfoLoadStep = 2;
			}
		}

		if (mCardInfoLoadStep == 2)
		{
			// When slot 0 reports ready, the card is rebuilt, placed at (322, 69) with card
			// priority, shown and faded in from white. The view then moves to the chance phase.
			if (mGetCardCount == 1)
			{
				if (mComCard.ComDisp2dCardContDispUpdate(0))
				{
					mComCard.ComDisp2dCardInitCharaTex(0, mCardList[0].GetParam(32));
					mComCard.ComDisp2dCardInitDispStart(0, mCardList[0], nsCommon.ComDisp2dCard.eCardSize.eSIZE1);
					mComCard.ComDisp2dCardSetPos(0, 322, 69);
					mComCard.ComDisp2dCardSetPri(0, PRI_CARD);
					mComCard.ComDisp2dCardSetDispFlg(0, true);

					GUIFader.StartFadeIn();
					SetSequence(eSequence.SEQUENCE_GET_EFFECT_CHANCE ,eSubSequence.SEQ_NONE);
				}
			}
		}
	}

	//========================================
	//１枚画面
	//========================================
	public void InitGetEffectChance()
	{
		// Hides the effect and shows the shop base frame, the rarity border and the card. It then
		// records a single-entry GetCardList with the reward's new flag and passes it to a new
		// card info panel.
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT], false);
		if(mGetCardCount==1)
		{
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], (short)15);
			ShowCardInfo(mCardList[0]);

			//獲得ガチャ対象カードリスト
			nsStronghold.ComStronghold.GetCardList = new nsStronghold.StrongholdNetId[1];
			// The entry id is set to 0; only newFlg comes from the reward.
			nsStronghold.ComStronghold.GetCardList[0].id = 0;
			nsStronghold.ComStronghold.GetCardList[0].newFlg = nsStronghold.ComStronghold.BoxGachaBuy.boxGachaRewardList[0].boxGachaCardNewFlg;

			// The info panel is created here and later destroyed by OnDrawButton.
			StrongholdCardPackOpenInfo tCardInfo = CreateCardPackOpenInfo();
			tCardInfo.SetCard(nsStronghold.ComStronghold.GetCardList[0], mCardList[0]);
		}
	}
	//----------------------------------------------------------------------------
	private StrongholdCardPackOpenInfo CreateCardPackOpenInfo()
	{
		// Instantiates the panel, initialises it with false, and gives it the 11 textures at
		// indices 0..10 of the card-pack-open resource container.
		StrongholdCardPackOpenInfo.Instance();
		StrongholdCardPackOpenInfo tCardInfo = StrongholdCardPackOpenInfo.GetComponent();
		tCardInfo.Initialize(false);
		nsResource.UnityResourceBase tResource = nsCommon.Common.GetResources().Container(UnityResources.eType.CARD_PACK_OPEN_INFO);
		List<Texture2D> tTexList = new List<Texture2D>();
		for (int j = 0; j < 11; ++j)
		{
			tTexList.Add(tResource.Data((short)j).Obj as Texture2D);
		}
		tCardInfo.SetTexture(tTexList.ToArray());

		return tCardInfo;
	}
	//----------------------------------------------------------------------------
	private void ShowCardInfo(nsCommon.Owner2Card card)
	{
		//立ち絵レアリティ
		ResetCardBg();

		//モード別初期化
		switch ((nsCommon.eCardRare)card.GetParam(34))
		{
		// Each rarity shows its own border and foil looping over frames 0-1, with texture
		// replacements on the border. SP rare, legend, promo and UL rare share tier 3. Any other
		// value shows no border, because ResetCardBg hid them all.
		case nsCommon.eCardRare.eCOMMON:
			//ボーダー表示
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_0], 0, 1);
			//箔表示
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_0], 0, 1);
			//画像差し替え
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_0], 3831, 3848);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_0], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_0], true);
			break;
		case nsCommon.eCardRare.eUN_COMMON:
			//ボーダー表示
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_1], 0, 1);
			//箔表示
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_1], 0, 1);
			//画像差し替え
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_1], 3832, 3847);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_1], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_1], true);
			break;
		case nsCommon.eCardRare.eRARE:
			//ボーダー表示
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_2], 0, 1);
			//箔表示
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_2], 0, 1);
			//画像差し替え
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_2], 3833, 3853);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_2], 3834, 3852);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_2], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_2], true);
			break;
		case nsCommon.eCardRare.eSP_RARE:
		case nsCommon.eCardRare.eLEGEND:
		case nsCommon.eCardRare.ePROMO:
		case nsCommon.eCardRare.eUL_RARE:
			//ボーダー表示
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_3], 0, 1);
			//箔表示
			mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_3], 0, 1);
			//画像差し替え
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_3], 3835, 3851);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_3], 3836, 3850);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_BG_3], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_EFFECT_FOIL_3], true);
			break;
		}

		//カード初期化
		nsCommon.Common.DebugLog(">>>>> カード初期化開始");
		// The card itself is set up after the border, in slot 0 at the same position and priority
		// as in UpdateGetEffect.
		mComCard.ComDisp2dCardInitCharaTex(0, card.GetParam(32));
		mComCard.ComDisp2dCardInitDispStart(0, card, nsCommon.ComDisp2dCard.eCardSize.eSIZE1);
		// Item cards are switched to show the HP value.
		if (mComCard.ComDisp2dCardIsItem(0))
		{
			mComCard.ComDisp2dCardSetDispUnitPower(0, nsCommon.ComDisp2dCard.eCardParamType.eHP);
		}
		mComCard.ComDisp2dCardSetPri(0, PRI_CARD);
		mComCard.ComDisp2dCardSetPos(0, 322, 69);
		mComCard.ComDisp2dCardSetDispFlg(0, true);
		nsCommon.Common.DebugLog(">>>>> カード初期化終了");
	}
	//----------------------------------------------------------------------------
	private void ResetCardBg()
	{
		// Hides only the four borders. The foil animations are left as they are.
		for (int i = (int)eAnm.ANM_GET_EFFECT_BG_0; i <= (int)eAnm.ANM_GET_EFFECT_BG_3; ++i)
		{
			mFlashUI.SetDrawFlag(mAnmList[i], false);
		}
	}
	//----------------------------------------------------------------------------
	public void OnCardMaxUpButton()
	{
		// Disables all buttons and the info panel GUI before opening the card-add dialog. The GUI
		// comes back when a later mWaitFrame countdown ends.
		nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
		StrongholdCardPackOpenInfo tCardInfo = StrongholdCardPackOpenInfo.GetComponent();
		if (tCardInfo != null)
		{
			tCardInfo.GUIEnable = false;
		}

		nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.CARD_ADD);
		SetSequence(eSequence.SEQUENCE_DIALOG, eSubSequence.SEQ_DIALOG_CARD_MAX_UP);
	}
	//----------------------------------------------------------------------------
	public void UpdateGetEffectChance()
	{
		// With CARD_INFO_DELAY 0, the condition holds on the first call, so this phase keeps the
		// card renderer updating for one frame and then moves to the result view.
		mEffectDelayCounter++;
		bool tFastForward = false;

		if (mEffectDelayCounter > CARD_INFO_DELAY || mIsSkip)
		{
			tFastForward = true;
		}

		if (mGetCardCount == 1)
		{
			mComCard.ComDisp2dCardContDispUpdate(0);
			if (tFastForward)
			{
				InitGetInfo();
				SetSequence(eSequence.SEQUENCE_GET_INFO, eSubSequence.SEQ_NONE);
			}
		}
	}

	//========================================
	// 獲得情報パネル関連
	//========================================
	public void InitGetInfo()
	{
		// For one particular reward type with both the report and pool flags at 0, the locally
		// kept card count is raised by one before the scores are set.
		if (mGetCardCount == 1)
		{
			if (nsStronghold.ComStronghold.BoxGachaBuy.boxGachaRewardList[0].boxGachaRewardType == 8 &&
				nsStronghold.ComStronghold.BoxGachaBuy.boxGachaRewardList[0].boxGachaReportFlg == 0 &&
				nsStronghold.ComStronghold.BoxGachaBuy.boxGachaRewardList[0].boxGachaCardPoolFlg == 0)
			{
				nsCommon.ComUser.ComUserSetCardNum(nsCommon.ComUser.ComUserGetCardNum() + 1);
			}
		}

		//カードストックスコア
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CARD_COUNT], nsCommon.ComUser.ComUserGetCardNum());
		// Count and max are written to both score pairs, so both show the same values.
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CARD_MAX], nsCommon.ComUser.ComUserGetCardMaxNum());
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STOK_COUNT], nsCommon.ComUser.ComUserGetCardNum());
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STOK_MAX], nsCommon.ComUser.ComUserGetCardMaxNum());

		// Clears all buttons. The win branch registers none until the rank-up dialog's OK; the
		// normal branch registers them below.
		nsStronghold.ComStronghold.Button.Init();

		//超激レア最終(演出&移動)
		if (nsStronghold.ComStronghold.BoxGachaBuy.boxGachaRewardList[0].boxGachaWinFlg != 0)
		{
			// On a win, the shop base plays another frame, skip is hidden and buttons are
			// disabled. Rank 999 and every rank other than 1 play rank-up segments 0-1, while rank
			// 1 plays 4-5.
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], (short)21);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], false);

			nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);

			if (nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaUser.boxGachaRank == 999)
			{
				//MAXランク演出
				mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_RANKUP], (short)0, (short)1);
				//以降はポップアップ内のOKタイミングで見た目状態確定
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_RANKUP], true);
			}
			else if (nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaUser.boxGachaRank != 1)
			{
				//ランクアップ演出
				mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_RANKUP], (short)0, (short)1);
				//以降はポップアップ内のOKタイミングで見た目状態確定
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_RANKUP], true);
			}
			else
			{
				//最初の演出
				mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_GET_RANKUP], (short)4, (short)5);
				//以降はポップアップ内のOKタイミングで見た目状態確定
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_RANKUP], true);
			}
		}
		else
		{
			//通常解放
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], (short)15);
			// Normal result: shows draw, return and all four scores, and registers return, draw
			// and card-max-up on the shop base.
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SKIP], false);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DRAW], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_COUNT], true);
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_MAX], true);
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STOK_COUNT], true);
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STOK_MAX], true);
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318, OnReturnButton,
				1,
				2,
				3,
				4);
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_DRAW], 3990, OnDrawButton,
				11,
				12,
				13,
				14);

			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3987, OnCardMaxUpButton,
				16,
				17,
				18,
				19);
		}
	}

	//----------------------------------------------------------------------------
	public void UpdateGetInfo()
	{
		// Card max is refreshed every frame because the card-max-up dialog can change it while
		// this view is shown.
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CARD_MAX], nsCommon.ComUser.ComUserGetCardMaxNum());

		//最終なら
		if (nsStronghold.ComStronghold.BoxGachaBuy.boxGachaRewardList[0].boxGachaWinFlg != 0)
		{
			//ランクに応じて見た目変更
			if (nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaUser.boxGachaRank == 999)
			{
				// When the rank-up animation ends, it loops frames 2-3, opens the rank-up info
				// dialog with argument 0 and shows the result UI.
				if (mFlashUI.IsAnimeEnd(mAnmList[(int)eAnm.ANM_GET_RANKUP]))
				{
					//ポップアップ表示
					mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_RANKUP], 2, 3);
					mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_RANKUP], true);

					nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.BOXGACHA_RANKUP, 0);

					//UIを表示
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], (short)15);
					mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DRAW], true);
					mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_COUNT], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_MAX], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STOK_COUNT], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STOK_MAX], true);
				}
			}
			else if (nsStronghold.ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaUser.boxGachaRank != 1)
			{
				if (mFlashUI.IsAnimeEnd(mAnmList[(int)eAnm.ANM_GET_RANKUP]))
				{
					//ポップアップ表示
					mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_RANKUP], 2, 3);
					mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_RANKUP], true);

					nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.BOXGACHA_RANKUP, 0);

					//UIを表示
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], (short)15);
					mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DRAW], true);
					mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_COUNT], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_MAX], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STOK_COUNT], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STOK_MAX], true);
				}
			}
			else
			{
				if (mFlashUI.IsAnimeEnd(mAnmList[(int)eAnm.ANM_GET_RANKUP]))
				{
					// Rank 1 loops frames 6-7 instead and opens the info dialog with argument 1.
					mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_GET_RANKUP], 6, 7);
					mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_RANKUP], true);

					nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.BOXGACHA_RANKUP, 1);

					//UIを表示
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], (short)15);
					mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DRAW], true);
					mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_COUNT], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CARD_MAX], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STOK_COUNT], true);
					mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STOK_MAX], true);
				}
			}

			// Once OK is pressed, the result buttons are registered, and a 30-frame wait
			// re-enables all buttons when it runs out.
			if(nsCommon.Common.InfoDialog.IsPressedOKButton())
			{
				nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318, OnReturnButton,
					1,
					2,
					3,
					4);
				nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_DRAW], 3990, OnDrawButton,
					11,
					12,
					13,
					14);

				nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3987, OnCardMaxUpButton,
					16,
					17,
					18,
					19);
				mWaitFrame = 30;
			}
		}

		//カード表示からの押下処理
		if(!mComCard.ComDisp2dCardContDispUpdate(0))
		{
			// Nothing below runs until slot 0 reports ready. After that, with the panel closed,
			// tapping a non-item card while all buttons are enabled updates the arrows and opens
			// the status panel.
			return;
		}
		//表示中
		if(mOpenCardStatus)
		{
			// The rank-up effect is hidden while the status panel is open.
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_GET_RANKUP], false);

			//詳細表示
			mComCard.ComDisp2dStatus2ContUpdate(0);
			// A return press recorded by OnReturnButton is consumed here, which closes the panel.
			if(mTouchReturnButton)
			{
				mTouchReturnButton= false;
				CloseCardStatus();
			}
		}
		//開いてないとき
		else
		{
			//アイテムじゃなかったら開く
			//詳細表示
			if(!mComCard.ComDisp2dCardIsItem(0) && mComCard.ComDisp2dCardChkClick1(0) == enHitState.eHIT_TOUCH &&
				nsStronghold.ComStronghold.Button.GetButtonEnableAll())
			{
				//カーソル更新が先
				UpdateCardStatusCursor(0);
				//表示
				OpenCardStatus();
			}
		}
	}
	//----------------------------------------------------------------------------
	private void UpdateCardStatusCursor(int index)
	{
		//カーソル表示
		if(index>0)
		{
			// The left arrow shows only for index above 0, and the right arrow only below
			// mGetCardCount - 1. With one card and index 0, both stay hidden.
			mComCard.ComDisp2dStatus2SetStatusAllowLDispFlg(true);
		}
		else
		{
			mComCard.ComDisp2dStatus2SetStatusAllowLDispFlg(false);
		}
		
		//カーソル表示
		if(index<mGetCardCount-1)
		{
			mComCard.ComDisp2dStatus2SetStatusAllowRDispFlg(true);
		}
		else
		{
			mComCard.ComDisp2dStatus2SetStatusAllowRDispFlg(false);
		}
	}
	//----------------------------------------------------------------------------
	public void OpenCardStatus()
	{
		// Disables the shop base, sale, draw and stock buttons but leaves return active to close
		// the panel. It also hides the info panel and the card, and requests the status view for
		// card 0.
		int index = 0;
		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		//すべてのボタン押せなくする
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SHOP_BASE], false);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SALE], false);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_DRAW], false);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_STOK], false);

		StrongholdCardPackOpenInfo tCardInfo = StrongholdCardPackOpenInfo.GetComponent();
		if (tCardInfo != null)
		{
			tCardInfo.IsVisible = false;
		}
		mComCard.ComDisp2dCardSetDispFlg(0, false);

		//カード詳細を設定.
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SALE], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DRAW], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_STOK], false);
		// Requests the status display for mCardList[0]; the sell, lock and compo options are set
		// just after.
		mComCard.ComDisp2dStatus2SetDispReq(
			true,
			mCardList[index],
			6,
			true);
		mComCard.ComDisp2dStatus2SetStatusSellButtonFlg(false);
		mComCard.ComDisp2dStatus2SetStatusRockButtonFlg(false);
		mComCard.ComDisp2dStatus2SetStatusCompoFlg(false);
		mComCard.ComDisp2dStatus2SetStatusRockFlg(true);

		// Keeps the return button at the top priority while the status view is shown.
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_RETURN], PRI_CARD_INFO_BUTTON);
		mComCard.ComDisp2dStatus2ContUpdate(0);
		// From here, UpdateGetInfo updates the panel and routes return presses to CloseCardStatus.
		mOpenCardStatus= true;
	}
	//----------------------------------------------------------------------------
	public void CloseCardStatus()
	{
		// Mirrors OpenCardStatus: removes the status view and re-enables the shop base, sale and
		// draw buttons. It shows the info panel and card again.
		int index = 0;
		nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
		mComCard.ComDisp2dStatus2SetDispReq(
			false,
			mCardList[index],
			6,
			true);

		//すべてのボタン押せるようにする
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SHOP_BASE], true);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SALE], true);
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_DRAW], true);
		// Stock stays disabled and hidden after closing, as it was during the result view.
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_STOK], false);

		StrongholdCardPackOpenInfo tCardInfo = StrongholdCardPackOpenInfo.GetComponent();
		if (tCardInfo != null)
		{
			tCardInfo.IsVisible = true;
		}
		mComCard.ComDisp2dCardSetDispFlg(0, true);

		//カードカタログボタン表示
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_DRAW], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_STOK], false);
		// Clears the flag so the next tap on the card can open the panel again.
		mOpenCardStatus= false;
	}

	//----------------------------------------------------------------------------
	//----------------------------------------------------------------------------
}
