namespace nsStory
{
	/// <summary>
	/// None sits below 0 so that 0 and above mark story traffic. End is the count of real types,
	/// which is 2.
	/// </summary>
	public enum eStoryNetType
	{
		None = -1,		// ストーリー以外
		Adventure = 0,	// ストーリー
		/// <summary>
		/// Implicitly 1.
		/// </summary>
		Battle,			// ストーリー（戦闘系）
		End,
	}
	
	// 通信処理定義構造体：ストーリー戦闘情報
	public struct StoryNetBattleInfo
	{
		public short cur_boss_id;				// 現在対象となるボスID
		public short cur_boss_areaid;			// 対象のエリアID
		public short cur_boss_number;			// 対象ボスの登場回
		public short storytotal_bossnumber;		// ストーリーのボス総出現回数
		/// <summary>
		/// The HP fields are short, so boss HP is limited to 32767.
		/// </summary>
		public short cur_boss_hp;				// 現HP
		public short cur_boss_inithp;			// 初期HP
		public short cur_boss_lasttime;			// 挑みかかった残時間
	}

	/// <summary>
	/// Values 0–5 run in sequence and Clear jumps to 9. Values 6–8 are unused, so do not treat the
	/// largest in-sequence value as the last state.
	/// </summary>
	public enum eStoryNetMissionState
	{
		New = 0,		// (未オーダー／色つき)
		NotOrder,		// オーダー条件未達成
		Order,			// オーダー可能
		RewardWait,		// 報酬受け取り可能
		NewFailure,		// 失敗（報酬なし/色つき）
		Failure,		// 失敗（報酬なし）	
		/// <summary>
		/// An explicit value, so adding members above it does not move it.
		/// </summary>
		Clear = 9,		// クリア（報酬なし）
		NotOpen = New,	// 未読 (read is sent for it)
	}
	
	/// <summary>
	/// The order fixes each request's number. NUM equals 8, the request count, and stays last so it
	/// can size arrays.
	/// </summary>
	public enum eStoryNetParamType
	{
		STORY_GET_LIST = 0,		// ストーリー一覧取得
		STORY_GET_INFO,			// ストーリー情報取得
		STORY_SET_READ,			// ストーリー既読設定
		STORY_SET_ORDER,		// ストーリーオーダー
		STORY_SET_FAILURE,		// ストーリー失敗
		STORY_SET_PROGRESS,		// ストーリー進行度設定
		STORY_SET_CANCEL,		// ストーリーキャンセル
		STORY_GET_BOSSINFO,		// ストーリー戦闘の事前情報
		NUM,
	}

	/// <summary>
	/// Values are 0–2 and presumably match biasType in StoryNetMissionBiasData.
	/// </summary>
	public enum eStoryNetBiasType
	{
		Chara = 0,			// キャラ
		Army,				// 陸上
		Potential,			// ポテンシャル
	}

	public struct StoryNetMissionBiasData
	{
		public short biasNo;		// 優遇補正番号
		public short biasType;		// 優遇補正タイプ
		public short biasDetailid;	// 優遇補正詳細
		public short motionRate;	// モーション補正率
		public short effectRate;	// エフェクト補正率
	}

	public struct StoryNetOrderConData
	{
		public short orderconCharacterId;		// オーダー制限のキャラID
		public short orderconCharacterGetFlg;	// オーダー制限のキャラ入手フラグ
	}

	public struct StoryNetReward
	{
		public string rewardTitle;			// 報酬種別名
		public short rewardType;			// 報酬種別
		public short rewardDetailid;		// 報酬詳細ID
		public string rewardDetailName;		// 報酬名
		public int rewardNumber;			// 報酬数
	}

	public struct StoryNetStoryLineData
	{
		public short storylineNo;			// ストーリー経由地
		public short storylineType;			// ストーリー経由地のタイプ
		public short storylineDetailid;		// ストーリー経由地の詳細
		public string storylineName;		// ストーリー経由地名
		public short storylineBossCount;	// ボス出現回数
		public short storylineBossAreaid;	// そのボスの登場エリアID
	}

	public struct StoryNetStoryMissionInfoData
	{
		public short storymissionId;					// ストーリーミッションID
		public string storymissionName;					// ストーリーミッション名
		public StoryNetOrderConData[] orderconList;		// オーダー制限リスト
		public StoryNetStoryLineData[] storylineList;	// ストーリー経由地リスト
		/// <summary>
		/// Uses StoryNetStoryReward, which has no rewardTitle, not StoryNetReward. The two are not
		/// interchangeable.
		/// </summary>
		public StoryNetStoryReward[] rewardList;		// ストーリー報酬リスト
		public StoryNetMissionBiasData[] storymissionBiasList;	// 優遇補正データリスト
		/// <summary>
		/// Probably holds an eStoryNetMissionState value kept as short. Casting needs to allow for
		/// 9.
		/// </summary>
		public short storymissionStatus;				// このユーザの状態
		/// <summary>
		/// Matches the field of the same name in StoryNetStoryMissionListData, so the list view and
		/// the detail view can be compared directly.
		/// </summary>
		public short storylineProgress;					// ユーザの攻略済みのエリア数
		public short rewardStatus;						// 報酬受取ステータス
	}
	
	public struct StoryNetStoryMissionListData
	{
		public short storymissionId;					// ストーリーミッションID
		public string storymissionName;					// ストーリーミッション名
		public short difficulty;						// 全体的な難易度
		public string explanation;						// 全体的なストーリーの説明
		public short storymissionStatus;				// このユーザの状態
		public short storylineProgress;					// ユーザの攻略済みのエリア数
		public short rewardStatus;						// 報酬受取ステータス
	}
	
	public struct StoryNetStoryReward
	{
		public short rewardType;						// 報酬種別
		public short rewardDetailid;					// 報酬詳細ID
		public string rewardDetailname;					// 報酬名
		public int rewardNumber;						// 報酬数
	}
}
