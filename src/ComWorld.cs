/*
 * ComWorld holds the static state shared by the world-selection flow: the previous, current and
 * next sequence, the network response objects, the button and 2D helpers, and the paging counters
 * of the information list. Initialize must run before the data is read. It creates the missing
 * helper objects, builds a placeholder login record with WORLD_MAX empty world entries, and resets
 * the selection and paging counters. OnDestroy sets all three sequences back to NONE, tears down
 * the 2D helper and drops several references. A screen change is requested by writing NextSeq
 * through SetNextSequence or SetNextSequenceUseFade, and the SetComUserData overloads copy user
 * identity and the off-season flag into nsCommon.ComUser.
 */
using UnityEngine;

public static class ComWorld
{
	//==========================================================================
	//定数定義
	//==========================================================================
	public const int ANNOUNCE_DISP_MAX = 5;	//アナウンス表示最大数
	/// <summary>
	/// Sizes the placeholder worldList built in Initialize; with the value 1 only index 0 exists
	/// there, so GetWorldStatusType may only be called with 0 until a server response replaces the
	/// login data.
	/// </summary>
	private const int WORLD_MAX = 1;			//表示ワールド最大数=ステージ数
	public const int INFOLIST_DISP_MAX = 5;	//インフォメーションリスト表示最大数
	
	
	//シーケンス定義
	public enum eSeq
	{
		NONE = 0,		//なし
		TITLE,			//タイトル
		PRIVILIX_LOGIN,		//NHNログイン
		
		WORLD_SEL,		//ワールドセレクト画面
		INPUT_USER_NAME,//ユーザネーム入力
		SEL_COUNTRY,	//国選択
		
		INFOMATION_LIST,//お知らせ一覧画面
		INFOMATION,		//お知らせ画面
		
		TO_STRONGHOLD,		//拠点の画面へ行くよ！
		
		/// <summary>
		/// Not a real sequence: with NONE at 0, eNUM comes out as 9, the count of the entries above
		/// it, as long as new entries are added before it.
		/// </summary>
		eNUM,
	};
	
	/// <summary>
	/// Set to true only by SetNextSequenceUseFade, or directly through UseFadeOutChangeSeq;
	/// SetNextSequence and Initialize clear it.
	/// </summary>
	private static bool				m_UseFadeOutChangeSeq = false;	//フェードアウトしてからのシーケンスチェンジを使うかどうかフラグ
	
	/// <summary>
	/// Only OnDestroy clears this flag; Initialize leaves it alone, so an error flagged before a
	/// re-initialize is still reported after it.
	/// </summary>
	private static bool				m_IsCriticalNetError = false;	//重大なネットエラーがあったかどうか
	private	static eSeq				m_PrevSeq = eSeq.NONE;			//以前のシーケンス
	private static eSeq				m_Seq = eSeq.NONE;				//シーケンス								
	private	static eSeq				m_NextSeq = eSeq.NONE;			//次のシーケンス							

	private static ButtonUI			m_ButtonUI;						//ボタンUIクラス
	private static nsWorldNet.WorldNetMain	m_RefNetMain;			//ネットワークメインクラスへの参照
	private static WorldSound		m_RefWorldSound;				//サウンドクラスへの参照
	private static ComWorld2d		m_Com2d;						//2Dクラス
	private static GUISkin			m_GuiSkin;						//GUIスキン
	private static string 			m_SelectWorldNetUrl	= string.Empty;
	private static int				m_SelectAnnounceInfoId = 0;		//選択したアナウンスId				
	private static int				m_SelectableWorldNum = 0;		//選択可ワールド数			
	public static int				m_InfoListTotal = 0;			//インフォメーションリスト全体の件数(ページング考慮で使った方が良い)
	public static int				m_InfoIndex = 0;				//インフォメーションリストで、選択したインフォメーションのリストにおけるインデックス(全体)
	/// <summary>
	/// Index of the five-entry block fetched from the server; for example the overall index 7 falls
	/// in block 1 at position 2, since 7 / 5 = 1 and 7 % 5 = 2.
	/// </summary>
	public static int				m_InfoListNetPageNo = 0;		//インフォメーションリストで取得した際の上限5件で分割された配列の参照するページNo(0〜)
	public static int				m_InfoListDispPageNo = 0;		//表示しているページNo(0〜)
		
	private static WorldInfomationData		m_WorldInfoData;		//ワールドインフォメーションデータ(XMLから抽出)

	private static nsWorldNet.WorldNetPrivilixLoginData			m_NetPrivilixLoginData;			//NHNログインのXMLから取った生データ
	private static nsWorldNet.WorldNetWorldLoginData		m_NetWorldLoginData;		//ワールドログインのXMLから取った生データ
	private static nsWorldNet.WorldNetRegisterUserData		m_NetRegistUserData;		//登録のXMLから取った生データ
	private static nsWorldNet.WorldNetMigration				m_NetMigrationData;			//マイグレーションのXMLから取った生データ
	private static nsWorldNet.WorldNetReqRegisterUserData	m_NetTmpSaveRegistUserData;	//ユーザー名入力のリクエスト用の生データ
	private static nsWorldNet.WorldNetInfomationList		m_NetInfomationList;
	private static nsWorldNet.WorldNetInfomation			m_NetInfomation;
	private static nsWorldNet.WorldNetCheckName				m_NetCheckName;
	private static nsWorldNet.WorldNetWarCondition			m_NetWarCondition;

	/// <summary>
	/// Runs once before the first use of any member; the assignments repeat the default null
	/// values, so its only visible effect is the debug log.
	/// </summary>
	static ComWorld()
	{
		//参照を明示的にnull代入
		m_Com2d = null;
		m_RefWorldSound = null;
		m_ButtonUI = null;
		m_NetTmpSaveRegistUserData = null;
		m_NetPrivilixLoginData = null;
		m_WorldInfoData = null;
		nsCommon.Common.DebugLog("constractor ComWorld");
	}

	//デストラクタ
	public static void OnDestroy()
	{
		// The chained assignments leave PrevSeq, Seq and NextSeq all at NONE.
		m_PrevSeq       = ComWorld.eSeq.NONE;
		m_Seq           = m_PrevSeq;
		m_NextSeq       = m_Seq;
		m_RefNetMain    = null;
		// The 2D helper gets its own OnDestroy before the reference is dropped, so a later
		// Initialize builds a fresh one.
		if (m_Com2d != null)
		{
			m_Com2d.OnDestroy();
			m_Com2d = null;
		}
		if (m_NetTmpSaveRegistUserData != null)
		{
			m_NetTmpSaveRegistUserData = null;
		}
		if (m_ButtonUI != null)
		{
			m_ButtonUI = null;
		}
		if (m_NetPrivilixLoginData != null)
		{
			if(m_NetPrivilixLoginData.worldList != null)
			{
				m_NetPrivilixLoginData.worldList = null;
			}
			m_NetPrivilixLoginData = null;
		}
		if (m_WorldInfoData != null)
		{
			m_WorldInfoData = null;
		}
		// The world login, registration, migration, information, name check and war condition
		// objects, together with GuiSkin, Sound and UseOldSeasonData, are left untouched here.
		m_IsCriticalNetError = false;
	}

	//初期化処理
	public static void Initialize()
	{
		// Each object is created only when null, so a second Initialize keeps the existing
		// instances, while the counters below are reset on every call.
		if (m_ButtonUI == null)
		{
			m_ButtonUI 			= new ButtonUI();
		}
		if (m_NetTmpSaveRegistUserData == null)
		{
			m_NetTmpSaveRegistUserData	= new nsWorldNet.WorldNetReqRegisterUserData();
		}
		if (m_NetPrivilixLoginData == null)
		{
			//NHNログインデータはサーバーからレスポンスがあったデータを保存するので、初期化する必要は無い
			m_NetPrivilixLoginData = new nsWorldNet.WorldNetPrivilixLoginData();
			// The placeholder gets an empty suspension reason and WORLD_MAX default world entries,
			// so code that indexes worldList before any server response still finds objects to
			// read.
			m_NetPrivilixLoginData.accountSuspensionReason = string.Empty;
			if(m_NetPrivilixLoginData.worldList == null)
			{
				m_NetPrivilixLoginData.worldList = new nsWorldNet.WorldNetWorldData[ComWorld.WORLD_MAX]; 
				for(int i=0; i<ComWorld.WORLD_MAX; i++)
				{
					m_NetPrivilixLoginData.worldList[i] 	= new nsWorldNet.WorldNetWorldData();
				}
			}
		}
		if (m_WorldInfoData == null)
		{
			m_WorldInfoData	= new WorldInfomationData();
		}
		if (m_Com2d == null)
		{
			m_Com2d				= new ComWorld2d();
		}

		// These reset on every call, whether or not the objects above were reused, so a return to
		// this flow starts on the first information page with no selection.
		m_UseFadeOutChangeSeq	= false;
		m_SelectWorldNetUrl		= string.Empty;
		m_SelectAnnounceInfoId	= 0;
		m_SelectableWorldNum	= 0;
		m_InfoListTotal			= 0;
		m_InfoIndex				= 0;
		m_InfoListNetPageNo		= 0;
		m_InfoListDispPageNo	= 0;
	}
	

	//ボタンUI取得
	public static ButtonUI	Button{ get{ return m_ButtonUI;} }
	//NHNログインのXMLから取った生データへの参照
	public static nsWorldNet.WorldNetPrivilixLoginData NetPrivilixLoginData	{ get{ return m_NetPrivilixLoginData; } set{ m_NetPrivilixLoginData = value; }}
	//ワールドログインのXMLから取った生データへの参照
	public static nsWorldNet.WorldNetWorldLoginData NetWorldLoginData	{ get{ return m_NetWorldLoginData; } set{ m_NetWorldLoginData = value; }}
	//登録のXMLから取った生データへの参照
	public static nsWorldNet.WorldNetRegisterUserData NetRegistUserData	{ get{ return m_NetRegistUserData; } set{ m_NetRegistUserData = value; }}
	//マイグレーションのXMLから取った生データへの参照
	public static nsWorldNet.WorldNetMigration NetMigrationData	{ get{ return m_NetMigrationData; } set{ m_NetMigrationData = value; }}

	//ユーザー名入力のリクエスト用の生データへの参照
	public static nsWorldNet.WorldNetReqRegisterUserData TmpSaveRegistUserData	{ get{ return m_NetTmpSaveRegistUserData; } set{ m_NetTmpSaveRegistUserData = value; }}

	public static nsWorldNet.WorldNetInfomationList NetInfomationList	{ get{ return m_NetInfomationList; } set{ m_NetInfomationList = value; }}
	public static nsWorldNet.WorldNetInfomation NetInfomation			{ get{ return m_NetInfomation; } set{ m_NetInfomation = value; }}
	public static nsWorldNet.WorldNetCheckName NetCheckName				{ get{ return m_NetCheckName; } set{ m_NetCheckName = value; }}
	public static nsWorldNet.WorldNetWarCondition NetWarCondition		{ get{ return m_NetWarCondition; } set{ m_NetWarCondition = value; }}

	
	/// <summary>
	/// The setter accepts any value, including null, and replaces the instance that Initialize
	/// created.
	/// </summary>
	public static WorldInfomationData WldInfoData {get{ return m_WorldInfoData; } set{ m_WorldInfoData = value; } }
	//2Dクラスへの参照
	public static ComWorld2d Com2d				{ get{ return m_Com2d; } }
	//ネットワークメインクラスへの参照
	public static nsWorldNet.WorldNetMain NetMain { get{ return m_RefNetMain; } set{ m_RefNetMain = value; }}
	
	//前のシーケンスを取る
	public static eSeq PrevSeq			{ get{ return m_PrevSeq; } 			set{ m_PrevSeq = value; } }
	//現在のシーケンスを取る
	public static eSeq Seq				{ get{ return m_Seq; } 				set{ m_Seq = value; } }
	//次のシーケンスを取る
	public static eSeq NextSeq			{ get{ return m_NextSeq; } 			set{ m_NextSeq = value; } }

	//選択ワールド数			
	public static int SelectableWorldNum {		  
		get { return m_SelectableWorldNum; }
		set	{ m_SelectableWorldNum = value;	}
	}
	//選択ワールドのURL
	public static string SelectWorldNetUrl {
		get { return m_SelectWorldNetUrl; }
		set { m_SelectWorldNetUrl = value; }
	}
	//GUIスキン取得
	public static GUISkin GuiSkin	{ get{ return m_GuiSkin; } set{ m_GuiSkin = value; }}
	//選択したアナウンスId		  
	public static int SelectAnnounceInfoId {		  
		get { return m_SelectAnnounceInfoId; }
		set	{ m_SelectAnnounceInfoId = value;	}
	}


	//シーケンスを指定して遷移する
	public static void SetNextSequence(eSeq hNextSeq)
	{
		// Clearing the fade flag keeps a flag left by an earlier faded request from carrying over
		// to this plain change.
		m_NextSeq = hNextSeq;
		m_UseFadeOutChangeSeq = false;
	}
	
	//フェードアウトを使い、シーケンスを指定して遷移する
	public static void SetNextSequenceUseFade(eSeq hNextSeq)
	{
		// NextSeq and the flag are stored before the fade-out starts, so both are already in place
		// while the fade runs.
		m_NextSeq = hNextSeq;
		m_UseFadeOutChangeSeq = true;
		GUIFader.StartFadeOut();
	}
	
	//フェードアウトを使い、シーケンスを指定して遷移するかどうかを取る
	public static bool UseFadeOutChangeSeq
	{
		set { m_UseFadeOutChangeSeq = value; }
		get { return m_UseFadeOutChangeSeq; }
	}

	//選択したインフォメーション一覧のインデックス
	public static int InfoIndex
	{
		set { m_InfoIndex = value; }
		get { return m_InfoIndex; }
	}

	//インフォメーション一覧の総数
	public static int InfoListTotal
	{
		set { m_InfoListTotal = value; }
		get { return m_InfoListTotal; }
	}

	//選択したページ番号
	public static int InfoListNetPageNo
	{
		set { m_InfoListNetPageNo = value; }
		get { return m_InfoListNetPageNo; }
	}
	//リストで表示しているページ番号
	public static int InfoListDispPageNo
	{
		set { m_InfoListDispPageNo = value; }
		get { return m_InfoListDispPageNo; }
	}

	public static bool IsCriticalNetError
	{
		set { m_IsCriticalNetError = value; }
		get { return m_IsCriticalNetError; }
	}

	//ワールドステータスの取得(開催中かどうかが取れる)
	public static nsWorldNet.eWorldStatusType GetWorldStatusType(int hIndex)
	{
		// Casts the raw status of the chosen world entry; NetPrivilixLoginData must be non-null
		// and hIndex must lie within worldList, or the call throws.
		return (nsWorldNet.eWorldStatusType)m_NetPrivilixLoginData.worldList[hIndex].status;
	}

	//サウンドクラスへの参照
	public static WorldSound Sound							{ get{ return m_RefWorldSound; } set{ m_RefWorldSound = value; }}
	
	//-------------------------------------------------------------
	//	ComUserにアクセスするためのデータ設定
	//-------------------------------------------------------------
	public static void SetComUserData (int hUserId, string hUserName, short hCountry, int hStrongholdId, string hSessionId)
	{
		nsCommon.Common.DebugLog("SetComUserData");
		nsCommon.ComUser.ComUserSetUserId( hUserId );
		// The short country code is cast to eNationality with no range check, so an unknown code
		// becomes an unnamed enum value.
		nsCommon.ComUser.ComUserSetNationality( (nsCommon.eNationality)hCountry );
		nsCommon.ComUser.ComUserSetUserName( hUserName );
		nsCommon.ComUser.ComUserSetStrongholdId (hStrongholdId);
		nsCommon.ComUser.ComUserSetSessionId ( hSessionId );
	}

	public static void SetComUserData (int hUserId, string hUserName, short hCountry, int hStrongholdId, string hSessionId, short hStatus)
	{
		nsCommon.Common.DebugLog("SetComUserData");

		// Any nonzero status, such as 1 or -1, marks the off-season; only 0 counts as normal.
		if( hStatus == 0 )
		{
			//通常状態
			nsCommon.ComUser.ComUserSetSeasonOffFlg( false );
		}
		else
		{
			//オフシーズン
			nsCommon.ComUser.ComUserSetSeasonOffFlg( true );
		}

		nsCommon.ComUser.ComUserSetUserId( hUserId );
		nsCommon.ComUser.ComUserSetNationality( (nsCommon.eNationality)hCountry );
		nsCommon.ComUser.ComUserSetUserName( hUserName );
		nsCommon.ComUser.ComUserSetStrongholdId (hStrongholdId);
		nsCommon.ComUser.ComUserSetSessionId ( hSessionId );
	}
	public static void SetComUserData(nsWorldNet.WorldNetWorldLoginData hData)
	{
		nsCommon.Common.DebugLog("SetComUserData");

		// hData must not be null; worldStatus follows the same rule, so only 0 clears the
		// off-season flag.
		if( hData.worldStatus == 0 )
		{
			//通常状態
			nsCommon.ComUser.ComUserSetSeasonOffFlg( false );
		}
		else
		{
			//オフシーズン
			nsCommon.ComUser.ComUserSetSeasonOffFlg( true );
		}

		nsCommon.ComUser.ComUserSetUserId( hData.userId );
		nsCommon.ComUser.ComUserSetNationality( (nsCommon.eNationality)hData.country );
		nsCommon.ComUser.ComUserSetUserName( hData.userName );
		nsCommon.ComUser.ComUserSetStrongholdId (hData.strongholdId);
		nsCommon.ComUser.ComUserSetSessionId ( hData.sessionID );
	}
	public static void SetComUserData(nsWorldNet.WorldNetMigration hData)
	{
		nsCommon.Common.DebugLog("SetComUserData Migration");
		// Migration data carries no status, so the off-season flag is always cleared here.
		nsCommon.ComUser.ComUserSetSeasonOffFlg( false );
		nsCommon.ComUser.ComUserSetUserId( hData.userId );
		nsCommon.ComUser.ComUserSetNationality( (nsCommon.eNationality)hData.country );
		nsCommon.ComUser.ComUserSetUserName( hData.userName );
		nsCommon.ComUser.ComUserSetStrongholdId (hData.strongholdId);
		nsCommon.ComUser.ComUserSetSessionId ( hData.sessionID );
	}

	//============ オフシーズンやお知らせなどで使う ============//
	private	static bool						m_IsUseOldSeasonData;//通常データに戻ってきた場合に使用する
	//オフシーズン中に「戻る」を選択し、ワールドセレクトに戻ったときに、このフラグを参照しamfの送信先を判定する
	public static bool UseOldSeasonData
	{
		set { m_IsUseOldSeasonData = value; }
		get { return m_IsUseOldSeasonData; }
	}

	/// <summary>
	/// A plain holder whose fields start as null and 0; the instance created in Initialize stays
	/// empty until its fields are filled in.
	/// </summary>
	public class WorldInfomationData
	{
		public string					m_Title;				//お知らせのタイトル
		public string					m_Infomation;			//お知らせの本文
		public int						m_Date;					//日付(1)
	};
	//============ オフシーズンやお知らせなどで使う ============//
};
