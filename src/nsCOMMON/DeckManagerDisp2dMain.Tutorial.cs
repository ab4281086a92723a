/*
 * Declares the enums this deck manager screen uses for buttons, display states, layout parts,
 * message slots, dialog kinds, and the steps of its sell, stock, purchase and enhancement flows.
 * It then drives the scripted tutorial and draws two numeric readouts. On each call the tutorial
 * driver loads the data row for m_TutoStep, shows that row's text on the step's first call, and
 * lets each step watch m_DispType, the dialog flag and the card slots to request a move forward or
 * an explicit jump. m_TutoStep, m_CntTutoStep, the two request flags and m_TutoWork1 carry state
 * between calls. The two refresh methods split integers into digits and swap digit textures on the
 * deck board part.
 */
using UnityEngine;

namespace nsCommon
{
    public partial class DeckManagerDisp2dMain
    {
        /// <summary>
        /// カード選択ボタン
        /// </summary>
        public enum eCardSelectButton
        {
            /// <summary>
            /// ソート
            /// </summary>
            eSORT = 0,
            /// <summary>
            /// eSORT is 0 and these unnamed buttons take 1 to 3, so eNUM equals 4, the number of
            /// buttons in this group.
            /// </summary>
            eBUTTON2,
            eBUTTON3,
            eBUTTON4,
            /// <summary>
            /// 最大値
            /// </summary>
            eNUM,
        }

        /// <summary>
        /// 編成メインボタン
        /// </summary>
        public enum eDeckButton
        {
            /// <summary>
            /// ボタン無し
            /// </summary>
            eNONE = -1,
            /// <summary>
            /// カード一覧
            /// </summary>
            eCARD_LIST = 0,

            /// <summary>
            /// 編成
            /// </summary>
            eORGANIZATION,

            /// <summary>
            /// 助っ人に確認
            /// </summary>
            eASSIST_CONFIRM,

            /// <summary>
            /// 最大値
            /// </summary>
            eNUM,

            /// <summary>
            /// 強化元カード
            /// </summary>
            eCOMPO_BASE = 0,

            /// <summary>
            /// 素材カード
            /// </summary>
            eCOMPO_ADD,

            /// <summary>
            /// 強化元カードを決定する
            /// </summary>
            eCOMPO_DECIDE,

            /// <summary>
            /// 自動編成を開始
            /// </summary>
            eAUTO_DECIDE = 0,

            /// <summary>
            /// 自動編成を中止
            /// </summary>
            eAUTO_CANCEL,
        }

        /// <summary>
        /// 状態
        /// </summary>
        public enum eDispType
        {
            /// <summary>
            /// No value is given here, so eNONE is 0 and eCARD_LIST is 1, while
            /// eDeckButton.eCARD_LIST is 0. Values of the two enums do not line up and must not be
            /// cast into one another. eNUM here is 15, counting eNONE.
            /// </summary>
            eNONE,

            /// <summary>
            /// カード一覧
            /// </summary>
            eCARD_LIST,

            /// <summary>
            /// カード売却
            /// </summary>
            eCARD_SELL,

            /// <summary>
            /// カード選択
            /// </summary>
            eCARD_SELECT,

            /// <summary>
            /// デッキリスト
            /// </summary>
            eDECK_LIST,

            /// <summary>
            /// デッキ一覧
            /// </summary>
            eDECK_AUTO,

            /// <summary>
            /// カード詳細
            /// </summary>
            eCARD_STATUS,

            /// <summary>
            /// カード強化
            /// </summary>
            eCARD_COMPO,

            /// <summary>
            /// カード追加
            /// </summary>
            eCARD_ADD,

            /// <summary>
            /// カード強化（直接）
            /// </summary>
            eCARD_DIR_COMPO,

            /// <summary>
            /// 図鑑
            /// </summary>
            eCARD_COLLECTION,

            /// <summary>
            /// デッキ一覧
            /// </summary>
            eDECK_READ_ONLY,

            /// <summary>
            /// アリーナデッキ一覧
            /// </summary>
            eDECK_ARENA,

            /// <summary>
            /// カード保管
            /// </summary>
            eCARD_STOCK,

            /// <summary>
            /// 助っ人確認
            /// </summary>
            eASSIST_CONFIRM,

            /// <summary>
            /// 最大値
            /// </summary>
            eNUM,
        }

        /// <summary>
        /// パーツ名
        /// </summary>
        private enum eParts
        {
            /// <summary>
            /// 背景
            /// </summary>
            eBG = 0,

            /// <summary>
            /// デッキボード
            /// </summary>
            eDECK_BOARD = 1,

            /// <summary>
            /// カードリストボード
            /// </summary>
            eDECK_CARD_BOARD,

            /// <summary>
            /// 編成板
            /// </summary>
            eCOMPO_MAIN_BOARD,

            /// <summary>
            /// 再選択ボタン
            /// </summary>
            eRELEASE_CARD,

            /// <summary>
            /// 前のページ
            /// </summary>
            eBACK_PAGE_CARD,

            /// <summary>
            /// 次のページ
            /// </summary>
            eNEXT_PAGE_CARD,

            /// <summary>
            /// デッキの部がす
            /// </summary>
            eDECK_BUT_SEL1,

            /// <summary>
            /// eDECK_BUT_SEL1 to eDECK_BUT_SEL3 take 7, 8 and 9. Like eDECK_BOARD in the refresh
            /// methods below, eParts values serve as indices into m_Parts, so reordering members
            /// changes which part each index reaches.
            /// </summary>
            eDECK_BUT_SEL2,

            /// <summary>
            /// eCOST_BOOST_PANEL is 10, eSTOCK_SUB_DATA 11 and eNUM 12. The two aliases after eNUM
            /// reuse 1 and 11, so they name existing m_Parts entries a second time and leave eNUM
            /// unchanged.
            /// </summary>
            eDECK_BUT_SEL3,

            /// <summary>
            /// コストブースト
            /// </summary>
            eCOST_BOOST_PANEL,

            /// <summary>
            /// カード補完情報
            /// </summary>
            eSTOCK_SUB_DATA,

            /// <summary>
            /// 最大値
            /// </summary>
            eNUM,

            /// <summary>
            /// カードリスト本体（デッキ盤と同じ部品）
            /// </summary>
            eCARDLIST_MAIN = eDECK_BOARD,

            /// <summary>
            /// 保管所の残り時間（保管サブデータの部品）
            /// </summary>
            eCARDLIST_WORD_STOCK_REMAIN_TIME = eSTOCK_SUB_DATA,
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        private enum eMesNo
        {
            /// <summary>
            /// 行動順１
            /// </summary>
            eORDER1 = 0,

            /// <summary>
            /// 行動順２
            /// </summary>
            eORDER2,

            /// <summary>
            /// The eU_INFO members take 2 to 5, right after the two order messages. Values are
            /// consecutive indices into m_Message, as the tutorial's use of eORDER1 and eORDER2
            /// shows. Inserting a member shifts every later index, including eNUM, which is 21.
            /// </summary>
            eU_INFO_NAME,

            eU_INFO_ARM,

            eU_INFO_LEVEL,

            eU_INFO_POWER,

            /// <summary>
            /// ポテンシャル１
            /// </summary>
            ePOTENTIAL1,

            /// <summary>
            /// ポテンシャル２
            /// </summary>
            ePOTENTIAL2,

            /// <summary>
            /// サブユニット１
            /// </summary>
            eSUB_UNIT1,

            /// <summary>
            /// The eight sub unit messages occupy 8 to 15, with eSUB_UNIT2 at 9 and eSUB_UNIT8 at
            /// 15.
            /// </summary>
            eSUB_UNIT2,

            eSUB_UNIT3,

            eSUB_UNIT4,

            eSUB_UNIT5,

            eSUB_UNIT6,

            eSUB_UNIT7,

            eSUB_UNIT8,

            /// <summary>
            /// 合成ポイント
            /// </summary>
            eCOMPO1,

            /// <summary>
            /// eCOMPO2 to eCOMPO4 take 17 to 19, following eCOMPO1 at 16.
            /// </summary>
            eCOMPO2,

            eCOMPO3,

            eCOMPO4,

            /// <summary>
            /// eCONT_POINT is 20, the last message before eNUM at 21.
            /// </summary>
            eCONT_POINT,

            /// <summary>
            /// 最大値
            /// </summary>
            eNUM,
        }

        /// <summary>
        /// カード選択状態
        /// </summary>
        private enum eCardChkStat
        {
            /// <summary>
            /// なし
            /// </summary>
            eNONE = 0,

            /// <summary>
            /// 売却
            /// </summary>
            eSELL,

            /// <summary>
            /// 保管
            /// </summary>
            eCHECK,

            /// <summary>
            /// ロック
            /// </summary>
            eROCK,

            /// <summary>
            /// 最大値
            /// </summary>
            eNUM,
        }

        /// <summary>
        /// カードステータボタン
        /// </summary>
        private enum eCardStatButton
        {
            /// <summary>
            /// なし
            /// </summary>
            eNONE = 0,

            /// <summary>
            /// 売却
            /// </summary>
            eSELL,

            /// <summary>
            /// ロック
            /// </summary>
            eROCK,

            /// <summary>
            /// 合成
            /// </summary>
            eCOMPO,

            /// <summary>
            /// 保管
            /// </summary>
            eSTOCK,

            /// <summary>
            /// 最大値
            /// </summary>
            eNUM,
        }

        /// <summary>
        /// ダイアログ種別
        /// </summary>
        private enum eComDialogType
        {
            /// <summary>
            /// デッキ編成放棄
            /// </summary>
            eDECK_FINISH_ALL = 0,

            /// <summary>
            /// リーダー
            /// </summary>
            eDECK_LEADER_CHECK,

            /// <summary>
            /// 自動編成開始
            /// </summary>
            eDECK_AUTO_START,

            /// <summary>
            /// 自動編成結果
            /// </summary>
            eDECK_AUTO_RESULT,

            /// <summary>
            /// 強化素材追加を放棄
            /// </summary>
            eCOMPO_ADD_CARD_CANCEL,

            /// <summary>
            /// 強化素材一杯
            /// </summary>
            eCOMPO_ADD_CARD_OVER,

            /// <summary>
            /// 配置実行
            /// </summary>
            eCOMPO_PUT_START,

            /// <summary>
            /// 基準カード無し
            /// </summary>
            eCOMPO_NO_BASE_CARD,

            /// <summary>
            /// 素材カード無し
            /// </summary>
            eCOMPO_NO_ADD_CARD,

            /// <summary>
            /// 強化素材追加を放棄
            /// </summary>
            eCOMPO_FINISH_ALL,

            /// <summary>
            /// DCT不足
            /// </summary>
            eCOMPO_NO_DCT,

            /// <summary>
            /// Counted from eDECK_FINISH_ALL at 0, eCOMPO_RANK_UP is 11.
            /// </summary>
            eCOMPO_RANK_UP,

            /// <summary>
            /// eCOMPO_CARD_WASTE is 12. The closing eNONE member of this enum therefore takes 21,
            /// one past the last dialog kind, not 0 or -1 like the NONE members of the other enums
            /// here.
            /// </summary>
            eCOMPO_CARD_WASTE,

            /// <summary>
            /// カード売却、未指定
            /// </summary>
            eCARD_SELL_NONE,

            /// <summary>
            /// カード売却、すべて指定
            /// </summary>
            eCARD_SELL_ALL,

            /// <summary>
            /// デッキアイテム編成放棄
            /// </summary>
            eDECK_READ_ONLY_FINISH,

            /// <summary>
            /// アリーナ選出を放棄しますか
            /// </summary>
            eDECK_ARENA_FINISH,

            /// <summary>
            /// 保管庫移動を実行しますか
            /// </summary>
            eCARD_STOCK_MOVE_FULL1,

            /// <summary>
            /// 保管庫移動を実行しますか
            /// </summary>
            eCARD_STOCK_MOVE_FULL2,

            /// <summary>
            /// 助っ人確認、保存実行時の確認
            /// </summary>
            eASSIST_CONFIRM,

            /// <summary>
            /// アリーナ選出に入りますか
            /// </summary>
            eARENA_ENTRY_CHECK,

            /// <summary>
            /// 存在メッセージ
            /// </summary>
            eNONE,
        }

        /// <summary>
        /// カード売却ステップ
        /// </summary>
        private enum eCardSellStep
        {
            /// <summary>
            /// なし
            /// </summary>
            eNONE = 0,

            /// <summary>
            /// ダイアログ
            /// </summary>
            eDIALOG,

            /// <summary>
            /// アクセス
            /// </summary>
            eACCESS,

            /// <summary>
            /// 売却確認
            /// </summary>
            eSELL_WAIT,

            /// <summary>
            /// 売却完了
            /// </summary>
            eSELL_COMP,

            /// <summary>
            /// 売却後
            /// </summary>
            eSELL_AFTER,

            /// <summary>
            /// 最大値
            /// </summary>
            eNUM,
        }

        /// <summary>
        /// カード保管ステップ
        /// </summary>
        private enum eCardStockStep
        {
            /// <summary>
            /// なし
            /// </summary>
            NONE = 0,

            /// <summary>
            /// ダイアログ
            /// </summary>
            DIALOG,

            /// <summary>
            /// アクセス
            /// </summary>
            ACCESS,

            /// <summary>
            /// 保管確認
            /// </summary>
            STOCK_WAIT,

            /// <summary>
            /// カードの残り枚数を取得する
            /// </summary>
            GET_CARD_NUM,

            /// <summary>
            /// 保管完了
            /// </summary>
            STOCK_COMP,

            /// <summary>
            /// 保管後
            /// </summary>
            STOCK_AFTER,

            /// <summary>
            /// 最大値
            /// </summary>
            NUM,
        }

        /// <summary>
        /// ステップ
        /// </summary>
        private enum eCardStockItemStep
        {
            /// <summary>
            /// なし
            /// </summary>
            NONE = 0,

            /// <summary>
            /// 初期化
            /// </summary>
            INIT,

            /// <summary>
            /// GP取得中
            /// </summary>
            GET_GP,

            /// <summary>
            /// GP取得中
            /// </summary>
            SHOP,

            // 商品のBUY処理１：問い合わせ
            WAIT_BUY1_A,

            //商品のBUY処理２：購入
            WAIT_BUY2_A,

            // GPが足りない：問い合わせ
            WAIT_BUY1_B,

            //GPが足りない：購入
            WAIT_BUY2_B,

            //レアアイテム全売り：問い合わせ
            WAIT_BUY1_C,

            //レアアイテム全売り：購入
            WAIT_BUY2_C,

            // 購入に失敗
            GP_SHORTAGE,

            //GPが買える
            GP_BUY,

            //GPが買える
            WAIT_GP,

            //回復処理へ
            USE,

            //最大値
            NUM,
        }

        /// <summary>
        /// 合成アクセスステップ
        /// </summary>
        private enum eCompoAccessStep
        {
            /// <summary>
            /// なし
            /// </summary>
            eNONE = 0,

            /// <summary>
            /// 強化待ち
            /// </summary>
            eCOMPO_WAIT,

            /// <summary>
            /// カードステータス取得
            /// </summary>
            eREAD_CARD,

            /// <summary>
            /// 作成完了
            /// </summary>
            eFINISH,

            /// <summary>
            /// 作成失敗
            /// </summary>
            eFAILED,

            /// <summary>
            /// 最大値
            /// </summary>
            eNUM,
        }

        /// <summary>
        /// 合成アニメ
        /// </summary>
        private enum eCompoAnm
        {
            /// <summary>
            /// 強化演出
            /// </summary>
            eCOMPO_EFFECT = 0,
            /// <summary>
            /// 強化演出（演出パターン２）
            /// </summary>
            eCOMPO_EFFECT_B,
            /// <summary>
            /// 強化演出背景
            /// </summary>
            eCOMPO_BASE,
            /// <summary>
            /// 通常強化
            /// </summary>
            eCOMPO_NORMAL_EFFECT,
            /// <summary>
            /// 大成功１
            /// </summary>
            eCOMPO_GREAT_EFFECT_1,
            /// <summary>
            /// 大成功２
            /// </summary>
            eCOMPO_GREAT_EFFECT_2,

            /// <summary>
            /// ポテンシャルアップレベル
            /// </summary>
            eCOMPO_LV_UP_EFFECT,
            /// <summary>
            /// ポテンシャルアップランクアップ
            /// </summary>
            eCOMPO_RANK_UP_EFFECT,

            /// <summary>
            /// 成功
            /// </summary>
            eCOMPO_SUCCESS,
            /// <summary>
            /// レベルアップ
            /// </summary>
            eCOMPO_LV_UP,
            /// <summary>
            /// ポテンシャルアップ順序
            /// </summary>
            eCOMPO_ORDER_UP,
            /// <summary>
            /// ポテンシャルアップ能力
            /// </summary>
            eCOMPO_POTENTIAL_UP,
            /// <summary>
            /// ポテンシャルアップランクアップ
            /// </summary>
            eCOMPO_RANK_UP,

            /// <summary>
            /// 経験値
            /// </summary>
            eCOMPO_EXP,
            /// <summary>
            /// スキップ演出
            /// </summary>
            eCOMPO_SKIP,

            /// <summary>
            /// リミットブレイク
            /// </summary>
            eCOMPO_LIMIT_BREAK,
            /// <summary>
            /// 最大値
            /// </summary>
            eNUM,
        }

        /// <summary>
        /// 合成演出
        /// </summary>
        private enum eCompoAnmSequence
        {
            /// <summary>
            /// はっし～ん
            /// </summary>
            eCOMPO_EFFECT = 0,

            /// <summary>
            /// フェード
            /// </summary>
            eFADE,

            /// <summary>
            /// eADD_EXP is 2, eLIMIT_BREAK1 3 and eLIMIT_BREAK2 4, so the rank up phases start at
            /// 5. This enum has no eNUM member that gives the phase count.
            /// </summary>
            eADD_EXP,
            eLIMIT_BREAK1,
            eLIMIT_BREAK2,

            /// <summary>
            /// 分かりやすいように少し間を作る
            /// </summary>
            eRANK_UP_1,
            
            /// <summary>
            /// まずレベルのカウンターを画面外へスライド
            /// </summary>
            eRANK_UP_2,
            
            /// <summary>
            /// レベルが上がる
            /// </summary>
            eRANK_UP_3,
            
            /// <summary>
            /// 行動順が１つ溜まる
            /// </summary>
            eORDER,
            
            /// <summary>
            /// 行動順が１つ溜まる
            /// </summary>
            ePOTENTIAL,

            /// <summary>
            /// 演出終了待ち
            /// </summary>
            eWAIT,
        }

        #region 強化

        /// <summary>
        /// 演出再生
        /// </summary>
        public void DeckManagerDisp2dMainContTutorialMain()
        {
            // The row for the current step, indexed by the eTutoStep value. m_TutoData therefore
            // needs a row for every step value the script reaches, including the end row whose
            // m_TextNo is -2 or lower.
            DeckManagerTutoData texto_data = m_TutoData[(int)m_TutoStep];

            // m_CntTutoStep is reset to 0 whenever the step changes. Each m_CntTutoStep == 1 test
            // in this method therefore marks the first call of a step after that reset.
            Common.AddCount(ref m_CntTutoStep, 1);
            // Text is set only on a step's first call. An m_TextNo of 0 or more shows the text
            // box; -1 hides it while the step still runs. A value of -2 or lower is acted on only
            // when a step is entered through the advance code below.
            if (m_CntTutoStep == 1)
            {
                //カウントに応じてテキスト設定
                ComDisp2dTuto.ComDisp2dTutoSetText(texto_data.m_TextNo, texto_data.m_TextPos, texto_data.m_PageKeep);

                //テキスト表示状態を、テキスト番号で決める
                if (texto_data.m_TextNo >= 0) {ComDisp2dTuto.ComDisp2dTutoSetDispFlg(true);
                } else                        {ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);}
            }
            else
            {
                // The step moves when the text pages are finished or a case set a request. Every
                // back request is set together with an explicit m_TutoStep, so it skips the +1.
                // Back requests therefore serve forward jumps too, as in eEDIT3_D3 to eEDIT3_D4.
                // If both requests are set in one call, as can happen in eCOMPO1_C6, the back
                // request wins and the step stays at its jump target.
                if (ComDisp2dTuto.ComDisp2dTutoGetPageEnd()
                    || m_TutoNextStepReq
                    || m_TutoBackStepReq)
                {
                    //キーによる進行
                    if (!m_TutoBackStepReq)
                    {
                        // The next step is found by adding 1, so steps meant to follow one another
                        // must be consecutive eTutoStep values.
                        m_TutoStep = (m_TutoStep + 1);
                    }

                    // The row is reloaded because the step changed. The switch then runs on the
                    // new step with the counter at 0, so the new text and each first-call setup
                    // wait for the next call.
                    texto_data = m_TutoData[(int)m_TutoStep];

                    m_CntTutoStep = 0;
                    m_TutoNextStepReq = false;
                    m_TutoBackStepReq = false;

                    // A row with m_TextNo of -2 or lower ends the tutorial. m_TutoFlg is cleared
                    // and the method returns before the switch and before ComDisp2dTutoContUpdate.
                    if (texto_data.m_TextNo <= -2)
                    {
                        m_TutoFlg = false;   //演出終了
                        return;
                    }
                }
            }

            // Each case places markers on screen elements and decides when to leave its step.
            // Cases with an empty body just wait for the player to finish the text pages.
            switch (m_TutoStep)
            {
                #region EDIT1
                case eTutoStep.eEDIT1_B1:		//戦闘編成
                    if (m_CntTutoStep == 1)
                    {
                        // Marker slot 0 goes to the fixed position 561, 258, set once on entry.
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 0, 561, 258);
                    }
                break;
                case eTutoStep.eEDIT1_B2:		//戦闘編成
                    if (m_CntTutoStep == 1)
                    {
                        // This is the same spot as eEDIT1_B1, shifted up by the deck list scroll
                        // offset; an offset of 40 puts the marker at y 218. The per-call
                        // SetAllowPos below keeps it on the slot while the list scrolls.
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 0, 561, (short)(258 - m_DeckListDispPosY));
                    }
                    // Any change away from the deck list, such as opening the card select screen,
                    // advances to eEDIT1_B3.
                    if (m_DispType != eDispType.eDECK_LIST)
                    {
                        m_TutoNextStepReq = true;
                    }
                    ComDisp2dTuto.ComDisp2dTutoSetAllowPos(0, 561, (short)(258 - m_DeckListDispPosY));
                    break;
                case eTutoStep.eEDIT1_B3:		//戦闘編成
                    if (m_DispType != eDispType.eCARD_SELECT)
                    {
                        // When card select closes, deck slot 4 decides the outcome. A value of 0
                        // or more counts as placed: the current tutorial number is flagged as
                        // cleared and the step advances. A negative value jumps back to eEDIT1_B2
                        // to try again.
                        if(m_DeckCardNo[4] >= 0)
                        {
                            ComTutorial.SetTutoClearFlg(ComTutorial.GetTutoNo());
                            m_TutoNextStepReq = true;
                        }
                        else
                        {
                            m_TutoBackStepReq = true;
                            m_TutoStep = eTutoStep.eEDIT1_B2;
                        }
                    }
                    if (m_CntTutoStep == 1)
                    {
                        // This marker points into the card list, so its y is recomputed from
                        // m_CardListDispPosY on every call.
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 2, 80, (short)(280 - m_CardListDispPosY));
                    }
                    ComDisp2dTuto.ComDisp2dTutoSetAllowPos(0, 80, (short)(280 - m_CardListDispPosY));
                    break;
                case eTutoStep.eEDIT1_C1:		//チェック
                    if (m_CntTutoStep == 1)
                    {
                        // A check mark in slot 1 at 650, 268, placed once on entry.
                        ComDisp2dTuto.ComDisp2dTutoSetCheckMark(1, 650, 268);   //撃破済みマーク
                    }
                    break;
                case eTutoStep.eEDIT1_D1:		//通常強化
                    if (m_CntTutoStep == 1)
                    {
                        // Position 730, 446 with second argument 3 recurs in eEDIT1_D2, eEDIT2_C2,
                        // eEDIT3_E1 and eCOMPO1_H1.
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 730, 446);
                    }
                    break;
                case eTutoStep.eEDIT1_D2:		
                    if (m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 730, 446);
                    }
                    break;
                #endregion
                #region EDIT2
                case eTutoStep.eEDIT2_A1:		//カード追加
                    if (m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 1, 215, 160);
                    }
                    break;
                case eTutoStep.eEDIT2_A2:		//強化元カードを選ぶ
                    if (m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 1, 215, 160);
                        // Snapshot of deck slot 0 at entry. eEDIT2_A3 compares against it to tell
                        // whether the player actually swapped the card.
                        m_TutoWork1 = m_DeckCardNo[0];
                    }

                    if (m_DispType != eDispType.eDECK_LIST)
                    { m_TutoNextStepReq = true; }

                    ComDisp2dTuto.ComDisp2dTutoSetAllowPos(0, 215
                        , (short)(160 - m_DeckListDispPosY));
                    break;
                case eTutoStep.eEDIT2_A3:		//カード追加
                    if (m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 2, 401, 290);
                    }
                    
                    if (m_DispType != eDispType.eCARD_SELECT)
                    {
                        // An unchanged slot 0 after card select closes means no new card was
                        // chosen. The step jumps back to eEDIT2_A2, which retakes the snapshot on
                        // its next first call.
                        if(m_TutoWork1 == m_DeckCardNo[0])
                        {
                            m_TutoBackStepReq = true;
                            m_TutoStep = eTutoStep.eEDIT2_A2;
                        }
                        else
                        {
                            m_TutoNextStepReq = true;
                        }
                    }
                    ComDisp2dTuto.ComDisp2dTutoSetAllowPos(0, 401
                        , (short)(290 - m_CardListDispPosY));
                    break;
                case eTutoStep.eEDIT2_A4:		//カード追加
                    break;
                case eTutoStep.eEDIT2_B1:
                    if(m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 0, 561, 258);

                        // For text positions 0 and 2, the two order messages are hidden.
                        // eEDIT2_B1B repeats this setup, and eEDIT2_B2 turns both messages back on
                        // when entered.
                        if(ComDisp2dTuto.TextPos == 0 || ComDisp2dTuto.TextPos == 2)
                        {
                            m_Message[(int)eMesNo.eORDER1].SetDrawFlag(false);
                            m_Message[(int)eMesNo.eORDER2].SetDrawFlag(false);
                        }
                    }
                    break;
                case eTutoStep.eEDIT2_B1B:
                    if(m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 0, 561, 258);

                        if(ComDisp2dTuto.TextPos == 0 || ComDisp2dTuto.TextPos == 2)
                        {
                            m_Message[(int)eMesNo.eORDER1].SetDrawFlag(false);
                            m_Message[(int)eMesNo.eORDER2].SetDrawFlag(false);
                        }
                    }
                    break;
                case eTutoStep.eEDIT2_B2:		//ウィーゾルを合成する
                    if (m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 0, 561, 258);
                        // Snapshot of deck slot 4 for eEDIT2_B3. The step also restores the order
                        // messages that eEDIT2_B1 or eEDIT2_B1B may have hidden.
                        m_TutoWork1 = m_DeckCardNo[4];
                        m_Message[(int)eMesNo.eORDER1].SetDrawFlag(true);
                        m_Message[(int)eMesNo.eORDER2].SetDrawFlag(true);
                    }

                    if (m_DispType != eDispType.eDECK_LIST)
                    {
                        m_TutoNextStepReq = true;
                    }
                    ComDisp2dTuto.ComDisp2dTutoSetAllowPos(0, 561
                        , (short)(258 - m_DeckListDispPosY));
                    break;
                case eTutoStep.eEDIT2_B3:		//ウィーゾルを合成する
                    if (m_CntTutoStep == 1)
                    {
                        // The entry call passes m_CardListDispPosY + 300. Each call of this step
                        // then passes 410 minus that offset to ComDisp2dTutoSetAllowPos at the end
                        // of the case.
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 1, 165, (short)(m_CardListDispPosY + 300));
                    }
                    if (m_DispType != eDispType.eCARD_SELECT)
                    {
                        // When card select closes, a changed slot 4 means a card was placed: the
                        // tutorial is flagged as cleared and the step advances. An unchanged slot
                        // goes back to eEDIT2_B2.
                        if(m_TutoWork1 == m_DeckCardNo[4])
                        {
                            m_TutoBackStepReq = true;
                            m_TutoStep = eTutoStep.eEDIT2_B2;
                        }
                        else
                        {
                            ComTutorial.SetTutoClearFlg(ComTutorial.GetTutoNo());
                            m_TutoNextStepReq = true;
                        }
                    }
                    ComDisp2dTuto.ComDisp2dTutoSetAllowPos(0, 165, (short)(410 - m_CardListDispPosY));
                    break;
                case eTutoStep.eEDIT2_C1:		//編成を決定する
                    break;
                case eTutoStep.eEDIT2_C2:		//強化する
                    if (m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 730, 446);
                    }
                    break;
                case eTutoStep.eEDIT2_C3:		//編成を終了する
                    break;
                #endregion
                #region EDIT3
                case eTutoStep.eEDIT3_A1:		//カードリスト
                    break;
                case eTutoStep.eEDIT3_A3:		//カード情報
                    if (m_CntTutoStep == 1)
                    {
                        // On entry, a slide hint appears at 324, 468. Once m_DeckListScrollPer
                        // exceeds 20 the hint is cleared, and at 100 or more the step advances; at
                        // 50, for example, the hint is gone but the step still waits. The entry
                        // branch comes first, so the clear check starts on the second call.
                        ComDisp2dTuto.ComDisp2dTutoSetSlide(2, 324, 468);
                    }
                    else if (m_DeckListScrollPer > 20)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetSlideClear();
                    }
                    if(m_DeckListScrollPer >= 100) { m_TutoNextStepReq = true; }
                    break;
                case eTutoStep.eEDIT3_A4:		//カードリスト
                    break;
                case eTutoStep.eEDIT3_A6:		//受
                    if (m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 0, 84, (short)(560 - m_DeckListDispPosY));
                        // Snapshot of deck slot 5, compared in eEDIT3_A7.
                        m_TutoWork1 = m_DeckCardNo[5];
                    }
                    if (m_DispType != eDispType.eDECK_LIST)
                    {
                        m_TutoNextStepReq = true;
                    }
                    ComDisp2dTuto.ComDisp2dTutoSetAllowPos(0, 84, (short)(560 - m_DeckListDispPosY));
                    // The slide hint is placed again on every call, shifted by the deck list
                    // offset so it scrolls with the list.
                    ComDisp2dTuto.ComDisp2dTutoSetSlide(2, 324, (short)(468 - m_DeckListDispPosY));
                    break;
                case eTutoStep.eEDIT3_A5:		//カード情報
                    
                    break;
                case eTutoStep.eEDIT3_A7:		//受
                    // When card select closes, a changed slot 5 advances. An unchanged slot jumps
                    // back to eEDIT3_A6 for another try.
                    if (m_DispType != eDispType.eCARD_SELECT)
                    {
                        if(m_TutoWork1 != m_DeckCardNo[5])
                        {
                            m_TutoNextStepReq = true;
                        }
                        else
                        {
                            m_TutoBackStepReq = true;
                            m_TutoStep = eTutoStep.eEDIT3_A6;
                        }
                    }
                    break;
                case eTutoStep.eEDIT3_C1:		//カード情報
                    break;
                case eTutoStep.eEDIT3_C2:		//カード情報
                    break;
                case eTutoStep.eEDIT3_B1:		//カード情報
                    if (m_CntTutoStep == 1)
                    {
                        // The check mark's y is 190 when Common.GetProgOpenNo reports
                        // PROG_OPEN_ASSIST as open, and 130 otherwise. eEDIT3_B2 and eEDIT3_B3
                        // repeat the same placement.
                        int work = Common.GetProgOpenNo(Common.PROG_OPEN_ASSIST) ? 190 : 130;//保管を実行 行動順
                        ComDisp2dTuto.ComDisp2dTutoSetCheckMark(1, 650, (short)work);
                    }
                    break;
                case eTutoStep.eEDIT3_B2:		//合成を実行 行動順
                    if (m_CntTutoStep == 1)
                    {
                        int work = Common.GetProgOpenNo(Common.PROG_OPEN_ASSIST) ? 190 : 130;//保管を実行 行動順
                        ComDisp2dTuto.ComDisp2dTutoSetCheckMark(1, 650, (short)work);
                    }
                    break;
                case eTutoStep.eEDIT3_B3:		//カード情報
                    if (m_CntTutoStep == 1)
                    {
                        int work = Common.GetProgOpenNo(Common.PROG_OPEN_ASSIST) ? 190 : 130;//保管を実行 行動順
                        ComDisp2dTuto.ComDisp2dTutoSetCheckMark(1, 650, (short)work);
                    }
                    break;
                case eTutoStep.eEDIT3_D1:		//カード情報
                    break;
                case eTutoStep.eEDIT3_D2:
                    if (m_CntTutoStep == 1)
                    {
                        // Marker slot 0 goes to 670, 100. Opening any dialog, seen through
                        // m_DialogFlg, advances to eEDIT3_D3.
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 670, 100);
                    }
                    if (m_DialogFlg) { m_TutoNextStepReq = true; }
                    break;
                case eTutoStep.eEDIT3_D3:
                    // The dialog result is checked before the open flag. BUTTON3 from
                    // DeckManagerAutoDialog sends the player back to eEDIT3_D2; otherwise, closing
                    // the dialog jumps to eEDIT3_D4. While the dialog stays open with another
                    // result, the step waits.
                    if (DeckManagerAutoDialog.m_Result == DeckManagerAutoDialog.eResult.BUTTON3)
                    {
                        m_TutoBackStepReq = true;
                        m_TutoStep = eTutoStep.eEDIT3_D2;
                    }
                    else if (!m_DialogFlg)
                    {
                        m_TutoBackStepReq = true;
                        m_TutoStep = eTutoStep.eEDIT3_D4;
                    }
                    break;
                case eTutoStep.eEDIT3_D4:
                    // The counter must reach 9 after entry and no dialog may be open. Then the
                    // tutorial is flagged as cleared and the step jumps to eEDIT3_D5. Because the
                    // counter restarts at 0 on entry, this delay applies afresh each time the step
                    // is entered.
                    if (m_CntTutoStep >= 9 && !m_DialogFlg) 
                    { 
                        m_TutoBackStepReq = true;
                        m_TutoStep = eTutoStep.eEDIT3_D5;
                        ComTutorial.SetTutoClearFlg(ComTutorial.GetTutoNo());
                    }
                    break;
                case eTutoStep.eEDIT3_D5:
                    break;
                case eTutoStep.eEDIT3_D6:
                    break;
                case eTutoStep.eEDIT3_D7:
                    break;
                case eTutoStep.eEDIT3_E1:		//カード情報
                    if (m_DispType != eDispType.eDECK_LIST)
                    {
                        // The second argument is re-evaluated on every call: -1 away from the deck
                        // list, 3 on it.
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, -1, 730, 446);
                    }
                    else
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 730, 446);
                    }
                    break;

                #endregion
                #region COMPO1
                case eTutoStep.eCOMPO1_A1:		//強化更新	//データベースからカードを読み込んで
                    break;
                case eTutoStep.eCOMPO1_A1B:
                    break;
                case eTutoStep.eCOMPO1_B1:		//戦闘編成
                    // While no dialog is open, two markers show: slot 0 at 670, 40 and slot 1 on
                    // the compo main board. Any dialog clears all markers. Leaving eCARD_COMPO
                    // advances the step.
                    if(m_DialogFlg == false)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 670, 40);
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(1, 2, 138, 220);
                    }
                    else { ComDisp2dTuto.ComDisp2dTutoSetAllowClearAll(); }

                    if (m_DispType != eDispType.eCARD_COMPO) { m_TutoNextStepReq = true; }
                    // Slot 1's y follows m_CompoMainDispPosY on every call, so it tracks the
                    // board's scroll.
                    ComDisp2dTuto.ComDisp2dTutoSetAllowPos(1, 138, (short)(220 - m_CompoMainDispPosY));
                    break;
                case eTutoStep.eCOMPO1_B2:		//ゴメスを合成する
                    // The snapshot of compo slot 0 is taken on every call of this step, not only
                    // the first. It holds the value from the last call before the step moved on.
                    m_TutoWork1 = m_CompoCardNo[0];
                    break;
                case eTutoStep.eCOMPO1_B3:		//ゴメスを合成する
                    if (m_DispType != eDispType.eCARD_ADD)
                    {
                        // Once card add closes, a changed compo slot 0 advances. An unchanged slot
                        // jumps back to eCOMPO1_B1, not eCOMPO1_B2.
                        if(m_TutoWork1 != m_CompoCardNo[0])
                        {
                            m_TutoNextStepReq = true;
                        }
                        else
                        {
                            m_TutoBackStepReq = true;
                            m_TutoStep = eTutoStep.eCOMPO1_B1;
                        }
                    }
                    break;
                case eTutoStep.eCOMPO1_C1:		//強化素材を追加
                    break;
                case eTutoStep.eCOMPO1_C2:		//カード追加（始め）
                    break;
                case eTutoStep.eCOMPO1_C3:		//戦闘編成
                    break;
                case eTutoStep.eCOMPO1_C3B:		
                    break;
                case eTutoStep.eCOMPO1_C4:		//カード追加（始め）
                    if (m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 670, 100);
                        // Slots 1 to 12 form a grid. It has four columns at x 83, 243, 403 and 563
                        // and three rows CARD_LIST_POS_H apart starting at y 280, all shifted by
                        // the compo board scroll. Row i uses slots 1+4i to 4+4i, so row 2 uses 9
                        // to 12. Slot 0 goes to 670, 100.
                        for(int i = 0; i < 3; i++)
                        {
                            ComDisp2dTuto.ComDisp2dTutoSetAllow(1 + i * 4, 0, 83, (short)(280 + (CARD_LIST_POS_H) * i - m_CompoMainDispPosY));
                            ComDisp2dTuto.ComDisp2dTutoSetAllow(2 + i * 4, 0, 243, (short)(280 + (CARD_LIST_POS_H) * i - m_CompoMainDispPosY));
                            ComDisp2dTuto.ComDisp2dTutoSetAllow(3 + i * 4, 0, 403, (short)(280 + (CARD_LIST_POS_H) * i - m_CompoMainDispPosY));
                            ComDisp2dTuto.ComDisp2dTutoSetAllow(4 + i * 4, 0, 563, (short)(280 + (CARD_LIST_POS_H) * i - m_CompoMainDispPosY));
                        }
                    }
                    // The step is left only when neither the compo nor the card status screen is
                    // showing. An m_CompoMainSelectNo of 0 jumps back to eCOMPO1_B3; any other
                    // value advances.
                    if (m_DispType != eDispType.eCARD_COMPO && m_DispType != eDispType.eCARD_STATUS)    //ページめくり対策
                    {
                        if(m_CompoMainSelectNo == 0)
                        {
                            m_TutoBackStepReq = true;
                            m_TutoStep = eTutoStep.eCOMPO1_B3;
                        }
                        else
                        {
                            m_TutoNextStepReq = true;
                        }
                    }
                    // The same thirteen markers are redrawn on every call while compo shows
                    // without a dialog; otherwise all are cleared. An entry call with a dialog
                    // open therefore clears the markers it just placed.
                    if (m_DispType == eDispType.eCARD_COMPO && m_DialogFlg == false)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 670, 100);
                        for(int i = 0; i < 3; i++)
                        {
                            ComDisp2dTuto.ComDisp2dTutoSetAllow(1 + i * 4, 0, 83, (short)(280 + (CARD_LIST_POS_H) * i - m_CompoMainDispPosY));
                            ComDisp2dTuto.ComDisp2dTutoSetAllow(2 + i * 4, 0, 243, (short)(280 + (CARD_LIST_POS_H) * i - m_CompoMainDispPosY));
                            ComDisp2dTuto.ComDisp2dTutoSetAllow(3 + i * 4, 0, 403, (short)(280 + (CARD_LIST_POS_H) * i - m_CompoMainDispPosY));
                            ComDisp2dTuto.ComDisp2dTutoSetAllow(4 + i * 4, 0, 563, (short)(280 + (CARD_LIST_POS_H) * i - m_CompoMainDispPosY));
                        }
                    }
                    else { ComDisp2dTuto.ComDisp2dTutoSetAllowClearAll(); }
                    break;
                case eTutoStep.eCOMPO1_C5:		//カード追加（素材を選択）
                    break;
                case eTutoStep.eCOMPO1_C6:		//カード追加（始め）
                    // A checked card count above 0 requests an advance. Leaving card add jumps
                    // back to eCOMPO1_C4, and that jump wins if both happen in one call.
                    if(m_CardListCheckCardNum > 0) //強化素材をカードリストから選択したら
                    {
                        m_TutoNextStepReq = true;
                    }
                    if(m_DispType != eDispType.eCARD_ADD)
                    {
                        m_TutoBackStepReq = true;
                        m_TutoStep = eTutoStep.eCOMPO1_C4;
                    }
                    break;
                case eTutoStep.eCOMPO1_C8:		//素材を追加する
                    if (m_CntTutoStep == 1)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 670, 370);
                    }
                    if (m_DispType != eDispType.eCARD_ADD)
                    {
                        // Once card add closes, compo slot 1 decides: a value of 0 or more
                        // advances and a negative value returns to eCOMPO1_C6. While card add is
                        // still open, unchecking every card also returns to eCOMPO1_C6.
                        if(m_CompoCardNo[1] >= 0)
                        {
                            m_TutoNextStepReq = true;
                        }
                        else
                        {
                            m_TutoBackStepReq = true;
                            m_TutoStep = eTutoStep.eCOMPO1_C6;
                        }
                    }
                    else if(m_CardListCheckCardNum == 0)
                    {
                            m_TutoBackStepReq = true;
                            m_TutoStep = eTutoStep.eCOMPO1_C6;
                    }
                    break;
                case eTutoStep.eCOMPO1_D1:		//変更
                    break;
                case eTutoStep.eCOMPO1_D1B:
                    break;
                case eTutoStep.eCOMPO1_D2:		//強化する
                    // The second argument becomes -1 in any of these cases: another screen is
                    // showing, either compo slot is negative, or a dialog is open. Otherwise it is
                    // 3.
                    if((m_DispType != eDispType.eCARD_COMPO || m_CompoCardNo[0] < 0 || m_CompoCardNo[1] < 0 || m_DialogFlg)) 
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, -1, 670, 370);
                    }
                    else if(m_DispType == eDispType.eCARD_COMPO)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 670, 370);
                    }
                    // A negative material slot jumps back to eCOMPO1_C4. This is checked on every
                    // call, whatever screen is showing.
                    if(m_CompoCardNo[1] < 0)
                    {
                        m_TutoBackStepReq = true;
                        m_TutoStep = eTutoStep.eCOMPO1_C4;
                    }
                    // Reaching eCARD_DIR_COMPO flags the tutorial as cleared and advances. If the
                    // material check above also fired on this call, the back request still wins
                    // and the step becomes eCOMPO1_C4, though the clear flag is already set.
                    if(m_DispType == eDispType.eCARD_DIR_COMPO)
                    {
                        ComTutorial.SetTutoClearFlg(ComTutorial.GetTutoNo());
                        m_TutoNextStepReq = true;
                    }
                    break;
                case eTutoStep.eCOMPO1_E1:		//合成アニメ  //強化元に追加されていたら
                    // The step advances once the direct compo screen is no longer shown.
                    if(m_DispType != eDispType.eCARD_DIR_COMPO) { m_TutoNextStepReq = true; }
                    break;
                case eTutoStep.eCOMPO1_F1:		//合成アニメ
                    break;
                case eTutoStep.eCOMPO1_H1:		//戦闘編成
                    // The marker gets 3 on the first call or while no dialog is open. With a
                    // dialog open it is set to -1. On a first call with a dialog open both calls
                    // run, and -1 comes last.
                    if(m_CntTutoStep == 1 || m_DialogFlg == false)
                    {
                        ComDisp2dTuto.ComDisp2dTutoSetAllow(0, 3, 730, 446);
                    }
                    if(m_DialogFlg) { ComDisp2dTuto.ComDisp2dTutoSetAllow(0, -1, 730, 446); }
                    break;
                    #endregion
            }

            // This runs on every call that did not end the tutorial, after the step logic.
            ComDisp2dTuto.ComDisp2dTutoContUpdate();		//テキスト送り
        }

        #region パラメータ描画


        /// <summary>
        /// Draws wk1 and wk2 as digit images on the deck board part through
        /// m_FlashUI.ReplaceImageTex, passing -1 for unused positions. wk1 is right-aligned over
        /// four positions and wk2 left-aligned over four others. Digit images come from m_NumTexTbl
        /// indexed by digit value.
        /// </summary>
        private void DeckManagerDisp2dMainCardNumRefresh(int wk1, int wk2)
        {
            int wk3 = 0;
            int i = 0;

            // order1 lists the four wk1 image positions from the lowest digit upward. order2 lists
            // the wk2 positions from left to right.
            int[] order1 = new int[]
            {
                3519,
                3518,
                3517,
                3523,
            };

            int[] order2 = new int[]
            {
                3520,
                3521,
                3522,
                3524,
            };

            // Digits are taken off wk1 lowest first, dividing by CARD_LIST_PAGE_DIR_SPEED. A
            // position after the first is blanked only when its digit is 0 and nothing higher
            // remains, so inner zeros stay and the lowest digit is always drawn. A wk1 of 0 shows
            // a single 0, and digits beyond the fourth are not drawn.
            for (i = 0; i < 4; i++)
            {
                wk3 = wk1 % CARD_LIST_PAGE_DIR_SPEED;
                wk1 /= CARD_LIST_PAGE_DIR_SPEED;

                //0だったら入力しない、ただし一桁目の０と百の位の０は必要
                if (i > 0 && wk3 == 0 && wk1 == 0)
                { m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], order1[i], -1); }

                else { m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], order1[i], m_NumTexTbl[wk3]); }
            }

            int num = 0;

            //表示数値を桁数分に分ける
            wk3 = 0;

            // wk2 is drawn most significant digit first, using 1000, then 100, then
            // CARD_LIST_PAGE_DIR_SPEED. Once a nonzero digit is written, later digits are written
            // even when 0, and wk3 tracks the next free position. A wk2 of 300 shows 3, 0, 0 with
            // the fourth position blanked, and 2500 fills all four. From 10000 up, the thousands
            // quotient exceeds 9 and is still used as the m_NumTexTbl index.
            num = wk2 / 1000;
            wk2 %= 1000;
            if (num > 0)
            {
                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], order2[wk3], m_NumTexTbl[num]);
                wk3++;
            }
            num = wk2 / 100;
            wk2 %= 100;
            if (num > 0 || wk3 > 0)
            {
                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], order2[wk3], m_NumTexTbl[num]);
                wk3++;
            }
            num = wk2 / CARD_LIST_PAGE_DIR_SPEED;
            wk2 %= CARD_LIST_PAGE_DIR_SPEED;
            if (num > 0 || wk3 > 0)
            {
                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], order2[wk3], m_NumTexTbl[num]);
                wk3++;
            }
            // The last digit is always written, so a wk2 of 0 shows a single 0 in the first
            // position.
            m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], order2[wk3], m_NumTexTbl[wk2]); 
            wk3++;
            // The remaining order2 positions are blanked so digits from a longer earlier value do
            // not linger.
            for (; wk3 < 4; wk3++)
            { m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], order2[wk3], -1); }
        }

        /// <summary>
        /// 合成状態のパラメータの描画
        /// </summary>
        /// <param name="wk1"></param>
        /// <param name="wk2"></param>
        private void DeckManagerDisp2dMainStockNumRefresh(int wk1, int wk2)
        {
            // wk1 is left-aligned over up to three compo2 positions, split by 100 and then
            // CARD_LIST_PAGE_DIR_SPEED. A wk1 of 0 shows one 0 with two blanks, and 100 shows 1,
            // 0, 0. wk2 is right-aligned over the compo1 positions with leading zeros blanked.
            // Both go onto the deck board part.
            int wk3 = 0;
            int i = 0;

            // compo1 holds the wk2 image positions from the lowest digit upward. compo2 holds the
            // wk1 positions from left to right.
            int[] compo1 = new int[]
            {
                3704,
                3703,
                3702,
            };

            int[] compo2 = new int[]
            {
                3705,
                3706,
                3701,
            };

            //消費ポイント
            wk3 = wk1 / 100;
            wk1 %= 100;
            if (wk3 > 0)
            {
                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], compo2[i], m_NumTexTbl[wk3]);
                i++;
            }
            wk3 = wk1 / CARD_LIST_PAGE_DIR_SPEED;
            wk1 %= CARD_LIST_PAGE_DIR_SPEED;
            if (wk3 > 0 || i > 0)
            {
                m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], compo2[i], m_NumTexTbl[wk3]);
                i++;
            }
            // The final wk1 digit is always written, then any unused compo2 positions are blanked.
            m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], compo2[i], m_NumTexTbl[wk1]); 
            i++;
            for (; i < 3; i++)
            { m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], compo2[i], -1); }

            i = 0;
            // wk2 follows the same rule as wk1 in DeckManagerDisp2dMainCardNumRefresh, over three
            // positions. Inner zeros and the lowest digit are kept, and digits past the third are
            // not drawn.
            for (i = 0; i < 3; i++)
            {
                wk3 = wk2 % CARD_LIST_PAGE_DIR_SPEED;
                wk2 /= CARD_LIST_PAGE_DIR_SPEED;

                //0だったら入力しない、ただし一桁目の０と百の位の０は必要
                if (i > 0 && wk3 == 0 && wk2 == 0)
                { m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], compo1[i], -1); }

                else { m_FlashUI.ReplaceImageTex(m_Parts[(int)eParts.eDECK_BOARD], compo1[i], m_NumTexTbl[wk3]); }
            }
        }
        #endregion

        #endregion
    }
}
