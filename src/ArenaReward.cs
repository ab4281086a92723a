/*
 * Builds and scrolls the reward list of the current arena. Rewards from GetCurrentArenaInfo are
 * grouped by runs of identical rank ranges; each group gets a header panel, a rank title, a label
 * and one text line per reward, and a card image when its first reward is a card. InitFlash walks
 * the list twice, first to size the arrays and then to create and place every element at fixed
 * pixel offsets. Update scrolls only after AssetBundleLoad has seen every card image loaded,
 * shifting all panels, cards and messages by the change in the ScrollUI2 index. OpenUI and CloseUI
 * fully rebuild and destroy the view.
 */
using System;
using UnityEngine;
using nsCommon;

public class ArenaReward
{
  /// <summary>
  /// Left x of every group panel; titles, texts and cards are placed at offsets from it.
  /// </summary>
  private const int BASE_X                  = 65;
  private const int CARD_LIST_2_1_X         = 143;
  private const int CARD_LIST_2_2_X         = 326;
  private const int CARD_LIST_3_1_X         = 53;
  private const int CARD_LIST_3_2_X         = 234;
  private const int CARD_LIST_3_3_X         = 417;
  private const int CARD_LIST_Y             = 10;
  private const short   HEADER_TEXT_HEIGHT_MIN  = 5;
  private const short   HEADER_TEXT_HEIGHT_MAX  = 9;
  private const short   FOOTER_TEXT_HEIGHT_MIN  = 4;
  private const short   FOOTER_TEXT_HEIGHT_MAX  = 9;
  /// <summary>
  /// Drag distance is scaled by SCROLL_SPEED percent; SCROLL_BAR_RATE turns pixels into scroll
  /// units, so 1 pixel is 100 units of the ScrollUI2 index.
  /// </summary>
  private const int SCROLL_SPEED        = 150;
  private const float SCROLL_BAR_RATE = 100f;
  /// <summary>
  /// Frame counts set on drag release; SCROLL_DRAG_DOWN is both the divisor that decays inertia and
  /// the number of frames it lasts.
  /// </summary>
  private const int SCROLL_DRAG_AFTER_FRAME = 3;
  private const int SCROLL_DRAG_DOWN = 9;
  private const int IMAGE_DEFAULT_X = 17;
  private const int IMAGE_DEFAULT_Y = 451;
  private const int IMAGE_DEFAULT_WIDTH = 610;
  private const int IMAGE_DEFAULT_HEIGHT = 232;
  private const int IMAGE_HEIGHT_MARGIN = 6;

  private enum eAnm
  {
    BASE        = 0,
    CARD_PACK   = 1,
    RETURN      = 2,
    NUM,
  }

  /// <summary>
  /// A new instance starts in LOAD, the enum's zero value, so its first Update builds the UI; Start
  /// goes straight to MAIN.
  /// </summary>
  private enum eSequence
  {
    LOAD = 0,
    MAIN,
  }

  /// <summary>
  /// Read by ArenaMain after loading: MAIN, set by the return button, makes it request DETAIL.
  /// Start resets it to INVALID.
  /// </summary>
  public enum eNextUISequence
  {
    INVALID = 0,
    MAIN,
  }

  private FlashUI               mFlashUI;

  private nsCommon.ComDisp2dCard      mComCard;

  private nsCommon.Owner2Card[]        mCardList;

  private int[]                 mAnmList;

  /// <summary>
  /// Header panel handles, one per rank group, filled from index 1 because InitFlash pre-increments
  /// its counter.
  /// </summary>
  private int[]                 mScrollAnmList;

  private Message[]             mMessageList;    
  /// <summary>
  /// Each message's position is kept here so scrolling can shift it by a relative amount every
  /// frame.
  /// </summary>
  private Vector2[]               mMessagePos;

  private ScrollUI2             mScrollUI;

  private eSequence             mSequence;
  public eNextUISequence NextUISequence
  {
    get
    {
      return mNextUISequence;
    }
  }
  private eNextUISequence       mNextUISequence;
  /// <summary>
  /// Latches true once every card image is ready; Update does not scroll before that.
  /// </summary>
  private bool                  mIsLoad;

  private int                   m_CardListDispPosYMax;     //!<表示最大値
  private int                   m_CardListDispPosY;        //!<表示位置値
  private int                   m_CardListDispPosOldY;     //!<表示位置値(前回値)
  /// <summary>
  /// In scroll units per frame; kept between frames so movement continues after the finger is
  /// lifted.
  /// </summary>
  private int                   m_CardListDispSpeed;       //!<表示移動スピード
  private int                   m_CardListDragCnt;         //!<タッチ有効時間 
  private int                   m_CardListDragAfterRest1;  //!<ドラッグ後慣性 有効時間1 
  private int                   m_CardListDragAfterRest2;  //!<ドラッグ後慣性 有効時間2 
  private int                   m_CardListDragY;           //!<ドラッグY

  // ---------------------------------------------------------
  // 設定用

	public void Start()
	{
  	mNextUISequence = eNextUISequence.INVALID;
    InitFlash();
    mSequence = eSequence.MAIN;
  }

  public void InitFlash()
  {
    mFlashUI = nsCommon.Common.RefFlashUI();

    // 管理用
    mAnmList = new int [(int)eAnm.NUM];
    
    // 枠
    mAnmList[(int)eAnm.BASE] = mFlashUI.SetData( ( int )eFlashCommonListAnmLabel.COMMON_WAKU_BASE,
                                                 nsCOMMON.common_anm_data.AnmList,
                                                 145,
                                                 true );
    
    // 戻るボタン
    mAnmList[(int)eAnm.RETURN] = mFlashUI.SetData( ( int )eFlashFormationCombtnListAnmLabel.FORMATION_COMBTN_003_RETURN,
                                                   nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList,
                                                   154 );
    mFlashUI.SetPos( mAnmList[(int)eAnm.RETURN], 736f, 416f );
    
    mScrollUI = new ScrollUI2( ScrollUI2.eScrollType.SCROLL_ARENA_REWARD );
    
    // 戻るボタン登録
    nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eAnm.RETURN],
                                                 3318,
                                                 new StrongholdButton.ButtonDelegate( OnReturnButton ),
                                                 1,
                                                 2,
                                                 3,
                                                 4 );
    
    // 必要数分確保
    int texNum = 3;
    // First pass only sizes arrays: listOfListNum counts rank groups, listNum counts rewards after
    // the first in a group, and cardNum counts groups whose first reward is a card.
    int rewardSum = 1;
    int listNum = 0;
    int cardNum = 0;
    int prevRankFrom = 0;
    int prevRankTo = 0;
    int listOfListNum = 0;

    nsStronghold.ArenaFormatData current = nsStronghold.ComArena.GetCurrentArenaInfo();

    if( current.arenaRankingRewardList != null )
    {
      for( int rewardNum = 0; rewardNum < current.arenaRankingRewardList.Length; rewardNum++ )
      {
        nsStronghold.EventBattleReward eventBattleReward = current.arenaRankingRewardList[rewardNum];

        // A group starts whenever rankFrom or rankTo differs from the previous entry, so only
        // adjacent entries with the same range share one.
        if( prevRankFrom != eventBattleReward.rankFrom ||
            prevRankTo != eventBattleReward.rankTo )
        {
          listOfListNum++;
          prevRankFrom = eventBattleReward.rankFrom;
          prevRankTo = eventBattleReward.rankTo;

          if( eventBattleReward.rewardType == (int)nsStronghold.ComArena.eRewardType.CARD )
          {
            cardNum++;
          }
        }
        else
        {
          listNum++;
        }
      }

      rewardSum += listOfListNum;
      // With two groups and one extra reward, texNum = 3 + 1 + 6 + 1 = 11, while the second pass
      // writes indices 1 to 8: arena name, then title, label and one line per reward.
      texNum += 1 + ( listOfListNum * 3 ) + listNum;
    }

    // rewardSum is 1 + groups because the pre-increments below leave index 0 of mScrollAnmList
    // unwritten, as with mMessageList.
    mScrollAnmList = new int[rewardSum];
    mMessageList = new Message[texNum];
    mMessagePos = new Vector2[texNum];

    for( int i = 0 ; i < mMessageList.Length ; i++ )
    {
      mMessageList[i] = new Message();
    }

    // At least one card slot is allocated even when no reward is a card.
    mComCard = new nsCommon.ComDisp2dCard( mFlashUI, System.Math.Max( 1, cardNum ) );
    mCardList= new nsCommon.Owner2Card[ System.Math.Max( 1, cardNum ) ];
    mComCard.ComDisp2dCardInitData();
    
    // 設定
    int   scrollAnmCnt = 0;
    int   messageCnt = 0;
    // posY is the top of the current group's panel: 45 for the first, 210 pixels lower for each
    // later one.
    float posY = 45;
    int   cardCnt = 0;
    
    prevRankFrom = 0;
    prevRankTo = 0;
    listOfListNum = 0;
    listNum = 0;
    
    if( current.arenaRankingRewardList != null )
    {
      for( int rewardNum = 0 ; rewardNum < current.arenaRankingRewardList.Length; rewardNum++ )
      {
        nsStronghold.EventBattleReward eventBattleReward = current.arenaRankingRewardList[rewardNum];
        
        if( prevRankTo == eventBattleReward.rankTo &&
            prevRankFrom == eventBattleReward.rankFrom )
        {
          listNum++;
        }
        else
        {
          // The first group still sees prevRankFrom 0 and keeps the starting y.
          if( prevRankFrom != 0 )
          {
          	posY += 210f;
          }
          
          listOfListNum++;
          listNum = 0;
          
          prevRankFrom = eventBattleReward.rankFrom;
          prevRankTo = eventBattleReward.rankTo;
        }

        // 頭の画像設定
        if( listNum == 0 )
		    {
          // ささえる
          mScrollAnmList[++scrollAnmCnt] = mFlashUI.SetData( 16,
              nsQUEST.quest_anm_data.AnmList,
              232 );
              
          // Only the first group's panel plays animation 0 and carries the arena name 34 pixels
          // above it; later ones play animation 1.
          if( rewardNum == 0 )
          {
            mFlashUI.PlayAnimeOnce( mScrollAnmList[scrollAnmCnt], (short)0 );

            mMessagePos[++messageCnt] = new Vector2( BASE_X + 312, ( int )posY - 34 );
            mMessageList[messageCnt].SetMessage( current.arenaName, ( int )mMessagePos[messageCnt].x , ( int )mMessagePos[messageCnt].y );
            mMessageList[messageCnt].SetMsgAnchor( TextAnchor.UpperCenter );
            mMessageList[messageCnt].SetDispSize( 20 );
            mMessageList[messageCnt].SetMsgColor( 107, 50, 34 );
          }
          else
          {
            mFlashUI.PlayAnimeOnce( mScrollAnmList[scrollAnmCnt], (short)1 );
          }
          
          mFlashUI.SetOtherTexture( mScrollAnmList[scrollAnmCnt], new int[]{ 0 }, new int[]{ 222 } );
          mFlashUI.SetPos(  mScrollAnmList[scrollAnmCnt], BASE_X, posY );
          
          // タイトル
          mMessagePos[++messageCnt] = new Vector2( BASE_X + 312, ( int )posY + 15 );
          // The rank range title sits 15 pixels below the panel top; its text is built from
          // rankFrom and rankTo.
          mMessageList[messageCnt].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_RANK_FROM_TO, (int)mMessagePos[messageCnt].x , (int)mMessagePos[messageCnt].y, eventBattleReward.rankFrom, eventBattleReward.rankTo );
          
          // もらえるもの
          mMessagePos[++messageCnt] = new Vector2( BASE_X + 196, ( int )posY + 57);
          mMessageList[messageCnt].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_EVENT_REWARD, (int)mMessagePos[messageCnt].x , (int)mMessagePos[messageCnt].y );
          mMessageList[messageCnt].SetLineSpace( 6 );
        }

        // カウント
        mMessagePos[++messageCnt] = new Vector2( BASE_X + 255, ( int )posY + 57 + (26 * listNum) );
        // リストの部分
        switch( eventBattleReward.rewardType )
        {
          // Each reward text goes into the slot just reserved, 26 pixels below the group's
          // previous one: the third reward of a group at posY 255 lands at 255 + 57 + 52 = 364.
          // The panel image is replaced only for a group's first reward.
          case ( int )nsStronghold.ComArena.eRewardType.ITEM: // アイテム
            
            if( listNum == 0 )
            {
              // ささえる
              mFlashUI.ReplaceImageOtherTex( mScrollAnmList[scrollAnmCnt],
                                             (int)eFlashArenaListAnmLabel.EVENT_BASE,
                    	                       (int)eFlashArenaListAnmLabel.ARENA_REWARD_SAGERU,
                    	                       0);
            }
            
            mMessageList[messageCnt].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_0, ( int )mMessagePos[messageCnt].x, ( int )mMessagePos[messageCnt].y, eventBattleReward.rewardDetailName, eventBattleReward.rewardNumber );
            
            break;
                    
          case ( int )nsStronghold.ComArena.eRewardType.MONEY: // マネー
          {
            if( listNum == 0 )
            {
              // ささえる
              mFlashUI.ReplaceImageOtherTex( mScrollAnmList[scrollAnmCnt],
                                             (int)eFlashArenaListAnmLabel.EVENT_BASE,
                    	                       (int)eFlashArenaListAnmLabel.ARENA_REWARD_MONEY,
                    	                       0);
            }
            
            mMessageList[messageCnt].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1, ( int )mMessagePos[messageCnt].x, ( int )mMessagePos[messageCnt].y, eventBattleReward.rewardNumber );
          }
            break;
                    
          case ( int )nsStronghold.ComArena.eRewardType.FR: // フレンドリンク
          {
            if( listNum == 0 )
            {
              // ささえる
              mFlashUI.ReplaceImageOtherTex( mScrollAnmList[scrollAnmCnt],
                                             (int)eFlashArenaListAnmLabel.EVENT_BASE,
                    	                       (int)eFlashArenaListAnmLabel.ARENA_REWARD_FR,
                    	                       0);
            }
            
            mMessageList[messageCnt].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2, ( int )mMessagePos[messageCnt].x, ( int )mMessagePos[messageCnt].y, eventBattleReward.rewardNumber );
          }
            break;
                    
          case ( int )nsStronghold.ComArena.eRewardType.CARD: // カード
            if( listNum == 0 )
            {
              // Cards are created only for a group's first reward, the same cases the first pass
              // counted, so cardCnt stays within mCardList.
              mFlashUI.ReplaceImageHide( mScrollAnmList[scrollAnmCnt],
                                         (int)eFlashArenaListAnmLabel.EVENT_BASE );
              
              // カード
              mCardList[cardCnt] = new nsCommon.Owner2Card();
              nsCommon.Param2Common.Param2CommonCopyParamCardToOwnerCard( mCardList[cardCnt], eventBattleReward.rewardDetail );
              mCardList[cardCnt].SetParamUpdate2();
              
              mComCard.ComDisp2dCardInitCharaTex( cardCnt, mCardList[cardCnt].GetParam( (int)CardMaster.eKey.PACK_ID ) );
              
              mComCard.ComDisp2dCardInitDispStart( cardCnt, mCardList[cardCnt], ComDisp2dCard.eCardSize.eSIZE2 );
              mComCard.ComDisp2dCardSetPri( cardCnt, nsShader.DrawOrder.StageSelect.STAGE_MINIMAP_FILTER );
              mComCard.ComDisp2dCardSetPos( cardCnt, BASE_X + 38, (int)posY + 63 );
              cardCnt++;
            }

            mMessageList[messageCnt].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_8, ( int )mMessagePos[messageCnt].x, ( int )mMessagePos[messageCnt].y, eventBattleReward.rewardDetailName, eventBattleReward.rewardNumber );
            
            break;
            
          case ( int )nsStronghold.ComArena.eRewardType.DEKORE: // デコレ
          {
            if( listNum == 0 )
            {
              int otherTexture = nsStronghold.ComStronghold.GetProductBigImageUVID( eventBattleReward.rewardDetail );
              // ささえる
              mFlashUI.ReplaceImageOtherTex( mScrollAnmList[scrollAnmCnt],
                                             (int)eFlashArenaListAnmLabel.EVENT_BASE,
                                             otherTexture,
                                             0 );
            }
            
            mMessageList[messageCnt].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_9, ( int )mMessagePos[messageCnt].x, ( int )mMessagePos[messageCnt].y, eventBattleReward.rewardDetailName, eventBattleReward.rewardNumber );
          }
            break;
            
          default: // デフォ
            // An unknown type only logs; the message slot reserved for it stays without text.
            ComDebugLog.LogWarning( "Unsafed reward type :" + eventBattleReward.rewardType );
            break;
        }
      }
    }

    posY += 210f;
    // Content height in scroll units: three groups end at 45 + 420 + 210 = 675 pixels, giving
    // 67500.
    mScrollUI.SetContentsCount( (int)(posY * SCROLL_BAR_RATE) );
    // The view is 48000 units, 480 pixels; UpdateDragScroll clamps against the same value.
    mScrollUI.SetContentsViewCount( 48000 );
    mScrollUI.OpenUI();

    mIsLoad = false;
  }

  public void Destroy()
  {
    if( mAnmList != null )
    {
      for( int i = 0 ; i < mAnmList.Length ; i++ )
      {
        mFlashUI.ClearData( mAnmList[i] );
      }
    }

    if( mScrollAnmList != null )
    {
      for( int i = 0 ; i < mScrollAnmList.Length ; i++ )
      {
        mFlashUI.ClearData( mScrollAnmList[i] );
      }
    }

    if( mMessageList != null )
    {
      for( int i = 0 ; i < mMessageList.Length ; i++ )
      {
        mMessageList[i].Release();
      }
    }

    if( mScrollUI != null )
    {
      mScrollUI.Destroy();
    }

    if( mComCard != null )
    {
      mComCard.ComDisp2dCardSetRelease();
    }

    // Needs mAnmList still set, so it runs before the fields are cleared.
    nsStronghold.ComStronghold.Button.RemoveButton( mAnmList[(int)eAnm.RETURN] );

    mAnmList = null;
    mMessageList = null;
    mScrollUI = null;
    mComCard = null;
    mCardList = null;
  }

  public void Update()
  {
    switch( mSequence )
    {
      case eSequence.LOAD:
        // Builds the UI on the first Update of an instance that was never started.
        InitFlash();
        mSequence = eSequence.MAIN;
        break;

      case eSequence.MAIN:

        if( mIsLoad == false )
        {
          break;
        }
        int oldDispPosY = mScrollUI.ScrollIndex;

        // スクロール
        mScrollUI.Update();

        // ドラッグ更新
        UpdateDragScroll();

        int diff = mScrollUI.ScrollIndex - oldDispPosY;
        if( diff != 0 )
        {
          // Only whole pixels move: going from index 1250 to 1420 gives 14 - 12 = 2, so everything
          // shifts up 2 pixels.
          int dispVal = (int)(mScrollUI.ScrollIndex / SCROLL_BAR_RATE) - (int)(oldDispPosY / SCROLL_BAR_RATE);
          
          // 枠BGの移動
          for( int i = 0; i < mScrollAnmList.Length; i++ )
          {
            Vector2 nowPos = mFlashUI.GetPos( mScrollAnmList[i] );
            // Positions are changed relatively, so every panel, card and message must shift by the
            // same dispVal to stay aligned.
            mFlashUI.SetPos( mScrollAnmList[i], nowPos.x, nowPos.y - dispVal ); 
          }

          if( mCardList != null )
          {
            int posX;
            int posY;
            
            for( int i = 0; i < mCardList.Length; i++ )
            {
              mComCard.ComDisp2dCardGetPos( i, out posX, out posY );
              mComCard.ComDisp2dCardSetPos( i, posX, posY - dispVal );
              mComCard.ComDisp2dCardContDispUpdate( i );
            }
          }

          for( int i = 0; i < mMessageList.Length; i++ )
          {
            mMessagePos[i].y -= dispVal;
            mMessageList[i].SetMsgPos( mMessagePos[i].x, mMessagePos[i].y );
          }
        }
        break;
    }
  }

  public bool AssetBundleLoad()
  {
    if( mSequence == eSequence.LOAD )
    {
      // Nothing has been built while in LOAD.
      return false;
    }

    // 絵のロード
    if( mIsLoad == false )
    {
      bool isAllLoad = true;
      if( mCardList != null )
      {
        for( int i = 0; i < mCardList.Length; i++ )
        {
          // Every card is polled on each call; mIsLoad is set only in a call where all of them
          // report ready.
          if( mComCard.ComDisp2dCardContDispUpdate( i ) == false )
          {
            isAllLoad = false;
          }
        }
      }

      if( isAllLoad == true )
      {
        mIsLoad = true;
      }
    }

    return mIsLoad;
  }

  private void UpdateDragScroll()
  {
    // Starts from the index after this frame's mScrollUI.Update, so drag and inertia add to it.
    m_CardListDispPosY = mScrollUI.ScrollIndex;

    //ドラッグしてない時はしばらく動き続ける
    if( m_CardListDragAfterRest1 > 0 )
    {
      m_CardListDragAfterRest1--;
    }

    if( m_CardListDragAfterRest2 > 0 )
    {
      m_CardListDragAfterRest2--;
    }

    m_CardListDispPosOldY = m_CardListDispPosY;

    Int16 x;
    Int16 y;
    bool  isTouch = Common.GetDragEdPos2d( out x, out y );

    // Only touches left of x 645 drive the drag.
    if( isTouch && x < 645 )
    {
      //ドラッグ
      m_CardListDragCnt++;
      // The first touch frame only records y. Afterwards movement is (last y - y) × 150 / 100 ×
      // 100 in integer steps: 4 pixels up gives 600 units, 1 pixel gives 100 because 150 / 100
      // truncates.
      if( m_CardListDragCnt > 1 )
      {
        m_CardListDispPosY  += ( m_CardListDragY - y )*SCROLL_SPEED/100*(int)SCROLL_BAR_RATE;
        m_CardListDispSpeed =  m_CardListDispPosY-m_CardListDispPosOldY; 
      }

      m_CardListDragY         = y;

    }
    else
    {
      if( m_CardListDragCnt > 0 )
      {
        // Runs on the first frame after release, starting inertia.
        m_CardListDragAfterRest1 = SCROLL_DRAG_AFTER_FRAME;
        m_CardListDragAfterRest2 = SCROLL_DRAG_DOWN;
      }


      //ドラッグ後慣性
      if( m_CardListDragAfterRest2 > 0 )
      {
        // Speed decays by 1/Rest2, and Rest2 drops each frame: 600 becomes 534 with Rest2 9, then
        // 468 with 8, and reaches 0 when Rest2 is 1.
        m_CardListDispSpeed -= m_CardListDispSpeed/m_CardListDragAfterRest2;
        m_CardListDispPosY += m_CardListDispSpeed;
      }

      m_CardListDragCnt = 0;
    }

    //スクロールする枠内に収める
    if( m_CardListDispPosY < 0 )
    {
      // Clamped to 0 .. max(0, ContentsCount - 48000); content shorter than the view clamps to 0.
      m_CardListDispPosY  = 0;
    }
    else if( m_CardListDispPosY > (mScrollUI.ContentsCount - 48000) )
    {
      m_CardListDispPosY  = Math.Max( 0, mScrollUI.ContentsCount - 48000 );
    }

    //リストの移動
    if( m_CardListDispSpeed != 0 )
    {
      // Written back only while speed is nonzero; once inertia ends, ScrollUI2's own index is left
      // as it is.
      mScrollUI.SetScrollIndex( m_CardListDispPosY );
    }
  }

  public void OnReturnButton()
  {
    // 戻る
    nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
    // Only records the request; ArenaMain reacts once AssetBundleLoad has returned true.
    mNextUISequence = eNextUISequence.MAIN;
  }

  // -------------------------------------------
  // 表示切替

  public void OpenUI()
  {
    // Rebuilds everything from the current arena data on each opening.
    Start();
  }

  public void CloseUI()
  {
    Destroy();
  }
}
