/*
 * Defines the world-map request types and a ComNetBase subclass that links each one to a server
 * path and its parameter names. The send helpers build value arrays in the same order as the names
 * in the table and send by enum index. The base class calls UpdateAccess with that index, and
 * UpdateAccess parses the response into the matching param class. The enum order, the sendParam
 * table and the UpdateAccess branches must stay aligned, because the enum value cast to int picks
 * the table row.
 */
using System.Collections.Generic;
using nsCommon;
using nsNetBase;

namespace nsWorldMapNet
{
	// 電文要求ＩＤ	
	public enum eWorldMapNetParamType
	{
		/// <summary>
		/// Each value cast to int is the row in sendParam; MAX equals the number of request types
		/// (7) and is not sent.
		/// </summary>
		GET_AREA_LIST = 0,		// エリア一覧取得
		GET_AREA_INFO,			// エリア情報取得
		GET_AREA_INFO_DETAIL,	// エリア情報詳細取得
		GET_AREA_BATTLE_RESULT,	// エリア戦闘結果取得
		GET_WORLD_CHRONOLOGY,		// 世界情勢規程取得
		GET_NEXT_BATTLE_AREA,		// 戦闘航路予測
		SELECT_NEXT_BATTLE_AREA,		// 戦闘航路選択
		MAX
	}

	// ネット送受信管理
	public class WorldMapNetMain : ComNetBase
	{
		/// <summary>
		/// sendParam is static, so it is initialised before this constructor passes it to the base.
		/// </summary>
		public WorldMapNetMain(DbAccess db) : base(db, sendParam) {}

		// テーブル作成
		private static readonly ComNetBaseSendParam[] sendParam =
		{
			new ComNetBaseSendParam( "gallia_bt/area/getAreaList",
									new []{ "userId", "sessionID" } ),

			new ComNetBaseSendParam( "gallia_bt/area/getAreaInfo",
									new []{ "areaId", "userId", "sessionID" } ),

			new ComNetBaseSendParam( "gallia_bt/area/getAreaInfoDetail",
									new []{ "areaId", "userId", "sessionID" } ),

			new ComNetBaseSendParam( "gallia_bt/area/getAreaBattleResult",
									new []{ "areaId", "userId", "sessionID" } ),

			new ComNetBaseSendParam( "gallia_bt/area/getWorldChronology",
									new []{ "userId", "sessionID" } ),

			new ComNetBaseSendParam( "gallia_sh/mail/getNextBattleArea",
									new []{ "userId", "surveyId","sessionID" } ),

			new ComNetBaseSendParam( "gallia_sh/mail/selectNextBattleArea",
									new []{ "userId", "surveyId", "areaId", "sessionID" } ),
		};

		// ログイン用URLセット
		public string LoginNetUrl
		{
			// Exposes the base class's NetUrl so callers can set the server address before
			// sending.
			get { return NetUrl; }
			set { NetUrl = value; }
		}

		// 送信
		public bool SendDbAccessReq(eWorldMapNetParamType paramType, string[] sendParamData)
		{
			// Returns the base class result; the response is collected later through
			// RecvDbAccessReq or UpdateAccess.
			return SendDbAccessRequest((int)paramType, sendParamData);
		}

		// 送信
		public bool SendDbAccessReqList(eWorldMapNetParamType paramType, List<string>[] sendParamList)
		{
			return SendDbAccessRequestList((int)paramType, sendParamList);
		}

		// 受信
		public bool RecvDbAccessReq(out bool bSuccess , ref ComNetBaseParam outParam, eWorldMapNetParamType paramType)
		{
			return RecvDbAccessRequest(out bSuccess, ref outParam, (int)paramType);
		}

		// エリア一覧取得-送信
		public bool SendReqGetAreaList()
		{
			return SendDbAccessReq(eWorldMapNetParamType.GET_AREA_LIST,
									new []{
											ComUser.ComUserGetUserId().ToString(),
											ComUser.ComUserGetSessionId().ToString()
									});
		}

		// エリア情報取得-送信
		public bool SendReqGetAreaInfo(int hAreaId)
		{
			return SendDbAccessReq(eWorldMapNetParamType.GET_AREA_INFO,
									new[]{
											hAreaId.ToString(),
											ComUser.ComUserGetUserId().ToString(), 
											ComUser.ComUserGetSessionId().ToString()
									});
		}

		// エリア情報詳細取得-送信
		public bool SendReqGetAreaInfoDetail(int hAreaId)
		{
			return SendDbAccessReq(eWorldMapNetParamType.GET_AREA_INFO_DETAIL,
									new[]{
											hAreaId.ToString(),
											ComUser.ComUserGetUserId().ToString(), 
											ComUser.ComUserGetSessionId().ToString()
									});
		}

		// エリア戦闘結果取得-送信
		public bool SendReqGetAreaBattleResult(int hAreaId)
		{
			return SendDbAccessReq(eWorldMapNetParamType.GET_AREA_BATTLE_RESULT,
									new[]{
											hAreaId.ToString(),
											ComUser.ComUserGetUserId().ToString(), 
											ComUser.ComUserGetSessionId().ToString()
									});
		}

		// 世界情勢規程取得-送信
		public bool SendReqGetWorldChronology()
		{
			return SendDbAccessReq(eWorldMapNetParamType.GET_WORLD_CHRONOLOGY,
									new[]{
											ComUser.ComUserGetUserId().ToString(), 
											ComUser.ComUserGetSessionId().ToString()
									});
		}

		//戦闘航路予測-送信
		public bool SendReqGetNextBattleArea(int hSurveyId)
		{
			// The values must follow the name order of the table row, here userId, surveyId and
			// sessionID, and not the order of the method arguments.
			return SendDbAccessReq(eWorldMapNetParamType.GET_NEXT_BATTLE_AREA,
									new[]{
											ComUser.ComUserGetUserId().ToString(), 
											hSurveyId.ToString(),
											ComUser.ComUserGetSessionId().ToString()
									});
		}

		//戦闘航路選択-送信
		public bool SendReqSelectNextBattleArea(int hSurveyId , int hAreaId)
		{
			// hAreaId goes third to match "areaId" in the table row, after surveyId.
			return SendDbAccessReq(eWorldMapNetParamType.SELECT_NEXT_BATTLE_AREA,
									new[]{
											ComUser.ComUserGetUserId().ToString(), 
											hSurveyId.ToString(),
											hAreaId.ToString(),
											ComUser.ComUserGetSessionId().ToString()
									});
		}

		// 更新
		protected override bool UpdateAccess(int paramType)
		{
			// A type with no branch below leaves this false, so the parse is reported as failed.
			bool bDataResult = false;

			// パラメタタイプ
			if (paramType == (int)eWorldMapNetParamType.GET_AREA_LIST)
			{
			// エリア一覧取得
				bDataResult = GetData<WorldMapNetParamGetAreaList>();
			}
			else if (paramType == (int)eWorldMapNetParamType.GET_AREA_INFO)
			{
			// エリア情報取得
				bDataResult = GetData<WorldMapNetParamGetAreaInfo>();
			}
			else if (paramType == (int)eWorldMapNetParamType.GET_AREA_INFO_DETAIL)
			{
			// エリア情報詳細取得
				bDataResult = GetData<WorldMapNetParamGetAreaInfoDetail>();
			}
			else if (paramType == (int)eWorldMapNetParamType.GET_AREA_BATTLE_RESULT)
			{
			// エリア戦闘結果取得
				bDataResult = GetData<WorldMapNetParamGetAreaBattleResult>();
			}
			else if (paramType == (int)eWorldMapNetParamType.GET_WORLD_CHRONOLOGY)
			{
			// 世界情勢規程取得
				bDataResult = GetData<WorldMapNetParamGetWorldChronology>();
			}
			else if (paramType == (int)eWorldMapNetParamType.GET_NEXT_BATTLE_AREA)
			{
			//戦闘航路予測
				bDataResult = GetData<WorldMapNetParamGetNextBattleArea>();
			}
			else if (paramType == (int)eWorldMapNetParamType.SELECT_NEXT_BATTLE_AREA)
			{
			// 戦闘航路選択
				bDataResult = GetData<WorldMapNetParamSelectNextBattleArea>();
			}

			return bDataResult;
		}
	}
}
