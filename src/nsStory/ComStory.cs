/*
 * Holds the story screen's shared static state: received story data, the selected mission, the
 * event master, and the waypoint chosen for playback. Initialize must run before Update, which
 * uses the event master without a null check. CreateDebugNetBattleData only raises a flag. Update
 * then builds the boss info locally once the network queue is empty and mission info has arrived.
 * PlayStory records the mission and line, and ChangeNextEvent_Default then sends progress once,
 * waits for the queue to drain and changes the scene.
 */
using UnityEngine;
using nsMsgEnum;

namespace nsStory
{
	/// <summary>
	/// ストーリー共通 : 受信データ、選択中のミッション、イベントマスター、再生するストーリー経由地
	/// </summary>
	public static class ComStory
	{
		// ミッション状態 (storymissionStatus)
		public enum STORYMISSION_STATUS
		{
			ID_STORYMISSION_STATUS_FAILURE = (int)eStoryNetMissionState.NewFailure,	// 失敗（未読）: setFailureRead で既読になる
		}

		private const string RETURN_SCENE = "Stronghold";			// 再生後に戻るシーン

		private static StoryEventMaster	m_EventMaster = null;
		private static int				m_PlayMissionId = -1;		// 再生するミッションID
		private static int				m_PlayLineIndex = -1;		// 再生する経由地 (storylineList の添字)
		private static bool				m_IsProgressSent = false;	// 進行通信を送ったか
		private static bool				m_IsBattleInfoReq = false;	// ボス情報の作成待ち

		// 受信データ
		public static StoryNetMain				NetMain					{ get; set; }
		public static StoryNetParamStoryList	storyNetParamStoryList	{ get; set; }
		public static StoryNetParamStoryInfo	storyNetParamStoryInfo	{ get; set; }
		public static StoryNetParamBattleInfo	storyNetParamBattleInfo	{ get; set; }
		public static int						BattleInfoUpdateLocalTime { get; set; }	// ボス情報の受信時刻(ms)
		public static int						NowSelectMissionId		{ get; set; }

		// 初期化 (拠点シーン開始時) : NetMain は StoryRecv が先に設定している
		public static void Initialize()
		{
			// The master is built and loaded only on the first call. Later calls only reset the
			// playback state, so loaded master data survives each return to the base scene.
			if (m_EventMaster == null)
			{
				m_EventMaster = new StoryEventMaster();
				m_EventMaster.initialize();
				m_EventMaster.MasterDataLoad();
			}
			m_PlayMissionId = -1;
			m_PlayLineIndex = -1;
			m_IsProgressSent = false;
		}

		// 毎フレーム更新
		public static void Update()
		{
			m_EventMaster.Update();

			// ボス情報はミッション情報の受信後に作る
			if (m_IsBattleInfoReq && NetMain.GetQueCount() == 0 && storyNetParamStoryInfo != null)
			{
				// The flag stays set until the queue is empty and mission info is present, so the
				// boss info is built exactly once, from the newest mission info.
				CreateBattleInfo(storyNetParamStoryInfo.storymissionInfo);
				m_IsBattleInfoReq = false;
			}
		}

		// イベントマスターの読み込みが済んだか
		public static bool isReady
		{
			get { return m_EventMaster != null && m_EventMaster.isReady; }
		}

		// 次のイベント(再生する経由地)が決まって送信も済んだか
		public static bool isNextEvent
		{
			// This stays false while a sent request is still queued, even after a waypoint has
			// been chosen.
			get { return m_PlayLineIndex >= 0 && NetMain.GetQueCount() == 0; }
		}

		public static void Select(int _mission_id)
		{
			NowSelectMissionId = _mission_id;
		}

		// ミッションIDから一覧の添字を返す (無ければ -1)
		public static int getStoryNetMissionIdToIndex(int _mission_id)
		{
			StoryNetStoryMissionListData[] list = storyNetParamStoryList.storymissionList;
			// Linear search over the received list, so storyNetParamStoryList must already be set.
			for (int i = 0; i < list.Length; i++)
			{
				if (list[i].storymissionId == _mission_id)
				{
					return i;
				}
			}
			return -1;
		}

		// ミッション名 : イベントマスターのタイトル
		public static MsgEnumData_Quest.eMsgNum getStoryMissionTitleName(int _mission_id)
		{
			return (MsgEnumData_Quest.eMsgNum)(int)m_EventMaster.GetEventDataFromId((uint)_mission_id).m_titleId;
		}

		// ミッション説明 : タイトルの次のメッセージ (クエストと同じ 名前,説明 の並び)
		public static MsgEnumData_Quest.eMsgNum getStoryMissionDescText(int _mission_id)
		{
			// This relies on message ids being consecutive. For example, a title id of 100 gives
			// the description id 101.
			return getStoryMissionTitleName(_mission_id) + 1;
		}

		// 既読
		public static void SendReadStoryNetData(int _index)
		{
			// _index is a position in storymissionList, not a mission id. Convert an id with
			// getStoryNetMissionIdToIndex first.
			NetMain.SendNetAcceptRead(storyNetParamStoryList.storymissionList[_index].storymissionId);
		}

		// ボス情報
		public static void SendNetBattleInfoData(int _index)
		{
			NetMain.SendNetBossInfoData(storyNetParamStoryList.storymissionList[_index].storymissionId);
		}

		// ボス情報の通信は無く、ミッション情報から作る (StoryNetMain.SendNetBossInfoData)
		public static void CreateDebugNetBattleData()
		{
			// Nothing is built here. Update does the work on a later frame.
			m_IsBattleInfoReq = true;
		}

		// 未攻略で最初の戦闘経由地のボス。HP はミッション情報に無いので満タン表示
		private static void CreateBattleInfo(StoryNetStoryMissionInfoData _info)
		{
			StoryNetBattleInfo boss = new StoryNetBattleInfo();
			int lineNum = (_info.storylineList == null) ? 0 : _info.storylineList.Length;
			for (int i = 0; i < lineNum; i++)
			{
				StoryNetStoryLineData line = _info.storylineList[i];
				if (line.storylineType != (short)eStoryNetType.Battle)
				{
					continue;
				}
				boss.storytotal_bossnumber++;
				if (i >= _info.storylineProgress && boss.cur_boss_number == 0)
				{
					boss.cur_boss_number	= boss.storytotal_bossnumber;
					boss.cur_boss_id		= line.storylineDetailid;
					boss.cur_boss_areaid	= line.storylineBossAreaid;
				}
			}
			// HP 1 of 1 so that the gauge is drawn full.
			boss.cur_boss_inithp = 1;
			boss.cur_boss_hp = boss.cur_boss_inithp;

			storyNetParamBattleInfo = new StoryNetParamBattleInfo();
			storyNetParamBattleInfo.storyBossInfo = new StoryNetBattleInfo[] { boss };
			// The local receive time in ms, which GetBattleInfoTimeCurrent subtracts from to count
			// elapsed seconds.
			BattleInfoUpdateLocalTime = (int)(Time.realtimeSinceStartup * 1000.0f);
		}

		// ボスの残り時間(秒)
		public static int GetBattleInfoTimeCurrent()
		{
			if (storyNetParamBattleInfo == null || storyNetParamBattleInfo.storyBossInfo == null || storyNetParamBattleInfo.storyBossInfo.Length == 0)
			{
				return 0;
			}
			// Example: stored 5000 ms, now 12500 ms gives pass 7. A cur_boss_lasttime of 60 then
			// returns 53. The result is clamped at 0.
			int pass = ((int)(Time.realtimeSinceStartup * 1000.0f) - BattleInfoUpdateLocalTime) / 1000;
			int rest = storyNetParamBattleInfo.storyBossInfo[0].cur_boss_lasttime - pass;
			return (rest < 0) ? 0 : rest;
		}

		// 次の未攻略経由地を再生
		public static void Play(int _quest_index)
		{
			// storylineProgress is used directly as the line index, so this plays the first
			// waypoint not yet cleared.
			PlayStory(_quest_index, storyNetParamStoryInfo.storymissionInfo.storylineProgress);
		}

		// 指定の経由地を再生
		public static void PlayStory(int _quest_index, int _line_index)
		{
			m_PlayMissionId = storyNetParamStoryList.storymissionList[_quest_index].storymissionId;
			m_PlayLineIndex = _line_index;
			m_IsProgressSent = false;
			NowSelectMissionId = m_PlayMissionId;
		}

		// 次のイベントへ (拠点のフェードアウト後、シーンが変わるまで毎フレーム呼ばれる)。
		// このバージョンにはストーリー再生のシーンが無いので、未攻略の会話経由地は見たものとして進行を送り、
		// 送信が済んだら拠点に戻る (拠点はストーリータブを開き直す)
		public static void ChangeNextEvent_Default()
		{
			if (m_PlayLineIndex < 0)
			{
				return;
			}
			// The flag keeps the progress request from being sent again on the following frames
			// while this method waits for the queue.
			if (!m_IsProgressSent)
			{
				StoryNetStoryMissionInfoData info = storyNetParamStoryInfo.storymissionInfo;
				StoryNetStoryLineData line = info.storylineList[m_PlayLineIndex];
				// Progress is sent only for a conversation waypoint at the current progress.
				// Replaying an earlier line or a battle line sends nothing but still returns to
				// the base.
				if (line.storylineType == (short)eStoryNetType.Adventure && m_PlayLineIndex == info.storylineProgress)
				{
					NetMain.SendNetAcceptProgress(m_PlayMissionId, line.storylineNo);
				}
				m_IsProgressSent = true;
			}
			if (NetMain.GetQueCount() > 0)
			{
				return;
			}
			// Cleared before the scene change so that further calls return at the first check.
			m_PlayLineIndex = -1;
			nsCommon.Common.ChangeScene(RETURN_SCENE);
		}
	}
}
