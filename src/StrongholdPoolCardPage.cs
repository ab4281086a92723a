/*
 * Drives a paged card viewer over mCardCtrl.DispList. Start builds Flash animations, buttons, a
 * one-slot 2D card and a page-number score, and Open shows them. The host then calls Update each
 * frame to step a state machine kept in mSequence. Prev and Next move SelectIndex through its
 * setter, which clamps it and redraws card, buttons and score together. Selling goes from a
 * confirm dialog to SendSellCard, waits on mCardCtrl.IsWaitInstruction, then shows the price.
 * Every exit runs End, which hides everything and sets STOP, together with one of the three
 * delegates, so those must be set before Open.
 */
using System;
using nsCommon;
using nsMsgEnum;
public class StrongholdPoolCardPage
{
    /// <summary>
    /// Index into mAnmList and into the parallel tables mAnm, mImageId and mAnimDataTbl, so its
    /// order must match all three; ANM_NUM is the count, six, matching each table's length.
    /// </summary>
    private enum eAnm
    {
        ANM_SHOP_BASE = 0,
        ANM_PREV,
        ANM_NEXT,
        ANM_RETURN,
        ANM_TITLEBAR,
        ANM_SELL,
        ANM_NUM
    }
    /// <summary>
    /// Index into mScoreList; SC_NUM sizes it, giving one score, the page number.
    /// </summary>
    private enum eScore
    {
        SC_DISP_INDEX = 0,
        SC_NUM
    }
    /// <summary>
    /// Update has no case for RECVTAKEOUT, SENDPOOLLIST or RECVPOOLLIST, so while mSequence holds
    /// one of those, each Update call does nothing.
    /// </summary>
    private enum eSequence
    {
        SEQUENCE_STOP = 0,		//処理停止
        SEQUENCE_DURING,				//開始直後
        SEQUENCE_WAIT,					//待ち
        SEQUENCE_RECVTAKEOUT,			//カード取り出し受信
        SEQUENCE_SENDPOOLLIST,			//プールリスト取得送信
        SEQUENCE_RECVPOOLLIST,			//プールリスト取得受信
        SEQUENCE_RECVSELL,				//売却受信
        SEQUENCE_SELLCHECKDIALOG,		//売却確認ダイアログ
        SEQUENCE_SELLRARECHECKDIALOG,	//売却確認レアリティ確認ダイアログ
        SEQUENCE_SELLPRICEDIALOG,		//売却金額表示ダイアログ
        SEQUENCE_GLOBALMENU,			//グローバルメニュー操作中

    }

    /// <summary>
    /// Passed to mEndDelegate to tell the host why the page closed: GlobalMenu when the global menu
    /// is ready to move to another scene, CardTouch when the shown card is touched.
    /// </summary>
    public enum enEndType
    {
        None,
        GlobalMenu,
        CardTouch,
    }
    private enum enPri
    {
        DEFAULT = 0,
        CARD
    }

    //表示可能カード数
    public const int CARD_DISP_MAX = 2;

    /// <summary>
    /// Shared Flash UI from Common.RefFlashUI; every animation and score id in this class is a
    /// handle into it.
    /// </summary>
    private FlashUI mFlashUI = null;
    /// <summary>
    /// Animation handles by eAnm index, filled in Start, hidden in End and cleared in Destroy.
    /// </summary>
    private int[] mAnmList = null;
    private int[] mScoreList = null;
    private Message[] mMessageList = null;
    private EndDelegate mEndDelegate = null;
    private CancelDelegate mCancelDelegate = null;
    /// <summary>
    /// Called when the sold-price dialog is closed; it reuses the CancelDelegate signature.
    /// </summary>
    private CancelDelegate mSellDelegate = null;

    StrongholdPoolCardCtrl mCardCtrl = null;						//カード表示リスト
    /// <summary>
    /// Kept within 0 to DispList.Count - 1 by the SelectIndex setter.
    /// </summary>
    int mSelectIndex = 0;										//選択中のインデックス

    ComDisp2dCard mComCard = null;
    /// <summary>
    /// Set by Cancel and read only in SEQUENCE_WAIT, so a cancel made in another state takes effect
    /// once the page is back in WAIT; Open and End clear it.
    /// </summary>
    bool mbCancel = false;

    eSequence mSequence = eSequence.SEQUENCE_STOP;						//現在の処理
    /// <summary>
    /// First SetData argument for each eAnm entry, in eAnm order; mImageId and mAnimDataTbl supply
    /// the other arguments at the same index.
    /// </summary>
    int[] mAnm =
	{
		1,19,19,0,21,19
	};

    int[] mImageId =
	{
		162,162,162,154,162,162
	};

    public StrongholdPoolCardPage()
    {
    }

    /// <summary>
    /// The ANM_RETURN entry uses the formation button data, every other entry the gatsha data.
    /// </summary>
    private static string[][] mAnimDataTbl =
	{
		nsGATSHA.gatsha_anm_data.AnmList,
		nsGATSHA.gatsha_anm_data.AnmList,
		nsGATSHA.gatsha_anm_data.AnmList,
		nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList,
		nsGATSHA.gatsha_anm_data.AnmList,
		nsGATSHA.gatsha_anm_data.AnmList
	};

    /// <summary>
    /// Passes -1 so the loop below builds the base animation as well, starting at index 0.
    /// </summary>
    public void Start(StrongholdPoolCardCtrl _cardCtrl)
    {
        Start(-1, _cardCtrl);
    }
    /// <summary>
    /// When anim_base_id is not -1, that id is stored as ANM_SHOP_BASE as is and SetData loading
    /// starts at index 1 (ANM_PREV), so only the base entry is not built by the loop.
    /// </summary>
    public void Start(int anim_base_id, StrongholdPoolCardCtrl _cardCtrl)
    {
        // Must run before Setup, Open or Update, since all of them use the handles, mCardCtrl and
        // mComCard set here.
        mFlashUI = Common.RefFlashUI();

        mCardCtrl = _cardCtrl;

        mAnmList = new int[(int)eAnm.ANM_NUM];
        int ix = 0;
        if (anim_base_id != -1)
        {
            mAnmList[(int)eAnm.ANM_SHOP_BASE] = anim_base_id;
            ix = 1;
        }
        // Each handle is created stopped; only the ones started below play.
        for (int i = ix; i < (int)eAnm.ANM_NUM; i++)
        {
            mAnmList[i] = mFlashUI.SetData(mAnm[i], mAnimDataTbl[i], mImageId[i], false);
            mFlashUI.StopAnime(mAnmList[i]);
        }

        // Prev, next and sell are started and then placed into slots of the base animation, so the
        // base handle must already be valid here, whether built by the loop or passed in.
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SHOP_BASE], 27);
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_PREV], 0);
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_NEXT], 0);
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SELL], 0);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_SELL], 3940, 4016);
        mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3971, mAnmList[(int)eAnm.ANM_PREV]);
        mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3969, mAnmList[(int)eAnm.ANM_NEXT]);
        mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3965, mAnmList[(int)eAnm.ANM_SELL]);

        // Registers click callbacks with the shared stronghold button list; they are turned off
        // below and turned on by UpdateButton once the page is opened.
        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_PREV], 3989, OnPrevButton, 1, 2, 3, 4);
        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_NEXT], 3989, OnNextButton, 1, 2, 3, 4);
        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_SELL], 3989, OnSell, 1, 2, 3, 4);

        int TitleAnim = mAnmList[(int)eAnm.ANM_TITLEBAR];
        mFlashUI.PlayAnimeOnce(TitleAnim, 1);
        int exit_btn_anim_id = mAnmList[(int)eAnm.ANM_RETURN];
        mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_SHOP_BASE], 3964, exit_btn_anim_id);
        nsStronghold.ComStronghold.Button.AddButton(exit_btn_anim_id, 3318, OnReturnButton, 1, 2, 3, 4);

        // These stay off until Open calls UpdateDisp, so they do not react before a card is shown.
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PREV], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_NEXT], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_RETURN], false);

        // Built with CARD_DISP_MAX slots, but every call in this class uses slot 0 only.
        mComCard = new ComDisp2dCard(mFlashUI, CARD_DISP_MAX);
        mComCard.ComDisp2dCardInitData();
        mComCard.ComDisp2dCardSetDispFlg(0, false);

        mScoreList = new int[(int)eScore.SC_NUM];
        // Page-number score attached to the title bar animation; UpdateScore writes SelectIndex +
        // 1 into it.
        mScoreList[(int)eScore.SC_DISP_INDEX] = mFlashUI.SetScoreData(
            mAnmList[(int)eAnm.ANM_TITLEBAR], 3972, 0);

        mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_DISP_INDEX], 13);
    }

    /// <summary>
    /// Stores the index through the setter, which clamps and redraws; it needs Start first, because
    /// the setter reads mCardCtrl and draws through mFlashUI.
    /// </summary>
    public void Setup(int _selectindex)
    {
        SelectIndex = _selectindex;
    }

    /// <summary>
    /// Reapplies the setter to the stored index, so it is clamped against the current list (5
    /// becomes 2 if the list now holds 3 cards). It then shows the open info and every animation
    /// and enters DURING, which the next Update turns into WAIT.
    /// </summary>
    public void Open()
    {
        SelectIndex = mSelectIndex;

        StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
        info.GUIEnable = true;
        info.IsVisible = true;

        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SHOP_BASE], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_PREV], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_NEXT], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_RETURN], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TITLEBAR], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SELL], true);

        UpdateDisp();

        // Card slot 0 is shown only after UpdateDisp has loaded the selected card into it.
        mComCard.ComDisp2dCardSetDispFlg(0, true);
        mbCancel = false;
        mSequence = eSequence.SEQUENCE_DURING;
    }


    /// <summary>
    /// Frees the score and animation handles and the card display, then sets STOP so later Update
    /// calls do nothing; Start has to build the handles again before reuse.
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
        for (int i = 0; i < mAnmList.Length; i++)
        {
            mFlashUI.ClearData(mAnmList[i]);
        }
        if (mComCard != null)
        {
            mComCard.ComDisp2dCardSetRelease();
        }
        mSequence = eSequence.SEQUENCE_STOP;
    }

    /// <summary>
    /// Only raises the flag; the page closes and mCancelDelegate runs on the next Update that finds
    /// it in SEQUENCE_WAIT.
    /// </summary>
    public void Cancel()
    {
        mbCancel = true;
    }

    /// <summary>
    /// Per-frame step; each call handles exactly one state.
    /// </summary>
    public void Update()
    {
        switch (mSequence)
        {
            case eSequence.SEQUENCE_STOP:
                break;
            // DURING lasts a single frame before input is checked.
            case eSequence.SEQUENCE_DURING:
                {
                    mSequence = eSequence.SEQUENCE_WAIT;
                }
                break;
            case eSequence.SEQUENCE_WAIT:
                {
                    // Checks run in the order global menu, card touch, cancel, so an open global
                    // menu wins over a touch or a cancel in the same frame.
                    mComCard.ComDisp2dCardContDispUpdate(0);
                    Common.SetGMenuUse(true, StrongholdCardPool.s_GMenuSceneAnother);
                    if (Common.ChkGMenu())
                    {
                        DisableAllButton();
                        mSequence = eSequence.SEQUENCE_GLOBALMENU;
                    }
                    else if (mComCard.ComDisp2dCardChkClick1(0) == enHitState.eHIT_TOUCH)
                    {
                        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
                        // End runs before the delegate, so the host finds the page already hidden
                        // and stopped.
                        End();
                        mEndDelegate(enEndType.CardTouch);
                    }
                    else if (mbCancel)
                    {
                        End();
                        mCancelDelegate();
                    }
                }
                break;
            case eSequence.SEQUENCE_RECVSELL:
                {
                    // Waits until the controller has finished the sell request, then shows the
                    // price it reports.
                    if (!mCardCtrl.IsWaitInstruction)
                    {
                        int price = mCardCtrl.SellPrice;
                        SellPriceDialog(price);
                    }
                }
                break;
            case eSequence.SEQUENCE_SELLRARECHECKDIALOG:
            case eSequence.SEQUENCE_SELLCHECKDIALOG:
                // Both confirm dialogs share this path. While Result is NONE the dialog is still
                // open and nothing happens. Yes sends the sale; any other result redraws, which
                // turns the buttons back on, and returns to WAIT.
                if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
                {
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        SendSellCard();
                    }
                    else
                    {
                        UpdateDisp();
                        mSequence = eSequence.SEQUENCE_WAIT;
                    }
                }
                break;
            case eSequence.SEQUENCE_SELLPRICEDIALOG:
                if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NONE)
                {
                    // Any result closes the price dialog; here the sell delegate runs before End,
                    // the reverse of the card-touch path.
                    mSellDelegate();
                    End();
                }
                break;
            case eSequence.SEQUENCE_GLOBALMENU:
                Common.SetGMenuUse(true, StrongholdCardPool.s_GMenuSceneAnother);
                if (Common.ChkGMenu())
                {
                    // While the menu stays open, the page waits for it to be ready for the next
                    // scene, then reports GlobalMenu. If the menu closes instead, the page redraws
                    // and returns to WAIT.
                    if (Common.ChkGMenuNextSceneWait())
                    {
                        mEndDelegate(enEndType.GlobalMenu);
                        End();
                    }
                }
                else
                {
                    UpdateDisp();
                    mSequence = eSequence.SEQUENCE_WAIT;
                }
                break;
        }
    }

    /// <summary>
    /// Hides everything Open showed, turns off the buttons, clears the cancel flag and sets STOP.
    /// The handles and mComCard are kept, so Open can show the page again.
    /// </summary>
    private void End()
    {
        StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
        info.GUIEnable = false;
        info.IsVisible = false;

        for (int i = 0; i < (int)eAnm.ANM_NUM; i++)
        {
            mFlashUI.SetDrawFlag(mAnmList[i], false);
        }
        foreach (int id in mScoreList)
        {
            mFlashUI.SetScoreDrawFlag(id, false);
        }
        mComCard.ComDisp2dCardSetDispFlg(0, false);
        DisableAllButton();
        mbCancel = false;
        mSequence = eSequence.SEQUENCE_STOP;
    }

    public void SetEndDelegate(EndDelegate _del)
    {
        mEndDelegate = _del;
    }
    public void SetCancelDelegate(CancelDelegate _del)
    {
        mCancelDelegate = _del;
    }
    public void SetSellDelegate(CancelDelegate _del)
    {
        mSellDelegate = _del;
    }

    /// <summary>
    /// Runs on every index change and on leaving a dialog or the global menu; UpdateButton inside
    /// it is what turns buttons back on after DisableAllButton.
    /// </summary>
    private void UpdateDisp()
    {
        UpdateDispCard(mSelectIndex);
        UpdateButton();
        UpdateScore();
    }

    private void UpdateDispCard(int _index)
    {
        // Reads DispList[_index] directly, so _index must lie within the list; UpdateDisp passes
        // the clamped mSelectIndex.
        Owner2Card owner2Card = mCardCtrl.DispList[_index].Owner2Card;
        // Open info is reset and refilled for the newly selected card, with newFlg set to 0.
        StrongholdCardPool.ResetOpenInfo();
        StrongholdCardPackOpenInfo info = StrongholdCardPackOpenInfo.GetComponent();
        info.GUIEnable = true;
        info.IsVisible = true;

        nsStronghold.StrongholdNetId id;
        id.id = owner2Card.GetId();
        id.newFlg = 0;

        info.SetCard(id, owner2Card);
        info.DispType = StrongholdCardPackOpenInfo.eDispType.CARDARM;
        mComCard.ComDisp2dCardInitCharaTex(0, owner2Card.GetParam(Owner2Card.CHARA_NO));
        mComCard.ComDisp2dCardInitDispStart(0, owner2Card, ComDisp2dCard.eCardSize.eSIZE1);
        mComCard.ComDisp2dCardSetDispFlg(0, true);
        mComCard.ComDisp2dCardSetPos(0, 322, 69);
    }

    /// <summary>
    /// Each arrow gets the same texture either way; only its enabled state and the animation played
    /// (4 when on, 5 when off) differ. With 3 cards, index 0 turns prev off and next on, index 2
    /// the reverse, and index 1 turns both on.
    /// </summary>
    private  void UpdateButton()
    {
        if (mSelectIndex > 0)
        {
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_PREV], 3940, 4018);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PREV], 3989, true);
            mFlashUI.PlayAnimeOnce2(mAnmList[(int)eAnm.ANM_PREV], 4);
        }
        else
        {
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_PREV], 3940, 4018);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PREV], 3989, false);
            mFlashUI.PlayAnimeOnce2(mAnmList[(int)eAnm.ANM_PREV], 5);
        }
        if (mSelectIndex < mCardCtrl.DispList.Count - 1)
        {
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_NEXT], 3940, 4017);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_NEXT], 3989, true);
            mFlashUI.PlayAnimeOnce2(mAnmList[(int)eAnm.ANM_NEXT], 4);
        }
        else
        {
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_NEXT], 3940, 4017);
            nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_NEXT], 3989, false);
            mFlashUI.PlayAnimeOnce2(mAnmList[(int)eAnm.ANM_NEXT], 5);
        }

        int btn = mAnmList[(int)eAnm.ANM_RETURN];
        nsStronghold.ComStronghold.Button.SetButtonEnable(btn, 3318, true);

        int SellBtn = mAnmList[(int)eAnm.ANM_SELL];
        // A locked card cannot be sold: the sell button is turned off and given a different
        // texture.
        if (mCardCtrl.DispList[mSelectIndex].IsLock)
        {
            nsStronghold.ComStronghold.Button.SetButtonEnable(SellBtn, false);
            mFlashUI.ReplaceImageTex(SellBtn, 3940, 4050);
        }
        else
        {
            nsStronghold.ComStronghold.Button.SetButtonEnable(SellBtn, true);
            mFlashUI.ReplaceImageTex(SellBtn, 3940, 4016);
        }
    }

    /// <summary>
    /// Shows a 1-based page number, so index 0 displays 1.
    /// </summary>
    private void UpdateScore()
    {
        mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_DISP_INDEX], true);
        mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_DISP_INDEX], mSelectIndex + 1);
    }


    /// <summary>
    /// Called while a dialog or the global menu is up and from End; UpdateDisp turns the buttons
    /// back on.
    /// </summary>
    public void DisableAllButton()
    {
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_PREV], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_NEXT], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_RETURN], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_TITLEBAR], false);
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_SELL], false);
    }

    /// <summary>
    /// Acts only in WAIT and returns false otherwise. On success it asks the controller to take out
    /// the selected card and moves to RECVTAKEOUT.
    /// </summary>
    public bool SendTakeOutCard()
    {
        if (mSequence != eSequence.SEQUENCE_WAIT)
        {
            return false;
        }
        mCardCtrl.SendTakeOutCard(mCardCtrl.DispList[mSelectIndex].Owner2Card.GetId());
        mSequence = eSequence.SEQUENCE_RECVTAKEOUT;

        return true;
    }
    //---------------------割りこみ-------------------
    #region
    public void OnPrevButton()
    {
        // The setter clamps, so prev at index 0 stays at 0 and still redraws.
        SelectIndex = SelectIndex - 1;
        nsStronghold.ComStronghold.Sound.PlaySeButton();
    }
    public void OnNextButton()
    {
        SelectIndex = SelectIndex + 1;
        nsStronghold.ComStronghold.Sound.PlaySeButton();
    }

    private void OnReturnButton()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
        Cancel();
    }
    /// <summary>
    /// Ignored outside WAIT, so a tap while a dialog or request is pending does nothing.
    /// </summary>
    private void OnSell()
    {
        if (mSequence != eSequence.SEQUENCE_WAIT)
        {
            return;
        }

        bool bRare = false;
        // A card whose rarity is common or uncommon gets the plain confirm dialog.
        Owner2Card card = mCardCtrl.DispList[mSelectIndex].Owner2Card;

        // bRare is set for any rarity that is neither common nor uncommon, so every other rarity
        // goes through the larger dialog with the extra check box.
        if (card.GetMasterUnit().GetParam((int)MASTER_PARAM_UNIT.e_RARITY) != (int)eCardRare.eCOMMON &&
            card.GetMasterUnit().GetParam((int)MASTER_PARAM_UNIT.e_RARITY) != (int)eCardRare.eUN_COMMON)
        {
            bRare = true;
        }

        if (bRare)
        {
            SellRareSellCheckDialog();
        }
        else
        {
            SellSellCheckDialog();
        }
    }

    public void SellSellCheckDialog()
    {
        // The choice made in this dialog is read later from MenuDialog_Base.Result in the
        // SELLCHECKDIALOG case of Update.
        MenuDialog_Base.Instance();
        MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
        dialog.Initialize();

        dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
        dialog.AddButton(MenuDialog_Base.eButtonType.YES);
        dialog.AddButton(MenuDialog_Base.eButtonType.NO);
        dialog.SetMessage(MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG21);
        DisableAllButton();
        mSequence = eSequence.SEQUENCE_SELLCHECKDIALOG;
    }

    public void SellRareSellCheckDialog()
    {
        MenuDialog_Base.Instance();
        MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
        dialog.Initialize();

        dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
        // The large window carries an extra check box, labelled from the message loader, above the
        // Yes and No buttons.
        dialog.AddCheckBox(Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG7));
        dialog.AddButton(MenuDialog_Base.eButtonType.YES);
        dialog.AddButton(MenuDialog_Base.eButtonType.NO);

        dialog.SetMessage(MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG31);
        DisableAllButton();
        mSequence = eSequence.SEQUENCE_SELLRARECHECKDIALOG;
    }

    public void SellPriceDialog(int _price)
    {
        MenuDialog_Base.Instance();
        MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
        dialog.Initialize();

        dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
        dialog.AddButton(MenuDialog_Base.eButtonType.OK);
        // The price comes from mCardCtrl.SellPrice and is passed as the message argument.
        dialog.SetMessage(MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG5, _price);
        DisableAllButton();
        mSequence = eSequence.SEQUENCE_SELLPRICEDIALOG;
    }

    /// <summary>
    /// Always returns true. It sends the selected card's id and sets RECVSELL, so Update polls
    /// IsWaitInstruction next.
    /// </summary>
    public bool SendSellCard()
    {
        mCardCtrl.SendSellCard(mCardCtrl.DispList[mSelectIndex].Owner2Card.GetId());
        mSequence = eSequence.SEQUENCE_RECVSELL;

        return true;
    }

    #endregion
    public delegate void EndDelegate(enEndType _endType);
    public delegate void CancelDelegate();

    /// <summary>
    /// The setter clamps to 0 to DispList.Count - 1 and then redraws; with 4 cards, 7 becomes 3 and
    /// -1 becomes 0.
    /// </summary>
    public int SelectIndex
    {
        get { return mSelectIndex; }
        set
        {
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
