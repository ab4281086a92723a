using UnityEngine;

/********************************************************
 * 
 * チーム情報を扱うクラス
 * 
 *******************************************************/

namespace nsBattle2
{
    /// <summary>
    /// One instance exists per team number and is looked up through m_SimuMain. Most fields are
    /// public because the opposing instance and the surrounding battle code read and change them
    /// directly, as Battle2SimuTeamAddOrder and Battle2SimuTeamSetTotalParam2 do with the other
    /// team's m_AddOrderAll, m_TotalParam2 and m_OrderDownFlg.
    /// </summary>
    public class Battle2SimuTeam
    {
        /// <summary>
        /// Number of main-unit slots: card slots 0–4. The value 5 is reused as the row index of the
        /// combined support row in m_Param1 and m_Param2 and as the first support slot in
        /// m_OwnerCard, whose support slots run from 5 to 12.
        /// </summary>
        public const int DECK_CARD_SUB_TOTAL = 5;
        /// <summary>
        /// Row index of the grand-total row in m_Param1 and m_Param2, which therefore have
        /// DECK_CARD_TOTAL + 1 = 7 rows: 0–4 cards, 5 support, 6 total.
        /// </summary>
        public const int DECK_CARD_TOTAL     = 6;
        /// <summary>
        /// Highest stat index rather than a count: stat loops run from 0 through
        /// DECK_CARD_PARAM_NUM inclusive, covering the eight stats PARAM_HP through PARAM_RECOVER.
        /// </summary>
        public const int DECK_CARD_PARAM_NUM = 7;

        /// <summary>
        /// Column indices of a stat row in m_Param1 and m_Param2;
        /// Battle2SimuTeamAddParamOrderPotential matches single-stat effect types against them.
        /// </summary>
        public const int PARAM_HP      = 0;
        public const int PARAM_AP      = 1;
        public const int PARAM_SEARCH  = 2;
        public const int PARAM_ATTACK  = 3;
        public const int PARAM_HIT     = 4;
        public const int PARAM_DEFENSE = 5;
        public const int PARAM_AVOID   = 6;
        public const int PARAM_RECOVER = 7;
        /// <summary>
        /// Not a stat: the extra column of m_Param2 (index 8) where every bonus computed for that
        /// row is summed, and in the legacy path the column Battle2SimuTeamAddPotential reads
        /// before and after its call to get m_PotentialUp.
        /// </summary>
        public const int PARAM_NUM     = 8;

        private Battle2PlayMain m_PlayMain; //バトルのパラメータを持つクラス

        /// <summary>
        /// Also the route to the opposing team: code here fetches it with
        /// Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo)).
        /// </summary>
        private Battle2SimuMain m_SimuMain; //現在シミュレートしているバトルのパラメータを持つクラス

        /// <summary>
        /// Thirteen slots, 0–4 main unit and 5–12 support, filled by Battle2SimuTeamGetCardParam
        /// from Battle2SettingMain; other teams read them through Battle2SimuTeamGetOwnerCard when
        /// counting conditions or applying effects.
        /// </summary>
        private nsCommon.Owner2Card[] m_OwnerCard; //所持者カードクラスのポインタ

        private int m_TeamNo; //チームのプレイヤー番号

        /// <summary>
        /// Legacy-mode stat grid, 7 rows by 8 stats: rows 0–4 hold each main card's stats from card
        /// params 15–22, row 5 holds one stat per support slot (slot 5 + k supplies stat k), and
        /// row 6 is the running sum of present main cards plus row 5. Not allocated when
        /// PROG_OPEN_NEW_BATTLE_RESULT is on.
        /// </summary>
        public int[][] m_Param1; //各マスの1回分のパラメータ

        /// <summary>
        /// Legacy-mode working grid, 7 rows by 9 columns: rows 0–5 start as copies of m_Param1 with
        /// column 8 collecting bonuses, and row 6 is rebuilt as column sums in
        /// Battle2SimuTeamSetTotalParam2.
        /// </summary>
        public int[][] m_Param2; //各マスの総合パラメータ

        /// <summary>
        /// Five main cards by three friend slots; each slot holds the index of the partner card or
        /// -1 when empty, and Battle2SimuTeamAddFriend counts the non-negative slots.
        /// </summary>
        public int[][] m_FriendList; //フレンド対象リスト

        /// <summary>
        /// Column 0 is the potential id, -1 meaning none; column 1 is the effect amount, later
        /// passed as the magni multiplier. Battle2SimuTeamSetValkyriaList also writes its target
        /// count into column 1, so the two share that cell.
        /// </summary>
        public int[,] m_PotentialList; //ポテンシャル発動者リスト

        /// <summary>
        /// Used as input and output: a value of 0 or more set before
        /// Battle2SimuTeamContDirDeadTimeLine marks a card that will die, and that method then
        /// replaces every entry with the frame of death, or -1 for cards that survive.
        /// </summary>
        public int[] m_DeadFrm; //死亡開始フレーム

        /// <summary>
        /// Absolute frame, already offset by the frames that come before the attack phase; -1 for
        /// an unused card when a support direction is shown.
        /// </summary>
        public int[] m_AttackStartFrm; //攻撃開始フレーム

        /// <summary>
        /// One int per frame of the attack phase, indexed by frame minus m_AttackActBeforeFrm; bit
        /// (1 &lt;&lt; card) is set for each main card whose hit lands on that frame, so a value of
        /// 5 means cards 0 and 2 both hit.
        /// </summary>
        public int[] m_AttackHitFrm; //攻撃が当たるフレーム

        /// <summary>
        /// Written by the opposing team's Battle2SimuTeamContDirAttackTimeLine through this team's
        /// setter and adder, then spent by this team's Battle2SimuTeamContDirAttackMain against
        /// m_RestHpTeam, so the amounts stored here are taken by this team.
        /// </summary>
        public LongInt[] m_DamageFrm; //攻撃が当たるフレームで敵に与えるダメージ

        /// <summary>
        /// Eight percentages, each reset to 100 by Battle2SimuTeamCopyParam1ToParam2.
        /// </summary>
        public int[] m_AjustPer; //各1回分のパラメータを補正する倍率

        /// <summary>
        /// In the legacy path this is the growth of the activating card's own bonus column only; an
        /// effect that also reaches other cards raises m_AddPotentialAll by more than this value.
        /// </summary>
        public LongInt[] m_PotentialUp; //ポテンシャルによるパラメータ上昇値

        public int[] m_FriendUp; //フレンドによるパラメータ上昇値 0～4

        /// <summary>
        /// Per main card: 0 when not transformed; any other value enables
        /// Battle2SimuTeamAddValkyria for that card, and 2 selects the open-fire hit timing in
        /// Battle2SimuTeamContDirAttackTimeLine.
        /// </summary>
        public int[] m_ValkyriaList; //ヴァルキュリア発動者リスト

        public LongInt m_TotalParam1; //総合1回分パラメータ

        public LongInt m_TotalParam2; //総合パラメータ

        /// <summary>
        /// Snapshot taken in Battle2SimuTeamSetTotalParam2 before m_TotalParam2 may be replaced by
        /// the settings total.
        /// </summary>
        public LongInt m_TotalParamSim; //全ての加算なしパラメータ

        public LongInt m_TotalParam3; //敵へ与えている総合ダメージ

        public LongInt m_TotalParam2Old; //総合パラメータ退避用

        public int m_TotalSubParam1; //支援部隊1回分総合パラメータ

        public int m_TotalSubParam2; //支援部隊総合パラメータ

        public int m_TotalSubParam3; //支援部隊ダメージ

        public int m_MainUnitNum; //本部隊人数

        public int m_SubUnitNum; //支援部隊人数

        public int m_LeaderCardNo; //リーダーのカード番号 0～4

        public LongInt m_StartHpTeam; //チームの初期HP

        /// <summary>
        /// Counts down during playback as m_DamageFrm is spent; Battle2SimuTeamContDirAttackMain
        /// never lets it fall below m_LastHpTeam.
        /// </summary>
        public LongInt m_RestHpTeam; //削りHP

        public LongInt m_LastHpTeam; //チーム残りHP

        public LongInt m_AddPow; //得た戦力

        /// <summary>
        /// Length of m_AttackHitFrm and m_DamageFrm, summed in the constructor from timeline rows
        /// at or after the attack start step.
        /// </summary>
        public int m_AttackActMaxFrm; //攻撃の配列数

        public int m_AttackActBeforeFrm; //攻撃演出開始前のフレーム

        /// <summary>
        /// Attack-relative frame up to which m_DamageFrm has already been subtracted;
        /// Battle2SimuTeamContDirAttackMain applies only frames after it.
        /// </summary>
        public int m_AttackActCompFrm; //攻撃演出済みのフレーム

        /// <summary>
        /// Stays -1 until the leader's strategy is applied in the legacy path of
        /// Battle2SimuTeamAddOrder.
        /// </summary>
        public int m_OrderNo; //戦略のエフェクト番号

        public int m_PotentialNum; //ポテンシャル発動数

        /// <summary>
        /// True for main slots whose card passed the GetParam(14) &gt; 0 test in
        /// Battle2SimuTeamGetCardParam; the attack timeline and, except for slot 0, the death
        /// timeline skip slots left false.
        /// </summary>
        public bool[] m_MainUnitUse; //本部隊を出撃しているか

        public LongInt m_AreaUp; //戦場によるパラメータ上昇値

        public int m_FriendNum; //現在のフレンド発動数

        /// <summary>
        /// Switched on per card by Battle2SimuTeamContDirAttackMain when that card's valkyria step
        /// is reached; Battle2SimuTeamAddTotalParam2 then calls Battle2SimuTeamAddValkyria for it.
        /// </summary>
        public bool[] m_ValkyriaFlg; //ヴァルキュリア化するか

        public bool[] m_ValkyriaPut; //ヴァルキュリア化したか

        /// <summary>
        /// Apart from the non-simulation branch of Battle2SimuTeamAddOrder in the new-result path,
        /// the m_Add...All totals are set or grow only on calls made while the play step is
        /// eINIT_START.
        /// </summary>
        public LongInt m_AddOrderAll; //戦略によるすべてのパラメータ上昇値

        public LongInt m_AddPotentialAll; //ポテンシャルによるすべてのパラメータ上昇値

        public LongInt[] m_AddValkyria; //ヴァルキュリアによるパラメータ上昇値

        public LongInt m_AddFriendAll; //フレンドによるすべてのパラメータ上昇値

        public LongInt m_AddSubUnitAll; //支援部隊によるすべてのパラメータ上昇値

        /// <summary>
        /// Percentage added to 100 when scaling friend rates, taken from the strategy's first value
        /// when its first effect type is 14; 50 turns a rate of 10 into 15.
        /// </summary>
        public int m_FriendUpPer; //フレンド効果上昇率 0～

        public bool[] m_V2Flg; //V2フォームか

        public LongInt m_EvLeaderUp; //イベントリーダー武装アップ率 0～

        public bool m_EnTeamFlg; //敵チームか判定

        /// <summary>
        /// Together with m_EnTeamFlg, makes Battle2SimuTeamSetTotalParam2 subtract 1 from the final
        /// total.
        /// </summary>
        public bool m_LoseTeamFlg; //負けチームか

        /// <summary>
        /// Each *Flg below is switched on by Battle2SimuTeamContDirAttackMain once its play step
        /// has run long enough and gates whether Battle2SimuTeamAddTotalParam2 applies that effect;
        /// each matching *Put records that the effect was applied, and
        /// Battle2SimuTeamSetTotalParam2 compares the pairs.
        /// </summary>
        public bool m_OrderFlg; //戦略が有効か

        public bool m_PotentialFlg; //ポテンシャルが有効か

        public bool m_FriendFlg; //フレンドが有効か

        public bool m_AreaEffFlg; //戦場効果が有効か

        public bool m_SubUnitFlg; //支援部隊が有効化どうか

        public bool m_OrderPut; //戦略がかかったか

        public bool m_PotentialPut; //ポテンシャルがかかったか

        public bool m_FriendPut; //フレンドがかかったか

        public bool m_SubUnitPut; //支援部隊がかかったか

        /// <summary>
        /// Set on this team by the opposing team's strategy when it lowers this team; while true,
        /// the legacy path of Battle2SimuTeamSetTotalParam2 keeps its computed total instead of the
        /// settings total.
        /// </summary>
        public bool m_OrderDownFlg; //戦略武装ダウンの判定

        public bool m_FriendUpFlg; //フレンド激励が発動しているか

        public bool m_EvLeaderFlg; //イベントリーダーが有効か


        /********************************************************
         * 
         * コンストラクタ
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param simu_main     [in] 現在シミュレートしているバトルのパラメータを持つクラス
         * @param play_main     [in] バトルのパラメータを持つクラス
         * @param team_no       [in] チームの番号
         * 
         * @retval なし
         * 
         ********************************************************/
        public Battle2SimuTeam(Battle2SimuMain simu_main, Battle2PlayMain play_main, int team_no)
        {
            m_AttackActMaxFrm = 0;
            m_AttackActBeforeFrm = 0;
            m_AttackActCompFrm = 0;
            // Splits the direction timeline: rows are read until one whose step value reaches 33;
            // rows at or after m_AttackStartStep[0] add their length to m_AttackActMaxFrm, earlier
            // rows to m_AttackActBeforeFrm. With rows (step 5, 40 frames) and (step 12, 200
            // frames) and an attack start step of 10, the result is before = 40 and max = 200.
            for (int i = 0; Battle2Data.m_DirTimeTbl[i, 0] < 33; i++)
            {
                if (Battle2Data.m_DirTimeTbl[i, 0] >= Battle2Data.m_AttackStartStep[0])
                {
                    m_AttackActMaxFrm += Battle2Data.m_DirTimeTbl[i, 1];
                }
                else
                {
                    m_AttackActBeforeFrm += Battle2Data.m_DirTimeTbl[i, 1];
                }
            }

            m_PlayMain = play_main;
            m_SimuMain = simu_main;

            // Thirteen owner-card references: five main and eight support slots.
            m_OwnerCard = new nsCommon.Owner2Card[13];

            // The grids exist only in the legacy mode; with PROG_OPEN_NEW_BATTLE_RESULT on they
            // stay null, and every use of them in this class lies on a path where that same check
            // returned false.
            if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                m_Param1 = new int[DECK_CARD_TOTAL + 1][];
                m_Param2 = new int[DECK_CARD_TOTAL + 1][];
            }
            m_FriendList = new int[DECK_CARD_SUB_TOTAL][];
            m_PotentialList = new int[DECK_CARD_SUB_TOTAL, 2];
            m_DeadFrm = new int[DECK_CARD_SUB_TOTAL];
            m_AttackStartFrm = new int[DECK_CARD_SUB_TOTAL];
            // Both per-frame arrays are sized from the attack-phase length summed above, so that
            // loop has to run before these allocations.
            m_AttackHitFrm = new int[m_AttackActMaxFrm];
            m_DamageFrm = new LongInt[m_AttackActMaxFrm];
            m_AjustPer = new int[PARAM_NUM];
            m_PotentialUp = new LongInt[DECK_CARD_SUB_TOTAL];
            m_AddValkyria = new LongInt[DECK_CARD_SUB_TOTAL];
            m_FriendUp = new int[DECK_CARD_SUB_TOTAL];
            m_ValkyriaList = new int[DECK_CARD_SUB_TOTAL];
            m_MainUnitUse = new bool[DECK_CARD_SUB_TOTAL];

            m_ValkyriaFlg = new bool[DECK_CARD_SUB_TOTAL];
            m_ValkyriaPut = new bool[DECK_CARD_SUB_TOTAL];
            m_V2Flg = new bool[13];

            if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                // The inner loop stops at DECK_CARD_PARAM_NUM + 1 (8) for both grids, so column 8
                // of m_Param2 keeps the zero it got at allocation.
                for (int i = 0; i < DECK_CARD_TOTAL + 1; ++i)
                {
                    m_Param1[i] = new int[DECK_CARD_PARAM_NUM + 1];
                    m_Param2[i] = new int[PARAM_NUM + 1];
                    for (int j = 0; j < DECK_CARD_PARAM_NUM + 1; j++)
                    {
                        m_Param1[i][j] = 0;
                        m_Param2[i][j] = 0;
                    }
                }
            }
            // -1 marks an empty friend slot; Battle2SimuTeamChkFriendList and
            // Battle2SimuTeamAddFriend test for >= 0.
            for (int i = 0; i < DECK_CARD_SUB_TOTAL; ++i)
            {
                m_FriendList[i] = new int[3];
                for (int j = 0; j < 3; j++)
                {
                    m_FriendList[i][j] = -1;
                }
            }
            for (int i = 0; i < 13; i++)
            {
                m_V2Flg[i] = false;
            }
            m_TeamNo = team_no;
            m_TotalParam1 = (LongInt)0;
            m_TotalParam2 = (LongInt)0;
            m_TotalParam2Old = (LongInt)0;
            m_TotalParam3 = (LongInt)0;
            m_TotalSubParam1 = 0;
            m_TotalSubParam2 = 0;
            m_TotalSubParam3 = 0;
            m_SubUnitNum = 0;
            m_LeaderCardNo = 0;
            // -1: no strategy effect chosen yet.
            m_OrderNo = -1;
            m_PotentialNum = 0;
            m_AreaUp = (LongInt)0;
            m_FriendNum = 0;
            m_AddOrderAll = (LongInt)0;
            m_AddPotentialAll = (LongInt)0;
            m_AddFriendAll = (LongInt)0;
            m_AddSubUnitAll = (LongInt)0;
            m_EvLeaderUp = (LongInt)0;
            m_EnTeamFlg = false;
            m_LoseTeamFlg = false;
            m_OrderFlg = false;
            m_PotentialFlg = false;
            m_FriendFlg = false;
            m_AreaEffFlg = false;
            m_SubUnitFlg = false;
            m_OrderPut = false;
            m_PotentialPut = false;
            m_FriendPut = false;
            m_SubUnitPut = false;
            m_OrderDownFlg = false;
            m_FriendUpFlg = false;
            m_EvLeaderFlg = false;
            // Clears the friend slots again, and sets every card to no potential (id -1, amount 0)
            // and not marked to die (-1).
            Battle2SimuTeamSetFriendListReset();
            for (int i = 0; i < DECK_CARD_SUB_TOTAL; i++)
            {
                Battle2SimuTeamSetPotentialList(i, -1, 0);
                Battle2SimuTeamSetDeadFrm(i, -1);
                m_ValkyriaList[i] = 0;
                m_MainUnitUse[i] = false;
                m_ValkyriaFlg[i] = false;
                m_ValkyriaPut[i] = false;
                m_AddValkyria[i] = (LongInt)0;
            }
            // Team number is compared with the settings' enemy team number; the resulting flag,
            // together with m_LoseTeamFlg, takes 1 off the total in Battle2SimuTeamSetTotalParam2.
            if (m_TeamNo == Battle2SettingMain.Battle2SettingMainGetEnTeamNo())
            {
                m_EnTeamFlg = true;
            }
        }

        /********************************************************
         * 
         * 所持カードクラスのポインタを貰う
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param[in] card_no   カードの番号
         * 
         * @retval Owner2Card   所持カード情報
         * 
         ********************************************************/
        public nsCommon.Owner2Card Battle2SimuTeamGetOwnerCard(int card_no)
        {
            // card_no ranges over 0–12. The slots are filled by Battle2SimuTeamGetCardParam, so
            // the condition-count and effect code that read another team's cards through here need
            // that team's Battle2SimuTeamGetCardParam to have run.
            return m_OwnerCard[card_no];
        }

        /********************************************************
         * 
         * フレンド対象リストにカードが含まれているかを判定する
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] カードの番号
         * @param no1       [in] フレンドの番号
         * 
         * @retval 0    対象リスト外
         * @retval 1    対象リスト内
         * 
         ********************************************************/
        public bool Battle2SimuTeamChkFriendList(int card_no, int no1)
        {
            // Valid for card_no 0–4 and no1 0–2; a slot counts as present when it holds a card
            // index, empty slots holding -1.
            if (m_FriendList[card_no][no1] >= 0)
            {
                return true;
            }
            return false;
        }

        /********************************************************
         * 
         * フレンド対象リストを初期化する
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param[in] なし
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamSetFriendListReset()
        {
            for (int i = 0; i < DECK_CARD_SUB_TOTAL; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    m_FriendList[i][j] = -1;
                }
            }
        }

        /********************************************************
         * 
         * フレンド対象リストに項目を追加する
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no1  [in] 設定するカード番号
         * @param card_no2  [in] 設定するフレンド効果のカード番号
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamSetFriendList1(int card_no1, int card_no2)
        {
            // Puts card_no2 in the first empty slot; with all three slots taken the call changes
            // nothing, and no check stops the same card from being added twice. Starting from [3,
            // -1, -1], adding 1 gives [3, 1, -1].
            for (int i = 0; i < 3; i++)
            {
                if (m_FriendList[card_no1][i] < 0)
                {
                    m_FriendList[card_no1][i] = card_no2;
                    break;
                }
            }
        }

        /********************************************************
         * 
         * フレンド対象リストに項目を追加する
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no1  [in] 設定するカード番号
         * @param no1       [in] 設定するフレンド効果のIDの番号
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamSetFriendList2(int card_no1, int no1)
        {
            int friend_chara_id;
            int i;

            // Looks the partner up in the settings deck rather than m_OwnerCard, so it works
            // before Battle2SimuTeamGetCardParam has run.
            nsCommon.Owner2Card o_card = Battle2SettingMain.Battle2SettingMainGetOwnerCard(m_TeamNo, card_no1);

            // Cleared first, so when no partner is found the slot ends up empty.
            m_FriendList[card_no1][no1] = -1;
            // Friend slot no1 reads card param 8 + no1, so slots 0–2 use params 8, 9 and 10, the
            // same three that Battle2SimuTeamGetOrderPotentialCondNum uses for its same-name
            // condition.
            friend_chara_id = o_card.GetParam(8 + no1);
            for (i = 0; i < DECK_CARD_SUB_TOTAL; i++)
            {
                if (card_no1 == i)
                {
                    continue;
                }
                // The card itself is skipped, as are slots whose param 14 is not positive; the
                // first match in slot order wins.
                if (Battle2SettingMain.Battle2SettingMainGetOwnerCard(m_TeamNo, i).GetParam(14) > 0
                    && Battle2SettingMain.Battle2SettingMainGetOwnerCard(m_TeamNo, i).GetCharaId() == friend_chara_id)
                {
                    m_FriendList[card_no1][no1] = i;
                    break;
                }
            }
        }

        /********************************************************
         * 
         * ポテンシャル発動者リストからポテンシャルIDを返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] カードの番号
         * 
         * @retval ポテンシャルID
         * 
         ********************************************************/
        public int Battle2SimuTeamGetPotentialList(int card_no)
        {
            return m_PotentialList[card_no, 0];
        }

        /********************************************************
         * 
         * ポテンシャル発動者リストからポテンシャルの効果量を返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] カードの番号
         * 
         * @retval ポテンシャルの効果量
         * 
         ********************************************************/
        public int Battle2SimuTeamGetPotentialListNum(int card_no)
        {
            return m_PotentialList[card_no, 1];
        }

        /********************************************************
         * 
         * ポテンシャル発動者リストを設定する
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] カードの番号
         * @param pot_no    [in] ポテンシャルのID
         * @param num       [in] ポテンシャルの効果量
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamSetPotentialList(int card_no, int pot_no, int num)
        {
            // pot_no -1 means no potential; Battle2SimuTeamAddPotential and
            // Battle2SimuTeamContDirDeadTimeLine test column 0 for >= 0.
            m_PotentialList[card_no, 0] = pot_no;
            m_PotentialList[card_no, 1] = num;
        }

        /********************************************************
         * 
         * 死亡開始フレームを返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] カードの番号
         * 
         * @retval 死亡開始フレーム
         * 
         ********************************************************/
        public int Battle2SimuTeamGetDeadFrm(int card_no)
        {
            return m_DeadFrm[card_no];
        }

        /********************************************************
         * 
         * 死亡開始フレームを設定する
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] カードの番号
         * @param frm       [in] 死亡に入るフレーム
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamSetDeadFrm(int card_no, int frm)
        {
            // Set 0 or more to mark a card to die before Battle2SimuTeamContDirDeadTimeLine runs;
            // that method overwrites the value with the actual frame.
            m_DeadFrm[card_no] = frm;
        }

        /********************************************************
         * 
         * 攻撃開始フレームを返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] カードの番号
         * 
         * @retval 攻撃開始フレーム
         * 
         ********************************************************/
        public int Battle2SimuTeamGetAttackStartFrm(int card_no)
        {
            // Returns -1 for an unused slot when a support direction is shown.
            return m_AttackStartFrm[card_no];
        }

        /********************************************************
         * 
         * 指定のフレームでカードが攻撃を行ったかを判定する
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] カードの番号
         * @param frm       [in] 判定を行いたいフレーム
         * 
         * @retval 0    攻撃していない
         * @retval 1    攻撃している
         * 
         ********************************************************/
        public bool Battle2SimuTeamChkAttackHitFrm(int card_no, int frm)
        {
            // frm is counted from the start of the whole direction, so the attack-phase offset is
            // removed first. With m_AttackActBeforeFrm 40, frm 45 and card 2, the test is
            // m_AttackHitFrm[5] & 4. A frm below m_AttackActBeforeFrm or past the phase gives an
            // index outside the array and throws.
            if ((m_AttackHitFrm[frm - m_AttackActBeforeFrm] & (1 << card_no)) != 0)
            {
                return true;
            }
            return false;
        }

        /********************************************************
         * 
         * 攻撃により発生したダメージ量を返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param frm   [in] ダメージを判定したいフレーム
         * 
         * @retval 判定したフレームで発生したダメージ量
         * 
         ********************************************************/
        public LongInt Battle2SimuTeamGetDamageFrm(int frm)
        {
            // frm is attack-relative, 0 being the first frame of the attack phase.
            return m_DamageFrm[frm];
        }

        /********************************************************
         * 
         * 攻撃により発生したダメージ量を設定する
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param frm       [in] ダメージ発生フレーム
         * @param damage    [in] 発生するダメージ量
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamSetDamageFrm(int frm, LongInt damage)
        {
            m_DamageFrm[frm] = damage;
        }

        /********************************************************
         * 
         * 攻撃により発生したダメージ量に引数の値を加算する
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param frm       [in] ダメージ発生フレーム
         * @param damage    [in] 加算するダメージ量
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamAddDamageFrm(int frm, LongInt damage)
        {
            // Several cards can hit in the same frame, so the opposing team's timeline adds each
            // card's share here after clearing the frame with the setter.
            m_DamageFrm[frm] += damage;
        }

        /********************************************************
         * 
         * ポテンシャルによる上昇値を返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] 判定を行いたいポテンシャル発動者のカード番号
         * 
         * @retval ポテンシャルによって上昇するパラメータ量
         * 
         ********************************************************/
        public LongInt Battle2SimuTeamGetPotentialUp(int card_no)
        {
            return m_PotentialUp[card_no];
        }

        /********************************************************
         * 
         * フレンドによる上昇値を返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] 判定を行いたいフレンド発動者カード番号
         * 
         * @retval フレンド効果によって上昇するパラメータ量
         * 
         ********************************************************/
        public int Battle2SimuTeamGetFriendUp(int card_no)
        {
            return m_FriendUp[card_no];
        }

        /********************************************************
         * 
         * チームの合計パラメータを返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval チームの合計パラメータ
         * 
         ********************************************************/
        public LongInt Battle2SimuTeamGetTotalParam2()
        {
            return m_TotalParam2;
        }

        /********************************************************
         * 
         * チームの支援部隊ダメージを返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval チームの合計ダメージ
         * 
         ********************************************************/
        public int Battle2SimuTeamGetTotalSubParam3()
        {
            return m_TotalSubParam3;
        }

        /********************************************************
         * 
         * チームの初期HPを返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval チームの初期HP
         * 
         ********************************************************/
        public LongInt Battle2SimuTeamGetStartHpTeam()
        {
            return m_StartHpTeam;
        }

        /********************************************************
         * 
         * チームの削りHPを返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval チームの削りHP
         * 
         ********************************************************/
        public LongInt Battle2SimuTeamGetRestHpTeam()
        {
            return m_RestHpTeam;
        }

        /********************************************************
         * 
         * チームの最終HPを返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval チームの最終HP
         * 
         ********************************************************/
        public LongInt Battle2SimuTeamGetLastHpTeam()
        {
            return m_LastHpTeam;
        }

        /********************************************************
         * 
         * チームの得た戦力を返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval チームの得た戦力
         * 
         ********************************************************/
        public LongInt Battle2SimuTeamGetAddPow()
        {
            return m_AddPow;
        }

        /********************************************************
         * 
         * チームのポテンシャル発動数を返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval チームのポテンシャル発動数
         * 
         ********************************************************/
        public int Battle2SimuTeamGetPotentialNum()
        {
            return m_PotentialNum;
        }

        /********************************************************
         * 
         * チームのフレンド発動数を返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval チームのフレンド発動数
         * 
         ********************************************************/
        public int Battle2SimuTeamGetFriendNum()
        {
            return m_FriendNum;
        }

        /********************************************************
         * 
         * ヴァルキュリア発動者リストを返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] ヴァルキュリア化を調べたいカードの番号
         * 
         * @retval ヴァルキュリアタイプ
         * 
         ********************************************************/
        public int Battle2SimuTeamGetValkyriaList(int card_no)
        {
            return m_ValkyriaList[card_no];
        }

        /********************************************************
         * 
         * ヴァルキュリア発動者リストを設定する
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] ヴァルキュリアにしたいカードの番号
         * @param type      [in] ヴァルキュリアタイプ
         * @param num       [in] 対象人数
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamSetValkyriaList(int card_no, int type, int num)
        {
            // The count goes into column 1 of m_PotentialList, the cell
            // Battle2SimuTeamSetPotentialList uses for the potential amount;
            // Battle2SimuTeamAddValkyria passes it on as magni.
            m_ValkyriaList[card_no] = type;
            m_PotentialList[card_no, 1] = num;
        }

        /********************************************************
         * 
         * カードをV2形態にする
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no    [in] V2形態にしたいカードの番号
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamSetV2Form(int card_no)
        {
            // V2 cards are ordered with potential users in Battle2SimuTeamContDirDeadTimeLine and
            // get a single timed hit in Battle2SimuTeamContDirAttackTimeLine.
            m_V2Flg[card_no] = true;
        }

        /********************************************************
         * 
         * イベントリーダー武装アップ率を返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval イベントリーダー武装アップ率
         * 
         ********************************************************/
        public LongInt Battle2SimuTeamGetEvLeaderUp()
        {
            return m_EvLeaderUp;
        }

        /********************************************************
         * 
         * 戦略フラグを返す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval 戦略の有効無効フラグ
         * 
         ********************************************************/
        public bool Battle2SimuTeamGetOrderFlag()
        {
            // True only after the strategy has been both enabled by playback and applied.
            return m_OrderFlg && m_OrderPut;
        }

        /********************************************************
         * 
         * 本部隊パラメータのコピー
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param[in] なし
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamGetCardParam()
        {
            // Reads every slot of this team from the settings and counts main and support units;
            // in legacy mode it also fills m_Param1 and its totals. Row 6 and m_TotalParam1 are
            // cleared first because the loops below add into them.
            if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                for (int j = 0; j < DECK_CARD_PARAM_NUM + 1; j++)
                {
                    m_Param1[DECK_CARD_TOTAL][j] = 0;
                }
                m_TotalParam1 = (LongInt)0;
            }
            // The counters restart each call, but m_MainUnitUse is set to true here and not reset,
            // so other slots keep the value from the constructor or an earlier call.
            m_MainUnitNum = 0;
            m_SubUnitNum = 0;
            for (int i = 0; i < DECK_CARD_SUB_TOTAL; ++i)
            {
                m_OwnerCard[i] = Battle2SettingMain.Battle2SettingMainGetOwnerCard(m_TeamNo, i);
                // A slot whose param 14 is not positive is treated as empty: it is not counted,
                // and its m_Param1 row is left as it was.
                if (m_OwnerCard[i].GetParam(14) <= 0)
                {
                    continue;
                }
                if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
                {
                    // Card params 15–22 map in order to PARAM_HP through PARAM_RECOVER.
                    m_Param1[i][0] = m_OwnerCard[i].GetParam(15);
                    m_Param1[i][1] = m_OwnerCard[i].GetParam(16);
                    m_Param1[i][2] = m_OwnerCard[i].GetParam(17);
                    m_Param1[i][3] = m_OwnerCard[i].GetParam(18);
                    m_Param1[i][4] = m_OwnerCard[i].GetParam(19);
                    m_Param1[i][5] = m_OwnerCard[i].GetParam(20);
                    m_Param1[i][6] = m_OwnerCard[i].GetParam(21);
                    m_Param1[i][7] = m_OwnerCard[i].GetParam(22);
                    for (int j = 0; j < DECK_CARD_PARAM_NUM + 1; j++)
                    {
                        m_Param1[DECK_CARD_TOTAL][j] += m_Param1[i][j];
                    }
                }
                m_MainUnitUse[i] = true;
                ++m_MainUnitNum;
                // V2 form is set only for cards whose param 33 equals 13 and whose param 31 is not
                // 79; other cards go straight to the next slot.
                if (m_OwnerCard[i].GetParam(33) != 13)
                {
                    continue;
                }
                if (m_OwnerCard[i].GetParam(31) != 79)
                {
                    Battle2SimuTeamSetV2Form(i);
                }
            }
            // m_TotalParam1 sums rows 0–4 only, so support stats are left out of it and kept in
            // m_TotalSubParam1 instead.
            if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                for (int i = 0; i < DECK_CARD_SUB_TOTAL; ++i)
                {
                    for (int j = 0; j < DECK_CARD_PARAM_NUM + 1; j++)
                    {
                        m_TotalParam1 += m_Param1[i][j];
                    }
                }
            }
            int sub_no = 0;
            if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                m_TotalSubParam1 = 0;
            }
            // Support slots 5–12 each supply one stat: sub_no advances for every slot, present or
            // not, so slot 5 gives stat 0 (HP) from param 15 and slot 12 gives stat 7 (RECOVER)
            // from param 22. With support cards only in slots 5 and 7, row 5 gets HP from slot 5's
            // param 15 and stat 2 from slot 7's param 17, and m_SubUnitNum is 2.
            for (int i = DECK_CARD_SUB_TOTAL; i < 13; ++i)
            {
                m_OwnerCard[i] = Battle2SettingMain.Battle2SettingMainGetOwnerCard(m_TeamNo, i);
                if (m_OwnerCard[i].GetParam(14) > 0)
                {
                    if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
                    {
                        m_Param1[DECK_CARD_SUB_TOTAL][sub_no] = m_OwnerCard[i].GetParam(15 + sub_no);
                        m_TotalSubParam1 += m_Param1[DECK_CARD_SUB_TOTAL][sub_no];
                    }
                    ++m_SubUnitNum;
                }
                sub_no++;
            }
            if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                // Row 6 now holds main plus support per stat.
                for (int j = 0; j < DECK_CARD_PARAM_NUM + 1; j++)
                {
                    m_Param1[DECK_CARD_TOTAL][j] += m_Param1[DECK_CARD_SUB_TOTAL][j];
                }
            }
        }

        /********************************************************
         * 
         * 品質補正100％で本体→合計のパラメータコピー
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamCopyParam1ToParam2()
        {
            int i;
            // 計算用のパラメータの初期化
            if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                // Rows 0–4 restart from the raw stats with a zero bonus column, which keeps
                // bonuses from earlier passes out of the next round of
                // Battle2SimuTeamAddTotalParam2.
                for (int j = 0; j < DECK_CARD_SUB_TOTAL; ++j)
                {
                    for (i = 0; i < 8; ++i)
                    {
                        m_Param2[j][i] = m_Param1[j][i];
                    }
                    m_Param2[j][8] = 0;
                }
                // The support row of m_Param2 is zeroed, column 8 included;
                // Battle2SimuTeamAddSubUnit copies positive support stats back into it. Row 6 is
                // not touched here and is rebuilt by Battle2SimuTeamSetTotalParam2.
                for (i = 0; i <= 8; ++i)
                {
                    m_Param2[5][i] = 0;
                }
                m_Param2[5][8] = 0;
            }

            // 一時補正用ワークの初期化
            for (i = 0; i < 8; ++i)
            {
                // Each of the eight entries starts at 100, meaning unmodified.
                m_AjustPer[i] = 100;
            }
        }

        /********************************************************
         * 
         * 合計パラメータに各効果を加算する処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param simu  [in] シミュレーション用か
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamAddTotalParam2(bool simu)
        {
            // Applies the enabled effects in a fixed order: support, area, strategy, valkyria per
            // card, potential, friend, event leader. The legacy path adds each bonus into column 8
            // of m_Param2 on every call, so the grid needs Battle2SimuTeamCopyParam1ToParam2
            // before a fresh pass; simu is passed only to the strategy step.
            if (m_SubUnitFlg)
            {
                Battle2SimuTeamAddSubUnit();
            }
            if (m_AreaEffFlg)
            {
                Battle2SimuTeamAddAreaEffect();
            }
            if (m_OrderFlg)
            {
                Battle2SimuTeamAddOrder(simu);
            }
            for (int i = 0; i < DECK_CARD_SUB_TOTAL; i++)
            {
                if (m_ValkyriaFlg[i])
                {
                    Battle2SimuTeamAddValkyria(i);
                }
            }
            if (m_PotentialFlg)
            {
                Battle2SimuTeamAddPotential();
            }
            if (m_FriendFlg)
            {
                Battle2SimuTeamAddFriend();
            }
            if (m_EvLeaderFlg)
            {
                Battle2SimuTeamAddEvLeader();
            }
        }

        /********************************************************
         * 
         * 合計パラメータの設定
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param simu  [in] シミュレーション用か
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamSetTotalParam2(bool simu)
        {
            // New-result path: builds the total from scores already held in the settings team
            // data, adding onto the current m_TotalParam2 instead of resetting it.
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                m_TotalParam2 += Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).MainTotalScore;
                m_TotalParam2 += m_AreaUp;
                if (m_EvLeaderFlg)
                {
                    m_TotalParam2 += m_EvLeaderUp;
                }
                // Only team 0's call folds in strategy totals, and it does so for both sides: its
                // own m_AddOrderAll goes to its total, and the opponent's m_AddOrderAll, which
                // Battle2SimuTeamAddOrder may have raised with OpOrderScore, goes to the
                // opponent's total.
                if (m_OrderFlg && m_OrderPut && (m_TeamNo == 0))
                {
                    m_TotalParam2 += m_AddOrderAll;
                    Battle2SimuTeam simu_team = m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo));
                    simu_team.m_TotalParam2 += m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo)).m_AddOrderAll;
                }
                // Each remaining bonus counts only when its effect is both enabled (Flg) and
                // applied (Put).
                for (int i = 0; i < DECK_CARD_SUB_TOTAL; i++)
                {
                    if (m_ValkyriaFlg[i] && m_ValkyriaPut[i])
                    {
                        m_TotalParam2 += m_AddValkyria[i];
                    }
                }
                if (m_PotentialFlg && m_PotentialPut)
                {
                    m_TotalParam2 += m_AddPotentialAll;
                }
                if (m_FriendFlg && m_FriendPut)
                {
                    m_TotalParam2 += m_AddFriendAll;
                }
                if (m_SubUnitFlg && m_SubUnitPut)
                {
                    m_TotalParam2 += m_AddSubUnitAll;
                }

                // 全てのかかる値を加算なしの合計値
                m_TotalParamSim = m_TotalParam2;

                // A non-negative user id together with a simulation call replaces the computed sum
                // with the settings total power; m_TotalParamSim keeps the computed one.
                if ((nsCommon.ComUser.ComUserGetUserId() >= 0) && simu)
                {
                    // 本当の値のため、演算結果を差し替える。
                    m_TotalParam2 = Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).Battle2SettingTeamGetTotalPow();
                }
            }
            else
            {
                int t;
                int u;
                // 全てのかかる値を加算なしの合計値
                for (u = 0; u < (2 + 5 + 1 + 1); ++u)
                {
                    // 2 + 5 + 1 + 1 = 9 columns, the eight stats plus the bonus column. Row 6 is
                    // cleared and rebuilt as the column sums of rows 0–5.
                    m_Param2[DECK_CARD_TOTAL][u] = 0;
                }
                m_TotalParam2 = (LongInt)0;
                for (t = 0; t <= 5; ++t)
                {
                    for (u = 0; u < (2 + 5 + 1 + 1); ++u)
                    {
                        m_Param2[DECK_CARD_TOTAL][u] += m_Param2[t][u];
                    }
                }
                // The team total is every cell of rows 0–5, stats and bonuses alike: a card with
                // stats summing to 1000 and a bonus of 50, plus a support row summing to 300,
                // gives 1350.
                for (t = 0; t <= 5; ++t)
                {
                    for (u = 0; u < (2 + 5 + 1 + 1); ++u)
                    {
                        m_TotalParam2 += m_Param2[t][u];
                    }
                }
                // 全てのかかる値を加算なしの合計値
                m_TotalParamSim = m_TotalParam2;

                if (nsCommon.ComUser.ComUserGetUserId() >= 0)
                {
                    // Outside simulation the settings total replaces the computed one only when no
                    // effect is in a mixed state. Each test passes when the effect is enabled, or
                    // when enabled and applied are both false, or when its accumulated total is
                    // zero; it fails for an effect applied earlier whose flag is now off with a
                    // non-zero total. Valkyria is checked per card without the zero-total escape,
                    // and m_OrderDownFlg also blocks the replacement.
                    if (simu)
                    {
                        // 本当の値のため、演算結果を差し替える。
                        m_TotalParam2 = Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).Battle2SettingTeamGetTotalPow();
                    }
                    else if (m_SubUnitFlg == true || m_SubUnitFlg == m_SubUnitPut || m_AddSubUnitAll == (LongInt)0)
                    {
                        if (m_OrderFlg == true || m_OrderFlg == m_OrderPut || m_AddOrderAll == (LongInt)0)
                        {
                            bool check_valkyria_comp = true;
                            for (t = 0; t < DECK_CARD_SUB_TOTAL; t++)
                            {
                                if (m_ValkyriaFlg[t] == true || m_ValkyriaFlg[t] == m_ValkyriaPut[t])
                                {
                                    continue;
                                }
                                check_valkyria_comp = false;
                            }
                            if (check_valkyria_comp == true)
                            {
                                if (m_PotentialFlg == true || m_PotentialFlg == m_PotentialPut || m_AddPotentialAll == (LongInt)0)
                                {
                                    if (m_FriendFlg == true || m_FriendFlg == m_FriendPut || m_AddFriendAll == (LongInt)0)
                                    {
                                        if (!m_OrderDownFlg)
                                        {
                                            // 本当の値のため、演算結果を差し替える。
                                            m_TotalParam2 = Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).Battle2SettingTeamGetTotalPow();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Runs in both paths after any replacement: a losing enemy team ends one point below
            // the value set above.
            if (m_LoseTeamFlg && m_EnTeamFlg)
            {
                m_TotalParam2 -= 1;
            }
        }

        /********************************************************
         * 
         * 戦場効果を加算する処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval なし
         * 
         ********************************************************/
        private void Battle2SimuTeamAddAreaEffect()
        {
            // The new-result path copies AreaScore; the legacy path computes the bonus from the
            // area effect's unit, type and percent held in the settings.
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                m_AreaUp = Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).AreaScore;
            }
            else
            {
                int eff_unit;
                int eff_type;
                int eff_per;

                eff_unit = Battle2SettingMain.Battle2SettingMainGetAreaEffect(m_TeamNo, 0);
                eff_type = Battle2SettingMain.Battle2SettingMainGetAreaEffect(m_TeamNo, 1);
                eff_per = Battle2SettingMain.Battle2SettingMainGetAreaEffect(m_TeamNo, 2);
                // Only the first effect slot is used, with card 0 as card_no0, cond_num -1 so no
                // condition count scales it, and magni 1. m_AreaUp is overwritten on each call
                // while the bonus columns keep adding up.
                m_AreaUp = Battle2SimuTeamAddParamOrderPotential(eff_type, 0, 0, eff_unit, eff_per, 0, 0, 0, -1, 1);
            }
        }

        /********************************************************
         * 
         * 支援部隊を加算する処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval なし
         * 
         ********************************************************/
        private void Battle2SimuTeamAddSubUnit()
        {
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                // ここでは、支援エネルギーを発動する場合、常に発動させる。
                m_SubUnitPut = true;
                // The new-result path assigns SubTotalScore at eINIT_START, so repeated calls in
                // that step give the same value.
                if (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START)
                {
                    m_AddSubUnitAll = Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).SubTotalScore;
                    nsCommon.ComDebugLog.Log("支援攻撃 " + m_AddSubUnitAll);
                }
            }
            else
            {
                // Legacy: each positive support stat is copied into the support row of m_Param2,
                // where the team total picks it up, and is added to m_AddSubUnitAll during
                // eINIT_START.
                for (int i = 0; i < DECK_CARD_PARAM_NUM + 1; i++)
                {
                    if (m_Param1[5][i] > 0)
                    {
                        m_Param2[5][i] = m_Param1[5][i];
                        // ここでは、支援エネルギーを発動する場合、常に発動させる。
                        m_SubUnitPut = true;
                        if (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START)
                        {
                            m_AddSubUnitAll += m_Param2[5][i];
                        }
                    }
                }
            }
        }

        /********************************************************
         * 
         * 戦略を加算する処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param simu      [in] シミュレーション用か
         * 
         * @retval なし
         * 
         ********************************************************/
        private void Battle2SimuTeamAddOrder(bool simu)
        {
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                // ここでは、戦略を発動する場合、常に発動させる。
                m_OrderPut = true;
                // At eINIT_START the own strategy score goes to this team and the opposing score
                // to the other team's m_AddOrderAll, when their settings flags are positive; the
                // opponent's m_OrderDownFlg is set to the value of simu.
                if (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START)
                {
                    if (Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).MyOrderFlag > 0)
                    {
                        m_AddOrderAll += Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).MyOrderScore;
                    }
                    if (Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).OpOrderFlag > 0)
                    {
                        Battle2SimuTeam simu_team = m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo));
                        simu_team.m_AddOrderAll += Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).OpOrderScore;
                        if (simu)
                        {
                            m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo)).m_OrderDownFlg = true;
                        }
                        else
                        {
                            m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo)).m_OrderDownFlg = false;
                        }
                    }
                }
                else if (!simu)
                {
                    // Later steps repeat the same additions for non-simulation calls; simu is
                    // false inside this branch, so the opponent's m_OrderDownFlg ends up false.
                    if (Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).MyOrderFlag > 0)
                    {
                        m_AddOrderAll += Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).MyOrderScore;
                    }
                    if (Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).OpOrderFlag > 0)
                    {
                        Battle2SimuTeam simu_team = m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo));
                        simu_team.m_AddOrderAll += Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).OpOrderScore;
                        if (simu)
                        {
                            m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo)).m_OrderDownFlg = true;
                        }
                        else
                        {
                            m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo)).m_OrderDownFlg = false;
                        }
                    }
                }
            }
            else
            {
                nsCommon.Owner2Card o_card0;
                nsCommon.Param2Order param2_order;
                int eff_type1;
                int eff_type2;
                int eff_type3;
                int eff_unit;
                int dt1;
                int dt2;
                int dt3;
                int lv;
                int cond_num;
                int all_prm;
                int cond1 = 0;
                int cond2 = 0;
                int chara1 = 0;
                int chara2 = 0;
                int chara3 = 0;

                // Legacy: the strategy comes from the leader card's param 2; 0 or below means the
                // leader has none, and the method returns without setting m_OrderPut.
                o_card0 = m_OwnerCard[m_LeaderCardNo];
                param2_order = nsCommon.Param2Common.Param2CommonGetParamOrder(o_card0.GetParam(2));
                if (o_card0.GetParam(2) <= 0)
                {
                    return;
                }
                // 国家上昇の戦略は、戦場の所有国がプレイヤーの国籍と同じ場合のみ有効
                if ((o_card0.GetParam(2) == 90)
                    && (Battle2SettingMain.Battle2SettingMainGetAreaOwnTeam() != (byte)nsCommon.ComUser.ComUserGetNationality()))
                {
                    return;
                }

                m_OrderNo = o_card0.GetParam(2);
                eff_type1 = param2_order.GetParam(6);
                eff_type2 = param2_order.GetParam(7);
                eff_type3 = param2_order.GetParam(8);
                cond1 = param2_order.GetParam(1);
                cond2 = param2_order.GetParam(2);
                chara1 = param2_order.GetParam(3);
                chara2 = param2_order.GetParam(4);
                chara3 = param2_order.GetParam(5);
                eff_unit = param2_order.GetParam(9);
                // Level index is card param 3 minus 1, floored at 0; the per-level values sit at
                // 10 + lv, 20 + lv and 30 + lv, so level 3 reads params 12, 22 and 32, and level 0
                // or 1 reads 10, 20 and 30.
                lv = o_card0.GetParam(3) - 1;
                if (lv < 0)
                {
                    lv = 0;
                }
                dt1 = param2_order.GetParam(10 + lv);
                dt2 = param2_order.GetParam(20 + lv);
                dt3 = param2_order.GetParam(30 + lv);
                // cond_num comes from Battle2SimuTeamGetOrderPotentialCondNum: -1 leaves the
                // values as they are, 0 cancels them, and a positive count multiplies them.
                cond_num = Battle2SimuTeamGetOrderPotentialCondNum(cond1, cond2, chara1, chara2, chara3, o_card0);
                // A first effect type of 14 stores dt1 as the friend encouragement percent for
                // Battle2SimuTeamAddFriend and zeroes dt1; Battle2SimuTeamAddParamOrderPotential
                // skips type 14 in any case.
                if (eff_type1 == 14)
                {
                    m_FriendUpFlg = true;
                    m_FriendUpPer = dt1;
                    dt1 = 0;
                }
                // When the effect unit's column 0 is 2, the opposing team's object applies the
                // strategy to its own cards with all three values negated, so all_prm is the
                // amount taken from the opponent; a negative result sets the opponent's
                // m_OrderDownFlg to the value of simu.
                if (nsCommon.Param2Data.m_EffUnitData[eff_unit, 0] == 2)
                {
                    all_prm = m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo)).Battle2SimuTeamAddParamOrderPotential(eff_type1, eff_type2, eff_type3, eff_unit, -dt1, -dt2, -dt3, m_LeaderCardNo, cond_num, 1);
                    if (all_prm < 0)
                    {
                        if (simu)
                        {
                            m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo)).m_OrderDownFlg = true;
                        }
                        else
                        {
                            m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo)).m_OrderDownFlg = false;
                        }
                    }
                }
                else
                {
                    all_prm = Battle2SimuTeamAddParamOrderPotential(eff_type1, eff_type2, eff_type3, eff_unit, dt1, dt2, dt3, m_LeaderCardNo, cond_num, 1);
                }

                // m_OrderPut is set even when the condition count cancelled the effect.
                m_OrderPut = true;
                // The result is booked at eINIT_START to whichever team's m_AddOrderAll received
                // the effect.
                if (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START)
                {
                    if (nsCommon.Param2Data.m_EffUnitData[eff_unit, 0] == 2)
                    {
                        Battle2SimuTeam simu_team = m_SimuMain.Battle2SimuMainGetSimuTeam(Battle2Sub.GetEnTeamNo(m_TeamNo));
                        simu_team.m_AddOrderAll += all_prm;
                    }
                    else
                    {
                        m_AddOrderAll += all_prm;
                    }
                }
            }
        }

        /********************************************************
         * 
         * ポテンシャルを加算する処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval なし
         * 
         ********************************************************/
        private void Battle2SimuTeamAddPotential()
        {
            // New-result path: each main card with a potential id (column 0 >= 0) sets
            // m_PotentialPut.
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                int i;
                for (i = 0; i < DECK_CARD_SUB_TOTAL; ++i)
                {
                    if (m_PotentialList[i, 0] >= 0)
                    {
                        // ここでは、ポテンシャルを発動する場合、常に発動させる。
                        m_PotentialPut = true;
                        // At eINIT_START, if the settings report the potential as active for that
                        // card and the card is not transformed, its CardPotScore becomes
                        // m_PotentialUp and is added to the total. Transformed cards take the same
                        // CardPotScore through Battle2SimuTeamAddValkyria instead, so it is
                        // counted in one place.
                        if (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START
                            && Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).Battle2SettingTeamGetPotentialFlg(i) > 0
                            && m_ValkyriaList[i] == 0)
                        {
                            m_PotentialUp[i] = Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).CardPotScore[i];
                            m_AddPotentialAll += m_PotentialUp[i];
                        }
                    }
                }
            }
            else
            {
                nsCommon.Owner2Card o_card0;
                nsCommon.Param2Pot param2_potential;
                int index1;
                int eff_type1;
                int eff_type2;
                int eff_type3;
                int eff_unit;
                int dt1;
                int dt2;
                int dt3;
                int lv;
                int cond_num;
                int point_diff;
                int all_num;
                int cond1 = 0;
                int cond2 = 0;
                int chara1 = 0;
                int chara2 = 0;
                int chara3 = 0;
                for (index1 = 0; index1 < DECK_CARD_SUB_TOTAL; ++index1)
                {
                    if (m_PotentialList[index1, 0] >= 0)
                    {
                        o_card0 = m_OwnerCard[index1];
                        // Legacy: effect data comes from the potential entry named by card param
                        // 4, with types at 6–8, conditions at 1–2, character ids at 3–5 and the
                        // effect unit at 9.
                        param2_potential = nsCommon.Param2Common.Param2CommonGetParamPot(o_card0.GetParam(4));
                        eff_type1 = param2_potential.GetParam(6);
                        eff_type2 = param2_potential.GetParam(7);
                        eff_type3 = param2_potential.GetParam(8);
                        cond1 = param2_potential.GetParam(1);
                        cond2 = param2_potential.GetParam(2);
                        chara1 = param2_potential.GetParam(3);
                        chara2 = param2_potential.GetParam(4);
                        chara3 = param2_potential.GetParam(5);
                        eff_unit = param2_potential.GetParam(9);
                        // Level index is card param 5 minus 1, with no floor; the per-level values
                        // sit at 20 + lv, 30 + lv and 40 + lv, so level 3 reads 22, 32 and 42.
                        lv = o_card0.GetParam(5) - 1;
                        dt1 = param2_potential.GetParam(20 + lv);
                        dt2 = param2_potential.GetParam(30 + lv);
                        dt3 = param2_potential.GetParam(40 + lv);
                        cond_num = Battle2SimuTeamGetOrderPotentialCondNum(cond1, cond2, chara1, chara2, chara3, o_card0);
                        // The card's bonus column is read before and after the call; m_PotentialUp
                        // gets the difference, which is only what landed on this card's own row,
                        // while all_num counts every row the effect reached. Column 1 of
                        // m_PotentialList goes in as magni.
                        point_diff = m_Param2[index1][PARAM_NUM];
                        all_num = Battle2SimuTeamAddParamOrderPotential(eff_type1, eff_type2, eff_type3, eff_unit, dt1, dt2, dt3, index1, cond_num, m_PotentialList[index1, 1]);
                        m_PotentialUp[index1] = m_Param2[index1][PARAM_NUM] - point_diff;
                        // ここでは、ポテンシャルを発動する場合、常に発動させる。
                        m_PotentialPut = true;
                        if (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START)
                        {
                            m_AddPotentialAll += all_num;
                        }
                    }
                }
            }
        }

        /********************************************************
         * 
         * ヴァルキュリアを加算する処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no    [in] ヴァルキュリア化したカードの番号
         * 
         * @retval なし
         * 
         ********************************************************/
        private void Battle2SimuTeamAddValkyria(int card_no)
        {
            // New-result path: a transformed card adds its CardPotScore to m_AddValkyria at
            // eINIT_START, and m_ValkyriaPut is set on every call for such a card.
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                // ここでは、ヴァルキュリアを発動する場合、常に発動させる。
                if (m_ValkyriaList[card_no] != 0)
                {
                    if (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START)
                    {
                        m_AddValkyria[card_no] += Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).CardPotScore[card_no];
                    }
                    m_ValkyriaPut[card_no] = true;
                }
            }
            else
            {
                nsCommon.Owner2Card o_card0;
                nsCommon.Param2Pot param2_potential;
                int prm;
                int prm2;
                int all_prm = 0;
                int ptype;
                int ptype2;
                int ptype3;
                int num1;
                int effect_type1;
                int effect_type2;
                int effect_type3;
                int cond2 = 0;
                int prm_limit = 0;
                int chara1 = 0;
                int chara2 = 0;
                int chara3 = 0;
                if (m_ValkyriaList[card_no] != 0)
                {
                    o_card0 = m_OwnerCard[card_no];
                    // Legacy: values come from the potential entry named by the card's
                    // Battle2Data.ePotentialId param, read at offsets from the positions named in
                    // Battle2Data.
                    param2_potential = nsCommon.Param2Common.Param2CommonGetParamPot(o_card0.GetParam(Battle2Data.ePotentialId));
                    prm = param2_potential.GetParam(Battle2Data.pPotentialEffTypeStart + 3);
                    prm2 = param2_potential.GetParam(Battle2Data.pPotentialEffTypeStart + 4);
                    num1 = param2_potential.GetParam(Battle2Data.pPotentialEffTypeStart + 5);
                    ptype = param2_potential.GetParam(Battle2Data.pPotentialEffTypeStart + 0);
                    ptype2 = param2_potential.GetParam(Battle2Data.pPotentialEffTypeStart + 1);
                    ptype3 = param2_potential.GetParam(Battle2Data.pPotentialEffTypeStart + 2);
                    effect_type1 = param2_potential.GetParam(Battle2Data.pPotentialEffSpecialType);
                    effect_type2 = param2_potential.GetParam(Battle2Data.pPotentialEffPlusType);
                    effect_type3 = param2_potential.GetParam(Battle2Data.pPotentialEffMaxPer);
                    chara1 = o_card0.GetParam(Battle2Data.eValOption1);
                    cond2 = param2_potential.GetParam(Battle2Data.pPotentialEffCondition1);
                    // Level index: eValType minus 1, then one more off when that is 1 or higher,
                    // so types 1 and 2 both use index 0, 3 uses 1 and 4 uses 2.
                    int lv = o_card0.GetParam(Battle2Data.eValType) - 1;
                    if (lv >= 1)
                    {
                        lv -= 1;
                    }
                    prm_limit = param2_potential.GetParam(Battle2Data.pPotentialEffDataStart + 0 + lv);
                    all_prm = param2_potential.GetParam(Battle2Data.pPotentialEffDataStart + 10 + lv);
                    param2_potential.GetParam(Battle2Data.pPotentialEffDataStart + 20 + lv);
                    // Arguments go by position, not by the local names: here prm is the condition
                    // id and ptype, ptype2 and num1 fill the three character slots. In the next
                    // call chara1 fills eff_unit, prm_limit, all_prm and effect_type3 fill dt1 to
                    // dt3, num2 is the condition count, and the count stored by
                    // Battle2SimuTeamSetValkyriaList is magni.
                    int num2 = Battle2SimuTeamGetOrderPotentialCondNum(prm, cond2, ptype, ptype2, num1, o_card0);
                    int dd = Battle2SimuTeamAddParamOrderPotential(ptype, ptype2, ptype3, chara1, prm_limit, all_prm, effect_type3, card_no, num2, m_PotentialList[card_no, 1]);
                    // ここでは、ポテンシャルを発動する場合、常に発動させる。
                    m_ValkyriaPut[card_no] = true;
                    // The legacy result goes into m_AddPotentialAll, not m_AddValkyria.
                    if (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START)
                    {
                        m_AddPotentialAll += dd;
                    }
                    // Debug output only: one line per transformation with a non-zero bonus,
                    // labelled by team and by whether the type is 1, with the condition count
                    // appended when it is 0 or more.
                    if (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START && dd != 0)
                    {
                        string msg;
                        if (m_TeamNo == 0)
                        {
                            msg = "[ A ] ";
                        }
                        else
                        {
                            msg = "            [ B ] ";
                        }
                        if (m_ValkyriaList[card_no] == 1)
                        {
                            msg += "ヴァルキュリア化  カード" + card_no + "  [ " + dd + " ]";
                        }
                        else
                        {
                            msg += "武装開放  カード" + card_no + "  [ " + dd + " ]";
                        }
                        if (num2 >= 0)
                        {
                            msg += " : 対象人数 × " + num2;
                        }
                        Debug.Log(msg);
                    }
                }
            }
        }

        /********************************************************
         * 
         * 戦略習得フラグの判定、人数の加算処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param cond1     [in] 条件1
         * @param cond2     [in] 条件2
         * @param chara1    [in] 1人目のキャラ
         * @param chara2    [in] 2人目のキャラ
         * @param chara3    [in] 3人目のキャラ
         * @param o_card1   [in] 剣のキャラ
         * 
         * @retval 人数
         * 
         ********************************************************/
        public int Battle2SimuTeamGetOrderPotentialCondNum(int cond1, int cond2, int chara1, int chara2, int chara3, nsCommon.Owner2Card o_card1)
        {
            // Counts the cards that satisfy a strategy or potential condition, for use as a
            // multiplier. Row cond1 of m_EffConditionData gives the target side (column 0), the
            // kind of test (column 1) and the value compared (column 2). The count runs over all
            // 13 slots of the chosen team through that team's Battle2SimuTeamGetOwnerCard,
            // ignoring cards whose param 0 is not positive.
            int i;
            int cnt = 0;
            Battle2SimuTeam simu_team;
            nsCommon.Owner2Card o_card;
            int target_player;
            int target_type = nsCommon.Param2Data.m_EffConditionData[cond1, 0];
            int target_subtype = nsCommon.Param2Data.m_EffConditionData[cond1, 2];

            // -1 means no condition; Battle2SimuTeamAddParamOrderPotential then leaves the values
            // unscaled.
            if (target_type == 0) //対象なし
            {
                return -1;
            }

            // Test kinds 0 and 1, and any kind not handled in the switch below, also return -1.
            if (nsCommon.Param2Data.m_EffConditionData[cond1, 1] == 0 || nsCommon.Param2Data.m_EffConditionData[cond1, 1] == 1)
            {
                return -1;
            }
            // Side 1 is this team; any other non-zero side is the opponent.
            if (target_type == 1) //自チーム
            {
                target_player = m_TeamNo;
            }
            else
            {
                target_player = Battle2Sub.GetEnTeamNo(m_TeamNo);
            }
            simu_team = m_SimuMain.Battle2SimuMainGetSimuTeam(target_player);
            switch (nsCommon.Param2Data.m_EffConditionData[cond1, 1])
            {
                case 2: //属性対象
                    for (i = 0; i < 13; ++i)
                    {
                        o_card = simu_team.Battle2SimuTeamGetOwnerCard(i);
                        if (o_card.GetParam(0) <= 0)
                        {
                            continue;
                        }
                        // Kind 2 compares card param 33 with the condition value.
                        if (o_card.GetParam(33) == target_subtype)
                        {
                            ++cnt;
                        }
                    }
                    break;
                case 3: //性別対象
                    for (i = 0; i < 13; ++i)
                    {
                        o_card = simu_team.Battle2SimuTeamGetOwnerCard(i);
                        if (o_card.GetParam(0) <= 0)
                        {
                            continue;
                        }
                        // A card whose sex value is 2 matches any target value.
                        if (ComCharaIdList.ComCharaTypeListGetAbiSex(o_card.GetCharaId()) == target_subtype ||
                            ComCharaIdList.ComCharaTypeListGetAbiSex(o_card.GetCharaId()) == 2)
                        {
                            ++cnt;
                        }
                    }
                    break;
                case 4: //キャラ
                    for (i = 0; i < 13; ++i)
                    {
                        o_card = simu_team.Battle2SimuTeamGetOwnerCard(i);
                        if (o_card.GetParam(0) <= 0)
                        {
                            continue;
                        }
                        // The else-if chain counts a card at most once, even if it matches more
                        // than one of the three ids.
                        if (o_card.GetCharaId() == chara1)
                        {
                            cnt++;
                        }
                        else if (o_card.GetCharaId() == chara2)
                        {
                            cnt++;
                        }
                        else if (o_card.GetCharaId() == chara3)
                        {
                            cnt++;
                        }
                    }
                    break;
                case 5: //剣と同名
                    for (i = 0; i < 13; ++i)
                    {
                        o_card = simu_team.Battle2SimuTeamGetOwnerCard(i);
                        if (o_card.GetParam(0) <= 0)
                        {
                            continue;
                        }
                        // Kind 5 uses the friend character ids stored at params 8–10 of o_card1,
                        // the one place o_card1 is read.
                        if (o_card.GetCharaId() == o_card1.GetParam(8))
                        {
                            cnt++;
                        }
                        else if (o_card.GetCharaId() == o_card1.GetParam(9))
                        {
                            cnt++;
                        }
                        else if (o_card.GetCharaId() == o_card1.GetParam(10))
                        {
                            cnt++;
                        }
                    }
                    break;
                case 6: //種族
                    for (i = 0; i < 13; ++i)
                    {
                        o_card = simu_team.Battle2SimuTeamGetOwnerCard(i);
                        if (o_card.GetParam(0) <= 0)
                        {
                            continue;
                        }
                        if (ComCharaIdList.ComCharaTypeListGetRace(o_card.GetCharaId()) == target_subtype)
                        {
                            cnt++;
                        }
                    }
                    break;
                case 7: //所属
                    for (i = 0; i < 13; ++i)
                    {
                        o_card = simu_team.Battle2SimuTeamGetOwnerCard(i);
                        if (o_card.GetParam(0) <= 0)
                        {
                            continue;
                        }
                        // Kinds 7 and 8 look up by card param 32, not by the character id.
                        if (ComCharaIdList.ComCharaIdListGetBelong(o_card.GetParam(32)) == target_subtype)
                        {
                            cnt++;
                        }
                    }
                    break;
                case 8: //IDグループ
                    for (i = 0; i < 13; ++i)
                    {
                        o_card = simu_team.Battle2SimuTeamGetOwnerCard(i);
                        if (o_card.GetParam(0) <= 0)
                        {
                            continue;
                        }
                        if (ComCharaIdList.ComCharaIdListGetStoryGroup(o_card.GetParam(32)) == target_subtype)
                        {
                            cnt++;
                        }
                    }
                    break;
                default:
                    return -1;
            }
            // cond2 of 0 caps the count at 1, making it a yes/no test. Otherwise cond2 is a
            // minimum: with cond2 3, two matches give 0 and cancel the effect, while four matches
            // give 4 and multiply it by four.
            if (cond2 == 0) //同属性
            {
                if (cnt > 1)
                {
                    cnt = 1;
                }
            }
            else
            {
                if (cond2 > cnt)
                {
                    return 0;
                }
            }
            return cnt;
        }

        /********************************************************
         * 
         * ポテンシャルパラメータの算出処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param eff_type1  [in] 効果タイプ1
         * @param eff_type2  [in] 効果タイプ2
         * @param eff_type3  [in] 効果タイプ3
         * @param eff_unit   [in] 効果対象
         * @param dt1        [in] 補正パーセント1
         * @param dt2        [in] 補正パーセント2
         * @param dt3        [in] 補正パーセント3
         * @param card_no0   [in] ヴァルキュリア発動者のカード番号
         * @param cond_num   [in] ヴァルキュリア発動条件
         * @param magni      [in] 倍率
         * 
         * @retval 上昇したパラメータの合計
         * 
         ********************************************************/
        public int Battle2SimuTeamAddParamOrderPotential(int eff_type1, int eff_type2, int eff_type3, int eff_unit, int dt1, int dt2, int dt3, int card_no0, int cond_num, int magni)
        {
            // Applies up to three (type, percent) effects to the cards chosen by the effect unit,
            // adds each truncated bonus to column 8 of this object's m_Param2 and returns their
            // sum. Cards are read through the team registered under m_TeamNo, so calling it on the
            // opposing object, as the strategy code does, changes that team.
            int i;
            int j;
            int k;
            int x;
            int no;
            int prm_idx;
            int all_prm = 0;
            float prm = 0;
            bool hit;
            // no_chk and qua_no_chk keep the eight support slots from counting as eight copies of
            // the shared support row: once one support slot has been processed, sub_put makes
            // qua_no_chk true and later support slots are skipped, unless an attribute filter
            // (cases 5–9) clears no_chk for that card.
            bool no_chk = false;
            bool all_up = false;
            bool sub_put = false;
            bool qua_no_chk = false;
            int team_no = m_TeamNo;
            Battle2SimuTeam simu_team;

            nsCommon.Owner2Card o_card;
            nsCommon.Param2Unit param2_unit;
            int eff_type;
            simu_team = m_SimuMain.Battle2SimuMainGetSimuTeam(team_no);
            for (i = 0; i < 13; ++i)
            {
                for (j = 0; j < 3; ++j)
                {
                    // no_chk restarts from qua_no_chk for each effect, so all three effects still
                    // reach the first support slot processed.
                    if (!qua_no_chk)
                    {
                        no_chk = false;
                    }
                    else
                    {
                        no_chk = true;
                    }
                    prm = 0.0f;
                    // Effect j uses eff_type1 with dt1, eff_type2 with dt2, eff_type3 with dt3.
                    k = dt1;
                    if (j == 0)
                    {
                        eff_type = eff_type1;
                    }
                    else if (j == 1)
                    {
                        eff_type = eff_type2;
                        k = dt2;
                    }
                    else
                    {
                        eff_type = eff_type3;
                        k = dt3;
                    }
                    if (eff_type == 0)
                    {
                        continue;
                    }
                    // Types 0, 10, 12, 13 and 14 add nothing here.
                    if (eff_type == 10 || eff_type == 12 || eff_type == 13 || eff_type == 14)
                    {
                        continue;
                    }
                    o_card = simu_team.Battle2SimuTeamGetOwnerCard(i);
                    param2_unit = nsCommon.Param2Common.Param2CommonGetParamUnit(o_card.GetParam(14));
                    all_up = false;

                    // Column 1 of m_EffUnitData picks the targets and column 2 holds the value
                    // compared by cases 5–9. A value outside 1–9 falls through with no filter,
                    // like case 2.
                    switch (nsCommon.Param2Data.m_EffUnitData[eff_unit, 1])
                    {
                        case 1://自分のみ
                            if (i != card_no0)
                            {
                                continue;
                            }
                            break;
                        case 2://全体
                            break;
                        case 3://本陣
                            if (i >= 5)
                            {
                                continue;
                            }
                            break;
                        case 4://支援部隊
                            if (i < 5)
                            {
                                continue;
                            }
                            break;
                        case 5://武装種
                            if (param2_unit.GetParam(0) != nsCommon.Param2Data.m_EffUnitData[eff_unit, 2])
                            {
                                continue;
                            }
                            // An attribute match marks the card for single-stat scaling; for main
                            // cards that mark is undone just below.
                            all_up = true;
                            no_chk = false;
                            break;
                        case 6://性別
                            if (ComCharaIdList.ComCharaTypeListGetAbiSex(o_card.GetCharaId()) != nsCommon.Param2Data.m_EffUnitData[eff_unit, 2] && ComCharaIdList.ComCharaTypeListGetAbiSex(o_card.GetCharaId()) != 2)
                            {
                                continue;
                            }
                            all_up = true;
                            no_chk = false;
                            break;
                        case 7://種族
                            if (ComCharaIdList.ComCharaTypeListGetRace(o_card.GetCharaId()) != nsCommon.Param2Data.m_EffUnitData[eff_unit, 2])
                            {
                                continue;
                            }
                            all_up = true;
                            no_chk = false;
                            break;
                        case 8://所属
                            if (ComCharaIdList.ComCharaIdListGetBelong(o_card.GetParam(32)) != nsCommon.Param2Data.m_EffUnitData[eff_unit, 2])
                            {
                                continue;
                            }
                            all_up = true;
                            no_chk = false;
                            break;
                        case 9://IDグループ
                            if (ComCharaIdList.ComCharaIdListGetStoryGroup(o_card.GetParam(32)) != nsCommon.Param2Data.m_EffUnitData[eff_unit, 2])
                            {
                                continue;
                            }
                            all_up = true;
                            no_chk = false;
                            break;
                    }
                    // Main cards use their own row. Support slots all map to row 5, and the first
                    // one reached also turns on the skipping described above.
                    if (i < 5)
                    {
                        no = i;
                        all_up = false;
                    }
                    else
                    {
                        if (no_chk)
                        {
                            continue;
                        }
                        no = 5;
                        no_chk = true;
                        sub_put = true;
                    }

                    // Only a support slot matched by an attribute filter gets here: it scales the
                    // one stat it supplies, found as i - 5, so support slot 7 uses stat 2. A row-5
                    // value of 400 at 10% gives 40.
                    if (all_up)
                    {
                        x = Battle2SimuTeamGetParamOutTraining(no, i - DECK_CARD_SUB_TOTAL);
                        prm = (float)x * (float)k / 100.0f; //全体補正は、除するところにLongIntにしてしまうと、変換時に小数点が捨てられてしまい、違う値になる。
                    }
                    else if (eff_type == 1 || eff_type == 11 || eff_type == 15) //全パラメータ補正
                    {
                        // Types 1, 11 and 15 scale the sum of all eight stats of the row. A zero
                        // or positive percent multiplies the sum once, so stats totalling 2000 at
                        // 5% give 100.
                        if (k >= 0)
                        {
                            //全パラメータの合計に倍率をかける。
                            for (prm_idx = 0, x = 0; prm_idx < (DECK_CARD_PARAM_NUM + 1); prm_idx++)
                            {
                                x += Battle2SimuTeamGetParamOutTraining(no, prm_idx);
                            }
                            prm = (float)x * (float)k / 100.0f;
                        }
                        else
                        {
                            //減少は、各パラメータごとに切り捨ててから加算する。
                            for (prm_idx = 0, x = 0; prm_idx < (DECK_CARD_PARAM_NUM + 1); prm_idx++)
                            {
                                // With a negative percent each stat is scaled and rounded down
                                // separately, with a 0.01 tolerance before stepping down: 150 at
                                // -5% is -7.5, whose fraction -0.5 makes it -8.5, truncated to -8;
                                // 200 at -5% is exactly -10 and stays -10.
                                float y = Battle2SimuTeamGetParamOutTraining(no, prm_idx);
                                y = y * k / 100.0f;
                                if ((y - (int)y) <= -0.01f)
                                {
                                    y--;
                                }
                                x += (int)y;
                            }
                            prm = x;
                        }
                    }
                    else
                    {
                        // Other types scale only their matching stat; the eEffParam cases without
                        // a stat (total, valkyria, open fire, potential) leave prm at 0. An attack
                        // of 500 with eATTACK at 20% gives 100.
                        for (prm_idx = 0; prm_idx < (DECK_CARD_PARAM_NUM + 1); prm_idx++)
                        {
                            hit = false;
                            switch ((nsCommon.eEffParam)eff_type)
                            {
                                case nsCommon.eEffParam.eTOTAL:
                                case nsCommon.eEffParam.eVALKYRIA:
                                case nsCommon.eEffParam.eOPEN_FIRE:
                                    break;
                                case nsCommon.eEffParam.eHP:
                                    if (prm_idx == PARAM_HP)
                                    {
                                        hit = true;
                                    }
                                    break;
                                case nsCommon.eEffParam.eAP:
                                    if (prm_idx == PARAM_AP)
                                    {
                                        hit = true;
                                    }
                                    break;
                                case nsCommon.eEffParam.eSEARCH:
                                    if (prm_idx == PARAM_SEARCH)
                                    {
                                        hit = true;
                                    }
                                    break;
                                case nsCommon.eEffParam.eATTACK:
                                    if (prm_idx == PARAM_ATTACK)
                                    {
                                        hit = true;
                                    }
                                    break;
                                case nsCommon.eEffParam.eHIT:
                                    if (prm_idx == PARAM_HIT)
                                    {
                                        hit = true;
                                    }
                                    break;
                                case nsCommon.eEffParam.eDEFENSE:
                                    if (prm_idx == PARAM_DEFENSE)
                                    {
                                        hit = true;
                                    }
                                    break;
                                case nsCommon.eEffParam.eAVOID:
                                    if (prm_idx == PARAM_AVOID)
                                    {
                                        hit = true;
                                    }
                                    break;
                                case nsCommon.eEffParam.eRECOVER:
                                    if (prm_idx == PARAM_RECOVER)
                                    {
                                        hit = true;
                                    }
                                    break;
                                case nsCommon.eEffParam.ePOTENTIAL:
                                    break;
                            }
                            if (hit)
                            {
                                prm += ((float)(Battle2SimuTeamGetParamOutTraining(no, prm_idx)) * (float)k / 100.0f);
                            }
                        }
                    }
                    // Condition scaling: 0 cancels, a positive count multiplies, -1 leaves the
                    // value. magni multiplies only when it is 2 or more. Continuing the attack
                    // example with cond_num 3 and magni 2, 100 becomes 600.
                    if (cond_num == 0)
                    {
                        prm = 0.0f;
                    }
                    else if (cond_num > 0)
                    {
                        prm *= cond_num;
                    }
                    if (magni >= 2)
                    {
                        prm *= magni;
                    }
                    // The float is truncated per effect and per card before it is added, so 33.3 ×
                    // 3 = 99.9 books 99.
                    m_Param2[no][8] += (int)prm;
                    all_prm += (int)prm;
                }
                // Turns support skipping on once any support slot has been processed.
                if (sub_put)
                {
                    qua_no_chk = true;
                }
            }
            return all_prm;
        }

        /********************************************************
         * 
         * トレーニング後、品質補正前のパラメータ（基礎パラメータ）出力
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param card_no   [in] カードの番号
         * @param prm_no    [in] パラメータの番号
         * 
         * @retval 基礎パラメータ
         * 
         ********************************************************/
        private int Battle2SimuTeamGetParamOutTraining(int card_no, int prm_no)
        {
            // Main rows return the stat as stored. Support values are divided by the settings'
            // support factor for that stat, scaled by 100: 300 with a factor of 150 gives 200.
            // This is integer division, so a factor of 0 raises DivideByZeroException.
            if (card_no < 5)
            {
                return m_Param1[card_no][prm_no];
            }
            else
            {
                int index1 = Battle2SettingMain.Battle2SettingMainGetSubEffect(m_TeamNo, prm_no);
                int prm = m_Param1[card_no][prm_no] * 100 / index1; //Param1は支援パラメータが乗数になった生パラメータ
                return prm;
            }
        }


        /********************************************************
         * 
         * フレンド効果を加算する処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamAddFriend()
        {
            nsCommon.Param2Friend param2_friend;
            int num_x;
            int rate;
            int fnum;
            int i;
            int j;
            param2_friend = nsCommon.Param2Common.Param2CommonGetParamFriend();
            for (i = 0; i < DECK_CARD_SUB_TOTAL; ++i)
            {
                fnum = 0;
                // fnum is the number of filled friend slots of card i, 0 to 3; a card with none
                // gets nothing and its m_FriendUp keeps its old value.
                for (num_x = 0; num_x < 3; ++num_x)
                {
                    if (m_FriendList[i][num_x] >= 0)
                    {
                        fnum++;
                    }
                }
                if (fnum > 0)
                {
                    if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
                    {
                        // New-result path: the settings' per-card FriendScore becomes the bonus.
                        m_FriendUp[i] = (int)Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).FriendScore[i];
                        m_FriendPut = true;
                    }
                    else
                    {
                        // Legacy: the rate is friend table param fnum, so two partners read param
                        // 2. Each of the card's eight stats adds stat × rate / 100, truncated stat
                        // by stat; with rate 10 and encouragement 50 the rate becomes 15, and
                        // eight stats of 55 add 8 each, 64 in all.
                        rate = param2_friend.GetParam(1 + fnum - 1);
                        m_FriendUp[i] = 0;
                        // フレンド激励が発動している場合、効果を上昇させる
                        if (m_FriendUpFlg)
                        {
                            rate = (rate * (m_FriendUpPer + 100)) / 100;
                        }
                        for (j = 0; j < (DECK_CARD_PARAM_NUM + 1); j++)
                        {
                            m_FriendUp[i] += ((m_Param1[i][j] * rate) / 100);
                        }
                        // The bonus lands in column 8 of the card's own row.
                        m_Param2[i][8] += m_FriendUp[i];
                        m_FriendPut = true;
                    }
                    // Booked into m_AddFriendAll at eINIT_START only.
                    if (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START)
                    {
                        m_AddFriendAll += m_FriendUp[i];
                    }
                }
            }
        }


        /********************************************************
         * 
         * イベントリーダー武装上昇率を加算する処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamAddEvLeader()
        {
            // Only team 0 receives the event-leader bonus.
            if (m_TeamNo == 0)
            {
                if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
                {
                    m_EvLeaderUp = Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).EvLeaderScore;
                }
                else if (Battle2SettingMain.Battle2SettingMainGetEventLeaderPer() > 0)
                {
                    // Legacy: effect type 1 (the whole-row branch of
                    // Battle2SimuTeamAddParamOrderPotential) at the settings' percent, effect unit
                    // 1, card 0, no condition scaling, magni 1. Nothing happens when the percent
                    // is 0 or less.
                    m_EvLeaderUp = Battle2SimuTeamAddParamOrderPotential(1,
                                                                         0, 0, 1, Battle2SettingMain.Battle2SettingMainGetEventLeaderPer(), 0, 0, 0, -1, 1);
                }
            }
        }

        /********************************************************
         * 
         * 死亡のタイミングを決める処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamContDirDeadTimeLine()
        {
            // Turns the death marks in m_DeadFrm into frames. Dying main cards are ordered plain
            // cards first, then cards with a potential, valkyria or V2 form, then the leader in
            // slot 0. Each position gets a random percent from m_DeadTimeTbl, and the percent is
            // converted to a frame after the death start step.
            int[] tmp_list = new int[DECK_CARD_SUB_TOTAL];
            int[] tmp_per = new int[DECK_CARD_SUB_TOTAL];
            int i;
            int no;
            int[] rand_tbl;

            int cnt;

            for (i = 0; i < DECK_CARD_SUB_TOTAL; i++)
            {
                tmp_list[i] = -1;
                tmp_per[i] = -1;
            }

            // Both passes walk the first five entries of this table as card numbers, so its order
            // sets the order of cards within each group.
            rand_tbl = Battle2Sub.GetRandTbl(0, 4); //ランダム化したカードの番号

            cnt = 0;
            for (i = 0; i < DECK_CARD_SUB_TOTAL; i++) //ポテンシャル発動者以外を通常と同じように設定
            {
                no = rand_tbl[i];
                // Slot 0 is skipped in both passes and handled last; unused slots are skipped
                // entirely.
                if (no == 0 || !m_MainUnitUse[no])
                {
                    continue;
                }
                if (m_DeadFrm[no] >= 0 && m_PotentialList[no, 0] < 0
                    && m_ValkyriaList[no] == 0 && m_V2Flg[no] == false)
                {
                    tmp_list[cnt] = no;
                    cnt++;
                }
            }

            for (i = 0; i < DECK_CARD_SUB_TOTAL; i++) //ポテンシャル発動者を後から配列に入れる
            {
                no = rand_tbl[i];
                if (no == 0 || !m_MainUnitUse[no])
                {
                    continue;
                }
                if (m_DeadFrm[no] >= 0)
                {
                    if (m_PotentialList[no, 0] >= 0
                        || m_ValkyriaList[no] != 0
                        || m_V2Flg[no] == true)
                    {
                        tmp_list[cnt] = no;
                        cnt++;
                    }
                }
            }

            // The leader is added without the m_MainUnitUse check.
            if (m_DeadFrm[0] >= 0) //総大将が死ぬなら最後に入れる
            {
                tmp_list[cnt] = 0;
                cnt++;
            }

            // With five entries cnt drops to 4, the loop below fills positions 0–3, and the 100
            // written at m_MainUnitNum - 1 stays; when all five cards are in use that is position
            // 4, the leader, who then dies at the end of the span.
            if (cnt >= DECK_CARD_SUB_TOTAL)
            {
                tmp_per[m_MainUnitNum - 1] = 100;
                cnt--;
            }

            if (cnt > 0)
            {
                // Percents are filled from the end backward: row i of m_DeadTimeTbl goes to
                // position cnt - 1 - i, so with three entries the last position uses row 0 and the
                // first uses row 2. Table 1 is used when tmp_list[i] has a potential, table 0
                // otherwise.
                for (i = 0; i < cnt; i++)
                {
                    if (m_PotentialList[tmp_list[i], 0] >= 0)
                    {
                        tmp_per[(cnt - 1) - i] = Battle2Sub.GetRand(Battle2Data.m_DeadTimeTbl[1, i, 0], Battle2Data.m_DeadTimeTbl[1, i, 1]);
                    }
                    else
                    {
                        tmp_per[(cnt - 1) - i] = Battle2Sub.GetRand(Battle2Data.m_DeadTimeTbl[0, i, 0], Battle2Data.m_DeadTimeTbl[0, i, 1]);
                    }
                }
            }
            int f1_prm = 0;
            int af_prm = 0;
            // f1_prm is the length of the timeline before m_DeadStartStep[0] and af_prm the length
            // from there up to the row whose step reaches 33; support direction steps that will
            // not be shown are left out of both.
            for (i = 0; ; ++i)
            {
                if (Battle2Data.m_DirTimeTbl[i, 0] >= 33)
                {
                    break;
                }
                if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_SUB_UNIT1
                    && m_PlayMain.Battle2PlayMainChkNeedDirAttackSubUnit(0) == false)
                {
                    continue;
                }
                if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_SUB_UNIT2
                    && m_PlayMain.Battle2PlayMainChkNeedDirAttackSubUnit(1) == false)
                {
                    continue;
                }
                if (Battle2Data.m_DirTimeTbl[i, 0] < Battle2Data.m_DeadStartStep[0])
                {
                    f1_prm += Battle2Data.m_DirTimeTbl[i, 1];
                }
                else
                {
                    af_prm += Battle2Data.m_DirTimeTbl[i, 1];
                }
            }

            // All marks are cleared before writing, so cards not placed in the list end with -1.
            for (i = 0; i < DECK_CARD_SUB_TOTAL; i++)
            {
                m_DeadFrm[i] = -1;
            }
            for (i = 0; i < DECK_CARD_SUB_TOTAL; ++i)
            {
                if (tmp_list[i] >= 0)
                {
                    // The position's percent is converted with nsCommon.Common.GetPerConv over the
                    // ranges 0–100 and 0–af_prm, then shifted by f1_prm - 1 so the frame counts
                    // from the start of the whole direction.
                    m_DeadFrm[tmp_list[i]] = nsCommon.Common.GetPerConv(tmp_per[i], 0, 100, 0, af_prm, true) + f1_prm - 1;
                }
            }
        }

        /********************************************************
         * 
         * 総合ダメージ発生タイミングを決める処理
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamContDirAttackTimeLine()
        {
            // Builds the per-frame damage this team deals in the attack phase. Each used main card
            // gets a start frame and hit frames marked as bits in m_AttackHitFrm; the amount to
            // deal is split among hitting cards by attack, and each share is spread evenly over
            // that card's hits in the opponent's m_DamageFrm. Battle2SimuTeamContDirDeadTimeLine
            // has to run first, since transformed cards aim their hit before their death frame.
            int i;
            int j;
            int bit;
            int rad;
            int weapon_no;
            int[] hit_num = new int[DECK_CARD_SUB_TOTAL];
            int hit_cnt;
            int hit_frm;
            int max_frm;
            LongInt[] prm = new LongInt[DECK_CARD_SUB_TOTAL];
            LongInt damage;
            int rnd_total = 0;
            int all_prm;
            int enemy_team_no;

            LongInt exchange_param;

            enemy_team_no = Battle2Sub.GetEnTeamNo(m_TeamNo);
            // The amount to deal starts as the opponent's total damage figure held by m_SimuMain.
            exchange_param = m_SimuMain.Battle2SimuMainGetTotalParam3(enemy_team_no);
            max_frm = m_AttackActMaxFrm;

            // rnd_total sums the timeline rows before the attack start step, stopping at the first
            // row that is not; with steps in ascending order it equals m_AttackActBeforeFrm.
            for (i = 0; Battle2Data.m_DirTimeTbl[i, 0] < Battle2Data.m_AttackStartStep[0]; i++)
            {
                rnd_total += Battle2Data.m_DirTimeTbl[i, 1]; //ランダム値に加算するフレーム
            }

            Battle2SimuTeam simu_team = m_SimuMain.Battle2SimuMainGetSimuTeam(enemy_team_no);

            for (i = 0; i < DECK_CARD_SUB_TOTAL; ++i)
            {
                // When neither support direction will be shown, every slot draws from row 1 of
                // m_AttackTimeTbl; otherwise used cards draw from row 0 and unused ones get -1.
                if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_SUB_BATTLE))
                {
                    if ((m_PlayMain.Battle2PlayMainChkNeedDirAttackSubUnit(0) == false)
                        && (m_PlayMain.Battle2PlayMainChkNeedDirAttackSubUnit(1) == false))
                    {
                        // 支援準備が0なら、攻撃演出を更新する
                        m_AttackStartFrm[i] = Battle2Sub.GetRand(Battle2Data.m_AttackTimeTbl[1, 0], Battle2Data.m_AttackTimeTbl[1, 1]) + rnd_total;
                    }
                    else if (m_MainUnitUse[i])
                    {
                        // 支援準備が1なら、攻撃演出の更新は取消し
                        m_AttackStartFrm[i] = Battle2Sub.GetRand(Battle2Data.m_AttackTimeTbl[0, 0], Battle2Data.m_AttackTimeTbl[0, 1]) + rnd_total;
                    }
                    else
                    {
                        m_AttackStartFrm[i] = -1;
                    }
                }
                else
                {
                    if ((m_PlayMain.Battle2PlayMainChkNeedDirAttackSubUnit(0) == false)
                        && (m_PlayMain.Battle2PlayMainChkNeedDirAttackSubUnit(1) == false))
                    {
                        // 支援準備が0なら、攻撃演出を更新する
                        m_AttackStartFrm[i] = Battle2Sub.GetRand(Battle2Data.m_AttackTimeTbl[1, 0], Battle2Data.m_AttackTimeTbl[1, 1]) + rnd_total;
                    }
                    else if (m_MainUnitUse[i])
                    {
                        // 支援準備が1なら、攻撃演出の更新は取消し
                        m_AttackStartFrm[i] = Battle2Sub.GetRand(Battle2Data.m_AttackTimeTbl[0, 0], Battle2Data.m_AttackTimeTbl[0, 1]) + rnd_total;
                    }
                    else
                    {
                        m_AttackStartFrm[i] = -1;
                    }
                }
            }

            // The hit bits are cleared over the full attack-phase length, before max_frm is
            // shortened below.
            for (j = 0; j < max_frm; j++) //配列をいったんクリア
            {
                m_AttackHitFrm[j] = 0;
            }
            all_prm = 0;

            if (Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() || Battle2SettingMain.Battle2SettingMainGetBossBattleFlg())
            {
                // In chance and boss battles the amount is instead the HP the opponent can still
                // lose: its current remaining HP minus its final HP.
                exchange_param = simu_team.Battle2SimuTeamGetRestHpTeam() - simu_team.Battle2SimuTeamGetLastHpTeam();
            }
            //支援のダメージを無しにする。
            if (m_PlayMain.Battle2PlayMainChkNeedDirAttackSubUnit(0) == false)
            {
                // A support direction that will not be shown removes its length from the end of
                // the usable frames. The search loop has no bound, so that step has to be present
                // in m_DirTimeTbl.
                for (i = 0; ; ++i)
                {
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_SUB_UNIT1)
                    {
                        max_frm -= Battle2Data.m_DirTimeTbl[i, 1];
                        break;
                    }
                }
            }
            if (m_PlayMain.Battle2PlayMainChkNeedDirAttackSubUnit(1) == false)
            {
                for (i = 0; ; ++i)
                {
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_SUB_UNIT2)
                    {
                        max_frm -= Battle2Data.m_DirTimeTbl[i, 1];
                        break;
                    }
                }
            }
            for (i = 0; i < DECK_CARD_SUB_TOTAL; ++i) //各カードごとに攻撃が当たるフレームを計算する
            {
                hit_num[i] = 0;
                prm[i] = (LongInt)0;
                if (m_MainUnitUse[i] == false)
                {
                    continue;
                }
                // Weapon data columns as used below: column 0 is added to the start frame, column
                // 1 is the step between hits, and column 2 is a hit count after which column 3 is
                // used as the step instead.
                weapon_no = m_OwnerCard[i].GetParam(31);
                hit_cnt = 0;
                bit = 1 << i;

                // rad is the first hit as an attack-relative index; when rnd_total equals
                // m_AttackActBeforeFrm it is the random start draw plus weapon column 0.
                rad = m_AttackStartFrm[i] + nsCardParam2.WeaponDataImport.m_WeaponAttackData[weapon_no, 0] - m_AttackActBeforeFrm; //攻撃演出開始を攻撃が当たるフレームにする
                // Transformed cards hit once. The random lead comes from m_AttackValTimeTbl for V2
                // and most valkyria types, or from the open-fire table for type 2.
                if (m_ValkyriaList[i] != 0 || m_V2Flg[i] == true) //このカードキャラがヴァルキュリア化ならば
                {
                    if (m_V2Flg[i])
                    {
                        hit_frm = Battle2Sub.GetRand(Battle2Data.m_AttackValTimeTbl[0], Battle2Data.m_AttackValTimeTbl[1]);
                    }
                    else if (m_ValkyriaList[i] == 2)
                    {
                        hit_frm = Battle2Sub.GetRand(Battle2Data.m_AttackOpenFireTimeTbl[0], Battle2Data.m_AttackOpenFireTimeTbl[1]);
                    }
                    else
                    {
                        hit_frm = Battle2Sub.GetRand(Battle2Data.m_AttackValTimeTbl[0], Battle2Data.m_AttackValTimeTbl[1]);
                    }
                    // A card that dies hits that many frames before its death, converted to
                    // attack-relative: death frame 300, m_AttackActBeforeFrm 100 and a lead of 20
                    // give index 180. A survivor hits that many frames before the shortened end.
                    if (m_DeadFrm[i] >= 0)
                    {
                        hit_frm = m_DeadFrm[i] - hit_frm - m_AttackActBeforeFrm;
                    }
                    else
                    {
                        hit_frm = max_frm - hit_frm;
                    }
                    m_AttackHitFrm[hit_frm] |= bit;
                    hit_num[i] = 1;
                }
                else //効果なし
                {
                    // Other cards hit repeatedly from rad. With column 1 = 20, column 2 = 3,
                    // column 3 = 50, rad 10 and max_frm 150, hits land on 10, 30, 50, 100, 120 and
                    // 140, so hit_num is 6. The first hit is written before any bound check, and
                    // the loop ends only when j reaches max_frm, so each step has to be positive.
                    for (j = rad; ; )
                    {
                        m_AttackHitFrm[j] |= bit;
                        hit_cnt++;
                        if (nsCardParam2.WeaponDataImport.m_WeaponAttackData[weapon_no, 2] > 0 && hit_cnt >= nsCardParam2.WeaponDataImport.m_WeaponAttackData[weapon_no, 2])
                        {
                            hit_cnt = 0;
                            j += nsCardParam2.WeaponDataImport.m_WeaponAttackData[weapon_no, 3];
                        }
                        else
                        {
                            j += nsCardParam2.WeaponDataImport.m_WeaponAttackData[weapon_no, 1];
                        }
                        hit_num[i]++;
                        if (j >= max_frm)
                        {
                            break;
                        }
                    }
                }
                // Only cards with at least one hit count toward all_prm, using AttackPoint from
                // the settings or the attack stat of m_Param2.
                if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
                {
                    if (hit_num[i] > 0)
                    {
                        all_prm += Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).AttackPoint[i];
                    }
                }
                else
                {
                    if (hit_num[i] > 0)
                    {
                        all_prm += m_Param2[i][3];
                    }
                }
            }
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT))
            {
                for (i = 0; i < DECK_CARD_SUB_TOTAL; ++i)
                {
                    if (hit_num[i] <= 0)
                    {
                        continue;
                    }
                    // Each hitting card's share is amount × its attack / all_prm: 1000 split
                    // between attacks 300 and 200 gives 600 and 400.
                    prm[i] = exchange_param * Battle2SettingMain.Battle2SettingMainGetTeamData(m_TeamNo).AttackPoint[i] / all_prm;
                }
            }
            else
            {
                for (i = 0; i < DECK_CARD_SUB_TOTAL; ++i)
                {
                    if (hit_num[i] <= 0)
                    {
                        continue;
                    }
                    prm[i] = ((exchange_param * m_Param2[i][3]) / all_prm);
                }
            }

            // Each frame of the opponent's m_DamageFrm is cleared and then receives share / hits
            // for every card whose bit is set; a 600 share over 6 hits puts 100 on each of that
            // card's frames.
            for (i = 0; i < max_frm; i++) //攻撃フレーム配列をチェックしてダメージをセット
            {
                m_SimuMain.Battle2SimuMainGetSimuTeam(enemy_team_no).Battle2SimuTeamSetDamageFrm(i, (LongInt)0);
                if (m_AttackHitFrm[i] != 0)
                {
                    for (j = 0; j < DECK_CARD_SUB_TOTAL; ++j)
                    {
                        if ((m_AttackHitFrm[i] & (1 << j)) != 0)
                        {
                            damage = (prm[j] / hit_num[j]);
                            simu_team.Battle2SimuTeamAddDamageFrm(i, damage);
                        }
                    }
                }
            }
            // Searching down from max_frm - 1, the last frame with damage is set to the whole
            // amount. Since Battle2SimuTeamContDirAttackMain clamps HP at m_LastHpTeam, this
            // drives the opponent's HP exactly to that floor whatever integer division left
            // behind.
            if (m_SimuMain.Battle2SimuMainGetWinTeamNo() == m_TeamNo)
            {
                //勝っているなら端数を消して最終的に削りHPになるように
                for (i = max_frm - 1; i > 0; i--)
                {
                    if (simu_team.Battle2SimuTeamGetDamageFrm(i) > (LongInt)0)
                    {
                        simu_team.Battle2SimuTeamSetDamageFrm(i, exchange_param);
                        break;
                    }
                }
            }
        }

        /********************************************************
         * 
         * 攻撃開始後、来る度に呼び出す
         * 
         * @date 2013/6/19 : 新規作成
         * 
         * @param なし
         * 
         * @retval なし
         * 
         ********************************************************/
        public void Battle2SimuTeamContDirAttackMain()
        {
            int i;


            // Spends this team's incoming damage up to the current attack frame, turns effect
            // flags on for steps that have run long enough, and then reapplies the bonuses.
            int frm = m_PlayMain.Battle2PlayMainGetCntAttackDir();
            if (frm >= m_AttackActBeforeFrm)
            {
                int frm_pos = frm - m_AttackActBeforeFrm;
                if (frm_pos < m_AttackActMaxFrm)
                {
                    // Frames after the last applied one through the current one are subtracted, so
                    // a counter that jumps from 10 to 13 applies frames 11, 12 and 13 in one call.
                    // Past the end of the phase nothing is applied, but the position is still
                    // recorded.
                    for (i = m_AttackActCompFrm + 1; i <= frm_pos; i++)
                    {
                        if (m_DamageFrm[i] > (LongInt)0)
                        {
                            m_RestHpTeam -= m_DamageFrm[i];
                        }
                    }
                }
                m_AttackActCompFrm = frm_pos;
            }
            // HP never drops below the final value, however much damage was queued.
            if (m_RestHpTeam < m_LastHpTeam)
            {
                m_RestHpTeam = m_LastHpTeam;
            }
            // Within the current step, each of this team's flags turns on once the step's frame
            // counter reaches its threshold: 30 for the event leader (team 0 only here), 60 for
            // strategy, 135 for valkyria, 90 for support, and values from m_PlayMain for potential
            // and friend. The steps numbered 1 belong to team 0 and those numbered 2 to team 1.
            switch (m_PlayMain.Battle2PlayMainGetPlayStep())
            {
                case eBattle2PlayStep.eDIR_BATTLE_START1:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= 30 && m_TeamNo == 0)
                    {
                        m_EvLeaderFlg = true;
                    }
                    break;
                case eBattle2PlayStep.eDIR_ORDER1:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= 60 && m_TeamNo == 0)
                    {
                        m_OrderFlg = true;
                    }
                    break;
                case eBattle2PlayStep.eDIR_ORDER2:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= 60 && m_TeamNo == 1)
                    {
                        m_OrderFlg = true;
                    }
                    break;
                case eBattle2PlayStep.eDIR_VALKYRIA1_1:
                case eBattle2PlayStep.eDIR_VALKYRIA1_2:
                case eBattle2PlayStep.eDIR_VALKYRIA1_3:
                case eBattle2PlayStep.eDIR_VALKYRIA1_4:
                case eBattle2PlayStep.eDIR_VALKYRIA1_5:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= 135 && m_TeamNo == 0)
                    {
                        int card_no;
                        // Subtracting two enum values gives an int, so eDIR_VALKYRIA1_3 gives card
                        // 2; this relies on the five steps being consecutive in eBattle2PlayStep.
                        card_no = m_PlayMain.Battle2PlayMainGetPlayStep() - eBattle2PlayStep.eDIR_VALKYRIA1_1;
                        m_ValkyriaFlg[card_no] = true;
                    }
                    break;
                case eBattle2PlayStep.eDIR_VALKYRIA2_1:
                case eBattle2PlayStep.eDIR_VALKYRIA2_2:
                case eBattle2PlayStep.eDIR_VALKYRIA2_3:
                case eBattle2PlayStep.eDIR_VALKYRIA2_4:
                case eBattle2PlayStep.eDIR_VALKYRIA2_5:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= 135 && m_TeamNo == 1)
                    {
                        int card_no;
                        card_no = m_PlayMain.Battle2PlayMainGetPlayStep() - eBattle2PlayStep.eDIR_VALKYRIA2_1;
                        m_ValkyriaFlg[card_no] = true;
                    }
                    break;
                case eBattle2PlayStep.eDIR_POTENTIAL1:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= m_PlayMain.Battle2PlayMainGetPotePowAddFrm() && m_TeamNo == 0)
                    {
                        m_PotentialFlg = true;
                    }
                    break;
                case eBattle2PlayStep.eDIR_POTENTIAL2:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= m_PlayMain.Battle2PlayMainGetPotePowAddFrm() && m_TeamNo == 1)
                    {
                        m_PotentialFlg = true;
                    }
                    break;
                case eBattle2PlayStep.eDIR_FRIEND1:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= m_PlayMain.Battle2PlayMainGetFriendAddFrm() && m_TeamNo == 0)
                    {
                        m_FriendFlg = true;
                    }
                    break;
                case eBattle2PlayStep.eDIR_FRIEND2:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= m_PlayMain.Battle2PlayMainGetFriendAddFrm() && m_TeamNo == 1)
                    {
                        m_FriendFlg = true;
                    }
                    break;
                case eBattle2PlayStep.eDIR_SUB_UNIT1:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= 90 && m_TeamNo == 0)
                    {
                        m_SubUnitFlg = true;
                    }
                    break;
                case eBattle2PlayStep.eDIR_SUB_UNIT2:
                    if (m_PlayMain.Battle2PlayMainGetCntPlayStep() >= 90 && m_TeamNo == 1)
                    {
                        m_SubUnitFlg = true;
                    }
                    break;
            }

            // Catch-up: every flag whose step appears in m_DirTimeTbl before the current step is
            // turned on, so a step passed during playback still takes effect. Team 0 scans until
            // the row whose step value is 34 and team 1 until 35, stopping early at the first row
            // not earlier than the current step, which the switch above handles.
            if (m_TeamNo == 0)
            {
                for (i = 0; Battle2Data.m_DirTimeTbl[i, 0] != 34; i++)
                {
                    if (Battle2Data.m_DirTimeTbl[i, 0] >= (int)m_PlayMain.Battle2PlayMainGetPlayStep())
                    {
                        break;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_BATTLE_START1)
                    {
                        m_EvLeaderFlg = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_ORDER1)
                    {
                        m_OrderFlg = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_VALKYRIA1_1)
                    {
                        m_ValkyriaFlg[0] = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_VALKYRIA1_2)
                    {
                        m_ValkyriaFlg[1] = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_VALKYRIA1_3)
                    {
                        m_ValkyriaFlg[2] = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_VALKYRIA1_4)
                    {
                        m_ValkyriaFlg[3] = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_VALKYRIA1_5)
                    {
                        m_ValkyriaFlg[4] = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_POTENTIAL1)
                    {
                        m_PotentialFlg = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_FRIEND1)
                    {
                        m_FriendFlg = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_SUB_UNIT1)
                    {
                        m_SubUnitFlg = true;
                    }
                }
            }
            else
            {
                for (i = 0; Battle2Data.m_DirTimeTbl[i, 0] != 35; i++)
                {
                    if (Battle2Data.m_DirTimeTbl[i, 0] >= (int)m_PlayMain.Battle2PlayMainGetPlayStep())
                    {
                        break;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_BATTLE_START2)
                    {
                        m_EvLeaderFlg = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_ORDER2)
                    {
                        m_OrderFlg = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_VALKYRIA2_1)
                    {
                        m_ValkyriaFlg[0] = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_VALKYRIA2_2)
                    {
                        m_ValkyriaFlg[1] = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_VALKYRIA2_3)
                    {
                        m_ValkyriaFlg[2] = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_VALKYRIA2_4)
                    {
                        m_ValkyriaFlg[3] = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_VALKYRIA2_5)
                    {
                        m_ValkyriaFlg[4] = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_POTENTIAL2)
                    {
                        m_PotentialFlg = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_FRIEND2)
                    {
                        m_FriendFlg = true;
                    }
                    if (Battle2Data.m_DirTimeTbl[i, 0] == (int)eBattle2PlayStep.eDIR_SUB_UNIT2)
                    {
                        m_SubUnitFlg = true;
                    }
                }
            }
            // Called with simu false on every pass, so newly enabled flags make their effects
            // apply from this call on.
            Battle2SimuTeamAddTotalParam2(false);
        }
    }
}
