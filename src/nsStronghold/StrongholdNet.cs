/*-------------------------------------------------------*/
/**	ネットワーク通信データ定義 - Stronghold

*	@file		StrongholdNet.cs
*	@brief		ネットワーク通信データ定義
*	@date		2013/02/14
*/
/*-------------------------------------------------------*/

namespace nsStronghold
{
	/// <summary>
	/// Values are implicit, so LEFT is 0 and RIGHT is 1; a new member belongs at the end or every
	/// stored value shifts.
	/// </summary>
	public enum eDirection { DIRECTION_LEFT, DIRECTION_RIGHT, DIRECTION_0 = DIRECTION_LEFT, Normal = DIRECTION_LEFT, Right = DIRECTION_RIGHT, };

	/// <summary>
	/// FACILITY_INVALID is 0, so a zero-initialised type field reads as invalid; the order gives
	/// every later type its number.
	/// </summary>
	public enum eFacilityType { FACILITY_INVALID, FACILITY_CONTROL, FACILITY_TERMINAL, FACILITY_TERMINAL_WOOD, FACILITY_TERMINAL_STEEL, FACILITY_TERMINAL_RAGNITE, FACILITY_WAREHOUSE, FACILITY_SHOP, FACILITY_SYNTHESIS,
						FACILITY_DIVISION, FACILITY_TRAINING_HP, FACILITY_TRAINING_AP, FACILITY_TRAINING_SEARCH, FACILITY_TRAINING_OFFENCE, FACILITY_TRAINING_DEXTERITY, FACILITY_TRAINING_DEFFENCE, FACILITY_TRAINING_AVOID,
						FACILITY_TRAINING_RECOVERY, FACILITY_SUPPRESSION, FACILITY_CONTAINER, FACILITY_AMMO, FACILITY_BUNKER, FACILITY_POTENTIAL, FACILITY_SIGNAL, FACILITY_TP,
						FACILITY_BASE = FACILITY_INVALID
					   };

	/// <summary>
	/// Indices 0 to 2 follow the order wood, steel, ragnite, the same order as the cost fields in
	/// StrongholdNetFacilityInfoData.
	/// </summary>
	public enum eResourceType {RESOURCE_WOOD, RESOURCE_STEEL, RESOURCE_RAGNITE, };

	/// <summary>
	/// Members take values 0 to 4 by position, so inserting one renumbers all that follow.
	/// </summary>
	public enum eTankPartsType { TANK_PARTS_BASE, TANK_PARTS_CANNON, TANK_PARTS_ARMOR, TANK_PARTS_PAINT, TANK_PARTS_DECAL };

	/// <summary>
	/// ネットワークパラメータ種別
	/// </summary>
	public enum eStrongholdNetParamType {
		/// <summary>要塞施設一覧状態取得</summary>
		FACILITY_LIST,
		/// <summary>施設建設</summary>
		BUILD_FACILITY,
		/// <summary>施設レベルアップ</summary>
		UPGRADE_FACILITY,
		/// <summary>要塞施設削除</summary>
		REMOVE_FACILITY,
		/// <summary>施設建設中一覧状態取得</summary>
		UNDER_CONST_LIST,
		/// <summary>施設建設キャンセル</summary>
		CANCEL_FACILITY,
		/// <summary>要塞施設情報取得</summary>
		FACILITY_INFO,
		/// <summary>要塞施設情報一覧取得</summary>
		FACILITY_INFO_LIST,
		/// <summary>要塞施設拡張情報取得</summary>
		FACILITY_DETAIL,
		/// <summary>要塞物資情報取得</summary>
		RESOURCE_INFO,
		/// <summary>要塞物資拡張情報取得</summary>
		RESOURCE_DETAIL,
		/// <summary>要塞物資容量情報取得</summary>
		CAPACITY_INFO,
		/// <summary>施設建設完了通知</summary>
		BUILD_COMPLETE,
		/// <summary>原資Point追加</summary>
		ADD_RESOURCE,
		/// <summary>訓練効果受取</summary>
		TRAINING_GET_EFFECT,
		/// <summary>カードパック情報</summary>
		CARD_PACK_LIST,
		/// <summary>カードパック購入</summary>
		CARD_PACK_BUY,	//	BUYDT
						//	VARCHAR(  12 ) IN ( ticket, gp ) , --  購入に使用される貨幣の種類。ticket/gp
						//	text type - varchar (12)
		/// <summary>贈呈情報取得</summary>
		CARD_PACK_GIFT_INFO,
		/// <summary>カードパック贈呈品受取</summary>
		CARD_PACK_GIFT_GET,	//	PACKID
							//	NUMERIC( 8, 0 ) , --  カードパックの制御ID
							//	int element
		/// <summary>未読メール数の取得</summary>
		UNREAD_MAIL_NUM,
		/// <summary>弾薬施設使用による弾薬補充</summary>
		RECOVERY_AMMO,
		/// <summary>施設の保管</summary>
		STORAGE_FACILITY,
		/// <summary>保管中の施設一覧の回収</summary>
		GET_STORAGE_FACILITY_LIST,	//	CNFID	NUMERIC( 8, 0 ) ,		--  施設の制御ＩＤ
									//	int element
		/// <summary>施設の再配置</summary>
		REBUILD_FACILITY,
		/// <summary>要塞名声の取得</summary>
		ADD_HONOR_POINT,
		/// <summary>アイテム購入リクエスト</summary>
		ITEM_BUY, // ITEMOBJID	NUMERIC( 8, 0 )
				  // int element
		/// <summary>販売してるアイテムのリストを取ってくる</summary>
		ITEM_GET_SALE_LIST,
		/// <summary>アイテムの画像リストリクエスト</summary>
		ITEM_IMAGE_LIST, // MSTITEMID	NUMERIC( 8, 0 )
						 // int element
		/// <summary>アイテムのタブリストリクエスト</summary>
		ITEM_GET_TAB_LIST,
		/// <summary>購入したアイテムのリストリクエスト</summary>
		ITEM_GET_PERSONAL_LIST,
		/// <summary>アイテム使用リクエスト</summary>
		ITEM_USE, // ITEMOBJID	NUMERIC( 8, 0 )
				  // int element
		/// <summary>会戦リスト依頼</summary>
		CHANCE_BATTLE_LIST,
		/// <summary>会戦起動(敵情報取得)</summary>
		CHANCE_BATTLE_INFO,
		/// <summary>会戦援軍可能リスト回収</summary>
		CHANCE_BATTLE_HELP_LIST,
		/// <summary>会戦援軍リクエスト送信</summary>
		CHANCE_BATTLE_REQUEST_HELP,
		/// <summary>会戦勝利報酬受け取り</summary>
		CHANCE_BATTLE_GET_REWARD,
		/// <summary>会戦デバッグ</summary>
		CHANCE_BATTLE_DEBUG,
		/// <summary>会戦レベルを上げるデバッグ</summary>
		CHANCE_BATTLE_LEVEL_DEBUG,
		/// <summary>巨大ボスデバッグ</summary>
		BIGBOSS_BATTLE_DEBUG,
		/// <summary>勅命リスト依頼</summary>
		QUEST_GET_LIST,
		/// <summary>勅命進行状況設定</summary>
		QUEST_SET_PROGRESS,
		/// <summary>アイテム追加</summary>
		ADD_ITEM,
		/// <summary>カードをストックに入れる</summary>
		ADD_CARD,
		/// <summary>チャージエネルギーを取得</summary>
		GET_GP,
		/// <summary>チャージエネルギーを増やす</summary>
		ADD_GP,
		/// <summary>ランク変更情報取得</summary>
		RANK_CHANGE_INFO,
		/// <summary>イベント戦情報取得</summary>
		EVENT_BATTLE_INFO,
		/// <summary>イベント戦詳細情報取得</summary>
		EVENT_BATTLE_DETAIL,
		/// <summary>現在起動中のイベントが何か</summary>
		CURRENT_EVENT,
		/// <summary>ログインボーナス情報取得</summary>
		LOGIN_REWARD_INFO,
		/// <summary>ログインボーナス受け取り</summary>
		LOGIN_REWARD_GET,
		/// <summary>PRメッセージ取得</summary>
		PR_MESSAGE,
		/// <summary>所有金型最大数通知</summary>
		SYSTEM_MAX,
		/// <summary>レアパック引き直し</summary>
		SYSTEM_PACK,
		/// <summary>新カード枚数通知</summary>
		POOL_NUM,
		/// <summary>カードリスト取得</summary>
		POOL_LIST,
		/// <summary>新カードを手持ちに移動</summary>
		POOL_MOVE,
		/// <summary>ボス討伐チケット情報</summary>
		BOSSTICKETINFO,
		/// <summary>ボス討伐チケット使用</summary>
		USEBOSSTICKET,
		/// <summary>イベント昇進通知</summary>
		EVENT_RANKUP_NOTICE,
		/// <summary>イベント昇進変更通知</summary>
		EVENT_RANKUP_CHANGE,
		/// <summary>イベント昇進準備通知</summary>
		EVENT_RANKUP_INREADNESS,
		/// <summary>演習リスト表示</summary>
		ARENA_LIST,
		/// <summary>演習対戦前情報</summary>
		ARENA_INFO,
		/// <summary>演習対戦結果取得</summary>
		ARENA_RECORD,
		/// <summary>演習取得対戦結果参照</summary>
		ARENA_NEW,
		/// <summary>演習結果確認</summary>
		ARENA_READ,
		/// <summary>巨大ボス出現通知</summary>
		HUGEBOSS_APPEAR_NOTICE,
		/// <summary>巨大ボス情報一覧取得</summary>
		HUGEBOSS_INFO_LIST,
		/// <summary>巨大ボス出現通知を見た</summary>
		HUGEBOSS_APPEAR_READ,
		/// <summary>ボス追加サーバー投入警告を見た</summary>
		HUGEBOSS_WARNING_READ,
		/// <summary>ボックスガチャ情報取得</summary>
		BOX_GACHA_GET_INFO,
		/// <summary>ボックスガチャ購入</summary>
		BOX_GACHA_BUY,
		/// <summary>ボックスガチャ内容取得</summary>
		BOX_GACHA_GET_CONTENTS,
		/// <summary>デバッグ - ボックスガチャポイント設定</summary>
		BOX_GACHA_SET_POINT_DEBUG,
		/// <summary>デバッグ - ボックスガチャランク設定</summary>
		BOX_GACHA_SET_RANK_DEBUG,
	};

	/// <summary>
	/// id is a LongInt, not an int, so this record holds ids wider than the other facility records.
	/// </summary>
	public struct StrongholdNetId{
		public LongInt				id;								//	unsichar**
		/// <summary>
		/// The trailing comments give the server-side type; here an unsigned long arrives in a
		/// signed int.
		/// </summary>
		public int					newFlg;							//	unsinged long int
	};

	/// <summary>
	/// Each short holds an unsigned short from the server, so any value above 32767 reads as
	/// negative here.
	/// </summary>
	public struct StrongholdNetFacilityListData{
		public int					id;								//	unsichar**
		public short				type;							//	unsigned short int
		public short				level;							//	unsigned short int
		public short				positionX;						//	unsigned short int
		public short				positionY;						//	unsigned short int
		public short				rotation;						//	unsigned short int
	};

	/// <summary>
	/// startTime and endTime are unsigned on the server but signed here, so values past
	/// int.MaxValue turn negative.
	/// </summary>
	public struct StrongholdNetConstructData{
		public int					id;								//	unsigned long int
		public short				type;							//	unsigned short int
		public short				level;							//	unsigned short int
		public int					startTime;						//	unsigned long int
		public int					endTime;						//	unsigned long int
	};

	/// <summary>
	/// Every field is widened to int, so the unsigned shorts fit; only the unsigned longs can still
	/// overflow the sign bit.
	/// </summary>
	public struct StrongholdNetFacilityInfoData{
		public int					type;							//	unsigned short int
		public int					level;							//	unsigned short int
		public int					wood;							//	unsigned long int
		public int					steel;							//	unsigned long int
		public int					ragnite;						//	unsigned long int
		public int					ducat;							//	unsigned long int
		public int					duration;						//	unsigned long int
		public int					maxLevel;						//	unsigned short int
		public int					maxNumber;						//	unsigned short int
		/// <summary>
		/// Arrays in a struct are references, so copying this struct shares the same prerequisite
		/// array, and it is null until set.
		/// </summary>
		public PrerequisiteData[]	prerequisiteList;				//	unsigned long int [MAX_NUM_OF_PREREQUISITE]
	};

	/// <summary>
	/// Numbers up to 8 or 12 digits are held in short, so any value above 32767 will not fit;
	/// termsType is a short although its column is text.
	/// </summary>
	public struct StrongholdNetCardPackOld{
		public short				id;								//	NUMERIC( 8, 0 ) ,		--  カードパックID
		public string				name;							//	VARCHAR(  64 ) ,		-- カードパック名
		public short				termsType;						//	VARCHAR(  12 ) ,		-- 条件タイプID
		public short				termsValue;						//	NUMERIC( 12, 0 ) ,		-- 条件値
		public short				cardNumber;						//	NUMERIC( 4, 0 ) ,		-- 含有枚数
	};
}
