/*
 * Runs the startup loading screen: it checks server maintenance and the asset file number,
 * downloads version, config, asset-list and parameter files, installs asset bundles and then
 * switches to the Initialize scene. Update polls ComNetMain and steps LoadAssetBundle through
 * m_AssetBundleStep. The GetInstallList coroutine waits until that step reaches LOAD, then reports
 * back through m_GetAssetsListFlg, m_VersionOldFlg or the ERROR step, after which
 * AssetBundleInstall runs until ComLoad.m_AssetBundleLoadFlg is set. OnGUI draws the scaled
 * progress screen, the status message and a fade, and hosts a timed three-tap secret command that
 * resumes loading during maintenance. The byte and text parsers fill static tables in
 * Common2dData, ComCharaIdList and Param2Common from the downloaded files.
 */
using UnityEngine;
using System.Collections;
using System.IO;				// ファイル入出力

using nsAssetBundle;
using nsCommon;
using nsNet;
using System;

public class StartUp : MonoBehaviour
{
	/// <summary>
	/// Inspector-assigned textures: TexBg is the backdrop scaled from an 800x480 layout, TexMeter1
	/// the progress bar, TexFrame the side bands on wide iOS screens, and TexMessage1, 3, 4, 5, 7
	/// and 8 the status lines that ContDispInstall picks by state.
	/// </summary>
	public Texture2D TexBg;
	public Texture2D TexMeter1;
	public Texture2D TexLogoDorbetor;
	public Texture2D TexMessage1;
	public Texture2D TexMessage2;
	public Texture2D TexMessage3;
	public Texture2D TexMessage4;
	public Texture2D TexMessage5;
	public Texture2D TexMessage7;
	public Texture2D TexMessage8;
	public Texture2D TexFrame;

	/// <summary>
	/// Period, in OnGUI calls, of the pulsing message alpha; it is also the window for the first
	/// secret tap and the inset of the second secret button.
	/// </summary>
	private const int DorbetorLogoTime = 120;
	/// <summary>
	/// Runs the asset bundle install once the lists are parsed; it is polled every Update from the
	/// LOAD step and queried for the percent label.
	/// </summary>
	private AssetBundleInstall m_Install;
	private DbAccess m_DbAccess;
	private ComNetMain m_ComNetMain;
	private Texture2D m_TexFadeWhite;
	private Texture2D m_TexFadeBlack;
	private eDispStep m_DispStep;
	/// <summary>
	/// State shared by LoadAssetBundle, which runs in Update, and the GetInstallList coroutine,
	/// which waits for LOAD and writes ERROR on any download failure.
	/// </summary>
	private eAssetLoadStep m_AssetBundleStep;
	private Color m_FadeColor;
	private Color m_MesColor;
	/// <summary>
	/// Reused for the first three downloads; the later files each get their own ComLoad field.
	/// </summary>
	private WWW m_WWW;
	/// <summary>
	/// Progress written by AssetBundleInstallContMain through ref; ContDispInstall treats 10000 or
	/// more as finished.
	/// </summary>
	private int m_DataLoadPer;
	/// <summary>
	/// At full progress the meter covers 95 percent of its width: 10000 * 95 / 1000000 = 0.95.
	/// </summary>
	private const int MaxPer = 95;
	/// <summary>
	/// Counts OnGUI calls since the last AddDispStep. Unity may call OnGUI more than once per
	/// frame, so timings based on it count calls, not frames.
	/// </summary>
	private int m_CntDispStep;
	/// <summary>
	/// m_FadeCnt moves one step per ContDispFade call toward m_FadeFrm: a negative target means
	/// fade-in, a positive one fade-out, and equal values mean idle.
	/// </summary>
	private int m_FadeCnt;
	private int m_FadeFrm;
	/// <summary>
	/// Asset list version shown on screen; it stays -1 until the assets list is parsed.
	/// </summary>
	private int m_AssetVersionLast;
	/// <summary>
	/// Counts 0.05-second waits for the current download; it is reset before each request.
	/// </summary>
	private int m_LoadWaitCnt;
	/// <summary>
	/// Minimum number of OnGUI calls in the install step before a finished install moves on to
	/// eDISP_COMP.
	/// </summary>
	private const int InstallTime = 30;
	/// <summary>
	/// Per-download timeout in 0.05-second waits: 300 waits is at least about 15 seconds.
	/// </summary>
	private const int DownloadFaileCnt = 300;

	// シークレットコマンド用
	private const int SecretInputSec1 = 12;
	/// <summary>
	/// Overall window for entering the secret command, decremented once per ContDispInstall call.
	/// </summary>
	private int m_SecretRestCnt1;
	private const int SecretInputSec2 = 4;
	/// <summary>
	/// Shorter window within which the first secret tap must land.
	/// </summary>
	private int m_SecretRestCnt2;
	/// <summary>
	/// Progress through the tap sequence: 0 top-left, 1 bottom-right, 2 center, 3 complete.
	/// </summary>
	private int m_SecretStep;

	/// <summary>
	/// Current cover opacity; it starts at 1 so the screen is fully covered until the first
	/// fade-in.
	/// </summary>
	private float m_FadeAlpha;

	/// <summary>
	/// Both must be true before Update changes scene. On web players they start false and are set
	/// by ConnectWebScriptSetAccid and ConnectWebScriptSetTicket.
	/// </summary>
	private bool m_AccidFlg;
	private bool m_TicketFlg;
	/// <summary>
	/// Set by GetInstallList when it finishes, which lets the LOAD step start installing.
	/// </summary>
	private bool m_GetAssetsListFlg;
	/// <summary>
	/// Set when a phone's ROM version is below the required one; LOAD then moves to OLD.
	/// </summary>
	private bool m_VersionOldFlg;
	/// <summary>
	/// Set while the server reports maintenance; it selects the maintenance message and enables the
	/// phone quit button.
	/// </summary>
	private bool m_MenteFlg;
	/// <summary>
	/// True once Common.m_AssetFileNo has been fixed, so GetInstallList keeps it rather than taking
	/// the number in the apri_ver file.
	/// </summary>
	private bool m_GetAssetsFileNo;
	/// <summary>
	/// True while the secret command can still be entered; once cleared by a timeout, nothing sets
	/// it again.
	/// </summary>
	private bool m_SecretChk;
	/// <summary>
	/// Set after the full tap sequence; the maintenance step waits on it.
	/// </summary>
	private bool m_SecretFlg;
	/// <summary>
	/// Set when the closed-game fallback replaces a failed maintenance check.
	/// </summary>
	private bool m_ClosedGame;



	/// <summary>
	/// LoadAssetBundle advances with ++ from START, CHK_ASSET_NO and LOAD, so the order START,
	/// CHK_MENTE, CHK_ASSET_NO, LOAD, COMP must stay as it is. COMP and NUM reach the default case,
	/// which sets ComLoad.m_AssetBundleLoadFlg.
	/// </summary>
	enum eAssetLoadStep
	{
		eASSET_LOAD_STEP_ERROR = -1,
		eASSET_LOAD_STEP_START = 0,
		eASSET_LOAD_STEP_CHK_MENTE,
		eASSET_LOAD_STEP_CHK_ASSET_NO,
		eASSET_LOAD_STEP_LOAD,
		eASSET_LOAD_STEP_COMP,
		eASSET_LOAD_STEP_OLD,
		eASSET_LOAD_STEP_NOW_MENTE,
		eASSET_LOAD_STEP_NUM,
	};

	/// <summary>
	/// Advanced only by AddDispStep's ++: Start moves eINIT to eINSTALL, and ContDispInstall moves
	/// eINSTALL to eDISP_COMP.
	/// </summary>
	enum eDispStep
	{
		eINIT = 0,
		eINSTALL,		// アセットインストール中
		eDISP_COMP,		// 終了
		eDISP_STEP_NUM
	};



	/// <summary>
	/// スタート
	/// </summary>
	void Awake()
	{
		//スクリーンスリープを抑制する
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//30FPS
		Application.targetFrameRate = 30;
		// Awake initialises every field before Start and Update run; the coroutine started at its
		// end relies on m_AssetBundleStep already being START.
		Common.SetFramePer(Application.targetFrameRate);
		
		m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_COMP;
		// The step begins at START, so the first Update moves it to CHK_MENTE.
		m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_START;
		m_Install = new nsAssetBundle.AssetBundleInstall();
		//ウェブプレイヤーの場合はjavascriptに値を要求する
		if(Common.CheckWebPlayer())
		{
			// On a web player the account and ticket come from the page's JavaScript, so both
			// flags start false and the scene won't change until both setters have run. Other
			// platforms start with both true.
			Application.ExternalCall("SendAccidDataToUnity");
			m_AccidFlg = false;
			m_TicketFlg = false;
		}
		else
		{
			m_AccidFlg = true;
			m_TicketFlg = true;
		}
		Application.ExternalCall("SendAccidDataToUnity");

		// ホワイトフェード用
		m_TexFadeWhite = new Texture2D( 1,1);
		// A 1x1 white texture stretched over the screen and tinted with GUI.color serves for both
		// white and black fades. Point filtering keeps the single pixel from blending.
		m_TexFadeWhite.SetPixel (0, 0, Color.white);
		m_TexFadeWhite.anisoLevel = 0; 
		m_TexFadeWhite.filterMode = FilterMode.Point; 
		m_TexFadeWhite.Apply ();

		m_FadeColor = new Color();
		m_FadeColor = Color.white;
		m_MesColor = new Color();
		m_MesColor = Color.white;
		m_MesColor.a = 1.0f;

		// DbAccess must be on the same GameObject; ComNetMain is built on it and polled every
		// Update.
		m_DbAccess = GetComponent<DbAccess>();
		
		m_ComNetMain = new ComNetMain(m_DbAccess);
		
		m_DispStep = eDispStep.eINIT;
		m_DataLoadPer = 0;
		m_CntDispStep = 0;
		
		m_FadeCnt = 0;
		m_FadeFrm = 0;
		
		m_AssetVersionLast = -1;
		
		// 12 seconds at the 30 FPS target gives 360 calls. Both counters drop once per
		// ContDispInstall call.
		m_SecretRestCnt1 = SecretInputSec1 * 30;
		m_SecretRestCnt2 = DorbetorLogoTime;
		m_SecretStep = 0;

		m_VersionOldFlg = false;
		m_MenteFlg = false;
		m_GetAssetsFileNo = false;
		m_SecretChk = true;
		m_SecretFlg = false;
		
		// Starting fully opaque keeps the white cover up until Start's SetFadeIn(15) fades it out.
		m_FadeAlpha = 1.0f;
		m_FadeColor.a = m_FadeAlpha;
		
		m_GetAssetsListFlg = false;
		
		// The coroutine started next is looked up by the name string "GetInstallList", so renaming
		// that method would stop it from starting without any compile error.
		m_ClosedGame = false;

		//インストールリストのデータ取得開始
		StartCoroutine("GetInstallList");
	}

	/// <summary>
	/// 初期化
	/// </summary>
	void Start()
	{
		//フェード開始
		SetFadeIn(15);
		
		//表示ステップ更新
		AddDispStep();
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update()
	{
		//キー入力受付
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			// Unity reports Escape for the Android back key too, so back quits the app on this
			// screen.
			Application.Quit();
		}

		//ネットワーク関数管理
		m_ComNetMain.ComNetMainContMain();
		// Network polling runs first so that the checks in LoadAssetBundle see results from this
		// frame.
		LoadAssetBundle();
		// The scene changes only when the account and ticket are known, LoadAssetBundle's default
		// case has marked the install done, and the display step has reached eDISP_COMP.
		if(m_AccidFlg && m_TicketFlg && ComLoad.m_AssetBundleLoadFlg)
		{
			if(m_DispStep == eDispStep.eDISP_COMP)
			{
				GC.Collect();
				Common.ChangeScene ("Initialize");
			}
		}
	}

	/// <summary>
	/// 描画
	/// </summary>
	void OnGUI()
	{
		//カウンター加算
		m_CntDispStep ++;

		//インストール用情報表示
		switch (m_DispStep)
		{
		// Both install steps draw the same screen; eINIT draws only the fade.
		case eDispStep.eINSTALL:
		case eDispStep.eDISP_COMP:
			ContDispInstall();
			break;
		}

		//フェード
		ContDispFade();
	}

	/// <summary>
	/// AssetBundleデータロード
	/// </summary>
	void LoadAssetBundle()
	{
		// Runs once per Update as a state machine over m_AssetBundleStep. Each network check is
		// polled until ComNetMain returns eCOMP, eMAINTE or eFAILED; any other return leaves the
		// step unchanged for the next frame.
		bool comp;
		nsNet.ComNetMain.eAccessStep step;
		
		comp = false;
		
		switch(m_AssetBundleStep)
		{
		case eAssetLoadStep.eASSET_LOAD_STEP_START:
			// START only delays the check by one Update; ++ moves to CHK_MENTE.
			m_AssetBundleStep ++;
			break;
			
		case eAssetLoadStep.eASSET_LOAD_STEP_CHK_MENTE:
			step = m_ComNetMain.ComNetChkMente();
			switch(step)
			{
			case nsNet.ComNetMain.eAccessStep.eCOMP:
				m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_CHK_ASSET_NO;
				break;

			case nsNet.ComNetMain.eAccessStep.eMAINTE:
				m_MenteFlg = true;
				m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_NOW_MENTE;
				break;

			case nsNet.ComNetMain.eAccessStep.eFAILED:
				m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_ERROR;
				// If the maintenance check fails while Common.IsClosedGame() is true, the server
				// checks are skipped. The asset file number is forced to 900, m_GetAssetsFileNo
				// stops GetInstallList from overwriting it, and loading starts directly.
				if(Common.IsClosedGame() == true){
					m_MenteFlg = false;
					m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_LOAD;
					Common.m_AssetFileNo = 900;
					m_GetAssetsFileNo = true;
					m_ClosedGame = true;
				}
				break;
			}
			break;
			
		case eAssetLoadStep.eASSET_LOAD_STEP_CHK_ASSET_NO:
			step = m_ComNetMain.ComNetChkAssetFileNo();
			switch(step)
			{
			case nsNet.ComNetMain.eAccessStep.eCOMP:
				// ++ moves to LOAD, which releases the waiting GetInstallList coroutine.
				// m_GetAssetsFileNo marks the file number as already fetched.
				m_AssetBundleStep ++;
				m_GetAssetsFileNo = true;
				break;

			case nsNet.ComNetMain.eAccessStep.eMAINTE:
				m_MenteFlg = true;
				m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_NOW_MENTE;
				break;

			case nsNet.ComNetMain.eAccessStep.eFAILED:
				m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_ERROR;
				break;
			}
		break;
			
		case eAssetLoadStep.eASSET_LOAD_STEP_LOAD:
			// LOAD waits on GetInstallList. An outdated client goes to OLD, and the install starts
			// only after the lists are parsed. The version check comes first because the outdated
			// path also sets m_GetAssetsListFlg.
			if(m_VersionOldFlg == true)
			{
				m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_OLD;
			}
			else if(m_GetAssetsListFlg == true)
			{
				//2014年末メンテナンス
				//公開番号最新になった場合はパブリック設定を削除する
				if(1004000 > ComOption.GetPubVersionNo()){
					// A stored public version below 1004000 is replaced with the current one, and
					// the stored asset versions are cleared before installing.
					ComOption.SetPubVersionNo();
					ComOption.SetAssetVersionClear();
				}
				
				// AssetBundleInstallContMain returns true once it has ended, with comp reporting
				// success. It also writes progress into m_DataLoadPer on every call.
				if(m_Install.AssetBundleInstallContMain(ref comp, ref m_DataLoadPer))
				{
					if(comp == false)
					{
						m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_ERROR;
					}
					else
					{
						// On success the public version number is stored and the options saved
						// before moving to COMP.
						ComOption.SetPubVersionNo();
						ComOption.ComOptionContSave();
						m_AssetBundleStep ++;
					}
				}
			}
		break;
		// ERROR and OLD are terminal: no case leaves them, and ContDispInstall shows the matching
		// message.
		case eAssetLoadStep.eASSET_LOAD_STEP_ERROR:
		case eAssetLoadStep.eASSET_LOAD_STEP_OLD:
		break;
		case eAssetLoadStep.eASSET_LOAD_STEP_NOW_MENTE:
			// During maintenance the loader waits. Completing the secret command resumes at the
			// asset-number check and skips the maintenance check.
			if(m_SecretFlg == true)
			{
				m_MenteFlg = false;
				m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_CHK_ASSET_NO;
			}
			break;
		// COMP, and any unlisted value, marks the bundle load as done, which Update needs before
		// it changes scene.
		default:
			ComLoad.m_AssetBundleLoadFlg = true;
			break;
		}
	}

	/// <summary>
	/// 表示ステップ更新
	/// </summary>
	void AddDispStep()
	{
		// Resets the OnGUI counter so ContDispInstall's first-call and InstallTime checks start
		// again for the new step.
		m_DispStep ++;
		m_CntDispStep = 0;
	}
	
	/// <summary>
	/// フェード開始
	/// </summary>
	/// <param name="frame">Frame.</param>
	void SetFadeOut(int frame,bool black)
	{
		// Starts a fade from clear to m_FadeColor over frame ContDispFade calls. It is ignored
		// while a fade is still running (counter not yet at target) and when the cover is already
		// fully opaque.
		if(m_FadeCnt != m_FadeFrm)
		{//フェード中は無視
			return;
		}

		if(m_FadeAlpha == 1.0f)
		{//フェードアウトが終了してる場合は処理を行わない
			return;
		}
		
		m_FadeCnt = 0;
		m_FadeFrm = frame;

		if(black == true)
		{//黒
			m_FadeColor = Color.black;
		}
		else
		{//白
			m_FadeColor = Color.white;
		}
	}
	
	/// <summary>
	/// フェードイン開始
	/// </summary>
	void SetFadeIn(int frame)
	{
		// A negative target makes ContDispFade count down. For example, after SetFadeIn(15) one
		// call gives alpha 1 - (-1 / -15) ≈ 0.93, and fifteen calls give 0. The color is not
		// changed, so the fade starts from whichever color was last set.
		m_FadeCnt = 0;
		m_FadeFrm = -frame;
	}
	
	/// <summary>
	/// True only when the cover is fully opaque, that is, once a fade-out has ended.
	/// </summary>
	bool ChkFadeOut()
	{
		if(m_FadeAlpha == 1.0f)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// フェードイン/アウト表示
	/// </summary>
	void ContDispFade()
	{
		// Advances the fade by one step per OnGUI call, then draws the cover. Only one branch can
		// run per call, because after the fade-in decrement the counter is still at or above the
		// target.
		float fade;
		
		if(m_FadeCnt > m_FadeFrm)
		{//フェードイン
			m_FadeCnt --;
			
			fade = (float)m_FadeCnt / (float)m_FadeFrm;
			m_FadeAlpha = 1.0f - fade;
		}
		
		if(m_FadeCnt < m_FadeFrm)
		{//フェードアウト
			m_FadeCnt ++;
			
			// Fade-out example: after SetFadeOut(10, …), five calls give alpha 5 / 10 = 0.5.
			fade = (float)m_FadeCnt / (float)m_FadeFrm;
			m_FadeAlpha = fade;
		}
		
		// At alpha 0 nothing is drawn, so the idle state after a fade-in makes no draw call.
		if(m_FadeAlpha <= 0.0f)
		{//描画しない
			return;
		}
		
		m_FadeColor.a = m_FadeAlpha;
		GUI.color = m_FadeColor;
		// Depth -5 puts the cover in front of the install screen, which is drawn at depth 0.
		GUI.depth = -5;		// プライオリティー
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), m_TexFadeWhite);
	}

	/// <summary>
	/// インストール表示
	/// </summary>
	void ContDispInstall()
	{
		// Lays out the loading screen in an 800x480 reference frame that is scaled to fit and
		// centered, then draws the meter, status message, version labels and percent. It advances
		// m_DispStep once the install is done. It also hosts the secret command and, on phones in
		// maintenance or error, a full-screen quit button.
		float	base_scale;
		int		offset_x;
		int		offset_y;
		int		draw_x;
		int		draw_y;
		int		draw_width;
		int		draw_height;
		int		draw_w;
		int		base_width;
		int		base_height;
		bool	secret;
		
		secret = false;
		// secret marks the phone maintenance and phone error states, in which a tap anywhere quits
		// once the secret window has closed.
		if(m_MenteFlg == true)
		{//メンテ中
			if(Common.CheckPhone() == true)
			{//スマホ
				secret = true;
			}
		}
		else if(m_AssetBundleStep == eAssetLoadStep.eASSET_LOAD_STEP_ERROR)
		{//ロード失敗
			if(Common.CheckPhone() == true)
			{//スマホ
				secret = true;
			}
		}
		
		GUI.depth = 0;		// プライオリティー

		//描画のベース作成
		base_scale = (float)(Screen.width) / 800.0f;
		// The smaller of the two scales is used so the whole frame fits. For example, 1136x640
		// gives min(1.42, 1.333) = 1.333 and a 1066x640 frame.
		if(base_scale > (float)(Screen.height) / 480.0f)
		{
			base_scale = (float)(Screen.height) / 480.0f;
		}

		offset_x = Screen.width / 2;
		offset_y = Screen.height / 2;

		draw_width = (int)(800.0f * base_scale);
		draw_height = (int)(480.0f * base_scale);

		//シークレットコマンドチェック
		ChkSecretCommand(draw_width,draw_height,offset_x,offset_y);

		//シークレットコマンドチェック
		if(secret == true && m_SecretChk == false)
		{//入力可
			// The quit button reaches 20 pixels past each frame edge. The background drawn next
			// hides its look. It appears only after ChkSecretCommand has closed the secret window,
			// so it never swallows the secret taps.
			if(GUI.Button(new Rect(offset_x - (draw_width/2) - 20, offset_y - (draw_height/2) - 20,
			                       draw_width + 40,draw_height + 40),
			              string.Empty)){
				Application.Quit();
				return;
			}
		}

		GUI.DrawTexture(new Rect((offset_x - (draw_width/2)), (offset_y - (draw_height/2)),
		                         draw_width, draw_height),
		                TexBg);
		
		//バージョン表示
		draw_x = offset_x - (draw_width/2);
		// draw_x and draw_y mark the frame's bottom-left corner; the version and percent labels
		// are placed relative to it.
		draw_y = offset_y - (draw_height/2) + draw_height;
		base_height = draw_height;
		base_width = draw_width;
		string ver2;
		{

			if(Common.CheckIos() == true)
			{//iPhone

				float aspira;
				float aspira_def = 5.0f/3.0f;
				
				// iOS screens wider than 5:3 get TexFrame bands on both sides, outside a centered
				// 5:3 area. For 1136x640: aspect 1.775, change_percent = 1 - 1.667/1.775 ≈ 0.061,
				// change_width ≈ 34.7, so each 1136-wide band reaches 34.7 pixels into the screen.
				aspira = (float)Screen.width / (float)Screen.height;
				if(aspira > aspira_def)
				{
					int tbl_width = 1136;
					int tbl_height = 640;
					float scale = (float)Screen.height / (float)tbl_height;
					float change_percent = 1.0f - (aspira_def/aspira);
					float change_width = Screen.width*change_percent*0.5f;
					float draw_width2 = (float)tbl_width * scale;
					Rect draw_rect1 = new Rect(change_width - draw_width2, 0, draw_width2, Screen.height);
					Rect draw_rect2 = new Rect(Screen.width - change_width, 0, draw_width2, Screen.height);
					GUI.DrawTexture(draw_rect1,TexFrame);
					GUI.DrawTexture(draw_rect2,TexFrame);
				}
			}
		}

		//メーター描画
		draw_height = (int)(40.0f * base_scale);
		draw_width = (int)(504.0f * base_scale);
		// Multiplying before dividing keeps integer precision. For example, width 504 with
		// m_DataLoadPer 5000 gives 504*5000*95/1000000 = 239 pixels, drawn from the left edge of
		// the centered meter area.
		draw_w = draw_width * m_DataLoadPer * MaxPer / 1000000;
		GUI.DrawTexture(new Rect((offset_x - (draw_width/2)), (offset_y - (draw_height/2)),
		                         draw_w, draw_height),
		                TexMeter1);

		//文言描画
		int diff_alpha;
		// Triangle wave over 120 calls: diff rises from 0 to 60 and falls back, so alpha runs from
		// 0.2 to 1.0 and back. For example, count 90 gives diff 30 and alpha 0.6.
		diff_alpha = m_CntDispStep % DorbetorLogoTime;
		if(diff_alpha > 60)
		{//半周したら逆に変化させる
			diff_alpha = DorbetorLogoTime - diff_alpha;
		}
		
		m_MesColor.a = 0.2f + (float)diff_alpha * 0.8f / 60.0f;

		offset_y = Screen.height / 2;
		draw_width = (int)(450.0f * base_scale);
		draw_height = (int)(80.0f * base_scale);
		GUI.color = m_MesColor;
		// Messages are centered a quarter of the frame height below the screen center.
		int draw_y2 = offset_y + (int)((float)base_height*0.25f);
		// Priority order: maintenance, then outdated app, then connection error, otherwise the
		// normal loading text. Phones get taller textures for maintenance and error.
		if(m_MenteFlg == true)
		{//メンテ中
			if(Common.CheckPhone() == true)
			{//スマホ
				draw_width = (int)(450.0f * base_scale);
				draw_height = (int)(120.0f * base_scale);
				GUI.DrawTexture(new Rect((offset_x - (draw_width/2)), (draw_y2 - (draw_height/2)),
				                         draw_width, draw_height),
				                TexMessage5);
			}
			else
			{
				GUI.DrawTexture(new Rect((offset_x - (draw_width/2)), (draw_y2 - (draw_height/2)),
				                         draw_width, draw_height),
				                TexMessage4);
			}
		}
		else if(m_AssetBundleStep == eAssetLoadStep.eASSET_LOAD_STEP_OLD)
		{//アプリが古い
			GUI.DrawTexture(new Rect((offset_x - (draw_width/2)), (draw_y2 - (draw_height/2)),
			                         draw_width, draw_height),
			                TexMessage3);
		}
		else if(m_AssetBundleStep == eAssetLoadStep.eASSET_LOAD_STEP_ERROR)
		{//接続失敗
			if(Common.CheckPhone() == true)
			{//スマホ
				draw_width = (int)(450.0f * base_scale);
				draw_height = (int)(160.0f * base_scale);
				GUI.DrawTexture(new Rect((offset_x - (draw_width/2)), (draw_y2 - (draw_height/2)),
				                         draw_width, draw_height),
				                TexMessage7);
			}
			else
			{
				draw_width = (int)(450.0f * base_scale);
				draw_height = (int)(80.0f * base_scale);
				GUI.DrawTexture(new Rect((offset_x - (draw_width/2)), (draw_y2 - (draw_height/2)),
				                         draw_width, draw_height),
				                TexMessage8);
			}
		}
		else
		{
			GUI.DrawTexture(new Rect((offset_x - (draw_width/2)), (draw_y2 - (draw_height/2)),
			                         draw_width, draw_height),
			                TexMessage1);
		}
		// Resets the tint so later GUI calls are not faded by the message alpha.
		GUI.color = Color.white;
		
		if(m_DispStep == eDispStep.eINSTALL)
		{
			// On the first call after entering eINSTALL, an already finished install advances at
			// once; otherwise the fade-in restarts from the top.
			if(m_CntDispStep == 1)
			{
				if(m_DataLoadPer >= 10000)
				{
					AddDispStep();
				}
				else
				{
					SetFadeIn(15);
				}
			}
			// After InstallTime calls the step advances as soon as progress reaches 10000.
			if(m_CntDispStep > InstallTime)
			{
				if(m_DataLoadPer >= 10000)
				{//Finish
					AddDispStep();
				}
			}
		}


		//アセットバージョン表示
		GUI.Label(new Rect(draw_x+9, draw_y-24, 150, 50), "" + m_AssetVersionLast);
		{

			//ROMバージョン表示
			int ver = Common.GetRomVersion()/1000000;
			// The ROM version is split into three-digit groups and a fixed 14 is appended. For
			// example, 2003001 becomes 2.3.1.14.
			ver2 = ver.ToString();
			ver2 += ".";
			
			int ver3 = Common.GetRomVersion()%1000000;
			ver3 /= 1000;
			ver2 += ver3.ToString();
			ver2 += ".";
			
			ver3 = Common.GetRomVersion()%1000;
			ver2 += ver3.ToString();
			
			ver2 += ".";
			ver2 += "14";

		}
		// Drawn just above the asset version label.
		GUI.Label (new Rect (draw_x + 9, draw_y - 36, 150, 50), "" + ver2);
		
		//パーセント表示
		int i_per = m_Install.AssetBundleInstallGetDownloadPer();
		// The percent label shows the install's own download percentage, not m_DataLoadPer,
		// right-aligned near the frame's bottom-right corner.
		GUIStyle label_style = new GUIStyle ();
		label_style.alignment = TextAnchor.LowerRight;
		label_style.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		GUI.Label (new Rect (draw_x + base_width - 48 - 16, draw_y - 48 - 8, 50, 50),
		           "" + i_per + "%", label_style);
	}

	/// <summary>
	/// シークレットコマンドの確認
	/// </summary>
	void ChkSecretCommand(int w1,int h1,int cx,int cy)
	{
		//シークレットコマンドチェック　true：あり
		if(m_SecretChk == false)
		{
			// Called on every ContDispInstall with the frame size and the screen center. It counts
			// down both windows, closes the command for good when the overall window ends, and
			// otherwise shows the button for the current step. Taps must come in the order
			// top-left, bottom-right, center.
			return;
		}

		if(m_SecretFlg == true)
		{//実行済
			return;
		}
		
		//残り入力時間確認
		m_SecretRestCnt1 --;
		// The first tap must come within 120 calls; later taps only need the overall 360-call
		// window.
		m_SecretRestCnt2 --;
		if(m_SecretRestCnt1 < 0)
		{//時間オーバー
			m_SecretChk = false;
			return;
		}
		
		//入力確認
		if(m_SecretStep == 0)
		{//左上
			if(m_SecretRestCnt2 < 0)
			{//時間オーバー
				m_SecretChk = false;
				return;
			}
			
			// 画面左上に120x120ピクセルのボタンを作成してタップイベントに対応する
			if(GUI.Button(new Rect(cx - w1/2, cy - h1/2,
			                              120, 120),
			              				  string.Empty)){
				m_SecretStep ++;
			}
		}
		else if(m_SecretStep == 1)
		{//右下
			// 画面右下にボタンを作成してタップイベントに対応する
			if(GUI.Button(new Rect(cx + w1/2 - DorbetorLogoTime, cy + h1/2 - DorbetorLogoTime,
			                              120, 120),
			              string.Empty)){
				// The second button is 120x120 with its corner 120 pixels in from the frame's
				// bottom-right, so it fills exactly that corner.
				m_SecretStep ++;
			}
		}
		else if(m_SecretStep == 2)
		{//中心
			// 画面中心にボタンを作成してタップイベントに対応する
			if(GUI.Button(new Rect(cx - 80, cy - 80,
			                              160, 160),
			              string.Empty)){
				m_SecretStep ++;
			}
		}
		else
		{
			// Set one call after the third tap; LoadAssetBundle's maintenance step then resumes
			// loading.
			m_SecretFlg = true;
		}
	}


	/// <summary>
	/// インストール用情報データ取得
	/// </summary>
	private IEnumerator GetInstallList() {
		// Coroutine that fetches, in order, the master version file, the apri_ver config, the
		// assets list and a series of parameter files, polling each every 0.05 s with a timeout. A
		// timeout or error leads to FAILED, which sets ERROR; success sets m_GetAssetsListFlg.
		// Most requests reuse the same form and headers and change only Host.
		string	folder = null;
		bool	local = false;
		bool	fg1 = false;

		//HeaderInfo
		WWWForm form = new WWWForm();
		Hashtable headers = new Hashtable();
		String []separtor = {"/"};

		// js側でのセッティングが終わるまで待機
		while (true) 
		{
			// Waits until LoadAssetBundle has passed the maintenance and asset-number checks,
			// because Common.m_AssetFileNo decides the file names below.
			yield return new WaitForSeconds(0.05f);
			if(m_AssetBundleStep == eAssetLoadStep.eASSET_LOAD_STEP_LOAD)
			{
				break;
			}
		}

		string	st2;
		string st3;

		// パラメータ用リスト取得
		// バージョン番号、チェック番号、格納番号
		// AssetBundleのデータをチェックするかの情報を取得
		//Bundle Verion
		st2 = "apri_master_ver";
		// A nonzero asset file number selects a numbered variant; for example, 5 gives
		// apri_master_ver_5.bytes.
		if(Common.m_AssetFileNo > 0)
		{
			st2 += "_";
			st2 += Common.m_AssetFileNo.ToString();
		}
		st2 += ".bytes";
		if(true)
		{
			st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1) + st2;
			Common.DebugLog("[Load] "+ st3);
			string[] temp = st3.Substring(7).Split (separtor, System.StringSplitOptions.None);
			// The dummy field gives the form a body, so WWW sends a POST.
			form.AddField("", 0);
			headers["Host"] = temp[0];
		}
		// These headers ask every cache to return the current file.
		headers["Cache-Control"] = "no-cache, no-store";
		headers["Pragma"] = "no-cache";
		headers["Expires"] = "0";

		
		m_WWW = new WWW(st3, form.data, headers);
		m_LoadWaitCnt = 0;
		while (!m_WWW.isDone) 
		{
			yield return new WaitForSeconds(0.05f);
			m_LoadWaitCnt++;
			// Disposes the request and fails after DownloadFaileCnt waits.
			if(m_LoadWaitCnt > DownloadFaileCnt)
			{
				Common.DebugLogWarning("[Load]["+ st2 + "] time up");
				m_WWW.Dispose();
				goto FAILED;
			}
		}
		// An error on this file is logged and then falls past the else into FAILED.
		if (!string.IsNullOrEmpty (m_WWW.error)) 
		{
			Common.DebugLogWarning("[Load]["+ st2 + "] error = " + m_WWW.error);
			m_WWW.Dispose();
		} 
		else 
		{//正常に取得出来た
			int work1;
			string st1;
			System.IO.StringReader sr1;

			Common.DebugLogWarning("[Load]["+ st2 + "] done");
			//データ作成
			sr1 = new System.IO.StringReader(m_WWW.text);
			// The first line is skipped. The second to fourth lines hold one value per platform:
			// web keeps the second, Android the third and iOS the fourth. Every platform consumes
			// four lines.
			st1 = sr1.ReadLine ();
			
			st1 = sr1.ReadLine ();
			if(Common.CheckIos() == true)
			{//iPhoneデバイス
				st1 = sr1.ReadLine ();
				st1 = sr1.ReadLine ();
			}
			else if(Common.CheckPhone() == true)
			{//アンドロイドデバイス
				st1 = sr1.ReadLine ();
				sr1.ReadLine ();
			}
			else
			{//WEBブラウザ
				sr1.ReadLine ();
				sr1.ReadLine ();
			}
			// TryParse leaves 0 on unreadable text, in which case any positive ROM version counts
			// as newer.
			int.TryParse(st1, out work1);
			
			//新しいROMバージョンで起動した場合に、通信で取得したバージョン情報をZero起動に切り替える
			if(Common.GetRomVersion() > work1){
				// A ROM newer than the server's master version switches ComUser to the zero-start
				// mode.
				ComUser.ComUserSetServerZeroFlg(true);
				Common.DebugLog("World Zero Start ----------------------");
			}
			
			//Bundle Verion
			st2 = "apri_ver";
			if(Common.m_AssetFileNo > 0)
			{
				st2 += "_";
				st2 += Common.m_AssetFileNo.ToString();
			}
			st2 += ".bytes";
			if(true)
			{
				st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1) + st2;
				Common.DebugLog("[Load] "+ st3);
				string[] temp = st3.Substring(7).Split (separtor, System.StringSplitOptions.None);
				headers["Host"] = temp[0];
			}
			
			
			m_WWW = new WWW(st3, form.data, headers);
			m_LoadWaitCnt = 0;
			while (!m_WWW.isDone) 
			{
				yield return new WaitForSeconds(0.05f);
				m_LoadWaitCnt++;
				if(m_LoadWaitCnt > DownloadFaileCnt)
				{
					Common.DebugLogWarning("[Load]["+ st2 + "] time up");
					m_WWW.Dispose();
					goto FAILED;
				}
			}
			if (!string.IsNullOrEmpty (m_WWW.error)) 
			{
				Common.DebugLogWarning("[Load]["+ st2 + "] error = " + m_WWW.error);
				m_WWW.Dispose();
			} 
			else 
			{//正常に取得出来た
				System.IO.StringReader sr2;
				
				Common.DebugLogWarning("[Load]["+ st2 + "] done");
				//データ作成
				sr2 = new System.IO.StringReader(m_WWW.text);
				sr2.ReadLine ();
				// apri_ver layout: a skipped line, the client id, the key, then three per-platform
				// required-version lines (web first, Android second, iOS third).
				Common.m_CrientId = sr2.ReadLine ();
				Common.m_SecretKey = sr2.ReadLine ();
				
				st1 = sr2.ReadLine ();
				if(Common.CheckIos() == true)
				{//iPhoneデバイス
					st1 = sr2.ReadLine ();
					st1 = sr2.ReadLine ();
				}
				else if(Common.CheckPhone() == true)
				{//アンドロイドデバイス
					st1 = sr2.ReadLine ();
					sr2.ReadLine ();
				}
				else
				{//WEBブラウザ
					sr2.ReadLine ();
					sr2.ReadLine ();
				}
				int.TryParse(st1, out work1);
				
				// A non-negative Common.m_NeedCrientVerNo overrides the server's required version.
				if(Common.m_NeedCrientVerNo >= 0)
				{
					work1 = Common.m_NeedCrientVerNo;
				}
				
				// Only phones can be marked outdated. In that case the rest of the file is not
				// read, and the coroutine ends through the success exit with m_VersionOldFlg set,
				// which LoadAssetBundle turns into OLD.
				if(Common.CheckPhone() == true &&
				   work1 > Common.GetRomVersion())
				{//必要バージョンよりROMバージョンが古い場合
					m_VersionOldFlg = true;
				}
				else
				{
					
					// The license key and the asset file number follow the version lines.
					Common.m_LicenseKey = sr2.ReadLine ();
					
					st2 = sr2.ReadLine ();
					// The server's file number is used only if none was fixed earlier; either way
					// the line is consumed so later lines stay aligned.
					if(m_GetAssetsFileNo == false)
					{
						int.TryParse(st2, out work1);
						Common.m_AssetFileNo = work1;
					}
					
					// Three per-platform program-open lines: web uses the first, Android the
					// second and iOS the third.
					if(Common.CheckIos() == true)
					{
						sr2.ReadLine ();
						sr2.ReadLine ();
						st3 = sr2.ReadLine ();
					}
					else if(Common.CheckPhone() == true)
					{
						sr2.ReadLine ();
						st3 = sr2.ReadLine ();
						sr2.ReadLine ();
					}
					else
					{
						st3 = sr2.ReadLine ();
						sr2.ReadLine ();
						sr2.ReadLine ();
					}
					
					// int.Parse, unlike the TryParse calls above, throws on non-numeric text,
					// which ends the coroutine without reaching FAILED.
					Common.m_ProgOpenNo = int.Parse (st3);
					Common.m_ProgOpenNo |= 0;
					
					//強化素材追加配布数
					for(int i=0; i<8; i++)
					{
						
						// Eight per-level values and two conversion values for iOS, then the same
						// for Android, are read on every platform.
						st3 = sr2.ReadLine ();
						Common.m_AddGPIOS[i] = int.Parse (st3);
					}
					st3 = sr2.ReadLine ();
					Common.m_AddGPIOSGPtoYen[0] = int.Parse (st3);
					st3 = sr2.ReadLine ();
					Common.m_AddGPIOSGPtoYen[1] = int.Parse (st3);
					for(int i=0; i<8; i++)
					{
						
						st3 = sr2.ReadLine ();
						Common.m_AddGPAndroid[i] = int.Parse (st3);
					}
					st3 = sr2.ReadLine ();
					Common.m_AddGPAndroidGPtoYen[0] = int.Parse (st3);
					st3 = sr2.ReadLine ();
					Common.m_AddGPAndroidGPtoYen[1] = int.Parse (st3);

					//OS別の配布数のうちGPが0じゃないものを強化素材追加配布回数とする
					if(Common.CheckIos() == true)
					{
						// m_AddGPCount becomes the number of leading nonzero entries for this
						// platform; for example, 5,5,3,0,… gives 3. If the first entry is 0 it is
						// not assigned, and web players skip this block.
						for(int i=0; i<8; i++)
						{
							if(Common.m_AddGPIOS[i] == 0)
							{
								break;
							}
							Common.m_AddGPCount = i + 1;
						}
					}
					else if(Common.CheckPhone() == true)
					{
						for(int i=0; i<8; i++)
						{
							if(Common.m_AddGPAndroid[i] == 0)
							{
								break;
							}
							Common.m_AddGPCount = i + 1;
						}
					}
					
					
					st3 = sr2.ReadLine ();
					// Table sizes used later, including m_CardTextureNum, which caps
					// CharaTexSetData.
					Common.m_UnitDataNum = int.Parse (st3);
					st3 = sr2.ReadLine ();
					Common.m_CardTextureNum = int.Parse (st3);
					st3 = sr2.ReadLine ();
					Common.m_OrderNum = int.Parse (st3);
					st3 = sr2.ReadLine ();
					Common.m_PotNum = int.Parse (st3);

					// Runs after the counts above are stored.
					ComUser.ComUserInitialize();
					
					if(Common.GetProgOpenNo(Common.PROG_OPEN_ASSETS_F) == true){
						// When PROG_OPEN_ASSETS_F is open, files come from a three-digit
						// zero-padded folder (7 → 007/, 42 → 042/, 900 → 900/). Number 0 leaves
						// folder null, which concatenates as nothing. Otherwise a nonzero number
						// becomes a _N suffix through fg1.
						if(Common.m_AssetFileNo >= 100){
							folder = Common.m_AssetFileNo.ToString();
							folder += "/";
						}
						else if(Common.m_AssetFileNo >= 10){
							folder = "0";
							folder += Common.m_AssetFileNo.ToString();
							folder += "/";
						}
						else if(Common.m_AssetFileNo > 0){
							folder = "00";
							folder += Common.m_AssetFileNo.ToString();
							folder += "/";
						}
					}
					else if(Common.m_AssetFileNo > 0){
						fg1 = true;
					}
					//Version Master
					st2 = folder + "assets_list";
					if(fg1)
					{
						st2 += "_";
						st2 += Common.m_AssetFileNo.ToString();
					}
					st2 += ".bytes";
					st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1) + st2;
					Common.DebugLog("[Load] "+ st3);
					
					string[] temp = st3.Substring(7).Split (separtor, System.StringSplitOptions.None);
					headers["Host"] = temp[0];
					
					m_WWW = new WWW(st3, form.data, headers);
					m_LoadWaitCnt = 0;
					while (!m_WWW.isDone) 
					{
						yield return new WaitForSeconds(0.05f);
						m_LoadWaitCnt++;
						if(m_LoadWaitCnt > DownloadFaileCnt)
						{
							Common.DebugLogWarning("[Load]["+ st2 + "] time up");
							m_WWW.Dispose();
							goto FAILED;
						}
					}
					// Unlike the two version files, an error on the assets list jumps straight to
					// FAILED.
					if (!string.IsNullOrEmpty (m_WWW.error)) 
					{
						Common.DebugLogWarning("[Load]["+ st2 + "] error = " + m_WWW.error);
						m_WWW.Dispose();
						goto FAILED;
					} 
					else 
					{//正常に取得出来た
						Common.DebugLogWarning("[Load]["+ st2 + "] done");
						//データ作成
						string[]	name3;
						// Enum names of eDataTbl, indexed by enum value, are matched against each
						// entry's second name to fill m_DataTbl.
						name3 = System.Enum.GetNames(typeof(AssetBundleDef.eDataTbl));

						System.IO.StringReader sr = new System.IO.StringReader(m_WWW.text);
						// assets_list layout: a skipped line, the list version, the entry count,
						// then four lines per entry: version number, common flag ("1" means true),
						// file name and enum name.
						st1 = sr.ReadLine ();
						st1 = sr.ReadLine ();
						int.TryParse(st1, out work1);
						//公開時はこっちのバージョンに設定
						ComAssetBundle.ComAssetBundleSetAssetsVerNo(work1);
						// Shown on the loading screen from now on.
						m_AssetVersionLast = work1;
						
						st1 = sr.ReadLine ();
						int max1;
						int.TryParse(st1, out max1);
						// A count larger than the whole text can't be real, so it is rejected
						// before any array is sized.
						if(max1 < 0 || max1 > m_WWW.text.Length)
						{
							goto FAILED;
						}
						AssetBundleDef.m_VerChkNum = max1;
						// The last slot holds the import start index, written after the list is
						// read.
						AssetBundleDef.m_DataTbl = new int[(int)AssetBundleDef.eDataTbl.IMPORT_DATA + 1];
						AssetBundleDef.m_VerNoTbl1 = new int[max1];
						// One extra slot holds the terminator written after the name list.
						AssetBundleDef.m_VerChkTbl1 = new int[max1+1];
						AssetBundleDef.m_CommonTbl = new bool[max1];
						string[]	name1 = new string[max1];
						string[]	name2 = new string[max1];
						int no1;
						no1 = 0;
						while(no1 < max1)
						{
							st1 = sr.ReadLine ();
							int.TryParse(st1, out work1);
							AssetBundleDef.m_VerNoTbl1[no1] = work1;
							
							st1 = sr.ReadLine ();
							if(st1 == "1")
							{
								AssetBundleDef.m_CommonTbl[no1] = true;
							}
							else
							{
								AssetBundleDef.m_CommonTbl[no1] = false;
							}
							
							name1[no1] = sr.ReadLine ();
							name2[no1] = sr.ReadLine ();
							
							no1 ++;
						}
						// After a separator line come the count of install entries (max2) and of
						// embedded entries (max3); their sum sizes m_NameTbl.
						sr.ReadLine ();
						
						//	時間制データ情報数
						int max2;
						int.TryParse(sr.ReadLine (), out max2);
						
						//	時間制あり埋め込みデータ情報数
						int max3;
						int.TryParse(sr.ReadLine (), out max3);
						// The cast to long keeps the sum from overflowing int before the
						// comparison.
						if(max2 < 0 || max3 < 0 || (long)max2 + max3 > m_WWW.text.Length)
						{
							goto FAILED;
						}
						
						ComAssetBundle.m_Import.m_NameTbl = new string[max2+max3, 2];
						
						//	以下リスト
						sr.ReadLine ();
						
						int nm1;
						int nm2;
						nm1 = 0;
						nm2 = 0;
						no1 = 0;
						// Lines alternate between column 0 and column 1, and nm2 counts completed
						// pairs. More pairs than max2 + max3 fail the load.
						while(sr.Peek () > -1)
						{
							if(nm2 >= max2 + max3)
							{
								goto FAILED;
							}
							st1 = sr.ReadLine ();
							if(nm1 % 2 == 0)
							{
								ComAssetBundle.m_Import.m_NameTbl[nm2, 0] = st1;
							}
							else
							{
								ComAssetBundle.m_Import.m_NameTbl[nm2, 1] = st1;
								// Each column-1 name is looked up among the entries from no1
								// onward. On a match, that entry records this pair's index in
								// m_VerChkTbl1, its enum name (if it names an eDataTbl value)
								// records it in m_DataTbl, and no1 moves past it. Entries skipped
								// over keep 0.
								if(no1 < max1)
								{//バージョンチェックファイル名を検索
									int no3;
									
									no3 = 0;
									while(no1 + no3 < (int)AssetBundleDef.eDataTbl.IMPORT_DATA && no1 + no3 < max1)
									{
										if(name1[no1 + no3] == st1)
										{
											no1 += no3;
											AssetBundleDef.m_VerChkTbl1[no1] = nm2;
											
											for(int no2 = 0; no2 < (int)AssetBundleDef.eDataTbl.IMPORT_DATA; no2 ++)
											{
												if(name3[no2] == name2[no1])
												{
													AssetBundleDef.m_DataTbl[no2] = nm2;
													break;
												}
											}
											no1 ++;
										}
										no3 ++;
									}
								}
								nm2 ++;
							}
							nm1 ++;
						}
						// The slot after the last matched entry gets max3 as its terminator.
						AssetBundleDef.m_VerChkTbl1[no1] = max3;
						//通常データの、異動データの先頭位置
						AssetBundleDef.m_DataNum = nm2;
						
						//インストールが必要な情報数
						AssetBundleDef.m_InstallNum = max2;
						
						//インポートの開始位置を登録
						AssetBundleDef.m_DataTbl[(int)AssetBundleDef.eDataTbl.IMPORT_DATA] = nm2;
						
						// Walks back from the last matched entry to index 1, giving each 0 slot
						// the value of the next slot. For example, 4,0,0,9 becomes 4,9,9,9. Index
						// 0 is left unchanged.
						no1 --;
						while(no1 > 0)
						{
							if(AssetBundleDef.m_VerChkTbl1[no1] == 0)
							{
								AssetBundleDef.m_VerChkTbl1[no1] = AssetBundleDef.m_VerChkTbl1[no1+1];
							}
							no1 --;
						}
						
						//	Enum登録位置の修正
						AssetBundleDef.m_DataTbl[(int)AssetBundleDef.eDataTbl.ENUM_START] = max2;
						
						//	通信量削減のための、最低バージョン調整
						no1 = 0;
						while(no1 < max1)
						{
							// Each list version is raised to at least the m_VerNoTbl2 value of the
							// same entry.
							if(AssetBundleDef.m_VerNoTbl1[no1] < AssetBundleDef.m_VerNoTbl2[no1])
							{
								AssetBundleDef.m_VerNoTbl1[no1] = AssetBundleDef.m_VerNoTbl2[no1];
							}
							no1 ++;
						}
						
						
						//メッセージデータ取得
						st2 = "";
						// This and every later file share the suffix: ".bytes", or "_N.bytes" when
						// fg1 is set.
						if(fg1)
						{
							st2 = "_";
							st2 += Common.m_AssetFileNo.ToString();
						}
						st2 += ".bytes";
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "MessageData" + st2;
						Common.DebugLog("WwwMessageData "+ st3);
						temp = st3.Substring(7).Split (separtor, System.StringSplitOptions.None);
						headers["Host"] = temp[0];
						
						// After success these WWW objects are left in ComLoad. Only the files
						// parsed in this class are disposed and cleared.
						ComLoad.m_WwwMessageData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwMessageData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwMessageData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwMessageData.error))
						{
							ComLoad.m_WwwMessageData.Dispose();
							goto FAILED;
						}
						
						
						//NGワード取得
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "NgWordList" + st2;
						Common.DebugLog("WwwNgWordData "+ st3);
						// Splitting on '/' here works the same as the separtor array used above.
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwNgWordList = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwNgWordList.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwNgWordList.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwNgWordList.error))
						{
							ComLoad.m_WwwNgWordList.Dispose();
							goto FAILED;
						}

						
						//--------------LOAD UNITPARAM-------------
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "UnitParam2Data" + st2;
						Common.DebugLog("WwwUnitData "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];

						ComLoad.m_WwwUnitData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwUnitData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwUnitData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwUnitData.error))
						{
							ComLoad.m_WwwUnitData.Dispose();
							goto FAILED;
						}
						
						//CardParam2Data
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "CardParam2Data" + st2;
						Common.DebugLog("WwwCardData "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwCardData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwCardData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwCardData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwCardData.error))
						{
							ComLoad.m_WwwCardData.Dispose();
							goto FAILED;
						}
						
						//OrderParam2Data
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "OrderParam2Data" + st2;
						Common.DebugLog("WwwOrderData "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwOrderData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwOrderData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwOrderData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwOrderData.error))
						{
							ComLoad.m_WwwOrderData.Dispose();
							goto FAILED;
						}
						
						//PotParam2Data
						//PotParam2Dataはwww.textではSJISデータが取得できずうまく動かない。
						//その為byte配列として取得し別途SJISデータ化して取り扱う。

						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "PotParam2Data" + st2;
						Common.DebugLog("WwwPotData "+ st3);
						// With no form or headers, this request goes without the POST body and
						// no-cache headers. Its data is not read here.
						ComLoad.m_WwwPotData = new WWW(st3);//form、headersを渡してない
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwPotData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwPotData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwPotData.error))
						{
							ComLoad.m_WwwPotData.Dispose();
							goto FAILED;
						}
						
						//AssistParam2Data
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "AssistParam2Data" + st2;
						Common.DebugLog("WwwAssistData "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwAssistData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwAssistData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwAssistData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwAssistData.error))
						{
							ComLoad.m_WwwAssistData.Dispose();
							goto FAILED;
						}
						
						//カードパックデータ
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "CardPackData" + st2;
						Common.DebugLog("WwwCardPackData "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwCardPackData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwCardPackData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwCardPackData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwCardPackData.error))
						{
							ComLoad.m_WwwCardPackData.Dispose();
							goto FAILED;
						}
						
						//カードパックデータ２
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "CardPackData2" + st2;
						Common.DebugLog("WwwCardPackData2 "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwCardPackData2 = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwCardPackData2.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwCardPackData2.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwCardPackData2.error))
						{
							ComLoad.m_WwwCardPackData2.Dispose();
							goto FAILED;
						}
						
						//イベントカードデータ
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "BattleEventUpCard" + st2;
						Common.DebugLog("WwwEventCardData "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwEventCardData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwEventCardData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwEventCardData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwEventCardData.error))
						{
							ComLoad.m_WwwEventCardData.Dispose();
							goto FAILED;
						}
						
						//イベントリーダーデータ
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "BattleEventUpLeader" + st2;
						Common.DebugLog("WwwEventLeaderData "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwEventLeaderData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwEventLeaderData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwEventLeaderData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwEventLeaderData.error))
						{
							ComLoad.m_WwwEventLeaderData.Dispose();
							goto FAILED;
						}
						
						//CardParam2Data2
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "CardParam2Data2" + st2;
						Common.DebugLog("WwwCardData2 "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwCardData2 = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwCardData2.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwCardData2.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwCardData2.error))
						{
							ComLoad.m_WwwCardData2.Dispose();
							goto FAILED;
						}
						
						//AssetCharaTex
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "AssetCharaTex" + st2;
						Common.DebugLog("m_WwwCharaTex "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwCharaTex = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwCharaTex.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwCharaTex.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwCharaTex.error))
						{
							ComLoad.m_WwwCharaTex.Dispose();
							goto FAILED;
						}
						// The response is parsed at once, then disposed and nulled. The same
						// download, parse and dispose pattern repeats for the next six files.
						CharaTexSetData();
						ComLoad.m_WwwCharaTex.Dispose();
						ComLoad.m_WwwCharaTex = null;
						
						//CharaIdData
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "CharaIdData" + st2;
						Common.DebugLog("m_WwwCharaId "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwCharaId = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwCharaId.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwCharaId.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwCharaId.error))
						{
							ComLoad.m_WwwCharaId.Dispose();
							goto FAILED;
						}
						CharaIdSetData();
						ComLoad.m_WwwCharaId.Dispose();
						ComLoad.m_WwwCharaId = null;
						
						//CharaIdData2
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "CharaIdData2" + st2;
						Common.DebugLog("m_WwwCharaId2 "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwCharaId2 = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwCharaId2.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwCharaId2.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwCharaId2.error))
						{
							ComLoad.m_WwwCharaId2.Dispose();
							goto FAILED;
						}
						CharaTypeSetData();
						ComLoad.m_WwwCharaId2.Dispose();
						ComLoad.m_WwwCharaId2 = null;
						
						//AssetCharaTexEvo
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "CharaTexEvo" + st2;
						Common.DebugLog("m_WwwCharaTexEvo "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwCharaTexEvo = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwCharaTexEvo.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwCharaTexEvo.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwCharaTexEvo.error))
						{
							ComLoad.m_WwwCharaTexEvo.Dispose();
							goto FAILED;
						}
						CharaTexEvoSetData();
						ComLoad.m_WwwCharaTexEvo.Dispose();
						ComLoad.m_WwwCharaTexEvo = null;
						
						//VsTextData
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "VsTextData" + st2;
						Common.DebugLog("m_WwwVsTextData "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwVsTextData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwVsTextData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwVsTextData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwVsTextData.error))
						{
							ComLoad.m_WwwVsTextData.Dispose();
							goto FAILED;
						}
						VsTextSetData();
						ComLoad.m_WwwVsTextData.Dispose();
						ComLoad.m_WwwVsTextData = null;
						
						//SubLeaderTextData
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "SubLeaderTextData" + st2;
						Common.DebugLog("m_WwwSubLeaderTextData "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwSubLeaderTextData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwSubLeaderTextData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwSubLeaderTextData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwSubLeaderTextData.error))
						{
							ComLoad.m_WwwSubLeaderTextData.Dispose();
							goto FAILED;
						}
						SubLeaderTextSetData();
						ComLoad.m_WwwSubLeaderTextData.Dispose();
						ComLoad.m_WwwSubLeaderTextData = null;
						
						//VoiceData
						st3 = ComAssetBundle.ComAssetBundleGetReadUrl(-1, local) + folder + "VoiceData" + st2;
						Common.DebugLog("m_WwwVoiceData "+ st3);
						temp = st3.Substring(7).Split (new Char[]{ '/' });
						headers["Host"] = temp[0];
						
						ComLoad.m_WwwVoiceData = new WWW(st3, form.data, headers);
						m_LoadWaitCnt = 0;
						while (!ComLoad.m_WwwVoiceData.isDone)
						{
							yield return new WaitForSeconds(0.05f);
							m_LoadWaitCnt ++;
							if(m_LoadWaitCnt > DownloadFaileCnt)
							{
								ComLoad.m_WwwVoiceData.Dispose();
								goto FAILED;
							}
						}
						if (!string.IsNullOrEmpty(ComLoad.m_WwwVoiceData.error))
						{
							ComLoad.m_WwwVoiceData.Dispose();
							goto FAILED;
						}
						VoiceDataSetData();
						ComLoad.m_WwwVoiceData.Dispose();
						ComLoad.m_WwwVoiceData = null;
						
					}
				}
				// Also reached by the outdated-phone path, which skips every download after
				// apri_ver.
				m_GetAssetsListFlg = true;
				// Yielding and then breaking ends the coroutine, so control never falls into
				// FAILED.
				yield return true;
				yield break;
			}
		}
		// Reached by goto on any timeout or error, and by falling through when either version file
		// returns an error.
		FAILED:
		m_AssetBundleStep = eAssetLoadStep.eASSET_LOAD_STEP_ERROR;
		yield return true;
	}

	/// <summary>
	/// Charaタブデータ
	/// </summary>
	void CharaTexSetData()
	{
		// Reads 12-byte records of three little-endian 32-bit values: character id, a packed
		// texture-name code and an asset number. The record count is m_CardTextureNum clamped to
		// the records the data holds.
		int num;
		int i;
		int ret;

		num = 0;

		i = 0;

		Common2dData.m_ComCharaTexData = new CommonCharaTexData[Mathf.Clamp(Common.m_CardTextureNum, 0, ComLoad.m_WwwCharaTex.size / 12)];
		while(i + 12 <= ComLoad.m_WwwCharaTex.size && num < Common2dData.m_ComCharaTexData.Length)
		{
			Common2dData.m_ComCharaTexData[num] = new CommonCharaTexData();

			ret = ComLoad.m_WwwCharaTex.bytes[i];
			ret += ComLoad.m_WwwCharaTex.bytes[i+1] << 8;
			ret += ComLoad.m_WwwCharaTex.bytes[i+2] << 16;
			ret += ComLoad.m_WwwCharaTex.bytes[i+3] << 24;
			// The cast to short keeps only the low 16 bits.
			Common2dData.m_ComCharaTexData[num].m_CharaId = (short)ret;

			i += 4;

			ret = ComLoad.m_WwwCharaTex.bytes[i];
			ret += ComLoad.m_WwwCharaTex.bytes[i+1] << 8;
			ret += ComLoad.m_WwwCharaTex.bytes[i+2] << 16;
			ret += ComLoad.m_WwwCharaTex.bytes[i+3] << 24;
			Common2dData.m_ComCharaTexData[num].m_RevFlg = true;
			// The code divided by 10 gives a number whose last two digits pick a letter (1 = a, 0
			// gives the character before a). Its hundreds part gives a three-character prefix:
			// below 100 → "0" plus two digits; 100–999 → three digits; 1000 and up → a letter from
			// (work-1000)/100 plus two digits. For example, 50010 → 050a and 1230030 → c30c.
			ret /= 10;
			int	work;
			int	work2;
			char	ch;
			work = ret / 100;
			if(work >= 1000)
			{
				ch = 'a';
				work2 = (work - 1000) / 100;
				for(int j=0; j<work2; j++)
				{
					ch ++;
				}
				Common2dData.m_ComCharaTexData[num].m_FileName = ch.ToString();
			}
			else if(work >= 100)
			{
				Common2dData.m_ComCharaTexData[num].m_FileName = (work / 100).ToString();
			}
			else
			{
				Common2dData.m_ComCharaTexData[num].m_FileName = "0";
			}
			work %= 100;
			work2 = work / 10;
			Common2dData.m_ComCharaTexData[num].m_FileName += work2.ToString ();
			work2 = work % 10;
			Common2dData.m_ComCharaTexData[num].m_FileName += work2.ToString ();
			ch = 'a';
			ch --;
			work = ret % 100;
			for(int j=0; j<work; j++)
			{
				ch ++;
			}
			Common2dData.m_ComCharaTexData[num].m_FileName += ch.ToString();
			
			i += 4;

			ret = ComLoad.m_WwwCharaTex.bytes[i];
			ret += ComLoad.m_WwwCharaTex.bytes[i+1] << 8;
			ret += ComLoad.m_WwwCharaTex.bytes[i+2] << 16;
			ret += ComLoad.m_WwwCharaTex.bytes[i+3] << 24;
			Common2dData.m_ComCharaTexData[num].m_AssNo = (short)ret;
			
			i += 4;
			
			num ++;
		}
		// Number of records actually built, which can be fewer than the array length only if the
		// loop stopped early.
		Common2dData.m_CharaTexNum = num;
	}
	/// <summary>
	/// Charaデータ
	/// </summary>
	void CharaIdSetData()
	{
		// Reads a 32-bit count, then 16-byte records of four little-endian 32-bit values stored as
		// shorts: belong, character id, model and story group.
		int i;
		int work;
		{
			
			i = 0;
			work = 0;
			if(ComLoad.m_WwwCharaId.size >= 4)
			{
				work = ComLoad.m_WwwCharaId.bytes[i];
				work += ComLoad.m_WwwCharaId.bytes[i+1] << 8;
				work += ComLoad.m_WwwCharaId.bytes[i+2] << 16;
				work += ComLoad.m_WwwCharaId.bytes[i+3] << 24;
			}
			// The count is cut to 16 bits and clamped to what fits after the 4-byte header. For
			// example, a 100-byte file allows (100-4)/16 = 6 records, and a file shorter than 4
			// bytes gives 0.
			work = Mathf.Clamp((short)work, 0, (ComLoad.m_WwwCharaId.size - 4) / 16);
			ComCharaIdList.m_CharaIdDataNum = (short)work;
			i += 4;
			
			ComCharaIdList.m_IdData = new ComCharaIdData[ComCharaIdList.m_CharaIdDataNum];
			for(int num=0; num<ComCharaIdList.m_CharaIdDataNum; num++)
			{
				ComCharaIdList.m_IdData[num] = new ComCharaIdData();
				work = ComLoad.m_WwwCharaId.bytes[i];
				work += ComLoad.m_WwwCharaId.bytes[i+1] << 8;
				work += ComLoad.m_WwwCharaId.bytes[i+2] << 16;
				work += ComLoad.m_WwwCharaId.bytes[i+3] << 24;
				i += 4;
				ComCharaIdList.m_IdData[num].m_Belong = (short)work;
				
				work = ComLoad.m_WwwCharaId.bytes[i];
				work += ComLoad.m_WwwCharaId.bytes[i+1] << 8;
				work += ComLoad.m_WwwCharaId.bytes[i+2] << 16;
				work += ComLoad.m_WwwCharaId.bytes[i+3] << 24;
				i += 4;
				ComCharaIdList.m_IdData[num].m_CharaId = (short)work;
				
				work = ComLoad.m_WwwCharaId.bytes[i];
				work += ComLoad.m_WwwCharaId.bytes[i+1] << 8;
				work += ComLoad.m_WwwCharaId.bytes[i+2] << 16;
				work += ComLoad.m_WwwCharaId.bytes[i+3] << 24;
				i += 4;
				ComCharaIdList.m_IdData[num].m_ComModel = (short)work;
				
				work = ComLoad.m_WwwCharaId.bytes[i];
				work += ComLoad.m_WwwCharaId.bytes[i+1] << 8;
				work += ComLoad.m_WwwCharaId.bytes[i+2] << 16;
				work += ComLoad.m_WwwCharaId.bytes[i+3] << 24;
				i += 4;
				ComCharaIdList.m_IdData[num].m_StoryGroup = (short)work;
			}
		}
	}
	/// <summary>
	/// キャラ性格データ
	/// </summary>
	void CharaTypeSetData()
	{
		// Text format: the first line is skipped and the second holds the count, clamped between 0
		// and the text length. Each entry then takes six lines: name, full name, enum name, flag
		// code, mod number and race code.
		System.IO.StringReader sr = new System.IO.StringReader(ComLoad.m_WwwCharaId2.text);
		string		st1;
		int			no1;
		int			max1;
		
		st1 = sr.ReadLine ();
		st1 = sr.ReadLine ();
		
		int.TryParse(st1, out max1);
		
		max1 = Mathf.Clamp(max1, 0, ComLoad.m_WwwCharaId2.text.Length);
		ComCharaIdList.m_CharaTypeDataNum = max1;
		ComCharaIdList.m_TypeData = new ComCharaTypeData[ComCharaIdList.m_CharaTypeDataNum];
		//	Enum Name
		//	性格名
		//	性別
		
		for(no1=0; no1<ComCharaIdList.m_CharaTypeDataNum; no1++)
		{
			ComCharaIdList.m_TypeData[no1].m_Name = sr.ReadLine();
			ComCharaIdList.m_TypeData[no1].m_FullName = sr.ReadLine();
			ComCharaIdList.m_TypeData[no1].m_EnumName = sr.ReadLine();
			st1 = sr.ReadLine ();
			// The flag code reads as digits. The ones digit sets m_Sex, the tens digit
			// m_MotionSex, and a hundreds digit of 0, 1 or 2 selects NORMAL, FORWARD_ONLY_4 or
			// FORWARD_ONLY_5. For example, "210" gives false, true, FORWARD_ONLY_5. Any other
			// text, including a missing line, gives false, false, NORMAL.
			if(st1 == "1")
			{
				ComCharaIdList.m_TypeData[no1].m_Sex = true;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = false;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.NORMAL;
			}
			else if(st1 == "10"){
				ComCharaIdList.m_TypeData[no1].m_Sex = false;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = true;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.NORMAL;
			}
			else if(st1 == "11"){
				ComCharaIdList.m_TypeData[no1].m_Sex = true;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = true;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.NORMAL;
			}
			else if(st1 == "100")
			{
				ComCharaIdList.m_TypeData[no1].m_Sex = false;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = false;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.FORWARD_ONLY_4;
			}
			else if(st1 == "101"){
				ComCharaIdList.m_TypeData[no1].m_Sex = true;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = false;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.FORWARD_ONLY_4;
			}
			else if(st1 == "110"){
				ComCharaIdList.m_TypeData[no1].m_Sex = false;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = true;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.FORWARD_ONLY_4;
			}
			else if(st1 == "111"){
				ComCharaIdList.m_TypeData[no1].m_Sex = true;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = true;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.FORWARD_ONLY_4;
			}
			else if(st1 == "200")
			{
				ComCharaIdList.m_TypeData[no1].m_Sex = false;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = false;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.FORWARD_ONLY_5;
			}
			else if(st1 == "201"){
				ComCharaIdList.m_TypeData[no1].m_Sex = true;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = false;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.FORWARD_ONLY_5;
			}
			else if(st1 == "210"){
				ComCharaIdList.m_TypeData[no1].m_Sex = false;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = true;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.FORWARD_ONLY_5;
			}
			else if(st1 == "211"){
				ComCharaIdList.m_TypeData[no1].m_Sex = true;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = true;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.FORWARD_ONLY_5;
			}
			else
			{
				ComCharaIdList.m_TypeData[no1].m_Sex = false;
				ComCharaIdList.m_TypeData[no1].m_MotionSex = false;
				ComCharaIdList.m_TypeData[no1].m_AbiSex = (int)system_status.ABI_NO.NORMAL;
			}
			ComCharaIdList.m_TypeData[no1].m_ModNumber = sr.ReadLine ();
			st1 = sr.ReadLine ();
			// Codes 0, 1 and 2 map to NORMAL, NECROS and MACHINA; anything else, including a
			// missing line, becomes BIO.
			if(st1 == "0")
			{
				ComCharaIdList.m_TypeData[no1].m_Race = (int)system_status.RACE_NO.NORMAL;
			}
			else if(st1 == "1")
			{
				ComCharaIdList.m_TypeData[no1].m_Race = (int)system_status.RACE_NO.NECROS;
			}
			else if(st1 == "2")
			{
				ComCharaIdList.m_TypeData[no1].m_Race = (int)system_status.RACE_NO.MACHINA;
			}
			else
			{
				ComCharaIdList.m_TypeData[no1].m_Race = (int)system_status.RACE_NO.BIO;
			}
		}
	}
	/// <summary>
	/// 進化先キャラリストデータ
	/// </summary>
	void CharaTexEvoSetData()
	{
		// Reads a little-endian 16-bit count, then 10-byte records of five unsigned 16-bit values
		// into an N x 5 table. The count is clamped to the records present; for example, 52 bytes
		// allow (52-2)/10 = 5.
		int cnt = 0;
		//	データ数
		int ret;
		ret = 0;
		if(ComLoad.m_WwwCharaTexEvo.size >= 2)
		{
			ret = ComLoad.m_WwwCharaTexEvo.bytes[cnt];
			ret += ComLoad.m_WwwCharaTexEvo.bytes[cnt+1] << 8;
		}
		ComCharaIdList.m_CharaTexEvoNum = Mathf.Min(ret, (ComLoad.m_WwwCharaTexEvo.size - 2) / 10);
		cnt += 2;
		
		ComCharaIdList.m_CharaTexEvoData = new int[ComCharaIdList.m_CharaTexEvoNum, 5];
		for(int no1=0; no1<ComCharaIdList.m_CharaTexEvoNum; no1++)
		{
		//	データの型
			for(int no2=0; no2<5; no2++)
			{
				ret = ComLoad.m_WwwCharaTexEvo.bytes[cnt];
				ret += ComLoad.m_WwwCharaTexEvo.bytes[cnt+1] << 8;
				ComCharaIdList.m_CharaTexEvoData[no1, no2] = ret;
				cnt += 2;
			}
		}
	}
	
	/// <summary>
	/// バトル開始台詞データ
	/// </summary>
	void VsTextSetData()
	{
		// Reads a 16-bit count, then variable-length records: a version, then two codes whose
		// hundreds give the lengths of two id lists and whose remainders are stored, then those
		// lists. m_VsTextDataNum1 ends as the number of records read before the data ran short or
		// a length came out negative.
		int cnt = 0;
		short	ws;
		//データ数
		int ret;
		ret = 0;
		if(ComLoad.m_WwwVsTextData.size >= 2)
		{
			ret = ComLoad.m_WwwVsTextData.bytes[cnt];
			ret += ComLoad.m_WwwVsTextData.bytes[cnt+1] << 8;
		}
		// Six bytes is the smallest record, so this caps the count before allocating.
		ret = Mathf.Min(ret, (ComLoad.m_WwwVsTextData.size - 2) / 6);
		cnt += 2;
		
		//TextData
		nsCommon.Param2Common.m_VsTextData = new short[ret][][];
		nsCommon.Param2Common.m_VsTextDataNum1 = ret;
		for(int no1=0; no1<ret; no1++)
		{
			if(cnt + 6 > ComLoad.m_WwwVsTextData.size)
			{
				nsCommon.Param2Common.m_VsTextDataNum1 = no1;
				break;
			}
			// After an early break, a partly built record can remain at index no1, so readers
			// should rely on m_VsTextDataNum1 rather than the array length.
			nsCommon.Param2Common.m_VsTextData[no1] = new short[3][];
			nsCommon.Param2Common.m_VsTextData[no1][0] = new short[3];
			
			short wk;
			//Version
			wk  = (short)((ComLoad.m_WwwVsTextData.bytes[cnt]));
			wk += (short)((ComLoad.m_WwwVsTextData.bytes[cnt+1]) << 8);
			cnt += 2;
			nsCommon.Param2Common.m_VsTextData[no1][0][0] = wk;
			
			//BeforeId
			short bf;
			//AfterId
			short af;
			//ID1
			
			//IDそれぞれのデータ数を取得
			af  = (short)((ComLoad.m_WwwVsTextData.bytes[cnt]));
			af += (short)((ComLoad.m_WwwVsTextData.bytes[cnt+1]) << 8);
			cnt += 2;
			// For example, code 305 stores 5 in [0][1] and makes the first list 3 ids long.
			ws = (short)(af % 100);
			af /= 100;
			nsCommon.Param2Common.m_VsTextData[no1][0][1] = ws;
			if(af < 0)
			{
				nsCommon.Param2Common.m_VsTextDataNum1 = no1;
				break;
			}

			nsCommon.Param2Common.m_VsTextData[no1][1] = new short[af];
			
			//ID2
			bf  = (short)((ComLoad.m_WwwVsTextData.bytes[cnt]));
			bf += (short)((ComLoad.m_WwwVsTextData.bytes[cnt+1]) << 8);
			cnt += 2;
			ws = (short)(bf % 100);
			bf /= 100;
			nsCommon.Param2Common.m_VsTextData[no1][0][2] = ws;
			// Checks that both lists fit in the remaining bytes before allocating or reading them.
			if(bf < 0 || cnt + (af + bf) * 2 > ComLoad.m_WwwVsTextData.size)
			{
				nsCommon.Param2Common.m_VsTextDataNum1 = no1;
				break;
			}

			nsCommon.Param2Common.m_VsTextData[no1][2] = new short[bf];
			
			//IDごとの台詞データ
			for(int no2=0; no2<af; no2++)
			{
			//AfterId
				ws = ComLoad.m_WwwVsTextData.bytes[cnt];
				ws += (short)((short)(ComLoad.m_WwwVsTextData.bytes[cnt+1]) << 8);
				cnt += 2;
				nsCommon.Param2Common.m_VsTextData[no1][1][no2] = ws;
			}
			for(int no2=0; no2<bf; no2++)
			{
			//BeforeId
				ws = ComLoad.m_WwwVsTextData.bytes[cnt];
				ws += (short)((short)(ComLoad.m_WwwVsTextData.bytes[cnt+1]) << 8);
				cnt += 2;
				nsCommon.Param2Common.m_VsTextData[no1][2][no2] = ws;
			}
		}
	}
	/// <summary>
	/// サブリーダー変更会話データ
	/// </summary>
	void SubLeaderTextSetData()
	{
		// Reads a 16-bit count and 4-byte records of two 16-bit values, version and id. For
		// example, 42 bytes allow (42-2)/4 = 10 records.
		int cnt = 0;
		//	データ数
		int ret;
		ret = 0;
		if(ComLoad.m_WwwSubLeaderTextData.size >= 2)
		{
			ret = ComLoad.m_WwwSubLeaderTextData.bytes[cnt];
			ret += ComLoad.m_WwwSubLeaderTextData.bytes[cnt+1] << 8;
		}
		ret = Mathf.Min(ret, (ComLoad.m_WwwSubLeaderTextData.size - 2) / 4);
		cnt += 2;
		
		//TextData
		nsCommon.Param2Common.m_SubLeaderTextData = new short[ret][];
		nsCommon.Param2Common.m_SubLeaderTextDataNum1 = ret;
		for(int no1=0; no1<ret; no1++)
		{
			nsCommon.Param2Common.m_SubLeaderTextData[no1] = new short[2];
			short wk;
			//Version
			wk  = (short)((ComLoad.m_WwwSubLeaderTextData.bytes[cnt]));
			wk += (short)((ComLoad.m_WwwSubLeaderTextData.bytes[cnt+1]) << 8);
			cnt += 2;
			nsCommon.Param2Common.m_SubLeaderTextData[no1][0] = wk;
			//ID
			wk  = (short)((ComLoad.m_WwwSubLeaderTextData.bytes[cnt]));
			wk += (short)((ComLoad.m_WwwSubLeaderTextData.bytes[cnt+1]) << 8);
			cnt += 2;
			nsCommon.Param2Common.m_SubLeaderTextData[no1][1] = wk;
		}
	}
		
	/// <summary>
	/// 台詞ロジックデータ
	/// </summary>
	void VoiceDataSetData()
	{
		// Same layout as the sub-leader data, but the two values stay unsigned in an int table of
		// count x 2.
		int cnt = 0;
		//	データ数
		int ret;
		ret = 0;
		if(ComLoad.m_WwwVoiceData.size >= 2)
		{
			ret = ComLoad.m_WwwVoiceData.bytes[cnt];
			ret += ComLoad.m_WwwVoiceData.bytes[cnt+1] << 8;
		}
		ret = Mathf.Min(ret, (ComLoad.m_WwwVoiceData.size - 2) / 4);
		cnt += 2;
		
		nsCommon.Param2Common.m_VoiceDataTbl = new int[ret, 2];
		nsCommon.Param2Common.m_VoiceDataNum = ret;
		for(int no1=0; no1<ret; no1++)
		{
			int wk;
			
			wk = ComLoad.m_WwwVoiceData.bytes[cnt];
			wk += ComLoad.m_WwwVoiceData.bytes[cnt+1] << 8;
			nsCommon.Param2Common.m_VoiceDataTbl[no1, 0] = wk;
			cnt += 2;
			
			wk = ComLoad.m_WwwVoiceData.bytes[cnt];
			wk += ComLoad.m_WwwVoiceData.bytes[cnt+1] << 8;
			nsCommon.Param2Common.m_VoiceDataTbl[no1, 1] = wk;
			cnt += 2;
		}
	}
	

	/// <summary>
	/// 認証IDの設定
	/// </summary>
	/// <param name="accid">認証ID</param>
	public void ConnectWebScriptSetAccid(string accid)
	{
		// Stores the account id; together with the ticket flag it gates the scene change in
		// Update.
		ComUser.ComUserSetAccId(accid);
		m_AccidFlg = true;
	}
	
	/// <summary>
	/// チケットIDの設定
	/// </summary>
	public void ConnectWebScriptSetTicket(string ticket)
	{
		// Stores the ticket id and sets the second of the two flags Update waits for.
		ComUser.ComUserSetTicketId(ticket);
		m_TicketFlg = true;
	}
	
}
