/*
 * Runs the country selection menu: two planet buttons each pick country 0 or 1, and the pick is
 * sent either as a new-user registration or, when old-season data is in use, as a migration
 * request. An announcement message chosen from the war condition's country value is shown from the
 * start. Network callbacks drive the rest: a completion of type 0 returns to world select, while
 * any other completion moves the step to RECV_COMP. OnUpdate then polls the user-data request each
 * frame and, once it completes, sets up the tutorial and requests the stronghold sequence. Error
 * result 29 and three info-dialog types lead to a dialog, a repeated login request or a return to
 * the title.
 */
using UnityEngine;
using nsWorldNet;
using nsMsgEnum;
using nsCommon;
using nsNet;

using nsNetBase;


/// <summary>
/// 国選択
/// </summary>
public class WorldSelectCountry : WorldMenuBase
{
    /// 列挙
    enum eAnmNo
    {
        /// <summary>
        /// Only animation slot; the handle SetData returns here is the one both planet buttons are
        /// attached to.
        /// </summary>
        BASE = 0,   ///< ベース
        
        NUM,
    }
    
    enum eMsgNo
    {
        ANNOUNCE = 0,

        NUM,
    }
    
    /// <summary>
    /// MAIN accepts input; RECV_COMP is entered once, on a non-zero network completion, and makes
    /// OnUpdate poll the user-data request.
    /// </summary>
    enum eStep
    {
        MAIN = 0,
        RECV_COMP,
    };
    
    /// メンバ変数
    eStep m_Step;
    
    /// <summary>
    /// Becomes true after the first planet press so later presses send nothing; nothing in this
    /// class sets it back to false.
    /// </summary>
    bool  m_SelectCountryFlg;   ///< 国選択フラグ
    
    /// 定数
    short[] m_LblPutInS = new short[]{
        (short)BUTTON_UV_NO.WLD_SELCON_GURI_001_C,
        (short)BUTTON_UV_NO.WLD_SELCON_ARI_001_C,
    };
    short[] m_LblPutInE = new short[]{
        (short)BUTTON_UV_NO.WLD_SELCON_GURI_001_E,
        (short)BUTTON_UV_NO.WLD_SELCON_ARI_001_E,
    };
    short[] m_LblPutOutS = new short[]{
        (short)BUTTON_UV_NO.WLD_SELCON_GURI_002_C,
        (short)BUTTON_UV_NO.WLD_SELCON_ARI_002_C,
    };
    short[] m_LblPutOutE = new short[]{
        (short)BUTTON_UV_NO.WLD_SELCON_GURI_002_E,
        (short)BUTTON_UV_NO.WLD_SELCON_ARI_002_E,
    };
    

    // Use this for initialization
    protected override void Start ()
    {
        // Anm ---------------------------------------------------------
        this.m_Anm = new  int[(int)eAnmNo.NUM]; 
        int i;        
        
        this.m_Anm[(int)eAnmNo.BASE] 
          =  base.m_RefFlaUI.SetData(
                (int)nsFLA_UI.FLA_UI_DATA_TABLE.WORLD_SELCOUNTRY,
                nsWORLD.world_anm_data.AnmList,
                (int)nsWORLD.world_anm_data.LABEL.WORLD_SELCOUNTRY
             );
       
        int[] planetList = new int[]{
            (int)ButtonUI.eIndex.WLD_SELCON_PLANET_GURI_001,
            (int)ButtonUI.eIndex.WLD_SELCON_PLANET_ARI_001,
        };
        
        for( i = 0;i < planetList.Length;i++ ){
            // Button i passes i to OnButton and takes entry i from each of the four label tables,
            // so planetList and those tables must keep the same order.
            this.m_ButtonUI.AddButtonIndex(this.m_Anm[(int)eAnmNo.BASE], planetList[i], this.OnButton,i, 
                m_LblPutInS[i],
                m_LblPutInE[i],             
                m_LblPutOutS[i],
                m_LblPutOutE[i]
            );
            
        }
       
        // Message -----------------------------------------------------
        
        // 全メッセージ設定
        m_Msg = new Message[1];
        // A single Message, matching the one eMsgNo.ANNOUNCE slot.
        for( i = 0;i < m_Msg.Length;i++ ){
            m_Msg[i] = new Message();
        }
        
        // 文言設定
        InitializeMessage();
        
        // ステップ設定
        m_Step = eStep.MAIN;
        m_SelectCountryFlg = false;
    }
    
    /// Action 系コールバック
    void OnButton( int hIndex ){
        // リトライはなし
        short hSelectIndex = 0;
        
        if( m_SelectCountryFlg == true ){
            return;            
        }
        
       // Any index other than 0 selects country 1, so the request always carries 0 or 1.
       if( hIndex == 0 )
       {
           hSelectIndex = 0;
       }
       else 
       {
           hSelectIndex = 1;
       } 
       
       // Registration stores the country in the saved registration data before sending all of it;
       // migration sends only the index.
       if( ComWorld.UseOldSeasonData == false ){
           // 新規登録を使用
           ComWorld.TmpSaveRegistUserData.country = hSelectIndex;       
           ComWorld.NetMain.SendReqRegisterUser( ComWorld.TmpSaveRegistUserData );   
       } else {
           ComWorld.NetMain.SendReqMigrationData( hSelectIndex );  
       }
           
       // Set after the request is queued so that a second press cannot send it again.
       m_SelectCountryFlg = true;
    }
    
    // メッセージの設定
    void InitializeMessage(){
        int hCountry = ComWorld.NetWarCondition.country;
        int hSeasonNo = ComWorld.NetWarCondition.dct;
        int hSeasonNum = ComWorld.NetWarCondition.tp;
        
        int x = 80;
        int y = 359;        
        
        Common.DebugLog( "DisAdv country:" + hCountry );
        // Country -1 gets the no-reward text; 0 gets the win text and any other value the lose
        // text, both formatted with the dct and tp values.
        if( hCountry == -1 ){
            this.m_Msg[(int)eMsgNo.ANNOUNCE].SetMessage( MsgEnumData.eMsgNum.MSG_REGIST_SELECT_COUNTORY_NO_REWARD, x,y );
        } else {
            MsgEnumData.eMsgNum hWinLoseMsg 
                = hCountry == 0 ? MsgEnumData.eMsgNum.MSG_REGIST_SELECT_COUNTORY_WIN : MsgEnumData.eMsgNum.MSG_REGIST_SELECT_COUNTORY_LOSE;        
            this.m_Msg[(int)eMsgNo.ANNOUNCE].SetMessage( hWinLoseMsg, x,y 
                                ,hSeasonNo ,hSeasonNum
                                );
        }
        m_Msg[(int)eMsgNo.ANNOUNCE].SetDrawFlag( true );
    }
    
    // ＮＧを受け取った場合の処理
    public override void OnNetError( ComNetBaseParam hParamBase ){        
        // Only result 29 opens a dialog; other results are ignored here.
        if( hParamBase.result == 29 ){
            Common.InfoDialog.OpenDialog( ComInfoDialog.eType.WLDSEL_TOO_LONG_STAY );
        }
    }    
    
    // ダイアログ更新
    private void UpdateDialog(){
        
        ComInfoDialog.eType hInfoDialogType = Common.InfoDialog.OpenDialogType;
        
        // Acts only when the OK button reports pressed, branching on the dialog type that was
        // open; other types do nothing.
        if( Common.InfoDialog.IsPressedOKButton() == true ){
            // 登録上限エラー
            if( hInfoDialogType == ComInfoDialog.eType.LOGIN_REGISTER_FULL ){
                // Registration-full and war-end errors both respond by sending the login request
                // again.
                ComWorld.NetMain.SendReqPrivilixLogin();
            } else
            // 世界選択後に国選択し過ぎ
            if( hInfoDialogType == ComInfoDialog.eType.WLDSEL_TOO_LONG_STAY ){
                SetNextSequenceUseFade( ComWorld.eSeq.TITLE );                
            } else 
            // 戦争終了で登録できないエラー
            if( hInfoDialogType == ComInfoDialog.eType.REGIST_CANT_WAR_END ){
                ComWorld.NetMain.SendReqPrivilixLogin();                
            }
            
        }        
    }
    
    // Update は使用用するのでこっちを使用
    protected override void OnUpdate (){ 
        // ダイアログ更新
        UpdateDialog();
        
        // 登録完了後データ取得完了
        if( m_Step == eStep.RECV_COMP && Common.GetComNet().ComNetSetUserDataDbAccessReq( true ) == ComNetMain.eAccessStep.eCOMP ){
            // Reached only in RECV_COMP once the user-data request reports eCOMP; requesting
            // TO_STRONGHOLD makes WorldScene set the stronghold scene when it opens that sequence.
            Common.DebugLog( "ComNetSetUserDataDbAccessReq Complete. To ... Stronghold" );
            ComWorld.Sound.PlaySeOk();
                        
            // ユーザー名生成
            NoahInterface.CreateNewUser = true;
            // a new user starts the tutorial, as the registration of the debug build does
            ComTutorial.SetTutoNo( ComTutorial.eTutoNo.eHELLO_WORLD );
            
            // ストロングシーンに遷移
            SetNextSequenceUseFade( ComWorld.eSeq.TO_STRONGHOLD  );
        }
    }
    
    // 通信完了後の
    public override void OnNetRecvComplete( nsWorldNet.eWorldNetParamType hType ){
        nsCommon.Common.DebugLog( "Select Country OnNetRecv Complete" );
        // A type 0 completion returns to world select; any other type advances MAIN to RECV_COMP,
        // and further completions in RECV_COMP change nothing.
        if( (int)hType == 0 ){
            SetNextSequenceUseFade( ComWorld.eSeq.WORLD_SEL );
        } else
        if( m_Step == eStep.MAIN ){
            m_Step = eStep.RECV_COMP;
        }
    }
}
