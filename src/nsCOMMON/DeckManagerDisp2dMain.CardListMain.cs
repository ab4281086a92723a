/*
 * Runs the deck editor's card-list screen once per call and keeps its list, scroll bar, sort label
 * and header in step. When m_CntDispType is 1, a setup block resets paging, counts collection
 * progress, picks the card that may be released, creates or shows the UI parts, chooses the sort
 * condition set, applies event card parameters and sorts. Sell and stock screens skip most of that
 * setup. Every call then handles pending sort and refetch requests, buttons, scrolling, the sort
 * dialog result and the sort label textures. An end request switches to the status, composition,
 * deck or arena screen, or ends the scene. DeckManagerDisp2dMainInitCardListScroll sizes m_Scr2
 * from the sorted count, and DeckManagerDisp2dMainContCardListSubData refreshes the count
 * displays.
 */
using nsCOMMON;
using nsFORMATION_EDITDECK;

namespace nsCommon {
	/// <summary>
	/// デッキ編成メイン2D表示管理.
	/// </summary>
	public partial class DeckManagerDisp2dMain {
		/// <summary>
		/// [処理] カードリストメイン.
		/// </summary>
		private void DeckManagerDisp2dMainContCardListMain () {
			// Set from the button control result; it chooses whether column 1 or column 3 of
			// SortInfoData supplies the sort label texture.
			bool button_flg = false;
			// Set only when the screen returns from card status, so the refetch block does not run
			// scroll initialisation a second time in the same call.
			bool reset_req = false;

			//ソートデータ
			int[,] SortInfoData = new[,] {
				{0,		3494,	0,	3665},
				{1,		3495,	0,	3666},
				{2,		3496,	0,	3658},
				{3,		3497,	0,	3659},
				{4,		3498,	0,	3653},
				{5,		3499,	0,	3654},
				{6,		3491,	0,	3655},
				{7,		3492,	0,	3656},
				{8,		3493,	0,	3657},
				{9,		3503,	0,	3503},
				{10,	3504,	0,	3504},
				{13,	3507,	0,	3507},
				{11,	3505,	0,	3505},
				{15,	3501,	0,	3501},
				{16,	3502,	0,	3502},
				{14,	3500,	0,	3500},
				{12,	3506,	0,	3506},
				{17,	3486,	1,	3670},
				{18,	3484,	1,	3650},
				{19,	3485,	1,	3649},
				{20,	3482,	1,	3671},
				{21,	3488,	1,	3669},
				{22,	3481,	1,	3675},
				{23,	3489,	1,	3673},
				{24,	3483,	1,	3672},
				{25,	3595,	1,	3661},
				{26,	3738,	1,	3739},
				{27,	3736,	1,	3737},
				{28,	3741,	1,	3742},
				{29,	3596,	1,	3662},
				{30,	3597,	1,	3667},
				{31,	3598,	1,	3660},
				{32,	3599,	1,	3663},
				{33,	3617,	1,	3664},
				{34,	3682,	0,	3683},
				{35,	3684,	0,	3685},
			};

			//ソートピックアップ用の分析
			int[,] SortPickup = new[,] { { 3479, 3478 }, { 3625, 3624 } };

			// Setup block; everything up to the label below runs only when m_CntDispType is 1.
			if (m_CntDispType == 1) {
				m_CardListDispPageCount = 0;
				// Coming back from the status screen keeps the scroll position, page flags and
				// sort order; any other previous screen resets them and requests a re-sort.
				if (m_DispTypeOld != eDispType.eCARD_STATUS) {
					m_CardListDispPosY = 0;
					m_CardListBackPageFlg = false;
					m_CardListNextPageFlg = false;
					// The second display maximum restarts from the first here, so each decrement
					// for a release entry below is applied only once per setup.
					m_CardListDispMaxNum2 = m_CardListDispMaxNum1;
					m_CardListSortReq = true;
				}

				//カードセール※カードコレクション
				if ((m_DispType == eDispType.eCARD_SELL) || (m_DispTypeOld == eDispType.eCARD_SELL)) {
					// Entering sell or stock (not returning from status) resets the list to the
					// top and jumps past the rest of setup. For sell, a true m_CardSellCompFlg
					// lets setup run in full.
					if (!m_CardSellCompFlg && m_DispTypeOld != eDispType.eCARD_STATUS) {
						m_CardListDispPageTopNo = 0;
						m_CardListTopNo = 0;
						DeckManagerDisp2dMainInitCardListScroll();
						goto _CARD_LIST_CNT_END;
					}
				}
				//カード保管※カードコレクション
				if ((m_DispType == eDispType.eCARD_STOCK) || (m_DispTypeOld == eDispType.eCARD_STOCK)) {
					if (m_DispTypeOld != eDispType.eCARD_STATUS) {
						m_CardListDispPageTopNo = 0;
						m_CardListTopNo = 0;
						DeckManagerDisp2dMainInitCardListScroll();
						goto _CARD_LIST_CNT_END;
					}
				}
				// The release entry and collection counters are cleared before the mode-specific
				// code below sets them again.
				m_CardListReleaseFlg = false;
				m_CardCollectionNum = 0;
				m_CardCollectionMax = 0;
				if (m_DispType == eDispType.eCARD_COLLECTION) {
					// Pack view counts only the cards listed in that pack's table; for example, a
					// 40-card pack with 25 collected shows 25 of 40.
					if (m_CollectPackNo >= 0) {
						for (int i = 0; i < Param2Common.m_CardParamDataNum; i++) {
							if (Param2Common.Param2CommonGetCardPackTbl(i, m_CollectPackNo)) {
								if (ComUser.ComUserGetCardCollection(i)) {
									m_CardCollectionNum++;
								}
								m_CardCollectionMax++;
							}
						}
					}
					else {
						// All-cards view counts every collected card. The maximum is
						// m_CardSellDataNum minus the cards whose param 14 is 0 and param 0 is
						// above 0, e.g. 500 - 20 = 480.
						int now_time_card_cnt = 0;
						for (int i = 0; i < Param2Common.m_CardParamDataNum; i++) {
							if (ComUser.ComUserGetCardCollection(i)) {
								m_CardCollectionNum++;
							}
							//現段階で存在しないカードの除外対応
							if (Param2Common.Param2CommonGetParamCard(i).GetParam(14) == 0 &&
								Param2Common.Param2CommonGetParamCard(i).GetParam(0) > 0) {
								now_time_card_cnt++;
							}
						}
						m_CardCollectionMax = Param2Common.m_CardSellDataNum - now_time_card_cnt;
					}
				}
				else if (m_DispType == eDispType.eCARD_ADD) {
					// When slot 0 is selected and already holds a card, outside a restart, that
					// card becomes the release entry and takes one display slot.
					if (!m_CompoBaseCardRestartFlg && m_CompoCardNo[m_CompoMainSelectNo] >= 0 && m_CompoMainSelectNo == 0) {
						m_CardListReleaseNo = m_CompoCardNo[m_CompoMainSelectNo];
						m_CardListReleaseFlg = true;
						m_CardListDispMaxNum2--;
					}
					// Slots 1 and up are cleared whichever slot is being edited.
					for (int i = 1; i < COMP_LIST_MAX_NUM; i++) {
						DeckManagerDisp2dMainSetCompoCardNo(i, -1);
					}
					// Check marks are cleared only on a fresh entry, so they survive a visit to
					// the status screen.
					if (m_DispTypeOld != eDispType.eCARD_STATUS) {
						for (int i = 0; i < ComUser.OWNER_CARD_MAX; i++) {
							if (m_CardListChkStat[i] == eCardChkStat.eCHECK) {
								m_CardListChkStat[i] = eCardChkStat.eNONE;
							}
						}
					}
				}
				else if (m_DispType == eDispType.eCARD_SELECT) {
					// The card already in the selected deck slot becomes the release entry. For
					// slot 0, the flag stays on only if one of slots 1 to 4 also holds a card, yet
					// the display maximum is still reduced.
					if (m_DeckListSelectNo >= 0 && m_DeckCardNo[m_DeckListSelectNo] >= 0) {
						m_CardListReleaseNo = m_DeckCardNo[m_DeckListSelectNo];
						m_CardListReleaseFlg = true;
						m_CardListDispMaxNum2--;
						if (m_DeckListSelectNo == 0) {
							m_CardListReleaseFlg = false;
							for (int i = 0; i < 5; i++) {
								if (i != 0 && m_DeckCardNo[i] >= 0) {
									m_CardListReleaseFlg = true;
								}
							}
						}
					}
				}
				//表ベース
				if (m_Parts[0] < 0) {
					// Each m_Parts entry is created once, while it is still negative, and its
					// handle is reused on later setups.
					int id = 5;
					string[] anmTbl = common_anm_data.AnmList;
					int texNum = id;
					int creno = 144;
					m_Parts[0] = m_FlashUI.SetData(texNum, anmTbl, creno, true);
					m_FlashUI.SetPri(m_Parts[0], 92);
				}
				m_FlashUI.SetDrawFlag(m_Parts[0], true);
				//表
				if (m_Parts[1] < 0) {
					int id = 11;
					string[] anmTbl = formation_editDeck_anm_data.AnmList;
					int texNum = id;
					int creno = 157;
					m_Parts[1] = m_FlashUI.SetData(texNum, anmTbl, creno, true);
					m_FlashUI.SetPri(m_Parts[1], 93);
				}
				m_FlashUI.SetDrawFlag(m_Parts[1], true);
				m_FlashUI.ReplaceImageTex(m_Parts[1], 3508, 3508);
				// The table animation depends on the mode and, for the collection, on whether a
				// pack is chosen.
				if (m_DispType == eDispType.eCARD_COLLECTION) {
					if (m_CollectPackNo >= 0) {
						m_FlashUI.PlayAnimeOnce(m_Parts[1], 175);
					}
					else {
						m_FlashUI.PlayAnimeOnce(m_Parts[1], 65);
					}
				} else if (m_DispType == eDispType.eCARD_ADD) {
					m_FlashUI.PlayAnimeOnce(m_Parts[1], 120);
				} else if (m_DispType == eDispType.eCARD_SELECT) {
					m_FlashUI.PlayAnimeOnce(m_Parts[1], 10);
				} else {
					m_FlashUI.PlayAnimeOnce(m_Parts[1], 15);
				}
				// Only m_Parts[7] is tested, so parts 8 and 9 are expected to exist whenever part
				// 7 does.
				if (m_Parts[7] >= 0) {
					for (int i = 7; i <= 9; i++) {
						m_FlashUI.SetDrawFlag(m_Parts[i], false);
					}
				}
				//カードページ前
				if (m_Parts[4] < 0) {
					// The previous-page, collection and next-page parts are created hidden and are
					// also hidden again on every setup.
					int id = 12;
					string[] anmTbl = formation_editDeck_anm_data.AnmList;
					int texNum = id;
					int creno = 157;
					m_Parts[4] = m_FlashUI.SetData(texNum, anmTbl, creno, false);
					m_FlashUI.SetPri(m_Parts[4], 95);
					m_FlashUI.PlayAnimeOnce(m_Parts[4], 1);
				}
				m_FlashUI.SetDrawFlag(m_Parts[4], false);
				//カードコレクション
				if (m_Parts[6] < 0) {
					int id = 12;
					string[] anmTbl = formation_editDeck_anm_data.AnmList;
					int texNum = id;
					int creno = 157;
					m_Parts[6] = m_FlashUI.SetData(texNum, anmTbl, creno, false);
					m_FlashUI.SetPri(m_Parts[6], 95);
					m_FlashUI.PlayAnimeOnce(m_Parts[6], 18);
				}
				m_FlashUI.SetDrawFlag(m_Parts[6], false);
				//カードページ次
				if (m_Parts[5] < 0) {
					int id = 12;
					string[] anmTbl = formation_editDeck_anm_data.AnmList;
					int texNum = id;
					int creno = 157;
					m_Parts[5] = m_FlashUI.SetData(texNum, anmTbl, creno, false);
					m_FlashUI.SetPri(m_Parts[5], 95);
					m_FlashUI.PlayAnimeOnce(m_Parts[5], 17);
				}
				m_FlashUI.SetDrawFlag(m_Parts[5], false);
				//選択カードクリア
				m_CardListBeforeSelNo = -1;
				//ヘッダー設定
				if ((m_DispType == eDispType.eCARD_SELECT) || (m_DispType == eDispType.eCARD_ADD && m_CompoBaseCardRestartFlg == false) || (m_DispType == eDispType.eCARD_COLLECTION && m_CollectPackNo >= 0)) {
					DeckManagerDisp2dManiSetListHeaderStart();
				}
				//ソートボタン
				if (m_Parts[11] < 0 && !m_TutoFlg) {
					int id = 17;
					string[] anmTbl = formation_editDeck_anm_data.AnmList;
					int texNum = id;
					int creno = 157;
					m_Parts[11] = m_FlashUI.SetData(texNum, anmTbl, creno, false);
					m_FlashUI.SetPri(m_Parts[11], 95);
					m_FlashUI.SetPos(m_Parts[11], 689f, 316f);
				}
				//ソートの条件
				m_CardListSortSetType1 = 0;
				m_CardListSortSetType2 = 0;
				if (m_DispType == eDispType.eCARD_COLLECTION) {			//図鑑 
					m_CardListSortSetType1 = 3;
					m_CardListSortSetType2 = 3;
				} else if (m_DispType == eDispType.eCARD_LIST ||
							m_DispType == eDispType.eCARD_SELL ||
							m_DispType == eDispType.eCARD_STOCK) {	//一覧
					m_CardListSortSetType1 = 0;
					m_CardListSortSetType2 = 0;
				} else if (m_DispType == eDispType.eCARD_ADD) {			//デッキ編成
					if (m_CompoBaseCardRestartFlg) {
						m_CardListSortSetType1 = 5;
						m_CardListSortSetType2 = 5;
					} else {
						if (m_CompoMainSelectNo == 0) {
							m_CardListSortSetType1 = 4;
							m_CardListSortSetType2 = 4;
						} else if (m_CompoCardNo[0] >= 0) {
							m_CardListSortSetType1 = 5;
							m_CardListSortSetType2 = 5;
						} else {
							m_CardListSortSetType1 = 6;
							m_CardListSortSetType2 = 6;
						}
					}
				} else {							//デッキ編成
					if (m_DeckListSelectNo < 5) {//アリーナデッキ以外
						m_CardListSortSetType1 = 1;
						m_CardListSortSetType2 = 1;
					} else {
						// Arena decks get their own type1 per deck number and share type2 = 2; for
						// example, deck 6 gives 7 + 6 - 5 = 8.
						m_CardListSortSetType1 = 7 + m_DeckListSelectNo - 5;
						m_CardListSortSetType2 = 2;
					}
				}
				// This sort runs before the card parameters are set. The list is sorted again
				// after the event block below.
				m_CardList.DeckManagerDisp2dCardListContSort();
				//再取得要求
				DeckManagerDisp2dMainSetCardListResetReq(true);
				//カードリスト入力可能
				DeckManagerDisp2dMainSetCardListInputFlg(true);
				//カード売りステップ
				DeckManagerDisp2dMainSetCardSellStep(eCardSellStep.eNONE);
				//カード保管ステップ
				DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.NONE);
				//デッキ関係ソートバフ
				if (m_DispType == eDispType.eCARD_LIST ||
					m_DispType == eDispType.eCARD_SELECT ||
					m_DispType == eDispType.eCARD_SELL ||
					m_DispType == eDispType.eCARD_ADD) {
					//アリーナ対戦中は何もしない
					if (m_SceneType != DeckManagerScene.eSceneType.eDECK_ARENA) {
						// Event types 1 and 2 clear the battle event parameters and apply them
						// again. The goto then skips the non-event defaults. Arena scenes and
						// other modes fall through to the false settings.
						if (Param2Common.Param2CommonGetEventCardUpDataType() == 1 || Param2Common.Param2CommonGetEventCardUpDataType() == 2) {
							DeckManagerDisp2dMainSetBattleEventCardParamClear();
							DeckManagerDisp2dMainSetAllCardParam(true);
							if (m_DispTypeOld != eDispType.eCARD_STATUS) {
								m_CardListSortReq = true;
							}
						} else {
							DeckManagerDisp2dMainSetAllCardParam(false);
						}
						m_ComCard.ComDisp2dStatus2SetBattleEventCostFlg(true);
						goto _CNT_END;
					}
				}
				DeckManagerDisp2dMainSetAllCardParam(false);
				m_ComCard.ComDisp2dStatus2SetBattleEventCostFlg(false);
				_CNT_END:;
				m_CardList.DeckManagerDisp2dCardListContSort();
				DeckManagerDisp2dMainInitCardListScroll();
				m_Scr2.Update();
				// A fresh entry starts at the first page; returning from status keeps the page and
				// only sets reset_req.
				if (m_DispTypeOld != eDispType.eCARD_STATUS) {
					DeckManagerDisp2dMainInitPageStart(true);
				} else {
					reset_req = true;
				}
				// Selection, end and status requests and the page drag counters are cleared, so
				// nothing from a previous visit triggers on the first frame.
				m_MainButtonSel = -1;
				m_CardListSelectNo = -1;
				m_CardListButtonType = -1;
				m_CardListEndReq = false;
				m_CardStatusReq = false;
				m_CardSellCompFlg = false;
				m_CardListPageDirCnt = 0;
				m_CardListPageDragCnt = 0;
				m_CardListPageDragDirCnt = 0;
			}
			// Sell and stock entries land here, with their earlier state left as it was.
			_CARD_LIST_CNT_END:;
			// While ending, only the list is drawn, and all input and request handling is skipped.
			if (m_EndReq) {
				DeckManagerDisp2dMainContDispCardList();
				goto _CARD_LIST_MAIN_END;
			}
			//リストのソートようリクエスト
			if (m_CardListSortReq) {
				// A sort request made while a deck is loading stays pending and is served on a
				// later call.
				if (!m_DeckLoadNowFlg)//デッキ切り替え中は除外
				{
					// A restart restores the composition selection and previous type saved in
					// ComGame, marks the saved type as consumed with -1, and finds the leader's
					// owner index by card id.
					if (m_DispType == eDispType.eCARD_ADD && m_CompoBaseCardRestartFlg) {
						m_CompoMainSelectNo = ComGame.m_DeckCompoMainSelectNo;
						m_DispTypeCompoOld = (eDispType)ComGame.m_DeckCompoMainCompoOld;
						ComGame.m_DeckCompoMainCompoOld = -1;
						if (ComGame.m_DeckCompoMainLeaderId >= 0) {
							for (int i = 0; i < ComUser.OWNER_CARD_MAX; i++) {
								if (ComGame.m_DeckCompoMainLeaderId == ComUser.ComUserGetOwner2Card(i).GetId()) {
									m_CompoCardNo[0] = i;
									break;
								}
							}
						}
						// If the leader id was not found among the owned cards, the condition set
						// falls back to 6.
						if (m_CompoBaseCardRestartFlg && m_CompoCardNo[0] < 0) {
							m_CardListSortSetType1 = 6;
							m_CardListSortSetType2 = 6;
						}
						//編成用カード情報を戻す
						DeckManagerDisp2dMainSetCompoBaseCardNo(m_CompoCardNo[0]);
						if (m_CompoCardNo[m_CompoMainSelectNo] >= 0 && m_CompoMainSelectNo == 0) {
							m_CardListReleaseNo = m_CompoCardNo[m_CompoMainSelectNo];
							m_CardListReleaseFlg = true;
							m_CardListDispMaxNum2--;
						}
						//ヘッダー設定
						DeckManagerDisp2dManiSetListHeaderStart();
						m_CompoBaseCardRestartFlg = false;
					}
					// Every served sort request returns the list to the first page and the top
					// scroll position.
					m_CardList.DeckManagerDisp2dCardListContSort();
					m_CardListDispPageCount = 0;
					m_CardListBackPageFlg = false;
					m_CardListNextPageFlg = false;
					m_CardListDispPageTopNo = 0;
					m_CardListTopNo = 0;
					DeckManagerDisp2dMainSetCardListResetReq(true);
					m_CardListSortReq = false;
					m_CardListTopReqNo = 0;
					m_CardListDispPosY = 0;
					DeckManagerDisp2dMainInitPageStart(true);
				}
			}
			//カードリスト取得
			if (m_CardListResetReq) {
				DeckManagerDisp2dMainSetCardListResetReq(false);
				if (!reset_req) {
					DeckManagerDisp2dMainInitCardListScroll();
				}
				// The fetch starts at the requested offset plus the page top; a back-page flag
				// steps back one, e.g. 0 + 48 - 1 = 47.
				m_CardListTopNo = m_CardListTopReqNo + m_CardListDispPageTopNo;
				if (m_CardListBackPageFlg) {
					m_CardListTopNo--;
				}
				DeckManagerDisp2dMainSetDispCardList();
			}
			//ボタン表示制御
			button_flg = DeckManagerDisp2dMainContCardListButton();
			//スクロール更新
			if (DeckManagerDisp2dMainChkCardListInputFlg(-1)) {
				m_Scr2.Update();
			}
			//ソートダイアログチェック
			if (m_SortDialogFlg) {
				// Closing the dialog without a return result requests a re-sort on the next call.
				if (DeckManagerSortDialog.CheckDialogEnd()) {
					if (!DeckManagerSortDialog.CheckDialogReturn()) {
						m_CardListSortReq = true;
					}
					m_SortDialogFlg = false;
				}
			}
			//ソートセット
			int sort_disp1 = DeckManagerSortDialog.GetSort1(DeckManagerDisp2dMainGetCardListSortSetType1(), ComOption.GetCardSortType1(m_CardListSortSetType2));
			int sort_disp2 = ComOption.GetCardSortType2(m_CardListSortSetType2);
			if (m_TutoFlg) {
				sort_disp1 = 7;
				sort_disp2 = 1;
			}
			int sort_disp_no;
			// Column 0 of SortInfoData is not in row order (13 comes before 11), so the row is
			// found by search instead of by index.
			for (sort_disp_no = 0; sort_disp_no < 36; sort_disp_no++) {
				if (SortInfoData[sort_disp_no, 0] == sort_disp1) {
					break;
				}
			}
			if (button_flg) {
				m_FlashUI.ReplaceImageTex(m_Parts[1], 3494, SortInfoData[sort_disp_no, 1]);
			} else {
				m_FlashUI.ReplaceImageTex(m_Parts[1], 3494, SortInfoData[sort_disp_no, 3]);
			}
			// Column 2 of the row (0 or 1) picks the SortPickup row, and sort_disp2 picks its
			// column, so sort_disp2 is used as 0 or 1.
			m_FlashUI.ReplaceImageTex(m_Parts[1], 3479, SortPickup[SortInfoData[sort_disp_no, 2], sort_disp2]);
			//ソートタイプが技ならスキルクエストにスキル見せちゃう
			if (SortInfoData[sort_disp_no, 0] == 31 ||
				SortInfoData[sort_disp_no, 0] == 4 ||
				SortInfoData[sort_disp_no, 0] == 35
			) {
				m_ComCard.ComDisp2dCardSetCardSkillType(true);
			} else {
				m_ComCard.ComDisp2dCardSetCardSkillType(false);
			}
			//データ情報表示
			DeckManagerDisp2dMainContCardListSubData();
			//カードリスト表示
			DeckManagerDisp2dMainContDispCardList();
			//戻るボタンが押されたかどうか
			if (m_BackButtonTouchFlg) {
				m_CardListEndReq = true;
			}
			DeckManagerDisp2dManiContListHeaderUpdate();
			//ストックの表記を更新
			ComDisp2dCardStockItem.ComDisp2dCardStockItemContMain();
			//終了要求
			if (m_CardListEndReq) {
				if (m_BackButtonTouchFlg) {
					m_Sound.DeckManagerSoundSetSeCancel();
				}
				//ゲームメニュー起動中以外は消す、ゲームメニュー起動中は最後に消す(ちらつき防止)
				if (!Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST)) {
					//UIクリア
					DeckManagerDisp2dManiSetListUIClear();
				}
				// The status screen is the only branch that clears the UI itself when the game
				// menu is open.
				if (m_CardStatusReq) {		//ステータス画面
					//ゲームメニュー起動中
					if (Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST)) {
						//UIクリア
						DeckManagerDisp2dManiSetListUIClear();
					}
					DeckManagerDisp2dMainSetDispType(eDispType.eCARD_STATUS);
				} else if(m_DispType == eDispType.eCARD_COLLECTION) {	//コレクションの時は戻る時も終了させます
					DeckManagerDisp2dMainSetEndReq();
				} else if (m_DispType == eDispType.eCARD_ADD) {		//デッキ編成 → 編成中画面
					//ゲームメニュー起動中
					if (Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST)) {
						//UIクリア
						DeckManagerDisp2dManiSetListUIClear();
					}
					// With a release entry, list positions 0 and 1 empty the slot; any other
					// position stores the card at that sorted index.
					if (m_CardListSelectNo >= 0) {
						if (m_CardListReleaseFlg) {
							if (m_CardListSelectNo == 0 || m_CardListSelectNo == 1) {
								DeckManagerDisp2dMainSetCompoCardNo(m_CompoMainSelectNo, -1);
							} else {
								DeckManagerDisp2dMainSetCompoCardNo(m_CompoMainSelectNo, m_CardList.DeckManagerDisp2dCardListGetSortCardNo(m_CardListSelectNo));
							}
						} else {
							DeckManagerDisp2dMainSetCompoCardNo(m_CompoMainSelectNo, m_CardList.DeckManagerDisp2dCardListGetSortCardNo(m_CardListSelectNo));
						}
					}
					DeckManagerDisp2dMainSetDispType(eDispType.eCARD_COMPO);
				} else {							//デッキ編成 → デッキ画面
					//前に選択画面の時に手動でメニューを消さなくて良くなった
					if (
						Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST) &&
						Common.m_GMenuKeepScene == ComGMenu.eScene.CARD_LIST
					) {
						// When opened from the game menu's card list, coming from these screens
						// ends the scene instead. The UI is cleared only after the fade-out has
						// finished, and the deck update below is skipped.
						if (m_DispTypeOld == eDispType.eNONE || m_DispTypeOld == eDispType.eCARD_STATUS || m_DispTypeOld == eDispType.eCARD_LIST || m_DispTypeOld == eDispType.eCARD_SELL) {
							//シーン終了
							DeckManagerDisp2dMainSetEndReq();
							//フェード完全に黒になったらメニュー画面を消せ
							if (GUIFader.IsEndFadeOut()) {
								//UIクリア
								DeckManagerDisp2dManiSetListUIClear();
							}
							goto _CARD_LIST_MAIN_END;
						}
					}
					//ゲームメニュー起動中以外は消す、ゲームメニュー起動中は最後に消す(ちらつき防止)
					if (Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST)) {
						//UIクリア
						DeckManagerDisp2dManiSetListUIClear();
					}
					// A card is placed only when both a card and a deck slot are selected; the
					// deck is then checked.
					if (m_CardListSelectNo >= 0 && m_DeckListSelectNo >= 0) {
						DeckManagerDisp2dMainSetDeckSelectCard(m_CardList.DeckManagerDisp2dCardListGetSortCardNo(m_CardListSelectNo));
						DeckManagerDisp2dMainChkDeckCard();
					}
					if (m_ArenaMode) {
						DeckManagerDisp2dMainSetDispType(eDispType.eDECK_ARENA);
					} else {
						DeckManagerDisp2dMainSetDispType(eDispType.eDECK_LIST);
					}
				}
			}
			_CARD_LIST_MAIN_END:;
		}
		/// <summary>
		/// [処理] カードリストを初期位置へ.
		/// </summary>
		private void DeckManagerDisp2dMainInitCardListScroll () {
			// The list starts lower on screens that show a header (select, add, pack collection).
			int pri;
			if (m_DispType == eDispType.eCARD_SELECT || m_DispType == eDispType.eCARD_ADD || (m_DispType == eDispType.eCARD_COLLECTION && m_CollectPackNo >= 0)) {
				pri = CARD_LIST_POS_Y2;
			} else {
				pri = CARD_LIST_POS_Y1;
			}
			int scroll_vh, scroll_vs, scroll_v;
			// The count is the sorted cards left after the page top. It is capped at the page
			// maximum on the first page. Later pages are capped at one less, or else gain one
			// slot.
			int num = m_CardList.DeckManagerDisp2dCardListGetSortRestNum();
			num -= m_CardListDispPageTopNo;
			if (m_CardListDispPageTopNo == 0) {
				if (num > m_CardListDispMaxNum1) {
					num = m_CardListDispMaxNum1;
				}
			} else {
				if (num > (m_CardListDispMaxNum1 - 1)) {
					num = m_CardListDispMaxNum1 - 1;
				} else {
					num++;
				}
			}
			// Rows hold 4 cards, so rows are rounded up; for example, 10 cards give 3 rows of
			// CARD_LIST_POS_H.
			scroll_vs = num / 4;
			if (num % 4 != 0) {
				scroll_vs++;
			}
			scroll_vs = scroll_vs * CARD_LIST_POS_H;
			int scroll_all = scroll_vs;
			m_Scr2.SetContentsCount((int)(scroll_vs * CARD_LIST_SC_BAR_RATE));
			// The visible part is at most the list area below the top offset; the full height
			// stays in scroll_all.
			if ((DECK_LIST_HEIGHT - pri) < scroll_vs) {
				scroll_vs = DECK_LIST_HEIGHT - pri;
			}
			m_Scr2.SetContentsViewCount((int)(scroll_vs * CARD_LIST_SC_BAR_RATE));
			m_Scr2.SetPri(96);
			m_Scr2.OpenUI();

			scroll_vh = DECK_LIST_HEIGHT - pri;
			// The scrollable distance is the content height minus the view height, floored at 0,
			// and the stored Y position is clamped to it.
			m_CardListHeight = scroll_all - scroll_vh;
			if (m_CardListHeight < 0) {
				m_CardListHeight = 0;
			}
			if (m_CardListDispPosY > m_CardListHeight) {
				m_CardListDispPosY = m_CardListHeight;
			}
			// The position becomes a fraction of the scrollable distance; with nothing to scroll,
			// the bar is set to 1.
			if (m_CardListHeight > 0) {
				scroll_v = m_CardListDispPosY;
				m_Scr2.SetScrollIndexPer((float)scroll_v / (float)m_CardListHeight);
			} else {
				m_Scr2.SetScrollIndexPer(1f);
			}
		}
		/// <summary>
		/// [処理] カードリスト 補足データ.
		/// </summary>
		private void DeckManagerDisp2dMainContCardListSubData () {
			int num;
			int num_max;
			// The collection view shows the counts made during setup.
			if (m_DispType == eDispType.eCARD_COLLECTION) {
				num = m_CardCollectionNum;
				num_max = m_CardCollectionMax;
			} else {
				//フェードアウト中は情報変更しない
				if (!m_EndReq) {
					m_CardNum = m_CardList.DeckManagerDisp2dCardListGetCardRestNum();
				}
				num = m_CardNum;
				num_max = ComUser.ComUserGetCardMaxNum();
			}
			DeckManagerDisp2dMainCardNumRefresh(num, num_max);
			//ストック値変更
			if (m_DispType == eDispType.eCARD_LIST || m_DispType == eDispType.eCARD_ADD) {
				ComUser.ComUserGetCardStockData(out num, out num_max);
				DeckManagerDisp2dMainStockNumRefresh(num, num_max);
			}
		}
	}
}
