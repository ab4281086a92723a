/*
 * Builds and queues the division network requests, and defines the reply classes their results are
 * parsed into. Each SendReq method builds a string array from its arguments plus ComUserGetUserId
 * and ComUserGetSessionId. SendDbAccessReq then does some bookkeeping, clears RecvResult and
 * queues the array with the base class under the integer value of an eDivisonNetParamType. That
 * index selects the sendParam entry whose field names pair with the array by position.
 * UpdateAccess maps the same index to the reply class that GetData parses. Callers read the
 * outcome through RecvDbAccessReq.
 */
using System.Collections.Generic;
using nsCommon;
using nsNetBase;

namespace nsDivision
{
	//	部隊結成
	public class DivisionNetParamCreateDivision : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for CREATE_DIVISION, selected in UpdateAccess; it adds only divisionId
		/// to ComNetBaseParam.
		/// </summary>
		public int divisionId = 0;
	}

	//	部隊情報取得
	public class DivisionNetParamGetDivision : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for GET_DIVISION: the ten division fields of the next class plus
		/// invitingFlg and mailId.
		/// </summary>
		public int divisionId = 0;
		public string divisionName = "";
		public string profile = "";
		public short divisionRank = 0;
		public short memberNum = 0;
		public short maxMemberNum = 0;
		public PostData[] postList = null;
		public short recruitingFlg = 0;
		public short country = 0;
		public short removingFlg = 0;
		public short invitingFlg = 0;
		public LongInt mailId = null;
	}
	//	指定Idユーザー部隊情報
	public class DivisionNetParamGetUserDivision : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for GET_USER_DIVISION; its fields equal the first ten of
		/// DivisionNetParamGetDivision.
		/// </summary>
		public int divisionId = 0;
		public string divisionName = "";
		public string profile = "";
		public short divisionRank = 0;
		public short memberNum = 0;
		public short maxMemberNum = 0;
		public PostData[] postList = null;
		public short recruitingFlg = 0;
		public short country = 0;
		public short removingFlg = 0;
	}

	//	指定Id部隊への入部申請
	public class DivisionNetParamGetApplyJoin : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for GET_APPLY_JOIN: the GET_USER_DIVISION fields plus
		/// divisionMergerApplyFlg.
		/// </summary>
		public int divisionId = 0;
		public string divisionName = "";
		public string profile = "";
		public short divisionRank = 0;
		public short memberNum = 0;
		public short maxMemberNum = 0;
		public PostData[] postList = null;
		public short recruitingFlg = 0;
		public short country = 0;
		public short removingFlg = 0;
		public short divisionMergerApplyFlg = 0;
	}

	//	ランキング情報
	public class DivisionRankingData
	{
		/// <summary>
		/// One row of rankingList in the ranking reply.
		/// </summary>
		public int rank = 0;
		public int divisionId = 0;
		public string divisionName = "";
		public int userId = 0;
		public string userName = "";
		public short rankCategory = 0;
		public short currentCountry = 0;
		public LongInt point = null;
		public short recruitingFlg = 0;
	}
	//	部隊ランキング情報
	public class DivisionNetParamGetDivisionRanking : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for GET_DIVISION_RANKING, with paging counts and the rows in
		/// rankingList.
		/// </summary>
		public int pageNum = 0;
		public int rank = 0;
		public int totalPageNum = 0;
		public int totalNum = 0;
		public DivisionRankingData[] rankingList = null;
		public int aggregateTime = 0;
	}

	//	部隊履歴情報
	public class DivisionHistoryData
	{
		/// <summary>
		/// One entry of historyList. eventType stays a raw number, and its five parameters are kept
		/// as strings.
		/// </summary>
		public short	elapsedDays = 0;
		public short	eventType = 0;
		public string	eventParam01 = "";
		public string	eventParam02 = "";
		public string	eventParam03 = "";
		public string	eventParam04 = "";
		public string	eventParam05 = "";
	}
	//	部隊履歴情報
	public class DivisionNetParamGetDivisionHistory : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for GET_DIVISION_HISTORY.
		/// </summary>
		public DivisionHistoryData[] historyList = null;
	}

	//	プロフィールの編集
	public class DivisionNetParamEditProfile : ComNetBaseParam
	{
	}
	//	部隊名の編集
	public class DivisionNetParamEditDivisionName : ComNetBaseParam
	{
	}
	//	募集フラグの編集
	public class DivisionNetParamEditRecruitingFlag : ComNetBaseParam
	{
	}

	//	入部申請情報
	public class DivisionApplyJoinData
	{
		/// <summary>
		/// One entry of applyJoinList. rankCategory has no initializer but, as a field, still
		/// defaults to 0.
		/// </summary>
		public int		id = 0;
		public int		userId = 0;
		public string	userName = "";
		public short	rankCategory;
		public short	applyType = 0;
		public int		applyLimitTime = 0;
	}
	//	入部申請一覧取得
	public class DivisionNetParamGetApplyJoinList : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for GET_APPLY_JOIN_LIST, with member counts and the pending
		/// applications.
		/// </summary>
		public short memberNum = 0;
		public short maxMemberNum = 0;
		public DivisionApplyJoinData[] applyJoinList = null;
		public int currentTimeStamp = 0;
	}

	//	部隊員情報取得
	public class DivisionNetParamGetMemberList : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for GET_MEMBER_LIST.
		/// </summary>
		public short memberNum = 0;
		public short maxMemberNum = 0;
		public DivisionMemberData[] divisionMemberList = null;
		public short cheerLevel = 0;
		public short tp = 0;
	}

	//	部隊脱退
	public class DivisionNetParamRetireDivision : ComNetBaseParam
	{
	}

	//	応援隊員
	public class DivisionNetParamCheerMember : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for CHEER_MEMBER, holding only tp.
		/// </summary>
		public short tp = 0;
	}

	//	掲示板スレッド作成
	public class DivisionNetParamBoardCreateThread : ComNetBaseParam
	{
	}

	//	掲示板スレッド削除
	public class DivisionNetParamBoardDeleteThread : ComNetBaseParam
	{
	}

	//	掲示板書き込み
	public class DivisionNetParamBoardWriteComment : ComNetBaseParam
	{
	}

	//	掲示板書き込み削除
	public class DivisionNetParamBoardDeleteComment : ComNetBaseParam
	{
	}

	//	スレッドデータ
	public class DivisionThreadData
	{
		/// <summary>
		/// One entry of threadList in the GET_THREAD_LIST reply.
		/// </summary>
		public int threadId = 0;
		public string threadTitle = "";
		public short commentNum = 0;
		public int lastWriteTime = 0;
        public int unreadFlag = 0;
	}
	//	部隊掲示板スレッド情報取得
	public class DivisionNetParamBoardGetThreadList : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for GET_THREAD_LIST.
		/// </summary>
		public short maxThreadNum = 0;
		public DivisionThreadData[] threadList = null;
	}

	//	部隊掲示板スレッド情報取得
	public class DivisionNetParamBoardGetThread : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for GET_THREAD: the thread's header fields followed by its commentList.
		/// </summary>
		public short maxCommentNum = 0;
		public int threadId = 0;
		public string threadTitle = "";
		public string threadDetail = "";
		public int userId = 0;
		public string userName = "";
		public int threadCreateTime = 0;
		public DivisionCommentData[] commentList = null;
	}

	//	応援隊員リスト
	public class DivisionNetParamCheerList : ComNetBaseParam
	{
		/// <summary>
		/// Reply container for CHEER_LIST.
		/// </summary>
		public short cheerNum = 0;
		public short tp = 0;
		public DivisionCheerData[] cheerList = null;
	}

	//	役職付け替え
	public class DivisionNetParamAppointPost : ComNetBaseParam
	{
	}

	//	申請確認
	public class DivisionNetParamCheckApplyJoin : ComNetBaseParam
	{
	}

	/// <summary>
	/// The constructor hands the static sendParam table to ComNetBase, so every request index
	/// resolves against that table. SendDbAccessReqList forwards directly: it skips the division-id
	/// and error-cue bookkeeping and leaves RecvResult untouched.
	/// </summary>
	public class DivisionNetMain : ComNetBase
	{
		// 受信した結果を保持しておくための値
		public const int RECV_RSL_INVALID = -100000;
		/// <summary>
		/// Holds RECV_RSL_INVALID from each SendDbAccessReq call until something assigns
		/// RecvResult.
		/// </summary>
		private int m_RecvResult = RECV_RSL_INVALID;
		
	    //	Extend用コンストラクタ
	    public DivisionNetMain( DbAccess db )
	        : base( db, sendParam )
	    {
	    }

		/// <summary>
		/// The table is indexed by the integer value of eDivisonNetParamType, so entry order must
		/// match the enum. Each entry's field names pair by position with the array its SendReq
		/// method builds, so a name added or moved here needs the same change there. For example,
		/// CHEER_LIST lists two names and SendReqCheerList sends two values. As a static field, it
		/// is initialised before any instance reaches the base constructor.
		/// </summary>
		private static readonly ComNetBaseSendParam[] sendParam = {
			new ComNetBaseSendParam(	//	0= eParamType.CREATE_DIVISION
				"gallia_sh/division/createDivision",
				new string[] {
					"userId",
					"divisionName",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	1= eParamType.EDIT_PROFILE
				"gallia_sh/division/editProfile",
				new string[] {
					"divisionId",
					"userId",
					"profile",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	2= eParamType.EDIT_DIVISION_NAME
				"gallia_sh/division/editDivisionName",
				new string[] {
					"divisionId",
					"userId",
					"divisionName",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	3= eParamType.EDIT_RECRUITING_FLG
				"gallia_sh/division/setRecruitingFlg",
				new string[] {
					"divisionId",
					"userId",
					"recruitingFlg",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	4= eParamType.GET_DIVISION
				"gallia_sh/division/getDivision",
				new string[] {
					"divisionId",
					"userId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	5= eParamType.GET_USER_DIVISION
				"gallia_sh/division/getUserDivision",
				new string[] {
					"targetId",
					"userId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	6= eParamType.GET_APPLY_JOIN
				"gallia_sh/division/getApplyJoin",
				new string[] {
					"userId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	7= eParamType.GET_DIVISION_RANKING
				"gallia_bt/ranking/getDivisionRanking",
				new string[] {
					"paramType",
					"paramValue",
					"userId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	8= eParamType.GET_DIVISION_HISTORY
				"gallia_sh/division/getDivisionHistory",
				new string[] {
					"divisionId",
					"userId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	9= eParamType.GET_APPLY_JOIN_LIST
				"gallia_sh/division/getApplyJoinList",
				new string[] {
					"userId",
					"divisionId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	10= eParamType.GET_MEMBER_LIST
				"gallia_sh/division/getMemberList",
				new string[] {
					"userId",
					"divisionId",
					"sortType",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	11= eParamType.RETIRE_DIVISION
				"gallia_sh/division/retireDivision",
				new string[] {
					"userId",
					"divisionId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	12= eParamType.APPOINT_POST
				"gallia_sh/division/appointPost",
				new string[] {
					"userId",
					"divisionId",
					"appointFlg",
					"appointUserId",
					"divisionPostType",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	13= eParamType.CREATE_THREAD
				"gallia_sh/division/createThread",
				new string[] {
					"userId",
					"divisionId",
					"threadTitle",
					"threadDetail",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	14= eParamType.DELETE_THREAD
				"gallia_sh/division/deleteThread",
				new string[] {
					"userId",
					"threadId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	15= eParamType.WRITE_COMMENT
				"gallia_sh/division/writeComment",
				new string[] {
					"userId",
					"threadId",
					"comment",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	16= eParamType.DELETE_COMMENT
				"gallia_sh/division/deleteComment",
				new string[] {
					"userId",
					"commentId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	17= eParamType.GET_THREAD_LIST
				"gallia_sh/division/getThreadList",
				new string[] {
					"userId",
					"divisionId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	18= eParamType.GET_THREAD
				"gallia_sh/division/getThread",
				new string[] {
					"userId",
					"threadId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	19= eParamType.CHEER_MEMBER
				"gallia_sh/division/cheerMember",
				new string[] {
					"userId",
					"memberUserId",
					"comment",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	20= eParamType.CHEER_LIST
				"gallia_sh/division/getCheerList",
				new string[] {
					"userId",
					"sessionID",
				}
			),
			new ComNetBaseSendParam(	//	21= eParamType.CHECK_APPLY_JOIN
				"gallia_sh/division/checkApplyJoin",
				new string[] {
					"userId",
					"sessionID",
				}
			),
		};

		// 受信結果
		public int RecvResult {
			// Right after SendDbAccessReq this reads RECV_RSL_INVALID, until a value is stored
			// through the setter.
			get{ return m_RecvResult; }
			set{ m_RecvResult = value; }
		}

		// インターフェースだけ
		public bool SendDbAccessReq( eDivisonNetParamType paramType, string[] sendParamData ) {
			// When a user-division reply is held, the current division id is saved to DivLastInfo
			// before the request is queued, whatever the request type is.
			if( ComDivision.NetGetUserDivision != null ) {
				ComDivision.DivLastInfo.m_OldMyDivisionId = ComDivision.GetMyDivisionId();
			}
			// The error cue type is set to CREATE_DIVISION for every request sent through this
			// method, regardless of paramType.
			ComDivision.NetRecv.ErrorCueType = eDivisonNetParamType.CREATE_DIVISION;
			// 受信情報をクリア
			m_RecvResult = RECV_RSL_INVALID;
			//	データベース要求のキューイング
			return base.SendDbAccessRequest( (int)paramType, sendParamData );
		}

		// 引数が複数の時のリストバージョン インターフェースだけ
		public bool SendDbAccessReqList( eDivisonNetParamType paramType, List<string>[] sendParamList ) {
			//	データベース要求のキューイング
			return base.SendDbAccessRequestList( (int)paramType, sendParamList );
		}

		// インターフェースだけ
		public bool RecvDbAccessReq( out bool bSuccess, ref ComNetBaseParam outParam, eDivisonNetParamType paramType ) {
			// Forwards to the base receive with the enum cast to int. bSuccess, outParam and the
			// bool result come back from the base unchanged.
			return base.RecvDbAccessRequest( out bSuccess, ref outParam, (int)paramType );
		}

		/// <summary>
		/// 部隊結成
		/// </summary>
		/// <param name="hDivisionName">	部隊名</param>
		public bool SendReqCreateDivision(
			string hDivisionName
		)
		{
			// Three values in CREATE_DIVISION order: user id, the requested name, session id.
			return SendDbAccessReq(
					eDivisonNetParamType.CREATE_DIVISION,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						hDivisionName,
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		/// <summary>
		/// 部隊情報取得
		/// </summary>
		/// <param name="hDivisionId">部隊ID</param>
		public bool SendReqGetDivision(
			int hDivisionId
		)
		{
			Common.DebugLog( "SendReqGetDivision divisionId:" + hDivisionId );
			// Values follow the GET_DIVISION order: division id, then user id, then session id.
			return SendDbAccessReq(
					eDivisonNetParamType.GET_DIVISION,
					new string[] {
						hDivisionId.ToString(),
						ComUser.ComUserGetUserId().ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		/// <summary>
		/// 指定Idを持ちユーザーが所属する部隊情報を取得
		/// </summary>
		/// <param name="hTargetId">調べる対象のユーザー</param>
		public bool SendReqGetUserDivision(
			int hTargetId
		)
		{
			Common.DebugLog( "SendReqGetUserDivision" );
			// hTargetId fills the targetId slot; ComUserGetUserId still goes in userId.
			return SendDbAccessReq(
					eDivisonNetParamType.GET_USER_DIVISION,
					new string[] {
						hTargetId.ToString(),
						ComUser.ComUserGetUserId().ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		/// <summary>
		/// 部隊申請をしている部隊一覧を取得（自分自身に対して）
		/// </summary>
		/// <param name="hTargetId">調べる対象のユーザー</param>
		public bool SendReqGetApplyJoin(
			int hTargetId	// ちゃんと指定する
		)
		{
			Common.DebugLog( "SendReqGetApplyJoin" );
			// GET_APPLY_JOIN lists only userId and sessionID, so hTargetId is sent in the userId
			// slot.
			return SendDbAccessReq(
					eDivisonNetParamType.GET_APPLY_JOIN,
					new string[] {
						hTargetId.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		public bool SendReqGetUserDivision(
		)
		{
			// Passes ComUserGetUserId as the target.
			return SendReqGetUserDivision( ComUser.ComUserGetUserId() );
		}

		public bool SendReqGetApplyJoin(
		)
		{
			// Passes ComUserGetUserId, so the request names the calling user.
			return SendReqGetApplyJoin( ComUser.ComUserGetUserId() );
		}

		public bool SendReqGetUserDivisionAndApplyJoin(
		)
		{
			// The non-short-circuit & queues both requests even when the first fails. The result
			// is true only if both were queued.
			return( SendReqGetUserDivision() & SendReqGetApplyJoin() );
		}
		public bool SendReqGetUserDivisionAndApplyJoin(
			int hTargetId	// ちゃんと指定する
		)
		{
			// Only the user-division request uses hTargetId. The apply-join request goes through
			// the parameterless overload and so uses ComUserGetUserId.
			return( SendReqGetUserDivision( hTargetId ) & SendReqGetApplyJoin() );
		}

		/// <summary>
		/// ランキング取得
		/// </summary>
		/// <param name="hParamType">式別識別ID</param>
		/// <param name="hParamValue">ページ番号 ( 1～ )</param>
		bool SendReqGetDivisionRanking(
			short	hParamType,
			string	hParamValue
		)
		{
			// 要求
			return SendDbAccessReq(
					eDivisonNetParamType.GET_DIVISION_RANKING,
					new string[] {
						hParamType.ToString(),
						hParamValue.ToString(),
						ComUser.ComUserGetUserId().ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		/// <summary>
		/// The general ranking sender has no access modifier, so it is private and these public
		/// wrappers reach it. Each wrapper fixes the paramType code and converts its argument to
		/// the paramValue string.
		/// </summary>
		public bool SendReqGetDivisionRankingRankFormat(
			int hRank
		) {
			return SendReqGetDivisionRanking(
				1,
				hRank.ToString()
				);
		}

		public bool SendReqGetDivisionRankingPageFormat(
			int hPage
		) {
			// For example, page 3 sends paramType 2 and paramValue "3".
			return SendReqGetDivisionRanking(
				2,
				hPage.ToString()
				);
		}

		public bool SendReqGetDivisionRankingDivisionNameFormat(
			string hDivisionName
		) {
			// The division name goes into paramValue as given.
			return SendReqGetDivisionRanking(
				4,
				hDivisionName
				);
		}

		//	プロフィールを指定部隊で編集
		public bool SendReqEditProfile(
			int hDivisionId,
			string hProfile
		)
		{
			// This overload targets an explicit division; the one-argument overload below targets
			// ComDivision's own division. hProfile must be non-null, since ToString is called on
			// it.
			return SendDbAccessReq(
					eDivisonNetParamType.EDIT_PROFILE,
					new string[] {
						hDivisionId.ToString(),
						ComUser.ComUserGetUserId().ToString(),
						hProfile.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		//	部隊名称を指定部隊で編集
		public bool SendReqEditDivisionName(
			int hDivisionId,
			string hDivisionName
		)
		{
			// Same layout as the profile edit, with the new name in the third slot. A null name
			// throws at ToString.
			return SendDbAccessReq(
					eDivisonNetParamType.EDIT_DIVISION_NAME,
					new string[] {
						hDivisionId.ToString(),
						ComUser.ComUserGetUserId().ToString(),
						hDivisionName.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		//	募集フラグを指定部隊で編集
		public bool SendReqEditRecruitFlag(
			int hDivisionId,
			short hRecruitFlag
		)
		{
			// The flag is sent as its decimal text, so 1 becomes "1".
			return SendDbAccessReq(
					eDivisonNetParamType.EDIT_RECRUITING_FLG,
					new string[] {
						hDivisionId.ToString(),
						ComUser.ComUserGetUserId().ToString(),
						hRecruitFlag.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	プロフィールを所属部隊で編集
		public bool SendReqEditProfile(
			string hProfile
		)
		{
			// Same request as the two-argument overload, with the division id read from
			// ComDivision.GetMyDivisionId at call time.
			return SendDbAccessReq(
					eDivisonNetParamType.EDIT_PROFILE,
					new string[] {
						ComDivision.GetMyDivisionId().ToString(),
						ComUser.ComUserGetUserId().ToString(),
						hProfile.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		//	部隊名称を所属部隊で編集
		public bool SendReqEditDivisionName(
			string hDivisionName
		)
		{
			// The division id is read when the call is made, so it follows whatever division
			// ComDivision holds then.
			return SendDbAccessReq(
					eDivisonNetParamType.EDIT_DIVISION_NAME,
					new string[] {
						ComDivision.GetMyDivisionId().ToString(),
						ComUser.ComUserGetUserId().ToString(),
						hDivisionName.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		//	募集フラグを所属部隊で編集
		public bool SendReqEditRecruitFlag(
			short hRecruitFlag
		)
		{
			// Sends the recruiting flag for the division ComDivision reports at call time.
			return SendDbAccessReq(
					eDivisonNetParamType.EDIT_RECRUITING_FLG,
					new string[] {
						ComDivision.GetMyDivisionId().ToString(),
						ComUser.ComUserGetUserId().ToString(),
						hRecruitFlag.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	指定Id部隊の履歴取得
		public bool SendReqGetDivisionHistory(
			int hDivisionId
		)
		{
			// Any division id may be given; the id is not checked against ComDivision.
			return SendDbAccessReq(
					eDivisonNetParamType.GET_DIVISION_HISTORY,
					new string[] {
						hDivisionId.ToString(),
						ComUser.ComUserGetUserId().ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	指定Id部隊の入部申請一覧取得
		bool SendReqApplyJoinList(
			int hDivisionId
		)
		{
			// This overload is private. GET_APPLY_JOIN_LIST puts the user id before the division
			// id, unlike the edit requests.
			return SendDbAccessReq(
					eDivisonNetParamType.GET_APPLY_JOIN_LIST,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						hDivisionId.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	所属部隊の入部申請一覧取得
		public bool SendReqApplyJoinList(
		)
		{
			// The public route, which fills in ComDivision's division id.
			return SendReqApplyJoinList( ComDivision.GetMyDivisionId() );
		}

		//	指定Id部隊の隊員一覧取得
		bool SendReqMemberList(
			int hDivisionId,
			short hSortType
		)
		{
			// Private core of the member-list senders: the sort code goes in the sortType slot,
			// between division id and session id.
			return SendDbAccessReq(
					eDivisonNetParamType.GET_MEMBER_LIST,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						hDivisionId.ToString(),
						hSortType.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		//	指定Id部隊の隊員一覧取得 実績ソート
		public bool SendReqMemberListSortHonor(
			int hDivisionId
		)
		{
			return SendReqMemberList(
						hDivisionId,
						1	//実績ソート
			);
		}
		//	指定Id部隊の隊員一覧取得 入部日ソート
		public bool SendReqMemberListSortJoin(
			int hDivisionId
		)
		{
			return SendReqMemberList(
						hDivisionId,
						2	//入部日ソート
			);
		}
		//	所属部隊の隊員一覧取得
		//	ソートタイプを事前に覚えておいても意味がないので指定する
		public bool SendReqMemberList(
			eDivMemListSort hSortType
		)
		{
			// The enum is cast to short, so its underlying values are what is sent in sortType.
			return SendReqMemberList(
						ComDivision.GetMyDivisionId(),
						(short)hSortType
			);
		}
		//	所属部隊の隊員一覧取得 実績ソート
		public bool SendReqMemberListSortHonor(
		)
		{
			// Fixes the sort to HONOR for ComDivision's own division.
			return SendReqMemberList( eDivMemListSort.HONOR );
		}
		//	所属部隊の隊員一覧取得 入部日ソート
		public bool SendReqMemberListSortJoin(
		)
		{
			return SendReqMemberList( eDivMemListSort.JOIN );
		}

		//	所属部隊を脱退
		public bool SendReqRetireDivision(
		)
		{
			// 脱退要求が処理中なら送らない
			if( GetCurrentCueType() == (int)eDivisonNetParamType.RETIRE_DIVISION ) {
				// Returns false without queuing while a retire request is the current item, so a
				// second retire is not queued behind the first.
				return false;
			}

			// User id comes first and division id second, as in the RETIRE_DIVISION entry.
			return SendDbAccessReq(
					eDivisonNetParamType.RETIRE_DIVISION,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						ComDivision.GetMyDivisionId().ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	所属部隊での役職付け替え
		public bool SendReqAppointPost(
			short hAppointFlg,
			int hAppointUserId,
			short hDivisionType
		)
		{
			// hDivisionType is sent in the divisionPostType slot; the acting user's id and
			// division come first.
			return SendDbAccessReq(
					eDivisonNetParamType.APPOINT_POST,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						ComDivision.GetMyDivisionId().ToString(),
						hAppointFlg.ToString(),
						hAppointUserId.ToString(),
						hDivisionType.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	指定Id部隊の掲示板スレッドを作成
		public bool SendReqCreateThread(
			int hDivisionId,
			string hThreadTitle,
			string hThreadDetail
		)
		{
			// Title and detail strings go into the array unchanged.
			return SendDbAccessReq(
					eDivisonNetParamType.CREATE_THREAD,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						hDivisionId.ToString(),
						hThreadTitle,
						hThreadDetail,
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		//	スレッドを削除
		public bool SendReqDeleteThread(
			int hThreadId
		)
		{
			Common.DebugLog( "SendReqDeleteThread" );
			// Thread requests name only the thread; no division id is sent.
			return SendDbAccessReq(
					eDivisonNetParamType.DELETE_THREAD,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						hThreadId.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	書き込み
		public bool SendReqWriteComment(
			int hThreadId,
			string hComment
		)
		{
			// The comment text is sent as given, between the thread id and the session id.
			return SendDbAccessReq(
					eDivisonNetParamType.WRITE_COMMENT,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						hThreadId.ToString(),
						hComment,
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		//	書き込み削除
		public bool SendReqDeleteComment(
			int hCommentId
		)
		{
			// Deletion names only the comment id.
			return SendDbAccessReq(
					eDivisonNetParamType.DELETE_COMMENT,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						hCommentId.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	指定Id部隊の掲示板スレッドリストを取得
		public bool SendReqGetThreadList(
			int hDivisionId
		)
		{
			// Same field order as GET_APPLY_JOIN_LIST: user id, then division id.
			return SendDbAccessReq(
					eDivisonNetParamType.GET_THREAD_LIST,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						hDivisionId.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}
		public bool SendReqGetThreadList(
		)
		{
			// Thread list for ComDivision's own division.
			return SendReqGetThreadList( ComDivision.GetMyDivisionId() );
		}

		//	指定スレッド取得
		public bool SendReqGetThread(
			int hThreadId
		)
		{
			// Fetches a single thread with its comments by id.
			return SendDbAccessReq(
					eDivisonNetParamType.GET_THREAD,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						hThreadId.ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	隊員を応援
		public bool SendReqCheerMember(
			int hMemberUserId,
			string hComment
		)
		{
			// memberUserId names the member being cheered; the comment goes out unchanged.
			return SendDbAccessReq(
					eDivisonNetParamType.CHEER_MEMBER,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						hMemberUserId.ToString(),
						hComment,
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	応援履歴取得
		public bool SendReqCheerList(
		)
		{
			// Only the user id and session id are sent.
			return SendDbAccessReq(
					eDivisonNetParamType.CHEER_LIST,
					new string[] {
						ComUser.ComUserGetUserId().ToString(),
						ComUser.ComUserGetSessionId().ToString(),
					}
			);
		}

		//	申請確認
		public bool SendReqCheckApplyJoin()
		{
			// Sends two values, matching the two field names of the CHECK_APPLY_JOIN entry.
			return SendDbAccessReq(
					eDivisonNetParamType.CHECK_APPLY_JOIN,
					new string[] { ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), }
			);
		}
		/// <summary>
		/// UPDATE関数 値が存在するか調べる
		/// </summary>
		protected override bool UpdateAccess( int paramType ){
			// Maps paramType to the reply class and returns GetData's result for it. An index that
			// matches no branch returns false without parsing.
			bool success = false;
			if (paramType == (int)eDivisonNetParamType.CREATE_DIVISION ){	// 部隊結成
				//	未使用
				success =  GetData<DivisionNetParamCreateDivision>();
			}
			else if (paramType == (int)eDivisonNetParamType.EDIT_PROFILE ){	// プロフィールの編集
				//	未使用
				success =  GetData<DivisionNetParamEditProfile>();
			}
			else if (paramType == (int)eDivisonNetParamType.EDIT_DIVISION_NAME ){	// 部隊名の編集
				//	未使用
				success =  GetData<DivisionNetParamEditDivisionName>();
			}
			else if (paramType == (int)eDivisonNetParamType.EDIT_RECRUITING_FLG ){	// 募集フラグの編集
				//	未使用
				success =  GetData<DivisionNetParamEditRecruitingFlag>();
			}
			else if (paramType == (int)eDivisonNetParamType.GET_DIVISION ){	// 部隊情報
				// The read requests from here on parse into classes with fields; most of the
				// branches above use empty classes.
				success =  GetData<DivisionNetParamGetDivision>();
			}
			else if (paramType == (int)eDivisonNetParamType.GET_USER_DIVISION ){	// ユーザー所属部隊情報
				success =  GetData<DivisionNetParamGetUserDivision>();
			}
			else if (paramType == (int)eDivisonNetParamType.GET_APPLY_JOIN ){	// ユーザー部隊入部一覧
				success =  GetData<DivisionNetParamGetApplyJoin>();
			}
			else if (paramType == (int)eDivisonNetParamType.GET_DIVISION_RANKING ){	// ランキング
				success =  GetData<DivisionNetParamGetDivisionRanking>();
			}
			else if (paramType == (int)eDivisonNetParamType.GET_DIVISION_HISTORY ){	// 部隊履歴情報
				success =  GetData<DivisionNetParamGetDivisionHistory>();
			}
			else if (paramType == (int)eDivisonNetParamType.GET_APPLY_JOIN_LIST ){	// 入部申請一覧取得
				success =  GetData<DivisionNetParamGetApplyJoinList>();
			}
			else if (paramType == (int)eDivisonNetParamType.GET_MEMBER_LIST ){	// 部隊員情報取得
				success =  GetData<DivisionNetParamGetMemberList>();
			}
			else if (paramType == (int)eDivisonNetParamType.RETIRE_DIVISION ){	// 部隊脱退
				//	未使用
				success =  GetData<DivisionNetParamRetireDivision>();
			}
			else if (paramType == (int)eDivisonNetParamType.APPOINT_POST ){	// 役職付け替え
				//	未使用
				success =  GetData<DivisionNetParamAppointPost>();
			}
			else if (paramType == (int)eDivisonNetParamType.CREATE_THREAD ){	// 掲示板スレッド作成
				//	未使用
				success =  GetData<DivisionNetParamBoardCreateThread>();
			}
			else if (paramType == (int)eDivisonNetParamType.DELETE_THREAD ){	// 掲示板スレッド削除
				//	未使用
				success =  GetData<DivisionNetParamBoardDeleteThread>();
			}
			else if (paramType == (int)eDivisonNetParamType.WRITE_COMMENT ){	// 書き込み
				//	未使用
				success =  GetData<DivisionNetParamBoardWriteComment>();
			}
			else if (paramType == (int)eDivisonNetParamType.DELETE_COMMENT ){	// 書き込み削除
				//	未使用
				success =  GetData<DivisionNetParamBoardDeleteComment>();
			}
			else if (paramType == (int)eDivisonNetParamType.GET_THREAD_LIST ){	// 掲示板スレッドリスト取得
				success =  GetData<DivisionNetParamBoardGetThreadList>();
			}
			else if (paramType == (int)eDivisonNetParamType.GET_THREAD ){	// 掲示板スレッド取得
				success =  GetData<DivisionNetParamBoardGetThread>();
			}
			else if (paramType == (int)eDivisonNetParamType.CHEER_MEMBER ){	// 応援発行
				//	未使用
				success =  GetData<DivisionNetParamCheerMember>();
			}
			else if (paramType == (int)eDivisonNetParamType.CHEER_LIST ){	// 応援履歴取得
				success =  GetData<DivisionNetParamCheerList>();
			}
			else if (paramType == (int)eDivisonNetParamType.CHECK_APPLY_JOIN ){	// 申請確認
				//	未使用
				success =  GetData<DivisionNetParamCheckApplyJoin>();
			}
			// Stays false for an unknown paramType.
			return success;
		}
	}
}
