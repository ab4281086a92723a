/*
 * Runs the deck manager's deck loading and saving as a polled state machine. Request flags become
 * "now" flags, and each later call polls ComLoad again until it returns a final status, then sets
 * the completion flags. A load or save that finishes fills the on-screen deck slots. It then
 * recomputes event bonuses and card parameters and asks for the deck list to be redrawn. The same
 * partial class also loads another user's deck read-only, gates the back button, counts cards left
 * after pending sales, and finds which stored deck already holds a card.
 */
namespace nsCommon{
using UnityEngine;

public partial class DeckManagerDisp2dMain
{
	// ================================ //
	//               関数               //
	// ================================ //

	// ================================ //
	// メイン関係

	// デッキ読込保存メイン処理
	private void DeckManagerDisp2dMainContDeckLoadWriteMain()
	{
		int loop;
		// Out value from DeckDataLoad; a non-negative result means the loader picked a different
		// deck number, which then replaces the selection.
		int deck_no_dummy = -1;
		string input_text;
		// Set when a load or save finishes, so the parameter refresh at the end of the method runs
		// only once per finished operation.
		bool set_flg = false;

		// ユーザーIDがない場合
		if(ComUser.ComUserGetUserId() < 0){
			// With no user ID nothing is loaded, but the completion flag is still raised so it
			// reads true instead of staying false.
			m_DeckLoadReq = false;
			m_DeckLoadCompFlg = true;
			return;
		}

		// コレクション表示中はデッキの読込保存しない
		if(m_CollectPackNo >= -1){
			// Only values of -2 or below let loading or saving go ahead; -1 and above mean a
			// collection pack is being shown.
			m_DeckLoadReq = false;
			m_DeckLoadCompFlg = true;
			return;
		}

		// 読み込み要求
		if(m_DeckLoadReq && !m_DeckSaveNowFlg && !m_CardSellNowFlg){
			// 読1込中にする
			m_DeckLoadNowFlg = true;
			// 読込要求をなくす
			m_DeckLoadReq = false;
			// 読込完了をおろす
			m_DeckLoadCompFlg = false;
			// 読込状態をおろす
			m_DeckLoadStat = -1;
			// 保存要求もなくす
			m_DeckSaveReq = false;

		// 保存要求
		}else if(m_DeckSaveReq && !m_CardSellNowFlg){
			// 保存中にする
			m_DeckSaveNowFlg = true;
			// アリーナのロードのみは行わない
			m_ArenaDeckLoadFlg = false;
			// 保存要求をなくす
			m_DeckSaveReq = false;
			// 保存完了をおろす
			m_DeckSaveCompFlg = false;

			// 読込状態をおろす
			m_DeckLoadStat = -1;
		}

		// 読込
		if(m_DeckLoadNowFlg){
			// 選択デッキナンバーを取得する
			m_DeckSelectNo = ComUser.ComUserGetSelectDeckNo();
			// 読込ナンバーのボタンが押された場合
			if(m_DeckNoLoadReq >= 0){
				// A pending deck-number request overrides the stored selection for this load.
				m_DeckSelectNo = m_DeckNoLoadReq;
			}

			// Status 1 is a failure and 2 or 3 mean finished, with 3 meaning the deck is new. Any
			// other value leaves m_DeckLoadNowFlg set, so the next call polls again.
			m_DeckLoadStat = ComLoad.DeckDataLoad(out deck_no_dummy, m_DeckSelectNo);

			// デッキナンバーを変更して, ロード成功
			if(deck_no_dummy >= 0){
				// The selection follows the loader's choice both here and in ComUser.
				m_DeckSelectNo = deck_no_dummy;
				// デッキナンバーを調整する
				ComUser.ComUserSetSelectDeckNo(deck_no_dummy);
			}

			// ロードが完了した。
			if(m_DeckLoadStat == 2 ||
			   m_DeckLoadStat == 3){
				// デッキ読み込みのボタンが押されていた場合
				if(m_DeckNoLoadReq >= 0){
					// リーダーのデータを1回保存する
					ComUser.ComUserSetSelectDeckNo(m_DeckNoLoadReq);
					// デッキ読み込みのフラグをおろす
					m_DeckNoLoadReq = -1;
				}

				// 読込をおろす
				m_DeckLoadNowFlg = false;
				// 読込完了をたてる
				m_DeckLoadCompFlg = true;

				// アリーナモードの場合
				if(m_ArenaMode){
					// アリーナはサーバーＩＤリストから設定する
					for(loop = 0; loop < m_CardDispMaxNum; loop++){
						// Arena decks come from the server ID list, where -1 marks an empty slot;
						// entry 0 also becomes the leader below.
						if(nsStronghold.ComArena.ArenaCurrentCardList[loop] != (LongInt)(-1)){
							// Server card IDs are turned into owned card numbers before being
							// placed in slot loop.
							DeckManagerDisp2dMainSetDeckCard(ComUser.ComUserGetCardIdToCardNo((long)nsStronghold.ComArena.ArenaCurrentCardList[loop]), loop, false);
						}else{
							DeckManagerDisp2dMainSetDeckCardId(-1, loop, false);
						}
					}
					// リーダーを変更する
					DeckManagerDisp2dMainSetLeaderCardId(ComUser.ComUserGetCardIdToCardNo((long)nsStronghold.ComArena.ArenaCurrentCardList[0]));
				// 通常デッキの場合
				}else{
					// 新規デッキに設定する場合
					if(m_DeckLoadStat == 3){
						// 違うデッキをコピーする
						for(loop = 0; loop < m_CardDispMaxNum; loop++){
							// For a new deck (status 3), cards and assist flags are copied from
							// m_DeckNoLoadLast. For example, if deck 0 was last shown and deck 2
							// is new, deck 2 starts as a copy of deck 0 and is then saved.
							ComUser.ComUserSetDeckCardId       (m_DeckSelectNo, loop, ComUser.ComUserGetDeckCardId       (m_DeckNoLoadLast, loop));
							ComUser.ComUserSetAssistAvailable  (m_DeckSelectNo, loop, ComUser.ComUserGetDeckAssistAvailable(m_DeckNoLoadLast, loop));
						}
						// リーダーを変更する
						ComUser.ComUserSetLeaderCardId(m_DeckSelectNo, ComUser.ComUserGetLeaderCardId(m_DeckNoLoadLast));
					}

					// デッキのカードを設定する
					for(loop = 0; loop < m_CardDispMaxNum; loop++){
						// Each stored server ID is turned into a card number so the slot shows the
						// owned card.
						DeckManagerDisp2dMainSetDeckCard(ComUser.ComUserGetCardIdToCardNo(ComUser.ComUserGetDeckCardId(m_DeckSelectNo, loop)), loop, false);
					}
					// リーダーを設定する
					DeckManagerDisp2dMainSetLeaderCard(ComUser.ComUserGetCardIdToCardNo(ComUser.ComUserGetLeaderCardId(m_DeckSelectNo)));

					// 全カードのパラメーターを更新する
					set_flg = true;
					// 前に保存したデッキ番号を更新する
					m_DeckNoLoadLast = m_DeckSelectNo;
				}

				// 新規デッキに設定した場合
				if(m_DeckLoadStat == 3){
					// デッキ保存リクエストを出し, 通信のみ行わせる
					DeckManagerDisp2dMainSetDeckSaveReq();
				}

			// デッキロードが失敗した
			}else if(m_DeckLoadStat == 1){
				// 読込をおろす
				m_DeckLoadNowFlg = false;
				// 読込要求をおろす
				m_DeckNoLoadReq = -1;

				// 通信エラーが起きた
				m_Net.DeckManagerNetSetErrorCode(Common.GetComNet().ComNetGetErrorCode());
			}

		// 保存
		}else if(m_DeckSaveNowFlg){
			// アリーナ
			if(m_ArenaMode){
				// 自身のロードのみはしない
				if(!m_ArenaDeckLoadFlg){
					// 保存１
					m_DeckLoadStat = ComLoad.ArenaDeckDataSave(nsStronghold.ComArena.CurrentArenaId, m_DeckCardId);

					// 保存２
					if(m_DeckLoadStat == 2){
						// ロードを始める
						m_ArenaDeckLoadFlg = true;

					// 通常の通信エラー
					}else if(m_DeckLoadStat == 1){
						// 保存中をおろす
						m_DeckSaveNowFlg = false;
						// 通信エラーが起きた
						m_Net.DeckManagerNetSetErrorCode(Common.GetComNet().ComNetGetErrorCode());

						// アリーナ情報へ戻る時のフラグをおろす
						nsStronghold.ComArena.ReturnToArenaInfo = false;

					// 合流専用の通信エラー
					}else if(m_DeckLoadStat == 3){
						// 保存中をおろす
						m_DeckSaveNowFlg = false;
						// 通信エラーが起きた
						m_Net.DeckManagerNetSetErrorCode(Common.GetComNet().ComNetGetErrorCode());

						// アリーナ情報へ戻る時のフラグをおろす
						nsStronghold.ComArena.ReturnToArenaInfo = false;
					}

				// 読込
				}else{
					// ロード
					m_DeckLoadStat = ComLoad.GetArenaDeckAllData();

					// ロード完了
					if(m_DeckLoadStat == 2 || m_DeckLoadStat == 3){
						// An arena save counts as complete only after the follow-up
						// GetArenaDeckAllData reload reaches status 2 or 3; a save status of 2
						// only switches this branch to reloading on the next call.
						set_flg = true;

						// 保存中をおろす
						m_DeckSaveNowFlg = false;
						// 保存完了をたてる
						m_DeckSaveCompFlg = true;

						// Gメニュー
						m_GMenuSaveDeckFlg = false;

					// 読込失敗
					}else if(m_DeckLoadStat == 1){
						// 保存中をおろす
						m_DeckSaveNowFlg = false;

						// A failed reload clears m_ArenaDeckLoadFlg, so a later save starts again
						// with ArenaDeckDataSave.
						Common.DebugLogWarning("m_ArenaDeckLoadFlg = false");
						// ロードを終了する
						m_ArenaDeckLoadFlg = false;

						// 通信エラーが起きた
						m_Net.DeckManagerNetSetErrorCode(Common.GetComNet().ComNetGetErrorCode());

						// アリーナ情報へ戻る時のフラグをおろす
						nsStronghold.ComArena.ReturnToArenaInfo = false;
					}
				}

			// 通常デッキ
			}else{
				// 入力テキスト
				input_text = "deck";
				// The deck name sent with the save is "deck" plus the number, e.g. "deck2" for
				// deck 2.
				input_text += m_DeckSelectNo.ToString();
				// Sends the leader and all slot card IDs; here only status 2 counts as saved and 1
				// as failure, and other values keep polling.
				m_DeckLoadStat = ComLoad.DeckDataSave(m_DeckSelectNo, input_text, m_LeaderCardId, m_DeckCardId);

				// 保存した
				if(m_DeckLoadStat == 2){
					// デッキナンバーを保存する
					ComUser.ComUserSetSelectDeckNo(m_DeckSelectNo);

					// 保存中をおろす
					m_DeckSaveNowFlg = false;
					// 保存完了をたてる
					m_DeckSaveCompFlg = true;

					// The selected number is written back to ComUser only after a successful save.
					set_flg = true;

					// Gメニュー
					m_GMenuSaveDeckFlg = false;

				// ロードが失敗した
				}else if(m_DeckLoadStat == 1){
					// 保存中をおろす
					m_DeckSaveNowFlg = false;

					// 通信エラーが起きた
					m_Net.DeckManagerNetSetErrorCode(Common.GetComNet().ComNetGetErrorCode());
				}
			}
		}

		// パラメーターを更新する
		if(set_flg){
			// イベントバトルカードのパラメータを読込む
			DeckManagerDisp2dMainChkBattleEventCardParam();

			// 全カードのパラメーターを更新する
			if(m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA){
				// event_flg is false in the arena scene and true elsewhere; it is passed on to
				// SetParamUpdate2 for each owned card.
				DeckManagerDisp2dMainSetAllCardParam(false);
			}else{
				DeckManagerDisp2dMainSetAllCardParam(true);
			}

			// デッキ編成の表示をやり直すようにする
			DeckManagerDisp2dMainSetDeckListResetReq();
		}
	}

	// イベントバトルカードのパラメータを確認する
	private void DeckManagerDisp2dMainChkBattleEventCardParam()
	{
		int loop;
		Owner2Card tmp_o_card;

		// チュートリアル中
		if(m_TutoFlg){
			// In the tutorial, earlier bonus percentages are neither reset nor recomputed.
			return;
		}

		// 前回分のパワーアップ率を取得する
		for(loop = 0; loop < m_CardDispMaxNum; loop++){
			// First pass: clears the event percentage on every owned card in the first
			// m_CardDispMaxNum slots; empty slots (negative number) are skipped.
			if(m_DeckCardNo[loop] < 0){
				continue;
			}

			// カードのパラメーターを取得する
			tmp_o_card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[loop]).ComOwner2CardGetCardParam();
			// パワーアップ率をリセットする
			tmp_o_card.SetEventParamPointPer(0);
		}

		// ポイントの合計を見る
		m_EventBattlePointNum = 0;
		// Second pass totals the cost of every slot card whose master ID (param 0) has a positive
		// entry in row 1 of the event table. Read-only mode reads the copies in m_ReadOnlyCard
		// instead of owned cards.
		for(loop = 0; loop < COMP_LIST_MAX_NUM; loop++){
			if(m_DeckCardNo[loop] < 0){
				continue;
			}

			// カードのパラメーターを取得する
			if(m_DispType == eDispType.eDECK_READ_ONLY){
				tmp_o_card = m_ReadOnlyCard[loop];
			}else{
				tmp_o_card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[loop]).ComOwner2CardGetCardParam();
			}

			// バトルパワーUPカードの場合
			if(Param2Common.Param2CommonGetEventCardUpTbl(1,tmp_o_card.GetParam(0)) > 0){
				m_EventBattlePointNum += tmp_o_card.GetCost(true);
			}
		}

		// パワーアップを調整する
		m_EventBattlePointPer = Param2Common.Param2CommonConvEventCardUpPointToPer(m_EventBattlePointNum);
		// 100% を超えた分は次のポイントに持ち越す
		if(m_EventBattlePointPer > 100){
			// The point total is converted to a percentage, and only the part above 100 is stored
			// on every deck card. For example, 130 gives each card 30; 100 or less leaves them at
			// the 0 set above.
			for(loop = 0; loop < COMP_LIST_MAX_NUM; loop++){
				if(m_DeckCardNo[loop] < 0){
					continue;
				}

				// カードのパラメーターを取得する
				if(m_DispType == eDispType.eDECK_READ_ONLY){
					tmp_o_card = m_ReadOnlyCard[loop];
				}else{
					tmp_o_card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[loop]).ComOwner2CardGetCardParam();
				}

				tmp_o_card.SetEventParamPointPer(m_EventBattlePointPer - 100);
			}
		}
	}


	// イベントバトルカードのパラメータをクリアする
	private void DeckManagerDisp2dMainSetBattleEventCardParamClear()
	{
		int loop;

		for(loop = 0; loop < ComUser.OWNER_CARD_MAX; loop++){
			// Resets the event percentage on every owned card slot, not only on cards in a deck.
			ComUser.ComUserGetOwner2Card(loop).SetEventParamPointPer(0);
		}
	}


#region ReadOnly

	// デッキ読込メイン処理
	public void DeckManagerDisp2dMainContDeckReadOnlyLoadMain()
	{
		int loop;
		bool set_flg = false;

		// ユーザーIDがない場合
		if(ComUser.ComUserGetUserId() < 0){
			m_DeckLoadReq = false;
			m_DeckLoadCompFlg = true;
			return;
		}

		// 読み込み要求
		if(m_DeckLoadReq && !m_DeckSaveNowFlg && !m_CardSellNowFlg){
			// 読1込中にする
			m_DeckLoadNowFlg = true;
			// 読込要求をなくす
			m_DeckLoadReq = false;
			// 読込完了をおろす
			m_DeckLoadCompFlg = false;
			// 読込状態をおろす
			m_DeckLoadStat = -1;
			// 保存要求もなくす
			m_DeckSaveReq = false;
		}

		// 読込
		if(m_DeckLoadNowFlg){
			// ユーザーデッキ情報読み込み
			m_ReadOnlyCard = new Owner2Card[COMP_LIST_MAX_NUM];
			// The array is rebuilt on every call while the load is pending, so a finished load
			// always fills fresh objects.
			for(loop = 0; loop < COMP_LIST_MAX_NUM; loop++){
				m_ReadOnlyCard[loop] = new Owner2Card();
			}

			// とりあえずのプロフィールユーザーIDはここ
			int userid = nsMenu.MenuData.lastProfileUserId;

			// The target user is whatever profile was opened last in the menu. Here only status 2
			// completes and 1 fails; other values keep m_DeckLoadNowFlg set.
			m_DeckLoadStat = ComLoad.TargetUserDeckDataLoad(userid);

			// ロードが完了した。
			if(m_DeckLoadStat == 2){
				// 読込をおろす
				m_DeckLoadNowFlg = false;
				// 読込完了をたてる
				m_DeckLoadCompFlg = true;

				// デッキのカードを設定する
				for(loop = 0; loop < m_CardDispMaxNum; loop++){
					nsNet.cardList tmp_cl = ComLoad.TargetDeckData.tCardDtoList[loop];

					// Copies the server card record field by field into the read-only card; the
					// param index order must match what Owner2Card reads.
					m_ReadOnlyCard[loop].m_Id                     = (long)tmp_cl.tCardId;
					m_ReadOnlyCard[loop].m_Exp                    = tmp_cl.cardExp;
					m_ReadOnlyCard[loop].m_CardTime               = tmp_cl.cardGetTime;
					m_ReadOnlyCard[loop].m_Param[0]               = tmp_cl.mCardId;
					m_ReadOnlyCard[loop].m_Param[1]               = tmp_cl.cardLevel;
					m_ReadOnlyCard[loop].m_Param[2]               = tmp_cl.orderId;
					m_ReadOnlyCard[loop].m_Param[3]               = tmp_cl.orderLevel;
					m_ReadOnlyCard[loop].m_Param[4]               = tmp_cl.potentialId;
					m_ReadOnlyCard[loop].m_Param[5]               = tmp_cl.potentialLevel;
					m_ReadOnlyCard[loop].m_Param[6]               = tmp_cl.assistId;
					m_ReadOnlyCard[loop].m_Param[7]               = tmp_cl.assistLevel;
					m_ReadOnlyCard[loop].m_Param[8]               = tmp_cl.friendCharaId1;
					m_ReadOnlyCard[loop].m_Param[9]               = tmp_cl.friendCharaId2;
					m_ReadOnlyCard[loop].m_Param[10]              = tmp_cl.friendCharaId3;
					// Branch rank is stored one lower than the server value, e.g. 1 becomes 0.
					m_ReadOnlyCard[loop].m_Param[11]              = tmp_cl.cardBranchRank-1;
					m_ReadOnlyCard[loop].m_Param[12]                 = tmp_cl.cardLimitBreakFlg;

					// サーバーＩＤが作られている場合
					if(tmp_cl.tCardId != (LongInt)(-1)){
						// The slot gets the master card ID directly, with no owned-card lookup,
						// because these cards belong to another user.
						DeckManagerDisp2dMainSetDeckCardId(tmp_cl.mCardId, loop, false);
						// Parameters are recomputed only for slots that have a server ID.
						m_ReadOnlyCard[loop].SetParamUpdate2();
					}else{
						DeckManagerDisp2dMainSetDeckCardId(-1, loop, false);
					}
				}

				// リーダーを変更する
				DeckManagerDisp2dMainSetLeaderCardId((int)ComLoad.TargetDeckData.tCardDtoList[0].mCardId);

				// 全カードのパラメーターを更新する
				set_flg = true;
			}
			// デッキロードが失敗した
			else if(m_DeckLoadStat == 1){
				// 読込をおろす
				m_DeckLoadNowFlg = false;

				// 通信エラーが起きた
				m_Net.DeckManagerNetSetErrorCode(Common.GetComNet().ComNetGetErrorCode());
			}
		}

		// パラメーターを更新する
		if(set_flg){
			// イベントバトルカードのパラメータを読込む
			DeckManagerDisp2dMainChkBattleEventCardParam();

			// 全カードのパラメーターを更新する
			DeckManagerDisp2dMainSetAllCardParam(true, true);
		}
	}
#endregion ReadOnly

	// リストの戻るボタンのチェック
	private void DeckManagerDisp2dMainChkBackButton()
	{
		if(m_TutoFlg){
			// During the tutorial, the back button stays disabled unless touch input 2 is allowed
			// at this step.
			if(!DeckManagerDisp2dMainChkTouchInput(2)){
				ComDisp2dButton.ComDisp2dButtonSetBackButtonUseFlg(false);
				return;
			}
		}

		// 戻るボタン入力のストップ要求があるかどうか
		if(m_BackButtonStopReq){
			ComDisp2dButton.ComDisp2dButtonSetBackButtonUseFlg(false);
		}else{
			ComDisp2dButton.ComDisp2dButtonSetBackButtonUseFlg(true);
		}

		// Nowloading中
		if(m_ComCard.ImageLoadSequence > 1){
			// While images are loading, the button is disabled even if no stop request exists.
			ComDisp2dButton.ComDisp2dButtonSetBackButtonUseFlg(false);
		}

		// 売却処理中は処理しない
		if(m_CardSellStep != eCardSellStep.eNONE){
			// From here on, early returns leave the enabled state as set above but skip polling,
			// so m_BackButtonTouchFlg keeps its previous value.
			return;
		}
		// 在庫処理中は処理しない
		if(m_CardStockStep != eCardStockStep.NONE){
			return;
		}
		// Gメニューが開いている場合
		if(Common.ChkGMenu()){
			return;
		}
		// 在庫売却メニューが開いた場合
		if(ComDisp2dCardStockItem.ComDisp2dCardStockItemChkControl()){
			return;
		}
		// ダイアログ表示中は処理しない
		if(m_SortDialogFlg || m_DialogFlg){
			return;
		}

		// 戻るボタン
		m_BackButtonTouchFlg = ComDisp2dButton.ComDisp2dButtonContBackButtonUpdate();
	}


	// 使用カード枚数を取得する
	private int DeckManagerDisp2dMainGetCardRestNum()
	{
		// Returns owned cards minus those marked for sale, e.g. 50 owned with 3 marked eSELL gives
		// 47.
		int loop, ret;

		// カードの保持数を取得する
		ret = ComUser.ComUserGetCardNum();

		for(loop = 0; loop < ComUser.OWNER_CARD_MAX; loop++){
			if(m_CardListChkStat[loop] == eCardChkStat.eSELL){
				ret --;
			}
		}
		return(ret);
	}


	// 全カードのパラメーターを更新する
	private void DeckManagerDisp2dMainSetAllCardParam(bool event_flg)
	{
		// 全所有カードを確認する
		DeckManagerDisp2dMainSetAllCardParam(event_flg, false);
	}

	// 全カードのパラメーターを更新する
	private void DeckManagerDisp2dMainSetAllCardParam(bool event_flg, bool only)
	{
		Owner2Card tmp_owner2_card;
		int loop;

		// デッキのユーザーデータを読込む場合
		if(only){
			// only=true works on the read-only copies; slots that are null or have no master ID
			// (param 0 ≤ 0) are skipped.
			for(loop = 0; loop < COMP_LIST_MAX_NUM; loop++){
				tmp_owner2_card = m_ReadOnlyCard[loop];
				if(tmp_owner2_card == null || tmp_owner2_card.GetParam(0) <= 0){
					continue;
				}

				// イベント用パラメータの計算を行う
				tmp_owner2_card.SetParamUpdate2(event_flg);
			}

		// 全所有カードを確認する場合
		}else{
			for(loop = 0; loop < ComUser.OWNER_CARD_MAX; loop++){
				tmp_owner2_card = ComUser.ComUserGetOwner2Card(loop);
				if(tmp_owner2_card == null || tmp_owner2_card.GetParam(0) <= 0){
					continue;
				}

				// イベント用パラメータの計算を行う
				tmp_owner2_card.SetParamUpdate2(event_flg);
			}
		}
	}





	// 他のデッキに入っているかのチェックを行う
	public bool ComDisp2dCardChkOtherDeckCard(out int deck_no, out int deck_pos, Owner2Card o_card, bool leader, bool other)
	{
		int deck_loop;
		int deck_pos_loop;
		long serial_id;

		// Both outputs stay -1 and the result is false when no deck holds the card's server ID.
		deck_no = -1;
		deck_pos= -1;

		// リーダー用はリーダーのみチェックする
		if(leader){
			// Decks 2 to 0 and every slot position are scanned in both branches; they differ only
			// in loop order. Because break leaves only the inner loop, later matches overwrite
			// earlier ones. Here the result is the lowest position holding the card, and the
			// highest deck number at that position.
			for(deck_pos_loop = COMP_LIST_MAX_NUM - 1; deck_pos_loop >= 0; deck_pos_loop--){
				// デッキ数確認
				for(deck_loop = 2; deck_loop >= 0; deck_loop--){
					// 自分以外のデッキで調べた場合は,自分のデッキをチェックしない
					if(other && deck_loop == m_DeckSelectNo && !m_ArenaMode){
						// With other set, the selected deck is skipped, except in arena mode,
						// where all three decks are checked.
						continue;
					}

					// カードのサーバーＩＤを取得する
					serial_id = ComUser.ComUserGetDeckCardId(deck_loop, deck_pos_loop);

					// 同一カードが見つかったかどうか
					if(serial_id == o_card.GetId()){
						deck_no  = deck_loop;
						deck_pos = deck_pos_loop;
						break;
					}
				}
			}

		// リーダー以外はリーダーのみチェックしない
		}else{
			// デッキ数確認
			for(deck_loop = 2; deck_loop >= 0; deck_loop--){
				// 自分以外のデッキで調べた場合は,自分のデッキをチェックしない
				if(other && deck_loop == m_DeckSelectNo && !m_ArenaMode){
					continue;
				}

				// With this order the result is the lowest deck number holding the card, at the
				// highest position within that deck.
				for(deck_pos_loop = COMP_LIST_MAX_NUM - 1; deck_pos_loop >= 0; deck_pos_loop--){
					// カードのサーバーＩＤを取得する
					serial_id = ComUser.ComUserGetDeckCardId(deck_loop, deck_pos_loop);

					// 同一カードが見つかったかどうか
					if(serial_id == o_card.GetId()){
						deck_no  = deck_loop;
						deck_pos = deck_pos_loop;
						break;
					}
				}
			}
		}

		// 発見有無
		if(deck_no >= 0){
			return (true);
		}
		return (false);
	}
}
}
