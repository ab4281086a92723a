/*
 * Runs the card-list screen of the deck manager on each call.
 * DeckManagerDisp2dMainContCardListButton picks a button layout from the display type, draws the
 * storage countdown, hit-tests the buttons and acts on a touched one, then plays the matching
 * button animation. DeckManagerDisp2dMainChkAutoSelect and
 * DeckManagerDisp2dMainGetAutoSelectCardNo apply near-identical filters. They decide whether any
 * card, or one given sorted card, can be auto-picked on the composition add screen.
 * DeckManagerDisp2dMainContCardSell is a step machine on m_CardSellStep that confirms, sends and
 * reports a card sale through the shared menu dialog, reading the m_CardListChkStat marks set on
 * the list. Both handlers keep their state in class fields, so they rely on being called
 * repeatedly.
 */
namespace nsCommon
{
    /// <summary>
    /// デッキ管理 2Dメイン
    /// </summary>
    public partial class DeckManagerDisp2dMain
    {
        /// <summary>
        /// カードリスト画面のボタン処理
        /// </summary>
        /// <returns>チュートリアル中でなければtrue</returns>
        private bool DeckManagerDisp2dMainContCardListButton()
        {
            Owner2Card owner_parm_card_work;
            enHitState hit_state = enHitState.eHIT_NONE;
            // click_sel will hold the column index touched this call and main_button_sel the
            // column under the pointer; both stay -1 when nothing is hit or input is not accepted.
            int click_sel = -1;
            int button_type = 0;
            int main_button_id = m_Parts[(int)eParts.eCARDLIST_MAIN];
            int main_button_sel = -1;
            int card_rest_num;
            // tutoBtnCheck is the return value; it becomes false whenever m_TutoFlg is set,
            // whichever button is pressed.
            bool tutoBtnCheck = true;
            // existCheck records whether the hit loop reached column 1, and later chooses the
            // tutorial button image.
            bool existCheck = false;

            // ボタンの部品番号
            int[,] cardlist_main_button_tbl =
            {
                { 3511, 3509, 3510,   -1 },    // カードリスト
                { 3543, 3542, 3549,   -1 },    // 売却
                { 3543, 3542,   -1,   -1 },    // 選択
                { 3543, 3542,   -1,   -1 },    // 編成追加(メイン未選択)
                { 3543, 3542, 3509, 3510 },    // 編成追加
                { 3543, 3542,   -1,   -1 },    // 収集状況
                { 3543, 3542,   -1,   -1 },    // 収集状況(パック指定)
                { 3543, 3542, 3509, 3510 },    // 編成追加(チュートリアル)
                { 3543, 3542, 3509,   -1 },    // 編成追加(自動選択不可)
                { 3543, 3542, 3549,   -1 },    // 保管所
                { 3543, 3542, 3549, 3510 },    // カードリスト(保管所あり)
                { 3543, 3542, 3549,   -1 }     // カードリスト(アーカイブ中)
            };

            // ボタンのフレーム番号
            //  0-1 選択時  2-3 非選択時  4 切り替え時
            int[,,] cardlist_main_button_frame_tbl =
            {
                { { 208, 208,   209,  210,   207 },  { 212, 212,  213, 214,  211 },  { 216, 216,   217,   218,   215 },  {  11,  12, 13,  14,  10 } },
                { {  76,  77,    78,   79,    75 },  {  81,  82,   83,  84,   80 },  {  86,  87,    88,    89,    85 },  {  11,  12, 13,  14,  10 } },
                { {  11,  12, 13,  14, 10 },   {  11,  12,  13,  14,    10 },    {  11,  12, 13,  14,    10 },    {  11,  12, 13,  14,  10 } },
                { { 181, 182,   183,  184,   180 },  {  11,  12, 13,  14,   10 },    {  11,  12,  13,  14,    10 },    {  11,  12, 13,  14,  10 } },
                { { 121, 122,   123,  124,   120 },  { 126, 127,   128,  129,   125 },  { 131,  132,   133,   134,   130 },  { 136,  137,    138,   139,   135 } },
                { {  66,  67,    68,   69,    65 },  {  71,  72,    73,   74,    70 },  {  11,  12, 13,  14,   10 },    {  11,  12, 13,  14,  10 } },
                { { 176, 177,   178,  179,   175 },  {  71,  72,    73,   74,    70 },  {  11,  12, 13,  14,   10 },    {  11,  12, 13,  14,  10 } },
                { { 141, 142,   143,  144,   140 },  { 146, 147,   148,  149,   145 },  { 141,  142,   143,  144,   140 },   { 141, 142,   143,   144,   140 } },
                { { 151, 152,   153,  154,   150 }, { 156, 157,  158, 159,  155 }, { 161,  162,   163,  164,   160 }, { 141, 142,   143,   144,   140 } },
                { {  91,  92,    93,   94,    90 },  {  96,  97,    98,   99,    95 },  { 101, 102,   103,   104,   100 },   {  11,  12, 13,  14,  10 } },
                { {  31,  32,    33,   34,    30 },  {  36,  37,    38,   39,    35 },  {  41,  42,    43,  44,   40 }, { 46, 47,    48,    49,    45 } },
                { {  51,  52,    53,   54,    50 },  {  56,  57,    58,   59,    55 },  {  61,  62,    63,   60,    60 },      { 64,  64,  64,  64,  64 } }
            };

            // The first id is the image replaced on the tutorial add screen; it is mapped to
            // itself or to the second id depending on existCheck.
            int[] tutoBtnExchangeTbl = new int[2]
            {
                3553,
                3677
            };

            // Column 0 of each row takes the tens digit image and column 1 the ones digit, as the
            // replacements below use them.
            int[,] wordCardlistPageChgNumbers = new int[,]
            {
                { 3727, 3728}, // 残り保管時間　時部
                { 3719, 3720}, // 残り保管時間　分部
                { 3721, 3722}, // 残り保管時間　秒部
                { 3734, 3735}  // 残り保管時間　日部
            };

            // button_type is the row used in both cardlist_main_button_tbl and
            // cardlist_main_button_frame_tbl; it stays 0, the plain card list row, when no display
            // type below matches.
            if (m_DispType == eDispType.eCARD_SELL)
            {
                button_type = 1;
            }
            else if (m_DispType == eDispType.eCARD_STOCK)
            {
                button_type = 9;
            }
            else if (m_DispType == eDispType.eCARD_SELECT)
            {
                button_type = 2;
            }
            else if (m_DispType == eDispType.eCARD_ADD)
            {
                // The order of checks matters: no main card selected wins over the tutorial, and
                // the tutorial wins over the auto-select test, so row 8 is used only outside the
                // tutorial when no card can be auto-picked.
                if (m_CompoMainSelectNo == 0)
                {
                    button_type = 3;
                }
                else if (m_TutoFlg)
                {
                    button_type = 7;
                }
                else if (!DeckManagerDisp2dMainChkAutoSelect())
                {
                    button_type = 8;
                }
                else
                {
                    button_type = 4;
                }
            }
            else if (m_DispType == eDispType.eCARD_COLLECTION)
            {
                // A non-negative m_CollectPackNo selects the pack-specific collection row, any
                // negative value the general one.
                if (m_CollectPackNo >= 0)
                {
                    button_type = 6;
                }
                else
                {
                    button_type = 5;
                }
            }

            // カードリスト表示時
            if( button_type == 0)
            {
                // 保管所
                if (m_TutoFlg == false)
                {
                    // Outside the tutorial, once the stock program is open the row becomes
                    // CARD_LIST_PAGE_DIR_SPEED and the remaining-time text is made visible; any
                    // row other than that one or 11 hides the text again further down.
                    if (Common.GetProgOpenNo(Common.PROG_OPEN_STOCK))
                    {
                        button_type = CARD_LIST_PAGE_DIR_SPEED; // 保管所
                        // nowTimeSec is the remaining move time in seconds; zero or less is
                        // treated as the time having passed.
                        var nowTimeSec = nsStronghold.ComStronghold.GetCardStockMoveTime();
                        m_FlashUI.SetDrawFlag(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], true);

                        // return time has passed
                        if (nowTimeSec <= 0)
                        {
                            m_FlashUI.PlayAnimeOnce2(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], 0 /* 保管所から帰還可能 */);

                            // When the season-off flag is set the row changes to 11 and animation
                            // 3 is played right after animation 0, so the archive text replaces
                            // the can-return text.
                            if (ComUser.ComUserGetSeasonOffFlg())
                            {
                                // 現在アーカイブ中のためのテキスト表示を行う
                                button_type = 11;
                                m_FlashUI.PlayAnimeOnce2(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], 3);
                            }
                        }
                        // Over 1day
                        else if (nowTimeSec >= 60 * 60 * 24)
                        {
                            // Days are rounded up: 90000 seconds gives 90000 / 86400 = 1, plus 1 =
                            // 2 days, and exactly 86400 also gives 2. The cap at 99 keeps the
                            // count within the two digit images.
                            int day = (nowTimeSec / (60 * 60 * 24)) + 1; // 端数が出た場合は繰り上げる
                            if (day > 99)
                            {
                                day = 99;
                            }

                            // With day 25 the tens image shows m_NumTexTbl[2] and the ones image
                            // m_NumTexTbl[5]; with day 7 the tens image is given -1 and only the
                            // ones image shows 7.
                            if(day >= 10)
                            {
                                // 二桁の場合は十の位を入れ替え
                                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], wordCardlistPageChgNumbers[3, 0], m_NumTexTbl[day / 10]);
                            }
                            else
                            {
                                // 一桁の場合は数字を消す
                                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], wordCardlistPageChgNumbers[3, 0], -1);
                            }
                            // １桁目を文字入れ替え
                            m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], wordCardlistPageChgNumbers[3, 1], m_NumTexTbl[day % 10]);

                            // 残り時間を入れ替え
                            m_FlashUI.PlayAnimeOnce2(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], 1 /* 日数で表示 */);
                        }
                        else // Under 1day
                        {
                            if (nowTimeSec > 0)
                            {
                                // Clamping below 100 hours keeps the hour field within two digits.
                                uint time = (uint)nowTimeSec;
                                if (time >= (60 * 60 * 100))
                                {
                                    time = (60 * 60 * 100) - 1;
                                }

                                //seconds
                                var s = time % 60;
                                // Each division drops the unit just extracted: 3725 seconds gives
                                // s = 5 and leaves 62 minutes, then m = 2 and leaves 1 hour, then
                                // h = 1, shown as 01:02:05.
                                time = time / 60;

                                // 一の位
                                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], wordCardlistPageChgNumbers[2, 1], m_NumTexTbl[s % 10]);
                                // 十の位
                                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], wordCardlistPageChgNumbers[2, 0], m_NumTexTbl[s / 10]);

                                // minutes
                                var m = time % 60;
                                // After this division time holds whole hours, at most 99 because
                                // of the clamp above.
                                time = time / 60;

                                // 一の位
                                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], wordCardlistPageChgNumbers[1, 1], m_NumTexTbl[m % 10]);
                                // 十の位
                                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], wordCardlistPageChgNumbers[1, 0], m_NumTexTbl[m / 10]);

                                // hours
                                var h = time % 100;

                                // 一の位
                                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], wordCardlistPageChgNumbers[0, 1], m_NumTexTbl[h % 10]);
                                // 十の位
                                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], wordCardlistPageChgNumbers[0, 0], m_NumTexTbl[h / 10]);

                            }

                            // Animation 2 switches the text to the hours, minutes and seconds
                            // layout once the digits are set.
                            m_FlashUI.PlayAnimeOnce2(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], 2 /* 時分秒で表示 */);

                        }// Under 1day
                    }
                }
            }

            // 保管所の残り時間の表示設定
            if (button_type != CARD_LIST_PAGE_DIR_SPEED && button_type != 11 && m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME] > 0)
            {
                // 保管所から帰還する表示では無い場合は、非表示にする
                m_FlashUI.SetDrawFlag(m_Parts[(int)eParts.eCARDLIST_WORD_STOCK_REMAIN_TIME], false);
            }

            int i;

            // 入力受付可能な場合のみボタン判定
            if (DeckManagerDisp2dMainChkTouchInput(0)
                && m_CardListPageDirCnt == 0
                && m_CardSellNowFlg == false
                && m_CardSellStep == eCardSellStep.eNONE
                && m_CardStockStep == eCardStockStep.NONE
                && !m_SortDialogFlg)
            {
                // Columns are scanned left to right until the first -1 entry ends the row; later
                // hits overwrite earlier ones, so the highest-indexed column hit wins.
                for (i = 0; i < 4; i++)
                {
                    if (cardlist_main_button_tbl[button_type, i] < 0)
                    {
                        break;
                    }

                    // In tutorial step eCOMPO1_C8 only column 1 is hit-tested, so the other
                    // buttons cannot be pressed or highlighted.
                    if (m_TutoFlg && m_TutoStep == eTutoStep.eCOMPO1_C8 && i != 1)
                    {
                        continue;
                    }

                    if (i == 1)
                    {
                        existCheck = true;
                    }

                    // Either eHIT_RANGE or eHIT_TOUCH highlights the column, but only eHIT_TOUCH
                    // sets click_sel and so triggers an action.
                    hit_state = m_FlashUI.CheckClickHitPos(main_button_id, cardlist_main_button_tbl[button_type, i]);

                    // 範囲内に入っていたら
                    if (hit_state == enHitState.eHIT_RANGE || hit_state == enHitState.eHIT_TOUCH)
                    {
                        main_button_sel = i;

                        // タッチしたらclick_sel更新
                        if (hit_state == enHitState.eHIT_TOUCH)
                        {
                            click_sel = i;
                        }
                    }
                }
            }

            // The return value is fixed before any action runs, so pressing a button during the
            // tutorial still returns false.
            if (m_TutoFlg) { tutoBtnCheck = false; }

            // click_sel is a column index matched against eCardSelectButton values; -1 falls to
            // default and does nothing.
            switch (click_sel)
            {
                case (int)eCardSelectButton.eSORT:

                    DeckManagerDisp2dManiSetSortDialogStart();
                    m_Sound.DeckManagerSoundSetSeDecide();
                    break;

                case (int)eCardSelectButton.eBUTTON2:
                    // In the collection screen this button toggles m_CollectNotGet and asks for a
                    // re-sort, which also flips the image chosen at the end of this method.
                    if (m_DispType == eDispType.eCARD_COLLECTION)
                    {
                        m_CollectNotGet = !m_CollectNotGet;
                        m_CardListSortReq = true;
                        m_Sound.DeckManagerSoundSetSeDecide();
                    }
                    else if (m_DispType == eDispType.eCARD_ADD)
                    {
                        // Checked cards are added to the composition only when there are any, but
                        // the end of the list is requested either way.
                        if (m_CardListCheckCardNum > 0)
                        {
                            main_button_sel = -1;
                            DeckManagerDisp2dMainSetCompoAddCheckCard();
                        }
                        m_CardListEndReq = true;
                        m_Sound.DeckManagerSoundSetSeDecide();
                    }
                    else if (m_DispType == eDispType.eCARD_SELECT)
                    {
                        // 何もしない
                    }
                    else if (m_DispType == eDispType.eCARD_SELL)
                    {
                        // Clearing main_button_sel makes the animation step below return the
                        // pressed button to its non-selected frames instead of keeping it
                        // highlighted.
                        main_button_sel = -1;
                        // When the checked count reaches the remaining card count, the sell-all
                        // dialog is shown instead of entering the normal sell dialog step.
                        card_rest_num = DeckManagerDisp2dMainGetCardRestNum();
                        if (m_CardListCheckCardNum >= card_rest_num)
                        {
                            DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eCARD_SELL_ALL);
                            m_Sound.DeckManagerSoundSetSeDecide();
                        }
                        else
                        {
                            DeckManagerDisp2dMainSetCardSellStep(eCardSellStep.eDIALOG);
                        }
                    }
                    else if (m_DispType == eDispType.eCARD_STOCK)
                    {
                        main_button_sel = -1;
                        DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.DIALOG);
                    }
                    else
                    {
                        // Cards placed in m_DeckCardNo slots are counted; sell mode opens only if
                        // the list's remaining card count exceeds that number, e.g. 10 remaining
                        // with 4 in the deck, otherwise the sell-none dialog and warning sound
                        // play.
                        int deckNum = 0;
                        int deckCardRestNum;
                        for (i = 0; i < m_CardDispMaxNum; i++)
                        {
                            if (m_DeckCardNo[i] >= 0)
                            {
                                deckNum++;
                            }
                        }
                        deckCardRestNum = m_CardList.DeckManagerDisp2dCardListGetCardRestNum();
                        if (deckNum < deckCardRestNum)
                        {
                            main_button_sel = -1;
                            DeckManagerDisp2dMainSetDispType(eDispType.eCARD_SELL);
                            m_Sound.DeckManagerSoundSetSeDecide();
                            // Entering sell mode maps image 3724 to 3622, while entering the stock
                            // display maps 3724 back to itself.
                            m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_MAIN], 3724, 3622);
                        }
                        else
                        {
                            main_button_sel = -1;
                            DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eCARD_SELL_NONE);
                            m_Sound.DeckManagerSoundSetSeWarning();
                        }
                    }
                    break;

                case (int)eCardSelectButton.eBUTTON3:
                    if (m_DispType == eDispType.eCARD_LIST || m_DispType == eDispType.eCARD_ADD)
                    {
                        // Leaving for storage waits until no card texture is loading, no asset
                        // bundle request is pending and the fade-out has not ended; otherwise the
                        // touch is ignored this call.
                        if (m_CardTexReadNow == false)
                        {
                            if (ComAssetBundle.ComAssetBundleChkRequest() == false)
                            {
                                if (GUIFader.IsEndFadeOut() == false)
                                {
                                    nsStronghold.ComStronghold.ReturnToCardListFromStock = true;
                                    // m_DeckToCardStockData is 0 from the plain list and 1 from
                                    // composition add, where the main select number, previous
                                    // display type and leader id are also saved in ComGame.
                                    ComGame.m_DeckToCardStockData = 0;

                                    if (m_DispType == eDispType.eCARD_ADD)
                                    {
                                        ComGame.m_DeckToCardStockData = 1;
                                        ComGame.m_DeckCompoMainSelectNo = m_CompoMainSelectNo;
                                        ComGame.m_DeckCompoMainCompoOld = (int)m_DispTypeCompoOld;
                                        // The leader id comes from the owner card in composition
                                        // slot 0, or is -1 when that slot is empty.
                                        if (m_CompoCardNo[0] >= 0)
                                        {
                                            owner_parm_card_work = ComUser.ComUserGetOwner2Card(m_CompoCardNo[0]);
                                            ComGame.m_DeckCompoMainLeaderId = owner_parm_card_work.GetId();
                                        }
                                        else
                                        {
                                            ComGame.m_DeckCompoMainLeaderId = -1; // 特に指定しない
                                        }
                                    }
                                    DeckManagerDisp2dMainSetEndReq();
                                    // The decide sound plays only if the flag set above was
                                    // cleared during the end request.
                                    if (nsStronghold.ComStronghold.ReturnToCardListFromStock == false)
                                    {
                                        m_Sound.DeckManagerSoundSetSeDecide();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // From the other display types the third button returns to the plain card
                        // list with the cancel sound.
                        main_button_sel = -1;
                        DeckManagerDisp2dMainSetDispType(eDispType.eCARD_LIST);
                        m_Sound.DeckManagerSoundSetSeCancel();
                    }
                    break;

                case (int)eCardSelectButton.eBUTTON4:
                    if (m_DispType == eDispType.eCARD_LIST)
                    {
                        if (Common.GetProgOpenNo(Common.PROG_OPEN_STOCK))
                        {

                            int worldStockMax;
                            int worldStockNum;

                            // Storage counts come back through out parameters; when the count has
                            // reached the maximum only the full dialog is shown.
                            ComUser.ComUserGetCardStockData(out worldStockMax, out worldStockNum);

                            if (worldStockMax <= worldStockNum)
                            {
                                DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eCARD_STOCK_MOVE_FULL1);
                            }
                            else
                            {
                                // With no move time left the storage item flow starts unless the
                                // season-off flag is set; with time left the screen switches to
                                // the stock display.
                                if (nsStronghold.ComStronghold.GetCardStockMoveTime() <= 0)
                                {
                                    if (ComUser.ComUserGetSeasonOffFlg() == false)
                                    {
                                        ComDisp2dCardStockItem.ComDisp2dCardStockItemSetStartReq();
                                    }
                                }
                                else
                                {
                                    DeckManagerDisp2dMainSetDispType(eDispType.eCARD_STOCK);
                                    m_Sound.DeckManagerSoundSetSeDecide();

                                    m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_MAIN], 3724, 3724);
                                }

                            }
                        }
                    }
                    else if (m_DispType == eDispType.eCARD_ADD)
                    {
                        // In composition add the fourth button only raises m_CompoAddAutoSelect
                        // and plays the decide sound.
                        m_CompoAddAutoSelect = true;
                        m_Sound.DeckManagerSoundSetSeDecide();
                    }
                    break;

                default:
                    break;
            }

            // Animations compare against the previous call's m_CardListButtonType and
            // m_MainButtonSel: a layout change plays the switch frame of column 0, losing the
            // highlight plays the old column's frames 2-3, and a new highlight plays frames 0-1.
            if (m_CardListButtonType != button_type)
            {
                m_FlashUI.PlayAnimeOnce2(main_button_id, (short)cardlist_main_button_frame_tbl[button_type, 0, 4]);
            }
            else if (main_button_sel == -1)
            {
                if (m_MainButtonSel != -1)
                {
                    m_FlashUI.PlayAnimeOnce2(main_button_id, (short)cardlist_main_button_frame_tbl[button_type, m_MainButtonSel, 2], (short)cardlist_main_button_frame_tbl[button_type, m_MainButtonSel, 3]);
                }
            }
            else if (m_MainButtonSel != main_button_sel)
            {
                m_FlashUI.PlayAnimeOnce2(main_button_id, (short)cardlist_main_button_frame_tbl[button_type, main_button_sel, 0], (short)cardlist_main_button_frame_tbl[button_type, main_button_sel, 1]);
            }

            // These fields are written only after the comparisons above, so the next call compares
            // against this call's state.
            m_MainButtonSel = main_button_sel;
            m_CardListButtonType = button_type;

            // In the collection screen image 3467 is mapped to 3468 or to itself according to
            // m_CollectNotGet, matching the toggle done by the second button.
            if (m_DispType == eDispType.eCARD_COLLECTION)
            {
                // collection type
                if (m_CollectNotGet)
                {
                    m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_MAIN], 3467, 3468);
                }
                else
                {
                    m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eCARDLIST_MAIN], 3467, 3467);
                }
            }
            else if (m_DispType == eDispType.eCARD_ADD)
            {
                //CARD_ADD
                if (m_TutoFlg)
                {
                    // existCheck stays false when input was not accepted this call, and then the
                    // second tutorial image replaces the first.
                    if (existCheck)
                    {
                        m_FlashUI.ReplaceImageTex(main_button_id, tutoBtnExchangeTbl[0], tutoBtnExchangeTbl[0]);
                    }
                    else
                    {
                        m_FlashUI.ReplaceImageTex(main_button_id, tutoBtnExchangeTbl[0], tutoBtnExchangeTbl[1]);
                    }
                }
            }

            return tutoBtnCheck;
        }

        /// <summary>
        /// 自動選択対象カードの取得
        /// </summary>
        private int DeckManagerDisp2dMainGetAutoSelectCardNo(int list_no, int auto_selelct_rare)
        {
            // Returns the owner card number at sorted position list_no when it may be auto-picked
            // for auto_selelct_rare, otherwise -1; once 12 or more cards are checked nothing more
            // is picked.
            int m_parm_card_no;
            Owner2Card owner_card;
            if (m_CardListCheckCardNum >= 12)
            {
                return -1;
            }

            // A negative sort result means the position holds no card.
            m_parm_card_no = m_CardList.DeckManagerDisp2dCardListGetSortCardNo(list_no);
            if (m_parm_card_no < 0)
            {
                return -1;
            }

            // Any mark in m_CardListChkStat, such as eCHECK or eSELL, excludes the card.
            if (m_CardListChkStat[m_parm_card_no] != eCardChkStat.eNONE)
            {
                return -1;
            }

            // Filters read the card parameter of the owner card entry: param 34 must equal the
            // requested value, and params 1, 11 or 12 above zero, param 33 equal to 11, or the
            // event flag each reject the card.
            owner_card = ComUser.ComUserGetComOwner2Card(m_parm_card_no).ComOwner2CardGetCardParam();

            // 指定のレア度と異なる場合はNG
            if (owner_card.GetParam(34) != auto_selelct_rare)
            {
                return -1;
            }

            if (owner_card.GetParam(1) > 0)
            {
                return -1;
            }
            if (owner_card.GetParam(11) > 0)
            {
                return -1;
            }
            if (owner_card.GetParam(12) > 0)
            {
                return -1;
            }
            if (owner_card.GetParam(33) == 11)
            {
                return -1;
            }
            // イベントカードはNG
            if (owner_card.GetEventParamFlg())
            {
                return -1;
            }

            // 他のデッキに編成されているカードはNG
            {
                // 所属デッキチェック
                int lp_deck;
                int lp_num;
                // The id is searched in each of three decks; the inner break leaves lp_num below
                // COMP_LIST_MAX_NUM, the outer break then leaves lp_deck below 3, and that is how
                // a match is seen after the loops.
                long card_id = owner_card.GetId();
                for (lp_deck = 0; lp_deck < 3; lp_deck++)
                {
                    // 検索
                    for (lp_num = 0; lp_num < COMP_LIST_MAX_NUM; lp_num++)
                    {
                        if (ComUser.ComUserGetDeckCardId(lp_deck, lp_num) == card_id)
                        {
                            break;
                        }
                    }
                    // 情報取得
                    if (lp_num < COMP_LIST_MAX_NUM)
                    {
                        break;
                    }
                }

                // 発見
                if (lp_deck < 3)
                {
                    return -1;
                }
            }

            return m_parm_card_no;
        }

        /// <summary>
        /// Reports whether any card in sorted order could be auto-picked, stopping at the first
        /// one, and returns false at once when 12 or more cards are checked. Its filters match
        /// DeckManagerDisp2dMainGetAutoSelectCardNo except that any param 34 below 3 passes and
        /// param 12 is not tested.
        /// </summary>
        private bool DeckManagerDisp2dMainChkAutoSelect()
        {
            if (m_CardListCheckCardNum >= 12)
            {
                return false;
            }

            // 選択可能なカードがあるかのチェック
            {
                Owner2Card owner_parm_card_work;
                int m_parm_card_no;
                // Every sort position up to ComUser.OWNER_CARD_MAX is visited, with empty and
                // marked positions skipped, so the cost grows with that maximum times the deck
                // search.
                for (int lp_sort = 0; lp_sort < ComUser.OWNER_CARD_MAX; lp_sort++)
                {
                    m_parm_card_no = m_CardList.DeckManagerDisp2dCardListGetSortCardNo(lp_sort);
                    if (m_parm_card_no < 0)
                    {
                        continue;
                    }

                    if (m_CardListChkStat[m_parm_card_no] != eCardChkStat.eNONE)
                    {
                        continue;
                    }

                    owner_parm_card_work = ComUser.ComUserGetComOwner2Card(m_parm_card_no).ComOwner2CardGetCardParam();
                    if (owner_parm_card_work.GetParam(34) >= 3)
                    {
                        continue;
                    }

                    if (owner_parm_card_work.GetParam(1) > 0)
                    {
                        continue;
                    }
                    if (owner_parm_card_work.GetParam(11) > 0)
                    {
                        continue;
                    }
                    if (owner_parm_card_work.GetParam(33) == 11)
                    {
                        continue;
                    }
                    if (owner_parm_card_work.GetEventParamFlg())
                    {
                        continue;
                    }

                    // 所属デッキチェック
                    {
                        int lp_deck;
                        int lp_num;
                        long card_id = owner_parm_card_work.GetId();
                        // Same three-deck search as in DeckManagerDisp2dMainGetAutoSelectCardNo; a
                        // card found in any deck is skipped instead of ending the scan.
                        for (lp_deck = 0; lp_deck < 3; lp_deck++)
                        {
                            // 検索
                            for (lp_num = 0; lp_num < COMP_LIST_MAX_NUM; lp_num++)
                            {
                                if (ComUser.ComUserGetDeckCardId(lp_deck, lp_num) == card_id)
                                {
                                    break;
                                }
                            }
                            // 情報取得
                            if (lp_num < COMP_LIST_MAX_NUM)
                            {
                                break;
                            }
                        }

                        // 発見
                        if (lp_deck < 3)
                        {
                            continue;
                        }
                    }

                    // 選択可能
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// カード売却処理
        /// </summary>
        private void DeckManagerDisp2dMainContCardSell()
        {
            // Advances the sale one step per call according to m_CardSellStep: eDIALOG, eACCESS,
            // eSELL_WAIT, eSELL_COMP, eSELL_AFTER and back to eNONE, with NO or a failed access
            // returning to eNONE early.
            int lp;
            long[] a_update_card_id = null;
            Owner2Card owner_parm_card_work;
            int sell_type;
            int card_sell_ok;
            bool rare_5_sel = false;
            bool rare_4_sel = false;
            bool ele_over_card_sel = false;

            // Message ids for the warning dialog: row 0 for the list view and row 1 for the status
            // view, with sell_type as the column, which is 1 to 5 where it is used.
            int[,] sell_tbl = new int[2, 8]
            {
                { 0, 91, 92, 94, 93, 95, 96, 97 },
                { 0, 98, 99,101,100,102,103,104 }
            };
            // 確認ダイアログ
            Common.AddCount(ref m_CntCardSellStep, 1);
            if (m_CardSellStep == eCardSellStep.eDIALOG)
            {
                // The dialog is built only when m_CntCardSellStep equals 1 after the increment
                // above; later calls in this step only poll MenuDialog_Base.Result.
                if (m_CntCardSellStep == 1)
                {
                    m_CardListCheckCardNum = 0;
                    rare_5_sel = false;
                    rare_4_sel = false;
                    ele_over_card_sel = false;

                    // The status view judges the single m_StatusCard; otherwise every owner card
                    // marked eCHECK is counted and judged, rebuilding m_CardListCheckCardNum from
                    // zero.
                    if (m_DispType == eDispType.eCARD_STATUS)
                    {
                        if (m_StatusCard.GetParam(34) >= 2)
                        {
                            rare_5_sel = true;
                        }
                        // Param 11 takes precedence: a card with param 11 at 1 or more sets
                        // ele_over_card_sel and its param 1 is not looked at.
                        if (m_StatusCard.GetParam(11) >= 1)
                        {
                            ele_over_card_sel = true;
                        }
                        else if (m_StatusCard.GetParam(1) >= 1)
                        {
                            rare_4_sel = true;
                        }
                        m_CardListCheckCardNum = 1;
                    }
                    else
                    {
                        for (lp = 0; lp < ComUser.OWNER_CARD_MAX; lp++)
                        {
                            if (m_CardListChkStat[lp] == eCardChkStat.eCHECK)
                            {
                                m_CardListCheckCardNum++;
                                owner_parm_card_work = ComUser.ComUserGetOwner2Card(lp);
                                if (owner_parm_card_work.GetParam(34) >= 2)
                                {
                                    rare_5_sel = true;
                                }
                                if (owner_parm_card_work.GetParam(11) >= 1)
                                {
                                    ele_over_card_sel = true;
                                }
                                else if (owner_parm_card_work.GetParam(1) >= 1)
                                {
                                    rare_4_sel = true;
                                }
                            }
                        }
                    }

                    MenuDialogCommon p_cmn_dialog;
                    // Instance is called before GetComponent, and the component is reset with
                    // Initialize before any button or message is added.
                    MenuDialog_Base.Instance();

                    p_cmn_dialog =
                        (MenuDialogCommon)MenuDialog_Base.GetComponent();

                    p_cmn_dialog.Initialize();

                    // With nothing checked only a single YES button is offered, with a warning
                    // sound.
                    if (m_CardListCheckCardNum == 0)
                    {
                    	p_cmn_dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
                		p_cmn_dialog.AddButton(MenuDialog_Base.eButtonType.YES);
                		p_cmn_dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG1);
                        m_Sound.DeckManagerSoundSetSeWarning();
                    }
                    else if (rare_5_sel || ele_over_card_sel || rare_4_sel)
                    {
                        // sell_type adds 1 for rare_5_sel and either 4 for ele_over_card_sel or 2
                        // for rare_4_sel, so rare_5_sel with rare_4_sel gives 3 and rare_5_sel
                        // with ele_over_card_sel gives 5.
                        sell_type = 0;
                        if (rare_5_sel == true)
                        {
                            sell_type += 1;
                        }
                        if (ele_over_card_sel == true)
                        {
                            sell_type += 4;
                        }
                        else if (rare_4_sel == true)
                        {
                            sell_type += 2;
                        }
                        // card_sell_ok chooses the sell_tbl row, and
                        // ComDisp2dCardSetStatusSellDialog is told whether the dialog comes from
                        // the status view.
                        if (m_DispType == eDispType.eCARD_STATUS)
                        {
                            card_sell_ok = 1;
                            m_ComCard.ComDisp2dCardSetStatusSellDialog(true);
                        }
                        else
                        {
                            card_sell_ok = 0;
                            m_ComCard.ComDisp2dCardSetStatusSellDialog(false);
                        }
            			p_cmn_dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
                		p_cmn_dialog.AddButton(MenuDialog_Base.eButtonType.YES);
            	        p_cmn_dialog.AddButton(MenuDialog_Base.eButtonType.NO);
                        p_cmn_dialog.AddCheckBox(Common.GetMessageLoader().
							GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG7));
		                p_cmn_dialog.SetMessage((nsMsgEnum.MsgEnumData.eMsgNum)sell_tbl[card_sell_ok, sell_type]);
                        m_Sound.DeckManagerSoundSetSeWarning();
                    }
                    else
                    {
            			p_cmn_dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
                		p_cmn_dialog.AddButton(MenuDialog_Base.eButtonType.YES);
                		p_cmn_dialog.AddButton(MenuDialog_Base.eButtonType.NO);
                        if (m_DispType == eDispType.eCARD_STATUS)
                        {
                            m_ComCard.ComDisp2dCardSetStatusSellDialog(true);
                            p_cmn_dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG21);
                        }
                        else
                        {
                            m_ComCard.ComDisp2dCardSetStatusSellDialog(false);
                            p_cmn_dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG2);
                        }
                    }
                }

                // The result is polled on every call in this step, so YES or NO pressed on a later
                // call moves the step; both paths clear the status sell dialog flag.
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) // YES
                {
                    DeckManagerDisp2dMainSetCardSellStep(eCardSellStep.eACCESS);
                    m_ComCard.ComDisp2dCardSetStatusSellDialog(false);
                }
                else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)// NO
                {
                    DeckManagerDisp2dMainSetCardSellStep(eCardSellStep.eNONE);
                    m_ComCard.ComDisp2dCardSetStatusSellDialog(false);
                }
            }
            // カード売却データアクセス中
            else if (m_CardSellStep == eCardSellStep.eACCESS)
            {
                if (m_CntCardSellStep == 1)
                {
                    // The id array is sized by the count from the dialog step and filled while
                    // recounting; the status view sends only m_StatusCard's id.
                    a_update_card_id = new long[m_CardListCheckCardNum];
                    m_CardListCheckCardNum = 0;

                    if (m_DispType == eDispType.eCARD_STATUS)
                    {
                        a_update_card_id[0] = m_StatusCard.GetId();
                        m_CardListCheckCardNum = 1;
                    }
                    else
                    {
                        for (lp = 0; lp < ComUser.OWNER_CARD_MAX; lp++)
                        {
                            if (m_CardListChkStat[lp] == eCardChkStat.eCHECK)
                            {
                                owner_parm_card_work = ComUser.ComUserGetOwner2Card(lp);
                                a_update_card_id[m_CardListCheckCardNum] = owner_parm_card_work.GetId();
                                m_CardListCheckCardNum++;
                            }
                        }
                    }
                    // m_CardSellNowFlg is one of the conditions that block button input in
                    // DeckManagerDisp2dMainContCardListButton while the sale is in progress.
                    m_CardSellNowFlg = true;
                }
                // The access request is made on each call in this step and its returned step kept
                // in m_DeckLoadStat; eCOMP finishes the sale, and any value above eCOMP returns to
                // eNONE without marking cards.
                m_DeckLoadStat = (int)Common.GetComNet().ComNetSetCardSellDbAccessReq(a_update_card_id);
                if (m_DeckLoadStat == (int)nsNet.ComNetMain.eAccessStep.eCOMP)
                {
                    // On success each sold card is marked eSELL, set as sold in the card list, and
                    // its master card's param 12 is added to m_CardSellDct.
                    m_CardSellDct = 0;

                    // カードを売却済に設定する
                    if (m_DispType == eDispType.eCARD_STATUS)
                    {
                        m_CardListChkStat[m_CardStatusCardNo] = eCardChkStat.eSELL;
                        m_CardList.DeckManagerDisp2dCardListSetCardSell(m_CardStatusCardNo);
                        m_CardSellDct += ComUser.ComUserGetOwner2Card(m_CardStatusCardNo).GetMasterCard().GetParam(12);
                    }
                    else
                    {
                        for (lp = 0; lp < ComUser.OWNER_CARD_MAX; lp++)
                        {
                            if (m_CardListChkStat[lp] == eCardChkStat.eCHECK)
                            {
                                m_CardListChkStat[lp] = eCardChkStat.eSELL;
                                m_CardList.DeckManagerDisp2dCardListSetCardSell(lp);
                                m_CardSellDct += ComUser.ComUserGetOwner2Card(lp).GetMasterCard().GetParam(12);
                            }
                        }
                    }

                    // DCT増加売却
                    sell_type = m_Net.DeckManagerNetGetSellDctUp();
                    // The sum is scaled by the percentage from DeckManagerNetGetSellDctUp with
                    // integer division, e.g. 300 at 150 gives 450 and 7 at 150 gives 10; sell_type
                    // is reused to hold that percentage.
                    m_CardSellDct = (m_CardSellDct * sell_type) / 100;

                    m_CardSellNowFlg = false;
                    m_CardSellCompFlg = true;
                    DeckManagerDisp2dMainSetCardSellStep(eCardSellStep.eSELL_WAIT);
                }
                // エラー回避
                else if (m_DeckLoadStat > (int)nsNet.ComNetMain.eAccessStep.eCOMP)
                {
                    m_CardSellNowFlg = false;
                    DeckManagerDisp2dMainSetCardSellStep(eCardSellStep.eNONE);
                }
            }
            // カード売却待ち
            else if (m_CardSellStep == eCardSellStep.eSELL_WAIT)
            {
                // The step waits for MenuDialog_Base to report CLOSE before the result dialog is
                // built.
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)    // OK
                {
                    DeckManagerDisp2dMainSetCardSellStep(eCardSellStep.eSELL_COMP);
                }
            }
            // カード売却処理終了
            else if (m_CardSellStep == eCardSellStep.eSELL_COMP)
            {
                if (m_CntCardSellStep == 1)
                {
                    MenuDialogCommon p_cmn_dialog;
                    MenuDialog_Base.Instance();

                    p_cmn_dialog =
                        (MenuDialogCommon)MenuDialog_Base.GetComponent();

                    p_cmn_dialog.Initialize();
                    p_cmn_dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
                    p_cmn_dialog.AddButton(MenuDialog_Base.eButtonType.YES);
                    p_cmn_dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG5, m_CardSellDct);
                    // The DCT is added to the user when the result dialog is built, before YES is
                    // pressed.
                    ComUser.ComUserSetDCT(ComUser.ComUserGetDCT() + m_CardSellDct);
                }

                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) // OK (Yes)
                {
                    DeckManagerDisp2dMainSetCardSellStep(eCardSellStep.eSELL_AFTER);
                }
            }
            else if (m_CardSellStep == eCardSellStep.eSELL_AFTER)
            {
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)    // OK
                {
                    // After CLOSE the sell display returns to the plain list, while the status
                    // view only gets m_CardStatusSellFlg raised.
                    DeckManagerDisp2dMainSetCardSellStep(eCardSellStep.eNONE);
                    if (m_DispType == eDispType.eCARD_SELL)
                    {
                        DeckManagerDisp2dMainSetDispType(eDispType.eCARD_LIST);
                    }
                    else if (m_DispType == eDispType.eCARD_STATUS)
                    {
                        m_CardStatusSellFlg = true;
                    }
                }
            }
        }
    }
}
