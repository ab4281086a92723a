/*
 * Registers a new user with the same polling pattern as login. The first call to
 * UserRegistMainChkRegistUserName stores name, ID, world and nationality and posts them to the
 * register endpoint, and later calls return eWAIT until DbAccess has a reply. Specific result
 * codes map to failure statuses. On success the world number is saved to options and the returned
 * user data is copied into ComUser.
 */
using UnityEngine;

using nsCommon;
using nsNet;

namespace nsSystem
{
public class UserRegistMain {


    public enum eRegistStat{
        eNONE,                          // なし
        eWAIT,                          // 登録待ち (通信中
        eCOMPLETE,                      // 登録完了
        eFAILED_OTHER, // その他異常終了
        eFAILED_ALREADY, // 既に名前使用済み
        eFAILED_WORLD, // ワールド指定異常
        eFAILED_NATIONAL, // 所属国指定異常
        eFAILED_IMPROPER, // 名前が不適切
        eREGIST_STAT_NUM
    };

    /// <summary>
    /// UserRegistMainSetAccessStart posts these keys in this order; the world number is not among
    /// them.
    /// </summary>
    public string[] m_DbSendData1 = { "accid","userName", "country", "loginID","platform" };

	private DbAccess 		m_DbAccess;
	private int             m_UserId;                       // ユーザID
	private short 		    m_WorldNo;                      // ワールドＮＯ
	private short 		    m_Nationality;                  // ユーザ所属国
	/// <summary>
	/// Set on the first call and not cleared here, so later calls ignore their arguments and only
	/// poll for the reply.
	/// </summary>
	private bool 		    m_RegistChkFlg;                 // 登録チェック要求
	private string  	    m_UserName;                     // ユーザ名
    private string          m_PrivilixId;

    public UserRegistMain(DbAccess db)
	{
		m_DbAccess			= db;
		m_UserId			= -1;
        m_PrivilixId             = null;
        m_RegistChkFlg		= false;
		m_UserName			= " ";
	}


	public eRegistStat UserRegistMainChkRegistUserName(out int user_id, string name, string privilix_id, int world_no, int nationality) 
	{
		user_id = m_UserId; 						// 取得ユーザID返す

        // 初回
        if(m_RegistChkFlg == false){
			// 各値　登録チェックシステム変数にセット
			m_UserName				= name;
			m_PrivilixId	            	= privilix_id;
			m_WorldNo				= (short)world_no;
			m_Nationality			= (short)nationality;
			m_RegistChkFlg			= true;
			
			// 通信開始　サーバへ要求
			UserRegistMainSetAccessStart();
	        return eRegistStat.eWAIT;
		}


		// A fresh struct is passed on each poll and is read only once DbAccessGetResData returns
		// true.
		DbReceiveData1 db_recv_data = new DbReceiveData1();
	    if(m_DbAccess.DbAccessGetResData(ref db_recv_data) == false){
	        return eRegistStat.eWAIT;
		}

	    // Any other code than success (0) is a failure too; no result code names an improper name,
	    // so eFAILED_IMPROPER is not returned.
	    if(db_recv_data.result == enDbResultCode.FAILED){				// データベース接続失敗
			// 入力エラー
	        return eRegistStat.eFAILED_OTHER;
	    }else if(db_recv_data.result == enDbResultCode.DUPLICATION_USERNAME){				// ユーザの名前が、接続中のサーバにある重複
	        return eRegistStat.eFAILED_ALREADY;
	    }else if(db_recv_data.result == enDbResultCode.INVALID_WORLD_NO){	// 無効なサーバNo
	        return eRegistStat.eFAILED_WORLD;
	    }else if(db_recv_data.result == enDbResultCode.INVALID_COUNTRY){	// 無効な所属国
	        return eRegistStat.eFAILED_NATIONAL;
	    }else if(db_recv_data.result != ComNetError.COMPLETE){	// その他異常終了
	        return eRegistStat.eFAILED_OTHER;
	    }

	    // オプション情報セット　誤りがあったら更新しなおす
		ComOption.SetWorldNo(m_WorldNo);
	    ComOption.ComOptionContSave();

	    // ユーザ情報セット
	    ComUser.ComUserSetPrivilixId(m_PrivilixId);


	    ComUser.ComUserSetUserId(db_recv_data.userId);
	    ComUser.ComUserSetWorldNo(db_recv_data.worldNo);
	    ComUser.ComUserSetNationality((eNationality)db_recv_data.country);
	    ComUser.ComUserSetUserName(db_recv_data.userName);
        ComUser.ComUserSetStrongholdId(db_recv_data.strongholdId);
        ComUser.ComUserSetSessionId(db_recv_data.sessionID);

        return eRegistStat.eCOMPLETE;
	}

	// アクセス開始設定
	void UserRegistMainSetAccessStart() {
		string url = HttpAdrData.GetComNetUrl() + "gallia_sh/system/registerUser";

        WWWForm form = new WWWForm();
        form.AddField(m_DbSendData1[0], m_PrivilixId);
        form.AddField(m_DbSendData1[1], m_UserName);
        form.AddField(m_DbSendData1[2], (int)m_Nationality);
        // loginID is always posted as "0".
        form.AddField(m_DbSendData1[3], "0");
        form.AddField(m_DbSendData1[4], Common.GetPlatform());
        m_DbAccess.DbAccessSetStart(url, form);
	}


	// ユーザ登録チェック戻り値
	public struct DbReceiveData1
	{
	        /// <summary>
	        /// Filled by DbAccessGetResData; result is compared against enDbResultCode values and
	        /// ComNetError.COMPLETE.
	        /// </summary>
	        public int 		result;

	        public short	userId;
	        public short	worldNo;
	        public string	userName;
	        public short	country;
	        public short	strongholdId;
	        public string	sessionID;
    };
};
}
