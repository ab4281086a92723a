/*
 * Runs the deck-list screen of the deck manager once per frame. On the frame where m_CntDispType
 * is 1, it creates or reuses the flash UI parts, opens the scroll view and resets all selection
 * and request state. On every frame it does three things in order: it handles button and lens
 * touches, moves the scrolled parts and messages by m_DeckListDispPosY, and redraws digit images
 * for the totals. It then turns any pending end, back or list-exit request into a display-type
 * change or an end request, hiding its parts before it leaves. Shared state lives in m_Parts slots
 * 0, 1, 2, 7 to 9 and 10, and in m_Message slots 0, 1, 8 to 15 and 20.
 */
using UnityEngine;

namespace nsCommon
{
	public partial class DeckManagerDisp2dMain
	{
        /// <summary>
        /// Setup runs only on the entry frame, when m_CntDispType is 1. After that, each call
        /// processes requests set in earlier frames, so a request such as m_DeckListResetReq can
        /// stay pending across several frames until its other condition holds.
        /// </summary>
        void DeckManagerDisp2dMainContDeckListMain()
		{
			string[] texKeyBuf;
			int parent;
			int anmNo;

			int i;
			int j;
			int prt;
			
			bool breakFlg = false;
			
			// Holds one animation number per card slot: 5 for the first five slots and 11 for the
			// next eight. It is indexed by slot up to m_CardDispMaxNum, so that count must not go
			// above its 13 rows.
			int[,] cardParts = { { 5 }, { 5 }, { 5 }, { 5 }, { 5 }, { 11 }, { 11 }, { 11 }, { 11 }, { 11 }, { 11 }, { 11 }, { 11 } };
            // These are three image keys inside part 2. The three buttons in m_Parts[7..9] are
            // attached into these keys, or the keys are blanked when the buttons are not shown.
            int[] tutoImage = { 3698, 3697, 3696 };

			if (m_CntDispType == 1) {
				// This runs only when coming back from the global menu loop. It fades in if a fade
				// is active, then marks every composition slot as empty with -1.
				if (m_GMenuLoopFlg) {
					if (GUIFader.ChkFade()) {
						GUIFader.StartFadeIn();					
					}
					m_GMenuLoopFlg = false;
					
					//全解放
					for (i = 0; i < COMP_LIST_MAX_NUM; i++) {
						m_CompoCardNo[i] = -1;
						m_CompoCardId[i] = (long)-1;
					}
				}
                // The content height is 96000 and the view height is 48000, so the view covers
                // half of the content.
                m_Scr2.SetContentsCount(1600 * 60);
                m_Scr2.SetContentsViewCount(800 * 60);
                m_Scr2.SetPri(96);
				m_Scr2.OpenUI();
				
				// Restores the earlier scroll position as a fraction of 480. For example, an
				// offset of 240 gives 0.5.
				m_Scr2.SetScrollIndexPer((float)m_DeckListDispPosY / (float)(480));

				// A negative handle means the part has not been created yet. It is created once
				// here and reused on later entries.
				if (m_Parts[0] < 0) {
					anmNo = 144;
					texKeyBuf = nsCOMMON.common_anm_data.AnmList;
					parent = 5;
					m_Parts[0] = m_FlashUI.SetData(parent, texKeyBuf, anmNo, true);
					m_FlashUI.SetPri(m_Parts[0], 92);	// スクロールのほうとパーツ間の重なりを見るため
				}
				m_FlashUI.SetDrawFlag(m_Parts[0], true);
				
				anmNo = 157;
				texKeyBuf = nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList;
				// Part 1 is the main panel that holds the button images and digit images. Its
				// priority, intro animation and draw flag are reapplied on every entry, even when
				// the part is reused.
				if (m_Parts[1] < 0) {
					parent = 11;
					m_Parts[1] = m_FlashUI.SetData(parent, texKeyBuf, anmNo, true);
				}
				m_FlashUI.SetPri(m_Parts[1], 93);
				m_FlashUI.PlayAnimeOnce(m_Parts[1], (short)165);
				m_FlashUI.SetDrawFlag(m_Parts[1], true);
				
				// これまでのデッキ選択を引き継いで表示
				if ( m_DispType == eDispType.eDECK_AUTO ) {
                    // In auto-deck mode, images 3462 and 3463 are swapped to other textures. The
                    // else branch maps each key back to itself, which undoes an earlier swap.
                    m_FlashUI.ReplaceImageTex(m_Parts[1], 3462, 3626);
                    m_FlashUI.ReplaceImageTex(m_Parts[1], 3463, 3541);
				} else {
                    m_FlashUI.ReplaceImageTex(m_Parts[1], 3462, 3462);
                    m_FlashUI.ReplaceImageTex(m_Parts[1], 3463, 3463);
				}

				// Part 2 is the scrolled layer. It starts at 0,0 here, and from then on its y is
				// set to minus the scroll offset on every frame.
				if (m_Parts[2] < 0) {
					parent = 18;
					m_Parts[2] = m_FlashUI.SetData(parent, texKeyBuf, anmNo, true);
				}
				m_FlashUI.SetPri(m_Parts[2], 93);
				m_FlashUI.SetPos(m_Parts[2], 0, 0);
				m_FlashUI.SetDrawFlag(m_Parts[2], true);
				
				//本体
				for (i = 0; i < m_CardDispMaxNum; i++) {
					m_FlashUI.PlayAnimeOnce(m_CardParts[i], (short)cardParts[i, 0]);
				}
				
				// 厳選シャードボタン
                if (m_DispType != eDispType.eDECK_READ_ONLY && m_SceneType != DeckManagerScene.eSceneType.eDECK_ARENA) {
					if (m_Parts[7] < 0) {
						parent = 19;
						texKeyBuf = nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList;
						anmNo = 157;
						for (j = 0; j < 3; j++) {
							prt = (j + 7);
							m_Parts[prt] = m_FlashUI.SetData(parent, texKeyBuf, anmNo, true);
							m_FlashUI.SetPri(m_Parts[prt], 94);
							m_FlashUI.PlayAnimeOnce2(m_Parts[prt], 0);
							m_FlashUI.ReplaceImageAnime(m_Parts[2], tutoImage[j], m_Parts[prt]);
						}
					}
					for (j = 0; j < 3; j++) {
						m_FlashUI.SetDrawFlag((m_Parts[j + 7]), true);
					}
				}
				else
				{
					// ファイルはあるから付け替えることを忘れずに
					for (j = 0; j < 3; j++)
					{
                        // Passing -1 blanks each attachment key, so no stale image shows in
                        // read-only or arena display.
                        m_FlashUI.ReplaceImageTex(m_Parts[2], tutoImage[j], -1);
					}
				}
				
				//戦闘ポイントパーツ
                if ( m_EventBattlePointFlg && !((bool)m_TutoFlg) && m_Parts[10] < 0 && m_SceneType != DeckManagerScene.eSceneType.eDECK_ARENA) {
					parent = 2;
					texKeyBuf = nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList;
					anmNo = 157;
					m_Parts[10] = m_FlashUI.SetData(parent, texKeyBuf, anmNo, true);
					m_FlashUI.SetPri(m_Parts[10], 96);
					m_FlashUI.SetPos(m_Parts[10], 14*48, 205);
				}
                m_FlashUI.SetDrawFlag(m_Parts[10], true);

                m_ComCard.ComDisp2dCardSetCardSkillType(false);

				// This only sets a request. The list is actually rebuilt further down, once the
				// deck load has completed.
				DeckManagerDisp2dMainSetDeckListResetReq();
                // The battle-event cost display is turned on in every scene except the arena. The
                // same choice is repeated after each list rebuild.
                if (m_SceneType != DeckManagerScene.eSceneType.eDECK_ARENA)
                {
                    m_ComCard.ComDisp2dStatus2SetBattleEventCostFlg(true);
                }
                else
                {
                    m_ComCard.ComDisp2dStatus2SetBattleEventCostFlg(false);
                }
                
				DeckManagerDisp2dMainSetDeckListInputFlg(true);
				
				m_Scr2.Update();
				
				// A value of -1 means nothing is selected or touched. Every request flag is
				// cleared so that nothing from an earlier visit fires on entry.
				m_MainButtonSel = (-1);
				m_MainButtonSubSel = (-1);
				m_DeckListSelectNo = (-1);
				m_TouchCardNo = (-1);
				m_CntTouchCard1 = (-1);
				m_CntTouchCard2 = (-1);
				m_CntTouchScreen = 0;
				m_CardStatusCardNo = (-1);
				m_DeckListEndReq = (false);
				m_DeckListBackReq = (false);
				m_DeckSaveCompFlg = (false);
				m_DeckListOutFlg = (false);
				m_CardStatusReq = (false);
				m_DeckAutoDialogReq = (false);
				m_DeckAssistDialogReq = (false);
				
				DeckManagerDisp2dMainChkBattleEventCardParam();
			}
			
            // カードリスト、編成ステータスと同じ
            Common.SetGMenuUse(true, ComGMenu.eScene.CARD_DECK);

			// A leader-select request is turned into the active flag on the next frame. That flag
			// is what highlights image 3464 in the button handler.
			if (m_DeckListLeaderSelReq) {
				m_DeckListLeaderSelReq = false;
				m_DeckListLeaderSelFlg = true;
			}
			
			// The rebuild needs both the reset request and a completed deck load. Until the load
			// completes, the request stays set and is checked again on each frame.
			if (m_DeckListResetReq && m_DeckLoadCompFlg) {
				m_DeckListResetReq = false;
				DeckManagerDisp2dMainSetDispDeckList();
				DeckManagerDisp2dMainSetOrderStatusDisp();

                // The arena scene fills the card parameters with battle-event values turned off.
                // All other scenes use them turned on.
                if (m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA)
                {
                    // 闘技場だったらバトルイベント未使用
                    DeckManagerDisp2dMainSetAllCardParam(false);
                }
                else
                {
                    DeckManagerDisp2dMainSetAllCardParam(true);
                }

                if (m_SceneType != DeckManagerScene.eSceneType.eDECK_ARENA)
                {
                    m_ComCard.ComDisp2dStatus2SetBattleEventCostFlg(true);
                }
                else
                {
                    m_ComCard.ComDisp2dStatus2SetBattleEventCostFlg(false);
                }
                
				DeckManagerDisp2dMainSetControlPointDisp();
			}

			// Auto-deck icons are applied only while no menu dialog is open. The request waits
			// until then.
			if (!((bool)MenuDialog_Base.IsOpened()) && m_DeckAutoReq) {
				// デッキミニアイコン表示
				DeckManagerDisp2dMainSetDeckAuto();
				
				m_DeckAutoReq = false;
			}
			
			// Buttons are handled before the scroll update and the redraw, so a touch in this
			// frame already changes the panel state drawn in this frame.
			DeckManagerDisp2dMainContDeckListButton();
			
			if (DeckManagerDisp2dMainChkDeckListInputFlg(-1)) {
				m_Scr2.Update();
			}
			
			//各種処理
			
			// 表示座標更新
			
			DeckManagerDisp2dMainContDispDeckList();
			DeckManagerDisp2dMainChkDeckCard();
            DeckManagerDisp2dMainContOrderStatusDisp();
            DeckManagerDisp2dMainContControlPointDisp();
			
			// Part 2 follows the scroll. For example, an offset of 120 places it at y -120.
			m_FlashUI.SetPos(m_Parts[2], 0, -m_DeckListDispPosY);

			DeckManagerDisp2dMainContDeckListSubData();
			
			//****************
			//シーン移動なし
			//****************
			
			if (m_DialogFlg) {
				//****************
				//シーン移動なしダイアログ処理
				//****************
			}
			
			//****************
			//シーン移動あり
			//****************
			
			//****************
			//終了リクエスト
			//****************
			else if (m_EndReq) {
				// An end request only leaves the screen after the fade-out has finished.
				if (GUIFader.IsEndFadeOut()) {
					breakFlg = true;
				}
			}
			//****************
			//カード一覧へ戻るリクエスト
			//****************
			else if (m_DeckListEndReq) {
				
				// In auto-deck mode, leaving goes back to the arena or list display instead of
				// exiting, and the request is cleared.
				if (m_DispType == eDispType.eDECK_AUTO) {
					if(m_ArenaMode)
					{
						DeckManagerDisp2dMainSetDispType(eDispType.eDECK_ARENA);
					}
					else
					{
						DeckManagerDisp2dMainSetDispType(eDispType.eDECK_LIST);
					}
					m_DeckListEndReq = false;
				}
				else if (!m_DeckListBackReq || m_DeckSaveCompFlg) {
					breakFlg = true;
					
					// With a back request whose save has completed, the code ends the whole
					// manager instead of switching display. breakFlg goes back to false, so the
					// parts are not torn down here.
					if (m_DeckListBackReq) {
						DeckManagerDisp2dMainSetEndReq();
						breakFlg = false;
					} else if (m_CardStatusReq) {
						DeckManagerDisp2dMainSetDispType(eDispType.eCARD_STATUS);
					} else if (m_DeckListSelectNo >= 0) {
						// This keeps the cost of the card in the selected slot for the card-select
						// screen. An empty slot (card number below 0) gives a cost of 0.
						if (m_DeckCardNo[m_DeckListSelectNo] >= 0) {
							m_DeckListSelectCost = ComUser.ComUserGetOwner2Card(m_DeckCardNo[m_DeckListSelectNo]).GetCost(false);
						} else {
							m_DeckListSelectCost = 0;
						}
						
						DeckManagerDisp2dMainSetDispType(eDispType.eCARD_SELECT);
					} else {
						DeckManagerDisp2dMainSetDispType(eDispType.eCARD_LIST);
					}
				}
			}
			//****************
			//編成処理終了リクエスト
			//****************
			else if (m_BackButtonTouchFlg) {
				// Back in auto-deck mode becomes a list-exit request. The branch above handles it
				// on a later frame.
				if (m_DispType == eDispType.eDECK_AUTO) {
					m_DeckListEndReq = true;
					m_BackButtonTouchFlg = false;
				}
				else if (ComUser.ComUserGetUserId() >= 0) {
					if (m_ArenaMode) {
						if (m_DeckListOutFlg) {	// 編成済み
							// In the arena, a finished deck asks for the leader check only when
							// the player has joined the arena. Otherwise all three flags are set,
							// so the screen exits without a save.
							if (nsStronghold.ComArena.GetCurrentArenaInfo().arenaUserInfo.joinFlag > 0)
							{
								DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eDECK_LEADER_CHECK);
							}
							else
							{
								m_DeckListEndReq = true;
								m_DeckListBackReq = true;
								m_DeckSaveCompFlg = true;
							}
						} else {
							// 未編成
							DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eDECK_FINISH_ALL);
						}
						
						
						m_BackButtonTouchFlg = false;
					} else {
						if (m_DeckListOutFlg) {
							// 編成済み
							DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eDECK_LEADER_CHECK);
							m_BackButtonTouchFlg = false;
						} else {
							//チュートリアル中リーダー未編成
							if (m_TutoFlg) {
								// リクエストだけして保存しない
								m_DeckListEndReq = true;
								m_DeckListBackReq = true;
								
								m_BackButtonTouchFlg = false;
								
								// The deck is saved only if the current tutorial is already
								// cleared. Otherwise the save is marked complete straight away, so
								// the exit is not held up.
								if (ComTutorial.ChkTutoClearFlg(ComTutorial.GetTutoNo())) {
									DeckManagerDisp2dMainSetDeckSaveReq();
								} else {
									m_DeckSaveCompFlg = true;	
								}
								
							} else {
								// 未編成
								DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eDECK_FINISH_ALL);
								m_BackButtonTouchFlg = false;
							}
						}
					}
				} else { // 以下でも倉庫が表示されるのでダイアログ出すと警告が2つになる
					// This runs when the user id is negative. All three flags are set, so the next
					// frame exits without showing a dialog.
					m_DeckListEndReq = true;
					m_DeckSaveCompFlg = true;
					m_DeckListBackReq = true;
				}
			}

			// Teardown runs when leaving this display or when the global menu is waiting for its
			// next scene. Every part and message shown by this screen is hidden, and the scroll
			// view is closed.
			if (breakFlg || Common.ChkGMenuNextSceneWait()) {
				DeckManagerDisp2dMainSetDispClearDeckList();

				for (i = 0; i < m_CardDispMaxNum; i++) {
					m_FlashUI.SetDrawFlag(m_CardParts[i], false);
				}
				// Message slots 8 to 15 are the eight entries owned by the deck list.
				for (i = 0; i < 8; i++) {
					m_Message[i + 8].SetDrawFlag(false);
				}

				for (i = 0; i < 3; i++) {
					m_FlashUI.SetDrawFlag((m_Parts[i + 7]), false);
				}
				
				m_FlashUI.SetDrawFlag(m_Parts[10], false);
				
				m_Scr2.CloseUI();
				m_FlashUI.SetDrawFlag(m_Parts[2], false);
				
				DeckManagerDisp2dMainSetOrderStatusClear();
				
				DeckManagerDisp2dMainSetControlPointClear();
				
				// When the global menu is waiting for its next scene at step 0, the deck is saved,
				// and m_GMenuSaveDeckFlg records that this save was requested.
				if (Common.ChkGMenuNextSceneWait() && Common.GetGMenuCntStep() == 0) {
					DeckManagerDisp2dMainSetDeckSaveReq();
					m_GMenuSaveDeckFlg = true;
				}
			}
			
			// This overrides the enable at the top of the method for this frame. It applies while
			// a dialog, back touch or end request is pending, and while m_CntDispType is below 6.
			if (m_DialogFlg || m_BackButtonTouchFlg || m_EndReq || m_CntDispType < 6)
			{
				Common.SetGMenuUse(false);
			}
		}
		
        /// <summary>
        /// Redraws the digit images on part 1 on every frame, plus those on part 10 while battle
        /// points are shown. Each number is split into digits, and each digit picks a texture from
        /// a digit table.
        /// </summary>
        void DeckManagerDisp2dMainContDeckListSubData()
        {
            // カード枚数テキスト
            int[] texImgKeyNo1 = { 3519, 3518, 3517 };
            int[] texImgKeyNo2 = { 3520, 3521, 3522 };
            int[] texImgKeyNo3 = { 3523, 3524, 3525, 3526, 3531, 3532, 3533 };
            int[] attackLimitTbl = { 3631, 3632, 3633, 3634, 3635, 3636, 3637, 3638, 3639, 3640 };
            
            int[] texImgKeyNo4 = { 3709, 3708, 3707 };
            int[] texImgKeyNo5 = { 3715, 3714, 3713 };
            int damageTextNum;
            int texNoTblPoint;
            bool firstFlg;
            int[] texImgArmyDetailA = { 3643, 3642, 3641 };	// コスト表示
            int[] texImgArmyDetailContA = { 3644, 3645, 3646 };	// コスト表示
            // anmNo holds the handle of part 1, not an animation number.
            int anmNo = m_Parts[1];

            bool costLimitInfFlag = false;    // コスト制限が無限かどうか

            // 総攻撃力
            damageTextNum = m_DeckListTotalPow;
            
            // 攻撃力を７桁で表示
            for (int i = 0; i < 7; i++)
            {
                // Seven digits are drawn from the lowest up. Leading zeros are hidden, but the
                // ones digit always shows. For example, 4052 draws 2, 5, 0, 4 and blanks the top
                // three keys. Only the lowest seven digits of larger totals can appear.
                var value = damageTextNum % 10;

                if ((damageTextNum == 0) && 0 < i)
                {
                    m_FlashUI.ReplaceImageTex(anmNo, texImgKeyNo3[i], -1);
                }
                else
                {
                    m_FlashUI.ReplaceImageTex(anmNo, texImgKeyNo3[i], attackLimitTbl[value]);
                    damageTextNum /= 10;
                }
            }
            
            // 総コスト
            damageTextNum = m_DeckListTotalCost;
            // A negative total cost is drawn as 0. Three digits are drawn ones first. For example,
            // 35 draws 5 and 3, and blanks the last key.
            if (damageTextNum < 0)
            {
                damageTextNum = 0;
            }
            
            for (int i = 0; i < 3; i++)
            {
                var value = damageTextNum % 10;

                if ((0 < damageTextNum) || 0 == i)
                {
                    m_FlashUI.ReplaceImageTex(anmNo, texImgArmyDetailA[i], m_NumTexTbl[value]);
                }
                else
                {
                    m_FlashUI.ReplaceImageTex(anmNo, texImgArmyDetailA[i], -1);
                }
                damageTextNum /= 10;
            }
            
            // 対戦コスト制限
            damageTextNum = ComUser.ComUserGetDeckCostMax();
            texNoTblPoint = 100;
            firstFlg = false;
            int costTableNum = 0;
            
            // 加算コスト
            if (m_DispType == eDispType.eDECK_READ_ONLY) {
                damageTextNum = m_DeckListTotalCost;
            }
            // 闘技場　制限コスト
            else if (m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA)
            {
                var arena = nsStronghold.ComArena.GetCurrentArenaInfo();
                
                if (arena != null)
                {
                    if(0 < arena.GetLimitCost())
                    { 
                        damageTextNum = arena.GetLimitCost();
                    }
                }
            }

            if (m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA)
            {
                var arena = nsStronghold.ComArena.GetCurrentArenaInfo();

                // An arena limit of 999 is treated as having no limit. The first key shows image
                // 3718 and the other two are blanked.
                if (arena != null && arena.GetLimitCost() == 999)
                {
                    costLimitInfFlag = true;
                }
            }
            
            for (int i = 0; i < 3; i++)
            {
                if (costLimitInfFlag == true)
                {
                    m_FlashUI.ReplaceImageTex(anmNo, texImgArmyDetailContA[costTableNum], -1);
                    if (i == 0)
                    {
                        m_FlashUI.ReplaceImageTex(anmNo, texImgArmyDetailContA[costTableNum], 3718);
                    }
                    costTableNum++;
                    continue;
                }
                
                // Divisors 100, 10 and 1 give digits from the most significant down. Leading zeros
                // are skipped, and digits are packed left from key 0. For example, 85 puts 8 in
                // key 0 and 5 in key 1, and key 2 is blanked by the loop below.
                var temp = (int)damageTextNum / texNoTblPoint;
                if (0 < temp || 2 == i || firstFlg == true)
                {
                    m_FlashUI.ReplaceImageTex(anmNo, texImgArmyDetailContA[costTableNum], m_NumTexTbl[temp]);
                    costTableNum++;
                    firstFlg = true;
                    damageTextNum = damageTextNum % texNoTblPoint;
                }
                texNoTblPoint /= 10;
            }
            // Blanks any keys left over after packing the digits.
            for ( ; costTableNum < 3 ; costTableNum++)
            {
                m_FlashUI.ReplaceImageTex(anmNo, texImgArmyDetailContA[costTableNum], -1);
            }
            
            //カード枚数
            if (m_DispType == eDispType.eDECK_READ_ONLY) {
                for (int i = 0; i < 3; i++) {
                    m_FlashUI.ReplaceImageHide(anmNo, texImgKeyNo1[i]);
                    m_FlashUI.ReplaceImageHide(anmNo, texImgKeyNo2[i]);	
                }
            } else {
                // The remaining-card count is refetched on every frame until an end request is
                // set, then held at its last value.
                if (!m_EndReq) {//カウント更新　※フレーム毎に取得するのを避ける為
                    m_CardNum = m_CardList.DeckManagerDisp2dCardListGetCardRestNum();
                }
                
                damageTextNum = m_CardNum;
                for (int i = 0; i < 3; i++)
                {
                    var temp = (int)damageTextNum % 10;

                    if ((0 < damageTextNum || i == 0))
                    {
                        m_FlashUI.ReplaceImageTex(anmNo, texImgKeyNo1[i], m_NumTexTbl[temp]);
                    }
                    else
                    {
                        m_FlashUI.ReplaceImageTex(anmNo, texImgKeyNo1[i], -1);
                    }
                    damageTextNum /= 10;
                }
                
                // カード最大枚数
                damageTextNum = ComUser.ComUserGetCardMaxNum();
                texNoTblPoint = 100;
                costTableNum = 0;
                firstFlg = false;
                for (int i = 0; i < 3; i++)
                {
                    var temp = (int)damageTextNum / texNoTblPoint;

                    if (0 < temp || 2 == i || firstFlg == true)
                    {
                        m_FlashUI.ReplaceImageTex(anmNo, texImgKeyNo2[costTableNum], m_NumTexTbl[temp]);
                        costTableNum++;
                        firstFlg = true;
                        damageTextNum %= texNoTblPoint;
                    }
                    texNoTblPoint /= 10;
                }
                for (; costTableNum < 3; costTableNum++)
                {
                    m_FlashUI.ReplaceImageTex(anmNo, texImgKeyNo2[costTableNum], -1);
                }
            }
            
            // The same conditions decide whether part 10 was created, so the battle-point digits
            // are written only when that part exists.
            if (m_EventBattlePointFlg && !m_TutoFlg && m_SceneType != DeckManagerScene.eSceneType.eDECK_ARENA) {
                
                anmNo = m_Parts[10];
                
                //編成
                damageTextNum = m_EventBattlePointNum;
                if (damageTextNum < 0) {
                    damageTextNum = 0;
                }
                
                for (int i = 0; i < 3; i++)
                {
                    var temp = (int)damageTextNum % 10;

                    if (0 < damageTextNum || 0 == i)
                    {
                        m_FlashUI.ReplaceImageTex(anmNo, texImgKeyNo5[i], m_NumTexTbl[temp]);
                    }
                    else
                    {
                        m_FlashUI.ReplaceImageTex(anmNo, texImgKeyNo5[i], -1);
                    }
                    damageTextNum /= 10;
                }
                
                //倍率
                {
                    // The multiplier is shown as the amount above 100. For example, 150 shows 50,
                    // and anything below 100 shows 0.
                    damageTextNum = (int)m_EventBattlePointPer - 100;
                    if (damageTextNum < 0)
                    {
                        damageTextNum = 0;
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        var temp = damageTextNum % 10;

                        if (0 < damageTextNum || 0 == i)
                        {
                            m_FlashUI.ReplaceImageTex(anmNo, texImgKeyNo4[i], m_NumTexTbl[temp]);
                        }
                        else
                        {
                            m_FlashUI.ReplaceImageTex(anmNo, texImgKeyNo4[i], -1);
                        }
                        damageTextNum /= 10;
                    }
                }
            }
        }
		
		
        
		
		/// <summary>
		/// Fills message 0 with the order name and message 1 with the order effect, for the card in
		/// slot 0. Both are hidden when that slot is empty or the card's order id is not positive.
		/// </summary>
		void DeckManagerDisp2dMainSetOrderStatusDisp()
		{
            if (m_DeckCardNo[0] < 0)
            {
                DeckManagerDisp2dMainSetOrderStatusClear();
                return;
            }
            
            Owner2Card tmpOwn2Card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[0]).ComOwner2CardGetCardParam();
            Param2Order order;
            
            // Card parameter 2 is the order id and parameter 3 is its level.
            var orderId = tmpOwn2Card.GetParam(2);

            if (orderId <= 0)
            {
                DeckManagerDisp2dMainSetOrderStatusClear();
                return;
            }
            
            m_Message[0].SetMessage(ComGame.GetOrderName(orderId, tmpOwn2Card.GetParam(3)), 376, 108);
            m_Message[0].SetDispSize(20);
            m_Message[0].SetMsgColor(62, 39, 11, 255);
            m_Message[0].SetMsgAnchor(TextAnchor.UpperCenter);
            m_Message[0].SetDrawFlag(true);
            
            order = Param2Common.Param2CommonGetParamOrder(tmpOwn2Card.GetParam(2));
            var lv = tmpOwn2Card.GetParam(3);
            // Order parameters are stored per level in blocks that start at 10, 20 and 30. For
            // example, level 3 reads parameters 12, 22 and 32.
            int effectType = order.GetParam(10 + lv - 1);
            int addValue = order.GetParam(20 + lv - 1);
            int age = order.GetParam(30 + lv - 1);
            
            // The effect text id is 6011 plus the order id minus 1, so order 1 uses 6011.
            m_Message[1].SetMessage((nsMsgEnum.MsgEnumData.eMsgNum)(6011 + orderId - 1), 250, 137, new object[] { 0, effectType, addValue, age });
            m_Message[1].SetDrawFlag(true);
		}
        
        /// <summary>
        /// Runs on every frame so that both order messages move up with the scroll offset.
        /// </summary>
        void DeckManagerDisp2dMainContOrderStatusDisp()
        {
            m_Message[0].SetMsgPos(494, 106 - m_DeckListDispPosY);
            m_Message[1].SetMsgPos(250, 137 - m_DeckListDispPosY);
        }
        
        void DeckManagerDisp2dMainSetOrderStatusClear()
        {
            m_Message[0].SetDrawFlag(false);
            m_Message[1].SetDrawFlag(false);
        }
		
		/// <summary>
		/// The same five guards appear in the display, reposition and clear methods. Message 20 is
		/// only touched when control points are unlocked, no tutorial is running, the display is
		/// not read-only, the scene is not the arena and m_ControlPointFlg is set.
		/// </summary>
		void DeckManagerDisp2dMainSetControlPointDisp()
		{
			if (!(Common.GetProgOpenNo(Common.PROG_OPEN_DECK_C_POINT))) {
				return;
			}
			
			if ((bool)m_TutoFlg) {
				return;
			}
			
			if (m_DispType == eDispType.eDECK_READ_ONLY) {
				return;
			}
			
            if (m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA)
            {
                return;
            }
			
			if (!(bool)m_ControlPointFlg) {
				return;
			}
			
			if (m_DeckCardNo[0] < 0) {
				DeckManagerDisp2dMainSetControlPointClear();
				return;
			}
			
			
			//デッキコントラクトコストを調べる
			DeckManagerDisp2dMainChkControlPoint();
			
			// A total of zero selects a different message id from a non-zero total.
			if (m_DeckControlPoint == 0) {
				m_Message[20].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DECK_CONTROL_POINT_2, 250, 222, new object[] { (int)m_DeckControlPoint });
			} else {
				m_Message[20].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DECK_CONTROL_POINT_1, 250, 222, new object[] { (int)m_DeckControlPoint});
			}
			
			m_Message[20].SetDrawFlag(true);
		}
		
		void DeckManagerDisp2dMainContControlPointDisp()
		{
			if (!(Common.GetProgOpenNo(Common.PROG_OPEN_DECK_C_POINT))) {
				return;
			}
			
			if ((bool)m_TutoFlg) {
				return;
			}
			
			if (m_DispType == eDispType.eDECK_READ_ONLY) {
				return;
			}
			
			if (m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA) {
				return;
			}
			
			if (!(bool)m_ControlPointFlg) {
				return;
			}
			
			m_Message[20].SetMsgPos(250, 222 - m_DeckListDispPosY);		
		}
		
		void DeckManagerDisp2dMainSetControlPointClear()
		{
			if (!(Common.GetProgOpenNo(Common.PROG_OPEN_DECK_C_POINT))) {
				return;
			}
			
			if ((bool)m_TutoFlg) {
				return;
			}
			
			if (m_DispType == eDispType.eDECK_READ_ONLY) {
				return;
			}
			
            if (m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA)
            {
                return;
            }
			
			if (!(bool)m_ControlPointFlg) {
				return;
			}
			
			m_Message[20].SetDrawFlag(false);
		}
		
		/// <summary>
		/// Adds up, over the displayed slots, the m_ControlPointList entry indexed by each card's
		/// parameter 34. Empty slots (card number below 0) are skipped, and the total starts again
		/// from 0 on each call.
		/// </summary>
		void DeckManagerDisp2dMainChkControlPoint()
		{
			int i;
			
			Owner2Card ownCard = default(Owner2Card);
			
			m_DeckControlPoint = 0;
			
			for (i = 0; i < m_CardDispMaxNum; i++) {
				if (m_DeckCardNo[i] >= 0) {
					ownCard = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[i]).ComOwner2CardGetCardParam();
					m_DeckControlPoint = m_DeckControlPoint + m_ControlPointList[ownCard.GetParam(34)];
				}
			}
			
		}
		

		/// <summary>
		/// Hit-tests the three main buttons and the three lens buttons. It then acts on a touch,
		/// plays hover animations and updates the button textures. m_MainButtonSel and
		/// m_MainButtonSubSel carry the last hovered index from one frame to the next.
		/// </summary>
		void DeckManagerDisp2dMainContDeckListButton()
		{
			enHitState state = enHitState.eHIT_NONE;
			eDeckButton orgButton = eDeckButton.eNONE;
			int i;

			int leaderSelNo = (-1);
			int barAnm;
			int parent;
			int hitRelease;
			int hitRim;
			
			bool[] hitFlg;
            // This is true only outside the arena and read-only scenes. These are the same scenes
            // where the lens buttons m_Parts[7..9] are created.
            bool organizationButtonFlg = (m_SceneType != DeckManagerScene.eSceneType.eDECK_ARENA) && !(m_SceneType == DeckManagerScene.eSceneType.eDECK_READ_ONLY);

			// The tables are indexed by button set (0 normal, 1 auto, 2 read-only), then by
			// button, then by four animation numbers. Entries 0 and 1 play when a button becomes
			// hovered, and entries 2 and 3 play when it is released. texNoTbl2 replaces texNoTbl
			// once the assist feature is open.
			int[,,] texNoTbl = {
				{ { 166, 167, 168, 169 }, { 171, 172, 173, 174 } },//69 ～ <- 九星Ver変更分
				{ { 196, 197, 198, 199 }, { 201, 202, 203, 204 } },//99 ～
				{ { 196, 197, 198, 199 }, { 201, 202, 203, 204 } }
			};

			int[,,] texNoTbl2 = {	
				{ { 208, 208, 209, 210 }, { 212, 212, 213, 214 }, { 216, 216, 217, 218 } },
				{ { 196, 197, 198, 199 }, { 201, 202, 203, 204 }, { -1, -1, -1, -1 } },
				{ { 219, 220, 221, 222 }, { 223, 224, 225, 226 }, { 227, 228, 229, 230 } }
			};
			
            // The hit image key for each main button. The index is cast directly to eDeckButton.
            int[] btnTexNoKey = { 3511, 3509, 3510 };
            int[,] texImgKeyNo1 = { { 3695, 3688 }, { 3689, 3690 }, { 3691, 3692 } };
            int[,] texImgKeyNo2 = { { 3462, 3648 }, { 3463, 3651 }, { -1, -1 } };
            int[,] texImgKeyNo3 = { { 3462, 3648 }, { 3463, 3651 }, { 3740, 3743 } };
            short[] texAnmNo = { 1, 2, 3, 4 };


            //
            // 編成ＢＧボタン
            //

            orgButton = eDeckButton.eNONE;
            leaderSelNo = -1;
            parent = m_Parts[1];
            hitRim = -1;
            hitRelease = -1;

            // hitFlg records which main buttons were hit-tested this frame. The tutorial uses it
            // further down to choose each button's texture.
            hitFlg = new bool[3];
            for (i = 0; i < 3; i++)
            {
                hitFlg[i] = false;
            }

            if (DeckManagerDisp2dMainChkTouchInput(0))
            {
                //編成・カード一覧
                for (i = 0; i < 3; i++)
                {
                    // During tutorial step EDIT3_D2, only button 1 is tested. In the read-only
                    // scene, only button 2 is tested.
                    if (m_TutoFlg && m_TutoStep == eTutoStep.eEDIT3_D2 && i != 1) continue;
                    if (m_SceneType == DeckManagerScene.eSceneType.eDECK_READ_ONLY && i != 2) continue;

                    hitFlg[i] = true;

                    state = m_FlashUI.CheckClickHitPos(parent, btnTexNoKey[i]);
                    // A range hit records the hover. Only a touch hit selects the button. When
                    // several buttons hit, the later index wins.
                    if (state == enHitState.eHIT_RANGE || state == enHitState.eHIT_TOUCH)
                    {
                        hitRim = i;
                        if (state == enHitState.eHIT_TOUCH)
                        {
                            orgButton = (eDeckButton)i;
                        }
                    }
                }

                //レンズ
                if (organizationButtonFlg)
                {
                    for (i = 0; i < 3; i++)
                    {
                        barAnm = m_Parts[i + 7];
                        state = m_FlashUI.CheckClickHitPos(barAnm, 3694);
                        if (state == enHitState.eHIT_RANGE || state == enHitState.eHIT_TOUCH)
                        {
                            hitRelease = i;
                            if (state == enHitState.eHIT_TOUCH)
                            {
                                leaderSelNo = i;
                            }
                        }
                    }
                }
            }

            // A main-button touch takes priority over a lens touch. A lens touch reloads a deck
            // only when its index differs from the current selection.
            if (orgButton != eDeckButton.eNONE)
            {
                if (m_DispType == eDispType.eDECK_AUTO)
                {
                    switch (orgButton)
                    {
                        case eDeckButton.eCARD_LIST:
                            DeckManagerDisp2dMainSetDeckAuto();
                            m_Sound.DeckManagerSoundSetSeDecide();
                            m_BackButtonTouchFlg = true;
                            break;
                        case eDeckButton.eORGANIZATION:
                            m_BackButtonTouchFlg = true;
                            m_Sound.DeckManagerSoundSetSeCancel();
                            break;
                    }
                }
                else if (m_DispType == eDispType.eDECK_READ_ONLY)
                {
                    switch (orgButton)
                    {
                        case eDeckButton.eASSIST_CONFIRM://厳選シャード表示
                            DeckManagerDisp2dMainSetAssistDialog();
                            m_Sound.DeckManagerSoundSetSeDecide();
                            break;
                    }
                }
                else
                {
                    switch (orgButton)
                    {
                        case eDeckButton.eCARD_LIST:
                            m_DeckListEndReq = true;
                            m_Sound.DeckManagerSoundSetSeDecide();
                            break;
                        case eDeckButton.eORGANIZATION:
                            DeckManagerDisp2dMainSetAutoDeckDialog();
                            m_Sound.DeckManagerSoundSetSeDecide();
                            break;

                        case eDeckButton.eASSIST_CONFIRM://厳選シャード表示
                            DeckManagerDisp2dMainSetAssistDialog();
                            m_Sound.DeckManagerSoundSetSeDecide();
                            break;
                    }
                }
            }
            else if (leaderSelNo != -1 && leaderSelNo != m_DeckSelectNo)
            {
                m_DeckNoLoadReq = leaderSelNo;
                m_DeckSelectNo = leaderSelNo;
                m_DeckLoadReq = true;
                m_Sound.DeckManagerSoundSetSeDecide();
            }

            // Dialog results are checked on every frame, whether or not a button was touched.
            DeckManagerDisp2dMainChkAutoDeckDialog();
            if (Common.GetProgOpenNo(Common.PROG_OPEN_ASSIST))
            {
                DeckManagerDisp2dMainChkAssistDialog();
            }

            //デッキボタン

            //先頭に赤枠

            if (m_DeckListLeaderSelFlg)
            {
                // The leader-select flag switches image 3464 to texture 3541. Otherwise the key
                // maps to itself, which restores its own texture.
                m_FlashUI.ReplaceImageTex(parent, 3464, 3541);
            }
            else
            {
                m_FlashUI.ReplaceImageTex(parent, 3464, 3464);
            }




            //ボタン状態

            var buttonSet = 0;
            if (m_DispType == eDispType.eDECK_AUTO)
            {
                buttonSet = 1;
            }
            else if (m_DispType == eDispType.eDECK_READ_ONLY)
            {
                buttonSet = 2;
            }

            var selBarSet = texNoTbl;
            
            if (Common.GetProgOpenNo(Common.PROG_OPEN_ASSIST))
            {
                selBarSet = texNoTbl2;
            }


            // On the entry frame, the released animation for button 0 plays. Later, losing the
            // hover replays the released animation of the button hovered before. A new hover plays
            // only the new button's hovered animation.
            if (m_CntDispType == 1)
            {
                m_FlashUI.PlayAnimeOnce2(parent, (short)selBarSet[buttonSet, 0, 2], (short)selBarSet[buttonSet, 0, 3]);
            }
            else if (hitRim == -1)
            {
                if (m_MainButtonSel != -1)
                {
                    m_FlashUI.PlayAnimeOnce2(parent, (short)selBarSet[buttonSet, m_MainButtonSel, 2], (short)selBarSet[buttonSet, m_MainButtonSel, 3]);
                }
            }
            else if (m_MainButtonSel != hitRim)
            {
                m_FlashUI.PlayAnimeOnce2(parent, (short)selBarSet[buttonSet, hitRim, 0], (short)selBarSet[buttonSet, hitRim, 1]);
            }
            m_MainButtonSel = hitRim;

            //押されたレンズの光る演出と戻す演出

            if ( organizationButtonFlg)
            {
                //編成
                for (i = 0; i < 3; i++)
                {
                    barAnm = m_Parts[i + 7];
                    if (hitRelease == -1)
                    {
                        if (m_MainButtonSubSel != -1 && m_MainButtonSubSel == i)
                        {
                            m_FlashUI.PlayAnimeOnce2(barAnm, texAnmNo[2], texAnmNo[3]);
                        }
                    }
                    else if (m_MainButtonSubSel != hitRelease)
                    {
                        if (i == hitRelease)
                        {
                            m_FlashUI.PlayAnimeOnce2(barAnm, texAnmNo[0], texAnmNo[1]);
                        }
                        else if (m_MainButtonSubSel == i)
                        {
                            m_FlashUI.PlayAnimeOnce2(barAnm, texAnmNo[2], texAnmNo[3]);
                        }
                    }
                }
                m_MainButtonSubSel = hitRelease;

            }

            //選択時に明るくなるデッキボタン処理
            var checkHitSet = texImgKeyNo2;
            if (Common.GetProgOpenNo(Common.PROG_OPEN_ASSIST))
            {
                checkHitSet = texImgKeyNo3;
            }
            
            // In the tutorial, the buttons tested this frame keep their own texture and the others
            // switch to the alternate texture. Rows with a negative key are skipped.
            if (m_TutoFlg)
            {
                for (i = 0; i < 3; i++)
                {
                    if (checkHitSet[i, 0] < 0)
                    {
                        continue;
                    }
                    
                    if (hitFlg[i])
                    {
                        m_FlashUI.ReplaceImageTex(parent, checkHitSet[i, 0], checkHitSet[i, 0]);
                    }
                    else
                    {
                        m_FlashUI.ReplaceImageTex(parent, checkHitSet[i, 0], checkHitSet[i, 1]);
                    }
                }
            }
            
            //デッキボタン
            if (organizationButtonFlg)
            {
                for (i = 0; i < 3; i++)
                {
                    if (m_DeckSelectNo == i)
                    {
                        m_FlashUI.ReplaceImageTex(m_Parts[i + 7], 3695, texImgKeyNo1[i, 1]);
                    }
                    else
                    {
                        m_FlashUI.ReplaceImageTex(m_Parts[i + 7], 3695, texImgKeyNo1[i, 0]);
                    }
                }
            }
		}
	}
}
