//=================================================================
// ワールドシーン
//=================================================================
using UnityEngine;
using System;
using nsResource;
using nsNet;
using nsWorldNet;
using nsMsgEnum;
using nsWorld;
using nsCommon;

///----------------------------------------
/// ワールドシーン
///----------------------------------------
public class WorldScene : MonoBehaviour {
    ////-------------------------------------
    //// 定数＆列挙
    ////-------------------------------------
    private const string PREFAB_PATH = "ScriptObject/World/";

    /// <summary>
    /// LOAD waits for common parameters and the title asset bundle; MAIN, and any other value, runs
    /// UpdateMain every frame.
    /// </summary>
    private enum eStep{
        NONE = 0,
        LOAD,
        MAIN,
        NUM
    }    
    /// <summary>
    /// Used as an index into mSceneNameList through a byte cast; NONE means stay in this scene.
    /// </summary>
    private enum eNextSceneNo : byte {
        eNEXT_SCENE_NONE =0,        
        eNEXT_SCENE_STRONGHOLD,
        eNEXT_SCENE_NO_NUM,
    };
    
    ////-------------------------------------
    //// メンバ変数
    ////-------------------------------------

    eStep                   m_Step;            ///< ステップ

    /// <summary>
    /// Set only through SetNextSceneNo when the TO_STRONGHOLD sequence opens; ContNextSceneChange
    /// checks it every main-loop frame.
    /// </summary>
    WorldScene.eNextSceneNo m_NextScene;
    /// <summary>
    /// Entry order must follow eNextSceneNo values, because the name is read by casting the enum to
    /// byte.
    /// </summary>
    string [] mSceneNameList = new string [] {
        string.Empty,
        "Stronghold",
    };
    
    /// <summary>
    /// Built in Start from the DbAccess component on the object named "CommonObject"; CreatePrefab
    /// hands it the WorldMenuBase of each newly created menu.
    /// </summary>
    WorldNetReceive m_NetRecv;        ///< 内部取得格納用    
    WorldSound m_WorldSound;     ///< ワールドサウンド

    /// メニューオブジェクト
    GameObject[] m_MenuObj;

	private void Awake () {
        
        // Six slots, one per world menu prefab, indexed by the WorldResource.eType value cast to
        // short; LoadResource and ReleaseResource use the same count of 6.
        m_MenuObj = new GameObject[6];        
    
        // フェードインシステム開始
        GUIFader.StartFadeOut (0.0f);

        // ステップ設定
        m_Step = eStep.LOAD;
        
	}
	
	// Use this for initialization
	private void Start () {
        // ネットワーク受信
        var dbAccess = GameObject.Find("CommonObject").GetComponent<DbAccess>();
        // Update reads m_WorldSound on its first call, so it must be created here, before Update
        // runs.
        m_NetRecv = new WorldNetReceive(dbAccess);
        
        // サウンド生成
        m_WorldSound = new WorldSound();
        
        // リソース取得
        LoadResource();
        
        // 初期化
        ComWorld.Initialize();
        
        // 最初のシーケンス設定
        ComWorld.SetNextSequence( ComWorld.eSeq.TITLE );
        
        // サウンド設定
        ComWorld.Sound = m_WorldSound;
        
        // 次のシーン
        m_NextScene = WorldScene.eNextSceneNo.eNEXT_SCENE_NONE;
        
        // GUIUtil 初期化
        GuiUtil.Initialize();
	}
	
    // デストラクタ相当
    private void OnDestroy(){
        // リソース破棄
        ReleaseResource();
    }

    // リソース取得
    private void LoadResource(){
        // メニューオブジェクト
        int i;
        // Loads WORLD-container entries 0 to 5 from PREFAB_PATH; CreatePrefab later instantiates
        // the loaded Obj of the same index.
        for( i = 0; i < 6; ++i ){
            nsCommon.Common.GetResources().Container( UnityResources.eType.WORLD ).Data( (short)i ).Load( PREFAB_PATH, -1 );
        }    
    }

    //-----------------------------------------------
    // 処理できる情報を取る
    //-----------------------------------------------
    private bool IsAvailabeButton(){
        // Buttons stay inactive while a menu dialog is open, a sequence change is pending,
        // requests are queued or the fade-in is unfinished; the first failing check returns false.
        if( MenuDialog_Base.IsOpened() == true){
            return false;
        }
        if( ComWorld.NextSeq != ComWorld.eSeq.NONE ){
            return false;
        }
        if( ComWorld.NetMain.GetQueCount() > 0 ){
            return false;
        }
        if( GUIFader.IsEndFadeIn() == false ){
            return false;
        }
        return true;
    }

    // 更新
    public void Update(){
        // No step runs, not even LOAD, until m_WorldSound.Load() returns true.
        if( m_WorldSound.Load() == false ){
            return;
        }
        
        switch( m_Step )
        {
        case eStep.LOAD:             
            {
                // Both loads are polled again each frame in LOAD; the step moves to MAIN only in a
                // frame where both report completion.
                bool isEndLoad = Param2Common.Param2CommonContCommonParamLoad();
                
                var titleCard = ComAssetBundle.ComAssetBundleContReadReq(nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.TITLE_PNG));
                // Only a return of 1 from the TITLE_PNG bundle read request counts as done; any
                // other value keeps the scene in LOAD.
                bool isEndAB = (titleCard == 1);
                
                if ( isEndLoad && isEndAB ) {
                    m_Step = eStep.MAIN;
                }
            }
            break;
        default:             
            {
                // メイン更新関数コール
                UpdateMain();
            }
            break;        
        }
    }    

    // 更新関数メイン
    private void UpdateMain(){
        // 通信の更新
        m_NetRecv.Update();
        
        // サウンド更新
        m_WorldSound.UpdateSound();
        
        // ボタン更新
        if( IsAvailabeButton() == true){
            ComWorld.Button.Update();
        }
        
        // シーケンスチェンジ確認
        CheckChangeSequence();
        
        // ストロングシーンの遷移
        ContNextSceneChange();
    }

    // プレハブの生成
    private void CreatePrefab( nsResource.WorldResource.eType hType ){
        // キャスト
        short hKey = (short)hType;
        // A slot that already holds an instance is kept, so one type never gets two instances.
        if( m_MenuObj[hKey] == null ){
            var ori = nsCommon.Common.GetResources().Container( UnityResources.eType.WORLD ).Data( hKey ).Obj;
            m_MenuObj[hKey] = Instantiate( ori ) as GameObject;

            // If the prefab has no WorldMenuBase, GetComponent gives null and CurrentObj is set to
            // null.
            m_NetRecv.CurrentObj = m_MenuObj[hKey].GetComponent<WorldMenuBase>();
        }        
    }
    // プレハブの破棄
    private void DestroyPrefab( nsResource.WorldResource.eType hType ){
        short hKey = (short)hType;
        // An empty slot is skipped, which lets ReleaseResource sweep every slot without checking.
        if( m_MenuObj[hKey] != null ){
            Destroy( m_MenuObj[hKey] );
            m_MenuObj[hKey] = null;
        }        
    }

    // 各シーンごとにプレハブを生成
    private void OpenWorldMenu(){
        // Switches on NextSeq because Seq is advanced only after this call; CloseWorldMenu
        // switches on the current Seq.
        switch( ComWorld.NextSeq )
        {            
        case ComWorld.eSeq.TITLE:
                    ComWorld.Com2d.SetBGDrawFlag( false );
                    ComWorld.Com2d.SetEnableAndDrawReturnButton( false );
                    CreatePrefab( nsResource.WorldResource.eType.TITLE );

            break;
        case ComWorld.eSeq.WORLD_SEL:
                    // Coming from TITLE, the fader is set to full alpha, a fade-in starts and the
                    // background is shown; coming from either information screen, only the
                    // background is turned back on, because opening those screens turned it off.
                    if( ComWorld.PrevSeq == ComWorld.eSeq.TITLE ){
                        GUIFader.SetAlpha( 1.0f );
                        GUIFader.StartFadeIn();
                        ComWorld.Com2d.SetBGDrawFlag( true );                        
                    } else
                    if( ComWorld.PrevSeq == ComWorld.eSeq.INFOMATION_LIST ||
                        ComWorld.PrevSeq == ComWorld.eSeq.INFOMATION ){
                        ComWorld.Com2d.SetBGDrawFlag( true );                        
                    }
                    ComWorld.Com2d.SetEnableAndDrawReturnButton( false );
                    CreatePrefab( nsResource.WorldResource.eType.WORLD_SEL );
            break;
        case ComWorld.eSeq.INPUT_USER_NAME:
                    CreatePrefab( nsResource.WorldResource.eType.INPUT_USER_NAME );

            break;        
        case ComWorld.eSeq.SEL_COUNTRY:
                    CreatePrefab( nsResource.WorldResource.eType.SEL_COUNTRY );
            break;        
        
        case ComWorld.eSeq.TO_STRONGHOLD:
            // No prefab here; this only records the target scene, which ContNextSceneChange acts
            // on later in the same UpdateMain call.
            SetNextSceneNo( eNextSceneNo.eNEXT_SCENE_STRONGHOLD );
            break;                 
        case ComWorld.eSeq.INFOMATION_LIST:
            ComWorld.Com2d.SetBGDrawFlag( false );
            CreatePrefab( nsResource.WorldResource.eType.INFOMATION_LIST );
            break;
        case ComWorld.eSeq.INFOMATION:
            ComWorld.Com2d.SetBGDrawFlag( false );
            CreatePrefab( nsResource.WorldResource.eType.INFOMATION );
            break;                
        default:        
            break;
        }
    }    
        
    // 各シーンごとのプレハブを破棄
    private void CloseWorldMenu(){
        // Destroys the menu of the sequence being left; TO_STRONGHOLD falls to default and
        // destroys nothing.
        switch( ComWorld.Seq )
        {
        
        case ComWorld.eSeq.TITLE:            
            DestroyPrefab( nsResource.WorldResource.eType.TITLE );
            break;
        case ComWorld.eSeq.WORLD_SEL:
            DestroyPrefab( nsResource.WorldResource.eType.WORLD_SEL );
            // Turns the return button back on after WORLD_SEL turned it off on entry; opening
            // TITLE or WORLD_SEL next turns it off again.
            ComWorld.Com2d.SetEnableAndDrawReturnButton( true );
            
            break;
        case ComWorld.eSeq.INPUT_USER_NAME:
            DestroyPrefab( nsResource.WorldResource.eType.INPUT_USER_NAME );
            
            break;        
        case ComWorld.eSeq.SEL_COUNTRY:
            
            DestroyPrefab( nsResource.WorldResource.eType.SEL_COUNTRY );
            
            
            break;                
        case ComWorld.eSeq.INFOMATION_LIST:
            DestroyPrefab( nsResource.WorldResource.eType.INFOMATION_LIST );
            break;
        case ComWorld.eSeq.INFOMATION:
            DestroyPrefab( nsResource.WorldResource.eType.INFOMATION );
            break;  
        default:                
            break;
        }            
    }
    
    // フェードインでシーケンス変更するか？
    private bool IsFadeInChangeSequence(){
        // TO_STRONGHOLD gets no fade-in, since OpenWorldMenu has already set the next scene for
        // that sequence.
        if( ComWorld.Seq == ComWorld.eSeq.TO_STRONGHOLD ){
            return false;            
        }
        return true;
    }
    
    // シーケンスチェンジのチェック
    public void CheckChangeSequence(){
        if( ComWorld.NextSeq == ComWorld.eSeq.NONE ){
            return;
        }
        // フェードアウト待ち
        if( ComWorld.UseFadeOutChangeSeq == true && GUIFader.IsEndFadeOut() == false ){
            return;
        }
        // 通信が残っていればそちらが先
        if( ComWorld.NetMain.GetQueCount() > 0 ){
            return;
        }
          
        // Saved before closing so OpenWorldMenu can choose its WORLD_SEL behaviour from the
        // sequence being left.
        ComWorld.PrevSeq = ComWorld.Seq;
        
        // 終了
        CloseWorldMenu();
        
        // アンロード
        Common.GetResources().Release();
        
        // 破棄        
        Resources.UnloadUnusedAssets();
        // Between closing and opening, common resources are released, unused assets unloaded and a
        // collection forced.
        System.GC.Collect();
        
        // 起動    
        OpenWorldMenu();

        // Seq advances only after OpenWorldMenu, which still reads NextSeq; clearing NextSeq ends
        // the request and lets IsAvailabeButton pass again.
        ComWorld.Seq = ComWorld.NextSeq;
        ComWorld.NextSeq = ComWorld.eSeq.NONE;
        
        // フェードインシステム開始
        if( IsFadeInChangeSequence() == true ){
            GUIFader.StartFadeInDelay();
        }
        // Cleared after every completed change, so each new request must set it again to wait for
        // a fade-out.
        ComWorld.UseFadeOutChangeSeq = false;
    }
    
    // 次のシーンを設定
    void SetNextSceneNo( eNextSceneNo hSceneNo ){
        m_NextScene = hSceneNo;
    }
    
    // リソース破棄
    private void ReleaseResource(){
        int i = 0;
        
        // サウンド
        ComWorld.Sound = null;
        m_WorldSound = null;
        
        // The receiver and ComWorld are shut down before any menu instance is destroyed.
        m_NetRecv.OnDestroy();
        if( m_NetRecv != null ){
            m_NetRecv = null;
        }
       ComWorld.OnDestroy();
       
        // プレハブの破棄
        for( i = 0;i < m_MenuObj.Length;i++ ){
            // Slot i is cast back to WorldResource.eType, so slot i belongs to the type whose
            // value is i.
            this.DestroyPrefab( (WorldResource.eType)((short)i) );
        }
        
        // アンロード
        for( i = 0;i < 6; ++i ){
            // Releases the same six WORLD entries that LoadResource loaded.
            nsCommon.Common.GetResources().Container( UnityResources.eType.WORLD ).Data( (short)i ).Release();
        }
        
        // NULL
        if( m_NetRecv != null ){
            m_NetRecv = null;
        }
        if( m_MenuObj != null ){
            m_MenuObj = null;
        }
       
        // 破棄
        Resources.UnloadUnusedAssets();
        
        // リソースの破棄
        Common.GetResources().Release();
        
        System.GC.Collect();        
    }
    
    // 次のシーンチェンジ
    public void ContNextSceneChange(){
        // Once a target scene is set, stronghold state is reset and world sound torn down before
        // the scene changes.
        if( m_NextScene != WorldScene.eNextSceneNo.eNEXT_SCENE_NONE ){
            // ストロングホールドでのリセット
            StrongholdScene.Reset();
            
            // サウンド破棄
            m_WorldSound.OnDestroy();
                    
            // The byte cast indexes the name table directly; for example eNEXT_SCENE_STRONGHOLD,
            // value 1, gives "Stronghold".
            nsCommon.Common.ChangeScene(  mSceneNameList[(byte)m_NextScene] );
        }
    }
    
    /// Debug 用
    void OnGUI(){
        // デバッグ
        DebugFont.DrawFont( 0, 30, "Seq:" + ComWorld.Seq ); 
    }
}
