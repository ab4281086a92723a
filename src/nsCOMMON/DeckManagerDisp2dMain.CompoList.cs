/*
 * Draws and drives the compo screen of the deck manager: a base slot and a scrolling grid of
 * added-card slots, two digit counters, and the base card's status texts. Each frame,
 * ContDispCompoList scrolls the list through ChkDispCompoListScroll, positions the slots and acts
 * on the touch type that ChkCardTouch reports, while ContCompoListButton handles the three buttons
 * above the list. Slot contents live in m_CompoCardNo: index 0 is the base card, higher indices
 * hold added cards, and a negative value marks an empty slot. ChkCompoLast checks the selection
 * and steps through confirmation dialogs tracked in m_CompoWarningStep before it opens the compo
 * dialog.
 */
using UnityEngine;
using nsCardParam2;
using nsMsgEnum;
using nsResource;

namespace nsCommon {
    public partial class DeckManagerDisp2dMain {

        /// <summary>
        /// Writes two seven-digit numbers into digit image parts, ones digit first: the DCT value
        /// from ComUser, then m_CompoDctCost. Leading zeros are hidden by passing -1, but digit 0
        /// is always drawn, so a value of 0 shows a single 0. Example: 305 puts 5, 0 and 3 in
        /// digits 0 to 2 and hides digits 3 to 6. Only the lowest seven digits of a larger value
        /// appear.
        /// </summary>
        private void DeckManagerDisp2dMainContDispCompoSubData() {
            int comDeckInfoDialogParts = m_Parts[ 1 ];
            int wk;
            int p;
            // Index 0 of each table is the ones digit, and each following index is the next power
            // of ten.
            int[] dctCostParts = new int [] {
                3564, 3565, 3566, 3567, 3568, 3569, 3570
            };
            int[] dctCompoCostParts = new int [] {
                3571, 3572, 3573, 3574, 3575, 3576, 3577
            };
            
            wk = ComUser.ComUserGetDCT();
            for( int dig = 0; dig < 7; dig++ ) {
                p = wk % 10;
                // Once the remaining value is 0, every higher digit is a leading zero; the dig > 0
                // test keeps the ones digit visible for a value of 0.
                if( wk == 0 && dig > 0 ) {
                    m_FlashUI.ReplaceImageTex( comDeckInfoDialogParts, dctCostParts[ dig ], -1 );
                }
                else {
                    m_FlashUI.ReplaceImageTex( comDeckInfoDialogParts, dctCostParts[ dig ], m_NumTexTbl[ p ] );
                    wk /= 10;
                }
            }
            
            wk = m_CompoDctCost;
            for( int dig = 0; dig < 7; dig++ ) {
                p = wk % 10;
                if( wk == 0 && dig > 0 ) {
                    m_FlashUI.ReplaceImageTex( comDeckInfoDialogParts, dctCompoCostParts[ dig ], -1 );
                }
                else {
                    m_FlashUI.ReplaceImageTex( comDeckInfoDialogParts, dctCompoCostParts[ dig ], m_NumTexTbl[ p ] );
                    wk /= 10;
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the card visuals of every slot. All slots are hidden first. An occupied slot
        /// then loads the card's texture from param 32, keeps the returned buffer number in
        /// m_CardBufNo and shows the card at eSIZE1. An empty slot shows an eSECRET card with a
        /// null owner. The slot's flash part from m_CardParts is drawn only for empty slots, so it
        /// never sits under a real card.
        /// </summary>
        private void DeckManagerDisp2dMainSetDispCompoList() {
            Owner2Card owner;
            
            for( int i = 0; i < COMP_LIST_MAX_NUM; i++ ) {
                m_ComCard.ComDisp2dCardSetDispFlg( i, false );
            }
            
            for( int i = 0; i < COMP_LIST_MAX_NUM; i++ ) {
                if( m_CompoCardNo[ i ] >= 0 ) {
                    owner = ComUser.ComUserGetComOwner2Card( m_CompoCardNo[ i ] ).ComOwner2CardGetCardParam();
                    m_CardBufNo[ i ] = m_ComCard.ComDisp2dCardInitCharaTex( i, owner.GetParam( 32 ) );
                    m_ComCard.ComDisp2dCardInitDispStart( i, owner, ComDisp2dCard.eCardSize.eSIZE1 );
                    m_ComCard.ComDisp2dCardSetPri( i, 95 );
                    m_ComCard.ComDisp2dCardSetDispFlg( i, true );
                    m_FlashUI.SetDrawFlag( m_CardParts[ i ], false );
                }
                else {
                    m_ComCard.ComDisp2dCardInitDispStart( i, null, ComDisp2dCard.eCardSize.eSECRET );
                    m_ComCard.ComDisp2dCardSetPri( i, 95 );
                    m_ComCard.ComDisp2dCardSetDispFlg( i, true );
                    m_FlashUI.SetDrawFlag( m_CardParts[ i ], true );
                }
            }
        }
        
        /// <summary>
        /// Handles the three buttons for one frame. A hit test reports either a range hit or a
        /// touch. A range hit drives the hover animations, and a touch fires the button's action.
        /// If several buttons hit, the highest index wins because later iterations overwrite wk_sel
        /// and db. While m_TutoFlg is set, only the buttons allowed by m_TutoStep are tested, and
        /// the others get an alternate texture.
        /// </summary>
        private void DeckManagerDisp2dMainContCompoListButton() {
            enHitState hit_state = enHitState.eHIT_NONE;
            DeckManagerDisp2dMain.eDeckButton db = DeckManagerDisp2dMain.eDeckButton.eNONE;
            int deckSelectFlashParts;
            int wk_sel;
            bool[] wk_flg;
            // In each row, columns 0 and 1 are passed to PlayAnimeOnce2 when the button becomes
            // hovered, and columns 2 and 3 when the hover ends.
            int[ , ] animeTbl = new int [ , ] {
                { 106, 107, 108, 109 }, { 111, 112, 113, 114 }, { 116, 117, 118, 119 }
            };
            // The order must match the animeTbl rows and the eDeckButton values, since the loop
            // casts its index straight to eDeckButton.
            int[] buttonTbl = new int [] {
                3511, 3509, 3510
            };
            // Column 0 is the button part and also its normal texture. Column 1 is the texture
            // used when the button was not tested this frame.
            int[ , ] tutoTblBtn = new int [ , ] {
            	{ 3550, 3652 }, { 3551, 3647 }, { 3552, 3676 }
            };
            
            deckSelectFlashParts = m_Parts[ 1 ];
            wk_sel = -1;
            // Records which buttons were tested this frame; the texture swap at the end reads it.
            // When touch input is not accepted, no button is tested, so every one gets its
            // alternate texture.
            wk_flg = new bool[ 3 ];
            for( int i = 0;i < 3; i++ ) {
                wk_flg[ i ] = false;
            }
            if( DeckManagerDisp2dMainChkTouchInput( 0 ) ) {
                for( int i = 0; i < 3; i++ ) {
                    // eCOMPO1_B1 allows only button 0, eCOMPO1_C4 allows buttons 0 and 1, and
                    // eCOMPO1_D2 allows only button 2; any other step allows all three.
                    if( m_TutoFlg ) {
                        if( m_TutoStep == DeckManagerDisp2dMain.eTutoStep.eCOMPO1_B1 && i != 0 ) {
                            continue;
                        }
                        else if( m_TutoStep == DeckManagerDisp2dMain.eTutoStep.eCOMPO1_C4 && i != 1 && i != 0 ) {
                            continue;
                        }
                        else if( m_TutoStep == DeckManagerDisp2dMain.eTutoStep.eCOMPO1_D2 && i != 2 ) {
                            continue;
                        }
                    }
                    wk_flg[ i ] = true;
                    hit_state = m_FlashUI.CheckClickHitPos( deckSelectFlashParts, buttonTbl[ i ] );
                    if( hit_state == enHitState.eHIT_RANGE || hit_state == enHitState.eHIT_TOUCH ) {
                        wk_sel = i;
                        if( hit_state == enHitState.eHIT_TOUCH ) {
                            db = (DeckManagerDisp2dMain.eDeckButton)i;
                        }
                    }
                }
            }
            if( db != DeckManagerDisp2dMain.eDeckButton.eNONE ) {
                switch( db ) {
                case DeckManagerDisp2dMain.eDeckButton.eCARD_LIST:
                    m_CompoMainSelectNo = 0;
                    m_CompoListEndReq = true;
                    m_Sound.DeckManagerSoundSetSeDecide();
                    break;
                case DeckManagerDisp2dMain.eDeckButton.eORGANIZATION:
                    m_CompoMainSelectNo = 1;
                    m_CompoListEndReq = true;
                    m_Sound.DeckManagerSoundSetSeDecide();
                    break;
                case DeckManagerDisp2dMain.eDeckButton.eASSIST_CONFIRM:
                    // Resetting the step to -1 makes ChkCompoLast start its dialogs from the first
                    // stage, so every confirmation can appear again.
                    m_CompoWarningStep = -1;
                    DeckManagerDisp2dMainChkCompoLast();
                    break;
                default:
                    break;
                }
            }
            // With no hover this frame, the button hovered last frame plays its end animation. A
            // newly hovered button plays its start animation. A button that stays hovered plays
            // nothing.
            if( wk_sel == -1 ) {
                if( m_MainButtonSel != -1 ) {
                    m_FlashUI.PlayAnimeOnce2( deckSelectFlashParts, ( short )animeTbl[ m_MainButtonSel, 2 ], ( short )animeTbl[ m_MainButtonSel, 3 ] );
                }
            }
            else if( m_MainButtonSel != wk_sel ) {
                m_FlashUI.PlayAnimeOnce2( deckSelectFlashParts, ( short )animeTbl[ wk_sel, 0 ], ( short )animeTbl[ wk_sel, 1 ] );
            }
            m_MainButtonSel = wk_sel;
            if( m_TutoFlg ) {
                for( int i = 0; i < 3; i++ ) {
                    if( wk_flg[ i ] ) {
                        // A tested button gets its own part id as its texture; an untested one
                        // gets column 1.
                        m_FlashUI.ReplaceImageTex( deckSelectFlashParts, tutoTblBtn[ i, 0 ], tutoTblBtn[ i, 0 ] );
                    }
                    else {
                        m_FlashUI.ReplaceImageTex( deckSelectFlashParts, tutoTblBtn[ i, 0 ], tutoTblBtn[ i, 1 ] );
                    }
                }
            }
        }
        
        /// <summary>
        /// Checks the compo selection and shows at most one dialog per call. No added card, no base
        /// card, or a cost above the DCT value ends the call with a warning dialog. Otherwise each
        /// added card is compared with the base card to collect warning bits and cost flags.
        /// m_CompoWarningStep then decides what is still due: the eCOMPO_CARD_WASTE dialog at 0 or
        /// below, the eCOMPO_RANK_UP dialog at 2 or below, and finally the compo dialog, after
        /// which the step returns to -1.
        /// </summary>
        private void DeckManagerDisp2dMainChkCompoLast() {
            Owner2Card ownwer1;
            Owner2Card owner2;
            Param2Order param2;
            Param2Pot param4;
            int attr, kind;
            int warningFlgChar;
            int sup_class, cost_up, cost_up2, cost_up3, cost_up4;
            int rank;
            bool sameCardFlg = false;
            bool costAttrFlg = false;
            bool costKindFlg = false;
            bool costUpAllFlg = false;
            bool uniPotFlg = false;
            bool uniItemFlg = false;
            bool checkFlg = false;
            bool limitBreakFlg = false;
            // Indexed by the OR of warning bits 1, 2, 4 and 8, so all 16 combinations have an
            // entry. Index 0 is never read, because a zero value shows no dialog.
            int[] warningIdTbl = {
                0, 118, 119, 121, 120, 122, 123, 124, 125, 126, 127, 128, 129, 130, 131, 132
            };
            
            if( m_CompoMainAddCardNum == 0 ) {
                DeckManagerDisp2dMainSetCommonDialog( DeckManagerDisp2dMain.eComDialogType.eCOMPO_NO_ADD_CARD );
                m_Sound.DeckManagerSoundSetSeWarning();
                return;
            }
            if( m_CompoCardNo[ 0 ] < 0 ) {
                DeckManagerDisp2dMainSetCommonDialog( DeckManagerDisp2dMain.eComDialogType.eCOMPO_NO_BASE_CARD );
                m_Sound.DeckManagerSoundSetSeWarning();
                return;
            }
            if( m_CompoDctCost > ComUser.ComUserGetDCT() ) {
                DeckManagerDisp2dMainSetCommonDialog( DeckManagerDisp2dMain.eComDialogType.eCOMPO_NO_DCT );
                m_Sound.DeckManagerSoundSetSeWarning();
                return;
            }
            
            // attr (param 11) picks the row of the level table below, and kind (param 1) is the
            // value that row is compared with.
            ownwer1 = ComUser.ComUserGetComOwner2Card( m_CompoCardNo[ 0 ] ).ComOwner2CardGetCardParam();
            attr = ownwer1.GetParam( 11 );
            kind = ownwer1.GetParam( 1 );
            warningFlgChar = 0;
            // Slot 0 is the base card, so only slots 1 and up are checked. costAttrFlg,
            // costKindFlg, costUpAllFlg and uniPotFlg are never cleared in the loop, so any added
            // card can set them. sameCardFlg, uniItemFlg and limitBreakFlg are reset per card; the
            // last two depend only on the base card, so after the loop they hold the values from
            // the last occupied slot.
            for( int i = 1; i < COMP_LIST_MAX_NUM; i++ ) {
                if( m_CompoCardNo[ i ] < 0 ) {
                    continue;
                }
                owner2 = ComUser.ComUserGetComOwner2Card( m_CompoCardNo[ i ] ).ComOwner2CardGetCardParam();
                param2 = Param2Common.Param2CommonGetParamOrder( owner2.GetParam( 2 ) );
                param4 = Param2Common.Param2CommonGetParamPot( owner2.GetParam( 4 ) );
                sameCardFlg = false;
                uniItemFlg = false;
                limitBreakFlg = false;
                checkFlg = true;
                // An added card matches when it has the base's param 2, or its order data has
                // param 6 equal to 12, and only while the base's param 3 is below
                // CARD_LIST_PAGE_DIR_SPEED. A base with param 2 of 0 or less never matches here.
                if( ownwer1.GetParam( 2 ) > 0 ) {
                    if( ownwer1.GetParam( 2 ) == owner2.GetParam( 2 ) || param2.GetParam( 6 ) == 12 ) {
                        if( ownwer1.GetParam( 3 ) < CARD_LIST_PAGE_DIR_SPEED ) {
                            sameCardFlg = true;
                            costAttrFlg = true;
                        }
                    }
                }
                // The same test for param 4 against the potential data, limited by the base's
                // param 5; it sets costKindFlg instead of costAttrFlg.
                if( ownwer1.GetParam( 4 ) > 0 ) {
                    if( ownwer1.GetParam( 4 ) == owner2.GetParam( 4 ) || param4.GetParam( 6 ) == 12 ) {
                        if( ownwer1.GetParam( 5 ) < CARD_LIST_PAGE_DIR_SPEED ) {
                            sameCardFlg = true;
                            costKindFlg = true;
                        }
                    }
                }
                rank = ownwer1.GetParam( 34 );
                // These checks run only when the table entry for attr and rank equals kind. attr 2
                // and attr 3 also need a non-negative rank cost (row 3 or row 4) and the matching
                // program-open flag; otherwise checkFlg is cleared.
                if( nsCardParam2.LevelExpDataImport.m_CardLevelMaxTbl[ attr, rank ] == kind ) {
                    if( attr == 2 ) {
                        if( Param2Data.m_RankCostTbl[ 3, rank ] >= 0 ) {
                            checkFlg = true;
                            if( Common.GetProgOpenNo( Common.PROG_OPEN_CLASS4 ) ) {
                                if( ownwer1.ChkLimitBreak() ) {
                                    limitBreakFlg = true;
                                }
                                uniItemFlg = true;
                            }
                            else {
                                checkFlg = false;
                            }
                        }
                        else {
                            checkFlg = false;
                        }
                    }
                    if( attr == 3 ) {
                        if( Param2Data.m_RankCostTbl[ 4, rank ] >= 0 ) {
                            checkFlg = true;
                            if( Common.GetProgOpenNo( Common.PROG_OPEN_CLASS5 ) ) {
                                if( ownwer1.ChkLimitBreak() ) {
                                    limitBreakFlg = true;
                                }
                                uniItemFlg = true;
                            }
                            else {
                                checkFlg = false;
                            }
                        }
                        else {
                            checkFlg = false;
                        }
                    }
                    // When uniItemFlg is set, ChkLimitBreak was false and the card did not match
                    // above, the card's potential param 6 must be 16, or else bit 8 is raised.
                    // When uniItemFlg is set without limit break and the card did match, neither
                    // branch runs.
                    if( !limitBreakFlg && attr >= 2 && !sameCardFlg && uniItemFlg ) {
                        if( param4.GetParam( 6 ) == 16 ) {
                            uniPotFlg = true;
                        }
                        else {
                            warningFlgChar = warningFlgChar | 8;
                        }
                    }
                    else if( !uniItemFlg || limitBreakFlg ) {
                        // Without uniItemFlg, or with limit break, a card with the base's param 0,
                        // or with param 6 of 13 in its order or potential data, sets costUpAllFlg.
                        // Any other non-matching card raises bit 8.
                        if( checkFlg && ownwer1.GetParam( 0 ) == owner2.GetParam( 0 ) ) {
                            costUpAllFlg = true;
                        }
                        else if( checkFlg && ( param4.GetParam( 6 ) == 13 || param2.GetParam( 6 ) == 13 ) ) {
                            costUpAllFlg = true;
                        }
                        else {
                            if( !sameCardFlg ) {
                                warningFlgChar = warningFlgChar | 8;
                            }
                        }
                    }
                }
                // Bit 1 marks param 34 of 2 or more. Bit 4 marks param 11 of 1 or more, and
                // otherwise bit 2 marks param 1 of 1 or more. Bits 2 and 4 exclude each other for
                // one card but can both appear across cards. Example: one card with param 34 of 2
                // and param 11 of 1 gives 1 | 4 = 5, which selects warningIdTbl[5].
                if( owner2.GetParam( 34 ) >= 2 ) {
                    warningFlgChar = warningFlgChar | 1;
                }
                if( owner2.GetParam( 11 ) >= 1 ) {
                    warningFlgChar = warningFlgChar | 4;
                }
                else if( owner2.GetParam( 1 ) >= 1 ) {
                    warningFlgChar = warningFlgChar | 2;
                }
            }
            // The class 4 test comes first, so an attr of 3 or more is also cleared whenever class
            // 4 is closed.
            if( !Common.GetProgOpenNo( Common.PROG_OPEN_CLASS4 ) && attr >= 2 ) {
                costUpAllFlg = false;
            }
            else if( !Common.GetProgOpenNo( Common.PROG_OPEN_CLASS5 ) && attr >= 3 ) {
                costUpAllFlg = false;
            }
            // The YES/NO dialog with a check box appears only at step 0 or below. Setting the step
            // to 1 lets a later call skip it and go on to the later stages.
            if( warningFlgChar != 0 && m_CompoWarningStep <= 0 ) {
                MenuDialog_Base.Instance();
                MenuDialogCommon menu = ( MenuDialogCommon )MenuDialog_Base.GetComponent();
                menu.Initialize();
                menu.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_L );
                menu.AddButton( MenuDialog_Base.eButtonType.YES );
                menu.AddButton( MenuDialog_Base.eButtonType.NO );
                menu.AddCheckBox( Common.GetMessageLoader().GetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_DIALOG10 ) );
                menu.SetMessage( ( MsgEnumData.eMsgNum )( warningIdTbl[ warningFlgChar ] ) );
                m_Sound.DeckManagerSoundSetSeWarning();
                m_CompoWarningStep = 1;
                m_DialogFlg = true;
                m_DialogType = DeckManagerDisp2dMain.eComDialogType.eCOMPO_CARD_WASTE;
                return;
            }
            // Skipped when uniItemFlg is set without limit break. Otherwise it is shown, and the
            // step becomes 3, so a later call passes both dialogs and reaches the compo dialog.
            if( costUpAllFlg && m_CompoWarningStep <= 2 ) {
                if( uniItemFlg && !limitBreakFlg ) {
                }
                else {
                    DeckManagerDisp2dMainSetCommonDialog( DeckManagerDisp2dMain.eComDialogType.eCOMPO_RANK_UP );
                    m_Sound.DeckManagerSoundSetSeWarning();
                    m_CompoWarningStep = 3;
                    return;
                }
            }
            // -1 means the adjustment is not applied.
            cost_up = -1;
            cost_up2 = -1;
            cost_up3 = -1;
            cost_up4 = -1;
            sup_class = -1;
            int cost_sell, cost_comp, cost_gacha_att, cost_gacha_kind, cost_gacha_all;
            // 100 is the neutral rate. The net call may overwrite each value through ref, and each
            // used rate is passed on as its excess over 100. Example: cost_comp of 150 with
            // costKindFlg set gives cost_up = 50. The sell rate is used only when it is above 100.
            cost_sell = 100;
            cost_comp = 100;
            cost_gacha_att = 100;
            cost_gacha_kind = 100;
            cost_gacha_all = 100;
            m_Net.DeckManagerNetGetCompoSellPer(
                ref cost_sell,
                ref cost_comp,
                ref cost_gacha_att,
                ref cost_gacha_kind,
                ref cost_gacha_all
            );
            if( costKindFlg ) {
                cost_up = cost_comp - 100;
            }
            if( costAttrFlg ) {
                cost_up2 = cost_gacha_att - 100;
            }
            if( costUpAllFlg ) {
                cost_up3 = cost_gacha_kind - 100;
            }
            if( cost_sell > 100 ) {
                cost_up4 = cost_sell - 100;
            }
            // Set only when uniItemFlg is on without costUpAllFlg: 2 after limit break, 1 if some
            // card had potential param 6 of 16, and 0 otherwise. In all other cases it stays -1.
            if( uniItemFlg && !costUpAllFlg ) {
                if( limitBreakFlg ) {
                    sup_class = 2;
                }
                else if( uniPotFlg ) {
                    sup_class = 1;
                }
                else {
                    sup_class = 0;
                }
            }
            DeckManagerDisp2dMainSetCompoDialog( cost_up, cost_up2, cost_up3, cost_up4, sup_class );
            m_Sound.DeckManagerSoundSetSeDecide();
            m_CompoWarningStep = -1;
        }
        
        /// <summary>
        /// Per-frame update of the slot list: scrolling, slot positions, hover and touch detection,
        /// effects and texture loading, then the action for the touch type from ChkCardTouch. While
        /// a dialog is open, scrolling and card clicks are frozen, but positions are still set.
        /// </summary>
        private void DeckManagerDisp2dMainContDispCompoList() {
            int check_card1 = -1;
            int check_card2 = -1;
            int check_card3 = -1;
            int touch_state;
            int dispx;
            int dispz;
            // Height of the whole list; the scroll range is this value minus DECK_LIST_HEIGHT.
            const int MAX_POSZ = 80 * 12;
            bool check_box_wk = false;
            // One position per slot. Row 0 is the base card, followed by three rows of four slots,
            // 160 apart horizontally and 236 apart vertically. COMP_LIST_MAX_NUM must not exceed
            // these 13 rows.
            int[ , ] dispListPos = new int [ , ] {
                { 64, 4 },
                { 4, 257 },
                { 164, 257 },
                { 324, 257 },
                { 484, 257 },
                { 4, 493 },
                { 164, 493 },
                { 324, 493 },
                { 484, 493 },
                { 4, 729 },
                { 164, 729 },
                { 324, 729 },
                { 484, 729 }
            };
            
            // Counts down the frames after a drag during which card clicks stay blocked.
            if( m_CardListDragAfterRest1 > 0 ) {
                m_CardListDragAfterRest1--;
            }
            if( m_DialogFlg ) {
            }
            else {
                // The scroll bar fraction is read first, then ChkDispCompoListScroll adds drag and
                // inertia on top. Example: a fraction of 0.5 puts the list halfway through its
                // scroll range.
                m_CompoMainDispPosY = ( int )( m_Scr2.GetScrollIndexPer() * ( MAX_POSZ - DECK_LIST_HEIGHT ) );
                DeckManagerDisp2dMainChkDispCompoListScroll();
                
                // Clamping at either end stops the inertia and pins the scroll bar to 0 or 1.
                if( m_CompoMainDispPosY < 0 ) {
                    m_CompoMainDispPosY = 0;
                    m_DeckListDispSpeed = 0;
                    m_Scr2.SetScrollIndexPer( 0.0f );
                }
                if( m_CompoMainDispPosY > MAX_POSZ - DECK_LIST_HEIGHT ) {
                    m_CompoMainDispPosY = MAX_POSZ - DECK_LIST_HEIGHT;
                    m_DeckListDispSpeed = 0;
                    m_Scr2.SetScrollIndexPer( 1.0f );
                }
                // While inertia moves the list, the scroll bar is updated to follow the position.
                if( m_DeckListDispSpeed != 0 ) {
                    m_Scr2.SetScrollIndexPer( ( float )m_CompoMainDispPosY / ( float )( MAX_POSZ - DECK_LIST_HEIGHT ) );
                }
            }
            for( int i = 0; i < COMP_LIST_MAX_NUM; i++ ) {
                // The flash part and the card share the scrolled position: the slot's y minus
                // m_CompoMainDispPosY.
                m_FlashUI.SetPos( m_CardParts[ i ], dispListPos[ i, 0 ], dispListPos[ i, 1 ] - m_CompoMainDispPosY );
                dispx = dispListPos[ i, 0 ];
                dispz = dispListPos[ i, 1 ] - m_CompoMainDispPosY;
                m_ComCard.ComDisp2dCardSetPos( i, dispx, dispz );
                // Clicks count only when no drag is active, the post-drag block has run out and
                // input is allowed for the slot. If several slots hit, the last one wins.
                if( m_CardListDragYCnt == 0 && m_CardListDragAfterRest1 == 0 && DeckManagerDisp2dMainChkDeckListInputFlg( i ) ) {
                    if( !m_DialogFlg ) {
                        if( m_ComCard.ComDisp2dCardChkClick1( i ) == enHitState.eHIT_RANGE ) {
                            check_card1 = ( int )i;
                        }
                        if( m_ComCard.ComDisp2dCardChkClick2( i ) == enHitState.eHIT_TOUCH ) {
                            check_card2 = ( int )i;
                        }
                    }
                }
                if( m_CompoCardNo[ i ] >= 0 ) {
                    if( m_CompoCardNo[ i ] >= 0 ) {
                        m_ComCard.ComDisp2dCardSetDispUnitPower( i, ComDisp2dCard.eCardParamType.eTOTAL );
                    }
                }
                m_ComCard.ComDisp2dCardSetDispFlg( i, true );
                // Every slot gets effect 1, and the hovered slot also gets the second effect
                // unless m_EndReq is set.
                m_ComCard.ComDisp2dCardSetEffSelect( i, ( 0 | 1 ), true );
                if( !m_EndReq && check_card1 == i ) {
                    m_ComCard.ComDisp2dCardSetEffSelect( i, ( 0 | 2097152 ), true );
                }
            }
            // Any card whose update returns false marks textures as still loading; the flag is not
            // cleared here.
            for( int i = 0; i < m_CardDispMaxNum; i++ ) {
                if( !m_ComCard.ComDisp2dCardContDispUpdate( i ) ) {
                    m_CardTexReadNow = true;
                }
            }
            if( DeckManagerDisp2dMainChkTouchInput( 1 ) ) {
                touch_state = DeckManagerDisp2dMainChkCardTouch(
                    ref check_card3,  // out
                    ref check_box_wk, // out
                    check_card2       // in
                );
                // A single tap on an occupied added-card slot asks whether to remove that card. A
                // tap on the base slot or on an empty slot ends the list with that slot selected.
                if( touch_state == 1 ) {
                    if( check_card3 > 0 && m_CompoCardNo[ check_card3 ] >= 0 ) {
                        m_CompoMainSelectNo = check_card3;
                        DeckManagerDisp2dMainSetCommonDialog( DeckManagerDisp2dMain.eComDialogType.eCOMPO_ADD_CARD_CANCEL );
                        m_Sound.DeckManagerSoundSetSeWarning();
                    }
                    else {
                        m_CompoMainSelectNo = check_card3;
                        m_CompoListEndReq = true;
                        m_Sound.DeckManagerSoundSetSeDecide();
                    }
                }
                else if( touch_state == 2 || touch_state == 3 ) {
                    // A double tap (2) or long press (3) on an occupied slot ends the list and
                    // requests the status view for that card; empty slots ignore it.
                    if( m_CompoCardNo[ check_card3 ] >= 0 ) {
                        m_CardStatusCardNo = m_CompoCardNo[ check_card3 ];
                        m_CompoListEndReq = true;
                        m_CardStatusReq = true;
                        m_Sound.DeckManagerSoundSetSeMenuOn();
                    }
                }
            }
        }
        
        /// <summary>
        /// Applies finger drag and release inertia to m_CompoMainDispPosY. The position at the
        /// start of the call is saved so the drag speed can be measured as a difference.
        /// </summary>
        private void DeckManagerDisp2dMainChkDispCompoListScroll() {
            bool insideFlg;
            short insideXPos;
            short insideYPos;
            const int deckListScrollSp = CARD_LIST_SCROLL_SP;
            
            m_DeckListDispPosOldY = m_CompoMainDispPosY;
            if( DeckManagerDisp2dMainChkDeckListInputFlg( -1 ) ) {
                insideFlg = Common.GetDragEdPos2d( out insideXPos, out insideYPos );
                // Only drags left of x 645 scroll the list. The first drag frame only stores y, so
                // a stale m_CardListDragY from an earlier drag never causes a jump.
                if( insideFlg && insideXPos < 645 ) {
                    m_CardListDragYCnt++;
                    if( m_CardListDragYCnt > 1 ) {
                        // Moving the finger up increases the position. CARD_LIST_SCROLL_SP is
                        // divided by 100, so at 100 a move of 20 pixels scrolls 20.
                        m_CompoMainDispPosY += ( m_CardListDragY - insideYPos ) * deckListScrollSp / 100;
                        m_DeckListDispSpeed = m_CompoMainDispPosY - m_DeckListDispPosOldY;
                    }
                    m_CardListDragY = insideYPos;
                }
                else {
                    // On release after a drag, clicks are blocked for 3 frames and 9 inertia
                    // frames begin.
                    if( m_CardListDragYCnt > 0 ) {
                        m_CardListDragAfterRest1 = 3;
                        m_CardListDragAfterRest2 = 9;
                    }
                    if( m_CardListDragAfterRest2 > 0 ) {
                        // Integer division makes the decay close to linear, and the last step
                        // divides by 1, which sets the speed to 0. Example: a speed of 18 becomes
                        // 16, 14, 12 and so on down to 0 over nine frames, moving the list 72 in
                        // total.
                        m_DeckListDispSpeed = m_DeckListDispSpeed - ( m_DeckListDispSpeed / m_CardListDragAfterRest2 );
                        m_CompoMainDispPosY += m_DeckListDispSpeed;
                        m_CardListDragAfterRest2--;
                    }
                    m_CardListDragYCnt = 0;
                }
            }
        }
        
        /// <summary>
        /// Shows the base card's texts: the order or assist name with its effect line, and the
        /// potential name with its effect line. With no base card, all four messages are hidden.
        /// </summary>
        private void DeckManagerDisp2dMainSetDispCompoOrderStatusDisp() {
            if( m_CompoCardNo[ 0 ] < 0 ) {
                DeckManagerDisp2dMainSetDispCompoOrderStatusClear();
                return;
            }
            Owner2Card owner = ComUser.ComUserGetComOwner2Card( m_CompoCardNo[ 0 ] ).ComOwner2CardGetCardParam();
            int num1;
            int num2;
            int num3;
            int num4;
            int num5;
            int num6;
            int category1;
            int category2;
            Param2Pot param4;
            Param2Order param2;
            Param2Assist param6;
            
            category1 = owner.GetParam( 2 );
            category2 = owner.GetParam( 4 );
            num6 = owner.GetParam( 6 );
            // The order (param 2) takes priority over the assist (param 6). The assist level from
            // param 7 is added to the name only when its program-open flag is set.
            if( category1 > 0 || num6 > 0 ) {
                if( category1 > 0 ) {
                    m_Message[ 0 ].SetMessage( ComGame.GetOrderName( category1, owner.GetParam( 3 ) ), 494, 145 );
                }
                else {
                    if( Common.GetProgOpenNo( Common.PROG_OPEN_ASSIST_LEVEL_VISIBLE ) ) {
                        m_Message[ 0 ].SetMessage( ComGame.GetAssistName( num6, owner.GetParam( 7 ) ), 494, 145 );
                    }
                    else {
                        m_Message[ 0 ].SetMessage( ComGame.GetAssistName( num6 ), 494, 145 );
                    }
                }
                m_Message[ 0 ].SetDispSize( 20 );
                m_Message[ 0 ].SetMsgColor( 62, 39, 11, 255 );
                m_Message[ 0 ].SetMsgAnchor( TextAnchor.MiddleCenter );
                m_Message[ 0 ].SetDrawFlag( true );
                if( category1 > 0 ) {
                    param2 = Param2Common.Param2CommonGetParamOrder( owner.GetParam( 2 ) );
                    num1 = owner.GetParam( 3 );
                    // Values come from columns 9, 19 and 29 offset by the level, so level 2 reads
                    // 11, 21 and 31. The message number is the category plus a fixed base plus 10,
                    // so order category 3 gives 6013. The first format argument is 0.
                    num2 = param2.GetParam( 9 + num1 );
                    num3 = param2.GetParam( 19 + num1 );
                    num4 = param2.GetParam( 29 + num1 );
                    m_Message[ 1 ].SetMessage( ( MsgEnumData.eMsgNum )(( 6000 + category1 ) + 10), 240, 166, new object[]{ 0, num2, num3, num4 } );
                }
                else {
                    param6 = Param2Common.Param2CommonGetParamAssist( owner.GetParam( 6 ) );
                    num1 = owner.GetParam( 7 );
                    num2 = param6.GetParam( 9 + num1 );
                    num3 = param6.GetParam( 19 + num1 );
                    num4 = param6.GetParam( 29 + num1 );
                    m_Message[ 1 ].SetMessage( ( MsgEnumData.eMsgNum )(( 7332 + num6 ) + 10), 240, 166, new object[]{ 0, num2, num3, num4 } );
                }
                m_Message[ 1 ].SetDrawFlag( true );
            }
            else {
                m_Message[ 0 ].SetDrawFlag( false );
                m_Message[ 1 ].SetDrawFlag( false );
            }
            if( category2 > 0 ) {
                m_Message[ 6 ].SetMessage( ComGame.GetPotentialName( category2, owner.GetParam( 5 ) ), 494, 52 );
                m_Message[ 6 ].SetDispSize( 20 );
                m_Message[ 6 ].SetMsgColor( 62, 39, 11, 255 );
                m_Message[ 6 ].SetMsgAnchor( TextAnchor.MiddleCenter );
                m_Message[ 6 ].SetDrawFlag( true );
                param4 = Param2Common.Param2CommonGetParamPot( owner.GetParam( 4 ) );
                num1 = owner.GetParam( 5 );
                // Four values from columns 9, 19, 29 and 39, offset by the level in param 5.
                num2 = param4.GetParam( 9 + num1 );
                num3 = param4.GetParam( 19 + num1 );
                num4 = param4.GetParam( 29 + num1 );
                num5 = param4.GetParam( 39 + num1 );
                m_Message[ 7 ].SetMessage( ( MsgEnumData.eMsgNum )(( 6810 + category2 ) + 10), 240, 71, new object[]{ num2, num3, num4, num5 } );
                m_Message[ 7 ].SetDrawFlag( true );
            }
            else {
                m_Message[ 6 ].SetDrawFlag( false );
                m_Message[ 7 ].SetDrawFlag( false );
            }
        }
        
        /// <summary>
        /// Hides the four messages that the status display uses.
        /// </summary>
        private void DeckManagerDisp2dMainSetDispCompoOrderStatusClear() {
            m_Message[ 0 ].SetDrawFlag( false );
            m_Message[ 1 ].SetDrawFlag( false );
            m_Message[ 6 ].SetDrawFlag( false );
            m_Message[ 7 ].SetDrawFlag( false );
        }
        
        /// <summary>
        /// Moves the four status messages with the scroll each frame, using fixed y values minus
        /// m_CompoMainDispPosY.
        /// </summary>
        private void DeckManagerDisp2dMainContDispCompoOrderStatus() {
            m_Message[ 0 ].SetMsgPos( 494, 146 - m_CompoMainDispPosY );
            m_Message[ 1 ].SetMsgPos( 240, 170 - m_CompoMainDispPosY );
            m_Message[ 6 ].SetMsgPos( 494, 50 - m_CompoMainDispPosY );
            m_Message[ 7 ].SetMsgPos( 240, 76 - m_CompoMainDispPosY );
        }
        
        /// <summary>
        /// Moves each checked card into the first empty added-card slot, in ascending card index
        /// order, and clears its check. A checked card with no free slot is unchecked without being
        /// added.
        /// </summary>
        private void DeckManagerDisp2dMainSetCompoAddCheckCard() {
            for( int i = 0; i < ComUser.OWNER_CARD_MAX; i++ ) {
                if( m_CardListChkStat[ i ] == DeckManagerDisp2dMain.eCardChkStat.eCHECK ) {
                    for( int j = 1; j < COMP_LIST_MAX_NUM; j++ ) {
                        if( m_CompoCardNo[ j ] < 0 ) {
                            DeckManagerDisp2dMainSetCompoCardNo( j, i );
                            break;
                        }
                    }
                    m_CardListChkStat[ i ] = DeckManagerDisp2dMain.eCardChkStat.eNONE;
                }
            }
        }
        
        /// <summary>
        /// Returns true when checked cards plus filled added-card slots reach COMP_LIST_MAX_NUM -
        /// 1, the number of slots after the base, so no further card fits.
        /// </summary>
        private bool DeckManagerDisp2dMainChkCompoAddMaxNum() {
            int wk = 0;
            
            for( int i = 0; i < ComUser.OWNER_CARD_MAX; i++ ) {
                if( m_CardListChkStat[ i ] == DeckManagerDisp2dMain.eCardChkStat.eCHECK ) {
                    wk++;
                }
            }
            for( int i = 1; i < COMP_LIST_MAX_NUM; i++ ) {
                if( m_CompoCardNo[ i ] >= 0 ) {
                    wk++;
                }
            }
            if( wk >= ( COMP_LIST_MAX_NUM - 1 ) ) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Classifies touches on a slot across calls and writes the slot to touch_card3. It returns
        /// 0 for nothing yet, 1 for a single tap, 2 for a double tap and 3 for a long press.
        /// touch_card2 is the slot touched in this call, or -1. check_box is stored when tracking
        /// starts and written back with the result. The state is kept in m_TouchCardNo and the
        /// counters, which count calls, so timing depends on one call per frame.
        /// </summary>
        private int DeckManagerDisp2dMainChkCardTouch( ref int touch_card3, ref bool check_box, int touch_card2 ) {
            touch_card3 = -1;
            // Counts consecutive calls with the screen held; a value of 1 marks the start of a new
            // touch.
            if( Common.ChkTouch( false ) ) {
                m_CntTouchScreen++;
            }
            else {
                m_CntTouchScreen = 0;
            }
            if( touch_card2 >= 0 ) {
                if( m_TouchCardNo == touch_card2 ) {
                    // Any call without a touched slot clears m_CntTouchCard1 to -1, so a value
                    // above 0 means the touch has not been released. It starts at 1, so the long
                    // press fires on the eleventh further call with the same slot.
                    if( m_CntTouchCard1 > 0 ) {
                        m_CntTouchCard1++;
                        if( m_CntTouchCard1 >= 12 ) {
                            touch_card3 = m_TouchCardNo;
                            m_TouchCardNo = -1;
                            m_CntTouchCard1 = -1;
                            m_CntTouchCard2 = -1;
                            check_box = m_TouchCheckBoxFlg;
                            return 3;
                        }
                    }
                    else {
                        // The tracked card is touched again after m_CntTouchCard1 was cleared,
                        // meaning it was released and touched again before the countdown ended.
                        touch_card3 = m_TouchCardNo;
                        m_TouchCardNo = -1;
                        m_CntTouchCard1 = -1;
                        m_CntTouchCard2 = -1;
                        check_box = m_TouchCheckBoxFlg;
                        return 2;
                    }
                }
                else {
                    // Tracking starts only on the first frame of a new touch, with a countdown of
                    // 6 calls for the tap decision.
                    if( m_CntTouchScreen == 1 ) {
                        m_TouchCardNo = touch_card2;
                        m_CntTouchCard1 = 1;
                        m_CntTouchCard2 = 6;
                        m_TouchCheckBoxFlg = check_box;
                    }
                }
            }
            else {
                m_CntTouchCard1 = -1;
                // Once the card is released, the countdown runs. A drag cancels tracking. When the
                // countdown reaches 0, a tap is reported only if the screen is no longer held;
                // otherwise the touch is dropped.
                if( m_CntTouchCard2 > 0 ) {
                    m_CntTouchCard2--;
                    if( m_CardListDragYCnt > 0 ) {
                        m_CntTouchCard1 = -1;
                        m_CntTouchCard2 = -1;
                        m_TouchCardNo = -1;
                    }
                    else if( m_CntTouchCard2 == 0 ) {
                        m_CntTouchCard1 = -1;
                        m_CntTouchCard2 = -1;
                        if( m_CntTouchScreen > 0 ) {
                            m_TouchCardNo = -1;
                        }
                        else {
                            touch_card3 = m_TouchCardNo;
                            m_TouchCardNo = -1;
                            check_box = m_TouchCheckBoxFlg;
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }
    }
}
