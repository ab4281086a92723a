/*
 * Decides, for each entry of the sorted card list, whether the card breaks a rule for the
 * currently selected deck slot, and also runs the card list's drag scrolling and the read-only
 * deck view. The checks share m_DeckCardNo, which holds one card number per slot with negative for
 * empty, and m_DeckListSelectNo, the selected slot. Slots 0-4 form the main section and slots 5
 * and up the sub section. Most checks first call DeckManagerDisp2dMainChkDispCardDeckSet to learn
 * whether the card already sits in the deck and where, since moving a card within the deck often
 * cannot break a rule. In the checks, true means the card fails.
 */
using UnityEngine;
using System.Collections.Generic;
using nsStronghold;

namespace nsCommon
{
	public partial class DeckManagerDisp2dMain 
	{
		/// <summary>
		/// カードリストのアリーナ制限チェック
		/// </summary>
		/// <returns><c>true</c>, if disp card arena was checked, <c>false</c> otherwise.</returns>
		/// <param name="list_no">List no.</param>
		private bool DeckManagerDisp2dMainChkDispCardArena( int list_no )
		{
			// Arena rules apply only in the arena scene; every other scene falls through to false.
			if( m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA )
			{
				// A negative number means no card sits at this list position, so nothing can fail.
				int card_no = m_CardList.DeckManagerDisp2dCardListGetSortCardNo( list_no );
				if( card_no < 0 )	return false;
				// Slot already holding this card, or -1 when it is not in the deck; several rules
				// below skip cards already placed.
				int deck_no = DeckManagerDisp2dMainChkDispCardDeckSet( list_no );
				ArenaFormatData arena_data = ComArena.GetCurrentArenaInfo();
				Owner2Card card = ComUser.ComUserGetComOwner2Card( card_no ).ComOwner2CardGetCardParam();
				// 装備制限
				if( arena_data.GetPermissionArm( card.GetParam( (short)Owner2Card.ARM ) ) == false )	return true;
				// 装備数
				if( arena_data.GetLimitArm_Num() > 0 && deck_no < 0 )
				{
					// Counts the other filled slots whose ARM matches this card, leaving out the
					// selected slot because its card would be replaced. With a limit of 2 and two
					// other slots of that ARM, cnt reaches 2 and the card fails.
					if( arena_data.GetLimitArm( card.GetParam( (short)Owner2Card.ARM ) ) )
					{
						int lim_cnt = arena_data.GetLimitArm_Num();
						int cnt = 0;
						for( int i = 0; i < COMP_LIST_MAX_NUM; i++ )
						{
							if( i != m_DeckListSelectNo && m_DeckCardNo[i] >= 0 )
							{
								Owner2Card next_card = ComUser.ComUserGetComOwner2Card( m_DeckCardNo[i] ).ComOwner2CardGetCardParam();
								if( next_card.GetParam( (short)Owner2Card.ARM ) == card.GetParam( (short)Owner2Card.ARM ) )
								{
									cnt++;
									if( lim_cnt <= cnt )	return true;
								}
							}
						}
					}
				}
				// メイン枠1体
				if( arena_data.GetArmMainSingle() && m_DeckListSelectNo < 5 )
				{
					// Applies when the card is not in the deck or comes from a sub slot, since a
					// card already in a main slot cannot add a second one of its ARM there.
					if( deck_no < 0 || deck_no >= 5 )
					{
						for( int i = 0; i < 5; i++ )
						{
							if( i != m_DeckListSelectNo && m_DeckCardNo[i] >= 0 )
							{
								Owner2Card next_card = ComUser.ComUserGetComOwner2Card( m_DeckCardNo[i] ).ComOwner2CardGetCardParam();
								if( next_card.GetParam( (short)Owner2Card.ARM ) == card.GetParam( (short)Owner2Card.ARM ) )
								{
									return true;
								}
							}
						}
					}
				}
				// サブ枠1体
				if( arena_data.GetArmSubSingle() && m_DeckListSelectNo >= 5 && deck_no < 5 )
				{
					// Mirror of the main rule for sub slots; deck_no < 5 covers both -1 and a card
					// coming from a main slot.
					for( int i = 5; i < COMP_LIST_MAX_NUM; i++ )
					{
						if( i != m_DeckListSelectNo && m_DeckCardNo[i] >= 0 )
						{
							Owner2Card next_card = ComUser.ComUserGetComOwner2Card( m_DeckCardNo[i] ).ComOwner2CardGetCardParam();
							if( next_card.GetParam( (short)Owner2Card.ARM ) == card.GetParam( (short)Owner2Card.ARM ) )
							{
								return true;
							}
						}
					}
				}
				// キャラ重複禁止
				if( arena_data.GetCharaForbid() )
				{
					// Only cards not yet in the deck are checked. CharOnly below is reached only
					// when this rule is off, because of the else-if.
					if( deck_no < 0 )
					{
						for( int i = 0; i < COMP_LIST_MAX_NUM; i++ )
						{
							if( i != m_DeckListSelectNo && m_DeckCardNo[i] >= 0 )
							{
								Owner2Card next_card = ComUser.ComUserGetComOwner2Card( m_DeckCardNo[i] ).ComOwner2CardGetCardParam();
								if( next_card.GetCharaId() == card.GetCharaId() )
								{
									return true;
								}
							}
						}
					}
				}
				// キャラ限定
				else if( arena_data.GetCharOnly() )
				{
					// Every filled slot whose chara differs makes the card fail, except the first
					// filled slot when it is the selected one, since that card would be replaced.
					// With only slot 0 filled and selected, any chara passes; if slot 1 is also
					// filled with another chara, the card fails.
					int dispCnt = 0;
					for( int i = 0; i < COMP_LIST_MAX_NUM; i++ )
					{
						if( m_DeckCardNo[i] >= 0 )
						{
							dispCnt ++;
							Owner2Card next_card = ComUser.ComUserGetComOwner2Card( m_DeckCardNo[i] ).ComOwner2CardGetCardParam();
							if( next_card.GetCharaId() != card.GetCharaId() )
							{
								if( dispCnt != 1 || i != m_DeckListSelectNo)
								{
									return true;
								}
							}
						}
					}
				}
				// 性別制限
				if( arena_data.GetGenderOnly() >= 0 )
				{
					// A negative gender value turns the rule off, and a chara whose sex value is 2
					// passes whatever the rule asks.
					if( ComCharaIdList.ComCharaTypeListGetAbiSex( card.GetCharaId() ) != arena_data.GetGenderOnly() && ComCharaIdList.ComCharaTypeListGetAbiSex( card.GetCharaId() ) != 2 )
					{
						return true;
					}
				}
				// マルチ参戦数
				if( arena_data.GetCountLimit() > 0 && deck_no < 0 )
				{
					// Counts filled slots other than the selected one; with a limit of 3 and three
					// such slots, adding the card would exceed it.
					int cnt = 0;
					for( int i = 0; i < COMP_LIST_MAX_NUM; i++ )
					{
						if( i != m_DeckListSelectNo && m_DeckCardNo[i] >= 0 )
						{
							cnt++;
							if( cnt >= arena_data.GetCountLimit() )
							{
								return true;
							}
						}
					}
				}
				// メイン枠数
				if( arena_data.GetMainLimit() > 0 )
				{
					// Only for a selected main slot and a card not already in a main slot, since
					// moving within the main section keeps the count.
					if( deck_no < 0 || deck_no >= 5 )
					{
						if( m_DeckListSelectNo < 5 )
						{
							int mainCnt = 0;
							for( int i = 0; i < 5; i++ )
							{
								if( i != m_DeckListSelectNo && m_DeckCardNo[i] >= 0 )
								{
									mainCnt++;
									if( mainCnt >= arena_data.GetMainLimit() )
									{
										return true;
									}
								}
							}
						}
					}
				}
				// サブ枠数
				if( arena_data.GetSubLimit() >= 0 )
				{
					// A negative sub limit turns the rule off, while 0 forbids any card from
					// entering a sub slot.
					if( deck_no < 5 && m_DeckListSelectNo >= 5 )
					{
						if( arena_data.GetSubLimit() == 0 )
						{
							return true;
						}
						else
						{
							int subCnt = 0;
							for( int i = 5; i < COMP_LIST_MAX_NUM; i++ )
							{
								if( i != m_DeckListSelectNo && m_DeckCardNo[i] >= 0 )
								{
									subCnt++;
									if( subCnt >= arena_data.GetSubLimit() )
									{
										return true;
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// カードリストの指揮官チェック
		/// </summary>
		/// <returns><c>true</c> if deck manager d isp2 ds main chk disp card leader the specified list_no; otherwise, <c>false</c>.</returns>
		/// <param name="list_no">List no.</param>
		private bool DeckManagerDisp2dMainChkDispCardLeader( int list_no )
		{
			// True only when the card sits in slot 0 and slots 1-4 are all empty; a card anywhere
			// else gives false.
			if( DeckManagerDisp2dMainChkDispCardDeckSet( list_no ) != 0 )
			{
				return false;
			}
			for( int i = 1; i < 5; i++ )
			{
				if( m_DeckCardNo[i] >= 0 )
				{
					return	false;
				}
			}
			return	true;
		}

		/// <summary>
		/// カードリストのコスト不足チェック
		/// </summary>
		/// <returns><c>true</c> if deck manager d isp2 ds main chk disp card lack cost the specified list_no; otherwise, <c>false</c>.</returns>
		/// <param name="list_no">List no.</param>
		private bool DeckManagerDisp2dMainChkDispCardLackCost( int list_no )
		{
			// Cards already in the deck never fail on cost.
			if( DeckManagerDisp2dMainChkDispCardDeckSet( list_no ) >= 0 )
			{
				return	false;
			}
			int	card_no = m_CardList.DeckManagerDisp2dCardListGetSortCardNo( list_no );
			if( card_no < 0 )
			{
				return	false;
			}
			Owner2Card	card = ComUser.ComUserGetComOwner2Card( card_no ).ComOwner2CardGetCardParam();
			int		max_cost, able_cost;
			max_cost = ComUser.ComUserGetDeckCostMax();
			if( m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA )
			{
				// A positive arena cost limit replaces the user's deck cost maximum.
				if (ComArena.GetCurrentArenaInfo().GetLimitCost() > 0) {
					max_cost = ComArena.GetCurrentArenaInfo().GetLimitCost();
				}
			}
			// The selected slot's cost is freed because its card would be replaced. With max 100,
			// total 90 and selected cost 20, 30 is free, so a card costing 31 fails.
			able_cost = max_cost - (m_DeckListTotalCost - m_DeckListSelectCost);
			if( able_cost < card.GetCost( false ) )
			{
				return	true;
			}
			return	false;
		}

		/// <summary>
		/// カードリストの戦車チェック
		/// </summary>
		/// <returns><c>true</c> if deck manager d isp2 ds chk disp card built tank the specified list_no; otherwise, <c>false</c>.</returns>
		/// <param name="list_no">List no.</param>
		private bool DeckManagerDisp2dMainChkDispCardBuiltTank( int list_no )
		{
			// A card already in the same section as the selected slot is only being moved or
			// swapped, so it cannot add a tank.
			int	deck_no = DeckManagerDisp2dMainChkDispCardDeckSet( list_no );
			if( deck_no >= 0 )
			{
				if( m_DeckListSelectNo < 5 )
				{
					if( deck_no < 5 )
					{
						return	false;
					}
				}
				else
				{
					if( deck_no >= 5 )
					{
						return	false;
					}
				}
			}
			// With no slot selected there is no section to check against.
			if( m_DeckListSelectNo < 0 )
			{
				return	false;
			}
			// Replacing a tank with a tank keeps the section's tank count, so it passes.
			if( m_DeckCardNo[m_DeckListSelectNo] >= 0 )
			{
				if( ComUser.ComUserGetOwner2Card( m_DeckCardNo[m_DeckListSelectNo] ).GetParam( (short)Owner2Card.ARM ) == (short)eUnitArm.eTANK )
				{
					return	false;
				}
			}
			int		card_no = m_CardList.DeckManagerDisp2dCardListGetSortCardNo( list_no );
			if( card_no < 0 )
			{
				return	false;
			}
			Owner2Card	card = ComUser.ComUserGetComOwner2Card( card_no ).ComOwner2CardGetCardParam();
			// Only tank cards can fail this check.
			if( card.GetParam( (short)Owner2Card.ARM ) != (short)eUnitArm.eTANK )
			{
				return	false;
			}
			// The card fails when the tank flag of the selected slot's section is set.
			if( m_DeckListSelectNo < 5 )
			{
				if( m_DeckListMainTankFlg )
				{
					return	true;
				}
			}
			else
			{
				if( m_DeckListSubTankFlg )
				{
					return	true;
				}
			}
			return	false;
		}

		/// <summary>
		/// カードリストのV2チェック
		/// </summary>
		/// <returns><c>true</c> if deck manager d isp2 ds main chk disp card built v2 the specified list_no; otherwise, <c>false</c>.</returns>
		/// <param name="list_no">List no.</param>
		private bool DeckManagerDisp2dMainChkDispCardBuiltV2( int list_no )
		{
			// Same steps as the tank check, applied to the V2 arm with the V2 section flags.
			int	deck_no = DeckManagerDisp2dMainChkDispCardDeckSet( list_no );
			if( deck_no >= 0 )
			{
				if( m_DeckListSelectNo < 5 )
				{
					if( deck_no < 5 )
					{
						return	false;
					}
				}
				else
				{
					if( deck_no >= 5 )
					{
						return	false;
					}
				}
			}
			if( m_DeckListSelectNo < 0 )
			{
				return	false;
			}
			if( m_DeckCardNo[m_DeckListSelectNo] >= 0 )
			{
				if( ComUser.ComUserGetOwner2Card( m_DeckCardNo[m_DeckListSelectNo] ).GetParam( (short)Owner2Card.ARM ) == (short)eUnitArm.eV2 )
				{
					return	false;
				}
			}
			int		card_no = m_CardList.DeckManagerDisp2dCardListGetSortCardNo( list_no );
			if( card_no < 0 )
			{
				return	false;
			}
			Owner2Card	card = ComUser.ComUserGetComOwner2Card( card_no ).ComOwner2CardGetCardParam();
			if( card.GetParam( (short)Owner2Card.ARM ) != (short)eUnitArm.eV2 )
			{
				return	false;
			}
			if( m_DeckListSelectNo < 5 )
			{
				if( m_DeckListMainV2Flg )
				{
					return	true;
				}
			}
			else
			{
				if( m_DeckListSubV2Flg )
				{
					return	true;
				}
			}
			return	false;
		}

		/// <summary>
		/// カードリストのサポータチェック
		/// </summary>
		/// <returns><c>true</c> if disp card built supporter the specified list_no; otherwise, <c>false</c>.</returns>
		/// <param name="list_no">List no.</param>
		private bool DeckManagerDisp2dMainChkDispCardBuiltSupporter( int list_no )
		{
			// Supporter cards fail only for main slots; a negative selection also takes the main
			// branch.
			int		card_no = m_CardList.DeckManagerDisp2dCardListGetSortCardNo( list_no );
			if( card_no < 0 )
			{
				return	false;
			}
			Owner2Card	card = ComUser.ComUserGetComOwner2Card( card_no ).ComOwner2CardGetCardParam();
			if( m_DeckListSelectNo < 5 )
			{
				if( card.GetParam( (short)Owner2Card.ARM ) == (short)eUnitArm.eSUPPORTER )
				{
					return	true;
				}
			}
			return	false;
		}

		/// <summary>
		/// カードリストの編成済チェック
		/// </summary>
		/// <returns>編成済みならデッキ内の位置、未編成なら-1</returns>
		/// <param name="list_no">List no.</param>
		private int DeckManagerDisp2dMainChkDispCardDeckSet( int list_no )
		{
			// Checked first so an empty list position, whose number is negative, never matches an
			// empty deck slot.
			if( m_CardList.DeckManagerDisp2dCardListGetSortCardNo( list_no ) < 0 )
			{
				return	-1;
			}
			// Returns the first slot holding the card number among m_CardDispMaxNum slots.
			for( int i = 0; i < m_CardDispMaxNum; i++ )
			{
				if( m_DeckCardNo[i] == m_CardList.DeckManagerDisp2dCardListGetSortCardNo( list_no ) )
				{
					return	i;
				}
			}
			return	-1;
		}

		/// <summary>
		/// カードリストのスクロール制御
		/// </summary>
		private void DeckManagerDisp2dMainChkDispCardScroll()
		{
			// Kept so the speed below is the change in position during this frame.
			m_CardListDispPosOldY = m_CardListDispPosY;
			// Scrolling is ignored while input is off or while a sell or stock step is active.
			if( DeckManagerDisp2dMainChkCardListInputFlg( -1 ) && m_CardSellStep == eCardSellStep.eNONE && m_CardStockStep == eCardStockStep.NONE )
			{
				short	drag_ed_x, drag_ed_y;
				bool	ret = Common.GetDragEdPos2d( out drag_ed_x, out drag_ed_y );
				// Only drags ending with x below 645 move the list.
				if( ret == true && drag_ed_x < 645 )
				{
					m_CardListDragYCnt++;
					// The first frame of a drag only records y; later frames move by the change in
					// y scaled by CARD_LIST_SCROLL_SP percent, so a 20 pixel drag with a factor of
					// 100 moves 20.
					if( m_CardListDragYCnt > 1 )
					{
						m_CardListDispPosY += ( m_CardListDragY - drag_ed_y ) * CARD_LIST_SCROLL_SP / 100;
						m_CardListDispSpeed = m_CardListDispPosY - m_CardListDispPosOldY;
					}
					m_CardListDragY = drag_ed_y;
				}
				else
				{
					// A drag that has just ended resets the rest counters, which starts the
					// coasting below.
					if( m_CardListDragYCnt > 0 )
					{
						m_CardListDragAfterRest1 = 3;
						m_CardListDragAfterRest2 = 9;
					}
					if( m_CardListDragAfterRest2 > 0 )
					{
						// Coasting: speed loses speed / rest each frame with integer division, so
						// 18 with rest 9 becomes 16 and the position moves 16.
						m_CardListDispSpeed -= m_CardListDispSpeed / m_CardListDragAfterRest2;
						m_CardListDispPosY += m_CardListDispSpeed;
					}
					m_CardListDragYCnt = 0;
				}
			}
		}

		/// <summary>
		/// 編成閲覧メイン処理
		/// </summary>
		private void DeckManagerDisp2dMainContDeckReadOnlyMain()
		{
			string[] 	anm_data;
			int			list_max;
			int			anm_id;
			int			i;
			bool		end_flg = false;
			// Animation per slot: 5 for the five main slots, 11 for the eight others, indexed up
			// to m_CardDispMaxNum.
			int[,]		anm_list =
			{
				{5},{5},{5},{5},{5},
				{11},{11},{11},{11},{11},{11},{11},{11}
			};
			// Image ids on part 2 that are cleared with -1 during setup.
			int[]		order_anm_list =
			{
				3698,
				3697,
				3696,
			};

			// エラー後処理
			if( m_ErrorDialogFlg )
			{
			    // Once the error dialog is open, each frame waits until it stops being busy, then
			    // clears the error code and requests the end.
			    if( MenuDialog_Base.Result != MenuDialog_Base.eResult.BUSY )
				{
					m_Net.DeckManagerNetSetErrorCode( 0 );
					DeckManagerDisp2dMainSetEndReq();
				}
				return;
			}
			// A nonzero network error opens the dialog once; the flag sends later frames to the
			// branch above.
			if( m_Net.DeckManagerNetGetErrorCode() != 0 )
			{
				MenuDialog_Base.Instance();
				MenuDialogCommon common_dialog	= (MenuDialogCommon)MenuDialog_Base.GetComponent();
				common_dialog.Initialize();
				common_dialog.AddButton( MenuDialog_Base.eButtonType.OK );
				common_dialog.SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_DECK_READ_ONLY_ERROR );
				m_ErrorDialogFlg = true;
				return;
			}
			// 初期化
			if( m_CntDispType == 1 )
			{
				// スクロールバー初期化
				m_Scr2.SetContentsCount( 96000 );			// スクロールコンテンツ総数
				m_Scr2.SetContentsViewCount( 48000 );		// スクロールコンテンツ毎表示数
				m_Scr2.SetPri( 96 );
				m_Scr2.OpenUI();
				// Restores the scroll bar from m_DeckListDispPosY as a fraction of 480.
				m_Scr2.SetScrollIndexPer( m_DeckListDispPosY / 480.0f );

				// Parts are created only while their handle is negative, so entering again reuses
				// them.
				if( m_Parts[0] < 0 )
				{
					anm_id = 144;
					anm_data = nsCOMMON.common_anm_data.AnmList;
					list_max = 5;
					m_Parts[0] = m_FlashUI.SetData( list_max, anm_data, anm_id, true );
					m_FlashUI.SetPri( m_Parts[0], 92 );
				}
				m_FlashUI.SetDrawFlag( m_Parts[0], true );
				anm_id = 157;
				anm_data = nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList;
				if( m_Parts[1] < 0 )
				{
					list_max = 11;
					m_Parts[1] = m_FlashUI.SetData( list_max, anm_data, anm_id, true );
				}
				m_FlashUI.SetPri( m_Parts[1], 93 );
				// The same assist check later decides whether the deck list button is handled.
				if( Common.GetProgOpenNo(Common.PROG_OPEN_ASSIST) )
				{
					m_FlashUI.PlayAnimeOnce( m_Parts[1], (short)219 );
				}
				else
				{
					m_FlashUI.PlayAnimeOnce( m_Parts[1], (short)206 );
				}
				m_FlashUI.SetDrawFlag( m_Parts[1], true );
				m_FlashUI.ReplaceImageTex( m_Parts[1], 3462, 3648 );
				m_FlashUI.ReplaceImageTex( m_Parts[1], 3463, 3651 );
				if( m_Parts[2] < 0 )
				{
					list_max = 18;
					m_Parts[2] = m_FlashUI.SetData( list_max, anm_data, anm_id, true );
				}
				m_FlashUI.SetPri( m_Parts[2], 93 );
				m_FlashUI.SetPos( m_Parts[2], 0.0f, 0.0f );
				m_FlashUI.SetDrawFlag( m_Parts[2], true );
				for( i = 0; i < 3; i++ )
				{
					m_FlashUI.ReplaceImageTex( m_Parts[2], order_anm_list[i], -1 );
				}
				// Each card part plays the animation for its slot from anm_list.
				for( i = 0; i < m_CardDispMaxNum; i++ )
				{
					m_FlashUI.PlayAnimeOnce( m_CardParts[i], (short)anm_list[i,0] );
				}
				// Part 10 is created only for an event battle point outside the tutorial.
				if( m_EventBattlePointFlg && !m_TutoFlg )
				{
					list_max = 2;
					anm_data = nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList;
					anm_id = 157;
					m_Parts[10] = m_FlashUI.SetData( list_max, anm_data, anm_id, true );
					m_FlashUI.SetPri( m_Parts[10], 96 );
					m_FlashUI.SetPos( m_Parts[10], 672.0f, 205.0f );
				}
				// 表示変更
				m_ComCard.ComDisp2dCardSetCardSkillType( false );
				m_ComCard.ComDisp2dStatus2SetStatusReadOnly( true );
				// This request is taken at the data-load step below once loading is complete.
				DeckManagerDisp2dMainSetDeckListResetReq();
				m_ComCard.ComDisp2dStatus2SetBattleEventCostFlg( true );
				DeckManagerDisp2dMainSetDeckListInputFlg( true );
				m_Scr2.Update();
				// 種類別初期化
				m_MainButtonSel = -1;
				// Clears selection and request flags so the view starts with no slot selected and
				// no pending transition.
				m_DeckListSelectNo = -1;
				m_TouchCardNo = -1;
				m_CntTouchCard1 = -1;
				m_CntTouchCard2 = -1;
				m_CntTouchScreen = 0;
				m_CardStatusCardNo = -1;
				m_DeckListEndReq = false;
				m_DeckListBackReq = false;
				m_DeckSaveCompFlg = false;
				m_DeckListOutFlg = false;
				m_CardStatusReq = false;
				m_DeckAutoDialogReq = false;
				m_DeckAssistDialogReq = false;
			}
			// データ読込完了後の処理
			if( m_DeckListResetReq && m_DeckLoadCompFlg )
			{
				// Runs once per reset request, and only after the deck data has loaded.
				m_DeckListResetReq = false;
				for( i = 0; i < m_CardDispMaxNum; i++ )
				{
					m_ComCard.ComDisp2dCardSetDispFlg( i, false );
				}
				for( i = 0; i < m_CardDispMaxNum; i++ )
				{
					// Filled slots show their read-only card; empty ones get the eSECRET display.
					if( m_DeckCardId[i] >= 0 )
					{
						Owner2Card	card = m_ReadOnlyCard[i];
						m_CardBufNo[i] = m_ComCard.ComDisp2dCardInitCharaTex( i, card.GetParam( (short)Owner2Card.CHARA_NO ) );
						m_ComCard.ComDisp2dCardInitDispStart( i, card, ComDisp2dCard.eCardSize.eSIZE1 );
						m_ComCard.ComDisp2dCardSetPri( i, 95 );
						m_ComCard.ComDisp2dCardSetDispFlg( i, true );
					}
					else
					{
						m_ComCard.ComDisp2dCardInitDispStart( i, null, ComDisp2dCard.eCardSize.eSECRET );
						m_ComCard.ComDisp2dCardSetPri( i, 95 );
						m_ComCard.ComDisp2dCardSetDispFlg( i, true );
					}
				}
				// The order is read from slot 0's card; an id of 0 or less clears the order
				// status.
				Owner2Card order_card	= m_ReadOnlyCard[0];
				int	order_no			= order_card.GetParam( Owner2Card.ORDER_ID );
				if( order_no <= 0 )
				{
					DeckManagerDisp2dMainSetOrderStatusClear();
				}
				else
				{
					m_Message[0].SetMessage( ComGame.GetOrderName( order_no, order_card.GetParam( Owner2Card.ORDER_LEVEL ) ),	376,108 );
					m_Message[0].SetDispSize( 20 );
					m_Message[0].SetMsgColor( 62,39,11,255 );
					m_Message[0].SetMsgAnchor( TextAnchor.UpperCenter );
					m_Message[0].SetDrawFlag( true );

					Param2Order		order_param		= Param2Common.Param2CommonGetParamOrder( order_card.GetParam( Owner2Card.ORDER_ID ) );
					int order_rank		= order_card.GetParam( Owner2Card.ORDER_LEVEL );
					// Per-level values are read at offset rank - 1, so rank 1 reads DATA1_LV1 and
					// rank 3 reads DATA1_LV1 + 2.
					int order_populate	= order_param.GetParam( Param2Order.DATA1_LV1 + order_rank - 1 );
					int order_up_p		= order_param.GetParam( Param2Order.DATA3_LV1 + order_rank - 1 );
					int order_up_c		= order_param.GetParam( Param2Order.DATA2_LV1 + order_rank - 1 );
					// The message id is offset by order_no - 1 from MSG_ORDER_EFFECT_1, so order 1
					// uses that message.
					m_Message[1].SetMessage( (nsMsgEnum.MsgEnumData.eMsgNum)( (int)(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ORDER_EFFECT_1) + order_no - 1 ), 240, 137, 0, order_populate, order_up_c, order_up_p );
					m_Message[1].SetDrawFlag( true );
				}
				DeckManagerDisp2dMainSetAllCardParam( true, true );
				m_ComCard.ComDisp2dStatus2SetBattleEventCostFlg( true );
			}
			// 入力処理
			if( Common.GetProgOpenNo(Common.PROG_OPEN_ASSIST) )
			{
				DeckManagerDisp2dMainContDeckListButton();
			}
			if( DeckManagerDisp2dMainChkDeckListInputFlg( -1 ) )
			{
				m_Scr2.Update();
			}
			// デッキリスト表示
			DeckManagerDisp2dMainContDispDeckList();
			// Totals are recomputed every frame from m_ReadOnlyCard.
			m_DeckListOutFlg = false;
			// デッキリスト総コスト
			m_DeckListTotalCost = 0;
			for( i = 0; i < m_CardDispMaxNum; i++ )
			{
				if( m_DeckCardId[i] >= 0 )
				{
					m_DeckListTotalCost += m_ReadOnlyCard[i].GetCost( false );
				}
			}
			// デッキリスト総出力
			m_DeckListTotalPow = 0;
			for( i = 0; i < m_CardDispMaxNum; i++ )
			{
				if( m_DeckCardId[i] >= 0 )
				{
					if( i >= 5 )
					{
						// Sub slot power is scaled by that slot's subEffect percent, so a value of
						// 200 with subEffect 50 adds 300.
						m_DeckListTotalPow += (int)m_ReadOnlyCard[i].GetDeckParam( i ) * ( 100 + ComLoad.TargetDeckData.subEffect[i - 5] ) / 100;
					}
					else
					{
						m_DeckListTotalPow += (int)m_ReadOnlyCard[i].GetDeckParam( i );
					}
				}
			}
			// デッキリスト総メインユニット
			m_DeckListMainUnitNum = 0;
			// Counts filled main slots 0-4.
			for( i = 0; i < 5; i++ )
			{
				if( m_DeckCardId[i] >= 0 )
				{
					m_DeckListMainUnitNum++;
				}
			}
			// オーダーステータスUI表示
			DeckManagerDisp2dMainContOrderStatusDisp();
			// システムUI表示
			m_FlashUI.SetPos( m_Parts[2], 0.0f, -m_DeckListDispPosY );
			DeckManagerDisp2dMainContDeckListSubData();
			// Only one branch runs per frame: an open dialog blocks all others, then the end
			// request, the deck UI event and the back button.
			if( m_DialogFlg )
			{
				// ダイアログ操作中(特に処理は無し)
			}
			// 終了リクエスト
			else if( m_EndReq )
			{
				// The view ends only after the fade-out has finished.
				if( GUIFader.IsEndFadeOut() )
				{
					end_flg = true;
				}
			}
			// デッキUI上でのイベント
			else if( m_DeckListEndReq )
			{
				// A back request turns into a scene end request and keeps the UI shown instead of
				// clearing it.
				end_flg = true;
				// 画面遷移
				if( m_DeckListBackReq )
				{
					DeckManagerDisp2dMainSetEndReq();
					end_flg = false;
				}
				else if( m_CardStatusReq )
				{
					DeckManagerDisp2dMainSetDispType( eDispType.eCARD_STATUS );
				}
				else if( m_DeckListSelectNo >= 0 )
				{
					// The selected slot's cost is stored here because the cost check frees it when
					// judging replacements.
					if( m_DeckCardNo[m_DeckListSelectNo] >= 0 )
					{
						m_DeckListSelectCost = ComUser.ComUserGetOwner2Card( m_DeckCardNo[m_DeckListSelectNo] ).GetCost( false );
					}
					else
					{
						m_DeckListSelectCost = 0;
					}
					DeckManagerDisp2dMainSetDispType( eDispType.eCARD_SELECT );
				}
				else
				{
					DeckManagerDisp2dMainSetDispType( eDispType.eCARD_LIST );
				}
			}
			// 戻るボタン
			else if( m_BackButtonTouchFlg )
			{
				// 終了確認の表示
				DeckManagerDisp2dMainSetCommonDialog( eComDialogType.eDECK_READ_ONLY_FINISH );
				// Cleared so the finish dialog opens only once per touch.
				m_BackButtonTouchFlg = false;
			}
			// 終了
			if( end_flg )
			{
				// Teardown hides the deck list, card parts, messages 8-15, part 10, the scroll bar
				// and the order status.
				DeckManagerDisp2dMainSetDispClearDeckList();
				for( i = 0; i < m_CardDispMaxNum; i++ )
				{
					m_FlashUI.SetDrawFlag( m_CardParts[i], false );
				}
				for( i = 0; i < 8; i++ )
				{
					m_Message[i + 8].SetDrawFlag( false );
				}
				m_FlashUI.SetDrawFlag( m_Parts[10], false );
				m_Scr2.CloseUI();
				m_FlashUI.SetDrawFlag( m_Parts[2], false );
				DeckManagerDisp2dMainSetOrderStatusClear();
			}
		}
	}
}
