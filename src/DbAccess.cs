using UnityEngine;
using System.Collections;
using LitJson;
using System.Reflection;
using nsCommon;

/// <summary>
/// サーバーアクセスWWWラップクラス
/// </summary>
public class DbAccess: MonoBehaviour
{
    private const float TIMEOUT_LIMIT_SEC = 30.0f;		//!< タイムアウトまでの時間

	private WWW m_sWwwAdr = null;						//!< WWWオブジェクト
	private string m_sWebReadAdress = null;				//!< DB先記録用ＵＲＬ
	private string m_sWebWriteAdress = null;			//!< DB元記録用ＵＲＬ
	private float m_WaitTime;							//!< 待ち時間
	private bool m_bWriteAccessCompFlg = false;			//!< Read取得完了フラグ
	private bool m_bAccessFlg = false;					//!< アクセスフラグ

	private bool m_bTimeoutFlg;							//!< Timeoutフラグ
	private bool m_bAccessErrorFlg;						//!< アクセスエラーフラグ
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public DbAccess()
	{
		m_sWebReadAdress = null;
		m_sWebWriteAdress = null;
		m_bWriteAccessCompFlg = false;
		m_bAccessFlg = false;
	}
	
	/// <summary>
	/// WebReadアドレス取得
	/// </summary>
	public string DbAccessGetWebReadAdress()
	{
		return (m_sWebReadAdress);
	}
	
	/// <summary>
	/// WebWriteアドレス取得
	/// </summary>
	public string DbAccessGetWebWriteAdress()
	{
		return (m_sWebWriteAdress);
	}

	/// <summary>
	/// アクセスフラグ取得
	/// </summary>
	public bool DbAccessGetAccessFlg()
	{
		return (m_bAccessFlg);
	}
	/// <summary>
	/// アクセスフラグ設定
	/// </summary>
	public void DbAccessSetAccessFlg(bool fg1)
	{
		m_bAccessFlg = fg1;
		Common.SetNetAccessFlg( fg1 );
	}
	
	/// <summary>
	/// アクセスを開始(データ取得付き)
	/// </summary>
	public bool DbAccessSetStart(string adr, WWWForm data)
	{
		// A non-null URL means a request is pending or has not been collected yet, so a second
		// start is refused.
		if ( m_sWebWriteAdress != null) 
		{
			Debug.Log("m_sWebWriteAdress = "+ m_sWebWriteAdress);
			return (false);
		}
		m_sWebWriteAdress = adr;
		m_bWriteAccessCompFlg = false;
		m_bTimeoutFlg		= false;
		m_bAccessErrorFlg	= false;
		StartCoroutine( DbAccessContMain (data)) ;
		return (true);
	}

	/// <summary>
	/// アクセスを開始(データ取得無し)
	/// </summary>
	public bool DbAccessSetStart(string adr)
	{
		return (DbAccessSetStart (adr,null));
	}
	
	/// <summary>
	/// 非同期メイン
	/// </summary>
	private IEnumerator DbAccessContMain(WWWForm data)
	{
		string str_err = null;
	    if (data != null) 
		{
			m_sWwwAdr = new WWW (m_sWebWriteAdress, data);
		}
		else
		{
			m_sWwwAdr = new WWW (m_sWebWriteAdress);
		}

		Common.SetServerTimeoutFlg( false );

		DbAccessSetAccessFlg( true );

		m_WaitTime = 0.0f;
	    while ( !m_sWwwAdr.isDone )
	    {
			// Waits are counted in 0.1 s steps, so the timeout is reached after about 300 polls
			// rather than measured in real time.
			yield return new WaitForSeconds(0.1f);
    	    m_WaitTime += 0.1f;
			str_err = m_sWwwAdr.error;
			if ( !string.IsNullOrEmpty( m_sWwwAdr.error ) )
			{
				m_sWwwAdr.Dispose();
	            m_sWwwAdr = null;
	            m_bAccessErrorFlg = true;
				break;
			}
    	    if (m_WaitTime > TIMEOUT_LIMIT_SEC)
    	    {
	            m_sWwwAdr.Dispose();
    	        m_sWwwAdr   = null;
	            m_bTimeoutFlg = true;
				break;
	        }
	    }

	    // Completion is set on success, error and timeout alike; the flags tell them apart.
	    m_bWriteAccessCompFlg = true;
		DbAccessSetAccessFlg( false );
	}

	/// <summary>
	/// 受信したデータをオブジェクトに変換する
	/// </summary>
	public bool DbAccessGetResData<TYPE1>(ref TYPE1 data)
	{
		if ( !m_bWriteAccessCompFlg )
		{
			return (false);
		}
		// On failure a fresh TYPE1 is built with its result field set to -2, so TYPE1 must have a
		// parameterless constructor and a numeric field named result.
		if (m_bTimeoutFlg || m_bAccessErrorFlg )
		{
			System.Type type = typeof(TYPE1);		
			// The value is set on one boxed object, so a struct TYPE1 keeps it.
			object box = System.Activator.CreateInstance(type);

			FieldInfo field = type.GetField("result",
		        BindingFlags.NonPublic |
		        BindingFlags.Public |
		        BindingFlags.Instance);
	
			field.SetValue(box, System.Convert.ChangeType((short)-2, field.FieldType),
		        BindingFlags.SetField,
		        null, null);
			data = (TYPE1)box;

			Common.SetServerAccessErrorFlg( true );
			
			// Clearing the URL frees the object for the next DbAccessSetStart.
			m_sWebWriteAdress = null;
			return(true);
		}
		
		try
		{
		if (string.IsNullOrEmpty(m_sWwwAdr.error))
		{
			// A reply that does not match TYPE1 throws here; the URL is still cleared below.
			data = LitJson.JsonMapper.ToObject<TYPE1>(m_sWwwAdr.text);
		}
		else
		{
			Common.SetServerAccessErrorFlg( true );
		}
		
		}
		finally
		{
			m_sWebWriteAdress = null;
			m_sWwwAdr.Dispose();
			m_sWwwAdr = null;
		}
		return (true);
	}

	/// <summary>
	/// 全アクセスをキャンセル
	/// </summary>
	public void DbAccessSetCancelAll()
	{
		StopAllCoroutines();
		if (m_sWwwAdr != null)
		{
			m_sWwwAdr.Dispose();
			m_sWwwAdr = null;
		}
		if (m_bAccessFlg)
		{
			DbAccessSetAccessFlg( false );
		}
		m_bWriteAccessCompFlg = false;
		m_sWebWriteAdress = null;
	}
}
