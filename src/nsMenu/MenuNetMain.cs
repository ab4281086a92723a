/*
 * Builds and sends the menu screen's server requests, and chooses how each reply is read. A static
 * table pairs endpoint paths with their ordered parameter names and is handed to ComNetBase in the
 * constructor. Each SendReq_ method converts its arguments to strings, adds the current user id
 * and session id from ComUser, and passes them with an eMenuNetParamType value to
 * SendDbAccessRequest. Multi-value requests instead go to SendDbAccessRequestList as one list per
 * parameter slot. Replies are fetched through RecvDbAccessReq, and the UpdateAccess override maps
 * the request type to the result class passed to GetData.
 */
using UnityEngine;
using System.Collections.Generic;
using nsCommon;
using nsNetBase;

namespace nsMenu
{
	/// <summary>
	/// メニュー通信のリクエスト全体の制御クラス
	/// </summary>
	public class MenuNetMain : ComNetBase
	{
		/// <summary>
		/// Passes the db access object and the shared static request table to ComNetBase; because
		/// the table is static, every instance hands over the same array.
		/// </summary>
		public MenuNetMain(DbAccess db) : base(db, menuSendParamList) {}

		/// <summary>
		/// 送信リクエスト用パラメータ一覧
		/// </summary>
		private static readonly ComNetBaseSendParam[] menuSendParamList = new ComNetBaseSendParam[]
		{
			new ComNetBaseSendParam("dammy",
									new string[] {"dammy"}),					// リクエストパラメータ無し
			new ComNetBaseSendParam("gallia_bt/ranking/getRanking",
									new string[] {"rankingType",				// どのランキング種類で絞ったのか…　0:全国ランキング 1:エリアランキング
												  "paramType",
												  "paramValue",					// rankingTypeが0の場合：勢力	rankingTypeが1の場合：エリアID
												  "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_bt/ranking/getAreaRanking",
									new string[] {"areaId",
												  "areaRankingType",
												  "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_bt/ranking/getDivisionRanking",
									new string[] {"paramType",
												  "paramValue",
												  "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_bt/ranking/getAreaDivisionRanking",
									new string[] {"areaId",
												  "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_bt/arena/getArenaRanking",
									new string[] {"arenaId",					// 現在のアリーナにID。アリーナが開催されていない場合はSession.arenaId
												  "rankingType",				// ランキング種類。local(エリアランキング):1　division(勢力別ランキング):2 area_division(エリア別第一勢力):3
												  "paramType",					// rankingType=2の時のパラメータ。
												  "paramValue",					// 上に同じ。
												  "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_bt/arena/getArenaRanking",
									new string[] {"arenaId",
												  "rankingType",
												  "paramType",
												  "paramValue",
												  "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getUnreadMailDetailNum",
									new string[] {"userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getMailList",
									new string[] {"userId",
												  "mailListType", 				// リクエストするメールリストタイプ
												  "pageNum",					// リクエストするページ (1～
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getSendMailList",
									new string[] {"userId",
												  "pageNum",					// リクエストするページ
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getMailBody",
									new string[] {"mailId",
												  "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/send",
									new string[] {"sendUserId",
												  "mailType",					// 0：通常
												  "receiveUserNameList", 		// 入力された送信先ユーザー名リスト（複数送信用）
												  "subject",					// 件名
												  "body",						// 本文
												  "reportFlg",					// 送信イベントレポートに応じてフラグが違う(0:console 1:exp 2:area 3:boss 4:army 5:mail)
												  "reportType",
												  "reportResult",
												  "allSendFlg",					// 1ならすべてのユーザーに送信する、(0なら指定したユーザーに送信)
												  "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/division/applyJoin",
									new string[] {"userId",
												  "divisionId",					// 参加申請する勢力ID (MA
												  "subject",					// 件名
												  "body",						// 本文
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/division/applyJoinCancel",
									new string[] {"userId",
												  "divisionId",					// 参加申請する勢力ID (MA
												  "subject",					// 件名
												  "body",						// 本文
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/division/applyJoinApprove",
									new string[] {"userId",
												  "divisionId",					// 申請先の勢力ID
												  "id",							// 申請したユーザーのID
												  "subject",
												  "body",
												  "approveFlg",					// 1:承認　0:却下
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/division/invite",
									new string[] {"userId",
												  "divisionId",					// スカウトする勢力（自分の勢力ID
												  "invitedUserId",				// スカウトされる対象ユーザーID
												  "subject",
												  "body",
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/division/inviteCancel",
									new string[] {"userId",
												  "divisionId",
												  "invitedUserId",
												  "subject",
												  "body",
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/division/inviteAgree",
									new string[] {"userId",
												  "divisionId",
												  "id",
												  "subject",
												  "body",
												  "agreeFlg",					// 1:承諾　0:拒絶
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/division/banishDivision",
									new string[] {"userId",
												  "divisionId",					// 追放する勢力の勢力ID (自分の勢力ID
												  "banishUserId",
												  "subject",
												  "body",
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/deleteProtect",
									new string[] {"mailListType",				// リクエストするメールリストタイプ
												  "userId",
												  "mailIdList",					// 削除 or 保護するメールのid
												  "deleteFlgList",				// 削除するかどうか
												  "readFlgList",				// 既読にするかどうか
												  "protectFlgList",				// 保護するかどうか
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/setBlackList",
									new string[] {"userId",
												  "rejectUserId",
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/releaseBlackList",
									new string[] {"userId",
												  "rejectUserIdList",
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getBlackList",
									new string[] {"userId",
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getProtectNum",
									new string[] {"userId",
												  "mailListType",				// リクエストするメールリストタイプ
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getAutoSallyReward",
									new string[] {"battleId", "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getAreaReward",
									new string[] {"areaId",
												  "battleNumber",
												  "userId", "forceFlg", "oldFlag", "platform", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getAllReward",
									new string[] {"userId",
												  "sessionID", "forceFlg", "platform"}),	// 一括受け取り
			new ComNetBaseSendParam("gallia_sh/mail/getDisAdvanceReward",
									new string[] {"userId",
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getLoginReward",
									new string[] {"userId",
												  "battleId",
												  "forceFlg", "platform", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getBattleEventReward",
									new string[] {"userId",
												  "battleId",
												  "forceFlg", "platform", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getSeasonReward",
									new string[] {"userId",
												  "oldFlag",
												  "forceFlg", "platform", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getHeadFallReward",
									new string[] {"userId",
												  "oldFlag",
												  "forceFlg", "platform", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getArenaReward",
									new string[] {"userId",
												  "battleId",
												  "forceFlg", "platform", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/mail/getHugeBossDefeatReward",
									new string[] {"sessionID", "userId",
												  "battleId", "forceFlg", "platform"}),
			new ComNetBaseSendParam("gallia_sh/mail/getBoxGachaReward",
									new string[] {"sessionID", "userId",
												  "battleId", "forceFlg", "platform"}),
			new ComNetBaseSendParam("gallia_sh/mail/checkSurveyLimit",
									new string[] {"userId", "surveyId", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/user/profile",
									new string[] {"targetId", "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/user/editProfile",
									new string[] {"userId",
												  "profile",
												  "deckOpenStatus",
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/user/titles",
									new string[] {"targetId", "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/user/oldTitles",
									new string[] {"targetId", "userId", "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/division/appointPost",
									new string[] {"userId",
												  "divisionId",
												  "appointFlg",
												  "appointUserId",
												  "divisionPostType",
												  "sessionID"}),
			new ComNetBaseSendParam("gallia_sh/division/checkInviteAgree",
									new string[] {"userId",
												  "id",
												  "sessionID"}),
		};

		/// <summary>
		/// ランキング取得( 全国 )リクエスト送信
		/// </summary>
		/// <param name="rankingType">ランキングの種類（勢力別ランキング／エリアランキング）</param>
		/// <param name="paramType">ランキング取得パラメータ（敵)</param>
		/// <param name="paramValue">ランキング取得パラメータ（味方)</param>
		public bool SendReq_GetRankAllList( short rankingType, short paramType, string paramValue )
		{
			// paramValue is already a string, so its ToString() just returns it, but a null
			// paramValue throws NullReferenceException here before any request is made. The short
			// arguments go out as decimal text, e.g. rankingType 1 becomes "1".
			return SendDbAccessRequest( (int)eMenuNetParamType.RANKING_GET_ALL,
										new string[] { rankingType.ToString(),
													   paramType.ToString(),
													   paramValue.ToString(),
													   nsCommon.ComUser.ComUserGetUserId().ToString(),
													   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// ランキング取得( エリア )リクエスト送信
		/// </summary>
		/// <param name="areaId">エリアID</param>
		/// <param name="areaRankingType">ランキンタイプ</param>
		public bool SendReq_GetRankAreaList( short areaId, short areaRankingType )
		{
			// Sends areaId and then areaRankingType ahead of the ids, in getAreaRanking name
			// order; areaId 3 with type 0 goes out as "3", "0".
			return SendDbAccessRequest( (int)eMenuNetParamType.RANKING_GET_AREA,
										new string[] { areaId.ToString(),
													   areaRankingType.ToString(),
													   nsCommon.ComUser.ComUserGetUserId().ToString(),
													   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// ランキング取得( 勢力 )リクエスト送信
		/// </summary>
		/// <param name="paramType">ランキング取得パラメータ（敵)</param>
		/// <param name="paramValue">ランキング取得パラメータ（味方)</param>
		public bool SendReq_GetRankDivisionList( short paramType, string paramValue )
		{
			// Same as the national ranking request without the rankingType slot: only paramType
			// and paramValue precede the ids, and a null paramValue throws before sending.
			return SendDbAccessRequest( (int)eMenuNetParamType.RANKING_GET_DIVISION,
										new string[] { paramType.ToString(),
													   paramValue.ToString(),
													   nsCommon.ComUser.ComUserGetUserId().ToString(),
													   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// ランキング取得( エリア別勢力ランキング )リクエスト送信
		/// </summary>
		/// <param name="areaId">エリアID</param>
		public bool SendReq_GetRankAreaDivisionList( short areaId )
		{
			// The user and session ids are read from ComUser on every call rather than stored in
			// this class, so each request carries the values current at send time.
			return SendDbAccessRequest( (int)eMenuNetParamType.RANKING_GET_AREA_DIVISION,
										new string[] { areaId.ToString(),
													   nsCommon.ComUser.ComUserGetUserId().ToString(),
													   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// アリーナランキング取得リクエスト送信
		/// </summary>
		/// <param name="rankingType">ランキング種類</param>
		/// <param name="paramType">ランキングパラメータ種類</param>
		/// <param name="paramValue">ランキングパラメータ値</param>
		public bool SendReq_GetRankArenaList(int arenaId, int rankingType, int paramType, string paramValue)
		{
			// arenaId, rankingType, paramType and paramValue are forwarded unchanged, so whatever
			// rankingType the caller passes reaches the server. The division-only variant below
			// fixes that slot instead.
			return SendDbAccessRequest((int)eMenuNetParamType.RANKING_GET_ARENA,
									   new string[] {arenaId.ToString(),
													 rankingType.ToString(),
													 paramType.ToString(),
													 paramValue.ToString(),
													 nsCommon.ComUser.ComUserGetUserId().ToString(),
													 nsCommon.ComUser.ComUserGetSessionId().ToString()});
		}
		
		/// <summary>
		/// アリーナランキング取得（勢力別ランキング）リクエスト送信
		/// </summary>
		public bool SendReq_GetRankArenaDivisionList(int arenaId, int paramType, string paramValue)
		{
			// Uses the same field order as SendReq_GetRankArenaList, but the rankingType slot is
			// fixed. SendReq_GetRankArenaDivisionList(5, 1, "x") therefore sends "5", "2", "1",
			// "x" and then the ids. Its reply is read as MenuNetParamRankingArenaDivision rather
			// than MenuNetParamRankingArena.
			return SendDbAccessRequest((int)eMenuNetParamType.RANKING_GET_ARENA_DIVISION,
			                           new string[] {arenaId.ToString(),
				                                     "2",		// 勢力別
				                                     paramType.ToString(),
				                                     paramValue.ToString(),
				                                     nsCommon.ComUser.ComUserGetUserId().ToString(),
				                                     nsCommon.ComUser.ComUserGetSessionId().ToString()});
		}

		/// <summary>
		/// 未読メールの数を取得する
		/// </summary>
		public bool SendReq_GetUnreadMailDetailNum()
		{
			// Needs no caller input; UpdateAccess reads the reply as
			// MenuNetParamUnreadMailDetailNum.
			return SendDbAccessRequest( (int)eMenuNetParamType.MAIL_GET_UNREAD_MAIL_NUM,
										new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// メールリスト取得リクエスト送信
		/// </summary>
		public bool SendReq_GetRecvMailList(short mailListType, short pageNum)
		{
			// The user id comes first here, with the list type and page between it and the session
			// id, following the getMailList name order. pageNum is sent as given, with no range
			// check.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_RECV_LIST,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  mailListType.ToString(),
													  pageNum.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 送信メールリスト取得リクエスト送信
		/// </summary>
		public bool SendReq_GetSendMailList(short pageNum)
		{
			// Sent-mail paging has no list type, so only pageNum sits between the user id and the
			// session id.
			return SendDbAccessRequest( (int)eMenuNetParamType.MAIL_GET_SEND_LIST,
										new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													   pageNum.ToString(),
													   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 個別メール本文を取得する
		/// </summary>
		public bool SendReq_GetMailBody( long mailId )
		{
			// mailId is a long, so ids beyond the int range are still sent in full as decimal
			// text.
			return SendDbAccessRequest( (int)eMenuNetParamType.MAIL_GET_BODY,
										new string[] { mailId.ToString(),
													   nsCommon.ComUser.ComUserGetUserId().ToString(),
													   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// メール送信リクエスト送信
		/// </summary>
		/// <param name="mailType">0:通常メール or 1:お知らせメール</param>
		/// <param name="receiveUserName">受信ユーザー名（一人につき一回送信）</param>
		/// <param name="subject">件名</param>
		/// <param name="body">本文</param>
		public bool SendReq_SendNewMail(short mailType, string receiveUserName, string subject, string body, short allSendFlg)
		{
			// This method never attaches a report, so i0 supplies "0" for the reportFlg,
			// reportType and reportResult slots.
			short i0 = 0;

			// The user id appears twice, once as sendUserId and once as the trailing userId. For
			// example, mailType 0, receiver "abc" and allSendFlg 0 give eleven strings: id, "0",
			// "abc", subject, body, "0", "0", "0", "0", id, session. Only one receiver name fits
			// here; SendReq_SendNewMailList sends several.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_NEW,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  mailType.ToString(),
													  receiveUserName.ToString(),
													  subject.ToString(),
													  body.ToString(),
													  i0.ToString(),
													  i0.ToString(),
													  i0.ToString(),
													  allSendFlg.ToString(),
													  nsCommon.ComUser.ComUserGetUserId().ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 参加申請メール送信リクエスト送信
		/// </summary>
		public bool SendReq_SendJoinRequestMail(int divisionId, string subject, string body)
		{
			// A null subject or body throws NullReferenceException at ToString() before sending,
			// and the same holds for every mail request in this class that takes them.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_JOIN_REQUEST,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  divisionId.ToString(),
													  subject.ToString(),
													  body.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}
		/// <summary>
		/// Takes the same arguments in the same layout as the join request; only the request type
		/// MAIL_JOIN_REQUEST_CANCEL differs.
		/// </summary>
		public bool SendReq_SendJoinRequestCancelMail(int divisionId, string subject, string body)
		{
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_JOIN_REQUEST_CANCEL,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  divisionId.ToString(),
													  subject.ToString(),
													  body.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 参加申請メール認証リクエスト送信
		/// </summary>
		public bool SendReq_SendJoinAuthMail(int divisionId, int requestId, string subject, string body, short approveFlg)
		{
			// requestId fills the slot the table names id, and approveFlg is sent as given.
			// Approving request 42 for division 7 sends id, "7", "42", subject, body, "1",
			// session.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_JOIN_AUTH,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  divisionId.ToString(),
													  requestId.ToString(),
													  subject.ToString(),
													  body.ToString(),
													  approveFlg.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// １対1のスカウト申請をメールで通知する
		/// </summary>
		public bool SendReq_SendInviteMail(int divisionId, int invitedUserId, string subject, string body)
		{
			// The sender's own user id goes first and invitedUserId names the target. divisionId
			// comes from the caller and is not looked up here.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_INVITE,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  divisionId.ToString(),
													  invitedUserId.ToString(),
													  subject.ToString(),
													  body.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}
		/// <summary>
		/// Same layout as SendReq_SendInviteMail; only the request type MAIL_INVITE_CANCEL differs.
		/// </summary>
		public bool SendReq_SendInviteCancelMail(int divisionId, int invitedUserId, string subject, string body)
		{
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_INVITE_CANCEL,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  divisionId.ToString(),
													  invitedUserId.ToString(),
													  subject.ToString(),
													  body.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}
		/// <summary>
		/// １対1のスカウト申請認証
		/// </summary>
		public bool SendReq_SendInviteAgreeMail(int divisionId, int requestId, string subject, string body, short agreeFlg)
		{
			// Mirrors the join-approval request: requestId fills the id slot, and agreeFlg is
			// forwarded without a check, so any short value reaches the server as is.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_INVITE_AGREE,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  divisionId.ToString(),
													  requestId.ToString(),
													  subject.ToString(),
													  body.ToString(),
													  agreeFlg.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <param name="divisionId">追放する勢力の勢力ID (自分の勢力ID)</param>
		public bool SendReq_SendBanishMail(int divisionId, int banishUserId, string subject, string body)
		{
			// Same layout as the invite request, with banishUserId in the target slot after
			// divisionId.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_BANISH,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  divisionId.ToString(),
													  banishUserId.ToString(),
													  subject.ToString(),
													  body.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// メール送信リクエスト送信(複数)
		/// </summary>
		/// <param name="mailType">0:通常メール or 1:お知らせメール</param>
		/// <param name="receiveUserNameList">受信ユーザー名リスト</param>
		/// <param name="subject">件名</param>
		/// <param name="body">本文</param>
		public bool SendReq_SendNewMailList(short mailType, string[] receiveUserNameList, string subject, string body, short allSendFlg)
		{
			// One list per info slot, sized by eMenuNetInfoType.MAX, so every index used below
			// exists. Slots that are never filled stay as empty lists rather than null.
			List<string>[] addParamList = new List<string>[(int)eMenuNetInfoType.MAX];
			for(int i=0; i<addParamList.Length; i++)
			{
				addParamList[i] = new List<string>();
			}

			// Zero for the three report slots, as in the single-receiver version.
			short i0 = 0;

			addParamList[(int)eMenuNetInfoType.MAIL_NEW_USER_ID].Add( nsCommon.ComUser.ComUserGetUserId().ToString() );
			addParamList[(int)eMenuNetInfoType.MAIL_NEW_TYPE].Add( mailType.ToString() );
			// Each receiver name adds one value to the same slot, so three names give that slot
			// three entries while the other filled slots hold one each. An empty array leaves the
			// slot empty, and a null array throws before anything is sent.
			for(int i=0; i<receiveUserNameList.Length; i++)
			{
				addParamList[(int)eMenuNetInfoType.MAIL_NEW_SEND_USER_LIST].Add( receiveUserNameList[i].ToString() );
			}
			addParamList[(int)eMenuNetInfoType.MAIL_NEW_SUBJECT].Add( subject.ToString() );
			addParamList[(int)eMenuNetInfoType.MAIL_NEW_BODY].Add( body.ToString() );
			addParamList[(int)eMenuNetInfoType.MAIL_NEW_REPORT_FLG].Add( i0.ToString() );
			addParamList[(int)eMenuNetInfoType.MAIL_NEW_REPORT_TYPE].Add( i0.ToString() );
			addParamList[(int)eMenuNetInfoType.MAIL_NEW_REPORT_RESULT].Add( i0.ToString() );
			addParamList[(int)eMenuNetInfoType.MAIL_NEW_ALL_SEND_FLG].Add( allSendFlg.ToString() );

			// The common user id and session id go into their own slots, after the mail fields.
			addParamList[(int)eMenuNetInfoType.ADD_PARAM_COMMON_USER_ID].Add( nsCommon.ComUser.ComUserGetUserId().ToString() );
			addParamList[(int)eMenuNetInfoType.ADD_PARAM_COMMON_SESSION_ID].Add( nsCommon.ComUser.ComUserGetSessionId().ToString() );

			// Uses the same MAIL_NEW type as SendReq_SendNewMail, so UpdateAccess reads the reply
			// the same way, as a plain ComNetBaseParam.
			return SendDbAccessRequestList((int)eMenuNetParamType.MAIL_NEW,
										   addParamList);
		}

		/// <summary>
		/// メール状態設定リクエスト送信
		/// </summary>
		public bool SendReq_SetMailState( int mailListType, long mailId, short deleteFlg, short readFlg, short protectFlg )
		{
			// Single-mail form: one mail id with one value each for the delete, read and protect
			// flags. The list form below uses the same MAIL_SET_STATE type.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_SET_STATE,
				new string[] { mailListType.ToString(),
							   nsCommon.ComUser.ComUserGetUserId().ToString(),
							   mailId.ToString(),
							   deleteFlg.ToString(),
							   readFlg.ToString(),
							   protectFlg.ToString(),
							   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// メール状態設定リクエスト送信(List)
		/// </summary>
		public bool SendReq_SetMailStateList(int mailListType, long[] mailIdList, short[] deleteFlgList, short[] readFlgList, short[] protectFlgList)
		{
			// As in SendReq_SendNewMailList, every slot starts as an empty list, so the Add calls
			// below never hit null.
			List<string>[] addParamList = new List<string>[(int)eMenuNetInfoType.MAX];
			for(int i=0; i<addParamList.Length; i++)
			{
				addParamList[i] = new List<string>();
			}

			addParamList[(int)eMenuNetInfoType.MAIL_STA_MAIL_LIST_TYPE].Add( mailListType.ToString() );
			addParamList[(int)eMenuNetInfoType.MAIL_STA_USER_ID].Add( nsCommon.ComUser.ComUserGetUserId().ToString() );
			// The id list and the three flag lists are copied in full without comparing their
			// lengths, so a mail and its flags match only by index. For example, mailIdList {10,
			// 11} with deleteFlgList {1, 0} marks mail 10 for deletion but not mail 11.
			for(int i=0; i<mailIdList.Length; i++)
			{
				addParamList[(int)eMenuNetInfoType.MAIL_STA_MAIL_ID_LIST].Add( mailIdList[i].ToString() );
			}
			for(int i=0; i<deleteFlgList.Length; i++)
			{
				addParamList[(int)eMenuNetInfoType.MAIL_STA_DELETE_FLG_LIST].Add( deleteFlgList[i].ToString() );
			}
			for(int i=0; i<readFlgList.Length; i++)
			{
				addParamList[(int)eMenuNetInfoType.MAIL_STA_READ_FLG_LIST].Add( readFlgList[i].ToString() );
			}
			for(int i=0; i<protectFlgList.Length; i++)
			{
				addParamList[(int)eMenuNetInfoType.MAIL_STA_PROTECT_FLG_LIST].Add( protectFlgList[i].ToString() );
			}

			addParamList[6].Add( nsCommon.ComUser.ComUserGetSessionId().ToString() );

			// The reply is read as ComNetBaseParam, like the single-mail form.
			return SendDbAccessRequestList((int)eMenuNetParamType.MAIL_SET_STATE,
										   addParamList);
		}

		/// <summary>
		/// スパム設定のリクエスト送信
		/// </summary>
		public bool SendReq_SetBlacklist( int rejectUserId )
		{
			// Adds one user per request; removal goes through the list-based
			// SendReq_ResetBlacklist, which can release several users at once.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_SET_BLACKLIST,
				new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
							   rejectUserId.ToString(),
							   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// スパム設定解除リクエスト送信
		/// </summary>
		public bool SendReq_ResetBlacklist(int[] rejectUserIdList)
		{
			// Same slot setup as the other list requests. Each rejected user id becomes one entry
			// in the reject-list slot, and an empty array leaves that slot empty.
			List<string>[] addParamList = new List<string>[(int)eMenuNetInfoType.MAX];
			for(int i=0; i<addParamList.Length; i++)
			{
				addParamList[i] = new List<string>();
			}

			addParamList[(int)eMenuNetInfoType.MAIL_SET_BLACKLIST_USER_ID].Add( nsCommon.ComUser.ComUserGetUserId().ToString() );
			for(int i=0; i<rejectUserIdList.Length; i++)
			{
				addParamList[(int)eMenuNetInfoType.MAIL_SET_BLACKLIST_REJECT_USER_ID_LIST].Add( rejectUserIdList[i].ToString() );
			}

			addParamList[2].Add( nsCommon.ComUser.ComUserGetSessionId().ToString() );

			// The request type MAIL_RELEASE_BLACKLIST decides how the reply is read; the
			// MAIL_SET_BLACKLIST_ names above only serve as indices into addParamList.
			return SendDbAccessRequestList((int)eMenuNetParamType.MAIL_RELEASE_BLACKLIST,
										   addParamList);
		}

		/// <summary>
		/// スパムリスト取得リクエスト送信
		/// </summary>
		public bool SendReq_GetBlackList()
		{
			// UpdateAccess reads the reply as MenuNetParamMailBlacklist.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_BLACKLIST,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 保護メール数取得リクエスト送信
		/// </summary>
		public bool SendReq_GetMailProtectNum(short mailListType)
		{
			// mailListType selects which list's protected count is requested; the reply is read as
			// MenuNetParamMailProtectNum.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_PROTECT_NUM,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  mailListType.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 自動出撃受け取りリクエスト
		/// </summary>
		public bool SendReq_GetMailAutoSallyReward( int battleId )
		{
			// battleId comes ahead of the user and session ids, following the getAutoSallyReward
			// name order.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_AUTO_SALLY_REWARD,
				new string[] { battleId.ToString(),
							   nsCommon.ComUser.ComUserGetUserId().ToString(),
							   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// エリア報酬受け取りリクエスト
		/// </summary>
		public bool SendReq_GetMailAreaReward( long areaId, long battleNumber, bool bForceGet, bool bOldData )
		{
			// The two flags are encoded as text: bForceGet true gives "1", otherwise "0", and
			// bOldData true gives "-1", otherwise "0". So (12, 3, true, false) sends "12", "3",
			// id, "1", "0", platform, session. The platform value comes from Common.GetPlatform()
			// on each call.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_AREA_REWARD,
				new string[] { areaId.ToString(),
							   battleNumber.ToString(),
							   nsCommon.ComUser.ComUserGetUserId().ToString(),
							   bForceGet ? "1" : "0",
							   bOldData ? "-1" : "0",
							   nsCommon.Common.GetPlatform().ToString(),
							   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		///一括受け取りリクエスト
		/// </summary>
		public bool SendReq_GetMailAllReward( bool bForceGet )
		{
			// The order is user id, session id, force flag, platform, which matches the
			// getAllReward names rather than the session-last layout most requests use.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_ALL_REWARD,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString(),
													  bForceGet ? "1" : "0",
													  nsCommon.Common.GetPlatform().ToString() } );
		}

		/// <summary>
		/// あと少し報酬受け取りリクエスト
		/// </summary>
		public bool SendReq_GetDisAdvanceReward()
		{
			// Takes no force flag and no platform, only the user and session ids.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_DIS_ADVANCE_REWARD,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// ログイン報酬受け取りリクエスト
		/// </summary>
		public bool SendReq_GetLoginReward( long battleId, bool bForceGet )
		{
			// battleId follows the user id, then come the force flag and platform, with the
			// session id last.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_LOGIN_REWARD,
				new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
							   battleId.ToString(),
							   bForceGet ? "1" : "0",
							   nsCommon.Common.GetPlatform().ToString(),
							   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// バトルイベント報酬受け取りリクエスト
		/// </summary>
		public bool SendReq_GetBattleEventReward( long battleId, bool bForceGet )
		{
			// Same layout as the login reward request; only the request type differs.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_BATTLE_EVENT_REWARD,
				new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
							   battleId.ToString(),
							   bForceGet ? "1" : "0",
							   nsCommon.Common.GetPlatform().ToString(),
							   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// シーズン報酬受け取りリクエスト
		/// </summary>
		public bool SendReq_GetSeasonReward( bool bOldData, bool bForceGet )
		{
			// There is no battle id, so the old-data flag takes that slot: (true, false) sends id,
			// "-1", "0", platform, session.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_SEASON_REWARD,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  bOldData ? "-1" : "0",
													  bForceGet ? "1" : "0",
													  nsCommon.Common.GetPlatform().ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

        /// <summary>
        /// Same layout and flag encoding as SendReq_GetSeasonReward, sent under
        /// MAIL_GET_CAPITULATION_REWARD; the reply is read as a plain ComNetBaseParam.
        /// </summary>
        public bool SendReq_GetCapitulationReward(bool bOldData, bool bForceGet)
        {
            return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_CAPITULATION_REWARD,
                                       new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  bOldData ? "-1" : "0",
													  bForceGet ? "1" : "0",
													  nsCommon.Common.GetPlatform().ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() });
        }
		/// <summary>
		/// アリーナ報酬受け取りリクエスト
		/// </summary>
		public bool SendReq_GetArenaReward( long arenaId, bool bForceGet )
		{
			// arenaId is sent in the slot the table names battleId in getArenaReward.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_ARENA_REWARD,
				new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
							   arenaId.ToString(),
							   bForceGet ? "1" : "0",
							   nsCommon.Common.GetPlatform().ToString(),
							   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// ヒュージ攻略報酬受け取りリクエスト
		/// </summary>
		public bool SendReq_GetHugeBossDefeatReward( long battleId, bool bForceGet )
		{
			// The session id comes first here, following the getHugeBossDefeatReward name order;
			// (5, false) sends session, id, "5", "0", platform.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_HUGEBOSS_DEFEAT_REWARD,
				new string[] { nsCommon.ComUser.ComUserGetSessionId().ToString(),
							   nsCommon.ComUser.ComUserGetUserId().ToString(),
							   battleId.ToString(),
							   bForceGet ? "1" : "0",
							   nsCommon.Common.GetPlatform().ToString() } );
		}

		/// <summary>
		/// ボックスガチャ報酬受け取りリクエスト
		/// </summary>
		public bool SendReq_GetBoxGachaReward( long battleId, bool bForceGet )
		{
			// Same session-first layout as the huge boss reward request.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_GET_BOX_GACHA_REWARD,
				new string[] { nsCommon.ComUser.ComUserGetSessionId().ToString(),
							   nsCommon.ComUser.ComUserGetUserId().ToString(),
							   battleId.ToString(),
							   bForceGet ? "1" : "0",
							   nsCommon.Common.GetPlatform().ToString() } );
		}

		/// <summary>
		/// アンケート回答可能かどうかのチェック
		/// </summary>
		public bool SendReq_CheckMailSurveyLimit( short surveyId )
		{
			// surveyId sits between the user and session ids, and the reply is read as a plain
			// ComNetBaseParam.
			return SendDbAccessRequest((int)eMenuNetParamType.MAIL_CHECK_SURVEY_LIMIT,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  surveyId.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// プロフィール取得リクエスト送信
		/// </summary>
		public bool SendReq_GetProfile(int targetUserId)
		{
			// targetUserId comes before the caller's own user id; the reply is read as
			// MenuNetParamProfile.
			return SendDbAccessRequest((int)eMenuNetParamType.PROFILE_GET,
									   new string[] { targetUserId.ToString(),
													  nsCommon.ComUser.ComUserGetUserId().ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// プロフィール編集送信
		/// </summary>
		public bool SendReq_EditProfile(string strProfile, short deckOpenStatus)
		{
			// strProfile is sent as a single text value and deckOpenStatus as a number. The reply
			// is read as MenuNetParamProfile, the same class the profile fetch uses.
			return SendDbAccessRequest((int)eMenuNetParamType.PROFILE_EDIT,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),	
													  strProfile.ToString(),
													  deckOpenStatus.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );		
		}

		/// <summary>
		/// 称号情報取得リクエスト送信
		/// </summary>
		/// 自分の称号情報を取得する時は、targetUserIdとuserIdに同じ値を設定する
		public bool SendReq_GetProfileTitles(int targetUserId)
		{
			// The reply is read as MenuNetParamTitle.
			return SendDbAccessRequest( (int)eMenuNetParamType.PROFILE_TITLES,
				new string[] { targetUserId.ToString(),
							   nsCommon.ComUser.ComUserGetUserId().ToString(),
							   nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 称号履歴情報取得リクエスト送信
		/// </summary>
		/// 自分の称号履歴情報を取得する時は、targetUserIdとuserIdに同じ値を設定する
		public bool SendReq_GetOldTitles(int targetUserId)
		{
			// The reply is read as MenuNetParamTitleHistory, a different class from the
			// MenuNetParamTitle used for current titles.
			return SendDbAccessRequest((int)eMenuNetParamType.OLD_TITLES,
									   new string[] { targetUserId.ToString(),
													  nsCommon.ComUser.ComUserGetUserId().ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString() } );
		}

        /// <summary>
        /// 勢力内役職人事リクエスト送信
        /// </summary>
        public bool SendReq_DivisionAppointPost(int divisionId, short appointFlg, int appointUserId, short divisionPostType)
        {
            // appointFlg and divisionPostType are forwarded unchanged, and appointUserId is the
            // member whose post the request concerns.
            return SendDbAccessRequest((int)eMenuNetParamType.DIVISION_APPOINT_POST,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),	
													  divisionId.ToString(),
													  appointFlg.ToString(),
													  appointUserId.ToString(),
													  divisionPostType.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString()} );
        }

		/// <summary>
		/// 1対1の加入申請が、既に承認され、認証済みかどうかを取得する。
		/// </summary>
		public bool SendReq_DivisionCheckInviteAgree(int appId)
		{

			// appId fills the slot the table names id in checkInviteAgree, between the user and
			// session ids.
			return SendDbAccessRequest((int)eMenuNetParamType.DIVISION_CHECK_INVITE_AGREE,
									   new string[] { nsCommon.ComUser.ComUserGetUserId().ToString(),
													  appId.ToString(),
													  nsCommon.ComUser.ComUserGetSessionId().ToString()} );
		}
		

		/// <summary>
		/// 受信リクエスト受信リクエスト
		/// </summary>
		public bool RecvDbAccessReq( ref ComNetBaseParam outParam, eMenuNetParamType paramType, out bool bSuccess )
		{
			// Converts the enum to int and reorders the arguments for RecvDbAccessRequest.
			// outParam is ref, so the caller must pass an assigned variable, while bSuccess is out
			// and must be assigned by the time the call returns.
			return RecvDbAccessRequest(out bSuccess, ref outParam, (int)paramType);
		}

		/// <summary>
		/// 受信リクエスト更新
		/// </summary>
		protected override bool UpdateAccess(int paramType)
		{
			// bRet stays false for any type not listed below, so such a type returns false without
			// calling GetData.
			bool			bRet = false;
			eMenuNetParamType nowType = (eMenuNetParamType)paramType;

			// Types with a dedicated result class read into that class, and the rest use
			// ComNetBaseParam; for example, RANKING_GET_AREA calls
			// GetData<MenuNetParamRankingArea>().
			if(nowType == eMenuNetParamType.RANKING_GET_ALL) {
				bRet = GetData<MenuNetParamRankingAll>();
			}
			else if(nowType == eMenuNetParamType.RANKING_GET_AREA) {
				bRet = GetData<MenuNetParamRankingArea>();
			}
			else if(nowType == eMenuNetParamType.RANKING_GET_DIVISION) {
				bRet = GetData<MenuNetParamRankingDivision>();
			}
			else if(nowType == eMenuNetParamType.RANKING_GET_AREA_DIVISION) {
				bRet = GetData<MenuNetParamRankingAreaDivision>();
			}

			else if (nowType == eMenuNetParamType.RANKING_GET_ARENA)
			{
				bRet = GetData<MenuNetParamRankingArena>();
			}
			else if (nowType == eMenuNetParamType.RANKING_GET_ARENA_DIVISION)
			{
				bRet = GetData<MenuNetParamRankingArenaDivision>();
			}
			else if (nowType == eMenuNetParamType.MAIL_GET_UNREAD_MAIL_NUM)
			{
				bRet = GetData<MenuNetParamUnreadMailDetailNum>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_RECV_LIST) {
				bRet = GetData<MenuNetParamMailRecvList>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_SEND_LIST) {
				bRet = GetData<MenuNetParamMailSendList>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_BODY) {
				bRet = GetData<MenuNetParamMailBody>();
			}
			else if(nowType == eMenuNetParamType.MAIL_NEW) {
				// Every branch from MAIL_NEW through MAIL_RELEASE_BLACKLIST reads a plain
				// ComNetBaseParam.
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_JOIN_REQUEST) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_JOIN_REQUEST_CANCEL) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_JOIN_AUTH) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_INVITE) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_INVITE_CANCEL) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_INVITE_AGREE) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_BANISH) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_SET_STATE) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_SET_BLACKLIST) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_RELEASE_BLACKLIST) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_BLACKLIST) {
				bRet = GetData<MenuNetParamMailBlacklist>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_PROTECT_NUM) {
				bRet = GetData<MenuNetParamMailProtectNum>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_AUTO_SALLY_REWARD) {
				// Every reward request below, and the survey check, also read a plain
				// ComNetBaseParam.
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_AREA_REWARD) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_ALL_REWARD) 
			{
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_DIS_ADVANCE_REWARD) 
			{
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_LOGIN_REWARD) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_BATTLE_EVENT_REWARD) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_SEASON_REWARD) {
				bRet = GetData<ComNetBaseParam>();
			}
            else if (nowType == eMenuNetParamType.MAIL_GET_CAPITULATION_REWARD)
            {
                bRet = GetData<ComNetBaseParam>();
            }
			else if(nowType == eMenuNetParamType.MAIL_GET_ARENA_REWARD) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_HUGEBOSS_DEFEAT_REWARD) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_GET_BOX_GACHA_REWARD) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.MAIL_CHECK_SURVEY_LIMIT) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.PROFILE_GET) {
				bRet = GetData<MenuNetParamProfile>();
			}
			else if(nowType == eMenuNetParamType.PROFILE_EDIT) {
				// Profile edit reads the same MenuNetParamProfile class as the profile fetch.
				bRet = GetData<MenuNetParamProfile>();
			}
			else if(nowType == eMenuNetParamType.PROFILE_TITLES) {
				bRet = GetData<MenuNetParamTitle>();
			}
			else if(nowType == eMenuNetParamType.OLD_TITLES) {
				bRet = GetData<MenuNetParamTitleHistory>();
			}
            else if(nowType == eMenuNetParamType.DIVISION_APPOINT_POST) {
				bRet = GetData<ComNetBaseParam>();
			}
			else if(nowType == eMenuNetParamType.DIVISION_CHECK_INVITE_AGREE) {
				bRet = GetData<ComNetBaseParam>();
			}
			// Returns what GetData reported for the matched type, or false if no branch matched.
			return bRet;
		}
	}
}
