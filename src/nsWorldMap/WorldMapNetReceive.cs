/*
 * Receives the world map's network results and hands them to the screens. The constructor creates
 * WorldMapNetMain and shares it through ComWorldMap.NetMain. Each Update advances it while
 * requests are queued, then checks for a result of the type at the head of the queue. A successful
 * result is stored in the matching ComWorldMap field through a delegate table, and the current
 * screen is told it is complete. A failed result goes to the screen's OnNetError instead, and the
 * queue is reset. OnDestroy clears the table and the shared NetMain.
 */
using nsCommon;
using nsNetBase;
using nsWorldMapNet;

//==================================================================
// ワールドマップNet受信クラス
//   受信した値は ComWorldMap に保持し、各画面はそれを参照する
//==================================================================
namespace nsWorldMap
{
public class WorldMapNetReceive {
	// 受信後の関数定義
	delegate void RecvDelegate( ComNetBaseParam hParamBase );
	/// <summary>
	/// Indexed by (int)eWorldMapNetParamType, so the seven entries must follow the enum's values 0
	/// to 6 in order. A type outside that range throws when it is indexed.
	/// </summary>
	private RecvDelegate[] m_RecvFuncList;				// 受信後の関数テーブル (eWorldMapNetParamType 順)

	private WorldMapNetMain m_NetMain;

	public WorldMapNetReceive(DbAccess db) {
		// Net処理の生成、他のクラスで取得できるようにする
		m_NetMain = new WorldMapNetMain(db);
		ComWorldMap.NetMain = m_NetMain;

		m_RecvFuncList = new RecvDelegate[] {
			delegate( ComNetBaseParam p ) { ComWorldMap.NetGetAreaList			= p as WorldMapNetParamGetAreaList; },
			delegate( ComNetBaseParam p ) { ComWorldMap.NetGetAreaInfo			= p as WorldMapNetParamGetAreaInfo; },
			delegate( ComNetBaseParam p ) { ComWorldMap.NetGetAreaInfoDetail		= p as WorldMapNetParamGetAreaInfoDetail; },
			delegate( ComNetBaseParam p ) { ComWorldMap.NetGetAreaBattleResult	= p as WorldMapNetParamGetAreaBattleResult; },
			delegate( ComNetBaseParam p ) { ComWorldMap.NetGetWorldChronology		= p as WorldMapNetParamGetWorldChronology; },
			delegate( ComNetBaseParam p ) { ComWorldMap.NetGetNextBattleArea		= p as WorldMapNetParamGetNextBattleArea; },
			delegate( ComNetBaseParam p ) { ComWorldMap.NetSelectNextBattleArea	= p as WorldMapNetParamSelectNextBattleArea; },
		};
	}

	// 受信
	void RecvMain( eWorldMapNetParamType hType ) {
		bool isRecv = false;
		ComNetBaseParam paramBase = null;
		m_NetMain.RecvDbAccessReq( out isRecv, ref paramBase, hType );
		// Returns quietly while nothing has arrived yet, so Update calls this frame after frame
		// until the result comes in.
		if( !isRecv || paramBase == null ) return;

		// エラーは現在の画面に渡し、キューを初期化
		if( paramBase.result != 0 ) {
			Common.DebugLogWarning( "WorldMap NetResultError : " + paramBase.result + " ErrorType : " + hType );
			if( ComWorldMap.CurrentObj != null ) ComWorldMap.CurrentObj.OnNetError( paramBase );
			// On an error the ComWorldMap fields keep their earlier values, and only the queue is
			// reset.
			m_NetMain.InitCue();
			return;
		}

		m_RecvFuncList[(int)hType]( paramBase );
		Common.DebugLog( "Recv OK WorldMap " + hType );

		// The screen is notified after the value is stored, so its handler can already read the
		// new ComWorldMap field.
		if( ComWorldMap.CurrentObj != null ) ComWorldMap.CurrentObj.OnNetRecvComplete();
	}

	// 更新
	public void Update() {
		if( m_NetMain.GetQueCount() > 0 ) {
			m_NetMain.Update();
			// キューの先頭の種別で受信を確認
			if( m_RecvFuncList != null ) RecvMain( (eWorldMapNetParamType)m_NetMain.GetCurrentCueType() );
		}
	}

	public void OnDestroy() {
		m_RecvFuncList = null;
		ComWorldMap.NetMain = null;
	}
}
}
