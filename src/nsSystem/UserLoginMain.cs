/*
 * Runs a login as a polled state machine. The first call to UserLoginMainSetLoginReq stores the ID
 * and world number and posts them to the login endpoint. Every later call asks DbAccess for the
 * reply and returns eWAIT until one arrives. The reply is then mapped to a failure status or, on
 * success, copied into ComUser, and also into ComOption for a continuing game.
 */
using UnityEngine;

using nsCommon;
using nsNet;

namespace nsSystem
{
	public class UserLoginMain {


	    public enum eLoginStat{
	        eNONE,                          // なし
	        eWAIT,                          // 登録待ち (通信中
	        eCOMPLETE_CONTINUE,             // 登録完了 ゲーム開始
	        eCOMPLETE_NEW_GAME,             // 登録完了 ゲーム選択
	        eFAILED_OTHER, // その他異常終了
	        eFAILED_PRIVILIX_ID, // ハンゲID文法異常
	        eFAILED_PRIVILIX_TICKET, // ハンゲICKET文法異常
	        eFAILED_WORLD, // ワールド指定異常
	        eREGIST_STAT_NUM
	    };

	    public string[] m_DbSendData1 = { "accid", "worldNo" , "platform"};

		private DbAccess 		m_DbAccess;
	    private int 		    m_WorldNo;                          // ワールドＮＯ
	    /// <summary>
	    /// Nothing in this class clears this flag, so each instance sends one request; later calls
	    /// only poll and ignore their arguments.
	    /// </summary>
	    private bool 		    m_LoginChkFlg;                      // 登録チェック要求
	    private string          m_PrivilixId;

        public UserLoginMain(DbAccess db) {
		    m_DbAccess = db;
		    m_WorldNo = 1;
		    m_LoginChkFlg = false;
	        m_PrivilixId = null;
	    }

	    public eLoginStat UserLoginMainSetLoginReq(string privilix_id, int world_no) 
	    {
	        // 初回　通信要求
	        if(m_LoginChkFlg == false){
		        m_PrivilixId = privilix_id;
		        m_WorldNo = world_no;
		        m_LoginChkFlg = true;
		        UserLoginMainSetAccessStart();
		        return eLoginStat.eWAIT;

	        }
		    DbReceiveData1 db_recv_data = new DbReceiveData1();
		    if(m_DbAccess.DbAccessGetResData(ref db_recv_data) == false){
		        return eLoginStat.eWAIT;
		    }

		    if(db_recv_data.result == enDbResultCode.FAILED){
		        return eLoginStat.eFAILED_OTHER;
		    }else if((db_recv_data.result == enDbResultCode.INVALID_PRIVILIX_ID)||(db_recv_data.result == enDbResultCode.INVALID_PRIVILIX_TICKET_SET)){
		        return eLoginStat.eFAILED_PRIVILIX_ID;
		    }else if(db_recv_data.result == enDbResultCode.INVALID_PRIVILIX_TICKET){
		        return eLoginStat.eFAILED_PRIVILIX_TICKET;
		    }else if(db_recv_data.result == enDbResultCode.INVALID_WORLD_NO){
		        return eLoginStat.eFAILED_WORLD;
		    }

	        // ユーザ情報セット
	        ComUser.ComUserSetPrivilixId(m_PrivilixId);
		    ComUser.ComUserSetWorldNo(db_recv_data.worldNo);

		    ComUser.ComUserSetSessionId(db_recv_data.sessionID);

	        // A fresh registration returns here, skipping the world-number save and the user
	        // detail fields, which keep whatever ComUser held before.
	        if(db_recv_data.result == enDbResultCode.REGISTER_COMPLETE){
		        return eLoginStat.eCOMPLETE_NEW_GAME;
		    }


		    // オプション情報セット　誤りがあったら更新しなおす
		    ComOption.SetWorldNo(m_WorldNo);
		    ComOption.ComOptionContSave();

	        // ゲーム続行時のみ更新
	        ComUser.ComUserSetUserId(db_recv_data.userId);
	        ComUser.ComUserSetNationality((eNationality)db_recv_data.country);
	        ComUser.ComUserSetUserName(db_recv_data.userName);
            ComUser.ComUserSetStrongholdId(db_recv_data.strongholdId);
		    return eLoginStat.eCOMPLETE_CONTINUE;
	    }

	    // アクセス開始設定
	    void UserLoginMainSetAccessStart() 
	    {
		    WWWForm form = new WWWForm();
            form.AddField(m_DbSendData1[0], m_PrivilixId);
            form.AddField(m_DbSendData1[1], m_WorldNo);

			m_DbAccess.DbAccessSetStart(HttpAdrData.GetComNetUrl() + "gallia_sh/system/login", form);
	    }


	    // ユーザ登録チェック戻り値%
	    public struct DbReceiveData1
	    {
		        public short	userId;
		        public short	worldNo;
		        public string	userName;
		        public short	country;
		        public short	strongholdId;
		        public string	sessionID;
	            public int      result;                     // 通信終了値
            public DbReceiveMessageId[] prMessageList;
	    };
	    
	    // メッセージID構造体
	    public struct DbReceiveMessageId
	    {
		        public short	prMessageId;
	    };
	};
}
