/*
 * Runs the network side of battle matchmaking as a state machine driven once per frame. A caller
 * starts it with Battle2NetMatchingMainInitStart, calls Battle2NetMatchingMainContMain every frame
 * and reads back the eJoinStat it returns. Each call first updates the inherited request queue. It
 * then files at most one pending reply by request index, and only after that lets the current
 * state send a request, count down or advance. eList values index the two endpoint tables and the
 * m_AccessStep array together. Replies are unpacked into the static Battle2SettingMain team data,
 * or into the cached opponent arrays used by the selection screens.
 */
using nsCommon;
using nsNet;
using nsStronghold;

namespace nsBattle2
{
	/// <summary>
	/// 対戦マッチング
	/// </summary>
	public class Battle2NetMatchingMain : ComNet2Main
	{
		/// <summary>
		/// Both check values are loaded into m_NextAccessRestSec and counted down by
		/// Battle2Sub.GetSecFrameRate() on each call in Battle2NetMatchingMainContOtherWait, so
		/// their unit is whatever that function returns per frame. This value is picked when
		/// m_NextAccessTimes is 0, which every INIT state guarantees before its WAIT state begins.
		/// </summary>
		public const int ACCESS_CHK_START		= 1000;				// 次に対戦開始許可確認を行う間隔(START 1秒)
		/// <summary>
		/// Picked instead of ACCESS_CHK_START when the countdown reloads while m_NextAccessTimes is
		/// nonzero. Raising it lengthens each later wait before the WAIT state advances to its
		/// access state.
		/// </summary>
		public const int ACCESS_CHK_INTERVAL	= 3000;				// 次に対戦開始許可確認を行う間隔(3秒)
		public const int DB_ENEMY_DATA_LIST1	= 0;				// 今週の敵委員会取得データリスト番号
		public const int DB_ENEMY_DATA_LIST2	= 1;				// 先週の敵委員会取得データリスト番号
		public const int DB_ENEMY_DATA_LIST3	= 2;				// 先週の敵委員会取得データリスト番号
		/// <summary>
		/// One group per server opponent list. The copy code lays the groups out back to back in
		/// m_EnemyData, using the NUM sizes below as their lengths.
		/// </summary>
		public const int DB_ENEMY_DATA_LIST_NUM	= 3;				// 敵委員会リスト数
		/// <summary>
		/// Slots 0 to 5 of m_EnemyData hold this group. Battle2NetMatchingMainGetSelect1Access
		/// fills them from oppList1 and ignores any entries past the sixth.
		/// </summary>
		public const int DB_ENEMY_DATA_NUM1		= 6;				// 今週の敵委員会取得データ個数
		/// <summary>
		/// Slots 6 to 11 hold this group, filled from oppList2. The offset comes from a running
		/// write position, so changing NUM1 shifts this group and the one after it.
		/// </summary>
		public const int DB_ENEMY_DATA_NUM2		= 6;				// 先週の敵委員会取得データ個数
		/// <summary>
		/// Slots 12 to 20 hold this group, filled from oppList3. It is the largest group and the
		/// last one in the array.
		/// </summary>
		public const int DB_ENEMY_DATA_NUM3		= 9;				// おまかせ委員会取得データ個数
		/// <summary>
		/// 6 + 6 + 9 = 21 slots. This sizes m_EnemyData, so Battle2NetMatchingMainGetEnemyData
		/// accepts indexes 0 to 20 and throws on anything outside that range.
		/// </summary>
		public const int DB_ENEMY_DATA_NUM_ALL	= DB_ENEMY_DATA_NUM1+DB_ENEMY_DATA_NUM2+DB_ENEMY_DATA_NUM3;		// 取得データ最大数
		/// <summary>
		/// The arena groups use the same back-to-back layout as the normal ones. This group takes
		/// m_ArenaEnemyData slots 0 to 5 from oppList1.
		/// </summary>
		public const int DB_AR_ENEMY_DATA_NUM1	= 6;				// アリーナ自由対戦、ランキングバトル取得データ個数
		/// <summary>
		/// Slots 6 to 11 of m_ArenaEnemyData, filled from oppList2 of the arena list reply.
		/// </summary>
		public const int DB_AR_ENEMY_DATA_NUM2	= 6;				// アリーナチャレンジ上位10位取得データ個数
		/// <summary>
		/// Slots 12 to 17 of m_ArenaEnemyData, filled from oppList3 of the arena list reply.
		/// </summary>
		public const int DB_AR_ENEMY_DATA_NUM3	= 6;				// アリーナチャレンジ同クラス取得データ個数
		/// <summary>
		/// Slots 18 to 23 of m_ArenaEnemyData, filled from oppList4. Only the arena reply has a
		/// fourth list.
		/// </summary>
		public const int DB_AR_ENEMY_DATA_NUM4	= 6;				// アリーナチャレンジスライドショー取得データ個数
		/// <summary>
		/// 6 + 6 + 6 + 6 = 24 slots. Battle2NetMatchingMainGetArenaEnemyData accepts indexes 0 to
		/// 23.
		/// </summary>
		public const int DB_AR_ENEMY_DATA_NUM_ALL = DB_AR_ENEMY_DATA_NUM1+DB_AR_ENEMY_DATA_NUM2+DB_AR_ENEMY_DATA_NUM3+DB_AR_ENEMY_DATA_NUM4;	// アリーナ取得データ最大数
		
		/// <summary>
		/// 以前のゲームサーバーの要求先
		/// </summary>
		public readonly static ComNet2BaseSendParam[] m_SendParamListOld =
		{
			new ComNet2BaseSendParam( "dummy",									// [0]ダミー
										"dummy" ),

			new ComNet2BaseSendParam( "gallia_bt/battle/getOppList",			// [1]対戦相手一覧
										"userId", "sessionID", "areaId" ),
			new ComNet2BaseSendParam( "gallia_bt/battle/getBattleResult",		// [2]対戦（試合開始）
										"userId", "sessionID", "areaId", "oppId" ),
			new ComNet2BaseSendParam( "gallia_bt/battle/getBattleResult",		// [3]対戦（試合開始）
										"userId", "sessionID", "areaId", "oppId", "tutorialSubId" ),
			new ComNet2BaseSendParam( "gallia_bt/battle/getChanceBattleResult",	// [4]ボスと戦う
										"userId", "sessionID", "chanceBattleId", "ammo" ),
			new ComNet2BaseSendParam( "gallia_bt/arena/getOppList",				// [5]アリーナ対戦相手一覧
										"userId", "sessionID", "arenaId" ),
			new ComNet2BaseSendParam( "gallia_bt/arena/getBattleResult",		// [6]アリーナ対戦相手決定
										"userId", "sessionID", "arenaId", "oppId" ),
			new ComNet2BaseSendParam( "gallia_bt/battle/getBattleResultDebug",	// [7]対戦結果取得（デバッグ用）
										"userId", "sessionID", "areaId", "oppName" ),
			new ComNet2BaseSendParam( "gallia_bt/battle/getHugeBossBattleResult",// [8]巨大ボス戦結果情報取得
										"userId", "sessionID", "hugeBossBattleId", "ammo" ),
		};
		
		/// <summary>
		/// 現在のゲームサーバーの要求先
		/// </summary>
		public readonly static ComNet2BaseSendParam[] m_SendParamListNew =
		{
			new ComNet2BaseSendParam( "dummy",											// [0]ダミー
										"dummy" ),

			new ComNet2BaseSendParam( "gallia_bt/battle/getOppList",					// [1]対戦相手一覧
										"userId", "sessionID", "areaId" ),
			new ComNet2BaseSendParam( "gallia_bt/battle/getBattleResultNew",			// [2]対戦（試合開始）
										"userId", "sessionID", "areaId", "oppId" ),
			new ComNet2BaseSendParam( "gallia_bt/battle/getBattleResultNew",			// [3]対戦（試合開始）
										"userId", "sessionID", "areaId", "oppId", "tutorialSubId" ),
			new ComNet2BaseSendParam( "gallia_bt/battle/getChanceBattleResultNew",		// [4]ボスと戦う
										"userId", "sessionID", "chanceBattleId", "ammo" ),
			new ComNet2BaseSendParam( "gallia_bt/arena/getOppList",						// [5]アリーナ対戦相手一覧
										"userId", "sessionID", "arenaId" ),
			new ComNet2BaseSendParam( "gallia_bt/arena/getBattleResultNew",				// [6]アリーナ対戦相手決定
										"userId", "sessionID", "arenaId", "oppId" ),
			new ComNet2BaseSendParam( "gallia_bt/battle/getBattleResultDebugNew",		// [7]対戦結果取得（デバッグ用）
										"userId", "sessionID", "areaId", "oppName" ),
			new ComNet2BaseSendParam( "gallia_bt/battle/getHugeBossBattleResultNew",	// [8]巨大ボス戦結果情報取得
										"userId", "sessionID", "hugeBossBattleId", "ammo" ),
		};

		// リストクラス
		public enum eList : int
		{
			/// <summary>
			/// Each value is the index of its endpoint in both m_SendParamListOld and
			/// m_SendParamListNew, and of its slot in m_AccessStep. A new request needs entries at
			/// the same position in both tables, placed before NUM. The two tables differ only in
			/// path. Their parameter names and order match, and SendRequest is given values in that
			/// order. No state in this class sends index 0.
			/// </summary>
			DUMMY				// [0]ダミー
			,BATTLE2_SELECT1	// [1]対戦相手一覧
			,BATTLE2_ENTRY1		// [2]対戦（試合開始）
			,BATTLE2_ENTRY1_T	// [3]チュートリアル対戦（試合開始）
			,BATTLE2_CHANCE2	// [4]ボスと戦う
			,BATTLE2_ARENA_OPP	// [5]アリーナ対戦相手一覧
			,BATTLE2_ARENA_ENTRY// [6]アリーナ対戦相手決定
			,BATTLE2_ENTRY_NAME	// [7]対戦結果取得（デバッグ用）
			,BATTLE2_BIGBOSS2	// [8]巨大ボス戦結果情報取得
			,NUM				// 総数
		};
		
		/// <summary>
		/// Holds the endpoint table given to the constructor. The base constructor receives the
		/// same array, so the caller's choice of table decides which paths the eList indexes reach.
		/// </summary>
		private readonly ComNet2BaseSendParam[] m_SendParamList;	// 要求先情報
		/// <summary>
		/// Created in the constructor. It is loaded, updated each frame and ended only outside
		/// chance and boss battles. Callers reach it through Battle2NetMatchingMainGetSound.
		/// </summary>
		private Battle2NetMatchingSound m_Sound;					// 対戦マッチング用効果音

		/// <summary>
		/// Built on the first call to Battle2NetMatchingMainGetEnemyData, with 21 placeholder
		/// entries whose id is -1. A successful list reply replaces slots with the received
		/// entries, group by group.
		/// </summary>
		private DbDataEntry1EnemyData[] m_EnemyData;				// 対戦相手リスト
		/// <summary>
		/// Built on the first call to Battle2NetMatchingMainGetArenaEnemyData, with 24 placeholder
		/// entries whose id is -1. Arena list replies replace its slots with the received entries.
		/// </summary>
		private DbDataEntry1ArenaEnemyData[] m_ArenaEnemyData;		// アリーナ対戦相手リスト
		
		private ComNet2Cue m_Cue;									// キュークラス
		
		/// <summary>
		/// Holds one step per eList index. A slot moves from NONE to WAIT by ++ once SendRequest
		/// accepts it, then to COMPLETE or an ERR_ step when its reply is read. Only the
		/// constructor resets every slot, and Battle2NetMatchingMainSetEnemyReload resets slot 1. A
		/// finished slot therefore keeps its step, and later visits to the same access state go
		/// straight to its COMPLETE branch.
		/// </summary>
		private eAcStep[] m_AccessStep;								// アクセスステップ
		/// <summary>
		/// Copies the step written into the slot of the most recently read reply. Callers can poll
		/// one result without knowing which request it belonged to. Reload sets it back to NONE.
		/// </summary>
		private eAcStep m_RetAccessStep;							// 応答取得時結果変数

		/// <summary>
		/// The current phase, returned by every ContMain call. All changes go through SetJoinStat
		/// or AddJoinStat, and both restart m_CntJoinStat.
		/// </summary>
		private eJoinStat m_JoinStat;								// 対戦登録状態
		/// <summary>
		/// Counts the ContMain calls made in the current m_JoinStat. Each call increments it first,
		/// and every state change sets it back to 0.
		/// </summary>
		private int m_CntJoinStat;									// 対戦登録状態カウンタ
		/// <summary>
		/// Counts down toward the next state advance in the four WAIT states. It is reloaded from
		/// the check constants whenever it is at or below zero on entry.
		/// </summary>
		private int m_NextAccessRestSec;							// 次に対戦開始許可確認を行う時間(秒)
		/// <summary>
		/// Picks the reload value. 0 gives ACCESS_CHK_START and any other value gives
		/// ACCESS_CHK_INTERVAL. Every INIT state sets it to 0.
		/// </summary>
		private int m_NextAccessTimes;								// 対戦開始許可確認回数
		
		/// <summary>
		/// The result code of the last reply that was read. It is stored before any error branch,
		/// so it may hold the maintenance code, -1, -2, the out-of-area code or TYPE_OK.
		/// </summary>
		private int m_ErrorCode;									// エラーコード
		/// <summary>
		/// Set by Battle2NetMatchingMainSetJoinCancelReq and cleared by
		/// Battle2NetMatchingMainInitStart.
		/// </summary>
		private bool m_CancelReq;									// キャンセル要求フラグ
		/// <summary>
		/// Set to true when an arena entry reply reports the opponent's refusal, or when a chance
		/// or huge-boss reply is not TYPE_OK. A successful chance or boss reply clears it. The
		/// entry access methods check it in their COMPLETE branch and pick a cancel state instead
		/// of advancing.
		/// </summary>
		private bool m_ChCancelFlg;									// チャンスバトルのキャンセルフラグ
		
		/// <summary>
		/// アクセスステップ（進行状態）
		/// </summary>
		public enum eAcStep
		{
			/// <summary>
			/// NONE must stay directly before WAIT, because the access methods move a slot from
			/// NONE to WAIT with ++ after a successful send. The other steps are always assigned by
			/// name.
			/// </summary>
			NONE				// アクセスなし
			,WAIT				// アクセス中
			,COMPLETE			// 取っ付き終了
			,ERR_MAINTE			// エラー中有り(メンテナンス)
			,ERR_OTHER			// エラー中有り(その他)
			,ERR_AREA			// エラー中有り(別地域へ移動)
		};

		/// <summary>
		/// コンストラクター
		/// </summary>
		public Battle2NetMatchingMain( DbAccess db, ComNet2BaseSendParam[] sendParamList ) : base( db, sendParamList ) 
		{
			// Kept separately from the copy handed to the base constructor on the line above. Both
			// refer to the same caller-supplied table.
			m_SendParamList = sendParamList;
			m_Sound = new Battle2NetMatchingSound();
			
			// Sized by eList.NUM, which is 9, so every request index has a step, including DUMMY
			// at 0.
			m_AccessStep = new eAcStep [(int)eList.NUM];

			// Starts false, so the first chance, boss or arena entry reply decides whether its
			// COMPLETE branch cancels.
			m_ChCancelFlg = false;
	
			// Sets each slot to NONE explicitly. The starting step then does not depend on where
			// NONE sits in eAcStep.
			for( int i = 0; i < (int)eList.NUM; i++ )
			{
				m_AccessStep[i] = eAcStep.NONE;
			}
			m_RetAccessStep	= eAcStep.NONE;

			// 初期化
			Battle2NetMatchingMainGetEnemyData( 0 );
			// Like the call above, this is made only so the getter allocates its array of id -1
			// placeholders. A list reply then always has an array to copy into, and callers can
			// read any slot before the first reply arrives.
			Battle2NetMatchingMainGetArenaEnemyData( 0 );
			// Starts idle with eNONE, which matches no case in ContMain, so nothing is sent until
			// Battle2NetMatchingMainInitStart moves the machine to eSTART.
			Battle2NetMatchingMainSetJoinStat( eJoinStat.eNONE );
		}

		/// <summary>
		/// 対戦マッチング	初期起動要求
		/// </summary>
		public void Battle2NetMatchingMainInitStart()
		{
			// キャンセルフラグ解除
			m_CancelReq = false;
			
			// メニュー関連画像の読み込み
			MenuDialog_Base.Load();
			
			// ぐるぐるレコード初期化
			if( !Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() && !Battle2SettingMain.Battle2SettingMainGetBossBattleFlg() ){
				// Sound data is loaded only when neither the chance nor the boss flag is set.
				// ContMain and ContEndAll use the same test before touching m_Sound, so loading,
				// updating and ending stay under one condition.
				m_Sound.Battle2NetMatchingSoundContDataLoad();
			}

			// 開始
			Battle2NetMatchingMainSetJoinStat( eJoinStat.eSTART );
		}
		
		/// <summary>
		/// ゲーム終了時の処理	サウンドを全て終了させる
		/// </summary>
		public void Battle2NetMatchingMainContEndAll()
		{
			// Uses the same chance/boss test as the load in InitStart and the per-frame update in
			// ContMain. Sound is only ended in the mode where it is handled.
			if( !Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() && !Battle2SettingMain.Battle2SettingMainGetBossBattleFlg() ){
				m_Sound.Battle2NetMatchingSoundContEndAll();
			}
		}

		/// <summary>
		/// 対戦マッチング		効果音取得
		/// </summary>
		public Battle2NetMatchingSound Battle2NetMatchingMainGetSound()
		{
			// Returns the one instance made in the constructor, so callers share the sound state
			// this class updates each frame.
			return m_Sound;
		}

		/// <summary>
		/// 対戦マッチング	対戦モード状態取得
		/// </summary>
		public eJoinStat Battle2NetMatchingMainGetJoinStat()
		{
			// Returns the same state that ContMain returns, for callers that read it between
			// frames.
			return m_JoinStat;
		}
		
		/// <summary>
		/// 対戦マッチング	対戦モード状態設定
		/// </summary>
		public void Battle2NetMatchingMainSetJoinStat( eJoinStat stat )
		{
			// Always restarts the per-state frame counter, even when stat is already the current
			// state.
			m_JoinStat = stat;
			m_CntJoinStat = 0;
		}
		
		/// <summary>
		/// 対戦マッチング	対戦モード状態加算
		/// </summary>
		public void Battle2NetMatchingMainAddJoinStat()
		{
			// Steps to the next declared eJoinStat value and restarts the counter. The INIT and
			// WAIT handlers and the COMPLETE branches advance only through this call. Each phase
			// therefore relies on its INIT, WAIT, ACCESS and SUCCESS values being declared in that
			// order.
			m_JoinStat++;
			m_CntJoinStat = 0;
		}
		
		/// <summary>
		/// 対戦マッチング	対戦の途中終了を要求
		/// </summary>
		public void Battle2NetMatchingMainSetJoinCancelReq()
		{
			// Only records the request. InitStart clears it again at the next start.
			m_CancelReq = true;
		}
		
		/// <summary>
		/// 対戦マッチング用	応答結果取得
		/// </summary>
		public eAcStep Battle2NetMatchingMainGetRetAccessStep()
		{
			// Callers poll this after ContMain to learn whether the last reply completed, hit
			// maintenance, failed with -1 or -2, or reported an area change.
			return m_RetAccessStep;
		}
		
		/// <summary>
		/// 対戦マッチング用	エラーコード
		/// </summary>
		public int Battle2NetMatchingMainGetErrorCode()
		{
			// The raw code behind the step above. For example, it holds the maintenance code
			// whenever the step is ERR_MAINTE.
			return m_ErrorCode;
		}

		/// <summary>
		/// 対戦マッチング用メインの実行
		/// </summary>
		public eJoinStat Battle2NetMatchingMainContMain()
		{
			// Incremented before any state change in this call. A change made later in the same
			// call leaves the counter at 0.
			m_CntJoinStat ++;

			if( m_CancelReq == true )
			{
			}
			
			// The inherited queue is updated before replies are read and before new requests are
			// issued. A reply and the state change it allows can then both happen within one call.
			ComNet2MainContUpdate();		// キュー機構更新
			// Runs before the state switch. A slot marked COMPLETE here is seen by its access
			// method below in the same call, and m_ChCancelFlg already reflects the reply when the
			// cancel check runs.
			Battle2NetMatchingMainContReceiveMain();	// 各アクセス後の共通処理
			
			//	通信を挟む
			switch( m_JoinStat )
			{
				// eSTART lasts one call. It only chooses the boss, chance or normal/arena INIT
				// state.
				case eJoinStat.eSTART:
					Battle2NetMatchingMainContStart();
					break;
				// All four INIT states share one handler. It resets the wait counters and steps to
				// the WAIT state declared next.
				case eJoinStat.eSELECT1_INIT:
				case eJoinStat.eENTRY1_INIT:
				case eJoinStat.eCH_ENTRY1_INIT:
				case eJoinStat.eBO_ENTRY1_INIT:
					Battle2NetMatchingMainContOtherInit();
					break;
				// The WAIT states count down before anything is sent, then step to their access
				// state.
				case eJoinStat.eSELECT1_WAIT:
				case eJoinStat.eENTRY1_WAIT:
				case eJoinStat.eCH_ENTRY1_WAIT:
				case eJoinStat.eBO_ENTRY1_WAIT:
					Battle2NetMatchingMainContOtherWait();
					break;
					
				// Sends the normal or arena opponent-list request and advances once its slot is
				// COMPLETE. An error step matches no case there, so the state stays in ACCESS.
				case eJoinStat.eSELECT1_ACCESS:
					Battle2NetMatchingMainSetSelect1Access();
					break;
				// The SUCCESS states do nothing here. The caller reads the returned state and
				// decides what to do next.
				case eJoinStat.eSELECT1_SUCCESS:
					break;
				
				// One state covers tutorial, arena and normal battle entry. The handler chooses
				// among them from the tutorial and arena flags.
				case eJoinStat.eENTRY1_ACCESS:
					Battle2NetMatchingMainSetEntry1Access();
					break;
				case eJoinStat.eENTRY1_SUCCESS:
					break;
				
				// Chance-battle entry. Its COMPLETE branch may switch to eCH_ENTRY1_CANCEL instead
				// of advancing.
				case eJoinStat.eCH_ENTRY1_ACCESS:
					Battle2NetMatchingMainSetChEntry1Access();
					break;
				// The CANCEL states, like SUCCESS, are left for the caller to act on from the
				// returned value.
				case eJoinStat.eCH_ENTRY1_SUCCESS:
					break;
				case eJoinStat.eCH_ENTRY1_CANCEL:
					break;

				// Huge-boss entry, sent with the boss battle id and the fuel cost.
				case eJoinStat.eBO_ENTRY1_ACCESS:
					Battle2NetMatchingMainSetBoEntry1Access();
					break;
				case eJoinStat.eBO_ENTRY1_SUCCESS:
					break;
				case eJoinStat.eBO_ENTRY1_CANCEL:
					break;
					
				// eEXIT is set by an out-of-area reply and is otherwise inert here. The caller
				// sees it as the return value.
				case eJoinStat.eEXIT:
					break;
			}

			// チュートリアル中は効果音をならさない
			if( !Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() && !Battle2SettingMain.Battle2SettingMainGetBossBattleFlg() ){
				// The sound is updated only in normal and arena matchmaking, the same condition
				// used when it is loaded in InitStart.
				m_Sound.Battle2NetMatchingSoundContMain();
			}
			
			// Returned after all processing, so the caller sees any change made during this call,
			// such as eEXIT after an out-of-area reply.
			return m_JoinStat;
		}

		/// <summary>
		/// 対戦マッチング用メインの実行(対戦の開始)
		/// </summary>
		private void Battle2NetMatchingMainContStart()
		{
			// The boss flag is tested first, so when both the boss and chance flags are set, the
			// boss path is taken. Normal and arena matchmaking share the last branch, and the
			// arena flag is checked later inside the access methods.
			if( Battle2SettingMain.Battle2SettingMainGetBossBattleFlg() )		// 巨大ボス戦フラグが立っている場合
			{	// 巨大ボス戦対戦

				// 巨大ボス戦に入る
				Battle2NetMatchingMainSetJoinStat( eJoinStat.eBO_ENTRY1_INIT );
			}
			else if( Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() )	// チャンスフラグが立っている場合
			{	// チャンスバトル対戦

				// ボスバトルに入る
				Battle2NetMatchingMainSetJoinStat( eJoinStat.eCH_ENTRY1_INIT );
			}
			else
			{	// それ以外

				// 初回起動
				Battle2NetMatchingMainSetJoinStat( eJoinStat.eSELECT1_INIT );
			}
		}
		
		/// <summary>
		/// 対戦マッチング用メインの実行(次のアクセス準備システム関連)
		/// </summary>
		private void Battle2NetMatchingMainContOtherInit()
		{
			// Resetting the countdown to 0 makes the first WAIT call reload it. Resetting the
			// check count to 0 makes that reload use ACCESS_CHK_START.
			m_NextAccessTimes = 0;
			m_NextAccessRestSec = 0;
			
			// 進行状態を加算
			Battle2NetMatchingMainAddJoinStat();
		}
		
		/// <summary>
		/// 対戦マッチング用メインの実行(次のアクセス準備中)
		/// </summary>
		private void Battle2NetMatchingMainContOtherWait()
		{
			// A countdown at or below zero is reloaded before the subtraction. A WAIT state
			// entered with 0 therefore starts a full wait instead of advancing at once.
			if( m_NextAccessRestSec <= 0 )
			{
				// 防御側の通信完了までの時間
				if( m_NextAccessTimes == 0 )
				{
					// The first reload after an INIT state always takes this branch, because the
					// INIT handler sets m_NextAccessTimes to 0.
					m_NextAccessRestSec = ACCESS_CHK_START;			// START秒
				}
				else
				{
					m_NextAccessRestSec = ACCESS_CHK_INTERVAL;		// 3秒間隔
				}
			}
			
			// Example: after a reload to 1000, if GetSecFrameRate returned 50 on each call, the
			// value would go 950, 900 and so on, and reach 0 on the twentieth call, which advances
			// the state. A value that overshoots below zero causes no harm, because the next WAIT
			// comes through an INIT state that sets it back to 0.
			m_NextAccessRestSec = m_NextAccessRestSec - Battle2Sub.GetSecFrameRate();		// 次のアクセスを実行する時間までの待ち時間
			if( m_NextAccessRestSec <= 0 )
			{
				// Advances once per wait. The following state is handled by another case in
				// ContMain, so this method stops running for the phase.
				Battle2NetMatchingMainAddJoinStat();			// 進行状態を加算
			}
		}

		/// <summary>
		/// 対戦相手パラメータ情報取得
		/// </summary>
		public DbDataEntry1EnemyData Battle2NetMatchingMainGetEnemyData( int no1 )
		{
			// Allocation happens on the first call with any index. That is why the constructor
			// calls this with 0.
			if( m_EnemyData == null )
			{
				// Sized to DB_ENEMY_DATA_NUM_ALL, which is 21. An index outside 0 to 20 throws
				// IndexOutOfRangeException at the return below.
				m_EnemyData = new DbDataEntry1EnemyData [ DB_ENEMY_DATA_NUM_ALL ];

				for( int no = 0; no < DB_ENEMY_DATA_NUM_ALL; no++ )
				{
					m_EnemyData[ no ] = new DbDataEntry1EnemyData();
					// An id of -1 marks a slot the server has not filled yet. Slots that a short
					// reply does not reach keep this placeholder or whatever an earlier reply put
					// there.
					m_EnemyData[ no ].id = -1;		// 未確認フラグ
				}
			}
	
			// A list reply replaces slot entries instead of changing them, so callers should fetch
			// again after the list state reaches SUCCESS.
			return m_EnemyData[ no1 ];
		}

		/// <summary>
		/// アリーナ対戦相手パラメータ情報取得
		/// </summary>
		public DbDataEntry1ArenaEnemyData Battle2NetMatchingMainGetArenaEnemyData( int no1 )
		{
			if( m_ArenaEnemyData == null )
			{
				// Sized to DB_AR_ENEMY_DATA_NUM_ALL, which is 24. Valid indexes are 0 to 23, and
				// anything else throws at the return below.
				m_ArenaEnemyData = new DbDataEntry1ArenaEnemyData [ DB_AR_ENEMY_DATA_NUM_ALL ];

				for( int no = 0; no < DB_AR_ENEMY_DATA_NUM_ALL; no++ )
				{
					m_ArenaEnemyData[ no ] = new DbDataEntry1ArenaEnemyData();
					// As in the normal list, an id of -1 marks a slot no arena reply has filled.
					m_ArenaEnemyData[ no ].id = -1;		// 未確認フラグ
				}
			}
	
			// Arena list replies replace slot entries, so callers should fetch again after a reply
			// has been applied.
			return m_ArenaEnemyData[ no1 ];
		}

		/// <summary>
		/// 編成を再読み込み
		/// </summary>
		public void Battle2NetMatchingMainSetEnemyReload()
		{
			// Index 1 is eList.BATTLE2_SELECT1. Setting it back to NONE lets the list request be
			// sent again when the machine next reaches its access state, instead of taking the
			// COMPLETE branch from the previous load.
			m_AccessStep[ 1 ]		= eAcStep.NONE;
			// Cleared so that a caller polling the result does not see the previous list's
			// COMPLETE before the new reply arrives.
			m_RetAccessStep			= eAcStep.NONE;

			// 進行状態を対戦相手リストに飛ばす
			Battle2NetMatchingMainSetJoinStat( eJoinStat.eSELECT1_INIT );
		}

		/// <summary>
		/// 応答データ取得受信（通信可否判定）
		/// </summary>
		protected override bool UpdateAccess( int type )
		{
			// Overrides the base hook that is given an eList index and reports whether the reply
			// was read. The type passed to GetData must match the type
			// Battle2NetMatchingMainContReceiveMain later casts the reply to, or the matching
			// handler is skipped.
			bool	ret	= false;
			
			// DUMMY and NUM match no case and return false.
			switch( (eList)type )
			{
				case eList.BATTLE2_SELECT1:
				case eList.BATTLE2_ARENA_OPP:
				{
					// The arena flag, not the index, picks the list type, so both list indexes
					// share one decision. The flag has to be the same at send and receive time, or
					// the reply is read as the other type.
					if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg() )
					{
						ret = GetData<ReceiveArenaEnemyList>();
					}
					else
					{
						ret = GetData<ReceiveEnemyList>();
					}
				}
					break;
					
				// Tutorial, arena, normal and debug-by-name entries share the entry reply types.
				// The arena flag and the New flag together choose among the four.
				case eList.BATTLE2_ENTRY1:
				case eList.BATTLE2_ENTRY1_T:
				case eList.BATTLE2_ARENA_ENTRY:
				case eList.BATTLE2_ENTRY_NAME:
				{
					if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg() )
					{
						// PROG_OPEN_NEW_BATTLE_RESULT picks the New reply layouts. The endpoint
						// table must agree with it, because only m_SendParamListNew names the
						// ...New endpoints whose replies those types describe.
						if( nsCommon.Common.GetProgOpenNo( nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT ) ){
							ret = GetData<ReceiveArenaEntry1New>();
						}else{
							ret = GetData<ReceiveArenaEntry1>();
						}
					}
					else
					{
						if( nsCommon.Common.GetProgOpenNo( nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT ) ){
							ret = GetData<ReceiveEntry1New>();
						}else{
							ret = GetData<ReceiveEntry1>();
						}
					}
				}
					break;
					
				// Chance replies have no arena variant, so only the New flag decides the type.
				case eList.BATTLE2_CHANCE2:
				{
					if( nsCommon.Common.GetProgOpenNo( nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT ) ){
						ret = GetData<ReceiveChEntry1New>();
					}else{
						ret = GetData<ReceiveChEntry1>();
					}
				}
					break;
					
				case eList.BATTLE2_BIGBOSS2:
				{
					if( nsCommon.Common.GetProgOpenNo( nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT ) ){
						ret = GetData<ReceiveBoEntry1New>();
					}else{
						ret = GetData<ReceiveBoEntry1>();
					}
				}
					break;
			}
			
			// Stays false for indexes with no case and whenever GetData reports false.
			return ret;
		}

		/// <summary>
		/// 対戦マッチング用メインの実行(各アクセス後の共通処理)
		/// </summary>
		public void Battle2NetMatchingMainContReceiveMain()
		{
			// rq stays null unless ReceiveRequest fills it. It is only read after bResult is true.
			ComNetResult rq = null;
			bool bResult = false;
			int i = 0;
			
			// Handles at most one reply per call. The first WAIT slot in index order is polled and
			// the loop stops there whether or not its reply has arrived, so any later WAIT slot
			// waits until this one leaves WAIT.
			for( i=0;i<(int)eList.NUM;i++ )
			{
				if( m_AccessStep[i] == eAcStep.WAIT )
				{
					// データ受け取り
					bResult = ReceiveRequest( i, ref rq );
					break;
				}
			}
			// Returns when no slot is in WAIT, which leaves i at NUM, or when the polled reply has
			// not arrived. Nothing changes in that call.
			if( bResult == false ){
				return;
			}
		
			// Stored before the checks, so the code is kept for every outcome, including the error
			// returns below.
			m_ErrorCode = rq.result;
			// Maintenance marks the slot and the shared result and returns without calling a
			// handler. The access methods have no case for ERR_ steps, so the state stays in its
			// access state and nothing is resent.
			if( rq.result == (int)Defines.ServerErrorCode.MAINTENANCE )		// サーバーメンテナンス中
			{
				m_AccessStep[i]		= eAcStep.ERR_MAINTE;
				m_RetAccessStep		= eAcStep.ERR_MAINTE;
				
				return;
			}
			else if( rq.result == -1 || rq.result == -2 )		// エラー
			{
				// -1 and -2 are both treated as a generic failure. Like maintenance, this leaves
				// the state machine where it is for the caller to handle.
				m_AccessStep[i]		= eAcStep.ERR_OTHER;
				m_RetAccessStep		= eAcStep.ERR_OTHER;
				
				return;
			}
			else if( rq.result == (int)Defines.ServerErrorCode.OUT_OF_AREA )	// 別地域へ移動
			{
				// 終了状態へ
				Battle2NetMatchingMainSetJoinStat( eJoinStat.eEXIT );
				
				// The state has already been switched to eEXIT above, so ContMain returns eEXIT in
				// this same call along with ERR_AREA.
				m_AccessStep[i]		= eAcStep.ERR_AREA;
				m_RetAccessStep		= eAcStep.ERR_AREA;
				
				return;
			}

			// Any other code counts as received, including non-OK codes such as an arena refusal.
			// The handlers below check result themselves, and the slot is COMPLETE either way.
			m_AccessStep[i]		= eAcStep.COMPLETE;					// 正常受信完了
			m_RetAccessStep		= eAcStep.COMPLETE;					// 正常受信完了
			
			// i still holds the index of the slot whose reply was read, because the search loop
			// broke on it.
			switch( (eList)i )
			{
				case eList.BATTLE2_SELECT1:
				case eList.BATTLE2_ARENA_OPP:
				{
					// A reply whose runtime type does not match the cast is skipped, but its slot
					// is already COMPLETE. The state then advances without new data.
					if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg() )
					{
						ReceiveArenaEnemyList rtn = rq as ReceiveArenaEnemyList;
						if( rtn != null ){
							Battle2NetMatchingMainGetArenaSelect1Access( rtn );
						}
					}
					else
					{
						ReceiveEnemyList rtn = rq as ReceiveEnemyList;
						if( rtn != null ){
							Battle2NetMatchingMainGetSelect1Access( rtn );
						}
					}
				}
					break;
					
				case eList.BATTLE2_ENTRY1:
				case eList.BATTLE2_ENTRY1_T:
				case eList.BATTLE2_ARENA_ENTRY:
				case eList.BATTLE2_ENTRY_NAME:
				{
					if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg() )
					{
						// Both entry overloads share a name, and the cast result's static type
						// decides which overload of Battle2NetMatchingMainGetArenaEntry1Access or
						// Battle2NetMatchingMainGetEntry1Access runs.
						if( nsCommon.Common.GetProgOpenNo( nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT ) ){
							ReceiveArenaEntry1New rtn = rq as ReceiveArenaEntry1New;
							if( rtn != null ){
								Battle2NetMatchingMainGetArenaEntry1Access( rtn );
							}
						}else{
							ReceiveArenaEntry1 rtn = rq as ReceiveArenaEntry1;
							if( rtn != null ){
								Battle2NetMatchingMainGetArenaEntry1Access( rtn );
							}
						}
					}
					else
					{
						if( nsCommon.Common.GetProgOpenNo( nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT ) ){
							ReceiveEntry1New rtn = rq as ReceiveEntry1New;
							if( rtn != null ){
								Battle2NetMatchingMainGetEntry1Access( rtn );
							}
						}else{
							ReceiveEntry1 rtn = rq as ReceiveEntry1;
							if( rtn != null ){
								Battle2NetMatchingMainGetEntry1Access( rtn );
							}
						}
					}
				}
					break;
					
				case eList.BATTLE2_CHANCE2:
				{
					if( nsCommon.Common.GetProgOpenNo( nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT ) ){
						ReceiveChEntry1New rtn = rq as ReceiveChEntry1New;
						if( rtn != null ){
							Battle2NetMatchingMainGetChEntry1Access( rtn );
						}
					}else{
						ReceiveChEntry1 rtn = rq as ReceiveChEntry1;
						if( rtn != null ){
							Battle2NetMatchingMainGetChEntry1Access( rtn );
						}
					}
				}
					break;
					
				case eList.BATTLE2_BIGBOSS2:
				{
					if( nsCommon.Common.GetProgOpenNo( nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT ) ){
						ReceiveBoEntry1New rtn = rq as ReceiveBoEntry1New;
						if( rtn != null ){
							Battle2NetMatchingMainGetBoEntry1Access( rtn );
						}
					}else{
						ReceiveBoEntry1 rtn = rq as ReceiveBoEntry1;
						if( rtn != null ){
							Battle2NetMatchingMainGetBoEntry1Access( rtn );
						}
					}
				}
					break;
			}
		}

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		///	対戦用相手ログ取得（通常時5位までの対戦相手等のデータ）
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// 対戦用相手ログ取得（通常時5位までの対戦相手等のデータ）アクセス要求
		private void Battle2NetMatchingMainSetSelect1Access()
		{
			// Starts from the normal list index and switches to the arena one, so the step check
			// below and the send use the same slot.
			int		num		= (int)eList.BATTLE2_SELECT1;
			if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg() )
			{
				num		= (int)eList.BATTLE2_ARENA_OPP;
			}
			
			switch( m_AccessStep[num] )
			{
				case eAcStep.NONE:
					// The arena flag is read again here. It has to match the value used to pick
					// num, or the step is read from one slot while the send advances the other.
					if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg() )
					{
						// Arena lists are requested with the current arena id instead of the area
						// id. Values follow the parameter order of the endpoint entry: user id,
						// session id, then the id.
						if( SendRequest( (int)eList.BATTLE2_ARENA_OPP, ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), ComArena.CurrentArenaId.ToString() ) )
						{
							// ++ moves NONE to WAIT only after SendRequest accepts the request. On
							// false the slot stays NONE and the send is tried again on the next
							// call.
							m_AccessStep[ (int)eList.BATTLE2_ARENA_OPP ]++;
						}
					}
					else
					{
						if( SendRequest( (int)eList.BATTLE2_SELECT1, ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), Battle2SettingMain.Battle2SettingMainGetAreaId().ToString() ) )
						{
							m_AccessStep[ (int)eList.BATTLE2_SELECT1 ]++;
						}
					}
					break;
					
				// Nothing happens while waiting. ContReceiveMain moves the slot out of WAIT when
				// the reply is read.
				case eAcStep.WAIT:
					break;
					
				// Reached in the same call in which the reply is stored, or in any later call.
				// Error steps match no case, so the state does not advance after a failure.
				case eAcStep.COMPLETE:
					// 進行状態を加算
					Battle2NetMatchingMainAddJoinStat();
					break;
			}
		}

		// 対戦用相手ログ取得（通常時5位までの対戦相手等のデータ）受け取り
		private void Battle2NetMatchingMainGetSelect1Access( ReceiveEnemyList dt1 )
		{
			// A non-OK result leaves m_EnemyData untouched, so the selection screen keeps the
			// previous entries or the placeholders.
			if( dt1.result == (int)Defines.ServerErrorCode.TYPE_OK )
			{
				
				DbDataEntry1EnemyData []rep;
				// repNum is the write position across all three groups. It advances for every slot
				// of a group even when the reply list is shorter, which keeps each group at a
				// fixed offset.
				int repNum = 0;
				
				// 上位の委員会
				rep = this.m_EnemyData;
				for( int i = 0; i < DB_ENEMY_DATA_NUM1; i++ ) 
				{
					// Example: if oppList1 has 4 entries, slots 0 to 3 are filled, and slots 4 and
					// 5 keep their earlier contents, which are id -1 placeholders on the first
					// load. oppList2 still starts at slot 6.
					if( i < dt1.oppList1.Length )
					{
						rep[ repNum ] = dt1.oppList1[ i ];
					}
					repNum ++;
				}
				// 下位の委員会
				rep = this.m_EnemyData;
				// The second group is written from repNum 6. If oppList2 is longer than six
				// entries, the rest are ignored.
				for( int i = 0; i < DB_ENEMY_DATA_NUM2; i++ ) 
				{
					if( i < dt1.oppList2.Length )
					{
						rep[ repNum ] = dt1.oppList2[ i ];
					}
					repNum ++;
				}
				// おまかせの委員会
				rep = this.m_EnemyData;
				// The third group covers slots 12 to 20, the last nine of the 21.
				for( int i = 0; i < DB_ENEMY_DATA_NUM3; i++ ) 
				{
					if( i < dt1.oppList3.Length )
					{
						rep[ repNum ] = dt1.oppList3[ i ];
					}
					repNum ++;
				}
			}
		}

		// 対戦用相手ログ取得（アリーナ時5位までの対戦相手等のデータ）受け取り
		private void Battle2NetMatchingMainGetArenaSelect1Access( ReceiveArenaEnemyList dt1 )
		{
			// A non-OK arena list leaves m_ArenaEnemyData as it was.
			if( dt1.result == (int)Defines.ServerErrorCode.TYPE_OK )
			{
				
				DbDataEntry1ArenaEnemyData []rep;
				// Same fixed-offset write position as the normal list, spanning four groups of
				// six.
				int repNum = 0;
				
				// 上位の委員会
				rep = this.m_ArenaEnemyData;
				// Example: an oppList1 with 8 entries fills slots 0 to 5 and drops the last two. A
				// list with 2 entries fills slots 0 and 1 and leaves slots 2 to 5 unchanged.
				for( int i = 0; i < DB_AR_ENEMY_DATA_NUM1; i++ ) 
				{
					if( i < dt1.oppList1.Length )
					{
						rep[ repNum ] = dt1.oppList1[ i ];
					}
					repNum ++;
				}
				// 下位の委員会
				rep = this.m_ArenaEnemyData;
				for( int i = 0; i < DB_AR_ENEMY_DATA_NUM2; i++ ) 
				{
					if( i < dt1.oppList2.Length )
					{
						rep[ repNum ] = dt1.oppList2[ i ];
					}
					repNum ++;
				}
				// 自分と同じくらいの戦闘力の委員会
				rep = this.m_ArenaEnemyData;
				for( int i = 0; i < DB_AR_ENEMY_DATA_NUM3; i++ ) 
				{
					if( i < dt1.oppList3.Length )
					{
						rep[ repNum ] = dt1.oppList3[ i ];
					}
					repNum ++;
				}
				// スライドショー
				rep = this.m_ArenaEnemyData;
				// The fourth group covers slots 18 to 23, which ends at the last of the 24 slots.
				for( int i = 0; i < DB_AR_ENEMY_DATA_NUM4; i++ ) 
				{
					if( i < dt1.oppList4.Length )
					{
						rep[ repNum ] = dt1.oppList4[ i ];
					}
					repNum ++;
				}
			}
		}
		
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		///	対戦の途中で終了要求を出した場合はこのアクセスを復帰するまで待つ（サーバーの応答)
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// 対戦データ取得（通常時の対戦）アクセス要求
		private void Battle2NetMatchingMainSetEntry1Access()
		{
			// Until the tutorial is finished, every entry goes through the tutorial request, even
			// when the arena flag is set.
			if( !ComTutorial.ChkTutoEnd() )		// チュートリアル結果取得
			{
				switch( m_AccessStep[ (int)eList.BATTLE2_ENTRY1_T ] )
				{
					case eAcStep.NONE:
					{
						// The tutorial number is narrowed to short before being sent as text. For
						// example, tutorial number 3 is sent as "3".
						short	tutoSubId	= (short)ComTutorial.GetTutoNo();
	
						// 要求パラメータ
						if( SendRequest( (int)eList.BATTLE2_ENTRY1_T, ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), Battle2SettingMain.Battle2SettingMainGetAreaId().ToString(), Battle2SettingMain.Battle2SettingMainGetEnUserId().ToString(), tutoSubId.ToString() ) )
						{
							m_AccessStep[ (int)eList.BATTLE2_ENTRY1_T ]++;
						}
					}
						break;
						
					case eAcStep.WAIT:
						break;
						
					case eAcStep.COMPLETE:
						// 進行状態を加算
						Battle2NetMatchingMainAddJoinStat();
						break;
				}
			}
			else
			{
				// After the tutorial, the arena flag picks the arena entry, which sends the arena
				// id, or the normal entry, which sends the area id. Both send the opponent id from
				// the settings.
				if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg() )
				{
					switch( m_AccessStep[ (int)eList.BATTLE2_ARENA_ENTRY ] )
					{
						case eAcStep.NONE:
						{
							// 要求パラメータ
							if( SendRequest( (int)eList.BATTLE2_ARENA_ENTRY, ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), ComArena.CurrentArenaId.ToString(), Battle2SettingMain.Battle2SettingMainGetEnUserId().ToString() ) )
							{
								m_AccessStep[ (int)eList.BATTLE2_ARENA_ENTRY ]++;
							}
						}
							break;
							
						case eAcStep.WAIT:
							break;
							
						case eAcStep.COMPLETE:
							// When an arena reply reports the opponent's refusal, the handler sets
							// m_ChCancelFlg in the same call before this branch runs. The entry
							// then goes to eENTRY1_CANCEL instead of the next state.
							if( m_ChCancelFlg ){
								Battle2NetMatchingMainSetJoinStat( eJoinStat.eENTRY1_CANCEL );
							}else{
								Battle2NetMatchingMainAddJoinStat();
							}
							break;
					}
				}
				else
				{
					// The normal entry slot also serves ENTRY1_T and the debug-by-name index only
					// for decoding the reply. Sending from this method uses BATTLE2_ENTRY1.
					switch( m_AccessStep[ (int)eList.BATTLE2_ENTRY1 ] )
					{
						case eAcStep.NONE:
						{
							// 要求パラメータ
							if( SendRequest( (int)eList.BATTLE2_ENTRY1, ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), Battle2SettingMain.Battle2SettingMainGetAreaId().ToString(), Battle2SettingMain.Battle2SettingMainGetEnUserId().ToString() ) )
							{
								m_AccessStep[ (int)eList.BATTLE2_ENTRY1 ]++;
							}
						}
							break;
							
						case eAcStep.WAIT:
							break;
							
						case eAcStep.COMPLETE:
							// 進行状態を加算
							Battle2NetMatchingMainAddJoinStat();
							break;
					}
				}
			}
		}

		// 対戦データ取得（通常時の対戦）受け取り
		private void Battle2NetMatchingMainGetEntry1Access( ReceiveEntry1 dt1 )
		{
			// Your own team index comes from the settings, and Battle2Sub.GetEnTeamNo derives the
			// enemy index from it. Every write below goes to one of these two teams.
			int myNo		= Battle2SettingMain.Battle2SettingMainGetMyTeamNo();		// 自分のチーム番号
			int enNo		= Battle2Sub.GetEnTeamNo( myNo );							// 敵のチーム番号
			
			// 結果が正常ではなかった場合
			if( dt1.result != (int)Defines.ServerErrorCode.TYPE_OK )
			{
				// A non-OK result writes nothing and sets no flag, so the team data keeps whatever
				// it held before.
				return;
			}
			
			// ユーザー名
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetUserName( dt1.oppName );
			
			// 戦闘IDを記録
			Battle2SettingMain.Battle2SettingMainSetBattleId( dt1.battleId );
			
			// ランク
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetRank( dt1.myRank );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetRank( dt1.oppRank );
			
			// 委員会名
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetDivisionName( dt1.myDivision );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetDivisionName( dt1.oppDivision );

			// カード情報(カードNo.,カードレベル)
			for( int i = 0;i < 13;i++ )
			{
				// Thirteen card slots are read from both card lists. Each list must have at least
				// 13 entries, or the indexer throws.
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardNo( i, dt1.myCardList[i].id );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardLevel( i, dt1.myCardList[i].level );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.myCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardNo( i, dt1.oppCardList[i].id );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardLevel( i, dt1.oppCardList[i].level );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.oppCardList[i].potentialLevel );	// ポテンシャル強化レベル
			}
			
			// リーダーカードID
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetLeaderCardId( dt1.myLeader );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetLeaderCardId( dt1.oppLeader );
			
			// 戦術レベル
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderLevel( dt1.myOrderLevel );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderLevel( dt1.oppOrderLevel );

			// ポテンシャル発動フラグ
			for( int i = 0;i < 5;i++ )
			{
				// Negative potential values are stored as 0. For example, -1 becomes 0 and 2 stays
				// 2. Five slots per side are read.
				if( dt1.myPotential[i] >= 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.myPotential[i] );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
				
				// The opponent's potential values are handled the same way as your own, slot by
				// slot.
				if( dt1.oppPotential[i] >= 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.oppPotential[i] );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			// フレンドフラグ
			for( int i = 0;i < 5;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetFriendFlg( i, dt1.myFriend[i] );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetFriendFlg( i, dt1.oppFriend[i] );
			}
			
			// サブユニット１～４とリーダーユニットの効果(効果はパーセント、戦闘力は数値)
			for( int i = 0;i < 8;i++ )
			{
				// The server sends an offset and 100 is added to it. For example, 15 becomes 115
				// and -10 becomes 90. Eight entries per side are read.
				Battle2SettingMain.Battle2SettingMainSetSubEffect( myNo, i, dt1.mySubEffect[i]+100 );
				Battle2SettingMain.Battle2SettingMainSetSubEffect( enNo, i, dt1.oppSubEffect[i]+100 );
			}

			// 委員会戦闘力
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetTotalPow( dt1.myScore );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetTotalPow( dt1.oppScore );

			// 委員会地域効果(一番左のプラス効果)
			for( int i = 0;i < 3;i++ )
			{
				// Three area effects per side are stored as received. The arena handlers store 0
				// here instead.
				Battle2SettingMain.Battle2SettingMainSetAreaEffect( myNo, i, dt1.myAreaEffect[i] );
				Battle2SettingMain.Battle2SettingMainSetAreaEffect( enNo, i, dt1.oppAreaEffect[i] );
			}

			// カテゴリごとの戦闘回数、ATE,機Uカード枚数
			Battle2SettingMain.Battle2SettingMainSetBattleData( myNo, dt1.myBattleNumber, dt1.myAveLevel );
			Battle2SettingMain.Battle2SettingMainSetBattleData( enNo, dt1.oppBattleNumber, dt1.oppAveLevel );
			
			Common.DebugLog( "戦闘力  自分:" + dt1.myScore + "  敵:" + dt1.oppScore );
			
			// A tie goes to your own team, because the test is >=. For example, 5000 against 5000
			// makes myNo the winner.
			if( dt1.myScore >= dt1.oppScore )
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( myNo );
			}
			else
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( enNo );
			}
			
			// TP
			Battle2SettingMain.Battle2SettingMainSetGetTp( dt1.tp );
			
			// CP
			Battle2SettingMain.Battle2SettingMainSetGetCp( dt1.cp );
			
			// TotalTP
			Battle2SettingMain.Battle2SettingMainSetTotalTp( dt1.totalTp );
			
			// TotalCP
			Battle2SettingMain.Battle2SettingMainSetTotalCp( dt1.totalCp );
			
			// ArenaTotalDecoration1
			Battle2SettingMain.Battle2SettingMainSetArenaMyTotalDec1( dt1.myArenaTotalDecoration1 );
			
			// ArenaTotalDecoration2
			Battle2SettingMain.Battle2SettingMainSetArenaMyTotalDec2( dt1.myArenaTotalDecoration2 );
			
			// ArenaTotalDecoration1
			Battle2SettingMain.Battle2SettingMainSetArenaEnTotalDec1( dt1.oppArenaTotalDecoration1 );
			
			// ArenaTotalDecoration2
			Battle2SettingMain.Battle2SettingMainSetArenaEnTotalDec2( dt1.oppArenaTotalDecoration2 );
		}
		
		// 対戦データ取得（通常時の対戦）受け取り
		private void Battle2NetMatchingMainGetEntry1Access( ReceiveEntry1New dt1 )
		{
			// The ReceiveEntry1New overload fills the same team data from the nested battleCommon
			// structure and adds the per-effect breakdowns that the flat reply lacks.
			int myNo		= Battle2SettingMain.Battle2SettingMainGetMyTeamNo();		// 自分のチーム番号
			int enNo		= Battle2Sub.GetEnTeamNo( myNo );							// 敵のチーム番号
			
			// 結果が正常ではなかった場合
			if( dt1.result != (int)Defines.ServerErrorCode.TYPE_OK )
			{
				// As in the ReceiveEntry1 overload, a non-OK reply writes nothing.
				return;
			}
			
			// ユーザー名
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetUserName( dt1.battleCommon.opBattleForce.userName );
			
			// 戦闘IDを記録
			Battle2SettingMain.Battle2SettingMainSetBattleId( dt1.battleNomal.battleId );
			
			// ランク
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetRank( dt1.battleCommon.myBattleForce.rank );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetRank( dt1.battleCommon.opBattleForce.rank );
			
			// 委員会名
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetDivisionName( dt1.battleCommon.myBattleForce.divisionName );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetDivisionName( dt1.battleCommon.opBattleForce.divisionName );

			// カード情報(カードNo.,カードレベル)
			for( int i = 0;i < 13;i++ )
			{
				// Card ids and levels come from battleForceCardList. Slot 0 of the same list also
				// supplies the leader id further down.
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardNo( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].masterCardId );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardLevel( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].cardLevel );
				// cardBranchRank is stored one lower than sent. For example, 3 becomes 2 and 1
				// becomes 0.
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardBranchRank( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].cardBranchRank-1 );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardNo( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].masterCardId );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardLevel( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].cardLevel );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardBranchRank( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].cardBranchRank-1 );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				// Attack points are written straight into the team's AttackPoint array, which must
				// already hold 13 entries.
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AttackPoint[i] = dt1.battleCommon.myBattleForce.battleForceCardList[i].attackPoint;
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AttackPoint[i] = dt1.battleCommon.opBattleForce.battleForceCardList[i].attackPoint;
			}
			
			// メイン部分の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MainTotalScore = dt1.battleCommon.myBattleForce.battleParameter.mainAllParamSum;
			// SubTotalScore takes the sub-specific effect score. The total power is the server's
			// totalBattleScore, which also decides the winner below.
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).SubTotalScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectSubSpecific.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetTotalPow( dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore );
				
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MainTotalScore = dt1.battleCommon.opBattleForce.battleParameter.mainAllParamSum;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).SubTotalScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectSubSpecific.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetTotalPow( dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore );
			
			// リーダー補正の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectResult;
			// The leader flag and score are set unconditionally here. The later check only writes
			// the same score again when effectResult is positive.
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			
			// リーダーカードID
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetLeaderCardId( dt1.battleCommon.myBattleForce.battleForceCardList[0].masterCardId );
			// The leader is taken as card 0 of the force list, not from a separate field as in the
			// flat reply.
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetLeaderCardId( dt1.battleCommon.opBattleForce.battleForceCardList[0].masterCardId );
			
			// 戦術効果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScore;
			// The no-display flags are copied as sent, for both your own and the opponent's order
			// effect.
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderEffectScoreNoDispFlg = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectResult;
			// Each team keeps both its own-side and opponent-side order effect values, as
			// calculated on that team's own force.
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderEffectScoreNoDispFlg = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderEffectScoreNoDispFlg = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderEffectScoreNoDispFlg = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScoreNoDispFlg;

			// 戦術レベル
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderLevel( dt1.battleCommon.myBattleForce.orderLevel );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderLevel( dt1.battleCommon.opBattleForce.orderLevel );
			
			// 戦術
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderType( dt1.battleCommon.myBattleForce.orderId );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderType( dt1.battleCommon.opBattleForce.orderId );

			// ポテンシャル発動フラグ
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).CardTotalPotScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectScore;
			
			// CardPotScore is written only for active slots, so inactive slots keep their previous
			// score. The flag is wPotentialResult + 1 when active and 0 otherwise, so a result of
			// 0 is stored as 1.
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectResult > 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).CardPotScore[i] = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectScore;
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].wPotentialResult + 1 );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).CardTotalPotScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectScore;
			
			// The opponent's five potential slots follow the same rule: a score only when active,
			// and a flag of result + 1 or 0.
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectResult > 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).CardPotScore[i] = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectScore;
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].wPotentialResult + 1 );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			// フレンドフラグ
			LongInt[] fNumMy = new LongInt [ 5 ];
			// New five-entry arrays are built for each reply and assigned whole, so the team data
			// never shares them with an earlier reply.
			LongInt[] fNumEn = new LongInt [ 5 ];
			
			for( int i = 0;i < 5;i++ )
			{
				// friendPlaceParam becomes the friend flag for each slot, while each effect score
				// goes into the arrays assigned after the loop.
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetFriendFlg( i, dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].friendPlaceParam );
				fNumMy[ i ]		= dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].effectScore;
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetFriendFlg( i, dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].friendPlaceParam );
				fNumEn[ i ]		= dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].effectScore;
			}
			
			// フレンド補正の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).FriendScore = fNumMy;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).FriendScore = fNumEn;
			
			// サブユニット１～４とリーダーユニットの効果(効果はパーセント、戦闘力は数値)
			if( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectResult > 0 )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			}
			
			if( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader != null && dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectResult > 0 )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			}

			// Area result, score and percent are copied for both sides, with the score cast to
			// int. The arena handlers set all three to zero instead.
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaResult = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectArea.effectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaResult = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectArea.effectResult;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaScore = (int)dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectArea.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaScore = (int)dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectArea.effectScore;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaPercent = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectArea.effectPercent;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaPercent = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectArea.effectPercent;

			// カテゴリごとの戦闘回数、ATE,機Uカード枚数
			Battle2SettingMain.Battle2SettingMainSetBattleData( myNo, dt1.battleCommon.myBattleForce.allBattleCount, dt1.battleCommon.myBattleForce.cardAveLevel );
			Battle2SettingMain.Battle2SettingMainSetBattleData( enNo, dt1.battleCommon.opBattleForce.allBattleCount, dt1.battleCommon.opBattleForce.cardAveLevel );
			
			Common.DebugLog( "戦闘力  自分:" + dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore + "  敵:" + dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore );
			
			// Same tie rule as the ReceiveEntry1 overload: equal totalBattleScore values give the
			// win to your own team.
			if( dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore >= dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore )
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( myNo );
			}
			else
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( enNo );
			}
			
			// TP
			Battle2SettingMain.Battle2SettingMainSetGetTp( dt1.battleNomal.tp );
			
			// CP
			Battle2SettingMain.Battle2SettingMainSetGetCp( dt1.battleNomal.cp );
			
			// TotalTP
			Battle2SettingMain.Battle2SettingMainSetTotalTp( dt1.battleNomal.totalTp );
			
			// TotalCP
			Battle2SettingMain.Battle2SettingMainSetTotalCp( dt1.battleNomal.totalCp );
			
			// ArenaTotalDecoration1
			Battle2SettingMain.Battle2SettingMainSetArenaMyTotalDec1( dt1.battleCommon.myBattleForce.arenaTotalDecoration1 );
			
			// ArenaTotalDecoration2
			Battle2SettingMain.Battle2SettingMainSetArenaMyTotalDec2( dt1.battleCommon.myBattleForce.arenaTotalDecoration2 );
			
			// ArenaTotalDecoration1
			Battle2SettingMain.Battle2SettingMainSetArenaEnTotalDec1( dt1.battleCommon.opBattleForce.arenaTotalDecoration1 );
			
			// ArenaTotalDecoration2
			Battle2SettingMain.Battle2SettingMainSetArenaEnTotalDec2( dt1.battleCommon.opBattleForce.arenaTotalDecoration2 );
			
			// The sub-unit leader position is stored last, for both teams.
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetSubUnitLeaderPlace( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectSubSpecific.subSpecificLeaderPlace );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetSubUnitLeaderPlace( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectSubSpecific.subSpecificLeaderPlace );
		}
		
		// 対戦データ取得（通常時の対戦）受け取り
		private void Battle2NetMatchingMainGetArenaEntry1Access( ReceiveArenaEntry1 dt1 )
		{
			// The arena overloads store the same team data as the normal ones, plus country, stage
			// and arena point values.
			int myNo		= Battle2SettingMain.Battle2SettingMainGetMyTeamNo();		// 自分のチーム番号
			int enNo		= Battle2Sub.GetEnTeamNo( myNo );							// 敵のチーム番号
			
			// 対戦相手が棄権した場合、
			if( dt1.result == (int)Defines.ServerErrorCode.ARENA_OPP_BATTLE_REFUSE )
			{
				// The refusal is checked before the OK test. It sets m_ChCancelFlg and skips all
				// team data, and the entry access method then goes to eENTRY1_CANCEL.
				m_ChCancelFlg = true;
				return;
			}
			// 結果が正常ではなかった場合
			if( dt1.result != (int)Defines.ServerErrorCode.TYPE_OK )
			{
				return;
			}
			
			// ユーザー名
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetUserName( dt1.oppName );
			
			// 戦闘IDを記録
			Battle2SettingMain.Battle2SettingMainSetBattleId( dt1.battleId );
			
			// ランク
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetRank( dt1.myRank );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetRank( dt1.oppRank );
			
			// 委員会国籍
			Battle2SettingMain.Battle2SettingMainSetArenaMyCountry( dt1.myCountry );
			// Country values are stored only by the ReceiveArenaEntry1 overload. The New arena
			// overload does not set them.
			Battle2SettingMain.Battle2SettingMainSetArenaEnCountry( dt1.oppCountry );
			
			// 委員会名
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetDivisionName( dt1.myDivision );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetDivisionName( dt1.oppDivision );

			// カード情報(カードNo.,カードレベル)
			for( int i = 0;i < 13;i++ )
			{
				// Thirteen card slots per side, as in the normal entry. Both card lists must have
				// at least 13 entries.
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardNo( i, dt1.myCardList[i].id );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardLevel( i, dt1.myCardList[i].level );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.myCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardNo( i, dt1.oppCardList[i].id );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardLevel( i, dt1.oppCardList[i].level );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.oppCardList[i].potentialLevel );	// ポテンシャル強化レベル
			}
			
			// リーダーカードID
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetLeaderCardId( dt1.myLeader );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetLeaderCardId( dt1.oppLeader );
			
			// 戦術レベル
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderLevel( dt1.myOrderLevel );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderLevel( dt1.oppOrderLevel );

			// ポテンシャル発動フラグ
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.myPotential[i] >= 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.myPotential[i] );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
				
				if( dt1.oppPotential[i] >= 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.oppPotential[i] );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			// フレンドフラグ
			for( int i = 0;i < 5;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetFriendFlg( i, dt1.myFriend[i] );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetFriendFlg( i, dt1.oppFriend[i] );
			}
			
			// サブユニット１～４とリーダーユニットの効果(効果はパーセント、戦闘力は数値)
			for( int i = 0;i < 8;i++ )
			{
				Battle2SettingMain.Battle2SettingMainSetSubEffect( myNo, i, dt1.mySubEffect[i]+100 );
				Battle2SettingMain.Battle2SettingMainSetSubEffect( enNo, i, dt1.oppSubEffect[i]+100 );
			}

			// 委員会戦闘力
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetTotalPow( dt1.myScore );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetTotalPow( dt1.oppScore );

			// 委員会地域効果(一番左のプラス効果)
			for( int i = 0;i < 3;i++ )
			{
				// Arena battles store 0 in all three area effects on both sides, whatever the
				// reply holds.
				Battle2SettingMain.Battle2SettingMainSetAreaEffect( myNo, i, 0 );
				Battle2SettingMain.Battle2SettingMainSetAreaEffect( enNo, i, 0 );
			}

			// カテゴリごとの戦闘回数、ATE,機Uカード枚数
			Battle2SettingMain.Battle2SettingMainSetBattleData( myNo, dt1.myBattleNumber, dt1.myAveLevel );
			Battle2SettingMain.Battle2SettingMainSetBattleData( enNo, dt1.oppBattleNumber, dt1.oppAveLevel );
			
			Common.DebugLog( "戦闘力  自分:" + dt1.myScore + "  敵:" + dt1.oppScore );
			
			// A tie goes to your own team here too, because the comparison is >=.
			if( dt1.myScore >= dt1.oppScore )
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( myNo );
			}
			else
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( enNo );
			}
			
			// TP
			Battle2SettingMain.Battle2SettingMainSetGetTp( dt1.tp );
			
			// CP
			Battle2SettingMain.Battle2SettingMainSetGetCp( dt1.cp );
			
			// TotalTP
			Battle2SettingMain.Battle2SettingMainSetTotalTp( dt1.totalTp );
			
			// TotalCP
			Battle2SettingMain.Battle2SettingMainSetTotalCp( dt1.totalCp );
			
			// StageId
			Battle2SettingMain.Battle2SettingMainSetStageId( dt1.arenaStageId );

			// ArenaCoefficient
			Battle2SettingMain.Battle2SettingMainSetArenaCoefficient( dt1.arenaCoefficient );

			// ArenaGetPoint
			Battle2SettingMain.Battle2SettingMainSetArenaGetPoint( (long)dt1.arenaPoint );

			// ArenaTotalPoint
			Battle2SettingMain.Battle2SettingMainSetArenaTotalPoint( (long)dt1.totalArenaPoint );

			// ArenaRecordFlg
			Battle2SettingMain.Battle2SettingMainSetArenaRecordFlg( dt1.breakRecordFlg );

			// ArenaTotalDecoration1
			Battle2SettingMain.Battle2SettingMainSetArenaMyTotalDec1( dt1.myArenaTotalDecoration1 );

			// ArenaTotalDecoration2
			Battle2SettingMain.Battle2SettingMainSetArenaMyTotalDec2( dt1.myArenaTotalDecoration2 );

			// ArenaTotalDecoration1
			Battle2SettingMain.Battle2SettingMainSetArenaEnTotalDec1( dt1.oppArenaTotalDecoration1 );

			// ArenaTotalDecoration2
			Battle2SettingMain.Battle2SettingMainSetArenaEnTotalDec2( dt1.oppArenaTotalDecoration2 );
			
			// These lines only write to the debug log and do not affect stored data.
			Common.DebugLog( "アリーナ  対戦相手ポイント係数：" + dt1.arenaCoefficient );
			Common.DebugLog( "アリーナ  獲得したアリーナポイント：" + dt1.arenaPoint );
			Common.DebugLog( "アリーナ  トータルアリーナポイント：" + dt1.totalArenaPoint );
			Common.DebugLog( "アリーナ  記録更新：" + dt1.totalArenaPoint );
			Common.DebugLog( "アリーナ  自勲章１：" + dt1.myArenaTotalDecoration1 );
			Common.DebugLog( "アリーナ  自勲章２：" + dt1.myArenaTotalDecoration2 );
			Common.DebugLog( "アリーナ  敵勲章１：" + dt1.oppArenaTotalDecoration1 );
			Common.DebugLog( "アリーナ  敵勲章２：" + dt1.oppArenaTotalDecoration2 );
		}
		
		// 対戦データ取得（通常時の対戦）受け取り
		private void Battle2NetMatchingMainGetArenaEntry1Access( ReceiveArenaEntry1New dt1 )
		{
			// Reads the same nested battleCommon layout as ReceiveEntry1New, with the arena values
			// taken from battleArena.
			int myNo		= Battle2SettingMain.Battle2SettingMainGetMyTeamNo();		// 自分のチーム番号
			int enNo		= Battle2Sub.GetEnTeamNo( myNo );							// 敵のチーム番号
			
			// 対戦相手が棄権した場合、
			if( dt1.result == (int)Defines.ServerErrorCode.ARENA_OPP_BATTLE_REFUSE )
			{
				// As in the ReceiveArenaEntry1 overload, a refusal sets the cancel flag and
				// returns before any team data is touched.
				m_ChCancelFlg = true;
				return;
			}
			// 結果が正常ではなかった場合
			if( dt1.result != (int)Defines.ServerErrorCode.TYPE_OK )
			{
				return;
			}
			
			// ユーザー名
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetUserName( dt1.battleCommon.opBattleForce.userName );
			
			// 戦闘IDを記録
			Battle2SettingMain.Battle2SettingMainSetBattleId( dt1.battleArena.arenaId );
			
			// ランク
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetRank( dt1.battleCommon.myBattleForce.rank );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetRank( dt1.battleCommon.opBattleForce.rank );
			
			// 委員会名
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetDivisionName( dt1.battleCommon.myBattleForce.divisionName );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetDivisionName( dt1.battleCommon.opBattleForce.divisionName );

			// カード情報(カードNo.,カードレベル)
			for( int i = 0;i < 13;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardNo( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].masterCardId );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardLevel( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].cardLevel );
				// The branch rank is stored one lower than sent, matching the other New handlers.
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardBranchRank( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].cardBranchRank-1 );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardNo( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].masterCardId );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardLevel( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].cardLevel );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardBranchRank( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].cardBranchRank-1 );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AttackPoint[i] = dt1.battleCommon.myBattleForce.battleForceCardList[i].attackPoint;
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AttackPoint[i] = dt1.battleCommon.opBattleForce.battleForceCardList[i].attackPoint;
			}
			
			// メイン部分の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MainTotalScore = dt1.battleCommon.myBattleForce.battleParameter.mainAllParamSum;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).SubTotalScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectSubSpecific.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetTotalPow( dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore );
				
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MainTotalScore = dt1.battleCommon.opBattleForce.battleParameter.mainAllParamSum;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).SubTotalScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectSubSpecific.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetTotalPow( dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore );
			
			// リーダー補正の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			
			// リーダーカードID
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetLeaderCardId( dt1.battleCommon.myBattleForce.battleForceCardList[0].masterCardId );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetLeaderCardId( dt1.battleCommon.opBattleForce.battleForceCardList[0].masterCardId );
			
			// 戦術効果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderEffectScoreNoDispFlg = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderEffectScoreNoDispFlg = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderEffectScoreNoDispFlg = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderEffectScoreNoDispFlg = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScoreNoDispFlg;

			// 戦術レベル
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderLevel( dt1.battleCommon.myBattleForce.orderLevel );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderLevel( dt1.battleCommon.opBattleForce.orderLevel );
			
			// 戦術
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderType( dt1.battleCommon.myBattleForce.orderId );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderType( dt1.battleCommon.opBattleForce.orderId );

			// ポテンシャル発動フラグ
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).CardTotalPotScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectScore;
			
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectResult > 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).CardPotScore[i] = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectScore;
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].wPotentialResult + 1 );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).CardTotalPotScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectScore;
			
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectResult > 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).CardPotScore[i] = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectScore;
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].wPotentialResult + 1 );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			// フレンドフラグ
			LongInt[] fNumMy = new LongInt [ 5 ];
			LongInt[] fNumEn = new LongInt [ 5 ];
			
			for( int i = 0;i < 5;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetFriendFlg( i, dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].friendPlaceParam );
				fNumMy[ i ]		= dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].effectScore;
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetFriendFlg( i, dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].friendPlaceParam );
				fNumEn[ i ]		= dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].effectScore;
			}
			
			// フレンド補正の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).FriendScore = fNumMy;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).FriendScore = fNumEn;
			
			// サブユニット１～４とリーダーユニットの効果(効果はパーセント、戦闘力は数値)
			if( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectResult > 0 )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			}
			
			if( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader != null && dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectResult > 0 )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			}

			// The arena path has no area bonus here: result, score and percent are set to zero for
			// both sides.
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaResult = 0;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaResult = 0;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaScore = 0;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaScore = 0;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaPercent = 0;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaPercent = 0;

			// カテゴリごとの戦闘回数、ATE,機Uカード枚数
			Battle2SettingMain.Battle2SettingMainSetBattleData( myNo, dt1.battleCommon.myBattleForce.allBattleCount, dt1.battleCommon.myBattleForce.cardAveLevel );
			Battle2SettingMain.Battle2SettingMainSetBattleData( enNo, dt1.battleCommon.opBattleForce.allBattleCount, dt1.battleCommon.opBattleForce.cardAveLevel );
			
			Common.DebugLog( "戦闘力  自分:" + dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore + "  敵:" + dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore );
			
			// The win is decided by comparing totalBattleScore, with a tie going to your own team.
			if( dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore >= dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore )
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( myNo );
			}
			else
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( enNo );
			}
			
			// StageId
			Battle2SettingMain.Battle2SettingMainSetStageId( dt1.battleArena.arenaStageId );
			
			// ArenaTotalDecoration1
			Battle2SettingMain.Battle2SettingMainSetArenaMyTotalDec1( dt1.battleCommon.myBattleForce.arenaTotalDecoration1 );

			// ArenaTotalDecoration2
			Battle2SettingMain.Battle2SettingMainSetArenaMyTotalDec2( dt1.battleCommon.myBattleForce.arenaTotalDecoration2 );

			// ArenaTotalDecoration1
			Battle2SettingMain.Battle2SettingMainSetArenaEnTotalDec1( dt1.battleCommon.opBattleForce.arenaTotalDecoration1 );

			// ArenaTotalDecoration2
			Battle2SettingMain.Battle2SettingMainSetArenaEnTotalDec2( dt1.battleCommon.opBattleForce.arenaTotalDecoration2 );

			// ArenaCoefficient
			Battle2SettingMain.Battle2SettingMainSetArenaCoefficient( dt1.battleArena.arenaCoefficient );

			// ArenaGetPoint
			Battle2SettingMain.Battle2SettingMainSetArenaGetPoint( (long)dt1.battleArena.arenaPoint );

			// ArenaTotalPoint
			Battle2SettingMain.Battle2SettingMainSetArenaTotalPoint( (long)dt1.battleArena.totalArenaPoint );

			// ArenaRecordFlg
			Battle2SettingMain.Battle2SettingMainSetArenaRecordFlg( dt1.battleArena.breakRecordFlg );

			// These lines only write to the debug log and do not affect stored data.
			Common.DebugLog( "アリーナ  対戦相手ポイント係数：" + dt1.battleArena.arenaCoefficient );
			Common.DebugLog( "アリーナ  獲得したアリーナポイント：" + dt1.battleArena.arenaPoint );
			Common.DebugLog( "アリーナ  トータルアリーナポイント：" + dt1.battleArena.totalArenaPoint );
			Common.DebugLog( "アリーナ  記録更新：" + dt1.battleArena.totalArenaPoint );
			Common.DebugLog( "アリーナ  自勲章１：" + dt1.battleCommon.myBattleForce.arenaTotalDecoration1 );
			Common.DebugLog( "アリーナ  自勲章２：" + dt1.battleCommon.myBattleForce.arenaTotalDecoration2 );
			Common.DebugLog( "アリーナ  敵勲章１：" + dt1.battleCommon.opBattleForce.arenaTotalDecoration1 );
			Common.DebugLog( "アリーナ  敵勲章２：" + dt1.battleCommon.opBattleForce.arenaTotalDecoration2 );
			
			// As in the other New handlers, the sub-unit leader position is stored last.
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetSubUnitLeaderPlace( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectSubSpecific.subSpecificLeaderPlace );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetSubUnitLeaderPlace( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectSubSpecific.subSpecificLeaderPlace );
		}
		
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		///	チャンスバトル対戦用相手ログ取得（通常時5位までの対戦相手等のデータ）
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// チャンスバトル対戦データ取得（通常時の対戦）アクセス要求
		private void Battle2NetMatchingMainSetChEntry1Access()
		{
			// Chance battles send the chance battle id and your fuel cost, in the parameter order
			// of the chance endpoint.
			switch( m_AccessStep[ (int)eList.BATTLE2_CHANCE2 ] )
			{
				case eAcStep.NONE:
					if( SendRequest( (int)eList.BATTLE2_CHANCE2, ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), Battle2SettingMain.Battle2SettingMainGetChanceBattleId().ToString(), ComUser.ComUserGetFuelCost().ToString() ) )
					{
						m_AccessStep[ (int)eList.BATTLE2_CHANCE2 ]++;
					}
					break;
					
				case eAcStep.WAIT:
					break;
					
				case eAcStep.COMPLETE:
					// The chance handler sets m_ChCancelFlg in the same call in which the slot
					// became COMPLETE, so a non-OK reply leads to eCH_ENTRY1_CANCEL.
					if( m_ChCancelFlg ){
						Battle2NetMatchingMainSetJoinStat( eJoinStat.eCH_ENTRY1_CANCEL );
					}else{
						// 進行状態を加算
						Battle2NetMatchingMainAddJoinStat();
					}
					break;
			}
		}

		// チャンスバトル対戦データ取得（通常時の対戦）受け取り
		private void Battle2NetMatchingMainGetChEntry1Access( ReceiveChEntry1 dt1 )
		{
			int myNo		= Battle2SettingMain.Battle2SettingMainGetMyTeamNo();		// 自分のチーム番号
			int enNo		= Battle2Sub.GetEnTeamNo( myNo );							// 敵のチーム番号
			
			// 結果が正常ではなかった場合
			if( dt1.result != (int)Defines.ServerErrorCode.TYPE_OK )
			{
				// A non-OK result cancels and leaves the team data as it was. Success clears the
				// flag, so an earlier cancellation does not carry over.
				m_ChCancelFlg = true;
				return;
			}else{
				m_ChCancelFlg = false;
			}
			
			// 委員会名
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetDivisionName( dt1.myDivision );
			// The boss side has no division name, so null is stored.
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetDivisionName( null );

			// カード情報(カードNo.,カードレベル)
			for( int i = 0;i < 13;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardNo( i, dt1.myCardList[i].id );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardLevel( i, dt1.myCardList[i].level );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.myCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardNo( i, dt1.oppCardList[i].id );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardLevel( i, dt1.oppCardList[i].level );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.oppCardList[i].potentialLevel );	// ポテンシャル強化レベル
			}
			
			// リーダーカードID
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetLeaderCardId( dt1.myLeader );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetLeaderCardId( dt1.oppLeader );
			
			// 戦術レベル
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderLevel( dt1.myOrderLevel );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderLevel( dt1.oppOrderLevel );
			
			// 戦術
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderType( dt1.oppOrderId );

			// ポテンシャル発動フラグ
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.myPotential[i] >= 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.myPotential[i] );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
				
				if( dt1.oppPotential[i] >= 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.oppPotential[i] );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			// フレンドフラグ
			for( int i = 0;i < 5;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetFriendFlg( i, dt1.myFriend[i] );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetFriendFlg( i, dt1.oppFriend[i] );
			}
			
			// サブユニット１～４とリーダーユニットの効果(効果はパーセント、戦闘力は数値)
			for( int i = 0;i < 8;i++ )
			{
				Battle2SettingMain.Battle2SettingMainSetSubEffect( myNo, i, dt1.mySubEffect[i]+100 );
				// The boss side gets a flat 100 for every sub effect, with no server offset added.
				Battle2SettingMain.Battle2SettingMainSetSubEffect( enNo, i, 100 );
			}

			// 委員会戦闘力
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetTotalPow( dt1.myScore );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetTotalPow( dt1.oppScore );

			// 委員会地域効果(一番左のプラス効果)
			for( int i = 0;i < 3;i++ )
			{
				// Unlike the arena handlers, chance battles keep the received area effects for
				// both sides.
				Battle2SettingMain.Battle2SettingMainSetAreaEffect( myNo, i, dt1.myAreaEffect[i] );
				Battle2SettingMain.Battle2SettingMainSetAreaEffect( enNo, i, dt1.oppAreaEffect[i] );
			}
			
			// エリアID
			Battle2SettingMain.Battle2SettingMainSetAreaBattleStart( dt1.areaId );
			
			// チャンスバトルのバトルのスタートのHP
			Battle2SettingMain.Battle2SettingMainSetChanceBattleStartHp( dt1.totalBeforeHP );
			
			// チャンスバトルのバトルのボスの残りHP
			Battle2SettingMain.Battle2SettingMainSetChanceBattleRestHp( dt1.totalAfterHP );

			// チャンスバトルボス.編成登録した委員会名
			Battle2SettingMain.Battle2SettingMainSetUserName( enNo, dt1.oppDeckName );

			// チャンスバトルボス.編成番号
			Battle2SettingMain.Battle2SettingMainSetChanceBattleDeckNo( dt1.oppDeckNo );
			
			// チャンスバトルボス初期HPを右側のHPバーに保存
			Battle2SettingMain.Battle2SettingMainSetChanceBattleTotalHp( dt1.oppTotalHP );
		
			// チャンスバトルで倒したボスのダメージ累計
			Battle2SettingMain.Battle2SettingMainSetChanceBattleDamageAll( dt1.myTotalDamage );
		
			// チャンスバトル.自分の戦闘力倍率（弾の係数）を戦闘力の所に保存
			if( dt1.ammoUpRatio < 100 )Battle2SettingMain.Battle2SettingMainSetChanceBattlePowPer( 100 );
			else Battle2SettingMain.Battle2SettingMainSetChanceBattlePowPer( dt1.ammoUpRatio );
			
			// チャンスバトル.敵ボスの戦闘力倍率（パワーアップ倍率）を戦闘力の所に保存
			Battle2SettingMain.Battle2SettingMainSetChanceBattleEnPowPer( dt1.oppUpRatio );
			// The ratio stored above is never below 100. For example, 80 is stored as 100 and 150
			// as 150, while the log line shows the raw value.
			Common.DebugLog( "戦闘力倍率  " + dt1.ammoUpRatio );
			
			Common.DebugLog( "チャンスバトル  自分:" + dt1.myScore + "  ボス:" + dt1.oppScore + "  ＨＰ:" + dt1.totalBeforeHP + "->" + dt1.totalAfterHP );
			
			// The winner is decided by remaining boss HP, not by score. Any HP above 0 gives the
			// boss the win, so 1200 left means the enemy wins and 0 means your own team wins.
			if( dt1.totalAfterHP > 0 )
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( enNo );
			}
			else
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( myNo );
			}
			
			// チャンスバトルのガチャ情報
			if( dt1.eventFlag != 0 )
			{
				// チャンスバトルイベントフラグ
				Battle2SettingMain.Battle2SettingMainSetEventBattleFlg( true );
				
				// With the event flag set, 13 per-card event percentages are stored. Otherwise
				// only the flag is cleared, and percentages from an earlier reply stay where they
				// were.
				for( int i = 0;i < 13;i++ )
				{
					// チャンスバトルカード強化の割合
					Battle2SettingMain.Battle2SettingMainSetEventBattlePer( i, dt1.myEventEffect[i] );
				}
			}
			else
			{
				// チャンスバトルイベントフラグ
				Battle2SettingMain.Battle2SettingMainSetEventBattleFlg( false );
			}
		}
		
		// チャンスバトル対戦データ取得（通常時の対戦）受け取り
		private void Battle2NetMatchingMainGetChEntry1Access( ReceiveChEntry1New dt1 )
		{
			int myNo		= Battle2SettingMain.Battle2SettingMainGetMyTeamNo();		// 自分のチーム番号
			int enNo		= Battle2Sub.GetEnTeamNo( myNo );							// 敵のチーム番号
			
			// 結果が正常ではなかった場合
			if( dt1.result != (int)Defines.ServerErrorCode.TYPE_OK )
			{
				// A failure sets the cancel flag and stops before any team data is written.
				// Success clears the flag.
				m_ChCancelFlg = true;
				return;
			}else{
				m_ChCancelFlg = false;
			}
			
			// 戦闘ID
			Battle2SettingMain.Battle2SettingMainSetBattleId( dt1.battleChance.chanceBattleId );
			
			// 委員会名
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetDivisionName( dt1.battleCommon.myBattleForce.divisionName );
			// As in the ReceiveChEntry1 overload, the boss side's division name is null.
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetDivisionName( null );

			// カード情報(カードNo.,カードレベル)
			for( int i = 0;i < 13;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardNo( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].masterCardId );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardLevel( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].cardLevel );
				// The branch rank is stored one lower than sent for both sides.
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardBranchRank( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].cardBranchRank-1 );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardNo( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].masterCardId );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardLevel( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].cardLevel );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardBranchRank( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].cardBranchRank-1 );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AttackPoint[i] = dt1.battleCommon.myBattleForce.battleForceCardList[i].attackPoint;
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AttackPoint[i] = dt1.battleCommon.opBattleForce.battleForceCardList[i].attackPoint;
			}
			
			// メイン部分の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MainTotalScore = dt1.battleCommon.myBattleForce.battleParameter.mainAllParamSum;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).SubTotalScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectSubSpecific.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetTotalPow( dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore );
				
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MainTotalScore = dt1.battleCommon.opBattleForce.battleParameter.mainAllParamSum;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).SubTotalScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectSubSpecific.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetTotalPow( dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore );
			
			// リーダー補正の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			
			// リーダーカードID
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetLeaderCardId( dt1.battleCommon.myBattleForce.battleForceCardList[0].masterCardId );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetLeaderCardId( dt1.battleCommon.opBattleForce.battleForceCardList[0].masterCardId );
			
			// 戦術効果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderEffectScoreNoDispFlg = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderEffectScoreNoDispFlg = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderEffectScoreNoDispFlg = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderEffectScoreNoDispFlg = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScoreNoDispFlg;

			// 戦術レベル
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderLevel( dt1.battleCommon.myBattleForce.orderLevel );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderLevel( dt1.battleCommon.opBattleForce.orderLevel );
			
			// 戦術
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderType( dt1.battleCommon.myBattleForce.orderId );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderType( dt1.battleCommon.opBattleForce.orderId );

			// ポテンシャル発動フラグ
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).CardTotalPotScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectScore;
			
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectResult > 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).CardPotScore[i] = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectScore;
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].wPotentialResult + 1 );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).CardTotalPotScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectScore;
			
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectResult > 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).CardPotScore[i] = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectScore;
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].wPotentialResult + 1 );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			// フレンドフラグ
			LongInt[] fNumMy = new LongInt [ 5 ];
			LongInt[] fNumEn = new LongInt [ 5 ];
			
			for( int i = 0;i < 5;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetFriendFlg( i, dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].friendPlaceParam );
				fNumMy[ i ]		= dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].effectScore;
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetFriendFlg( i, dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].friendPlaceParam );
				fNumEn[ i ]		= dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].effectScore;
			}
			
			// フレンド補正の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).FriendScore = fNumMy;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).FriendScore = fNumEn;
			
			// サブユニット１～４とリーダーユニットの効果(効果はパーセント、戦闘力は数値)
			if( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectResult > 0 )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			}
			
			if( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader != null && dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectResult > 0 )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			}

			// 地域補正
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaResult = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectArea.effectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaResult = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectArea.effectResult;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaScore = (int)dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectArea.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaScore = (int)dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectArea.effectScore;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaPercent = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectArea.effectPercent;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaPercent = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectArea.effectPercent;
		
			// カテゴリごとの戦闘回数、ATE,機Uカード枚数
			Battle2SettingMain.Battle2SettingMainSetBattleData( myNo, dt1.battleCommon.myBattleForce.allBattleCount, dt1.battleCommon.myBattleForce.cardAveLevel );
			Battle2SettingMain.Battle2SettingMainSetBattleData( enNo, dt1.battleCommon.opBattleForce.allBattleCount, dt1.battleCommon.opBattleForce.cardAveLevel );

			// The stored start HP comes from the chance block below, not from the scores logged
			// here.
			Common.DebugLog( "戦闘力  自分:" + dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore + "  敵:" + dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore );
			
			// エリアID
			Battle2SettingMain.Battle2SettingMainSetAreaBattleStart( dt1.battleChance.areaId );
			
			// チャンスバトルのバトルのスタートのHP
			Battle2SettingMain.Battle2SettingMainSetChanceBattleStartHp( (LongInt)((long)dt1.battleChance.bossCurrentHP + (long)dt1.battleChance.battleDamage ) );
			
			// チャンスバトルのバトルのボスの残りHP
			Battle2SettingMain.Battle2SettingMainSetChanceBattleRestHp( dt1.battleChance.bossCurrentHP );
			
			// チャンスバトルボス.編成登録した委員会名
			Battle2SettingMain.Battle2SettingMainSetUserName( enNo, dt1.battleCommon.opBattleForce.userName );
			
			// チャンスバトルボス初期HPを右側のHPバーに保存
			Battle2SettingMain.Battle2SettingMainSetChanceBattleTotalHp( dt1.battleChance.bossInitHP );
			
			// チャンスバトルで倒したボスのダメージ累計
			Battle2SettingMain.Battle2SettingMainSetChanceBattleDamageAll( dt1.battleChance.myTotalDamage );
			
			// チャンスバトル.自分の戦闘力倍率（弾の係数）を戦闘力の所に保存
			if( dt1.battleChance.ammo*100 < 100 )Battle2SettingMain.Battle2SettingMainSetChanceBattlePowPer( 100 );
			else Battle2SettingMain.Battle2SettingMainSetChanceBattlePowPer( dt1.battleChance.ammo*100 );
			
			// チャンスバトル.敵ボスの戦闘力倍率（パワーアップ倍率）を戦闘力の所に保存
			Battle2SettingMain.Battle2SettingMainSetChanceBattleEnPowPer( dt1.battleChance.bossUpRatio );
			// The start HP above is rebuilt as bossCurrentHP + battleDamage, both widened to long,
			// so 8000 + 2000 gives 10000. The ratio is ammo*100 with a floor of 100, so ammo 2
			// gives 200 and ammo 0 gives 100.
			Common.DebugLog( "戦闘力倍率  " + dt1.battleChance.ammo*100 );
			
			// The logged starting HP is bossInitHP - myTotalDamage + battleDamage, computed
			// separately from the stored start HP.
			Common.DebugLog( "チャンスバトル  自分:" + dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore  + "  ボス:" + dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore + "  ＨＰ:" + ((long)dt1.battleChance.bossInitHP-(long)dt1.battleChance.myTotalDamage+(long)dt1.battleChance.battleDamage) + "->" + dt1.battleChance.bossCurrentHP );
			
			// Same HP rule as the ReceiveChEntry1 overload: the boss wins while bossCurrentHP is
			// above 0.
			if( dt1.battleChance.bossCurrentHP > 0 )
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( enNo );
			}
			else
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( myNo );
			}
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetSubUnitLeaderPlace( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectSubSpecific.subSpecificLeaderPlace );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetSubUnitLeaderPlace( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectSubSpecific.subSpecificLeaderPlace );
		}

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		///	巨大ボス戦対戦用相手ログ取得（通常時5位までの対戦相手等のデータ）
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		// 巨大ボス戦対戦データ取得（通常時の対戦）アクセス要求
		private void Battle2NetMatchingMainSetBoEntry1Access()
		{
			// Sent with the boss battle id and fuel cost, using the same parameter layout as the
			// chance request.
			switch( m_AccessStep[ (int)eList.BATTLE2_BIGBOSS2 ] )
			{
				case eAcStep.NONE:
					if( SendRequest( (int)eList.BATTLE2_BIGBOSS2, ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), Battle2SettingMain.Battle2SettingMainGetBossBattleId().ToString(), ComUser.ComUserGetFuelCost().ToString() ) )
					{
						m_AccessStep[ (int)eList.BATTLE2_BIGBOSS2 ]++;
					}
					break;
					
				case eAcStep.WAIT:
					break;
					
				case eAcStep.COMPLETE:
				if( m_ChCancelFlg ){
					Battle2NetMatchingMainSetJoinStat( eJoinStat.eCH_ENTRY1_CANCEL );
				}else{
					// 進行状態を加算
					Battle2NetMatchingMainAddJoinStat();
				}
					break;
			}
		}

		// 巨大ボス戦対戦データ取得（通常時の対戦）受け取り
		private void Battle2NetMatchingMainGetBoEntry1Access( ReceiveBoEntry1 dt1 )
		{
			int myNo		= Battle2SettingMain.Battle2SettingMainGetMyTeamNo();		// 自分のチーム番号
			int enNo		= Battle2Sub.GetEnTeamNo( myNo );							// 敵のチーム番号
			
			// 結果が正常ではなかった場合
			if( dt1.result != (int)Defines.ServerErrorCode.TYPE_OK )
			{
				// A non-OK boss reply sets the cancel flag and returns before any team data is
				// written.
				m_ChCancelFlg = true;
				return;
			}else{
				m_ChCancelFlg = false;
			}
			
			// 委員会名
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetDivisionName( dt1.myDivision );
			// The boss side's division name is null, as in the chance handlers.
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetDivisionName( null );

			// カード情報(カードNo.,カードレベル)
			for( int i = 0;i < 13;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardNo( i, dt1.myCardList[i].id );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardLevel( i, dt1.myCardList[i].level );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.myCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardNo( i, dt1.oppCardList[i].id );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardLevel( i, dt1.oppCardList[i].level );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.oppCardList[i].potentialLevel );	// ポテンシャル強化レベル
			}
			
			// リーダーカードID
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetLeaderCardId( dt1.myLeader );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetLeaderCardId( dt1.oppLeader );
			
			// 戦術レベル
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderLevel( dt1.myOrderLevel );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderLevel( dt1.oppOrderLevel );
			
			// 戦術
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderType( dt1.oppOrderId );

			// ポテンシャル発動フラグ
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.myPotential[i] >= 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.myPotential[i] );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
				
				if( dt1.oppPotential[i] >= 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.oppPotential[i] );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			// フレンドフラグ
			for( int i = 0;i < 5;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetFriendFlg( i, dt1.myFriend[i] );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetFriendFlg( i, dt1.oppFriend[i] );
			}
			
			// サブユニット１～４とリーダーユニットの効果(効果はパーセント、戦闘力は数値)
			for( int i = 0;i < 8;i++ )
			{
				Battle2SettingMain.Battle2SettingMainSetSubEffect( myNo, i, dt1.mySubEffect[i]+100 );
				// The boss side gets a flat 100 for each of its eight sub effects.
				Battle2SettingMain.Battle2SettingMainSetSubEffect( enNo, i, 100 );
			}

			// 委員会戦闘力
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetTotalPow( dt1.myScore );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetTotalPow( dt1.oppScore );

			// 委員会地域効果(一番左のプラス効果)
			for( int i = 0;i < 3;i++ )
			{
				Battle2SettingMain.Battle2SettingMainSetAreaEffect( myNo, i, dt1.myAreaEffect[i] );
				Battle2SettingMain.Battle2SettingMainSetAreaEffect( enNo, i, dt1.oppAreaEffect[i] );
			}
			
			// エリアID
			Battle2SettingMain.Battle2SettingMainSetAreaBattleStart( dt1.areaId );
			
			// チャンスバトルのバトルのスタートのHP
			Battle2SettingMain.Battle2SettingMainSetChanceBattleStartHp( dt1.totalBeforeHP );
			
			// チャンスバトルのバトルのボスの残りHP
			Battle2SettingMain.Battle2SettingMainSetChanceBattleRestHp( dt1.totalAfterHP );

			// 委員会名
			Battle2SettingMain.Battle2SettingMainSetUserName( enNo, dt1.oppDeckName );

			// デッキ番号
			Battle2SettingMain.Battle2SettingMainSetChanceBattleDeckNo( dt1.oppDeckNo );
			
			// ボス初期HPを右側のHPバーに保存
			Battle2SettingMain.Battle2SettingMainSetChanceBattleTotalHp( dt1.oppTotalHP );
		
			// 倒したボスのダメージ累計
			Battle2SettingMain.Battle2SettingMainSetChanceBattleDamageAll( dt1.myTotalDamage );
		
			// 自分の戦闘力倍率（弾の係数）を戦闘力の所に保存
			if( dt1.ammoUpRatio < 100 )Battle2SettingMain.Battle2SettingMainSetChanceBattlePowPer( 100 );
			else Battle2SettingMain.Battle2SettingMainSetChanceBattlePowPer( dt1.ammoUpRatio );
			
			// 敵ボスの戦闘力倍率（パワーアップ倍率）を戦闘力の所に保存
			Battle2SettingMain.Battle2SettingMainSetChanceBattleEnPowPer( dt1.oppUpRatio );
			// As in the chance handler, the stored ratio has a floor of 100, while the log shows
			// the raw ammoUpRatio.
			Common.DebugLog( "戦闘力倍率  " + dt1.ammoUpRatio );
			
			Common.DebugLog( "巨大ボスバトル  自分:" + dt1.myScore + "  ボス:" + dt1.oppScore + "  ＨＰ:" + dt1.totalBeforeHP + "->" + dt1.totalAfterHP );
			
			// The win goes to the boss while totalAfterHP is above 0. Once the boss is taken to 0
			// or below, your own team wins.
			if( dt1.totalAfterHP > 0 )
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( enNo );
			}
			else
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( myNo );
			}
			// 巨大ボス戦結果情報を保存
			Battle2SettingMain.Battle2SettingMainSetBossResult( dt1.damage, dt1.boxGachaBasePoint, dt1.comboBonus, dt1.cpBonus, dt1.boxGachaPoint, dt1.hugeBossBattlePartsNo, dt1.hugeBossPartsTotalNum, dt1.userPartsFirstAttackFlg );
		}
		
		// 巨大ボス戦対戦データ取得（通常時の対戦）受け取り
		private void Battle2NetMatchingMainGetBoEntry1Access( ReceiveBoEntry1New dt1 )
		{
			int myNo		= Battle2SettingMain.Battle2SettingMainGetMyTeamNo();		// 自分のチーム番号
			int enNo		= Battle2Sub.GetEnTeamNo( myNo );							// 敵のチーム番号
			
			// 結果が正常ではなかった場合
			if( dt1.result != (int)Defines.ServerErrorCode.TYPE_OK )
			{
				// Failure sets the cancel flag and success clears it, as in the other boss
				// overload.
				m_ChCancelFlg = true;
				return;
			}else{
				m_ChCancelFlg = false;
			}
			
			// 戦闘ID
			Battle2SettingMain.Battle2SettingMainSetBattleId( dt1.battleHugeBoss.hugeBossBattleId );
			
			// 委員会名
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetDivisionName( dt1.battleCommon.myBattleForce.divisionName );
			// The boss side has no division name, so null is stored.
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetDivisionName( null );

			// カード情報(カードNo.,カードレベル)
			for( int i = 0;i < 13;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardNo( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].masterCardId );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardLevel( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].cardLevel );
				// The branch rank is stored one lower than sent, matching the other New handlers.
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardBranchRank( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].cardBranchRank-1 );
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.battleCommon.myBattleForce.battleForceCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardNo( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].masterCardId );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardLevel( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].cardLevel );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardBranchRank( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].cardBranchRank-1 );
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetCardPotLevel( i, dt1.battleCommon.opBattleForce.battleForceCardList[i].potentialLevel );	// ポテンシャル強化レベル
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AttackPoint[i] = dt1.battleCommon.myBattleForce.battleForceCardList[i].attackPoint;
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AttackPoint[i] = dt1.battleCommon.opBattleForce.battleForceCardList[i].attackPoint;
			}
			
			// メイン部分の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MainTotalScore = dt1.battleCommon.myBattleForce.battleParameter.mainAllParamSum;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).SubTotalScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectSubSpecific.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetTotalPow( dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore );
				
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MainTotalScore = dt1.battleCommon.opBattleForce.battleParameter.mainAllParamSum;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).SubTotalScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectSubSpecific.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetTotalPow( dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore );
			
			// リーダー補正の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			
			// リーダーカードID
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetLeaderCardId( dt1.battleCommon.myBattleForce.battleForceCardList[0].masterCardId );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetLeaderCardId( dt1.battleCommon.opBattleForce.battleForceCardList[0].masterCardId );
			
			// 戦術効果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).MyOrderEffectScoreNoDispFlg = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderFlag = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).OpOrderEffectScoreNoDispFlg = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).MyOrderEffectScoreNoDispFlg = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.myForceEffectScoreNoDispFlg;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderFlag = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).OpOrderEffectScoreNoDispFlg = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectOrder.opForceEffectScoreNoDispFlg;

			// 戦術レベル
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderLevel( dt1.battleCommon.myBattleForce.orderLevel );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderLevel( dt1.battleCommon.opBattleForce.orderLevel );
			
			// 戦術
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetOrderType( dt1.battleCommon.myBattleForce.orderId );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetOrderType( dt1.battleCommon.opBattleForce.orderId );

			// ポテンシャル発動フラグ
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).CardTotalPotScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectScore;
			
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectResult > 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).CardPotScore[i] = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectScore;
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].wPotentialResult + 1 );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).CardTotalPotScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectScore;
			
			for( int i = 0;i < 5;i++ )
			{
				if( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectResult > 0 )
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).CardPotScore[i] = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].effectScore;
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectPotential.effectPoteCardList[i].wPotentialResult + 1 );
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetPotentialFlg( i, 0 );
				}
			}
			
			// フレンドフラグ
			LongInt[] fNumMy = new LongInt [ 5 ];
			LongInt[] fNumEn = new LongInt [ 5 ];
			
			for( int i = 0;i < 5;i++ )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetFriendFlg( i, dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].friendPlaceParam );
				fNumMy[ i ]		= dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].effectScore;
				
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetFriendFlg( i, dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].friendPlaceParam );
				fNumEn[ i ]		= dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectFriend.effectFriendCardList[i].effectScore;
			}
			
			// フレンド補正の計算結果
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).FriendScore = fNumMy;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).FriendScore = fNumEn;
			
			// サブユニット１～４とリーダーユニットの効果(効果はパーセント、戦闘力は数値)
			if( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectResult > 0 )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).EvLeaderScore = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			}
			
			if( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader != null && dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectResult > 0 )
			{
				Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).EvLeaderScore = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectLeader.effectScore;
			}

			// 地域補正
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaResult = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectArea.effectResult;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaResult = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectArea.effectResult;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaScore = (int)dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectArea.effectScore;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaScore = (int)dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectArea.effectScore;
			
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).AreaPercent = dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectArea.effectPercent;
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).AreaPercent = dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectArea.effectPercent;
				
			// カテゴリごとの戦闘回数、ATE,機Uカード枚数
			Battle2SettingMain.Battle2SettingMainSetBattleData( myNo, dt1.battleCommon.myBattleForce.allBattleCount, dt1.battleCommon.myBattleForce.cardAveLevel );
			Battle2SettingMain.Battle2SettingMainSetBattleData( enNo, dt1.battleCommon.opBattleForce.allBattleCount, dt1.battleCommon.opBattleForce.cardAveLevel );
			
			Common.DebugLog( "戦闘力  自分:" + dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore + "  敵:" + dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore );
			
			// エリアID
			Battle2SettingMain.Battle2SettingMainSetAreaBattleStart( dt1.battleHugeBoss.areaId );
			
			// チャンスバトルのバトルのスタートのHP
			Battle2SettingMain.Battle2SettingMainSetChanceBattleStartHp( (LongInt)((long)dt1.battleHugeBoss.bossCurrentHP + (long)dt1.battleHugeBoss.battleDamage) );
			
			// チャンスバトルのバトルのボスの残りHP
			Battle2SettingMain.Battle2SettingMainSetChanceBattleRestHp( dt1.battleHugeBoss.bossCurrentHP );
			
			// チャンスバトルボス.編成登録した委員会名
			Battle2SettingMain.Battle2SettingMainSetUserName( enNo, dt1.battleCommon.opBattleForce.userName );
			
			// チャンスバトルボス初期HPを右側のHPバーに保存
			Battle2SettingMain.Battle2SettingMainSetChanceBattleTotalHp( dt1.battleHugeBoss.bossInitHP );
			
			// チャンスバトルで倒したボスのダメージ累計
			Battle2SettingMain.Battle2SettingMainSetChanceBattleDamageAll( dt1.battleHugeBoss.myTotalDamage );
			
			// チャンスバトル.自分の戦闘力倍率（弾の係数）を戦闘力の所に保存
			if( dt1.battleHugeBoss.ammo*100 < 100 )Battle2SettingMain.Battle2SettingMainSetChanceBattlePowPer( 100 );
			else Battle2SettingMain.Battle2SettingMainSetChanceBattlePowPer( dt1.battleHugeBoss.ammo*100 );
			
			// チャンスバトル.敵ボスの戦闘力倍率（パワーアップ倍率）を戦闘力の所に保存
			Battle2SettingMain.Battle2SettingMainSetChanceBattleEnPowPer( dt1.battleHugeBoss.bossUpRatio );
			// The ratio is ammo*100 with a floor of 100. For example, ammo 3 gives 300 and ammo 0
			// gives 100. The start HP above is bossCurrentHP + battleDamage, computed in long.
			Common.DebugLog( "戦闘力倍率  " + dt1.battleHugeBoss.ammo*100 );
			
			// The logged starting HP is bossInitHP - myTotalDamage + battleDamage, separate from
			// the stored start HP.
			Common.DebugLog( "巨大ボスバトル  自分:" + dt1.battleCommon.myBattleForce.battleParameter.totalBattleScore  + "  ボス:" + dt1.battleCommon.opBattleForce.battleParameter.totalBattleScore + "  ＨＰ:" + ((long)dt1.battleHugeBoss.bossInitHP-(long)dt1.battleHugeBoss.myTotalDamage+(long)dt1.battleHugeBoss.battleDamage) + "->" + dt1.battleHugeBoss.bossCurrentHP );
			
			// The boss wins while bossCurrentHP is above 0. At 0 or below, your own team wins.
			if( dt1.battleHugeBoss.bossCurrentHP > 0 )
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( enNo );
			}
			else
			{
				Battle2SettingMain.Battle2SettingMainSetWinTeamNo( myNo );
			}
			// The eight boss result values are passed in the same order as in the ReceiveBoEntry1
			// overload, with battleDamage in the first position.
			Battle2SettingMain.Battle2SettingMainSetBossResult( dt1.battleHugeBoss.battleDamage, dt1.battleHugeBoss.boxGachaBasePoint, dt1.battleHugeBoss.comboBonus, dt1.battleHugeBoss.cpBonus, dt1.battleHugeBoss.boxGachaPoint, dt1.battleHugeBoss.hugeBossBattlePartsNo, dt1.battleHugeBoss.hugeBossPartsTotalNum, dt1.battleHugeBoss.userPartsFirstAttackFlg );
			
			// As in the other New handlers, the sub-unit leader position is stored last.
			Battle2SettingMain.Battle2SettingMainGetTeamData( myNo ).Battle2SettingTeamSetSubUnitLeaderPlace( dt1.battleCommon.myBattleForce.battleParameter.battleParameterEffectSubSpecific.subSpecificLeaderPlace );
			Battle2SettingMain.Battle2SettingMainGetTeamData( enNo ).Battle2SettingTeamSetSubUnitLeaderPlace( dt1.battleCommon.opBattleForce.battleParameter.battleParameterEffectSubSpecific.subSpecificLeaderPlace );
		}
	}
}
