/*
 * Builds and maintains the deck-building screen's deck list and card-combination list. The deck is
 * held as owner-card numbers in m_DeckCardNo, with unique ids in m_DeckCardId. Every edit goes
 * through DeckManagerDisp2dMainSetDeckCard, and DeckManagerDisp2dMainChkDeckCard then repairs the
 * leader slot and recomputes the cost, power, unit-count, TANK and V2 summaries. Auto-build
 * empties every unlocked slot, greedily fills the main and then the sub slots within the remaining
 * cost, and may move an order-capable card into the leader slot. It then redisplays, rechecks and
 * opens a result dialog. The combination list is driven once per frame: its setup runs when
 * m_CntDispType is 1, and each later frame recounts the material cards, recomputes the DeckToken
 * cost and handles the exit requests.
 */
using UnityEngine;

//! @addtogroup common
//! @{

namespace nsCommon {
    public partial class DeckManagerDisp2dMain {
        #region デッキ編成メイン

        //! デッキ編成メイン・デッキリスト表示設定
        private void DeckManagerDisp2dMainSetDispDeckList() {
            Owner2Card card;

            // All slots are hidden before any is rebuilt, so a slot that fails to initialise stays
            // hidden rather than showing an old card.
            for (int i = 0; i < m_CardDispMaxNum; i++) {
                m_ComCard.ComDisp2dCardSetDispFlg(i, false);
            }

            // Each slot is visible afterwards: a filled slot shows its card at the eSIZE1 size,
            // and an empty slot (number below 0) shows an eSECRET placeholder with no card data.
            for (int i = 0; i < m_CardDispMaxNum; i++) {
                if (m_DeckCardNo[i] >= 0) {
                    card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[i]).ComOwner2CardGetCardParam();
                    // The buffer number returned for the character texture is stored per slot in
                    // m_CardBufNo, so that slot's texture can be found later.
                    m_CardBufNo[i] = m_ComCard.ComDisp2dCardInitCharaTex(i, card.GetParam(Owner2Card.CHARA_NO));
                    m_ComCard.ComDisp2dCardInitDispStart(i, card, ComDisp2dCard.eCardSize.eSIZE1);
                    m_ComCard.ComDisp2dCardSetPri(i, 95);
                    m_ComCard.ComDisp2dCardSetDispFlg(i, true);
                }
                else {
                    // The placeholder gets the same priority of 95 as real cards, so filled and
                    // empty slots draw on the same layer.
                    m_ComCard.ComDisp2dCardInitDispStart(i, null, ComDisp2dCard.eCardSize.eSECRET);
                    m_ComCard.ComDisp2dCardSetPri(i, 95);
                    m_ComCard.ComDisp2dCardSetDispFlg(i, true);
                }
            }
        }

        //! デッキ編成メイン・デッキリストクリア表示設定
        private void DeckManagerDisp2dMainSetDispClearDeckList() {
            // Only visibility changes here; m_DeckCardNo keeps its contents, so
            // DeckManagerDisp2dMainSetDispDeckList can show the same deck again.
            for (int i = 0; i < m_CardDispMaxNum; i++) {
                m_ComCard.ComDisp2dCardSetDispFlg(i, false);
            }
        }

        //! デッキ編成メイン・デッキリスト表示スクロール判定
        private void DeckManagerDisp2dMainChkDispDeckScroll() {
            short x, y;
            int dragY;
            // While a scroll speed is set, each call only advances the position by it and returns,
            // so a drag is not read again until the speed is cleared.
            if (m_DeckListDispSpeed != 0) {
                m_DeckListDispPosY += m_DeckListDispSpeed;
                return;
            }
            // When the position differs from m_DeckListDispPosOldY and no speed is set, a speed is
            // chosen by the sign of the difference: DECK_LIST_SCROLL_SP when the position is above
            // the old one, -40 when it is below.
            if (m_DeckListDispPosY > m_DeckListDispPosOldY) {
                m_DeckListDispSpeed = DECK_LIST_SCROLL_SP;
                return;
            }
            if (m_DeckListDispPosY < m_DeckListDispPosOldY) {
                m_DeckListDispSpeed = -40;
                return;
            }
            // Touch scrolling is read only while deck-list input is enabled; the -1 argument is
            // passed on as given.
            if (!DeckManagerDisp2dMainChkDeckListInputFlg(-1)) {
                return;
            }

            // A drag counts only while it ends at an x below 645; any other frame takes the else
            // branch, which stops the scroll and resets the drag counter.
            if (Common.GetDragEdPos2d(out x, out y) && x < 645) {
                m_CardListDragYCnt++;
                // The first three consecutive drag frames only record y. From the fourth frame on,
                // the change from the last y can start a scroll, which filters out short taps.
                if (m_CardListDragYCnt > 3) {
                    // The difference is previous y minus current y. For example, 200 then 195
                    // gives 5, which is at least 3, so the speed becomes DECK_LIST_SCROLL_SP; 195
                    // then 200 gives -5, so it becomes -40. A change between -2 and 2 leaves the
                    // speed unchanged.
                    dragY = m_CardListDragY - y;
                    if (dragY >= 3) {
                        m_DeckListDispSpeed = DECK_LIST_SCROLL_SP;
                    }
                    else if (dragY <= -3) {
                        m_DeckListDispSpeed = -40;
                    }
                }
                // The current y is stored on every drag frame, so each comparison is against the
                // frame just before it, not against where the drag started.
                m_CardListDragY = y;
            }
            else {
                m_DeckListDispSpeed = 0;
                m_CardListDragYCnt = 0;
            }
        }

        //! デッキ編成メイン・デッキ対象カード設定
        //! @param cardNo : プレイヤー所持カードからのカード番号
        //! @param deckPos : デッキ位置
        //! @param saveReq : セーブ発行フラグ
        private void DeckManagerDisp2dMainSetDeckCard(int cardNo, int deckPos, bool saveReq) {

            // Writing the number a slot already holds does nothing at all, not even a save
            // request, so callers can set slots again without causing extra saves.
            if (m_DeckCardNo[deckPos] != cardNo) {
                m_DeckCardNo[deckPos] = cardNo;
                // A non-negative number is resolved to its unique card id through ComUser. A
                // negative number clears the slot, and both arrays get -1.
                if (cardNo >= 0) {
                    m_DeckCardId[deckPos] = ComUser.ComUserGetCardIdNo(cardNo);
                }
                else {
                    m_DeckCardId[deckPos] = -1;
                    // Clearing the leader slot resets only m_LeaderCardNo; m_LeaderCardId keeps
                    // its value until DeckManagerDisp2dMainSetLeaderCard or
                    // DeckManagerDisp2dMainChkDeckCard updates it.
                    if (deckPos == ComGame.DECK_CARD_LEADER) {
                        m_LeaderCardNo = -1;
                    }
                }
                // During the tutorial the slot changes but no save is requested, whatever saveReq
                // says.
                if (saveReq && (m_TutoFlg == false)) {
                    DeckManagerDisp2dMainSetDeckSaveReq();
                }
            }
        }

        //! デッキ編成メイン・選択カードのデッキ対象カード設定
        //! @param card_no : プレイヤー所持カードからのカード番号
        private void DeckManagerDisp2dMainSetDeckSelectCard(int card_no) {
            int i;

            //! 同一カードチェック
            for (i = 0; i < m_CardDispMaxNum; i++) {
                // A card may sit in only one slot. If the card is already in a different slot,
                // that slot is emptied (with a save request) before the card goes into
                // m_DeckListSelectNo.
                if (m_DeckCardNo[i] == card_no) {
                    if (i != m_DeckListSelectNo) {
                        DeckManagerDisp2dMainSetDeckCard(-1, i, true);
                    } else {
                        // If the card is already in the selected slot, nothing changes, which also
                        // avoids a clear followed by a reassign of the same slot.
                        return;
                    }
                }
            }

            // Example: card 7 in slot 2 and slot 5 selected; slot 2 is cleared, then slot 5 gets
            // card 7, and each step requests its own save.
            DeckManagerDisp2dMainSetDeckCard(card_no, m_DeckListSelectNo, true);
        }

        //! デッキ編成メイン・リーダーカード設定
        //! @param cardNo : プレイヤー所持カードからのカード番号
        private void DeckManagerDisp2dMainSetLeaderCard(int card_no) {
            m_LeaderCardNo = card_no;
            if (card_no >= 0) {
                // The leader is stored both as the owner-card number and as the unique card id
                // read from that owner card; a negative number stores -1 for both.
                m_LeaderCardId = ComUser.ComUserGetComOwner2Card(card_no).ComOwner2CardGetCardId();
            }
            else {
                m_LeaderCardId = -1;
            }
        }

        //! デッキ編成メイン・リーダーカード設定ID使用
        //! @param card_id : カードのユニーク番号
        private void DeckManagerDisp2dMainSetLeaderCardId(long card_id) {
            // Only the id is updated; m_LeaderCardNo is left as it is. Any negative id is stored
            // as -1.
            if (card_id >= 0) {
                m_LeaderCardId = card_id;
            }
            else {
                m_LeaderCardId = -1;                
            }
        }

        //! デッキ編成メイン・デッキ対象カード設定
        //! @param cardId : 2016/1/20 プレイヤー所持カードからのカード番号(呼び出し処理は未使用)
        //! @param deckPos : デッキ位置
        //! @param saveReq : セーブ発行フラグ
        private void DeckManagerDisp2dMainSetDeckCardId(int card_id, int deck_pos, bool save_req) {
            if (card_id >= 0) {
                m_DeckCardNo[deck_pos] = deck_pos;
                m_DeckCardId[deck_pos] = card_id;
            }
            else {
                // A negative id empties the slot in both arrays, and clearing the leader slot also
                // resets m_LeaderCardNo, as DeckManagerDisp2dMainSetDeckCard does.
                m_DeckCardNo[deck_pos] = -1;
                m_DeckCardId[deck_pos] = -1;
                if (deck_pos == ComGame.DECK_CARD_LEADER) {
                    m_LeaderCardNo = -1;
                }
            }
        }

        //! デッキ編成メイン・デッキカード調整
        private void DeckManagerDisp2dMainChkDeckCard() {
            Owner2Card card;
            int i;
            // The previous leader number is kept before m_LeaderCardNo is reset, so the code below
            // can tell when the leader slot has just been filled.
            int oldLeaderNo = m_LeaderCardNo;
            bool saveReq = false;

            //!! リーダーカード調整
            m_LeaderCardNo = -1;
            //!! デッキ先頭スペースあり検索
            if (m_DeckCardNo[ComGame.DECK_CARD_LEADER] < 0) {
                // With the leader slot empty, the first filled main slot in index order is
                // promoted. The empty leader slot itself fails the >= 0 test, so it is never
                // picked.
                for (i = 0; i < ComGame.DECK_CARD_MAIN_NUM; i++) {
                    if (m_DeckCardNo[i] >= 0) {
                        m_LeaderCardNo = m_DeckCardNo[i];
                        DeckManagerDisp2dMainSetLeaderCard(m_LeaderCardNo);
                        // The card is copied into the leader slot before its old slot is cleared;
                        // the reverse order would lose the number. Both calls request a save, and
                        // m_DeckListResetReq asks for the list to be shown again.
                        DeckManagerDisp2dMainSetDeckCard(m_DeckCardNo[i], ComGame.DECK_CARD_LEADER, true);
                        DeckManagerDisp2dMainSetDeckCard(-1, i, true);
                        m_DeckListResetReq = true;
                        break;
                    }
                }
                // i only reaches DECK_CARD_MAIN_NUM when the loop ran without a break, that is,
                // when no main slot holds a card, so the leader is cleared.
                if (i >= ComGame.DECK_CARD_MAIN_NUM) {
                    DeckManagerDisp2dMainSetLeaderCard(-1);
                }
            }
            else {
                // A save is requested only when the leader slot holds a card now but
                // m_LeaderCardNo was negative before this call.
                if ((oldLeaderNo < 0) && (m_DeckCardNo[ComGame.DECK_CARD_LEADER] >= 0)) {
                    saveReq = true;
                }
                m_LeaderCardNo = m_DeckCardNo[ComGame.DECK_CARD_LEADER];
                DeckManagerDisp2dMainSetLeaderCard(m_LeaderCardNo);
            }

            //! デッキ出撃可能判定
            m_DeckListOutFlg = false;
            // m_DeckListOutFlg is set only when there is no leader after the repair above; a deck
            // with any leader leaves it false.
            if (m_LeaderCardNo < 0) {
                m_DeckListOutFlg = true;
            }

            //! デッキトータルコスト
            m_DeckListTotalCost = 0;
            // The total cost sums GetCost(false) over every filled slot below m_CardDispMaxNum,
            // main and sub alike.
            for (i = 0; i < m_CardDispMaxNum; i++) {
                if (m_DeckCardNo[i] >= 0) {
                    card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[i]).ComOwner2CardGetCardParam();
                    m_DeckListTotalCost += card.GetCost(false);
                }
            }

            //! デッキトータルパワー
            m_DeckListTotalPow = 0;
            for (i = 0; i < m_CardDispMaxNum; i++) {
                if (m_DeckCardNo[i] >= 0) {
                    card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[i]).ComOwner2CardGetCardParam();
                    if (i >= ComGame.DECK_CARD_MAIN_NUM) {
                        // Sub slots add only a percentage of their deck parameter, taken from
                        // ComUserGetTrFaciPer for the sub index. For example, parameter 250 at 30
                        // gives 250*30/100 = 75. Integer division drops the fraction, so 99*1/100
                        // adds 0.
                        m_DeckListTotalPow += ((card.GetDeckParam(i) * ComUser.ComUserGetTrFaciPer(i-ComGame.DECK_CARD_MAIN_NUM))/100);
                    }
                    else {
                        // Main slots add their deck parameter for that slot index in full.
                        m_DeckListTotalPow += card.GetDeckParam(i);
                    }
                }
            }

            //! デッキメインユニット数
            m_DeckListMainUnitNum = 0;
            // Only filled slots below DECK_CARD_MAIN_NUM count as main units, the leader slot
            // included if its index is in that range.
            for (i = 0; i < ComGame.DECK_CARD_MAIN_NUM; i++) {
                if (m_DeckCardNo[i] >= 0) {
                    m_DeckListMainUnitNum++;
                }
            }

            //! デッキメインタンク・サブタンク
            m_DeckListMainTankFlg = false;
            m_DeckListSubTankFlg  = false;
            // The main scan starts at DECK_CARD_MAIN_A and leaves i at ComGame.DECK_CARD_MAIN_NUM, so the sub scan
            // continues from there without resetting i.
            for (i = ComGame.DECK_CARD_MAIN_A; i < ComGame.DECK_CARD_MAIN_NUM; i++) {
                if (m_DeckCardNo[i] >= 0) {
                    card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[i]).ComOwner2CardGetCardParam();
                    if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eTANK) {
                        m_DeckListMainTankFlg = true;
                    }
                }
            }
            for (; i < COMP_LIST_MAX_NUM; i++) {
                if (m_DeckCardNo[i] >= 0) {
                    card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[i]).ComOwner2CardGetCardParam();
                    if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eTANK) {
                        m_DeckListSubTankFlg = true;
                    }
                }
            }

            //! #23770 デッキメインV2・サブV2
            m_DeckListMainV2Flg = false;
            m_DeckListSubV2Flg = false;
            // The V2 check repeats the TANK scan: the main loop leaves i at DECK_CARD_MAIN_NUM,
            // and the sub loop continues from there up to COMP_LIST_MAX_NUM.
            for (i = ComGame.DECK_CARD_MAIN_A; i < ComGame.DECK_CARD_MAIN_NUM; i++) {
                if (m_DeckCardNo[i] >= 0) {
                    card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[i]).ComOwner2CardGetCardParam();
                    if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eV2) {
                        m_DeckListMainV2Flg = true;
                    }
                }
            }
            for (; i < COMP_LIST_MAX_NUM; i++) {
                if (m_DeckCardNo[i] >= 0) {
                    card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[i]).ComOwner2CardGetCardParam();
                    if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eV2) {
                        m_DeckListSubV2Flg = true;
                    }
                }
            }

            // The save is deferred to the end, so the newly filled leader is saved once, after all
            // summaries are recomputed.
            if (saveReq) {
                DeckManagerDisp2dMainSetDeckSaveReq();
            }
        }

        //! デッキ編成メイン・デッキオートセット
        private void DeckManagerDisp2dMainSetDeckAuto() {
            Owner2Card card;
            int i, j, maxNo = -1, maxPow = 0, maxCostNo, maxCostPow;
            int oldPow = m_DeckListTotalPow;
            // The cost budget starts at the user's deck cost maximum. In an arena scene, an arena
            // cost limit above 0 replaces it; a limit of 0 or less keeps the user maximum.
            int restCost = ComUser.ComUserGetDeckCostMax();
            if (m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA)
            {
                nsStronghold.ArenaFormatData arenaInfo = nsStronghold.ComArena.GetCurrentArenaInfo();
                if (arenaInfo.GetLimitCost() > 0)
                {
                    restCost = arenaInfo.GetLimitCost();
                }
            }
            // Both counters are indexed directly by the card's ARM value, so any ARM value must be
            // below 15 for the indexing to stay in range.
            int[] mainWeaponCateCount = new int[15];
            int[] subWeaponCateCount = new int[15];
            for (j = 0; j < 15; j++)
            {
                mainWeaponCateCount[j] = 0;
                subWeaponCateCount[j] = 0;
            }
            //! デッキ編成情報バックアップ
            for (i = 0; i < COMP_LIST_MAX_NUM; i++) {
                // The current deck is copied to m_AutoDeckBackup before any slot is changed, so
                // the previous deck stays available.
                m_AutoDeckBackup[i] = m_DeckCardNo[i];
            }

            bool[] deckStatusRock = new bool[COMP_LIST_MAX_NUM];
            //!固定フラグをチェック
            for (i = 0; i < COMP_LIST_MAX_NUM; i++) {
                deckStatusRock[i] = false;
                // Lock flags are honoured only when m_DispType is eDECK_AUTO. In any other display
                // type every slot counts as unlocked and is emptied below.
                if (m_DispType == eDispType.eDECK_AUTO) {
                    if (m_DeckCardNo[i] >= 0) {
                        deckStatusRock[i] = m_DeckAutoRockFlg[i];
                    }
                    else {
                        // A lock on an empty slot is cleared, because there is no card to keep
                        // there.
                        m_DeckAutoRockFlg[i] = false;
                    }
                }
            }
            
            //! オート対象数確認
            int restMainNum = ComGame.DECK_CARD_MAIN_NUM;
            bool autoMainTankFlg = false;
            bool autoSubTankFlg = false;
            bool autoMainV2Flg = false;
            bool autoSubV2Flg = false;
            
            // Locked cards are kept and charged against the budget and the per-type limits; every
            // other slot is emptied without a save, so the greedy passes start from the locked
            // cards only.
            for (i = 0; i < COMP_LIST_MAX_NUM; i++) {
                if (deckStatusRock[i]) {
                    
                    card = ComUser.ComUserGetOwner2Card(m_DeckCardNo[i]);
                    restCost -= card.GetCost(false);
                    
                    if (i < ComGame.DECK_CARD_MAIN_NUM) {
                        // restMainNum counts the main slots still to be filled; if all of them are
                        // locked it reaches 0 and the main pass is skipped.
                        restMainNum--;
                        if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eTANK) {
                            autoMainTankFlg = true;
                        }
                        if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eV2) {
                            autoMainV2Flg = true;
                        }
                        //! 機体タイプのカウント
                        mainWeaponCateCount[card.GetParam(Owner2Card.ARM)]++;
                    }
                    else
                    {
                        if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eTANK) {
                            autoSubTankFlg = true;
                        }
                        if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eV2) {
                            autoSubV2Flg = true;
                        }
                        //! 機体タイプのカウント
                        subWeaponCateCount[card.GetParam(Owner2Card.ARM)]++;
                    }
                }
                else {
                    DeckManagerDisp2dMainSetDeckCard(-1, i, false);
                }
            }

            //! メインの残り確認
            if (restMainNum > 0) {
                //! メインの決定 選択中のモノは確定させ残りにX.Y.Z.XY.XZ.YZ.XYZをあてはめていく
                for (i = 0; i < ComGame.DECK_CARD_MAIN_NUM; i++) {
                    // Filling stops as soon as the budget is used up, leaving any later main slots
                    // empty.
                    if (restCost <= 0) {
                        break;
                    }
                    if (deckStatusRock[i] == false) {
                        maxNo = -1;
                        maxPow = 0;
                        //! 最大コストのキャラを検索
                        for (j = 0; j < ComUser.ComUserGetCardNum(); j++) {
                            bool getChkDup = false;
                            for (int k = 0; k < COMP_LIST_MAX_NUM; k++) {
                                // Unlocked slots after i were emptied above, so a match here means
                                // the card is locked somewhere or was placed earlier in this pass,
                                // and it is skipped.
                                if (m_DeckCardNo[k] == j) {
                                    //! 既に確定部隊にいないかチェック
                                    if (k <= i || deckStatusRock[k])
                                    {
                                        getChkDup = true;
                                        break;
                                    }
                                }
                            }
                            if (getChkDup == true) {
                                continue;
                            }
                            card = ComUser.ComUserGetOwner2Card(j);
                            // Cards that cost more than the remaining budget are skipped, so the
                            // total cost never goes over the starting budget.
                            if (card.GetCost(false) > restCost) {
                                continue;
                            }
                            // A main line holds at most one TANK and at most one V2. PUBLIC and
                            // SUPPORT types are never picked for main slots, and cards marked for
                            // sale are never picked at all.
                            if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eTANK && autoMainTankFlg ==true) {
                                continue;
                            }
                            if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eV2 && autoMainV2Flg == true) {
                                continue;
                            }
                            //! 編成できない兵種（一覧で使用不可表示）は選出しない
                            if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.ePUBLIC)
                            {
                                continue;
                            }
                            //! エンジニア、援護ドロイドも選出しない
                            if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eSUPPORTER)
                            {
                                continue;
                            }
                            //売却中のカードは弾く
                            if (m_CardList.DeckManagerDisp2dCardListGetCardSell(j))
                            {
                                // Cards that DeckManagerDisp2dCardListGetCardSell reports for
                                // index j are skipped.
                                continue;
                            }
                            if (m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA)
                            {
                                nsStronghold.ArenaFormatData aiData = nsStronghold.ComArena.GetCurrentArenaInfo();
                                // DeckManagerDisp2dMainCheckDeckAutoArena applies the arena's
                                // permission, character, gender and head-count rules against the
                                // deck as it stands at this point.
                                if (DeckManagerDisp2dMainCheckDeckAutoArena(card))
                                {
                                    //使用不可のカード
                                    continue;
                                }

                                //! 機体構成ヶ所制限
                                if (aiData.GetLimitArm_Num() > 0 && aiData.GetLimitArm(card.GetParam(Owner2Card.ARM)) && mainWeaponCateCount[card.GetParam(Owner2Card.ARM)] >= aiData.GetLimitArm_Num() && aiData.GetLimitArm(card.GetParam(Owner2Card.ARM)))
                                {
                                    // With an arm-count limit above 0 and this arm type limited,
                                    // the card is skipped once the main slots already hold that
                                    // many cards of its type.
                                    continue;
                                }

                                //! メインの機体同一禁止判定
                                if (aiData.GetArmMainSingle() && mainWeaponCateCount[card.GetParam(Owner2Card.ARM)] > 0) {
                                    // When the arena forbids repeated types in the main line, a
                                    // type already counted in the main slots is skipped.
                                    continue;
                                }

                                //! メイン機体制限を超えていないか判定
                                if (aiData.GetMainLimit() >= 0)
                                {
                                    // The main slots are recounted for each candidate; once the
                                    // filled count reaches GetMainLimit, getChkDup is reused to
                                    // reject the card. A negative limit turns this check off.
                                    int _tCount = 0;
                                    for (int m_ChkC = 0; m_ChkC < ComGame.DECK_CARD_MAIN_NUM; m_ChkC++)
                                    {
                                        if (m_DeckCardNo[m_ChkC] >= 0)
                                        {
                                            _tCount++;
                                            if (_tCount >= aiData.GetMainLimit())
                                            {
                                                getChkDup = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (getChkDup)
                                    {
                                        continue;
                                    }
                                }
                            }
                            // The card with the highest GetTotalPower wins. The comparison is
                            // strict and starts from 0, so a card with total power of 0 or less is
                            // never chosen, and of two equal cards the lower owner-card number is
                            // kept.
                            if (maxPow < card.GetTotalPower()) {
                                maxNo = j;
                                maxPow = card.GetTotalPower();
                            }
                        }
                        // When no card passes the filters, maxNo stays -1 and the slot stays
                        // empty. A placed card is charged to the budget and updates the TANK, V2
                        // and type counters that the next slots are checked against.
                        if (maxNo >= 0) {
                            DeckManagerDisp2dMainSetDeckCard(maxNo, i, false);
                            restCost -= ComUser.ComUserGetOwner2Card(maxNo).GetCost(false);
                            if (ComUser.ComUserGetOwner2Card(maxNo).GetParam(Owner2Card.ARM) == (int)eUnitArm.eTANK)
                            {
                                autoMainTankFlg = true;
                            }
                            if (ComUser.ComUserGetOwner2Card(maxNo).GetParam(Owner2Card.ARM) == (int)eUnitArm.eV2)
                            {
                                autoMainV2Flg = true;
                            }
                            //! 機体タイプのカウント
                            mainWeaponCateCount[ComUser.ComUserGetOwner2Card(maxNo).GetParam(Owner2Card.ARM)]++;
                        }
                    }
                }
            }

            // Sub slots are filled only while budget remains after the main pass.
            if (restCost > 0) {
                // One flag per sub formation marks whether this run has already placed a card
                // there, so each formation receives at most one automatic card.
                bool[] subCardFormationUse = new bool[ComGame.DECK_CARD_SUB_NUM];
                //!サブフォーメーションの残り用
                for (i = 0; i < ComGame.DECK_CARD_SUB_NUM; i++) {
                    subCardFormationUse[i] = false;
                }

                //! サブ機体の決定 同様に選択中のモノは確定させにX.Y.Z.XY.XZ.YZ.XYZをあてはめていく
                for (i = ComGame.DECK_CARD_MAIN_NUM; i < COMP_LIST_MAX_NUM; i++) {
                    // Each outer pass places at most one card, into whichever open formation gives
                    // the best value; the pass index i is not the slot that gets filled.
                    maxCostNo = -1;
                    maxCostPow = 0;
                    maxNo = -1;
                    //! サブの各ゲージ毎に最大値の機体を検索
                    for (j = 0; j < ComUser.ComUserGetCardNum(); j++) {
                        bool getChkDup = false;
                        // Unlike the main pass, any slot holding the card excludes it, because
                        // every slot still filled is either locked or was placed in this run.
                        for (int k = 0; k < COMP_LIST_MAX_NUM; k++) {
                            if (m_DeckCardNo[k] == j) {
                                //! 既に確定部隊にいないかチェック
                                getChkDup = true;
                                break;
                            }
                        }
                        if (getChkDup == true) {
                            continue;
                        }
                        card = ComUser.ComUserGetOwner2Card(j);
                        if (card.GetCost(false) > restCost) {
                            continue;
                        }
                        // Unlike the main pass, SUPPORTER cards are not excluded here.
                        if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eTANK && autoSubTankFlg == true)
                        {
                            continue;
                        }
                        if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eV2 && autoSubV2Flg == true)
                        {
                            continue;
                        }
                        //! 編成できない兵種（一覧で使用不可表示）は選出しない
                        if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.ePUBLIC)
                        {
                            continue;
                        }
                        //売却中のカードは弾く
                        if (m_CardList.DeckManagerDisp2dCardListGetCardSell(j))
                        {
                            continue;
                        }

                        if (m_SceneType == DeckManagerScene.eSceneType.eDECK_ARENA)
                        {
                            nsStronghold.ArenaFormatData aiData = nsStronghold.ComArena.GetCurrentArenaInfo();
                            if (DeckManagerDisp2dMainCheckDeckAutoArena(card))
                            {
                                //使用不可のカード
                                continue;
                            }
                            
                            //! 機体構成ヶ所制限
                            if (aiData.GetLimitArm_Num() > 0 && aiData.GetLimitArm(card.GetParam(Owner2Card.ARM)) && (mainWeaponCateCount[card.GetParam(Owner2Card.ARM)] + subWeaponCateCount[card.GetParam(Owner2Card.ARM)]) >= aiData.GetLimitArm_Num())
                            {
                                // For sub slots, the arm-count limit is checked against main and
                                // sub cards of the same type together.
                                continue;
                            }
                            //! サブの機体同一禁止判定
                            if (aiData.GetArmSubSingle() && subWeaponCateCount[card.GetParam(Owner2Card.ARM)] > 0) {
                                continue;
                            }

                            //! サブ機体制限を超えていないか判定
                            if (aiData.GetSubLimit() >= 0)
                            {
                                int _tCount = 0;
                                for (int m_ChkC = ComGame.DECK_CARD_MAIN_NUM; m_ChkC < COMP_LIST_MAX_NUM; m_ChkC++)
                                {
                                    if (m_DeckCardNo[m_ChkC] >= 0)
                                    {
                                        _tCount++;
                                        if (_tCount >= aiData.GetSubLimit())
                                        {
                                            getChkDup = true;
                                            break;
                                        }
                                    }
                                }
                                // Sub slots are recounted against GetSubLimit, and a limit of
                                // exactly 0 rejects every candidate even while no sub slot is
                                // filled.
                                if (getChkDup || aiData.GetSubLimit() == 0)
                                {
                                    continue;
                                }
                            }
                        }
                        
                        // Each formation index k maps to sub slot ComGame.DECK_CARD_MAIN_NUM + k. A
                        // candidate is scored on gauge parameter D0 + k, and only for formations
                        // that are not locked and not yet filled in this run.
                        for (int k = 0; k < ComGame.DECK_CARD_SUB_NUM; k++) {
                            //! 既に該当フォメ固定機体がいるかチェック
                            if (deckStatusRock[k + ComGame.DECK_CARD_MAIN_NUM])
                            {
                                continue;
                            }
                            
                            //! 既に配置したフォメがあるかチェック
                            if (subCardFormationUse[k])
                            {
                                continue;
                            }
                            // The best card-and-formation pair across all candidates wins on
                            // GetParam(Owner2Card.HP + k), compared strictly. Example: A gives 50
                            // at k=0 and 80 at k=1, and B gives 90 at k=0; B is placed in
                            // formation 0, and a later pass can still place A in formation 1.
                            if (maxCostPow < card.GetParam(Owner2Card.HP + k)) {
                                maxCostPow = card.GetParam(Owner2Card.HP + k);
                                maxCostNo = k;
                                maxNo = j;
                            }
                        }
                    }
                    //! 各ゲージで一番大きいキャラをセット
                    if (maxCostNo >= 0) {
                        // The chosen formation k maps to deck slot DECK_CARD_MAIN_NUM + k, and
                        // that formation is marked as used for the remaining passes.
                        DeckManagerDisp2dMainSetDeckCard(maxNo, maxCostNo + ComGame.DECK_CARD_MAIN_NUM, false);
                        restCost -= ComUser.ComUserGetOwner2Card(maxNo).GetCost(false);
                        subCardFormationUse[maxCostNo] = true;

                        if (ComUser.ComUserGetOwner2Card(maxNo).GetParam(Owner2Card.ARM) == (int)eUnitArm.eTANK)
                        {
                            autoSubTankFlg = true;
                        }
                        if (ComUser.ComUserGetOwner2Card(maxNo).GetParam(Owner2Card.ARM) == (int)eUnitArm.eV2)
                        {
                            autoSubV2Flg = true;
                        }
                        //! 機体タイプのカウント
                        subWeaponCateCount[ComUser.ComUserGetOwner2Card(maxNo).GetParam(Owner2Card.ARM)]++;
                    }
                }
            }

            //! #32284 補給基地の規制は、リーダーに使用不可
            if (m_ArenaMode && (m_DeckCardNo[ComGame.DECK_CARD_LEADER] <= 0))
            {
                // In arena mode, a leader slot number of 0 or less returns here, before the leader
                // check, the display update and the result dialog.
                return;
            }
                    
            //! リーダーの判別
            if (deckStatusRock[ComGame.DECK_CARD_LEADER] == false) {
                // An unlocked leader is replaced only when its card's ORDER_ID is 0 or less; a
                // locked leader is never moved.
                card = ComUser.ComUserGetOwner2Card(m_DeckCardNo[ComGame.DECK_CARD_LEADER]);
                if (card.GetParam(Owner2Card.ORDER_ID) <= 0) {
                    // Later main slots are searched in order for the first unlocked, filled card
                    // with a positive ORDER_ID.
                    for (i = ComGame.DECK_CARD_LEADER + 1; i < ComGame.DECK_CARD_MAIN_NUM; i++) {
                        if (deckStatusRock[i]) {
                            continue;
                        }
                        if (m_DeckCardNo[i] < 0) {
                            continue;
                        }
                        card = ComUser.ComUserGetOwner2Card(m_DeckCardNo[i]);
                        if (card.GetParam(Owner2Card.ORDER_ID) > 0) {
                            j = m_DeckCardNo[i];
                            // Each unlocked slot from i down to 1 takes the card of the nearest
                            // unlocked slot below it, so unlocked cards shift up by one and locked
                            // slots stay in place. With the leader at index 0 and nothing locked,
                            // leader A, B, then C with an order gives C, A, B.
                            for (int k = i; k > 0; k--) {
                                if (deckStatusRock[k] == false) {
                                    for (int l = (k - 1); l >= ComGame.DECK_CARD_LEADER; l--) {
                                        if (deckStatusRock[l] == false) {
                                            DeckManagerDisp2dMainSetDeckCard(m_DeckCardNo[l], k, false);
                                            break;
                                        }
                                    }
                                }
                            }
                            // The card saved in j before the shift goes into the leader slot,
                            // which the shift has left as a copy of its old card.
                            DeckManagerDisp2dMainSetDeckCard(j, ComGame.DECK_CARD_LEADER, false);
                            break;
                        }
                    }
                }
            }        

            // The update step redisplays the deck, requests a save outside the tutorial, and
            // recomputes m_DeckListTotalPow.
            DeckManagerDisp2dMainSetUpdateDeckAuto();
            // The result dialog receives the total power from before auto-build and the recomputed
            // value, so it must run after the update step.
            DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eDECK_AUTO_RESULT, oldPow, m_DeckListTotalPow);
        }

        /// <summary>
        /// デッキオートでのチェック処理
        /// </summary>
        /// <param name="o_card">判定するカード</param>
        /// <returns>使用不可ならtrue</returns>
        private bool DeckManagerDisp2dMainCheckDeckAutoArena(Owner2Card o_card)
        {
            Owner2Card _tCard;
            nsStronghold.ArenaFormatData aiData = nsStronghold.ComArena.GetCurrentArenaInfo();
            // Returning true marks the card as unusable; the first failing rule ends the check.
            if (!aiData.GetPermissionArm(o_card.GetParam(Owner2Card.ARM)))
            {
                //! 制限機体
                return true;
            }
            if (aiData.GetCharaForbid())
            {
                //!キャラ同一禁止
                for (int ichk = 0; ichk < COMP_LIST_MAX_NUM; ichk++)
                {
                    // With repeated characters forbidden, a card is rejected if any filled slot
                    // already holds a card with the same character id.
                    if (m_DeckCardNo[ichk] >= 0)
                    {
                        _tCard = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[ichk]).ComOwner2CardGetCardParam();
                        if (_tCard.GetCharaId() == o_card.GetCharaId())
                        {
                            return true;
                        }
                    }
                }
            }
            else if (aiData.GetCharOnly())
            {
                //! キャラ指定のみ
                for (int ichk = 0; ichk < COMP_LIST_MAX_NUM; ichk++)
                {
                    if (m_DeckCardNo[ichk] >= 0)
                    {
                        _tCard = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[ichk]).ComOwner2CardGetCardParam();
                        // In character-only mode, a card is rejected if any filled slot holds a
                        // different character id; an empty deck accepts any character.
                        if (_tCard.GetCharaId() != o_card.GetCharaId())
                        {
                            return true;
                        }
                    }
                }
            }
            // A gender rule of 0 or more rejects cards of another sex, except that THIRD_SEX
            // characters always pass this rule.
            if (aiData.GetGenderOnly() >= 0 && ComCharaIdList.ComCharaTypeListGetAbiSex(o_card.GetCharaId()) != aiData.GetGenderOnly() &&
                ComCharaIdList.ComCharaTypeListGetAbiSex(o_card.GetCharaId()) != (int)eCharaSex.THIRD_SEX)
            {
                //! 性別べつの制約
                return true;
            }
            if (aiData.GetCountLimit() > 0)
            {
                //! 参加人数制限
                int m_Count = 0;
                // With a head-count limit above 0, the card is rejected once the filled slots
                // reach the limit. For example, a limit of 3 and three filled slots rejects every
                // further card.
                for (int l = 0; l < COMP_LIST_MAX_NUM; l++)
                {
                    if (m_DeckCardNo[l] >= 0)
                    {
                        m_Count++;
                        if (m_Count >= aiData.GetCountLimit())
                        {
                            return true;
                        }
                    }
                }
            }
            // A card that passes every rule is usable; outside the rules above nothing is checked
            // here.
            return false;
        }

        //! デッキ編成メイン・デッキオートセット時の更新
        private void DeckManagerDisp2dMainSetUpdateDeckAuto() {

            // The leader is taken from whatever auto-build left in the leader slot, so the leader
            // number and id match the new deck before it is saved.
            m_LeaderCardNo = m_DeckCardNo[ComGame.DECK_CARD_LEADER];
            DeckManagerDisp2dMainSetLeaderCard(m_LeaderCardNo);

            // As elsewhere, the tutorial suppresses the save request.
            if (m_TutoFlg == false) {
                DeckManagerDisp2dMainSetDeckSaveReq();
            }
            // The list is redrawn before DeckManagerDisp2dMainChkDeckCard runs; if that check
            // moves a card into an empty leader slot, it sets m_DeckListResetReq to ask for the
            // list again.
            DeckManagerDisp2dMainSetDispDeckList();
            DeckManagerDisp2dMainSetOrderStatusDisp();
            // The check comes last so the cost, power and TANK/V2 summaries reflect the auto-built
            // deck when the caller reads m_DeckListTotalPow.
            DeckManagerDisp2dMainChkDeckCard();
        }

        #endregion

        #region カードコンポ

        //! カードコンポ・操作ベースカードの設定
        //! @param card_no : カード情報ナンバー
        private void DeckManagerDisp2dMainSetCompoBaseCardNo(int card_no) {
            // The base card always goes into the DEFINE_COMPO_MAIN_NO slot, through the same
            // setter used for material slots.
            DeckManagerDisp2dMainSetCompoCardNo(DEFINE_COMPO_MAIN_NO, card_no);
        }
        
        //! カードコンポ・コンポリスト表示コンテニュー
        private void DeckManagerDisp2dMainContCompoListMain() {
            string[] animeList;
            int resId, cardNo, cnt_y;
            int parent, rdm, vst, skl;
            // endReq is decided per frame by the exit handling below and triggers hiding of all
            // compo-list parts.
            bool endReq = false;


            //!! 初期化・出力判定
            if (m_CntDispType == 1) {

                //! 状態不正対応：GMENU閉じた後フェードイン
                if (m_GMenuLoopFlg == true) {
                    // Only when returning from the global menu, and only if a fade is active, is a
                    // fade-in started, so the screen is not left faded out.
                    if (GUIFader.ChkFade()) {
                        GUIFader.StartFadeIn();
                    }
                }

                //! カードコンポから戻ってきた時のリーダー設定
                if (ComGame.m_DeckCompoMainLeaderId >= 0) {
                    // A base card id left by the combination flow is looked up among the owned
                    // cards. If no card matches, the slot keeps its previous number, which is
                    // still re-applied.
                    for (int i = 0; i < ComUser.OWNER_CARD_MAX; i++) {
                        if (ComGame.m_DeckCompoMainLeaderId == ComUser.ComUserGetOwner2Card(i).GetId()) {
                            m_CompoCardNo[DEFINE_COMPO_MAIN_NO] = i;
                            break;
                        }
                    }
                    DeckManagerDisp2dMainSetCompoBaseCardNo(m_CompoCardNo[DEFINE_COMPO_MAIN_NO]);
                    // The id is reset to -1 after use, so the lookup runs only once per return.
                    ComGame.m_DeckCompoMainLeaderId = -1;
                }
                
                //! 選択対象カードの初期化
                if (m_DispTypeOld != eDispType.eCARD_ADD &&
                    m_DispTypeOld != eDispType.eCARD_STATUS) {
                    // Material slots are cleared except when coming back from the card-add or
                    // card-status screens, which keeps the player's chosen materials across those
                    // screens.
                    for (int i = DEFINE_COMPO_MAIN_BASE_NO; i < COMP_LIST_MAX_NUM; i++) {
                        DeckManagerDisp2dMainSetCompoCardNo(i, -1);
                    }
                }

                m_CompoMainHeight = 960;

                ComDisp2dButton.ComDisp2dButtonInitBackButtonStart(98, true);

                // The scroll bar's content size is the list height times CARD_LIST_SC_BAR_RATE, so
                // m_CompoMainHeight must be set before this.
                m_Scr2.SetContentsCount((int)((m_CompoMainHeight * CARD_LIST_SC_BAR_RATE)));
                m_Scr2.SetContentsViewCount(48000);
                m_Scr2.SetPri(96);
                m_Scr2.OpenUI();

                // The scroll bar is restored to the saved position as a fraction of the scrollable
                // range, m_CompoMainDispPosY / (m_CompoMainHeight - DECK_LIST_HEIGHT).
                m_Scr2.SetScrollIndexPer((float)m_CompoMainDispPosY / (float)(m_CompoMainHeight - DECK_LIST_HEIGHT));
                //! UI表示
                if (m_Parts[DEFINE_PARTS_COMPO_BASE_UI] < 0) {
                    cardNo = 144;
                    animeList = nsCOMMON.common_anm_data.AnmList;
                    resId = 5;
                    // Parts are created only when their handle is below 0 and are reused on later
                    // visits, so only drawing, priority and animation are set again each time.
                    m_Parts[DEFINE_PARTS_COMPO_BASE_UI] = m_FlashUI.SetData(resId, animeList, cardNo, true);
                    m_FlashUI.SetPri(m_Parts[DEFINE_PARTS_COMPO_BASE_UI], 92);
                }
                m_FlashUI.SetDrawFlag(m_Parts[DEFINE_PARTS_COMPO_BASE_UI], true);

                cardNo = 157;
                animeList = nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList;
                //! 基本コンボ部分
                if (m_Parts[DEFINE_PARTS_COMPO_BASE_DIR] < 0) {
                    resId = 11;
                    m_Parts[DEFINE_PARTS_COMPO_BASE_DIR] = m_FlashUI.SetData(resId, animeList, cardNo, true);
                }
                m_FlashUI.SetPri(m_Parts[DEFINE_PARTS_COMPO_BASE_DIR], 93);
                m_FlashUI.PlayAnimeOnce(m_Parts[DEFINE_PARTS_COMPO_BASE_DIR], (short)105);
                m_FlashUI.SetDrawFlag(m_Parts[DEFINE_PARTS_COMPO_BASE_DIR], true);

                //! スクロールバーフレーム
                if (m_Parts[DEFINE_PARTS_COMPO_BASE_BAR] < 0) {
                    resId = 14;
                    m_Parts[DEFINE_PARTS_COMPO_BASE_BAR] = m_FlashUI.SetData(resId, animeList, cardNo, true);
                }
                m_FlashUI.SetPri(m_Parts[DEFINE_PARTS_COMPO_BASE_BAR], 93);
                m_FlashUI.SetPos(m_Parts[DEFINE_PARTS_COMPO_BASE_BAR], 0, 0);
                m_FlashUI.SetDrawFlag(m_Parts[DEFINE_PARTS_COMPO_BASE_BAR], true);
                // Once PROG_OPEN_NEW_SUB_CARD is open, the bar frame image is swapped depending on
                // whether the base card is a SUPPORTER; any other base card, or no base card,
                // restores the original image.
                if (Common.GetProgOpenNo(Common.PROG_OPEN_NEW_SUB_CARD)) {
                    if (m_CompoCardNo[DEFINE_COMPO_MAIN_NO] >= 0 && ComUser.ComUserGetOwner2Card(m_CompoCardNo[DEFINE_COMPO_MAIN_NO]).GetParam(Owner2Card.ARM) == (int)eUnitArm.eSUPPORTER) {
                        m_FlashUI.ReplaceImageTex(m_Parts[DEFINE_PARTS_COMPO_BASE_BAR], 3593, 3744);
                    }
                    else {
                        m_FlashUI.ReplaceImageTex(m_Parts[DEFINE_PARTS_COMPO_BASE_BAR], 3593, 3593);
                    }
                }
                
                //! 画像挿入
                m_FlashUI.PlayAnimeOnce(m_CardParts[DEFINE_COMPO_MAIN_NO], (short)4);

                //! コンポ条件カード画像コンテ設定
                parent = rdm = vst = skl = 0;
                // When the network data reports combination rates, every material slot plays frame
                // 16, and one image is chosen for all of them by the first rate above 100.
                if (m_Net.DeckManagerNetChkCompoPer(ref parent, ref rdm, ref vst, ref skl)) {
                    for (int i = DEFINE_COMPO_MAIN_BASE_NO; i < COMP_LIST_MAX_NUM; i++) {
                        m_FlashUI.PlayAnimeOnce(m_CardParts[i], (short)16);
                    }

                    resId = 3681;
                    //! #7076 スキルは優先したい
                    if (skl > 100) {
                        // Skill is tested first, then vst, then rdm. For example, skl 100 with vst
                        // 150 selects the vst image, and skl 120 selects the skill image whatever
                        // the others are.
                        resId = 3680;
                    }
                    else if (vst > 100) {
                        resId = 3679;
                    }
                    else if (rdm > 100) {
                        resId = 3678;
                    }

                    // The image is replaced only when a rate above 100 changed it from the
                    // default.
                    if (resId != 3681) {
                        for (int i = DEFINE_COMPO_MAIN_BASE_NO; i < COMP_LIST_MAX_NUM; i++) {
                            m_FlashUI.ReplaceImageTex(m_CardParts[i], 3681, resId);
                        }
                    }
                }
                else {
                    for (int i = DEFINE_COMPO_MAIN_BASE_NO; i < COMP_LIST_MAX_NUM; i++) {
                        // Without rate data, every material slot plays the animation given by
                        // CARD_LIST_PAGE_DIR_SPEED instead.
                        m_FlashUI.PlayAnimeOnce(m_CardParts[i], (short)(CARD_LIST_PAGE_DIR_SPEED));
                    }
                }

                // #30769 コンボベースの後にカードの配置がずれていたら詰める
                for (int i = DEFINE_COMPO_MAIN_BASE_NO; i < 12; i++)
                {
                    // Each empty slot from DEFINE_COMPO_MAIN_BASE_NO up to 11 takes the next
                    // filled slot after it, leaving no gaps before the filled materials. For
                    // example, slots holding -1, 4, -1, 9 become 4, 9, -1, -1.
                    if (m_CompoCardNo[i] < 0)
                    {
                        for (int j = i + 1; j < COMP_LIST_MAX_NUM; j++)
                        {
                            if (m_CompoCardNo[j] >= 0)
                            {
                                DeckManagerDisp2dMainSetCompoCardNo(i, m_CompoCardNo[j]);
                                DeckManagerDisp2dMainSetCompoCardNo(j, -1);
                                break;
                            }
                        }
                    }
                }

                //! アビリティフレーム表示OFF
                m_ComCard.ComDisp2dCardSetCardSkillType(false);
                // The combination list shows cards without skill frames and without event cost, so
                // both are turned off before the cards are set up.
                m_ComCard.ComDisp2dStatus2SetBattleEventCostFlg(false);

                //! コンポカード設定
                DeckManagerDisp2dMainSetDispCompoList();
                //! 注文状況限定ボーナス表示設定
                DeckManagerDisp2dMainSetDispCompoOrderStatusDisp();
                //! 全カードステータス設定
                DeckManagerDisp2dMainSetAllCardParam(false);
                //! デッキリストの操作可否
                DeckManagerDisp2dMainSetDeckListInputFlg(true);

                // All touch, selection and request state is reset after setup, so a choice from an
                // earlier visit cannot trigger an action on the first frame.
                m_Scr2.Update();
                m_MainButtonSel = -1;
                m_TouchCardNo = -1;
                m_CntTouchCard1 = -1;
                m_CntTouchCard2 = -1;
                m_CntTouchScreen = 0;
                m_CardStatusCardNo = -1;
                m_CardStatusReq = false;
                m_CompoListEndReq = false;
                m_CompoPutReq = false;
                m_CompoMainSelectNo = -1;
                m_CompoMainAddCardNum = 0;
            }


            // The global menu is enabled every frame and switched off again at the end of the
            // frame in the blocking states.
            Common.SetGMenuUse(true, ComGMenu.eScene.CARD_COMP);

            //! カードコンポボタン表示コンテニュー
            DeckManagerDisp2dMainContCompoListButton();

            //! チュートリアル完了チェック
            if ((m_CompoWarningStep >= 0) &&
                (m_CompoWarningStep % 2 == 0)) {
                // The tutorial completion check runs only on even, non-negative warning steps and
                // only while no menu dialog is open.
                if (MenuDialog_Base.IsOpened() == false) {
                    DeckManagerDisp2dMainChkCompoLast();
                }
            }

            //! コンポリストスクロール判定
            if (DeckManagerDisp2dMainChkDeckListInputFlg(-1)) {
                // The scroll bar reads input only while deck-list input is enabled.
                m_Scr2.Update();
            }

            //! コンポカード表示コンテニュー
            DeckManagerDisp2dMainContDispCompoList();

            // The bar frame is moved by the negative scroll position, so it follows the scrolled
            // list.
            m_FlashUI.SetPos(m_Parts[DEFINE_PARTS_COMPO_BASE_BAR], 0, -m_CompoMainDispPosY);
            DeckManagerDisp2dMainContDispCompoOrderStatus();

            //! 加算カード数カウント
            m_CompoMainAddCardNum = 0;
            // The material count is rebuilt every frame from DEFINE_COMPO_MAIN_BASE_NO onward and
            // must be ready before the cost calculation that reads it.
            for (cnt_y = DEFINE_COMPO_MAIN_BASE_NO; cnt_y < COMP_LIST_MAX_NUM; cnt_y++) {
                if (m_CompoCardNo[cnt_y] >= 0) {
                    m_CompoMainAddCardNum++;
                }
            }

            //! 必要cdt算出
            DeckManagerDisp2dMainGetCompoDctCost();

            //! サブ状態表示
            DeckManagerDisp2dMainContDispCompoSubData();

            // An open dialog blocks every exit; a pending end request only finishes after the
            // fade-out has ended.
            if (m_DialogFlg == true) {
                //! 何もしない
            }
            else if (m_EndReq) {
                if (GUIFader.IsEndFadeOut()) {
                    endReq = true;
                }
            }
            else if (m_CompoListEndReq) {       //! コンポリストの終了
                // Closing the list always sets endReq, except in the final fallback branch, which
                // turns it back off.
                endReq = true;
                //! ステータスへ
                if (m_CardStatusReq) {
                    // Opening card status takes priority over running the combination, adding a
                    // card, or going back.
                    DeckManagerDisp2dMainSetDispType(eDispType.eCARD_STATUS);
                }
                else if (m_CompoPutReq) {       //! コンポ実行
                    m_FlashUI.SetDrawFlag(m_Parts[DEFINE_PARTS_COMPO_BASE_DIR], false);
                    // DeckToken is deducted from the user's total before switching to the
                    // combination display. The saving of the data is left to
                    // ComGame.CompoUpdateData, as the comment below states.
                    ComDisp2dButton.ComDisp2dButtonSetBackButtonEnd();
                    
                    //! 必要ディベロップトインを取得し、ユーザデータを更新する(データの保存はComGame.CompoUpdateData()で行う.)
                    ComUser.ComUserSetDCT(ComUser.ComUserGetDCT() - (int)m_CompoDctCost);

                    DeckManagerDisp2dMainSetDispType(eDispType.eCARD_DIR_COMPO);
                }
                else if (m_CompoMainSelectNo >= 0) {
                    // A selected main slot opens the card-add screen for that slot.
                    DeckManagerDisp2dMainSetDispType(eDispType.eCARD_ADD);
                }
                else if ((m_DispTypeCompoOld != eDispType.eNONE) &&
                         (m_DispTypeCompoOld != eDispType.eCARD_ADD) &&
                         (m_DispTypeCompoOld != eDispType.eCARD_DIR_COMPO) &&
                         (m_GMenuLoopFlg == false)) {        //! #17074 Ver1.56 カードコンボでPartsから戻ってきて落ちる対応

                    // #30769 コンポリストが閉じる際の材料カードリストの初期化
                    for (int i = 0; i < COMP_LIST_MAX_NUM; ++i)
                    {
                        // Before going back to the previous screen, every slot from index 0 is
                        // cleared, the base card included.
                        DeckManagerDisp2dMainSetCompoCardNo(i, -1);
                    }
                    // The screen goes back to the type saved in m_DispTypeCompoOld only when it is
                    // set and is not card-add or combination display and the global-menu return
                    // flag is off.
                    DeckManagerDisp2dMainSetDispType(m_DispTypeCompoOld);
                }
                else {
                    // Otherwise the whole manager is asked to end, and endReq is cleared so the
                    // parts are not hidden on this frame.
                    DeckManagerDisp2dMainSetEndReq();
                    endReq = false;
                }
            }
            else if (m_BackButtonTouchFlg) {
                DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eCOMPO_FINISH_ALL);
                m_BackButtonTouchFlg = false;
            }
            // Parts are hidden either on the list's own exit or when the global menu is waiting to
            // change scenes.
            if ((endReq) ||
                (Common.ChkGMenuNextSceneWait())) {
                // Card displays and their frames are hidden for every slot up to
                // COMP_LIST_MAX_NUM, filled or not.
                for (int i = 0; i < COMP_LIST_MAX_NUM; i++) {
                    m_ComCard.ComDisp2dCardSetDispFlg(i, false);
                }

                for (int i = 0; i < COMP_LIST_MAX_NUM; i++) {
                    m_FlashUI.SetDrawFlag(m_CardParts[i], false);
                }
                //! スクロールバー閉じる
                m_Scr2.CloseUI();
                // The bar frame is hidden here, while the base and direction parts keep their
                // state for the next visit.
                m_FlashUI.SetDrawFlag(m_Parts[DEFINE_PARTS_COMPO_BASE_BAR], false);

                //! 注文状況ボーナス消去
                DeckManagerDisp2dMainSetDispCompoOrderStatusClear();
            }

            //! #19353 Ver1.62 
            //! GMENU誘導文言出力を行わない対象
            //! ①ダイアログが開いている状態
            //! ②BackButtonで閉じきらない状態
            //! ③GMenuで閉じかけている状態
            if (m_DialogFlg == true || m_BackButtonTouchFlg == true || m_EndReq == true || m_CntDispType < 6) {
                // While a dialog is open, the back button is still closing, an end is pending, or
                // m_CntDispType is below 6, the global menu enabled at the start of the frame is
                // disabled again.
                Common.SetGMenuUse(false);
            }
        }

        //! カードコンポ・コンポカードの必要DeckToken算出
        private void DeckManagerDisp2dMainGetCompoDctCost() {
            Owner2Card card;

            int compoPer = 0, costPer = 0, lvlSum;
            int lvl;
            // The cost is reset first, so each early return leaves it at 0.
            m_CompoDctCost = 0;

            //! 加算カードが無い場合
            if (m_CompoMainAddCardNum == 0) {
                return;
            }

            //! ベースカードがない場合
            if (m_CompoCardNo[DEFINE_COMPO_MAIN_NO] < 0) {
                return;
            }

            //!チュートリアル中はなし
            if (m_TutoFlg) {
                m_CompoDctCost = 0;
                return;
            }

            //! 加算の式:%(合使用カード数 * 倍率)
            m_Net.DeckManagerNetGetCompoDctPer(ref compoPer, ref costPer);
            // The first part is the number of material cards times compoPer from the network data.
            m_CompoDctCost = m_CompoMainAddCardNum * compoPer;

            //! 加算の式:%(合計コスト * LV * コスト倍率)
            card = ComUser.ComUserGetOwner2Card(m_CompoCardNo[DEFINE_COMPO_MAIN_NO]);
            // lvl is the base card's level plus one, so a level 0 base card still multiplies the
            // cost term by 1.
            lvl = card.GetParam(Owner2Card.CARD_LEVEL) + 1;
            //! #18507 Ver1.58 カードコンポ画面での必要DeckToken計算基礎値からサポート(COM)のコストを除外する
            lvlSum = 0;
            // The cost sum covers every filled slot from index 0, the base card included, but
            // leaves out SUPPORTER cards.
            for (int i = 0; i < COMP_LIST_MAX_NUM; ++i) {
                if (m_CompoCardNo[i] < 0) {
                    continue;
                }
                card = ComUser.ComUserGetOwner2Card(m_CompoCardNo[i]);
                if (card.GetParam(Owner2Card.ARM) == (int)eUnitArm.eSUPPORTER) {
                    continue;
                }

                lvlSum += card.GetParam(Owner2Card.COST);
            }
            // Example: 3 materials at compoPer 100 give 300. A base card at level 4 gives lvl 5.
            // Costs of 10, 5 and 5 plus one skipped supporter give lvlSum 20, and costPer 2 adds
            // 20*2*5 = 200, for a total of 500.
            m_CompoDctCost += (lvlSum * costPer * lvl);
        }
        #endregion

    }
}

//! @} common
