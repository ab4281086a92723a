/*
 * Runs a popup that presents pending login rewards, or card pack purchase gifts when opened
 * through OpenUICardPackGift, and lets the player either claim them or send them to the box.
 * OpenUI runs Start, which builds the animations, buttons, message slots and card displays from
 * the shared reward lists. Each later Update call then steps the eSequence state machine: a button
 * press waits a few frames, sends claim and refresh requests, waits for the network queue to
 * empty, shows a result dialog, and then loads the next rewards or closes. A program-open flag
 * chooses between a grouped layout, which shows up to five consecutive rewards of one loginType in
 * image slots picked from two tables, and a layout that shows one reward at a time. The reward
 * cursor fields are shared by Start, Update, the SetReward overloads and the button handlers, and
 * CloseUI tears everything down through Destroy and sets the flag that IsClose reports.
 */
using System;
using nsMsgEnum;
using nsProgamEnum;

public class StrongholdLoginReward
{
    /// <summary>
    /// Indexes into mAnmList; NUM is the array length, so a new animation needs an entry placed
    /// before NUM.
    /// </summary>
    enum eAnm
    {
        BASE = 0,
        NAVI,
        BG_BLACK,

        NUM,
    }

    /// <summary>
    /// NAME through NAME05 are five consecutive values, 0 to 4, so the grouped layout addresses a
    /// reward's name line as NAME plus its position in the group. MESSAGE and TITLE follow, and NUM
    /// sizes mMessageList.
    /// </summary>
    enum eMessage
    {
        NAME = 0,

        NAME02,
        NAME03,
        NAME04,
        NAME05,

        MESSAGE,
        TITLE,

        NUM,
    }

    private const int TITLE_MESSAGE_POS_X = 288;
    private const int TITLE_MESSAGE_POS_Y = 60;
    private const int REWARD_TITLE_MESSAGE_POS_X = 288;
    private const int REWARD_TITLE_MESSAGE_POS_Y = 196;
    private const int REWARD_MESSAGE_POS_X = 288;
    private const int REWARD_MESSAGE_POS_Y = 250;
    /// <summary>
    /// Vertical step between reward name lines in the grouped layout; the name at group position p
    /// is drawn at REWARD_MESSAGE_POS_Y plus p times this value.
    /// </summary>
    private const int REWARD_MESSAGE_HEIGHT_Y = 26;
    /// <summary>
    /// Upper limit on how many rewards one grouped page shows, which matches the five rows and five
    /// columns of the replace tables and the five NAME message slots.
    /// </summary>
    private const int REWARD_MESSAGE_MAX = 5;

    /// <summary>
    /// Update switches on this value; BUTTON_GET and BUTTON_MAIL are the short delay after a press,
    /// RECV_WAIT waits for network replies, RECV_DIALOG waits for the result dialog, CLOSE_WAIT
    /// follows the close button, and END does nothing.
    /// </summary>
    enum eSequence
    {
        MAIN = 0,
        BUTTON_GET,
        BUTTON_MAIL,
        RECV_WAIT,
        RECV_DIALOG,
        CLOSE_WAIT,
        END,
    }

    /// <summary>
    /// Chooses which shared list is read: DEFAULT uses LoginRewardInfo.rewardList, and
    /// CARD_PACK_GIFT uses CardPackGiftList.
    /// </summary>
    enum eUIMode
    {
        DEFAULT = 0,    //ログインボーナス
        CARD_PACK_GIFT, //パック購入特典
    }

    /// <summary>
    /// Compared against a reward's loginType, not its rewardType; a matching group also plays an
    /// extra animation and gets a close button that claims the group through OnCloseButton.
    /// </summary>
    private const int NOAH_REWARD_TYPE = 58;

    private FlashUI mFlashUI;
    private nsCommon.ComDisp2dCard mComCard;
    private nsCommon.Owner2Card mCard;
    /// <summary>
    /// FlashUI handles returned by SetData in Start, indexed by eAnm, and each one is released by
    /// ClearData in Destroy.
    /// </summary>
    private int[] mAnmList;
    /// <summary>
    /// One Message per eMessage entry; these are allocated in Start and released in Destroy.
    /// </summary>
    private Message[] mMessageList;
    private ScrollUI2 mScrollUI = null;
    /// <summary>
    /// Current state of the Update state machine; Start sets it to MAIN, and each path to CloseUI
    /// sets it to END first.
    /// </summary>
    private eSequence mSequence;
    /// <summary>
    /// Reported by IsClose; OpenUI clears it and CloseUI sets it.
    /// </summary>
    private bool mIsClose;
    /// <summary>
    /// Position in the active reward list. In the grouped layout it points just past the group on
    /// screen, so that group starts at mRewardIndex - mRewardNum. In the single layout it is the
    /// reward on screen.
    /// </summary>
    private int mRewardIndex;
    /// <summary>
    /// Slot position within the current group, from 0 to mRewardNum - 1; the common SetReward uses
    /// it as the column of the replace tables and as the offset of the name message.
    /// </summary>
    private int mNowRewardIndex;
    /// <summary>
    /// Display text built by the last common SetReward call; the title and the single-layout result
    /// dialog use it.
    /// </summary>
    private string mRewardName;
    /// <summary>
    /// Set to CARD_PACK_GIFT only by OpenUICardPackGift, and set back to DEFAULT by CloseUI.
    /// </summary>
    private eUIMode mUIMode = eUIMode.DEFAULT;
    private StrongholdButton mButton;
    /// <summary>
    /// Frame counter for the delay between a button press and the request being sent, reset by each
    /// press handler.
    /// </summary>
    private int mCntButtonAnim;
    /// <summary>
    /// Number of rewards on the current grouped page, from 1 to REWARD_MESSAGE_MAX; it also selects
    /// the row of the replace tables as mRewardNum - 1.
    /// </summary>
    private int mRewardNum;
    /// <summary>
    /// Count of CARD rewards in the whole active list, not only the current page; it sizes
    /// ComDisp2dCard and bounds the card update and hide loops.
    /// </summary>
    private int mRewardCardNum;
    /// <summary>
    /// Next free ComDisp2dCard slot. It rises with every card shown and is never reset between
    /// pages, so each card reward in the list gets its own slot.
    /// </summary>
    private int mRewardCardIndex;

    //報酬リプレース位置
    private int[,] mReplaceImage = new int[5, 5]
    {
        { (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_TRIPLE_3,
            -1,
            -1,
            -1,
            -1 },
        { (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_DOUBLE_2,
            (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_DOUBLE_3,
            -1,
            -1,
            -1 },
        { (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_TRIPLE_2,
            (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_TRIPLE_3,
            (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_TRIPLE_4,
            -1,
            -1 },
        { (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_DOUBLE_1,
            (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_DOUBLE_2,
            (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_DOUBLE_3,
            (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_DOUBLE_4,
            -1 },
        { (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_TRIPLE_1,
            (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_TRIPLE_2,
            (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_TRIPLE_3,
            (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_TRIPLE_4,
            (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD_TRIPLE_5 },
    };
    //報酬アイコン、カードリプレース位置
    private int[,] mReplaceCardPos = new int[5, 5]
    {
        { (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_TRIPLE_3,
            -1,
            -1,
            -1,
            -1 },
        { (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_DOUBLE_2,
            (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_DOUBLE_3,
            -1,
            -1,
            -1 },
        { (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_TRIPLE_2,
            (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_TRIPLE_3,
            (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_TRIPLE_4,
            -1,
            -1 },
        { (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_DOUBLE_1,
            (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_DOUBLE_2,
            (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_DOUBLE_3,
            (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_DOUBLE_4,
            -1 },
        { (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_TRIPLE_1,
            (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_TRIPLE_2,
            (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_TRIPLE_3,
            (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_TRIPLE_4,
            (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_TRIPLE_5 },
    };

    /// <summary>
    /// 初期化
    /// </summary>
    public void Start()
    {
        //データのセット
        mFlashUI = nsCommon.Common.RefFlashUI();
        // Creates the three animations; the handles are needed before any priority, draw flag,
        // replace or button call that follows.
        mAnmList = new int[(int)eAnm.NUM];
        mAnmList[(int)eAnm.BASE] = mFlashUI.SetData((int)nsLOGIN_BONUS.login_bonus_anm_data.eLOGIN_BONUS_ANM_DATA.ANM_ID_LGBS_WIN, nsLOGIN_BONUS.login_bonus_anm_data.AnmList, (int)nsFLAG_UI_ORIGIN.LOGIN_BONUS);
        mAnmList[(int)eAnm.NAVI] = mFlashUI.SetData((int)nsTUTORIAL_TRLCOM.tutorial_trlCom_anm_data.eTUTORIAL_TRLCOM_ANM_DATA.ANM_ID_TRL_COM_NV, nsTUTORIAL_TRLCOM.tutorial_trlCom_anm_data.AnmList, (int)nsFLAG_UI_ORIGIN.COM_0);
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.NAVI], (short)nsTUTORIAL_TRLCOM.tutorial_trlCom_label_data.eTUTORIAL_TRLCOM_LABEL_DATA.LABEL_TRL_COM_NV_ST_00);
        mAnmList[(int)eAnm.BG_BLACK] = mFlashUI.SetData((int)nsCOMMON.common_anm_data.eCOMMON_ANM_DATA.ANM_ID_COM_BLACK, nsCOMMON.common_anm_data.AnmList, (int)nsFLAG_UI_ORIGIN.FADE_00_01);
        // The black background is switched on here and stays on, because SetDrawFlag only toggles
        // BASE and NAVI; only Destroy removes it.
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.BG_BLACK], true);
        mFlashUI.SetPri(mAnmList[(int)eAnm.BASE], nsStronghold.ComStronghold.PRI_MENU);
        mFlashUI.SetPri(mAnmList[(int)eAnm.NAVI], nsStronghold.ComStronghold.PRI_MENU);
        mFlashUI.SetPri(mAnmList[(int)eAnm.BG_BLACK], nsStronghold.ComStronghold.PRI_BLACK);
        //リプレース
        mFlashUI.SetOtherTexture(mAnmList[(int)eAnm.BASE],
                                  new int[] { 0 },
                                  new int[] { (int)nsOTHER_UVID.UVCHANGE_LOGIN_BONUS_MESSANA });

        //ボタン
        mButton = new StrongholdButton();
        // InitButton clears the button set and registers the get and box buttons; any close button
        // for NOAH_REWARD_TYPE is added later in this method, so that Init does not remove it.
        InitButton();

        //カード情報は変わらないので最初に反映しておく
        mRewardCardIndex = 0;
        mRewardCardNum = 0;
        // Counts card rewards over the full list, because card slots are handed out by a running
        // index across all pages rather than per page. For example, a list whose rewardTypes are
        // card, item, card gives mRewardCardNum 2.
        if (mUIMode == eUIMode.DEFAULT)
        {
            for (int i = 0; i < nsStronghold.ComStronghold.LoginRewardInfo.rewardList.Length; ++i)
            {
                if (nsStronghold.ComStronghold.LoginRewardInfo.rewardList[i].rewardType == (int)nsStronghold.BoxGachaDef.eRewardType.CARD)
                {
                    ++mRewardCardNum;
                }
            }
        }
        else
        {
            for (int i = 0; i < nsStronghold.ComStronghold.CardPackGiftList.Length; ++i)
            {
                if (nsStronghold.ComStronghold.CardPackGiftList[i].rewardType == (int)nsStronghold.BoxGachaDef.eRewardType.CARD)
                {
                    ++mRewardCardNum;
                }
            }
        }
        // The card display is sized once to the number of cards counted in the list; after this,
        // SetReward only fills slots by index.
        mComCard = new nsCommon.ComDisp2dCard(mFlashUI, mRewardCardNum);
        mComCard.ComDisp2dCardInitData();
        mMessageList = new Message[(int)eMessage.NUM];
        for (int i = 0; i < mMessageList.Length; i++)
        {
            mMessageList[i] = new Message();
        }

        //最初に反映しないとリプレースが上手くいかない
        mRewardIndex = 0;
        mNowRewardIndex = 0;
        // The same program-open check is made again in Update, SetReward, the button handlers and
        // SetDrawFlag, and each branch uses the matching layout.
        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
        {
            // Hides the single-reward image slot, which the grouped layout does not use.
            mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.BASE], (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD);
            // Hides every grouped icon and card slot, so only the slots that SetReward opens for
            // this page are shown.
            RelpaceRewardInit();
            if (mUIMode == eUIMode.DEFAULT)
            {
                mRewardNum = 0;
                // Reads element 0 directly, so the login reward list must hold at least one entry
                // when the popup opens in DEFAULT mode.
                int type = nsStronghold.ComStronghold.LoginRewardInfo.rewardList[mRewardIndex].loginType;
                // The page runs while loginType matches the first entry and stops at five. For
                // example, loginTypes 7, 7, 7, 9 give mRewardNum 3, and the 9 is left for the next
                // page.
                for (int i = mRewardIndex; i < nsStronghold.ComStronghold.LoginRewardInfo.rewardList.Length; i++)
                {
                    //続かなくなるまで数える
                    if (type != nsStronghold.ComStronghold.LoginRewardInfo.rewardList[i].loginType
                            || mRewardNum >= REWARD_MESSAGE_MAX)
                    {
                        break;
                    }
                    mRewardNum++;
                }
                //カード生成は繰り返すのでリセット
                mRewardIndex = 0;
                //初期化
                for (; mRewardIndex < mRewardNum; ++mRewardIndex)
                {
                    // mNowRewardIndex moves forward with mRewardIndex, so each reward lands in its
                    // own column. When the loop ends, both equal mRewardNum, which is what the
                    // claim handlers need to get the page start as mRewardIndex - mRewardNum.
                    SetReward(nsStronghold.ComStronghold.LoginRewardInfo.rewardList[mRewardIndex]);
                    ++mNowRewardIndex;
                }
                //ノアの報酬だったら
                if (type == NOAH_REWARD_TYPE)
                {
                    //演出を行う。
                    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.BASE], (int)nsFLAG_UI_LOGIN_BONUS.自動消滅_ポップアップ_01_animation);
                    // Only the page whose loginType is NOAH_REWARD_TYPE gets this extra button,
                    // which claims the page through OnCloseButton and closes instead of showing a
                    // dialog.
                    mButton.AddButton(mAnmList[(int)eAnm.BASE],
                                     (int)nsFLAG_UI_ORIGIN.IMAGE_START_GETTING_PRESENT,
                                     OnCloseButton,
                                     (int)nsFLAG_UI_LOGIN_BONUS.exit_na,
                                     (int)nsFLAG_UI_LOGIN_BONUS.exit_ka,
                                     (int)nsFLAG_UI_LOGIN_BONUS.exit_down,
                                     (int)nsFLAG_UI_LOGIN_BONUS.exit_cansel);
                }
            }
            else
            {
                mRewardNum = 0;
                // Gift pages are not grouped by any type; they simply take up to five entries. For
                // example, 7 gifts give a page of 5 now and a page of 2 after the dialog.
                for (int i = mRewardIndex; i < nsStronghold.ComStronghold.CardPackGiftList.Length; i++)
                {
                    //カード配布個数を数える
                    if (mRewardNum >= REWARD_MESSAGE_MAX)
                    {
                        break;
                    }
                    mRewardNum++;
                }
                //カード生成は繰り返すのでリセット
                mRewardIndex = 0;
                //初期化
                for (; mRewardIndex < mRewardNum; ++mRewardIndex)
                {
                    SetReward(nsStronghold.ComStronghold.CardPackGiftList[mRewardIndex]);
                    ++mNowRewardIndex;
                }
            }
        }
        else
        {
            //初期化
            if (mUIMode == eUIMode.DEFAULT)
            {
                // In the single layout only entry 0 is shown, and mRewardIndex stays 0 for the
                // first claim.
                SetReward(nsStronghold.ComStronghold.LoginRewardInfo.rewardList[mRewardIndex]);
            }
            else
            {
                SetReward(nsStronghold.ComStronghold.CardPackGiftList[mRewardIndex]);
            }

            // The mode test comes first, so LoginRewardInfo is read only in DEFAULT mode.
            if ((mUIMode == eUIMode.DEFAULT) && nsStronghold.ComStronghold.LoginRewardInfo.rewardList[mRewardIndex].loginType == NOAH_REWARD_TYPE)
            {
                //演出を行う。
                mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.BASE], (int)nsFLAG_UI_LOGIN_BONUS.自動消滅_ポップアップ_01_animation);
                mButton.AddButton(mAnmList[(int)eAnm.BASE],
                                 (int)nsFLAG_UI_ORIGIN.IMAGE_START_GETTING_PRESENT,
                                 OnCloseButton,
                                 (int)nsFLAG_UI_LOGIN_BONUS.exit_na,
                                 (int)nsFLAG_UI_LOGIN_BONUS.exit_ka,
                                 (int)nsFLAG_UI_LOGIN_BONUS.exit_down,
                                 (int)nsFLAG_UI_LOGIN_BONUS.exit_cansel);
            }
        }

        mSequence = eSequence.MAIN;
    }

    /// <summary>
    /// 破棄
    /// </summary>
    public void Destroy()
    {
        //データのクリア
        if (mAnmList != null)
        {
            // Releases every animation handle created in Start, including the black background.
            for (int i = 0; i < mAnmList.Length; i++)
            {
                mFlashUI.ClearData(mAnmList[i]);
            }
        }

        if (mMessageList != null)
        {
            for (int i = 0; i < mMessageList.Length; i++)
            {
                mMessageList[i].Release();
            }
        }

        if (mComCard != null)
        {
            mComCard.ComDisp2dCardSetRelease();
        }

        if (mButton != null)
        {
            // Init clears the registered buttons, including any close button added for
            // NOAH_REWARD_TYPE, before the object is dropped.
            mButton.Init();
            mButton = null;
        }
        //クラスはnewする
        mAnmList = null;
        mMessageList = null;
        mComCard = null;
        mCard = null;
    }

    /// <summary>
    /// 動作
    /// </summary>
    public void Update()
    {
        // Runs one step per call. The only ways out of MAIN are the button callbacks, which set
        // BUTTON_GET, BUTTON_MAIL or CLOSE_WAIT.
        switch (mSequence)
        {
            case eSequence.MAIN:
                //ボタン動作
                mButton.Update();
                // In the grouped layout every card slot in the list is updated, including slots
                // already hidden by SetDrawFlag; the single layout uses slot 0 only.
                if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
                {
                    for (int i = 0; i < mRewardCardNum; ++i)
                    {
                        mComCard.ComDisp2dCardContDispUpdate(i);
                    }
                }
                else
                {
                    mComCard.ComDisp2dCardContDispUpdate(0);
                }
                break;

            // OnGetButton2 returns early until its counter reaches 6, so the requests go out on
            // the sixth Update after the press.
            case eSequence.BUTTON_GET:
                OnGetButton2();
                break;

            case eSequence.BUTTON_MAIL:
                OnSendMailButton2();
                break;

            case eSequence.RECV_WAIT:
                // Waits until every request queued by the press handler has been processed, so the
                // receive flags read below come from the replies.
                if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
                {
                    // When the login claim brings back no result, the popup ends without a dialog
                    // and closes here.
                    if ((mUIMode == eUIMode.DEFAULT)
                            && (nsStronghold.ComStronghold.LoginRewardGet == null))
                    {
                        mSequence = eSequence.END;
                        CloseUI();
                        break;
                    }

                    //プレゼントを受け取ったダイアログを表示
                    MenuDialog_Base.Instance();
                    MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
                    dialog.Initialize();
                    dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
                    dialog.SetBGDraw(false);
                    dialog.AddButton(MenuDialog_Base.eButtonType.OK);
                    if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
                    {
                        //メッセージ
                        int result = 0;
                        // An over-limit flag on the shared stronghold state takes priority over
                        // the reply flag and is cleared here, so it affects only one dialog.
                        if (nsStronghold.ComStronghold.IsRewardOver)
                        {
                            result = (int)nsStronghold.RECEIVE_FLAG.OVER_FREE_STOCK;
                            nsStronghold.ComStronghold.IsRewardOver = false;
                        }
                        else if (mUIMode == eUIMode.DEFAULT)
                        {
                            result = nsStronghold.ComStronghold.LoginRewardGet.receiveFlg;
                        }
                        else
                        {
                            result = nsStronghold.ComStronghold.CardPackGiftGetFlg;
                        }
                        // A result that matches none of the three flags leaves the dialog without
                        // a message set here.
                        switch (result)
                        {
                            case (int)nsStronghold.RECEIVE_FLAG.NORMAL:
                                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_LOGIN_REWARDS_GET_1);
                                break;
                            case (int)nsStronghold.RECEIVE_FLAG.OVER_STOCK:
                                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_LOGIN_REWARDS_GET_2);
                                break;
                            case (int)nsStronghold.RECEIVE_FLAG.OVER_FREE_STOCK:
                                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_LOGIN_REWARDS_GET_3);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        //プレゼントを受け取ったダイアログを表示
                        int result = 0;                        
                        // The single layout puts mRewardName into the message, so the dialog names
                        // the reward that was just claimed.
                        if (mUIMode == eUIMode.DEFAULT)
                        {
                            result = nsStronghold.ComStronghold.LoginRewardGet.receiveFlg;
                        }
                        else //カードパック購入特典
                        {
                            result = nsStronghold.ComStronghold.CardPackGiftGetFlg;
                        }
                        switch (result)
                        {
                            case (int)nsStronghold.RECEIVE_FLAG.NORMAL:
                                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_LOGIN_REWARD_GET_1, mRewardName);
                                break;
                            case (int)nsStronghold.RECEIVE_FLAG.OVER_STOCK:
                                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_LOGIN_REWARD_GET_2, mRewardName);
                                break;
                            case (int)nsStronghold.RECEIVE_FLAG.OVER_FREE_STOCK:
                                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_LOGIN_REWARD_GET_3, mRewardName);
                                break;
                            default:
                                break;
                        }
                    }
                    // Moves to RECV_DIALOG whichever message was chosen.
                    mSequence = eSequence.RECV_DIALOG;
                }
                break;

            case eSequence.RECV_DIALOG:
                // Goes on only after the player has pressed a dialog button and the dialog has
                // finished closing.
                if (MenuDialog_Base.Result != MenuDialog_Base.ResultButton.NO_BUTTON && !MenuDialog_Base.IsOpened())
                {
                    //次の報酬へ
                    if (mUIMode == eUIMode.DEFAULT)
                    {
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
                        {
                            // mRewardIndex already points past the claimed page, so it is the
                            // start of the next page; when it reaches the list length, there is
                            // nothing left and the popup closes.
                            if (nsStronghold.ComStronghold.LoginRewardInfo.rewardList.Length > mRewardIndex)
                            {
                                mRewardNum = 0;
                                int type = nsStronghold.ComStronghold.LoginRewardInfo.rewardList[mRewardIndex].loginType;
                                for (int i = mRewardIndex; i < nsStronghold.ComStronghold.LoginRewardInfo.rewardList.Length; i++)
                                {
                                    //続かなくなるまで数える
                                    if (type != nsStronghold.ComStronghold.LoginRewardInfo.rewardList[i].loginType
                                            || mRewardNum >= REWARD_MESSAGE_MAX)
                                    {
                                        break;
                                    }
                                    mRewardNum++;
                                }
                                //カード生成は繰り返すのでリセット
                                mNowRewardIndex = 0;
                                //初期化
                                for (int i = 0; i < mRewardNum; ++i)
                                {
                                    // Unlike Start, this loop moves mRewardIndex forward itself,
                                    // so it again ends one past the new page, as the claim
                                    // handlers expect.
                                    SetReward(nsStronghold.ComStronghold.LoginRewardInfo.rewardList[mRewardIndex]);
                                    ++mRewardIndex;
                                    ++mNowRewardIndex;
                                }
                                //ノアの報酬だったら
                                if (type == NOAH_REWARD_TYPE)
                                {
                                    //演出を行う。
                                    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.BASE], (int)nsFLAG_UI_LOGIN_BONUS.自動消滅_ポップアップ_01_animation);
                                    mButton.AddButton(mAnmList[(int)eAnm.BASE],
                                                     (int)nsFLAG_UI_ORIGIN.IMAGE_START_GETTING_PRESENT,
                                                     OnCloseButton,
                                                     (int)nsFLAG_UI_LOGIN_BONUS.exit_na,
                                                     (int)nsFLAG_UI_LOGIN_BONUS.exit_ka,
                                                     (int)nsFLAG_UI_LOGIN_BONUS.exit_down,
                                                     (int)nsFLAG_UI_LOGIN_BONUS.exit_cansel);
                                }
                                // Re-arms button hit detection, and SetDrawFlag(true) re-enables
                                // the buttons that were disabled when the page was hidden before
                                // sending.
                                mButton.HitInit();
                                SetDrawFlag(true);
                                mSequence = eSequence.MAIN;
                            }
                            else
                            {
                                // Every login reward has been shown, so the state is set to END
                                // before CloseUI tears the popup down.
                                mSequence = eSequence.END;
                                CloseUI();
                            }
                        }
                        else
                        {
                            // The single layout moves on by exactly one entry and shows that entry
                            // as the next page.
                            mRewardIndex++;
                            if (nsStronghold.ComStronghold.LoginRewardInfo.rewardList.Length > mRewardIndex)
                            {
                                SetReward(nsStronghold.ComStronghold.LoginRewardInfo.rewardList[mRewardIndex]);
                                mButton.HitInit();
                                SetDrawFlag(true);
                                mSequence = eSequence.MAIN;
                            }
                            else
                            {
                                mSequence = eSequence.END;
                                CloseUI();
                            }
                        }
                    }
                    else
                    {
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
                        {
                            // Same paging as for login rewards, but without loginType grouping or
                            // the NOAH_REWARD_TYPE button.
                            if (nsStronghold.ComStronghold.CardPackGiftList.Length > mRewardIndex)
                            {
                                mRewardNum = 0;
                                for (int i = mRewardIndex; i < nsStronghold.ComStronghold.CardPackGiftList.Length; i++)
                                {
                                    //カード配布個数を数える
                                    if (mRewardNum >= REWARD_MESSAGE_MAX)
                                    {
                                        break;
                                    }
                                    mRewardNum++;
                                }
                                //カード生成は繰り返すのでリセット
                                mNowRewardIndex = 0;
                                //初期化
                                for (int i = 0; i < mRewardNum; ++i)
                                {
                                    SetReward(nsStronghold.ComStronghold.CardPackGiftList[mRewardIndex]);
                                    ++mRewardIndex;
                                    ++mNowRewardIndex;
                                }
                                mButton.HitInit();
                                SetDrawFlag(true);
                                mSequence = eSequence.MAIN;
                            }
                            else
                            {
                                mSequence = eSequence.END;
                                CloseUI();
                            }
                        }
                        else
                        {
                            mRewardIndex++;
                            if (nsStronghold.ComStronghold.CardPackGiftList.Length > mRewardIndex)
                            {
                                SetReward(nsStronghold.ComStronghold.CardPackGiftList[mRewardIndex]);
                                mButton.HitInit();
                                SetDrawFlag(true);
                                mSequence = eSequence.MAIN;
                            }
                            else
                            {
                                mSequence = eSequence.END;
                                CloseUI();
                            }
                        }
                    }
                }
                break;

            // Reached only from OnCloseButton; it closes without a result dialog once the claim
            // requests have been processed.
            case eSequence.CLOSE_WAIT:
                //受け取りが終わるまで待つ
                if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
                {
                    mSequence = eSequence.END;
                    CloseUI();
                }
                break;

            case eSequence.END:
                break;
        }
    }

    /// <summary>
    /// ボタンの初期化
    /// </summary>
    private void InitButton()
    {
        // Clears any buttons left from earlier registrations before adding the get and box
        // buttons, both on the BASE animation.
        mButton.Init();
        mButton.AddButton(mAnmList[(int)eAnm.BASE],
                         (int)nsFLAG_UI_ORIGIN.IMAGE_GET,
                         OnGetButton,
                         (int)nsFLAG_UI_LOGIN_BONUS.get_na,
                         (int)nsFLAG_UI_LOGIN_BONUS.get_ka,
                         (int)nsFLAG_UI_LOGIN_BONUS.get_down,
                         (int)nsFLAG_UI_LOGIN_BONUS.get_cansel);
        mButton.AddButton(mAnmList[(int)eAnm.BASE],
                         (int)nsFLAG_UI_ORIGIN.IMAGE_BOX,
                         OnSendMailButton,
                         (int)nsFLAG_UI_LOGIN_BONUS.box_na,
                         (int)nsFLAG_UI_LOGIN_BONUS.box_ka,
                         (int)nsFLAG_UI_LOGIN_BONUS.box_down,
                         (int)nsFLAG_UI_LOGIN_BONUS.box_cansel);
    }

    /// <summary>
    /// メッセージの初期化(ストックリスト)
    /// </summary>
    private void SetReward(nsStronghold.CardPackGift reward)
    {
        // The common overload runs first because it sets mRewardName, which the title message
        // below uses.
        SetReward(
            reward.rewardType,
            reward.rewardNumber,
            reward.rewardDetail,
            reward.rewardDetailName
        );

        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
        {
            // The message and title are rewritten for every reward on a page, so after a grouped
            // page is built the title carries the name of its last reward.
            mMessageList[(int)eMessage.MESSAGE].SetMessage(MsgEnumData.eMsgNum.MSG_CARD_PACK_GIFT_ALL_MESSAGE, REWARD_TITLE_MESSAGE_POS_X, REWARD_TITLE_MESSAGE_POS_Y);
            mMessageList[(int)eMessage.TITLE].SetMessage(MsgEnumData.eMsgNum.MSG_CARD_PACK_GIFT_TITLE,
                                                         TITLE_MESSAGE_POS_X,
                                                         TITLE_MESSAGE_POS_Y,
                                                         mRewardName);
            mMessageList[(int)eMessage.MESSAGE].SetLineSpace(6);
        }
        else
        {
            // The single layout places the message lower, at 288,276, and includes the reward
            // name.
            mMessageList[(int)eMessage.MESSAGE].SetMessage(MsgEnumData.eMsgNum.MSG_CARD_PACK_GIFT_MESSAGE, 288, 276, mRewardName);
            mMessageList[(int)eMessage.TITLE].SetMessage(MsgEnumData.eMsgNum.MSG_CARD_PACK_GIFT_TITLE,
                                                         TITLE_MESSAGE_POS_X,
                                                         TITLE_MESSAGE_POS_Y,
                                                         mRewardName);
            mMessageList[(int)eMessage.MESSAGE].SetLineSpace(6);
        }
    }

    /// <summary>
    /// メッセージの初期化(LoginReward)
    /// </summary>
    private void SetReward(nsStronghold.LoginReward reward)
    {
        SetReward(
            reward.rewardType,
            reward.rewardNumber,
            reward.rewardDetail,
            reward.rewardDetailName
        );

        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
        {
            // Message ids are looked up by a name built from loginType; for example, loginType 7
            // looks up MSG_LOGIN_REWARD_NEW_MESSAGE_7 and MSG_LOGIN_REWARD_TITLE_7.
            MsgEnumData.eMsgNum messageId = nsCommon.Common.GetMessageIdFromString("MSG_LOGIN_REWARD_NEW_MESSAGE_" + reward.loginType.ToString());
            MsgEnumData.eMsgNum titleId = nsCommon.Common.GetMessageIdFromString("MSG_LOGIN_REWARD_TITLE_" + reward.loginType.ToString());
            mMessageList[(int)eMessage.MESSAGE].SetMessage(messageId, REWARD_TITLE_MESSAGE_POS_X, REWARD_TITLE_MESSAGE_POS_Y);
            mMessageList[(int)eMessage.TITLE].SetMessage(titleId,
                                                         TITLE_MESSAGE_POS_X,
                                                         TITLE_MESSAGE_POS_Y,
                                                         mRewardName);
            mMessageList[(int)eMessage.MESSAGE].SetLineSpace(6);
        }
        else
        {
            // The single layout uses the MSG_LOGIN_REWARD_MESSAGE_ prefix instead of the NEW
            // variant, while the title prefix is the same.
            MsgEnumData.eMsgNum messageId = nsCommon.Common.GetMessageIdFromString("MSG_LOGIN_REWARD_MESSAGE_" + reward.loginType.ToString());
            MsgEnumData.eMsgNum titleId = nsCommon.Common.GetMessageIdFromString("MSG_LOGIN_REWARD_TITLE_" + reward.loginType.ToString());
            mMessageList[(int)eMessage.MESSAGE].SetMessage(messageId, 288, 276, mRewardName);
            mMessageList[(int)eMessage.TITLE].SetMessage(titleId,
                                                         TITLE_MESSAGE_POS_X,
                                                         TITLE_MESSAGE_POS_Y,
                                                         mRewardName);
            mMessageList[(int)eMessage.MESSAGE].SetLineSpace(6);
        }
    }

    /// <summary>
    /// メッセージの初期化(共通)
    /// </summary>
    private void SetReward(int rewardType, int rewardNumber, int rewardDetail, string rewardDetailName)
    {
        //メッセージの設定
        mRewardName = string.Empty;

        //位置変更版
        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
        {
            // The column is this reward's position on the page, and the row is the page size minus
            // one. For example, a three-reward page uses row 2, the slots TRIPLE_2, TRIPLE_3 and
            // TRIPLE_4, so the icons stay centred. mRewardNum must be between 1 and 5, and
            // mNowRewardIndex must be below it, or the lookup leaves the table or lands on a -1
            // entry.
            int replacePos = mNowRewardIndex;
            int replaceType = mRewardNum - 1;
            // Passes false for this slot, unlike the bare calls that hide slots in Start and
            // RelpaceRewardInit, before its texture is replaced below.
            mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.BASE], mReplaceImage[replaceType, replacePos], false);
            // Reward types 0 to 3 are matched as raw numbers, while CARD and ITEM come from the
            // BoxGachaDef enum.
            switch (rewardType)
            {
                case 0:
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.BASE],
                                                   mReplaceImage[replaceType, replacePos],
                                                   (int)nsOTHER_UVID.UVCHANGE_LOGIN_BONUS_ICON_PRESENT,
                                                   0);
                    if (rewardNumber > 1)
                    {
                        // A count is appended only when it is above 1; for example, detail name A
                        // with number 3 becomes "Ax3", and with number 1 it is just "A".
                        mRewardName = rewardDetailName + "x" + rewardNumber;
                    }
                    else
                    {
                        mRewardName = rewardDetailName;
                    }
                    break;

                case 1:
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.BASE],
                                                   mReplaceImage[replaceType, replacePos],
                                                   (int)nsOTHER_UVID.UVCHANGE_LOGIN_BONUS_ICON_DCT,
                                                   0);
                    // The name is the amount followed by a suffix; for example, 300 gives
                    // "300DCT", and cases 2 and 3 give "300TP" and "300GP" in the same way.
                    mRewardName = rewardNumber + "DCT";
                    break;

                case 2:
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.BASE],
                                                   mReplaceImage[replaceType, replacePos],
                                                   (int)nsOTHER_UVID.UVCHANGE_LOGIN_BONUS_ICON,
                                                   0);
                    mRewardName = rewardNumber + "TP";
                    break;

                case 3:
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.BASE],
                                                   mReplaceImage[replaceType, replacePos],
                                                   (int)nsOTHER_UVID.UVCHANGE_LOGIN_BONUS_ICON,
                                                   0);
                    mRewardName = rewardNumber + "GP";
                    break;

                case (int)nsStronghold.BoxGachaDef.eRewardType.CARD:
                    // A card hides the icon slot for this position and opens the matching card
                    // slot from mReplaceCardPos, where the card display is then attached.
                    mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.BASE], mReplaceImage[replaceType, replacePos]);
                    mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.BASE], mReplaceCardPos[replaceType, replacePos], false);
                    mCard = new nsCommon.Owner2Card();

                    // Builds a card from the rewardDetail id. Its CARD_ID parameter picks the
                    // texture, and the card is drawn at size 3 in the next free slot.
                    nsCommon.Param2Common.Param2CommonCopyParamCardToOwnerCard(mCard, rewardDetail);
                    mCard.SetParamUpdate2();
                    mComCard.ComDisp2dCardInitCharaTex(mRewardCardIndex, mCard.GetParam((int)nsCommon.Owner2Card.eOWN2_CARD_PARAM.CARD_ID));
                    mComCard.ComDisp2dCardInitDispStart(mRewardCardIndex, mCard, nsCommon.ComDisp2dCard.eCardSize.eSIZE3);
                    mComCard.ComDisp2dCardSetPri(mRewardCardIndex, nsStronghold.ComStronghold.PRI_MENU);
                    mComCard.ComDisp2dCardSetReplacePos(mRewardCardIndex, mAnmList[(int)eAnm.BASE], mReplaceCardPos[replaceType, replacePos], true);
                    mComCard.ComDisp2dCardSetDispFlg(mRewardCardIndex, true);

                    // Claims the display slot for this card; the index is shared across all pages
                    // of the list.
                    ++mRewardCardIndex;

                    mRewardName = rewardDetailName;
                    break;

                case (int)nsStronghold.BoxGachaDef.eRewardType.ITEM:
                    // Items take their icon from the product image lookup keyed by rewardDetail;
                    // for example, 2 of item A is shown as "A 2個".
                    int uvID = nsStronghold.ComStronghold.GetProductBigImageUVID(rewardDetail);
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.BASE],
                                                   mReplaceImage[replaceType, replacePos],
                                                   uvID,
                                                   0);
                    mRewardName = rewardDetailName;
                    if (rewardNumber > 1)
                    {
                        mRewardName += " " + rewardNumber + "個";
                    }
                    break;

                default:
                    // An unknown type leaves the slot with no texture set and mRewardName empty;
                    // only a warning is logged.
                    nsCommon.ComDebugLog.LogWarning("LoginReward:IconTypeFailed. Type:" + rewardType);
                    break;
            }
            // Each reward's name goes into its own NAME slot, one row lower per position; for
            // example, position 2 is drawn at y = 250 + 26 * 2 = 302.
            mMessageList[(int)eMessage.NAME + replacePos].SetMessage(MsgEnumData.eMsgNum.MSG_LOGIN_REWARD_NAME,
                                                                     REWARD_MESSAGE_POS_X,
                                                                     REWARD_MESSAGE_POS_Y + REWARD_MESSAGE_HEIGHT_Y * replacePos,
                                                                     mRewardName);
        }
        else
        {
            // The single layout always uses the one IMAGE_REWARD slot, passing false as the
            // grouped path does.
            mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.BASE], (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD, false);
            switch (rewardType)
            {
                case 0:
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.BASE],
                                                   (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD,
                                                   (int)nsOTHER_UVID.UVCHANGE_LOGIN_BONUS_ICON_PRESENT,
                                                   0);
                    if (rewardNumber > 1)
                    {
                        mRewardName = rewardDetailName + "x" + rewardNumber;
                    }
                    else
                    {
                        mRewardName = rewardDetailName;
                    }
                    break;

                case 1:
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.BASE],
                                                   (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD,
                                                   (int)nsOTHER_UVID.UVCHANGE_LOGIN_BONUS_ICON_DCT,
                                                   0);
                    mRewardName = rewardNumber + "DCT";
                    break;

                case 2:
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.BASE],
                                                   (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD,
                                                   (int)nsOTHER_UVID.UVCHANGE_LOGIN_BONUS_ICON,
                                                   0);
                    mRewardName = rewardNumber + "TP";
                    break;

                case 3:
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.BASE],
                                                   (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD,
                                                   (int)nsOTHER_UVID.UVCHANGE_LOGIN_BONUS_ICON,
                                                   0);
                    mRewardName = rewardNumber + "GP";
                    break;

                case (int)nsStronghold.BoxGachaDef.eRewardType.CARD:
                    mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.BASE], (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD);
                    mCard = new nsCommon.Owner2Card();

                    nsCommon.Param2Common.Param2CommonCopyParamCardToOwnerCard(mCard, rewardDetail);
                    mCard.SetParamUpdate2();
                    mComCard.ComDisp2dCardInitCharaTex(0, mCard.GetParam((int)nsCommon.Owner2Card.eOWN2_CARD_PARAM.CARD_ID));
                    mComCard.ComDisp2dCardInitDispStart(0, mCard, nsCommon.ComDisp2dCard.eCardSize.eSIZE2);
                    mComCard.ComDisp2dCardSetPri(0, nsStronghold.ComStronghold.PRI_MENU);
                    // The single layout always uses card slot 0 and anchors it to
                    // IMAGE_CARD_TRIPLE_1 at size 2, not at the per-position slot and size 3 used
                    // by the grouped layout.
                    mComCard.ComDisp2dCardSetReplacePos(0, mAnmList[(int)eAnm.BASE], (int)nsFLAG_UI_ORIGIN.IMAGE_CARD_TRIPLE_1, true);
                    mComCard.ComDisp2dCardSetDispFlg(0, true);

                    mRewardName = rewardDetailName;
                    break;

                case (int)nsStronghold.BoxGachaDef.eRewardType.ITEM:
                    int uvID = nsStronghold.ComStronghold.GetProductBigImageUVID(rewardDetail);
                    mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eAnm.BASE],
                                                   (int)nsFLAG_UI_ORIGIN.IMAGE_REWARD,
                                                   uvID,
                                                   0);
                    mRewardName = rewardDetailName;
                    if (rewardNumber > 1)
                    {
                        mRewardName += " " + rewardNumber + "個";
                    }
                    break;

                default:
                    nsCommon.ComDebugLog.LogWarning("LoginReward:IconTypeFailed. Type:" + rewardType);
                    break;
            }
            // The single layout uses only the first name message, at the fixed point 288,230.
            mMessageList[(int)eMessage.NAME].SetMessage(MsgEnumData.eMsgNum.MSG_LOGIN_REWARD_NAME, 288, 230, mRewardName);
        }
    }

    /// <summary>
    /// 受け取るボタン押下１
    /// </summary>
    public void OnGetButton()
    {
        // Only starts the delay; the requests are sent later from Update through OnGetButton2.
        mCntButtonAnim = 0;
        mSequence = eSequence.BUTTON_GET;
    }

    /// <summary>
    /// 受け取るボタン押下２
    /// </summary>
    public void OnGetButton2()
    {
        // The counter reaches 6 on the sixth call, and that call sends the requests; the earlier
        // calls return without sending anything.
        mCntButtonAnim++;
        if (mCntButtonAnim < 6)
        {
            return;
        }

        //非表示にする
        SetDrawFlag(false);

        //データ送信(ログインボーナスの受け取り)
        //報酬受け取り
        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
        {
            // Claims the page on screen: for example, with mRewardIndex 3 and mRewardNum 3 it
            // sends the ids at 0, 1 and 2. The second argument is false here, and true in the
            // send-to-box handler.
            int rewardSum = mRewardIndex - mRewardNum;
            if (mUIMode == eUIMode.DEFAULT)
            {
                for (int i = rewardSum; i < mRewardIndex; ++i)
                {
                    nsStronghold.ComStronghold.NetMain.SendNetLoginRewardGet((long)nsStronghold.ComStronghold.LoginRewardInfo.rewardList[i].id, false);
                }
            }
            else //カードパック購入特典
            {
                for (int i = rewardSum; i < mRewardIndex; ++i)
                {
                    nsStronghold.ComStronghold.NetMain.SendNetCardPackGiftGet(nsStronghold.ComStronghold.CardPackGiftList[i].id, false);
                }
                // In gift mode the card pack list is also requested after the claims, next to the
                // shared refresh requests below.
                nsStronghold.ComStronghold.NetMain.SendNetCardPackList();//カードパック情報
            }
        }
        else
        {
            //報酬受け取り
            if (mUIMode == eUIMode.DEFAULT)
            {
                nsStronghold.ComStronghold.NetMain.SendNetLoginRewardGet((long)nsStronghold.ComStronghold.LoginRewardInfo.rewardList[mRewardIndex].id, false);
            }
            else //カードパック購入特典
            {
                nsStronghold.ComStronghold.NetMain.SendNetCardPackGiftGet(nsStronghold.ComStronghold.CardPackGiftList[mRewardIndex].id, false);
                nsStronghold.ComStronghold.NetMain.SendNetCardPackList();//カードパック情報
            }
        }

        // These refresh requests are queued after the claims, and RECV_WAIT waits for the queue to
        // empty before it reads any result.
        nsStronghold.ComStronghold.NetMain.SendNetResourceInfo(); //リソース情報(●有償ゴールド、●無償ゴールド、●ゴールドアップポイント)
        nsStronghold.ComStronghold.NetMain.SendNetGetGp();  //所持ゴールド
        nsStronghold.ComStronghold.NetMain.SendNetItemGetPersonalList();//所持アイテムリストの取得
        nsStronghold.ComStronghold.NetMain.SendNetUnreadMailNum();  //未読メール数

        mSequence = eSequence.RECV_WAIT;
    }

    /// <summary>
    /// ボックスに送るボタン押下１
    /// </summary>
    public void OnSendMailButton()
    {
        mCntButtonAnim = 0;
        mSequence = eSequence.BUTTON_MAIL;
    }

    /// <summary>
    /// ボックスに送るボタン押下２
    /// </summary>
    public void OnSendMailButton2()
    {
        // Same delay as OnGetButton2, after which the current page's claims are sent with the
        // second argument true.
        mCntButtonAnim++;
        if (mCntButtonAnim < 6)
        {
            return;
        }

        //非表示にする
        SetDrawFlag(false);

        //データ送信(ログインボーナスの受け取り)
        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
        {
            // Uses the same page range as OnGetButton2, from mRewardIndex - mRewardNum up to
            // mRewardIndex.
            int rewardSum = mRewardIndex - mRewardNum;
            if (mUIMode == eUIMode.DEFAULT)
            {
                for (int i = rewardSum; i < mRewardIndex; ++i)
                {
                    nsStronghold.ComStronghold.NetMain.SendNetLoginRewardGet((long)nsStronghold.ComStronghold.LoginRewardInfo.rewardList[i].id, true);
                }
            }
            else //カードパック購入特典
            {
                for (int i = rewardSum; i < mRewardIndex; ++i)
                {
                    nsStronghold.ComStronghold.NetMain.SendNetCardPackGiftGet(nsStronghold.ComStronghold.CardPackGiftList[i].id, true);
                }
            }
        }
        else
        {
            if (mUIMode == eUIMode.DEFAULT)
            {
                nsStronghold.ComStronghold.NetMain.SendNetLoginRewardGet((long)nsStronghold.ComStronghold.LoginRewardInfo.rewardList[mRewardIndex].id, true);
            }
            else //カードパック購入特典
            {
                nsStronghold.ComStronghold.NetMain.SendNetCardPackGiftGet(nsStronghold.ComStronghold.CardPackGiftList[mRewardIndex].id, true);
            }
        }

        // Only the unread mail count is refreshed here, unlike the wider refresh done after a
        // direct claim.
        nsStronghold.ComStronghold.NetMain.SendNetUnreadMailNum();  //未読メール数

        mSequence = eSequence.RECV_WAIT;
    }

    /// <summary>
    /// 閉じるボタン(ストック全受け取り用)
    /// </summary>
    public void OnCloseButton()
    {
        mCntButtonAnim = 0;
        // In the grouped layout this claims the page on screen. The single layout uses a range of
        // exactly one entry, mRewardIndex.
        int rewardSum = mRewardIndex - mRewardNum;
        int rewardEnd = mRewardIndex;
        if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
        {
            rewardSum = mRewardIndex;
            rewardEnd = mRewardIndex + 1;
        }
        for (int i = rewardSum; i < rewardEnd; ++i)
        {
            // Always reads the login reward list, and the button that calls this is added only in
            // DEFAULT mode.
            nsStronghold.ComStronghold.NetMain.SendNetLoginRewardGet((long)nsStronghold.ComStronghold.LoginRewardInfo.rewardList[i].id, false);
        }
        mSequence = eSequence.CLOSE_WAIT;
    }

    /// <summary>
    /// Rows 3 and 4 of the two tables together hold every DOUBLE and TRIPLE slot that the smaller
    /// rows use, so hiding those two rows clears every grouped slot. Entries of -1 are skipped.
    /// </summary>
    private void RelpaceRewardInit()
    {
        //マックス数まで消す
        for (int i = 0; i < REWARD_MESSAGE_MAX; ++i)
        {
            if (mReplaceImage[3, i] != -1)
            {
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.BASE], mReplaceImage[3, i]);
            }
            if (mReplaceImage[4, i] != -1)
            {
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.BASE], mReplaceImage[4, i]);
            }
            if (mReplaceCardPos[3, i] != -1)
            {
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.BASE], mReplaceCardPos[3, i]);
            }
            if (mReplaceCardPos[4, i] != -1)
            {
                mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.BASE], mReplaceCardPos[4, i]);
            }
        }
    }

    /// <summary>
    /// 透明度の設定
    /// </summary>
    private void SetDrawFlag(bool is_draw)
    {
        // アニメの表示フラグを変更
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.BASE], is_draw);
        // Only BASE and NAVI are toggled; the black background stays on until Destroy.
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.NAVI], is_draw);

        // メッセージの表示フラグを変更
        for (int i = 0; i < mMessageList.Length; i++)
        {
            mMessageList[i].SetDrawFlag(is_draw);

            //本体勝負仕様上非表示にしただけではデータは残るのでデータをクリアする処理を追加
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD) && !is_draw)
            {
                // In the grouped layout, hiding also replaces each message with empty text at 0,0,
                // so a shorter next page does not show name lines left from the previous page.
                mMessageList[i].SetMessage(string.Empty, 0, 0);
            }
        }

        //ボタンの判定除去
        mButton.SetButtonEnableAll(is_draw);
        // Hiding also disables button hits, turns off every card slot and hides every grouped
        // image slot, so the next page starts from an empty layout.
        if (!is_draw)
        {
            //カード一覧のちらつきを消す
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_LOGIN_REWARD))
            {
                for (int i = 0; i < mRewardCardNum; ++i)
                {
                    mComCard.ComDisp2dCardSetDispFlg(i, false);
                }
                RelpaceRewardInit();
            }
            else
            {
                mComCard.ComDisp2dCardSetDispFlg(0, false);
            }
        }
    }

    /// <summary>
    /// 閉じたかどうか
    /// </summary>
    public bool IsClose()
    {
        // Stays false from OpenUI until CloseUI runs, whichever path leads there.
        return mIsClose;
    }

    /// <summary>
    /// カードパック購入特典からの開く処理　主に演出と操作分岐の表示
    /// </summary>
    public void OpenUICardPackGift()
    {
        //カードパックの一通り演出が終わり会話も終わったらユーザーの操作できる状態挙げる
        mUIMode = eUIMode.CARD_PACK_GIFT;
        // The mode has to be set before OpenUI, because Start reads it to choose the gift list.
        OpenUI();
    }

    /// <summary>
    /// 開く
    /// </summary>
    public void OpenUI()
    {
        // Start builds everything, and one Update runs the MAIN step straight away, so buttons and
        // cards are updated in the same call.
        Start();
        Update();
        mIsClose = false;
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void CloseUI()
    {
        // Destroy releases the resources, and the mode goes back to DEFAULT, so a later plain
        // OpenUI shows login rewards.
        Destroy();
        mIsClose = true;
        mUIMode = eUIMode.DEFAULT;
    }
}
