/*
 * Takes server replies for the stronghold screens and copies each one into shared game state:
 * ComStronghold, ComArena, ComUser, FacilityData and a few static tables. Each frame, Update first
 * completes a logout that an earlier reply requested, once the fade-out has ended. While requests
 * are queued, it advances StrongholdNetMain and passes the head cue type to RecvMain. RecvMain
 * drops failed replies, sorting them into recoverable errors and errors that force a logout;
 * otherwise it dispatches on the reply type. Static timestamps record when each kind of data last
 * arrived, so callers can poll the IsUpdateTime methods to decide when to ask again. Two flags
 * tell callers that facility or quest data has changed.
 */
using UnityEngine;
using nsCommon;
using nsNetBase;
using nsStronghold;


public class StrongholdRecv
{
	/// <summary>
	/// Builds the network driver over the given database access and stores it and a new button
	/// handler in ComStronghold's static slots, so other stronghold code reaches the same queue
	/// that Update drains. The static timestamps are not touched here, so their values carry over
	/// from any earlier instance.
	/// </summary>
	public StrongholdRecv(DbAccess db)
	{
		mDbAccess = db;

		mNetMain = new StrongholdNetMain(mDbAccess);
		ComStronghold.NetMain = mNetMain;
		mIsUpdateFacility = false;
		mIsUpdateQuest = false;

		mButton = new StrongholdButton();
		ComStronghold.Button = mButton;

		// The error flag and code together form a hand-off from RecvMain, which sets them, to
		// Update, which acts on them and then clears them.
		mIsError   = false;
		mErrorCode = 0;
	}

	/// <summary>
	/// Works the opposite way to the other checks: it is true while the session is fresh, that is,
	/// within UPDATE_TIME_SESSION (7200) seconds after the last ResetTimeSession. With the static
	/// start value of 0 and no reset, it is true for the first 7200 seconds after startup.
	/// </summary>
	public bool IsUpdate()
	{
		return ( mUpdateTimeSession + UPDATE_TIME_SESSION > Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Stamps the current realtime, which starts a new 7200-second window for IsUpdate.
	/// </summary>
	public void ResetTimeSession()
	{
		mUpdateTimeSession = Time.realtimeSinceStartup;
	}
	/// <summary>
	/// True once at least UPDATE_TIME_RESOURCE_INFO seconds have passed since the last
	/// RESOURCE_INFO reply was stored. For example, a reply at 100.0 makes this true from 283.0
	/// onward. Before any reply the stamp is 0, so the check first turns true at 183 seconds after
	/// startup.
	/// </summary>
	public bool IsUpdateTimeResourceInfo()
	{
		return ( mUpdateTimeResourceInfo + UPDATE_TIME_RESOURCE_INFO <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Setting the stamp to minus the interval makes the left side exactly 0, so the next check is
	/// true no matter when data last arrived. The next RESOURCE_INFO reply overwrites this value
	/// with a real time.
	/// </summary>
	public void ResetTimeResourceInfo()
	{
		mUpdateTimeResourceInfo = -UPDATE_TIME_RESOURCE_INFO;
	}
	/// <summary>
	/// Turns true UPDATE_TIME_FACILITY_LIST seconds after the FACILITY_LIST branch of RecvMain last
	/// stamped the time.
	/// </summary>
	public bool IsUpdateTimeFacilityList()
	{
		return ( mUpdateTimeFacilityList + UPDATE_TIME_FACILITY_LIST <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Forces IsUpdateTimeFacilityList to be true on its next call, using the same minus-interval
	/// trick as the resource reset.
	/// </summary>
	public void ResetTimeFacilityList()
	{
		mUpdateTimeFacilityList = -UPDATE_TIME_FACILITY_LIST;
	}
	/// <summary>
	/// Measured from the last UNDER_CONST_LIST reply; that branch stamps the time even when the
	/// server sends an empty list.
	/// </summary>
	public bool IsUpdateTimeUnderConstList()
	{
		return ( mUpdateTimeUnderConstList + UPDATE_TIME_UNDER_CONST_LIST <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Forces the next under-construction check to be true until a new reply arrives.
	/// </summary>
	public void ResetTimeUnderConstList()
	{
		mUpdateTimeUnderConstList = -UPDATE_TIME_UNDER_CONST_LIST;
	}
	/// <summary>
	/// Measured from the last UNREAD_MAIL_NUM reply.
	/// </summary>
	public bool IsUpdateTimeUnreadMailNum()
	{
		return ( mUpdateTimeUnreadMailNum + UPDATE_TIME_UNREAD_MAIL_NUM <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Forces the next unread-mail check to be true.
	/// </summary>
	public void ResetTimeUnreadMailNum()
	{
		mUpdateTimeUnreadMailNum = -UPDATE_TIME_UNREAD_MAIL_NUM;
	}
	/// <summary>
	/// Has no matching reset method, so only a CHANCE_BATTLE_LIST reply moves this stamp. The same
	/// holds for the quest, rank, login reward, PR message, arena and huge boss checks below.
	/// </summary>
	public bool IsUpdateTimeChanceBattleList()
	{
		return ( mUpdateTimeChanceBattleList + UPDATE_TIME_CHANCE_BATTLE_LIST <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Measured from the last QUEST_GET_LIST reply.
	/// </summary>
	public bool IsUpdateTimeQuestList()
	{
		return ( mUpdateTimeQuestList + UPDATE_TIME_QUEST_LIST <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Only GET_GP stamps this time; an ADD_GP reply sets the same GP value but leaves the timer
	/// alone.
	/// </summary>
	public bool IsUpdateTimeGp()
	{
		return ( mUpdateTimeGp + UPDATE_TIME_GP <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Forces the next GP check to be true.
	/// </summary>
	public void ResetTimeGp()
	{
		mUpdateTimeGp = -UPDATE_TIME_GP;
	}
	/// <summary>
	/// Measured from the last RANK_CHANGE_INFO reply, including replies that did not replace the
	/// stored rank info.
	/// </summary>
	public bool IsUpdateTimeRankChangeInfo()
	{
		return ( mUpdateTimeRankChangeInfo + UPDATE_TIME_RANK_CHANGE_INFO <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Measured from the last LOGIN_REWARD_INFO reply.
	/// </summary>
	public bool IsUpdateTimeLoginRewardInfo()
	{
		return ( mUpdateTimeLoginRewardInfo + UPDATE_TIME_LOGIN_REWARD_INFO <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Measured from the last PR_MESSAGE reply.
	/// </summary>
	public bool IsUpdateTimePrMessage()
	{
		return ( mUpdateTimePrMessage + UPDATE_TIME_PR_MESSAGE <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Measured from the last ARENA_NEW reply.
	/// </summary>
	public bool IsUpdateTimeArenaNew()
	{
		return ( mUpdateTimeArenaNew + UPDATE_TIME_ARENA_NEW <= Time.realtimeSinceStartup ) ? true : false;
	}
	/// <summary>
	/// Measured from the last HUGEBOSS_APPEAR_NOTICE reply.
	/// </summary>
	public bool IsUpdateTimeGetHugeBossAppearNotice()
	{
		return ( mUpdateTimeHugeBossAppearNotice + UPDATE_TIME_HUGEBOSS_APPEAR_NOTICE <= Time.realtimeSinceStartup ) ? true : false;
	}

	public void Start()
	{
	}
	/// <summary>
	/// The order inside this method matters. The error branch runs first, so a logout that RecvMain
	/// requested in an earlier frame happens only after the fade-out it started has finished.
	/// ConstructionQueUpdate runs at the end of every frame, whatever state the queue is in.
	/// </summary>
	public void Update()
	{
		// mIsError is set only right after RecvMain starts a fade-out; waiting for the fade-out to
		// end here keeps the scene switch from happening in the middle of that fade.
		if( GUIFader.IsEndFadeOut() ) {
			if( mIsError ) {
				nsCommon.Common.SetLogoutScene( eLogoutType.ERROR_RESULT, mErrorCode );
				// Cancels common network work and, below, clears this class's own queue, so no
				// reply queued before the error is handled after the logout scene is set.
				nsCommon.Common.GetComNet().SetCancelAll();
				/* Net停止&キュークリア 強制ログアウトの為 */
				mNetMain.InitCue();
				// Clearing the flag and code means the logout is requested only once, even though
				// the fade-out stays ended on later frames.
				mIsError     = false;
				mErrorCode = 0;
			}
		}
		// Replies are read only while requests are queued. Button handling runs only when the
		// queue is empty and the fade-in has finished, so buttons are paused while any request is
		// pending or a fade-in is still running.
		if( mNetMain.GetQueCount() > 0 ) {
			mNetMain.Update();
			// RecvMain returns at once until RecvDbAccessReq reports a finished reply, so calling
			// it every frame with the head cue type simply polls that request until it completes.
			eStrongholdNetParamType type = ( eStrongholdNetParamType )(mNetMain.GetCurrentCueType()); //キュータイプ取得
			RecvMain( type );


		} else {
			if( GUIFader.IsEndFadeIn() ) {
				mButton.Update();
			}
		}
		// Called every frame, whether or not replies were processed.
		ComStronghold.ConstructionQueUpdate();
	}

	public void OnGUI()
	{
	}

	/// <summary>
	/// Reads at most one reply per call. A nonzero result writes nothing apart from RecvResult and
	/// the error handling. A zero result is cast to the param class that matches the type and
	/// copied into shared state, and many branches also stamp their mUpdateTime field or set the
	/// facility or quest flag. The cast in each branch depends on the queue pairing each type with
	/// its own param class.
	/// </summary>
	public void RecvMain( eStrongholdNetParamType type )
	{
		bool					ret = false;
		ComNetBaseParam			param = null;

		// If ret comes back false, no reply is ready yet; param stays null and the same request is
		// polled again next frame.
		mNetMain.RecvDbAccessReq( out ret, ref param, type );
		if( !ret ) {
			return;
		}
		// Set before the result check, so callers can also read the code of a failed reply.
		ComStronghold.RecvResult = param.result;
		// Results 198 and 199 keep the queue; every other nonzero result clears it through
		// InitCue, which drops all queued requests. Both codes are also in CheckLogoutError's
		// keep-session list, so they neither clear the queue nor force a logout.
		if( param.result != 0 ) {
			if(
			   (param.result != 198 ) &&
			   (param.result != 199)
				) {
				mNetMain.InitCue();
			}
			ComDebugLog.LogWarning( "StrongholdRecv ResultError : " + param.result + " type:" + type );

			// CheckLogoutError returns true for any code outside its list. For those codes the
			// stronghold sound is destroyed, a zero-length fade-out starts, and the code is saved
			// so Update can pass it to SetLogoutScene once the fade-out ends.
			if( CheckLogoutError( param.result ) ) {
				if( ComStronghold.Sound != null ) {
					ComStronghold.Sound.Destroy();
				}
				GUIFader.StartFadeOut( 0.0f );
				mIsError     = true;
				mErrorCode = param.result;
			}
			return;
		}
		switch( type ) {
		case	eStrongholdNetParamType.FACILITY_LIST:
				// Rebuilds the 8 by 8 Land grid and FacilityList from the server list in three
				// passes: clear the grid, drop local facilities whose Id is missing from the
				// reply, then update or create each listed facility and mark the cells it covers.
				StrongholdNetParamFacilityList facilityList = ( StrongholdNetParamFacilityList )param;
				if( facilityList.facilityList != null ) {
					ComDebugLog.Log( "FACILITY_LIST:" + facilityList.facilityList.Length );

					for( int i = 0; i < 8; i++ ) {
						for( int j = 0; j < 8; j++ ) {
							ComStronghold.Land[ i , j ] = 0;
						}
					}

					{
						// When an entry is removed, the tail shifts down by one and the old last
						// slot is nulled, so i is not advanced; the entry that moved into slot i
						// is checked next. For example, with Ids [5,7,9] and a reply of [5,9], 7
						// is removed, the list becomes [5,9,null] with count 2, and i stays at 1
						// to check 9.
						int i = 0;
						while( i < ComStronghold.FacilityCount ) {
							bool equal = false;
							for( int j = 0; j < facilityList.facilityList.Length; j++ ) {
								if( facilityList.facilityList[ j ].id == ComStronghold.FacilityList[ i ].Id ) {
									equal = true;
									break;
								}
							}
							if( equal ) {
								i++;
							} else {
								for( int j = i; j < ComStronghold.FacilityCount-1; j++ ) {
									ComStronghold.FacilityList[ j ] = ComStronghold.FacilityList[ j+1 ];
								}
								ComStronghold.FacilityList[ ComStronghold.FacilityCount-1 ] = null;
								ComStronghold.FacilityCount--;
							}
						}
					}
					
					// Existing facility objects are found by Id and reused, so state stored on
					// them by other replies survives. Only facilities not yet in the list are
					// created and appended at FacilityCount.
					for( int i = 0; i < facilityList.facilityList.Length; i++ ) {
						StrongholdNetFacilityListData			data;
						nsStronghold.ParamFacility				paramFacility;
						nsStronghold.FacilityBase				baseFacility;
						
						data = facilityList.facilityList[ i ];
						
						// LevelMax comes from FacilityData's per-type parameters, not from this
						// reply.
						paramFacility = FacilityData.GetParamFacility( ( eFacilityType )data.type );
						
						baseFacility = ComStronghold.GetFacility( data.id );
						if( baseFacility == null ) {
							// Only newly created objects take ConstructionLevel from the server
							// level here; existing objects keep theirs, which the UNDER_CONST_LIST
							// branch resets and raises.
							baseFacility = ConstructionFacilityClass( ( eFacilityType )data.type );
							ComStronghold.FacilityList[ ComStronghold.FacilityCount ] = baseFacility;
							ComStronghold.FacilityCount++;
							
							baseFacility.ConstructionLevel = data.level;
						}
						
						baseFacility.Id        = data.id;
						baseFacility.Type      = ( eFacilityType )data.type;
						baseFacility.Level     = data.level;
						baseFacility.LevelMax  = paramFacility.mLevelMax;
						// A rotation of 0 gives Normal; any other value gives Right.
						baseFacility.Direction = ( data.rotation == 0 ) ? eDirection.Normal : eDirection.Right;
						baseFacility.RecvComplete = true;

						// Server positions are 1-based, and 0 in either coordinate means not
						// placed; such a facility is stored at (0,0) and marks no cells. The grid
						// is indexed [y, x] after subtracting 1 from each coordinate.
						if( (data.positionX   > 0) &&
						    (data.positionY   > 0) ) {
							baseFacility.SetPos( data.positionX-1 , data.positionY - 1 );
							nsStronghold.Point	size = paramFacility.GetDirectionSize( baseFacility.Direction );
							
							// Every covered cell gets type + 256, and then the anchor cell is
							// overwritten with the plain type, so the top-left cell can be told
							// apart from the rest of the footprint. Example: type 3 at position
							// (2,4) with size 2 by 1 writes 259 to [3,1] and [3,2], then sets
							// [3,1] to 3. Cells past index 7 are skipped, so footprints are
							// clipped at the grid edge.
							for( int gridY = 0; gridY < size.y; gridY++ ) {
								if( data.positionY - 1 + gridY < 8 ) {
									for( int gridX = 0; gridX < size.x; gridX++ ) {
										if( data.positionX - 1 + gridX < 8 ) {
											ComStronghold.Land[ data.positionY - 1 + gridY , data.positionX - 1 + gridX ] = data.type + 256;
										}
									}
								}
							}
							if( ( data.positionY - 1 < 8 ) &&
							    ( data.positionX - 1 < 8 ) ) {
								ComStronghold.Land[ data.positionY - 1, data.positionX - 1 ] = data.type;
							}
						} else {
							baseFacility.SetPos( 0 , 0 );
						}
					}
				} else {
					// A null list only sets the count to 0; the Land grid and the old array slots
					// are left untouched.
					ComStronghold.FacilityCount = 0;
				}
				// The flag and the timestamp are set even when the list was null.
				mIsUpdateFacility         = true;
				mUpdateTimeFacilityList = Time.realtimeSinceStartup;
				break;
		case	eStrongholdNetParamType.BUILD_FACILITY:
				// Build and upgrade replies are only logged here; they change no state apart from
				// RecvResult.
				StrongholdNetParamBuildFacility buildFacility = ( StrongholdNetParamBuildFacility )param;
				ComDebugLog.Log( "RecvBuildFacility: result:" + buildFacility.result + " id:" + buildFacility.id + " " + buildFacility.startTime + ">" + buildFacility.endTime );
				break;
		case	eStrongholdNetParamType.UPGRADE_FACILITY:
				StrongholdNetParamUpgradeFacility upgradeFacility = ( StrongholdNetParamUpgradeFacility )param;
				ComDebugLog.Log( "RecvUpgradeFacility: result:" + upgradeFacility.result + " type:" + upgradeFacility.type + " " + upgradeFacility.startTime + ">" + upgradeFacility.endTime );
				break;
		// These reply types write nothing apart from RecvResult.
		case	eStrongholdNetParamType.REMOVE_FACILITY:
				break;
		case	eStrongholdNetParamType.UNDER_CONST_LIST:
				// First resets every facility's ConstructionLevel to its Level, then raises it to
				// the queued level for each facility still under construction. A facility whose
				// work has finished and left the list therefore goes back to its current level.
				StrongholdNetParamUnderConstList	underConstList = ( StrongholdNetParamUnderConstList )param;
				

				for( int i = 0; i < ComStronghold.FacilityCount; i++ ) {
					ComStronghold.FacilityList[ i ].ConstructionLevel = ComStronghold.FacilityList[ i ].Level;
				}
				// With a null list, the queue count becomes 0 and ServerTimeStamp keeps its
				// earlier value.
				if( underConstList.facilityList == null ) {
					ComStronghold.ConstructionQueCount = 0;
					ComDebugLog.Log( "RecvUnderConstList: notConstructionQue." );
				} else {
					// Reply entries are copied field by field into ConstructionQue's existing
					// elements, starting at index 0. Older elements beyond the new length stay in
					// the array but fall outside ConstructionQueCount.
					ComStronghold.ConstructionQueCount = underConstList.facilityList.Length;
					ComStronghold.ServerTimeStamp      = underConstList.currentTimeStamp;
					ComDebugLog.Log( "RecvUnderConstList: QueCount:" + underConstList.facilityList.Length + " currentTimeStamp:" + underConstList.currentTimeStamp );
					for( int i = 0; i < underConstList.facilityList.Length; i++ ) {
						ComStronghold.ConstructionQue[ i ].mFacilityId        = underConstList.facilityList[ i ].id;
						ComStronghold.ConstructionQue[ i ].mFacilityType      = (eFacilityType)underConstList.facilityList[ i ].type;
						ComStronghold.ConstructionQue[ i ].mLevel             = underConstList.facilityList[ i ].level;
						ComStronghold.ConstructionQue[ i ].mStartTime         = underConstList.facilityList[ i ].startTime;
						ComStronghold.ConstructionQue[ i ].mEndTime           = underConstList.facilityList[ i ].endTime;
						ComDebugLog.Log( "RecvUnderConstList:" + underConstList.facilityList[ i ].id + " Lv:" + underConstList.facilityList[ i ].level );
						nsStronghold.FacilityBase	baseFacility = ComStronghold.GetFacility( underConstList.facilityList[ i ].id );
						if( baseFacility != null ) {
							baseFacility.ConstructionLevel = underConstList.facilityList[ i ].level;
						} else {
							ComDebugLog.LogError( "Facility Not Found..." );
						}
					}
				}
				// Recorded in whole seconds, and recorded even for a null list, next to the
				// ServerTimeStamp written above.
				ComStronghold.ServerUpdateLocalTime = (int)( Time.realtimeSinceStartup );


				// 開拓中のコンテナがあったら、ストレージを取得する
				nsStronghold.FacilityBase container = ComStronghold.GetFacility( eFacilityType.FACILITY_CONTAINER );
				if( container != null && container.IsUseful() ){
					ComStronghold.NetMain.SendNetGetStorageFacilityList(container.Id );
				}

				// 開拓中の合成技建築所があったら、合成フラグをON
				nsStronghold.FacilityBase synthesisBase = ComStronghold.GetFacility( eFacilityType.FACILITY_SYNTHESIS );
				// This branch only ever turns the compo flag on; nothing here clears it.
				if (synthesisBase != null && synthesisBase.IsUseful())
				{
					nsCommon.ComUser.ComUserSetCompoFlg(true);
				}

				mUpdateTimeUnderConstList = Time.realtimeSinceStartup;
				break;
		case	eStrongholdNetParamType.CANCEL_FACILITY:
				break;
		case	eStrongholdNetParamType.FACILITY_INFO:
				StrongholdNetParamFacilityInfo	facilityInfo = ( StrongholdNetParamFacilityInfo )param;
				// Writes into ComStronghold.SelectFacility, so a facility must be selected before
				// this reply arrives. The three effect slots of NextPlan are passed as 0.
				ComStronghold.SelectFacility.NextPlan.SetParam( facilityInfo.wood , facilityInfo.steel , facilityInfo.ragnite , facilityInfo.ducat , facilityInfo.duration , 0 , 0 , 0 );
				ComStronghold.SelectFacility.LevelMax = facilityInfo.maxLevel;
			
				ComStronghold.SelectFacility.RecvComplete = true;
			
				ComDebugLog.Log( "RecvFacilityInfo:" + facilityInfo.wood + "," + facilityInfo.steel + "," + facilityInfo.ragnite + ":" + facilityInfo.duration + " " + facilityInfo.maxLevel);
				break;
		case	eStrongholdNetParamType.FACILITY_INFO_LIST:
				StrongholdNetParamFacilityInfoList	facilityInfoList = ( StrongholdNetParamFacilityInfoList )param;
				// Uses the same helper as SYSTEM_PACK, so both replies load master data the same
				// way.
				RecvMainFacilityInfoList( facilityInfoList );
				break;
		case	eStrongholdNetParamType.FACILITY_DETAIL:
				StrongholdNetParamFacilityDetail	detail = ( StrongholdNetParamFacilityDetail )param;
				// Fills the next-level plan and the current effect values of the selected
				// facility, then marks it as received.
				ComStronghold.SelectFacility.NextPlan.SetParam( detail.wood , detail.steel , detail.ragnite , detail.ducat , detail.duration , detail.nextEffect1 , detail.nextEffect2 , detail.nextEffect3 );
				ComStronghold.SelectFacility.EffectParam0 = detail.effect1;
				ComStronghold.SelectFacility.EffectParam1 = detail.effect2;
				ComStronghold.SelectFacility.EffectParam2 = detail.effect3;
				ComStronghold.SelectFacility.RecvComplete = true;
				ComDebugLog.Log( "RecvFacilityDetail:" + detail.level + "->" + detail.nextLevel + ":" + detail.wood + "/" + detail.steel + "/" + detail.ragnite + "/" + detail.duration + "sec " + detail.nextEffect1 + "," + detail.nextEffect2 + "," + detail.nextEffect3);
				break;
		case	eStrongholdNetParamType.RESOURCE_INFO:
				StrongholdNetParamResourceInfo resourceInfo = ( StrongholdNetParamResourceInfo )param;
				// Resources, production rates and capacity are replaced as a whole. Ducat, ammo,
				// fuel, TP, ST and the card limit go to ComUser.
				ComStronghold.UpdateResource( new ParamResource( resourceInfo.wood , resourceInfo.steel , resourceInfo.ragnite ) );
				ComStronghold.IncreaseResource   = new nsStronghold.ParamResource( resourceInfo.woodInc , resourceInfo.steelInc , resourceInfo.ragniteInc );
				ComStronghold.ResourceCapacity   = new ParamResource( resourceInfo.maxWood , resourceInfo.maxSteel , resourceInfo.maxRagnite );
				ComStronghold.DucatInc           = resourceInfo.ducatInc;
				nsCommon.ComUser.ComUserSetDCT( resourceInfo.ducat );
				nsCommon.ComUser.ComUserSetAmmo( resourceInfo.ammo );
				nsCommon.ComUser.ComUserSetAmmoMax( resourceInfo.maxAmmo );
				nsCommon.ComUser.ComUserSetFuel( resourceInfo.chanceAmmo );
				nsCommon.ComUser.ComUserSetFuelMax( resourceInfo.maxChanceAmmo );
				nsCommon.ComUser.ComUserSetTP( resourceInfo.tp );
				nsCommon.ComUser.ComUserSetST( resourceInfo.st );
				// Server end times become remaining times by subtracting currentTimeStamp; for
				// example, an end of 1000 with a current time of 940 stores 60. The item,
				// card-stock and fuel end times below follow the same rule.
				ComStronghold.AmmoMaxItemEndTime      = resourceInfo.ammoMaxItemEndTime - resourceInfo.currentTimeStamp;
				ComStronghold.FuelMaxItemEndTime      = resourceInfo.chanceAmmoMaxItemEndTime - resourceInfo.currentTimeStamp;
				ComStronghold.ConstructionQueMax      = resourceInfo.reservationItemNum;
				ComStronghold.SupplyAmmoUseNum        = int.MaxValue;	// 上限利用済み
				ComStronghold.SupplyAmmoMaxUseNum     = int.MaxValue;	// 上限利用済み
				ComStronghold.SupplyFuelUseNum        = int.MaxValue;	// 上限利用済み
				ComStronghold.SupplyFuelMaxUseNum     = int.MaxValue;	// 上限利用済み
				ComStronghold.ItemIncreaseResource    = new ParamResource( resourceInfo.woodItemInc , resourceInfo.steelItemInc , resourceInfo.ragniteItemInc );
				ComStronghold.FoodItemEndTime         = resourceInfo.woodItemEndTime - resourceInfo.currentTimeStamp;
				ComStronghold.SteelItemEndTime        = resourceInfo.steelItemEndTime - resourceInfo.currentTimeStamp;
				ComStronghold.RagniteItemEndTime      = resourceInfo.ragniteItemEndTime - resourceInfo.currentTimeStamp;
				ComStronghold.UnreadCheerNum          = resourceInfo.unreadCheerNum;
				ComStronghold.CardStockMoveEndTime    = resourceInfo.poolItemEndTime - resourceInfo.currentTimeStamp;
				// Only a positive cheer level overwrites the stored one, so a reply of 0 keeps the
				// previous value.
				if (resourceInfo.cheerLevel > 0) {
					ComStronghold.CheerLevel              = resourceInfo.cheerLevel;
				}
				ComStronghold.UnreadThreadNum         = resourceInfo.unreadThreadNum;
				nsCommon.ComUser.ComUserSetCardMaxNum(resourceInfo.maxCardNumber);


				// 回復時刻更新
				
				if(resourceInfo.ammoFullTime > 0) {
					// Full times above 0 are pushed back by AMMO_FUEL_RECOVERY_DELAY_TIME (10), so
					// 120 becomes 130 while 0 stays 0. The debug log below prints these adjusted
					// values.
					resourceInfo.ammoFullTime += AMMO_FUEL_RECOVERY_DELAY_TIME;
				}
				if(resourceInfo.chanceAmmoFullTime > 0) {
					resourceInfo.chanceAmmoFullTime += AMMO_FUEL_RECOVERY_DELAY_TIME;
				}
				ComStronghold.SetAmmoFuelTime( resourceInfo.ammoInc , resourceInfo.ammoFullTime , resourceInfo.chanceAmmoInc , resourceInfo.chanceAmmoFullTime );
				mUpdateTimeResourceInfo = Time.realtimeSinceStartup;
				ComDebugLog.Log( "reservationItemNum:" + resourceInfo.reservationItemNum + " cheerLevel:" + resourceInfo.cheerLevel );
				ComDebugLog.Log( "RecvResourceInfo:" + resourceInfo.wood + "," + resourceInfo.steel + "," + resourceInfo.ragnite + ":Inc " + resourceInfo.woodInc + "," + resourceInfo.steelInc + "," + resourceInfo.ragniteInc + " ammo:" + resourceInfo.ammo + "," + resourceInfo.ammoInc + "," + resourceInfo.ammoFullTime + " fuel:" + resourceInfo.chanceAmmo + " " + resourceInfo.chanceAmmoInc + " " + resourceInfo.chanceAmmoFullTime );
				break;
		case	eStrongholdNetParamType.RESOURCE_DETAIL:
				// Finds the facility by type rather than by Id. If none is found, the reply is
				// ignored.
				StrongholdNetParamResourceDetail				resourceDetail = ( StrongholdNetParamResourceDetail )param;
				eFacilityType									facilityType = ( eFacilityType )resourceDetail.type;
				nsStronghold.FacilityBase						resourceFacility;
			
				resourceFacility = ComStronghold.GetFacility( facilityType );
				if( resourceFacility != null ) {
					resourceFacility.EffectParam0 = resourceDetail.currentInc;
					resourceFacility.NextPlan.SetParam( resourceDetail.wood , resourceDetail.steel , resourceDetail.ragnite , resourceDetail.ducat , resourceDetail.duration , resourceDetail.nextInc , 0 , 0 );
					resourceFacility.RecvComplete = true;
				}
				break;
		case	eStrongholdNetParamType.CAPACITY_INFO:
				StrongholdNetParamCapacityInfo	capacityInfo = ( StrongholdNetParamCapacityInfo )param;
				// The direct cast needs the facility found for FACILITY_WAREHOUSE to be a
				// FacilityWarehouse, which is the class ConstructionFacilityClass creates for that
				// type. nextMaxWood goes into the first effect slot of the next-level plan.
				nsStronghold.FacilityWarehouse	warehouse    = ( nsStronghold.FacilityWarehouse )ComStronghold.GetFacility( eFacilityType.FACILITY_WAREHOUSE );
				warehouse.NextPlan.SetParam( capacityInfo.wood , capacityInfo.steel , capacityInfo.ragnite , capacityInfo.ducat , capacityInfo.duration , capacityInfo.nextMaxWood , 0 , 0 );
				warehouse.EffectParam0 = capacityInfo.maxWood;
				warehouse.EffectParam1 = capacityInfo.maxSteel;
				warehouse.EffectParam2 = capacityInfo.maxRagnite;
				warehouse.RecvComplete   = true;
				break;
		case	eStrongholdNetParamType.TRAINING_GET_EFFECT:
				StrongholdNetParamTrainingEffect		trainingEffect = ( StrongholdNetParamTrainingEffect )param;
				// The as-cast gives null when the selected facility is not a training facility,
				// and the reply is then dropped.
				nsStronghold.FacilityTraining			training = ComStronghold.SelectFacility as nsStronghold.FacilityTraining;
			
				if( training == null ) {
					break;
				}
				training.IncreaseParam = trainingEffect.addPoint;
				training.IncreaseNext  = trainingEffect.nextAddPoint;
				ComDebugLog.Log( "Training:" + trainingEffect.addPoint + "," + trainingEffect.nextAddPoint );
				break;
		case	eStrongholdNetParamType.CARD_PACK_LIST:
				StrongholdNetParamCardPackList			cardPackList = ( StrongholdNetParamCardPackList )param;
				ComDebugLog.Log( "cardPackList: groupNum." + cardPackList.groupList.Length );
				// The whole reply object is stored, and its sell multiplier is passed on to
				// ComUser.
				ComStronghold.CardPackList = cardPackList;
				nsCommon.ComUser.ComUserSetCardSellPer(ComStronghold.CardPackList.dct_up_magnification);
				break;
		case	eStrongholdNetParamType.CARD_PACK_BUY:
				StrongholdNetParamCardPackBuy	cardPackBuy = ( StrongholdNetParamCardPackBuy )param;
				// Purchases add up. When GetCardList already exists, old and new ids are copied
				// into a fresh array of the combined length; for example, 3 held plus 2 bought
				// gives 5, with the new ids at indices 3 and 4. When it is null, the reply's own
				// array is stored.
				if (ComStronghold.GetCardList != null)
				{
					StrongholdNetId[]			buf_cardIdList;
					buf_cardIdList = new StrongholdNetId[ ComStronghold.GetCardList.Length + cardPackBuy.cardIdList.Length ];
					for (int i = 0; i < ComStronghold.GetCardList.Length; ++i) {
						buf_cardIdList[ i ] = ComStronghold.GetCardList[ i ];
					}
					for (int i = 0; i < cardPackBuy.cardIdList.Length; ++i) {
						buf_cardIdList[ ComStronghold.GetCardList.Length + i ] = cardPackBuy.cardIdList[ i ];
					}
					ComStronghold.GetCardList = buf_cardIdList;
				} else {
					ComStronghold.GetCardList = cardPackBuy.cardIdList;
				}
				ComStronghold.GetCardChanceFlag = cardPackBuy.chanceFlg;
				//カードプール使用時の演出スキップ用フラグ設定
				ComStronghold.GetCardPoolFlag = (cardPackBuy.poolFlg == 1) ? true : false;
				
				ComStronghold.CardPackGiftList  = cardPackBuy.giftList;
				ComDebugLog.Log( "CardPackBuy: chanceFlag:" + cardPackBuy.chanceFlg + " newFlg:" + cardPackBuy.cardIdList[0].newFlg);
				break;
		case	eStrongholdNetParamType.CARD_PACK_GIFT_INFO:
				StrongholdNetParamCardPackGiftInfo	cardPackGiftInfo = ( StrongholdNetParamCardPackGiftInfo )param;
				// The gift list is stored even when it is null.
				ComStronghold.CardPackGiftList = cardPackGiftInfo.giftList;
				if( cardPackGiftInfo.giftList != null ) {
					ComDebugLog.Log( "CardPackGiftInfo:" + cardPackGiftInfo.giftList.Length );
				} else {
					ComDebugLog.Log( "CardPackGiftInfo:null" );
				}
				break;
		case	eStrongholdNetParamType.CARD_PACK_GIFT_GET:
				StrongholdNetParamCardPackGiftGet	cardPackGiftGet = ( StrongholdNetParamCardPackGiftGet )param;
				// A receive flag of 2 sets IsRewardOver, the same flag LOGIN_REWARD_GET sets;
				// neither branch ever clears it.
				ComStronghold.CardPackGiftGetFlg = cardPackGiftGet.receiveFlg;
				if( ComStronghold.CardPackGiftGetFlg == 2 ) {
					ComStronghold.IsRewardOver = true;
				}
				ComDebugLog.Log( "CardPackGiftGet:" + cardPackGiftGet.receiveFlg );
				break;
		case	eStrongholdNetParamType.UNREAD_MAIL_NUM:
				StrongholdNetParamUnreadMailNum unreadMailNum = ( StrongholdNetParamUnreadMailNum )param;
				ComStronghold.UnreadMailNum = unreadMailNum.unreadMailNum;
				mUpdateTimeUnreadMailNum = Time.realtimeSinceStartup;
				ComDebugLog.Log( "UNREAD_MAIL_NUM : " + unreadMailNum.unreadMailNum );
				break;
		case	eStrongholdNetParamType.RECOVERY_AMMO:
				// Sets ammo to ComUser's current maximum locally and reads nothing from the reply.
				nsCommon.ComUser.ComUserSetAmmo(nsCommon.ComUser.ComUserGetAmmoMax());
				break;
		case	eStrongholdNetParamType.STORAGE_FACILITY:
				break;
		case	eStrongholdNetParamType.GET_STORAGE_FACILITY_LIST:
				// Requires a container facility in FacilityList of class FacilityContainer,
				// because the lookup result is cast and used directly.
				StrongholdNetParamStorageFacilityList	storageFacilityList = ( StrongholdNetParamStorageFacilityList )param;
				FacilityContainer						storageContainer = ( FacilityContainer )ComStronghold.GetFacility( eFacilityType.FACILITY_CONTAINER );
				storageContainer.AssignCardId = storageFacilityList.assignCardId;
				storageContainer.StorageMax   = storageFacilityList.storageNum;
				storageContainer.StorageList  = storageFacilityList.facilityList;
				storageContainer.StorageTime  = storageFacilityList.storageTime;
				storageContainer.NextStorageMax = storageFacilityList.nextStorageMax;
				storageContainer.NextStorageTime = storageFacilityList.nextStorageTime;
				ComDebugLog.Log( "GET_STORAGE_FACILITY_LIST: count:" + storageContainer.StorageMax );
				if( storageContainer.StorageList != null ) {
					for( int i = 0; i < storageContainer.StorageList.Length; i++ ) {
						ComDebugLog.Log( "CONTAINER:" + storageContainer.StorageList[ i ].id );
					}
				}
				break;
		case	eStrongholdNetParamType.REBUILD_FACILITY:
				break;
		case	eStrongholdNetParamType.ADD_HONOR_POINT:
				// Fame points and fame rank are replaced with the server values.
				StrongholdNetParamAddHonorPoint addHonorPoint = ( StrongholdNetParamAddHonorPoint )param;
				nsCommon.ComUser.ComUserSetFamePoint( addHonorPoint.honorPoint );
				nsCommon.ComUser.ComUserSetFameRank( addHonorPoint.rankCategory );
				break;
		case	eStrongholdNetParamType.ITEM_BUY:
				break;
		case	eStrongholdNetParamType.ITEM_IMAGE_LIST:
				// The image list and personal item list are stored as whole reply objects.
				StrongholdNetParamItemImageData			paramItemImageData = ( StrongholdNetParamItemImageData )param;
				ComStronghold.ImageItemList = paramItemImageData;
				ComDebugLog.Log( "ITEM_IMAGE_LIST" );
				break;
		case	eStrongholdNetParamType.ITEM_GET_PERSONAL_LIST:
				StrongholdNetParamItemGetPersonalList	paramItemGetPersonalList = ( StrongholdNetParamItemGetPersonalList )param;
				ComStronghold.PersonalItem = paramItemGetPersonalList;
				ComDebugLog.Log( "ITEM_GET_PERSONAL_LIST" );
				break;
		case	eStrongholdNetParamType.ITEM_GET_SALE_LIST:
				StrongholdNetParamItemGetSaleList		paramItemGetSaleList = ( StrongholdNetParamItemGetSaleList )param;
				// If there is no shop facility, the sale list is only logged. Otherwise the server
				// time is stored next to local realtime in whole seconds.
				nsStronghold.FacilityShop				facilityShop = ComStronghold.GetFacility( eFacilityType.FACILITY_SHOP ) as nsStronghold.FacilityShop;
				ComDebugLog.Log( "ITEM_GET_SALE_LIST" );
				if (facilityShop != null) 
				{
					facilityShop.NextPurchaseTime = paramItemGetSaleList.nextPurchaseTime;
					facilityShop.ServerTimeStamp  = paramItemGetSaleList.currentTimeStamp;
					facilityShop.TimeStamp        = (int)( Time.realtimeSinceStartup );
					ComDebugLog.Log( "NextPurchaseTime:" + paramItemGetSaleList.nextPurchaseTime );
					ComDebugLog.Log( "CurrentTimeStamp:" + paramItemGetSaleList.currentTimeStamp );
				}
				break;
		case	eStrongholdNetParamType.ITEM_GET_TAB_LIST:
				StrongholdNetParamProductGetTabList		paramProductGetTabList = ( StrongholdNetParamProductGetTabList )param;
				// The tab list is stored as the whole reply object.
				ComStronghold.ShopData = paramProductGetTabList;
				ComDebugLog.Log( "ITEM_GET_TAB_LIST" );
				break;
		case	eStrongholdNetParamType.ITEM_USE:
				break;
		case	eStrongholdNetParamType.CHANCE_BATTLE_LIST:
				// Also sets the quest flag, like QUEST_GET_LIST and HUGEBOSS_APPEAR_NOTICE do.
				StrongholdNetParamChanceBattleList	chanceBattleList = ( StrongholdNetParamChanceBattleList )param;
				ComStronghold.ChanceBattleList = chanceBattleList;
				mIsUpdateQuest = true;
				mUpdateTimeChanceBattleList = Time.realtimeSinceStartup;
				if( chanceBattleList.battleList == null ) {
					ComDebugLog.Log( "CHANCE_BATTLE_LIST: null" );
				} else {
					ComDebugLog.Log( "CHANCE_BATTLE_LIST: " + chanceBattleList.battleList.Length );
				}
				break;
		case	eStrongholdNetParamType.CHANCE_BATTLE_INFO:
				StrongholdNetParamChanceBattleInfo	chanceBattleInfo = ( StrongholdNetParamChanceBattleInfo )param;
				ComStronghold.ChanceBattleInfo = chanceBattleInfo;
				// Local time is stored in milliseconds and truncated, so 12.3456 seconds becomes
				// 12345. The facility and shop stamps use whole seconds instead.
				ComStronghold.ChanceBattleInfoUpdateLocalTime = (int)( Time.realtimeSinceStartup * 1000.0f );
				ComDebugLog.Log( "CHANCE_BATTLE_INFO" );
				break;
		case	eStrongholdNetParamType.CHANCE_BATTLE_HELP_LIST:
				// HELP_LIST and REQUEST_HELP both write ChanceBattleHelp, so whichever reply is
				// handled last wins.
				StrongholdNetParamChanceBattleHelp	chanceBattleHelpList = ( StrongholdNetParamChanceBattleHelp )param;
				ComStronghold.ChanceBattleHelp = chanceBattleHelpList;
				ComDebugLog.Log( "CHANCE_BATTLE_HELP_LIST:" + ( ( chanceBattleHelpList.userList != null ) ? chanceBattleHelpList.userList.Length.ToString() : "null" ) );
				break;
		case	eStrongholdNetParamType.CHANCE_BATTLE_REQUEST_HELP:
				StrongholdNetParamChanceBattleHelp	chanceBattleRequestHelp = ( StrongholdNetParamChanceBattleHelp )param;
				ComStronghold.ChanceBattleHelp = chanceBattleRequestHelp;
				ComDebugLog.Log( "CHANCE_BATTLE_HELP:" + ( ( chanceBattleRequestHelp.userList != null ) ? chanceBattleRequestHelp.userList.Length.ToString() : "null" ) );
				break;
		case	eStrongholdNetParamType.CHANCE_BATTLE_GET_REWARD:
				StrongholdNetParamChanceBattleReward	chanceBattleReward = ( StrongholdNetParamChanceBattleReward )param;
				// The reward reply is stored whole, even when its reward list is null.
				ComStronghold.ChanceBattleReward = chanceBattleReward;
				ComDebugLog.Log( "CHANCE_BATTLE_REWARD:" + ( ( chanceBattleReward.rewardList != null ) ? chanceBattleReward.rewardList.Length.ToString() : "null" ) );
				break;
		case	eStrongholdNetParamType.QUEST_GET_LIST:
				// Stores only the normal quest list, stamps the quest timer and sets the quest
				// flag.
				StrongholdNetParamQuestList			questList = ( StrongholdNetParamQuestList )param;
				ComStronghold.QuestList = questList.normalQuestList;
				mIsUpdateQuest = true;
				mUpdateTimeQuestList = Time.realtimeSinceStartup;
				ComDebugLog.Log( "QUEST_LIST:" + questList.normalQuestList.Length );
				break;
		case	eStrongholdNetParamType.QUEST_SET_PROGRESS:
				ComDebugLog.Log( "QUEST_SET_PROGRESS" );
				break;
		case	eStrongholdNetParamType.GET_GP:
				// Sets GP and stamps the GP timer.
				StrongholdNetParamGetGp		getGp = ( StrongholdNetParamGetGp )param;
				nsCommon.ComUser.ComUserSetGP(getGp.gp);
				mUpdateTimeGp = Time.realtimeSinceStartup;
				ComDebugLog.Log( "GET_GP:" + getGp.gp );
				break;
		case	eStrongholdNetParamType.ADD_GP:
				// Same payload class as GET_GP, but the timer is not stamped.
				StrongholdNetParamGetGp		addGp = ( StrongholdNetParamGetGp )param;
				nsCommon.ComUser.ComUserSetGP(addGp.gp);
				ComDebugLog.Log( "ADD_GP:" + addGp.gp );
				break;
		case	eStrongholdNetParamType.RANK_CHANGE_INFO:
				// Fame rank is updated whenever rankUp is nonzero. The stored RankChangeInfo is
				// replaced only when none is stored or the stored one has rankUp 0, so a pending
				// rank-up is not overwritten by a later reply that reports no change.
				StrongholdNetParamRankChangeInfo		GetrankChangeInfo = ( StrongholdNetParamRankChangeInfo )param;
				if (GetrankChangeInfo.rankUp != 0) 
				{
					nsCommon.ComUser.ComUserSetFameRank(GetrankChangeInfo.rankCategory);
				}
				
				if ((ComStronghold.RankChangeInfo == null) ||
				    (ComStronghold.RankChangeInfo.rankUp == 0)) 
				{
					ComStronghold.RankChangeInfo = GetrankChangeInfo;
				}
				mUpdateTimeRankChangeInfo = Time.realtimeSinceStartup;
				ComDebugLog.Log( "RANK_CHANGE_INFO : " + GetrankChangeInfo.rankUp );
				break;
		case	eStrongholdNetParamType.EVENT_BATTLE_INFO:
				// Stored with a millisecond local stamp, the same as CHANCE_BATTLE_INFO.
				StrongholdNetParamEventBattleInfo		eventBattleInfo = ( StrongholdNetParamEventBattleInfo )param;
				ComStronghold.EventBattleInfo = eventBattleInfo;
				ComStronghold.EventBattleInfoUpdateLocalTime = (int)( Time.realtimeSinceStartup * 1000.0f );
				ComDebugLog.Log( "EVENT_BATTLE_INFO" );
				break;
		case	eStrongholdNetParamType.EVENT_BATTLE_DETAIL:
				StrongholdNetParamEventBattleDetail		eventBattleDetail = ( StrongholdNetParamEventBattleDetail )param;
				ComStronghold.EventBattleDetail = eventBattleDetail;
				ComDebugLog.Log( "EVENT_BATTLE_DETAIL" );
				break;
		case	eStrongholdNetParamType.CURRENT_EVENT:
				StrongholdNetParamCurrentEvent		currentEvent = ( StrongholdNetParamCurrentEvent )param;
				// Goes through the shared helper, which may also queue event detail requests.
				RecvMainCurrentEvent( currentEvent );
				break;
		case	eStrongholdNetParamType.LOGIN_REWARD_INFO:
				// The login reward reply is stored whole and the login reward timer is stamped.
				StrongholdNetParamLoginRewardInfo		StrongholdNetParamLoginRewardInfo = ( StrongholdNetParamLoginRewardInfo )param;
				ComStronghold.LoginRewardInfo = StrongholdNetParamLoginRewardInfo;
				mUpdateTimeLoginRewardInfo = Time.realtimeSinceStartup;
				if( StrongholdNetParamLoginRewardInfo.rewardList != null) {
					ComDebugLog.Log( "LOGIN_REWARD_INFO :" + StrongholdNetParamLoginRewardInfo.rewardList.Length);
				} else {
					ComDebugLog.Log( "LOGIN_REWARD_INFO : NULL" );
				}
				break;
		case	eStrongholdNetParamType.LOGIN_REWARD_GET:
				StrongholdNetParamLoginRewardGet		StrongholdNetParamLoginRewardGet = ( StrongholdNetParamLoginRewardGet )param;
				ComStronghold.LoginRewardGet = StrongholdNetParamLoginRewardGet;
				// A receive flag of 2 sets IsRewardOver.
				if( ComStronghold.LoginRewardGet.receiveFlg == 2 ) {
					ComStronghold.IsRewardOver = true;
				}
				
				ComDebugLog.Log( "LOGIN_REWARD_GET :" + StrongholdNetParamLoginRewardGet.receiveFlg);
				break;
		case	eStrongholdNetParamType.PR_MESSAGE:
				StrongholdNetParamPrMessage		StrongholdNetParamPrMessage = ( StrongholdNetParamPrMessage )param;
				// The PR message reply is stored whole and its timer is stamped, even when the
				// list is null.
				ComStronghold.PrMessage = StrongholdNetParamPrMessage;
				mUpdateTimePrMessage = Time.realtimeSinceStartup;
				if( StrongholdNetParamPrMessage.prMessageList != null) {
					ComDebugLog.Log( "PR_MESSAGE :" + StrongholdNetParamPrMessage.prMessageList.Length);
				} else {
					ComDebugLog.Log( "PR_MESSAGE : NULL");
				}
				break;
		case	eStrongholdNetParamType.SYSTEM_MAX:
				StrongholdNetParamSystemMax		systemMax = ( StrongholdNetParamSystemMax )param;
				// Replaced directly here; SYSTEM_PACK builds the same object from its own fields.
				ComStronghold.SystemMax = systemMax;
				break;
		// SYSTEM_PACK bundles several startup data sets. It wraps its event and facility-info
		// parts in fresh param objects so they pass through the same helpers as CURRENT_EVENT and
		// FACILITY_INFO_LIST. InitPackData is set only after every part has been applied.
		case	eStrongholdNetParamType.SYSTEM_PACK:

				// 各種初回取得
				StrongholdNetParamSystemPack		systemPack = ( StrongholdNetParamSystemPack )param;

				// システムデータ
				ComStronghold.SystemMax = new StrongholdNetParamSystemMax(systemPack.systemMaxCard,
				                                                          systemPack.systemMaxItem,
				                                                          systemPack.systemMaxTicket,
				                                                          systemPack.systemMaxQueue,
				                                                          systemPack.systemMaxQuest);
				ComStronghold.SystemIlustRare = systemPack.systemIlustRare;
				ComStronghold.SystemIlustLevel = systemPack.systemIlustLevel;

				// 合成倍率データ
				if (systemPack.cpUpRatioList != null)
				{
					// Copied index by index, so the reply must not be longer than
					// ComGame.m_CardControlPointRatio.
					for (int i = 0; i < systemPack.cpUpRatioList.Length; ++i)
					{
						ComGame.m_CardControlPointRatio[i] = systemPack.cpUpRatioList[i];
					}
				}

				// ランク毎コスト減少値データ
				if (systemPack.grade4CostDownList != null)
				{
					for(int i = 0; i < systemPack.grade4CostDownList.Length; ++i)
					{
						// Grade 4 fills row 3 and grade 5 fills row 4, so the table rows are the
						// grade minus one. The other rows are left as they were.
						Param2Data.m_RankCostTbl[3, i] = systemPack.grade4CostDownList[i];
					}
				}
				if (systemPack.grade5CostDownList != null)
				{
					for(int i = 0; i < systemPack.grade5CostDownList.Length; ++i)
					{
						Param2Data.m_RankCostTbl[4, i] = systemPack.grade5CostDownList[i];
					}
				}

				// リアルタイムイベント情報
				// リアルタイムイベント解析を共通処理化
				StrongholdNetParamCurrentEvent RealTimeEvent = new StrongholdNetParamCurrentEvent();
				// The helper resets the battle event number and may queue detail requests, exactly
				// as a CURRENT_EVENT reply would.
				RealTimeEvent.eventList = systemPack.eventList;
				RecvMainCurrentEvent(RealTimeEvent);

				// 設備情報マスタ
				// 設備情報アップデートを共通処理化
				StrongholdNetParamFacilityInfoList facilityInfoParam = new StrongholdNetParamFacilityInfoList();
				facilityInfoParam.facilityInfoList = systemPack.facilityInfoList;
				RecvMainFacilityInfoList(facilityInfoParam);

				// ランキング情報
				foreach (var rankInfo in systemPack.rankingList) {
					// トータル名声 (0, 0, 0)
					if (rankInfo.division == 0 && rankInfo.area == 0 && rankInfo.type == 0) {
						// Each ranking entry is sorted by its (division, area, type) triple, and
						// the first matching branch wins. The triple (0, 2, 1) is skipped without
						// a warning, and any other unmatched triple logs a warning. A later entry
						// with the same triple overwrites the one stored before it.
						ComStronghold.RankingTotalFame = rankInfo;
					}
					// トータル階級 (1, 0, 0)
					else if (rankInfo.division == 1 && rankInfo.area == 0 && rankInfo.type == 0) {
						ComStronghold.RankingTotalDivision = rankInfo;
						
					}
					
					// トータル発見 (0, 0, 2)
					else if (rankInfo.division == 0 && rankInfo.area == 0 && rankInfo.type == 2) {
						ComStronghold.RankingTotalFindBoss = rankInfo;
					}
					// トータル通常勲章 (0, 0, 3)
					else if (rankInfo.division == 0 && rankInfo.area == 0 && rankInfo.type == 3) {
						ComStronghold.RankingTotalMedal = rankInfo;
					}
					// トータル討伐 (0, 0, 4)
					else if (rankInfo.division == 0 && rankInfo.area == 0 && rankInfo.type == 4) {
						ComStronghold.RankingTotalKillBoss = rankInfo;
					}
					// トータル戦闘力 (0, 0, 6)
					else if (rankInfo.division == 0 && rankInfo.area == 0 && rankInfo.type == 6) {
						ComStronghold.RankingTotalCombutPower = rankInfo;
					}
					// エリア制圧数 (0, 1, 1)
					else if (rankInfo.division == 0 && rankInfo.area == 1 && rankInfo.type == 1) {
						ComStronghold.RankingAreaConquest = rankInfo;
					}
					// エリア発見 (0, 1, 2)
					else if (rankInfo.division == 0 && rankInfo.area == 1 && rankInfo.type == 2) {
						ComStronghold.RankingAreaFindBoss = rankInfo;
					}
					// エリア討伐 (0, 1, 4)
					else if (rankInfo.division == 0 && rankInfo.area == 1 && rankInfo.type == 4) {
						ComStronghold.RankingAreaKillBoss = rankInfo;
					}

					// エリア別勲章獲得数 (0, 1, 3)
					else if (rankInfo.division == 0 && rankInfo.area == 1 && rankInfo.type == 3) {
						ComStronghold.RankingAreaMedal = rankInfo;
					}
					// エリア別戦闘力 (0, 1, 6)
					else if (rankInfo.division == 0 && rankInfo.area == 1 && rankInfo.type == 6) {
						ComStronghold.RankingAreaCombutPower = rankInfo;
					}
					// エリア階級 (1, 1, 1)
					else if (rankInfo.division == 1 && rankInfo.area == 1 && rankInfo.type == 1) {
						ComStronghold.RankingAreaDivision = rankInfo;
					}
					// 合同 (type 5)
					else if (rankInfo.type == 5) {
						// Checked after all the specific triples, so any entry with type 5 lands
						// here whatever its division and area.
						ComStronghold.RankingEvent = rankInfo;
					}
					else {
						if (rankInfo.division == 0 &&
						    rankInfo.area == 2 &&
						    rankInfo.type == 1)
						{
							// 共闘用なのでスルー
							continue;
						}
						ComDebugLog.LogWarning("invalid ranking data!");
					}
				}

				// Set last, so a caller that sees true can rely on every part of the pack having
				// been applied.
				ComStronghold.InitPackData = true;
				break;
		case	eStrongholdNetParamType.POOL_NUM:
				StrongholdNetParamPoolNum		poolNum = ( StrongholdNetParamPoolNum )param;
				// The pool count, pool list and both boss ticket replies are stored as whole
				// objects.
				ComStronghold.PoolNum = poolNum;
				break;
		case	eStrongholdNetParamType.POOL_LIST:
				StrongholdNetParamPoolList		poolList = ( StrongholdNetParamPoolList )param;
				ComStronghold.PoolList = poolList;
				break;
		case	eStrongholdNetParamType.POOL_MOVE:
				break;
		case	eStrongholdNetParamType.BOSSTICKETINFO:
				StrongholdNetParamBossTicketInfo		bosTTicketInfo = ( StrongholdNetParamBossTicketInfo )param;
				ComStronghold.BossTicketInfo = bosTTicketInfo;
				break;
		case	eStrongholdNetParamType.USEBOSSTICKET:
				StrongholdNetParamUseBossTicket		useBossTicket = ( StrongholdNetParamUseBossTicket )param;
				ComStronghold.UseBossTicket = useBossTicket;
				break;
		case	eStrongholdNetParamType.ARENA_INFO:
				StrongholdNetParamArenaInfo		arenaInfo = ( StrongholdNetParamArenaInfo )param;
				// Arena data goes to ComArena instead of ComStronghold.
				nsStronghold.ComArena.ArenaInfo = arenaInfo;
				break;
		case	eStrongholdNetParamType.ARENA_RECORD:
				StrongholdNetParamArenaList		arenaRecord = ( StrongholdNetParamArenaList )param;
				nsStronghold.ComArena.ArenaRecord = arenaRecord;
				break;
		case	eStrongholdNetParamType.ARENA_LIST:
				StrongholdNetParamArenaList		arenaList = ( StrongholdNetParamArenaList )param;
				nsStronghold.ComArena.ArenaList = arenaList;
				// The join count is copied out of the list reply, next to the stored list.
				nsStronghold.ComArena.ArenaJoinNum = arenaList.maxArenaJoinNum;
				break;
		case	eStrongholdNetParamType.ARENA_NEW:
				StrongholdNetParamArenaNew		arenaNew = (StrongholdNetParamArenaNew)param;
				// Only a flag of exactly 1 turns the new-arena animation on; any other value turns
				// it off.
				nsStronghold.ComArena.ArenaFaciNewAnm = (arenaNew.arenaNewFlag == 1) ? true:false;
				mUpdateTimeArenaNew = Time.realtimeSinceStartup;
				break;
		case	eStrongholdNetParamType.ARENA_READ:
				break;
		case	eStrongholdNetParamType.HUGEBOSS_APPEAR_NOTICE:
				HugeBossAppearNotice		bossNotice = (HugeBossAppearNotice)param;
				// Also sets the quest flag and stamps the huge boss timer.
				ComStronghold.HugeBossAppearNotice = bossNotice;
				mIsUpdateQuest = true;
				mUpdateTimeHugeBossAppearNotice = Time.realtimeSinceStartup;
				break;
		case	eStrongholdNetParamType.HUGEBOSS_INFO_LIST:
				HugeBossInfoList			bossBattleInfoList = (HugeBossInfoList)param;
				ComStronghold.HugeBossInfoList = bossBattleInfoList;
				// Stamped in milliseconds, the same as the other battle info replies.
				ComStronghold.HugeBossBattleInfoUpdateLocalTime = (int)(Time.realtimeSinceStartup * 1000.0f);
				break;
		case	eStrongholdNetParamType.HUGEBOSS_APPEAR_READ:
				HugeBossAppearRead		bossAppearRead = (HugeBossAppearRead)param;
				// The two read replies are stored whole, each in its own slot.
				ComStronghold.HugeBossAppearRead = bossAppearRead;
				break;
		case	eStrongholdNetParamType.HUGEBOSS_WARNING_READ:
				HugeBossWarningRead		bossWarningRead = (HugeBossWarningRead)param;
				ComStronghold.HugeBossWarningRead = bossWarningRead;
				break;

		case	eStrongholdNetParamType.BOX_GACHA_GET_INFO:		// BOXガチャ情報取得
				BoxGachaGetInfo		boxGachaGetInfo = ( BoxGachaGetInfo )param;
				// The box gacha replies are stored whole, each in its own slot.
				ComStronghold.BoxGachaInfo = boxGachaGetInfo;
				break;

		case	eStrongholdNetParamType.BOX_GACHA_BUY:			// BOXガチャ開始
				BoxGachaBuy		boxGachaBuy = ( BoxGachaBuy )param;
				ComStronghold.BoxGachaBuy = boxGachaBuy;
				break;

		case	eStrongholdNetParamType.BOX_GACHA_GET_CONTENTS:	// BOXガチャ中身取得
				BoxGachaGetContents		boxGachaGetContents = ( BoxGachaGetContents )param;
				ComStronghold.BoxGachaContents = boxGachaGetContents;
				break;

		// Reply types with no case here change nothing apart from RecvResult.
		default:
				break;
		}
	}

	/// <summary>
	/// Stores the event list and resets the battle event number to -1. Then, for every event that
	/// is a battle, card-pack or power event, it queues an event battle detail request and sets the
	/// battle event number to that event's id. With several such events, one request goes out for
	/// each and the number ends at the last one's id; with none, or with a null list, it stays -1.
	/// </summary>
	private void RecvMainCurrentEvent( StrongholdNetParamCurrentEvent param )
	{
		ComStronghold.CurrentEvent = param;

		// イベントメダル入手可能兵科番号リセット
		nsCommon.ComUser.ComUserSetBattleEventNo(-1);

		if( param.eventList != null ) {
			for( int i = 0; i < param.eventList.Length; i++ ) {
				if( ( param.eventList[ i ].IsEventBattle() ) ||
					( param.eventList[ i ].IsEventCardPack() ) ||
					( param.eventList[ i ].IsEventPower() ) ) {
					ComStronghold.NetMain.SendNetEventBattleDetail( param.eventList[ i ].eventId );

					// イベントメダル入手可能兵科番号更新
					nsCommon.ComUser.ComUserSetBattleEventNo(param.eventList[ i ].eventId);
				}
			}
			ComDebugLog.Log( "GET_CURRENT_EVENT :" + param.eventList.Length );
		}
	}

	/// <summary>
	/// For each master entry, packs the cost and up to three prerequisites into fixed arrays and
	/// passes them to FacilityData.LoadParamFacility. It then writes the type at the same index of
	/// ConstructionSort, so the construction list follows the server's order. Each entry's
	/// prerequisite list must hold at most three items.
	/// </summary>
	private void RecvMainFacilityInfoList( StrongholdNetParamFacilityInfoList param )
	{
		// A single ParamResource instance is reused for every entry; its three fields are
		// overwritten on each pass before it is handed on.
		nsStronghold.ParamResource	woodSteelRagniteData = new nsStronghold.ParamResource( 0 , 0 , 0 );
	
		for( int i = 0; i < param.facilityInfoList.Length; i++ ) {
			StrongholdNetFacilityInfoData	data;
			int[]							category = new int[ 3 ];
			int[]							prereqType = new int[ 3 ];
			int[] 							prereqLevel = new int[ 3 ];

			data = param.facilityInfoList[ i ];
			
			woodSteelRagniteData.mWood    = data.wood;
			woodSteelRagniteData.mSteel   = data.steel;
			woodSteelRagniteData.mRagnite = data.ragnite;
			int	prereqListLength = 0;
			if( data.prerequisiteList != null ) {
				prereqListLength = data.prerequisiteList.Length;
			}
			for( int j = 0; j < prereqListLength; j++ ) {
				category[ j ] = data.prerequisiteList[ j ].category;
				prereqType[ j ] = data.prerequisiteList[ j ].prereqType;
				prereqLevel[ j ] = data.prerequisiteList[ j ].prereqLevel;
			}
			// Unused prerequisite slots get category -1 with type and level 0. For example, one
			// prerequisite fills slot 0, and slots 1 and 2 become (-1, 0, 0).
			for( int j = prereqListLength; j < 3; j++ ) {
				category[ j ]  = -1;
				prereqType[ j ]  = 0;
				prereqLevel[ j ] = 0;
			}
			FacilityData.LoadParamFacility( data.type ,  woodSteelRagniteData , data.ducat , data.duration , data.maxLevel , data.maxNumber , category , prereqType , prereqLevel );
			
			// 設置リスト生成
			FacilityData.ConstructionSort[i] = data.type;
		}
	}

	/// <summary>
	/// Chooses the object class for a facility type. Terminal, warehouse, shop and container get
	/// their own subclasses, and the other listed types use FacilityBase. Unlisted types become
	/// FacilityTraining when IsFacilityTraining accepts them; otherwise the method logs an error
	/// and returns null.
	/// </summary>
	private nsStronghold.FacilityBase ConstructionFacilityClass( eFacilityType type )
	{
		nsStronghold.FacilityBase	baseFacility = null;
	
		switch( type ) {
		case	eFacilityType.FACILITY_CONTROL:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_TERMINAL:
				baseFacility = new nsStronghold.FacilityTerminal();
				break;
		case	eFacilityType.FACILITY_TERMINAL_WOOD:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_TERMINAL_STEEL:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_TERMINAL_RAGNITE:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_WAREHOUSE:
				baseFacility = new nsStronghold.FacilityWarehouse();
				break;
		case	eFacilityType.FACILITY_SYNTHESIS:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_SHOP:
				baseFacility = new nsStronghold.FacilityShop();
				break;
		case	eFacilityType.FACILITY_CONTAINER:
				baseFacility = new nsStronghold.FacilityContainer();
				break;
		case	eFacilityType.FACILITY_TP:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_AMMO:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_SUPPRESSION:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_DIVISION:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_BUNKER:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_SIGNAL:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		case	eFacilityType.FACILITY_POTENTIAL:
				baseFacility = new nsStronghold.FacilityBase();
				break;
		default:
				if( ComStronghold.IsFacilityTraining( type) ) {
					baseFacility = new nsStronghold.FacilityTraining();
				} else {
					ComDebugLog.LogError( "ConstructionFacilityClass:INVALID" );
				}
				break;
		}
		return baseFacility;
	}
	/// <summary>
	/// Returns false, meaning the session stays open, for every listed code, and true for any other
	/// code, including ones this client has no entry for. RecvMain calls it only for nonzero
	/// results. The order of the cases does not matter.
	/// </summary>
	public bool CheckLogoutError( int errorCode )
	{
		bool	logOut = true;
		
		switch( errorCode ) {
		case	102:
		case	103:
		case	104:
		case	105:
		case	106:
		case	107:
		case	113:
		case	114:
		case	115:
		case	116:
		case	122:
		case	123:
		case	130:
		case	133:
		case	135:
		case	136:
		case	137:
		case	139:
		case	141:
		case	142:
		case	143:
		case	145:
		case	146:
		case	147:
		case	148:
		case	149:
		case	180:
		case	181:
		case	182:
		case	183:
		case	187:
		case	188:
		case	189:
		case	190:
		case	191:
		case	195:
		case	196:
		case	197:
		case	198:
		case	199:
		case	209:
		case	210:
		case	320:
		case	323:
		case 	327:
		case 	328:
		case 	329:
		case 	331:
		case 	236:
		case 	237:
		case 	238:
		case 	400:
		case 	401:
		case 	407:
		case 	408:
		case	302:
				logOut = false;
				break;
		default:
				break;
		}
		return logOut;
	}

	/// <summary>
	/// The flag is set by FACILITY_LIST replies or SetUpdateFacility and cleared only by
	/// ResetUpdateFacility, so a caller reads it and then resets it after refreshing.
	/// </summary>
	public bool IsUpdateFacility()
	{
		return mIsUpdateFacility;
	}
	public void ResetUpdateFacility()
	{
		mIsUpdateFacility = false;
	}
	public void SetUpdateFacility()
	{
		mIsUpdateFacility = true;
	}
	/// <summary>
	/// Set by CHANCE_BATTLE_LIST, QUEST_GET_LIST and HUGEBOSS_APPEAR_NOTICE replies, and cleared
	/// only by ResetUpdateQuest.
	/// </summary>
	public bool IsUpdateQuest()
	{
		return mIsUpdateQuest;
	}
	public void ResetUpdateQuest()
	{
		mIsUpdateQuest = false;
	}

	public const int					FACILITY_BUILD_MAX              = 64;
	/// <summary>
	/// Added to ammo and fuel full times only when they are positive.
	/// </summary>
	public const int					AMMO_FUEL_RECOVERY_DELAY_TIME	= 10;

	/// <summary>
	/// Intervals in seconds, compared against Time.realtimeSinceStartup; each one pairs with one
	/// IsUpdateTime method.
	/// </summary>
	public const int					UPDATE_TIME_RESOURCE_INFO            = 183;
	public const int					UPDATE_TIME_FACILITY_LIST            = 299;
	public const int					UPDATE_TIME_UNDER_CONST_LIST         = 299;
	public const int					UPDATE_TIME_UNREAD_MAIL_NUM          = 177;
	public const int					UPDATE_TIME_CHANCE_BATTLE_LIST       = 59;
	public const int					UPDATE_TIME_QUEST_LIST               = 59;
	public const int					UPDATE_TIME_GP                       = 247;
	public const int					UPDATE_TIME_RANK_CHANGE_INFO         = 233;
	public const int					UPDATE_TIME_LOGIN_REWARD_INFO        = 197;
	public const int					UPDATE_TIME_PR_MESSAGE               = 201;
	public const int					UPDATE_TIME_ARENA_NEW                = 177;
	public const int					UPDATE_TIME_HUGEBOSS_APPEAR_NOTICE   = 69;
	/// <summary>
	/// Used the other way round from the other intervals: IsUpdate is true while fewer than this
	/// many seconds have passed.
	/// </summary>
	public const int					UPDATE_TIME_SESSION                  = 7200;

	private int							mDebug;
	private bool						mIsUpdateFacility;
	private bool						mIsUpdateQuest;

	/* Top::Recv */
	private DbAccess					mDbAccess;
	private nsStronghold.StrongholdNetMain		mNetMain;

	private StrongholdButton			mButton;

	private bool						mIsError;
	private int							mErrorCode;

	/// <summary>
	/// Static, so these are shared by every instance and survive the creation of a new one. Each
	/// starts at 0 and is written by its reply branch or, for some of them, set to minus its
	/// interval by a Reset method.
	/// </summary>
	static private float				mUpdateTimeSession;
	static private float				mUpdateTimeResourceInfo;
	static private float				mUpdateTimeFacilityList;
	static private float				mUpdateTimeUnderConstList;
	static private float				mUpdateTimeUnreadMailNum;
	static private float				mUpdateTimeChanceBattleList;
	static private float				mUpdateTimeQuestList;
	static private float				mUpdateTimeGp;
	static private float				mUpdateTimeRankChangeInfo;
	static private float				mUpdateTimeLoginRewardInfo;
	static private float				mUpdateTimePrMessage;
	static private float				mUpdateTimeArenaNew;
	static private float				mUpdateTimeHugeBossAppearNotice;
}
