/*
 * Sets up and tears down the deck manager's 2D display, and decides each frame whether touch,
 * card-list and deck-list input may go through. Initialisation creates one animated frame per card
 * slot and picks a starting tutorial step from the scene type and the current tutorial number. It
 * also raises the deck load request, resets the sell step and starts the back button. The end
 * check keeps the scene alive while the global menu points at one of this manager's own views;
 * otherwise it hides every part, releases cards and clears FlashUI. The input checks first apply
 * shared vetoes, then per-tutorial-step rules keyed on tp1 or card_no, and finally fall back to
 * stored flags. Small setters reset their step counters, and getters expose deck, composition and
 * list state.
 */
using UnityEngine;
using nsFORMATION_EDITDECK;

namespace nsCommon
{
    public partial class DeckManagerDisp2dMain
    {
        //初期化
        public void DeckManagerDisp2dMainInitAll()
        {
            //カードデータ初期化
            m_ComCard.ComDisp2dCardInitData();

            //カード枠アニメ準備
            {
                // The frame animation index, the value in g and the priority 94 are passed to
                // FlashUI as they stand. m_CardParts needs at least m_CardDispMaxNum slots,
                // because every index below that count is written.
                const int Ps_DeckMaster_Deck_Card_Frame = 157;
                string[] AnmList = formation_editDeck_anm_data.AnmList;
                int g = 12;
                // Each handle returned by SetData is kept at the same index in m_CardParts.
                // DeckManagerDisp2dMainEndAll later hides the frames through these handles using
                // the same loop bound.
                for (int a = 0; a < m_CardDispMaxNum; a++)
                {
                    m_CardParts[a] = m_FlashUI.SetData(g, AnmList, Ps_DeckMaster_Deck_Card_Frame, false);
                    m_FlashUI.SetPri(m_CardParts[a], 94);
                }
            }
            //チュートリアル初期化
            m_TutoFlg = false;                      //チュートリアルフラグオフ
            // The deck manager scene maps three tutorial numbers to their first steps, and the
            // card composition scene maps only the level-up tutorial. Every other scene type never
            // turns the tutorial on here.
            if (m_SceneType == DeckManagerScene.eSceneType.eDECK_MANAGER)
            {
                // GetTutoNo is called again in each else-if branch, so the chosen step assumes it
                // returns the same number throughout this call.
                if (ComTutorial.GetTutoNo() == ComTutorial.eTutoNo.eDECK_EDIT1)
                {
                    m_TutoStep = eTutoStep.eEDIT1_A1;       //チュートリアルステップ初期設定
                    m_TutoFlg = true;                   //チュートリアルフラグオン
                }
                else if (ComTutorial.GetTutoNo() == ComTutorial.eTutoNo.eDECK_EDIT2)
                {
                    m_TutoStep = eTutoStep.eEDIT2_A1;       //チュートリアルステップ初期設定
                    m_TutoFlg = true;                   //チュートリアルフラグオン
                }
                else if (ComTutorial.GetTutoNo() == ComTutorial.eTutoNo.eDECK_EDIT3)
                {
                    m_TutoStep = eTutoStep.eEDIT3_A1;       //チュートリアルステップ初期設定
                    m_TutoFlg = true;                   //チュートリアルフラグオン
                }
            }
            else if (m_SceneType == DeckManagerScene.eSceneType.eCARD_COMPO)
            {
                if (ComTutorial.GetTutoNo() == ComTutorial.eTutoNo.eLEVEL_UP)
                {
                    m_TutoStep = eTutoStep.eCOMPO1_A1;      //チュートリアルステップ初期設定
                    m_TutoFlg = true;                   //チュートリアルフラグオン
                }
            }
            // Tutorial display data is set up only when a step was chosen. It is given priority
            // 99, above the card frames' 94, and starts hidden.
            if (m_TutoFlg == true)
            {
                ComDisp2dTuto.ComDisp2dTutoInitData();
                ComDisp2dTuto.ComDisp2dTutoSetPri(99);
                ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
            }
            //デッキロードリクエスト生成
            m_DeckLoadReq = true;
            // Going through the setter rather than assigning m_CardSellStep directly also zeroes
            // m_CntCardSellStep.
            DeckManagerDisp2dMainSetCardSellStep(eCardSellStep.eNONE);
            {
                // The offset 98 is handed to the back-button start call unchanged, with the second
                // argument true.
                const int ANMCTRL_BUTTON_OFFSET = 98;
                ComDisp2dButton.ComDisp2dButtonInitBackButtonStart(ANMCTRL_BUTTON_OFFSET, true);
            }
        }

        //終了判定
        public bool DeckManagerDisp2dMainEndAll()
        {
            // While the global menu waits to switch scene, a target that is one of this manager's
            // own views is handled in place. The display type is switched, the next-scene request
            // is acknowledged and m_GMenuLoopFlg is set. Returning false means no teardown has
            // run, so the caller must keep calling this method until it returns true.
            if (Common.ChkGMenuNextSceneWait() == true)
            {
                // The CARD_DECK, CARD_COMP and CARD_LIST targets map to the eDECK_LIST,
                // eCARD_COMPO and eCARD_LIST display types respectively. Any other target falls
                // through to the teardown below.
                if (Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_DECK)
                {
                    DeckManagerDisp2dMainSetDispType(eDispType.eDECK_LIST);
                    Common.SetGMenuNextSceneReq();
                    m_GMenuLoopFlg = true;
                    return false;
                }
                else if (Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_COMP)
                {
                    DeckManagerDisp2dMainSetDispType(eDispType.eCARD_COMPO);
                    Common.SetGMenuNextSceneReq();
                    m_GMenuLoopFlg = true;
                    return false;
                }
                else if ((Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST) == true) &&
                    (Common.GetGMenuNextScene() == ComGMenu.eScene.CARD_LIST))
                {
                    DeckManagerDisp2dMainSetDispType(eDispType.eCARD_LIST);
                    Common.SetGMenuNextSceneReq();
                    m_GMenuLoopFlg = true;
                    return false;
                }
            }

            // The bound of 12 is fixed, so m_Parts must hold at least 12 handles.
            for (int a = 0; a < 12; a++)
            {
                m_FlashUI.SetDrawFlag(m_Parts[a], false);
            }
            // Frame draw flags and card display flags are cleared in two separate loops, both
            // bounded by m_CardDispMaxNum. The first works through FlashUI handles and the second
            // through m_ComCard slots.
            for (int a = 0; a < m_CardDispMaxNum; a++)
            {
                m_FlashUI.SetDrawFlag(m_CardParts[a], false);
            }
            for (int a = 0; a < m_CardDispMaxNum; a++)
            {
                m_ComCard.ComDisp2dCardSetDispFlg(a, false);
            }
                        ComDisp2dButton.ComDisp2dButtonSetBackButtonEnd();

            //GMENU復帰登録
            Common.m_GMenuKeepScene = ComGMenu.eScene.NONE;

            //カード終了
            m_ComCard.ComDisp2dCardSetRelease();
            m_Scr2.Destroy();
            // The fixed bound of 21 means m_Message must hold at least 21 entries.
            for (int a = 0; a < 21; a++)
            {
                m_Message[a].SetDrawFlag(false);
            }

            //FlashUIクリア
            m_FlashUI.ClearDataScene();

            // True is reached only after the full teardown path has run once.
            return true;
        }

        //終了アクセスフラグ
        private void DeckManagerDisp2dMainEndAccess()
        {
            // This method only ever sets m_EndAccessFlg to true and never clears it. Collection,
            // pack and read-only scenes always set it, and otherwise a pending global-menu scene
            // change sets it. Failing both, the owner card count result decides.
            if (m_SceneType == DeckManagerScene.eSceneType.eCARD_COLLECTION ||
                m_SceneType == DeckManagerScene.eSceneType.eCARD_PACK ||
                m_SceneType == DeckManagerScene.eSceneType.eDECK_READ_ONLY)
            {
                m_EndAccessFlg = true;
            }
            else if (Common.ChkGMenuNextSceneWait() == true)
            {
                m_EndAccessFlg = true;
            }
            else if (Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST) == true)
            {
                // With the menu card list program open, a loaded result of 1 or 2 sets the flag.
                // For example, KeepCnt 1 sets it here, while any other value leaves the flag
                // unchanged.
                short KeepCnt = ComLoad.OwnerCardNumLoad(true);
                if (KeepCnt == 2 || KeepCnt == 1)
                {
                    m_EndAccessFlg = true;
                }
            }
            else if (ComLoad.OwnerCardNumLoad(true) == 2)
            {
                m_EndAccessFlg = true;
            }
        }

        //サウンドセット
        public void DeckManagerDisp2dMainSetSound(DeckManagerSound sound)
        {
            // DeckManagerDisp2dMainSetEndReq calls a method on m_Sound. The sound object must
            // therefore be set before any end request, or that call throws a
            // NullReferenceException.
            m_Sound = sound;
        }

        //カード拒絶フラグセット（カードリストから呼ばれる）
        public void DeckManagerDisp2dMainSetCardRock(int card_no)
        {
            // card_no indexes m_CardListChkStat directly with no range check, so an out-of-range
            // number throws IndexOutOfRangeException.
            m_CardListChkStat[card_no] = eCardChkStat.eROCK;
        }

        //カードデッキ所持番号取得
        public int DeckManagerDisp2dMainChkDeckCardNo(int card_no)
        {
            // This is a linear search over COMP_LIST_MAX_NUM slots that returns the lowest slot
            // holding card_no. If the number appears twice, the earlier slot wins, and -1 means no
            // slot matched.
            for (int a = 0; a < COMP_LIST_MAX_NUM; a++)
            {
                if (m_DeckCardNo[a] == card_no)
                {
                    return a;
                }
            }
            return -1;
        }

        //カードデッキ番号取得
        public int DeckManagerDisp2dMainGetDeckCardNo(int no1)
        {
            // no1 is used as an array index without any check, and the same holds for the two
            // getters that follow.
            return m_DeckCardNo[no1];
        }

        //取得済みカード情報取得
        public Owner2Card DeckManagerDisp2dMainGetReadOnlyCard(int no1)
        {
            return m_ReadOnlyCard[no1];
        }

        //カード合成リスト番号取得
        public int DeckManagerDisp2dMainGetCompoCardNo(int list_no)
        {
            return m_CompoCardNo[list_no];
        }

        //カード合成リスト番号セット
        public void DeckManagerDisp2dMainSetCompoCardNo(int list_no, int card_no)
        {
            // The card number and its owned-card id are stored as a pair. For example, list_no 3
            // with card_no 10 stores 10 and the id of owned card 10, while card_no -1 stores -1
            // and an id of -1.
            m_CompoCardNo[list_no] = card_no;

            if (m_CompoCardNo[list_no] >= 0)
            {
                // The id is read once, at set time. If the owned card list changes later,
                // m_CompoCardId keeps the old id until this setter is called again for that slot.
                m_CompoCardId[list_no] = ComUser.ComUserGetOwner2Card(m_CompoCardNo[list_no]).GetId();
            }
            else
            {
                m_CompoCardId[list_no] = -1;
            }
        }

        //カード合成所持ＩＤチェック
        public int DeckManagerDisp2dMainChkCompoCardNo(long card_id)
        {
            // The search here is by id, not by card number. Slots cleared through
            // DeckManagerDisp2dMainSetCompoCardNo hold id -1, so passing -1 returns the first
            // cleared slot.
            for (int a = 0; a < COMP_LIST_MAX_NUM; a++)
            {
                if (m_CompoCardId[a] == card_id)
                {
                    return a;
                }
            }
            return -1;
        }

        //表示状態取得
        public eDispType DeckManagerDisp2dMainGetDispType()
        {
            return m_DispType;
        }

        //表示状態セット
        private void DeckManagerDisp2dMainSetDispType(eDispType type)
        {
            // The old type is saved before it is overwritten, so a later read of m_DispTypeOld
            // sees the type that was shown before. Setting the same type again makes both fields
            // equal.
            m_DispTypeOld = m_DispType;
            m_DispType = type;

            // The counter restarts at 0 on every call, even when the type does not change.
            m_CntDispType = 0;
        }

        //カード売却ステップセット
        private void DeckManagerDisp2dMainSetCardSellStep(eCardSellStep type)
        {
            // Every sell step change goes through this setter, so m_CntCardSellStep always
            // restarts with the new step.
            m_CardSellStep = type;
            m_CntCardSellStep = 0;
        }

        //カード収得ステップセット
        private void DeckManagerDisp2dMainSetCardStockStep(eCardStockStep type)
        {
            // This follows the same pattern for the stock step: the counter is zeroed together
            // with each new step.
            m_CardStockStep = type;
            m_CntCardStockStep = 0;
        }

        //次シーンへのリクエスト生成
        private void DeckManagerDisp2dMainSetEndReq()
        {
            // Besides starting the fade, m_EndReq also makes DeckManagerDisp2dMainChkTouchInput
            // return false from then on, through its final check.
            m_Sound.DeckManagerSoundSetSeMenuOff();
            m_EndReq = true;
            GUIFader.StartFadeOut();
        }

        //デッキ選択番号取得
        public int DeckManagerDisp2dMainiGetDeckSelectNo()
        {
            return m_DeckSelectNo;
        }

        //タッチ入力チェック
        private bool DeckManagerDisp2dMainChkTouchInput(int tp1)
        {
            // The global menu, the menu tab cursor or touch, and card stock item control each
            // block touch input outright, before any tutorial rule is looked at.
            if (Common.ChkGMenu() == true)
            {
                return false;
            }
            if ((Common.ChkGMenuTabCorsor() == true) || (Common.ChkGMenuTabTouch() == true))
            {
                return false;
            }

            if (ComDisp2dCardStockItem.ComDisp2dCardStockItemChkControl() == true)
            {
                return false;
            }

            //チュートリアルポインタ前作業
            if (m_TutoFlg == true)
            {
                // During a tutorial each step either returns true, which allows the touch at once
                // and skips the dialog, freeze and end checks below, or returns false to block it.
                // It may also break, which falls through to those checks, and a step with no case
                // here falls through as well.
                switch (m_TutoStep)
                {
                    //デッキ編集１
                    case eTutoStep.eEDIT1_A1:
                        return false;
                    case eTutoStep.eEDIT1_B1:            //デッキ編集の解説
                        return false;
                    case eTutoStep.eEDIT1_B2:            //デッキの中のカード消去
                        // Most guided steps follow this shape: tp1 2 is allowed outright, tp1 1
                        // still has to pass the dialog checks, and any other value is blocked. For
                        // example, at eEDIT1_B2 a tp1 of 2 passes even while m_DialogFlg is set.
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eEDIT1_B3:
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eEDIT1_C1:            //デッキカードをはずしてみましょう
                        return false;
                    case eTutoStep.eEDIT1_D1:            //ここから該当項目自動選択
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eEDIT1_D2:            //決定ボタン提示中
                        // At eEDIT1_D2 only tp1 2 gets through, and even then it must still pass
                        // the dialog checks.
                        if (tp1 == 2)
                        {
                            break;
                        }
                        return false;

                    //デッキ編集２
                    case eTutoStep.eEDIT2_A1:            //デッキ編集の解説再説明
                        return false;
                    case eTutoStep.eEDIT2_A2:            //デッキの中のカード消去
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eEDIT2_A3:            //カード配置ナビ無し
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eEDIT2_A4:            //カードの配置終了時
                        return false;
                    case eTutoStep.eEDIT2_B1:            //デッキリーダーキャラクター再説明
                    case eTutoStep.eEDIT2_B1B:
                        return false;
                    case eTutoStep.eEDIT2_B2:            //デッキにカードを配置してみせる
                        // This step reverses the usual shape. tp1 2 is blocked, and only tp1 1
                        // goes on to the dialog checks.
                        if (tp1 == 2)
                        {
                            return false;
                        }
                        else if (tp1 != 1)
                        {
                            return false;
                        }
                        break;
                    case eTutoStep.eEDIT2_B3:            //デッキにカードを配置してみせる
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eEDIT2_C1:            //デッキ水増し制限説明
                        return false;
                    case eTutoStep.eEDIT2_C2:            //先頭を必ず後続と同じ属性のカードに変更
                        // At eEDIT2_C2 only tp1 0 is blocked, so every other value falls through.
                        // eEDIT2_C3 lets every value fall through.
                        if (tp1 == 0)
                        {
                            return false;
                        }
                        else
                        {
                            break;
                        }
                    case eTutoStep.eEDIT2_C3:            //装備使用回数/装備カード化

                        break;

                    //デッキ編集３
                    case eTutoStep.eEDIT3_A1:            //デッキ編集の解説
                        return false;
                    case eTutoStep.eEDIT3_A3:            //Ｎ番の席にカード配置
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eEDIT3_A4:            //リーダーの配置決定に合わせて表示獲得同時出現
                        return false;
                    case eTutoStep.eEDIT3_A5:            //読ませるだけ
                        return false;
                    case eTutoStep.eEDIT3_A6:            //カード２枚目決定後３枚目を待つ
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eEDIT3_A7:            //３〜５
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eEDIT3_C1:            //読ませるだけ
                        return false;
                    case eTutoStep.eEDIT3_C2:            //読ませるだけ初期カードリストに注目
                        return false;
                    case eTutoStep.eEDIT3_B1:            //読ませるだけ
                        return false;
                    case eTutoStep.eEDIT3_B2:            //読ませるだけ
                        return false;
                    case eTutoStep.eEDIT3_B3:            //随時更新
                        return false;
                    case eTutoStep.eEDIT3_D1:            //カードステータスデータを見ていただけます
                        return false;
                    case eTutoStep.eEDIT3_D2:            //カードステータスのタップ
                        // Unlike most steps, eEDIT3_D2 allows only tp1 0 outright and blocks
                        // everything else.
                        if (tp1 == 0)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eEDIT3_D3:            //カードステータスの解説１
                    case eTutoStep.eEDIT3_D4:            //カードステータスの解説２
                        break;
                    case eTutoStep.eEDIT3_D5:            //読ませるだけ
                        return false;
                    case eTutoStep.eEDIT3_D6:            //カードステータスはここまで
                        return false;
                    case eTutoStep.eEDIT3_D7:            //デッキに配置し直しを指示
                        return false;
                    case eTutoStep.eEDIT3_E1:            //インフォメーションボタン誘導
                        // eEDIT3_E1 allows both tp1 2 and tp1 1 outright, with no dialog check.
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            return true;
                        }
                        return false;

                    //カードコンポ１
                    case eTutoStep.eCOMPO1_A1:           //レベルアップ説明
                    case eTutoStep.eCOMPO1_A1B:
                        return false;
                    case eTutoStep.eCOMPO1_B1:           //誘導デッキ
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 0 || tp1 == 1)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eCOMPO1_B2:           //カードリストに注目
                        return false;
                    case eTutoStep.eCOMPO1_B3:           //ここから以下カードリスト選択可能にする
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eCOMPO1_C1:           //カードコンポを開始しました
                        return false;
                    case eTutoStep.eCOMPO1_C2:           //カードコンポを先に進めると一部解説
                        return false;
                    case eTutoStep.eCOMPO1_C3:           //素材は複数選択可能であることを説明しない
                        return false;
                    case eTutoStep.eCOMPO1_C3B:
                        return false;
                    case eTutoStep.eCOMPO1_C4:           //素材を１選択
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 0 || tp1 == 1)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eCOMPO1_C6:           //素材を３選択まで
                        if (tp1 == 2)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eCOMPO1_C8:
                        // At eCOMPO1_C8, tp1 2 and tp1 1 pass outright, while tp1 0 still needs
                        // the general checks.
                        if (tp1 == 2 ||
                            tp1 == 1)
                        {
                            return true;
                        }
                        else if (tp1 == 0)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eCOMPO1_C5:           //カード情報を見ることができますとカードステータスを出す
                        return false;
                    case eTutoStep.eCOMPO1_D1:           //選択したカードが何なのか解るのは本当に便利だよね
                    case eTutoStep.eCOMPO1_D1B:
                        return false;
                    case eTutoStep.eCOMPO1_D2:           //カードステータスをOPENし開いた場合とタッチして閉じた場合次へ
                        // A pending card status request allows the touch whatever tp1 is. Without
                        // one, tp1 1 passes, tp1 0 falls through and anything else is blocked.
                        if (m_CardStatusReq == true)
                        {
                            return true;
                        }
                        else if (tp1 == 1)
                        {
                            return true;
                        }
                        else if (tp1 == 0)
                        {
                            break;
                        }
                        return false;
                    case eTutoStep.eCOMPO1_F1:           //ールアップについての解説
                        return false;
                    case eTutoStep.eCOMPO1_H1:           //ナビナシでデッキ誘導
                        // At eCOMPO1_H1 only tp1 2 reaches the general checks.
                        if (tp1 == 2)
                        {
                            break;
                        }
                        return false;
                }
            }

            //デッキリスト作成時はタッチ入力チェックを行わない
            if (m_DialogFlg == false)
            {
                // Outside the tutorial overrides, a touch needs three things: no open dialog, a
                // freeze frame count of exactly 0 and no pending end request.
                if (m_DialogFreezeFrm == 0)
                {
                    if (m_EndReq == false)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        //カードリスト設定種類１取得
        public int DeckManagerDisp2dMainGetCardListSortSetType1()
        {
            return m_CardListSortSetType1;
        }

        //カードリスト設定種類２取得
        public int DeckManagerDisp2dMainGetCardListSortSetType2()
        {
            return m_CardListSortSetType2;
        }

        //カードリスト解放番号取得
        public int DeckManagerDisp2dMainGetCardListReleaseNo()
        {
            return m_CardListReleaseNo;
        }

        //カードコンポ選択番号取得
        public int DeckManagerDisp2dMainGetCompoMainSelectNo()
        {
            return m_CompoMainSelectNo;
        }

        //カードリストリセットリクエスト生成
        private void DeckManagerDisp2dMainSetCardListResetReq(bool fg1)
        {
            m_CardListResetReq = fg1;
        }

        //カードリスト入力フラグチェック
        private bool DeckManagerDisp2dMainChkCardListInputFlg(int card_no)
        {
            // Five vetoes apply first: the sort dialog, the general dialog, any sell step, any
            // stock step and card stock item control. Any one of them blocks card-list input
            // before the tutorial rules are checked.
            if (m_SortDialogFlg == true)
            {
                return false;
            }
            if (m_DialogFlg == true)
            {
                return false;
            }
            if (m_CardSellStep != eCardSellStep.eNONE)
            {
                return false;
            }
            if (m_CardStockStep != eCardStockStep.NONE)
            {
                return false;
            }
            if (ComDisp2dCardStockItem.ComDisp2dCardStockItemChkControl() == true)
            {
                return false;
            }

            //チュートリアルによる入力禁止
            if (m_TutoFlg == true)
            {
                // Tutorial steps whitelist specific card_no values. A true result here bypasses
                // m_CardListInputFlg entirely. For example, at eEDIT2_B3 card_no 4 or -1 returns
                // true even when the stored flag is false, while card_no 3 returns false.
                switch (m_TutoStep)
                {
                    //デッキ編集１
                    case eTutoStep.eEDIT1_B3:
                        if (card_no == 0)
                        {
                            return true;
                        }
                        if (card_no == -1)
                        {
                            return true;
                        }
                        return false;

                    //デッキ編集２
                    case eTutoStep.eEDIT2_A3:
                        if (card_no == 2)
                        {
                            return true;
                        }
                        if (card_no == -1)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eEDIT2_B3:
                        if (card_no == 4)
                        {
                            return true;
                        }
                        if (card_no == -1)
                        {
                            return true;
                        }
                        return false;

                    //デッキ編集３
                    case eTutoStep.eEDIT3_A5:
                        return false;
                    // During eEDIT3_A7 every card_no is allowed, whatever the stored flag says.
                    case eTutoStep.eEDIT3_A7:
                        return true;

                    //カードコンポ１
                    case eTutoStep.eCOMPO1_B2:
                        if (card_no == -1)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eCOMPO1_C5:
                        return false;
                    // eCOMPO1_C6, eCOMPO1_C8 and any step without a case fall back to the stored
                    // flag.
                    case eTutoStep.eCOMPO1_C6:
                    case eTutoStep.eCOMPO1_C8:
                        break;
                    default:
                        break;
                }
            }

            // This is the value last set through DeckManagerDisp2dMainSetCardListInputFlg.
            return m_CardListInputFlg;
        }

        //カードリスト入力フラグセット
        private void DeckManagerDisp2dMainSetCardListInputFlg(bool fg1)
        {
            m_CardListInputFlg = fg1;
        }

        //カードリスト解放フラグ取得
        public bool DeckManagerDisp2dMainGetCardListReleaseFlg()
        {
            return m_CardListReleaseFlg;
        }

        //カードデッキリスト初期設定リクエスト生成
        private void DeckManagerDisp2dMainSetDeckListResetReq()
        {
            m_DeckListResetReq = true;
        }

        //カードデッキリスト入力フラグチェック
        private bool DeckManagerDisp2dMainChkDeckListInputFlg(int card_no)
        {
            // The deck list uses its own veto order. It adds the global menu and tab checks, and
            // it does not check the sort dialog or card stock item control.
            if (m_CardSellStep != eCardSellStep.eNONE)
            {
                return false;
            }
            if (m_CardStockStep != eCardStockStep.NONE)
            {
                return false;
            }
            if (m_DialogFlg == true)
            {
                return false;
            }
            if ((Common.ChkGMenuTabCorsor() == true) || (Common.ChkGMenuTabTouch() == true))
            {
                return false;
            }
            if (Common.ChkGMenu() == true)
            {
                return false;
            }

            //チュートリアルによる入力禁止
            if (m_TutoFlg == true)
            {
                // As with the card list, a true result bypasses m_DeckListInputFlg, a false result
                // blocks, and a break falls back to the stored flag.
                switch (m_TutoStep)
                {
                    //デッキ編集１
                    case eTutoStep.eEDIT1_A1:
                        return false;
                    case eTutoStep.eEDIT1_B1:
                        return false;
                    case eTutoStep.eEDIT1_B2:
                        if (card_no == 4)
                        {
                            return true;
                        }
                        if (card_no == -1)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eEDIT1_B3:
                        return false;
                    case eTutoStep.eEDIT1_C1:
                        return false;
                    case eTutoStep.eEDIT1_D1:
                        return false;
                    case eTutoStep.eEDIT1_D2:
                        if (card_no == -1)
                        {
                            return true;
                        }
                        return false;

                    //デッキ編集２
                    case eTutoStep.eEDIT2_A1:
                        return false;
                    case eTutoStep.eEDIT2_A2:
                        if (card_no == 0)
                        {
                            return true;
                        }
                        if (card_no == -1)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eEDIT2_A3:
                        break;
                    case eTutoStep.eEDIT2_A4:
                        return false;
                    case eTutoStep.eEDIT2_B1:
                    case eTutoStep.eEDIT2_B1B:
                        return false;
                    case eTutoStep.eEDIT2_B2:
                        if (card_no == 4)
                        {
                            return true;
                        }
                        if (card_no == -1)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eEDIT2_B3:
                        break;
                    case eTutoStep.eEDIT2_C1:
                        return false;
                    case eTutoStep.eEDIT2_C2:
                        // At eEDIT2_C2, card_no 5 and above are blocked, and anything lower falls
                        // back to the stored flag.
                        if (card_no >= 5)
                        {
                            return false;
                        }
                        break;
                    case eTutoStep.eEDIT2_C3:
                        break;

                    //デッキ編集３
                    case eTutoStep.eEDIT3_A1:
                        return false;
                    case eTutoStep.eEDIT3_A3:
                        // The test is card_no < 0, so every negative number passes here, not just
                        // -1.
                        if (card_no < 0)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eEDIT3_A4:
                        return false;
                    case eTutoStep.eEDIT3_A5:
                        return false;
                    case eTutoStep.eEDIT3_A6:
                        if (card_no == 5)
                        {
                            return true;
                        }
                        if (card_no < 0)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eEDIT3_A7:
                        break;
                    case eTutoStep.eEDIT3_C1:
                        return false;
                    case eTutoStep.eEDIT3_C2:
                        return false;
                    case eTutoStep.eEDIT3_B1:
                        return false;
                    case eTutoStep.eEDIT3_B2:
                        return false;
                    case eTutoStep.eEDIT3_B3:
                        return false;
                    case eTutoStep.eEDIT3_D1:
                        return false;
                    case eTutoStep.eEDIT3_D2:
                        if (card_no == -1)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eEDIT3_D3:
                        return false;
                    case eTutoStep.eEDIT3_D4:
                        return false;
                    case eTutoStep.eEDIT3_D5:
                        return false;
                    case eTutoStep.eEDIT3_D6:
                        return false;
                    case eTutoStep.eEDIT3_D7:
                        return false;
                    case eTutoStep.eEDIT3_E1:
                        break;

                    //カードコンポ１
                    case eTutoStep.eCOMPO1_A1:
                    case eTutoStep.eCOMPO1_A1B:
                        return false;
                    case eTutoStep.eCOMPO1_B1:
                        if (card_no == -1)
                        {
                            return true;
                        }
                        if (card_no == 0)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eCOMPO1_B2:
                        return false;
                    case eTutoStep.eCOMPO1_B3:
                        return false;
                    case eTutoStep.eCOMPO1_C1:
                        return false;
                    case eTutoStep.eCOMPO1_C2:
                        return false;
                    case eTutoStep.eCOMPO1_C3:
                        return false;
                    case eTutoStep.eCOMPO1_C3B:
                        return false;
                    case eTutoStep.eCOMPO1_C4:
                        // card_no <= 12 also admits 0 and every negative number.
                        if (card_no <= 12)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eCOMPO1_C5:
                        return false;
                    case eTutoStep.eCOMPO1_C6:
                        return false;
                    case eTutoStep.eCOMPO1_C8:
                        return false;
                    case eTutoStep.eCOMPO1_D1:
                        return false;
                    case eTutoStep.eCOMPO1_D1B:
                        return false;
                    case eTutoStep.eCOMPO1_D2:
                        // At eCOMPO1_D2, card_no 1 to 12 and any negative number pass. For
                        // example, 0 returns false, 12 returns true and 13 returns false.
                        if (0 < card_no && card_no <= 12)
                        {
                            return true;
                        }
                        if (card_no < 0)
                        {
                            return true;
                        }
                        return false;
                    case eTutoStep.eCOMPO1_F1:
                        return false;
                    case eTutoStep.eCOMPO1_H1:
                        if (card_no < 0)
                        {
                            return true;
                        }
                        return false;
                }
            }

            // This is the value last set through DeckManagerDisp2dMainSetDeckListInputFlg.
            return m_DeckListInputFlg;
        }

        //カードデッキリスト入力フラグセット
        private void DeckManagerDisp2dMainSetDeckListInputFlg(bool fg1)
        {
            m_DeckListInputFlg = fg1;
        }

        //コレクション未取得フラグ取得
        public bool DeckManagerDisp2dMainGetCollectNotGet()
        {
            return m_CollectNotGet;
        }

        //デッキ読み込み完了チェック
        public bool DeckManagerDisp2dMainSetDeckLoadCompFlg()
        {
            // This method only returns the load-complete flag, and reading it changes no state.
            return m_DeckLoadCompFlg;
        }

        //デッキセーブリクエスト生成
        private void DeckManagerDisp2dMainSetDeckSaveReq()
        {
            // A save is requested only when m_LeaderCardNo is 0 or more. With a leader of -1 the
            // call does nothing, and m_DeckSaveCompFlg keeps its previous value.
            if (m_LeaderCardNo >= 0)
            {
                m_DeckSaveReq = true;
                // Clearing the completion flag together with the request means a completion
                // reported earlier is not taken as the result of this new save.
                m_DeckSaveCompFlg = false;
            }
        }
    }
}
