/*
 * Runs the stronghold card-pool screen. Start builds its Flash UI layers, buttons and counters
 * once, and Update then drives a per-frame state machine that shows the card list, handles button
 * presses and waits on modal dialogs. Card data comes from the StrongholdPoolCardCtrl given to
 * Start. SetupOpenInfo copies that controller's display list and its check and lock flags into the
 * shared StrongholdCardPackOpenInfo component, and UpdateDisp refreshes counters and button states
 * from both. Button handlers open a dialog, disable input and switch mSequence; Update polls the
 * result, sends sell or take-out requests through the controller and reports back through the
 * delegates. The expected order of calls is Start, the Set…Delegate methods, Open, Update every
 * frame, and Destroy last.
 */
using nsGUI;
using nsCommon;
using nsStronghold;
using nsGATSHA;
using nsFORMATION_COMBTN;

//受け渡し用クラス
public class StrongholdPoolList
{
	/// <summary>
	/// Fetched in Start. Every layer, image swap, button frame and score call below goes through
	/// this instance.
	/// </summary>
	private FlashUI mFlashUI = null;
	/// <summary>
	/// Layer handles indexed by eAnm. When Start receives a base id, slot ANM_SHOP_BASE holds that
	/// caller-supplied handle, and Destroy passes it to ClearData along with the layers this class
	/// created.
	/// </summary>
	private int[] mAnmList = null;
	/// <summary>
	/// Score handles indexed by eScore. The first three are attached to the shop base layer and the
	/// last two to the title bar layer.
	/// </summary>
	private int[] mScoreList = null;

	/// <summary>
	/// Supplies DispList, the check and lock flags, the sell and take-out requests, and the
	/// IsWaitInstruction flag that holds the RESTART and RECV states in place.
	/// </summary>
	private StrongholdPoolCardCtrl mCardCtrl = null;

	/// <summary>
	/// Called with GlobalMenu or CardSelect when the screen ends. Update calls it without a null
	/// check, so it must be set before an END state is reached.
	/// </summary>
	public delegate void EndDelegate(enEndType _endType);
	public delegate void CancelDelegate();

	private EndDelegate mEndDelegate = null;
	/// <summary>
	/// Called once when the screen closes through the return button, after End has hidden
	/// everything. It is called without a null check.
	/// </summary>
	private CancelDelegate mCancelDelegate = null;
	/// <summary>
	/// Called after the take-out completion dialog closes.
	/// </summary>
	private CancelDelegate mTakeoutDelegate = null;
	/// <summary>
	/// Called after the sell price dialog closes, before the list is refreshed.
	/// </summary>
	private CancelDelegate mSellDelegate = null;

	/// <summary>
	/// Set by Cancel and acted on in the WAIT state, where it takes priority over every other
	/// input. End clears it.
	/// </summary>
	private bool mbCancel = false;

	/// <summary>
	/// Check and lock counts last seen in WAIT. Open sets mCheckNum to -1 so that the first WAIT
	/// comparison normally differs and pushes the component's flags into the controller.
	/// </summary>
	private int mCheckNum = 0;
	private int mLockNum = 0;

	/// <summary>
	/// Holds the component's ScrollGUI, saved by End and handed back once by the next UpdateDisp,
	/// so that reopening the list keeps that scroll object.
	/// </summary>
	private ScrollGUI mScrollGUIBuffer = null;

	/// <summary>
	/// State of the Update machine. Its default is SEQUENCE_STOP, the first member, so Update does
	/// nothing until Open is called.
	/// </summary>
	private eSequence mSequence;

	public enum enEndType
	{
		None,
		GlobalMenu,
		CardSelect
	}

	/// <summary>
	/// Dialog states wait until MenuDialog_Base.Result, the item dialog result or the sort dialog
	/// leaves its idle state. RECV states wait until mCardCtrl.IsWaitInstruction becomes false.
	/// </summary>
	enum eSequence
	{
		SEQUENCE_STOP,
		SEQUENCE_DURING,
		SEQUENCE_RESTART,
		SEQUENCE_WAIT,
		SEQUENCE_END,
		SEQUENCE_ENDTOGLOBALMENU,
		SEQUENCE_CANCEL,
		SEQUENCE_RECVSELL,
		SEQUENCE_RECVTAKEOUT,
		SEQUENCE_SELLCHECKDIALOG,
		SEQUENCE_SELLRARECHECKDIALOG,
		SEQUENCE_SELLENPTYDIALOG,
		SEQUENCE_SELLPRICEDIALOG,
		SEQUENCE_BEGIN_TAKEOUTNUMDIALOG,
		SEQUENCE_AFTER_TAKEOUTNUMDIALOG,
		SEQUENCE_TAKEOUTCHECKOVERDIALOG,
		SEQUENCE_CARDMAXDIALIG,
		SEQUENCE_CARDSORTDIALOG,
		SEQUENCE_CARDSORTDIALOG_ENDWAIT,
		SEQUENCE_CANCELRECVWAIT,
		SEQUENCE_ENDTOGLOBALMENURECVWAIT,
		SEQUENCE_GLOBALMENU,
	}

	//文字列列挙
	enum eMessage
	{
		TITLE,
		MSG_NUM
	};

	/// <summary>
	/// The order matches the creation order in Start. UpdateScore addresses the later entries as
	/// SC_CHECK_COUNT + 1 through + 4.
	/// </summary>
	enum eScore
	{
		SC_CHECK_COUNT,
		SC_CARD_COUNT,
		SC_CARD_MAX,
		SC_POOL_COUNT,
		SC_POOL_MAX,
		SC_NUM
	}
	/// <summary>
	/// Indexes mAnm, mAnimDataTbl, mImageId and mAnmList, which all run in this order. Adding a
	/// member needs a matching entry in each of the three tables.
	/// </summary>
	enum eAnm
	{
		ANM_SHOP_BASE,
		ANM_CHECK_C,
		ANM_CHECK_UC,
		ANM_CHECK_R,
		ANM_CHECK_SR,
		ANM_CHECK_UR,
		ANM_CHECK_L,
		ANM_CHECK_P,
		ANM_CHECK_AUTO_C_UC,
		ANM_TAKEOUT,
		ANM_SELL,
		ANM_TITLEBAR,
		ANM_SORT,
		ANM_RETURN,
		ANM_NUM
	}
	/// <summary>
	/// First argument that Start passes to FlashUI.SetData for each eAnm slot, in eAnm order.
	/// </summary>
	int[] mAnm =
	{
		//ANM_SHOP_BASE
		1,
		//ANM_CHECK_C
		19,
		//ANM_CHECK_UC
		19,
		//ANM_CHECK_R
		19,
		//ANM_CHECK_SR
		19,
		//ANM_CHECK_UR
		19,
		//ANM_CHECK_L,
		19,
		//ANM_CHECK_P
		19,
		//ANM_CHECK_AUTO_C_UC
		19,
		//ANM_TAKEOUT,
		19,
		//ANM_SELL,
		19,
		//ANM_TITLEBAR,
		21,
		//ANM_SORT,
		20,
		//ANM_RETURN,
		0
	};

	/// <summary>
	/// Animation data for each eAnm slot. Only the last slot, ANM_RETURN, uses the formation button
	/// data.
	/// </summary>
	static string[][] mAnimDataTbl =
	{
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		gatsha_anm_data.AnmList,
		formation_comBtn_anm_data.AnmList
	};

	/// <summary>
	/// Image id that Start passes as SetData's third argument, per eAnm slot.
	/// </summary>
	int[] mImageId =
	{
		//AINM_SHOP_BASE
		162,
		//ANM_CHECK_C
		162,
		//ANM_CHECK_UC
		162,
		//ANM_CHECK_R
		162,
		//ANM_CHECK_SR,
		162,
		//ANM_CHECK_UR,
		162,
		//ANM_CHECK_L
		162,
		//ANM_CHECK_P
		162,
		//ANM_CHECK_AUTO_C_UC
		162,
		//ANM_TAKEOUT
		162,
		//ANM_SELL
		162,
		//ANM_TITLEBAR
		162,
		//ANM_SORT
		161,
		//ANM_RETURN
		154
	};

	//レア度毎の使用ボタン
	static nsCommon.eCardRare[] mRareButtonList = new nsCommon.eCardRare[]
	{
		eCardRare.eCOMMON,
		eCardRare.eUN_COMMON,
		eCardRare.eRARE,
		eCardRare.eSP_RARE,
		eCardRare.eUL_RARE,
		eCardRare.eLEGEND,
		eCardRare.ePROMO
	};

	/// <summary>
	/// The order is shared by mRareButtonList, mRareButtonStatus and the layer and delegate arrays
	/// in SetRareButton. RARE_NUM gives the array length.
	/// </summary>
	enum eRareButton
	{
		RARE_C,
		RARE_UC,
		RARE_R,
		RARE_SR,
		RARE_UR,
		RARE_L,
		RARE_P,

		RARE_NUM,
	}

	/// <summary>
	/// Each value also selects a row of RareButtonEvent in SetRareButton: UnCheck selects 26–29,
	/// Check selects 21–24 and Disable selects 36–39.
	/// </summary>
	enum eRareStatus
	{
		UnCheck,
		Check,
		Disable,
	}
	/// <summary>
	/// Last status applied to each rarity button. The RareXAllMarking handlers read it to decide
	/// whether a click checks or unchecks. Every entry starts as UnCheck, the zero value.
	/// </summary>
	eRareStatus[] mRareButtonStatus = new eRareStatus[(int)eRareButton.RARE_NUM];

	/// <summary>
	/// -1 means no base layer is supplied, so Start creates that layer as well.
	/// </summary>
	public void Start(StrongholdPoolCardCtrl _cardCtrl)
	{
		Start(-1, _cardCtrl);
	}

	public void Start(int anim_base_id, StrongholdPoolCardCtrl _cardCtrl)
	{
		mCardCtrl = _cardCtrl;
		mFlashUI = Common.RefFlashUI();

		mAnmList = new int[(int)eAnm.ANM_NUM];

		int start = 0;
		// With a supplied id, slot 0 reuses it and creation starts at ANM_CHECK_C. For example, an
		// id of 5 gives mAnmList[0] = 5, and SetData runs for slots 1 to 13.
		if (anim_base_id != -1)
		{
			mAnmList[(int)eAnm.ANM_SHOP_BASE] = anim_base_id;
			start = (int)eAnm.ANM_CHECK_C;
		}
		for (int i = start; i < (int)eAnm.ANM_NUM; i++)
		{
			mAnmList[i] = mFlashUI.SetData(mAnm[i], mAnimDataTbl[i], mImageId[i], false);
			// Each new layer is stopped at once. The PlayAnimeOnce calls below choose the frame
			// that is shown.
			mFlashUI.StopAnime(mAnmList[i]);
		}

		// The base frame depends on how many of PROMO_COL and RARE_UR are open: 28 for both, 38
		// for one and 33 for neither. The same three-way split later chooses the card-max button's
		// values and the rarity buttons that get placed.
		if (Common.GetProgOpenNo(Common.PROG_OPEN_PROMO_COL) && Common.GetProgOpenNo(Common.PROG_OPEN_RARE_UR))
		{
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 28);
		}
		else if(Common.GetProgOpenNo(Common.PROG_OPEN_PROMO_COL) || Common.GetProgOpenNo(Common.PROG_OPEN_RARE_UR))
		{
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 38);
		}
		else
		{
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 33);
		}

		//ボタン用アニメ取得テスト.		
		int id = mAnmList[(int)eAnm.ANM_TAKEOUT];

		mFlashUI.PlayAnimeOnce(id, 0);
		// Attaches the take-out layer into the base layer at the given slot. Each button below
		// follows this pattern: play frame 0, attach, optionally swap a texture, then register
		// with AddButton.
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3965, id);

		// Registers OnTakeOut as the click handler. UpdateButtonEnable later enables or disables
		// it under the same 3989 key.
		ComStronghold.Button.AddButton(id, 3989, OnTakeOut, 1, 2, 3, 4);

		//ボタン用アニメ取得テスト.		
		int id_sell = mAnmList[(int)eAnm.ANM_SELL];

		mFlashUI.PlayAnimeOnce(id_sell, 0);
		mFlashUI.ReplaceImageTex(id_sell, 3940, 4012);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3970, id_sell);

		ComStronghold.Button.AddButton(id_sell, 3989, OnSell, 1, 2, 3, 4);

		//ボタン用アニメ取得テスト.	
		int idRareC = mAnmList[(int)eAnm.ANM_CHECK_C];

		mFlashUI.PlayAnimeOnce(idRareC, 0);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4066, idRareC);
		mFlashUI.ReplaceImageTex(idRareC, 4056, 4056);

		// Rarity buttons start registered with 21–24, the same values SetRareButton uses for the
		// Check status, so the first click marks cards.
		ComStronghold.Button.AddButton(idRareC, 3990, RareCAllMarking, 21, 22, 23, 24);

		//ボタン用アニメ取得テスト.	
		int idRareUC = mAnmList[(int)eAnm.ANM_CHECK_UC];

		mFlashUI.PlayAnimeOnce(idRareUC, 0);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4067, idRareUC);
		mFlashUI.ReplaceImageTex(idRareUC, 4056, 4058);

		ComStronghold.Button.AddButton(idRareUC, 3990, RareUCAllMarking, 21, 22, 23, 24);

		//ボタン用アニメ取得テスト.	
		int idRareR = mAnmList[(int)eAnm.ANM_CHECK_R];

		mFlashUI.PlayAnimeOnce(idRareR, 0);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4068, idRareR);
		mFlashUI.ReplaceImageTex(idRareR, 4056, 4060);

		ComStronghold.Button.AddButton(idRareR, 3990, RareRAllMarking, 21, 22, 23, 24);

		//ボタン用アニメ取得テスト.	
		int idRareSR = mAnmList[(int)eAnm.ANM_CHECK_SR];

		mFlashUI.PlayAnimeOnce(idRareSR, 0);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4069, idRareSR);
		mFlashUI.ReplaceImageTex(idRareSR, 4056, 4059);

		ComStronghold.Button.AddButton(idRareSR, 3990, RareSRAllMarking, 21, 22, 23, 24);

		// With both flags open, UR, L and P are all placed at slots 4070, 4082 and 4083. In the
		// branches below, a closed rarity's layer is hidden, and the remaining buttons move up
		// into the earlier slots.
		if (Common.GetProgOpenNo(Common.PROG_OPEN_PROMO_COL) && Common.GetProgOpenNo(Common.PROG_OPEN_RARE_UR))
		{
			//UR
			int idRareUR = mAnmList[(int)eAnm.ANM_CHECK_UR];

			mFlashUI.PlayAnimeOnce(idRareUR, 0);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4070, idRareUR);
			mFlashUI.ReplaceImageTex(idRareUR, 4056, 4081);

			ComStronghold.Button.AddButton(idRareUR, 3990, RareURAllMarking, 21, 22, 23, 24);

			//L
			int idRareL = mAnmList[(int)eAnm.ANM_CHECK_L];

			mFlashUI.PlayAnimeOnce(idRareL, 0);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4082, idRareL);
			mFlashUI.ReplaceImageTex(idRareL, 4056, 4055);

			ComStronghold.Button.AddButton(idRareL, 3990, RareLAllMarking, 21, 22, 23, 24);

			//P
			int idRareP = mAnmList[(int)eAnm.ANM_CHECK_P];

			mFlashUI.PlayAnimeOnce(idRareP, 0);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4083, idRareP);
			mFlashUI.ReplaceImageTex(idRareP, 4056, 4084);

			ComStronghold.Button.AddButton(idRareP, 3990, RarePAllMarking, 21, 22, 23, 24);
		}
		else if (Common.GetProgOpenNo(Common.PROG_OPEN_PROMO_COL))
		{
			//UR
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_CHECK_UR], false);

			//L
			int idRareL = mAnmList[(int)eAnm.ANM_CHECK_L];

			// With only PROMO_COL open, L takes slot 4070, which UR would otherwise use, and P
			// moves to 4082.
			mFlashUI.PlayAnimeOnce(idRareL, 0);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4070, idRareL);
			mFlashUI.ReplaceImageTex(idRareL, 4056, 4055);

			ComStronghold.Button.AddButton(idRareL, 3990, RareLAllMarking, 21, 22, 23, 24);

			//P
			int idRareP = mAnmList[(int)eAnm.ANM_CHECK_P];

			mFlashUI.PlayAnimeOnce(idRareP, 0);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4082, idRareP);
			mFlashUI.ReplaceImageTex(idRareP, 4056, 4084);

			ComStronghold.Button.AddButton(idRareP, 3990, RarePAllMarking, 21, 22, 23, 24);
		}
		else if (Common.GetProgOpenNo(Common.PROG_OPEN_RARE_UR))
		{
			//P
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_CHECK_P], false);

			//UR
			int idRareUR = mAnmList[(int)eAnm.ANM_CHECK_UR];

			// With only RARE_UR open, the P layer was hidden above. UR and L keep slots 4070 and
			// 4082.
			mFlashUI.PlayAnimeOnce(idRareUR, 0);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4070, idRareUR);
			mFlashUI.ReplaceImageTex(idRareUR, 4056, 4081);

			ComStronghold.Button.AddButton(idRareUR, 3990, RareURAllMarking, 21, 22, 23, 24);

			//L
			int idRareL = mAnmList[(int)eAnm.ANM_CHECK_L];

			mFlashUI.PlayAnimeOnce(idRareL, 0);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4082, idRareL);
			mFlashUI.ReplaceImageTex(idRareL, 4056, 4055);

			ComStronghold.Button.AddButton(idRareL, 3990, RareLAllMarking, 21, 22, 23, 24);
		}
		else
		{
			//URとP
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_CHECK_UR], false);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_CHECK_P], false);

			//L
			int idRareL = mAnmList[(int)eAnm.ANM_CHECK_L];

			// With neither flag open, UR and P are both hidden and L alone takes slot 4070.
			mFlashUI.PlayAnimeOnce(idRareL, 0);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4070, idRareL);
			mFlashUI.ReplaceImageTex(idRareL, 4056, 4055);

			ComStronghold.Button.AddButton(idRareL, 3990, RareLAllMarking, 21, 22, 23, 24);
		}
		//範囲用
		int idRareUCC = mAnmList[(int)eAnm.ANM_CHECK_AUTO_C_UC];

		// The C/UC auto-check button starts at frame 40 with values 41–44. UpdateButtonEnable
		// re-registers it with 41–44 or 51–54 depending on whether any card qualifies.
		mFlashUI.PlayAnimeOnce(idRareUCC, 40);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4094, idRareUCC);

		ComStronghold.Button.AddButton(idRareUCC, 3990, RareC_UC_RestFullCheck, 41, 42, 43, 44);

		//ソートボタン
		int id_Sort = mAnmList[(int)eAnm.ANM_SORT];

		mFlashUI.PlayAnimeOnce(id_Sort, 0);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 4061, id_Sort);

		ComStronghold.Button.AddButton(id_Sort, 3990, OnSort, 1, 2, 3, 4);

		//CardMax上げるボタン
		if (Common.GetProgOpenNo(Common.PROG_OPEN_PROMO_COL) && Common.GetProgOpenNo(Common.PROG_OPEN_RARE_UR))
		{
			// The card-max button is registered on the base layer itself rather than on a child
			// layer, so enabling or disabling ANM_SHOP_BASE switches this button.
			int id_urlCardUp = mAnmList[(int)eAnm.ANM_SHOP_BASE];

			ComStronghold.Button.AddButton(id_urlCardUp, 3987, OnCardMaxUp, 29, 30, 31, 32);
		}
		else if (Common.GetProgOpenNo(Common.PROG_OPEN_PROMO_COL) || Common.GetProgOpenNo(Common.PROG_OPEN_RARE_UR))
		{
			int id_urlCardUp = mAnmList[(int)eAnm.ANM_SHOP_BASE];

			ComStronghold.Button.AddButton(id_urlCardUp, 3987, OnCardMaxUp, 39, 40, 41, 42);
		}
		else
		{
			int id_urlCardUp = mAnmList[(int)eAnm.ANM_SHOP_BASE];

			ComStronghold.Button.AddButton(id_urlCardUp, 3987, OnCardMaxUp, 34, 35, 36, 37);
		}
		//戻るボタン
		int id_return = mAnmList[(int)eAnm.ANM_RETURN];

		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3964, id_return);

		ComStronghold.Button.AddButton(id_return, 3318, OnReturnButton, 1, 2, 3, 4);

		//タイトルバー
		int id_title = mAnmList[(int)eAnm.ANM_TITLEBAR];
		mFlashUI.PlayAnimeOnce(id_title, 2);

		mScoreList = new int[(int)eScore.SC_NUM];

		int Sc_index = 0;


		// The creation order must follow eScore: check count, card count and card max on the base
		// layer, then pool count and pool max on the title bar.
		mScoreList[Sc_index] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3981, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[Sc_index], 16);
		mFlashUI.SetScoreSide(mScoreList[Sc_index], 1);
		Sc_index++;
		mScoreList[Sc_index] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3961, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[Sc_index], 16);

		Sc_index++;
		mScoreList[Sc_index] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3962, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[Sc_index], 12);
		mFlashUI.SetScoreSide(mScoreList[Sc_index], 0);

		Sc_index++;
		//タイトルバー
		mScoreList[Sc_index] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_TITLEBAR], 4071, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[Sc_index], 16);

		Sc_index++;

		mScoreList[Sc_index] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_TITLEBAR], 4072, 0);
		mFlashUI.SetScoreSpaceSize(mScoreList[Sc_index], 12);
		mFlashUI.SetScoreSide(mScoreList[Sc_index], 0);
	}

	public void Setup()
	{
	}

	/// <summary>
	/// Resets the screen so the next Update rebuilds the list and display. Start must already have
	/// run.
	/// </summary>
	public void Open()
	{
		mCheckNum = -1;
		mbCancel = false;
		mSequence = eSequence.SEQUENCE_RESTART;
	}

	void UpdateDisp()
	{
		// Shows the list, restores any saved ScrollGUI, picks the card display mode from the first
		// sort key, and then refreshes scores and buttons.
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();

		comp.GUIEnable = true;
		comp.IsVisible = true;
		if (mScrollGUIBuffer != null)
		{
			comp.ScrollGUI = mScrollGUIBuffer;
			mScrollGUIBuffer = null;
		}
		int player_idx = 0;
		nsCommon.eCardSort1 sort1 = (nsCommon.eCardSort1)DeckManagerSortDialog.GetSort1(player_idx, ComOption.GetCardSortType1(player_idx));

		// Potential sorts show CARDPOTENTIAL, order sorts show CARDORDER, and every other key,
		// including class filters, shows CARDARM.
		switch (sort1)
		{
			case eCardSort1.ePOT_LEVEL:
			case eCardSort1.ePOT_NO:
				{
					comp.DispType = StrongholdCardPackOpenInfo.eDispType.CARDPOTENTIAL;
				}
				break;
			case eCardSort1.eORDER_LEVEL:
			case eCardSort1.eORDER_NO:
				{
					comp.DispType = StrongholdCardPackOpenInfo.eDispType.CARDORDER;
				}
				break;
			default:
				{
					comp.DispType = StrongholdCardPackOpenInfo.eDispType.CARDARM;
				}
				break;
		}

		// The rarity and auto-check layers are not made visible here. SetRareButton and
		// UpdateButtonEnable turn them on as they configure those buttons.
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SHOP_BASE], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TAKEOUT], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SELL], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TITLEBAR], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SORT], true);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);

		UpdateScore();
		UpdateButtonEnable();
	}

	/// <summary>
	/// Always updates card count, card max, pool count and pool capacity. The check counter is
	/// shown only when GetCheckMarkNum returns something other than -1; otherwise it is zeroed and
	/// hidden.
	/// </summary>
	private void UpdateScore()
	{
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();

		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CHECK_COUNT + 1], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CHECK_COUNT + 2], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CHECK_COUNT + 3], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CHECK_COUNT + 4], true);

		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CHECK_COUNT + 1], ComUser.ComUserGetCardNum());
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CHECK_COUNT + 2], ComUser.ComUserGetCardMaxNum());
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CHECK_COUNT + 3], ComStronghold.PoolNum.count);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CHECK_COUNT + 4], ComStronghold.PoolNum.capacity);

		int checkNum = comp.GetCheckMarkNum();
		if (checkNum != -1)
		{
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CHECK_COUNT], checkNum);
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CHECK_COUNT], true);
		}
		else
		{
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_CHECK_COUNT], 0);
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_CHECK_COUNT], false);
		}

	}

	/// <summary>
	/// Recomputes every button's enabled state and images from the card counts and the display
	/// list's flags. restNum is the number of free card slots, for example 100 max − 95 held = 5.
	/// </summary>
	private void UpdateButtonEnable()
	{
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();

		int cardNum = ComUser.ComUserGetCardNum();
		int cardMaxNum = ComUser.ComUserGetCardMaxNum();
		int restNum = cardMaxNum - cardNum;
		int CheckNum = comp.GetCheckMarkNum();
		// Per-rarity button states are recomputed only when the component reports a check count,
		// not -1.
		if (CheckNum != -1)
		{
			//レア全解除
			eRareButton[] eList = (eRareButton[])System.Enum.GetValues(typeof(eRareButton));

			//レア度毎の一括解除ボタンの表示切替
			for (int i = 0; i < (int)eRareButton.RARE_NUM; i++)
			{
				bool exist = false;
				bool AllCheck = false;
				bool Lock = false;

				// Scans cards of rarity i. Lock becomes true when any such card is unlocked. At
				// the first checked card, exist and AllCheck are set and j is reset so the scan
				// restarts from the top, this time clearing AllCheck for any card that is neither
				// checked nor locked. For example, with card A unchecked and unlocked and card B
				// checked, the restart finds A and AllCheck ends false.
				for (int j = 0; j < mCardCtrl.DispList.Count; ++j)
				{
					Owner2Card owner2card = mCardCtrl.DispList[j].Owner2Card;
					if (owner2card.GetParam(34) != (int)mRareButtonList[i])
					{
						continue;
					}

					//全ロック.
					if (mCardCtrl.DispList[j].IsLock == false)
					{
						Lock = true;
					}

					if (exist)
					{
						if ((mCardCtrl.DispList[j].IsCheck == false) && (mCardCtrl.DispList[j].IsLock == false))
						{
							AllCheck = false;
						}
					}
					else if (mCardCtrl.DispList[j].IsCheck)
					{
						exist = true;
						AllCheck = true;
						j = -1;
					}
				}

				// If all cards are checked, the button offers uncheck. Otherwise, if any card is
				// unlocked, it offers check. If the rarity has no cards, or all its cards are
				// locked, the button is disabled.
				if (AllCheck)
				{
					SetRareButton(eList[i], eRareStatus.UnCheck);
				}
				else if (Lock)
				{
					SetRareButton(eList[i], eRareStatus.Check);
				}
				else
				{
					SetRareButton(eList[i], eRareStatus.Disable);
				}
			}
		}

		bool cl = false;

		// cl is set only while free slots exceed the check count, and only if some card of rarity
		// value 0 or 1 is unlocked, unchecked and has a GetParam(33) other than ePUBLIC. For
		// example, 5 free slots with 5 checked skips the scan, and the button is disabled.
		if (CheckNum < restNum)
		{
			for (int i = 0; i < mCardCtrl.DispList.Count; ++i)
			{
				Owner2Card owner2card = mCardCtrl.DispList[i].Owner2Card;
				if (owner2card.GetParam(34) != 0 && owner2card.GetParam(34) != 1)
				{
					continue;
				}

				//全ロック.
				if (mCardCtrl.DispList[i].IsLock)
				{
					continue;
				}

				if (mCardCtrl.DispList[i].IsCheck)
				{
					continue;
				}

				eUnitArm leader = (eUnitArm)(short)owner2card.GetParam(33);
				if (leader == eUnitArm.ePUBLIC)
				{
					continue;
				}

				cl = true;
				break;
			}
		}
		if (cl)
		{
			// Re-registering swaps the button's values, 41–44 when usable and 51–54 when not,
			// together with the enable flag.
			ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_CHECK_AUTO_C_UC], 3990, RareC_UC_RestFullCheck, 41, 42, 43, 44);
			ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CHECK_AUTO_C_UC], 3990, true);
		}
		else
		{
			ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_CHECK_AUTO_C_UC], 3990, RareC_UC_RestFullCheck, 51, 52, 53, 54);
			ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CHECK_AUTO_C_UC], 3990, false);

		}
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_CHECK_AUTO_C_UC], true);

		int anm_takeout = mAnmList[(int)eAnm.ANM_TAKEOUT];
		// Take-out is enabled when the free slots cover the checked cards, and its texture changes
		// to match. For example, 3 free slots with 4 checked gives the disabled image.
		if (restNum >= CheckNum)
		{
			mFlashUI.ReplaceImageTex(anm_takeout, 3940, 4054);
			ComStronghold.Button.SetButtonEnable(anm_takeout, 3989, true);
		}
		else
		{
			mFlashUI.ReplaceImageTex(anm_takeout, 3940, 4080);
			ComStronghold.Button.SetButtonEnable(anm_takeout, 3989, false);
		}
		//ボタンのイネーブル切り替え
		int anm_sell = mAnmList[(int)eAnm.ANM_SELL];
		// Sell, return and the card-max button on the base layer are enabled here unconditionally.
		ComStronghold.Button.SetButtonEnable(anm_sell, true);
		//戻るボタンのイネーブル切り替え
		int anm_Sort = mAnmList[(int)eAnm.ANM_RETURN];
		ComStronghold.Button.SetButtonEnable(anm_Sort, true);

		//CardMaxボタンのイネーブル切り替え
		int anm_urLCardUp = mAnmList[(int)eAnm.ANM_SHOP_BASE];
		ComStronghold.Button.SetButtonEnable(anm_urLCardUp, true);

		int sort_type;
		bool sort_only;
		int player_idx = 0;
		eCardSort1 eType = (eCardSort1)DeckManagerSortDialog.GetSort1(player_idx, ComOption.GetCardSortType1(player_idx));
		eCardSort2 eOrder = (eCardSort2)ComOption.GetCardSortType2(player_idx);
		int anm_sort = mAnmList[(int)eAnm.ANM_SORT];
		int button_delegate = 3990;
		ComStronghold.Button.SetButtonEnable(anm_sort, button_delegate, true);
		// The sort button's texture follows the first sort key. Class and category keys set
		// sort_only, which selects the other pair of order images. An unlisted key returns early
		// after the button was already enabled, leaving its images unchanged.
		switch (eType)
		{
			case eCardSort1.eTOTAL_POW: sort_type = 3902; sort_only = false; break;
			case eCardSort1.eRARE: sort_type = 3904; sort_only = false; break;
			case eCardSort1.eCLASS: sort_type = 3906; sort_only = false; break;

			case eCardSort1.eCARD_LEVEL: sort_type = 3908; sort_only = false; break;
			case eCardSort1.eORDER_LEVEL: sort_type = 3910; sort_only = false; break;

			case eCardSort1.ePOT_LEVEL: sort_type = 3912; sort_only = false; break;

			case eCardSort1.eCOST: sort_type = 3914; sort_only = false; break;
			case eCardSort1.eCARD_GET: sort_type = 3916; sort_only = false; break;
			case eCardSort1.eORDER_NO: sort_type = 3920; sort_only = false; break;

			case eCardSort1.ePOT_NO: sort_type = 3922; sort_only = false; break;

			case eCardSort1.ePUBLIC: sort_type = 3890; sort_only = true; break;

			case eCardSort1.eSCOUT: sort_type = 3874; sort_only = true; break;
			case eCardSort1.eTROOPER: sort_type = 3870; sort_only = true; break;
			case eCardSort1.eLANCER: sort_type = 3872; sort_only = true; break;
			case eCardSort1.eENGINEER: sort_type = 3886; sort_only = true; break;
			case eCardSort1.eARMORTECH: sort_type = 3878; sort_only = true; break;
			case eCardSort1.eSNIPER: sort_type = 3884; sort_only = true; break;
			case eCardSort1.eFENCER: sort_type = 3880; sort_only = true; break;
			case eCardSort1.eTANK: sort_type = 3888; sort_only = true; break;
			case eCardSort1.eHEAVYARMOR: sort_type = 3927; sort_only = true; break;

			case eCardSort1.eV2: sort_type = 3926; sort_only = true; break;
			case eCardSort1.eSUPPORTER: sort_type = 3930; sort_only = true; break;

			default:
				return;
		}

		mFlashUI.ReplaceImageTex(anm_sort, 3902, sort_type);
		ComStronghold.Button.AddButton(anm_sort, button_delegate, OnSort, 1, 2, 3, 4);

		if (sort_only)
		{
			UpdateSortOrderButton_Onry(anm_sort, eOrder);
		}
		else
		{
			UpdateSortOrderButton_Asc(anm_sort, eOrder);
		}
	}

	/// <summary>
	/// Applies a status to one rarity button: its values, visibility, enable flag and stored
	/// status. P is skipped while PROMO_COL is closed, and UR while RARE_UR is closed, because
	/// Start hid those layers.
	/// </summary>
	void SetRareButton(eRareButton _button, eRareStatus _status)
	{
		if (Common.GetProgOpenNo(Common.PROG_OPEN_PROMO_COL) == false)
		{
			if (_button == eRareButton.RARE_P)
			{
				return;
			}
		}
		if (Common.GetProgOpenNo(Common.PROG_OPEN_RARE_UR) == false)
		{
			if (_button == eRareButton.RARE_UR)
			{
				return;
			}
		}

		eAnm[] assignAnmList = new eAnm[]
		{
			eAnm.ANM_CHECK_C,
			eAnm.ANM_CHECK_UC,
			eAnm.ANM_CHECK_R,
			eAnm.ANM_CHECK_SR,
			eAnm.ANM_CHECK_UR,
			eAnm.ANM_CHECK_L,
			eAnm.ANM_CHECK_P
		};
		//レア度毎の一括解除ボタンの状態
		short[][] RareButtonEvent = new short[][]
            {
                new short[]{ 26, 27, 28, 29 },
                new short[]{ 21, 22, 23, 24 },
                new short[]{ 36, 37, 38, 39 },
            };

		StrongholdButton.ButtonDelegate[] mdel = new StrongholdButton.ButtonDelegate[]
		{
			RareCAllMarking,
			RareUCAllMarking,
			RareRAllMarking,
			RareSRAllMarking,
			RareURAllMarking,
			RareLAllMarking,
			RarePAllMarking,
		};

		// _button indexes both assignAnmList and mdel, which follow eRareButton order.
		int anm = mAnmList[(int)assignAnmList[(int)_button]];

		ComStronghold.Button.AddButton(
			anm,
			3990,
			mdel[(int)_button],
			RareButtonEvent[(int)_status][0],
			RareButtonEvent[(int)_status][1],
			RareButtonEvent[(int)_status][2],
			RareButtonEvent[(int)_status][3]
			);

		mFlashUI.SetDrawFlag(anm, true);
		switch (_status)
		{
			case eRareStatus.Check:
			case eRareStatus.UnCheck:
				ComStronghold.Button.SetButtonEnable(anm, 3990, true);
				break;
			case eRareStatus.Disable:
				ComStronghold.Button.SetButtonEnable(anm, 3990, false);
				break;
		}
		// The stored status is what the matching RareXAllMarking handler reads on the next click.
		mRareButtonStatus[(int)_button] = _status;
	}

	/// <summary>
	/// Order image for the regular sort keys: eASC uses texture 3867, and every other order uses
	/// 3863.
	/// </summary>
	private void UpdateSortOrderButton_Asc(int _anim_id, nsCommon.eCardSort2 _sort)
	{
		switch (_sort)
		{
			case nsCommon.eCardSort2.eASC:
				{
					mFlashUI.ReplaceImageTex(_anim_id, 3867, 3867);
				}
				break;

			default:
				{
					mFlashUI.ReplaceImageTex(_anim_id, 3867, 3863);
				}
				break;
		}
	}

	/// <summary>
	/// Order image for the class and category keys: eASC uses texture 3866, and every other order
	/// uses 3865.
	/// </summary>
	private void UpdateSortOrderButton_Onry(int _anim_id, nsCommon.eCardSort2 _sort)
	{
		switch (_sort)
		{
			case nsCommon.eCardSort2.eASC:
				{
					mFlashUI.ReplaceImageTex(_anim_id, 3867, 3866);
				}
				break;

			default:
				{
					mFlashUI.ReplaceImageTex(_anim_id, 3867, 3865);
				}
				break;
		}
	}


	/// <summary>
	/// Releases every score and layer handle. The null checks let it run even if Start never ran.
	/// STOP makes any later Update idle.
	/// </summary>
	public void Destroy()
	{
		if (mScoreList != null)
		{
			for (int i = 0; i < mScoreList.Length; i++)
			{
				mFlashUI.ClearScoreData(mScoreList[i]);
			}
		}

		if (mAnmList != null)
		{
			for (int i = 0; i < mAnmList.Length; i++)
			{
				mFlashUI.ClearData(mAnmList[i]);
			}
		}

		mSequence = eSequence.SEQUENCE_STOP;
	}

	/// <summary>
	/// Only sets a flag. The WAIT state acts on it on its next frame.
	/// </summary>
	public void Cancel()
	{
		mbCancel = true;
	}

	/// <summary>
	/// Advances the screen's state machine by one step. It must be called every frame after Open.
	/// </summary>
	public void Update()
	{
		switch (mSequence)
		{
			case eSequence.SEQUENCE_STOP:
				break;

			case eSequence.SEQUENCE_DURING:
			case eSequence.SEQUENCE_RESTART:
				{
					// Stays in this state while the controller is still waiting. Afterwards it
					// rebuilds the component list, refreshes the display and enters WAIT.
					if (mCardCtrl.IsWaitInstruction == true) break;

					SetupOpenInfo();
					UpdateDisp();
					mSequence = eSequence.SEQUENCE_WAIT;
				}
				break;

			case eSequence.SEQUENCE_WAIT:
				{
					StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();

					// Priority order: cancel, then a selected bar, then the global menu, then
					// change detection.
					if (mbCancel)
					{
						mSequence = eSequence.SEQUENCE_CANCEL;
					}
					else if (comp.SelectBarIndex != -1)
					{
						mSequence = eSequence.SEQUENCE_END;
					}
					else if (Common.ChkGMenu())
					{
						Common.SetGMenuUse(true, StrongholdCardPool.s_GMenuScene);
						StartGlobalMenu();
					}
					else
					{
						Common.SetGMenuUse(true, StrongholdCardPool.s_GMenuScene);
						int ckmk = comp.GetCheckMarkNum();
						int lkmk = comp.GetLockMarkNum();
						// Only when the check or lock count differs are the component's flag lists
						// copied back into the controller and the display rebuilt, so an idle
						// frame does no work.
						if (mCheckNum != ckmk || mLockNum != lkmk)
						{
							mCheckNum = ckmk;
							mLockNum = lkmk;
							mCardCtrl.setDispCardCheckFlg(comp.CheckList);
							mCardCtrl.setDispCardLockFlg(comp.LockList);
							UpdateDisp();
						}
					}
				}
				break;

			case eSequence.SEQUENCE_END:
			case eSequence.SEQUENCE_ENDTOGLOBALMENU:
				{
					// End hides the UI and saves the ScrollGUI before the delegate runs.
					End();

					// mSequence still holds the END state that was entered, because it is reset to
					// STOP only after the delegate returns.
					if (mSequence == eSequence.SEQUENCE_ENDTOGLOBALMENU)
					{
						mEndDelegate(enEndType.GlobalMenu);
					}
					else
					{
						mEndDelegate(enEndType.CardSelect);
					}

					mSequence = eSequence.SEQUENCE_STOP;
				}
				break;

			case eSequence.SEQUENCE_CANCELRECVWAIT:
				break;

			case eSequence.SEQUENCE_CANCEL:
				End();
				// STOP is set before the delegate, so a delegate that calls Open leaves the
				// machine in RESTART.
				mSequence = eSequence.SEQUENCE_STOP;
				mCancelDelegate();
				break;

			// Runs once the sell reply has arrived. It rebuilds the list and shows
			// mCardCtrl.SellPrice, and SellPriceDialog moves the state on, so this runs only once.
			case eSequence.SEQUENCE_RECVSELL:
				{
					if (mCardCtrl.IsWaitInstruction == true) break;

					SetupOpenInfo();
					UpdateDisp();
					SellPriceDialog(mCardCtrl.SellPrice);
				}
				break;

			// Same pattern for take-out: rebuild, then report mCardCtrl.TakeOutNum in the
			// completion dialog.
			case eSequence.SEQUENCE_RECVTAKEOUT:
				{
					if (mCardCtrl.IsWaitInstruction == true) break;

					SetupOpenInfo();
					UpdateDisp();
					AfterTakeOutCardNumDialog(mCardCtrl.TakeOutNum);
				}
				break;

			//持ち帰り枚数
			case eSequence.SEQUENCE_BEGIN_TAKEOUTNUMDIALOG:
				{
					// YES sends the take-out and moves to RECVTAKEOUT. Any other result re-enables
					// input and returns to WAIT.
					if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
					{
						if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
						{
							SendTakeOutCard();
						}
						else
						{
							EnableAllButton();
							UpdateDisp();
							mSequence = eSequence.SEQUENCE_WAIT;
						}
					}
				}
				break;

			//持ち帰り完了
			case eSequence.SEQUENCE_AFTER_TAKEOUTNUMDIALOG:
				{
					// Any button closes the completion dialog. The take-out delegate is called
					// here, after the dialog rather than when the reply arrives.
					if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
					{
						EnableAllButton();
						mTakeoutDelegate();
						mSequence = eSequence.SEQUENCE_WAIT;
					}
				}
				break;

			//レア度高売却チェックダイアログ
			case eSequence.SEQUENCE_SELLRARECHECKDIALOG:
			// Both sell confirmations are handled the same way. YES sends the checked cards for
			// sale and waits in RECVSELL.
			case eSequence.SEQUENCE_SELLCHECKDIALOG:
				{
					if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
					{
						if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
						{
							mCardCtrl.SendSellCheckCard();
							mSequence = eSequence.SEQUENCE_RECVSELL;
						}
						else
						{
							EnableAllButton();
							UpdateDisp();
							mSequence = eSequence.SEQUENCE_WAIT;
						}
					}
				}
				break;

			case eSequence.SEQUENCE_TAKEOUTCHECKOVERDIALOG:
			// Informational dialogs with a single OK. Any result restores input and returns to
			// WAIT.
			case eSequence.SEQUENCE_SELLENPTYDIALOG:
				{
					if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
					{
						EnableAllButton();
						UpdateDisp();
						mSequence = eSequence.SEQUENCE_WAIT;
					}
				}
				break;

			case eSequence.SEQUENCE_SELLPRICEDIALOG:
				{
					if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
					{
						// The sell delegate runs before the display refresh.
						mSellDelegate();
						EnableAllButton();
						UpdateDisp();
						mSequence = eSequence.SEQUENCE_WAIT;
					}
				}
				break;

			case eSequence.SEQUENCE_CARDMAXDIALIG:
				{
					// Any result other than NONE from the card-max item dialog re-enables input,
					// refreshes and returns to WAIT.
					if (ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.NONE)
					{
						EnableAllButton();
						UpdateDisp();
						if (ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE)
						{
							mSequence = eSequence.SEQUENCE_WAIT;
						}
						else
						{
							mSequence = eSequence.SEQUENCE_WAIT;
						}
					}
				}
				break;
			case eSequence.SEQUENCE_CARDSORTDIALOG:
				{
					// The sort dialog's end is observed here, and the re-sort runs in the
					// following state on the next frame.
					if (DeckManagerSortDialog.CheckDialogEnd())
					{
						mSequence = eSequence.SEQUENCE_CARDSORTDIALOG_ENDWAIT;
					}
				}
				break;
			case eSequence.SEQUENCE_CARDSORTDIALOG_ENDWAIT:
				{
					EnableAllButton();
					// Sort re-sorts the controller and rebuilds the component list before
					// UpdateDisp reads it.
					Sort();
					UpdateDisp();
					mSequence = eSequence.SEQUENCE_WAIT;
				}
				break;
			case eSequence.SEQUENCE_GLOBALMENU:
				{
					Common.SetGMenuUse(true, StrongholdCardPool.s_GMenuScene);
					// If the menu has closed, the screen resumes. If the menu is waiting for the
					// next scene, the screen ends through ENDTOGLOBALMENU.
					if (!Common.ChkGMenu())
					{
						EnableAllButton();
						UpdateDisp();
						mSequence = eSequence.SEQUENCE_WAIT;
					}
					else if (Common.ChkGMenuNextSceneWait())
					{
						mSequence = eSequence.SEQUENCE_ENDTOGLOBALMENU;
					}
				}
				break;
		}
	}

	public void OnGUI()
	{
		if (mSequence != eSequence.SEQUENCE_WAIT) return;
	}

	/// <summary>
	/// Hides the list, every counter and every layer, and disables every button. Start must have
	/// run, since mScoreList and mAnmList are read without null checks. It also saves ScrollGUI for
	/// the next UpdateDisp.
	/// </summary>
	private void End()
	{
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();

		comp.GUIEnable = false;
		comp.IsVisible = false;

		for (int i = 0; i < mScoreList.Length; i++)
		{
			mFlashUI.SetScoreDrawFlag(mScoreList[i], false);
		}

		for (int i = 0; i < (int)eAnm.ANM_NUM; i++)
		{
			mFlashUI.SetDrawFlag(mAnmList[i], false);
		}
		mbCancel = false;

		DisableAllButton();

		mScrollGUIBuffer = comp.ScrollGUI;
	}

	/// <summary>
	/// Turns off the component's GUI and every button, including the card-max button on the base
	/// layer, while a dialog or menu is open.
	/// </summary>
	public void DisableAllButton()
	{
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();

		comp.GUIEnable = false;
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CHECK_C], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CHECK_UC], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CHECK_R], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CHECK_SR], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CHECK_P], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CHECK_L], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CHECK_UR], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SORT], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SHOP_BASE], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_TAKEOUT], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SELL], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_RETURN], false);
		ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CHECK_AUTO_C_UC], false);
	}

	/// <summary>
	/// Re-enables only the component's GUI. Buttons come back through UpdateDisp's
	/// UpdateButtonEnable, which most callers run right after.
	/// </summary>
	public void EnableAllButton()
	{
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();
		comp.GUIEnable = true;
	}

	/// <summary>
	/// Always returns true. The result is handled later by the RECVTAKEOUT state.
	/// </summary>
	public bool SendTakeOutCard()
	{
		mCardCtrl.SendTakeOutCheckCard();
		mSequence = eSequence.SEQUENCE_RECVTAKEOUT;

		return true;
	}
	private void RareCAllMarking()
	{
		// Rarity index 0. A stored Check marks every card of that rarity in both the component and
		// the controller, UnCheck clears them, and Disable does nothing. WAIT then sees the
		// changed count and refreshes the buttons.
		ComStronghold.Sound.PlaySeCheckBox();
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();
		int _idx = 0;
		switch (mRareButtonStatus[(int)eRareButton.RARE_C])
		{
			case eRareStatus.Check:
				comp.SetCheckMarkFromRarity(_idx, true);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, true);
				break;
			case eRareStatus.UnCheck:
				comp.SetCheckMarkFromRarity(_idx, false);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, false);
				break;
			case eRareStatus.Disable:
				break;
		}
	}
	private void RareUCAllMarking()
	{
		// Same as the C handler with rarity index 1 and the UC status.
		ComStronghold.Sound.PlaySeCheckBox();
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();
		int _idx = 1;
		switch (mRareButtonStatus[(int)eRareButton.RARE_UC])
		{
			case eRareStatus.Check:
				comp.SetCheckMarkFromRarity(_idx, true);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, true);
				break;
			case eRareStatus.UnCheck:
				comp.SetCheckMarkFromRarity(_idx, false);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, false);
				break;
			case eRareStatus.Disable:
				break;
		}
	}
	private void RareRAllMarking()
	{
		// Same as the C handler with rarity index 2 and the R status.
		ComStronghold.Sound.PlaySeCheckBox();
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();
		int _idx = 2;
		switch (mRareButtonStatus[(int)eRareButton.RARE_R])
		{
			case eRareStatus.Check:
				comp.SetCheckMarkFromRarity(_idx, true);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, true);
				break;
			case eRareStatus.UnCheck:
				comp.SetCheckMarkFromRarity(_idx, false);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, false);
				break;
			case eRareStatus.Disable:
				break;
		}
	}

	//レアSR
	private void RareSRAllMarking()
	{
		// Same as the C handler with rarity index 3 and the SR status.
		ComStronghold.Sound.PlaySeCheckBox();
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();
		int _idx = 3;
		switch (mRareButtonStatus[(int)eRareButton.RARE_SR])
		{
			case eRareStatus.Check:
				comp.SetCheckMarkFromRarity(_idx, true);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, true);
				break;
			case eRareStatus.UnCheck:
				comp.SetCheckMarkFromRarity(_idx, false);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, false);
				break;
			case eRareStatus.Disable:
				break;
		}
	}
	//レアUR
	private void RareURAllMarking()
	{
		// Passes rarity index 6 with the UR status. The indices for UR, L and P are not in
		// eRareButton order.
		ComStronghold.Sound.PlaySeCheckBox();
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();
		int _idx = 6;
		switch (mRareButtonStatus[(int)eRareButton.RARE_UR])
		{
			case eRareStatus.Check:
				comp.SetCheckMarkFromRarity(_idx, true);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, true);
				break;
			case eRareStatus.UnCheck:
				comp.SetCheckMarkFromRarity(_idx, false);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, false);
				break;
			case eRareStatus.Disable:
				break;
		}
	}
	//レアL
	private void RareLAllMarking()
	{
		// Passes rarity index 4 with the L status.
		ComStronghold.Sound.PlaySeCheckBox();
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();
		int _idx = 4;
		switch (mRareButtonStatus[(int)eRareButton.RARE_L])
		{
			case eRareStatus.Check:
				comp.SetCheckMarkFromRarity(_idx, true);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, true);
				break;
			case eRareStatus.UnCheck:
				comp.SetCheckMarkFromRarity(_idx, false);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, false);
				break;
			case eRareStatus.Disable:
				break;
		}
	}
	//レアP
	private void RarePAllMarking()
	{
		// Passes rarity index 5 with the P status.
		ComStronghold.Sound.PlaySeCheckBox();
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();
		int _idx = 5;
		switch (mRareButtonStatus[(int)eRareButton.RARE_P])
		{
			case eRareStatus.Check:
				comp.SetCheckMarkFromRarity(_idx, true);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, true);
				break;
			case eRareStatus.UnCheck:
				comp.SetCheckMarkFromRarity(_idx, false);
				//カードコントローラ.
				mCardCtrl.RareAllMarkingDispList(_idx, false);
				break;
			case eRareStatus.Disable:
				break;
		}
	}
	//C,UCのフル機能
	private void RareC_UC_RestFullCheck()
	{
		// The controller performs the auto-check. SetupOpenInfo then pushes the new flags into the
		// component, so WAIT detects the changed count.
		ComStronghold.Sound.PlaySeCheckBox();
		mCardCtrl.RareC_UC_RestFullCheck();
		SetupOpenInfo();
	}
	private void OnSell()
	{
		// Ignores presses outside WAIT, for example while a dialog is open.
		if (mSequence != eSequence.SEQUENCE_WAIT) return;

		// empty becomes true once any checked card is found. isCheck becomes true when a checked
		// card has rarity value 2 or more, which ends the scan early.
		bool empty = false;
		bool isCheck = false;

		//全チェック削除でダイアログ起動
		for (int i = 0; i < mCardCtrl.DispList.Count; ++i)
		{
			if (mCardCtrl.DispList[i].IsCheck)
			{
				empty = true;
				if (mCardCtrl.DispList[i].Owner2Card.GetParam(34) >= 2)
				{
					isCheck = true;
					break;
				}

			}
		}

		// No checked cards shows the nothing-to-sell dialog. A checked card of rarity value 2 or
		// more needs the larger rare confirmation; otherwise the plain confirmation is shown.
		if (!empty)
		{
			SellEnptyDialog();
		}
		else
		{
			if (isCheck)
			{
				SellRareSellCheckDialog();
			}
			else
			{
				SellSellCheckDialog();
			}
		}
	}

	private void OnTakeOut()
	{
		// The count comes from the controller, not the component. At zero or below it shows the
		// nothing-selected dialog, and above the free slots it shows the overflow dialog. For
		// example, 100 max, 98 held and 3 checked gives overflow.
		int cardNum = ComUser.ComUserGetCardNum();
		int cardMaxNum = ComUser.ComUserGetCardMaxNum();
		int restNum = cardMaxNum - cardNum;
		int CheckNum = mCardCtrl.GetCheckNumDispCard();
		if (CheckNum <= 0)
		{
			SellEnptyDialog();
		}
		else if (restNum < CheckNum)
		{
			TakeOutOverDialog();
		}
		else
		{
			BeginTakeOutCardNumDialog(CheckNum);
		}
	}

	/// <summary>
	/// Plays the close sound and raises the cancel flag. WAIT then ends the screen through
	/// SEQUENCE_CANCEL.
	/// </summary>
	private void OnReturnButton()
	{

		ComStronghold.Sound.PlaySeMenuOff();
		Cancel();
	}
	/// <summary>
	/// Opens the card-capacity item dialog.
	/// </summary>
	private void OnCardMaxUp()
	{

		CardMaxDialog();
	}
	/// <summary>
	/// Plays the OK sound and opens the sort dialog.
	/// </summary>
	private void OnSort()
	{

		ComStronghold.Sound.PlaySeOK();

		SortDialog();
	}
	/// <summary>
	/// Must be set before the screen can end, since Update calls it without a null check.
	/// </summary>
	public void SetEndDelegate(EndDelegate _del)
	{
		mEndDelegate = _del;
	}
	public void SetCancelDelegate(CancelDelegate _del)
	{
		mCancelDelegate = _del;
	}
	public void SetTakeoutDelegate(CancelDelegate _del)
	{
		mTakeoutDelegate = _del;
	}
	public void SetSellDelegate(CancelDelegate _del)
	{
		mSellDelegate = _del;
	}

	private void CardMaxDialog()
	{
		// Input stays disabled until the CARDMAXDIALIG state sees a result.
		DisableAllButton();
		ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.CARD_ADD);
		mSequence = eSequence.SEQUENCE_CARDMAXDIALIG;
	}

	private void SortDialog()
	{
		// Input stays disabled until the sort states finish and re-sort.
		DisableAllButton();
		StrongholdCardPool.OpenSortDialog();
		mSequence = eSequence.SEQUENCE_CARDSORTDIALOG;
	}

	//受け取り枚数の確認ダイアログ
	public void BeginTakeOutCardNumDialog(int _num)
	{
		// Each dialog helper follows the same order: create the dialog, initialize it, set the
		// window type, buttons and message, then disable input and switch mSequence so Update
		// polls MenuDialog_Base.Result.
		MenuDialog_Base.Instance();
		MenuDialogCommon comp = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		comp.Initialize();
		comp.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		comp.AddButton(MenuDialog_Base.eButtonType.YES);
		comp.AddButton(MenuDialog_Base.eButtonType.NO);
		// _num fills the message's parameter, which is the number of cards to move.
		comp.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_POOL_MOVE, _num);//完成時ダイアログのパラメータ

		DisableAllButton();
		mSequence = eSequence.SEQUENCE_BEGIN_TAKEOUTNUMDIALOG;
	}
	//受け取り完了
	public void AfterTakeOutCardNumDialog(int _num)
	{
		MenuDialog_Base.Instance();
		MenuDialogCommon comp = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		comp.Initialize();
		comp.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		comp.AddButton(MenuDialog_Base.eButtonType.OK);
		// _num here is the number of cards actually taken out, as reported by the controller.
		comp.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_POOL_MOVE_COMPLETE, _num);

		DisableAllButton();
		mSequence = eSequence.SEQUENCE_AFTER_TAKEOUTNUMDIALOG;
	}
	//移動枚数満杯
	public void TakeOutOverDialog()
	{
		MenuDialog_Base.Instance();
		MenuDialogCommon comp = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		comp.Initialize();
		comp.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		comp.AddButton(MenuDialog_Base.eButtonType.OK);

		comp.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_POOL_MOVE_OVER);

		DisableAllButton();
		mSequence = eSequence.SEQUENCE_TAKEOUTCHECKOVERDIALOG;
	}

	//値段更新
	public void SellPriceDialog(int _price)
	{
		MenuDialog_Base.Instance();
		MenuDialogCommon comp = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		comp.Initialize();
		comp.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		comp.AddButton(MenuDialog_Base.eButtonType.OK);
		// Shows the price reported after a sale.
		comp.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG5, _price);

		DisableAllButton();
		mSequence = eSequence.SEQUENCE_SELLPRICEDIALOG;
	}
	//売却ダイアログ
	public void SellSellCheckDialog()
	{
		MenuDialog_Base.Instance();
		MenuDialogCommon comp = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		comp.Initialize();
		comp.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		comp.AddButton(MenuDialog_Base.eButtonType.YES);
		comp.AddButton(MenuDialog_Base.eButtonType.NO);
		comp.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG2);

		DisableAllButton();
		mSequence = eSequence.SEQUENCE_SELLCHECKDIALOG;
	}

	public void SellRareSellCheckDialog()
	{
		MenuDialog_Base.Instance();
		MenuDialogCommon comp = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		comp.Initialize();
		// Uses the larger window type to fit a checkbox labeled with a separate message above the
		// YES and NO buttons.
		comp.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
		comp.AddCheckBox(Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG7));
		comp.AddButton(MenuDialog_Base.eButtonType.YES);
		comp.AddButton(MenuDialog_Base.eButtonType.NO);
		comp.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG31);

		DisableAllButton();
		mSequence = eSequence.SEQUENCE_SELLRARECHECKDIALOG;
	}

	//売却対象なし
	public void SellEnptyDialog()
	{
		MenuDialog_Base.Instance();
		MenuDialogCommon comp = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		comp.Initialize();
		comp.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		comp.AddButton(MenuDialog_Base.eButtonType.OK);
		// Shared by sell and take-out when no card is checked.
		comp.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG1);

		DisableAllButton();
		mSequence = eSequence.SEQUENCE_SELLENPTYDIALOG;
	}
	//終了形態.

	public void StartGlobalMenu()
	{
		// Entered from WAIT when the global menu opens. The GLOBALMENU state then waits for it to
		// close or to move to another scene.
		DisableAllButton();
		mSequence = eSequence.SEQUENCE_GLOBALMENU;
	}

	private void Sort()
	{
		// Re-sorts the controller's list and copies the new order into the component.
		mCardCtrl.Sort();
		SetupOpenInfo();
	}

	void SetupOpenInfo()
	{
		//表示リストをあげておく.
		StrongholdCardPool.ResetOpenInfo();

		// Rebuilds the component's list from DispList as parallel arrays indexed like DispList:
		// ids, with newFlg cleared, cards, check flags and lock flags. The component's own
		// ScrollGUI is passed back to it.
		StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();
		//カードリスト.
		nsCommon.Owner2Card[] newList = new nsCommon.Owner2Card[mCardCtrl.DispList.Count];

		StrongholdNetId[] partList = new StrongholdNetId[mCardCtrl.DispList.Count];

		//呼び出し側にて扱ううるカードのみのリストを作成
		for (int i = 0; i < mCardCtrl.DispList.Count; ++i)
		{
			partList[i].id = (LongInt)mCardCtrl.DispList[i].Owner2Card.GetId();
			partList[i].newFlg = 0;

		}
		bool[] checkList = new bool[mCardCtrl.DispList.Count];
		bool[] lockList = new bool[mCardCtrl.DispList.Count];

		for (int i = 0; i < mCardCtrl.DispList.Count; i++)
		{
			checkList[i] = mCardCtrl.DispList[i].IsCheck;
			lockList[i] = mCardCtrl.DispList[i].IsLock;
			newList[i] = mCardCtrl.DispList[i].Owner2Card;
		}

		comp.SetCardList(partList, newList, checkList, lockList, comp.ScrollGUI);
	}

	/// <summary>
	/// Index of the selected bar in the component. WAIT treats -1 as no selection.
	/// </summary>
	public int SelectIndex
	{
		get
		{
			StrongholdCardPackOpenInfo comp = StrongholdCardPackOpenInfo.GetComponent();
			return comp.SelectBarIndex;
		}
	}
}
