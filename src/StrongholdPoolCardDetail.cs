/// <summary>
/// Shows one card from the stronghold card pool in a detail view and lets the player page through
/// the list, toggle its lock or sell it. Start loads two Flash animations and wires up the return
/// button. Setup or Open chooses the card, and Open makes the view visible. Update runs every frame
/// as a state machine over mSequence: it polls the shared card display for touches, steps through
/// the sell confirmation and price dialogs, and reports results to the caller through the cancel,
/// lock and sell delegates. End hides the view and returns to the stop state.
/// </summary>
public class StrongholdPoolCardDetail
{
	public delegate void EndDelegate();

	public delegate void FlagDelegate(bool _bFlag);

	private enum eAnm
	{
		ANM_SHOP_BASE,
		ANM_RETURN,
		ANM_NUM
	}

	public const int CARD_DISP_MAX = 2;

	private StrongholdPoolCardCtrl mCardCtrl;

	private FlashUI mFlashUI;

	/// <summary>
	/// Animation handles from mFlashUI. Slot 0 is the base animation and slot 1 holds the return
	/// button.
	/// </summary>
	private int[] mAnmList;

	private int[] mAnm = new int[2] { 1, 0 };

	private int[] mImageId = new int[2] { 162, 154 };

	private int[] mScoreList;

	private Message[] mMessageList;

	/// <summary>
	/// Update invokes these delegates without a null check, so each must be set before its event
	/// can occur.
	/// </summary>
	private StrongholdPoolCardDetail.EndDelegate mCancelDelegate;

	private StrongholdPoolCardDetail.FlagDelegate mLockDelegate;

	private StrongholdPoolCardDetail.EndDelegate mSellDelegate;

	private int mSelectIndex;

	private nsCommon.ComDisp2dCard mComCard;

	private bool mbCancel;

	private StrongholdPoolCardDetail.eSequence mSequence;

	private enum eSequence
	{
		SEQUENCE_STOP,
		SEQUENCE_DURING,
		SEQUENCE_WAIT,
		SEQUENCE_SENDLOCKCARD,
		SEQUENCE_RECVLOCKCARD,
		SEQUENCE_RECVSELL,
		SEQUENCE_SELLCHECKDIALOG,
		SEQUENCE_SELLRARECHECKDIALOG,
		SEQUENCE_SELLPRICEDIALOG
	}

	private static string[][] mAnimDataTbl = new string[2][]
	{
		nsGATSHA.gatsha_anm_data.AnmList,
		nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList
	};

	public void Start(StrongholdPoolCardCtrl _cardCtrl)
	{
		Start(-1, _cardCtrl);
	}

	/// <summary>
	/// An anim_base_id other than -1 reuses an animation the caller already loaded for slot 0, so
	/// the loop loads only slot 1. After loading, each animation is stopped until it is played or
	/// shown. Slot 1 is drawn inside slot 0 through ReplaceImageAnime, and its button is registered
	/// to call OnReturnButton.
	/// </summary>
	public void Start(int anim_base_id, StrongholdPoolCardCtrl _cardCtrl)
	{
		mCardCtrl = _cardCtrl;
		mFlashUI = nsCommon.Common.RefFlashUI();
		mAnmList = new int[2];
		int num = 0;
		if (anim_base_id != -1)
		{
			mAnmList[0] = anim_base_id;
			num = 1;
		}
		for (int i = num; i < 2; i++)
		{
			mAnmList[i] = mFlashUI.SetData(mAnm[i], mAnimDataTbl[i], mImageId[i], false);
			mFlashUI.StopAnime(mAnmList[i]);
		}
		mFlashUI.PlayAnimeOnce(mAnmList[0], 27);
		int num2 = mAnmList[1];
		mFlashUI.ReplaceImageAnime(mAnmList[0], 3964, num2);
		mFlashUI.SetPri(num2, 7);
		nsStronghold.ComStronghold.Button.AddButton(num2, 3318, OnReturnButton, 1, 2, 3, 4);
	}

	public void Setup(int _selectIndex)
	{
		SelectIndex = _selectIndex;
	}

	public void Open()
	{
		// Assigning the property to itself re-clamps the index against the current list and
		// refreshes the card and buttons.
		SelectIndex = SelectIndex;
		mFlashUI.SetDrawFlag(mAnmList[1], true);
		mFlashUI.SetDrawFlag(mAnmList[0], true);
		StrongholdCardPackOpenInfo.GetComponent().IsVisible = false;
		UpdateDisp();
		mbCancel = false;
		mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_DURING;
	}

	public void Destroy()
	{
		for (int i = 0; i < mAnmList.Length; i++)
		{
			mFlashUI.ClearData(mAnmList[i]);
		}
		mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_STOP;
	}

	public void Cancel()
	{
		mbCancel = true;
	}

	public void Update()
	{
		switch (mSequence)
		{
		// Open sets this state, so the first Update after Open only moves on to waiting, and input
		// polling starts on the next frame.
		case StrongholdPoolCardDetail.eSequence.SEQUENCE_DURING:
			mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_WAIT;
			break;
		case StrongholdPoolCardDetail.eSequence.SEQUENCE_WAIT:
			// Only one input is handled per frame, in this priority order: sell, lock toggle, next
			// card, previous card, then cancel.
			mComCard.ComDisp2dStatus2ContUpdate(0);
			if (mComCard.ComDisp2dStatus2GetStatusButtonTouch() == 1)
			{
				OnSell();
			}
			else if (mComCard.ComDisp2dStatus2GetStatusButtonTouch() == 2)
			{
				// The lock flag is stored in the list entry before the caller is told, so paging
				// away and back shows the new state.
				mCardCtrl.DispList[mSelectIndex].IsLock = mComCard.ComDisp2dStatus2GetStatusRockFlg();
				mLockDelegate(mComCard.ComDisp2dStatus2GetStatusRockFlg());
			}
			else if (mComCard.ComDisp2dStatus2GetStatusNextCardReq() == 2)
			{
				SelectIndex = SelectIndex + 1;
			}
			else if (mComCard.ComDisp2dStatus2GetStatusNextCardReq() == 1)
			{
				SelectIndex = SelectIndex - 1;
			}
			else if (mbCancel)
			{
				mCancelDelegate();
				End();
			}
			break;
		// The send state falls through into the receive state in the same frame.
		case StrongholdPoolCardDetail.eSequence.SEQUENCE_SENDLOCKCARD:
			mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_RECVLOCKCARD;
			goto case StrongholdPoolCardDetail.eSequence.SEQUENCE_RECVLOCKCARD;
		case StrongholdPoolCardDetail.eSequence.SEQUENCE_RECVLOCKCARD:
		{
			// Polled every frame until the access reports a final step. Complete reports the flag
			// and returns to waiting. Error, failure and maintenance return to waiting without
			// calling the lock delegate. Any other step keeps polling.
			switch (nsCommon.Common.GetComNet().ComNetSetCardGardDbAccessReq(mCardCtrl.DispList[SelectIndex].Owner2Card.GetId(), mComCard.ComDisp2dStatus2GetStatusRockFlg()))
			{
			case nsNet.ComNetMain.eAccessStep.eCOMP:
				mLockDelegate(mComCard.ComDisp2dStatus2GetStatusRockFlg());
				mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_WAIT;
				break;
			case nsNet.ComNetMain.eAccessStep.eERROR:
			case nsNet.ComNetMain.eAccessStep.eFAILED:
			case nsNet.ComNetMain.eAccessStep.eMAINTE:
				mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_WAIT;
				break;
			}
			break;
		}
		case StrongholdPoolCardDetail.eSequence.SEQUENCE_RECVSELL:
			// The price dialog is held back until the card controller has finished the sell
			// request.
			if (!mCardCtrl.IsWaitInstruction)
			{
				int sellPrice = mCardCtrl.SellPrice;
				SellPriceDialog(sellPrice);
			}
			break;
		// Both confirmation states behave the same, so the plain and rare dialogs share this
		// handling.
		case StrongholdPoolCardDetail.eSequence.SEQUENCE_SELLRARECHECKDIALOG:
			goto case StrongholdPoolCardDetail.eSequence.SEQUENCE_SELLCHECKDIALOG;
		case StrongholdPoolCardDetail.eSequence.SEQUENCE_SELLCHECKDIALOG:
			// A result of 0 means the dialog is still open. Any answer other than yes calls
			// UpdateDisp, which re-enables the return button that the dialog disabled.
			if (MenuDialog_Base.Result != 0)
			{
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
				{
					SendSellCard();
				}
				else
				{
					UpdateDisp();
					mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_WAIT;
				}
			}
			break;
		case StrongholdPoolCardDetail.eSequence.SEQUENCE_SELLPRICEDIALOG:
			// Any button closes the price dialog, and the sale is then reported to the caller.
			if (MenuDialog_Base.Result != 0)
			{
				mSellDelegate();
				End();
			}
			break;
		case StrongholdPoolCardDetail.eSequence.SEQUENCE_STOP:
			break;
		}
	}

	private void End()
	{
		for (int i = 0; i < 2; i++)
		{
			mFlashUI.SetDrawFlag(mAnmList[i], false);
		}
		// Setting the property also calls UpdateDisp, which re-enables the return button.
		// DisableAllButton runs later, so the button still ends up disabled.
		if (SelectIndex < 0)
		{
			SelectIndex = 0;
		}
		else if (SelectIndex >= mCardCtrl.DispList.Count)
		{
			SelectIndex = mCardCtrl.DispList.Count - 1;
		}
		// mComCard is created the first time UpdateDisp runs, so End depends on Open or Setup
		// having run before it.
		mComCard.ComDisp2dStatus2SetDispReq(false, mCardCtrl.DispList[mSelectIndex].Owner2Card, 6, false);
		DisableAllButton();
		mbCancel = false;
		mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_STOP;
	}

	public void SetCancelDelegate(StrongholdPoolCardDetail.EndDelegate _del)
	{
		mCancelDelegate = _del;
	}

	public void SetLockDelegate(StrongholdPoolCardDetail.FlagDelegate _del)
	{
		mLockDelegate = _del;
	}

	public void SetSellDelegate(StrongholdPoolCardDetail.EndDelegate _del)
	{
		mSellDelegate = _del;
	}

	private void UpdateDisp()
	{
		UpdateDispCard(mSelectIndex);
		UpdateButton();
	}

	private void UpdateDispCard(int _index)
	{
		if (mComCard == null)
		{
			mComCard = new nsCommon.ComDisp2dCard(mFlashUI, 2);
		}
		StrongholdPoolCardCtrl.stCardData stCardData = mCardCtrl.DispList[_index];
		mComCard.ComDisp2dStatus2SetDispReq(true, stCardData.Owner2Card, 6, false);
		mComCard.ComDisp2dStatus2SetStatusCompoFlg(false);
		mComCard.ComDisp2dStatus2SetStatusRockFlg(stCardData.IsLock);
		mComCard.ComDisp2dStatus2SetStatusRockButtonFlg(true);
	}

	private void UpdateButton()
	{
		// Arrows show only where a neighbour exists. With 3 cards, index 0 shows only the right
		// arrow and index 2 shows only the left one. With a single card, neither arrow shows.
		if (mSelectIndex > 0)
		{
			mComCard.ComDisp2dStatus2SetStatusAllowLDispFlg(true);
		}
		else
		{
			mComCard.ComDisp2dStatus2SetStatusAllowLDispFlg(false);
		}
		if (mSelectIndex < mCardCtrl.DispList.Count - 1)
		{
			mComCard.ComDisp2dStatus2SetStatusAllowRDispFlg(true);
		}
		else
		{
			mComCard.ComDisp2dStatus2SetStatusAllowRDispFlg(false);
		}
		int animID = mAnmList[1];
		nsStronghold.ComStronghold.Button.SetButtonEnable(animID, 3318, true);
	}

	public void OnPrevButton()
	{
		SelectIndex = SelectIndex - 1;
		nsStronghold.ComStronghold.Sound.PlaySeButton();
	}

	public void OnNextButton()
	{
		SelectIndex = SelectIndex + 1;
		nsStronghold.ComStronghold.Sound.PlaySeButton();
	}

	private void OnSell()
	{
		// This guard ignores sell touches while a dialog or request is already in progress.
		if (mSequence != StrongholdPoolCardDetail.eSequence.SEQUENCE_WAIT)
		{
			return;
		}
		bool flag = false;
		nsCommon.Owner2Card owner2Card = mCardCtrl.DispList[mSelectIndex].Owner2Card;
		// A card whose master parameter 1 is anything but 0 or 1, for example 2, gets the larger
		// confirmation dialog with a check box. Values 0 and 1 get the plain yes/no dialog.
		if (owner2Card.GetMasterUnit().GetParam(1) != 0 && owner2Card.GetMasterUnit().GetParam(1) != 1)
		{
			flag = true;
		}
		if (flag)
		{
			SellRareSellCheckDialog();
		}
		else
		{
			SellSellCheckDialog();
		}
	}

	private void OnReturnButton()
	{
		nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
		Cancel();
	}

	public void DisableAllButton()
	{
		nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[1], false);
	}

	public void SellSellCheckDialog()
	{
		MenuDialog_Base.Instance();
		MenuDialogCommon menuDialogCommon = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		menuDialogCommon.Initialize();
		menuDialogCommon.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		menuDialogCommon.AddButton(MenuDialog_Base.eButtonType.YES);
		menuDialogCommon.AddButton(MenuDialog_Base.eButtonType.NO);
		menuDialogCommon.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG21);
		DisableAllButton();
		mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_SELLRARECHECKDIALOG;
	}

	public void SellRareSellCheckDialog()
	{
		MenuDialog_Base.Instance();
		MenuDialogCommon menuDialogCommon = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		menuDialogCommon.Initialize();
		menuDialogCommon.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
		menuDialogCommon.AddCheckBox(nsCommon.Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG7));
		menuDialogCommon.AddButton(MenuDialog_Base.eButtonType.YES);
		menuDialogCommon.AddButton(MenuDialog_Base.eButtonType.NO);
		menuDialogCommon.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG31);
		DisableAllButton();
		mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_SELLCHECKDIALOG;
	}

	public void SellPriceDialog(int _price)
	{
		MenuDialog_Base.Instance();
		MenuDialogCommon menuDialogCommon = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		menuDialogCommon.Initialize();
		menuDialogCommon.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		menuDialogCommon.AddButton(MenuDialog_Base.eButtonType.OK);
		menuDialogCommon.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG5, _price);
		DisableAllButton();
		mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_SELLPRICEDIALOG;
	}

	public bool SendSellCard()
	{
		nsCommon.Owner2Card owner2Card = mCardCtrl.DispList[mSelectIndex].Owner2Card;
		// The result is not checked here. The RECVSELL state waits for the controller to leave its
		// waiting state.
		mCardCtrl.SendSellCard(owner2Card.GetId());
		mSequence = StrongholdPoolCardDetail.eSequence.SEQUENCE_RECVSELL;
		return true;
	}

	public int SelectIndex
	{
		get
		{
			return mSelectIndex;
		}
		set
		{
			// The value is clamped to the list. With 5 cards, 7 becomes 4 and -1 becomes 0. The
			// clamp expects at least one card in DispList, because UpdateDisp then reads the entry
			// at the clamped index.
			mSelectIndex = value;
			if (mSelectIndex >= mCardCtrl.DispList.Count)
			{
				mSelectIndex = mCardCtrl.DispList.Count - 1;
			}
			else if (mSelectIndex < 0)
			{
				mSelectIndex = 0;
			}
			UpdateDisp();
		}
	}
}
