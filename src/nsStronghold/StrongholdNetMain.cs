/*
 * Builds the client's requests to the game server for stronghold facilities, resources, items,
 * card packs, chance and boss battles, events, quests, arenas, huge bosses and box gacha, and
 * picks the class each reply is read into. The static sendParam table lists an endpoint path and
 * the ordered key names of its parameters for each request, and the constructor passes it with the
 * DbAccess to ComNetBase. Each request built here carries the user id and session id from ComUser,
 * plus the stronghold id or Common.GetPlatform where its keys ask for them, all formatted as
 * strings in the entry's key order and sent with an eStrongholdNetParamType value. UpdateAccess,
 * overridden from the base, names the class GetData fills for a request type. RecvDbAccessReq
 * reads the outcome back.
 */
using System.Collections.Generic;

using nsCommon;
// ▽[DB連携機能]
using nsNetBase;

namespace nsStronghold
{
	//-------------------------------------------------------------------------
	// ネットワーク管理
	//-------------------------------------------------------------------------
	public class StrongholdNetMain : ComNetBase
	{
		//コンストラクタ
		public StrongholdNetMain(DbAccess db)
			: base(db, sendParam)
		{
		}

		//static定義
		public static ComNetBaseSendParam[] sendParam = new ComNetBaseSendParam[]
		{
			new ComNetBaseSendParam("gallia_sh/stronghold/facilityList"		, new string[]{ "strongholdId", "userId", "sessionID" }),				//要塞施設一覧
			new ComNetBaseSendParam("gallia_sh/stronghold/buildFacility"	, new string[]{ "strongholdId" ,"type", "positionX","positionY","rotation", "userId", "sessionID"}),				//施設建築
			new ComNetBaseSendParam("gallia_sh/stronghold/upgradeFacility"	, new string[]{ "facilityId", "userId", "sessionID" }),					//施設アップグレード
			new ComNetBaseSendParam("gallia_sh/stronghold/removeFacility"	, new string[]{ "facilityId", "userId", "sessionID" }),					//施設撤去
			new ComNetBaseSendParam("gallia_sh/stronghold/underConstList"	, new string[]{ "strongholdId", "userId", "sessionID" }),				//建設中施設一覧
			new ComNetBaseSendParam("gallia_sh/stronghold/cancelFacility"	, new string[]{ "facilityId", "userId", "sessionID" }),					//施設建築/アップグレードキャンセル
			new ComNetBaseSendParam("gallia_sh/facility/facilityInfo"		, new string[]{ "facilityType" ,"level", "userId", "sessionID"}),		//建築/アップグレード施設情報
			new ComNetBaseSendParam("gallia_sh/facility/facilityInfoList"	, new string[]{ "userId", "sessionID"}),								//全施設の建築/アップグレード情報
			new ComNetBaseSendParam("gallia_sh/stronghold/facilityDetail"	, new string[]{ "facilityId" , "userId", "sessionID" }),				//施設詳細情報
			new ComNetBaseSendParam("gallia_sh/stronghold/resourceInfo"		, new string[]{ "strongholdId" , "userId", "sessionID" }),				//要塞資源情報
			new ComNetBaseSendParam("gallia_sh/terminal/resourceDetail"		, new string[]{ "facilityId" , "userId", "sessionID" }),				//資源施設詳細情報
			new ComNetBaseSendParam("gallia_sh/warehouse/capacityInfo"		, new string[]{ "facilityId" , "userId", "sessionID" }),				//倉庫詳細情報
			new ComNetBaseSendParam("gallia_sh/stronghold/buildComplete"	, new string[]{ "strongholdId", "userId", "sessionID" }),				//施設建設完了
			new ComNetBaseSendParam("gallia_sh/stronghold/addResource"	, new string[]{ "strongholdId", "wood", "steel", "ragnite", "ducat", "tp", "ticketNo", "ticketId", "ammo", "chanceAmmo", "userId", "sessionID" }),		//要塞リソース増加(デバッグコマンド)
			new ComNetBaseSendParam("gallia_sh/facility/getTrainingEffect"	, new string[]{ "facilityId" ,"userId" , "sessionID" }),				//トレーニング効果あるタイプを取得
			new ComNetBaseSendParam("gallia_sh/personalCard/getCardPackList"	, new string[]{ "userId" , "sessionID" }),							//カードパック一覧取得
			new ComNetBaseSendParam("gallia_sh/personalCard/buyCardPack"		, new string[]{ "userId", "cardPackId", "number", "sessionID", "platform" }),	//カードパック購入
			new ComNetBaseSendParam("gallia_sh/personalCard/getCardPackGiftInfo", new string[]{ "userId" , "sessionID" }),							//カードパック購入プレゼント情報取得
			new ComNetBaseSendParam("gallia_sh/personalCard/getCardPackGift"	, new string[]{ "userId" ,"type","id", "platform", "sessionID"}),	//カードパック購入プレゼント受取
			new ComNetBaseSendParam("gallia_sh/mail/getUnreadMailNum"			, new string[]{ "userId" , "sessionID" }),							//未読メール数を取得
			new ComNetBaseSendParam("gallia_sh/stronghold/setAmmoMax"			, new string[]{ "strongholdId" , "userId", "sessionID" }),									//弾薬を回復
			new ComNetBaseSendParam("gallia_sh/container/storageFacility"			, new string[]{ "containerId", "facilityId" , "userId", "sessionID" }),				//施設を格納
			new ComNetBaseSendParam("gallia_sh/container/getStorageFacilityList"	, new string[]{ "facilityId" , "userId", "sessionID" }),							//格納した施設一覧取得
			new ComNetBaseSendParam("gallia_sh/container/rebuildFacility"			, new string[]{ "strongholdId" , "containerId", "facilityId", "type", "positionX", "positionY", "rotation" , "userId", "sessionID" }),																			//施設再建造
			new ComNetBaseSendParam("gallia_sh/user/addHonorPoint"					, new string[]{ "userId", "honorPoint" , "sessionID" }),							//栄誉点付与
			new ComNetBaseSendParam("gallia_sh/supply/buyItem"						, new string[]{ "userId", "itemId" , "itemNum" , "platform" , "sessionID", "saleFlg"}),	//アイテム購入
			new ComNetBaseSendParam("gallia_sh/supply/getSaleItemList"				, new string[]{ "userId", "facilityId", "sessionID" }),							//学校で販売しているアイテム取得
			new ComNetBaseSendParam("gallia_sh/supply/productImageList"				, new string[]{ "userId", "sessionID" }),														//物品画像一覧
			new ComNetBaseSendParam("gallia_sh/supply/getItemTabList"                       , new string[]{ "userId", "sessionID" }),                                                                           //商品タブ一覧取得
			new ComNetBaseSendParam("gallia_sh/item/getPersonalItemList"				, new string[]{ "userId", "sessionID" }),							//所持アイテム取得
			new ComNetBaseSendParam("gallia_sh/item/useItem"							, new string[]{ "userId", "itemId", "sellFlag" , "sessionID" }),	//アイテム使用

			new ComNetBaseSendParam("gallia_bt/battle/getChanceBattleList"				, new string[]{ "userId", "sessionID" }),													//チャンス戦一覧を取得
			new ComNetBaseSendParam("gallia_bt/battle/chanceBattleInfo"					, new string[]{ "userId", "chanceBattleId", "sessionID" }),									//チャンス戦情報取得
			new ComNetBaseSendParam("gallia_bt/battle/requestHelpMember"				, new string[]{ "userId", "chanceBattleId","type", "sessionID" }),							//援護要請
			new ComNetBaseSendParam("gallia_bt/battle/requestHelp"						, new string[]{ "userId", "chanceBattleId","type","comment", "sessionID"}),					//イベントチャンス戦で他鎮守府に援護依頼
			new ComNetBaseSendParam("gallia_bt/battle/getReward"						, new string[]{ "userId", "chanceBattleId", "sessionID", "forceFlg" , "platform" }),		//チャンス戦報酬取得
			new ComNetBaseSendParam("gallia_bt/battle/forcedChanceBattle"				, new string[]{ "userId" , "sessionID" }),													//チャンス戦確定
			new ComNetBaseSendParam("gallia_bt/battle/changeBossRank"					, new string[]{ "sessionID","userId", "bossRank" }),										//大型ボスランクを強制的に変更する
			new ComNetBaseSendParam("gallia_bt/battle/forcedHugeBossBattle"				, new string[]{ "userId" , "sessionID" }),			 											//超大型戦作成

			new ComNetBaseSendParam("gallia_sh/quest/getQuestList"						, new string[]{ "userId" , "sessionID" }),													//クエスト一覧取得
			new ComNetBaseSendParam("gallia_sh/quest/setProgress"						, new string[]{ "userId" , "questId" , "questSettingStatus" , "forceFlg" , "sessionID", "platform" }),		//クエスト進行設定(デバッグ)
			new ComNetBaseSendParam("gallia_sh/item/addItem"							, new string[]{ "userId" , "itemId" , "sessionID" }),													//アイテム取得(デバッグ)
			new ComNetBaseSendParam("gallia_sh/personalCard/addCard"					, new string[]{ "userId" , "param00" , "sessionID" }),													//艦船取得（デバッグ）

			new ComNetBaseSendParam("gallia_sh/user/getGP"								, new string[]{ "userId" , "sessionID" , "platform"}),													//GP取得
			new ComNetBaseSendParam("gallia_sh/user/addGP"								, new string[]{ "userId" , "sessionID" , "gp" , "platform" }),																//GP追加

			//中型戦=>ランク変動UI
			new ComNetBaseSendParam("gallia_sh/user/rankInfo"                           , new string[]{ "userId" , "sessionID"  }),                             //ランク変動情報を取得

			//イベント
			new ComNetBaseSendParam("gallia_bt/battle/topEventBattleInfo"				, new string[]{ "userId" , "eventId" , "sessionID" }),													//トップイベント戦情報
			new ComNetBaseSendParam("gallia_bt/battle/eventDetail"						, new string[]{ "userId" , "eventId" , "sessionID" }),													//イベント情報
			new ComNetBaseSendParam("gallia_sh/system/getCurrentEvent"					, new string[]{ "userId" , "sessionID" }),																//開催中のイベント取得
			new ComNetBaseSendParam("gallia_sh/system/getLoginRewardInfo"				, new string[]{ "userId" , "sessionID" }),																//ログイン報酬情報を取得
			new ComNetBaseSendParam("gallia_sh/system/getLoginReward"					, new string[]{ "userId" , "type" , "id" , "platform" , "sessionID" }),									//ログイン報酬を受け取る
			new ComNetBaseSendParam("gallia_sh/system/getPrMessage"						, new string[]{ "userId" , "sessionID" }),																//プレゼン時間用メッセージを取得
			new ComNetBaseSendParam("gallia_sh/system/getMaxValue"						, new string[]{ "userId" , "sessionID" }),																//最大値取得
			new ComNetBaseSendParam("gallia_sh/system/getValuePack"						, new string[]{ "userId" , "sessionID" }),																//最大値パック一覧取得
	
			//艦船プール

			new ComNetBaseSendParam("gallia_sh/personalCard/poolCount"					, new string[]{ "userId" , "sessionID" }),																//艦船プール数取得
			new ComNetBaseSendParam("gallia_sh/personalCard/poolCardList"				, new string[]{ "userId" , "sessionID" }),																//艦船プール一覧取得
			new ComNetBaseSendParam("gallia_sh/personalCard/moveCard"					, new string[]{ "userId" , "cardIdList" , "sessionID" }),												//艦船プールと艦船一覧取得間で艦船移動

			//ボスチケット関連
			new ComNetBaseSendParam("gallia_sh/item/getBossticketInfo"					, new string[]{ "userId" , "sessionID" }),																//ボスチケット所有状況を取得
			new ComNetBaseSendParam("gallia_sh/item/useBossticket"						, new string[]{ "userId" , "sessionID" , "bossAreaId"}),												//ボスチケットを使用

			//トップイベント大型戦ランクアップ関連(2)
			new ComNetBaseSendParam("gallia_bt/battle/setLateHalfBattleNotice"			, new string[]{ "userId" , "sessionID" }),																//報酬受取前に大型戦/ランクアップを表示したか確認
			new ComNetBaseSendParam("gallia_bt/battle/changeHalfBattle"					, new string[]{ "userId" , "sessionID" , "halfBattleType" }),											//選択された戦闘開始
			new ComNetBaseSendParam("gallia_bt/battle/setInReadiness"					, new string[]{ "userId" , "sessionID" }),																//出撃準備開始をDBに通知。大型戦とランクアップで共通

			//艦隊演習
			new ComNetBaseSendParam("gallia_sh/arena/getArenaList"						, new string[]{ "userId" , "sessionID" }),																//演習リストを取得
			new ComNetBaseSendParam("gallia_sh/arena/getArenaInfo"						, new string[]{ "userId" , "sessionID" , "arenaId" }),													//演習情報一覧取得
			new ComNetBaseSendParam("gallia_sh/arena/getPastArenaList"					, new string[]{ "userId" , "sessionID" }),																//演習戦過去リストを取得
			new ComNetBaseSendParam("gallia_sh/arena/getArenaNewFlag"					, new string[]{ "userId" , "sessionID" }),																//演習NEWフラグを取得
			new ComNetBaseSendParam("gallia_sh/arena/setArenaRead"						, new string[]{ "userId" , "sessionID" , "arenaId" }),													//演習未読フラグを落とす

			//超大型戦
			new ComNetBaseSendParam("gallia_sh/hugeBoss/getHugeBossAppearNotice"		, new string[]{ "sessionID","userId" }),																	//超大型が出現した事を通知
			new ComNetBaseSendParam("gallia_sh/hugeBoss/getHugeBossInfoList"			, new string[]{ "sessionID","userId", "eventId" }),															//超大型情報取得
			new ComNetBaseSendParam("gallia_sh/hugeBoss/setHugeBossAppearRead"			, new string[]{ "sessionID","userId", "hugeBossId" }),														//超大型出現情報を閲覧したことを記録
			new ComNetBaseSendParam("gallia_sh/hugeBoss/setHugeBossWarningRead"			, new string[]{ "sessionID","userId", "hugeBossId" }),														//超大型警戒情報を閲覧したことを記録

			//箱ガチャ関連
			new ComNetBaseSendParam("gallia_sh/boxGacha/getBoxGachaInfo"				, new string[]{ "sessionID","userId","cardPackId" }),														//箱ガチャイベント情報取得 
			new ComNetBaseSendParam("gallia_sh/boxGacha/buyBoxGacha"					, new string[]{ "sessionID","userId","platform","cardPackId","buyNum" }),									//箱ガチャ購入(クリアしてたら(仮)に交換でこれを使用)
			new ComNetBaseSendParam("gallia_sh/boxGacha/getBoxGachaContents"			, new string[]{ "sessionID","userId","eventId" }),															//獲得ボックスポイント、交換済み情報、ランキング情報を取得
			new ComNetBaseSendParam("gallia_sh/boxGacha/setBoxGachaPoint"				, new string[]{ "sessionID","userId","boxGachaPoint" }),													//獲得ポイントを加算(★デバッグ用★)
			new ComNetBaseSendParam("gallia_sh/boxGacha/setBoxGachaRank"				, new string[]{ "sessionID","userId","boxGachaRankLap","boxGachaRank" }),									//ランクを変更(★デバッグ用★)

		};

		/// <summary>
		/// Maps a request type to the class its reply is read into. The int the base passes is cast
		/// to eStrongholdNetParamType, and each case returns the result of GetData for one class.
		/// Several types share a class, and many are read as the plain ComNetBaseParam. A new
		/// request type needs a case here, or it falls through to false.
		/// </summary>
		protected override bool UpdateAccess(int paramType)
		{
			// The cast accepts any int. A value with no case below reaches the final return false
			// rather than throwing.
			switch( (eStrongholdNetParamType)paramType )
			{
				// Facility and stronghold queries each name their own StrongholdNetParam class as
				// the target of GetData.
				case eStrongholdNetParamType.FACILITY_LIST:			return GetData< StrongholdNetParamFacilityList >();
				case eStrongholdNetParamType.BUILD_FACILITY:		return GetData< StrongholdNetParamBuildFacility >();
				case eStrongholdNetParamType.UPGRADE_FACILITY:		return GetData< StrongholdNetParamUpgradeFacility >();
				case eStrongholdNetParamType.REMOVE_FACILITY:		return GetData< StrongholdNetParamRemoveFacility >();
				case eStrongholdNetParamType.UNDER_CONST_LIST:		return GetData< StrongholdNetParamUnderConstList >();
				case eStrongholdNetParamType.CANCEL_FACILITY:		return GetData< StrongholdNetParamCancelFacility >();
				case eStrongholdNetParamType.FACILITY_INFO:			return GetData< StrongholdNetParamFacilityInfo >();
				case eStrongholdNetParamType.FACILITY_INFO_LIST:	return GetData< StrongholdNetParamFacilityInfoList >();	
				case eStrongholdNetParamType.FACILITY_DETAIL:		return GetData< StrongholdNetParamFacilityDetail >();
				case eStrongholdNetParamType.RESOURCE_INFO:			return GetData< StrongholdNetParamResourceInfo >();
				case eStrongholdNetParamType.RESOURCE_DETAIL:		return GetData< StrongholdNetParamResourceDetail >();
				case eStrongholdNetParamType.CAPACITY_INFO:			return GetData< StrongholdNetParamCapacityInfo >();
				// Build completion and resource adding are read into the base ComNetBaseParam
				// rather than a subclass. SendNetAddAmmoFuel also sends ADD_RESOURCE, so its reply
				// goes through this same case.
				case eStrongholdNetParamType.BUILD_COMPLETE:		return GetData< nsNetBase.ComNetBaseParam >();	
				case eStrongholdNetParamType.ADD_RESOURCE:			return GetData< nsNetBase.ComNetBaseParam >();	
				case eStrongholdNetParamType.TRAINING_GET_EFFECT:	return GetData< StrongholdNetParamTrainingEffect >();
				case eStrongholdNetParamType.CARD_PACK_LIST:		return GetData< StrongholdNetParamCardPackList >();
				case eStrongholdNetParamType.CARD_PACK_BUY:			return GetData< StrongholdNetParamCardPackBuy >();
				case eStrongholdNetParamType.CARD_PACK_GIFT_INFO:	return GetData< StrongholdNetParamCardPackGiftInfo >();
				case eStrongholdNetParamType.CARD_PACK_GIFT_GET:	return GetData< StrongholdNetParamCardPackGiftGet >();
				case eStrongholdNetParamType.UNREAD_MAIL_NUM:		return GetData< StrongholdNetParamUnreadMailNum >();
				// Ammo recovery, sent by SendNetRecoveryAmmo, also uses the base parameter class.
				case eStrongholdNetParamType.RECOVERY_AMMO:			return GetData< nsNetBase.ComNetBaseParam >();
				case eStrongholdNetParamType.STORAGE_FACILITY:			return GetData< StrongholdNetParamStorageFacility >();
				case eStrongholdNetParamType.GET_STORAGE_FACILITY_LIST:	return GetData< StrongholdNetParamStorageFacilityList >();
				case eStrongholdNetParamType.REBUILD_FACILITY:			return GetData< StrongholdNetParamRebuildFacility >();
				case eStrongholdNetParamType.ADD_HONOR_POINT:			return GetData< StrongholdNetParamAddHonorPoint >();
				// Purchases from both SendNetItemBuy overloads land here and use the base class.
				// The listing requests below have their own classes.
				case eStrongholdNetParamType.ITEM_BUY:					return GetData< nsNetBase.ComNetBaseParam >();
				case eStrongholdNetParamType.ITEM_GET_SALE_LIST:		return GetData< StrongholdNetParamItemGetSaleList >();
				case eStrongholdNetParamType.ITEM_IMAGE_LIST:			return GetData< StrongholdNetParamItemImageData >();
				case eStrongholdNetParamType.ITEM_GET_TAB_LIST:         return GetData<StrongholdNetParamProductGetTabList>();
				case eStrongholdNetParamType.ITEM_GET_PERSONAL_LIST:	return GetData< StrongholdNetParamItemGetPersonalList >();
				// ITEM_USE serves both using and selling, because SendNetItemUse and
				// SendNetItemSell send the same request type.
				case eStrongholdNetParamType.ITEM_USE:					return GetData< StrongholdNetParamItemUse >();
				case eStrongholdNetParamType.CHANCE_BATTLE_LIST:		return GetData< StrongholdNetParamChanceBattleList >();
				case eStrongholdNetParamType.CHANCE_BATTLE_INFO:		return GetData< StrongholdNetParamChanceBattleInfo >();
				// The help-member list and the help request share
				// StrongholdNetParamChanceBattleHelp, so a change to that class affects both
				// replies.
				case eStrongholdNetParamType.CHANCE_BATTLE_HELP_LIST:	return GetData< StrongholdNetParamChanceBattleHelp >();
				case eStrongholdNetParamType.CHANCE_BATTLE_REQUEST_HELP:return GetData< StrongholdNetParamChanceBattleHelp >();
				case eStrongholdNetParamType.CHANCE_BATTLE_GET_REWARD:	return GetData< StrongholdNetParamChanceBattleReward >();				
				// CHANCE_BATTLE_DEBUG, sent by SendNetChanceBattleDebug, has its own class.
				// CHANCE_BATTLE_LEVEL_DEBUG, sent by SendNetBossLevelDebug, uses the base class.
				case eStrongholdNetParamType.CHANCE_BATTLE_DEBUG:		return GetData< StrongholdNetParamChanceBattleDebug >();				
				case eStrongholdNetParamType.CHANCE_BATTLE_LEVEL_DEBUG:	return GetData< nsNetBase.ComNetBaseParam >();		
				case eStrongholdNetParamType.BIGBOSS_BATTLE_DEBUG:		return GetData< StrongholdNetParamBigBossBattleDebug >();
				case eStrongholdNetParamType.QUEST_GET_LIST:			return GetData< StrongholdNetParamQuestList >();
				// The quest-progress, add-item and add-card debug requests are all read into the
				// base class.
				case eStrongholdNetParamType.QUEST_SET_PROGRESS:		return GetData< nsNetBase.ComNetBaseParam >();
				case eStrongholdNetParamType.ADD_ITEM:					return GetData< nsNetBase.ComNetBaseParam >();
				case eStrongholdNetParamType.ADD_CARD:					return GetData< nsNetBase.ComNetBaseParam >();
				// Getting and adding GP share StrongholdNetParamGetGp, so the reply to
				// SendNetAddGp is read in the same shape as the reply to SendNetGetGp.
				case eStrongholdNetParamType.GET_GP:					return GetData< StrongholdNetParamGetGp >();
				case eStrongholdNetParamType.ADD_GP:					return GetData< StrongholdNetParamGetGp >();
				case eStrongholdNetParamType.RANK_CHANGE_INFO:			return GetData<StrongholdNetParamRankChangeInfo>();
				case eStrongholdNetParamType.EVENT_BATTLE_INFO:			return GetData< StrongholdNetParamEventBattleInfo >();				//そのイベントでのプレイ情報
				case eStrongholdNetParamType.EVENT_BATTLE_DETAIL:		return GetData< StrongholdNetParamEventBattleDetail >();			//現在開催しているイベント情報				
				case eStrongholdNetParamType.CURRENT_EVENT:				return GetData< StrongholdNetParamCurrentEvent >();
				case eStrongholdNetParamType.LOGIN_REWARD_INFO:			return GetData< StrongholdNetParamLoginRewardInfo >();
				case eStrongholdNetParamType.LOGIN_REWARD_GET:			return GetData< StrongholdNetParamLoginRewardGet >();
				case eStrongholdNetParamType.PR_MESSAGE:				return GetData< StrongholdNetParamPrMessage >();
				case eStrongholdNetParamType.SYSTEM_MAX:				return GetData< StrongholdNetParamSystemMax >();
				case eStrongholdNetParamType.SYSTEM_PACK:				return GetData< StrongholdNetParamSystemPack >();
				// Pool count and pool list have their own classes. POOL_MOVE is the only request
				// this class sends through SendDbAccessReqList, and it uses the base class.
				case eStrongholdNetParamType.POOL_NUM:					return GetData< StrongholdNetParamPoolNum >();
				case eStrongholdNetParamType.POOL_LIST:					return GetData< StrongholdNetParamPoolList >();
				case eStrongholdNetParamType.POOL_MOVE:					return GetData< nsNetBase.ComNetBaseParam >();
				case eStrongholdNetParamType.BOSSTICKETINFO:			return GetData< StrongholdNetParamBossTicketInfo >();
				case eStrongholdNetParamType.USEBOSSTICKET:				return GetData< StrongholdNetParamUseBossTicket >();
				// The three rank-up calls, SendChangeHalfBattle, SendSetInReadiness and
				// SendSetLateHalfBattleNotice, are all read into the base class.
				case eStrongholdNetParamType.EVENT_RANKUP_CHANGE:		return GetData< nsNetBase.ComNetBaseParam >();
				case eStrongholdNetParamType.EVENT_RANKUP_INREADNESS:	return GetData< nsNetBase.ComNetBaseParam >();
				case eStrongholdNetParamType.EVENT_RANKUP_NOTICE:		return GetData< nsNetBase.ComNetBaseParam >();
				case eStrongholdNetParamType.ARENA_LIST:				return GetData< StrongholdNetParamArenaList >();
				case eStrongholdNetParamType.ARENA_INFO:				return GetData< StrongholdNetParamArenaInfo >();
				case eStrongholdNetParamType.ARENA_RECORD:				return GetData< StrongholdNetParamArenaList >();			//同じ情報で取得方法を変えるのでここではArenaInfoではなくArenaListを参照する
				case eStrongholdNetParamType.ARENA_NEW:					return GetData< StrongholdNetParamArenaNew >();
				// Marking an arena as read uses the base class, unlike the other arena requests
				// above.
				case eStrongholdNetParamType.ARENA_READ:				return GetData< nsNetBase.ComNetBaseParam >();
				// Each huge boss request has its own reply class, the two read-marking requests
				// included.
				case eStrongholdNetParamType.HUGEBOSS_APPEAR_NOTICE:	return GetData< HugeBossAppearNotice >();
				case eStrongholdNetParamType.HUGEBOSS_INFO_LIST:		return GetData< HugeBossInfoList >();
				case eStrongholdNetParamType.HUGEBOSS_APPEAR_READ:		return GetData< HugeBossAppearRead >();
				case eStrongholdNetParamType.HUGEBOSS_WARNING_READ:		return GetData< HugeBossWarningRead >();
				// Each box gacha request has its own reply class, the two debug setters included.
				case eStrongholdNetParamType.BOX_GACHA_GET_INFO:		return GetData< BoxGachaGetInfo >();
				case eStrongholdNetParamType.BOX_GACHA_BUY:				return GetData< BoxGachaBuy>();
				case eStrongholdNetParamType.BOX_GACHA_GET_CONTENTS:	return GetData< BoxGachaGetContents >();
				case eStrongholdNetParamType.BOX_GACHA_SET_POINT_DEBUG:	return GetData< BoxGachaPointDebug >();
				case eStrongholdNetParamType.BOX_GACHA_SET_RANK_DEBUG:	return GetData< BoxGachaRankDebug >();
		}	
			// Reached for any request type with no case above. False is returned without calling
			// GetData.
			return false;
		}

		/// <summary>
		/// Casts the request type to int for SendDbAccessRequest. The methods below build
		/// sendParamData with one string per key name of the matching sendParam entry, in the same
		/// order, so a reorder in one place needs the same reorder in the other.
		/// </summary>
		public bool SendDbAccessReq(eStrongholdNetParamType paramType, string[] sendParamData)
		{
			return SendDbAccessRequest((int)paramType, sendParamData);
		}
		/// <summary>
		/// List-based variant: each array element is one parameter and may carry several strings.
		/// SendNetPoolMove uses it to send a whole list of card ids under one key.
		/// </summary>
		public bool SendDbAccessReqList( eStrongholdNetParamType paramType ,List<string>[] sendParamList )
		{
			return SendDbAccessRequestList( (int)paramType , sendParamList );
		}
		/// <summary>
		/// Reads a request's outcome through the base. success is set by RecvDbAccessRequest, and
		/// param is passed by ref so the base can assign the caller's variable.
		/// </summary>
		public bool RecvDbAccessReq(out bool success, ref ComNetBaseParam param, eStrongholdNetParamType paramType)
		{
			return RecvDbAccessRequest( out success, ref param, (int)paramType );
		}

		//--------------------------------------------------
		// 施設情報取得
		public bool SendNetFacilityInfo(eFacilityType facilityType, int level )
		{
			// The enum is cast to int first, so ToString yields the number rather than the member
			// name an enum's own ToString would give.
			int t_facilityType = (int)facilityType;
			// Values follow the facilityInfo keys: type, level, user id, session id. For example,
			// level 3 of a type whose value is 2 sends "2", "3", then the two ids.
			return SendDbAccessReq( eStrongholdNetParamType.FACILITY_INFO , new string[]{ t_facilityType.ToString(),  level.ToString(), ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}
		
		// 全施設建築／アップグレード情報取得
		public bool SendNetFacilityInfoList()
		{
			// Unlike SendNetFacilityInfo, this sends no facility type or level, only the user and
			// session ids.
			return SendDbAccessReq( eStrongholdNetParamType.FACILITY_INFO_LIST , new string[]{ ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 要塞施設リスト
		public bool SendNetFacilityList()
		{
			// The stronghold id is read from ComUser at call time, so the request names whichever
			// stronghold ComUser holds when it is built.
			return SendDbAccessReq( eStrongholdNetParamType.FACILITY_LIST , new string[]{ ComUser.ComUserGetStrongholdId().ToString(), ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 施設詳細情報
		public bool SendNetFacilityDetail(int facilityId)
		{
			// Addresses one facility by its id, followed by the user and session ids in
			// facilityDetail key order.
			return SendDbAccessReq( eStrongholdNetParamType.FACILITY_DETAIL , new string[]{ facilityId.ToString(), ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 施設建築
		public bool SendNetBuildFacility(eFacilityType facilityType, int posX, int posY, int rotate)
		{
			// Cast to int so the facility type is sent as its number.
			int t_facilityType = (int)facilityType;
			// Values follow the buildFacility keys: stronghold id, type, positionX, positionY,
			// rotation, user id, session id. For example, type 4 placed at (10, 12) with rotation
			// 90 sends "4", "10", "12", "90" between the stronghold id and the user id.
			return SendDbAccessReq( eStrongholdNetParamType.BUILD_FACILITY , new string[]{ ComUser.ComUserGetStrongholdId().ToString(), t_facilityType.ToString(), posX.ToString(), posY.ToString() , rotate.ToString() , ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 施設アップグレード
		public bool SendNetUpgradeFacility(int facilityId)
		{
			// Upgrade, removal and cancel all send the facility id, user id and session id. They
			// differ only in request type and endpoint.
			return SendDbAccessReq( eStrongholdNetParamType.UPGRADE_FACILITY , new string[]{ facilityId.ToString(),  ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 施設撤去
		public bool SendNetRemoveFacility(int facilityId)
		{
			return SendDbAccessReq( eStrongholdNetParamType.REMOVE_FACILITY , new string[]{ facilityId.ToString(),  ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 施設建設／アップグレードキャンセル
		public bool SendNetCancelFacility(int facilityId)
		{
			return SendDbAccessReq( eStrongholdNetParamType.CANCEL_FACILITY , new string[]{ facilityId.ToString(), ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 建設中施設取得
		public bool SendNetUnderConstList()
		{
			// Like SendNetFacilityList, this sends the current stronghold id first. It uses the
			// UNDER_CONST_LIST type, so the reply is read into StrongholdNetParamUnderConstList.
			return SendDbAccessReq( eStrongholdNetParamType.UNDER_CONST_LIST , new string[]{ ComUser.ComUserGetStrongholdId().ToString(), ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 要塞リソース情報取得
		public bool SendNetResourceInfo()
		{
			// Resource information is requested per stronghold, again using the id ComUser holds
			// at call time.
			return SendDbAccessReq( eStrongholdNetParamType.RESOURCE_INFO , new string[]{ ComUser.ComUserGetStrongholdId().ToString(), ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 資源施設詳細情報
		public bool SendNetResourceDetail(int facilityId)
		{
			// Resource and warehouse details are both requested by facility id. They differ only
			// in request type and endpoint.
			return SendDbAccessReq( eStrongholdNetParamType.RESOURCE_DETAIL , new string[]{ facilityId.ToString() , ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}
		
		// 倉庫
		public bool SendNetCapacityInfo(int facilityId)
		{
			return SendDbAccessReq( eStrongholdNetParamType.CAPACITY_INFO , new string[]{ facilityId.ToString() , ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 施設建設完了
		public bool SendNetBuildComplete()
		{
			// Sends the stronghold id rather than a facility id. UpdateAccess reads the reply as
			// the base ComNetBaseParam.
			return SendDbAccessReq( eStrongholdNetParamType.BUILD_COMPLETE , new string[]{ ComUser.ComUserGetStrongholdId().ToString(), ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 要塞リソース増加
		public bool SendNetAddResource(int wood, int steel, int ragnite, int ducat, int tp , int gp, int ticketId , int ticketCount, int ammo , int fuel )
		{
			// GP is not among the addResource keys, so a non-zero amount goes out first as a
			// separate ADD_GP request. A zero amount sends nothing for GP.
			if ( gp != 0 )
			{
				// The bool from SendNetAddGp is discarded, so this method's result reflects only
				// the resource request below.
				SendNetAddGp( gp );                
			}

			// Values fill the addResource keys by position. ticketCount goes to ticketNo and fuel
			// goes to chanceAmmo. ticketId is sent after ticketCount even though it comes first
			// among the parameters, so ticketId 7 with ticketCount 2 sends "2" then "7".
			return SendDbAccessReq( eStrongholdNetParamType.ADD_RESOURCE , 
									new string[]{ ComUser.ComUserGetStrongholdId().ToString(), wood.ToString(), steel.ToString(), 
										ragnite.ToString(), ducat.ToString(), tp.ToString(), ticketCount.ToString(), ticketId.ToString(), ammo.ToString(), fuel.ToString(), ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// Reuses the resource-adding request to change only the ammo and fuel values.
		/// </summary>
		public bool SendNetAddAmmoFuel( int ammo , int fuel )
		{
			// This zero fills the seven slots from wood through ticketId.
			int t_add_val = 0;
			// Twelve values in the same order as SendNetAddResource: stronghold id, seven zeros,
			// ammo, fuel in the chanceAmmo slot, user id, session id.
			return SendDbAccessReq( eStrongholdNetParamType.ADD_RESOURCE , 
									new string[]{ ComUser.ComUserGetStrongholdId().ToString(), 
										t_add_val.ToString(), 
										t_add_val.ToString(), 
										t_add_val.ToString(), 
										t_add_val.ToString(), 
										t_add_val.ToString(), 
										t_add_val.ToString(), 
										t_add_val.ToString(), 
										ammo.ToString(), 
										fuel.ToString(), 
										ComUser.ComUserGetUserId().ToString(), 
										ComUser.ComUserGetSessionId().ToString() } );
		}

		// 施設にユニットをセット
		public bool SendNetFacilitySetUnit(int facilityId , int cardId , bool assignFlag )
		{
			return true;
		}

		// 施設でセットしているユニットを取得
		public bool SendNetFacilityGetUnit(int facilityId)
		{
			return true;
		}

		// ユニットを入院させる
		public bool SendNetHospitalizedUnit(int facilityId)
		{
			return true;
		}
		
		// トレーニング施設にセットしているカードを取得
		public bool SendNetTrainingGetUnit(int facilityId)
		{
			return true;
		}
	
		// トレーニング施設にカードをセットする
		public bool SendNetTrainingSetUnit(int facilityId ,int[] cardId)
		{		
			return true;
		}

		/// <summary>
		/// トレーニング施設で効果ありタイプを取得
		/// </summary>
		public bool SendNetTrainingGetEffect( int facilityId )
		{
			// Asks for the training effect types of one facility: facility id first, then the user
			// and session ids.
			return SendDbAccessReq( eStrongholdNetParamType.TRAINING_GET_EFFECT , new string[]{ facilityId.ToString()  ,ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// カードパックを取得
		/// </summary>
		public bool SendNetCardPackList()
		{
			// The card pack list needs only the user and session ids.
			return SendDbAccessReq( eStrongholdNetParamType.CARD_PACK_LIST , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// カードパックを購入
		/// </summary>
		public bool SendNetCardPackBuy( int cardPackId , int cardPackCount )
		{
			// Values follow the buyCardPack keys: user id, pack id, count in the number slot,
			// session id, then the platform. Buying 3 of pack 10 sends "10" and "3" in the second
			// and third slots.
			return SendDbAccessReq( eStrongholdNetParamType.CARD_PACK_BUY , new string[]{ ComUser.ComUserGetUserId().ToString() , cardPackId.ToString() , cardPackCount.ToString(), ComUser.ComUserGetSessionId().ToString() , Common.GetPlatform().ToString() } );
		}

		/// <summary>
		/// カードパック購入プレゼント情報取得
		/// </summary>
		public bool SendNetCardPackGiftInfo( )
		{
			return SendDbAccessReq( eStrongholdNetParamType.CARD_PACK_GIFT_INFO , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// カードパック購入プレゼント受取
		/// </summary>
		public bool SendNetCardPackGiftGet( LongInt id , bool isSendMail )
		{
			// The bool is sent as a number, so true becomes 1 and false becomes 0.
			int sendMail = (isSendMail==true?1:0);
			// The mail flag fills the slot named type in getCardPackGift, followed by id, platform
			// and session id. LongInt is formatted by its own ToString.
			return SendDbAccessReq( eStrongholdNetParamType.CARD_PACK_GIFT_GET , new string[]{ ComUser.ComUserGetUserId().ToString() , sendMail.ToString() , id.ToString() , Common.GetPlatform().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 未読メール数を取得
		/// </summary>
		public bool SendNetUnreadMailNum()
		{
			return SendDbAccessReq( eStrongholdNetParamType.UNREAD_MAIL_NUM , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 要塞弾薬を回復
		/// </summary>
		public bool SendNetRecoveryAmmo()
		{
			// Ammo recovery is requested for the current stronghold id and carries no amount,
			// unlike SendNetAddAmmoFuel.
			return SendDbAccessReq( eStrongholdNetParamType.RECOVERY_AMMO , new string[]{ ComUser.ComUserGetStrongholdId().ToString(), ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 施設を格納
		/// </summary>
		public bool SendNetStorageFacility( int containerId, int facilityId )
		{
			// The container id comes before the facility id, matching the storageFacility keys.
			return SendDbAccessReq( eStrongholdNetParamType.STORAGE_FACILITY , new string[]{ containerId.ToString(), facilityId.ToString() , ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 格納した施設一覧を取得
		/// </summary>
		public bool SendNetGetStorageFacilityList( int facilityId )
		{
			// The stored list is requested by a facility id, the only key besides the user and
			// session ids.
			return SendDbAccessReq( eStrongholdNetParamType.GET_STORAGE_FACILITY_LIST , new string[]{ facilityId.ToString() , ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 施設再建築
		/// </summary>
		public bool SendNetRebuildFacility( int containerId, int facilityId, eFacilityType type, int posX, int posY, int rotation )
		{
			// Nine values in rebuildFacility order: stronghold id, container id, facility id, type
			// cast to int so it goes as a number, X, Y, rotation, user id, session id.
			return SendDbAccessReq( eStrongholdNetParamType.REBUILD_FACILITY , new string[]{ ComUser.ComUserGetStrongholdId().ToString() , containerId.ToString(), facilityId.ToString(), ((int)type).ToString(), posX.ToString(), posY.ToString(), rotation.ToString() ,ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 栄誉P付与デバッグ
		/// </summary>
		public bool SendNetAddHonorPoint( int addHonorPoint )
		{
			// The honor point amount goes between the user id and the session id, as in the
			// addHonorPoint keys.
			return SendDbAccessReq( eStrongholdNetParamType.ADD_HONOR_POINT, new string[]{ ComUser.ComUserGetUserId().ToString() , addHonorPoint.ToString() ,ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// Single-item purchase: delegates with an amount of 1.
		/// </summary>
		public bool SendNetItemBuy( int itemId )
		{
			return SendNetItemBuy(itemId,1);
		}

		// 物品購入
		public bool SendNetItemBuy( int itemId,int amount )
		{
			// Whether the product is on sale is looked up from ComStronghold when the request is
			// built, and sent as 1 or 0.
			int t_saleFlg =(ComStronghold.GetProductSaleFlag(itemId))? 1 : 0 ;
			// Values follow the buyItem keys, with saleFlg last after the session id. Buying 2 of
			// sale item 5 sends "5", "2", platform, session id, "1".
			return SendDbAccessReq( eStrongholdNetParamType.ITEM_BUY , new string[]{ ComUser.ComUserGetUserId().ToString(), itemId.ToString(), amount.ToString(), Common.GetPlatform().ToString(), ComUser.ComUserGetSessionId().ToString() ,t_saleFlg.ToString() } );
		}

		// 学校で販売しているアイテム取得
		public bool SendNetItemGetSaleList(int facilityId)
		{
			// The sale list is scoped to one facility id, placed between the user and session ids.
			return SendDbAccessReq( eStrongholdNetParamType.ITEM_GET_SALE_LIST , new string[]{ ComUser.ComUserGetUserId().ToString(), facilityId.ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 物品画像取得(購入画面・所持画面用)
		public bool SendNetImageItemList()
		{
			// The image list, tab list and held-item list requests each send only the user and
			// session ids.
			return SendDbAccessReq( eStrongholdNetParamType.ITEM_IMAGE_LIST , new string[]{ ComUser.ComUserGetUserId().ToString(),  ComUser.ComUserGetSessionId().ToString() } );
		}
        /// <summary>
        /// 商品タブリスト取得
        /// </summary>
        public bool SendNetItemGetTabList()
        {
            return SendDbAccessReq(eStrongholdNetParamType.ITEM_GET_TAB_LIST, new string[]{    ComUser.ComUserGetUserId().ToString(),
                                                                                            ComUser.ComUserGetSessionId().ToString()});
        }

		// 所持品一覧取得
		public bool SendNetItemGetPersonalList()
		{
			return SendDbAccessReq( eStrongholdNetParamType.ITEM_GET_PERSONAL_LIST , new string[]{ ComUser.ComUserGetUserId().ToString(),  ComUser.ComUserGetSessionId().ToString() } );
		}

		// アイテム使用
		public bool SendNetItemUse( int itemId )
		{
			// Use and sell share the ITEM_USE request. Using sends "0" in the sellFlag slot, while
			// SendNetItemSell puts the sell count there.
			return SendDbAccessReq( eStrongholdNetParamType.ITEM_USE , new string[]{ ComUser.ComUserGetUserId().ToString(), itemId.ToString(), "0",  ComUser.ComUserGetSessionId().ToString() } );
		}

		// アイテム販売
		public bool SendNetItemSell( int itemId )
		{
			// Delegates with a count of 1, so one item is sold.
			return SendNetItemSell(itemId,1);
		}

        // アイテム販売
        public bool SendNetItemSell(int itemId, int count)
		{
			// The count fills the sellFlag slot, so selling 3 sends "3" where SendNetItemUse sends
			// "0". A count of 0 produces the same values as using the item.
			return SendDbAccessReq( eStrongholdNetParamType.ITEM_USE , new string[]{ ComUser.ComUserGetUserId().ToString(), itemId.ToString(), count.ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// クエスト一覧取得
		public bool SendNetGetQuestList()
		{
			return SendDbAccessReq( eStrongholdNetParamType.QUEST_GET_LIST , new string[]{ ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// クエスト進行設定(デバッグ)
		public bool SendNetSetQuestProgress( int questId, int questSettingStatus, bool forceFlag )
		{
			// forceFlag is sent as 1 or 0.
			int t_forceFlag = ((forceFlag)? 1 : 0);
			// Values follow the setProgress keys: user id, quest id, status, force flag, session
			// id, platform.
			return SendDbAccessReq( eStrongholdNetParamType.QUEST_SET_PROGRESS , new string[]{ ComUser.ComUserGetUserId().ToString(), questId.ToString(), questSettingStatus.ToString(), t_forceFlag.ToString(), ComUser.ComUserGetSessionId().ToString(), Common.GetPlatform().ToString() } );
		}

		// クエスト進行設定(デバッグ)
		public bool SendNetSetQuestProgress( int questId, int questSettingStatus )
		{
			// Passes false for forceFlag, so "0" is sent.
			return SendNetSetQuestProgress( questId, questSettingStatus, false );
		}

		// チャンス戦一覧取得
		public bool SendNetChanceBattleList()
		{
			return SendDbAccessReq( eStrongholdNetParamType.CHANCE_BATTLE_LIST , new string[]{ ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// チャンス戦情報取得
		public bool SendNetChanceBattleInfo(long chanceBattleId)
		{
			// The chance battle id is a long and is sent between the user and session ids.
			return SendDbAccessReq( eStrongholdNetParamType.CHANCE_BATTLE_INFO , new string[]{ ComUser.ComUserGetUserId().ToString(), chanceBattleId.ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 援護要請可能艦船を取得
		public bool SendNetChanceBattleHelpList(long chanceBattleId, bool isDivisionOnly)
		{
			// The flag is inverted before sending, so isDivisionOnly true puts "0" in the type
			// slot and false puts "1".
			int t_isAll = ((isDivisionOnly)? 0 : 1);		//0(自分の艦隊)か、1(全員)の数字で渡したい
			return SendDbAccessReq( eStrongholdNetParamType.CHANCE_BATTLE_HELP_LIST , new string[]{ ComUser.ComUserGetUserId().ToString(), chanceBattleId.ToString(), t_isAll.ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}
		
		// 援護要請送信
		public bool SendNetChanceBattleHelp(long chanceBattleId , bool isDivisionOnly)
		{
			// Delegates with an empty help message.
			return SendNetChanceBattleHelp( chanceBattleId, isDivisionOnly, string.Empty );
		}
		
		//イベントチャンス戦　他鎮守府に援護要請 
		//isDivisionOnly 0かつ点数で枠を埋めるならhelpMessageは空文字("")を設定する
		public bool SendNetChanceBattleHelp(long chanceBattleId , bool isDivisionOnly, string helpMessage)
		{			
			int t_isAll = ((isDivisionOnly) ? 0 : 1);		//0(自分の艦隊)か、1(全員)の数字で渡したい
			// helpMessage goes into the comment slot as is, without ToString, between the type
			// flag and the session id.
			return SendDbAccessReq( eStrongholdNetParamType.CHANCE_BATTLE_REQUEST_HELP , new string[]{ ComUser.ComUserGetUserId().ToString(), chanceBattleId.ToString(), t_isAll.ToString(), helpMessage, ComUser.ComUserGetSessionId().ToString() } );
		}

		// チャンス戦海域クリア報酬取得
		public bool SendNetChanceBattleReward(long chanceBattleId ,bool forceFlag )
		{
			// forceFlag becomes 1 or 0.
			int t_forceFlag = ((forceFlag)? 1 : 0);
			// Here the session id comes before the flag and the platform, following the getReward
			// keys: user id, battle id, session id, forceFlg, platform.
			return SendDbAccessReq( eStrongholdNetParamType.CHANCE_BATTLE_GET_REWARD , new string[]{ ComUser.ComUserGetUserId().ToString(), chanceBattleId.ToString(), ComUser.ComUserGetSessionId().ToString(), t_forceFlag.ToString(), Common.GetPlatform().ToString() } );
		}
		
		// チャンス戦海域クリア報酬取得
		public bool SendNetChanceBattleReward(long chanceBattleId )
		{
			// Passes false, so "0" is sent as forceFlg.
			return SendNetChanceBattleReward( chanceBattleId, false );
		}

		// チャンス戦デバッグ
		public bool SendNetChanceBattleDebug( )
		{
			// This and SendNetBigBossBattleDebug both send only the user and session ids. They
			// differ in request type.
			return SendDbAccessReq( eStrongholdNetParamType.CHANCE_BATTLE_DEBUG , new string[]{ ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 大型ボスデバッグ
		public bool SendNetBigBossBattleDebug()
		{
			return SendDbAccessReq( eStrongholdNetParamType.BIGBOSS_BATTLE_DEBUG , new string[]{ ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 大型ボス生成デバッグ
		public bool SendNetBossLevelDebug( string level )
		{
			// The changeBossRank keys start with sessionID, so the session id is sent first. level
			// is already a string and goes into the bossRank slot unchanged.
			return SendDbAccessReq( eStrongholdNetParamType.CHANCE_BATTLE_LEVEL_DEBUG , new string[]{ ComUser.ComUserGetSessionId().ToString(), ComUser.ComUserGetUserId().ToString() , level } );
		}

		// アイテム取得(デバッグ)
		public bool SendNetAddItemDebug(int itemId)
		{
			// The item id fills the itemId slot between the user and session ids.
			return SendDbAccessReq( eStrongholdNetParamType.ADD_ITEM , new string[]{ ComUser.ComUserGetUserId().ToString(), itemId.ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		// 艦船取得(デバッグ)
		public bool SendNetAddCardDebug(int cardId)
		{
			// The card id fills the slot named param00 in the addCard keys.
			return SendDbAccessReq( eStrongholdNetParamType.ADD_CARD , new string[]{ ComUser.ComUserGetUserId().ToString(), cardId.ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		//GP取得
		public bool SendNetGetGp()
		{
			// The platform comes after the session id, as in the getGP keys.
			return SendDbAccessReq( eStrongholdNetParamType.GET_GP , new string[]{ ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() , Common.GetPlatform().ToString() } );
		}

		//GP追加(デバッグ)
		public bool SendNetAddGp( int addGp )
		{
			// The amount goes after the session id and before the platform, following the addGP
			// keys. SendNetAddResource also calls this when its gp is non-zero.
			return SendDbAccessReq( eStrongholdNetParamType.ADD_GP , new string[]{ ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), addGp.ToString() , Common.GetPlatform().ToString() } );
		}

		//ランク変動情報取得
		public bool SendNetRankChangeInfo()
		{
			return SendDbAccessReq(eStrongholdNetParamType.RANK_CHANGE_INFO, new string[] { ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() });
		}

		///--------------------------------------------------
		/// イベント
		///--------------------------------------------------
		//だれでもポイントイベントのプレイ情報取得
		public bool SendNetEventBattleInfo(int eventId)
		{
			// Play information for one event, chosen by eventId between the user and session ids.
			return SendDbAccessReq( eStrongholdNetParamType.EVENT_BATTLE_INFO , new string[]{ ComUser.ComUserGetUserId().ToString(), eventId.ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		//だれでもポイントイベント情報取得
		public bool SendNetEventBattleDetail(int eventId )
		{
			// Same values as SendNetEventBattleInfo, but the EVENT_BATTLE_DETAIL type, so the
			// reply is read into StrongholdNetParamEventBattleDetail.
			return SendDbAccessReq( eStrongholdNetParamType.EVENT_BATTLE_DETAIL , new string[]{ ComUser.ComUserGetUserId().ToString(), eventId.ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		//開催中のイベント情報取得
		public bool SendNetCurrentEvent()
		{
			return SendDbAccessReq( eStrongholdNetParamType.CURRENT_EVENT , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		//ログイン報酬情報取得
		public bool SendNetLoginRewardInfo()
		{
			return SendDbAccessReq( eStrongholdNetParamType.LOGIN_REWARD_INFO , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		//ログイン報酬の受け取り
		public bool SendNetLoginRewardGet(long rewardId , bool isSendMail )
		{
			// isSendMail becomes 1 or 0 and fills the type slot of getLoginReward, as in
			// SendNetCardPackGiftGet.
			int sendMail = (isSendMail==true?1:0);
			// The reward id follows the mail flag, then the platform and the session id.
			return SendDbAccessReq( eStrongholdNetParamType.LOGIN_REWARD_GET , new string[]{ ComUser.ComUserGetUserId().ToString() , sendMail.ToString() , rewardId.ToString() , Common.GetPlatform().ToString() , ComUser.ComUserGetSessionId().ToString() });
		}

		//プレゼン用メッセージ情報
		public bool SendNetGetPrMessage()
		{
			return SendDbAccessReq( eStrongholdNetParamType.PR_MESSAGE , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		//最大値取得
		public bool SendNetGetSystemMax()
		{
			// The system maximum, value pack, pool count and pool list requests each send only the
			// user and session ids.
			return SendDbAccessReq( eStrongholdNetParamType.SYSTEM_MAX , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		//最大値追加可能数取得
		public bool SendNetGetSystemPack()
		{
			return SendDbAccessReq( eStrongholdNetParamType.SYSTEM_PACK , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		//プール数取得
		public bool SendNetPoolNum( )
		{
			return SendDbAccessReq( eStrongholdNetParamType.POOL_NUM , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		//プール一覧取得
		public bool SendNetPoolCardList()
		{
			return SendDbAccessReq( eStrongholdNetParamType.POOL_LIST , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		//カード移動
		public bool SendNetPoolMove( long[] cardIdList )
		{
			// One list per moveCard key, in the order userId, cardIdList, sessionID.
			List< string >[] t_paramString = new List< string >[3];
			// Each list must be created before use, since new List<string>[3] holds three nulls.
			for( int i=0 ; i<t_paramString.Length ; i++ )
			{
				t_paramString[i] = new List< string >();
			}

			//ユーザーID
			t_paramString[0].Add( ComUser.ComUserGetUserId().ToString() );

			//カードリスト
			for( int i=0 ; i<cardIdList.Length ; i++ )
			{
				// Each card id is added as its own string to the middle list, so three ids yield
				// three entries under cardIdList. An empty array leaves that list empty, and a
				// null array throws at Length.
				t_paramString[1].Add( cardIdList[i].ToString() );
			}

			//セッションID
			t_paramString[2].Add( ComUser.ComUserGetSessionId().ToString() );
			// Sent through the list-based path rather than SendDbAccessReq because one key carries
			// several values.
			return SendDbAccessReqList( eStrongholdNetParamType.POOL_MOVE , t_paramString );
		}

		/// <summary>
		/// The arena list needs only the user and session ids. SendNetArenaRecord sends the same
		/// values under ARENA_RECORD.
		/// </summary>
		public bool SendNetArenaList()
		{
			return SendDbAccessReq( eStrongholdNetParamType.ARENA_LIST , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 流星戦戦闘情報取得
		/// </summary>
		public bool SendNetArenaInfo(int _arenaId)
		{
			// The arena id goes after the session id, as in the getArenaInfo keys.
			return SendDbAccessReq( eStrongholdNetParamType.ARENA_INFO , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString(), _arenaId.ToString() } );
		}

		/// <summary>
		/// 流星戦演習記録取得
		/// </summary>
		public bool SendNetArenaRecord()
		{
			// Same values as SendNetArenaList. Only the request type and endpoint differ, and
			// UpdateAccess reads both replies into StrongholdNetParamArenaList.
			return SendDbAccessReq( eStrongholdNetParamType.ARENA_RECORD , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 流星戦NEW情報取得
		/// </summary>
		public bool SendNetArenaNew()
		{
			return SendDbAccessReq( eStrongholdNetParamType.ARENA_NEW , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// 流星戦 未読フラグを落とす
		/// </summary>
		public bool SendNetArenaRead( int _arenaId )
		{
			// The arena id follows the session id, as in the setArenaRead keys. The reply is read
			// as the base class.
			return SendDbAccessReq( eStrongholdNetParamType.ARENA_READ , new string[]{ ComUser.ComUserGetUserId().ToString() , ComUser.ComUserGetSessionId().ToString(), _arenaId.ToString() } );
		}

		/// <summary>
		/// ボスチケット所有状況を取得
		/// </summary>
		public bool SendGetBossTicketInfo()
		{
			return SendDbAccessReq( eStrongholdNetParamType.BOSSTICKETINFO , new string[]{ ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() } );
		}

		/// <summary>
		/// ボスチケットを使用
		/// </summary>
		public bool SendUseBossTicket(int _areaId)
		{
			// The area id fills the bossAreaId slot after the session id.
			return SendDbAccessReq( eStrongholdNetParamType.USEBOSSTICKET , new string[]{ ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), _areaId.ToString() } );
		}

		/// <summary>
		/// Sends only the user and session ids under EVENT_RANKUP_NOTICE. The reply is read as the
		/// base class.
		/// </summary>
		public bool SendSetLateHalfBattleNotice()
		{
			return SendDbAccessReq(eStrongholdNetParamType.EVENT_RANKUP_NOTICE, new string[] { ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() });
		}

		/// <summary>
		/// The selected battle number fills the halfBattleType slot after the session id.
		/// </summary>
		public bool SendChangeHalfBattle( int _select_battle )
		{
			return SendDbAccessReq(eStrongholdNetParamType.EVENT_RANKUP_CHANGE, new string[] { ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString(), _select_battle.ToString() });
		}

		/// <summary>
		/// Sends only the user and session ids under EVENT_RANKUP_INREADNESS.
		/// </summary>
		public bool SendSetInReadiness()
		{
			return SendDbAccessReq(eStrongholdNetParamType.EVENT_RANKUP_INREADNESS, new string[] { ComUser.ComUserGetUserId().ToString(), ComUser.ComUserGetSessionId().ToString() });
		}

		/// <summary>
		/// The huge boss and box gacha requests from here on put the session id first and the user
		/// id second, following their key lists, unlike the user-first order above.
		/// </summary>
		public bool SendGetHugeBossAppearNotice()
		{
			return SendDbAccessReq(eStrongholdNetParamType.HUGEBOSS_APPEAR_NOTICE, new string[] { ComUser.ComUserGetSessionId().ToString(), ComUser.ComUserGetUserId().ToString() });
		}

		/// <summary>
		/// eventId follows the session and user ids.
		/// </summary>
		public bool SendGetHugeBossInfoList( int eventId )
		{
			return SendDbAccessReq(eStrongholdNetParamType.HUGEBOSS_INFO_LIST, new string[] { ComUser.ComUserGetSessionId().ToString(), ComUser.ComUserGetUserId().ToString(),eventId.ToString() });
		}

		/// <summary>
		/// bossId fills the hugeBossId slot.
		/// </summary>
		public bool SendSetHugeBossAppearRead( int bossId )
		{
			return SendDbAccessReq(eStrongholdNetParamType.HUGEBOSS_APPEAR_READ, new string[] { ComUser.ComUserGetSessionId().ToString(), ComUser.ComUserGetUserId().ToString(),bossId.ToString() });
		}

		/// <summary>
		/// Same shape as SendSetHugeBossAppearRead, but with the warning-read request type.
		/// </summary>
		public bool SendSetHugeBossWarningRead( int bossId )
		{
			return SendDbAccessReq(eStrongholdNetParamType.HUGEBOSS_WARNING_READ, new string[] { ComUser.ComUserGetSessionId().ToString(), ComUser.ComUserGetUserId().ToString(),bossId.ToString() });
		}

		/// <summary>
		/// cardPackId is the third value, after the session and user ids.
		/// </summary>
		public bool SendGetBoxGachaInfo(int cardPackId )
		{
			return SendDbAccessReq(eStrongholdNetParamType.BOX_GACHA_GET_INFO, new string[] { ComUser.ComUserGetSessionId().ToString(), ComUser.ComUserGetUserId().ToString(), cardPackId.ToString() });
		}

		public bool SendBuyBoxGacha( int cardPackId , int buyNum )
		{
			// The platform slot gets the fixed value 1 instead of Common.GetPlatform, which the
			// other purchase requests use.
			int t_platform = 1;
			// Order follows buyBoxGacha: session id, user id, platform, pack id, buy count.
			return SendDbAccessReq(eStrongholdNetParamType.BOX_GACHA_BUY, new string[] { ComUser.ComUserGetSessionId().ToString(), ComUser.ComUserGetUserId().ToString(),  t_platform.ToString(), cardPackId.ToString(), buyNum.ToString() });
		}

		/// <summary>
		/// Box gacha contents are requested by event id, not by card pack id.
		/// </summary>
		public bool SendGetBoxGachaContents(int eventId)
		{
			return SendDbAccessReq(eStrongholdNetParamType.BOX_GACHA_GET_CONTENTS, new string[] { ComUser.ComUserGetSessionId().ToString(), ComUser.ComUserGetUserId().ToString(), eventId.ToString() });
		}

		/// <summary>
		/// The point value is a LongInt formatted by its own ToString.
		/// </summary>
		public bool SendSetBoxGachaPointDebug(LongInt boxGachaPoint )
		{
			return SendDbAccessReq(eStrongholdNetParamType.BOX_GACHA_SET_POINT_DEBUG, new string[] { ComUser.ComUserGetSessionId().ToString(), ComUser.ComUserGetUserId().ToString(), boxGachaPoint.ToString() });
		}

		/// <summary>
		/// Lap and rank are sent in that order, matching boxGachaRankLap and then boxGachaRank.
		/// </summary>
		public bool SendSetBoxGachaRankDebug( int boxGachaRankLap , int boxGachaRank )
		{
			return SendDbAccessReq(eStrongholdNetParamType.BOX_GACHA_SET_RANK_DEBUG, new string[] { ComUser.ComUserGetSessionId().ToString(), ComUser.ComUserGetUserId().ToString(), boxGachaRankLap.ToString() , boxGachaRank.ToString() });
		}
	}
}
