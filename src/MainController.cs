using UnityEngine;
using System.Collections.Generic;

public class MainController : MonoBehaviour
{
	// SDK Plugin Controller.
	private HSPUnityPluginController	m_HspPluginCont;
	private HGLPluginController			m_HglCont;

	private	int 					m_LastPaymentNo = -1;
	
	//----------------------------------------------------------
	//
	public static 	HSPResult 	m_ResultPurchaseCB;			// 課金成功
	public static 	HSPResult 	m_ResultMapToAccCB;			// マップルトアカウント


	//----------------------------------------------------------
	//
	public CallbackManager.RequestItemDeliveryCB 	m_ReqItemCb;
	private eItemRecStep 							m_ItemRecStep;
	private int 									m_ProfileChkCnt;
	
	private bool									initialized;

	private bool			m_GpPaymentContFlg;			// 課金処理継続
	private bool			m_ProfileContFlg;			// マイプロフィール処理継続
	
	private long			m_TransactionId;
	private List<long>		m_ItemSequences;

	private bool				m_LoginFlg;
	public bool GpPaymentContFlg
	{
		get { return m_GpPaymentContFlg; }
	}

	public bool ProfileContFlg
	{
		get { return m_ProfileContFlg; }
	}
	
	void Awake()
	{
	}

	void Start()
	{
		// WEBなら処理しない
		if( nsCommon.Common.CheckWebPlayer() ) {
			return;
		}

		// HspPlugin
		GameObject hsppluginObject = GameObject.Find("HspPlugin");			// for singleton pattern(1)
		if(hsppluginObject == null) {
			nsCommon.Common.DebugLog("--------- Cannot Find HspPlugin!!!");
			Application.Quit();
			return;
		}
		m_HspPluginCont = hsppluginObject.GetComponent<HSPUnityPluginController>();
		if(m_HspPluginCont == null) {
			nsCommon.Common.DebugLog("--------- Cannot Get HSPUnityPluginController!!!");
			Application.Quit();
			return;
		}
		
		// SDKのマネージャークラスの作成（初回起動時に一度呼ばないとエラー）
		HSPCore.CreateInstance( 0 /* GAME_NO */ , "VALKYRIA" , "1.5.6" );
		
		SetHspLogin(true);
		
		m_ReqItemCb = new CallbackManager.RequestItemDeliveryCB();
		
		nsCommon.Common.SetMainController( this );
	}

	// Update is called once per frame
	void Update ()
	{
		if( Input.GetKeyDown(KeyCode.Escape) ) {
			Application.Quit();
		}
	}

	void OnGUI()
	{
		if (!initialized) return;
	}
	
	void AutoLabel(ref int index, string text)
	{
		float x = 10;
		float y = 2;

		float width = Screen.width - 2*x;
		float height = 25;

		float px = x;
		float py = y * (index + 1) + index * height;

		GUI.contentColor = Color.black;

		GUI.Label(new Rect(px, py, width, height), text);

		index ++;
	}

	bool AutoButton(ref int index, string text)
	{
		int count = 1;

		float x = 10;
		float startY = 100;

		float width  = (Screen.width - (count + 1) * x) / count;
		float height = 35;

		int px = index % count;
		int py = index / count;

		float buttonX = x * (px + 1) + px * width;
		float buttonY = x * (py + 1) + py * height + startY;
		
		index ++;
		
		GUI.contentColor = Color.white;

		return GUI.Button(new Rect(buttonX, buttonY, width, height), text);
	}
	
	//----------------------------------------------------------------
	// ログイン
	public void SetHspLogin( bool fg1 )
	{
		if( !m_LoginFlg ) {
			nsCommon.Common.DebugLog("SetHspLogin()  Login  fg1=" + fg1 );
			
			HSPCore.GetInstance().Login( fg1, new CallbackManager.LoginCB());
		}
		else {
			nsCommon.Common.DebugLog("SetHspLogin()  Login NOW  fg1=" + fg1 );
		}
		
		m_LoginFlg = true;
	}

	// ログアウト
	public void SetHspLogout()
	{
		nsCommon.Common.DebugLog("SetHspLogout()  Logout" );

		m_LoginFlg = false;
	}

	// サスペンド
	public void SetHspSuspend()
	{
		nsCommon.Common.DebugLog("SetHspSuspend()" );

		// サスペンド処理とLoginFlgをfalseにする
		HSPCore.GetInstance().Suspend(new CallbackManager.SuspendCB());
		
		m_LoginFlg = false;
	}

	// ハードキーコントロール
	public void SetHideHeader()
	{
	}
	
	public void SetShowHeader()
	{
	}

	// アクセストークン取得
	public string GetTicket()
	{
		string	ticket = HSPCore.GetInstance().GetTicket();
		nsCommon.Common.DebugLog("MainController.GetTicket();" );
		return	ticket;
	}

	// 契約番号（ユーザー番号）取得
	public string GetSno()
	{
		nsCommon.Common.DebugLog("MainController.GetSno(); -> " + HSPCore.GetInstance().GetMemberNo().ToString() );

		return	HSPCore.GetInstance().GetMemberNo().ToString();
	}

#if true
	// 認証(HGLogin)
	public void SetAuthLogin()
	{
		// 起動して終了
		GameObject obj = GameObject.Find("CommonObject");						// for singleton pattern(1)
		if(obj == null) {
			return;
		}
		m_HglCont = obj.GetComponent<HGLPluginController>();
		if(m_HglCont == null) {
			return ;
		}
		nsCommon.HglCallbackImpl	hgl = new nsCommon.HglCallbackImpl();
		m_HglCont.Initialize(HGLPlugin.HGLBuildEnv.KP_BUILD_ENV_REAL, nsCommon.Common.m_CrientId, nsCommon.Common.m_SecretKey, hgl);
		nsCommon.Common.DebugLog("HGLPlugin.HGLBuildEnv.KP_BUILD_ENV_REAL");
		
		m_HglCont.ShowHGLoginView();
	}

	// 認証(HGLogin)の認証結果確認
	public int ChkAuthLoginResult()
	{
		if( m_ResultPurchaseCB == null ) {
			return	0;
		}

		if( m_ResultPurchaseCB.IsSuccess() ) {
			return	1;
		}else{
			return	2;
		}
	}
#endif

	// 課金処理
	public void SetGpPayment( int no1 )
	{
		string 	productId = string.Empty;
		
		if( nsCommon.Common.CheckIos() ) {
			productId = CommonPaymentData.m_PayIosProductIdData[no1];
		}
		else if (nsCommon.Common.CheckPhone()) {
			productId = CommonPaymentData.m_PayGoogleData[no1, 0];
			m_LastPaymentNo = no1;
		}
		
#if true
		// 起動して終了
		{
			m_ResultPurchaseCB = null;

			m_GpPaymentContFlg = true;
			HSPPayment.Purchase( productId, new CallbackManager.PurchaseCB());

			nsCommon.Common.DebugLog( "SetGpPayment " + productId );
		}
#endif
	}
	
	public enum ePaymentResult
	{
		NONE,
		SUCCESS,
		CANCEL,
		ERROR,
		WAIT,
	};

	// 課金処理
	public MainController.ePaymentResult ChkGpPayment()
	{
		if( m_ResultPurchaseCB == null ) {
			return	ePaymentResult.NONE;
		}

		nsCommon.Common.DebugLog("ChkGpPayment IsSuccess()" + m_ResultPurchaseCB.IsSuccess() );
		nsCommon.Common.DebugLog("ChkGpPayment Result " + m_ResultPurchaseCB);
		
		m_GpPaymentContFlg = false;

		if( m_ResultPurchaseCB.IsSuccess() ) {
			return	ePaymentResult.SUCCESS;
		}else{
			return	ePaymentResult.CANCEL;
		}
	}

	//-------------------------------------------------------------------

	public void SetItemPaymentServerCheck()
	{
		m_ReqItemCb.m_Result = null;
		HSPItemDelivery.RequestItemDelivery( m_ReqItemCb );
	}
	
	public bool SetFinishItemDelivery()
	{
		List<long>	seqlist = new List<long>();
		int			num		= nsCommon.Common.GetMainController().m_ReqItemCb.m_ItemInfoList.Count;
		nsCommon.Common.DebugLog("SetFinishItemDelivery() num : " + num );
		nsCommon.Common.DebugLog("SetFinishItemDelivery() m_Result : " + nsCommon.Common.GetMainController().m_ReqItemCb.m_Result );
		nsCommon.Common.DebugLog("SetFinishItemDelivery() m_TransactionId : " + m_ReqItemCb.m_TransactionId );
		nsCommon.Common.DebugLog("SetFinishItemDelivery() m_ItemInfoList : " + m_ReqItemCb.m_ItemInfoList );

		if( num <= 0 ) {
			return	true;
		}
		
		for(int no1=0; no1<num; no1++ )
		{
			// NULLのOjectを致命的なエラー
			if( nsCommon.Common.GetMainController().m_ReqItemCb.m_ItemInfoList[no1] != null ) 
			{
				seqlist.Add( nsCommon.Common.GetMainController().m_ReqItemCb.m_ItemInfoList[no1].GetItemSequence() );
			}
		}

		nsCommon.Common.DebugLog("SetFinishItemDelivery() itemlist:" + seqlist );
		
		return	HSPItemDelivery.FinishItemDelivery( m_ReqItemCb.m_TransactionId, seqlist );
	}

	//-------------------------------------------------------------------
	// プロフィールページへ遷移
	public void SetMyProfile()
	{
		HSPUiUri uri = HSPUiFactory.GetUiUri("gameplus");
		HSPUiLauncher.GetInstance().Launch(uri);

		m_ProfileContFlg  = true;
		m_ProfileChkCnt   = 0;

		nsCommon.Common.DebugLog("SetMyProfile()");
	}

	//-------------------------------------------------------------------
	// プロフィールページのFlg状態取得
	public bool ChkMyProfile()
	{
		m_ProfileChkCnt++;
		// 処理キャンセルする
		if( m_ProfileChkCnt < 150 ) {
			return	true;
		}
		
		if( HSPUiLauncher.GetInstance().IsShow() ) {
			return	true;
		}
		
		m_ProfileContFlg = false;
		nsCommon.Common.DebugLog("ChkMyProfile() false" );
		
		return	false;
	}

	private enum eItemRecStep {
		NONE,
		STEP1,
		STEP2,
		STEP3,
		NUM,
	}

	public int GetItemPaymentServerCheck()
	{
		switch( m_ItemRecStep ) {
		case eItemRecStep.NONE:
			SetItemPaymentServerCheck();
			m_ItemRecStep++;
			nsCommon.Common.DebugLog("GetItemPaymentServerCheck1");
			break;
		case eItemRecStep.STEP1:
			if( m_ReqItemCb.m_Result != null ) {
				m_ItemRecStep ++;
				nsCommon.Common.DebugLog("GetItemPaymentServerCheck2");
			}
			break;
		case eItemRecStep.STEP2:			// アイテム管理サーバのチェックが終了しているならば
			switch( nsCommon.Common.GetComNet().ComNetChkItemReceipt() ) {
			case nsNet.ComNetMain.eAccessStep.eWAIT:
				break;
			case nsNet.ComNetMain.eAccessStep.eCOMP:
				m_ItemRecStep ++;
				nsCommon.Common.DebugLog("GetItemPaymentServerCheck3 COMP");
				break;
			default:
				nsCommon.Common.DebugLog("GetItemPaymentServerCheck3 ERROR");
				return	-2;
			}
			break;
		case eItemRecStep.STEP3:
			m_ItemRecStep = eItemRecStep.NONE;

			// 購入完了
			if( SetFinishItemDelivery() ){
				nsCommon.Common.DebugLog("GetItemPaymentServerCheck4 true");
				return	0;
			}else{
				nsCommon.Common.DebugLog("GetItemPaymentServerCheck4 false");
				return	-2;
			}
		}
		
		return -1;
	}
};
