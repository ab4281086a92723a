/*
 * Debug launcher scene that lists test scenes and runs the login and data-load steps before any of
 * them is opened. OnGUI does the interactive work each GUI pass. It polls the login request, then
 * the card and deck load, then the user-data request, and it records the chosen scene or the need
 * to register a user in flags. Update applies those flags once common parameters and the flash
 * bundle are ready, so a button press in OnGUI turns into a scene change on a later frame. The
 * public setters store strings or pass a serial and ticket into ComUser.
 */
using UnityEngine;
using nsCommon;
using nsSystem;
using nsNet;

public class DebugStartMenu : MonoBehaviour {
	//================================================================
	// 定数・定義
	//================================================================
	
	private const int m_TblListSt = 2;

	//================================================================
	// メンバー
	//================================================================
	private DbAccess				m_DbAccess;

	private UserLoginMain			m_LoginMain;
	private int						m_SceneNo;
	private int						m_ChanceBattle;
	private bool					m_OptionDisp;
	private bool					m_LoginReqFlg;
	private bool					m_UserRegistFlg;
	private bool					m_CardLoadReq;
	private bool					m_UserDataFlg;
	private bool					m_UserTutoFlg;
	private bool					m_GetAccidReq;

	private bool					m_AndroidAccessTest;
	private string					m_WebConnectData;
	private string					m_AndConnectData1;
	private string					m_AndConnectData2;
	private string					m_EncodeData;
	private string					m_EncodePassData;

	private UserLoginMain.eLoginStat	m_LoginStat;

	//テーブル
	private DebugStartMenuList[] SceneTbl = new DebugStartMenuList[]
	{
		new DebugStartMenuList("TitleWorldSelect",		"TitleWorldSelect",		1),
		new DebugStartMenuList("DebugPrivilixIdMake",		"PRIVILIX ID MAKE",			1),
		new DebugStartMenuList("DebugCardCheck",		"Card Check",			1),
		new DebugStartMenuList("DebugBundleModelViewer","BundleModelViewer", 	1),
		new DebugStartMenuList("DebugBgmViewer",        "DebugSoundViewer",     0),
		new DebugStartMenuList(null, null, 0),
		new DebugStartMenuList("DebugMeldarelCheck",	"Meldarel Check",		1),
		new DebugStartMenuList("DebugSample",           "Sample",			1),
	};

	/// <summary>
	/// Awake
	/// </summary>
	void Awake() {
		//コンポーネント参照
		m_DbAccess	= GetComponent<DbAccess>();
		// The login helper works through the DbAccess component fetched from this same GameObject.
		m_LoginMain = new UserLoginMain(m_DbAccess);

		//初期化
		m_SceneNo			= -1;
		m_ChanceBattle		= 0;
		m_OptionDisp		= false;
		m_LoginReqFlg		= false;
		m_UserRegistFlg		= false;
		m_CardLoadReq		= false;
		m_UserDataFlg       = false;
		m_UserTutoFlg		= false;
		m_GetAccidReq		= false;
		
		m_AndroidAccessTest = false;
		m_WebConnectData	= null;
		m_AndConnectData1	= null;
		m_AndConnectData2	= null;
		m_EncodeData		= "input";
		m_EncodePassData	= "secret_key";
		//ログイン状態
		m_LoginStat			= UserLoginMain.eLoginStat.eNONE;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//ゲーム全体の初期化チェック
		if(Param2Common.Param2CommonContCommonParamLoad() == false) {
			return;
		}
		// The flash data (the FLASH_BIN bundle) is read before the scenes that draw with it, as Initialize does.
		if(ComAssetBundle.ComAssetBundleContReadReq(nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.FLASH_BIN)) != 1) {
			return;
		}

		// Set by OnGUI when login reports a new game. It is cleared right after the change request
		// so that request is issued once.
		if(m_UserRegistFlg == true) {

			//ユーザー登録
			Common.ChangeScene("UserRegist");
			m_UserRegistFlg = false;
		}

		//選択された場合
		if(0 <= m_SceneNo) {
			// m_SceneNo is not cleared here, so the same change is requested every frame while
			// this object exists.
			Common.ChangeScene(SceneTbl[m_SceneNo].m_JumpSceneName);
		}
	}

	void OnGUI() {
		Common.SetupResolutionForGUI();

		//仮データテーブル化
		int		GuiX = 50;
		int		GuiY = 120;
		int		GuiW = 150;
		int		GuiC = 50;
		int		GuiD = 20;
		int		GuiS = GuiY;
		int		x = GuiX;
		int		y = GuiY;
		int		w = GuiW;
		int		i;

		//バージョン情報の表示
		GUI.Label(new Rect(300, 12, 200, 20), "ROM " + 15022501);

		// While the option panel is open it replaces the whole menu, so login and load polling
		// also pause.
		if(m_OptionDisp == true) {
			//オプション画面表示
			OptionDisp();
			return;
		}
	
		//ボタン有りで表示
		if(m_LoginReqFlg == true) {

			//ログイン要求
			m_LoginStat = m_LoginMain.UserLoginMainSetLoginReq(ComOption.GetPrivilixId(),ComUser.ComUserGetWorldNo());
			if(m_LoginStat == UserLoginMain.eLoginStat.eWAIT) {
				//待ち中
				return;
			}

			//一定以上で抜ける
			if(m_LoginStat == UserLoginMain.eLoginStat.eCOMPLETE_NEW_GAME) {
				//新規ゲームへ
				m_UserRegistFlg = true;
			} else {
				//カード・デッキロード
				m_CardLoadReq = true;
				m_UserDataFlg = true;
			}

			//終了
			m_LoginReqFlg = false;
		}

		//カードデータロード
		if(m_CardLoadReq == true) {
			// Polled until it reports eCOMP. Until then the early return hides the rest of the
			// menu.
			if(ComLoad.DeckAndCard2DataLoadAll(true) == ComLoad.CardLoadStat.eCOMP) {
				//終了
				m_CardLoadReq = false;
			} else {
				//ここで一定以下はリターン
				return;
			}
		}

		//ユーザー情報
		if(ComUser.ComUserGetAccId() != null) {
			GUI.Label(new Rect(300, 420, 500, 30), "ACCID : " + ComUser.ComUserGetAccId());
		}
		if(ComUser.ComUserGetTicketId() != null) {
			GUI.Label(new Rect(300, 450, 500, 30), "TICKET : " + ComUser.ComUserGetTicketId());
		}
		// m_LoginStat keeps its last value, so a failure label stays on screen until another login
		// request changes it.
		if(m_LoginStat == UserLoginMain.eLoginStat.eFAILED_OTHER) {
			GUI.Label(new Rect(420, 80, 150, 50), "LOGIN FAILED OTHER");
		}
		if(m_LoginStat == UserLoginMain.eLoginStat.eFAILED_PRIVILIX_ID) {
			GUI.Label(new Rect(420, 80, 150, 50), "LOGIN FAILED PRIVILIX ID");
		}
		if(m_LoginStat == UserLoginMain.eLoginStat.eFAILED_PRIVILIX_TICKET) {
			GUI.Label(new Rect(420, 80, 150, 50), "LOGIN FAILED PRIVILIX TICKET");
		}
		if(m_LoginStat == UserLoginMain.eLoginStat.eFAILED_WORLD) {
			GUI.Label(new Rect(420, 80, 150, 50), "LOGIN FAILED WORLD");
		}

		//ワールドNO
		if(ComUser.ComUserGetWorldNo() >= 0) {
			GUI.Label(new Rect(420, 76, 250, 50), "World:" + ComUser.ComUserGetWorldNo() + " : " + ComUser.ComUserGetUserName());
			GUI.Label(new Rect(420, 96, 250, 50), "User ID : " + ComUser.ComUserGetUserId() + "    " + ComUser.ComUserGetNationality());
		}
		
		//ユーザー登録
		if(GUI.Button(new Rect(650, 80, 150, 50), SceneTbl[1].m_DispName)) {
			//選択された
			m_SceneNo = 1;
		}
		GUI.Label(new Rect(650, 135, 150, 50), "ID: " + ComOption.GetPrivilixId());
		
		if(GUI.Button(new Rect(100, 30, 300, 70), SceneTbl[0].m_DispName)) {
			//選択された
			m_SceneNo = 0;
		}
		
		//ボタン表示
		//汎用共通GUI
		i = 0;
		// i counts rows from m_TblListSt, including hidden ones. Example: row 2 is drawn at
		// (50,120) and row 3 at (60,190). Row 4 has flag 0 and is skipped, and row 5 has a null
		// name, which ends the loop at i = 3.
		while(true) {			
			//テーブルデータ有り
			if(SceneTbl[i + m_TblListSt].m_JumpSceneName == null) {
				//終了
				break;
			}
			
			//表示ON
			if(SceneTbl[i + m_TblListSt].m_SubData1 != 0) {
				
				//有効
				if(GUI.Button(new Rect(x, y, w, GuiC), SceneTbl[i + m_TblListSt].m_DispName)) {
					//選択された
					m_SceneNo = i + m_TblListSt;
				}
				
				y += GuiC + GuiD;
				x += 10;
				
				//5だったら列追加
				if((i == 4) || (i == 9)) {
					x += 180;
					y  = GuiS;
				}
			}
			i++;
		}

		//ユーザーデータロード
		if((0 <= ComUser.ComUserGetWorldNo()) && (m_UserDataFlg == true)) {
			if(Common.GetComNet().ComNetSetUserDataDbAccessReq(true) == ComNetMain.eAccessStep.eCOMP) {
				m_UserDataFlg = false;
			}
		}
		
	}
	
	/// <summary>
	/// Draws the sound options with one row each for BGM, SE and VOICE. Each row has a toggle, a
	/// step down, a step up and a display of the value.
	/// </summary>
	void OptionDisp() {
		bool		bOn = true;
		string		label;
		int			x = 100;
		int			y = 100;
		int			h = 50;
		int			w = 150;
		
		//OK
		if(GUI.Button(new Rect(x, 40, 300, h), "OK")) {
			//セーブ
			ComOption.ComOptionContSave();
			
			//非表示に
			m_OptionDisp = false;
			// Skips drawing the rest of the panel on the pass where the options are saved and
			// hidden.
			return;
		}
		
		//BGM on off
		if(ComOption.GetBgmOn() == true) {
			label = "BGM " + "ON";
		} else {
			label = "BGM " + "OFF";
		}
		if(GUI.Button(new Rect(x, y, w, h), label)) {
			//反転
			ComOption.SetBgmOn(ComOption.GetBgmOn() ^ bOn);
		}
		
		int value = ComOption.GetBgmVol();
		
		if(GUI.Button(new Rect(300, y, h, h), "<<")) {
			// With values on multiples of 10, these guards keep the volume between 0 and 100. At
			// 100 the >> press does nothing, and at 10 the << press gives 0.
			if(value > 0) {
				value -= 10;
				ComOption.SetBgmVol(value);
			}
		}
		
		if(GUI.Button(new Rect(500, y, h, h), ">>")) {
			if(value < 100) {
				value += 10;
				ComOption.SetBgmVol(value);
			}
		}
		
		// Shows the current value only. Pressing it has no effect.
		if(GUI.Button(new Rect(350, y, 150, h), value.ToString())) {
		}
		
		//表示変更
		y += h + 10;
		
		//SE on off
		if(ComOption.GetSeOn() == true) {
			label = "SE " + "ON";
		} else {
			label = "SE " + "OFF";
		}
		if(GUI.Button(new Rect(x, y, w, h), label)) {
			//反転
			ComOption.SetSeOn(ComOption.GetSeOn() ^ bOn);
		}
		
		value = ComOption.GetSeVol();
		if(GUI.Button(new Rect(300, y, 50, h), "<<")) {
			if(value > 0) {
				value -= 10;
				ComOption.SetSeVol(value);
			}
		}
		
		if(GUI.Button(new Rect(500, y, 50, h), ">>")) {
			if(value < 100) {
				value += 10;
				ComOption.SetSeVol(value);
			}
		}
		
		if(GUI.Button(new Rect(350, y, 150, h), value.ToString())) {
		}
		
		//表示変更
		y += h + 10;
		
		//VOICE on off
		if(ComOption.GetVoiceOn() == true) {
			label = "VOICE " + "ON";
		} else {
			label = "VOICE " + "OFF";
		}
		if(GUI.Button(new Rect(x, y, w, h), label)) {
			//反転
			ComOption.SetVoiceOn(ComOption.GetVoiceOn() ^ bOn);
		}
		
		value = ComOption.GetVoiceVol();
		
		if(GUI.Button(new Rect(300, y, 50, h), "<<")) {
			if(value > 0) {
				value -= 10;
				ComOption.SetVoiceVol(value);
			}
		}
		
		if(GUI.Button(new Rect(500, y, 50, h), ">>")) {
			if(value < 100) {
				value += 10;
				ComOption.SetVoiceVol(value);
			}
		}
		
		if(GUI.Button(new Rect(350, y, 150, h), value.ToString())) {
		}
	}

	/// <summary>
	/// [Android用]接続結果格納.
	/// </summary>
	/// <param name="message">Message.</param>
	public void SetAndConnectData1(string message) {
		m_AndConnectData1 = message;
	}

	/// <summary>
	/// [Android用]接続結果格納.
	/// </summary>
	/// <param name="message">Message.</param>
	public void SetAndConnectData2(string message) {
		m_AndConnectData2 = message;
	}

	/// <summary>
	/// シリアルナンバーセット
	/// </summary>
	public void SetAndroidSno(string sno) {
		// The serial is stored in ComUser and echoed to the log.
		ComUser.ComUserSetSno(sno);
		Debug.Log("sno  >>> "+sno);
	}

	/// <summary>
	/// Androidのチケットセット
	/// </summary>
	/// <param name="ticket">Ticket.</param>
	public void SetAndroidTicket(string ticket) {
		// Once stored, OnGUI shows the ticket in its TICKET label because the getter then returns
		// non-null.
		ComUser.ComUserSetTicketId(ticket);
		Debug.Log("Ticket  >>> "+ticket);
	}
}
