/*
 * Runs one HTTP request at a time in a frame-polled style: each public request method is called
 * every frame with the same arguments. When the slot is free, a call builds a WWWForm and marks
 * the request WAIT; ComNetMainContMain hands it to DbAccess and moves it to ACCESS. Later calls
 * fetch the typed response, turn its result field into an eAccessStep and copy the data into
 * ComUser, Common or the stronghold and arena stores. Polls for any other request return eWAIT,
 * and a request nobody polls is cancelled after REQ_LOST_FRM frames.
 */
using System;
using System.Collections;
using UnityEngine;
using nsCommon;

namespace nsNet {
	/// <summary>
	/// 共通通信クラス。各要求メソッドは毎フレーム同じ引数で呼ぶ。
	/// 最初の呼び出しで要求を登録し（送信データはこの時だけ作る）、ComNetMainContMain が DbAccess で送信する。
	/// 以後の呼び出しは応答を待ち、受信したら結果を反映して eCOMP などの終了値を返す。
	/// 通信は一度に一つで、他の要求が通信中の間は eWAIT を返す。
	/// </summary>
	public class ComNetMain {
		/// <summary>
		/// Every value from eERASE upward means the request ended and its slot was freed; eCOMP
		/// shares eERASE's value, so success is the first finished state.
		/// </summary>
		public enum eAccessStep {
			eNONE = 0,			// 未アクセス
			eWAIT,				// 通信中
			eERASE,				// ここから下は通信終了（要求は消去済み）
			eCOMP = eERASE,		// 成功
			eFAILED,			// 接続できない・タイムアウト
			eERROR,				// サーバーがエラーを返した
			eMAINTE,			// メンテナンス中
			/// <summary>
			/// ComNetMainGetRes never returns these two; individual request methods remap specific
			/// results to them.
			/// </summary>
			eERR_TYPE1,			// 要求ごとの結果1（未登録・データなし）
			eERR_OTHER,			// 要求ごとの結果2（認証側のエラー・期間外）
		}

		// 会員番号とIDの連携状態（サーバーの idStatus）
		public enum eLoginLinkStat {
			/// <summary>
			/// ComNetSetSnoAndPrivilixIdCoopAccessReq reports NONE until its link request
			/// completes.
			/// </summary>
			NONE = 0,
			ID_FREE,			// 未連携
			ID_OTHER,			// 他の端末と連携済み
			ID_LINK,			// 連携済み
			ID_NONE,			// IDなし
			ID_THROUGH,			// 連携不要
		}

		/// <summary>
		/// One tag per request kind ties the pending form to the method that polls for it, so each
		/// public method must use its own tag; NONE (-1) means no request is registered.
		/// </summary>
		enum eReq {
			NONE = -1,
			MENTE,
			ASSET_FILE_NO,
			USER_DATA,
			OWNER_CARD_NUM,
			OWNER_CARD_ID,
			OWNER2_CARD_LIST,
			CARD_SELL,
			CARD_GARD,
			CARD_GARD_LIST,
			CARD_STOCK_MOVE,
			DECK_SAVE,
			DECK_LOAD,
			TARGET_DECK_LOAD,
			ARENA_DECK_SAVE,
			ARENA_DECK_LOAD,
			ARENA_DECK_ALL,
			TUTORIAL_UPDATE,
			GET_GP,
			ITEM_BUY,
			ITEM_LIST,
			ITEM_USE,
			RESOURCE_INFO,
			GMENU_BANNER,
			NOAH_INSTALL,
			ITEM_RECEIPT,
			ADD_CARD_DEBUG,
			SNO_TO_ACCID,
			SNO_TO_ENTRY,
			SNO_LINK,
		}

		/// <summary>
		/// Slot lifecycle: NONE to WAIT on registration, WAIT to ACCESS once DbAccess accepts it,
		/// back to NONE on response or cancel.
		/// </summary>
		enum eReqStat {
			NONE,				// 要求なし
			WAIT,				// 送信待ち
			ACCESS,				// 通信中
		}

		/// <summary>
		/// Frames an ACCESS request may go unpolled (1800 here) before ComNetMainContMain cancels
		/// everything.
		/// </summary>
		private const int REQ_LOST_FRM = 30 * 60;	// 結果を取りに来なくなった要求を破棄するまでのフレーム数

		private DbAccess	m_DbAccess;
		private eReq		m_ReqNo;
		private eReqStat	m_ReqStat;
		private string		m_ReqUrl;
		private WWWForm		m_ReqForm;
		/// <summary>
		/// SetCancelAll uses this to roll back the session counter for a request that never left
		/// WAIT.
		/// </summary>
		private bool		m_ReqSession;			// 送信データにセッションIDを含む
		/// <summary>
		/// Reset on registration and by every matching poll, so it only grows while no caller asks
		/// for the result.
		/// </summary>
		private int			m_LostCnt;
		/// <summary>
		/// Kept after the slot is freed, so ret_code outputs and result remapping can read the
		/// server's exact code.
		/// </summary>
		private int			m_ErrorCode;			// 最後に終了した要求の結果コード
		/// <summary>
		/// Set by the first successful user data load; later calls without over return eCOMP
		/// without a request.
		/// </summary>
		private bool		m_UserDataLoadFlg;

		// ローカルファイル（Resources）の読み込み済みデータ
		private string		m_LocalFileName;
		/// <summary>
		/// Holds one Resources binary; a call naming a different DbReqTbl file reloads it.
		/// </summary>
		private byte[]		m_LocalFileData;

		/// <summary>
		/// Starts idle with user data not loaded; m_LocalFileName starts null, so the first local
		/// read always loads.
		/// </summary>
		public ComNetMain(DbAccess db) {
			m_DbAccess		= db;
			m_ReqNo			= eReq.NONE;
			m_ReqStat		= eReqStat.NONE;
			m_ErrorCode		= 0;
			m_UserDataLoadFlg = false;
		}

		/// <summary>
		/// 毎フレーム呼ぶ。送信待ちの要求を送信し、放置された要求を破棄する
		/// </summary>
		public void ComNetMainContMain() {
			// A WAIT request is offered to DbAccess every frame until it accepts; only then does
			// the slot move to ACCESS.
			if (m_ReqStat == eReqStat.WAIT) {
				if (m_DbAccess.DbAccessSetStart(m_ReqUrl, m_ReqForm)) {
					m_ReqStat = eReqStat.ACCESS;
					m_ReqForm = null;
				}
			}
			else if (m_ReqStat == eReqStat.ACCESS) {
				// Only polls in ComNetMainGetRes reset this, so it counts frames with no caller
				// asking.
				m_LostCnt++;
				if (m_LostCnt > REQ_LOST_FRM) {
					ComDebugLog.LogWarning("ComNetMain lost request " + m_ReqNo);
					// Frees the slot so later requests are not held behind an abandoned one.
					SetCancelAll();
				}
			}
		}

		/// <summary>
		/// 通信をすべてキャンセル
		/// </summary>
		public void SetCancelAll() {
			// 送信前の要求に使ったセッションIDの番号を戻す
			if (m_ReqStat == eReqStat.WAIT && m_ReqSession) {
				// Only a request still in WAIT that carries a sessionID field is rolled back; once
				// in ACCESS the counter is left alone.
				ComUser.ComUserDecrementSessionIdCounter(1);
			}
			m_DbAccess.DbAccessSetCancelAll();
			m_ReqNo		= eReq.NONE;
			m_ReqStat	= eReqStat.NONE;
			m_ReqForm	= null;
		}

		public int ComNetGetErrorCode() {
			return m_ErrorCode;
		}

		//--------------------------------------------------
		// 共通処理
		//--------------------------------------------------

		// 要求を登録できるか（通信中の要求がない）
		bool ComNetMainChkIdle() {
			// Only NONE counts as idle, so a request in WAIT or ACCESS blocks every new
			// registration, including a repeat of itself; this is what lets callers repeat the
			// same call each frame.
			return m_ReqStat == eReqStat.NONE;
		}

		// 要求を登録。field は 名前, 値 の組の並び。値が配列なら要素ごとに同じ名前で送る
		void ComNetMainSetReq(eReq req, string url, params object[] field) {
			// Example: ("userId", 5, "cardIdList", new long[]{7, 8}) adds userId=5, cardIdList=7
			// and cardIdList=8; a trailing name with no value is skipped by the i + 1 bound.
			WWWForm form = new WWWForm();
			// Reset on each registration so the flag describes only the current form.
			m_ReqSession = false;
			for (int i = 0; i + 1 < field.Length; i += 2) {
				string name = (string)field[i];
				// Strings are IEnumerable too, so they are excluded to stay one value rather than
				// one field per character.
				if (field[i + 1] is IEnumerable && !(field[i + 1] is string)) {
					foreach (object val in (IEnumerable)field[i + 1]) {
						// An empty array adds no field for that name.
						form.AddField(name, val.ToString());
					}
				}
				else {
					// A null scalar is sent as an empty string.
					form.AddField(name, (field[i + 1] == null) ? string.Empty : field[i + 1].ToString());
				}
				// Exact name match; this is the only way m_ReqSession learns that the form carries
				// a session ID.
				if (name == "sessionID") {
					m_ReqSession = true;
				}
			}
			m_ReqNo		= req;
			m_ReqUrl	= url;
			m_ReqForm	= form;
			// Only the state changes here; sending waits for ComNetMainContMain on a later frame.
			m_ReqStat	= eReqStat.WAIT;
			m_LostCnt	= 0;
		}

		// 応答の受け取り。result の値で終了値を決める
		eAccessStep ComNetMainGetRes<T>(eReq req, ref T data) {
			// Polls for another request, or for this one before it is sent, report eWAIT without
			// touching any state.
			if (m_ReqNo != req || m_ReqStat != eReqStat.ACCESS) {
				return eAccessStep.eWAIT;
			}
			// Any matching poll counts as interest, so the lost-request timer restarts even before
			// data arrives.
			m_LostCnt = 0;
			// DbAccess fills data only when the response is ready; until then the slot stays in
			// ACCESS.
			if (m_DbAccess.DbAccessGetResData<T>(ref data) == false) {
				return eAccessStep.eWAIT;
			}
			// The slot is freed before the result is judged, so every finished outcome, errors
			// included, leaves the class idle for the next registration.
			m_ReqNo		= eReq.NONE;
			m_ReqStat	= eReqStat.NONE;

			// Reads the public field named result from T by reflection, so every response type
			// passed here needs that field.
			m_ErrorCode = Convert.ToInt32(typeof(T).GetField("result").GetValue(data));
			// Example: COMPLETE gives eCOMP, ERR_ACCESS gives eFAILED, ERR_MAINTE gives eMAINTE,
			// and any other code gives eERROR with the code kept in m_ErrorCode.
			if (m_ErrorCode == ComNetError.COMPLETE) {
				return eAccessStep.eCOMP;
			}
			if (m_ErrorCode == ComNetError.ERR_ACCESS) {
				return eAccessStep.eFAILED;
			}
			if (m_ErrorCode == ComNetError.ERR_MAINTE) {
				// Maintenance also raises the global server maintenance flag, not just the return
				// value.
				Common.SetServerMainteFlg(true);
				return eAccessStep.eMAINTE;
			}
			return eAccessStep.eERROR;
		}

		/// <summary>
		/// Login and system endpoints use this base URL; world endpoints use WorldUrl, and each
		/// request picks one.
		/// </summary>
		static string SysUrl(string adr) {
			return HttpAdrData.GetLoginNetUrl() + adr;
		}

		static string WorldUrl(string adr) {
			return HttpAdrData.GetComNetUrl() + adr;
		}

		static int UserId() {
			return ComUser.ComUserGetUserId();
		}

		static string SessionId() {
			return ComUser.ComUserGetSessionId();
		}

		//--------------------------------------------------
		// 起動
		//--------------------------------------------------

		/// <summary>
		/// メンテナンスチェック
		/// </summary>
		public eAccessStep ComNetChkMente() {
			// A fresh response object is made each frame; only the poll that receives data fills
			// it.
			ComNetMenteCheck res = new ComNetMenteCheck();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.MENTE, SysUrl(HttpAdrData.SYS_MENTE_CHECK), "platform", Common.GetPlatform());
			}
			eAccessStep step = ComNetMainGetRes(eReq.MENTE, ref res);
			// A successful reply can still report maintenance in its own field, which becomes
			// eMAINTE with the global flag raised.
			if (step == eAccessStep.eCOMP && res.maintenance != 0) {
				Common.SetServerMainteFlg(true);
				step = eAccessStep.eMAINTE;
			}
			return step;
		}

		/// <summary>
		/// アセットファイル番号、必要なクライアントバージョン、タイトル画面の期間を取得
		/// </summary>
		public eAccessStep ComNetChkAssetFileNo() {
			ComNetAssetFileNo res = new ComNetAssetFileNo();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.ASSET_FILE_NO, SysUrl(HttpAdrData.SYS_ASSET_FILE_NO2), "platform", Common.GetPlatform(), "version", Common.GetRomVersion());
			}
			eAccessStep step = ComNetMainGetRes(eReq.ASSET_FILE_NO, ref res);
			if (step == eAccessStep.eCOMP) {
				Common.m_AssetFileNo = res.assetFileNo;
				// iOS is tested before the general phone check, so an iOS device takes iosVersion
				// even if CheckPhone would also be true.
				if (Common.CheckIos()) {
					Common.m_NeedCrientVerNo = res.iosVersion;
				}
				else if (Common.CheckPhone()) {
					Common.m_NeedCrientVerNo = res.andVersion;
				}
				else {
					Common.m_NeedCrientVerNo = res.webVersion;
				}
				// Row 0 holds the second title period and row 1 the third, each as start then end.
				Common.m_TitleTimer[0, 0] = res.titleScreenStart2;
				Common.m_TitleTimer[0, 1] = res.titleScreenEnd2;
				Common.m_TitleTimer[1, 0] = res.titleScreenStart3;
				Common.m_TitleTimer[1, 1] = res.titleScreenEnd3;
			}
			return step;
		}

		/// <summary>
		/// ローカルファイル（Resources の m_LocalFileName）から level 番目のレコードを読む
		/// </summary>
		public bool ComNetContDbAccessLocalFile(ref int[] buf, DbReqTbl tbl, int level) {
			if (m_LocalFileName != tbl.m_LocalFileName) {
				m_LocalFileData = null;
				// On load failure the cached name is cleared, so the next call loads again instead
				// of reading an old buffer.
				if (ComLoad.BinaryLoad(tbl.m_LocalFileName, ref m_LocalFileData) == false) {
					m_LocalFileName = null;
					return false;
				}
				m_LocalFileName = tbl.m_LocalFileName;
			}
			// Records are fixed-size: m_ParamNum values of 2 bytes for eSHORT, 4 bytes otherwise.
			int size = (tbl.m_DataType == DbReqTbl.eType.eSHORT) ? 2 : 4;
			// Example: level 3, m_ParamNum 10, eSHORT gives pos = 3 * 10 * 2 = 60, reading bytes
			// 60 to 79.
			int pos = level * tbl.m_ParamNum * size;
			// Negative levels and records running past the end return false without touching buf.
			if (pos < 0 || pos + tbl.m_ParamNum * size > m_LocalFileData.Length) {
				return false;
			}
			// buf needs at least m_ParamNum slots; BitConverter decodes in the machine's byte
			// order.
			for (int i = 0; i < tbl.m_ParamNum; i++) {
				// 16-bit values are sign-extended into the int buffer.
				buf[i] = (size == 2) ? BitConverter.ToInt16(m_LocalFileData, pos) : BitConverter.ToInt32(m_LocalFileData, pos);
				pos += size;
			}
			return true;
		}

		//--------------------------------------------------
		// タイトル・ログイン
		//--------------------------------------------------

		/// <summary>
		/// 会員番号からアカウントIDを取得
		/// </summary>
		public eAccessStep ComNetSetSnoToAccidAccessReq() {
			ComNetSnoToAccid res = new ComNetSnoToAccid();
			if (ComNetMainChkIdle()) {
				// Login requests go to the system URL with the member number and its ticket, and
				// no session ID.
				ComNetMainSetReq(eReq.SNO_TO_ACCID, SysUrl(HttpAdrData.SNO_TO_ACCID), "sno", ComUser.ComUserGetSno(), "ticket", ComUser.ComUserGetSnoTicketId(), "platform", Common.GetPlatform());
			}
			eAccessStep step = ComNetMainGetRes(eReq.SNO_TO_ACCID, ref res);
			// Shares result handling with the entry request below.
			return ComNetMainSetAccid(step, res.error, res.accId, res.ticket, res.idStatus);
		}

		/// <summary>
		/// 会員番号で新規アカウントを登録
		/// </summary>
		public eAccessStep ComNetSetSnoToEntryAccessReq() {
			ComNetSnoToEntry res = new ComNetSnoToEntry();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.SNO_TO_ENTRY, SysUrl(HttpAdrData.SNO_TO_ENTRY), "sno", ComUser.ComUserGetSno(), "ticket", ComUser.ComUserGetSnoTicketId(), "platform", Common.GetPlatform());
			}
			eAccessStep step = ComNetMainGetRes(eReq.SNO_TO_ENTRY, ref res);
			return ComNetMainSetAccid(step, res.error, res.accId, res.ticket, res.idStatus);
		}

		// アカウントID取得結果の反映。未登録は eERR_TYPE1、認証側のエラーは eERR_OTHER
		eAccessStep ComNetMainSetAccid(eAccessStep step, int error, string acc_id, string ticket, int id_status) {
			// m_ErrorCode is read only for eERROR, when ComNetMainGetRes has just set it; on eWAIT
			// nothing is stored.
			if (step == eAccessStep.eCOMP) {
				ComUser.ComUserSetAccId(acc_id);
				ComUser.ComUserSetTicketId(ticket);
				ComUser.ComUserSetLoginLinkStat(id_status);
			}
			else if (step == eAccessStep.eERROR) {
				// Example: ERR_UNREGISTERED becomes eERR_TYPE1; another code with a nonzero error
				// field becomes eERR_OTHER; with error 0 it stays eERROR.
				if (m_ErrorCode == ComNetError.ERR_UNREGISTERED) {
					step = eAccessStep.eERR_TYPE1;
				}
				else if (error != 0) {
					step = eAccessStep.eERR_OTHER;
				}
			}
			return step;
		}

		/// <summary>
		/// 会員番号とIDの連携。type -1:状態の確認のみ 0,1:連携する
		/// </summary>
		public eAccessStep ComNetSetSnoAndPrivilixIdCoopAccessReq(out eLoginLinkStat stat, int type) {
			ComNetLoginLink res = new ComNetLoginLink();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.SNO_LINK, SysUrl(HttpAdrData.SNO_LINK), "sno", ComUser.ComUserGetSno(), "ticket", ComUser.ComUserGetSnoTicketId(),
								 "privilixId", ComUser.ComUserGetAuthHangameId(), "token", ComUser.ComUserGetAuthAccessToken(), "type", type, "platform", Common.GetPlatform());
			}
			eAccessStep step = ComNetMainGetRes(eReq.SNO_LINK, ref res);
			// As an out parameter it is set on every call and stays NONE until a successful reply.
			stat = eLoginLinkStat.NONE;
			if (step == eAccessStep.eCOMP) {
				stat = (eLoginLinkStat)res.idStatus;
				ComUser.ComUserSetLoginLinkStat(res.idStatus);
				// With type -1 only the link state is stored; type 0 or above also replaces the
				// account ID and ticket.
				if (type >= 0) {
					ComUser.ComUserSetAccId(res.accId);
					ComUser.ComUserSetTicketId(res.ticket);
				}
			}
			return step;
		}

		/// <summary>
		/// ユーザー基本情報
		/// </summary>
		public eAccessStep ComNetSetUserDataDbAccessReq(bool over) {
			// Example: over=false after one successful load returns eCOMP at once with no request;
			// over=true always goes to the server.
			if (over == false && m_UserDataLoadFlg) {
				return eAccessStep.eCOMP;
			}
			ComNetUserCommonData res = new ComNetUserCommonData();
			if (ComNetMainChkIdle()) {
				// The sessionID field also marks this request for session counter rollback if it
				// is cancelled before sending.
				ComNetMainSetReq(eReq.USER_DATA, WorldUrl(HttpAdrData.USER_COMMON_DATA), "userId", UserId(), "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.USER_DATA, ref res);
			if (step == eAccessStep.eCOMP) {
				ComUser.ComUserSetFameRank(res.rankCategory);
				ComUser.ComUserSetFamePoint(res.honorPoint);
				ComUser.ComUserSetDCT(res.ducat);
				ComUser.ComUserSetTP(res.tp);
				ComUser.ComUserSetST(res.st);
				ComUser.ComUserSetCardNum(res.cardNumber);
				ComUser.ComUserSetCardMaxNum(res.maxCardNumber);
				m_UserDataLoadFlg = true;
			}
			return step;
		}

		/// <summary>
		/// チュートリアルの進行を保存
		/// </summary>
		public eAccessStep ComNetSetTutorialUpdateDbAccessReq() {
			ComNetTutoStep res = new ComNetTutoStep();
			if (ComNetMainChkIdle()) {
				// The tutorial number is read only when the request is registered.
				ComNetMainSetReq(eReq.TUTORIAL_UPDATE, WorldUrl(HttpAdrData.TUTORIAL_SET), "userId", UserId(), "tutorialId", (int)ComTutorial.GetTutoNo(), "sessionID", SessionId());
			}
			return ComNetMainGetRes(eReq.TUTORIAL_UPDATE, ref res);
		}

		//--------------------------------------------------
		// カード
		//--------------------------------------------------

		/// <summary>
		/// 所有カード数とカードストック数
		/// </summary>
		public eAccessStep ComNetSetOwnerCardNumDbAccessReq() {
			ComNetOwnerCardNum res = new ComNetOwnerCardNum();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.OWNER_CARD_NUM, WorldUrl(HttpAdrData.OWNER_CARD_NUM), "userId", UserId(), "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.OWNER_CARD_NUM, ref res);
			if (step == eAccessStep.eCOMP) {
				ComUser.ComUserSetCardNum(res.param00);
				ComUser.ComUserSetCardStockData(res.poolCapacity, res.poolCount);
			}
			return step;
		}

		/// <summary>
		/// 所有カードIDの一覧（残りの枠は -1）
		/// </summary>
		public eAccessStep ComNetSetOwnerCardIdDbAccessReq() {
			ComNetOwnerCardId res = new ComNetOwnerCardId();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.OWNER_CARD_ID, WorldUrl(HttpAdrData.OWNER_CARD_ID_LIST), "userId", UserId(), "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.OWNER_CARD_ID, ref res);
			if (step == eAccessStep.eCOMP) {
				// A null list counts as zero cards.
				int num = (res.cardIdList == null) ? 0 : res.cardIdList.Length;
				// All OWNER_CARD_MAX slots are written, so IDs left from an earlier, longer list
				// become -1.
				for (int i = 0; i < ComUser.OWNER_CARD_MAX; i++) {
					ComUser.ComUserSetCardIdNo(i, (i < num) ? res.cardIdList[i].id : -1);
				}
			}
			return step;
		}

		/// <summary>
		/// カード詳細を取得して param に設定（id の順）
		/// </summary>
		public eAccessStep ComNetSetOwner2CardListDbAccessReq(ref Owner2Card[] param, long[] id) {
			ComNetOwner2CardList res = new ComNetOwner2CardList();
			if (ComNetMainChkIdle()) {
				// The id array goes out as one cardIdList field per element.
				ComNetMainSetReq(eReq.OWNER2_CARD_LIST, WorldUrl(HttpAdrData.OWNER_CARD_PARAM_LIST), "userId", UserId(), "cardIdList", id, "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.OWNER2_CARD_LIST, ref res);
			if (step == eAccessStep.eCOMP && res.tCardDtoList != null) {
				// Copies only as many cards as both param and the reply hold; extra entries in
				// param keep their old data.
				for (int i = 0; i < param.Length && i < res.tCardDtoList.Length; i++) {
					res.DataSet(ref param[i], i);
				}
			}
			return step;
		}

		/// <summary>
		/// カード売却
		/// </summary>
		public eAccessStep ComNetSetCardSellDbAccessReq(long[] card_id) {
			ComNetResult res = new ComNetResult();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.CARD_SELL, WorldUrl(HttpAdrData.OWNER_CARD_SELL), "userId", UserId(), "cardIdList", card_id, "sessionID", SessionId());
			}
			return ComNetMainGetRes(eReq.CARD_SELL, ref res);
		}

		/// <summary>
		/// カードのロック設定
		/// </summary>
		public eAccessStep ComNetSetCardGardDbAccessReq(long card_id, bool flg) {
			ComNetResult res = new ComNetResult();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.CARD_GARD, WorldUrl(HttpAdrData.OWNER_CARD_ROCK), "userId", UserId(), "cardId", card_id, "gardFlg", flg ? 1 : 0, "sessionID", SessionId());
			}
			return ComNetMainGetRes(eReq.CARD_GARD, ref res);
		}

		/// <summary>
		/// 複数カードのロック設定
		/// </summary>
		public eAccessStep ComNetSetCardGardListDbAccessReq(long[] card_id, bool[] flg) {
			ComNetResult res = new ComNetResult();
			if (ComNetMainChkIdle()) {
				// The flags become 1 or 0 only at registration and go out as a list parallel to
				// cardIdList.
				int[] gard = new int[flg.Length];
				for (int i = 0; i < flg.Length; i++) {
					gard[i] = flg[i] ? 1 : 0;
				}
				ComNetMainSetReq(eReq.CARD_GARD_LIST, WorldUrl(HttpAdrData.OWNER_CARD_ROCKLIST), "userId", UserId(), "cardIdList", card_id, "gardFlgList", gard, "sessionID", SessionId());
			}
			return ComNetMainGetRes(eReq.CARD_GARD_LIST, ref res);
		}

		/// <summary>
		/// カードをカードストックへ移動（num:移動後のストック数）
		/// </summary>
		public eAccessStep ComNetSetCardStockMove(out int num, long[] card_id) {
			ComNetOwnerCardNum res = new ComNetOwnerCardNum();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.CARD_STOCK_MOVE, WorldUrl(HttpAdrData.CARD_STOCK_MOVE), "userId", UserId(), "cardIdList", card_id, "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.CARD_STOCK_MOVE, ref res);
			// Read on every call, so num holds the server's stock count only once step is eCOMP.
			num = res.poolCount;
			return step;
		}

		/// <summary>
		/// カード追加（デバッグ）
		/// </summary>
		public ComNet.ECOM_NET_RESULT ComNetSetAddNewCardDebug(int card_no) {
			ComNetResult res = new ComNetResult();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.ADD_CARD_DEBUG, WorldUrl(HttpAdrData.OWNER_CARD_ADD), "userId", UserId(), "param00", card_no, "sessionID", SessionId());
			}
			// Collapses the steps: eWAIT to eWAIT, eCOMP to eSUCCESS, and everything else,
			// maintenance included, to eFAILED.
			switch (ComNetMainGetRes(eReq.ADD_CARD_DEBUG, ref res)) {
			case eAccessStep.eWAIT:
				return ComNet.ECOM_NET_RESULT.eWAIT;
			case eAccessStep.eCOMP:
				return ComNet.ECOM_NET_RESULT.eSUCCESS;
			}
			return ComNet.ECOM_NET_RESULT.eFAILED;
		}

		//--------------------------------------------------
		// デッキ
		//--------------------------------------------------

		public eAccessStep ComNetSetDeckSaveDbAccessReq(int deck_no, string deck_name, long leader_card, long[] card_list) {
			ComNetResult res = new ComNetResult();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.DECK_SAVE, WorldUrl(HttpAdrData.DECK_SAVE), "userId", UserId(), "deckNo", deck_no, "deckName", deck_name,
								 "leaderCardId", leader_card, "cardIdList", card_list, "sessionID", SessionId());
			}
			return ComNetMainGetRes(eReq.DECK_SAVE, ref res);
		}

		/// <summary>
		/// デッキ読み込み。保存されたカードがなければ eERR_TYPE1（新規デッキ）
		/// </summary>
		public eAccessStep ComNetSetDeckLoadDbAccessReq(out int get_deck_no, int deck_no) {
			ComNetDeckData res = new ComNetDeckData();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.DECK_LOAD, WorldUrl(HttpAdrData.DECK_LOAD), "userId", UserId(), "deckNo", deck_no, "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.DECK_LOAD, ref res);
			// Until success, get_deck_no echoes the requested number.
			get_deck_no = deck_no;
			if (step == eAccessStep.eCOMP) {
				// After success the number comes from the reply and decides which deck is stored.
				get_deck_no = res.deckNo;
				// An empty card list returns eERR_TYPE1 before anything is stored, so that deck's
				// name and leader are untouched.
				if (res.tCardDtoList == null || res.tCardDtoList.Length == 0) {
					return eAccessStep.eERR_TYPE1;
				}
				ComUser.ComUserSetDeckName(get_deck_no, res.deckName);
				ComUser.ComUserSetLeaderCardId(get_deck_no, res.leader);
				// All DECK_CARD_ALL_NUM slots are written; positions past the reply get card ID -1
				// and assist flag 0.
				for (int i = 0; i < ComGame.DECK_CARD_ALL_NUM; i++) {
					bool fg1 = i < res.tCardDtoList.Length;
					ComUser.ComUserSetDeckCardId(get_deck_no, i, fg1 ? (long)res.tCardDtoList[i].tCardId : -1);
					ComUser.ComUserSetAssistAvailable(get_deck_no, i, fg1 ? res.tCardDtoList[i].assistAvailable : (short)0);
				}
				// The deck is marked loaded only after every slot is filled.
				ComUser.ComUserSetDeckLoadFlg(get_deck_no);
			}
			return step;
		}

		/// <summary>
		/// 他ユーザーのデッキ
		/// </summary>
		public eAccessStep ComNetSetTargetDeckLoadDbAccessReq(ref ComNetTargetDeckData data, int user_id) {
			ComNetTargetDeckData res = new ComNetTargetDeckData();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.TARGET_DECK_LOAD, WorldUrl(HttpAdrData.DECK_TARGET_LOAD), "userId", UserId(), "targetUserId", user_id, "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.TARGET_DECK_LOAD, ref res);
			if (step == eAccessStep.eCOMP) {
				// data is replaced only on success; otherwise the caller's object is left as it
				// was.
				data = res;
			}
			return step;
		}

		public eAccessStep ComNetArenaDeckSaveDbAccessReq(int arena_id, long[] card_list) {
			ComNetResult res = new ComNetResult();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.ARENA_DECK_SAVE, WorldUrl(HttpAdrData.ARENA_SET_DECK), "userId", UserId(), "arenaId", arena_id, "cardIdList", card_list, "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.ARENA_DECK_SAVE, ref res);
			// 表示期間を過ぎたアリーナ
			if (step == eAccessStep.eERROR && m_ErrorCode == ComNetError.ERR_ARENA_416) {
				step = eAccessStep.eERR_OTHER;
			}
			return step;
		}

		/// <summary>
		/// アリーナのデッキ（ComArena.ArenaCurrentCardList、空き枠は -1）。カードがなければ eERR_TYPE1
		/// </summary>
		public eAccessStep ComNetArenaDeckLoadDbAccessReq(int arena_id) {
			ComNetArenaDeckData res = new ComNetArenaDeckData();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.ARENA_DECK_LOAD, WorldUrl(HttpAdrData.ARENA_DECK_INFO), "userId", UserId(), "arenaId", arena_id, "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.ARENA_DECK_LOAD, ref res);
			if (step == eAccessStep.eCOMP) {
				// An empty deck returns eERR_TYPE1 and leaves ArenaCurrentCardList unchanged.
				if (res.tCardDtoList == null || res.tCardDtoList.Length == 0) {
					return eAccessStep.eERR_TYPE1;
				}
				// Written in place; the stored array's length, not the reply's, decides how many
				// slots are set, and slots beyond the reply become -1.
				LongInt[] list = nsStronghold.ComArena.ArenaCurrentCardList;
				for (int i = 0; i < list.Length; i++) {
					list[i] = (i < res.tCardDtoList.Length) ? res.tCardDtoList[i].tCardId : (LongInt)(-1);
				}
			}
			return step;
		}

		/// <summary>
		/// アリーナで使用中のカード一覧（ComArena.ArenaAllCardList）。一覧がなければ eERR_TYPE1
		/// </summary>
		public eAccessStep ComNetArenaDeckAllDataLoadDbAccessReq() {
			ComArenaDeckAllData res = new ComArenaDeckAllData();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.ARENA_DECK_ALL, WorldUrl(HttpAdrData.ARENA_DECK_ALL_DATA), "userId", UserId(), "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.ARENA_DECK_ALL, ref res);
			if (step == eAccessStep.eCOMP) {
				// Stored before the null check, so a null list also clears ArenaAllCardList while
				// reporting eERR_TYPE1.
				nsStronghold.ComArena.ArenaAllCardList = res.arenaDeckLockCardIdList;
				if (res.arenaDeckLockCardIdList == null) {
					return eAccessStep.eERR_TYPE1;
				}
			}
			return step;
		}

		//--------------------------------------------------
		// GP・アイテム・資源
		//--------------------------------------------------

		public eAccessStep ComNetGetGp(out int ret_code) {
			nsNet.ComNetGetGp res = new nsNet.ComNetGetGp();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.GET_GP, WorldUrl(HttpAdrData.GET_GP), "userId", UserId(), "sessionID", SessionId(), "platform", Common.GetPlatform());
			}
			eAccessStep step = ComNetMainGetRes(eReq.GET_GP, ref res);
			// Copied on every call, so while waiting it holds the previous request's code; it is
			// only meaningful once the step has finished.
			ret_code = m_ErrorCode;
			if (step == eAccessStep.eCOMP) {
				ComUser.ComUserSetGP(res.gp);
			}
			return step;
		}

		public eAccessStep ComNetSetItemBuy(out int ret_code, int item_id, int num) {
			ComNetResult res = new ComNetResult();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.ITEM_BUY, WorldUrl(HttpAdrData.ITEM_BUY), "userId", UserId(), "itemId", item_id, "itemNum", num,
								 "platform", Common.GetPlatform(), "sessionID", SessionId(), "saleFlg", 0);
			}
			eAccessStep step = ComNetMainGetRes(eReq.ITEM_BUY, ref res);
			// As with GP, ret_code is only meaningful after a finished step.
			ret_code = m_ErrorCode;
			return step;
		}

		/// <summary>
		/// 所持アイテム一覧（ComStronghold.PersonalItem）
		/// </summary>
		public eAccessStep ComNetGetPersonalItemList(out int ret_code) {
			nsStronghold.StrongholdNetParamItemGetPersonalList res = new nsStronghold.StrongholdNetParamItemGetPersonalList();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.ITEM_LIST, WorldUrl(HttpAdrData.ITEM_GET_PERSONAL_LIST), "userId", UserId(), "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.ITEM_LIST, ref res);
			ret_code = m_ErrorCode;
			if (step == eAccessStep.eCOMP) {
				// The whole response object becomes the stored item list.
				nsStronghold.ComStronghold.PersonalItem = res;
			}
			return step;
		}

		public eAccessStep ComNetSetItemUse(out int ret_code, int item_id, int sell_flag) {
			ComNetResult res = new ComNetResult();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.ITEM_USE, WorldUrl(HttpAdrData.ITEM_USE), "userId", UserId(), "itemId", item_id, "sellFlag", sell_flag, "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.ITEM_USE, ref res);
			ret_code = m_ErrorCode;
			return step;
		}

		/// <summary>
		/// 要塞の資源情報
		/// </summary>
		public eAccessStep ComNetGetResourceInfo(out int ret_code) {
			nsStronghold.StrongholdNetParamResourceInfo res = new nsStronghold.StrongholdNetParamResourceInfo();
			if (ComNetMainChkIdle()) {
				// Besides userId and sessionID, this request names the player's stronghold.
				ComNetMainSetReq(eReq.RESOURCE_INFO, WorldUrl(HttpAdrData.RESOURCE_INFO), "strongholdId", ComUser.ComUserGetStrongholdId(), "userId", UserId(), "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.RESOURCE_INFO, ref res);
			ret_code = m_ErrorCode;
			if (step == eAccessStep.eCOMP) {
				// Current amounts go through UpdateResource, while increase rates and capacities
				// are replaced by new objects.
				nsStronghold.ComStronghold.UpdateResource(new nsStronghold.ParamResource(res.wood, res.steel, res.ragnite));
				nsStronghold.ComStronghold.IncreaseResource = new nsStronghold.ParamResource(res.woodInc, res.steelInc, res.ragniteInc);
				nsStronghold.ComStronghold.ResourceCapacity = new nsStronghold.ParamResource(res.maxWood, res.maxSteel, res.maxRagnite);
				ComUser.ComUserSetDCT(res.ducat);
				ComUser.ComUserSetAmmo(res.ammo);
				ComUser.ComUserSetAmmoMax(res.maxAmmo);
				// Fuel values come from the reply's chanceAmmo fields.
				ComUser.ComUserSetFuel(res.chanceAmmo);
				ComUser.ComUserSetFuelMax(res.maxChanceAmmo);
				ComUser.ComUserSetTP(res.tp);
				ComUser.ComUserSetST(res.st);
			}
			return step;
		}

		//--------------------------------------------------
		// その他
		//--------------------------------------------------

		/// <summary>
		/// グローバルメニューのバナー
		/// </summary>
		public eAccessStep ComNetGetGMenuBanner() {
			ComNetGMenu res = new ComNetGMenu();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.GMENU_BANNER, WorldUrl(HttpAdrData.GMENU_LIST), "userId", UserId(), "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.GMENU_BANNER, ref res);
			// Banners are applied only when the reply has a list and the global menu exists; the
			// step is returned either way.
			if (step == eAccessStep.eCOMP && res.bannerList != null && Common.GetGMenuAdr() != null) {
				Common.GetGMenuAdr().SetBannerData(res);
			}
			return step;
		}

		/// <summary>
		/// 広告SDKからの新規ユーザーを登録
		/// </summary>
		public eAccessStep ComNetSetNoahInstallUser(out int ret_code, string guid, short check) {
			ComNetResult res = new ComNetResult();
			if (ComNetMainChkIdle()) {
				ComNetMainSetReq(eReq.NOAH_INSTALL, WorldUrl(HttpAdrData.NOAH_SET_COMMIT_INFO), "userId", UserId(), "guid", guid, "check", check, "sessionID", SessionId());
			}
			eAccessStep step = ComNetMainGetRes(eReq.NOAH_INSTALL, ref res);
			ret_code = m_ErrorCode;
			return step;
		}

		/// <summary>
		/// 購入アイテムをゲームに反映
		/// </summary>
		public eAccessStep ComNetChkItemReceipt() {
			ComNetItemReceipt res = new ComNetItemReceipt();
			if (ComNetMainChkIdle()) {
				// Uses the system URL and sends account ID, user ID and world number with no
				// sessionID, so cancelling it never touches the session counter.
				ComNetMainSetReq(eReq.ITEM_RECEIPT, SysUrl(HttpAdrData.ITEM_RECEIPT), "accid", ComUser.ComUserGetAccId(), "userId", UserId(),
								 "worldNo", ComUser.ComUserGetWorldNo(), "platform", Common.GetPlatform());
			}
			// Only the step is returned; the response data is not stored here.
			return ComNetMainGetRes(eReq.ITEM_RECEIPT, ref res);
		}
	}
}
