/*
 * Declares data holders for stronghold features: facilities and resources, card packs and box
 * gacha, shop items, chance battles and huge boss events, rankings, login rewards and system
 * limits. Most classes derive from nsNetBase.ComNetBaseParam and add only public fields. The
 * remaining types are records that those classes hold as single fields or arrays, so each holder
 * is the root of a small tree of plain objects. Only a few members have logic: three constructors
 * that copy arguments into fields, the bit tests on CurrentEventInfo, and RankingData.find, which
 * maps a rank to the index of the band that contains it.
 */
namespace nsStronghold
{
	/// <summary>
	/// Wraps a single array of facility list entries and adds nothing else to the base parameter.
	/// </summary>
	public class StrongholdNetParamFacilityList : nsNetBase.ComNetBaseParam
	{
		public StrongholdNetFacilityListData[]	facilityList;
	}
	
	/// <summary>
	/// Holds a facility id with start, end and current time values, all as int;
	/// StrongholdNetParamRebuildFacility has exactly the same four fields.
	/// </summary>
	public class StrongholdNetParamBuildFacility : nsNetBase.ComNetBaseParam
	{
		public int	id;
		public int	startTime;
		public int	endTime;
		public int	currentTimeStamp;
	}

	/// <summary>
	/// Identifies the facility by short type and level rather than by id, and carries the same
	/// three time values as the build holder.
	/// </summary>
	public class StrongholdNetParamRemoveFacility : nsNetBase.ComNetBaseParam
	{
		public short	type;
		public short	level;
		public int		startTime;
		public int		endTime;
		public int		currentTimeStamp;
	}

	/// <summary>
	/// Has the same field set as StrongholdNetParamRemoveFacility, so data for either operation can
	/// be copied field for field into the other.
	/// </summary>
	public class StrongholdNetParamUpgradeFacility : nsNetBase.ComNetBaseParam
	{
		public short	type;
		public short	level;
		public int		startTime;
		public int		endTime;
		public int		currentTimeStamp;
	}

	public class StrongholdNetParamUnderConstList : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// The other holders with a currentTimeStamp field give no unit, but their startTime and
		/// endTime sit beside it as plain ints in the same way.
		/// </summary>
		public int							currentTimeStamp;	// 現在のタイムスタンプ（秒）
		public StrongholdNetConstructData[]	facilityList;
	}

	/// <summary>
	/// Adds no fields, so it carries only what nsNetBase.ComNetBaseParam defines.
	/// </summary>
	public class StrongholdNetParamCancelFacility : nsNetBase.ComNetBaseParam
	{
	}

	/// <summary>
	/// The four resource costs and the duration use the same names as the cost fields of the
	/// detail, resource and capacity holders below.
	/// </summary>
	public class StrongholdNetParamFacilityInfo : nsNetBase.ComNetBaseParam
	{
		public int					wood;				// 必要な木材
		public int					steel;				// 必要な鉄鋼
		public int					ragnite;			// 必要なラグナイト原石
		public int					ducat;				// 必要なダカット
		public int					duration;			// 必要な工期（秒）
		public int					maxLevel;			// Max Level
		public int					maxNumber;			// Max Number
		public PrerequisiteData[]	prerequisiteList;
	}
	
	public class StrongholdNetParamFacilityInfoList : nsNetBase.ComNetBaseParam
	{
		public StrongholdNetFacilityInfoData[]	facilityInfoList;
	}

	/// <summary>
	/// Current and next-level values pair up by name: effect1 with nextEffect1, and so on up to
	/// effect3, with level beside nextLevel.
	/// </summary>
	public class StrongholdNetParamFacilityDetail : nsNetBase.ComNetBaseParam
	{
		public int	type;
		public int	level;
		public int	effect1;
		public int	effect2;
		public int	effect3;
		public int	nextLevel;
		public int	nextEffect1;
		public int	nextEffect2;
		public int	nextEffect3;
		public int	wood;			// 必要な木材
		public int	steel;			// 必要な鉄鋼
		public int	ragnite;		// 必要なラグナイト原石
		public int	ducat;			// 必要なダカット
		public int	duration;		// 必要な工期（秒）
	}

	/// <summary>
	/// Wood, steel and ragnite each follow the same six-field run: level, amount, increase, item
	/// increase, item end time and maximum. Ammo and chance ammo instead have amount, increase,
	/// maximum, full time and a maximum-item end time.
	/// </summary>
	public class StrongholdNetParamResourceInfo : nsNetBase.ComNetBaseParam
	{
		public int	tp;
		public int	st;
		public int	woodLevel;
		public int	wood;
		public int	woodInc;
		public int	woodItemInc;		// 木材資源アイテムの効果(増加量)
		public int	woodItemEndTime;	// 木材資源アイテムの使用有効期限(0の場合は使用していない)
		public int	maxWood;
		public int	steelLevel;
		public int	steel;
		public int	steelInc;
		public int	steelItemInc;		// 鉄鋼資源アイテムの効果(増加量)
		public int	steelItemEndTime;	// 鉄鋼資源アイテムの使用有効期限(0の場合は使用していない)
		public int	maxSteel;
		public int	ragniteLevel;
		public int	ragnite;
		public int	ragniteInc;
		public int	ragniteItemInc;		// ラグナイト原石アイテムの効果(増加量)
		public int	ragniteItemEndTime;	// ラグナイト原石アイテムの使用有効期限(0の場合は使用していない)
		public int	maxRagnite;
		public int	ducat;
		public int	ducatInc;
		public int	ammo;
		public int	ammoInc;
		public int	maxAmmo;
		/// <summary>
		/// ammoFullTime and chanceAmmoFullTime are plain ints with no unit given; they sit beside
		/// item end times whose value 0 is a stated special case.
		/// </summary>
		public int	ammoFullTime;
		public int	ammoMaxItemEndTime;			// 弾(補給上限)アイテムの使用有効期限(0の場合は使用していない)
		public int	chanceAmmo;
		public int	chanceAmmoInc;
		public int	maxChanceAmmo;
		public int	chanceAmmoFullTime;
		public int	chanceAmmoMaxItemEndTime;	// チャンス弾(補給上限)アイテムの使用有効期限(0の場合は使用していない)
		public int	reservationItemNum;
		public int	supplyAmmoUseNum;
		public int	supplyAmmoMaxUseNum;
		public int	supplyChanceAmmoUseNum;
		public int	supplyChanceAmmoMaxUseNum;
		public int	unreadCheerNum;
		public int	maxCardNumber;
		public int	cheerLevel;
		public int	unreadThreadNum;
		public int	poolItemEndTime;			// 魔法の杖使用時の有効期限
		public int	currentTimeStamp;

	}

	/// <summary>
	/// currentInc and nextInc give the increase before and after the next level, next to the four
	/// resource costs and the duration for that step.
	/// </summary>
	public class StrongholdNetParamResourceDetail : nsNetBase.ComNetBaseParam
	{
		public int	type;
		public int	level;
		public int	currentInc;
		public int	nextLevel;
		public int	nextInc;
		public int	wood;				// 必要な木材
		public int	steel;				// 必要な鉄鋼
		public int	ragnite;			// 必要なラグナイト原石
		public int	ducat;				// 必要なダカット
		public int	duration;			// 必要な工期（秒）
	}

	/// <summary>
	/// Each current resource cap has a next-level counterpart: maxWood with nextMaxWood, maxSteel
	/// with nextMaxSteel, maxRagnite with nextMaxRagnite.
	/// </summary>
	public class StrongholdNetParamCapacityInfo : nsNetBase.ComNetBaseParam
	{
		public int	type;
		public int	level;
		public int	nextLevel;
		public int	maxWood;
		public int	maxSteel;
		public int	maxRagnite;
		public int	nextMaxWood;
		public int	nextMaxSteel;
		public int	nextMaxRagnite;
		public int	wood;				// 必要な木材
		public int	steel;				// 必要な鉄鋼
		public int	ragnite;			// 必要なラグナイト原石
		public int	ducat;				// 必要なダカット
		public int	duration;			// 必要な工期（秒）
	}

	public class StrongholdNetParamFacilityGetUnit : nsNetBase.ComNetBaseParam
	{
		public int assignCardId;
	}

	public class StrongholdNetParamHospitalizedUnit : nsNetBase.ComNetBaseParam
	{
		public	int						assignCardId;			// 入院中の機体額が配属されていたカードID
		/// <summary>
		/// The rate is a short, while the card id beside it is an int.
		/// </summary>
		public short					currentRecoveryRate;	// 現在の回復率
		public HospitalizedUnit[]		hospitalizationList;	// 入院中機体リスト
	}

	/// <summary>
	/// The eight addPoint fields, suffixed 00 to 07, pair by suffix with the eight nextAddPoint
	/// fields. maxTrainingUnit pairs with nextMaxTrainingUnit in the same way.
	/// </summary>
	public class StrongholdNetParamTrainingUnit : nsNetBase.ComNetBaseParam
	{
		public	int						assignCardId;
		public	short					addPoint00;
		public	short					addPoint01;
		public	short					addPoint02;
		public	short					addPoint03;
		public	short					addPoint04;
		public	short					addPoint05;
		public	short					addPoint06;
		public	short					addPoint07;
		public	short					maxTrainingUnit;
		public	short					nextAddPoint00;
		public	short					nextAddPoint01;
		public	short					nextAddPoint02;
		public	short					nextAddPoint03;
		public	short					nextAddPoint04;
		public	short					nextAddPoint05;
		public	short					nextAddPoint06;
		public	short					nextAddPoint07;
		public	short					nextMaxTrainingUnit;
		public	StrongholdNetCardId[]	trainingList;			// 現在訓練中のリスト
	}

	public class StrongholdNetParamTrainingEffect : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// Holds a single current and next value; these are shorts, as in the training holder.
		/// </summary>
		public	short					addPoint;
		public	short					nextAddPoint;
	}

	
	
	// ガチャ
	
	//　削除予定
	public class StrongholdNetParamCardPackListOld : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// Uses the StrongholdNetCardPackOld element type, unlike StrongholdNetParamCardPackList,
		/// which groups StrongholdNetCardPack entries.
		/// </summary>
		public	StrongholdNetCardPackOld[]	cardPackList;	//	ｶｰﾄﾞﾊﾟｯｸリスト
	};

	/// <summary>
	/// Does not derive from the base parameter; it appears only as an element of
	/// StrongholdNetCardPackGroup.cardPackList.
	/// </summary>
	public class StrongholdNetCardPack
	{
		/// <summary>
		/// The only member is RANK_MAX; BoxGachaDef.eSpecialCode repeats the same value and adds
		/// RANK_1.
		/// </summary>
		public enum eSpecialCode
		{
			RANK_MAX	= 999,
		};

		/// <summary>
		/// Its values match the codes listed for the short termsType field, so comparing the two
		/// needs a cast between the enum and short.
		/// </summary>
		public enum eTermsType
		{
			TP	= 0,
			GP	= 1,
			ST	= 2,
			BP	= 3,
		};

		public short	id;					//	1	ｶｰﾄﾞﾊﾟｯｸID
		public string	name;				//	2	ｶｰﾄﾞﾊﾟｯｸ名
		public string	image;				//	3	ｶｰﾄﾞﾊﾟｯｸ画像
		public string	detail;				//	4	ｶｰﾄﾞﾊﾟｯｸ詳細
		public string	detail2;			//	5	ｶｰﾄﾞﾊﾟｯｸ詳細2
		public short	rarity;				//	6	（ｶｰﾄﾞﾊﾟｯｸ）開放（条件）ﾌﾟﾚｲﾔﾗﾝｸ
		public short	termsType;			//	7	（ｶｰﾄﾞﾊﾟｯｸ）開放（条件）ﾀｲﾌﾟ 0:TP  1:GP 2:ST 3:BP
		public short	termsValue;			//	8	（ｶｰﾄﾞﾊﾟｯｸ）開放（条件）時の値（コスト）
		public short	firstFlg;			//	9	初回購入かどうかのフラグ　1:初回	0:初回ではない
		// 購入可能回数（購入可能範囲外はnull）
		public	short	remainPurchaseNumber;
		/// <summary>
		/// Set only by the full constructor; the parameterless constructor leaves it null.
		/// </summary>
		public	string	termsName;			//	ガチャを引く際に消費するリソースの名称 やっつけ用


		// プレイヤーが持っているかどうかチェックする際に使われる
		public int		termsPossession;
		// ボックスガチャ用ランクプールのベース
		public short	boxGachaRank;
		/// <summary>
		/// A short, like boxGachaRank, even though termsPossession beside it is an int.
		/// </summary>
		public short	cardNumber;


		/// <summary>
		/// Leaves every field at its default, so strings such as detail2 and image stay null and
		/// numbers stay zero.
		/// </summary>
		public StrongholdNetCardPack()
		{
		}

		/// <summary>
		/// The argument order differs from the field order: aCardNumber comes just before the
		/// optional aBoxGachaRank. Calling new StrongholdNetCardPack(5, "A", "B", 1, 1, 300, "GP",
		/// 1200, 10) therefore gives cardNumber 10 and boxGachaRank 1.
		/// </summary>
		public StrongholdNetCardPack( short aId, string aName, string aDetail, short aRarity, short aTermsType, short aTermsValue, string aTermsName, int aTermsPossession, short aCardNumber, short aBoxGachaRank = 1 )
		{
			id				= aId;
			name			= aName;
			detail			= aDetail;
			// detail2 has no parameter and becomes an empty string rather than null, while image
			// and remainPurchaseNumber are not assigned, so they keep null and 0.
			detail2			= string.Empty;
			rarity			= aRarity;
			termsType		= aTermsType;
			termsValue		= aTermsValue;
			// Every pack built by this constructor starts with firstFlg 0, whatever the other
			// arguments are.
			firstFlg		= 0;
			termsName		= aTermsName;
			termsPossession	= aTermsPossession;
			boxGachaRank	= aBoxGachaRank;
			cardNumber		= aCardNumber;
		}

	};

	/// <summary>
	/// Groups card packs under an id and a tab number; StrongholdNetParamCardPackList holds an
	/// array of these groups.
	/// </summary>
	public class StrongholdNetCardPackGroup
	{
		public short					id;
		public short					tab;
		public string					detail;
		public StrongholdNetCardPack[]	cardPackList;	//	ｶｰﾄﾞﾊﾟｯｸリスト

		public StrongholdNetCardPackGroup()
		{
		}

		public StrongholdNetCardPackGroup( short aId, short aTab, string aDetail, StrongholdNetCardPack[] aCardPackList )
		{
			id           = aId;
			tab          = aTab;
			detail       = aDetail;
			// The array reference is stored as given, with no copy, so later changes to the
			// caller's array show through cardPackList.
			cardPackList = aCardPackList;
		}
	}

	/// <summary>
	/// The groups nest two levels deep: groupList, then each group's cardPackList.
	/// </summary>
	public class StrongholdNetParamCardPackList : nsNetBase.ComNetBaseParam
	{
		public StrongholdNetCardPackGroup[]	groupList;	//	ｶｰﾄﾞﾊﾟｯｸグループリスト
		// カード倍率（プラスの場合は数値が変わる場合（好感度UPの場合）は100が1%をあらわす）
		public	int									dct_up_magnification;
	};

	public class StrongholdNetParamCardPackBuy : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// The card ids use StrongholdNetId, while the gifts reuse the CardPackGift type of
		/// StrongholdNetParamCardPackGiftInfo.
		/// </summary>
		public	StrongholdNetId[]	cardIdList;	//	カード ＩＤ
		// 購入タイプ		0:通常購入	1:チャンス購入	2:お宝(プール)購入
		public	int					chanceFlg;
		// 0…通常ガチャ	1…全プール
		public	int					poolFlg;
		// 景品内容
		public	CardPackGift[]		giftList;
	};

	public class StrongholdNetParamCardPackGiftInfo : nsNetBase.ComNetBaseParam
	{
		public CardPackGift[] giftList;	// カード景品
	};

	public class StrongholdNetParamCardPackGiftGet : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// Has the same single-field shape as receiveFlg in StrongholdNetParamLoginRewardGet.
		/// </summary>
		public	int		receiveFlg;
	};


	//	メール
	public class StrongholdNetParamUnreadMailNum : nsNetBase.ComNetBaseParam
	{
		public	int		unreadMailNum;
	};


	// 複数系設備
	public class StrongholdNetParamStorageFacility : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// Identifies the facility by a short type only, with no level, unlike the remove and
		/// upgrade holders.
		/// </summary>
		public	short	type;
		public	int		startTime;
		public	int		endTime;
		public	int		currentTimeStamp;
	};
	
	/// <summary>
	/// Pairs the current storage count and time with their next-level values: storageNum beside
	/// nextStorageMax, storageTime beside nextStorageTime.
	/// </summary>
	public class StrongholdNetParamStorageFacilityList : nsNetBase.ComNetBaseParam
	{
		public StorageFacility[]	facilityList;
		public	int					assignCardId;
		public	int					storageNum;
		public	int					storageTime;
		public	int					nextStorageMax;
		public	int					nextStorageTime;
	};
	
	/// <summary>
	/// Mirrors StrongholdNetParamBuildFacility field for field.
	/// </summary>
	public class StrongholdNetParamRebuildFacility : nsNetBase.ComNetBaseParam
	{
		public	int		id;
		public	int		startTime;
		public	int		endTime;
		public	int		currentTimeStamp;
	};
	
	/// <summary>
	/// honorPoint and rankCategory are plain ints, like rankCategory in
	/// StrongholdNetParamRankChangeInfo.
	/// </summary>
	public class StrongholdNetParamAddHonorPoint : nsNetBase.ComNetBaseParam
	{
		public	int		honorPoint;
		public	int		rankCategory;
	}

	// アイテム商品購入
	public class StrongholdNetParamItemBuy : nsNetBase.ComNetBaseParam
	{
	};

	// アイテム画像取得
	public class StrongholdNetParamItemImageData : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// stProductImageData and stItemImageData have identical fields but are separate types, so
		/// their arrays cannot be assigned to one another.
		/// </summary>
		public class stProductImageData
		{
			public int id;
			public string image;
		};
		public class stItemImageData
		{
			public int id;
			public string image;
		};

		public stProductImageData[] productList;
		public stItemImageData[] itemList;
	};

	// アイテム購入リスト取得
	public class StrongholdNetParamItemGetSaleList : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// nextPurchaseTime and currentTimeStamp sit side by side as ints.
		/// </summary>
		public int assignCardId;
		public int nextPurchaseTime;
		public int itemNum;
		public int currentTimeStamp;
	};

	// 商品情報
	public class TabProductItemInfo
	{
		public int itemId;
		public int itemNumber;
	};

	/// <summary>
	/// The two constants name currency codes 1 and 2. buyCurrency is a plain int, so nothing here
	/// limits it to those values.
	/// </summary>
	public class TabProductInfo
	{
		public const int CURRENCY_GP = 1;
		public const int CURRENCY_DCT = 2;

		public int productId;						// Duct Productのid
		/// <summary>
		/// Each entry pairs an item id with a count in TabProductItemInfo.
		/// </summary>
		public TabProductItemInfo[] itemList;	
		public string productName;
		public string productDescription;
		public int buyCurrency;
		public int price;
		public int buyLevel;						// 確立タブ,使えそうタブ,注目タブの場合には１個で固定（他はnull）
		public int buyNumber;
		public int buyRank;
	};

	/// <summary>
	/// All four tab lists share the TabProductInfo element type, so the same code can read any of
	/// them.
	/// </summary>
	public class StrongholdNetParamProductGetTabList : nsNetBase.ComNetBaseParam
	{
		public TabProductInfo[] popularItemList;	// 確立アイテムリスト
		public TabProductInfo[] saleItemList;		// 注目アイテムリスト
		public TabProductInfo[] classicItemList;	// 玄人アイテムリスト
		public TabProductInfo[] usefulItemList;	    // 使えそうアイテムリスト
	};

	// 継続アイテム取得
	public class StrongholdNetParamItemGetPersonalList : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// Wood, steel and ragnite pair a growth rate with an end time. The seven stats from exp to
		/// hit pair a growth rate with a remaining count instead.
		/// </summary>
		public PersonalItemInfo[]	personalItemList;			// 継続アイテムのリスト

		public int woodGrowthRate;
		public int woodEndTime;
		public int steelGrowthRate;
		public int steelEndTime;
		public int ragniteGrowthRate;
		public int ragniteEndTime;
		public int expGrowthRate;
		public int expRemainedNum;
		public int hpGrowthRate;
		public int hpRemainedNum;
		public int attackGrowthRate;
		public int attackRemainedNum;
		public int avoidGrowthRate;
		public int avoidRemainedNum;
		public int defenseGrowthRate;
		public int defenseRemainedNum;
		public int apGrowthRate;
		public int apRemainedNum;
		public int searchGrowthRate;
		public int searchRemainedNum;
		public int rangeGrowthRate;
		public int rangeRemainedNum;
		public int hitGrowthRate;
		public int hitRemainedNum;
		public int currentTimeStamp;
	};

	// アイテム使用
	public class StrongholdNetParamItemUse : nsNetBase.ComNetBaseParam
	{
	}

	// チャレンジバトル取得
	public class StrongholdNetParamChanceBattleList : nsNetBase.ComNetBaseParam
	{
		public ChanceBattleData[]	battleList;	// バトル一覧
	};
	
	/// <summary>
	/// leaderId uses LongInt while leaderLevel and reqUserId are int; each list field has its own
	/// element type.
	/// </summary>
	public class StrongholdNetParamChanceBattleInfo : nsNetBase.ComNetBaseParam
	{
		public ChanceBattleLog[]		logList;		// ボス撃破の記録
		public ChanceBattleReward[]		rewardList;		// バトル成功時のリワード
		public ChanceBattleRewardUser[]	userList;		// リワード表示情報
		public int						reqUserId;		// フレンドコード
		public string					reqUserName;	// 表示名
		public string					reqComment;		// ひとこと
		public LongInt					leaderId;		// リーダーカード
		public int						leaderLevel;	// リーダーレベル
		public int						joinNumber;		// 参加人数
		public int						helpFlag;		// ヘルプフラグ
		public int						areaId;			// エリアID
		public int						endTime;		// 終了時間
	};

	public class StrongholdNetParamChanceBattleHelp : nsNetBase.ComNetBaseParam
	{
		public ChanceBattleHelpUser[]	userList;		// 他参加者リスト
	}

	public class StrongholdNetParamChanceBattleReward : nsNetBase.ComNetBaseParam
	{
		public ChanceBattleReward[]		rewardList;		// バトル成功時のリワード
	};
	
	/// <summary>
	/// Holds a chance value, a battle id, and the opponent deck's id, name and total HP.
	/// </summary>
	public class StrongholdNetParamChanceBattleDebug : nsNetBase.ComNetBaseParam
	{
		public	int			chance;
		public	LongInt		chanceBattleId;
		public	int			oppDeckId;
		public	string		oppDeckName;
		public	int			oppTotalHP;
	};

	public class StrongholdNetParamBigBossBattleDebug : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// Adds only one field, an object from nsBattle2.
		/// </summary>
		public nsBattle2.DbDataRiseBossBattleInfo riseBossBattleInfo;
	};
	
	// ビックリボス
	public class HugeBossAppearNotice : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// The field hugeBossAppearNotice differs in case from the class name HugeBossAppearNotice,
		/// so the two names do not collide.
		/// </summary>
		public	short				warningFlag;
		public	short				hugeBossAppearNotice;
	};
	
	/// <summary>
	/// Together with the next few classes it forms a tree: HugeBossInfo holds one HugeBossUserInfo
	/// and an array of HugeBossDefeatRewardList. Each of those holds HugeBossPartsDefeatRewardList
	/// entries.
	/// </summary>
	public class HugeBossInfoList : nsNetBase.ComNetBaseParam
	{
		public	HugeBossInfo[]			hugeBossInfoList;		// 京↑びっくりボスの情報
		public	HugeBossLogList[]		hugeBossLogList;		// 撃破の記録
	};
	
	public class HugeBossInfo
	{
		public	string	eventName;
		/// <summary>
		/// The event start and end times use LongInt, while the remaining times further down are
		/// int.
		/// </summary>
		public	LongInt	eventStDateTime;							// イベント開始日時（timestamp）
		public	LongInt	eventEdDateTime;							// イベント終了日時（ｔｉｍｅｓｔａｍｐ）
		public	int						hugeBossId;				// 京↑びっくりボスID
		public	string					hugeBossName;			// 京↑びっくりボス名
		public	LongInt					hugeBossBattleId;		// バトルID
		public 	short					hugeBossAppearFlg;		// びっくりボス出現フラグ
		public 	int						hugeBossAppearRemainTime;// びっくりボス出現残り時間（０は出現中）
		public 	short					hugeBossPictureId;		// びっくりボス画像パターンID
		public	string					hugeBossPartsName;		// 京↑びっくりボスパーツ名
		/// <summary>
		/// Initial and current HP are both LongInt, so they can be compared directly.
		/// </summary>
		public	LongInt					hugeBossInitHp;			// 京↑びっくりボス初期ＨＰ
		public	LongInt					hugeBossCurtHp;			// 京↑びっくりボス現在ＨＰ
		public	HugeBossUserInfo		hugeBossUserInfo;		// 撃破ランキングへの参加行列
		public	HugeBossDefeatRewardList[]	hugeBossDefeatRewardList;	// 京↑びっくりボスからのご褒美
		public 	int						hugeBossComboCnt;		// コンボカウントの数
		public 	int						hugeBossComboRemainTime;// コンボカウントの残り時間
	};
	
	public class HugeBossUserInfo
	{
		public 	short				contributionRewardRank;		// 撃破ランキング順位
		public 	LongInt				contributionRewardPoint;	// 撃破ポイント
		public 	int					contributionRewardRemainNum;// 残りダメージ値
		public	string				contributionRewardHitName;	// だれだれの叩き方
		public short				defeatPartsNoticeFlg;		//	撃退パーツ通知フラグ
		public string				defeatPartsName;			//	撃退パーツ名
	};
	
	public class HugeBossLogList
	{
		public	string				hugeBossLogDateTimeStr;		// 撃破日付
		public 	short				hugeBossLogType;			// スタイルバトルかコンボか
		public 	int					userId;						// ユーザーＩＤ
		public	string				userName;					// ユーザー名
		public 	int					hugeBossBodyCnt;			// 撃破パーツ数
		public	string				hugeBossName;				// びっくりボス名
		public	string				hugeBossPartsName;			// パーツ名
	};
	
	public class HugeBossDefeatRewardList
	{
		public	string				hugeBossPartsName;			// パーツ名
		public	HugeBossPartsDefeatRewardList[]	hugeBossPartsDefeatRewardList;	// パーツ撃破報酬インフォ
	};
	
	public class HugeBossPartsDefeatRewardList
	{
		public 	short				defeatRewardType;			// 報酬種別
		public 	int					defeatRewardDetailId;		// 報酬詳細ID
		public	string				defeatRewardDetailName;		// 報酬詳細名
		public 	int					defeatRewardNumber;			// 報酬数
	};
	
	/// <summary>
	/// This class and the next two add no fields and carry only the base members.
	/// </summary>
	public class HugeBossAppearRead : nsNetBase.ComNetBaseParam
	{
	};
	
	public class HugeBossWarningRead : nsNetBase.ComNetBaseParam
	{
	};
	
	public class HugeBossDefeatReward : nsNetBase.ComNetBaseParam
	{
	};

	// ボックスガチャドット絵フェイス機能
	public class BoxGachaDef
	{
		/// <summary>
		/// The only member of this enum is RANK_1 beside RANK_MAX. The reward type enum that
		/// follows gives MAX the value 10, which equals the count of the ten values 0 through 9, so
		/// it can size an array indexed by reward type.
		/// </summary>
		public enum eSpecialCode
		{
			RANK_1	= 1,
			RANK_MAX	= 999,
		};
		
		/// <summary>
		/// ボックスガチャ賞品タイプ
		/// </summary>
		public enum eRewardType
		{
			/// <summary>
			/// お楽しみチケット
			/// </summary>
			TICKET	= 0,			// 未使用
			/// <summary>
			/// ダカット
			/// </summary>
			DCT		= 1,
			/// <summary>
			/// TP
			/// </summary>
			TP		= 2,			// 未使用
			/// <summary>
			/// GP
			/// </summary>
			GP		= 3,
			/// <summary>
			/// CP
			/// </summary>
			CP		= 4,			// 未使用
			/// <summary>
			/// 食品
			/// </summary>
			FOOD	= 5,
			/// <summary>
			/// 鉄鋼
			/// </summary>
			IRON	= 6,
			/// <summary>
			/// ラグナイト原石
			/// </summary>
			RGN		= 7,
			/// <summary>
			/// カード
			/// </summary>
			CARD	= 8,
			/// <summary>
			/// アイテム
			/// </summary>
			ITEM	= 9,			// 未使用
			/// <summary>
			/// 賞品タイプの数
			/// </summary>
			MAX		= 10,
		};
	};
	
	/// <summary>
	/// ボックスガチャ機能-ユーザー情報
	/// </summary>
	public class BoxGachaUser
	{
		/// <summary>
		/// ボックスガチャランク
		/// </summary>
		public	short	boxGachaRank;
		/// <summary>
		/// ラッキーナンバーの残り回数
		/// </summary>
		public	int	boxGachaRemainCnt;
		/// <summary>
		/// ランクポイント
		/// </summary>
		public	int	boxGachaPoint;
	};

	/// <summary>
	/// This type is the element of BoxGachaInfo.cardPackList; it holds id, name, explanation, unit
	/// price and maximum buy count.
	/// </summary>
	public class BocGachaPackList
	{
		public	short	cardPackId;						// カードパックID
		public	string	cardPackName;					// カードパック名
		public	string	cardPackExplan;					// カードパック説明
		public	int		cardPackUnitPrice;				// カードパック単価
		public	int		cardPackMaxBuyNum;				// カードパック最大購入数
	};
	
	/// <summary>
	/// ボックスガチャ機能-機能情報
	/// </summary>
	public class BoxGachaInfo
	{
		/// <summary>
		/// ボックスガチャID
		/// </summary>
		public	short			boxGachaId;				// イベントID
		/// <summary>
		/// ボックスガチャ名
		/// </summary>
		public	string			boxGachaName;			// ボックスガチャ名
		/// <summary>
		/// ボックスガチャ-ユーザー情報
		/// </summary>
		public	BoxGachaUser	boxGachaUser;			// ボックスガチャユーザー情報
		/// <summary>
		/// ボックスガチャ-カードパックリスト
		/// </summary>
		public	BocGachaPackList[]	cardPackList;		// カードパックリスト
	};
	
	public class BoxGachaGetInfo : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// Reached as boxGachaInfo, which in turn holds a BoxGachaUser and an array of
		/// BocGachaPackList.
		/// </summary>
		public	BoxGachaInfo	boxGachaInfo;
	};
	
	/// <summary>
	/// The five flag fields are shorts, while the detail id, card id and count are ints.
	/// </summary>
	public class BoxGachaRewardList
	{
		public	short		boxGachaRewardType;				// 報酬種別
		public	int			boxGachaRewardDetailId;			// 報酬詳細ID
		public	string		boxGachaRewardDetailName;		// 報酬詳細名
		public	int			boxGachaRewardMscardId;			// ＭＳカードＩＤ
		public	int			boxGachaRewardNumber;			// 報酬枚数
		public 	short		boxGachaWinFlg;					// 当選フラグ
		public 	short		boxGachaReportFlg;				// 報告賞品フラグ
		public 	short		boxGachaBlankFlg;				// 箱ガチャブランクタイプ
		public 	short		boxGachaCardPoolFlg;			// カードプール判別フラグ
		public 	short		boxGachaCardNewFlg;				// NEWフラグ
	};
	
	public class BoxGachaBuy : nsNetBase.ComNetBaseParam
	{
		public	BoxGachaRewardList[]	boxGachaRewardList;				// ボックスガチャ報酬リスト
	};
	
	/// <summary>
	/// boxGachaRemainNum and boxGachaInitNum pair up per rarity, giving the remaining and initial
	/// counts.
	/// </summary>
	public class BoxGachaRaritySumList
	{
		public 	short				boxGachaRarity;					// レアリティ
		public 	int					boxGachaRemainNum;				// 残り個数（何個残ってるか参考情報)
		public 	int					boxGachaInitNum;					// 初期個数
	};
	
	public class BoxGachaContentsInfo
	{
		public 	short				boxGachaWinRarity;					// 当選賞品レアリティ
		public	string				boxGachaWinRewardName;				// 当選賞品名
		public	BoxGachaRaritySumList[]	boxGachaRaritySumList;				// ボックスガチャレアリティ残数リスト
	};
	
	public class BoxGachaGetContents : nsNetBase.ComNetBaseParam
	{
		public	BoxGachaContentsInfo	boxGachaContentsInfo;
	};
	
	/// <summary>
	/// This and the next debug holder add no fields.
	/// </summary>
	public class BoxGachaPointDebug : nsNetBase.ComNetBaseParam
	{
	};
	
	public class BoxGachaRankDebug : nsNetBase.ComNetBaseParam
	{
	};
	
	// 一覧取得（コンプリートリスト用）
	public class StrongholdNetParamQuestList : nsNetBase.ComNetBaseParam
	{
		public QuestData[]	normalQuestList;
	};
	
	// GP取得
	public class StrongholdNetParamGetGp : nsNetBase.ComNetBaseParam
	{
		public	int			gp;
	};
	
	// ランクカテゴリ変更通知
	public class StrongholdNetParamRankChangeInfo : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// preRankCategory and rankCategory hold the category before and after the change.
		/// </summary>
		public	int			rankUp;
		public	int			rankCategory;
		public	int			preRankCategory;
	};
	
	// イベントバトル情報
	public class StrongholdNetParamEventBattleInfo : nsNetBase.ComNetBaseParam
	{
    public	string					eventName;
		public	int						eventFrom;
		public	int						eventTo;
		public	LongInt					chanceBattleId;
		public	int						cardPackId;
		public	int						endTime;
		public	int						leaderId;
		public	LongInt					currentHP;
		public	LongInt					initHP;
		public	int						rank;
		public	int						point;
		public	int						oblNumber;
		public	int						helpFlag;
    public	int						nextPoint;
		public  int           rewardType;
		public  int           rewardNumber;
		public  int           rewardDetail;
		public	string				rewardDetailName;
		/// <summary>
		/// The first-half and late-half fields come in pairs: names, points, plus the current half
		/// type and the late-half flags.
		/// </summary>
		public  int						lateHalfBattleAvailable;
		public  int						currentHalfBattleType;
		public  int						lateHalfBattleNoticeFlg;
		public  string				firstHalfBattleName;
		public  string				lateHalfBattleName;
		public  int						rankingType;  // eRankMode
		public  int						firstHalfPoint;
		public  int						lateHalfPoint;
	};

	// イベントバトル詳細
	public class StrongholdNetParamEventBattleDetail : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// leaderId and cardPackId are int here, as in StrongholdNetParamEventBattleInfo.
		/// </summary>
		public	string					eventName;
		public	int						eventFrom;
		public	int						eventTo;
		public	string					detail;
		public	int						leaderId;
		public	int						cardPackId;
		public	string					cardPackDetail;
		public	EventBattleCard[]		cardList;
		public	string					cardDetail;
		public	string					imageURL;
		public	string					rankingDetail;
		public	EventBattleReward[]	rewardList;
	};

	/// <summary>
	/// A struct, so copying an element of eventList copies eventType, storyFlag and eventId, but
	/// the copy shares the same imageList array.
	/// </summary>
	public struct CurrentEventInfo
	{
		// ＊注意！！　NUTSとの関係上　変数の順番およびアクセス権を変更しないでください！！
		public const int EVENT_TYPE_COMPO				= 0x00;
		/// <summary>
		/// The nonzero type constants are distinct powers of two, so eventType can carry several of
		/// them at once. EVENT_TYPE_COMPO is 0, meaning no bit is set.
		/// </summary>
		public const int EVENT_TYPE_POWER				= 0x01;
		public const int EVENT_TYPE_PACK				= 0x02;
		public const int EVENT_TYPE_BATTLE				= 0x04;
		public const int EVENT_TYPE_HUGEBOSS_BATTLE		= 0x08;

		public int	eventType;		// 0x00…組み合わせ 0x01…パワー対決 0x02…ガチャキャンペーン
		public int	storyFlag;		// ストーリーフラグ
		public int	eventId;
		public CurrentEventURL[]	imageList;	// 画像与配列(1024)

		/// <summary>
		/// True only when eventType is exactly 0. A combined value such as 0x03 is never compo,
		/// even though it includes the power bit.
		/// </summary>
		public bool IsEventCompo()
		{
			return (eventType == EVENT_TYPE_COMPO);
		}
		
		/// <summary>
		/// Tests bit 0 through the remainder: 0x03 % 2 is 1, so it returns true. Because C#
		/// remainders keep the sign, a negative eventType gives -1 or 0 here and in the tests
		/// below, so they all return false.
		/// </summary>
		public bool IsEventPower()
		{
			return ((eventType % 2) == 1); 
		}
		
		public bool IsEventCardPack()
		{
			// Halving shifts bit 1 into the lowest place: 0x06 / 2 = 3 and 3 % 2 = 1, so it
			// returns true. 0x05 / 2 = 2 gives 0, so it returns false.
			return ((eventType/2) % 2) == 1;
		}

		public bool IsEventBattle()
		{
			// Tests bit 2: 0x0C / 4 = 3 and 3 % 2 = 1, so it returns true. 0x03 / 4 = 0 returns
			// false.
			return ((eventType/4) % 2) == 1;
		}

		public bool IsEventHugeBossBattle()
		{
			// Tests bit 3: 0x0A / 8 = 1, so it returns true. 0x07 / 8 = 0 returns false.
			return ((eventType/8) % 2) == 1;
		}

		// ストーリーイベント
		public bool IsEpisode()
		{
			// Only the value 1 counts. Any other nonzero storyFlag, such as 2, returns false.
			return ( storyFlag == 1 );
		}
	};

	public class StrongholdNetParamCurrentEvent : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// Each element is a struct value rather than a reference.
		/// </summary>
		public CurrentEventInfo[]	eventList;
	};

	// ログインボーナス情報
	public class StrongholdNetParamLoginRewardInfo : nsNetBase.ComNetBaseParam
	{
		public LoginReward[] rewardList;
	};
	
	// ログインボーナス受取
	public class StrongholdNetParamLoginRewardGet : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// Has the same single-flag shape as StrongholdNetParamCardPackGiftGet.
		/// </summary>
		public	int		receiveFlg;
	};

	// PRメッセージ情報
	public class StrongholdNetParamPrMessage : nsNetBase.ComNetBaseParam
	{
		public PrMessage[]	prMessageList;
	};
	
	/// <summary>
	/// StrongholdNetParamSystemPack carries the same five limits as separate fields.
	/// </summary>
	public class StrongholdNetParamSystemMax : nsNetBase.ComNetBaseParam
	{
		public int	systemMaxCard;		// カード所持数
		public int	systemMaxItem;		// アイテム所持リソース数
		public int	systemMaxTicket;	// アイテム所持ガチャチケット数
		public int	systemMaxQueue;		// クエス進行数
		public int	systemMaxQuest;		// コンプリートリスト保有数
		
		// コンストラクタ
		public StrongholdNetParamSystemMax()
		{
		}

		// コンストラクタ
		public StrongholdNetParamSystemMax( int card , int item , int ticket , int queue , int quest )
		{
			// Copies the arguments in parameter order (card, item, ticket, queue, quest); the
			// parameterless constructor leaves all five at zero.
			systemMaxCard		= card;
			systemMaxItem		= item;
			systemMaxTicket		= ticket;
			systemMaxQueue		= queue;
			systemMaxQuest		= quest;
		}
	};
	
	public class RankingData
	{
		public int division;
		public int area;
		public int type;
		/// <summary>
		/// find matches each entry's rankFrom and rankTo as an inclusive band.
		/// </summary>
		public RankFromTo[]	rankList;
		
		/// <summary>
		/// 回線時の順位を探します
		/// 見つからなければ-1を返します
		/// </summary>
		/// <param name="rank">探す回線時の順位</param>
		/// <returns>見つかった回線時の順位に対応するインデックス</returns>
		public int find( int rank )
		{
			// A null list is reported the same way as no match, by returning -1, so callers cannot
			// tell the two cases apart.
			if (rankList == null)
			{
				return -1;
			}

			// Scans in array order and stops at the first band that contains rank, so if bands
			// overlap the earliest index wins. An empty array returns -1.
			for( int i=0;i<rankList.Length;i++ )
			{
				// Both ends are inclusive, and the result is the index, not the rank. With bands
				// {1,10} and {11,50}, find(11) returns 1, find(10) returns 0 and find(0) returns
				// -1.
				if( rankList[i].rankFrom <= rank && rank <= rankList[i].rankTo)
				{
					return i;
				}
			}
			
			return -1;
		}
	};
	
	public class StrongholdNetParamRanking : nsNetBase.ComNetBaseParam
	{
		public RankingData[]	rankingList;
	};
	
	/// <summary>
	/// Bundles several holders into one: the event list, facility info list and ranking list also
	/// appear in their own holder classes, beside the five system limits and three int lists.
	/// </summary>
	public class StrongholdNetParamSystemPack : nsNetBase.ComNetBaseParam
	{
		public CurrentEventInfo[]			eventList;
		public StrongholdNetFacilityInfoData[]	facilityInfoList;
		public RankingData[]					rankingList;
		public int								systemMaxCard;			// カード所持数
		public int								systemMaxItem;			// アイテム所持リソース数
		public int								systemMaxTicket;		// アイテム所持ガチャチケット数
		public int								systemMaxQueue;			// クエス進行数
		public int								systemMaxQuest;			// コンプリートリスト保有数
		public int[]							cpUpRatioList;			// CP計算に使用するパーセンテージのリスト
		public int[]							grade4CostDownList;		// グレード４の合成コスト減少数リスト
		public int[]							grade5CostDownList;		// グレード５の合成コスト減少数リスト
		public int								systemIlustRare;		// イラストレアリティ解放条件
		public int								systemIlustLevel;		// イラストレベル解放条件
	};
	
	public class StrongholdNetParamPoolNum : nsNetBase.ComNetBaseParam
	{
 		/// <summary>
 		/// count and capacity give current holdings beside their upper limit.
 		/// </summary>
 		public int	count;	// 保有数
 		public int	capacity;	// 保有上限
	};

	public class StrongholdNetParamPoolList : nsNetBase.ComNetBaseParam
	{
 		/// <summary>
 		/// The element type comes from nsNet, not from this namespace.
 		/// </summary>
 		public nsNet.cardList[] tCardDtoList;
	};
	
	// 新ボス小隊情報
	public class StrongholdNetParamBossTicketInfo : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// The struct wraps only an int areaId, so battleAreaList is an array of values.
		/// </summary>
		public struct stAreaInfo
		{
			public int				areaId;
		};
		
		/// <summary>
		/// The counts and the available GP are shorts.
		/// </summary>
		public short						limitUseCount;		// 一日の使用上限
		public short						userUseCount;		// ユーザの使用回数
		public short						existencBossSpace;	// 出現可能枠数
		public short						availableGP;		// 使用可能GP
		public stAreaInfo[]					battleAreaList;		// 戦場リスト
	};
	
	//チケット使用
	public class StrongholdNetParamUseBossTicket : nsNetBase.ComNetBaseParam
	{
		/// <summary>
		/// bossAreaId is a short, while stAreaInfo.areaId is an int, so comparing the two widens
		/// the short.
		/// </summary>
		public struct stBossInfo
		{
			public string			bossName;			// ボス名
			public short			bossAreaId;			// エリアID
		};
		public stBossInfo			bossInfo;
	};
}
