/*
 * Sends story mission requests to the server and handles their responses. StoryNetMain holds the
 * table of endpoint paths and parameter names, indexed by request type, and maps each type to the
 * response class to deserialize. StoryRecv owns it, publishes it through ComStory.NetMain, and
 * each Update checks the head of the queue. Any non-success result clears the queue, stops the
 * stronghold sound and switches to the logout scene. Otherwise the response goes to a handler
 * chosen by type index, which stores list or info data in ComStory or records when boss info
 * arrived.
 */
using System.Collections.Generic;
using nsNetBase;
using nsNetDef;

namespace nsStory
{
	// ストーリー情報のみで使われるラッパークラス
	public class StoryRecv
	{
		// 受信したデータのタイプに応じてジャンプするデリゲート用　見た目上分かりにくくなるので別定義する
		public delegate void RecvDelete(ComNetBaseParam hParamBase);
		/// <summary>
		/// RecvMain indexes this array by (int)eStoryNetParamType, so its order must line up with
		/// that enum. The boss info handler is last, and sendParam has no matching send entry for
		/// it.
		/// </summary>
		private RecvDelete[] m_RecvFuncList = null;
		private StoryNetMain m_NetMain=null;

		public StoryRecv(DbAccess db)
		{
			m_NetMain = new StoryNetMain(db);
			// Other code reaches the network object through ComStory.NetMain, and OnDestroy clears
			// that reference.
			ComStory.NetMain = m_NetMain;

			// 受信したデータごとの受信後処理
			m_RecvFuncList = new RecvDelete[]
			{
				RecvStoryList,			//ストーリー受けパーリスト
				RecvStoryInfo,			//ストーリーパーの情報取得し
				RecvStoryRead,			//ストーリーパーの既読セット
				RecvStoryOrder,			//ストーリーパーの受注セット
				RecvStoryFailure,		//ストーリーパーの失敗既読セット
				RecvStoryProgress,		//ストーリーパーの進行セット
				RecvStoryCancel,		//ストーリーパーの中止セット

				RecvStoryBossInfo,		//ボス情報取得
			};
		}

		// ライブラリに渡すうち命令だと分かりにくいので関数化 いちいち変なこと覚えなくてもよいように
		private void RecvMain(eStoryNetParamType hType)
		{
			bool success;
			ComNetBaseParam hParamBase=null;
			
			// 渡したパラメータが帰ってくる
			m_NetMain.RecvDbAccessReq(out success,ref hParamBase,hType);
			// Nothing is dispatched when the receive reports no success or hands back no parameter
			// object.
			if(!success)
			{
				return;
			}

			if (hParamBase == null)
			{
				return;
			}
			
			// result = 0 は正常稼働
			if(hParamBase.result != (int)ComNetResult.Success)
			{
				// Clearing the queue stops any requests still pending from being sent or handled
				// after the failure.
				m_NetMain.InitCue();
				
				// サウンドを終了させます
				if (nsStronghold.ComStronghold.Sound != null)
				{
					nsStronghold.ComStronghold.Sound.Destroy();
				}

				// 死亡
				nsCommon.Common.SetLogoutScene(0, hParamBase.result);
				
				nsCommon.Common.DebugLogWarning("NetResult Crittical Error : "+hParamBase.result+" ErrorType : "+hType);
				return;
			}
			// A successful result runs the handler at the request type's index.
			m_RecvFuncList[(int)hType](hParamBase);
		}

		public void OnDestroy()
		{
			if(m_RecvFuncList != null)
			{
				m_RecvFuncList = null;
			}
			ComStory.NetMain = null;
		}

		public void Update()
		{
			// Polling happens only while a request is queued, and each call handles the type at
			// the current queue position.
			if(m_NetMain.GetQueCount() > 0)
			{
				m_NetMain.Update();
				// NetStoryクラスのタイプに応じたものを指定したエラー発生に合わせた再送信しなさい
				eStoryNetParamType CueType = (eStoryNetParamType)m_NetMain.GetCurrentCueType();
				RecvMain(CueType);
			}
		}

		// ストーリー一覧実行
		private void RecvStoryList(ComNetBaseParam hParamBase)
		{
			// The `as` cast gives null when the response is some other class, and that null is
			// then stored in ComStory.
			StoryNetParamStoryList work = hParamBase as StoryNetParamStoryList;
			ComStory.storyNetParamStoryList = work;
			
			nsCommon.Common.DebugLog("*** Recv OK RecvScenarioList ***");
		}

		// ストーリー詳細
		private void RecvStoryInfo(ComNetBaseParam hParamBase)
		{
			StoryNetParamStoryInfo work = hParamBase as StoryNetParamStoryInfo;
			ComStory.storyNetParamStoryInfo = work;

			nsCommon.Common.DebugLog("*** Recv OK RecvStoryRead ***");
		}
		
		// 既読
		private void RecvStoryRead(ComNetBaseParam hParamBase)
		{
			nsCommon.Common.DebugLog("*** Recv OK RecvStoryRead ***");
		}

		// 受注
		private void RecvStoryOrder(ComNetBaseParam hParamBase)
		{
			nsCommon.Common.DebugLog("*** Recv OK RecvStoryOrder ***");
		}

		private void RecvStoryFailure(ComNetBaseParam hParamBase)
		{
			nsCommon.Common.DebugLog("*** Recv OK RecvStoryFailure ***");
		}
		private void RecvStoryProgress(ComNetBaseParam hParamBase)
		{
			nsCommon.Common.DebugLog("*** Recv OK RecvStoryProgress ***");
		}
		private void RecvStoryCancel(ComNetBaseParam hParamBase)
		{
			nsCommon.Common.DebugLog("*** Recv OK RecvStoryCancel ***");
		}

		private void RecvStoryBossInfo(ComNetBaseParam hParamBase)
		{
			// Stores milliseconds since startup, truncated to int, as the local time of the last
			// boss info update.
			ComStory.BattleInfoUpdateLocalTime = (int)(UnityEngine.Time.realtimeSinceStartup * 1000.0f);

			nsCommon.Common.DebugLog("*** Recv OK RecvStoryBossInfo ***");
		}

		public StoryNetMain NetMain
		{
			get { return m_NetMain; }
		}
	}

	// ストーリー一覧取得
	public class StoryNetParamStoryList : ComNetBaseParam
	{
		public StoryNetStoryMissionListData[]	storymissionList;
	}

	// ストーリー詳細比較
	public class StoryNetParamStoryInfo : ComNetBaseParam
	{
		public StoryNetStoryMissionInfoData		storymissionInfo;
	}

	// ボス情報
	public class StoryNetParamBattleInfo : ComNetBaseParam
	{
		public StoryNetBattleInfo[]				storyBossInfo;
	}

    // 報酬リスト
    public class StoryNetParamRewardList : ComNetBaseParam
    {
        public StoryNetReward[] rewardList;
    }


	// ストーリー通信クラス 専用通信
	// NetBaseを継承して呼び出し先は個別に設定
	public class StoryNetMain : ComNetBase
	{
		/// <summary>
		/// The static sendParam table goes to the base class, and each entry's position is the
		/// numeric request type used by the send and receive calls.
		/// </summary>
		public StoryNetMain(DbAccess db) : base(db,sendParam)
		{
		}
		
		// 送信定義
		public static ComNetBaseSendParam[]	sendParam = new ComNetBaseSendParam[]{
			//ストーリー一覧
			new ComNetBaseSendParam( "gallia_sh/storymission/getStorymissionList" ,
            	new string[]{
            	"userId" ,
            	"sessionID" }
            ),
			//ストーリーの情報取得
			new ComNetBaseSendParam( "gallia_sh/storymission/getStorymissionInfo" ,
            	new string[]{
            	"userId" ,
				"sessionID" ,
				"storymissionId"}
            ),
			//ストーリーの既読セット
			new ComNetBaseSendParam( "gallia_sh/storymission/setRead" ,
            	new string[]{
            	"userId" ,
				"sessionID" ,
				"storymissionId"}
            ),
			//ストーリーの受注セット
			new ComNetBaseSendParam( "gallia_sh/storymission/setOrder" ,
            	new string[]{
            	"userId" ,
				"sessionID" ,
				"storymissionId"}
            ),
			//ストーリーの失敗既読セット
			new ComNetBaseSendParam( "gallia_sh/storymission/setFailureRead" ,
            	new string[]{
            	"userId" ,
				"sessionID" ,
				"storymissionId"}
            ),
			//ストーリーの進行セット
			new ComNetBaseSendParam( "gallia_sh/storymission/setProgress" ,
            	new string[]{
            	"userId" ,
				"sessionID" ,
				"storymissionId" ,
				"storylineNo",
                "forceFlg"}
            ),
			//ストーリーの中止セット
			new ComNetBaseSendParam( "gallia_sh/storymission/setCancel" ,
            	new string[]{
            	"userId" ,
				"sessionID" ,
				"storymissionId"}
            ),
		};
		
		public bool SendDbAccessReq(
			eStoryNetParamType	paramType,
			string[]	sendParamData)
		{
			// When the STORY feature is not yet open, the call returns true without sending, so
			// callers cannot tell a skipped request from a queued one.
			if(nsCommon.Common.GetProgOpenNo((int)nsProgressManager.eOpenNo.STORY) == false)
			{
				return true;
			}
			return SendDbAccessRequest((int)paramType,sendParamData);
		}
		
		public bool SendDbAccessReqList(
			eStoryNetParamType	paramType,
			List<string>[]		sendParamList)
		{
			// Unlike SendDbAccessReq, this list variant does not check whether the STORY feature
			// is open.
			return SendDbAccessRequestList((int)paramType,sendParamList);
		}

		public bool RecvDbAccessReq(
			out bool				success,
			ref ComNetBaseParam	param,
			eStoryNetParamType	paramType)
		{
			return RecvDbAccessRequest(out success,ref param,(int)paramType);
		}

		protected override bool UpdateAccess(
			int		paramType
			)
		{
			// Picks the class each response is parsed into. The write-only calls use the bare
			// ComNetBaseParam, and any unlisted type returns false.
			switch ((eStoryNetParamType)paramType)
			{
				//ストーリー一覧
				case eStoryNetParamType.STORY_GET_LIST:			return GetData<StoryNetParamStoryList>();
				//ストーリーの情報取得
				case eStoryNetParamType.STORY_GET_INFO:			return GetData<StoryNetParamStoryInfo>();
				//ストーリーの既読セット
				case eStoryNetParamType.STORY_SET_READ:			return GetData<ComNetBaseParam>();
				//ストーリーの受注セット
				case eStoryNetParamType.STORY_SET_ORDER:		return GetData<ComNetBaseParam>();
				//ストーリーの失敗既読セット
				case eStoryNetParamType.STORY_SET_FAILURE:		return GetData<ComNetBaseParam>();
				//ストーリーの進行セット
				case eStoryNetParamType.STORY_SET_PROGRESS:		return GetData<ComNetBaseParam>();
				//ストーリーの中止セット
				case eStoryNetParamType.STORY_SET_CANCEL:		return GetData<ComNetBaseParam>();

				//ボス情報通信
				case eStoryNetParamType.STORY_GET_BOSSINFO:		return GetData<StoryNetParamBattleInfo>();
			}
			
			return false;
		}

		// GetList
		public bool SendNetStoryList()
		{
			return SendDbAccessReq(
				eStoryNetParamType.STORY_GET_LIST  ,
				new string[]{
					nsCommon.ComUser.ComUserGetUserId().ToString() , 
					nsCommon.ComUser.ComUserGetSessionId().ToString(),
				});
		}
		// Scenario
		public bool SendNetStoryInfo(int _mission_id)
		{
			return SendDbAccessReq(
				eStoryNetParamType.STORY_GET_INFO  ,
				new string[]{
					nsCommon.ComUser.ComUserGetUserId().ToString() , 
					nsCommon.ComUser.ComUserGetSessionId().ToString(),
					_mission_id.ToString(),
				});
		}

		// BossInfoを取得する　モックでの作成なので場等品
		public bool SendNetBossInfoData(int _mission_id)
		{
			// Builds battle data locally through ComStory and returns true; this method sends no
			// request.
			nsStory.ComStory.CreateDebugNetBattleData();

			return true;
		}

		// 受注済みチェック
		// Noticeを押した場合に発生する　受注と押したヤツは同時に起きない
		public bool SendNetAcceptRead(int _mission_id)
		{
			return SendDbAccessReq(
				eStoryNetParamType.STORY_SET_READ  ,
				new string[]{
					nsCommon.ComUser.ComUserGetUserId().ToString() , 
					nsCommon.ComUser.ComUserGetSessionId() , 
					_mission_id.ToString(),
				});
		}
		// 台本を受注  BBC前に行う
		public bool SendNetAcceptOrder(int _mission_id)
		{
			return SendDbAccessReq(
				eStoryNetParamType.STORY_SET_ORDER  ,
				new string[]{
					nsCommon.ComUser.ComUserGetUserId().ToString() , 
					nsCommon.ComUser.ComUserGetSessionId() , 
					_mission_id.ToString(),
				});
		}

		// 中止
		public bool SendNetAcceptCancel(int _mission_id)
		{
			return SendDbAccessReq(
				eStoryNetParamType.STORY_SET_CANCEL  ,
				new string[]{
					nsCommon.ComUser.ComUserGetUserId().ToString() , 
					nsCommon.ComUser.ComUserGetSessionId() , 
					_mission_id.ToString(),
				});
		}

		// 討伐失敗
		public bool SendNetAcceptFailure(int _mission_id)
		{
			return SendDbAccessReq(
				eStoryNetParamType.STORY_SET_FAILURE  ,
				new string[]{
					nsCommon.ComUser.ComUserGetUserId().ToString() , 
					nsCommon.ComUser.ComUserGetSessionId() , 
					_mission_id.ToString(),
				});
		}

		// 討伐成功!進行通信
		public bool SendNetAcceptProgress(int _mission_id,int _line_no)
		{
			// The final "0" fills the forceFlg parameter; SendNetAcceptProgressDebug sends "1" for
			// the same endpoint.
			return SendDbAccessReq(
				eStoryNetParamType.STORY_SET_PROGRESS  ,
				new string[]{
					nsCommon.ComUser.ComUserGetUserId().ToString() , 
					nsCommon.ComUser.ComUserGetSessionId() , 
					_mission_id.ToString(),
					_line_no.ToString(),
                    "0",
				});
		}
        // 討伐成功!進行通信（失敗、再戦　強制）
        public bool SendNetAcceptProgressDebug(int _mission_id, int _line_no)
        {
            return SendDbAccessReq(
                eStoryNetParamType.STORY_SET_PROGRESS,
                new string[]{
					nsCommon.ComUser.ComUserGetUserId().ToString() , 
					nsCommon.ComUser.ComUserGetSessionId() , 
					_mission_id.ToString(),
					_line_no.ToString(),
                    "1",
				});
        }

		// 報酬受取通信
		public bool SendNetGetReward(int _mission_id)
		{
            // Returns true without queuing any request.
            return true;
		}
	}

}  // namespace nsStory
