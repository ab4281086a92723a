/*
 * Runs the 部活 screen: Open loads the prefabs and textures, sends the first network requests and
 * picks the entry sequence from ComDivision.OpenSeq. Update hides or shows the global menu and
 * calls CheckChangeSequence, which applies a pending ComDivision.NextSeq once any fade-out has
 * ended and the NetMain queue is empty. Applying it destroys the prefab for the current Seq,
 * instantiates the one for NextSeq and moves Seq forward. State is shared through static
 * ComDivision fields (Seq, NextSeq, PrevSeq, ChangeSeqFadeType, CurrentMenuObj). OnGUIUpdate draws
 * a return button that forwards clicks to the current menu object, and Close tears everything
 * down.
 */
using System;
using UnityEngine;

/// <summary>
/// 部活メイン
/// </summary>
public class DivisionMain
{
    /// <summary>
    /// 部活プレファブフォルダパス
    /// </summary>
    private const string PREFAB_PATH = "ScriptObject/Division/";

    /// <summary>
    /// 部活関連プレファブ数
    /// </summary>
    private const int PREFAB_NUM = 12;


    /// <summary>
    /// 表示矩形
    /// </summary>
    Rect m_Rect;

    /// <summary>
    /// 受信クラス
    /// </summary>
    nsDivision.DivisionNetReceive m_NetRecv;

    /// <summary>
    /// 部活関連プレファブ
    /// </summary>
    GameObject[] m_DivMenuObj;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public DivisionMain( DbAccess db )
    {
        // The receiver is also published through ComDivision.NetRecv, and the owner must pump it
        // each frame through UpdateNet.
        m_NetRecv = new nsDivision.DivisionNetReceive( db );
        // One slot per prefab. CreatePrefab and DestroyPrefab index it by casting
        // DivisionResource.eType to short, so every type used must stay below PREFAB_NUM (12).
        m_DivMenuObj = new GameObject[PREFAB_NUM];
        m_Rect = new Rect();

        // Places the return button as a 64x64 square in an 800x480 layout: x = 800 - 64 = 736 and
        // y = 480 - 64 + 1 = 417.
        int size = 64;
        int sx = 800 - size;
        int sy = 480 - size + 1;
        m_Rect.x = sx;
        m_Rect.y = sy;
        m_Rect.width = size;
        m_Rect.height = size;

        // Seq starts at NONE, so the first CheckChangeSequence's CloseDivisionMenu hits the
        // default case and destroys nothing.
        ComDivision.Seq = ComDivision.eDivSeq.NONE;
        ComDivision.NetRecv = m_NetRecv;
    }

    /// <summary>
    /// Open
    /// </summary>
    public void Open()
    {
        // OpenSeq is set outside this class before Open runs. It is read by the switch below and
        // cleared at the end, so it affects only this one open.
        nsCommon.Common.DebugLog("=== Division OpenSeq -> " + ComDivision.OpenSeq + " ===");

        //リソース読み込み
        LoadDivisionResource();

        //一旦毎回自分の部活情報取得
        ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();

        //デフォルトは未指定とする
        ComDivision.OpenSeqBackup = ComDivision.eDivSeq.NONE;

        // Cases that call SetNextSequence only queue the screen, and CheckChangeSequence applies
        // it later. The profile cases write Seq directly, so no prefab is created and no close or
        // open runs for them.
        switch( ComDivision.OpenSeq )
        {
        // This is the default entry. A GetMyDivisionId of -1 skips the own-division request.
        // PRE_USER_DIV_CHECK has no case in OpenDivisionMenu, so no prefab is instantiated for it.
        case ComDivision.eDivSeq.NONE:
            //おまかせ
            if( ComDivision.GetMyDivisionId() != -1 )
            {
                //自分の部活取得
                ComDivision.NetMain.SendReqGetDivision( ComDivision.GetMyDivisionId() );
            }

            //事前に無所属 or 所属してる 何もしません
            ComDivision.SetNextSequence( ComDivision.eDivSeq.PRE_USER_DIV_CHECK, ComDivision.eChangeSeqFadeType.NOT_USE_FADE );

            //デフォルトは未指定とする
            ComDivision.OpenSeqBackup = ComDivision.eDivSeq.NONE;
            break;

        // The division fetched here is the one in DivLastInfo.m_NowReferDivisionId, not
        // GetMyDivisionId.
        case ComDivision.eDivSeq.MAIN_MENU:
            //直接メインメニューに飛ぶ

            //直接メインメニューに飛んだ場合は、「他部」からの遷移なので、他部の情報を取得
            ComDivision.NetMain.SendReqGetDivision( ComDivision.DivLastInfo.m_NowReferDivisionId );

            ComDivision.SetNextSequence( ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN );
            // USE_FADE_OUT_IN makes CheckChangeSequence wait for GUIFader.IsEndFadeOut, so the
            // fade-out is started here with a 0.0f argument.
            GUIFader.StartFadeOut(0.0f);
            ComDivision.OpenSeqBackup = ComDivision.eDivSeq.NONE;
            break;

        case ComDivision.eDivSeq.CHEER_LIST:
            ComDivision.NetMain.SendReqCheerList();
            ComDivision.SetNextSequence( ComDivision.eDivSeq.CHEER_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN );
            // Only the CHEER_LIST and THREAD_LIST entries leave OpenSeqBackup set to something
            // other than NONE.
            ComDivision.OpenSeqBackup = ComDivision.eDivSeq.CHEER_LIST;
            break;

        case ComDivision.eDivSeq.THREAD_LIST:
            ComDivision.NetMain.SendReqGetThreadList();
            ComDivision.SetNextSequence( ComDivision.eDivSeq.THREAD_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN );
            ComDivision.OpenSeqBackup = ComDivision.eDivSeq.THREAD_LIST;
            break;

        case ComDivision.eDivSeq.PROF_FROM_JOIN_PERMIT:
            // The profile sequences bypass NextSeq, so PrevSeq is not updated and no fade-in is
            // started for them.
            ComDivision.Seq = ComDivision.eDivSeq.PROF_FROM_JOIN_PERMIT;
            break;

        case ComDivision.eDivSeq.PROF_FROM_MEMBER_LIST:
            ComDivision.Seq = ComDivision.eDivSeq.PROF_FROM_MEMBER_LIST;
            break;

        default:
            break;
        }

        // Cleared so that a later Open without a new OpenSeq takes the NONE path.
        ComDivision.OpenSeq = ComDivision.eDivSeq.NONE;
    }

    /// <summary>
    /// OnDestroy
    /// </summary>
    public void OnDestroy()
    {
        // The null check lets OnDestroy be called more than once. After it runs, m_NetRecv is
        // null, so UpdateNet must not be called again.
        if( m_NetRecv != null )
        {
            m_NetRecv.OnDestroy();
            m_NetRecv = null;
        }
    }

    /// <summary>
    /// リソース
    /// </summary>
    void LoadDivisionResource()
    {
        int i = 0;

        for( i = 0; i < PREFAB_NUM; i++ )
        {
            // Loads DIVISION container slots 0 to 11 from PREFAB_PATH. CreatePrefab later
            // instantiates the Obj of the same slot, so the slot number must match the eType
            // value.
            nsCommon.Common.GetResources().Container( UnityResources.eType.DIVISION ).Data( (short)i ).Load( PREFAB_PATH, -1 );
        }
        // The return button's GUIStyle comes from ComDivisionTexture, so the textures must be
        // initialized before OnGUIUpdate draws it.
        ComDivisionTexture.InitializeTexture();
    }

    //_______________________________________________________________

    /// <summary>
    /// 部活メイン画面を閉じる
    /// </summary>
    public void Close()
    {
        //終了シーケンスにする
        int i = 0;
        ComDivision.SetNextSequence( ComDivision.eDivSeq.NONE, ComDivision.eChangeSeqFadeType.NOT_USE_FADE );

        //プレファブ解放
        for( i = 0; i < m_DivMenuObj.Length; i++ )
        {
            // Walks all 12 slots rather than only the current screen. DestroyPrefab's null check
            // skips the slots that were never instantiated.
            DestroyPrefab( (nsResource.DivisionResource.eType)(short)i );
        }

        //グローバルメニュー非表示
        nsCommon.Common.SetGMenuUse( false );

        // Cleared so that a flag set during this session does not disable the return button the
        // next time the screen opens.
        ComDivision.DisableReturnButton = false;

        //画像リソース解放
        ComDivisionTexture.ReleaseTexture();

        // Runs after the prefab instances are destroyed and the textures released, and releases
        // the loaded resources held by GetResources.
        nsCommon.Common.GetResources().Release();

        //再読み込みタイミングかな？
        System.GC.Collect();

    }

    //========================================
    //更新処理
    //========================================

    /// <summary>
    /// ネットワーク更新
    /// </summary>
    public void UpdateNet()
    {
        // Kept separate from Update, so the caller drives network receipt and the sequence logic
        // independently.
        m_NetRecv.Update();
    }

    /// <summary> 
    /// 更新処理
    /// </summary>
    public void Update()
    {
        //GMENU非表示
        if( !( //自分たちが出してる
              ( ComDivision.Seq == ComDivision.eDivSeq.PROF_FROM_MEMBER_LIST ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.PROF_FROM_JOIN_PERMIT ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.PROF_FROM_NOMINATE_MEMBER_LIST ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.JOIN_PERMIT_MAIL ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.JOIN_REJECT_MAIL ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.JOIN_APPLY ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.CANCEL_JOIN_APPLY ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.DISMISS ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.DISMISS_MAIL ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.INVITE_AGREE_MAIL_SEND ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.INVITE_CANCEL_MAIL_SEND ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.INVITE_MAIL_RECV_AFTER_AGREE_OR_CANCEL ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.INVITE_MAIL_SEND ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.INVITE_MAIL_RECV ) ||
              ( ComDivision.Seq == ComDivision.eDivSeq.CHEER_LIST )
            ) || !DivisionCheerDialog.IsClosed() )
        {
            // Hidden while Seq is one of the listed dialog, mail, profile or cheer sequences, or
            // while the cheer dialog is open. This check runs before CheckChangeSequence, so it
            // tests the Seq from before this frame's transition.
            nsCommon.Common.SetGMenuUse( false );
        }

        //シーケンス更新
        CheckChangeSequence();

        //GMENU表示
        if( ComDivision.isNotGMenuUseTiming() &&
            ComDivision.GMenuOpen &&
            DivisionCheerDialog.IsClosed() &&
            !nsCommon.Common.InfoDialog.IsOpened() &&
            ComDivision.NetMain.GetQueCount() <= 0 )
        {
            //部活画面で且つ、自部活
            if( ( ComDivision.Seq == ComDivision.eDivSeq.MAIN_MENU ) &&
                ( ComDivision.GetMyDivisionId() == ComDivision.GetDivisionId() ) )
            {
                // The global menu returns only if every condition above holds, including an empty
                // NetMain queue. DIVISION is used only on MAIN_MENU when the shown division id
                // equals the user's own. Any other case, such as another division's main menu,
                // uses DIVISION_ANOTHER.
                nsCommon.Common.SetGMenuUse( true, ComGMenu.eScene.DIVISION );
            }
            else {
                nsCommon.Common.SetGMenuUse( true, ComGMenu.eScene.DIVISION_ANOTHER );
            }
        }

        //シーケンスを調べて、GMENUへ行く
        if( nsCommon.Common.ChkGMenuNextSceneWait() )
        {
            // When the global menu is waiting to change scene, Close tears down the prefabs and
            // resources. The TO_GLOBAL_MENU request is then issued after Close's own NONE request.
            Close();
            ComDivision.SetNextSequence( ComDivision.eDivSeq.TO_GLOBAL_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT );
        }
    }

    /// <summary> 
    /// Return表示
    /// </summary>
    bool IsDispReturnButton()
    {
        // A click calls CurrentMenuObj.OnReturnButton, so the button is not drawn until
        // CreatePrefab has set a menu object.
        if( ComDivision.CurrentMenuObj == null )
        {
            return false;
        }
        //戻るシーケンスには返らない
        if( ( ComDivision.Seq == ComDivision.eDivSeq.JOIN_APPLY ) ||
            ( ComDivision.Seq == ComDivision.eDivSeq.JOIN_REJECT_MAIL ) ||
            ( ComDivision.Seq == ComDivision.eDivSeq.JOIN_PERMIT_MAIL ) ||
            ( ComDivision.Seq == ComDivision.eDivSeq.INVITE_CANCEL_MAIL ) )
        {
            // The button is also hidden during the listed join and invite mail sequences.
            return false;
        }
        return true;
    }

    /// <summary> 
    /// Return表示有効
    /// </summary>
    bool IsEnableGuiReturnButton()
    {
        GUI.color = new Color( GUI.color.r, GUI.color.g, GUI.color.b, GUI.color.a * 2.0f );

        // The button stays drawn but disabled while a transition is pending, a network request is
        // queued, the fade-in is unfinished, a MenuDialog is open or DisableReturnButton is set.
        if( ComDivision.NextSeq != ComDivision.eDivSeq.NONE )
        {
            return false;
        }
        if( ComDivision.NetMain.GetQueCount() > 0 )
        {
            return false;
        }
        if( !GUIFader.IsEndFadeIn() )
        {
            return false;
        }
        if( MenuDialog_Base.IsOpened() )
        {
            return false;
        }
        if( ComDivision.DisableReturnButton )
        {
            return false;
        }

        // When a cheer dialog component exists, the button is enabled only after its Result is
        // PRESS_CANCEL or PRESS_SEND.
        DivisionCheerDialog cheerDialog = DivisionCheerDialog.GetComponent();
        if( cheerDialog != null )
        {
            if( ( DivisionCheerDialog.Result != DivisionCheerDialog.eResult.PRESS_CANCEL ) &&
                ( DivisionCheerDialog.Result != DivisionCheerDialog.eResult.PRESS_SEND ) )
            {
                return false;
            }
        }

        GUI.color = new Color( GUI.color.r, GUI.color.g, GUI.color.b, GUI.color.a );

        return true;
    }

    /// <summary> 
    /// Return 
    /// </summary>
    void UpdateReturnButtton()
    {
        if( !IsDispReturnButton() )
        {
            return;
        }

        GUIStyle style = ComDivisionTexture.GetGuiStyle( ComDivisionTexture.eTexType.DIV_RTN );

        // GUI.enabled greys the button out instead of hiding it. It is reset to true below so that
        // later GUI calls are not left disabled.
        GUI.enabled = IsEnableGuiReturnButton();

        // The sound type changes only for this button and is restored to DEFAULT after the click
        // check.
        GuiUtil.SeType = GuiUtil.eSeType.MENU_OFF;	// メニューOFF音に変更.
        //最優先に表示する
        GUI.depth = 6;
        // m_Rect is the fixed bottom-right square computed in the constructor.
        if( ComDivision.isGUIButton( m_Rect, new GUIContent(), style ) )
        {
            ComDivision.CurrentMenuObj.OnReturnButton();
        }

        GuiUtil.SeType = GuiUtil.eSeType.DEFAULT;
        GUI.enabled = true;
    }

    /// <summary> 
    /// OnGUI
    /// </summary>
    public void OnGUIUpdate()
    {
        // The resolution is set up before the button is drawn in m_Rect's 800x480-based
        // coordinates.
        nsCommon.Common.SetupResolutionForGUI();

        UpdateReturnButtton();
    }

    /// <summary>
    /// プレハブ生成
    /// </summary>
    void CreatePrefab( nsResource.DivisionResource.eType hType )
    {
        short idx = (short)hType;

        // Instantiates only into an empty slot. If the slot is already filled, CurrentMenuObj is
        // left unchanged.
        if( m_DivMenuObj[idx] == null )
        {
            UnityEngine.Object pefab = nsCommon.Common.GetResources().Container( UnityResources.eType.DIVISION ).Data( idx ).Obj;
            m_DivMenuObj[idx] = UnityEngine.Object.Instantiate( pefab ) as GameObject;
            // CurrentMenuObj receives the new instance's DivisionMenuBase component, which the
            // return button then calls.
            ComDivision.CurrentMenuObj = m_DivMenuObj[idx].GetComponent<DivisionMenuBase>();
        }
    }

    /// <summary>
    /// プレハブ破棄
    /// </summary>
    void DestroyPrefab( nsResource.DivisionResource.eType hType )
    {
        short idx = (short)hType;

        if( m_DivMenuObj[idx] != null )
        {
            GameObject.Destroy( m_DivMenuObj[idx] );
            // The slot is cleared at once, so a CreatePrefab for the same type in the same call
            // chain instantiates a fresh object.
            m_DivMenuObj[idx] = null;
        }
    }

    /// <summary> 
    /// オブジェクト生成
    /// </summary>
    void OpenDivisionMenu()
    {
        // Keyed on NextSeq, the screen being entered. The three member-list variants share the
        // MEMBER_LIST prefab. Sequences with no case, such as PRE_USER_DIV_CHECK or
        // TO_GLOBAL_MENU, create nothing.
        switch( ComDivision.NextSeq )
        {
        case ComDivision.eDivSeq.PREV_MENU:
            CreatePrefab( nsResource.DivisionResource.eType.PREV_MENU );
            break;
        case ComDivision.eDivSeq.RANKING:
            CreatePrefab( nsResource.DivisionResource.eType.RANKING );
            break;
        case ComDivision.eDivSeq.MAIN_MENU:
            CreatePrefab( nsResource.DivisionResource.eType.MAIN_MENU );
            break;

        case ComDivision.eDivSeq.MEMBER_LIST:
        case ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS:
        case ComDivision.eDivSeq.MEMBER_LIST_FOR_NOMINATE:
            CreatePrefab( nsResource.DivisionResource.eType.MEMBER_LIST );
            break;
        case ComDivision.eDivSeq.NOMINATE:
            CreatePrefab( nsResource.DivisionResource.eType.NOMINATE );
            break;
        case ComDivision.eDivSeq.HISTORY:
            CreatePrefab( nsResource.DivisionResource.eType.HISTORY );
            break;
        case ComDivision.eDivSeq.THREAD_LIST:
            CreatePrefab( nsResource.DivisionResource.eType.THREAD_LIST );
            break;
        case ComDivision.eDivSeq.THREAD_MAIN:
            CreatePrefab( nsResource.DivisionResource.eType.THREAD_MAIN );
            break;
        case ComDivision.eDivSeq.CREATE_THREAD:
            CreatePrefab( nsResource.DivisionResource.eType.CREATE_THREAD );
            break;
        case ComDivision.eDivSeq.JOIN_APPLYING:
            CreatePrefab( nsResource.DivisionResource.eType.JOIN_APPLYING );
            break;
        case ComDivision.eDivSeq.JOIN_PERMIT:
            CreatePrefab( nsResource.DivisionResource.eType.JOIN_PERMIT );
            break;
        case ComDivision.eDivSeq.CHEER_LIST:
            CreatePrefab( nsResource.DivisionResource.eType.CHEER_LIST );
            break;
        default:
            break;
        }
    }

    /// <summary> 
    /// オブジェクト破棄
    /// </summary>
    void CloseDivisionMenu()
    {
        // Keyed on Seq, the screen being left, so it must run before Seq is overwritten. Example:
        // going from MEMBER_LIST to MEMBER_LIST_FOR_NOMINATE destroys the MEMBER_LIST slot, and
        // OpenDivisionMenu then instantiates a new MEMBER_LIST.
        switch( ComDivision.Seq )
        {
        case ComDivision.eDivSeq.PREV_MENU:
            DestroyPrefab( nsResource.DivisionResource.eType.PREV_MENU );
            break;
        case ComDivision.eDivSeq.RANKING:
            DestroyPrefab( nsResource.DivisionResource.eType.RANKING );
            break;
        case ComDivision.eDivSeq.MAIN_MENU:
            DestroyPrefab( nsResource.DivisionResource.eType.MAIN_MENU );
            break;

        case ComDivision.eDivSeq.MEMBER_LIST:
        case ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS:
        case ComDivision.eDivSeq.MEMBER_LIST_FOR_NOMINATE:
            DestroyPrefab( nsResource.DivisionResource.eType.MEMBER_LIST );
            break;
        case ComDivision.eDivSeq.NOMINATE:
            DestroyPrefab( nsResource.DivisionResource.eType.NOMINATE );
            break;
        case ComDivision.eDivSeq.HISTORY:
            DestroyPrefab( nsResource.DivisionResource.eType.HISTORY );
            break;
        case ComDivision.eDivSeq.THREAD_LIST:
            DestroyPrefab( nsResource.DivisionResource.eType.THREAD_LIST );
            break;
        case ComDivision.eDivSeq.THREAD_MAIN:
            DestroyPrefab( nsResource.DivisionResource.eType.THREAD_MAIN );
            break;
        case ComDivision.eDivSeq.CREATE_THREAD:
            DestroyPrefab( nsResource.DivisionResource.eType.CREATE_THREAD );
            break;
        case ComDivision.eDivSeq.JOIN_APPLYING:
            DestroyPrefab( nsResource.DivisionResource.eType.JOIN_APPLYING );
            break;
        case ComDivision.eDivSeq.JOIN_PERMIT:
            DestroyPrefab( nsResource.DivisionResource.eType.JOIN_PERMIT );
            break;
        case ComDivision.eDivSeq.CHEER_LIST:
            DestroyPrefab( nsResource.DivisionResource.eType.CHEER_LIST );
            break;
        default:
            break;
        }
    }

    //_______________________________________________________________

    /// <summary> 
    /// フェード時のシーケンス変更除外
    /// </summary>
    bool IsFadeInChangeSequence()
    {
        if( ( ComDivision.Seq == ComDivision.eDivSeq.PRE_USER_DIV_CHECK ) ||
            ( ComDivision.Seq == ComDivision.eDivSeq.JOIN_APPLY ) ||
            ( ComDivision.Seq == ComDivision.eDivSeq.JOIN_PERMIT_MAIL ) ||
            ( ComDivision.Seq == ComDivision.eDivSeq.JOIN_REJECT_MAIL ) ||
            ( ComDivision.Seq == ComDivision.eDivSeq.INVITE_CANCEL_MAIL ) ||
            ( ComDivision.Seq == ComDivision.eDivSeq.PROF_FROM_NOMINATE_MEMBER_LIST ) ||
            ( ComDivision.Seq == ComDivision.eDivSeq.PROF_FROM_MEMBER_LIST )
          )
        {
            return false;
        }
        return true;
    }

    /// <summary> 
    /// シーケンス遷移
    /// </summary>
    public void CheckChangeSequence()
    {
        //シーケンス変更なし
        if( ComDivision.NextSeq == ComDivision.eDivSeq.NONE )
        {
            // Nothing is queued. SetNextSequence is what makes NextSeq non-NONE.
            return;
        }

        //フェードアウト待ち
        if( ( ComDivision.ChangeSeqFadeType != ComDivision.eChangeSeqFadeType.NOT_USE_FADE ) &&
            ( !GUIFader.IsEndFadeOut() ) )
        {
            // For any fade type other than NOT_USE_FADE, the transition waits here across frames
            // until GUIFader reports the fade-out finished.
            return;
        }

        //ネット受信の処理が終わっていないので
        if( ComDivision.NetMain.GetQueCount() > 0 )
        {
            // Also waits until the NetMain queue count drops to zero, for example the requests
            // Open sent.
            return;
        }

        // Close runs before open, because CloseDivisionMenu reads the old Seq and OpenDivisionMenu
        // reads NextSeq.
        CloseDivisionMenu();
        OpenDivisionMenu();

        //オープン、クローズ呼び出し
        ComDivision.PrevSeq = ComDivision.Seq;
        // Clearing NextSeq makes later calls return at the first check until a new sequence is
        // requested.
        ComDivision.Seq = ComDivision.NextSeq;
        ComDivision.NextSeq = ComDivision.eDivSeq.NONE;

        if( ComDivision.ChangeSeqFadeType == ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN )
        {
            // Only USE_FADE_OUT_IN fades back in. USE_FADE_OUT, as used for TO_GLOBAL_MENU, leaves
            // the screen faded out.
            GUIFader.StartFadeIn();
            nsCommon.Common.DebugLog( "DivisionMain Start Fade in " );
        }

        // After every applied transition the fade type returns to USE_FADE_OUT_IN, whatever type
        // this transition used.
        ComDivision.ChangeSeqFadeType = ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN;

    }
}
