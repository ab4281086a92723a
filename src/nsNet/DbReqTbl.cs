/*
 * Describes one database request: its network address, a local file name, the number of parameters
 * sent, the kind of data received and whether the user id is sent.
 */
namespace nsNet {
public class DbReqTbl {
	public enum	eType {
		eLONG,
		eSHORT,		// DBのプロトコル削減対策
	}
	
	public DbReqTbl( string net, string local, int param, eType tp1, bool user_id ) {
		m_NetAdress		= net;
		m_LocalFileName	= local;
		m_ParamNum		= param;
		m_DataType		= tp1;
		m_SendUserId    = user_id;
	}
	
	public string		m_NetAdress;		// ネットワーク接続先アドレス
	public string		m_LocalFileName;	// キャラ作成の際に必要ではあるが更新の必要がないデータファイル
	public int			m_ParamNum;			// 送信パラメータ数
	public eType		m_DataType;			// 受け取るデータを指定する
	public bool			m_SendUserId;		// ユーザーIDを送信するかどうか
}
}
