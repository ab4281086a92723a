/*
 * Polls the world network queue each frame, turns each reply into stored ComWorld data and tells
 * the current menu screen what arrived. The constructor creates WorldNetMain, publishes it as
 * ComWorld.NetMain and builds a handler table indexed by eWorldNetParamType. Update advances
 * WorldNetMain, and RecvMain then checks the reply to the request at the head of the queue. A
 * non-zero result either opens a dialog and forwards the error to CurrentObj, or, for codes
 * outside the in-scene list, starts a fade-out that Update later turns into the logout scene. A
 * successful reply runs its table handler and then CurrentObj.OnNetRecvComplete.
 */
using UnityEngine;
using nsCommon;
using nsNetBase;
using nsWorldNet;

//==================================================================
// 作戦室Net受信クラス
//
// ※まだ使用していないパケットもあるが、
//   受信の処理はここで行い結果の値を保持し各シーンでそれを扱うようにしている。
//==================================================================
namespace nsWorld
{
public class WorldNetReceive {
	// 受信後の関数定義
	delegate void RecvDelegate( ComNetBaseParam hParamBase );
	/// <summary>
	/// RecvMain indexes this by (int)eWorldNetParamType, so the entries must stay in the enum's
	/// order. OnDestroy sets it to null, which stops Update from dispatching.
	/// </summary>
	private RecvDelegate[] m_RecvFuncList;				// 受信後の関数テーブル

	//-------------------------------------------------
	//-------------------------------------------------
	//-------------------------------------------------
	private nsWorldNet.WorldNetMain m_NetMain;
	/// <summary>
	/// The screen that receives error and completion callbacks. It is set through CurrentObj; when
	/// it is null, replies are still stored but no screen is told.
	/// </summary>
	private WorldMenuBase m_CurrentObj;					// 現在のクラスを参照
	
	//-------------------------------------------------
	// メイン
	//-------------------------------------------------
	public WorldNetReceive(DbAccess db) {
		// Net処理の生成をここで行う
		m_NetMain = new WorldNetMain(db);
		
		// Net処理を他のクラスで取得できるようにする
		ComWorld.NetMain = m_NetMain;
		
		// 受信後の処理
		m_RecvFuncList = new RecvDelegate[] {
			RecvPrivilixLoginData,
			RecvWorldLoginData,
			RecvRegistUserData,
			RecvMigration,
			RecvInfomationList,
			RecvInfomation,
			RecvCheckName,
			RecvWarCondition,
		};
		
		// エラー
		mIsError = false;
		mErrorCode = 0;
	}
	
	
	//*****************************************
	// ログアウトシーンに遷移させるエラーか
	//*****************************************
	private	bool IsLogoutSceneErrorCode(int hErrCode) {
		// These codes are handled in-scene by RecvMain's dialog branch. Codes 1, 4, 5, 44 and 405
		// get their own handling there, and the rest reach only OnNetError.
		if( hErrCode == 4 || hErrCode == 5 || hErrCode == 11 || hErrCode == 31 
			 || hErrCode == 33 || hErrCode == 29 || hErrCode == 16 
			 || hErrCode == 405 
			 || hErrCode == 406 || hErrCode == 1 || hErrCode == 44 ) {
			
			return false;		// ログアウトシーンに行かない
		}
		
		// それ以外のエラーはログアウトシーンに遷移(サーバー落ちやメンテ等)
		return true;		// ログアウトシーンに行く
	}
	
	
	//*****************************************
	// Main受信
	//*****************************************
	void RecvMain( eWorldNetParamType hType ) {
		// サーバーからの受信チェック
		bool isRecv = false;
		ComNetBaseParam paramBase = null;
		// isRecv is false while the current request has no reply yet, so nothing happens this
		// frame.
		m_NetMain.RecvDbAccessReq( out isRecv, ref paramBase, hType );
		if( !isRecv ) return;

		//-----------------------------------------------------
		// エラー
		if( paramBase == null ) {
			Common.DebugLogWarning( "NetRecv paramBase is null. paramType -> " + hType );
			return;
		}
		
		if( paramBase.result != 0 ) {
			// 類型のエラーコード
			if( IsLogoutSceneErrorCode( paramBase.result ) ) {
				
				Common.DebugLogWarning( "Net critical error : " + paramBase.result + " ErrorType : " + hType );

				// ログアウトシーンへ遷移
				mIsError = true;
				// Logout is deferred: the code is kept and a fade-out started, and Update changes
				// scene once GUIFader reports that the fade-out has ended.
				mErrorCode = paramBase.result;
				
				// フェイドアウト
				GUIFader.StartFadeOut( 0.0f );
			}

			// 通常エラー
			else {
				Common.DebugLogWarning( "NetResultError : " + paramBase.result + " ErrorType : " + hType );
				// With no current screen no dialog opens, but the queue is still reset below
				// unless the result is 33.
				if( m_CurrentObj != null ) {
					// バージョン違い
					if( paramBase.result == 1 ) {
						// The version errors 1 and 44 return before the queue reset, so the queue
						// is left as it is for them.
						Common.InfoDialog.OpenDialog( ComInfoDialog.eType.CHECK_VERSION_OLD );		// goTitle=false
						m_CurrentObj.OnNetError( paramBase );
						return;
					}
					
					// アセットのバージョン違い
					else if( paramBase.result == 44 ) {
						Common.InfoDialog.OpenDialog( ComInfoDialog.eType.CHECK_ASSETS_VER_OLD );		// goTitle=false
						m_CurrentObj.OnNetError( paramBase );
						return;
					}
					
					// 登録数上限
					else if( paramBase.result == 4 ) {
						// Code 4 opens the register-full dialog through the base class and does
						// not call OnNetError.
						m_CurrentObj.OnNetErrorRegisterAlreadyFull();
					}
					else {
						// 追加表記
						if( paramBase.result == 405 ) {
							Common.InfoDialog.OpenDialog( ComInfoDialog.eType.NOT_SUPPORT_STRING );
						}
						
						else if( paramBase.result == 5 ) {
							Common.InfoDialog.OpenDialog( ComInfoDialog.eType.REGIST_CANT_WAR_END );
						}
						
						m_CurrentObj.OnNetError( paramBase );
					}
				}
				
				// ※ネットワーク再使用可能時間１分を確認してから行う処理は、キューを初期化しない。
				if( paramBase.result != 33 ) {
					// Clears pending requests after an in-scene error. Result 33 is left out, as
					// the comment above says, so its queued work is kept.
					m_NetMain.InitCue();
				}
			}
			
			return;
		}
		
		//-----------------------------------------------------
		// 受信終了
		m_RecvFuncList[(int)hType]( paramBase );
		
		// 派生クラスから呼ばれる処理
		if( m_CurrentObj != null ) m_CurrentObj.OnNetRecvComplete( hType );		
	}
	
	
	//-------------------------------------------------
	//-------------------------------------------------
	//-------------------------------------------------
	//*************************************************
	// メモリ解放時に行う処理
	//*************************************************
	public void OnDestroy() {
		if( m_RecvFuncList != null ) {
			m_RecvFuncList = null;
		}
	}


	//-------------------------------------------------
	//-------------------------------------------------
	//-------------------------------------------------
	// エラー時の強制シーン遷移
	private bool mIsError;
	private int mErrorCode;

	//*************************************************
	// 更新
	//*************************************************
	public void Update() {
		// ログアウトシーンへ遷移
		if( GUIFader.IsEndFadeOut() ) {
			// Runs once per error: the flag is cleared after switching to the logout scene,
			// cancelling all network work and resetting the queue.
			if( mIsError ) {
				Common.SetLogoutScene( 0, mErrorCode );
				
				// Netを解除
				Common.GetComNet().SetCancelAll();
				
				// キュー初期化
				m_NetMain.InitCue();
				mIsError = false;
			}
		}
		
		// Net受信チェック
		if( m_NetMain.GetQueCount() > 0 ) {
			// Net受信更新
			m_NetMain.Update();
			// The reply is looked up by the type of the request at the head of the queue, and that
			// type also picks the handler in RecvMain.
			eWorldNetParamType type = (eWorldNetParamType)m_NetMain.GetCurrentCueType();
			
			// 受信
			if( m_RecvFuncList != null ) RecvMain( type );
		}		
	}
	

	//-------------------------------------------------
	//-------------------------------------------------
	//-------------------------------------------------
	//*************************************************
	// Com関係設定
	//*************************************************
	private void SetComUserData( WorldNetWorldLoginData hParam ) {
		// The world-login version also passes worldStatus; the registration version below does
		// not.
		ComWorld.SetComUserData( hParam.userId,
								 hParam.userName,
								 hParam.country,
								 hParam.strongholdId,
								 hParam.sessionID,
								 hParam.worldStatus );
	}
	
	private void SetComUserData( WorldNetRegisterUserData hParam ) {
		ComWorld.SetComUserData( hParam.userId,
								 hParam.userName,
								 hParam.country,
								 hParam.strongholdId,
								 hParam.sessionID );
	}
	
	
	//*************************************************
	// ワールド登録順でソートしたものを返す
	//*************************************************
	private void SortWorldList( WorldNetPrivilixLoginData hParam ) {
		// Copies received worlds into the stored list and moves the last-login world to slot 0.
		int count = 0;
		int num = 0;
		
		// 値を比較
		for( int i = 0; i < hParam.worldList.Length; i++ ) {
			// サーバーゼロフラグ
			if( ComUser.ComUserGetServerZeroFlg() ) {
				// With the server-zero flag, every entry is written to slot 0.
				num = 0;
			}
			// 前回ログインしたワールド
			else if( ComWorld.NetPrivilixLoginData.lastLoginWorld == hParam.worldList[i].id ) {
				num = 0;							// 前回ログインした時のワールドを先頭にする
			}
			// 前回値あり【その他】
			else if( ComWorld.NetPrivilixLoginData.lastLoginWorld != 0 ) {
				// When a last-login world exists, the other worlds take slots 1, 2 and so on,
				// leaving slot 0 for it: list A, B, C with last login C gives A→1, B→2, C→0.
				num = ++count;
			}
			
			// 前回値なし
			else {
				// With no last login, the post-increment keeps the received order: slots 0, 1, 2.
				num = count++;
			}
			
			// コピー
			ComWorld.NetPrivilixLoginData.worldList[num].id = hParam.worldList[i].id;
			ComWorld.NetPrivilixLoginData.worldList[num].worldName = hParam.worldList[i].worldName;
			ComWorld.NetPrivilixLoginData.worldList[num].season = hParam.worldList[i].season;
			ComWorld.NetPrivilixLoginData.worldList[num].worldUrl = hParam.worldList[i].worldUrl;
			ComWorld.NetPrivilixLoginData.worldList[num].seasonStartDate = hParam.worldList[i].seasonStartDate;
			ComWorld.NetPrivilixLoginData.worldList[num].status = hParam.worldList[i].status;
		}
	}


	//-------------------------------------------------
	//-------------------------------------------------
	//-------------------------------------------------
	//*************************************************
	// NHNログイン【最初に呼ばれる】
	//*************************************************
	private void RecvPrivilixLoginData( ComNetBaseParam hParamBase ) {
		Common.DebugLog( "Recv OK PRIVILIXLogin Data" );

		// データ取得
		WorldNetPrivilixLoginData recvData = hParamBase as WorldNetPrivilixLoginData;
		
		//-----------------------------------------------------
		// 選択可能なワールド数
		ComWorld.SelectableWorldNum = recvData.worldList.Length;
		
		// サーバーIDの保存
		ComWorld.NetPrivilixLoginData.loginID = recvData.loginID;				// 表示確認用
		
		// 警告
		ComWorld.NetPrivilixLoginData.statusFlag = recvData.statusFlag;
		ComWorld.NetPrivilixLoginData.accountSuspensionReason = recvData.accountSuspensionReason;
		
		// 作戦室は画面上の見た目は表示リスト、受信データは登録順なので、
		// 注意！前回ログインしたサーバーが表示リストの先頭＆受信データでは最後の並びになる。
		ComWorld.NetPrivilixLoginData.lastLoginWorld = recvData.lastLoginWorld;	// 前回ログインした時のサーバーid

		// ticket保持
		ComUser.ComUserSetTicketId( recvData.ticket );
		
		// 選択ワールド数がデータより大きい場合
		int i=0;
		// The stored list is rebuilt with fresh entries only when it is too small. A larger
		// existing list is kept, and SortWorldList overwrites its first slots.
		if( ComWorld.NetPrivilixLoginData.worldList.Length < ComWorld.SelectableWorldNum ) {
			ComWorld.NetPrivilixLoginData.worldList = null;
			ComWorld.NetPrivilixLoginData.worldList = new WorldNetWorldData[ComWorld.SelectableWorldNum];

			for( i=0; i<ComWorld.SelectableWorldNum; i++ ) {
				ComWorld.NetPrivilixLoginData.worldList[i] = new WorldNetWorldData();
			}
		}

		// 値を比較
		SortWorldList( recvData );		// 単純コピーだったが、並び順を変えるので、ここで行う
		
		// スタッフからのお知らせを保持
		ComWorld.NetPrivilixLoginData.infoList = recvData.infoList;

		//-----------------------------------------------------
		// ※すでに作成済みのユーザーなら先頭のチュートリアルを作成する送信で上書きする
		ComUser.ComUserSetLoginId( recvData.loginID );
	}
	

	//*************************************************
	// ワールドログイン
	//*************************************************
	private void RecvWorldLoginData( ComNetBaseParam hParamBase ) {
		WorldNetWorldLoginData recvData = hParamBase as WorldNetWorldLoginData;

		// Keeps the whole reply and also copies its user fields into the shared user data.
		ComWorld.NetWorldLoginData = recvData;
		
		// userDataにコピーさせる
		SetComUserData( recvData ); 
		
		Common.DebugLog( "Recv OK WorldLogin Data" );
	}
	
	
	//*************************************************
	// ユーザ情報登録
	//*************************************************
	private void RecvRegistUserData( ComNetBaseParam hParamBase ) {
		WorldNetRegisterUserData recvData = hParamBase as WorldNetRegisterUserData;
		
		Common.DebugLog( "Recv OK RecvRegistUserData" );
		ComWorld.NetRegistUserData = recvData;
		
		SetComUserData( recvData );
	}
	
	
	//*************************************************
	// 再生成
	//*************************************************
	private void RecvMigration( ComNetBaseParam hParamBase ) {
		WorldNetMigration recvData = hParamBase as WorldNetMigration;
		
		Common.DebugLog( "Recv OK RecvMigration" );
		
		// パラメータ設定
		ComWorld.SetComUserData( recvData );
		
		// 結果取得用
		ComWorld.NetMigrationData = recvData;
	}
	
	
	//*************************************************
	// インフォメーション一覧取得
	//*************************************************
	private void RecvInfomationList( ComNetBaseParam hParamBase ) {
		WorldNetInfomationList recvData = hParamBase as WorldNetInfomationList;
		
		// 保持して各クラスから取得できるようにする
		ComWorld.NetInfomationList = recvData;

		Common.DebugLog( "Recv OK NetInfomationList" );
	}
	

	//*************************************************
	// インフォメーション
	//*************************************************
	private void RecvInfomation( ComNetBaseParam hParamBase ) {
		WorldNetInfomation recvData = hParamBase as WorldNetInfomation;
		
		// 保持して各クラスから取得できるようにする
		ComWorld.NetInfomation = recvData;
		// Only the body text is copied; WorldInfomationList puts the title and date into
		// WldInfoData before sending this request.
		ComWorld.WldInfoData.m_Infomation = ComWorld.NetInfomation.information;
		
		Common.DebugLog( "Recv OK NetInfomation" );
	}


	//*************************************************
	// 名前チェック
	//*************************************************
	private void RecvCheckName( ComNetBaseParam hParamBase ) {
		WorldNetCheckName recvData = hParamBase as WorldNetCheckName;
		
		// 保持して各クラスから取得できるようにする
		ComWorld.NetCheckName = recvData;
		
		Common.DebugLog( "Recv OK RecvCheckName" );
	}
	
	
	//*************************************************
	// 戦況
	//*************************************************
	private void RecvWarCondition( ComNetBaseParam hParamBase ) {
		WorldNetWarCondition recvData = hParamBase as WorldNetWarCondition;
		
		Common.DebugLog( "RectOk RecvWarCondition" );
		
		// 保持して各クラスから取得できるようにする
		ComWorld.NetWarCondition = recvData;
	}
	
	
	//---------------------------------------------------------------
	// Get Set
	//---------------------------------------------------------------
	public WorldMenuBase CurrentObj {
		// Screens assign themselves here to receive network callbacks.
		set { m_CurrentObj = value; }
		get { return m_CurrentObj; }
	}
}
}
