/*
 * Persistent driver object that sets up and ticks the shared services. Awake builds the sound,
 * network, message and Flash resource services and registers them in Common. Start picks up
 * sibling components and creates the score sprite manager and the info dialog. Update then
 * advances the counters, FPS, network, tutorial display and dialog each frame, relying on objects
 * that Unity has Awake and Start create first. The focus and pause handlers switch between a login
 * and a suspend state, except while the main controller reports a payment or profile flow in
 * progress.
 */
using System;
using UnityEngine;
using nsCommon;
using nsNet;
using nsFrameRate;

public class ComUpdate : MonoBehaviour {
	private ComNetMain m_ComNetMain;
	private DbAccess   m_DbAccess;
	ComSound m_ComSound;
	TouchInput m_Touch;
	ComGMenu m_GMenu;
	private int m_Counter1;
	private FlashResourceManager  m_FlaResMgr;
	private UnityResources m_UnityResources;	
	private MessageLoader       m_MessageLoader;
	private ScoreSpriteManager m_ScoreSpriteManager;

	private bool m_CardParamLoadReq;
	private bool m_AppFocusFlag;

	//needing on Android
	private ComInfoDialog m_ComInfoDialog;

	private enum eStep{
		eWAIT_ASSET_BUNDLE_LOAD ,
		eAWAKE                  ,
		eSTART                  ,
		eUPDATE                 ,
	};

	FPSCounter m_FPS = new FPSCounter();
	public ComUpdate() {
	}
	//Awakeは最初に一回だけ呼ばれる
	private void Awake() {
		// Keeps this object alive across scene loads, so the services registered in Common keep
		// being updated.
		DontDestroyOnLoad(this);

		//本来は Awake() でやるべきではないが・・・・
		Common.SetupResolutionFor2D();


		m_Counter1 = 0;
		Common.m_IsRunFromStartup = true;
 		m_FlaResMgr = new FlashResourceManager();
		Common.SetFlashResourceManager(m_FlaResMgr);		
		
		m_ComSound = new ComSound();
		m_ComSound.ComSoundContDataLoad();

		m_DbAccess = this.GetComponent<DbAccess>();
		m_ComNetMain = new ComNetMain(m_DbAccess);
		Common.SetComNetMain(m_ComNetMain);
		
		// メッセージを取り扱うローダー
		m_MessageLoader = new MessageLoader();
		Common.SetMessageLoader(m_MessageLoader);

		Common.SetComUpdate(this);
	}

	//Start
	private void Start() {
		// These components are looked up by name on the same GameObject, and the casts assume
		// those components are attached.
		m_Touch = (TouchInput)GetComponent("TouchInput");
		m_GMenu = (ComGMenu)GetComponent("ComGMenu");
		m_UnityResources = this.GetComponent<UnityResources>();
		
		Common.SetGMenuAdr(m_GMenu);
		Common.SetTouchInput(m_Touch);
		Common.SetResources(m_UnityResources);		

		Param2Common.Param2CommonContParamLoad(true);

		m_FPS.InitializeFPS();

		// スコアスプライトをMap保持
		m_ScoreSpriteManager = new ScoreSpriteManager();
		Common.ScrSprMgr = m_ScoreSpriteManager;  
		
		m_ComInfoDialog = new ComInfoDialog();
		Common.InfoDialog = m_ComInfoDialog;
	}

	//Update
	private void Update() {
		if ( Input.GetKeyDown(KeyCode.Escape) )
		{
			Application.Quit();
		}

		m_Counter1++;
		Common.AddCount1();
		m_FPS.UpdateFPS();
		Common.SetFPS(m_FPS.GetFPS());
		m_ComNetMain.ComNetMainContMain();
		ComDisp2dTuto.ComDisp2dTutoContUpdate();
		m_ComInfoDialog.Update();
	}
	//OnGUI
	void OnGUI()
	{
	}
	
	void OnApplicationFocus(bool focus)
	{
		// GP購入処理中は処理しない、購入後に強制的に呼ばれてしまう為
		if( Common.GetMainController() != null ) {
			if( Common.GetMainController().GpPaymentContFlg == true || Common.GetMainController().ProfileContFlg == true ) {
				Common.DebugLog("OnApplicationFocus0 " + focus);
				return;
			}
		}
		Common.DebugLog("OnApplicationFocus1 " + focus);
		if(focus)
		{
			Common.SetHspLogin();
		}
		else
		{
			// Losing focus suspends only outside the three named scenes, while regaining focus
			// logs in again in every scene.
			if( Application.loadedLevelName != "Initialize" &&
				Application.loadedLevelName != "DebugStartMenu" &&
				Application.loadedLevelName != "TitleWorldSelect" ) {
					Common.SetHspSuspend();
			}
		}
		Common.DebugLog("OnApplicationFocus2 " + focus);
	}

	void OnApplicationPause(bool pause)
	{
		// GP購入処理中は処理しない、購入後に強制的に呼ばれてしまう為
		if( Common.GetMainController() != null ) {
			if( Common.GetMainController().GpPaymentContFlg == true || Common.GetMainController().ProfileContFlg == true ) {
				Common.DebugLog("OnApplicationPause0 " + pause);
				return;
			}
		}
		Common.DebugLog("OnApplicationPause1 " + pause);
		// Mirrors the focus handler with the flag inverted: false means the app has resumed, so it
		// logs in again.
		if(!pause)
		{
			Common.SetHspLogin();
		}
		else
		{
			if( Application.loadedLevelName != "Initialize" &&
				Application.loadedLevelName != "DebugStartMenu" &&
				Application.loadedLevelName != "TitleWorldSelect" ) {
					Common.SetHspSuspend();
			}
		}
		Common.DebugLog("OnApplicationPause2 " + pause);
	}

	/// <summary>
	/// Passes the given string unchanged to ComUser as the login id.
	/// </summary>
	void ComUpdateGetAndroidData1(String st1){
		ComUser.ComUserSetLoginId(st1);
	}

	public ComSound ComUpdateGetComSound() {
		return m_ComSound;
	}

	public void ComUpdateSetDebugLogStr(String str){
	}

}
