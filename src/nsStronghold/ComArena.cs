/*
 * Holds shared static state and helpers for the arena screens: the arena list, record and info
 * from the network, the selected arena id, deck card lists, the joinable limit and the list scroll
 * offset. Screens such as ArenaTop read these properties every frame and write back the chosen
 * arena, the scroll offset and sequence requests. changeNextSequence only queues a target in
 * NextSeq, while changeTransition moves Seq at once, keeps the old value in PrevSeq and clears
 * NextSeq. The join helpers rebuild a private list of joined arena ids from ArenaList on each
 * call.
 */
using System.Collections.Generic;

// グローバル
namespace nsStronghold
{
    /// <summary>
    /// 博打アリーナ共通処理
    /// </summary>
    public static class ComArena
    {
        /// <summary>
        /// シーケンス
        /// </summary>
        public enum eSequence
        {
            MAIN = 0,		// メイン ※アリーナリスト画面
            RECORD,			// 記録
            DETAIL,			// 詳細
            REWARD,			// 報酬
            RANKING,		// ランキング
            DECK_EDIT,		// デッキ編集
            BATTLE_MATCH,	// バトル
            QUEST,			// クエスト
            RETURN,			// 戻る

            GLOBAL_MENU,    // グローバルメニュー

            NONE,
        };

        /// <summary>
        /// 状態
        /// </summary>
        public enum eStatus
        {
            /// <summary>
            /// ArenaTop compares arenaStatus with these values; NONE follows TOTAL and so equals
            /// 11.
            /// </summary>
            OPEN = 1,       // 開催
            START = 2,      // 開始
            END = 9,        // 終了
            TOTAL = 10,     // 集計
            NONE,           // 未設定

            /// <summary>
            /// The aliases share values with the states above, so a switch can use only one name of
            /// each pair as a case label.
            /// </summary>
            AD_REGISTRATION = OPEN,     // 受付中
            PERIOD = START,             // 開催中
            PERIOD_END = END,           // 終了
            AGGREGATE = TOTAL,          // 集計中
        };

        /// <summary>
        /// 参加資格（joinQualification）
        /// </summary>
        public enum eQualification
        {
            /// <summary>
            /// ArenaTop tests joinQualification against the literal 0, the same value.
            /// </summary>
            CANT_ENTRY = 0, // 参加条件を満たしていない
        };

        /// <summary>
        /// 報酬の種類（rewardType）。メッセージ MSG_CHANCE_BATTLE_REWARD_TYPE_n の n と同じ
        /// </summary>
        public enum eRewardType
        {
            ITEM = 0,       // アイテム
            MONEY = 1,      // マネー
            FR = 2,         // フレンドリンク
            CARD = 8,       // カード
            DEKORE = 9,     // デコレ

            APOCALYPSE = ITEM,
            MANA = MONEY,
            MAGIC_ORB = FR,
            EVENT_BIG_IMAGE = DEKORE,
        };

        /// <summary>
        /// Return button position, read by ArenaTop's initFlash.
        /// </summary>
        public const int RETURN_BUTTON_X = 736;
        public const int RETURN_BUTTON_Y = 416;

        private static StrongholdNetParamArenaInfo mArenaInfo = null;       // アリーナ情報
        public static StrongholdNetParamArenaInfo ArenaInfo
        {
            get { return mArenaInfo; }
            set { mArenaInfo = value; }
        }

        private static StrongholdNetParamArenaList mArenaList = null;        // アリーナリスト
        public static StrongholdNetParamArenaList ArenaList
        {
            get { return mArenaList; }
            set { mArenaList = value; }
        }

        private static StrongholdNetParamArenaList mArenaRecord = null;      // アリーナレコード
        public static StrongholdNetParamArenaList ArenaRecord
        {
            get { return mArenaRecord; }
            set { mArenaRecord = value; }
        }

        /// <summary>
        /// Set by ArenaTop when a row is tapped, and used for the read and info requests sent at
        /// that moment.
        /// </summary>
        private static int mCurrentArenaId;                                 // アリーナ情報取得用ID
        public static int CurrentArenaId
        {
            get { return mCurrentArenaId; }
            set { mCurrentArenaId = value; }
        }

        private static bool mReturnToArenaInfo = false;                     // アリーナ情報から出たか
        public static bool ReturnToArenaInfo
        {
            get { return mReturnToArenaInfo; }
            set { mReturnToArenaInfo = value; }
        }

        private static bool mLoadArenaUseAllCardData = true;                 // アリーナで使用した全カードデータを取得するかのフラグ
        public static bool LoadArenaUseData
        {
            get { return mLoadArenaUseAllCardData; }
            set { mLoadArenaUseAllCardData = value; }
        }

        /// <summary>
        /// IsSetArenaDeck scans this array, so it must be assigned before that call once the arena
        /// feature is open.
        /// </summary>
        private static LongInt[] mArenaAllCardList;                         // 過去に使ったデッキのカード
        public static LongInt[] ArenaAllCardList
        {
            get { return mArenaAllCardList; }
            set { mArenaAllCardList = value; }
        }

        /// <summary>
        /// Starts with 13 slots, but the setter can swap in an array of any length.
        /// </summary>
        private static LongInt[] mArenaCurrentCardList = new LongInt[13];   // 現在のデッキのカード
        public static LongInt[] ArenaCurrentCardList
        {
            get { return mArenaCurrentCardList; }
            set { mArenaCurrentCardList = value; }
        }

        private static bool mArenaFaciNewAnm = false;   // アリーナリストのアニメーション起動
        public static bool ArenaFaciNewAnm
        {
            get { return mArenaFaciNewAnm; }
            set { mArenaFaciNewAnm = value; }
        }

        /// <summary>
        /// The limit used by isJoinArena and shown as the denominator on the top screen; it is 0
        /// until set.
        /// </summary>
        private static int mArenaJoinNum = 0;           // アリーナに参加できる総数
        public static int ArenaJoinNum
        {
            get { return mArenaJoinNum; }
            set { mArenaJoinNum = value; }
        }

        /// <summary>
        /// Starts with 13 entries, like ArenaCurrentCardList.
        /// </summary>
        private static short[] mArenaAssistAvailable = new short[13];
        public static short[] ArenaAssistAvailable
        {
            get { return mArenaAssistAvailable; }
            set { mArenaAssistAvailable = value; }
        }

        private static eSequence mSequence = eSequence.NONE;                // シーケンス
        public static eSequence Seq
        {
            get { return mSequence; }
            set { mSequence = value; }
        }

        /// <summary>
        /// Not initialised, so it starts as MAIN (value 0), as do PrevSeq and Transition; only Seq
        /// starts as NONE.
        /// </summary>
        private static eSequence mNextSequence;                             // 次のシーケンス
        public static eSequence NextSeq
        {
            get { return mNextSequence; }
            set { mNextSequence = value; }
        }

        private static eSequence mPrevSequence;                             // 前のシーケンス
        public static eSequence PrevSeq
        {
            get { return mPrevSequence; }
            set { mPrevSequence = value; }
        }

        private static eSequence mTransition;                               // 遷移するかどうかのフラグ
        public static eSequence Transition
        {
            get { return mTransition; }
            set { mTransition = value; }
        }

        /// <summary>
        /// Saved by ArenaTop when leaving for DETAIL, and restored in its Start and whenever it is
        /// shown.
        /// </summary>
        private static int mListScrollIndex = 0;                            // アリーナリストのスクロールインデックス
        public static int ScrollIndex
        {
            get { return mListScrollIndex; }
            set { mListScrollIndex = value; }
        }

        /// <summary>
        /// Rebuilt from scratch by every getJoinArenaNum call; isJoinArena reads it right after.
        /// </summary>
        private static List<int> mListJoinArena = new List<int>();          // 参加しているアリーナのID保存

        /// <summary>
        /// 現在のアリーナ情報取得
        /// </summary>
        /// <returns></returns>
        public static ArenaFormatData GetCurrentArenaInfo()
        {
            // Returns null while PROG_OPEN_ARENA is not open; otherwise ArenaInfo must already be
            // set, since its arenaInfo is read without a check.
            if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_ARENA)) return null;
            return ArenaInfo.arenaInfo;
        }

        /// <summary>
        /// 編成カードかどうかの判定
        /// </summary>
        /// <returns></returns>
        public static bool IsSetArenaDeck(long cardId)
        {
            if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_ARENA)) return false;
            // A linear scan over every card used in arena decks; the first match returns true.
            for (int num = 0; num < ArenaAllCardList.Length; num++)
            {
                if (ArenaAllCardList[num] == cardId) return true;
            }
            return false;
        }

        /// <summary>
        /// アリーナ獲得最大ポイント計算
        /// </summary>
        public static int getArenaMaxResultPoint()
        {
            if (!nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_ARENA)) return 0;
            // Sums arenaPoint over arenaBestBattleList, casting each to int, and a null list gives
            // 0; it needs GetCurrentArenaInfo to return non-null once the open check passes.
            ArenaFormatData info = GetCurrentArenaInfo();
            int num = 0;
            if (info.arenaBestBattleList != null)
            {
                for (int i = 0; i < info.arenaBestBattleList.Length; i++)
                {
                    num += (int)info.arenaBestBattleList[i].arenaPoint;
                }
            }
            return num;
        }

        /// <summary>
        /// 現在アリーナリスト取得数
        /// </summary>
        public static int getArenaListNum(int _num)
        {
            // Returns the list length, or _num when the inner list is null or empty: with no
            // arenas getArenaListNum(1) is 1 and getArenaListNum(0) is 0. ArenaList itself is
            // dereferenced, so it must be set first.
            return (ArenaList.arenaList == null || (ArenaList.arenaList != null && ArenaList.arenaList.Length == 0)) ? _num : ArenaList.arenaList.Length;
        }

        /// <summary>
        /// 現在アリーナリスト取得数
        /// </summary>
        public static int getArenaRecordNum(int _num)
        {
            // Same rule as getArenaListNum, applied to ArenaRecord.
            return (ArenaRecord.arenaList == null || (ArenaRecord.arenaList != null && ArenaRecord.arenaList.Length == 0)) ? _num : ArenaRecord.arenaList.Length;
        }

        /// <summary>
        /// 順位が0位で今の順位を取得できなかった場合"－"を表示
        /// </summary>
        public static string getRankingString(int _rank)
        {
            // A rank of 0 means no rank is known yet and is shown as a full-width dash.
            return (_rank != 0) ? _rank.ToString() : "－";
        }

        /// <summary>
        /// 開催中で参加してるアリーナの数を数える
        /// </summary>
        public static int getJoinArenaNum()
        {
            int cnt = 0;
            // リストクリア
            mListJoinArena.Clear();

            // getArenaListNum(0) makes a null or empty inner list loop zero times.
            for (int i = 0; i < getArenaListNum(0); ++i)
            {
                // 終了と集計状態のアリーナは除外
                if (ArenaList.arenaList[i].arenaStatus == (int)eStatus.END ||
                    ArenaList.arenaList[i].arenaStatus == (int)eStatus.TOTAL)  continue;

                // Only joinFlag 1 counts: three arenas in START joined, END joined and OPEN joined
                // give a count of 2 and store the ids of the first and third.
                if (ArenaList.arenaList[i].arenaUserInfo.joinFlag == 1)
                {
                    cnt++;
                    mListJoinArena.Add((int)ArenaList.arenaList[i].arenaId);
                }
            }

            return cnt;
        }

        /// <summary>
        /// 参加してるアリーナかどうかの判定
        /// </summary>
        public static bool isJoinArena(int _arenaId)
        {
            // Called first to refresh mListJoinArena and the joined count.
            int joinNum = getJoinArenaNum();

            //参加済みのアリーナIDかどうか判定
            foreach (int _id in mListJoinArena)
            {
                if (_id == _arenaId)
                {
                    return true;
                }
            }

            //参加可能か
            if (joinNum >= mArenaJoinNum)
            {
                // An arena not yet joined is allowed only while room remains: with limit 2 and
                // arenas 5 and 7 joined, id 7 gives true and id 9 false; with only 5 joined, id 9
                // gives true.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 遷移シーケンスに変更
        /// ※どのタイミングで変更するかはSequence処理内の終了モーション演出関数で判定して記述
        /// </summary>
        /// <param name="transition"></param>
        public static void changeTransition(eSequence transition)
        {
            Transition = transition;
            // PrevSeq is taken from Seq before Seq is overwritten; in the other order PrevSeq
            // would equal the new state.
            PrevSeq = Seq;
            Seq = transition;
            // Clearing NextSeq drops any target queued by changeNextSequence.
            NextSeq = eSequence.NONE;
        }


        /// <summary>
        /// 次のシーケンスを設定
        /// ※遷移先のシーケンスのみを指定すること
        /// ※変更のタイミングは遷移先の終了モーション開始時に変更する
        /// </summary>
        /// <param name="_seq"></param>
        public static void changeNextSequence(eSequence _seq)
        {
            // Only queues the target; Seq, PrevSeq and Transition stay unchanged.
            NextSeq = _seq;
        }
    }
}
