using System;
using System.Collections.Generic;

namespace nsNetBase{
/// <summary>
/// One request slot; state moves NULL, WAIT, ACCESS, UPDATE, COMPLETE and back to NULL when its
/// owner recycles it.
/// </summary>
public class ComNetBaseQue{
	// キューの初期化値
	public const int SEND_DATA_MAX = 16;

	// 状態遷移
	public enum eState{
		NULL,		// 何もしない
		WAIT,		// 待ち
		ACCESS,		// Webへのアクセス開始。処理中
		UPDATE,		// 更新処理開始
		COMPLETE,	// 更新完了。何もしない
		FAILED,		// 失敗
	}

	public int id;			// 処理ID
	public eState state;	// 状態
	
	public ComNetBaseParam paramBase;
	public List<string>[] sendParamList;	// 送信するパラメータ
	public string[] sendParamData;			// データセット時に送信するパラメータ
	
	public int paramType;
	public int recvDelegate;

	// 処理没にIDを割り振るのでベース数値は共有する
	static int mNextId;

	public ComNetBaseQue(){
		state = eState.NULL;
		sendParamList 	= new List<string>[SEND_DATA_MAX];
		sendParamData	= new string[SEND_DATA_MAX];
	}
	
	public static int NextId{ get{ return mNextId; } }
	
	public void SetRequest( int paramType, string[] sendParamData ){
		// The counter is static, so ids rise across every queue in the process and give the global
		// send order.
		id = mNextId ++;
		state = eState.WAIT;
		this.paramType = paramType;
		Array.Clear( this.sendParamList, 0, this.sendParamList.Length );
		
		if( sendParamData != null ){
			// Copies into the fixed 16-entry buffer, so more than 16 values throws; entries past
			// the input length keep old values.
			sendParamData.CopyTo( this.sendParamData, 0 );
		}
	}
	
	public void SetRequestList( int paramType, List<string>[] sendParamList ){
		id = mNextId ++;
		state = eState.WAIT;
		this.paramType = paramType;
		
		// Lists are only cleared when the first slot holds one; empty slots and lists passed in
		// again are skipped.
		if( this.sendParamList[ 0 ] != null ){
			for( int no1 = 0; no1 < this.sendParamList.Length; no1 ++ ){
				if( this.sendParamList[ no1 ] != null && Array.IndexOf( sendParamList, this.sendParamList[ no1 ] ) < 0 ){
					this.sendParamList[ no1 ].Clear();
					this.sendParamList[ no1 ].Capacity = 0;
				}
			}
		}
		// Copies the caller's list references, not the lists, so the caller and this slot share
		// the same List objects.
		sendParamList.CopyTo( this.sendParamList, 0 );
	}
}
}
