/*
 * Shared static hub for the game. It holds build and version constants, single-bit feature flags
 * tested against m_ProgOpenNo, and references to singletons (ComUpdate, MainController, ComGMenu,
 * TouchInput, the Flash resource manager, MessageLoader) that other code registers through setters
 * and reads back through getters or forwarding helpers. SetupResolutionFor2D measures the real
 * screen against a virtual 800x480 canvas and stores one uniform scale plus a centering offset.
 * The GUI matrix setup and the touch, drag and mouse converters all read those values, so it has
 * to run before them and again after a screen size change. Scene changes, logout and the platform
 * checks go through here, and the web player check decides whether MainController calls are made.
 * The rest are stateless helpers: row sorts, wrap and clamp math, digit splitting, PlayerPrefs
 * wrappers, Unix-time formatting, character-width counting and a reversible XOR-to-hex string
 * encoding.
 */
using UnityEngine;
using System;
using nsNet;
using nsMsgEnum;

namespace nsCommon
{
  /// <summary>
  /// Every member is static, so every value here is process-wide shared state. The reference fields
  /// stay null until the matching Set method or a direct assignment runs, and the forwarding
  /// helpers dereference them without null checks.
  /// </summary>
  internal static class Common
  {
    //サーバー側と連携するための識別ID
    public const int									APRI_GAME_NO						= 10104;
    public const string APRI_GAME_NAME							= "VALKYRIA";

    //ROMバージョン
    public const int ROM_VERSION                   				= 15022501;

    //公開バージョン
    public const int PUB_VERSION_WEB               				= 1005006;
    /// <summary>
    /// GetRomVersion picks one of these three numbers by platform. They and PUB_VERSION_STRING are
    /// separate literals, so a version change has to touch each of them.
    /// </summary>
    public const int PUB_VERSION_AND               				= 1005006;
    public const int PUB_VERSION_IOS               				= 1005006;
    public const string PUB_VERSION_STRING        				= "1.5.6";

    //ビルドバージョン
    public const int BUILD_VERSION_NO              				= 14;
    //アセットダウンロードしないサーバー
    public const int ASSET_SERVER_WORLD0           				= 0;
    //WORLD0はアセットインストールしない
    public const int ASSET_RE_DOWNLOAD_ALL         				= 1004000;

    //カレント仕様No
    public const int PROG_OPEN_ASSIST_LEVEL_VISIBLE        		= 0x0001;
    /// <summary>
    /// Each PROG_OPEN_ constant is a single bit (0x0040 is not used), and GetProgOpenNo tests it
    /// against m_ProgOpenNo. A new flag needs its own unused bit, because a shared bit would make
    /// both flags report enabled together.
    /// </summary>
    public const int PROG_OPEN_SHOW_SCREEN_TOUCH           		= 0x0002;
    public const int PROG_OPEN_CLOSED_GAME_INVISIBLE_LOGO  		= 0x0004;
    public const int PROG_OPEN_ADV_PART                    		= 0x0008;
    public const int PROG_OPEN_PROMO_COL                   		= 0x0010;//プロモ、ＣＯＬ
    public const int PROG_OPEN_RARE_UR                     		= 0x0020;//RARE UR
    public const int PROG_OPEN_GMENU  										= 0x0080;//GMENU
    public const int PROG_OPEN_CLASS4                      		= 0x0100;//CLASS4解放
    public const int PROG_OPEN_CLASS5                      		= 0x0200;//CLASS5解放
    public const int PROG_OPEN_ARENA											 		= 0x0400;
    public const int PROG_OPEN_VOICE										 		= 0x0800;
    public const int PROG_OPEN_STOCK										 		= 0x1000;
    public const int PROG_OPEN_DECK_C_POINT							 		= 0x2000;
    public const int PROG_OPEN_VOICE_ICON								 		= 0x4000;
    public const int PROG_OPEN_HEAVYARMOR								 		= 0x8000;
    public const int PROG_OPEN_V2												 		= 0x10000;
    public const int PROG_OPEN_VOICE_RARE_P							 		= 0x20000;
    public const int PROG_OPEN_BIG_BOSS									 		= 0x40000;
    public const int PROG_OPEN_ASSETS_F							 			 		= 0x80000;
    public const int PROG_OPEN_NEW_BATTLE_RESULT											= 0x100000;
    public const int PROG_OPEN_NEW_SUB_BATTLE                      		= 0x200000;
    public const int PROG_OPEN_NEW_SUB_CARD										 		= 0x400000;
    public const int PROG_OPEN_GMENU_CARD_LIST												= 0x800000;
    public const int PROG_OPEN_BATTLE_TO_MATCHING											= 0x1000000;
    public const int PROG_OPEN_DRAW_EVENT_INFO												= 0x2000000;
    public const int PROG_OPEN_NEW_LOGIN_REWARD												= 0x4000000;
    public const int PROG_OPEN_NEW_DETAIL_CARD												= 0x8000000;
    public const int PROG_OPEN_SUPPORT_TOTALPOWER_INVISIBLE										= 0x10000000;
    public const int PROG_OPEN_ASSIST										 		= 0x20000000;
    /// <summary>
    /// Bit 30 is the highest bit a positive int constant can hold; 0x80000000 is a uint literal and
    /// would not compile as a const int without a cast.
    /// </summary>
    public const int PROG_OPEN_SHOW_ACCID_SNO				 		= 0x40000000;
    /// <summary>
    /// This value has no bits set, so GetProgOpenNo(PROG_OPEN_DEFAULT) is false whatever
    /// m_ProgOpenNo holds.
    /// </summary>
    public const int PROG_OPEN_DEFAULT												 		= 0;

    //開発用
    public const bool DEBUG                        				= true;
    //外部テストサーバー使用
    public const bool OUTSIDE_SERVER               				= true;
    //Webテストサーバー使用
    public const bool WEB_SERVER                   				= true;
    //アームFX通知使用
    public const bool ARM_ANTHEM_USE 							  				= false;

    //チームA不正対応
    public const bool TEAM_A_FIX 							  							= true;


    //バトル定数
    public const int FRAME_RATE                    				= 30;									//世界で一つしか設定できない
    public const int SOUND_CH_MAX                  				= 16;									//合計での最大チャンネル数

    //画面フェードアウト１パターンの世界フレーム数
    public const int DEF_FADE_FRM                       	= 15;
    //画面フェードアウトのデフォルトスピード（ブラックは18、アウトは15）
    public const float DEF_FADE_SEC                   	  = 0.3f;	//FRAME_RATE=30のとき
    //フェードアウトの高速スピード
    public const float DEF_FADE_SEC_FAST									= 0.15f;	//FRAME_RATE=30のとき

    //範囲取得時の定数(1次元配列での値check範囲)
    public const short RANGE_MIN                   				= 0;									//値check範囲最低値
    /// <summary>
    /// RANGE_MIN and RANGE_MAX are index positions into a two-element min/max pair, and RANGE_NUM
    /// is that pair's length.
    /// </summary>
    public const short RANGE_MAX                   				= 1;									//値check範囲最大値
    public const short RANGE_NUM                   				= 2;									//Versionの数分

    //2D用解像度まわり
    public const float RESOL_2D_BASE_WID									= 800.0f;							//基本解像度(ドット数) 横
    public const float RESOL_2D_BASE_HEI									= 480.0f;							//基本解像度(ドット数) 縦
    /// <summary>
    /// 800 / 480 is about 1.667. SetupResolutionFor2D compares the real width/height ratio against
    /// it to decide whether the free space goes above and below the canvas or to its sides.
    /// </summary>
    public const float BASE_ASPECT_RATIO									= (RESOL_2D_BASE_WID / RESOL_2D_BASE_HEI);

    //ユーザネームフォント数
    public const int	USER_NAME_FONT_NUM								= 8;	//８0 67 52 (16 33 48

    //エラーコード通知
    public const int ERROR_CODE															= 0;

    //GP追加数の最大
    public const int ADD_GP_COUNT                                 = 8;

		public static ComUpdate m_ComUpdate					   		  = null;					//comUpdateクラスのアドレス
    public static ComNetMain m_ComNetMain                      = null;         //通信データ通知
    public static MainController m_MainController              = null;         //mainControllerのアドレス

    //gMENU
    public static ComGMenu m_ComGMenu						       			= null;					//ｇMenuのアドレス

    /// <summary>
    /// Frame correction factor, set to 60 divided by the rate passed to SetFramePer. It stays 1
    /// until that method is called.
    /// </summary>
    public static ushort m_FramePer                            = 1;            //フレーム補正値

    public static string m_CrientId                            = null;         //通信で使用するクライアントID
    public static string m_SecretKey                           = null;         //通信で使用する擬似トレーナーID
    public static string m_LicenseKey                          = "YOUR_LICENSE_KEY";         //暗号化キー

    public static int m_ProgOpenNo                             = 0;
    public static int m_AssetFileNo                            = 0;
    /// <summary>
    /// Starts at -1.
    /// </summary>
    public static int m_NeedCrientVerNo                        = (-1);         //サーバー通信で必要なクライアントバージョンNo保管

    //TOUCH情報
    public static uint m_Count1 = 0;
    /// <summary>
    /// Registered through SetTouchInput. Every touch helper below calls methods on it directly, so
    /// it must be set before any of them run.
    /// </summary>
    public static TouchInput m_RefTouch = null;
    public static int m_RefTouchCount = 0;      //Trgの時のみに更新
    public static Vector2 m_InputPos = new Vector2();

		public static bool m_IsRunFromStartup                      = false;				// commonを使用するcomUpdateがstartupから動いていたらtrue
    /// <summary>
    /// Starts at FRAME_RATE (30) and changes only through SetFPS or a direct assignment.
    /// </summary>
    public static float m_FPS                                  = FRAME_RATE;	//ゲーム動作フレームレート

    /// <summary>
    /// Fixed UTC origin to which FromUnixTime adds seconds.
    /// </summary>
    public static DateTime m_UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    public static FlashUI m_RefFlashUI = null;  //FlashUIクラスアドレス
    public static FlashResourceManager m_RefFlaResMgr = null;
    public static UnityResources m_RefUnityResources = null;
    public static MessageLoader m_RefMsgLoader = null;
    //通信アクセスフラグ
    public static bool m_NetAccessFlg = false;

    public static long[,] m_TitleTimer = new long[2,2];

    //curr SceneName
    public static string m_SceneName;

    //通信
    public static bool m_ServerMainteFlg = false;     //メンテ中かどうかの判定
    public static bool m_ServerTimeoutFlg = false;    //サーバータイムアウト中かどうかの判定
    public static bool m_ServerAccessErrorFlg = false; //通信エラーかどうかの判定

    private static int m_ScreenWidth;
		private static int m_ScreenHeight;
		/// <summary>
		/// m_ScreenWidthRatio and m_ScreenHeightRatio are real pixels per virtual pixel on each
		/// axis, e.g. 1024 / 800 = 1.28. The smaller of the two becomes m_ResolScaleRatio.
		/// </summary>
		private static float m_ScreenWidthRatio;																// 用意された解像度が基になる仮想解像度より高いなら、その比率を計算しておきます
		private static float m_ScreenHeightRatio;
		private static float m_RealAspectRatio;																	// アスペクト比もここで計算しておきます
		/// <summary>
		/// m_GUIResolPosOffset and m_GUIResolScaleOffset are the translation and uniform scale that
		/// SetupResolutionFor2D builds and SetupResolutionForGUI feeds into GUI.matrix.
		/// </summary>
		public static Vector3    m_GUIResolPosOffset;
		public static Vector3    m_GUIResolScaleOffset;
		/// <summary>
		/// UpdateResolutionFor2D sets this to true; nothing in this class sets it back to false.
		/// </summary>
		public static bool			 m_IsUpdateScreenRate = false;
		/// <summary>
		/// Real-pixel offset of the virtual canvas's top-left corner. After setup at most one axis
		/// is non-zero, and both are 0 when the aspect matches exactly.
		/// </summary>
		private static Vector2 m_ResolPosOffset = new Vector2();																	// アスペクトレシオの差を吸収するためのオフセットです
		public static ComInfoDialog	m_RefComInfoDialog = null;
		/// <summary>
		/// Uniform real-per-virtual scale. It is 0 until SetupResolutionFor2D runs, and the
		/// coordinate converters divide by it.
		/// </summary>
		private static float m_ResolScaleRatio;
		/// <summary>
		/// m_BaseAspectPerRealAspect and its inverse are kept so callers can correct for the aspect
		/// difference. For example, on 1920x1080 the value is 1.667 / 1.778 = 0.9375.
		/// </summary>
		private static float m_BaseAspectPerRealAspect;													// BaseAspect / RealAspect の比率
		private static float m_RealAspectPerBaseAspect;													// RealAspect / BaseAspect の比率
		public static ScoreSpriteManager	m_RefScoreSpriteManager;

		/// <summary>
		/// The size 8 matches ADD_GP_COUNT, but the two literals are independent, so changing one
		/// means changing the other.
		/// </summary>
		public static int[]		m_AddGPIOS = new int[8];//IOSのGP
		public static int[]		m_AddGPIOSGPtoYen = new int[2];//IOSのGP到達円
		public static int[]		m_AddGPAndroid = new int[8];//AndroidのGP
		public static int[]		m_AddGPAndroidGPtoYen = new int[2];//AndorIdのGP到達円
		public static int		m_AddGPCount = 0;//gp追加数

		public static int m_UnitDataNum = 0;
		public static int m_CardTextureNum = 0;
		public static int m_OrderNum = 0;
		public static int m_PotNum = 0;

    /// <summary>
    /// Snapshot of the next scene, taken by SetGMenuNextSceneReq at the moment a transition is
    /// requested.
    /// </summary>
    public static ComGMenu.eScene               m_GMenuKeepScene;
    /// <summary>
    /// INFOダイアログ通知クラスのargment
    /// </summary>
    public static ComInfoDialog InfoDialog
    {
      // InfoDialog reads and writes the same field as the public m_RefComInfoDialog, so each path
      // sees assignments made through the other.
      get { return m_RefComInfoDialog; }
      set { m_RefComInfoDialog = value; }
    }
   

    //******************************************************************//
    //******************************************************************//    
    //Core内で使用される記述
    /// <summary>
    /// デバッグ用出力
    /// </summary>
    /// <param name="hStr"></param>
    public static void DebugLog(string hStr)
    {
    }

    /// <summary>
    /// デバッグ用出力
    /// </summary>
    /// <param name="hStr"></param>
    public static void DebugLogWarning(string hStr)
    {
    }

    /// <summary>
    /// デバッグ用出力
    /// </summary>
    /// <param name="hStr"></param>
    public static void DebugLogError(string hStr)
    {
    }

    //******************************************************************//
    //******************************************************************//
    //解像度方法
		/// <summary>
		/// ２Ｄ用の解像度のセットアップ
		/// リアル解像度<--->仮想解像度<--->アスペクトレシオのおさめかた
		/// </summary>
		public static void SetupResolutionFor2D()
		{
			// SetupResolutionFor2D fits the 800x480 virtual canvas inside the real screen. It
			// scales uniformly by the smaller axis ratio so nothing is cut off, then centers the
			// canvas on the longer axis with an offset. Example on 1024x768: the ratios are 1.28
			// and 1.6, so the scale is 1.28. The canvas is then 614.4 pixels tall, leaving 153.6,
			// and half of that, rounded, gives a y offset of 77.
			m_ScreenWidth = Screen.width;
			m_ScreenHeight = Screen.height;
			// Dividing an int by a float constant already gives float division. The aspect ratio
			// below casts both operands because two ints would divide as integers.
			m_ScreenWidthRatio = m_ScreenWidth / RESOL_2D_BASE_WID;
			m_ScreenHeightRatio = m_ScreenHeight / RESOL_2D_BASE_HEI;
			m_RealAspectRatio = (float)m_ScreenWidth / (float)m_ScreenHeight;
			
			// The offsets are reset before recomputing. Without this, a repeated call from
			// UpdateResolutionFor2D after a size change would keep a stale offset on the axis that
			// no longer needs one.
			m_ResolScaleRatio = 1.0f;
			m_ResolPosOffset.x = 0.0f;
			m_ResolPosOffset.y = 0.0f;

			// 今回は横を基準にして縦は中央よせにします
			// 需要があったら
			//     縦を基準にして横は中央よせにする	方法とか
			// 基準は低い解像度にあわせて処理したほうがいいと思う。
			m_ResolScaleRatio = ( m_ScreenWidthRatio < m_ScreenHeightRatio ) ? m_ScreenWidthRatio : m_ScreenHeightRatio;
			
			// Fraction of the longer axis left empty after scaling. It stays 0 when the aspect
			// matches exactly, which gives no offset.
			float aBlankRatio = 0.0f;
			// アスペクト比によってスケールを調整する必要がないかどうか？
			m_BaseAspectPerRealAspect = BASE_ASPECT_RATIO / m_RealAspectRatio;
			m_RealAspectPerBaseAspect = m_RealAspectRatio / BASE_ASPECT_RATIO;
			
			// The screen is narrower than 800:480 (for example 4:3). The canvas spans the full
			// width, and the free vertical space is split evenly above and below it.
			if( m_RealAspectRatio < BASE_ASPECT_RATIO )
			{
				// 縦長なので基準を横にあわて、中央よせにします
				aBlankRatio = ( 1.0f - m_RealAspectPerBaseAspect );
				// Worked: 768 * (1 - 0.8) * 0.5 = 76.8, which rounds to 77.
				m_ResolPosOffset.y = Mathf.Round( m_ScreenHeight * aBlankRatio * 0.5f );
			}
			else if( m_RealAspectRatio > BASE_ASPECT_RATIO )
			{
				// 横長なので基準を縦にあわて、中央よせにします
				aBlankRatio = ( 1.0f - m_BaseAspectPerRealAspect );
				// The screen is wider, for example 1920x1080. The scale is 2.25 and the canvas is
				// 1800 pixels wide, so 1920 * (1 - 0.9375) * 0.5 = 60 pixels go on each side.
				m_ResolPosOffset.x = Mathf.Round( m_ScreenWidth * aBlankRatio * 0.5f );
			}
			
			// The z scale is kept at 1, so only x and y are scaled.
			m_GUIResolPosOffset		= new Vector3(m_ResolPosOffset.x, m_ResolPosOffset.y, 0);
			m_GUIResolScaleOffset	= new Vector3(m_ResolScaleRatio, m_ResolScaleRatio, 1);
			
			DebugLog( "baseScreen:" + RESOL_2D_BASE_WID + "," + RESOL_2D_BASE_HEI);
			DebugLog( "RealScreen:" + m_ScreenWidth + "," + m_ScreenHeight );
			DebugLog( "posOfs:" + m_ResolPosOffset.x + "," + m_ResolPosOffset.y );
		}
		

    public static float RealAspectRatio
		{
			get {return m_RealAspectRatio;}
		}
		public static float ScreenWidthRatio
    {
      get { return m_ScreenWidthRatio; }
    }
    public static float ScreenHeightRatio
    {
      get { return m_ScreenHeightRatio; }
    }
    /// <summary>
    /// A Vector2 is returned by value, so changing the returned copy does not move the stored
    /// offset.
    /// </summary>
    public static Vector2 ResolPosOffset
		{
			get { return m_ResolPosOffset; }
		}
		public static float ResolScaleRatio
		{
			get { return m_ResolScaleRatio; }
		}
		public static float BaseAspectPerRealAspect
		{
			get { return m_BaseAspectPerRealAspect; }
		}
		public static float RealAspectPerBaseAspect
		{
			get { return m_RealAspectPerBaseAspect; }
		}

    /// <summary>
    /// GUIの解像度調整を通常通り行う
    /// </summary>
    public static void SetupResolutionForGUI()
		{

			// GUI drawing after this call uses virtual 800x480 coordinates: a point is scaled by
			// m_ResolScaleRatio, then shifted by the offset. For example, virtual (400, 240) on
			// 1024x768 lands at (512, 384.2).
			GUI.matrix = Matrix4x4.TRS(m_GUIResolPosOffset, Quaternion.identity, m_GUIResolScaleOffset);
		}
		/// <summary>
    /// GUIの解像度調整を通常通り行う
    /// </summary>
    /// <param name="hScale">倍率</param>
    public static void SetupResolutionForGUI(float hScale)
    {
      // Vector3 is a struct, so this copy is scaled without touching the stored value. The z
      // component becomes hScale as well, and the position offset is not multiplied.
      Vector3 aScale = m_GUIResolScaleOffset;
      aScale *= hScale;

      GUI.matrix = Matrix4x4.TRS(m_GUIResolPosOffset, Quaternion.identity, aScale);
    }


    /// <summary>
    /// GUIの解像度調整をオプション付きで行う
    /// </summary>
    /// <param name="pos">ポジションをずらす時</param>
    /// <param name="rot">回転させる時</param>
    /// <param name="scale">大きさを変える時</param>
    public static void SetupResolutionForGUI(Vector3 pos, Quaternion rot, Vector3 scale)
		{
			// This overload bypasses the virtual-resolution setup entirely; callers supply
			// screen-space values themselves.
			GUI.matrix = Matrix4x4.TRS(pos, rot, scale);
		}
		
    /// <summary>
    /// 解像度の設定更新
    /// </summary>
    public static void UpdateResolutionFor2D()
		{
			// Recomputes all ratios and offsets from the current Screen size, then raises
			// m_IsUpdateScreenRate for other code to notice.
			SetupResolutionFor2D();
			m_IsUpdateScreenRate = true;
		}

    /// <summary>
    /// プラットフォーム情報取得
    /// </summary>
    /// <returns>2=Android, 3=IOS, 1=それ以外のいずれか</returns>
    public static int GetPlatform()
    {
      // Every platform other than the Android and iPhone players, including editors and web
      // players, falls through to 1.
      if (Application.platform == RuntimePlatform.Android)
      {
        return 2;
      }
      if (Application.platform == RuntimePlatform.IPhonePlayer)
      {
        return 3;
      }
      return 1;
    }
    
    /// <summary>
    /// 端末専用プラットフォームのチェック
    /// </summary>
    /// <returns>true=端末専用のプラットフォーム false=それ以外のプラットフォーム</returns>
    public static bool CheckPhone()
    {
      if ((Application.platform == RuntimePlatform.Android) ||
          (Application.platform == RuntimePlatform.IPhonePlayer))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// android端末チェック
    /// </summary>
    /// <returns>true=android端末 false=それ以外のプラットフォーム</returns>
    public static bool CheckAndroid()
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// IOS端末チェック
    /// </summary>
    /// <returns>true=IOS端末 false=それ以外のプラットフォーム</returns>
    public static bool CheckIos()
    {
      if (Application.platform == RuntimePlatform.IPhonePlayer)
      {
        return true;
      }
      return false;
    }

    public static bool CheckWebPlayer()
    {
      // Only the two web player runtimes count here. The HSP forwarding methods below use this
      // check to skip MainController calls in web player builds, while editors and every other
      // platform still make them.
      if (Application.platform == RuntimePlatform.OSXWebPlayer ||
    Application.platform == RuntimePlatform.WindowsWebPlayer)
      {
        return true;
      }
      return false;
    }
    /// <summary>
    /// windowsエディタチェック
    /// </summary>
    /// <returns>true=windowsエディタ false=それ以外のプラットフォーム</returns>
    public static bool CheckWindows()
    {
      if (Application.platform == RuntimePlatform.WindowsEditor)
      {
        return true;
      }
      return false;
    }

    //******************************************************************//
    //******************************************************************//
    //一つ前のversionとチェックするためのカレントバイナリバージョン記入

		/// <summary>
		/// カレントROMVersionを取得
		/// </summary>
		/// <returns></returns>
		public static int GetRomVersion()
		{

			// iOS is tested before CheckPhone because CheckPhone is also true on iOS; swapping the
			// two tests would return PUB_VERSION_AND there.
			if( CheckIos() ){
				return PUB_VERSION_IOS;
			}
			if( CheckPhone() ){
				return PUB_VERSION_AND;
			}

			// Editors, web players and any other platform get the web version.
			return PUB_VERSION_WEB;

		}


		//******************************************************************//
    /// <summary>
    /// カレントのシーン名を取得
    /// </summary>
    /// <returns></returns>
    public static string GetSceneName()
    {        
			// Holds the name last passed to ChangeScene, or null if ChangeScene has not run.
			return m_SceneName;
    }  
    /// <summary>
    /// //シーンがLogoutかチェック
    /// </summary>
    /// <returns></returns>
    public static bool ChkSceneLogout()
    {
      // Exact, case-sensitive comparison with the name that SetLogoutScene passes to ChangeScene.
      if (m_SceneName == ("Logout"))
      {
        return true;
      }
      return false;
    }


    /// <summary>
    /// 現在ゲーム内システムシーンを変更する
    /// </summary>
    public static void ChangeScene(string name)
    {

      // The level is loaded first. Then all asset bundles and the Flash textures of the previous
      // scene are released, and the name is recorded last, so GetSceneName and ChkSceneLogout
      // report the new scene once this returns.
      Application.LoadLevel(name);

      //シーン切り替え時にタイマーセットとアセットBundleを破棄していく
			ComAssetBundle.ComAssetBundleSetDeleteAll();

			// Guarded because the Flash resource manager may not be registered; each of the two
			// calls re-reads the same field.
			if( RefFlashResourceManager() != null ){
				RefFlashResourceManager().ReleaseTexture();
			}
			

      m_SceneName = name;

      DebugLogWarning("ChangeScene  >>> " + name);

    }
    public static void SetLogoutScene( int type, int error_code )
    {
      // Fades out with zero duration and records the logout type and code for LogoutScene. It then
      // switches to the Logout scene, after which ChkSceneLogout returns true.
      GUIFader.StartFadeOut(0.0f);
      LogoutScene.SetLogoutType(type, error_code);
      ChangeScene("Logout");
    }

    /// <summary>
    /// ログアウトシーンに変更
    /// </summary>
    public static void SetLogoutScene(int type)
    {
			// -1 is passed as the error code when the caller has none.
			SetLogoutScene( type, -1 );
    }

    //******************************************************************//

    // Readonly

    //******************************************************************//

    /// <summary>
    /// 通信アクセスフラグを返す
    /// </summary>
    public static bool GetNetAccessFlg()
    {
      return m_NetAccessFlg;
    }
    /// <summary>
    /// 通信アクセスフラグを設定
    /// </summary>
    /// <param name="fg1"></param>
    public static void SetNetAccessFlg(bool fg1)
    {
      m_NetAccessFlg = fg1;
    }

    /// <summary>
    /// サーバーメンテフラグを返す
    /// </summary>
    public static bool GetServerMainteFlg()
    {
      return m_ServerMainteFlg;
    }
    /// <summary>
    /// サーバーメンテフラグを設定
    /// </summary>
    /// <param name="fg1"></param>
    public static void SetServerMainteFlg(bool fg1)
    {
      m_ServerMainteFlg = fg1;
    }

    /// <summary>
    ///サーバータイムアウトフラグを返す
    /// </summary>
    public static bool GetServerTimeoutFlg()
    {
      return m_ServerTimeoutFlg;
    }
    /// <summary>
    /// サーバータイムアウトフラグを設定
    /// </summary>
    /// <param name="fg1"></param>
    public static void SetServerTimeoutFlg(bool fg1)
    {
      m_ServerTimeoutFlg = fg1;
    }

    /// <summary>
    /// サーバー通信エラーフラグを返す
    /// </summary>
    public static bool GetServerAccessErrorFlg()
    {
      return m_ServerAccessErrorFlg;
    }
    /// <summary>
    /// サーバー通信エラーフラグを設定
    /// </summary>
    /// <param name="fg1"></param>
    public static void SetServerAccessErrorFlg(bool fg1)
    {
      m_ServerAccessErrorFlg = fg1;
    }

    //******************************************************************//
    //カウンター取得まわり
    //******************************************************************//
    /// <summary>
    /// Count1を1プラスする
    /// </summary>
    public static void AddCount1()
    {
      // In C#'s default unchecked context, uint addition wraps, so after 4294967295 the counter
      // goes back to 0.
      m_Count1 = m_Count1 + 1;
    }
    /// <summary>
    /// Count1を取得する
    /// </summary>
    /// <returns></returns>
    public static uint GetCount1()
    {
      return m_Count1;
    }

    //******************************************************************//
    //スコアソートまわり
    //******************************************************************//
    /// <summary>
    /// Long型(2次元)のソートを行う
    /// </summary>
    /// <param name="dt1">ソートするLong型配列</param>
    /// <param name="data_num">ソート行数</param>
    /// <param name="data_param">ソート一行ごとの列数</param>
    /// <param name="fg1">フラグがtrue=高rankへソート false=低rankへソート</param>
    public static void GetSort(ref long[,] dt1, int data_num, int data_param, bool fg1)
    {

      // Exchange sort over the first data_num rows, keyed on column 0. For each position i1, it
      // compares every later row and swaps whole rows whenever the later one should come first.
      // With fg1 false the larger key stays at i1, so keys 3,1,2 end as 3,2,1 (descending); fg1
      // true gives ascending order. Rows with equal keys are swapped too, so their relative order
      // is not kept. A data_num of 0 or 1 runs no iterations.
      int i1 = 0;
      int i2 = 0;
      long work = 0;

      for (i1 = 0; i1 < data_num - 1; i1++)
      {
        for (i2 = i1 + 1; i2 < data_num; i2++)
        {
          if (!fg1)
          {
            if (dt1[i1, 0] > dt1[i2, 0])
            {
              continue;
            }
          }
          else
          {
            if (dt1[i1, 0] < dt1[i2, 0])
            {
              continue;
            }
          }
          // Only the first data_param columns move; any further columns stay with the row
          // position, not with the key.
          for (int i = 0; i < data_param; i++)
          {
            work = dt1[i1, i];
            dt1[i1, i] = dt1[i2, i];
            dt1[i2, i] = work;
          }
        }
      }
    }

    /// <summary>
    /// int型(2次元配列)のソートを行う
    /// </summary>
    /// <param name="dt1">ソートするint型配列</param>
    /// <param name="data_num">ソート行数</param>
    /// <param name="data_param">ソート一行ごとの列数</param>
    /// <param name="fg1">フラグがtrue=高rankへソート false=低rankへソート</param>
    public static void GetSort(ref int[][] dt1, int data_num, int data_param, bool fg1)
    {

      // Same algorithm on jagged rows. It swaps element by element rather than swapping row
      // references, so each row array keeps its identity and only its contents change. Every row
      // needs at least data_param elements.
      int i1 = 0;
      int i2 = 0;
      int work = 0;

      for (i1 = 0; i1 < data_num - 1; i1++)
      {
        for (i2 = i1 + 1; i2 < data_num; i2++)
        {
          if (!fg1)
          {
            if (dt1[i1][0] > dt1[i2][0])
            {
              continue;
            }
          }
          else
          {
            if (dt1[i1][0] < dt1[i2][0])
            {
              continue;
            }
          }

          for (int i = 0; i < data_param; i++)
          {
            work = dt1[i1][i];
            dt1[i1][i] = dt1[i2][i];
            dt1[i2][i] = work;
          }
        }
      }
    }
    /// <summary>
    /// int型(2次元配列)のソートを行う
    /// </summary>
    /// <param name="dt1">ソートするint型配列</param>
    /// <param name="data_num">ソート行数</param>
    /// <param name="data_param">ソート一行ごとの列数</param>
    /// <param name="fg1">フラグがtrue=高rankへソート false=低rankへソート</param>
    public static void GetSort(ref int[,] dt1, int data_num, int data_param, bool fg1)
    {

      // Same exchange sort as the long[,] overload, applied to int keys.
      int i1 = 0;
      int i2 = 0;
      int work = 0;

      for (i1 = 0; i1 < data_num - 1; i1++)
      {
        for (i2 = i1 + 1; i2 < data_num; i2++)
        {
          if (!fg1)
          {
            if (dt1[i1, 0] > dt1[i2, 0])
            {
              continue;
            }
          }
          else
          {
            if (dt1[i1, 0] < dt1[i2, 0])
            {
              continue;
            }
          }

          for (int i = 0; i < data_param; i++)
          {
            work = dt1[i1, i];
            dt1[i1, i] = dt1[i2, i];
            dt1[i2, i] = work;
          }
        }
      }
    }
    /// <summary>
    /// short型(2次元)のソートを行う
    /// </summary>
    /// <param name="dt1">ソートするint型配列</param>
    /// <param name="data_num">ソート行数</param>
    /// <param name="data_param">ソート一行ごとの列数</param>
    /// <param name="fg1">フラグがtrue=高rankへソート false=低rankへソート</param>
    public static void GetSort(ref short[][] dt1, int data_num, int data_param, bool fg1)
    {

      // Same exchange sort on jagged short rows. Values are copied through a short temporary, so
      // no widening occurs.
      int i1 = 0;
      int i2 = 0;
      short work = 0;

      for (i1 = 0; i1 < data_num - 1; i1++)
      {
        for (i2 = i1 + 1; i2 < data_num; i2++)
        {
          if (!fg1)
          {
            if (dt1[i1][0] > dt1[i2][0])
            {
              continue;
            }
          }
          else
          {
            if (dt1[i1][0] < dt1[i2][0])
            {
              continue;
            }
          }

          for (int i = 0; i < data_param; i++)
          {
            work = dt1[i1][i];
            dt1[i1][i] = dt1[i2][i];
            dt1[i2][i] = work;
          }
        }
      }
    }

    /// <summary>
    /// short型(1次元)のソートを行う
    /// </summary>
    /// <param name="dt1"></param>
    /// <param name="data_num"></param>
    /// <param name="fg1"></param>
    public static void GetSort(ref short[] dt1, int data_num, bool fg1)
    {

      // The same exchange on single values over the first data_num elements: fg1 false ends
      // descending, fg1 true ascending. For example, {2,5,1} with false becomes {5,2,1}.
      int i1 = 0;
      int i2 = 0;
      short work = 0;

      for (i1 = 0; i1 < data_num - 1; i1++)
      {
        for (i2 = i1 + 1; i2 < data_num; i2++)
        {
          if (!fg1)
          {
            if (dt1[i1] > dt1[i2])
            {
              continue;
            }
          }
          else
          {
            if (dt1[i1] < dt1[i2])
            {
              continue;
            }
          }

          work = dt1[i1];
          dt1[i1] = dt1[i2];
          dt1[i2] = work;
        }
      }
    }

		/// <summary>
    /// int型(1次元)の配列を昇順降順にソートする
		/// </summary>
		public static void GetSort(ref int[] hArr, bool hIsUp)
		{
			// Sorts the whole array. The inner loop walks j downward from the end. hIsUp true
			// leaves the smallest remaining value at each i, so {3,1,2} becomes {1,2,3}; false
			// leaves the largest. Equal values are swapped as well, and a null array throws on
			// Length.
			int aLen = hArr.Length;
			int i1 = 0;//temp用

      for (int i = 0; i < aLen - 1; i++)
      {
        for (int j = aLen - 1; j > i; j--)
        {
					if (hIsUp) {
						if (hArr[i] < hArr[j]) {
              continue;
            }
					}
					else
					{
						if (hArr[i] > hArr[j])
						{
              continue;
            }
					}
          
          i1 = hArr[i];
          hArr[i] = hArr[j];
          hArr[j] = i1;

        }
      }
    }
    //******************************************************************//
    //チェッカー・修正加算・GETまわり
    //******************************************************************//
    
    /// <summary>
    /// 多値カウンター用数値加算・常駐最大値超えないように値チェックしながら加算させる
    /// </summary>
    /// <param name="num">最大値を考慮して加算させる数値</param>
    /// <param name="add">最大値を考慮して加算させる数値</param>
    public static void AddCount(ref int num, int add)
    {
      // Saturating add. For a non-negative add, this test is true exactly when num + add would
      // exceed int.MaxValue. For example, num 2147483600 with add 100 is compared against
      // 2147483547, so num becomes int.MaxValue instead of wrapping negative.
      if (num > int.MaxValue - add)
      {
        num = int.MaxValue;
      }
      else
      {
        num = num + add;
      }
    }

    /// <summary>
    /// 範囲を超える値を返す為の加工（ループ用）
    /// </summary>
    /// <param name="val">float型</param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static float Range(float val, float min, float max)
    {
      // Wraps to the opposite bound instead of clamping, for cycling selections: with min 0 and
      // max 4, -1 becomes 4 and 5 becomes 0. It jumps only to the bound, so 7 also becomes 0, not
      // 2.
      if (val < min)
      {
        return max;
      }
      if (val > max)
      {
        return min;
      }
      return val;
    }
    /// <summary>
    /// 範囲を超える値を返す為の加工（ループ用）
    /// </summary>
    /// <param name="val">int型</param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static int Range(int val, int min, int max)
    {
      // Same wrap rule as the float overload, on int values.
      if (val < min)
      {
        return max;
      }
      if (val > max)
      {
        return min;
      }
      return val;
    }
    /// <summary>
    /// 範囲を超える値を返す為の加工（ループ用）
    /// </summary>
    /// <param name="val">short</param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static short Range(short val, short min, short max)
    {
      if (val < min)
      {
        return max;
      }
      if (val > max)
      {
        return min;
      }
      return val;
    }
    /// <summary>
    /// 範囲を超える値を返す為の加工（ループ用）
    /// </summary>
    /// <param name="val">ushort</param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static ushort Range(ushort val, ushort min, ushort max)
    {
      // For ushort, a value below min is only possible when min is above 0, since the type cannot
      // go negative.
      if (val < min)
      {
        return max;
      }
      if (val > max)
      {
        return min;
      }
      return val;
    }

    /// <summary>
    /// 範囲を超える値を返さないように加工（停止用）
    /// </summary>
    /// <param name="val"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns>float型</returns>
    public static float Clamp(float val, float min, float max)
    {
      // min is tested first, so if min > max, a value below min returns min and a value above both
      // returns max.
      if (val < min)
      {
        return min;
      }
      if (val > max)
      {
        return max;
      }
      return val;
    }
    /// <summary>
    /// Int型の範囲を超えているかチェック
    /// </summary>
    /// <param name="val">範囲を超えているかどうかチェックする値</param>
    /// <param name="min">最低値</param>
    /// <param name="max">最大値</param>
    /// <returns>最小値=min 最大値超え＝max それ以外＝val</returns>
    public static int Clamp(int val, int min, int max)
    {
      // Unlike Range, out-of-range values stop at the nearest bound: with 0..4, -1 gives 0 and 5
      // gives 4.
      if (val < min)
      {
        return min;
      }
      if (val > max)
      {
        return max;
      }
      return val;
    }
    /// <summary>
    /// short型の範囲を超えているかチェック
    /// </summary>
    /// <param name="val">範囲を超えているかどうかチェックする値</param>
    /// <param name="min">最低値</param>
    /// <param name="max">最大値</param>
    /// <returns>最小値=min 最大値超え＝max それ以外＝val</returns>
    public static short Clamp(short val, short min, short max)
    {
      if (val < min)
      {
        return min;
      }
      if (val > max)
      {
        return max;
      }
      return val;
    }

    /// <summary>
    /// ushort型の範囲を超えているかチェック
    /// </summary>
    /// <param name="val">範囲を超えているかどうかチェックする値</param>
    /// <param name="min">最低値</param>
    /// <param name="max">最大値</param>
    /// <returns>最小値=min 最大値超え＝max それ以外＝val</returns>
    public static ushort Clamp(ushort val, ushort min, ushort max)
    {
      if (val < min)
      {
        return min;
      }
      if (val > max)
      {
        return max;
      }
      return val;
    }


    /// <summary>
    /// 最小値　最大値から　算出する割合
    /// </summary>
    /// <param name="num"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static float GetPerRange(float num, float min, float max, bool type)
    {

      // Linear position of num between min and max. When max equals min, it returns 0 instead of
      // dividing. type true clamps the result to 0..1; with type false, values outside the range
      // give results below 0 or above 1.
      float work = max - min;
      float per = 0;

      if (work == 0)
      {
        //0除算
        return 0;
      }

      // Example: 75 in 50..100 gives 25 / 50 = 0.5, and 125 gives 1.5 unless type clamps it to 1.
      per = (num - min) / work;

      if (type == true)
      {
        if (per > 1)
        {
          return 1;
        }
        else if (per < 0)
        {
          return 0;
        }
      }

      return per;

    }
    //short置き換え
    public static short GetPerConv(short num, short min, short max, short r_min, short r_max, bool type)
    {

      // Maps num from min..max onto r_min..r_max through GetPerRange; for example, 75 in 50..100
      // mapped onto 0..200 gives 100. The scaled part is truncated toward zero before r_min is
      // added, and the sum is cast back to short.
      float per = GetPerRange(num, min, max, type);

      float work = r_max - r_min;
      short n_num = (short)((short)(work * per) + r_min);

      return n_num;

    }

    /// <summary>
    /// int計算
    /// </summary>
    /// <param name="num"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <param name="r_min"></param>
    /// <param name="r_max"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int GetPerConv(int num, int min, int max, int r_min, int r_max, bool type)
    {

      // Same mapping as the short overload. The fractional part of (r_max - r_min) * per is
      // dropped, so per 0.33 over 0..10 gives 3.
      float per = GetPerRange(num, min, max, type);


      float work = r_max - r_min;
      int n_num = (int)(work * per) + r_min;

      return n_num;

    }

    /// <summary>
    /// 値を指定した範囲の中でループさせる
    /// </summary>
    /// <param name="val">ループさせる値</param>
    /// <param name="length">ループさせる範囲</param>
    /// <returns>n/length繰り返し数引いた値</returns>
    public static int Repeat(int val, int length)
    {
      // Wraps val into 0..length-1 for negative values too, unlike the % operator. For
      // non-negative val, 7 with length 5 gives 7 - 1*5 = 2. For negative val, length-1 is
      // subtracted first so the truncating cast rounds down. For example, -1 gives (int)(-5/5) =
      // -1, so -1 + 5 = 4; -6 gives (int)(-10/5) = -2, so -6 + 10 = 4. length must be positive.
      return (val < 0)?
            (val - (int)(((float)(val - (length - 1))) / length) * length) : 
            (val - (int)(((float)val                  ) / length) * length);
    }
    //******************************************************************//
    //デバックまわり
    //******************************************************************//

    /// <summary>
    /// Printf
    /// </summary>
    /// <param name="s"></param>
    /// <param name="args"></param>
    public static void Printf(string s, params object[] args)
    {
      // Replaces "{0}", "{1}", ... in index order with each argument's ToString. Text inserted for
      // an earlier argument can be rewritten by a later pass, for example when args[0] is "{1}". A
      // null argument throws on ToString, and no format specifiers or brace escapes are handled,
      // unlike string.Format.
      for (int i = 0; i < args.Length; i++)
      {
        s = s.Replace("{" + i.ToString() + "}", args[i].ToString());
      }
      DebugLog(s);
    }
    
    //******************************************************************//
    //"Local Data Write","Local Data Save","Local Data Load"
    //******************************************************************//
    

    /// <summary>
    /// ローカルデータをセーブ(一般用)
    /// </summary>
    public static void LocalDataWrite()
    {
      // PlayerPrefs setters change values in memory; this call writes them to storage right away
      // instead of waiting for the application to quit.
      PlayerPrefs.Save();
    }
		/// <summary>
    /// キーで指定したローカルデータを削除
    /// </summary>
    /// <param name="name">削除するローカルの名前</param>
    public static void LocalDataDelete(string name)
    {
      PlayerPrefs.DeleteKey(name);
    }
    /// <summary>
    /// ローカルにstring型をつかい保存する
    /// </summary>
    /// <param name="name">登録するローカルの名前</param>
		/// <param name="data">保存するデータ</param>
		public static void LocalDataSaveString(string name, string data)
    {
      PlayerPrefs.SetString(name, data);
    }
    /// <summary>
    /// ローカルからstring型をつかい呼び出す
    /// </summary>
    /// <param name="name">呼び出すローカルの名前</param>
		/// <returns>取得したデータ</returns>
		public static string LocalDataLoadString(string name)
    {
      return PlayerPrefs.GetString(name);
    }

    /// <summary>
    /// ローカルにint型をつかい保存する
    /// </summary>
    /// <param name="name">登録するローカルの名前</param>
		/// <param name="data">保存するデータ</param>
		public static void LocalDataSaveInt(string name, int data)
    {
      PlayerPrefs.SetInt(name, data);
    }
    /// <summary>
    /// ローカルからint型をつかい呼び出す
    /// </summary>
    /// <param name="name">呼び出すローカルの名前</param>
		/// <returns>取得したデータ</returns>
		public static int LocalDataLoadInt(string name)
    {
      // A key that was never saved loads as 0.
      return PlayerPrefs.GetInt(name);
    }

    /// <summary>
    /// ローカルからint型をつかい呼び出す
    /// </summary>
    /// <param name="name">呼び出すローカルの名前</param>
		/// <param name="def">呼び出すローカルデータがない時の初期値</param>
		/// <returns>取得したデータ</returns>
		public static int LocalDataLoadInt(string name, int def)
    {
      // def is returned only when the key is absent, not when it holds 0.
      return PlayerPrefs.GetInt(name, def);
    }

    /// <summary>
    /// ローカルにbool型をつかい保存する
    /// </summary>
    /// <param name="name">登録するローカルの名前</param>
		/// <param name="data">保存するデータ</param>
		public static void LocalDataSaveBool(string name, bool data)
    {
      // Booleans are stored as int 1 or 0 in the same key space as LocalDataSaveInt, so
      // LocalDataLoadInt on that key returns 1 or 0.
      int num = 0;
      if (data)
      {
        num = 1;
      }
      PlayerPrefs.SetInt(name, num);
    }
    /// <summary>
    /// ローカルからbool型をつかい呼び出す
    /// </summary>
    /// <param name="name">呼び出すローカルの名前</param>
		/// <returns>取得したデータ</returns>
		public static bool LocalDataLoadBool(string name)
    {
      bool ret = false;
      // Any non-zero int counts as true, and a missing key reads as 0, so false.
      int num = PlayerPrefs.GetInt(name);
      if (num != 0)
      {
        ret = true;
      }
      return ret;
    }



    /// <summary>
    /// gMENU
    /// </summary>
    /// <returns></returns>
    public static ComGMenu GetGMenuAdr()
    {
      return m_ComGMenu;
    }
    /// <summary>
    /// gMENU
    /// </summary>
    /// <param name="adr"></param>
    public static void SetGMenuAdr(ComGMenu adr)
    {
      m_ComGMenu = adr;
    }
    /// <summary>
    /// TouchInputアドレス保持
    /// </summary>
    public static void SetTouchInput( TouchInput hInput )
    {
      m_RefTouch = hInput;
    }
    
    // flashResourceManager

    public static void SetFlashResourceManager( FlashResourceManager hFlaResMgr )
    {
      m_RefFlaResMgr = hFlaResMgr;
    }
    
    public static FlashResourceManager RefFlashResourceManager()
    {
      return m_RefFlaResMgr;
    }
    /// <summary>
    /// TouchInputアドレス取得
    /// </summary>
    /// <returns></returns>
    public static TouchInput GetTouchInput()
    {
      return m_RefTouch;
    }

    /// <summary>
    /// 画面タッチ入力回数カウント取得
    /// </summary>
    /// <returns></returns>
    public static int GetCntTouchStart()
    {
      // All touch helpers assume SetTouchInput has registered a TouchInput. With none,
      // GetTouchInput() returns null and the call throws NullReferenceException.
      return GetTouchInput().GetCntTouchStart();
    }
    /// <summary>
    /// タッチ取得
    /// </summary>
    /// <returns></returns>
    public static bool GetTouch()
    {
      // Only a state value of exactly 1 counts as touched; any other value returns false.
      if (GetTouchInput().GetTouch() != 1)
      {
        return false;
      }
      return true;

    }
    /// <summary>
    /// タッチ取得（ﾄﾘｶﾞｰ）
    /// </summary>
    /// <returns></returns>
    public static bool GetTrg()
    {
      // Trigger version of the same rule: only exactly 1 from GetTrig counts.
      if (GetTouchInput().GetTrig() != 1)
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// ドラッグ時
    /// </summary>
    /// <returns></returns>
    public static bool GetDrag()
    {
      // Any positive drag value counts as dragging, unlike the equality-with-1 tests above.
      if (GetTouchInput().GetDrag() > 0)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// タッチ取得（ﾄﾘｶﾞｰ）
    /// </summary>
    /// <returns></returns>
    public static bool ChkTouch(bool trg)
    {
      // Chooses at run time between the trigger test, when trg is true, and the held-touch test
      // otherwise, matching GetTrg or GetTouch.
      if (trg)
      {
        if (GetTouchInput().GetTrig() != 1)
        {
          return false;
        }
      }
      else
      {
        if (GetTouchInput().GetTouch() != 1)
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// 座標と、トリガーかどうかを取得
    /// </summary>
    /// <returns></returns>
    public static bool GetTouchPos2d(out short x1, out short y1, bool trg)
    {
      // The coordinates are written before the state test, so x1 and y1 hold the converted
      // position even when this returns false.
      GetTouchPos2d(out x1, out y1);
      
      if (trg)
      {
        if (GetTouchInput().GetTrig() != 1)
        {
          return false;
        }
      }
      else
      {
        if (GetTouchInput().GetTouch() != 1)
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// タッチ座標を２D用に変換
    /// </summary>
    /// <param name="x1">変換したX値</param>
    /// <param name="y1">変換したY値</param>
    public static void GetTouchPos2d(out short x1, out short y1)
    {
      // Converts a screen touch to virtual 800x480 coordinates. It flips y, because the input
      // origin is at the bottom while GUI space starts at the top, then removes the offset and
      // divides by the scale. Example on 1024x768 (y offset 77, scale 1.28): a touch at (512, 384)
      // flips to y 384 and becomes (400, 239).
      Vector2 ipt = GetTouchInput().GetPosition();
      ipt.y = Screen.height - ipt.y;
      
			ipt.x = (ipt.x - m_ResolPosOffset.x) / m_ResolScaleRatio;
			ipt.y = (ipt.y - m_ResolPosOffset.y) / m_ResolScaleRatio;
			
      // The casts truncate toward zero, so a point less than one virtual pixel outside the left or
      // top edge reads as 0.
      x1 = (short)(ipt.x);
      y1 = (short)(ipt.y);
    }


    /// <summary>
    /// ドラッグ座標を２D用に変換
    /// </summary>
    /// <param name="x1">変換したX値</param>
    /// <param name="y1">変換したY値</param>
    public static bool GetDragEdPos2d(out short x1, out short y1)
    {
      // Same conversion for the drag end point, with three differences. The offset is subtracted
      // only on an axis that has one, and the result is clamped to 0..m_ScreenWidth/m_ScreenHeight
      // in real pixels before scaling. Division is skipped while the scale is still 0. The return
      // value is the drag state, read after the coordinates are written.
      Vector2 ipt = GetTouchInput().GetDragEd();
      ipt.y = Screen.height - ipt.y;
      
      if( m_ResolPosOffset.x > 0 ) {
        ipt.x -= m_ResolPosOffset.x;
        // With an x offset of 60, a drag ending at real x 30 becomes -30 here and is clamped to 0.
        ipt.x = Clamp( ipt.x, 0, m_ScreenWidth );
      }
      
      if( m_ResolPosOffset.y > 0 ) {
				ipt.y -= m_ResolPosOffset.y;
        ipt.y = Clamp( ipt.y, 0, m_ScreenHeight );
      }
			if( m_ResolScaleRatio != 0 ) {
				ipt.x /= m_ResolScaleRatio;
				ipt.y /= m_ResolScaleRatio;
			}
			
      x1 = (short)(ipt.x);
      y1 = (short)(ipt.y);

      if (GetTouchInput().GetDrag() > 0) {
        return true;
      }

      return false;
    }
    
    /// <summary>
    /// プレイヤビューにおけるマウスポジションを取得し、２D解像度に対応した値に変換します。
    /// </summary>
    /// <param name="x1">変換したX値</param>
    /// <param name="y1">変換したY値</param>
    public static void GetMousePos2d(out short x1, out short y1)
    {
      Vector2 ipt;
      
      // Mouse variant of the drag conversion. It flips y with the cached m_ScreenHeight from the
      // last SetupResolutionFor2D rather than Screen.height. The two agree unless the screen size
      // changed without UpdateResolutionFor2D.
      ipt.x = Input.mousePosition.x;
			ipt.y = m_ScreenHeight - Input.mousePosition.y;
			
			if( m_ResolPosOffset.x > 0 ) {
				ipt.x -= m_ResolPosOffset.x;
				ipt.x = Clamp( ipt.x, 0, m_ScreenWidth );
			}
			
			if( m_ResolPosOffset.y > 0 ) {
				ipt.y -= m_ResolPosOffset.y;
				ipt.y = Clamp( ipt.y, 0, m_ScreenHeight );
			}
			if( m_ResolScaleRatio != 0 ) {
				ipt.x /= m_ResolScaleRatio;
				ipt.y /= m_ResolScaleRatio;
			}
			
			x1 = (short)(ipt.x);
      y1 = (short)(ipt.y);
    }
    
    /// <summary>
    /// マウス位置が指定した矩形に含まれているかどうかを判定する
    /// </summary>
    /// <param name="hRect"></param>
    /// <returns></returns>
    public static bool IsRectInsideMousePos2d( Rect hRect )
    {
      short aMouseX = 0;
      short aMouseY = 0;
      
      // hRect is taken in virtual 800x480 coordinates with y growing downward, the same space
      // GetMousePos2d returns.
      GetMousePos2d(out aMouseX, out aMouseY);
      
      Vector2 aPos;
      aPos.x = aMouseX;
      aPos.y = aMouseY;
      
      return hRect.Contains(aPos);
    }

    /// <summary>
    /// UnityResourcesクラスのアドレスを保持
    /// </summary>
    /// <param name="hUnityResources">UnityResourcesクラスデータ</param>
    public static void SetResources( UnityResources hUnityResources )
    {
      m_RefUnityResources = hUnityResources;
    }

    /// <summary>
    /// UnityResourcesクラスのアドレスを返す
    /// </summary>
    /// <returns>UnityResourcesクラスデータ</returns>
    public static UnityResources GetResources()
    {
      return m_RefUnityResources;
    }
		//comUpdate関連と定義
		/// <summary>
		/// comUpdateがstartupから動いているかを返す
		/// </summary>
		public static bool CheckRunFromStartup()
		{
			return m_IsRunFromStartup;
		}


		public static void SetFPS(float fps)
		{
			m_FPS = fps;
		}

		public static float GetFPS()
		{
			return m_FPS;
		}

    /// <summary>
    /// 現在の時間取得
    /// </summary>
    public static void GetDayAndTimeNow(ref int day, ref int time)
    {
      // Packs the local date and time into decimal fields. day is MMDD, so March 7 gives 307; time
      // is HHMMSS, so 14:05:09 gives 140509. No year is included, so values compare in order only
      // within one calendar year.
      day = DateTime.Now.Month * 100;
      day = day + DateTime.Now.Day;

      time = DateTime.Now.Hour * 10000;
      time = time + DateTime.Now.Minute * 100;
      time = time + DateTime.Now.Second;
    }
    public static int GetTimeNow()
    {
      int time = 0;

      // Same HHMMSS packing. For example, 09:30:00 gives 93000, so the leading zero is lost when
      // the number is printed.
      time = DateTime.Now.Hour * 10000;
      time += DateTime.Now.Minute * 100;
      time += DateTime.Now.Second;
      return time;
    }

    public static DateTime FromUnixTime(long unixTime)
    {
      // Adds unixTime seconds to the UTC origin and converts to the device's time zone, so the
      // same timestamp shows different clock times on devices in different zones.
      return m_UnixEpoch.AddSeconds(unixTime).ToLocalTime();
    }

		public static string GetDateString(int hDate)
    {
      // The date helpers take int seconds, which the long parameter accepts implicitly. In these
      // patterns, "/" and ":" are the current culture's date and time separators.
      return FromUnixTime(hDate).ToString("yy/MM/dd HH:mm");
    }

		public static string GetDateStringYYMMDD(int hDate)
    {
      return FromUnixTime(hDate).ToString("yy/MM/dd");
    }

		public static string GetDateStringYYYYMMDD(int hDate)
    {
      return FromUnixTime(hDate).ToString("yyyy/MM/dd");
    }

		public static string GetDateStringHHmm(int hDate)
    {
      return FromUnixTime(hDate).ToString("HH:mm");
    }

		public static string GetDateStringMMddHHmm(int hDate)
    {
      return FromUnixTime(hDate).ToString("MM/dd HH:mm");
    }

    public static int GetHalfWidthKanaNum(string hStr)
    {
      // Counts characters in two ranges: printable ASCII from "!" to "~", which leaves out the
      // space character, and halfwidth katakana from "｡" to "ﾟ". For example, "ab1ｱ漢" gives 4.
      string aPattern = @"[!-~｡-ﾟ]";
      System.Text.RegularExpressions.Regex aRegex = new System.Text.RegularExpressions.Regex(aPattern);
      return aRegex.Matches(hStr).Count;
    }

    public static int GetAllWidthKanaNum(string hStr)
    {
      // Everything not matched counts as full width, including spaces and each half of a surrogate
      // pair. For example, "ab漢字" gives 2 and "a b" gives 1.
      return hStr.Length - GetHalfWidthKanaNum(hStr);
    }

		public static string GetDayOfWeekString(int hDate)
    {
      DateTime aDateTime = FromUnixTime(hDate);
      string aString = string.Empty;
			
      // Sunday maps to MSG_DAY_OF_WEEK_1 through Saturday to MSG_DAY_OF_WEEK_7, and the weekday is
      // taken in local time. A MessageLoader must have been registered through SetMessageLoader.
      switch (aDateTime.DayOfWeek) {
      case DayOfWeek.Sunday:
        aString = GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_DAY_OF_WEEK_1);
        break;
      case DayOfWeek.Monday:
        aString = GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_DAY_OF_WEEK_2);
        break;
      case DayOfWeek.Tuesday:
        aString = GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_DAY_OF_WEEK_3);
        break;
      case DayOfWeek.Wednesday:
        aString = GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_DAY_OF_WEEK_4);
        break;
      case DayOfWeek.Thursday:
        aString = GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_DAY_OF_WEEK_5);
        break;
      case DayOfWeek.Friday:
        aString = GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_DAY_OF_WEEK_6);
        break;
      case DayOfWeek.Saturday:
        aString = GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_DAY_OF_WEEK_7);
        break;
      }

      return aString;
    }

    public static string ConvUtf8ToMs932(string src)
    {
      // Round-trips the string through code page 932: the UTF-8 bytes are converted to 932 bytes
      // and decoded back. Characters that 932 cannot represent come back as the encoding's
      // fallback characters, and the rest come back unchanged.
      System.Text.Encoding utf8 = System.Text.Encoding.UTF8;
      byte[] temp = utf8.GetBytes(System.Convert.ToString(src));
      System.Text.Encoding ms932 = System.Text.Encoding.GetEncoding(932);
      byte[] ms932_temp = System.Text.Encoding.Convert(utf8, ms932, temp);
      char[] ms932_out = new char[ms932.GetCharCount(ms932_temp, 0, ms932_temp.Length)];

      ms932.GetChars(ms932_temp, 0, ms932_temp.Length, ms932_out, 0);

      return new string(ms932_out);
    }
    /// <summary>
    /// 文字列をBase64形式に変換する
    /// </summary>
    public static String ConvUtf8ToBase64(String src)
    {
      // For example, "abc" becomes "YWJj". Non-ASCII characters are first encoded as several UTF-8
      // bytes, so the output is longer than the character count suggests.
      System.Text.Encoding enc = System.Text.Encoding.UTF8;

      // Byte型配列をBase64に変換
      return System.Convert.ToBase64String(enc.GetBytes(src));
    }

    /// <summary>
    /// ComUpdate登録
    /// </summary>
    public static void SetComUpdate(ComUpdate update)
    {
      m_ComUpdate = update;
    }
    /// <summary>
    /// ComUpdate取得
    /// </summary>
    public static ComUpdate GetComUpdate()
    {
      return m_ComUpdate;
    }

    /// <summary>
    /// comNetを設定
    /// </summary>
    public static void SetComNetMain(ComNetMain net)
    {
      m_ComNetMain = net;
    }
    /// <summary>
    /// comNetを返す
    /// </summary>
    /// <returns></returns>
    public static ComNetMain GetComNet()
    {
      return m_ComNetMain;
    }

    /// <summary>
    /// mainControllerを返す
    /// </summary>
    /// <returns></returns>
    public static MainController GetMainController()
    {
      return m_MainController;
    }
    /// <summary>
    /// mainControllerを設定
    /// </summary>
    /// <param name="adr"></param>
    public static void SetMainController(MainController adr)
    {
      m_MainController = adr;
    }

    public static ComSound GetComSound()
    {
      // Reaches the sound component through the registered ComUpdate, so SetComUpdate must have
      // run first.
      return m_ComUpdate.ComUpdateGetComSound();
    }

    /// <summary>
    /// FlashUIクラスのアドレスを登録
    /// </summary>
    public static void SetFlashUI(FlashUI hFlaUI)
    {
      m_RefFlashUI = hFlaUI;
    }

    /// <summary>
    /// FlashUIクラスのアドレスを返す
    /// </summary>
    /// <returns></returns>
    public static FlashUI RefFlashUI()
    {
      return m_RefFlashUI;
    }

    /// <summary>
    /// MessageLoaderクラスのアドレスを設定
    /// </summary>
    public static void SetMessageLoader(MessageLoader hMsgLoader)
    {
      m_RefMsgLoader = hMsgLoader;
    }

    /// <summary>
    /// MessageLoaderクラスのアドレスを返す
    /// </summary>
    /// <returns></returns>
    public static MessageLoader GetMessageLoader()
    {
      return m_RefMsgLoader;
    }

    /// <summary>
    /// /桁取得
    /// </summary>
    /// <param name="hScore"></param>
    /// <param name="digitMax"></param>
    /// <returns></returns>
    public static int[] GetDigitVal(int hScore, int digitMax)
    {

      // Returns the decimal digits of hScore least significant first, with -1 in unused high
      // places. aRet[0] is the ones digit and aRet[1] the tens digit, matching NumberDigit.LOW and
      // HIGH. aDigitMax counts digits without the minus sign.
      int aDigitMax = (hScore >= 0)?hScore.ToString().Length:hScore.ToString().Length - 1;
      int[] aRet = new int[digitMax];

      int i = 0, j = 0;
      float[] eval = new float[digitMax];

      // subVal is the number of leading places with no digit. Trace for 42 with digitMax 4:
      // aDigitMax is 2 and subVal is 2. At i 0, j is 3 and 42 % 100 / 10 = 4.2, truncated into
      // aRet[1] = 4. At i 1, j is 2 and 42 % 10 / 1 = 2, giving aRet[0] = 2. At i 2 and 3, j is
      // below 2, so aRet[2] and aRet[3] become -1. The result is {2, 4, -1, -1}.
      int subVal = digitMax - aDigitMax;

      for (i = 0; i < digitMax; i++)
      {
        j = eval.Length - 1 - i;
        eval[j] = hScore % Mathf.Pow(10f, (aDigitMax - i)) / Mathf.Pow(10, (aDigitMax - 1 - i));
        if (eval[j] < 0f)
        {
          // A negative hScore gives negative remainders, so the sign is dropped here; -42 yields
          // the same digits as 42.
          eval[j] = eval[j] * -1f;
        }

        if (j < subVal)
        {
          eval[j] = -1f;
          aRet[i] = (int)eval[j];
        }
        else
        {
          aRet[j - subVal] = (int)eval[j];
        }
      }
      return aRet;
    }
    

    public static MsgEnumData.eMsgNum GetMessageIdFromString(string strMsgId)
    {
      // A null string and an unknown name both fall back to COM_ARG, so callers cannot tell them
      // apart by the return value. Enum.IsDefined with a string matches member names exactly and
      // case-sensitively, so a numeric string is not accepted.
      if (strMsgId == null)
      {
        DebugLogWarning( "MsgID文字列がnull." );
        return MsgEnumData.eMsgNum.COM_ARG;
      }

      System.Type aType = typeof(MsgEnumData.eMsgNum);
      if (System.Enum.IsDefined(aType, strMsgId) == true)
      {
        return (MsgEnumData.eMsgNum)System.Enum.Parse(aType, strMsgId);
      }

      return MsgEnumData.eMsgNum.COM_ARG;
    }

    public static void SetFramePer(int hFrameRate)
    {
      // Integer division: 30 gives 2 and 60 gives 1. A rate of 45 also gives 1 because the
      // remainder is dropped; rates above 60 give 0, and 0 throws DivideByZeroException.
      m_FramePer = (ushort)(60/ hFrameRate);
    }

    public static ushort GetFramePer()
    {
      return m_FramePer;
    }

		public static int GetAlign4(int val)
		{
			// Rounds up to the next multiple of 4 by adding 3 and clearing the two low bits, so 5
			// gives 8 and 8 stays 8.
			return (val + 3) & ~3;
		}
		
		//画面全体解像度
		public static int ScreenWidth {
			// Assigning these changes the clamp bounds and the mouse y flip used by the
			// converters, but does not recompute ratios or offsets. The next SetupResolutionFor2D
			// overwrites both values from Screen.
			get { return m_ScreenWidth; }
			set { m_ScreenWidth = value; }
		}
		public static int ScreenHeight {
			get { return m_ScreenHeight; }
			set { m_ScreenHeight = value; }
		}
		
		public static ScoreSpriteManager ScrSprMgr {
			get { return m_RefScoreSpriteManager; }
			set { m_RefScoreSpriteManager = value; }
		}
		
    //******************************************************************//

    //HSP連携用処理

    //******************************************************************//

    /// <summary>
    /// HSPとのLogin連携
    /// </summary>
    public static void SetHspLogin()
    {
      // Mobile
      if (!CheckWebPlayer())
      {
        // Each HSP and header method forwards to the registered MainController except in web
        // player builds. SetMainController must have run, or the call throws
        // NullReferenceException.
        m_MainController.SetHspLogin( false );// 電波チェックを追加
      }
    }

    /// <summary>
    /// HSPとのLogout連携
    /// </summary>
    public static void SetHspLogout()
    {
      // Mobile
      if (!CheckWebPlayer())
      {
        m_MainController.SetHspLogout();
      }
    }

    /// <summary>
    /// HSPとのsuspend連携
    /// </summary>
    public static void SetHspSuspend()
    {
      // Mobile
      if (!CheckWebPlayer())
      {
        m_MainController.SetHspSuspend();
      }
    }

    /// <summary>
    /// Header非表示連携
    /// </summary>
    public static void SetHideHeader()
    {
      // Mobile
      if (!CheckWebPlayer())
      {
        m_MainController.SetHideHeader();
      }
    }

    /// <summary>
    /// Header表示連携
    /// </summary>
    public static void SetShowHeader()
    {
      // Mobile
      if (!CheckWebPlayer())
      {
        m_MainController.SetShowHeader();
      }
    }

    /// <summary>
    /// HSPとの前のログイン時のチケットを取得
    /// </summary>
    public static void GetHspTicket()
    {
      // Mobile
      if (!CheckWebPlayer())
      {
        // Nothing is returned; the ticket from MainController is written into ComUser, just as
        // GetHspSno does with the sno.
        ComUser.ComUserSetSnoTicketId(m_MainController.GetTicket());//アーム返却額対応

      }
    }

    /// <summary>
    /// HSPのsnoを取得
    /// </summary>
    public static void GetHspSno()
    {
      // Mobile
      if (!CheckWebPlayer())
      {
        ComUser.ComUserSetSno(m_MainController.GetSno());
      }
    }

    /// <summary>
    /// HSPとのAuth連携
    /// </summary>
    public static void SetAuthLogin()
    {
      // Mobile
      if (!CheckWebPlayer())
      {
        m_MainController.SetAuthLogin();
      }
    }

    /// <summary>
    /// 課金完了時の通知
    /// </summary>
    public static void SetGpPayment(int no1)
    {
			// Mobile
			if (!CheckWebPlayer()) {
				m_MainController.SetGpPayment(no1);
			}
    }

    /// <summary>
    /// 暗号化
    /// </summary>
    /// <param name="st1"></param>
    /// <param name="pass"></param>
    /// <returns></returns>
    public static string SetEncryption(string st1, string pass)
    {
      //文字列をバイト型配列に変換する
      byte[] data = System.Text.Encoding.UTF8.GetBytes(st1);
      // XORs each UTF-8 byte of st1 with the password bytes in turn, cycling back to the first
      // after the last, and writes each result as two uppercase hex digits. i2 runs from 1 to
      // pwd.Length and is used minus one as the index. For example, "A" with pass "A" gives 0x41 ^
      // 0x41, so "00". pass must be non-empty, since with no bytes the else branch still reads
      // pwd[0].
      byte[] pwd = System.Text.Encoding.UTF8.GetBytes(pass);
      string st2 = string.Empty;

      int i1 = 0;
      int i2 = 0;

      for (i1 = 0; i1 < data.Length; i1++)
      {
        if (i2 < pwd.Length)
        {
          i2++;
        }
        else
        {
          i2 = 1;
        }

        data[i1] = (byte)(data[i1] ^ pwd[i2 - 1]);
        // The output is always twice as long as st1's UTF-8 byte count.
        st2 = st2 + data[i1].ToString("X2");
      }
      return st2;
    }

    /// <summary>
    /// 復号化
    /// </summary>
    /// <param name="st1"></param>
    /// <param name="pass"></param>
    /// <returns></returns>
    public static string SetDecode(string st1, string pass)
    {

      //文字列をバイト型配列に変換する

      byte[] pwd = System.Text.Encoding.UTF8.GetBytes(pass);
      byte num;
      byte[] MMM = new byte[1];
      string st2 = string.Empty;
      string s;

      int i1 = 0;
      int i2 = 0;

      // Reverses SetEncryption. It reads st1 two hex characters at a time, XORs each byte with the
      // same cycling password sequence, and decodes each byte as UTF-8 on its own. A trailing odd
      // character is ignored by the integer division, and a non-hex pair throws FormatException
      // from Convert.ToByte. For text whose bytes are all below 0x80, SetDecode(SetEncryption(s,
      // p), p) returns s.
      for (i1 = 0; i1 < st1.Length / 2; i1++)
      {
        if (i2 < pwd.Length)
        {
          i2++;
        }
        else
        {
          i2 = 1;
        }
        s = st1[i1 * 2].ToString();
        s = s + (st1[i1 * 2 + 1].ToString());
        num = System.Convert.ToByte(s, 16);
        MMM[0] = (byte)(num ^ pwd[i2 - 1]);
        st2 = st2 + (System.Text.Encoding.UTF8.GetString(MMM));
      }

      return st2;
    }

    /// <summary>
    /// 仕様Noの取得
    /// </summary>
    /// <returns>true=有効フラグ false=無効</returns>
    public static bool GetProgOpenNo(int no1)
    {
      // True if any bit of no1 is on in m_ProgOpenNo. With m_ProgOpenNo 0x0003,
      // PROG_OPEN_SHOW_SCREEN_TOUCH (0x0002) is true and PROG_OPEN_CLOSED_GAME_INVISIBLE_LOGO
      // (0x0004) is false. Several flags OR'ed together return true when at least one is on, not
      // only when all are. m_ProgOpenNo starts at 0, so every flag reads false until it is
      // assigned.
      if ((no1 & m_ProgOpenNo) != 0)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// gMenu導入チェック
    /// </summary>
    /// <returns></returns>
    public static bool ChkGMenu()
    {
      // All gMenu helpers call the ComGMenu registered through SetGMenuAdr without a null check.
      return m_ComGMenu.GetMenuUseFlg();
    }
    /// <summary>
    /// gMenu使用フラグのセット
    /// フラグがonで記入したシーンにしか移動しない
    /// </summary>
    public static void SetGMenuUse(bool fg1)
    {
      // ComGMenu.eScene.NONE is passed when no target scene is given.
      m_ComGMenu.SetUseSceneFlg( fg1, ComGMenu.eScene.NONE );
    }
    /// <summary>
    /// gMenu使用フラグのセット
    /// フラグがonで記入したシーンにしか移動しない
    /// </summary>
    public static void SetGMenuUse(bool fg1, ComGMenu.eScene scene)
    {
      m_ComGMenu.SetUseSceneFlg(fg1, scene);
    }
    
    /// <summary>
    /// gMenuのタブ操作無効チェック
    /// </summary>
    /// <returns></returns>
    public static bool ChkGMenuTabTouch()
    {
      return m_ComGMenu.ChkOpenTabTouch();
    }
    /// <summary>
    /// gMenuのカーソル操作無効チェック
    /// </summary>
    /// <returns></returns>
    public static bool ChkGMenuTabCorsor()
    {
      return m_ComGMenu.ChkOpenTabCursor();
    }
    /// <summary>
    /// gMenu終了チェック
    /// </summary>
    /// <returns></returns>
    public static bool ChkGMenuFinish()
    {
      return m_ComGMenu.ChkFinish();
    }
    /// <summary>
    /// gMenu遷移待ち
    /// </summary>
    /// <returns></returns>
    public static bool ChkGMenuNextSceneWait()
    {
      return m_ComGMenu.ChkNextSceneWait();
    }
    /// <summary>
    /// gMenu遷移のリクエスト
    /// </summary>
    public static void SetGMenuNextSceneReq()
    {
      //ComGMenuの処理を停止する
      m_ComGMenu.SetNextSceneReq();

      //シーン待避
      m_GMenuKeepScene = m_ComGMenu.GetNextScene();
    }
    
    /// <summary>
    /// gMenuシーン遷移情報取得
    /// </summary>
    /// <returns></returns>
    public static ComGMenu.eScene GetGMenuNextScene()
    {
      // This reads the current value on each call. SetGMenuNextSceneReq instead keeps a snapshot
      // in m_GMenuKeepScene, which does not change if ComGMenu later changes its next scene.
      return m_ComGMenu.GetNextScene();
    }

    
    /// <summary>
    /// gMenuステップ状況取得
    /// </summary>
    /// <returns></returns>
    public static int GetGMenuCntStep()
    {
      return m_ComGMenu.GetCntStep();
    }


    
    /// <summary>
    /// リリース前のテストのために、ゲームを閉鎖期間するメソッド
    /// </summary>
    public static bool IsClosedGame()
    {
      // Returns true once the local clock reaches the fixed cutoff built below, and stays true
      // afterwards. DateTime.CompareTo compares ticks only, so the cutoff is read as local time.
      Common.DebugLog( "Date : " + DateTime.Now );
      DateTime aDateTime = new DateTime( 2015, 4, 22, 15, 0, 0 );
      
      // CompareTo returns 0 at the exact cutoff, so the cutoff instant itself already counts as
      // closed.
      if( 0 <= DateTime.Now.CompareTo( aDateTime ) ) {
        return true;
      }
        
      return false;
    }

    //通信結果 全て正常
    public const int RESULT_ALL_OK = 0;

    /// <summary>
    /// GetDigitVal の桁数と取り出し位置（[LOW]が一の位、[HIGH]が十の位）
    /// </summary>
    public enum NumberDigit
    {
      /// <summary>
      /// LOW and HIGH are indexes into GetDigitVal's result, whose element 0 is the ones digit.
      /// </summary>
      LOW  = 0,
      HIGH = 1,
      YEAR = 4,
    }

    /// <summary>
    /// 共通GUISkin の customStyles 番号
    /// </summary>
    public enum UICUSTOM
    {
      /// <summary>
      /// The members take implicit values 0 through 5 in declaration order, so inserting or
      /// reordering one shifts every later customStyles index.
      /// </summary>
      ALPHA50,
      SM_WIN_CENTER,
      WINDOW_MIDDLE,
      WINDOW_END2,
      WINDOW_HAND2,
      WINDOW_OK,
    }

    /// <summary>
    /// GetProgOpenNo に渡す仕様No（カードのソート種別・カードリスト）
    /// </summary>
    public enum ePGOPND
    {
      /// <summary>
      /// These members alias PROG_OPEN_ bits. Cast them to int before passing them to
      /// GetProgOpenNo, which takes an int.
      /// </summary>
      eCARD_HAKKOU = PROG_OPEN_HEAVYARMOR,
      eCARD_VERUP  = PROG_OPEN_V2,
      eCARD_V2K    = PROG_OPEN_ASSIST,
      eCARD_LIST   = PROG_OPEN_GMENU_CARD_LIST,
    }
  }
}
