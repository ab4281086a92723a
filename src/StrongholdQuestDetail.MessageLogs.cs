/*
 * Fills a fixed window of seven on-screen message rows from shared stronghold battle data, so that
 * a list longer than seven rows can be scrolled. Each method walks its data in order and counts a
 * virtual row index for every row the data produces. Only rows whose index falls in scrollIndex
 * through scrollIndex+6 are written, each into the next free slot of mMessageLog, while
 * mMessageLogSub holds a second, separately placed text in the same slot. ShowMessageLog clears
 * both slot arrays and then picks the chance battle log or the huge boss log. The reward and story
 * methods only switch on the slots they write, except that ShowMessageStoryDesc also hides its
 * trailing slots.
 */
using UnityEngine;
using System;

public partial class StrongholdQuestDetail
{
    /// <summary>
    ///  チャンスバトルのログ表示（報酬情報）
    /// </summary>
	private void ShowMessageEventReward(int scrollIndex){
		
		// 参加情報がない（報酬情報を出さない）
		if(nsStronghold.ComStronghold.ChanceBattleInfo.rewardList == null){
			// With no reward list nothing is written, and every slot keeps whatever draw flag it
			// had before this call.
			return;
		}
		
		
		// Order in which the title groups are listed. Each value indexes TITLE_TEXT and is matched
		// against the title field of users and rewards, so the groups appear as TITLE_TEXT[1],
		// [0], [3], [2].
		int[] TITLE_ORDER = { 1, 0, 3, 2 };
		// eventRewardTotalIndex counts every row the data produces, visible or not, and is
		// compared with scrollIndex. eventRewardShowIndex counts only the rows actually written
		// and picks the slot, so it stays in 0 to 6. Example: with scrollIndex 2, rows 0 and 1 are
		// skipped and row 2 lands in slot 0.
		int eventRewardTotalIndex = 0;
		int eventRewardShowIndex = 0;
		
		nsMsgEnum.MsgEnumData.eMsgNum[] TITLE_TEXT = {
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TITLE_0,	// MVP
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TITLE_1,	// 討伐
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TITLE_2,	// 参加
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TITLE_3,	// 貢献
		};
		
		// Indexed directly by rewardType, so a reward's type must be 0 to 9. The RARE and GRAY
		// tables below keep the same ten positions, so the chosen table can be swapped without
		// changing the index.
		nsMsgEnum.MsgEnumData.eMsgNum[] REWARD_TEXT = {
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_0,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_3,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_4,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_5,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_6,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_7,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_8,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_9,
		};
		// Positions 5 to 7 reuse the normal ids, so rare and normal rewards of those types share
		// one label; for those types the rare look comes only from the amount message chosen for
		// the sub row.
		nsMsgEnum.MsgEnumData.eMsgNum[] REWARD_RARE_TEXT = {	// レアエリア
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_0_RARE,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1_RARE,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2_RARE,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_3_RARE,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_4_RARE,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_5,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_6,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_7,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_8_RARE,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_9_RARE,
		};
		nsMsgEnum.MsgEnumData.eMsgNum[] REWARD_TEXT_GRAY = {
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_0_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_3_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_4_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_5_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_6_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_7_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_8_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_9_GRAY,
		};
		// Positions 5 to 7 likewise fall back to the non-rare gray ids.
		nsMsgEnum.MsgEnumData.eMsgNum[] REWARD_RARE_TEXT_GRAY = {	// レアエリア
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_0_RARE_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1_RARE_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2_RARE_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_3_RARE_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_4_RARE_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_5_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_6_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_7_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_8_RARE_GRAY,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_9_RARE_GRAY,
		};
		
		
		// Each group produces a title row, then one user row when userList exists, then one row
		// per reward whose title equals the group's value, in that order.
		for(int i = 0; i < TITLE_ORDER.Length; i++)
		{

			//タイトルの表示データ登録
			if(scrollIndex <= eventRewardTotalIndex && eventRewardTotalIndex < scrollIndex + 7)
			{
				mMessageLog[eventRewardShowIndex].SetDrawFlag(true);
				// The title sits at a fixed x of 316 rather than in the reward column used by the
				// rows below it.
				mMessageLog[eventRewardShowIndex].SetMessage(TITLE_TEXT[TITLE_ORDER[i]], 316, CHANCE_MESSAGE_INFO_Y + eventRewardShowIndex * CHANCE_MESSAGE_INFO_HEIGHT);
				eventRewardShowIndex++;
			}
			// Counted even when off screen, so later rows keep their scroll position.
			eventRewardTotalIndex++;

			//ユーザ報酬情報
			if( nsStronghold.ComStronghold.ChanceBattleInfo.userList != null){
				
				// The user row is one virtual row whether or not a matching name is found below.
				// If none matches, nothing is drawn and eventRewardShowIndex does not advance, so
				// the next visible row takes this slot.
				if(scrollIndex <= eventRewardTotalIndex && eventRewardTotalIndex < scrollIndex + 7){
					//ユーザ情報
					if(TITLE_ORDER[i] == 1){	//MVPだけ直接表示
						// For the group valued 1 the row shows the current user's own name, not a
						// name looked up in userList.
						mMessageLog[eventRewardShowIndex].SetDrawFlag(true);
						//参加人数が他にもいる場合は人数を併記
						if(nsStronghold.ComStronghold.ChanceBattleInfo.joinNumber == 1){
							// joinNumber 1 means only this user took part, so only the name is
							// shown.
							mMessageLog[eventRewardShowIndex].SetMessage(
							 	nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_USER, 
								CHANCE_MESSAGE_INFO_REWARD_X, 
								CHANCE_MESSAGE_INFO_Y + eventRewardShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
								nsCommon.ComUser.ComUserGetUserName()
							);
						}
						else{
							// Otherwise the count of other participants is added, e.g. joinNumber
							// 4 passes 3.
							mMessageLog[eventRewardShowIndex].SetMessage(
							 	nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_USER_JOIN, 
								CHANCE_MESSAGE_INFO_REWARD_X, 
								CHANCE_MESSAGE_INFO_Y + eventRewardShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
								nsCommon.ComUser.ComUserGetUserName(),
								nsStronghold.ComStronghold.ChanceBattleInfo.joinNumber-1
							);
						}
						eventRewardShowIndex++;
					}
					else{
						// Only the first user whose title matches is shown. The break stops the
						// search, so a group gets at most one user row.
						for(int ui = 0; ui < nsStronghold.ComStronghold.ChanceBattleInfo.userList.Length; ui++){
							if(nsStronghold.ComStronghold.ChanceBattleInfo.userList[ui].title == TITLE_ORDER[i]){
								mMessageLog[eventRewardShowIndex].SetDrawFlag(true);
								mMessageLog[eventRewardShowIndex].SetMessage(
								 	nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_USER, 
									CHANCE_MESSAGE_INFO_REWARD_X, 
									CHANCE_MESSAGE_INFO_Y + eventRewardShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
									nsStronghold.ComStronghold.ChanceBattleInfo.userList[ui].name
								);
								eventRewardShowIndex++;
								break;
							}
						}
					}
				}
				eventRewardTotalIndex++;
			}
			
			//報酬情報
			for(int ri = 0; ri < nsStronghold.ComStronghold.ChanceBattleInfo.rewardList.Length; ri++){
				// Rewards are scanned again for every group, and only matching ones are counted as
				// rows. A reward whose title is not in TITLE_ORDER never appears and never shifts
				// the scroll.
				if(nsStronghold.ComStronghold.ChanceBattleInfo.rewardList[ri].title == TITLE_ORDER[i])
				{
					if(scrollIndex <= eventRewardTotalIndex && eventRewardTotalIndex < scrollIndex + 7){
						
						// Grey is chosen when the battle at mQuestIndex in ChanceBattleList has
						// status 7 and this reward's receiveFlg is 0.
						bool isRewardGrey = false;
						
						int rewardType = nsStronghold.ComStronghold.ChanceBattleInfo.rewardList[ri].rewardType;
						int rewardNumber = nsStronghold.ComStronghold.ChanceBattleInfo.rewardList[ri].rewardNumber;
						
						//終了済みで未送信のバトルは報酬をグレー表示
						if( nsStronghold.ComStronghold.ChanceBattleList.battleList[mQuestIndex].status == 7 &&
							nsStronghold.ComStronghold.ChanceBattleInfo.rewardList[ri].receiveFlg == 0
						){
							isRewardGrey = true;
						}
						
						
						// SET_TEXT picks the label table and RARE_SET_TEXT picks the amount
						// message for the sub row. Both follow the rare flag and the grey state,
						// which gives four combinations.
						nsMsgEnum.MsgEnumData.eMsgNum[] SET_TEXT;
						nsMsgEnum.MsgEnumData.eMsgNum RARE_SET_TEXT = nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT;
						
						
						//レアエリア報酬
						if(nsStronghold.ComStronghold.ChanceBattleInfo.rewardList[ri].rewardRareFlg > 0){
							if(isRewardGrey == true){
								SET_TEXT = REWARD_RARE_TEXT_GRAY;
								RARE_SET_TEXT = nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT_RARE_GRAY;
							}
							else{
								SET_TEXT = REWARD_RARE_TEXT;
								RARE_SET_TEXT = nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT_RARE;
							}
						}
						//通常報酬
						else{
							if(isRewardGrey == true){
								SET_TEXT = REWARD_TEXT_GRAY;
								RARE_SET_TEXT = nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT_GRAY;
							}
							else{
								SET_TEXT = REWARD_TEXT;
								RARE_SET_TEXT = nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT;
							}
						}
						
						//文字のカラーが違う場合を分岐
						mMessageLog[eventRewardShowIndex].SetDrawFlag(true);
						// rewardType selects the layout. Types 0, 8, and 9 or more pass the detail
						// name and the amount, types 1 to 4 pass only the amount, and types 5 to 7
						// split the label and the amount across two texts.
						if(rewardType == 0)//NAME_AMOUNT、材料アイテム
						{
							string rewardName = nsStronghold.ComStronghold.ChanceBattleInfo.rewardList[ri].rewardDetailName;
							
							mMessageLog[eventRewardShowIndex].SetMessage(
								SET_TEXT[rewardType], 
								CHANCE_MESSAGE_INFO_REWARD_X, 
								CHANCE_MESSAGE_INFO_Y + eventRewardShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
								rewardName,
								rewardNumber
							);
						}
						else if(rewardType < 5)//NUMBER
						{
							// Types 1 to 4 have no detail name, so the amount is the only
							// argument.
							mMessageLog[eventRewardShowIndex].SetMessage(
								SET_TEXT[rewardType], 
								CHANCE_MESSAGE_INFO_REWARD_X, 
								CHANCE_MESSAGE_INFO_Y + eventRewardShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
								rewardNumber
							);
						}
						else if(rewardType < 8)//SLASH
						{
							//右寄せ用メッセージ登録
							mMessageLogSub[eventRewardShowIndex].SetDrawFlag(true);
							// For types 5 to 7 the amount goes into the sub slot at
							// CHANCE_MESSAGE_INFO_AMMOUNT_X on the same row. The main slot then
							// gets the label without arguments.
							mMessageLogSub[eventRewardShowIndex].SetMessage(
								RARE_SET_TEXT, 
								CHANCE_MESSAGE_INFO_AMMOUNT_X, 
								CHANCE_MESSAGE_INFO_Y + eventRewardShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
								rewardNumber
							);
							
							//メッセージ登録
							mMessageLog[eventRewardShowIndex].SetMessage(
								SET_TEXT[rewardType], 
								CHANCE_MESSAGE_INFO_REWARD_X, 
								CHANCE_MESSAGE_INFO_Y + eventRewardShowIndex * CHANCE_MESSAGE_INFO_HEIGHT
							);
						}
						else if(rewardType == 8)//NAME_AMOUNT,限定品アイテム
						{
							string rewardLimitedName = nsStronghold.ComStronghold.ChanceBattleInfo.rewardList[ri].rewardDetailName;
							
							mMessageLog[eventRewardShowIndex].SetMessage(
								SET_TEXT[rewardType], 
								CHANCE_MESSAGE_INFO_REWARD_X, 
								CHANCE_MESSAGE_INFO_Y + eventRewardShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
								rewardLimitedName,
								rewardNumber
							);
						}
						else	//NAME_SLASH,限定ステータスアップアイテム
						{
							string rewardIdxName = nsStronghold.ComStronghold.ChanceBattleInfo.rewardList[ri].rewardDetailName;
							
							// Anything above 8 is formatted like type 8, and it still indexes the
							// ten-entry table.
							mMessageLog[eventRewardShowIndex].SetMessage(
								SET_TEXT[rewardType], 
								CHANCE_MESSAGE_INFO_REWARD_X, 
								CHANCE_MESSAGE_INFO_Y + eventRewardShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
								rewardIdxName,
								rewardNumber
							);
						}
						
						
						// Advanced only for drawn rows, so the next visible row goes to the
						// following slot. The total index below advances for every matching
						// reward.
						eventRewardShowIndex++;
					}
					eventRewardTotalIndex++;
				}
			}

		}
		
	}
	
    /// <summary>
    ///  巨大ボスのログ表示（報酬情報）
    /// </summary>
	private void ShowMessageHugeBossReward(int scrollIndex){
		// Only the first entry of HugeBossInfoList is read, so the list needs at least one
		// element.
		nsStronghold.HugeBossInfo hugeBossInfo = nsStronghold.ComStronghold.HugeBossInfoList.hugeBossInfoList[0];
		// 撃破報酬（ログ情報）がないとき
		if(hugeBossInfo.hugeBossDefeatRewardList == null){
			return;
		}

		// スクロールマネージャ用報酬情報
		int hugeBossTotalIndex = 0;
		// These are the same two counters as in the chance battle rewards: a total row index for
		// the scroll test and a slot index for placement.
		int hugeBossShowIndex = 0;


		// 撃破・主報酬確認
		nsMsgEnum.MsgEnumData.eMsgNum DEFEAT_TITLE =
    			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TITLE_4;	// 撃破報酬
		// 撃破・報酬文字列用
		nsMsgEnum.MsgEnumData.eMsgNum[] DEFEAT_REWARD_TEXT = {
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_0,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_3,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_4,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_5,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_6,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_7,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_8,
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_9,
		};
		// Amount message for the right-hand sub slot of types 5 to 7. Unlike the chance battle
		// rewards, there is no rare or grey variant here.
		nsMsgEnum.MsgEnumData.eMsgNum SET_TEXT =
				nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT;

		
		// 撃破報酬用Title・Reward確認用
    	// 巨大ボス倒したときだけ出てくる
		for (int hugeBossDefeatRewardListNum = 0; hugeBossDefeatRewardListNum < hugeBossInfo.hugeBossDefeatRewardList.Length; hugeBossDefeatRewardListNum++) {
			// 巨大ボス撃破報酬：本体エリア
			nsStronghold.HugeBossDefeatRewardList hugeBossDefeatRewardList = hugeBossInfo.hugeBossDefeatRewardList[hugeBossDefeatRewardListNum];
			
			// 巨大ボス撃破報酬：部位エリア
			// ・ボスタイトル登録箇所
			if(scrollIndex <= hugeBossTotalIndex && hugeBossTotalIndex < scrollIndex + 7)
			{
				// Each part produces one title row that joins the defeat-reward title with the
				// part's name.
				string rewardName = hugeBossDefeatRewardList.hugeBossPartsName;
				// 部位エリア書き込み箇所
				mMessageLog[hugeBossShowIndex].SetDrawFlag(true);
				mMessageLog[hugeBossShowIndex].SetMessage(
					// 撃破報酬・表記
					DEFEAT_TITLE,
					CHANCE_MESSAGE_INFO_REWARD_X, 
					CHANCE_MESSAGE_INFO_Y + hugeBossShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
					// 部位エリアからの報酬型の名前
					rewardName
				);
				hugeBossShowIndex++;
			}
			// Counted even when off screen, so the part's rewards keep their virtual rows.
			hugeBossTotalIndex++;
			
			// 巨大ボス撃破報酬：エリアから贈られる報酬
			for(int hugeBossReward = 0;hugeBossReward < hugeBossDefeatRewardList.hugeBossPartsDefeatRewardList.Length;hugeBossReward++){
				// 巨大ボス撃破タイトル・報酬情報登録
				nsStronghold.HugeBossPartsDefeatRewardList hugeBossPartsDefeatRewardList = hugeBossDefeatRewardList.hugeBossPartsDefeatRewardList[hugeBossReward];
					
				// Each reward of the part is one row after the part's title row. Example: parts
				// with 2 and 3 rewards make rows 0–2 and 3–6, so scrollIndex 0 fills all seven
				// slots.
				int rewardType = hugeBossPartsDefeatRewardList.defeatRewardType;
				int rewardNumber = hugeBossPartsDefeatRewardList.defeatRewardNumber;
				
				//報酬のみ確認
				if(scrollIndex <= hugeBossTotalIndex && hugeBossTotalIndex < scrollIndex + 7){
					// スクロールマネージャ報酬情報用
					string rewardName = hugeBossPartsDefeatRewardList.defeatRewardDetailName;
					
					//文字のカラーが違う場合を分岐
					mMessageLog[hugeBossShowIndex].SetDrawFlag(true);
					
					// Uses the same type ranges as the chance battle rewards: name and amount for
					// 0 and 8 or more, amount only for 1 to 4, and a split label and amount for 5
					// to 7.
					if(rewardType == 0) {
						mMessageLog[hugeBossShowIndex].SetMessage(
							DEFEAT_REWARD_TEXT[rewardType], 
							CHANCE_MESSAGE_INFO_REWARD_X, 
							CHANCE_MESSAGE_INFO_Y + hugeBossShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
							rewardName,
							rewardNumber
						);
					}
					else if(rewardType < 5){
						mMessageLog[hugeBossShowIndex].SetMessage(
							DEFEAT_REWARD_TEXT[rewardType], 
							CHANCE_MESSAGE_INFO_REWARD_X, 
							CHANCE_MESSAGE_INFO_Y + hugeBossShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
							rewardNumber
						);
					}
					else if(rewardType < 8){
						// /アイテムの場合
						//右寄せ用メッセージ登録
						mMessageLogSub[hugeBossShowIndex].SetDrawFlag(true);
						// Types 5 to 7 put the amount in the sub slot of the same row and the bare
						// label in the main slot.
						mMessageLogSub[hugeBossShowIndex].SetMessage(
							SET_TEXT, 
							CHANCE_MESSAGE_INFO_AMMOUNT_X, 
							CHANCE_MESSAGE_INFO_Y + hugeBossShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
							rewardNumber
						);
						
						//メッセージ登録
						mMessageLog[hugeBossShowIndex].SetMessage(
							DEFEAT_REWARD_TEXT[rewardType], 
							CHANCE_MESSAGE_INFO_REWARD_X, 
							CHANCE_MESSAGE_INFO_Y + hugeBossShowIndex * CHANCE_MESSAGE_INFO_HEIGHT
						);
					}
					else if(rewardType == 8){
						// Types 8 and above are written identically here.
						mMessageLog[hugeBossShowIndex].SetMessage(
							DEFEAT_REWARD_TEXT[rewardType], 
							CHANCE_MESSAGE_INFO_REWARD_X, 
							CHANCE_MESSAGE_INFO_Y + hugeBossShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
							rewardName,
							rewardNumber
						);
					}
					else{
						mMessageLog[hugeBossShowIndex].SetMessage(
							DEFEAT_REWARD_TEXT[rewardType], 
							CHANCE_MESSAGE_INFO_REWARD_X, 
							CHANCE_MESSAGE_INFO_Y + hugeBossShowIndex * CHANCE_MESSAGE_INFO_HEIGHT,
							rewardName,
							rewardNumber
						);
					}
					// Advanced only when a row was written, so slots fill without gaps.
					hugeBossShowIndex++;
				}
				// Advanced for every reward so that the scroll offset stays stable.
				hugeBossTotalIndex++;
			}
		}
	}
	
	/// <summary>
	/// Shows mission description strings, one per slot, starting at entry scrollIndex, and hides
	/// slots past the end. Example: nine entries and scrollIndex 4 put entries 4 to 8 in slots 0 to
	/// 4 and hide slots 5 and 6.
	/// </summary>
	private void ShowMessageStoryDesc(int scrollIndex){
		
		for(int mission = 0; mission < 7; mission++)
		{
			if(mission + scrollIndex >= mStoryMissionDesc.Length){
				mMessageLog[mission].SetDrawFlag(false);
					continue;
			}

			mMessageLog[mission].SetMessage(mStoryMissionDesc[mission + scrollIndex], CHANCE_MESSAGE_INFO_REWARD_X, CHANCE_MESSAGE_INFO_Y + mission * CHANCE_MESSAGE_INFO_HEIGHT);
			// Alignment and anchor are set on every pass rather than relied on from an earlier
			// state of the slot.
			mMessageLog[mission].SetMsgAlign(TextAlignment.Left);
			mMessageLog[mission].SetMsgAnchor(TextAnchor.UpperLeft);
			mMessageLog[mission].SetDrawFlag(true);
		}
	}
	
    /// <summary>
    ///	 ラストアタックログ表示
    /// </summary>
	private void ShowMessageLog(int scrollIndex)
	{
		// Clears every slot of both arrays before anything is drawn, so the drawing methods only
		// switch on the rows they fill. mMessageLogSub is indexed with the same counter and must
		// be at least as long as mMessageLog.
		for (int logCode = 0; logCode < mMessageLog.Length; logCode++) {
			// ログの表示フラグを消しておく
			mMessageLog[logCode].SetDrawFlag(false);
			
			mMessageLogSub[logCode].SetDrawFlag(false);
		}
		
		// 巨大ボス対応の解放フラグがあるなら
		// メッセージログ出力を変更する
		if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
		{
			// The huge boss log is shown only when the feature is open and mIsHugeBossLog is set.
			// In every other case the chance battle log is shown.
			if (!mIsHugeBossLog) {
				ShowEventMessegeLog(scrollIndex);
			} else {
				// 巨大ボスのログ
				ShowHugeBossMessegeLog(scrollIndex);
			}	
		} else {
			// 巨大ボス解放なしの場合
			ShowEventMessegeLog(scrollIndex);
		}
		
	}
	
	/// <summary>
	/// Each log entry takes one or two virtual rows. The first holds the time and message. The
	/// second holds detail text for types 0, 2 and 3, and for type 4 when reqComment is not empty.
	/// logIndex counts both kinds of row, and a row's slot is logIndex minus scrollIndex.
	/// </summary>
	private void ShowEventMessegeLog(int scrollIndex)
    {
        // すべてのログ・ラストアタックログが存在しない場合１件も書かない
        if(nsStronghold.ComStronghold.ChanceBattleInfo.logList == null)
			return;
			
		// Battle name shown on the second row of a start entry.
		string name = nsStronghold.ComStronghold.ChanceBattleList.battleList[mQuestIndex].name;
        
        int logIndex = 0;
		for(int logCode = 0; logCode < nsStronghold.ComStronghold.ChanceBattleInfo.logList.Length; logCode++)
		{
			if(scrollIndex <= logIndex && logIndex < scrollIndex + 7)
			{
				// 表示行を格納しておく
				int logShowIndex = logIndex - scrollIndex;
				//表示する時刻を記録しておく
				DateTime time = nsCommon.Common.FromUnixTime(nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].time);
				// Pads to two digits, so minute 5 becomes "05"; the hour is padded the same way.
				string min = time.Minute < 10 ? ("0" + time.Minute.ToString()) : (time.Minute.ToString());
				string hour = time.Hour < 10 ? ("0" + time.Hour.ToString()) : (time.Hour.ToString());
	            // The time goes into the sub slot at x 316, while the message uses the main slot
	            // of the same row.
	            mMessageLogSub[logShowIndex].SetMessage(
	                nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_LOG_TIME,
	                316,
	                CHANCE_MESSAGE_INFO_Y + logShowIndex*CHANCE_MESSAGE_INFO_HEIGHT, 
	            	hour,
					min
				);
				mMessageLogSub[logShowIndex].SetDrawFlag(true);
	            // ログのタイプにより表示文字列を指定する
	            mMessageLog[logShowIndex].SetDrawFlag(true);		//メッセージ用
					
				// Types 2 and 3 share the same first-line message and differ only on the second
				// row. An unlisted type leaves the row switched on with no new message set.
				switch(nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].type)
				{
				case 0:// 開始ログ
					mMessageLog[logShowIndex].SetMessage(
						nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_LOG_START,
							CHANCE_MESSAGE_INFO_X, 
						CHANCE_MESSAGE_INFO_Y + logShowIndex*CHANCE_MESSAGE_INFO_HEIGHT,
						nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].name
	                );
					break;
				case 1:// 参加ログ
					mMessageLog[logShowIndex].SetMessage(
						nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_LOG_JOIN,
							CHANCE_MESSAGE_INFO_X, 
						CHANCE_MESSAGE_INFO_Y + logShowIndex*CHANCE_MESSAGE_INFO_HEIGHT,
						nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].name
	                );
					break;
				case  4:// 救援ログ
					mMessageLog[logShowIndex].SetMessage(
						nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_LOG_HELP,
							CHANCE_MESSAGE_INFO_X, 
						CHANCE_MESSAGE_INFO_Y + logShowIndex*CHANCE_MESSAGE_INFO_HEIGHT,
						nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].name
	                );
					break;
				case 2:// ダメージ
					mMessageLog[logShowIndex].SetMessage(
						nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_LOG_DAMAGE_1,
							CHANCE_MESSAGE_INFO_X, 
						CHANCE_MESSAGE_INFO_Y + logShowIndex*CHANCE_MESSAGE_INFO_HEIGHT,
						nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].name
	                );
					break;
				case 3:// ラストアタック
					mMessageLog[logShowIndex].SetMessage(
						nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_LOG_DAMAGE_1,
							CHANCE_MESSAGE_INFO_X, 
						CHANCE_MESSAGE_INFO_Y + logShowIndex*CHANCE_MESSAGE_INFO_HEIGHT,
						nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].name
	                );
					break;
				}
				
				// コメントが相手のコメントの場合は、色を変える
				if(nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].userId != nsCommon.ComUser.ComUserGetUserId()){
					// Entries by other users get their replaced word coloured. The entry whose
					// index, as a string, equals mToolTipString gets a different colour from the
					// rest.
					if(logCode.ToString() == mToolTipString){
						mMessageLog[logShowIndex].SetReplaceWordColor(0, 61, 94, 145);
					}
					else{
						mMessageLog[logShowIndex].SetReplaceWordColor(0, 0, 0, 230);
					}
				}
	        
			}
			logIndex++;
			// Slot for a possible second row. It is used only after the range check below, so a
			// value outside 0 to 6 is never indexed. Example: with scrollIndex 1 and a first entry
			// of type 2, the first row is skipped, then logIndex 1 gives slot 0 for the damage
			// line.
			int logLineTmpIndex = logIndex - scrollIndex;
            // 2行目のあるログは次の行に書く
            if (nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].type == 2 ||
                nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].type == 3 ||
                nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].type == 0 ||
                ((nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].type == 4) && nsStronghold.ComStronghold.ChanceBattleInfo.reqComment != null && nsStronghold.ComStronghold.ChanceBattleInfo.reqComment != string.Empty))
            {
            	// The second row follows the same visibility rule as the first, so an entry can be
            	// cut between its two rows at either edge of the window.
            	if (scrollIndex <= logIndex && logIndex < scrollIndex + 7) {
					mMessageLog[logLineTmpIndex].SetDrawFlag(true);
					switch(nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].type)
					{
					case 0:// 開始ログ
						mMessageLog[logLineTmpIndex].SetMessage(
							nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_LOG_START_2,
				            CHANCE_MESSAGE_INFO_X, 
							CHANCE_MESSAGE_INFO_Y + logLineTmpIndex*CHANCE_MESSAGE_INFO_HEIGHT,
							name
	                    );
						break;
					case 2:// ダメージ
						mMessageLog[logLineTmpIndex].SetMessage(
							nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_LOG_DAMAGE_2,
				            CHANCE_MESSAGE_INFO_X, 
							CHANCE_MESSAGE_INFO_Y + logLineTmpIndex*CHANCE_MESSAGE_INFO_HEIGHT,
							nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].damage
	                    );
						break;
					case 3:// ラストアタック
						mMessageLog[logLineTmpIndex].SetMessage(
							nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_LOG_DAMAGE_3,
				            CHANCE_MESSAGE_INFO_X, 
							CHANCE_MESSAGE_INFO_Y + logLineTmpIndex*CHANCE_MESSAGE_INFO_HEIGHT,
							nsStronghold.ComStronghold.ChanceBattleInfo.logList[logCode].damage
	                    );
						break;
					case 4:// 救援ログ
						// テキスト
						mMessageLog[logLineTmpIndex].SetMessage(
							nsStronghold.ComStronghold.ChanceBattleInfo.reqComment,
							CHANCE_MESSAGE_INFO_X, 
							CHANCE_MESSAGE_INFO_Y + logLineTmpIndex*CHANCE_MESSAGE_INFO_HEIGHT
		                );
						// カラーを上書き
						mMessageLog[logLineTmpIndex].SetMsgColor(192, 32, 32);
						// reqComment is shown as plain text in a red colour, overriding the slot's
						// colour and anchor for this row.
						mMessageLog[logLineTmpIndex].SetMsgAnchor(TextAnchor.UpperLeft);// AnchorCenterをUpperLeftに変更
						break;
					}
				}
				// Advanced for the second row whether or not it was visible, which keeps later
				// entries at the same virtual rows.
				logIndex++;
            }
		}
    }
}
