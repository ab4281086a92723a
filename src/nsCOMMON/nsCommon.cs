using UnityEngine;
using System;
using nsMsgEnum;
using nsCommon;


namespace nsCommon
{
	internal static class ComGame
	{
	    public const short             CARD_LEVEL_MAX    = 99;
	    public const short             CARD_CHK_LIMIT_BREAK = 1;
	    public const short             CARD_ARM_RANK_MAX = 5;
	    public const short             FACILITY_MAX = 101;
	    public const short             ITEM_MAX = 128;
	    public const int      FRIEND_MAX = 3;
	    public const int      SELECT_ENEMY_MAX = 4;
	    public const int      POT_LEVEL_MAX = 10;
	    public const int      ORDER_LEVEL_MAX = 10;
	    public const int      DECK_CARD_MAIN_A = 0;
	    public const int      DECK_CARD_MAIN_B = 1;
	    public const int      DECK_CARD_MAIN_C = 2;
	    public const int      DECK_CARD_MAIN_D = 3;
	    public const int      DECK_CARD_MAIN_E = 4;
	    public const int      DECK_CARD_SUB_HP = 5;
	    public const int      DECK_CARD_SUB_AP = 6;
	    public const int      DECK_CARD_SUB_SEARCH = 7;
	    public const int      DECK_CARD_SUB_ATTACK = 8;
	    public const int      DECK_CARD_SUB_HIT = 9;
	    public const int      DECK_CARD_SUB_DEFENSE = 10;
	    public const int      DECK_CARD_SUB_AVOID = 11;
		public const int      DECK_CARD_SUB_RECOVER = 12;
		public const int	  DECK_CARD_ALL_NUM = 13;
		public const int      DECK_CARD_MAIN_NUM = 5;
		public const int      DECK_CARD_SUB_NUM = 8;
		public const int      DECK_CARD_MAIN_MIN = 1;
		public const int      DECK_CARD_LEADER = 0;
	    public const int      DECK_CARD_ARENA = 13;

		// パネルマップテーブル定義
	    public const int 	   AREA_TBL_PARAM_STAGE_ID		= 0;
		public const int 	   AREA_TBL_PARAM_STAGE_PTN		= 1;
		public const int 	   AREA_TBL_PARAM_NUM			= 2;
		
	    public const int      DISP_TP_MAX = 99999999;

        private static int[][]             m_BattleAreaMapTbl = new int[53][];
        public static int[]				   m_CardControlPointRatio = new int[7];
		private static bool m_MatchingCancelFlg = false;

        public static long m_DeckCompoMainLeaderId = -1;				// デッキ編成、メインリーダーのカードID
		public static int  m_DeckToCardStockData;						// デッキ→カードストック挿入室先
		public static int  m_DeckCompoMainSelectNo;						// デッキ編成メイン枠、キャンセル時に戻り先
		public static int  m_DeckCompoMainCompoOld; 					// デッキ編成メイン枠、キャンセル時に戻す値

		static ComGame()
		{
			for( int i = 0; i < m_BattleAreaMapTbl.Length; i++ )
			{
				m_BattleAreaMapTbl[ i ] = new int[ AREA_TBL_PARAM_NUM ];
			}
			for( int i = 0; i < m_CardControlPointRatio.Length; i++ )
			{
				m_CardControlPointRatio[ i ] = 0;
			}
		}

		//------------------------------------------------------
		// マップ作成用データを保持しておく領域を返す
		//------------------------------------------------------
		//	Input  : tbl_no      "各エリアで使っているマップテーブル番号"
		//  Output : 指定したエリア番号情報
		//------------------------------------------------------
	    public static int[] GetBattleAreaMapTbl( short tbl_no )
	    {
			return( m_BattleAreaMapTbl[ tbl_no ] );
	    }

		//------------------------------------------------------
		// マップ作成用データを保持しておく領域から指定したデータを返す
		//------------------------------------------------------
		//	Input  : tbl_no      "各エリアで使っているマップテーブル番号"
		//  Output : 指定したエリア番号情報
		//------------------------------------------------------
	    public static int GetBattleAreaMapData( short tbl_no , short param )
	    {
			return( m_BattleAreaMapTbl[ tbl_no ][ param ] );
	    }


		//------------------------------------------------------
		/*!
		 *  @brief  GetMatchingCancelFlg
		 *
		 *  @retval bool    マッチングキャンセルフラグ
		 *
		 */
		//------------------------------------------------------
		public static bool GetMatchingCancelFlg()
		{
			return m_MatchingCancelFlg;
		}
		//------------------------------------------------------
		/*!
		 *  @brief  SetMatchingCancelFlg
		 *
		 *  @param  bool fg1   
		 *  @retval void    なし
		 *
		 */
		//------------------------------------------------------
		public static void SetMatchingCancelFlg( bool fg1 )
		{
			m_MatchingCancelFlg = fg1;
		}

		//------------------------------------------------------
		/*!
		 *  @brief  アーム名の取得
		 *  
		 *  @param  int arm  はめ込まれているアームID
		 *  @param  int rank はめ込まれているアームランク
		 *  @return string   アーム名
		 */
		//------------------------------------------------------
		public static string GetArmName( int arm , int rank )
		{
			int index = GetArmRank( rank );
			return nsCardParam2.ArmyParamImport.m_ArmyNameData[ index , arm , (int)ComOption.GetLang() ];
		}

		//------------------------------------------------------
		/*!
		 *  @brief  アーム名の取得
		 */
		//------------------------------------------------------
		public static string GetArmName( int arm )
		{

			string Name = string.Empty;
			if( arm > 0 )
			{
				Name = Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_ARM_NAME_01 + ( arm - 1 ) );
			}
			return Name;
		}


		//------------------------------------------------------
		/*!
		 *  @brief  アームのランクから、配列用インデックスを返す
		 *  
		 *  @param  int rank アームランク
		 *  
		 *  @return int		 配列番号
		 */
		//------------------------------------------------------
		public static int GetArmRank(int rank)
		{
			return rank;
		}

	    //------------------------------------------------------
	    /*!
	     *  @brief  キャラ名の取得
	    */
	    //------------------------------------------------------
	    public static string GetCharaName(int name)
	    {
	        return ComCharaIdList.ComCharaTypeListGetName(name);
	    }

        //------------------------------------------------------
        /*!
		 *  @brief  キャラ名の取得
         */
        //------------------------------------------------------
        public static string GetCharaFullName(int name)
        {
            return ComCharaIdList.ComCharaTypeListGetFullName(name);
        }

		//------------------------------------------------------
		/*!
		 *  @brief  命令名の取得
		 */
		//------------------------------------------------------
		public static string GetOrderName( int order , int level )
		{
			string Name = GetOrderName( order );
			if( level < 0 )
			{
				Name += " " + Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_CARD_LEVEL ) + "1";
			}
			else
			{
				Name += " " + Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_CARD_LEVEL ) + level.ToString();
			}
			return Name;
		}

		//------------------------------------------------------
		/*!
		 *  @brief  命令名の取得
		 */
		//------------------------------------------------------
		public static string GetOrderName( int order )
		{

			return Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_CARD_SKILL_01 + ( order - 1 ) );
		}

		//------------------------------------------------------
		/*!
		 *  @brief  パッシブ名の取得
		 */
		//------------------------------------------------------
		public static string GetPotentialName( int pot )
		{
			return Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_CARD_PASSIVE_01 + ( pot - 1 ) );
		}

		//------------------------------------------------------
		/*!
		 *  @brief  パッシブ名の取得
		 */
		//------------------------------------------------------
		public static string GetPotentialName( int pot , int level )
		{
			string Name = Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_CARD_PASSIVE_01 + ( pot - 1 ) );
			if( level < 0 )
			{
				Name += " " + Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_CARD_LEVEL ) + "1";
			}
			else
			{
				Name += " " + Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_CARD_LEVEL ) + level.ToString();
			}
			return Name;
		}

		//------------------------------------------------------
		/*!
		 *  @brief  アシスト名の取得
		 */
		//------------------------------------------------------
		public static string GetAssistName( int assist , int level )
		{
			string Name = GetAssistName( assist );
			if( level < 0 )
			{
				Name += " " + Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_CARD_LEVEL ) + "1";
			}
			else
			{
				Name += " " + Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_CARD_LEVEL ) + level.ToString();
			}
			return Name;
		}

		//------------------------------------------------------
		/*!
		 *  @brief  アシスト名の取得
		 */
		//------------------------------------------------------
		public static string GetAssistName( int assist )
		{
			return Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_CARD_ASSIST_01 + ( assist -1 ) );
		}

		//------------------------------------------------------
		/*!
		 *  @brief  武器名の取得
		 */
		//------------------------------------------------------
		public static string GetWeaponName( int weapon )
		{
			string Name =  Common.GetMessageLoader().GetMessage( MsgEnumData.eMsgNum.MSG_WEAPON_SMG + weapon );
			return  Name;
		}

		//------------------------------------------------------------------------
		/*!
		 *  @brief  戦績ランク名を開示する
		 *
		 *  @return string 戦績ランク名
		 */
		//------------------------------------------------------------------------
		public static string GetFameRankName(int fame_rank)
		{
			// 種別 :0:二等国民 1:一等国民 2:兵士（下士官） 3:兵士（下士官長） 4:兵士（准尉） 5:兵士（少尉） 6:兵士（中尉） 7:兵士（大尉） 8:兵士（少佐） 9:兵士（中佐） 10:兵士（大佐） 11:兵士（少将） 12:兵士（中将） 13:兵士（大将） 14:兵士（元帥）
			string strFameRank = string.Empty;
	        switch (fame_rank)
	        {
	            case 1: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME01_CORPORAL); break;
				case 2: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME02_SERGENT); break;
				case 3: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME03_MASTER_SGT); break;
				case 4: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME04_WARRANT); break;
				case 5: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME05_SECOND_LT); break;
				case 6: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME06_FIRST_LT); break;
				case 7: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME07_CAPTAIN); break;
				case 8: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME08_MAJOR); break;
				case 9: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME09_LT_COLONEL); break;
				case 10: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME10_FULL_COLONEL); break;
				case 11: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME11_MAJ_GENERAL); break;
				case 12: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME12_LT_GENERAL); break;
				case 13: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME13_GENERAL); break;
				case 14: strFameRank = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CLASS_NAME14_MARSHAL); break;
	            default:                         strFameRank = string.Empty;              break;
	        }
	        return strFameRank;
		}

		// カードストック画面からの戻り先（m_DeckToCardStockData の値）
		public enum enCardStockFromDeck
		{
			arenaBefore,				// カードリストから
			arenaAfter,					// 編成（合成素材）から
			arenaToDeck,				// アリーナ編成のカードリストへ
			arenaToDeckFromCardStock,	// アリーナ編成の編成画面へ
		}
	}
}


namespace nsCommon {
    public class HglCallbackImpl : HglCallbackData, HGLPlugin.HGLCallback{
        static eHglCallbackResult m_HglResult = eHglCallbackResult.NONE;

        public HglCallbackImpl(){
        }

        /*
        HGLCallback interface
         */
        public void DidFinishedHGLogin(bool isSuccess, string accessToken, string drametorID){
            if (isSuccess){
                Common.DebugLog("DidFinishedHGLogin() success");
                Common.DebugLog("---> drametorID " + drametorID);

                // AccessInfo 保存
                ComUser.ComUserSetAuthId(accessToken, drametorID);
                m_HglResult = eHglCallbackResult.SUCCESS;
            }else{
                Common.DebugLog("DidFinishedHGLogin() failed");
                m_HglResult = eHglCallbackResult.FAILED;
            }
        }

#region HGLogin

        public static void SetHglCallbackResultClear(){
            m_HglResult = eHglCallbackResult.NONE;
        }

        public static eHglCallbackResult GetHglCallbackResult(){
            return m_HglResult;
        }

#endregion
    }
}

internal static class HttpAdrData
{
	// System関係
	public const string SYS_LOGIN                   = "gallia_sh/system/login";
	public const string SYS_REGIST                  = "gallia_sh/system/registerUser";
	public const string SYS_MENTE_CHECK				= "gallia_login/world/maintenanceInfo";
	public const string SYS_ASSET_FILE_NO1			= "gallia_login/world/getAssetFileNo";
	public const string SYS_ASSET_FILE_NO2			= "gallia_login/world/getAssetFileNoTitleScreen";
	public const string LOGIN_REWARD_INFO           = "gallia_sh/system/getLoginRewardInfo";
    public const string LOGIN_REWARD_GET            = "gallia_sh/system/getLoginReward";
	public const string PR_MESSAGE					= "gallia_sh/system/getPrMessage";
    public const string SYS_MAX                     = "gallia_sh/system/getMaxValue";
    public const string SYS_PACK                    = "gallia_sh/system/getValuePack";

	// User関係
	public const string USER_COMMON_DATA            = "gallia_sh/user/basicInfo";

    //カード関係
	public const string OWNER_CARD_NUM              = "gallia_sh/personalCard/count";
	public const string OWNER_CARD_ID_LIST          = "gallia_sh/personalCard/cardIdList";
	public const string OWNER_CARD_PARAM_LIST       = "gallia_sh/personalCard/cardInfoList";
	public const string OWNER_CARD_ADD              = "gallia_sh/personalCard/addCard";
    public const string OWNER_CARD_POINT            = "gallia_sh/personalCard/assignPoint";
    public const string OWNER_CARD_SELL             = "gallia_sh/personalCard/deleteCard";
    public const string OWNER_CARD_ROCK             = "gallia_sh/personalCard/gardCard";
    public const string OWNER_CARD_ROCKLIST         = "gallia_sh/personalCard/gardCardList";
    public const string CARD_PACK_LIST              = "gallia_sh/personalCard/getCardPackList";
    public const string CARD_PACK_BUY               = "gallia_sh/personalCard/buyCardPack";
    public const string CARD_PACK_GIFT_INFO			= "gallia_sh/personalCard/getCardPackGiftInfo";
    public const string CARD_PACK_GIFT_GET			= "gallia_sh/personalCard/getCardPackGift";
    public const string CARD_POOL_NUM               = "gallia_sh/personalCard/poolCount"; 
    public const string CARD_POOL_ID_LIST           = "gallia_sh/personalCard/poolCardList";
    public const string CARD_POOL_MOVE              = "gallia_sh/personalCard/moveCard";

    public const string TUTORIAL_GET                = "gallia_sh/tutorial/getProgress";
    public const string TUTORIAL_SET                = "gallia_sh/tutorial/setProgress";

    public const string GET_GP                      = "gallia_sh/user/getGP";
	public const string ADD_GP 						= "gallia_sh/user/addGP";

	public const string DECK_SAVE					= "gallia_sh/deck/setDeck";
	public const string DECK_LOAD                   = "gallia_sh/deck/getDeckInfo";
    public const string ACTIVE_DECK_LOAD            = "gallia_sh/deck/getActiveDeckNo";
	public const string COST_GET                    = "gallia_sh/deck/getCost";

	public const string CARD_COMPO                  = "gallia_sh/personalCard/synthesizeCard";
	public const string CARD_COLLECTION             = "gallia_sh/personalCard/getCardCollection";
	public const string CARD_SERVER_PARAM           = "gallia_sh/personalCard/getSynthesizePrice";

	public const string DECK_TARGET_LOAD			= "gallia_sh/deck/getTargetDeckInfo";

	public const string CARD_STOCK_MOVE				= "gallia_sh/personalCard/poolCard";

	public const string BATTLE2_SELECT1				= "gallia_bt/battle/getOppList";
	public const string BATTLE2_ENTRY1				= "gallia_bt/battle/getBattleResult";
	public const string BATTLE2_CHANCE1				= "gallia_bt/battle/getChanceBattleRise";
	public const string BATTLE2_CHANCE2				= "gallia_bt/battle/getChanceBattleResult";
    public const string BATTLE2_CHANCE_D			= "gallia_bt/battle/forcedChanceBattle";
    public const string BATTLE2_ENTRY_NAME          = "gallia_bt/battle/getBattleResultDebug";
    public const string BATTLE2_BIGBOSS1			= "gallia_bt/battle/getHugeBossBattleRise";
    public const string BATTLE2_BIGBOSS2			= "gallia_bt/battle/getHugeBossBattleResult";

    public const string BATTLE2_ENTRY1_NEW			= "gallia_bt/battle/getBattleResultNew";
    public const string BATTLE2_CHANCE_NEW			= "gallia_bt/battle/getChanceBattleResultNew";
    public const string ARENA_BATTLE_RESULT_NEW		= "gallia_bt/arena/getBattleResultNew";
    public const string BATTLE2_BIGBOSS_NEW			= "gallia_bt/battle/getHugeBossBattleResultNew";
    public const string BATTLE2_ENTRY_NAME_NEW      = "gallia_bt/battle/getBattleResultDebugNew";

	public const string RANKING_GET_ALL				= "gallia_bt/ranking/getRanking";
	public const string RANKING_GET_AREA			= "gallia_bt/ranking/getAreaRanking";
	public const string RANKING_GET_DIVISION		= "gallia_bt/ranking/getDivisionRanking";
	public const string RANKING_GET_AREA_DIVISION	= "gallia_bt/ranking/getAreaDivisionRanking";

	public const string FACILITY_LIST				= "gallia_sh/stronghold/facilityList";
	public const string BUILD_FACILITY				= "gallia_sh/stronghold/buildFacility";
	public const string UPGRADE_FACILITY			= "gallia_sh/stronghold/upgradeFacility";
	public const string REMOVE_FACILITY				= "gallia_sh/stronghold/removeFacility";
	public const string UNDER_CONST_LIST			= "gallia_sh/stronghold/underConstList";
	public const string CANCEL_FACILITY				= "gallia_sh/stronghold/cancelFacility";
	public const string FACILITY_INFO				= "gallia_sh/facility/facilityInfo";
	public const string FACILITY_INFO_LIST			= "gallia_sh/facility/facilityInfoList";
	public const string FACILITY_DETAIL				= "gallia_sh/stronghold/facilityDetail";
	public const string RESOURCE_INFO				= "gallia_sh/stronghold/resourceInfo";
	public const string RESOURCE_DETAIL				= "gallia_sh/terminal/resourceDetail";
	public const string CAPACITY_INFO				= "gallia_sh/warehouse/capacityInfo";
	public const string BUILD_COMPLETE				= "gallia_sh/stronghold/buildComplete";
	public const string ADD_RESOURCE				= "gallia_sh/stronghold/addResource";
	public const string FACILITY_SET_UNIT			= "gallia_sh/facility/setUnit";
	public const string FACILITY_GET_UNIT			= "gallia_sh/facility/getUnit";
	public const string HOSPITAL_GET_UNIT			= "gallia_sh/hospital/getUnits";
	public const string TRAINING_GET_UNIT			= "gallia_sh/training/getUnits";
	public const string TRAINING_SET_UNIT			= "gallia_sh/training/setUnit";
	public const string TRAINING_GET_EFFECT			= "gallia_sh/facility/getTrainingEffect";
	public const string SET_AMMO_MAX          		= "gallia_sh/stronghold/setAmmoMax";
	public const string STORAGE_FACILITY			= "gallia_sh/container/storageFacility";
	public const string GET_STORAGE_FACILITY_LIST	= "gallia_sh/container/getStorageFacilityList";
	public const string REBUILD_FACILITY			= "gallia_sh/container/rebuildFacility";
	public const string RANK_CHANGE_INFO			= "gallia_sh/user/rankInfo";

	public const string HUGEBOSS_APPEAR_NOTICE      = "gallia_sh/hugeBoss/getHugeBossAppearNotice";
	public const string HUGEBOSS_INFO_LIST			= "gallia_sh/hugeBoss/getHugeBossInfoList";
	public const string HUGEBOSS_APPEAR_READ		= "gallia_sh/hugeBoss/setHugeBossAppearRead";
	public const string HUGEBOSS_WARNING_READ		= "gallia_sh/hugeBoss/setHugeBossWarningRead";

	public const string MAIL_GET_HUGEBOSS_DEFEAT_REWARD = "gallia_sh/mail/getHugeBossDefeatReward";
	public const string MAIL_GET_BOX_GACHA_REWARD       = "gallia_sh/mail/getBoxGachaReward";

    public const string BOX_GACHA_GET_INFO          = "gallia_sh/boxGacha/getBoxGachaInfo";
    public const string BOX_GACHA_BUY               = "gallia_sh/boxGacha/buyBoxGacha";
    public const string BOX_GACHA_GET_CONTENTS      = "gallia_sh/boxGacha/getBoxGachaContents";
	public const string BOX_GACHA_SET_POINT_DEBUG   = "gallia_sh/boxGacha/setBoxGachaPoint";
	public const string BOX_GACHA_SET_RANK_DEBUG    = "gallia_sh/boxGacha/setBoxGachaRank";
	
	public const string NOAH_SET_COMMIT_INFO 		= "gallia_sh/noahgame/setUserNoahCommit";

	// ITEM関係
	public const string ITEM_BUY                    = "gallia_sh/supply/buyItem";
    public const string ITEM_GET_SALE_LIST          = "gallia_sh/supply/getSaleItemList";
    public const string ITEM_IMAGE_LIST             = "gallia_sh/supply/productImageList";
	public const string ITEM_GET_TAB_LIST			= "gallia_sh/supply/getItemTabList";
    public const string ITEM_GET_PERSONAL_LIST		= "gallia_sh/item/getPersonalItemList";
    public const string ITEM_USE                    = "gallia_sh/item/useItem";
    public const string ITEM_PARAM_LIST             = "gallia_sh/item/";
    public const string ITEM_ADD                    = "gallia_sh/item/addItem";
    public const string ITEM_USE_BOSSTICKET         = "gallia_sh/item/useBossticket";
    public const string ITEM_BOSSTICKET_INFO        = "gallia_sh/item/getBossticketInfo";

	// MAIL関係
	public const string MAIL_GET_UNREAD_NUM			= "gallia_sh/mail/getUnreadMailNum";
	public const string MAIL_GET_UNREAD_DETAIL_NUM	= "gallia_sh/mail/getUnreadMailDetailNum";
	public const string MAIL_GET_RECV_LIST			= "gallia_sh/mail/getMailList";
	public const string MAIL_GET_SEND_LIST			= "gallia_sh/mail/getSendMailList";
	public const string MAIL_GET_BODY				= "gallia_sh/mail/getMailBody";
	public const string MAIL_SEND					= "gallia_sh/mail/send";
	public const string MAIL_SET_INFO				= "gallia_sh/mail/deleteProtect";
	public const string MAIL_SET_BLACKLIST			= "gallia_sh/mail/setBlackList";
	public const string MAIL_RELEASE_BLACKLIST		= "gallia_sh/mail/releaseBlackList";
	public const string MAIL_GET_BLACKLIST			= "gallia_sh/mail/getBlackList";
	public const string MAIL_GET_PROTECT_NUM		= "gallia_sh/mail/getProtectNum";
	public const string MAIL_GET_AUTO_SALLY_REWARD	= "gallia_sh/mail/getAutoSallyReward";
	public const string MAIL_GET_AREA_REWARD		= "gallia_sh/mail/getAreaReward";
	public const string MAIL_GET_ALL_REWARD			= "gallia_sh/mail/getAllReward";
	public const string MAIL_GET_DIS_ADVANCE_REWARD = "gallia_sh/mail/getDisAdvanceReward";
	public const string MAIL_GET_LOGIN_REWARD		= "gallia_sh/mail/getLoginReward";
	public const string MAIL_GET_BATTLE_EVENT_REWARD= "gallia_sh/mail/getBattleEventReward";
	public const string MAIL_GET_SEASON_REWARD		= "gallia_sh/mail/getSeasonReward";
	public const string MAIL_GET_HEAD_FALL_REWARD		= "gallia_sh/mail/getHeadFallReward";
	public const string MAIL_CHECK_SURVEY_LIMIT		= "gallia_sh/mail/checkSurveyLimit";


	// USER PROFILE関係
	public const string USER_PROFILE				= "gallia_sh/user/profile";
	public const string USER_EDIT_PROFILE			= "gallia_sh/user/editProfile";
	public const string USER_TITLES					= "gallia_sh/user/titles";
	public const string USER_ADD_HONOR				= "gallia_sh/user/addHonorPoint";
	public const string USER_OLD_TITLES				= "gallia_sh/user/oldTitles";

	// 戦域 関係
	public const string GET_AREA_LIST				= "gallia_bt/area/getAreaList";
	public const string GET_AREA_INFO				= "gallia_bt/area/getAreaInfo";
	public const string GET_AREA_INFO_DETAIL		= "gallia_bt/area/getAreaInfoDetail";
	public const string GET_AREA_BATTLE_RESULT 		= "gallia_bt/area/getAreaBattleResult";
    public const string GET_WORLD_CHRONOLOGY 		= "gallia_bt/area/getWorldChronology";
    public const string GET_NEXT_BATTLE_AREA        = "gallia_sh/mail/getNextBattleArea";
    public const string SELECT_NEXT_BATTLE_AREA     = "gallia_sh/mail/selectNextBattleArea";
    
    // INFOPAGE LIST 関係(訴求用)
    public const string NHNLOGIN                    = "gallia_login/world/login";
    public const string WORLD_LOGIN                 = "gallia_sh/system/worldLogin";
    public const string REGIST_USER                 = "gallia_sh/system/registerUser";

    public const string MIGRATION					= "gallia_sh/system/migration";

    public const string INFOMATION_LIST				= "gallia_login/world/infoList";
    
    public const string INFOMATION                  = "gallia_login/world/information";

	//新規登録
	public const string CHECK_NAME					= "gallia_sh/system/checkName";
	public const string WAR_CONDITION				= "gallia_sh/system/warCondition";

    // 決済 関係
    public const string ITEM_PAYMENT                = "gallia_login/privilix/checkItem";
    public const string ITEM_RECEIPT                = "gallia_login/privilix/reflectItem";

    // 会員番号(SNO)連携 関係
    public const string SNO_TO_ACCID                = "gallia_login/privilix/snoToAccid";
    public const string SNO_TO_ENTRY                = "gallia_login/privilix/snoToEntry";
    public const string SNO_LINK                    = "gallia_login/privilix/snoLink";

	// 軍団
    public const string CREATE_DIVISION             = "gallia_sh/division/createDivision";
    public const string EDIT_PROFILE                = "gallia_sh/division/editProfile";
    public const string EDIT_DIVISION_NAME          = "gallia_sh/division/editDivisionName";
    public const string EDIT_RECRUITING_FLG         = "gallia_sh/division/setRecruitingFlg";
    public const string GET_DIVISION                = "gallia_sh/division/getDivision";
    public const string GET_USER_DIVISION           = "gallia_sh/division/getUserDivision";
    public const string GET_APPLY_JOIN              = "gallia_sh/division/getApplyJoin";
    public const string APPLY_JOIN                  = "gallia_sh/division/applyJoin";
    public const string APPLY_JOIN_CANCEL           = "gallia_sh/division/applyJoinCancel";
    public const string APPLY_JOIN_APPROVE          = "gallia_sh/division/applyJoinApprove";
    public const string INVITE_MAIL                 = "gallia_sh/division/invite";
    public const string INVITE_MAIL_CANCEL          = "gallia_sh/division/inviteCancel";
    public const string INVITE_MAIL_AGREE           = "gallia_sh/division/inviteAgree";
    public const string RETIRE_DIVISION             = "gallia_sh/division/retireDivision";
	public const string BANISH_MAIL                 = "gallia_sh/division/banishDivision";
    public const string GET_DIVISION_RANKING        = "gallia_bt/ranking/getDivisionRanking";
    public const string GET_DIVISION_HISTORY        = "gallia_sh/division/getDivisionHistory";
    public const string GET_APPLY_JOIN_LIST         = "gallia_sh/division/getApplyJoinList";
    public const string GET_MEMBER_LIST             = "gallia_sh/division/getMemberList";
    public const string APPOINT_POST                = "gallia_sh/division/appointPost";
    public const string CREATE_THREAD               = "gallia_sh/division/createThread";
    public const string DELETE_THREAD               = "gallia_sh/division/deleteThread";
    public const string WRITE_COMMENT               = "gallia_sh/division/writeComment";
    public const string DELETE_COMMENT              = "gallia_sh/division/deleteComment";
    public const string GET_THREAD_LIST             = "gallia_sh/division/getThreadList";
    public const string GET_THREAD                  = "gallia_sh/division/getThread";
    public const string CHEER_MEMBER                = "gallia_sh/division/cheerMember";
    public const string GET_CHEER_LIST              = "gallia_sh/division/getCheerList";
    public const string CHECK_APPLY_JOIN            = "gallia_sh/division/checkApplyJoin";
    public const string CHECK_INVITE_AGREE          = "gallia_sh/division/checkInviteAgree";

    // チャンスバトル、ビックボス共通
    public const string CHANCE_BATTLE_LIST            = "gallia_bt/battle/getChanceBattleList";
    public const string CHANCE_BATTLE_INFO            = "gallia_bt/battle/chanceBattleInfo";
    public const string CHANCE_BATTLE_HELP_LIST       = "gallia_bt/battle/requestHelpMember";
    public const string CHANCE_BATTLE_REQUEST_HELP    = "gallia_bt/battle/requestHelp";
    public const string CHANCE_BATTLE_GET_REWARD      = "gallia_bt/battle/getReward";

    public const string CHANCE_BATTLE_DEBUG         = "gallia_bt/battle/forcedChanceBattle";
    public const string CHANCE_BATTLE_LEVEL_DEBUG   = "gallia_bt/battle/changeBossRank";

    public const string BIGBOSS_BATTLE_DEBUG        = "gallia_bt/battle/forcedHugeBossBattle";


    // クエスト
    public const string QUEST_GET_LIST              = "gallia_sh/quest/getQuestList";
	public const string QUEST_SET_PROGRESS          = "gallia_sh/quest/setProgress";
    public const string CURRENT_EVENT			    = "gallia_sh/system/getCurrentEvent";

    // ランキングマッチ
    public const string EVENT_BATTLE_INFO            = "gallia_bt/battle/topEventBattleInfo";
    public const string EVENT_BATTLE_DETAIL          = "gallia_bt/battle/eventDetail";
    public const string EVENT_RANKUP_NOTICE          = "gallia_bt/battle/setLateHalfBattleNotice";
	public const string EVENT_RANKUP_CHANGE          = "gallia_bt/battle/changeHalfBattle";
    public const string EVENT_RANKUP_INREADNESS      = "gallia_bt/battle/setInReadiness";


    // ストーリーミッション
    public const string STORY_MISSTION_LIST          = "gallia_sh/storymission/getStorymissionList";
    public const string STORY_MISSTION_INFO          = "gallia_sh/storymission/getStorymissionInfo";
    public const string STORY_MISSTION_READ          = "gallia_sh/storymission/setRead";
	public const string STORY_MISSTION_ORDER         = "gallia_sh/storymission/setOrder";
	public const string STORY_MISSTION_FAILURE       = "gallia_sh/storymission/setFailureRead";
	public const string STORY_MISSTION_PROGRESS      = "gallia_sh/storymission/setProgress";
	public const string STORY_MISSTION_CANCEL        = "gallia_sh/storymission/setCancel";

    // アリーナ
    public const string ARENA_LIST                   = "gallia_sh/arena/getArenaList";
    public const string ARENA_INFO                   = "gallia_sh/arena/getArenaInfo";
    public const string ARENA_DECK_INFO              = "gallia_sh/arena/getDeckInfo";
    public const string ARENA_DECK_ALL_DATA        	 = "gallia_sh/arena/getArenaDeckLockCardIdList";
    public const string ARENA_SET_DECK               = "gallia_sh/arena/setDeck";
    public const string ARENA_RECORD                 = "gallia_sh/arena/getPastArenaList";
    public const string ARENA_NEW                    = "gallia_sh/arena/getArenaNewFlag";
    public const string ARENA_READ                   = "gallia_sh/arena/setArenaRead";
    public const string ARENA_OPP_LIST               = "gallia_bt/arena/getOppList";
    public const string ARENA_BATTLE_RESULT          = "gallia_bt/arena/getBattleResult";
    public const string ARENA_RANKING                = "gallia_bt/arena/getArenaRanking";
    public const string MAIL_GET_ARENA_REWARD        = "gallia_sh/mail/getArenaReward";

    // メニュー
    public const string GMENU_LIST          		= "gallia_sh/system/getGlobalMenuList";

    public static string m_WorldUrl;
    public static string[] m_ComNetUrl = new string []
    {
#if UNITY_ANDROID
        "http://game-server.example/",
        "http://dev-server.example/"
#else
        "http://game-server.example/",
        "http://dev-server.example/"
#endif
    };

	public static string[] m_ComNetAssetsUrl = new string[]
    {
#if UNITY_ANDROID
        "http://assets-server.example/assets/",
        "http://dev-server.example/"
#else
        "http://assets-server.example/assets/",
        "http://dev-server.example/"
#endif
	};

    public static string[] m_LoginNetUrl = new string []
    {
#if UNITY_ANDROID
        "http://game-server.example/",
        "http://dev-server.example/"
#else
        "http://game-server.example/",
        "http://dev-server.example/"
#endif
    };

    public static string[] m_PrivilixMoneyUrl = new string []
    {
#if UNITY_ANDROID
        "http://portal-server.example/shop/point"
#else
        "http://portal-server.example/shop/point"
#endif
    };

    public static string[] m_PrivilixHelpUrl = new string []
    {
#if UNITY_ANDROID
        "http://portal-server.example/playguide/playguide?html=pg01"
#else
        "http://portal-server.example/playguide/playguide?html=pg01"
#endif
    };

    public static string GetComNetCommonUrl()
    {
        return m_ComNetUrl[(int)RaillessData.m_SelectServerNo];
    }

    public static string GetComNetUrl()
    {
        return m_WorldUrl;
    }

    public static string GetComNetAssetsUrl()
    {
        return m_ComNetAssetsUrl[(int)RaillessData.m_SelectServerNo];
    }

    public static string GetLoginNetUrl()
    {
        return m_LoginNetUrl[(int)RaillessData.m_SelectServerNo];
    }

    public static void SetWorldUrl( string url )
    {
        m_WorldUrl = "http://" + url + "/";
    }

    public static void SetOpenWindowPayment()
    {
        // ネイティブアプリ
        if( Common.CheckIos() )
        {
            Application.OpenURL( m_PrivilixMoneyUrl[Math.Min( (int)RaillessData.m_SelectServerNo, m_PrivilixMoneyUrl.Length - 1 )] );
        }
        else if( Common.CheckPhone() )
        {
            Application.OpenURL( m_PrivilixMoneyUrl[Math.Min( (int)RaillessData.m_SelectServerNo, m_PrivilixMoneyUrl.Length - 1 )] );
        }
        // UnityWebPlayer版
        else
        {
#if UNITY_ANDROID
            Application.ExternalEval("window.open('http://portal-server.example/shop/point', 'open_window');");
#else
            Application.ExternalEval("window.open('http://portal-server.example/shop/point', 'open_window');");
#endif
		}
	}

    public static void SetOpenWindowHelp()
    {
        // ネイティブアプリ
        if( Common.CheckIos() )
        {
            Application.OpenURL( m_PrivilixHelpUrl[Math.Min( (int)RaillessData.m_SelectServerNo, m_PrivilixHelpUrl.Length - 1 )] );
        }
        else if( Common.CheckPhone() )
        {
            Application.OpenURL( m_PrivilixHelpUrl[Math.Min( (int)RaillessData.m_SelectServerNo, m_PrivilixHelpUrl.Length - 1 )] );
        }
        else if( Common.CheckWindows() )
        {
            Application.OpenURL( m_PrivilixHelpUrl[Math.Min( (int)RaillessData.m_SelectServerNo, m_PrivilixHelpUrl.Length - 1 )] );
        }
        // UnityWebPlayer版
        else
        {
#if UNITY_ANDROID
            Application.ExternalEval("window.open('http://portal-server.example/playguide/playguide?html=pg01', 'open_window');");
#else
            Application.ExternalEval("window.open('http://portal-server.example/playguide/playguide?html=pg01', 'open_window');");
#endif
        }
    }

    public static void SetOpenWindowPage( string address )
    {
        // ネイティブアプリ
        if(Common.CheckIos() || Common.CheckPhone() || Common.CheckWindows())
        {
            Application.OpenURL( address );
        }
        // UnityWebPlayer版
        else
        {
            string str = "window.open('";
            str += ( address == null ) ? address : address.Replace( "\\", "\\\\" ).Replace( "'", "\\'" ).Replace( "\r", "\\r" ).Replace( "\n", "\\n" );
            str += "', 'open_window');";
            Application.ExternalEval( str );
        }
    }
}
