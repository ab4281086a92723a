using UnityEngine;
using System.Collections.Generic;

namespace nsNet {
	public class ComNetResult {
		public int result = 0;
	} // class ComNetResult

	/// <summary>
	/// 通信クエリ.通信のリクエスト、ステータス、送信内容、受け取り内容を保持.
	/// </summary>
	/// <remarks>
	/// 送信内容は通信スクリプトの構造体(ComNet2BaseSendParam)で取得している<br />
	/// 個別に送信内容を変更する際は直接値を代入しなければならないのでメンバを直接参照
	/// しないように注意
	/// </remarks> 
	public class ComNet2Cue {
		public eState m_Stat;
		public ComNetResult m_ResultParam;

		public const int SEND_DATA_MAX = 16;
		public List<string>[] m_SendParamList = null;
		public string[] m_SendParamData = null;
		public int m_ParamType;

		public enum eState {
			NULL,
			WAIT,
			ACCESS,
			UPDATE,
			COMPLETE,
			FAILED,
		} // enum eState

		public ComNet2Cue() {
			m_Stat = eState.NULL;
			m_SendParamList = new List<string>[SEND_DATA_MAX];
			m_SendParamData = new string[SEND_DATA_MAX];
		} // ComNet2Cue()

		/// <summary>
		/// リクエストをセットする.
		/// </summary>
		/// <param name="param_type">リクエストする値.</param>
		/// <param name="send_data">送りたい内容.</param>
		public void SetCueRequest(int param_type,string[] send_data) {
			m_Stat = eState.WAIT;
			m_ParamType = param_type;
			// A null array leaves the previous request's values in place; an array longer than
			// SEND_DATA_MAX (16) throws.
			System.Array.Clear(m_SendParamList, 0, m_SendParamList.Length);
			if(send_data!=null)
				send_data.CopyTo(m_SendParamData, 0);
		} // public void SetCueRequest()

		/// <summary>
		/// リクエストをセットする.
		/// </summary>
		/// <param name="param_type">リクエストする値.</param>
		/// <param name="send_list">送りたい内容.</param>
		public void SetCueRequestList(int param_type, List<string>[] send_list) {
			m_Stat = eState.WAIT;
			m_ParamType = param_type;

			// 既存リストをキレイにする
			if (m_SendParamList[0] != null) {
				for (int i = 0; i < m_SendParamList.Length; ++i ) {
					if (m_SendParamList[i] == null)
						continue;
					m_SendParamList[i].Clear();
					// Capacity 0 releases the list's buffer, not just its contents.
					m_SendParamList[i].Capacity = 0;
				}
			}

			// 新しいリストと繋げる
			send_list.CopyTo (m_SendParamList, 0);
		}
	} // class ComNet2Cue

	/// <summary>
	/// 通信用の内容を保持する構造体
	/// </summary>
	/// <remarks>
	/// 送信先URLと送りたいデータを持っている
	/// </remarks>
	public struct ComNet2BaseSendParam {
		public string m_Adress;
		public string[] m_Data;

		/// <summary>
		/// Copies data, so later edits to the caller's array do not change the field names used for
		/// sending.
		/// </summary>
		public ComNet2BaseSendParam(string adr, params string[] data) {
			m_Adress = adr;
			m_Data = new string[data.Length];
			data.CopyTo(m_Data, 0);
		} // public ComNet2BaseSendParam(string adr, params string[] data)
	} // struct ComNet2BaseSendParam

	/// <summary>
	/// 通信管理スクリプトのベースクラス.
	/// </summary>
	/// <remarks>
	/// ソース構成が通信要求に対して反応するものだったので、データベースの直参照をなくし<br >
	/// 通信を始める時は通信ベースクラスからのみのアクセスになったので利用側はこのクラスを<br />
	/// 直接利用することはできない<br />
	/// <br />
	/// 引数や取得できる戻り値が多いため通信クエリを利用して引数を保持し、<br />
	/// 通信は通信クラスごとにクエリ構造で指定し持たせて行うようにしている。<br />
	/// 通信クラスごとの送信の仕方、受け取りの仕方が違うので継承先でステータスごとの<br />
	/// 処理を変更してる<br />
	/// <br/>
	/// 通信する際は要求を一度通信スクリプトにReqestし通信が完了すると利用側はReceive<br />
	/// することで送った値に反応した値を得ることができる<br />
	/// </remarks>
	public abstract class ComNet2Main {
		private const int DB_REQ_QUE_MAX = 64;
		private DbAccess m_DbAccess = null;
		private ComNet2BaseSendParam[] m_SendParam = null;

		private string m_NetUrl;
		private ComNet2Cue[] m_Cue = null;
		private ComNet2Cue m_AccessQue = null;

		// CONSTRACT
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="db">DbAccessのオブジェクト.</param>
		/// <param name="send_param">ComNet2BaseSendParamの配列.</param>
		public ComNet2Main(DbAccess db,ComNet2BaseSendParam[] send_param) {
			m_DbAccess = db;
			m_NetUrl = HttpAdrData.GetComNetUrl();
			m_SendParam = send_param;

			m_Cue = new ComNet2Cue[DB_REQ_QUE_MAX];
			for (int i=0;i< DB_REQ_QUE_MAX;i++) {
				m_Cue[i] = new ComNet2Cue();
			} // for(int i=0;i<DB_REQ_QUE_MAX;i++)
		} // public ComNet2Main
		
		// パブリックメソッド

		/// <summary>
		/// URLセットメソッド.
		/// </summary>
		/// <returns>リクエスト成否.</returns>
		/// <param name="type">セット場所.</param>
		/// <remarks>
		/// 通信スクリプトに要求したい内容を送る.<br />
		/// 戻り値はリクエスト通ったかどうか
		/// </remarks>
		public bool SendRequest(int type,params string[] param_data) {
			// Takes the first NULL slot, so requests are served in slot order; returns false when
			// all 64 slots are in use and the request is dropped.
			for (int i = 0; i < DB_REQ_QUE_MAX; i++) {
				if (m_Cue[i].m_Stat == ComNet2Cue.eState.NULL) {
					m_Cue[i].SetCueRequest(type,param_data);
					return true;
				} // if(m_Cue[i].m_Stat==ComNet2Cue.eState.NULL)
			} // for (int i=0;i<DB_REQ_QUE_MAX;i++)

			return false;
		} // public bool SendRequest()

		/// <summary>
		/// URLセットメソッド.
		/// </summary>
		/// <returns>リクエスト成否.</returns>
		/// <param name="type">セット場所.</param>
		/// <remarks>
		/// 通信スクリプトに要求したい内容を送る.<br />
		/// 戻り値はリクエスト通ったかどうか
		/// </remarks>
		public bool SendRequest(int type, List<string>[] param_data) {
			for (int i = 0; i < DB_REQ_QUE_MAX; i++) {
				if (m_Cue[i].m_Stat == ComNet2Cue.eState.NULL) {
					m_Cue[i].SetCueRequestList(type, param_data);
					return true;
				} // if(m_Cue[i].m_Stat==ComNet2Cue.eState.NULL)
			} // for (int i=0;i<DB_REQ_QUE_MAX;i++)

			return false;
		} // public bool SendRequest()

		/// <summary>
		/// URLゲットメソッド.
		/// </summary>
		/// <returns>リクエスト受け取り．成否.</returns>
		/// <param name="type">通信順番.</param>
		/// <param name="param">取得内容を代入する結果.</param>
		/// <remarks>
		/// 受け取りに成功するとQueが解放される<br />
		/// 戻り値は受け取るに成功したかどうか
		/// </remarks>
		public bool ReceiveRequest(int type,ref ComNetResult param) {
			ComNet2Cue que = null;
			ComNet2Cue work;
			int queIndex = 0;

			// 指定された種類の要求を探す
			for (int i = 0; i < DB_REQ_QUE_MAX; i++) {
				// A reused slot keeps its old m_ParamType, so the NULL check below is needed to
				// skip finished slots.
				if (m_Cue[i].m_ParamType == type) {
					if (m_Cue[i].m_Stat != ComNet2Cue.eState.NULL) {
						que = m_Cue[i];
						queIndex = i;
						break;
					} // if(m_Cue[i].m_Stat!=ComNet2Cue.eState.NULL)
				} // if(m_Cue[i].m_ParamType==type)
			} // for (int i=0;i<DB_REQ_QUE_MAX;i++)

			// もし見つけられなかったらなにかしらまずいので失败と伝える
			if (que == null) {
				return false;
			}
			else {
				// 呼び出し元に送信結果を跳ね返すので受け取れる状態か確認
				if(que.m_Stat==ComNet2Cue.eState.UPDATE) {
					// 受け取った値代入
					param = que.m_ResultParam;

					// リストを動かしてクリアしたQueを最後尾に移動
					work = m_Cue[queIndex];
					// Shifting the tail left keeps active cues contiguous from index 0, which the
					// NULL-terminated scan in ComNet2MainContUpdate relies on.
					for (int i=queIndex;i<(DB_REQ_QUE_MAX-1);i++) {
						m_Cue[i] = m_Cue[i+1];
					} // for(int i=queIndex;i<(DB_REQ_QUE_MAX-1);i++)

					m_Cue[DB_REQ_QUE_MAX-1] = work;
					// The freed cue goes to the end, so the next SendRequest fills the lowest
					// empty slot after the active ones.
					m_Cue[DB_REQ_QUE_MAX-1].m_Stat = ComNet2Cue.eState.NULL;

					return true;
				} // if(que.m_Stat==ComNet2Cue.eState.UPDATE)
			} // if(que==null) else

			return false;
		} // public bool ReceiveRequest()

		/// <summary>
		/// 通信管理スクリプトベースクラスメインの更新メソッド.
		/// </summary>
		/// <remarks>
		/// 振り分けするだけなのでここではなにかしら処理はしない<br />
		/// アクセスそのものの処理はクラスごとに派生させている
		/// </remarks>
		public void ComNet2MainContUpdate() {
			m_AccessQue = null;

			// 現在送っている要求を見つける
			for (int i = 0; i < DB_REQ_QUE_MAX; ++i) {
				// 現在のステータスがNULLの場合、リストの終わりなのでそこで処理終了
				if (m_Cue[i].m_Stat == ComNet2Cue.eState.NULL)
					return;

				// 振り分けられているか
				if (m_Cue[i].m_Stat == ComNet2Cue.eState.WAIT || m_Cue[i].m_Stat == ComNet2Cue.eState.ACCESS) {
					m_AccessQue = m_Cue[i];
					break;
				} // if(m_Cue[i].m_Stat==ComNet2Cue.eState.WAIT || m_Cue[i].m_Stat==ComNet2Cue.eState.ACCESS)
			} // for (int i=0;i<DB_REQ_QUE_MAX;i++)

			// 現在振り分けられているものが無いので終了
			if (m_AccessQue == null)
				return;

			// 要求に対して振り分ける
			bool result;
			if (m_AccessQue.m_Stat == ComNet2Cue.eState.WAIT) {
				result = ComNet2MainContUpdateWait();
				// If the access cannot start, the cue stays in WAIT and is tried again on the next
				// call.
				if (!result)
					return;

				m_AccessQue.m_Stat = ComNet2Cue.eState.ACCESS;
			}
			else if (m_AccessQue.m_Stat == ComNet2Cue.eState.ACCESS) {
				result = UpdateAccess(m_AccessQue.m_ParamType);

				// A false result from the subclass leaves the cue in ACCESS, so UpdateAccess is
				// polled until it reports completion.
				if (result)
					m_AccessQue.m_Stat = ComNet2Cue.eState.UPDATE;
			} // if(m_AccessQue.m_Stat==ComNet2Cue.eState.WAIT) else
		} // public void ComNet2MainContUpdate()

		/// <summary>
		/// ステータスがWaitの時の挙動.
		/// </summary>
		private bool ComNet2MainContUpdateWait() {
			bool bRet;
			WWWForm paramSend = new WWWForm();

			// どこのデータを送るのか調べる
			ComNet2BaseSendParam sendQue = m_SendParam[m_AccessQue.m_ParamType];

			if (sendQue.m_Data.Length > 0) {

				// 送る用のデータに送信方法と送信内容を詰め込む
				for (int i = 0; i < sendQue.m_Data.Length; i++) {
					if (m_AccessQue.m_SendParamList[i] != null) {
						for (int j = 0; j < m_AccessQue.m_SendParamList[i].Count; ++j) {
							if (m_AccessQue.m_SendParamList[i][j] != null)
								paramSend.AddField(sendQue.m_Data[i], m_AccessQue.m_SendParamList[i][j]);
						}
					}
					else {
						paramSend.AddField(sendQue.m_Data[i], m_AccessQue.m_SendParamData[i]);
					}

				} // for (int i=0;i<sendQue.m_Data.Length;i++)

				// 通信に入る
				bRet = m_DbAccess.DbAccessSetStart(m_NetUrl + sendQue.m_Adress, paramSend);
			}
			else {
				// 通信に入る
				bRet = m_DbAccess.DbAccessSetStart(m_NetUrl + sendQue.m_Adress);
			} // if(sendQue.m_Data.Length>0) else

			return bRet;
		} // private bool ComNet2MainContUpdateWait()

		/// <summary>
		/// ステータスがAccessの時の挙動
		/// </summary>
		protected abstract bool UpdateAccess(int type);

		/// <summary>
		/// DBから値を取得.
		/// </summary>
		/// <remarks>
		/// UpdateAccessの取得内容の際に使用する<br />
		/// 送信から戻ってきたデータの取得場所
		/// </remarks>
		/// <returns>true:正常false:にしない場合は異常.</returns>
		protected bool GetData<T>() {
			bool ret;

			// 取得場所を用意し取得
			T work;
			work = default(T);
			ret = m_DbAccess.DbAccessGetResData<T>(ref work);

			// 取得データを代入
			m_AccessQue.m_ResultParam = (object)work as ComNetResult;

			return ret;
		} // protected bool GetData()
	} // abstract class ComNet2Main
} // namespace nsNet
