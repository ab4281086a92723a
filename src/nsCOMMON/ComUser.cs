/*
 * Holds the logged-in player's state in static fields shared by the whole program: IDs and session
 * data, resources, event and battle data, decks and owned cards. Most members are plain get/set
 * pairs. The session ID setter builds an RSA key from the ID string, and the getter then returns a
 * new encrypted token on each call, using a counter. ComUserInitialize must run before any card or
 * deck accessor, because the static constructor does not allocate those arrays. ComDeck holds one
 * saved deck. ComOwner2Card wraps the parameters for one owned-card slot.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics;



using nsMsgEnum;

namespace nsCommon
{
    static class ComUser
    {
        /// <summary>
        /// Not readonly: ComUserInitialize replaces it with Common.m_CardTextureNum, and every card
        /// loop and array size reads this value.
        /// </summary>
        public static int OWNER_CARD_MAX = 1024;

        public const int DECK_SAVE_MAX = 3;
        public const int NAME_LENGTH = 20;
        /// <summary>
        /// Per-card flag values kept in column 1 of m_CardIdList.
        /// </summary>
        public const long CARD_UPDATE_INIT = 0;
        public const long CARD_UPDATE_COMP = 1;
        public const long CARD_UPDATE_REQ = 2;
        public const int ENEMY_LAST_NUM = 5;

        static int m_UserId;           /*ユーザID                         */
        static int m_WorldNo;          /*ワールドNo                       */
        static int m_StrongholdId;     /*拠点ID                           */
        static int m_RankPoint;        /*ランクポイント                   */
        static int m_FamePoint;        /*ファームポイント                 */
        static int m_FameRank;         /*ファームランク                   */
        static short m_BattleWinRate;   /*対戦成績：勝敗                   */

        static string m_PrivilixId;         /*hangame ID                       */
        static string m_UserName;      /*ユーザ名                         */
        static string m_SessionId;     /*セションID                       */
        static string m_TicketId;      /*チケットID                       */
        static string m_SnoTicketId;   /*SNOチケットID                    */
        static string m_LoginId;       /*client login ID                  */
        static string m_AccId;      /*Account ID for aid                  */
        static string m_Sno;        /*SNO for aid                  */
        static string m_AuthAccessToken;       /*認証サーバーから送られてきたAccess Token */
        static string m_AuthHangameId;     /*認証サーバーから送られてきたHangame ID */

        static eNationality m_Nationality;   /*国籍                       */
        static int m_LoginLinkStat;    /*ログインからのイベント遷移状態   */
        /// <summary>
        /// Built by ComUserSetSessionId. A null provider means session IDs are returned
        /// unencrypted.
        /// </summary>
        static RSAParameters m_RsaParams;
        static RSACryptoServiceProvider m_RsaProvider;

        static ComDeck[] m_Deck;

        static ComOwner2Card[] m_ComOwner2Card;

        static string m_DivisionName;  /*部隊名                           */
        static long[,] m_CardIdList;   /* m_CardIdList[?,0] カードID(Owner2Cardのカード配列位置にするように) */
        /* m_CardIdList[?,1] カードフラグ                                 */
        /*   CARD_UPDATE_INIT 0:カード取得チェックしていない              */
        /*   CARD_UPDATE_COMP 1:取得チェック済                            */
        /*   CARD_UPDATE_REQ  2:取得要求してる最中                       */
        static int[] m_TrFaciPer;	   /*訓練施設等の固有効果                   */
        /// <summary>
        /// Starts at the default OWNER_CARD_MAX, and ComUserInitialize resets it to the new value.
        /// </summary>
        static int m_CardMaxNum;       /*所有カードの最大値                       */
        static int m_CardNum;          /*所有カードの現在値                       */
        static int m_DeckCostMax;      /*使用可能コストのMAX値                    */
        static int m_DivisionId;	   /*部隊ID                               */
        static int m_SelectDeckNo;     /*選択しているデッキ               */

        static int m_CardStockMax;     /*カードストックちゃんのMAX値      */
        static int m_CardStockNum;     /*カードストックちゃんの現在値      */
        static bool[] m_CardCollection;  /*保持カード情報 */
        static bool m_CardIdListFlg;   /*カードIDリスト取得済みフラグ */

        static int m_Season;            /*シーズン*/
        static int m_Ammo;              /*弾薬量*/
        static int m_AmmoMax;           /*弾薬量最大*/
        static int m_Fuel;              /*燃料量*/
        static int m_FuelMax;           /*燃料量最大*/
        static int m_DCT;               /*通貨 DCT*/
        static int m_TP;                /*アイテム TP*/
        static int m_GP;                /*アイテム GP*/
        static int m_ST;                /*アイテム ST*/
        static int m_FuelCost;          /*戦車1台を作るための燃料*/
        static int m_CardSellPer;       /*売る時の売却値の配分*/
        static int m_EventNo;           /*進行中のイベント番号*/
        static int m_BattleEventNo;     /*戦闘対象となるイベントカード番号*/
        static int[] m_BattleEnemyListId;/*最近のバトル相手リスト */
        static bool m_AccidFlg;         /*AccID付与状態*/
        static bool m_CompoFlg;         /*組み合わせ可能状態*/
        static bool m_CompoCampFlg;     /*組み合わせキャンペーン中*/
        static bool m_SeasonOffFlg;     /*シーズンOFF状態*/
        static bool m_ServerZeroFlg;    /*サーバ情報ゼロ状態*/
        /// <summary>
        /// Added to the session ID before encryption, so each encrypted token differs.
        /// ComUserSetSessionId resets it to 0.
        /// </summary>
        static int m_AccessValue;       // 処理毎にインクリメント //

                                        /********************************************************/
                                        /*********************   共通   *************************/
                                        /********************************************************/
        static ComUser()
        {
            // No arrays are allocated here; card, deck and enemy arrays stay null until
            // ComUserInitialize.
            m_TicketId = null;
            m_SnoTicketId = null;
            m_AccId = null;
            m_Sno = null;
            m_AuthAccessToken = null;
            m_AuthHangameId = null;

            m_UserId = -1;
            m_WorldNo = -1;
            m_StrongholdId = -1;
            m_RankPoint = -1;
            m_FamePoint = -1;
            m_DivisionId = -1;
            m_LoginLinkStat = 0;

            m_CardMaxNum = OWNER_CARD_MAX;
            m_CardNum = 0;
            m_DeckCostMax = 100;
            m_SelectDeckNo = -1;

            // These stock values stay in place until ComUserSetCardStockData replaces them.
            m_CardStockMax = 123;
            m_CardStockNum = 78;

            m_CardIdListFlg = false;


            m_Ammo = 0;
            m_AmmoMax = 0;
            m_Fuel = 0;
            m_FuelMax = 0;
            m_FuelCost = 1;
            m_DCT = 0;
            m_GP = 0;
            m_TP = 0;
            m_ST = 0;
            m_CardSellPer = 100;
            m_EventNo = -1;             /*no card*/
            m_BattleEventNo = -1;       /*no card*/
            m_CompoFlg = false;         /*組み合わせたカード*/
            m_CompoCampFlg = false;     /*組み合わせキャンペーン状態*/
            m_SeasonOffFlg = false;     //シーズン終了状態
            m_ServerZeroFlg = false;    //サーバ情報ゼロ状態
        }


        /*///////////////////////////ComUser/////////////////////////////////////////////*/
        /** @brief      バッファのクリア
          */
        public static void ComUserInitialize()
        {
            // Must run before any card, deck, training-facility or enemy-list accessor. Calling it
            // again discards all card and deck data, because every array is rebuilt.
            OWNER_CARD_MAX = Common.m_CardTextureNum;

            int a;
            m_CardMaxNum = OWNER_CARD_MAX;
            m_ComOwner2Card = new ComOwner2Card[OWNER_CARD_MAX];
            m_Deck = new ComDeck[DECK_SAVE_MAX];

            // Each slot starts with card ID -1 (empty) and flag CARD_UPDATE_INIT.
            m_CardIdList = new long[OWNER_CARD_MAX, 2];
            m_TrFaciPer = new int[8];
            // Cleared here and allocated lazily by ComUserSetCardCollection, so
            // ComUserGetCardCollection needs at least one set call first.
            m_CardCollection = null;
            // Every entry starts at -1, meaning no opponent recorded.
            m_BattleEnemyListId = new int[ENEMY_LAST_NUM];

            for (a = 0; a < OWNER_CARD_MAX; a++)
            {
                m_ComOwner2Card[a] = new ComOwner2Card((short)a);
                m_CardIdList[a, 0] = -1;
                m_CardIdList[a, 1] = 0;
            }
            for (a = 0; a < DECK_SAVE_MAX; a++)
            {
                m_Deck[a] = new ComDeck((short)a);
            }
            for (a = 0; a < ENEMY_LAST_NUM; a++)
            {
                m_BattleEnemyListId[a] = -1;
            }
        }

        public static int ComUserGetUserId()
        {
            return m_UserId;
        }

        public static void ComUserSetUserId(int user_id)
        {
            m_UserId = user_id;
        }

        public static int ComUserGetWorldNo()
        {
            return m_WorldNo;
        }

        public static void ComUserSetWorldNo(int world_no)
        {
            m_WorldNo = world_no;
        }

        public static int ComUserGetStrongholdId()
        {
            return m_StrongholdId;
        }

        public static void ComUserSetStrongholdId(int id)
        {
            m_StrongholdId = id;
        }

        public static int ComUserGetRankPoint()
        {
            return m_RankPoint;
        }

        public static void ComUserSetRankPoint(int rank)
        {
            m_RankPoint = rank;
        }

        public static int ComUserGetFamePoint()
        {
            return m_FamePoint;
        }

        public static void ComUserSetFamePoint(int fame)
        {
            m_FamePoint = fame;
        }

        public static int ComUserGetFameRank()
        {
            return m_FameRank;
        }

        public static void ComUserSetFameRank(int fame_rank)
        {
            m_FameRank = fame_rank;
        }

        public static String ComUserGetPrivilixId()
        {
            return m_PrivilixId;
        }

        public static void ComUserSetPrivilixId(String privilix_id)
        {
            m_PrivilixId = privilix_id;
        }

        public static String ComUserGetUserName()
        {
            return m_UserName;
        }

        public static void ComUserSetUserName(String name)
        {
            m_UserName = name;
            // Also copies the name into battle settings slot 0, so the battle screen shows the
            // player's own name.
            nsBattle2.Battle2SettingMain.Battle2SettingMainSetUserName(0, m_UserName);  // 自分の名前 //
        }

        public static String ComUserGetSessionId()
        {
            // The counter goes up even when no key is set, so the count advances on every call on
            // both paths.
            m_AccessValue++;
            if (m_RsaProvider == null)
            {
                return m_SessionId;
            }

            // The plaintext is the stored session ID, an underscore and the counter. For example,
            // stored ID "A_B" on the first call after setup gives "A_B_1". It is encrypted with
            // PKCS#1 v1.5 padding because OAEP is false, then sent as Base64, so each call yields
            // a different token.
            byte[] sendDataBeforeEncrypt = (new UTF8Encoding()).GetBytes(m_SessionId + "_" + m_AccessValue);
            //Encript
            byte[] sendData = m_RsaProvider.Encrypt(sendDataBeforeEncrypt, false);
            // convert byte code to string //
            String sendDataBase64 = System.Convert.ToBase64String(sendData);

            return sendDataBase64;
        }

        public static void ComUserSetSessionId(String id)
        {
            // The ID is expected to have at least four underscore-separated parts: two session
            // parts, a Base64 exponent and a Base64 modulus. Parts after the fourth are ignored.
            String[] seqid = id.Split('_');
            // With fewer than four parts, the raw ID is kept and encryption is turned off, so the
            // getter returns it unchanged.
            if (seqid == null || seqid.Length < 4)
            {   // セッションID形式エラー
                m_SessionId = id;
                m_RsaProvider = null;
                UnityEngine.Debug.LogWarning("SetSessionID Format Error");
                return;
            }

            // create key
            m_AccessValue = 0;
            m_RsaParams = new RSAParameters();
            m_RsaProvider = new RSACryptoServiceProvider();
            m_RsaParams.Exponent = System.Convert.FromBase64String(seqid[2]);
            m_RsaParams.Modulus = System.Convert.FromBase64String(seqid[3]);
            m_RsaProvider.ImportParameters(m_RsaParams);

            // Only the first two parts are kept. For example, "A_B_E_M" is stored as "A_B", and E
            // and M become the key.
            m_SessionId = seqid[0] + "_" + seqid[1];
        }

        public static void ComUserDecrementSessionIdCounter(int dec)
        {
            // Moves the counter back, so the next token repeats a lower count. For example, at 5
            // with dec 2, the next call sends 4.
            m_AccessValue -= dec;
        }

        public static String ComUserGetTicketId()
        {
            return m_TicketId;
        }

        public static void ComUserSetTicketId(String id)
        {
            Common.DebugLog("Ticket ID set");
            m_TicketId = id;
        }

        public static String ComUserGetSnoTicketId()
        {
            return m_SnoTicketId;
        }

        public static void ComUserSetSnoTicketId(String id)
        {
            Common.DebugLog("SNO Ticket ID set");
            m_SnoTicketId = id;
        }

        public static String ComUserGetLoginId()
        {
            return m_LoginId;
        }

        public static void ComUserSetLoginId(String id)
        {
            m_LoginId = id;
        }


        public static String ComUserGetAccId()
        {
            return m_AccId;
        }

        public static void ComUserSetAccId(String id)
        {
            m_AccId = id;
            // An empty account ID clears the account flag, and any other value sets it; the flag
            // is never set apart from the ID here.
            if (id.Length == 0)
            {//AID情報ゼロの場合
                ComUserSetAccidFlg(false);
            }
            else
            {//AID情報ありの場合
                ComUserSetAccidFlg(true);
            }
        }

        public static String ComUserGetSno()
        {
            return m_Sno;
        }

        public static void ComUserSetSno(String sno)
        {
            Common.DebugLog("S Number " + sno);
            m_Sno = sno;
        }


        public static String ComUserGetAuthAccessToken()
        {
            return m_AuthAccessToken;
        }

        public static String ComUserGetAuthHangameId()
        {
            return m_AuthHangameId;
        }


        public static void ComUserSetAuthHangameIdClear()
        {
            m_AuthHangameId = null;
        }


        public static void ComUserSetAuthId(String token, String id)
        {
            m_AuthAccessToken = token;
            m_AuthHangameId = id;
        }

        public static eNationality ComUserGetNationality()
        {
            return m_Nationality;
        }

        public static void ComUserSetNationality(eNationality national)
        {
            m_Nationality = national;
            // 国別の色分け等に使用する //
            nsBattle2.Battle2SettingMain.Battle2SettingMainSetMyTeamNo((byte)m_Nationality);
        }

        public static int ComUserGetLoginLinkStat()
        {
            return m_LoginLinkStat;
        }

        public static void ComUserSetLoginLinkStat(int stat)
        {
            m_LoginLinkStat = stat;
        }

        public static String ComUserGetDivisionName()
        {
            // Returns null while no division ID has been set (the initial -1), even if a name was
            // stored with a negative ID.
            if (m_DivisionId < 0)
            {
                return null;
            }
            return m_DivisionName;
        }

        public static void ComUserSetDivisionName(String name, int id)
        {
            m_DivisionName = name;
            m_DivisionId = id;
        }

        public static int ComUserGetSelectDeckNo()
        {
            return m_SelectDeckNo;
        }

        public static void ComUserSetSelectDeckNo(int no1)
        {
            m_SelectDeckNo = no1;
        }

        public static void ComUserGetCardStockData(out int max, out int num)
        {
            max = m_CardStockMax;
            num = m_CardStockNum;
        }

        public static void ComUserSetCardStockData(int max, int num)
        {
            m_CardStockMax = max;
            m_CardStockNum = num;
        }

        public static void ComUserAddCardStockData(int add)
        {
            // The result is kept between 0 and m_CardStockMax. For example, with max 123, num 78
            // and add 50, the sum 128 is cut to 123; with add -100, the sum -22 becomes 0.
            m_CardStockNum += add;
            if (m_CardStockNum < 0)
            {
                m_CardStockNum = 0;
            }
            if (m_CardStockNum > m_CardStockMax)
            {
                m_CardStockNum = m_CardStockMax;
            }
        }

        /*///////////////struct Owner2CardInfo/////////////////////*/
        //ComOwner2Cardの直接参照用（暫定処置）
        public static ComOwner2Card ComUserGetComOwner2Card(int card_no)
        {
            return m_ComOwner2Card[card_no];
        }

        public static Owner2Card ComUserGetOwner2Card(int card_no)
        {
            // Returns what the slot's ComOwner2Card holds; card_no is a slot index from 0 to
            // OWNER_CARD_MAX - 1, and it is not checked.
            return m_ComOwner2Card[card_no].ComOwner2CardGetCardParam();
        }

        public static long ComUserGetCardIdNo(int card_no)
        {
            // A negative slot gives -1 (empty) instead of an index error; there is no upper bound
            // check.
            if (card_no < 0)
            {
                return -1;
            }
            return m_CardIdList[card_no, 0];
        }

        /// <summary>
        /// A linear search over all slots. A missing or negative ID returns 0, the same as
        /// CARD_UPDATE_INIT, so callers cannot tell "not held" from "not yet checked".
        /// </summary>
        public static long ComUserGetCardIdFlg(long card_id)
        {
            if (card_id < 0)
            {
                return 0;
            }
            int i;
            for (i = 0; i < OWNER_CARD_MAX; i++)
            {
                if (m_CardIdList[i, 0] == card_id)
                {
                    return m_CardIdList[i, 1];
                }
            }
            return 0;
        }

        /// <summary>
        /// Marks only the first slot holding card_id as checked; an ID not in the list is ignored.
        /// </summary>
        public static void ComUserSetCardIdFlg(long card_id)
        {
            int i;
            for (i = 0; i < OWNER_CARD_MAX; i++)
            {
                if (m_CardIdList[i, 0] == card_id)
                {
                    m_CardIdList[i, 1] = CARD_UPDATE_COMP;
                    return;
                }
            }
        }

        /// <summary>
        /// Like ComUserSetCardIdFlg but sets CARD_UPDATE_REQ.
        /// </summary>
        public static void ComUserSetCardIdUpdate(long card_id)
        {
            int i;
            for (i = 0; i < OWNER_CARD_MAX; i++)
            {
                if (m_CardIdList[i, 0] == card_id)
                {
                    m_CardIdList[i, 1] = CARD_UPDATE_REQ;
                    return;
                }
            }
        }

        /// <summary>
        /// Puts card ID id into slot card_no. If another slot already holds the ID, the ID moves
        /// here with its flag and the old slot is emptied, so the ID is not left in two slots. For
        /// example, slot 5 holds 900 with COMP; calling with (2, 900) gives slot 2 = 900 COMP and
        /// slot 5 = -1 INIT. Any ID already in card_no is overwritten.
        /// </summary>
        public static void ComUserSetCardIdNo(int card_no, long id)
        {
            int i;
            for (i = 0; i < OWNER_CARD_MAX; i++)
            {
                if (card_no == i)
                {//自分自身は回避
                    continue;
                }
                if (m_CardIdList[i, 0] == id)
                {
                    m_CardIdList[card_no, 0] = id;             //card id
                    m_CardIdList[card_no, 1] = m_CardIdList[i, 1];         //flag
                    m_CardIdList[i, 0] = -1;           //card id
                    m_CardIdList[i, 1] = CARD_UPDATE_INIT;         //flag
                    return;
                }
            }
            // A new ID starts unchecked.
            m_CardIdList[card_no, 0] = id;             //card id
            m_CardIdList[card_no, 1] = CARD_UPDATE_INIT;           //flag
        }

        /// <summary>
        /// The reverse of ComUserGetCardIdNo: returns the first slot holding card_id, or -1 if the
        /// ID is negative or not found.
        /// </summary>
        public static int ComUserGetCardIdToCardNo(long card_id)
        {
            if (card_id < 0)
            {
                return -1;
            }
            int i;
            for (i = 0; i < OWNER_CARD_MAX; i++)
            {
                if (m_CardIdList[i, 0] == card_id)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// no1 indexes the 8-entry array built by ComUserInitialize.
        /// </summary>
        public static int ComUserGetTrFaciPer(int no1)
        {
            return m_TrFaciPer[no1];
        }

        public static void ComUserSetTrFaciPer(int no1, int per)
        {
            m_TrFaciPer[no1] = per;
        }

        public static long ComUserGetDeckCardId(int deck_no, int no1)
        {
            // As in every deck accessor below, a negative deck number falls back to deck 0;
            // numbers at or above DECK_SAVE_MAX are not checked.
            int idx = deck_no;
            if (idx < 0)
                idx = 0;

            return m_Deck[idx].m_CardId[no1];
        }

        public static short ComUserGetDeckAssistAvailable(int deck_no, int no1)
        {
            int idx = deck_no;
            if (idx < 0)
                idx = 0;

            return m_Deck[idx].m_AssistAvailable[no1];
        }

        public static void ComUserSetDeckCardId(int deck_no, int no1, long card_id)
        {
            int idx = deck_no;
            if (idx < 0)
                idx = 0;
            // A negative card position is ignored instead of throwing.
            if (no1 < 0)
            {
                return;
            }
            m_Deck[idx].m_CardId[no1] = card_id;
        }

        public static void ComUserSetAssistAvailable(int deck_no, int no1, short assistAvailable)
        {
            int idx = deck_no;
            if (idx < 0)
                idx = 0;

            m_Deck[idx].m_AssistAvailable[no1] = assistAvailable;
        }

        public static long ComUserGetLeaderCardId(int deck_no)
        {
            int idx = deck_no;
            if (idx < 0)
            {
                idx = 0;
            }

            return m_Deck[idx].m_LeaderCardId;
        }


        public static void ComUserSetLeaderCardId(int deck_no, long card_id)
        {
            int idx = deck_no;
            if (idx < 0)
            {
                idx = 0;
            }

            m_Deck[idx].m_LeaderCardId = card_id;
        }

        public static void ComUserSetDeckName(int deck_no, String name)
        {
            int idx = deck_no;
            if (idx < 0)
            {
                idx = 0;
            }
            m_Deck[idx].m_DeckName = name;
        }

        public static bool ComUserGetDeckLoadFlg(int deck_no)
        {
            int idx = deck_no;
            if (idx < 0)
                idx = 0;

            return m_Deck[idx].m_DeckLoadFlg;
        }

        /// <summary>
        /// Only sets the flag; nothing in this class clears it except ComUserInitialize, which
        /// rebuilds the decks.
        /// </summary>
        public static void ComUserSetDeckLoadFlg(int deck_no)
        {
            int idx = deck_no;
            if (idx < 0)
                idx = 0;

            m_Deck[idx].m_DeckLoadFlg = true;
        }

        /// <summary>
        /// Scans all 13 slots of the selected deck. Unlike the other deck accessors, m_SelectDeckNo
        /// is not clamped, so a deck must be selected (0 to DECK_SAVE_MAX - 1) before this is
        /// called.
        /// </summary>
        public static bool ComUserChkActiveDeckCardId(long card_id)
        {
            int a;
            for (a = 0; a < 13; a++)
            {
                if (m_Deck[m_SelectDeckNo].m_CardId[a] == card_id)
                {
                    return true;
                }
            }
            return false;
        }

        public static int ComUserGetCardMaxNum()
        {
            return m_CardMaxNum;
        }

        public static void ComUserSetCardMaxNum(int num)
        {
            m_CardMaxNum = num;
        }

        public static int ComUserGetCardNum()
        {
            return m_CardNum;
        }

        public static void ComUserSetCardNum(int num)
        {
            m_CardNum = num;
        }

        public static int ComUserGetDeckCostMax()
        {
            return m_DeckCostMax;
        }

        public static void ComUserSetDeckCostMax(int cost)
        {
            m_DeckCostMax = cost;
        }

        public static bool ComUserGetCardCollection(int card_no)
        {
            return m_CardCollection[card_no];
        }

        public static void ComUserSetCardCollection(int card_no, bool fg1)
        {
            int a;
            if (m_CardCollection == null)
            {
                // Allocated on the first set call, sized to the card-parameter count instead of
                // OWNER_CARD_MAX, so card_no here is a card-parameter index.
                m_CardCollection = new bool[Param2Common.m_CardParamDataNum];
                for (a = 0; a < Param2Common.m_CardParamDataNum; a++)
                {
                    m_CardCollection[a] = false;
                }
            }
            m_CardCollection[card_no] = fg1;
        }

        public static bool ComUserGetCardIdListFlg()
        {
            return m_CardIdListFlg;
        }

        public static void ComUserSetCardIdListFlg(bool fg1)
        {
            m_CardIdListFlg = fg1;
        }

        /*========================================
		*　Get accid flg
		*=======================================*/
        public static bool ComUserGetAccidFlg()
        {
            return m_AccidFlg;
        }

        /*========================================
		*　Set accid flg
		*=======================================*/
        public static void ComUserSetAccidFlg(bool fg1)
        {
            m_AccidFlg = fg1;
        }

        public static int ComUserGetAmmo()
        {
            return m_Ammo;
        }

        public static void ComUserSetAmmo(int num)
        {
            m_Ammo = num;
        }

        public static int ComUserGetAmmoMax()
        {
            return m_AmmoMax;
        }

        public static void ComUserSetAmmoMax(int num)
        {
            m_AmmoMax = num;
        }

        public static int ComUserGetFuel()
        {
            return m_Fuel;
        }

        public static void ComUserSetFuel(int num)
        {
            m_Fuel = num;
        }

        public static int ComUserGetFuelMax()
        {
            return m_FuelMax;
        }

        public static void ComUserSetFuelMax(int num)
        {
            m_FuelMax = num;
        }

        public static int ComUserGetFuelCost()
        {
            return m_FuelCost;
        }

        public static void ComUserSetFuelCost(int num)
        {
            m_FuelCost = num;
        }

        public static int ComUserGetCardSellPer()
        {
            return m_CardSellPer;
        }

        public static void ComUserSetCardSellPer(int per)
        {
            m_CardSellPer = per;
        }

        public static int ComUserGetEventNo()
        {
            return m_EventNo;
        }

        public static int ComUserGetBattleEventNo()
        {
            return m_BattleEventNo;
        }

        public static void ComUserSetBattleEventNo(int no1)
        {
            int a;
            // Cleared first, so an unmatched or negative number leaves no battle event.
            m_BattleEventNo = -1;
            if (no1 < 0)
            {
                // A negative number returns early without touching m_EventNo, so the previous
                // event number stays.
                return;
            }
            m_EventNo = no1;
            // Searches the first 8 event-card entries and keeps the first match's index. For
            // example, if no1 equals the value at a = 3, m_BattleEventNo becomes 3.
            for (a = 0; a < 8; a++)
            {
                if (no1 == Param2Common.Param2CommonGetEventCardUpData1(0, 0, a))
                {
                    m_BattleEventNo = a;
                    break;
                }
            }
        }

        public static void ComUserSetBattleEnemyListId(int id)
        {
            // Shifts entries one place toward the end, so the newest ID is at 0 and the oldest
            // (index 4) is dropped. For example, [1,2,3,4,5] plus 9 gives [9,1,2,3,4]. Repeated
            // IDs are kept.
            for (int i = ENEMY_LAST_NUM - 1; i > 0; i--)
            {
                m_BattleEnemyListId[i] = m_BattleEnemyListId[i - 1];
            }
            m_BattleEnemyListId[0] = id;
        }

        /// <summary>
        /// Entries not yet filled hold -1, so a check for -1 returns true until five opponents are
        /// recorded.
        /// </summary>
        public static bool ComUserChkBattleEnemyListId(int id)
        {
            for (int i = 0; i < ENEMY_LAST_NUM; i++)
            {
                if (id == m_BattleEnemyListId[i])
                {
                    return true;
                }
            }
            return false;
        }

        public static int ComUserGetDCT()
        {
            return m_DCT;
        }

        public static void ComUserSetDCT(int num)
        {
            m_DCT = num;
        }

        public static int ComUserGetTP()
        {
            return m_TP;
        }

        public static void ComUserSetTP(int num)
        {
            m_TP = num;
        }

        public static int ComUserGetGP()
        {
            return m_GP;
        }

        public static void ComUserSetGP(int num)
        {
            m_GP = num;
        }

        public static int ComUserGetST()
        {
            return m_ST;
        }

        public static void ComUserSetST(int num)
        {
            m_ST = num;
        }

        public static bool ComUserGetCompoFlg()
        {
            return m_CompoFlg;
        }

        public static void ComUserSetCompoFlg(bool fg1)
        {
            m_CompoFlg = fg1;
        }

        public static bool ComUserGetCompoCampFlg()
        {
            return m_CompoCampFlg;
        }

        public static void ComUserSetCompoCampFlg(bool fg1)
        {
            m_CompoCampFlg = fg1;
        }

        /*========================================
        *　Get season off flg
        *=======================================*/
        public static bool ComUserGetSeasonOffFlg()
        {
            return m_SeasonOffFlg;
        }

        /*========================================
		*　Set season
		*=======================================*/
        public static void ComUserSetSeason(int _season)
        {
            m_Season = _season;
        }

        /*========================================
		*　Get season
		*=======================================*/
        public static int ComUserGetSeason()
        {
            return m_Season;
        }

        /*========================================
        *　Set season off flg
        *=======================================*/
        public static void ComUserSetSeasonOffFlg(bool fg1)
        {
            m_SeasonOffFlg = fg1;
        }

        /*========================================
        *　Get server zero flg
        *=======================================*/
        public static bool ComUserGetServerZeroFlg()
        {
            return m_ServerZeroFlg;
        }

        /*========================================
        *　Set server zero flg
        *=======================================*/
        public static void ComUserSetServerZeroFlg(bool fg1)
        {
            m_ServerZeroFlg = fg1;
        }

        /// <summary>
        /// Only stores st1 as the login ID.
        /// </summary>
        public static void ComUserGetAndroidData1(string st1)
        {
            ComUserSetLoginId(st1);
        }

        // 階級再捕：CRT_D_0165 //
        public static MsgEnumData.eMsgNum ComUserGetFameRankMsgId(short fameRank)
        {
            MsgEnumData.eMsgNum[] rankNameTbl = {
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME01_CORPORAL ,       	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME02_SERGENT ,        	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME03_MASTER_SGT ,     	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME04_WARRANT ,        	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME05_SECOND_LT ,      	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME06_FIRST_LT ,       	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME07_CAPTAIN ,        	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME08_MAJOR ,          	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME09_LT_COLONEL ,     	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME10_FULL_COLONEL ,   	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME11_MAJ_GENERAL ,    	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME12_LT_GENERAL ,     	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME13_GENERAL ,        	
												  MsgEnumData.eMsgNum.MSG_CLASS_NAME14_MARSHAL 		 	
        };
            // fameRank is 1-based: 1 gives the first table entry and 14 gives the last, so values
            // outside 1 to 14 are out of range.
            return rankNameTbl[fameRank - 1];
        }

        public static MsgEnumData.eMsgNum ComUserGetDivisionPostMsgId(short postType)
        {
            // postType is 0-based from 0 to 8; entries 0, 3 and 4 all map to the same message.
            MsgEnumData.eMsgNum[] DivisionNameTbl = {
												MsgEnumData.eMsgNum.MSG_DIV_POST04_DUMMY		,
												MsgEnumData.eMsgNum.MSG_DIV_POST01_LEADER 		,
												MsgEnumData.eMsgNum.MSG_DIV_POST02_SUB_LEADER 	,
												MsgEnumData.eMsgNum.MSG_DIV_POST04_DUMMY		,
												MsgEnumData.eMsgNum.MSG_DIV_POST04_DUMMY		,
												MsgEnumData.eMsgNum.MSG_DIV_POST05_DUMMY		,
												MsgEnumData.eMsgNum.MSG_DIV_POST06_DUMMY		,
												MsgEnumData.eMsgNum.MSG_DIV_POST07_DUMMY		,
												MsgEnumData.eMsgNum.MSG_DIV_POST08_DUMMY
        };
            return DivisionNameTbl[postType];

        }
    }
    /// <summary>
    /// One saved deck with 13 card positions plus a leader. Card IDs and assist values of -1 mark
    /// empty positions, and ComUser's deck accessors index m_CardId and m_AssistAvailable directly.
    /// </summary>
    public class ComDeck
    {
        public long[] m_CardId;
        public long m_LeaderCardId;
        public short m_DeckNo;
        public string m_DeckName;
        public bool m_DeckLoadFlg;
        public short[] m_AssistAvailable;

        public ComDeck(short deck_no)
        {
            m_CardId = new long[13];
            m_LeaderCardId = -1;
            m_DeckNo = deck_no;
            m_DeckName = "NO DATA";
            m_DeckLoadFlg = false;
            m_AssistAvailable = new short[13];

            for (int i = 0; i < 13; i++)
            {
                m_CardId[i] = -1;
                m_AssistAvailable[i] = -1;
            }
        }

        public long ComDeckGetCardId(short card_no)
        {
            return m_CardId[card_no];
        }

        public short ComDeckGetAssistAvailable(short card_no)
        {
            return m_AssistAvailable[card_no];
        }


    }

    /// <summary>
    /// One owned-card slot. It keeps the slot number, the card parameters, a card ID (-1 when
    /// empty) and a load flag; ComUserInitialize creates one for each index up to OWNER_CARD_MAX.
    /// </summary>
    public class ComOwner2Card
    {
        private short m_OwnerNo;
        private Owner2Card m_CardParam;
        private long m_CardId;
        private bool m_LoadFlg;

        public ComOwner2Card(short card_no)
        {
            m_CardParam = new Owner2Card();

            m_OwnerNo = card_no;
            m_CardId = -1;
            m_LoadFlg = false;
        }
        /*///////////////struct Owner2CardInfo/////////////////////*/
        public Owner2Card ComOwner2CardGetCardParam()
        {
            return m_CardParam;
        }

        public long ComOwner2CardGetCardId()
        {
            return m_CardId;
        }

        public void ComOwner2CardSetCardId(long card_id)
        {
            m_CardId = card_id;
        }

        public bool ComOwner2CardGetLoadFlg()
        {
            return m_LoadFlg;
        }

        public void ComOwner2CardSetLoadFlg(bool fg1)
        {
            m_LoadFlg = fg1;
        }
    }

}
