/*
 * Runs the card-stock screen as a per-frame state machine over three sub-screens, a list, a large
 * card page and a detail view, that all share one StrongholdPoolCardCtrl. Start builds them and
 * wires their end, cancel and sell callbacks back here; those callbacks move mSequence and open
 * the next sub-screen. Ending sends card locks, waits for the controller and then for resource
 * info, and only then raises ReturnFlag, with EndType telling the owner where to go. Update and
 * OnGUI need Start to have run, and Destroy tears down the sub-screens, the open-info component
 * and the background animation.
 */
using UnityEngine;

//-------------------------------------------------------------------------------------------------
// 城のデッキ
//-------------------------------------------------------------------------------------------------
public class StrongholdCardPool
{
    //シーケンス
    enum eSequence
    {
        /// <summary>
        /// Update and OnGUI do nothing in this state.
        /// </summary>
        SEQUENCE_STOP,                          //念のため
        SEQUENCE_DURING,                        //リストオープン
        SEQUENCE_LISTWAIT,                      //一覧操作
        SEQUENCE_VIEWCARD,                      //カード表示
        SEQUENCE_CARDDETAIL,                    //詳細
        /// <summary>
        /// ENDRECVWAIT waits for the card controller, ENDRECVWAIT2 for resource info; ENDWAIT is
        /// the last state and is what ReturnFlag reports.
        /// </summary>
        SEQUENCE_ENDRECVWAIT,                   //終了待ち
        SEQUENCE_ENDRECVWAIT2,                  //終了待ち2
        SEQUENCE_ENDWAIT,                       //送信待ち

    };

    enum eAnm
    {
        ANM_GET_EFFECT_BG_0,

        ANM_NUM
    }

    FlashUI     mFlashUI;

    /// <summary>
    /// Animation handles returned by FlashUI, indexed by eAnm; one slot, matching ANM_NUM.
    /// </summary>
    int[]   mAnmList;

    nsCommon.Owner2Card[]   mCardList;

    //変数
    eSequence               mSequence;
    /// <summary>
    /// Animation ID per eAnm slot, passed to FlashUI.SetData.
    /// </summary>
    int[]                   mAnm = { 2 };

    public enum enEndType
    {
        None,
        GlobalMenu,
    }

    /// <summary>
    /// True once both end waits have finished; the owner polls this to leave the screen.
    /// </summary>
    public bool ReturnFlag { get { return mSequence == eSequence.SEQUENCE_ENDWAIT; } }

    /// <summary>
    /// Set just before End: GlobalMenu when a sub-screen ended toward the global menu, None on a
    /// list cancel.
    /// </summary>
    private enEndType               mEndType = enEndType.None;
    public enEndType                EndType { get { return mEndType; } }

    //GLOBALメニュー用
    public static ComGMenu.eScene   s_GMenuScene = ComGMenu.eScene.CARD_STOCK;
    public static ComGMenu.eScene   s_GMenuSceneAnother = ComGMenu.eScene.CARD_STOCK_ANOTHER;

    //各種ステップ
    StrongholdPoolCardCtrl      mPoolCardCtrl;
    StrongholdPoolList          mPoolList;
    StrongholdPoolCardPage      mPoolCard;
    StrongholdPoolCardDetail    mPoolDetail;

    //-----------------------------------------------------------------------
    //初期化処理
    //-----------------------------------------------------------------------
    public void Start()
    {
        // DURING makes the next Update open the list, so the list is not opened inside Start
        // itself.
        mSequence = eSequence.SEQUENCE_DURING;
        mFlashUI = nsCommon.Common.RefFlashUI();

        mAnmList = new int[ 1 ];
        // Creates the background effect and plays it once; the handle is kept so Destroy can clear
        // it.
        mAnmList[ (int)eAnm.ANM_GET_EFFECT_BG_0] = mFlashUI.SetData( mAnm[ (int)eAnm.ANM_GET_EFFECT_BG_0], nsCOMMON.common_anm_data.AnmList, 142, false );
        mFlashUI.SetDrawFlag( mAnmList[ (int)eAnm.ANM_GET_EFFECT_BG_0], true );
        mFlashUI.PlayAnimeOnce( mAnmList[ (int)eAnm.ANM_GET_EFFECT_BG_0], (short)4 );

        //カードプールロジック処理
        {
            //カード情報
            mPoolCardCtrl = new StrongholdPoolCardCtrl();
            // One controller is created and handed to all three sub-screens so they work on the
            // same card data.
            mPoolCardCtrl.Start();
            mPoolCardCtrl.Setup();

            //一覧
            mPoolList = new StrongholdPoolList();
            mPoolList.Start( mPoolCardCtrl );
            mPoolList.Setup();
            // Take-out and sell from the list both go to OnTakeout, which does nothing, so the
            // list stays open; the card page and detail route sell to OnSell instead.
            mPoolList.SetTakeoutDelegate( OnTakeout );
            mPoolList.SetSellDelegate( OnTakeout );
            mPoolList.SetEndDelegate( EnterPoolList );
            mPoolList.SetCancelDelegate( CancelPoolList );

            //カード大表示
            mPoolCard = new StrongholdPoolCardPage();
            mPoolCard.Start( mPoolCardCtrl );
            mPoolCard.SetEndDelegate( EnterPoolCard );
            mPoolCard.SetSellDelegate( OnSell );
            mPoolCard.SetCancelDelegate( CancelPoolCard );

            //カード詳細
            mPoolDetail = new StrongholdPoolCardDetail();
            mPoolDetail.Start( mPoolCardCtrl );
            mPoolDetail.SetCancelDelegate( CancelPoolDetail );
            mPoolDetail.SetLockDelegate( OnCardLock );
            mPoolDetail.SetSellDelegate( OnSell );
        }

        DeckManagerSortDialog.ResourceLoad();

        // The returned component is not kept; Destroy reaches it through
        // StrongholdCardPackOpenInfo.GetComponent.
        CreateCardPackOpenInfo();
    }

    //-----------------------------------------------------------------------
    //終了処理
    //-----------------------------------------------------------------------
    public void Destroy()
    {
        mSequence = eSequence.SEQUENCE_STOP;

        // Null checks let Destroy run even when Start has not built the sub-screens.
        if( mPoolList != null ) mPoolList.Destroy();
        if( mPoolCard != null ) mPoolCard.Destroy();
        if( mPoolDetail != null ) mPoolDetail.Destroy();

        // The open-info component is hidden and has its GUI disabled before it is destroyed.
        if( StrongholdCardPackOpenInfo.GetComponent() != null ) {
            StrongholdCardPackOpenInfo.GetComponent().GUIEnable = false;
            StrongholdCardPackOpenInfo.GetComponent().IsVisible = false;
            StrongholdCardPackOpenInfo.GetComponent().Destroy();
        }

        if( mAnmList != null )
            mFlashUI.ClearData( mAnmList[ (int)eAnm.ANM_GET_EFFECT_BG_0] );

        // Frees assets left unreferenced by the teardown above.
        Resources.UnloadUnusedAssets();
   }

    private void End()
    {
        // Sends lock changes first; Update then stays in ENDRECVWAIT until the controller's
        // IsWaitInstruction clears.
        mPoolCardCtrl.SendLockCard();
        mSequence = eSequence.SEQUENCE_ENDRECVWAIT;
    }

    //-----------------------------------------------------------------------
    //処理
    //-----------------------------------------------------------------------
    public void Update()
    {
        // The global menu is turned off every frame while this screen runs.
        nsCommon.Common.SetGMenuUse( false );

        switch( mSequence )
        {
        case eSequence.SEQUENCE_STOP:
            break;

        case eSequence.SEQUENCE_DURING:
            // Happens once after Start; the list then handles input during LISTWAIT.
            mPoolList.Open();
            mSequence = eSequence.SEQUENCE_LISTWAIT;
            break;

        case eSequence.SEQUENCE_LISTWAIT:
            break;

        case eSequence.SEQUENCE_VIEWCARD:
            break;

        case eSequence.SEQUENCE_CARDDETAIL:
            break;

        case eSequence.SEQUENCE_ENDRECVWAIT:
        {
            if( !mPoolCardCtrl.IsWaitInstruction ) {
                mSequence = eSequence.SEQUENCE_ENDRECVWAIT2;
            }
        }
            break;

        case eSequence.SEQUENCE_ENDRECVWAIT2:
        {
            int ftpCount;
            // Polled each frame: eCOMP moves to ENDWAIT, while error, failed and maintenance
            // results leave the state unchanged, so polling repeats next frame.
            nsNet.ComNetMain.eAccessStep    eAccessStep = nsCommon.Common.GetComNet().ComNetGetResourceInfo( out ftpCount );

            switch( eAccessStep )
            {
            case nsNet.ComNetMain.eAccessStep.eCOMP:
                mSequence = eSequence.SEQUENCE_ENDWAIT;
                break;

            case nsNet.ComNetMain.eAccessStep.eERROR:
            case nsNet.ComNetMain.eAccessStep.eFAILED:
            case nsNet.ComNetMain.eAccessStep.eMAINTE:
                break;
            }
        }
            break;

        case eSequence.SEQUENCE_ENDWAIT:
            break;

        default:
            nsCommon.ComDebugLog.LogError( "error state" );
            break;
        }

        // Every sub-screen is updated each frame whatever the sequence, so Start must have run
        // before Update.
        mPoolCardCtrl.Update();
        mPoolList.Update();
        mPoolCard.Update();
        mPoolDetail.Update();
    }

    //-----------------------------------------------------------------------
    //squidle側からの動き
    //-----------------------------------------------------------------------
    public void OpenUI()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        // Plays the menu sound and rebuilds everything through Start.
        Start();
    }

    public void CloseUI()
    {
        Destroy();
    }

    //-----------------------------------------------------------------------
    //一覧抜け
    //-----------------------------------------------------------------------
    public void EnterPoolList( StrongholdPoolList.enEndType _endType )
    {
        if( _endType == StrongholdPoolList.enEndType.GlobalMenu )
        {
            mEndType = enEndType.GlobalMenu;
            End();
        }
        else if( _endType == StrongholdPoolList.enEndType.CardSelect )
        {
            // The selection is read from the list and handed to the card page's Setup.
            int iSelectIndex = mPoolList.SelectIndex;

            ResetOpenInfo();

            mPoolCard.Setup( iSelectIndex );
            mPoolCard.Open();
            mSequence = eSequence.SEQUENCE_VIEWCARD;
        }
        else
        {
            nsCommon.ComDebugLog.LogError( "empty end type PoolList" );
        }
    }

    public void CancelPoolList()
    {
        mEndType = enEndType.None;
        End();
    }

    //-----------------------------------------------------------------------
    //カード大画像抜け
    //-----------------------------------------------------------------------
    public void EnterPoolCard( StrongholdPoolCardPage.enEndType _endType )
    {
        if( _endType == StrongholdPoolCardPage.enEndType.GlobalMenu )
        {
            mEndType = enEndType.GlobalMenu;
            End();
        }
        else if( _endType == StrongholdPoolCardPage.enEndType.CardTouch )
        {
            int iSelectIndex = mPoolCard.SelectIndex;

            ResetOpenInfo();

            mPoolDetail.Setup( iSelectIndex );
            mPoolDetail.Open();
            mSequence = eSequence.SEQUENCE_CARDDETAIL;
        }
        else
        {
            nsCommon.ComDebugLog.LogError( "empty end type CardPage" );
        }
    }

    public void CancelPoolCard()
    {
        mPoolList.Open();
        mSequence = eSequence.SEQUENCE_LISTWAIT;
    }

    //-----------------------------------------------------------------------
    //カードの大画像詳細抜け
    //-----------------------------------------------------------------------
    public void CancelPoolDetail()
    {
        // The detail view's index is copied back so the card page reopens on the card last shown
        // in detail.
        mPoolCard.SelectIndex = mPoolDetail.SelectIndex;
        mPoolCard.Open();
        mSequence = eSequence.SEQUENCE_VIEWCARD;
    }

    //-----------------------------------------------------------------------
    //カード出す
    //-----------------------------------------------------------------------
    public void OnTakeout()
    {
    }

    //-----------------------------------------------------------------------
    //カード売却
    //-----------------------------------------------------------------------
    public void OnSell()
    {
        //一応戻って貰う
        mPoolList.Open();
        // A sell from the card page or the detail view returns to the list.
        mSequence = eSequence.SEQUENCE_LISTWAIT;
    }

    //-----------------------------------------------------------------------
    //カードロック
    //-----------------------------------------------------------------------
    public void OnCardLock( bool _bFlag )
    {
    }

    //-----------------------------------------------------------------------
    //開封情報表示リセット
    //-----------------------------------------------------------------------
    public static void ResetOpenInfo()
    {
    }

    public static void OpenSortDialog()
    {
        DeckManagerSortDialog.Instance( nsResource.DeckManagerResource.eType.SCRIPT_OBJ1 );

        DeckManagerSortDialog dialog = DeckManagerSortDialog.GetComponentDialog();
        dialog.InitializeDialog( 0 );
    }

    //開封情報作成
    private static StrongholdCardPackOpenInfo CreateCardPackOpenInfo()
    {
        //カード情報表示作成
        StrongholdCardPackOpenInfo.Instance();
        StrongholdCardPackOpenInfo component = StrongholdCardPackOpenInfo.GetComponent();
        component.Initialize( true );
        component.IsVisible = false;

        nsResource.UnityResourceBase ur = nsCommon.Common.GetResources().Container( UnityResources.eType.CARD_PACK_OPEN_INFO );
        System.Collections.Generic.List<Texture2D> texList = new System.Collections.Generic.List<Texture2D>();
        // CARD_PACK_OPEN_INFO entries 0 through 10, in order, become the component's texture
        // array.
        for( int i = 0; i < 11; i++ )
        {
            texList.Add( ur.Data( (short)i ).Obj as Texture2D );
        }
        component.SetTexture( texList.ToArray() );

        component.CheckChangeType = StrongholdCardPackOpenInfo.eCheckChangeType.CheckLock;

        return component;
    }

    //-----------------------------------------------------------------------
    //描画
    //-----------------------------------------------------------------------
    public void OnGUI()
    {
        switch( mSequence )
        {
        case eSequence.SEQUENCE_STOP:
            break;

        case eSequence.SEQUENCE_DURING:
            break;

        // Only the list is drawn from here, and only in LISTWAIT; every other state draws nothing
        // in this method.
        case eSequence.SEQUENCE_LISTWAIT:
            mPoolList.OnGUI();
            break;

        case eSequence.SEQUENCE_VIEWCARD:
            break;

        case eSequence.SEQUENCE_CARDDETAIL:
            break;

        case eSequence.SEQUENCE_ENDWAIT:
            break;

        default:
            break;
        }

    }
}
