
/*
 * Loads and serves the game's parameter tables: the static constructor sizes every array from
 * Common's counts, Param2CommonContParamLoad fills the small tables in one blocking pass and sets
 * m_ParamLoad1Flg, and Param2CommonContCommonParamLoad then loads the large tables in batches over
 * repeated calls, reporting progress out of 90 and setting m_ParamLoad2Flg when finished. The
 * remaining methods are lookups over the loaded data: indexed getters, first-match searches over
 * event, versus-text, sub-leader and voice tables, and a copy of card and unit fields into an
 * Owner2Card. Event-dependent lookups index their last dimension by ComUser's current battle event
 * number.
 */
namespace nsCommon
{
    internal static class Param2Common
    {
        /// <summary>
        /// Sizes of the per-item arrays; the static constructor sets them from Common's counts, so
        /// those counts must already be loaded when Param2Common is first touched.
        /// </summary>
        public static readonly int PARAM_UNIT_DATA_MAX;
        public static readonly int PARAM_CARD_DATA_MAX;
        public static readonly int PARAM_ORDER_DATA_MAX;
        public static readonly int PARAM_POT_DATA_MAX;
        public static readonly int PARAM_ASSIST_DATA_MAX;
        public const int PARAM_DECK_DATA_MAX = 16;
        public const int PARAM_EXP_DATA_MAX = 500;
        public const int PARAM_GROW_TYPE = 9;
        public const int CARD_PACK_MAX = 30;
        /// <summary>
        /// Batch sizes per call of Param2CommonContCommonParamLoad: 60 records off a phone, 90 on
        /// one, and 90 is also the progress maximum.
        /// </summary>
        public const int PARAM_LOAD_NUM_WIN = 60;
        public const int PARAM_LOAD_NUM_AND = 90;
        public const int PARAM_CARD_NO_PROMO = 90000;

        public static Param2Unit[] m_Unit;
        public static Param2Card[] m_Card;
        public static Param2Order[] m_Order;
        public static Param2Assist[] m_Assist;
        public static Param2Pot[] m_Pot;
        public static Param2Friend m_Friend;
        /// <summary>
        /// Each versus-text record k is three short arrays: [k][0] holds the record type and the
        /// key modes for both sides, [k][1] the accepted first-side values and [k][2] the accepted
        /// second-side values.
        /// </summary>
        public static short[][][] m_VsTextData;
        /// <summary>
        /// Rows of [mode, value] searched by Param2CommonChkSubLeaderTextData.
        /// </summary>
        public static short[][] m_SubLeaderTextData;

        /// <summary>
        /// 500 rows of two ints, searched by level in column 0 with the experience value in column
        /// 1.
        /// </summary>
        public static int[][] m_ExpTbl;
        /// <summary>
        /// One row per grow type (9), each with a value for levels 0 to 99.
        /// </summary>
        public static int[][] m_LevelParamTbl;
        /// <summary>
        /// Indexed [grow][rare][rank]: 9 grow types, 7 rarities, 5 ranks, filled as 63 records in
        /// grow-then-rare order.
        /// </summary>
        public static int[][][] m_ClassParamTbl;

        /// <summary>
        /// Indexed [field][type][event] with 22 fields, 2 type slots and 8 event numbers; fields 0
        /// and 1 are the no and type, and fields 2 to 21 form ten pairs of a point threshold (even
        /// index) and the value returned for it (next index).
        /// </summary>
        public static int[][][] m_EventCardUpData;
        public const int EVENT_CARD_UP_EV_MAX = 8;
        public const int EVENT_CARD_UP_EV_DATA_NO = 0;
        public const int EVENT_CARD_UP_EV_DATA_TYPE = 1;
        public const int EVENT_CARD_UP_EV_DATA_PARAM_1A = 2;
        public const int EVENT_CARD_UP_EV_DATA_PARAM_1B = 3;
        public const int EVENT_CARD_UP_EV_DATA_NUM = 22;
        public const int EVENT_CARD_UP_EV_TYPE_NONE = 0;
        public const int EVENT_CARD_UP_EV_TYPE_NORMAL = 1;
        public const int EVENT_CARD_UP_EV_TYPE_POINT = 2;

        /// <summary>
        /// Indexed [card][EVENT_CARD_UP_TBL_NORMAL or EVENT_CARD_UP_TBL_POINT][event], one int per
        /// card, table kind and event number.
        /// </summary>
        public static int[][][] m_EventCardUpTbl;
        public const int EVENT_CARD_UP_TBL_NORMAL = 0;
        public const int EVENT_CARD_UP_TBL_POINT = 1;
        public const int EVENT_CARD_UP_TBL_NUM = 2;

        /// <summary>
        /// Rows of EVENT_LEADER_UP_NUM ints laid out by the EVENT_LEADER_UP_ indices; allocated
        /// during the event-leader load stage with the row count read from record 0.
        /// </summary>
        public static int[][] m_EvLeaderData;
        public const int EVENT_LEADER_UP_EV_NO = 0;
        public const int EVENT_LEADER_UP_LEADER_CARD_NO = 1;
        public const int EVENT_LEADER_UP_ENEMY_CHARA_NO = 2;
        public const int EVENT_LEADER_UP_PER = 3;
        public const int EVENT_LEADER_UP_TEXT_NO = 4;
        public const int EVENT_LEADER_UP_NUM = 5;

        /// <summary>
        /// Rows of [type, data] searched by Param2CommonChkVoiceData.
        /// </summary>
        public static int[,] m_VoiceDataTbl;
        public const int VOICE_DATA_TBL1_TYPE = 0;
        public const int VOICE_DATA_TBL1_DATA = 1;
        public const int VOICE_DATA_TBL1_NUM = 2;
        public const int VOICE_DATA_TYPE_BATTLE_NORMAL = 1;
        public const int VOICE_DATA_TYPE_BATTLE_EV_LEADER = 2;
        public const int VOICE_DATA_TYPE_BATTLE_SP_LEADER = 3;

        /// <summary>
        /// Pack numbers in column order: the index of a pack number here is its column in each
        /// m_CardPackTbl row.
        /// </summary>
        public static int[] m_CardPackNoTbl;
        /// <summary>
        /// Per-stage counters of the batched load: 0 or more is the next record to load and -1
        /// means the stage finished. m_LoadCardNum counts the Param2Unit stage and m_LoadUnitNum
        /// the Param2Card stage.
        /// </summary>
        public static int m_LoadCardNum;
        public static int m_LoadCard2Num;
        public static int m_LoadUnitNum;
        public static int m_LoadOrderNum;
        public static int m_LoadAssistNum;
        public static int m_LoadPotentialNum;
        public static int m_LoadTextNum;
        public static int m_LoadCardPackNum;
        public static int m_LoadCardPack2Num;
        public static int m_LoadEvLeaderNum;
        /// <summary>
        /// Row count of m_EvLeaderData; 0 means record 0 has not been read yet.
        /// </summary>
        public static int m_LoadEvLeaderMax;
        public static int m_LoadEvCardNum;
        public static int m_CardParamDataNum;
        public static int m_CardSellDataNum;
        public static int m_VsTextDataNum1;
        public static int m_VoiceDataNum;
        public static int m_SubLeaderTextDataNum1;
        /// <summary>
        /// One row per card, each with CARD_PACK_MAX + 1 flags.
        /// </summary>
        public static bool[][] m_CardPackTbl;
        /// <summary>
        /// Set once the batched load has completed; further calls then return true at once.
        /// </summary>
        public static bool m_ParamLoad2Flg;
        /// <summary>
        /// Set by Param2CommonContParamLoad; the batched load returns false without loading
        /// anything until then.
        /// </summary>
        public static bool m_ParamLoad1Flg;

        /// <summary>
        /// The 1024 and 256 values are replaced at once by Common's counts, which are the sizes
        /// actually used.
        /// </summary>
        static Param2Common()
        {
            PARAM_UNIT_DATA_MAX = 1024;
            PARAM_CARD_DATA_MAX = 1024;
            PARAM_ORDER_DATA_MAX = 256;
            PARAM_POT_DATA_MAX = 256;
            PARAM_ASSIST_DATA_MAX = 256;

            PARAM_UNIT_DATA_MAX = Common.m_UnitDataNum;
            PARAM_CARD_DATA_MAX = Common.m_CardTextureNum;
            PARAM_ORDER_DATA_MAX = Common.m_OrderNum;
            PARAM_POT_DATA_MAX = Common.m_PotNum;
            PARAM_ASSIST_DATA_MAX = Common.m_PotNum;

            // Only the outer arrays are created here; slots of m_Unit, m_Card, m_Order, m_Assist
            // and m_Pot stay null until the batched load or Param2CommonGetParamUnit fills them.
            m_Unit = new Param2Unit[PARAM_UNIT_DATA_MAX];
            m_Card = new Param2Card[PARAM_CARD_DATA_MAX];
            m_Order = new Param2Order[PARAM_ORDER_DATA_MAX];
            m_Assist = new Param2Assist[PARAM_ASSIST_DATA_MAX];
            m_Pot = new Param2Pot[PARAM_POT_DATA_MAX];
            m_Friend = new Param2Friend();
            // Every inner row of these tables is allocated up front, so the loaders receive
            // existing arrays by ref and the lookups never meet a null row.
            m_ExpTbl = new int[PARAM_EXP_DATA_MAX][];
            m_LevelParamTbl = new int[PARAM_GROW_TYPE][];
            m_ClassParamTbl = new int[PARAM_GROW_TYPE][][];
            m_EventCardUpData = new int[EVENT_CARD_UP_EV_DATA_NUM][][];
            m_EventCardUpTbl = new int[PARAM_CARD_DATA_MAX][][];
            m_CardPackNoTbl = new int[CARD_PACK_MAX];
            m_CardPackTbl = new bool[PARAM_CARD_DATA_MAX][];
            int num = 0;
            while (num < PARAM_EXP_DATA_MAX)
            {
                m_ExpTbl[num] = new int[2];
                num++;
            }
            num = 0;
            while (num < PARAM_GROW_TYPE)
            {
                m_LevelParamTbl[num] = new int[100];
                num++;
            }
            num = 0;
            while (num < PARAM_GROW_TYPE)
            {
                m_ClassParamTbl[num] = new int[7][];
                int num2 = 0;
                while (num2 < 7)
                {
                    m_ClassParamTbl[num][num2] = new int[5];
                    num2++;
                }
                num++;
            }
            num = 0;
            while (num < PARAM_CARD_DATA_MAX)
            {
                // One flag more than CARD_PACK_MAX per card.
                m_CardPackTbl[num] = new bool[CARD_PACK_MAX + 1];
                num++;
            }
            num = 0;
            while (num < EVENT_CARD_UP_EV_DATA_NUM)
            {
                m_EventCardUpData[num] = new int[2][];
                int num2 = 0;
                while (num2 < 2)
                {
                    m_EventCardUpData[num][num2] = new int[8];
                    num2++;
                }
                num++;
            }
            num = 0;
            while (num < PARAM_CARD_DATA_MAX)
            {
                m_EventCardUpTbl[num] = new int[2][];
                int num2 = 0;
                while (num2 < 2)
                {
                    m_EventCardUpTbl[num][num2] = new int[8];
                    num2++;
                }
                num++;
            }
            // Counters start at 0 so the first batched call begins every stage at record 0.
            m_LoadCardNum = 0;
            m_LoadCard2Num = 0;
            m_LoadUnitNum = 0;
            m_LoadOrderNum = 0;
            m_LoadPotentialNum = 0;
            m_LoadTextNum = 0;
            m_LoadCardPackNum = 0;
            m_LoadCardPack2Num = 0;
            m_LoadEvLeaderNum = 0;
            m_LoadEvLeaderMax = 0;
            m_LoadEvCardNum = 0;
            m_CardParamDataNum = 0;
            m_CardSellDataNum = 0;
            m_ParamLoad2Flg = false;
            m_ParamLoad1Flg = false;
        }

        /// <summary>
        /// Blocking first load stage; it must finish before Param2CommonContCommonParamLoad can
        /// load anything.
        /// </summary>
        public static void Param2CommonContParamLoad(bool local)
        {
            int num = 0;
            int ret;
            // Each call repeats while ComLoad returns 0, so the method does not go on until the
            // area map tables and then the friend data report a nonzero result.
            do
            {
                ret = ComLoad.BattleAreaMapTblLoadAll();
                num++;
            }
            while (ret == 0);
            num = 0;
            do
            {
                ret = ComLoad.Param2FriendDataLoad(ref m_Friend);
                num++;
            }
            while (ret == 0);
            num = 0;
            // Each experience row is loaded by its own index 0 to 499; the return values are not
            // checked.
            for (num = 0; num < PARAM_EXP_DATA_MAX; num++)
            {
                ret = ComLoad.Param2ExpDataLoad(ref m_ExpTbl[num], num);
            }
            num = 0;
            for (num = 0; num < PARAM_GROW_TYPE; num++)
            {
                ret = ComLoad.Param2LevelUpDataLoad(ref m_LevelParamTbl[num], num);
            }
            num = 0;
            // num keeps counting across both loops, so class records are read as 0 to 62: grow 0
            // with rare 0 to 6 uses records 0 to 6, grow 1 rare 0 uses record 7, and so on.
            for (int i = 0; i < PARAM_GROW_TYPE; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    ComLoad.Param2ClassUpDataLoad(ref m_ClassParamTbl[i][j], num++);
                }
            }
            num = 0;
            // The flag is set only after this last call, marking every table above as loaded.
            ComLoad.Param2CardData2Load();
            m_ParamLoad1Flg = true;
        }

        /// <summary>
        /// Overload for callers that don't need the progress values; it gives the same result.
        /// </summary>
        public static bool Param2CommonContCommonParamLoad()
        {
            int now = 0;
            int max = 0;
            return Param2CommonContCommonParamLoad(ref now, ref max);
        }

        /// <summary>
        /// Call repeatedly until it returns true. Each call works on the first unfinished stage,
        /// loads at most one batch of records and returns false, with now set to the stage's base
        /// plus counter / batch size, capped at the stage's end; max is always 90. A stage ends
        /// when its ComLoad call returns nonzero: that record is still stored and counted, the
        /// counter becomes -1 and control falls through to the next stage in the same call.
        /// </summary>
        public static bool Param2CommonContCommonParamLoad(ref int now, ref int max)
        {
            max = PARAM_LOAD_NUM_AND;
            now = 0;
            // Before the first stage finishes nothing is loaded and now stays 0.
            if (!m_ParamLoad1Flg)
            {
                return false;
            }
            if (m_ParamLoad2Flg)
            {
                return true;
            }
            int num;
            int num2;
            // Batch size: 90 records per call on a phone, 60 otherwise.
            if (Common.CheckPhone())
            {
                num2 = PARAM_LOAD_NUM_AND;
            }
            else
            {
                num2 = PARAM_LOAD_NUM_WIN;
            }
            // Text is loaded by one call; a 0 result returns false, so the same call is tried
            // again next time.
            if (m_LoadTextNum >= 0)
            {
                DebugFont.DrawFont(160, PARAM_DECK_DATA_MAX, "Load Text Data " + m_LoadTextNum);
                num = ComLoad.TextDataLoadAll();
                if (num != 0)
                {
                    m_LoadTextNum = -1;
                }
                else
                {
                    return false;
                }
            }
            // Progress bands: text 0 to 10, units 10 to 20, cards 20 to 30, assist 30 to 35, order
            // 35 to 40, potential 40 to 50, card pack 50 to 60, card pack 2 60 to 70, event leader
            // 70 to 80, event card 80 to 90.
            now = 10;
            if (m_LoadCardNum >= 0)
            {
                DebugFont.DrawFont(160, PARAM_DECK_DATA_MAX, "Load Unit Param " + m_LoadCardNum);
                int num3 = 0;
                while (num3 < num2)
                {
                    // A new Param2Unit is put in the slot before the loader fills it by ref; the
                    // slot index is the running counter, so each batch carries on where the last
                    // one stopped.
                    m_Unit[m_LoadCardNum] = new Param2Unit();
                    num = ComLoad.Param2UnitDataLoad(ref m_Unit[m_LoadCardNum]);
                    m_LoadCardNum++;
                    if (num != 0)
                    {
                        m_LoadCardNum = -1;
                        break;
                    }
                    num3++;
                }
                if (m_LoadCardNum >= 0)
                {
                    // With a batch of 60 and 120 units stored, now = 10 + 120 / 60 = 12; the cap
                    // keeps it inside the 10 to 20 band.
                    now += m_LoadCardNum / num2;
                    if (now > 20)
                    {
                        now = 20;
                    }
                    return false;
                }
            }
            now = 20;
            if (m_LoadUnitNum >= 0)
            {
                DebugFont.DrawFont(160, PARAM_DECK_DATA_MAX, "Load Card Param " + m_LoadUnitNum);
                int num3 = 0;
                while (num3 < num2)
                {
                    m_Card[m_LoadUnitNum] = new Param2Card();
                    num = ComLoad.Param2CardDataLoad(ref m_Card[m_LoadUnitNum]);
                    m_LoadUnitNum++;
                    if (num != 0)
                    {
                        m_LoadUnitNum = -1;
                        break;
                    }
                    num3++;
                }
                if (m_LoadUnitNum >= 0)
                {
                    now += m_LoadUnitNum / num2;
                    // CARD_PACK_MAX is used here only as the value 30, the end of the card band.
                    if (now > CARD_PACK_MAX)
                    {
                        now = CARD_PACK_MAX;
                    }
                    return false;
                }
            }
            now = CARD_PACK_MAX;
            if (m_LoadAssistNum >= 0)
            {
                DebugFont.DrawFont(160, PARAM_DECK_DATA_MAX, "Load Assist Data " + m_LoadAssistNum);
                int num3 = 0;
                while (num3 < num2)
                {
                    m_Assist[m_LoadAssistNum] = new Param2Assist();
                    num = ComLoad.Param2AssistDataLoad(ref m_Assist[m_LoadAssistNum]);
                    m_LoadAssistNum++;
                    if (num != 0)
                    {
                        m_LoadAssistNum = -1;
                        break;
                    }
                    num3++;
                }
                if (m_LoadAssistNum >= 0)
                {
                    now += m_LoadAssistNum / num2;
                    if (now > 35)
                    {
                        now = 35;
                    }
                    return false;
                }
            }
            now = 35;
            if (m_LoadOrderNum >= 0)
            {
                DebugFont.DrawFont(160, PARAM_DECK_DATA_MAX, "Load Order Data " + m_LoadOrderNum);
                int num3 = 0;
                while (num3 < num2)
                {
                    m_Order[m_LoadOrderNum] = new Param2Order();
                    num = ComLoad.Param2OrderDataLoad(ref m_Order[m_LoadOrderNum]);
                    m_LoadOrderNum++;
                    if (num != 0)
                    {
                        m_LoadOrderNum = -1;
                        break;
                    }
                    num3++;
                }
                if (m_LoadOrderNum >= 0)
                {
                    now += m_LoadOrderNum / num2;
                    if (now > 40)
                    {
                        now = 40;
                    }
                    return false;
                }
            }
            now = 40;
            if (m_LoadPotentialNum >= 0)
            {
                DebugFont.DrawFont(160, PARAM_DECK_DATA_MAX, "Load Potential Data " + m_LoadPotentialNum);
                int num3 = 0;
                while (num3 < num2)
                {
                    m_Pot[m_LoadPotentialNum] = new Param2Pot();
                    num = ComLoad.Param2PotDataLoad(ref m_Pot[m_LoadPotentialNum]);
                    m_LoadPotentialNum++;
                    if (num != 0)
                    {
                        m_LoadPotentialNum = -1;
                        break;
                    }
                    num3++;
                }
                if (m_LoadPotentialNum >= 0)
                {
                    now += m_LoadPotentialNum / num2;
                    if (now > 50)
                    {
                        now = 50;
                    }
                    return false;
                }
            }
            now = 50;
            if (m_LoadCardPackNum >= 0)
            {
                DebugFont.DrawFont(160, PARAM_DECK_DATA_MAX, "Load Card Pack " + m_LoadCardPackNum);
                int num3 = 0;
                while (num3 < num2)
                {
                    // Each record fills the pack flag row of the card at the counter's index.
                    num = ComLoad.CardPackDataLoad(ref m_CardPackTbl[m_LoadCardPackNum], true);
                    m_LoadCardPackNum++;
                    if (num != 0)
                    {
                        m_LoadCardPackNum = -1;
                        break;
                    }
                    num3++;
                }
                if (m_LoadCardPackNum >= 0)
                {
                    now += m_LoadCardPackNum / num2;
                    // PARAM_LOAD_NUM_WIN is used here only as the value 60, the end of the card
                    // pack band.
                    if (now >= PARAM_LOAD_NUM_WIN)
                    {
                        now = PARAM_LOAD_NUM_WIN;
                    }
                    return false;
                }
            }
            now = PARAM_LOAD_NUM_WIN;
            if (m_LoadCardPack2Num >= 0)
            {
                DebugFont.DrawFont(160, PARAM_DECK_DATA_MAX, "Load Card Pack2 " + m_LoadCardPack2Num);
                int num3 = 0;
                while (num3 < num2)
                {
                    // Every iteration passes the same whole m_CardPackNoTbl array; the counter
                    // only counts calls.
                    num = ComLoad.CardPackDataLoad2(ref m_CardPackNoTbl);
                    m_LoadCardPack2Num++;
                    if (num != 0)
                    {
                        m_LoadCardPack2Num = -1;
                        break;
                    }
                    num3++;
                }
                if (m_LoadCardPack2Num >= 0)
                {
                    now += m_LoadCardPack2Num / num2;
                    if (now >= 70)
                    {
                        now = 70;
                    }
                    return false;
                }
            }
            now = 70;
            if (m_LoadEvLeaderNum >= 0)
            {
                DebugFont.DrawFont(160, PARAM_DECK_DATA_MAX, "Load Event Leader Data " + m_LoadEvLeaderNum);
                int[] array = new int[5];
                // On first entry record 0 is read into the scratch array and its first int taken
                // as the row count; if that count is 0, this header read and allocation happen
                // again on every call of this stage.
                if (m_LoadEvLeaderMax == 0)
                {
                    ComLoad.EventLeaderDataLoad(ref array, 0);
                    m_LoadEvLeaderMax = array[0];
                    m_EvLeaderData = new int[m_LoadEvLeaderMax][];
                }
                int num3 = 0;
                while (num3 < num2)
                {
                    // Only the first m_LoadEvLeaderMax records are stored; any later record goes
                    // into a scratch array and is thrown away. The store index is the running
                    // counter, so each batch carries on where the previous one stopped.
                    if (m_LoadEvLeaderNum < m_LoadEvLeaderMax)
                    {
                        m_EvLeaderData[m_LoadEvLeaderNum] = new int[5];
                        num = ComLoad.EventLeaderDataLoad(ref m_EvLeaderData[m_LoadEvLeaderNum], m_LoadEvLeaderNum + 1);
                    }
                    else
                    {
                        num = ComLoad.EventLeaderDataLoad(ref array, m_LoadEvLeaderNum + 1);
                    }
                    m_LoadEvLeaderNum++;
                    if (num != 0)
                    {
                        m_LoadEvLeaderNum = -1;
                        break;
                    }
                    num3++;
                }
                if (m_LoadEvLeaderNum >= 0)
                {
                    now += m_LoadEvLeaderNum / num2;
                    if (now >= 80)
                    {
                        now = 80;
                    }
                    return false;
                }
            }
            now = 80;
            if (m_LoadEvCardNum >= 0)
            {
                DebugFont.DrawFont(160, PARAM_DECK_DATA_MAX, "Load Event Card Data " + m_LoadEvCardNum);
                int num3 = 0;
                while (num3 < num2)
                {
                    // Only the record index is given here; nothing is passed by ref.
                    num = ComLoad.EventCardDataLoad(m_LoadEvCardNum);
                    m_LoadEvCardNum++;
                    if (num != 0)
                    {
                        m_LoadEvCardNum = -1;
                        break;
                    }
                    num3++;
                }
                if (m_LoadEvCardNum >= 0)
                {
                    now += m_LoadEvCardNum / num2;
                    if (now >= PARAM_LOAD_NUM_AND)
                    {
                        now = PARAM_LOAD_NUM_AND;
                    }
                    return false;
                }
            }
            if (m_LoadEvCardNum >= 0)
            {
                return false;
            }
            // Reached only after every stage counter is -1; the flag makes later calls return true
            // immediately.
            now = PARAM_LOAD_NUM_AND;
            m_ParamLoad2Flg = true;
            return true;
        }

        /// <summary>
        /// Unlike the other getters this never returns null for an index inside the array: an empty
        /// slot gets a new Param2Unit, which stays stored there.
        /// </summary>
        public static Param2Unit Param2CommonGetParamUnit(int unit_no)
        {
            if (m_Unit[unit_no] == null)
            {
                m_Unit[unit_no] = new Param2Unit();
            }
            return m_Unit[unit_no];
        }

        /// <summary>
        /// May return null for a slot the batched load has not reached; there is no range check, as
        /// in the getters below.
        /// </summary>
        public static Param2Card Param2CommonGetParamCard(int card_no)
        {
            return m_Card[card_no];
        }

        public static Param2Order Param2CommonGetParamOrder(int order_no)
        {
            return m_Order[order_no];
        }

        public static Param2Assist Param2CommonGetParamAssist(int assist_no)
        {
            return m_Assist[assist_no];
        }

        public static Param2Pot Param2CommonGetParamPot(int pot_no)
        {
            return m_Pot[pot_no];
        }

        public static Param2Friend Param2CommonGetParamFriend()
        {
            return m_Friend;
        }

        /// <summary>
        /// Rows aren't indexed by level: the first row whose column 0 equals level gives its column
        /// 1, and a level found in no row gives 0.
        /// </summary>
        public static int Param2CommonGetExpData(int level)
        {
            int num = 0;
            for (num = 0; num < PARAM_EXP_DATA_MAX; num++)
            {
                if (m_ExpTbl[num][0] == level)
                {
                    return m_ExpTbl[num][1];
                }
            }
            return 0;
        }

        /// <summary>
        /// The pack number is first mapped to a column; an unknown pack maps to column 0, so it
        /// reads the same flag as the pack stored first in m_CardPackNoTbl.
        /// </summary>
        public static bool Param2CommonGetCardPackTbl(int card_no, int pack)
        {
            int num;
            num = Param2CommonGetCardPackTblNo(pack);
            return m_CardPackTbl[card_no][num];
        }

        public static int Param2CommonGetLevelParam(int grow, int level)
        {
            return m_LevelParamTbl[grow][level];
        }

        /// <summary>
        /// rare picks the middle dimension (7) and rank the last (5), although rank comes first in
        /// the parameter list.
        /// </summary>
        public static int Param2CommonGetClassParam(int grow, int rank, int rare)
        {
            return m_ClassParamTbl[grow][rare][rank];
        }

        /// <summary>
        /// With no battle event (number below 0) the result is EVENT_CARD_UP_EV_TYPE_NONE;
        /// otherwise field 1, type slot 1 is read for that event number, which must be below 8.
        /// </summary>
        public static int Param2CommonGetEventCardUpDataType()
        {
            if (ComUser.ComUserGetBattleEventNo() < 0)
            {
                return EVENT_CARD_UP_EV_TYPE_NONE;
            }
            return m_EventCardUpData[EVENT_CARD_UP_EV_DATA_TYPE][EVENT_CARD_UP_EV_DATA_TYPE][ComUser.ComUserGetBattleEventNo()];
        }

        /// <summary>
        /// The arguments are reordered into the table's [field][type][event] layout: no1 is the
        /// field, type1 the type slot and no2 the event.
        /// </summary>
        public static int Param2CommonGetEventCardUpData1(int type1, int no1, int no2)
        {
            return m_EventCardUpData[no1][type1][no2];
        }

        /// <summary>
        /// True only when there is a battle event and field 3 in type slot 1, the first pair's
        /// second value, is above 100; exactly 100 gives false.
        /// </summary>
        public static bool Param2CommonChkEventCardUpPoint()
        {
            if (ComUser.ComUserGetBattleEventNo() < 0)
            {
                return false;
            }
            if (m_EventCardUpData[EVENT_CARD_UP_EV_DATA_PARAM_1B][EVENT_CARD_UP_EV_DATA_TYPE][ComUser.ComUserGetBattleEventNo()] <= 100)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Walks the pairs in field order 2/3, 4/5 up to 20/21 and returns the second value of the
        /// first pair whose threshold point reaches. With field 2 = 500, field 3 = 150, field 4 =
        /// 100 and field 5 = 120, a point of 300 fails 500, meets 100 and returns 120, so the
        /// highest tier wins only if thresholds are stored in descending order; no event or no
        /// match gives 100.
        /// </summary>
        public static int Param2CommonConvEventCardUpPointToPer(int point)
        {
            if (ComUser.ComUserGetBattleEventNo() < 0)
            {
                return 100;
            }
            for (int i = EVENT_CARD_UP_EV_DATA_PARAM_1A; i < EVENT_CARD_UP_EV_DATA_NUM; i += EVENT_CARD_UP_EV_DATA_PARAM_1A)
            {
                if (point >= m_EventCardUpData[i][EVENT_CARD_UP_EV_DATA_TYPE][ComUser.ComUserGetBattleEventNo()])
                {
                    return m_EventCardUpData[i + 1][EVENT_CARD_UP_EV_DATA_TYPE][ComUser.ComUserGetBattleEventNo()];
                }
            }
            return 100;
        }

        /// <summary>
        /// type1 selects EVENT_CARD_UP_TBL_NORMAL (0) or EVENT_CARD_UP_TBL_POINT (1); without a
        /// battle event the result is 0.
        /// </summary>
        public static int Param2CommonGetEventCardUpTbl(int type1, int card_no)
        {
            if (ComUser.ComUserGetBattleEventNo() < 0)
            {
                return 0;
            }
            return m_EventCardUpTbl[card_no][type1][ComUser.ComUserGetBattleEventNo()];
        }

        /// <summary>
        /// Searches the CARD_PACK_MAX entries and returns the matching index; an unmatched pack
        /// number gives 0, the same as a match in the first entry.
        /// </summary>
        public static int Param2CommonGetCardPackTblNo(int pack_no)
        {
            for (int i = 0; i < CARD_PACK_MAX; i++)
            {
                if (pack_no == m_CardPackNoTbl[i])
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// A negative card_no is treated as card 0, and owner slot 0 records the clamped number.
        /// Card field 1 names the unit whose fields are copied as well; it goes to slot 14 and must
        /// index a loaded m_Unit entry.
        /// </summary>
        public static void Param2CommonCopyParamCardToOwnerCard(Owner2Card o_card, int card_no)
        {
            int num = card_no;
            if (card_no < 0)
            {
                num = 0;
            }
            int param = m_Card[num].GetParam(1);
            // Card fields 3 to 11 land in owner slots one lower, 2 to 10 (card field 7 goes to
            // slot 6); unit fields 3 to 10 go to slots 15 to 22, unit 19 to 31, card 2 to 32 and
            // unit fields 0 to 2 to slots 33 to 35.
            o_card.SetParam(0, num);
            o_card.SetParam(14, param);
            o_card.SetParam(2, m_Card[num].GetParam(3));
            o_card.SetParam(3, m_Card[num].GetParam(4));
            o_card.SetParam(6, m_Card[num].GetParam(7));
            o_card.SetParam(7, m_Card[num].GetParam(8));
            o_card.SetParam(4, m_Card[num].GetParam(5));
            o_card.SetParam(5, m_Card[num].GetParam(6));
            o_card.SetParam(8, m_Card[num].GetParam(9));
            o_card.SetParam(9, m_Card[num].GetParam(10));
            o_card.SetParam(10, m_Card[num].GetParam(11));
            o_card.SetParam(15, m_Unit[param].GetParam(3));
            o_card.SetParam(16, m_Unit[param].GetParam(4));
            o_card.SetParam(17, m_Unit[param].GetParam(5));
            o_card.SetParam(18, m_Unit[param].GetParam(6));
            o_card.SetParam(19, m_Unit[param].GetParam(7));
            o_card.SetParam(20, m_Unit[param].GetParam(8));
            o_card.SetParam(21, m_Unit[param].GetParam(9));
            o_card.SetParam(22, m_Unit[param].GetParam(10));
            o_card.SetParam(31, m_Unit[param].GetParam(19));
            o_card.SetParam(32, m_Card[num].GetParam(2));
            o_card.SetParam(33, m_Unit[param].GetParam(0));
            o_card.SetParam(34, m_Unit[param].GetParam(1));
            o_card.SetParam(35, m_Unit[param].GetParam(2));
        }

        /// <summary>
        /// Looks for a row whose leader card equals o_card1's param 0 and whose enemy chara equals
        /// o_card2's chara id. Rows of the current event win and return their EVENT_LEADER_UP_PER
        /// value; failing that, rows with event number 0 are tried and return 0. Either sets text
        /// to the row's text number; with no match the result and text are both -1.
        /// </summary>
        public static int Param2CommonChkEvLeaderData(out int text, Owner2Card o_card1, Owner2Card o_card2)
        {
            int num = ComUser.ComUserGetEventNo();
            text = -1;
            if (num >= 0)
            {
                for (int i = 0; i < m_LoadEvLeaderMax; i++)
                {
                    if (m_EvLeaderData[i][EVENT_LEADER_UP_EV_NO] == num
                        && o_card1.GetParam(0) == m_EvLeaderData[i][EVENT_LEADER_UP_LEADER_CARD_NO]
                        && o_card2.GetCharaId() == m_EvLeaderData[i][EVENT_LEADER_UP_ENEMY_CHARA_NO])
                    {
                        text = m_EvLeaderData[i][EVENT_LEADER_UP_TEXT_NO];
                        return m_EvLeaderData[i][EVENT_LEADER_UP_PER];
                    }
                }
            }
            // This pass runs even when there is no current event, so event-0 rows apply at all
            // times.
            for (int i = 0; i < m_LoadEvLeaderMax; i++)
            {
                if (m_EvLeaderData[i][EVENT_LEADER_UP_EV_NO] == 0
                    && o_card1.GetParam(0) == m_EvLeaderData[i][EVENT_LEADER_UP_LEADER_CARD_NO]
                    && o_card2.GetCharaId() == m_EvLeaderData[i][EVENT_LEADER_UP_ENEMY_CHARA_NO])
                {
                    text = m_EvLeaderData[i][EVENT_LEADER_UP_TEXT_NO];
                    return 0;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the index of the first versus-text record that fits, or -1. For each record two
        /// keys, num5 and num3, are built from the header's modes: mode 0 takes the character id
        /// from ComCharaIdList, or 0 when that side's list starts with 0, mode 1 the tex number and
        /// any other mode the id. A type-2 record also answers type 0 and type 1 requests.
        /// </summary>
        public static int Param2CommonChkVsTextData(int tex1, int id1, int tex2, int id2, int type)
        {
            for (int num6 = 0; num6 < m_VsTextDataNum1; num6++)
            {
                int num5;
                int num3;
                // Only a type-1 request against a type-2 record swaps the sides, drawing the first
                // key from tex2/id2 and the second from tex1/id1.
                if (type == 1 && m_VsTextData[num6][0][0] == 2)
                {
                    if (m_VsTextData[num6][0][1] == 0)
                    {
                        if (m_VsTextData[num6][1][0] == 0)
                        {
                            num5 = 0;
                        }
                        else
                        {
                            num5 = ComCharaIdList.ComCharaIdListGetCharaId(tex2);
                        }
                    }
                    else if (m_VsTextData[num6][0][1] == 1)
                    {
                        num5 = tex2;
                    }
                    else
                    {
                        num5 = id2;
                    }
                    if (m_VsTextData[num6][0][2] == 0)
                    {
                        if (m_VsTextData[num6][2][0] == 0)
                        {
                            num3 = 0;
                        }
                        else
                        {
                            num3 = ComCharaIdList.ComCharaIdListGetCharaId(tex1);
                        }
                    }
                    else if (m_VsTextData[num6][0][2] == 1)
                    {
                        num3 = tex1;
                    }
                    else
                    {
                        num3 = id1;
                    }
                }
                else
                {
                    // Normal order: the first key comes from tex1/id1 and the second from
                    // tex2/id2.
                    if (m_VsTextData[num6][0][1] == 0)
                    {
                        if (m_VsTextData[num6][1][0] == 0)
                        {
                            num5 = 0;
                        }
                        else
                        {
                            num5 = ComCharaIdList.ComCharaIdListGetCharaId(tex1);
                        }
                    }
                    else if (m_VsTextData[num6][0][1] == 1)
                    {
                        num5 = tex1;
                    }
                    else
                    {
                        num5 = id1;
                    }
                    if (m_VsTextData[num6][0][2] == 0)
                    {
                        if (m_VsTextData[num6][2][0] == 0)
                        {
                            num3 = 0;
                        }
                        else
                        {
                            num3 = ComCharaIdList.ComCharaIdListGetCharaId(tex2);
                        }
                    }
                    else if (m_VsTextData[num6][0][2] == 1)
                    {
                        num3 = tex2;
                    }
                    else
                    {
                        num3 = id2;
                    }
                }
                // On an exact type match, first look for the first key in list 1 and the second
                // key in list 2; failing that, a first-key match with any 0 in list 2 counts, so 0
                // acts as a wildcard for the second side.
                if (m_VsTextData[num6][0][0] == type)
                {
                    int num7 = m_VsTextData[num6][1].Length;
                    int num8 = m_VsTextData[num6][2].Length;
                    for (int i = 0; i < num7; i++)
                    {
                        if (m_VsTextData[num6][1][i] == num5)
                        {
                            for (int j = 0; j < num8; j++)
                            {
                                if (m_VsTextData[num6][2][j] == num3)
                                {
                                    return num6;
                                }
                            }
                        }
                    }
                    for (int i = 0; i < num7; i++)
                    {
                        if (m_VsTextData[num6][1][i] == num5)
                        {
                            for (int j = 0; j < num8; j++)
                            {
                                if (m_VsTextData[num6][2][j] == 0)
                                {
                                    return num6;
                                }
                            }
                        }
                    }
                }
                // For type 0 and type 1 requests a type-2 record gets the same two searches, with
                // the keys already swapped above for type 1.
                if (type == 0 || type == 1)
                {
                    if (m_VsTextData[num6][0][0] == 2)
                    {
                        int num9 = num5;
                        int num10 = num3;
                        int num7 = m_VsTextData[num6][1].Length;
                        int num8 = m_VsTextData[num6][2].Length;
                        for (int i = 0; i < num7; i++)
                        {
                            if (m_VsTextData[num6][1][i] == num9)
                            {
                                for (int j = 0; j < num8; j++)
                                {
                                    if (m_VsTextData[num6][2][j] == num10)
                                    {
                                        return num6;
                                    }
                                }
                            }
                        }
                        for (int i = 0; i < num7; i++)
                        {
                            if (m_VsTextData[num6][1][i] == num9)
                            {
                                for (int j = 0; j < num8; j++)
                                {
                                    if (m_VsTextData[num6][2][j] == 0)
                                    {
                                        return num6;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Rows are checked in order with column 0 as mode: 0 compares the character id of tex from
        /// ComCharaIdList, 1 compares tex itself and 2 compares id; the first row whose column 1
        /// matches gives its index, otherwise -1, and a row with any other mode never matches.
        /// </summary>
        public static int Param2CommonChkSubLeaderTextData(int tex, int id)
        {
            for (int i = 0; i < m_SubLeaderTextDataNum1; i++)
            {
                if (m_SubLeaderTextData[i][0] == 0)
                {
                    if (ComCharaIdList.ComCharaIdListGetCharaId(tex) == m_SubLeaderTextData[i][1])
                    {
                        return i;
                    }
                }
                else if (m_SubLeaderTextData[i][0] == 1)
                {
                    if (tex == m_SubLeaderTextData[i][1])
                    {
                        return i;
                    }
                }
                else if (m_SubLeaderTextData[i][0] == 2 && id == m_SubLeaderTextData[i][1])
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the first row whose type and data columns both match, or -1; only the first
        /// m_VoiceDataNum rows are searched.
        /// </summary>
        public static int Param2CommonChkVoiceData(int type, int sub1)
        {
            for (int i = 0; i < m_VoiceDataNum; i++)
            {
                if (m_VoiceDataTbl[i, VOICE_DATA_TBL1_TYPE] == type && m_VoiceDataTbl[i, VOICE_DATA_TBL1_DATA] == sub1)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
