/*
 * Declares passive value-type records for stronghold, arena, facility, chance-battle and quest
 * data, with no methods or shared state. Some records nest inside others: ArenaFormatData_Top
 * embeds one ArenaFormatUserInfo by value, QuestData holds an array of QuestReward, and the two
 * facility parameter structs each wrap a single ParamResource. Reward information appears in
 * several separate shapes whose field types differ, so no common type connects them.
 */
using nsStronghold;
using nsGUI;

namespace nsStronghold
{
	// 通信処理定義構造体：戦術指令投稿者ID一覧
	public struct StrongholdNetCardId
	{
		public int cardId;			// 配置したカードID
	};//struct StrongholdNetCardId 
	
	// 懸賞金レポートに表示するユーザのデータを受け取るため
	/// <summary>
	/// 通信処理定義構造体：要塞報告メッセージ
	/// </summary>
	public struct PrMessage
	{
		/// <summary>
		/// The field name differs from the struct name only by case. C# forbids a member named
		/// exactly like its enclosing type, so renaming this field to PrMessage would not compile.
		/// </summary>
		public string prMessage; //報告メール
	}
	
	// 通信処理定義構造体：終了済報酬情報取得
	public struct ArenaPreregReward{
		public short rewardType;			// 報酬種別
		/// <summary>
		/// rewardNumber is short here, capping it at 32767. EventBattleReward, LoginReward,
		/// CardPackGift, ChanceBattleReward and QuestReward all use int for it.
		/// </summary>
		public short rewardNumber;			// 報酬数
		public short rewardDetail;			// 報酬詳細
		public string rewardDetailName;		// 報酬名
	}
	
	#region 要塞系
	
	//===================================================================
	// プレイヤー取得系
	public struct ArenaFormatData_Top
	{
		public LongInt arenaId;
		public string arenaName;
		public short arenaStatus;
		public LongInt preregStDate;
		public LongInt preregEdDate;
		public LongInt openStDate;
		public LongInt openEdDate;
		public LongInt listDispEdDate;
		/// <summary>
		/// This field is embedded by value, so a default ArenaFormatData_Top already holds a zeroed
		/// ArenaFormatUserInfo rather than null.
		/// </summary>
		public ArenaFormatUserInfo arenaUserInfo;
	}
	
	public struct ArenaFormatUserInfo{
		public short joinQualification;
		public short joinFlag;
		public int arenaRanking;
		public short newFlag;
		public short arenaDecoration1;
		public short arenaDecoration2;
	}
	
	/// <summary>
	/// This struct repeats the six fields of ArenaFormatUserInfo in a different order and adds the
	/// two total decoration counts. It is a separate type, so converting between the two means
	/// copying each field.
	/// </summary>
	public struct ArenaFormatUserInfoDetial{
		public short joinQualification;
		public short joinFlag;
		public short newFlag;
		public int arenaRanking;
		public short arenaDecoration1;
		public short arenaDecoration2;
		public short arenaTotalDecoration1;
		public short arenaTotalDecoration2;
	}
	
	public struct RankFromTo{
		/// <summary>
		/// Nothing here keeps rankFrom at or below rankTo. EventBattleReward repeats these two
		/// fields inline instead of embedding this struct.
		/// </summary>
		public int rankFrom;
		public int rankTo;
	}
	
	/// <summary>
	/// 本交戦結果
	/// </summary>
	public struct ArenaResult{
		public int point;
		public int winFlg;
	}
	
	public struct ArenaTotalDecoration{
		public short arenaTotalDecoration1;
		public short arenaTotalDecoration2;
	}
	
	public struct ArenaBattleRecord{
		public LongInt arenaBattleId;
		public LongInt totalBattlePower;
		public int arenaCoefficient;
		public LongInt arenaPoint;
	}
	//===================================================================_プレイヤー取得系
	#endregion
	
	#region 要塞基本
	public struct StorageFacility{
		public int id;
		public int type;
		public int level;
	}
	public struct ParamFacilityTerminal{
		public ParamResource mIncreaseResource;
	}
	public struct ParamFacilityWarehouse{
		public ParamResource mStorageResource;
	}
	public struct EventBattleCard{
		public int cardId;
	}
	public struct EventBattleReward{
		public int rankFrom;
		public int rankTo;
		public int rewardType;
		public int rewardNumber;
		public int rewardDetail;
		public string rewardDetailName;
	}
	public struct LimitData {
		public int joinDeckConType;				// 参戦条件種別
		public int[] joinDeckConParamList;  	// 参戦条件パラメータリスト
	}
	
	public struct LoginReward{
		public LongInt id;
		public int loginType;
		public int rewardType;
		public int rewardNumber;
		public int rewardDetail;
		public string rewardDetailName;
	}
	
	public struct CardPackGift{
		public LongInt id;
		public int cardPackId;
		public int rewardType;
		public int rewardNumber;
		public int rewardDetail;
		public string rewardDetailName;
	}
	
	public struct CurrentEventURL{
		public string imageURL;
	}
	#endregion
	
	#region 施設系
	public struct HospitalizedUnit{
		public int cardId;					// カードID
		/// <summary>
		/// This is a signed 32-bit int, so it can hold at most 2147483647 seconds.
		/// </summary>
		public int injuryStartTime;			// 負傷開始時刻（UNIXTIME）
		public int basicRecoverySeconds;	// 回復開始から治療完了までの時間（秒）/ KEY 回復イベントを参照
		public int currentRecoverySeconds;	// 現在の進行時間(秒)
		public int injuryStatus;			// 負傷ステータス / KEY 負傷ステータスを参照
	}
	
	public struct PersonalItemInfo{
		public int itemId;					// アイテムID
		public int minorClassification;		// アイテム小分類
		public string itemName;				// アイテム名
		public string itemDescription;		// アイテム説明文
		public int sellPrice;				// 売却値段
		public int possessionNum;			// 所持数
	}
	
	public struct PrerequisiteData{
		public short category;
		public short prereqType;
		public short prereqLevel;
	}
	#endregion
	
	#region 緊急クエスト
	public struct ChanceBattleData{
		public LongInt id;					// ID
		public string name;					// 名前
		public LongInt initHP;				// 初期HP
		public LongInt currentHP;			// 現在のHP
		public int flag;					// イベントフラグ（全てのキャンペーン系イベント）
		public int eventFlag;				// イベントキャンペーン（“全て”の場合, NONE)
		public int status;					// フラグ種別（チャンスバトル）
	}
	
	public struct ChanceBattleHelpUser{
		public int userId;					// ユーザーID
		public string name;					// UserName
		public int first;					// 与えたダメージ（一撃目）
		public int finish;					// 与えたダメージ（トドメ）
		/// <summary>
		/// damage is a LongInt total, while first and finish are plain ints.
		/// </summary>
		public LongInt damage;				// 累積ダメージ
	}
	
	public struct ChanceBattleLog{
		public int type;					// タイプ 
		public int userId;					// ユーザID
		public string name;					// ユーザ名
		public LongInt time;				// time
		public int damage;					// ダメージ
	}
	
	public struct ChanceBattleReward{
		public int title;					// イベント種別		10:交戦イベント 20:制圧力確認キャンペーン 21:資材確認キャンペーン 22:戦闘力ランキングキャンペーン 23:アリーナランキングキャンペーン 24:アリーナ・双星貢献賞キャンペーン 30:アリーナバトル報酬
		public int rewardType;				// 報酬種別
		public int rewardRareFlg;			// レアフラグ	
		public int rewardNumber;			// 報酬数	
		public int rewardDetail;			// 報酬詳細ID	
		public string rewardDetailName;		// 報酬名称	
		public int receiveFlg;				// 受取ステータス
	}
	
	public struct ChanceBattleRewardUser{
		public int title;					// タイトルID
		public int userId;					// ユーザーID
		public string name;					// Username
	}
	
	#endregion
	
	#region クエスト
	public struct QuestData {
		public int questId;				// クエストID
		public int questStatus;			// ステータス
		public int difficulty;			// 難易度
		public int image;				// 画像
		/// <summary>
		/// rewardList is an array, so it is null in a default QuestData and is shared by reference
		/// when the struct is copied.
		/// </summary>
		public QuestReward[] rewardList;  	// 報酬リスト
		public int readFlg;  	// 既読フラグ
	};//struct QuestData
	
	public struct QuestReward {
		public int rewardType;				// 報酬種類
		public int rewardNumber;			// 報酬数
		public int rewardDetail;			// 報酬ID
		public string  rewardDetailName;	// 報酬名
	};//struct QuestReward 
	#endregion
}
