/*
 * Queues database requests in 64 fixed slots and runs them one at a time in the order their ids
 * were issued. The send methods fill the first empty slot; each Update moves the current slot from
 * WAIT, where UpdateWait posts its form fields, to ACCESS, where the subclass's UpdateAccess is
 * polled until it returns true and can store the reply through GetData. The slot then waits in
 * UPDATE until RecvDbAccessRequest hands the reply over and marks it COMPLETE, and a later call
 * frees it. InitCue drops every request at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using nsCommon;

namespace nsNetBase{
public abstract class ComNetBase{
	// 仮のリクエスト数。本当はダイナミックな構造がいいと思う
	private const int DB_REQUEST_MAX = 64;

	readonly DbAccess				mDbAccess;				//DB処理のクラス
	/// <summary>
	/// Indexed by paramType: each entry gives the address suffix and the form field names of one
	/// request type.
	/// </summary>
	readonly ComNetBaseSendParam[]	mSendParam;				//接続先アドレスを格納したデータ群

	string					mNetUrl;
	ComNetBaseQue[]			mCue;					// リクエスト用バッファ（先にキューが入るほうが早く処理される）
	ComNetBaseQue			mAccessQue;

	/// <summary>
	/// Static, so one id order is shared by every ComNetBase instance; it is matched against ids
	/// handed out by ComNetBaseQue.
	/// </summary>
	static int				mNextSendId;			// DBアクセス処理管理のベースID

	// リクエストの処理 WAIT -> UPDATE
	// sendParamData	WebへのGET処理に使用するDATA （データ送信時に、パラメータに）

	//--------------------------------------------------
	// アクセス処理
	//--------------------------------------------------
	
	
	//UpdateAccess(サブクラスに作る)
	
	protected abstract bool UpdateAccess( int paramType );

	public ComNetBase( DbAccess db, ComNetBaseSendParam[] sendParam ){
		mDbAccess	= db;
		mNetUrl		= HttpAdrData.GetComNetUrl();
		mSendParam	= sendParam;

		// Slots are created once and reused; requests are packed from slot 0, and the first empty
		// slot marks the end of the queue.
		mCue = new ComNetBaseQue[DB_REQUEST_MAX];
		for(int no1 = 0; no1 < DB_REQUEST_MAX; no1++ ) {
			mCue[no1] = new ComNetBaseQue();
		}
	}

	protected String NetUrl{ set{ mNetUrl = value; } get{ return mNetUrl; } }

	// リクエスト作成
	public bool SendDbAccessRequest( int paramType, string[] sendParamData ){
		// Returns false when all 64 slots are taken, and the request is not queued.
		for( int no1 = 0; no1 < DB_REQUEST_MAX; no1 ++ ){

			if( mCue[ no1 ].state == ComNetBaseQue.eState.NULL ){// キューが空だったら、リクエスト処理を行う

				mCue[ no1 ].SetRequest( paramType, sendParamData );
				return true;
			}
		}
		return false;
	}

	// リクエスト作成 （リクエストリストの作成）
	public bool SendDbAccessRequestList( int paramType, List<string>[] sendParamList ){
		for( int no1 = 0; no1 < DB_REQUEST_MAX; no1 ++ ){

			if( mCue[ no1 ].state == ComNetBaseQue.eState.NULL ){// キューが空だったら、リクエスト処理を行う

				mCue[ no1 ].SetRequestList( paramType, sendParamList );
				return true;
			}
		}
		return false;
	}
	
	// リクエスト結果の受診（ReqList,RecvResultを参照すると効率がいいです）（受信タイプを指定し、成功したかどうかと、バイトデータを受け取る）
	//リクエストが成功したか失敗したか
	public bool RecvDbAccessRequest( out bool success, ref ComNetBaseParam param, int paramType ){
		// Takes the first non-empty slot of the given paramType, so two requests of the same type
		// are served oldest first.
		mAccessQue		= null;
		
		for( int no1 = 0; no1 < DB_REQUEST_MAX; no1 ++ ){
			if( mCue[no1].paramType == paramType && mCue[ no1 ].state != ComNetBaseQue.eState.NULL ){
				mAccessQue = mCue[ no1 ];
				break;
			}
		}
		if( mAccessQue != null ){
			// First call after the reply: hands back paramBase, marks the slot COMPLETE and
			// returns true; the caller must call again for the slot to be freed.
			if( mAccessQue.state == ComNetBaseQue.eState.UPDATE ){
				param = mAccessQue.paramBase;
				success = true;
				mAccessQue.state = ComNetBaseQue.eState.COMPLETE;
				return true;
			}

			if( mAccessQue.state == ComNetBaseQue.eState.COMPLETE ){
				// Shifts every slot after the completed one down one and recycles the completed
				// slot at the end.
				int idx = Array.IndexOf( mCue, mAccessQue );
				ComNetBaseQue temp = mCue[ idx ];
				
				// With idx 2, slots 3 to 63 move to 2 to 62 and the old slot 2 becomes slot 63,
				// keeping the queue packed.
				for( int j = idx; j < DB_REQUEST_MAX - 1; j ++ ){
					mCue[ j ] = mCue[ j + 1 ];
				}
				mCue[ DB_REQUEST_MAX - 1 ] = temp;
				mCue[ DB_REQUEST_MAX - 1 ].state = ComNetBaseQue.eState.NULL;
				
				success = false;
				
				// GCWalk Manage 送信に使用したソートリストを解除
				if( mAccessQue.sendParamList != null ){
					// Empties the lists passed in with SendDbAccessRequestList, which the slot
					// still references.
					for( int no1 = 0; no1 < mAccessQue.sendParamList.Length; no1 ++ ){
						if( mAccessQue.sendParamList[ no1 ] != null ){
							mAccessQue.sendParamList[ no1 ].Clear();
							mAccessQue.sendParamList[ no1 ].Capacity = 0;
							mAccessQue.sendParamList[ no1 ] = null;
						}
					}
				}
				return false;
			}
		}
		success = false;
		return false;
	}

	// アップデート
	public void Update(){
		// Scanning stops at the first empty slot, so only the packed front of the queue is
		// examined.
		mAccessQue = null;

		for( int no1 = 0; no1 < DB_REQUEST_MAX; no1 ++ ){
			if( mCue[ no1 ].state == ComNetBaseQue.eState.NULL){//リクエストしていないとき（リクエストを終了したときも、一時的に発生）
				return;
			}

            // Validation
            // 終わってないのにIDが進みすぎたら警告してNULL化
            if (mCue[no1].id < mNextSendId && mCue[no1].state != ComNetBaseQue.eState.COMPLETE && mCue[no1].state != ComNetBaseQue.eState.UPDATE)
            {
                if (mCue[no1].state == ComNetBaseQue.eState.UPDATE)
                {
                    ComDebugLog.LogWarning("Invalid Cue Id:" + mCue[no1].id + " < " + mNextSendId);
                    mCue[no1].state = ComNetBaseQue.eState.NULL;
                }
            }

			// Since && binds tighter than ||, a WAIT slot is taken only when its id is the next
			// expected one, but any ACCESS slot is taken; UPDATE and COMPLETE slots are passed
			// over.
			if( mCue[ no1 ].id == mNextSendId		// 処理IDを管理して、順番通りに処理が行われる
				&& mCue[ no1 ].state == ComNetBaseQue.eState.WAIT     ||						
				mCue[ no1 ].state == ComNetBaseQue.eState.ACCESS ) {
				
				mAccessQue = mCue[ no1 ];// mAccessQue, mCue[ no1 ] この二つに大部分の値が代入されている			
				break;
				//mCue[no1](1つのキュー)が||右側の条件に引っかかっている場合だけ、ここから処理できる
			}
			
			
		
		}
		if( mAccessQue == null ){
			return;
		}

		if( mAccessQue.state == ComNetBaseQue.eState.WAIT ){//一回目に入る

			bool result;
			result = UpdateWait();	// 子クラスのUpdateWaitを探す

			if( result == false ){//リクエストが送れなかった早期リターン
				// The slot stays in WAIT, so the same request is posted again on the next Update.
				AccessFailed();
				return;
			}

			// 子クラスのUpdateWaitが成功した場合に続ける		
			mAccessQue.state = ComNetBaseQue.eState.ACCESS;

		}else if( mAccessQue.state == ComNetBaseQue.eState.ACCESS ){//2回目以降	
						
			bool result;
			result = UpdateAccess( mAccessQue.paramType );
			
			// 子クラス、アクセスしつつ、チェックを繰り返す
			
			

			if( result == true ){// UpdateAccess( mAccessQue.paramType )が帰ってきた段階でresultは成功か失敗を持っているので条件判定で戻ります
				
				// Advancing the id lets the next WAIT slot start on a later Update.
				mNextSendId ++;//リクエスト終了の合図
				
				mAccessQue.state = ComNetBaseQue.eState.UPDATE;// mAccessQue(リクエスト中のリクエスト)を見ているので、探すのは１回でよい
					//受信した受信データを元に、ステータスをUPDATEにする)
				
				//其の後、キューベースのアドレスを進め、
				//次のリクエストを走らせる

			}
		} 
		
		// UpdateAccess(mAccessQue.paramType)の番号は、送信前に感知できない
	}
	
	/// <summary>
	/// Subclasses can override this to react when a request cannot be posted.
	/// </summary>
	protected virtual void AccessFailed(){
		ComDebugLog.LogWarning("AccessFailed...");
	}
	
	// アクセス準備
	//ここでの戻り値が早期リターンとの判定に影響
	//送信処理が終わったとき、送れなかったら失敗の意味でfalse。送ったらtrueを返す
	bool UpdateWait(){
		bool result;
		WWWForm 		sendParam	= new WWWForm();
		ComNetBaseSendParam sendSet	= mSendParam[mAccessQue.paramType];
		
		// For each field name, a list adds one field per non-null item, so a key can repeat;
		// otherwise the matching sendParamData value is used. A type with no field names is
		// started without a form.
		if( sendSet.data.Length > 0 ){
			for( int no1 = 0; no1 < sendSet.data.Length; no1 ++ ){
				if( mAccessQue.sendParamList[ no1 ] != null ){
					for( int no2 = 0; no2 < mAccessQue.sendParamList[ no1 ].Count; no2 ++ ){
						if( mAccessQue.sendParamList[ no1 ][ no2 ] != null ){
							sendParam.AddField( sendSet.data[ no1 ], mAccessQue.sendParamList[ no1 ][ no2 ] );
						}
					}
				}else{
					sendParam.AddField( sendSet.data[ no1 ], mAccessQue.sendParamData[ no1 ] );
				}
			}
			result = mDbAccess.DbAccessSetStart( mNetUrl + sendSet.addr , sendParam );
		}else{
			result = mDbAccess.DbAccessSetStart( mNetUrl + sendSet.addr 	);
		}
		return result;
	}

	// 受信タイプを指定し、成功したかどうかと、バイトデータを受け取る
	// 帰ってきたリクエストの結果を処理するための下準備
	//UpdateAccess(mAccessQue.paramType)を繰り返し回すと
#pragma warning disable 219
	protected bool GetData<T>(){
		// Meant for UpdateAccess: reads the reply as T and stores it on the current slot, where it
		// becomes null if T is not a ComNetBaseParam.
		bool 	result;
		T 		data;
		data	= default( T );
		result = mDbAccess.DbAccessGetResData<T>( ref data );
		mAccessQue.paramBase = (object)data as ComNetBaseParam;
		return result;
	}
	// 現在のキューの数を返す
	public int GetQueCount(){
		// Counts slots up to the first empty one, the same range Update scans.
		int result = 0;
		for( int no1 = 0; no1 < DB_REQUEST_MAX; no1 ++ ){
			if( mCue[ no1 ].state == ComNetBaseQue.eState.NULL){
				break;
			}
			result ++;
		}
		return result;
	}
	
	// 現在のキューを返す
	public int GetCurrentCueType(){
		// Slot 0 holds the oldest queued request, since freed slots are shifted out.
		return mCue[ 0 ].paramType;
	}

	// 現在のキューが終了しているかどうか
	public bool GetCurrentCueComplete(){
		return mCue[ 0 ].state == ComNetBaseQue.eState.COMPLETE ? true : false;
	}

	// キューを初期化する（アップデート終了処理　＋　付属機能）
	//リクエストの終了に使われます
	public void InitCue(){
		// Counts only WAIT slots, which were never posted, and lowers the session id counter by
		// that count; mNextSendId jumps to the next id to be issued so new requests start at once.
		int sessionCount = 0;
		for( int no1 = 0; no1 < DB_REQUEST_MAX; no1 ++ ){
			if( mCue[ no1 ].state != ComNetBaseQue.eState.NULL ){
				if(mCue[no1].state == ComNetBaseQue.eState.WAIT) sessionCount++;
				mCue[ no1 ].state = ComNetBaseQue.eState.NULL;
			}
		}
		mNextSendId = ComNetBaseQue.NextId;
	    ComUser.ComUserDecrementSessionIdCounter(sessionCount);
	}
}
}
