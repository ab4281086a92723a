/*
 * Builds and runs a scrolling event-information screen. Start either begins downloading a banner
 * image (LOAD) or lays the screen out at once. InitFlash stacks a header, a card-pack section that
 * shows either that image or the event's cards in rows, and ranked reward panels, tracking a
 * running Y offset as it goes. AssetBundleLoad must report the card textures and the leader bust
 * as ready before Update starts scrolling. Update then turns scroll-index changes into pixel
 * shifts applied to every animation, card, message and the image. Buttons only record the next
 * screen in mNextUISequence for the owner to read, and Destroy releases what Start and InitFlash
 * created.
 */
using System;
using UnityEngine;

/// <summary>
/// 砦 イベント情報画面クラス
/// </summary>
public class StrongholdEventInfo
{
    /* 各座標系 */
    private const int c_BaseX               = 11;

    /* カードリスト座標系 */
    private const int c_CardListX21     = 143;
    private const int c_CardListX22     = 143 + 183*1;
    private const int c_CardListX31     = 53;
    private const int c_CardListX32     = 53 + 181;
    private const int c_CardListX33     = 417;
    private const int c_CardListY       = 10;
    /// <summary>
    /// Drag gain as a percentage: UpdateDragScroll multiplies the finger movement by this and
    /// divides by 100, so each pixel dragged scrolls 1.5 pixels, truncated toward zero.
    /// </summary>
    private const int c_ScrollSpd       = 150;

    /// <summary>
    /// The header and footer text panels grow with their line count, clamped to these ranges; the
    /// line count past the minimum picks the animation frame and adds 26 pixels of height per extra
    /// line.
    /// </summary>
    private const short c_HeaderTextHeightMin = 5;
    private const short c_HeaderTextHeightMax = 9;
    private const short c_FooterTextHeightMin = 4;
    private const short c_FooterTextHeightMax = 9;

    /// <summary>
    /// Scroll-index units per pixel. ScrollUI2 counts, view size and index are all stored scaled by
    /// this, and Update divides it back out to get pixel shifts.
    /// </summary>
    private const int c_ScrollBarRate   = 100;
    /// <summary>
    /// Coasting lengths in frames, loaded when a drag ends; only the second one feeds the
    /// deceleration in UpdateDragScroll.
    /// </summary>
    private const int c_ScrollDragAfterFrame0   = 3;
    private const int c_ScrollDragAfterFrame1   = 9;

    // 画像デフォルト位置
    private const int c_ImageDefaultX   = 17;
    /// <summary>
    /// Equals the header's base height 419 plus the 32 pixels added after the card-pack section
    /// top, so a downloaded image lines up with the first row when the header has no extra lines.
    /// </summary>
    private const int c_ImageDefaultY   = 451;
    private const int c_ImageDefaultWidth   = 610;
    private const int c_ImageDefaultHeight  = 232;
    // 画像追加値
    private const int c_ImageHeightMargin   = 6;

    /// <summary>
    /// LOAD waits for the banner download; MAIN is entered once InitFlash has built the layout.
    /// </summary>
    private enum eSequence
    {
        LOAD,
        MAIN,
    }

    /// <summary>
    /// The screen the owner should switch to; INVALID means stay, and only the button handlers
    /// change it after Start.
    /// </summary>
    public enum eNextUISequence
    {
        INVALID,
        MAIN,
        PACK_INFO,
        EVENTDIALOG,
    }

    /// <summary>
    /// Indexes into mAnmList for the fixed (non-scrolling) animations; NUM sizes the array.
    /// </summary>
    private enum eAnm
    {
        BASE,
        CARD_PACK,
        RETURN,

        NUM,
    }

    /* フレームアニメーション管理 */
    private FlashUI mFlashUI;

    /* カードコンポーネント情報 */
    private nsCommon.ComDisp2dCard mComCard;
    /* カード情報 */
    private nsCommon.Owner2Card[] mCardList;

    /* アニメ格納変数 */
    private int[] mAnmList;
    /// <summary>
    /// Handles of every scrolling animation in creation order; slot 0 is always the header panel,
    /// which AssetBundleLoad later reuses for the leader bust texture.
    /// </summary>
    private int[] mScrollAnmList;

    /* スクロール項目メッセージ */
    private Message[] mMessageList;
    /// <summary>
    /// Message positions are kept separately because Update shifts them every scroll step and
    /// re-applies them to the messages.
    /// </summary>
    private Vector2[] mMessagePos;

    /* スクロールUI */
    private ScrollUI2 mScrollUI;

    private StrongholdEventInfo.eSequence mSequence;
    private StrongholdEventInfo.eNextUISequence mNextUISequence;

    /// <summary>
    /// Set by AssetBundleLoad when all card textures report ready; Update stays idle until both
    /// this and mIsBustLoad are true.
    /// </summary>
    private bool mIsLoad;
    private bool mIsBustLoad;

    /* スクロールUI制御 */
    /// <summary>        
    /// スクロールの最後位置
    /// </summary>
    private int m_CardListDispPosYMax;


    /// <summary>
    /// スクロールの現在位置
    /// </summary>
    private int m_CardListDispPosY;
    /// <summary>
    /// スクロールの直前位置
    /// </summary>
    private int m_CardListDispPosOldY;
    /// <summary>
    /// スクロールの減速用
    /// </summary>
    private int m_CardListDispSpeed;
    /// <summary>
    /// ドラッグ中か
    /// </summary>
    private int m_CardListDragCnt;
    /// <summary>
    /// ドラッグした後のスクロールの制御用
    /// </summary>
    private int m_CardListDragAfterRest1;
    /// <summary>
    /// ドラッグした後のスクロールの制御用
    /// </summary>
    private int m_CardListDragAfterRest2;
    /// <summary>
    /// ドラッグ座標Y
    /// </summary>
    private int m_CardListDragY;

    /// <summary>
    /// True only after a successful download; it switches InitFlash to the image layout and adds
    /// the image to the scrolled items.
    /// </summary>
    private bool mUseImage;
    private ComNetImageLoad mImageLoader;
    private int mImageX;
    private int mImageY;

    /// <summary>
    /// 各種初期処理
    /// </summary>
    public StrongholdEventInfo()
    {
    }

    /// <summary>
    /// Polled by the owner; Start resets it to INVALID.
    /// </summary>
    public StrongholdEventInfo.eNextUISequence NextUISequence
    {
        get { return mNextUISequence; }
    }

    /// <summary>
    /// Resets the navigation result and the image flag. When the event has an image URL, layout is
    /// deferred to Update, so InitFlash can size the card-pack section from the texture's height.
    /// </summary>
    public void Start()
    {
        mNextUISequence = eNextUISequence.INVALID;
        mUseImage = false;
        
        string imageURL = nsStronghold.ComStronghold.EventBattleDetail.imageURL;
        nsCommon.ComDebugLog.Log("EventInfoLogImageURL:" + imageURL);
        // A null or empty URL skips the download and builds the layout immediately.
        if (imageURL != null && imageURL != string.Empty)
        {
            mImageLoader = ComNetImageLoad.Instance();
            mImageLoader.Initialize(imageURL);

            mSequence = eSequence.LOAD;
        }
        else
        {
            InitFlash();
            mSequence = eSequence.MAIN;
        }
    }

    /// <summary>
    /// Creates all animations, buttons, messages and cards and places them top to bottom. It
    /// pre-counts animation and message slots so the arrays match the placement pass exactly,
    /// because the second pass writes by pre-increment without bounds checks. It ends by resetting
    /// the load flags, so AssetBundleLoad must succeed again after each build.
    /// </summary>
    public void InitFlash()
    {
        mFlashUI = nsCommon.Common.RefFlashUI();

        /* アニメ読み込み */
        mAnmList = new int[(int)eAnm.NUM];
        mAnmList[(int)eAnm.BASE]        = mFlashUI.SetData(5, nsCOMMON.common_anm_data.AnmList,         144);
        mAnmList[(int)eAnm.CARD_PACK]   = mFlashUI.SetData(11, nsQUEST.quest_anm_data.AnmList,            c_ImageDefaultHeight);
        mAnmList[(int)eAnm.RETURN]      = mFlashUI.SetData(0, nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList,      154);
        mFlashUI.SetPos(mAnmList[(int)eAnm.RETURN], 736, 416);
        mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.CARD_PACK], 4725);
        mScrollUI = new ScrollUI2(ScrollUI2.eScrollType.SCROLL_DECK);

        // Buttons are rebuilt from scratch each time the layout is built. Four cases follow: card
        // pack with episode gives pack and event-dialog buttons; card pack alone gives only the
        // pack button; episode alone swaps two textures and reuses the same button position for
        // the event dialog; neither hides the section.
        nsStronghold.ComStronghold.Button.Init();
        if (nsStronghold.ComStronghold.IsEventCardPack())
        {
            if(nsStronghold.ComStronghold.IsEpisodeButtonEnable())
            {
                nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.CARD_PACK], 4717, new StrongholdButton.ButtonDelegate(OnPackButton), 6, 7, 8, 9);
                nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.CARD_PACK], 4733, new StrongholdButton.ButtonDelegate(OnEventDialogButton), 11, 12, 13, 14);
            }
            else
            {
                nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.CARD_PACK], 4717, new StrongholdButton.ButtonDelegate(OnPackButton), 1, 2, 3, 4);
            }
        }
        else
        {
            if(nsStronghold.ComStronghold.IsEpisodeButtonEnable())
            {
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.CARD_PACK], 4683, 4732);
                mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.CARD_PACK], 4713, 4716);
                

                nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.CARD_PACK], 4717, new StrongholdButton.ButtonDelegate(OnEventDialogButton), 1, 2, 3, 4);
            }
            else
            {
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.CARD_PACK], false);
            }
        }
        // The return button is added in every case and sits at x 736, outside the drag area that
        // UpdateDragScroll accepts.
        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.RETURN], 3318, new StrongholdButton.ButtonDelegate(OnReturnButton), 1, 2, 3, 4);

        /* スクロールアニメ読み込み */
        int scrollAnmCnt = 1;
        // Pre-count: one animation for the header, and three messages for the event name, the
        // period and the detail text.
        int scrollMessageCnt = 3;
        int imageLoopCount = 0;
        int cardCnt = 0;
        if (mUseImage)
        {
            // Rows of 232 pixels needed to fit the texture plus a 6-pixel margin, rounded up. For
            // example, height 400 gives (406-1)/232+1 = 2 rows, and height 226 gives exactly 1.
            imageLoopCount = ((mImageLoader.GetTexture().height + c_ImageHeightMargin) - 1) / c_ImageDefaultHeight + 1;
            // The rows, plus the section's top and footer animations; the two messages are the
            // card-pack text and the card text. Event cards are not shown in image mode, so
            // cardCnt stays 0 here.
            scrollAnmCnt += imageLoopCount + 2;
            scrollMessageCnt += 2;
            cardCnt = 0;
        }
        else if (nsStronghold.ComStronghold.EventBattleDetail.cardList != null && nsStronghold.ComStronghold.EventBattleDetail.cardList.Length > 0)
        {
            cardCnt = nsStronghold.ComStronghold.EventBattleDetail.cardList.Length;
            // Three cards per row, rounded up: 4 or 5 cards give 2 rows, and 7 gives 3.
            imageLoopCount = (cardCnt + 2) / 3;
            scrollAnmCnt += imageLoopCount + 2;
            scrollMessageCnt += 2;
        }

        int rankAnmCnt = 0;
        int rewardAnmCnt = 0;
        int rankFrom = 0;
        int rankTo = 0;
        if (nsStronghold.ComStronghold.EventBattleDetail.rewardList != null)
        {
            for (int i = 0; i < nsStronghold.ComStronghold.EventBattleDetail.rewardList.Length; i++)
            {
                nsStronghold.EventBattleReward reward = nsStronghold.ComStronghold.EventBattleDetail.rewardList[i];
                // Rewards are grouped by consecutive entries with the same rankFrom/rankTo. Each
                // new group gets one panel animation, and a card is counted only when the group's
                // first reward is a card, matching the placement pass, which builds a card only
                // for that first entry.
                if (rankFrom != reward.rankFrom || rankTo != reward.rankTo)
                {
                    rankAnmCnt++;
                    rankFrom = reward.rankFrom;
                    rankTo = reward.rankTo;
                    if (reward.rewardType == (int)nsStronghold.ComArena.eRewardType.CARD)
                    {
                        cardCnt++;
                    }
                }
                else
                {
                    rewardAnmCnt++;
                }
            }
            scrollAnmCnt += rankAnmCnt;

            // One ranking heading message, three per group (rank range, reward label, first reward
            // line), and one line per further reward in a group.
            scrollMessageCnt += 1 + (rankAnmCnt * 3) + rewardAnmCnt;
        }
        mScrollAnmList = new int[scrollAnmCnt];

        /* スクロールメッセージ用 */
        mMessageList = new Message[scrollMessageCnt];
        mMessagePos = new Vector2[scrollMessageCnt];
        // Every slot gets a Message object, so slots that are later left without text still exist
        // for Update and Destroy.
        for (int i = 0; i < mMessageList.Length; i++)
        {
            mMessageList[i] = new Message();
        }

        /* カード情報 */
        mComCard = new nsCommon.ComDisp2dCard(mFlashUI, Math.Max(1, cardCnt));
        // At least one slot is kept, so the card component and array are never empty even with no
        // cards; event cards take indexes 0..n-1 and reward cards follow them.
        mCardList = new nsCommon.Owner2Card[Math.Max(1, cardCnt)];

        // カード生成.
        mComCard.ComDisp2dCardInitData();

        // Event cards are built only in the card layout; in image mode every card slot goes to
        // reward cards.
        if(!mUseImage && nsStronghold.ComStronghold.EventBattleDetail.cardList != null)
        {
            for (int i = 0; i < nsStronghold.ComStronghold.EventBattleDetail.cardList.Length; i++)
            {
                /* リーダーカード */
                mCardList[i] = new nsCommon.Owner2Card();
                // Loads card parameters by cardId into a fresh owner card before its texture and
                // display are initialised at that index.
                nsCommon.Param2Common.Param2CommonCopyParamCardToOwnerCard(mCardList[i], nsStronghold.ComStronghold.EventBattleDetail.cardList[i].cardId);
                mCardList[i].SetParamUpdate2(true);
                mComCard.ComDisp2dCardInitCharaTex(i, mCardList[i].GetParam(nsCommon.Owner2Card.CHARA_NO));
                mComCard.ComDisp2dCardInitDispStart(i, mCardList[i], nsCommon.ComDisp2dCard.eCardSize.eSIZE1);
                mComCard.ComDisp2dCardSetPri(i, (int)TEXT_PRIORITY.TEXT1 - 30);
            }
        }
        int scrollAnmPos = 0;
        int messagePos = 0;
        float dispPosY = 0f;

        /* イベント情報 */
        int eventInfoHeight = Math.Min(Math.Max(c_HeaderTextHeightMin, nsStronghold.ComStronghold.EventBattleDetail.detail.Split('\n').Length), c_HeaderTextHeightMax);
        // Both line counts come from splitting on newlines and clamping. A detail with 7 lines
        // gives 7, so the header plays frame 2; one with 12 lines still gives 9, so longer text
        // gets no taller panel. The footer uses a 4 to 9 range the same way.
        int eventCardInfoHeight = Math.Min(Math.Max(c_FooterTextHeightMin, nsStronghold.ComStronghold.EventBattleDetail.cardDetail.Split('\n').Length), c_FooterTextHeightMax);
        mScrollAnmList[scrollAnmPos] = mFlashUI.SetData(12, nsQUEST.quest_anm_data.AnmList, c_ImageDefaultHeight);
        // The animation frame index equals the number of extra header lines, which selects a
        // taller panel.
        mFlashUI.PlayAnimeOnce(mScrollAnmList[scrollAnmPos], (short)(0+(eventInfoHeight - c_HeaderTextHeightMin)));
        mFlashUI.SetPos(mScrollAnmList[scrollAnmPos], 0, (int)dispPosY);
        mMessagePos[messagePos] = new Vector2(323, 18);
        mMessageList[messagePos].SetMessage(nsStronghold.ComStronghold.EventBattleDetail.eventName, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y);
        mMessageList[messagePos].SetMsgAnchor(TextAnchor.UpperCenter);
        mMessageList[messagePos].SetDispSize(25);
        mMessageList[messagePos].SetMsgColor(247, 203, 97);
        // Pre-increment moves to the next message slot; the same pattern is used for every message
        // that follows, so the order here must match the pre-count.
        mMessagePos[++messagePos] = new Vector2(323, 90);
        mMessageList[messagePos].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_TIME_FROM_TO, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y,
                                nsCommon.Common.GetDateStringYYMMDD(nsStronghold.ComStronghold.EventBattleDetail.eventFrom),
                                nsCommon.Common.GetDateString(nsStronghold.ComStronghold.EventBattleDetail.eventTo));
        mMessagePos[++messagePos] = new Vector2(237, 187);
        mMessageList[messagePos].SetMessage(nsStronghold.ComStronghold.EventBattleDetail.detail, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y);
        mMessageList[messagePos].SetMsgAnchor(TextAnchor.UpperLeft);
        mMessageList[messagePos].SetDispSize(20);
        mMessageList[messagePos].SetLineSpace(6);
        mMessageList[messagePos].SetMsgColor(62, 39, 11);

        // 画像背景拡大
        dispPosY += 419 + (eventInfoHeight - c_HeaderTextHeightMin) * 26;

        // By this point dispPosY is 419 plus 26 per header line beyond five, which marks the top
        // of the card-pack section.
        if(mUseImage)
        {
            // Centres the texture in the 610-pixel area. Width 400 gives x = 17 + 105 = 122.
            mImageX = c_ImageDefaultX + ((c_ImageDefaultWidth - mImageLoader.GetTexture().width) / 2);
            // Centres the texture vertically inside its rows. Height 400 in 2 rows with no extra
            // header lines gives 451 + (464-400)/2 = 483.
            mImageY = c_ImageDefaultY + (eventInfoHeight - c_HeaderTextHeightMin) * 26 + ((imageLoopCount * c_ImageDefaultHeight) - mImageLoader.GetTexture().height) / 2;
            mImageLoader.SetPos(mImageX, mImageY);
        }

        int conPos = 0;
        // imageLoopCount is non-zero only in image mode or when the event has cards, so the card
        // list is known to be non-null inside this block whenever mUseImage is false.
        if (imageLoopCount > 0)
        {
            mScrollAnmList[++scrollAnmPos] = mFlashUI.SetData(13, nsQUEST.quest_anm_data.AnmList, c_ImageDefaultHeight);
            mFlashUI.PlayAnimeOnce(mScrollAnmList[scrollAnmPos]);
            mFlashUI.SetPos(mScrollAnmList[scrollAnmPos], c_BaseX, (int)dispPosY);
            // The card-pack text sits 34 pixels above the section top, inside the top animation;
            // the 32-pixel advance below then starts the first row.
            mMessagePos[++messagePos] = new Vector2(323, (int)dispPosY - 34);
            mMessageList[messagePos].SetMessage(nsStronghold.ComStronghold.EventBattleDetail.cardPackDetail, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y);
            mMessageList[messagePos].SetMsgAnchor(TextAnchor.UpperCenter);
            mMessageList[messagePos].SetDispSize(20);
            mMessageList[messagePos].SetMsgColor(107, 50, 34);
            dispPosY += 32;

            // Each pass adds one 232-pixel row and, in the card layout, places that row's cards
            // using conPos as the running card index.
            for (int i = 0; i < imageLoopCount; i++)
            {
                mScrollAnmList[++scrollAnmPos] = mFlashUI.SetData(14, nsQUEST.quest_anm_data.AnmList, c_ImageDefaultHeight);
                mFlashUI.PlayAnimeOnce(mScrollAnmList[scrollAnmPos]);
                if (!mUseImage)
                {
                    // Exactly four cards are shown as two rows of two instead of 3+1.
                    if (nsStronghold.ComStronghold.EventBattleDetail.cardList.Length == 4)
                    {
                        mComCard.ComDisp2dCardSetPos(conPos++, c_BaseX + c_CardListX21, (int)(dispPosY + c_CardListY));
                        mComCard.ComDisp2dCardSetPos(conPos++, c_BaseX + c_CardListX22, (int)(dispPosY + c_CardListY));
                    }
                    else if (nsStronghold.ComStronghold.EventBattleDetail.cardList.Length / 3 > i)
                    {
                        mComCard.ComDisp2dCardSetPos(conPos++, c_BaseX + c_CardListX31, (int)(dispPosY + c_CardListY));
                        mComCard.ComDisp2dCardSetPos(conPos++, c_BaseX + c_CardListX32, (int)(dispPosY + c_CardListY));
                        mComCard.ComDisp2dCardSetPos(conPos++, c_BaseX + c_CardListX33, (int)(dispPosY + c_CardListY));
                    }
                    else
                    {
                        // The final partial row: two cards use the two-card positions, and a
                        // single card is centred at x 234. For example, 5 cards give 3 then 2, and
                        // 7 give 3, 3, then 1.
                        if (nsStronghold.ComStronghold.EventBattleDetail.cardList.Length % 3 == 2)
                        {
                            mComCard.ComDisp2dCardSetPos(conPos++, c_BaseX + c_CardListX21, (int)(dispPosY + c_CardListY));
                            mComCard.ComDisp2dCardSetPos(conPos++, c_BaseX + c_CardListX22, (int)(dispPosY + c_CardListY));
                        }
                        else
                        {
                            mComCard.ComDisp2dCardSetPos(conPos++, c_BaseX + c_CardListX32, (int)(dispPosY + c_CardListY));
                        }
                    }
                }
                mFlashUI.SetPos(mScrollAnmList[scrollAnmPos], c_BaseX, (int)dispPosY);
                dispPosY += 232;
            }

            // Footer panel, with its frame picked by the extra card-text lines; its height is 243
            // plus 26 per line beyond four.
            mScrollAnmList[++scrollAnmPos] = mFlashUI.SetData(15, nsQUEST.quest_anm_data.AnmList, c_ImageDefaultHeight);
            mFlashUI.PlayAnimeOnce(mScrollAnmList[scrollAnmPos], (short)(0 + (eventCardInfoHeight - c_FooterTextHeightMin)));
            mFlashUI.SetPos(mScrollAnmList[scrollAnmPos], c_BaseX, (int)dispPosY);
            mFlashUI.SetPri(mScrollAnmList[scrollAnmPos], (int)TEXT_PRIORITY.TEXT_BG);
            mMessagePos[++messagePos] = new Vector2(323, (int)dispPosY + 46);
            mMessageList[messagePos].SetMessage(nsStronghold.ComStronghold.EventBattleDetail.cardDetail, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y);
            mMessageList[messagePos].SetMsgAnchor(TextAnchor.UpperCenter);
            mMessageList[messagePos].SetDispSize(20);
            mMessageList[messagePos].SetLineSpace(6);
            mMessageList[messagePos].SetMsgColor(107, 50, 34);
            dispPosY += 243 + (eventCardInfoHeight - c_FooterTextHeightMin) * 26;
        }
        else
        {
            // With no image and no cards, the card-pack section is skipped and only a 20-pixel gap
            // is left.
            dispPosY += 20;
        }

        if (nsStronghold.ComStronghold.EventBattleDetail.cardList != null && mUseImage == false)
        {
            // Reward cards are placed after the event cards, in the slots reserved by the
            // pre-count.
            conPos = nsStronghold.ComStronghold.EventBattleDetail.cardList.Length;
        }
        else
        {
            conPos = 0;
        }
        rankFrom = 0;
        rankTo = 0;
        rankAnmCnt = 0;
        rewardAnmCnt = 0;
        if (nsStronghold.ComStronghold.EventBattleDetail.rewardList != null)
        {
            for (int i = 0; i < nsStronghold.ComStronghold.EventBattleDetail.rewardList.Length; i++)
            {
                nsStronghold.EventBattleReward reward = nsStronghold.ComStronghold.EventBattleDetail.rewardList[i];
                // Uses the same grouping test as the pre-count, so the number of panels and
                // messages created matches the arrays.
                if (rankTo != reward.rankTo || rankFrom != reward.rankFrom)
                {
                    // Moves down one 210-pixel panel before each new group whose predecessor had a
                    // non-zero rankFrom. The first group starts at the current offset because
                    // rankFrom is still 0.
                    if (rankFrom != 0)
                    {
                        dispPosY += 210;
                    }
                    rankAnmCnt++;
                    rewardAnmCnt = 0;
                    rankFrom = reward.rankFrom;
                    rankTo = reward.rankTo;
                }
                else
                {
                    rewardAnmCnt++;
                }

                // Only a group's first reward creates the panel, range and label messages; later
                // rewards in the group add just a line.
                if (rewardAnmCnt == 0)
                {
                    mScrollAnmList[++scrollAnmPos] = mFlashUI.SetData(16, nsQUEST.quest_anm_data.AnmList, c_ImageDefaultHeight);
                    // The first panel plays frame 0 and gets the ranking text 34 pixels above it;
                    // later panels play frame 1.
                    if (i == 0)
                    {
                        mFlashUI.PlayAnimeOnce(mScrollAnmList[scrollAnmPos]);
                        mMessagePos[++messagePos] = new Vector2(323, (int)dispPosY - 34);
                        mMessageList[messagePos].SetMessage(nsStronghold.ComStronghold.EventBattleDetail.rankingDetail, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y);
                        mMessageList[messagePos].SetMsgAnchor(TextAnchor.UpperCenter);
                        mMessageList[messagePos].SetDispSize(20);
                        mMessageList[messagePos].SetMsgColor(107, 50, 34);
                    }
                    else
                    {
                        mFlashUI.PlayAnimeOnce(mScrollAnmList[scrollAnmPos], 1);
                    }

                    // The texture array is replaced on each panel before its reward icon is
                    // swapped in below.
                    mFlashUI.SetOtherTexture(mScrollAnmList[scrollAnmPos], new int[1], new int[] { TextureList.RESINFO_WINDOW_2 });
                    mFlashUI.SetPos(mScrollAnmList[scrollAnmPos], c_BaseX, (int)dispPosY);
                    mMessagePos[++messagePos] = new Vector2(323, (int)dispPosY + 15);
                    mMessageList[messagePos].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_RANK_FROM_TO, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y, reward.rankFrom, reward.rankTo);
                    mMessagePos[++messagePos] = new Vector2(207, (int)dispPosY + 57);
                    mMessageList[messagePos].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_REWARD, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y);
                    mMessageList[messagePos].SetLineSpace(6);
                }

                // Reward lines stack 26 pixels apart under the label: the first is at +57, the
                // second at +83, and so on.
                mMessagePos[++messagePos] = new Vector2(266, (int)dispPosY + 57 + 26 * rewardAnmCnt);
                switch ((nsStronghold.ComArena.eRewardType)reward.rewardType)
                {
                    case nsStronghold.ComArena.eRewardType.APOCALYPSE:
                        // Only a group's first reward sets the panel's icon, so the icon reflects
                        // that entry's type.
                        if (rewardAnmCnt == 0)
                        {
                            mFlashUI.ReplaceImageOtherTex(mScrollAnmList[scrollAnmPos], nsImageNameDefine.ImageNameData.NAME_000_IMAGE_A_2_FLOOR_2, 4145, 0);
                        }
                        mMessageList[messagePos].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_0, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y,
                                            reward.rewardDetailName,
                                            reward.rewardNumber);
                        break;

                    case nsStronghold.ComArena.eRewardType.MANA:
                        if (rewardAnmCnt == 0)
                        {
                            mFlashUI.ReplaceImageOtherTex(mScrollAnmList[scrollAnmPos], nsImageNameDefine.ImageNameData.NAME_000_IMAGE_A_2_FLOOR_2, 4144, 0);
                        }
                        mMessageList[messagePos].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y,
                                            reward.rewardNumber);
                        break;

                    case nsStronghold.ComArena.eRewardType.MAGIC_ORB:
                        if (rewardAnmCnt == 0)
                        {
                            mFlashUI.ReplaceImageOtherTex(mScrollAnmList[scrollAnmPos], nsImageNameDefine.ImageNameData.NAME_000_IMAGE_A_2_FLOOR_2, 4143, 0);
                        }
                        mMessageList[messagePos].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y,
                                            reward.rewardNumber);
                        break;

                    case nsStronghold.ComArena.eRewardType.CARD:
                        if (rewardAnmCnt == 0)
                        {
                            // A card reward hides the icon image and shows a card at x 49 instead,
                            // using the next reserved card slot.
                            mFlashUI.ReplaceImageHide(mScrollAnmList[scrollAnmPos], nsImageNameDefine.ImageNameData.NAME_000_IMAGE_A_2_FLOOR_2);
                            // カード情報生成
                            mCardList[conPos] = new nsCommon.Owner2Card();
                            nsCommon.Param2Common.Param2CommonCopyParamCardToOwnerCard(mCardList[conPos], reward.rewardDetail);
                            mCardList[conPos].SetParamUpdate2();
                            mComCard.ComDisp2dCardInitCharaTex(conPos, mCardList[conPos].GetParam(nsCommon.Owner2Card.CHARA_NO));
                            mComCard.ComDisp2dCardInitDispStart(conPos, mCardList[conPos], nsCommon.ComDisp2dCard.eCardSize.eSIZE2);
                            mComCard.ComDisp2dCardSetPri(conPos, (int)TEXT_PRIORITY.TEXT1 - 30);
                            mComCard.ComDisp2dCardSetPos(conPos, 49, (int)(dispPosY + c_CardListY + 53));

                            conPos++;
                        }
                        mMessageList[messagePos].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_8, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y,
                                            reward.rewardDetailName,
                                            reward.rewardNumber);
                        break;

                    case nsStronghold.ComArena.eRewardType.EVENT_BIG_IMAGE:
                        if (rewardAnmCnt == 0)
                        {
                            // The icon UV comes from the reward's detail value through
                            // GetProductBigImageUVID.
                            int eventBigImage = nsStronghold.ComStronghold.GetProductBigImageUVID(nsStronghold.ComStronghold.EventBattleDetail.rewardList[i].rewardDetail);
                            mFlashUI.ReplaceImageOtherTex(mScrollAnmList[scrollAnmPos], nsImageNameDefine.ImageNameData.NAME_000_IMAGE_A_2_FLOOR_2, eventBigImage, 0);
                        }
                        mMessageList[messagePos].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_9, (int)mMessagePos[messagePos].x, (int)mMessagePos[messagePos].y,
                                            reward.rewardDetailName, reward.rewardNumber);
                        break;

                    default:
                        // An unknown type only logs a warning; its message slot stays allocated
                        // but gets no text.
                        nsCommon.ComDebugLog.LogWarning("Unsafed reward type :" + reward.rewardType);
                        break;
                }
            }
        }
        // Adds the height of the last reward panel. This also happens when there are no rewards,
        // leaving 210 pixels at the bottom.
        dispPosY += 210;


        // The total content height and the 480-pixel view are both scaled by c_ScrollBarRate. For
        // example, 1500 pixels give a count of 150000 against a view of 48000.
        mScrollUI.SetContentsCount((int)(dispPosY * c_ScrollBarRate));
        mScrollUI.SetContentsViewCount(480 * c_ScrollBarRate);
        mScrollUI.OpenUI();

        // Forces AssetBundleLoad to recheck textures for the layout just built.
        mIsLoad = false;
        mIsBustLoad = false;
    }

    /// <summary>
    /// 終了処理
    /// </summary>
    public void Destroy()
    {
        // Each release step is null-guarded, so Destroy also works after Start when InitFlash
        // never ran because a download was still pending.
        if (mAnmList != null)
        {
            /* アニメ破棄処理 */
            for (int i = 0; i < mAnmList.Length; i++)
            {
                mFlashUI.ClearData(mAnmList[i]);
            }
        }

        if (mScrollAnmList != null)
        {
            for (int i = 0; i < mScrollAnmList.Length; i++)
            {
                mFlashUI.ClearData(mScrollAnmList[i]);
            }
        }

        if (mMessageList != null)
        {
            for (int i = 0; i < mMessageList.Length; i++)
            {
                mMessageList[i].Release();
            }
        }
        if (mScrollUI != null)
        {
            mScrollUI.Destroy();
        }
        
        if (mComCard != null)
        {
            mComCard.ComDisp2dCardSetRelease();
        }

        // The image loader exists only when Start began a download, and is cleared so a later
        // Start creates it again.
        if (mImageLoader != null)
        {
            mImageLoader.Destroy();
            mImageLoader = null;
        }

        mAnmList        = null;
        mMessageList    = null;
        mScrollUI       = null;
        mComCard        = null;
        mCardList       = null;
    }

    /// <summary>
    /// 入力受け(同じ画面で消えずに遷移するような場合は処理を継続)
    /// </summary>
    public void Update()
    {
        switch (mSequence)
        {
            case eSequence.LOAD:
                // Waits until the download finishes. Success marks the image for drawing and
                // enables the image layout; failure builds the card layout with mUseImage still
                // false.
                if (mImageLoader.IsAccessComplete())
                {
                    if(mImageLoader.IsSuccees())
                    {
                        mUseImage = true;
                        mImageLoader.SetDrawFlag(true);
                        InitFlash();
                        mSequence = eSequence.MAIN;
                    }
                    else
                    {
                        InitFlash();
                        mSequence = eSequence.MAIN;
                    }
                }
                break;
            case eSequence.MAIN:
                
                // Scrolling and dragging stay off until AssetBundleLoad has reported both the card
                // textures and the bust as ready.
                if (!mIsLoad || !mIsBustLoad)
                {
                    return;
                }

                // The index is captured before both the scroll bar and the drag handler can change
                // it, so one shift covers either source.
                int index = mScrollUI.ScrollIndex;
                mScrollUI.Update();
                UpdateDragScroll();
                // スクロール
                if (mScrollUI.ScrollIndex != index)
                {
                    // Each index is converted to pixels before subtracting, so truncation does not
                    // build up. Going from 150 to 250 gives 2 - 1 = 1 pixel, and the per-step
                    // shifts always sum to the total pixel change.
                    int indexSa = mScrollUI.ScrollIndex / c_ScrollBarRate - index / c_ScrollBarRate;
                    for (int i = 0; i < mScrollAnmList.Length; i++)
                    {
                        Vector2 aPos = mFlashUI.GetPos(mScrollAnmList[i]);
                        mFlashUI.SetPos(mScrollAnmList[i], aPos.x, aPos.y - indexSa);
                    }

                    if (mCardList != null)
                    {
                        // Each card is moved by the same pixel shift, and its display is refreshed
                        // so it follows its panel.
                        for (int i = 0; i < mCardList.Length; i++)
                        {
                            int supX, supY;
                            mComCard.ComDisp2dCardGetPos(i, out supX, out supY);
                            mComCard.ComDisp2dCardSetPos(i, supX, supY - indexSa);
                            mComCard.ComDisp2dCardContDispUpdate(i);
                        }
                    }

                    // Message positions are shifted in the stored array, then applied, so the
                    // stored Y stays the source of truth.
                    for (int i = 0; i < mMessageList.Length; i++)
                    {
                        mMessagePos[i].y -= indexSa;
                        mMessageList[i].SetMsgPos(mMessagePos[i].x, mMessagePos[i].y);
                    }

                    if (mUseImage)
                    {
                        mImageY -= indexSa;
                        mImageLoader.SetPos(mImageX, mImageY);
                    }
                }

                break;
        }
    }

    /// <summary>
    /// Returns false while the download is pending. Otherwise it checks card textures until every
    /// slot reports ready, then loads the leader's bust into the header animation; it returns true
    /// once both have succeeded and stays true until InitFlash resets the flags.
    /// </summary>
    public bool AssetBundleLoad()
    {
        if (mSequence == eSequence.LOAD)
        {
            return false;
        }
        if (!mIsLoad)
        {
            bool flag = true;
            // キャラ
            if (mCardList != null)
            {
                /* リーダーカード */
                for (int i = 0; i < mCardList.Length; i++)
                {
                    // Every card slot is checked on each call, and a single slot that is not ready
                    // keeps mIsLoad false for another try.
                    if (!mComCard.ComDisp2dCardContDispUpdate(i))
                    {
                        flag = false;
                    }
                }
            }
            if (flag)
            {
                mIsLoad = true;
            }
        }

        if (!mIsBustLoad)
        {
            /* bust */
            int charaId = nsCommon.Param2Common.Param2CommonGetParamCard(nsStronghold.ComStronghold.EventBattleDetail.leaderId).GetParam(2);
            // The leader's character ID is read from the leader card's parameters. The bust
            // texture is attached only once the character's asset bundle reports it is readable;
            // until then this repeats on later calls.
            if (nsCommon.ComAssetBundle.ComAssetBundleContReadCharaTex(charaId))
            {
                int[] imageName = new int[1];
                string cData = Common2dData.CommonCharaTexDataGetFileName(charaId);
                // Slot 0 is the header panel created first in InitFlash, so the bust appears in
                // the header.
                mFlashUI.SetOtherTexture(mScrollAnmList[0], imageName, cData);
                mFlashUI.ReplaceImageOtherTex(mScrollAnmList[0], nsImageNameDefine.ImageNameData.NAME_000_I_2_BUST_FLOOR_1, nsCommon.ComDisp2dCard.ComDisp2dCardGetTexData(charaId, 7), 0);
                /* bust */
                mIsBustLoad = true;
            }
        }
        return mIsLoad && mIsBustLoad;
    }

    /// <summary>
    /// スクロールのドラッグを管理する
    /// </summary>
    private void UpdateDragScroll()
    {
        // Works in scroll-index units, starting from the index the scroll bar may just have
        // changed.
        m_CardListDispPosY = mScrollUI.ScrollIndex;

        if (m_CardListDragAfterRest1 > 0)
        {
            m_CardListDragAfterRest1--;
        }
        if (m_CardListDragAfterRest2 > 0)
        {
            m_CardListDragAfterRest2--;
        }

        // The starting index for this frame; the drag delta against it becomes the speed used for
        // coasting after release.
        m_CardListDispPosOldY = m_CardListDispPosY;

        short sX;
        short sY;
        bool tmpDrag = nsCommon.Common.GetDragEdPos2d(out sX, out sY);
        // Only drags left of x 645 scroll the content.
        if (tmpDrag && sX < 645)
        {
            m_CardListDragCnt++;
            //上のコマンドを触った直後はドラッグを受け付けない
            if (m_CardListDragCnt > 1)
            {
                // The finger movement since the last frame, scaled by 150% and then by
                // c_ScrollBarRate. A 10-pixel move upward gives 10*150/100*100 = 1500; a 1-pixel
                // move gives 100, because of integer truncation.
                m_CardListDispPosY += (m_CardListDragY - sY) * c_ScrollSpd / 100 * c_ScrollBarRate;
                m_CardListDispSpeed = m_CardListDispPosY - m_CardListDispPosOldY;
            }
            // Recorded even on the first drag frame, so the next frame measures from the current
            // touch instead of a stale position.
            m_CardListDragY = sY;
         } 
        else 
        {
            // On the first frame after a drag ends, the coasting counters are loaded.
            if (m_CardListDragCnt > 0)
            {
                m_CardListDragAfterRest1 = c_ScrollDragAfterFrame0;
                m_CardListDragAfterRest2 = c_ScrollDragAfterFrame1; 
            }
            if (m_CardListDragAfterRest2 > 0)
            {
                // The speed loses 1/rest of itself each frame as rest counts 9 down to 1. At 1 it
                // loses all of itself, so coasting ends at exactly zero after nine frames.
                m_CardListDispSpeed -= m_CardListDispSpeed / m_CardListDragAfterRest2;
                m_CardListDispPosY += m_CardListDispSpeed;
            }
            m_CardListDragCnt = 0;
        }

        // スクロール制御
        if (m_CardListDispPosY < 0)
        {
            // The index is clamped to between 0 and the content count minus one 480-pixel view.
            m_CardListDispPosY = 0;
        }
        else if (m_CardListDispPosY > mScrollUI.ContentsCount - 480 * c_ScrollBarRate)
        {
            m_CardListDispPosY = mScrollUI.ContentsCount - 480 * c_ScrollBarRate;
        }
        //	表示に変化のある時だけ更新。
        if (m_CardListDispSpeed != 0)
        {
            // A zero speed means no drag movement or coasting, so the scroll bar's own index is
            // left alone.
            mScrollUI.SetScrollIndex(m_CardListDispPosY);
        }
    }

    /// <summary>
    /// Hands the event's pack ID, name and detail to the deck manager scene before asking the owner
    /// to open the pack screen.
    /// </summary>
    public void OnPackButton()
    {
        nsStronghold.StrongholdNetCardPack cardPack = nsStronghold.ComStronghold.GetCardPack(nsStronghold.ComStronghold.EventBattleDetail.cardPackId);
        DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eCARD_PACK, nsStronghold.ComStronghold.EventBattleDetail.cardPackId,
                                cardPack.name, cardPack.detail);
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        mNextUISequence = eNextUISequence.PACK_INFO;
    }

    public void OnReturnButton()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
        mNextUISequence = eNextUISequence.MAIN;
    }

    public void OnEventDialogButton()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        mNextUISequence = eNextUISequence.EVENTDIALOG;
    }

    /// <summary>
    /// Opening reruns Start, so a pending download or a fresh layout follows.
    /// </summary>
    public void OpenUI()
    {
        Start();
    }

    /// <summary>
    /// Closing only releases resources; mNextUISequence keeps its last value.
    /// </summary>
    public void CloseUI()
    {
        Destroy();
    }
}
