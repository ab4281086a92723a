/*
 * Provides battle helpers and a check, made after a battle, that asks the server whether a
 * follow-up battle has been triggered. Battle2Sub supplies the last frame's time in milliseconds,
 * the opposing team number, and a seeded pseudo-random generator. That generator's static state
 * m_RandNum is shared by every caller, so its sequence depends on the order of all GetRand calls
 * since the last SetRandSeed. Battle2NetBattleMain is driven once per frame through
 * Battle2NetBattleMainContMain. During result play steps it waits, posts one request through
 * DbAccess, polls for the reply with a timeout, and writes the outcome into Battle2SettingMain's
 * chance-battle and boss-battle flags.
 */
namespace nsBattle2
{
    using UnityEngine;

    internal static class Battle2Sub
    {
        /// <summary>
        /// Generator state, kept non-negative by SetRandSeed and by GetRand's sign flips; it is
        /// advanced on every GetRand call where min &lt; max.
        /// </summary>
        private static int m_RandNum = 0x54d;

        static Battle2Sub()
        {
        }

        /// <summary>
        /// Returns the last frame's duration in whole milliseconds, truncated, despite the name:
        /// 0.0166 s gives 16. The countdowns in Battle2NetBattleMain subtract this value each
        /// frame.
        /// </summary>
        public static int GetSecFrameRate()
        {
            return (int) (Time.deltaTime * 1000f);
        }

        /// <summary>
        /// Team 0 maps to 1; every other value, including negative or out-of-range numbers, maps to
        /// 0.
        /// </summary>
        public static int GetEnTeamNo(int team_no)
        {
            if (team_no == 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Stores the seed's absolute value, so seeds 5 and -5 give the same sequence.
        /// </summary>
        public static void SetRandSeed(int seed)
        {
            if (seed < 0)
            {
                m_RandNum = -seed;
            }
            else
            {
                m_RandNum = seed;
            }
        }

        /// <summary>
        /// Returns a value in [min, max] from the current state, then scrambles the state for the
        /// next call. When max &lt;= min, it returns min without touching the state.
        /// </summary>
        public static int GetRand(int min, int max)
        {
            int num;
            // This early return keeps a repeated or reversed range from consuming a step of the
            // sequence.
            if ((min == max) || (min > max))
            {
                return min;
            }
            // Values from this fixed table are added into the state below, indexed by the state
            // modulo 1000 and modulo 999.
            short[] numArray = new short[] { 
                0x5d, 0x5a, 60, 2, 0x11, 0x19, 0x59, 0x2a, 0x1b, 0x29, 0x40, 0x2d, 8, 2, 70, 0x2a, 
                0x31, 0x29, 0x37, 0x62, 0x22, 0x13, 0x27, 0x41, 0x36, 0x20, 14, 2, 6, 0x54, 0x2b, 0x41, 
                0x61, 0x61, 0x41, 5, 40, 0x37, 0x41, 6, 0x1b, 0x58, 0x1c, 7, 0x10, 5, 0x12, 0x60, 
                0x51, 0x45, 0x35, 0x22, 0x4f, 0x54, 0x53, 0x2c, 7, 12, 0, 0x26, 0x5f, 0x10, 0x3d, 0x59, 
                0x4d, 0x2f, 14, 14, 40, 0x57, 12, 40, 15, 0x12, 0x36, 0x59, 0x48, 0x58, 0x3b, 0x43, 50, 
                0x2d, 0x5f, 10, 0x30, 0x19, 0x1d, 0x4a, 0x3f, 0x30, 0x2c, 6, 0x12, 0x43, 0x13, 0x5a, 0x34, 
                0x2c, 5, 0x55, 11, 0x48, 0x4f, 0x46, 0x29, 8, 0x55, 0x4d, 3, 0x20, 0x2e, 0x1c, 0x53, 
                0x16, 0x30, 0x3d, 0x5d, 0x13, 0x62, 60, 0x13, 0x1f, 0x55, 0x1d, 0x30, 0x59, 0x3b, 0x35, 0x63, 
                0x2e, 0x48, 0x1d, 0x31, 6, 0x3a, 0x41, 0x45, 6, 0x57, 9, 14, 0x3a, 90, 0x1b, 0x49, 
                0x43, 0x11, 8, 0x2b, 0x4e, 0x47, 0x20, 0x15, 0x61, 2, 0x19, 0x1b, 0x16, 0x51, 0x4a, 0x1c, 
                4, 0x3e, 0x4d, 0x52, 0x49, 0, 0x49, 0x53, 0x11, 0x1b, 0x4f, 0x25, 13, 0x4c, 0x1d, 90, 
                7, 0x24, 0x2f, 0x25, 0x2b, 4, 0x24, 0x56, 0x48, 0x3f, 0x2b, 0x15, 6, 10, 0x23, 13, 
                0x3d, 1, 0x62, 0x17, 0x43, 0x2d, 0x15, 0x4a, 0x2f, 0x16, 0x47, 0x24, 15, 0x43, 0x29, 0x4d, 
                0x43, 40, 0, 0x43, 0x18, 0, 8, 0x62, 0x1b, 0x62, 0x38, 0x30, 0x55, 0x51, 0x59, 0x2d, 
                0x1b, 0x62, 0x29, 0x4d, 0x4e, 0x18, 0x1a, 0x62, 3, 14, 0x19, 0x49, 0x54, 0x30, 0x1c, 0x37, 
                0x51, 9, 70, 0x11, 0x4e, 0x12, 0x36, 0x3e, 6, 50, 0x40, 0x5a, 30, 15, 0x4e, 60, 
                0x3f, 0x36, 0x38, 0x16, 0x12, 0x49, 0x13, 0x20, 0x36, 5, 0x12, 0x24, 0x2d, 0x57, 0x17, 0x2a, 
                0x2b, 0x5b, 0x3f, 50, 0x5f, 0x45, 9, 0x4e, 0x1d, 0x40, 0x16, 0x61, 0x5f, 0x5e, 0x36, 0x40, 
                0x1c, 0x22, 0x22, 0x58, 0x62, 14, 0x15, 0x26, 0x2d, 0x25, 0x57, 0x61, 0x33, 0x26, 0x3e, 0x5f, 
                0x53, 0x2d, 12, 0x48, 0x1c, 70, 0x17, 0x43, 4, 0x1c, 0x37, 20, 20, 0x60, 0x39, 0x2a, 
                0x5b, 0x51, 0x10, 0x34, 0x2c, 0x47, 0x63, 0x44, 0x37, 0x10, 0x20, 0x53, 0x1b, 3, 0x2c, 0x5d, 
                0x51, 0x45, 0x3a, 7, 0x54, 0x1b, 0x4c, 0x12, 0x18, 0x5f, 0x4e, 0x43, 0x21, 0x2d, 0x44, 0x26, 
                0x38, 0x40, 0x33, 10, 0x4f, 15, 0x2e, 60, 0x1f, 0x37, 0x2a, 0x44, 0x35, 0x1b, 0x52, 0x43, 
                0x44, 0x49, 9, 0x62, 0x2d, 0x48, 2, 0x57, 0x4f, 0x20, 0x54, 0x2f, 10, 0x24, 20, 10, 
                0x30, 9, 0x48, 0x23, 0x5e, 12, 0x5e, 0x4e, 0x1d, 14, 80, 0x4d, 0x1b, 5, 0x43, 0x49, 
                0x3f, 0x4e, 70, 0x60, 12, 40, 0x24, 80, 0x31, 0x17, 0x1d, 0x1a, 0x45, 1, 13, 0x27, 
                0x47, 0x21, 0x11, 70, 0x41, 0x13, 0x56, 11, 30, 0x10, 0x17, 0x15, 0x37, 4, 0x48, 30, 
                1, 0x16, 0x35, 0x18, 13, 40, 0x3f, 0x56, 0x25, 0x4f, 0x4b, 0x61, 0x1d, 0x13, 0, 30, 
                1, 0x16, 0x59, 11, 0x54, 0x37, 8, 40, 0x5b, 0x1a, 0x3d, 0x1c, 0, 0x5d, 0x1d, 0x3b, 
                0x36, 0x47, 0x4d, 0x4b, 0x18, 10, 0x41, 0x45, 15, 0x42, 90, 0x2f, 90, 0x30, 80, 40, 
                0x4a, 0x45, 14, 1, 0x4e, 0x24, 13, 6, 30, 0x4f, 4, 3, 0x1c, 0x57, 0x3b, 0x55, 
                0x5d, 0x19, 0x49, 0x4d, 13, 0x38, 0x25, 0x5c, 0x24, 0x1a, 0x53, 0x54, 0x2a, 4, 0x27, 0x54, 
                0x1a, 0, 0x3e, 0x2c, 0x61, 0x59, 40, 4, 0x15, 0x54, 80, 20, 9, 0x49, 0x4f, 0x3e, 
                15, 0x4c, 0x51, 0x3d, 0x39, 0x10, 0x24, 0x24, 0x1d, 3, 0x18, 0x60, 0x5b, 0x5e, 0x20, 0x41, 
                0x3b, 0x37, 50, 0x4f, 0x45, 0x45, 0x3d, 80, 0x15, 0x2b, 0x60, 0x44, 0x53, 0x1d, 0x42, 0x17, 
                0x26, 6, 0x52, 0x43, 0x19, 0x31, 0x61, 0x48, 0x53, 0x1b, 70, 90, 0x21, 0x59, 0x42, 9, 
                0x17, 0x2e, 0x45, 0x59, 0x2e, 8, 0x41, 2, 0x58, 80, 20, 0x1d, 0x3b, 0x53, 30, 0x5e, 
                50, 0x2b, 0x45, 0x51, 0x26, 0x42, 0x13, 0x38, 0x52, 0x54, 0x58, 0x41, 0x34, 0x3d, 5, 0x2b, 
                5, 0x58, 0x3d, 0x4d, 0x37, 0x4f, 0x1c, 8, 0x5e, 0x5d, 0, 0x5c, 0x1f, 0x4b, 0x4f, 0x27, 
                0x52, 0x2e, 20, 0x61, 0x4d, 13, 15, 0x18, 15, 5, 0x30, 0x35, 0x63, 14, 0x5f, 0x16, 
                0x36, 0x4a, 0x48, 0x34, 0x33, 0x55, 0x33, 1, 0x38, 0x44, 0x2a, 0x18, 5, 0x62, 0x51, 7, 
                40, 0x37, 0x2e, 0x63, 0x1c, 0x4f, 60, 80, 0, 0x31, 3, 0x27, 3, 0x1d, 0x54, 0x55, 
                0x11, 0x30, 0x37, 5, 0x33, 0x40, 0x13, 0x59, 0x34, 0x30, 0x44, 0x31, 0x2c, 0x41, 0x18, 0x24, 
                0x23, 0x62, 0x4a, 4, 0x24, 5, 0x52, 4, 50, 0x40, 0x1b, 0x2f, 90, 8, 0x2d, 0, 
                4, 0x34, 0x19, 0x4c, 0x1c, 0x43, 1, 0x12, 0x39, 0x4a, 0x51, 0x58, 0x60, 0x42, 40, 0x57, 
                0x4b, 5, 0x18, 4, 0x31, 0x38, 0x4d, 4, 0x21, 0x22, 1, 0x25, 0x40, 0x17, 0x3e, 0x30, 
                0x20, 0x22, 0x36, 0x5f, 0x37, 0x5d, 70, 0x2a, 10, 0x20, 0x13, 0, 0x57, 0x3a, 0x31, 0x3b, 
                0x3f, 0x30, 3, 0x18, 0x30, 0x3a, 0, 13, 1, 12, 0x62, 0x2f, 0x51, 0x34, 70, 0x4c, 
                0x19, 0x4b, 0x42, 0x3e, 80, 0x12, 0x25, 0x3b, 0x27, 0x40, 0x12, 0x56, 0x3b, 0x25, 0x61, 0x45, 
                0x13, 0x61, 0x48, 80, 0x36, 80, 6, 0x35, 12, 0x60, 0x35, 6, 13, 0x27, 0x18, 0x3a, 
                0x30, 1, 2, 0x2d, 0x31, 0x43, 90, 0x57, 11, 0x42, 0x27, 13, 15, 0x3e, 0x42, 0x1c, 
                0x12, 0x42, 0x23, 0x1a, 15, 0x61, 14, 0x12, 0x1f, 13, 0x2f, 0x5e, 0x1b, 0x19, 0x4e, 0x61, 
                0x52, 13, 0x54, 2, 0x1f, 0x58, 0x54, 0, 0x51, 6, 0x3d, 0x2f, 0x18, 0x44, 0x27, 0x45, 
                0x60, 30, 0x58, 10, 0x36, 0x55, 0x3e, 1, 0x59, 0x57, 9, 0x53, 0x62, 0x21, 0x13, 0x3d, 
                0x5c, 3, 0x44, 0x2a, 0x3b, 80, 0x4b, 0x1d, 0x30, 0x18, 0x58, 0x34, 0x45, 0x26, 0x24, 0x55, 
                0x1d, 0x5f, 0x3f, 0x44, 0x49, 0x52, 0x2e, 10, 0x1d, 2, 0x51, 90, 0x2a, 0x2c, 0x30, 0x2c, 
                0x48, 0x55, 0x16, 0x10, 0x11, 1, 0x1b, 0x53, 0x24, 0x13, 0x15, 0x5e, 0x3a, 0x5c, 0x43, 0x31, 
                0x61, 0x10, 0x59, 0x3f, 0x36, 0x2c, 0x56, 0x24, 60, 0x1f, 0x26, 0x2a, 0x56, 0x19, 70, 0x23, 
                0x47, 1, 4, 0x2c, 0x37, 0x23, 0x2d, 0x45, 0x2e, 0x40, 0x4b, 0x16, 0x3e, 0x12, 0x10, 0x15, 
                4, 0x10, 0x3a, 0x41, 0x49, 30, 0x2c, 0x34, 0x63, 0x58, 1, 0x29, 0x52, 0x17, 0x37, 0x49, 
                14, 0x20, 15, 0x31, 2, 0x34, 10, 0x38, 0x20, 0x5d, 4, 5, 0x49, 0x3e, 5, 0x38, 
                0x5b, 14, 0x1c, 0x17, 0x10, 0x58, 0x53, 0x4f, 0x26, 0x30, 0x40, 0x13, 0x2b, 0x56, 0x4b, 0x45, 
                0x39, 0x41, 0x23, 0x55, 4, 0x1f, 0x5d
             };
            // Range size, inclusive of both ends: min 1, max 6 gives 6.
            int num2 = (max - min) + 1;
            if (num2 < 0)
            {
                num = m_RandNum % -num2;
                num += min;
            }
            else
            {
                // With state 10, min 1 and max 6: 10 % 6 = 4, so the result is 5.
                num = m_RandNum % num2;
                num += min;
            }
            // The next state mixes the old state, the result and both bounds. Continuing the
            // example: (10 + 1) * 37 = 407, then 407 + 5 + 8 * 6 + 12 * 1 = 472, before the table
            // additions.
            m_RandNum++;
            m_RandNum *= 0x25;
            m_RandNum += (num + ((min + 7) * max)) + ((max + 13) * min);
            // Sign flips after each mixing step keep the state non-negative, so the modulo results
            // used as table indexes below stay in range.
            if (m_RandNum < 0)
            {
                m_RandNum = -m_RandNum;
            }
            // Adds the table entry at state % 1000, then below adds 17 times the entry at the new
            // state % 999.
            m_RandNum += numArray[m_RandNum % 0x3e8];
            if (m_RandNum < 0)
            {
                m_RandNum = -m_RandNum;
            }
            m_RandNum += numArray[m_RandNum % 0x3e7] * 0x11;
            if (m_RandNum < 0)
            {
                m_RandNum = -m_RandNum;
            }
            return num;
        }

        /// <summary>
        /// Builds a random ordering of every integer from min to max, each appearing exactly once.
        /// It uses GetRand, so it advances the shared generator state once per element.
        /// </summary>
        public static int[] GetRandTbl(int min, int max)
        {
            // Equal bounds give one element, and max one below min gives an empty array.
            int num = max - min;
            int num2 = num + 1;
            int[] numArray = new int[num2];
            for (int i = 0; i < num2; i++)
            {
                // A value of -1 marks a slot not yet filled; the placed values 0..num are never
                // negative.
                numArray[i] = -1;
            }
            // Each value j goes into a randomly chosen free slot. When j is placed, num - j + 1
            // slots remain free, so num5 is drawn from 0..num - j.
            for (int j = 0; j < num2; j++)
            {
                int num5 = GetRand(0, num - j);
                int num6 = 0;
                // Walks the slots counting only free ones, and stops at the num5-th free slot.
                // With three slots where slot 0 is taken and num5 is 1, j lands in slot 2.
                for (int m = 0; m < num2; m++)
                {
                    if (numArray[m] < 0)
                    {
                        if (num5 == num6)
                        {
                            numArray[m] = j;
                            break;
                        }
                        num6++;
                    }
                }
            }
            // Shifts the permutation of 0..num up to min..max: min 3 and max 5 can give {4, 3, 5}.
            for (int k = 0; k < num2; k++)
            {
                numArray[k] += min;
            }
            return numArray;
        }
    }
}

namespace nsBattle2
{
    using UnityEngine;

    /// <summary>
    /// Decides, after a won battle, whether the server offers a chance battle or a boss battle, and
    /// stores the answer in Battle2SettingMain.
    /// </summary>
    public class Battle2NetBattleMain
    {
        /// <summary>
        /// Shared request channel: the start step queues a request on it, and the send step polls
        /// it for the reply.
        /// </summary>
        private DbAccess m_DbAccess;
        /// <summary>
        /// These three values are in milliseconds, because the countdowns subtract GetSecFrameRate.
        /// The wait and start steps use literals equal to them.
        /// </summary>
        public const int ACCESS_CHK_START = 0x3e8;
        public const int ACCESS_CHK_INTERVAL = 0xbb8;
        public const int TIMEOUT_SEC = 0xbb8;
        private Battle2PlayMain m_PlayMain;
        private DbDataEntry1EnemyData[] m_EnemyData;
        private eChanceStep m_ChanceStep;
        private nsCommon.eBattleType m_BattleType;
        /// <summary>
        /// Millisecond countdown before the request is sent: 1000 before the first access, 3000
        /// after that.
        /// </summary>
        private int m_NextAccessRestSec;
        /// <summary>
        /// Millisecond countdown for the reply, armed with 3000 when the request is queued.
        /// </summary>
        private int m_TimeOutRestSec;
        /// <summary>
        /// Number of requests queued since the last init step; reset to 0 by the init step.
        /// </summary>
        private int m_NextAccessTimes;
        /// <summary>
        /// Calls made in the current step; reset whenever the step changes.
        /// </summary>
        private int m_CntChanceStep;
        /// <summary>
        /// Set true only when the win, tutorial or arena condition skips the server query.
        /// </summary>
        private bool m_ChanceChkEndFlg;

        /// <summary>
        /// Starts in the init step with all counters at zero.
        /// </summary>
        public Battle2NetBattleMain(Battle2PlayMain play_main, DbAccess db)
        {
            this.m_PlayMain = play_main;
            this.m_DbAccess = db;
            this.m_NextAccessRestSec = 0;
            this.m_TimeOutRestSec = 0;
            this.m_NextAccessTimes = 0;
            this.m_ChanceChkEndFlg = false;
            this.Battle2NetBattleMainSetChanceStep(eChanceStep.eINIT);
        }

        /// <summary>
        /// Called every frame. It records the battle type, then acts only while the play step is
        /// one of the three result steps.
        /// </summary>
        public void Battle2NetBattleMainContMain(nsCommon.eBattleType tp1)
        {
            this.m_BattleType = tp1;
            switch (this.m_PlayMain.Battle2PlayMainGetPlayStep())
            {
                case eBattle2PlayStep.eDIR_RESULT1:
                case eBattle2PlayStep.eDIR_RESULT2:
                case eBattle2PlayStep.eDIR_RESULT3:
                    this.Battle2NetBattleMainContResultMain();
                    break;
            }
        }

        /// <summary>
        /// Does nothing; no per-battle state is reset here.
        /// </summary>
        public void Battle2NetBattleMainInitAll()
        {
        }

        public bool Battle2NetBattleMainGetChanceChkEndFlg()
        {
            return this.m_ChanceChkEndFlg;
        }

        /// <summary>
        /// Runs one step of the check per frame.
        /// </summary>
        private void Battle2NetBattleMainContResultMain()
        {
            // A loss, the first tutorial battle or an arena battle skips the server query. The
            // check is marked done and no request is sent. Because this condition is tested every
            // frame, such battles never enter the step machine.
            if ((Battle2SettingMain.Battle2SettingMainGetWinTeamNo() != Battle2SettingMain.Battle2SettingMainGetMyTeamNo()) || ((nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eBATTLE1) || Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg()))
            {
                Battle2SettingMain.Battle2SettingMainSetChanceBattleChkFlg(true);
                this.m_ChanceChkEndFlg = true;
            }
            else
            {
                // There is no case for eFINISH. After the send step completes, later frames only
                // increment this counter.
                this.m_CntChanceStep++;
                switch (this.m_ChanceStep)
                {
                    case eChanceStep.eINIT:
                        this.Battle2NetBattleMainContChanceStepInit();
                        break;

                    case eChanceStep.eWAIT:
                        this.Battle2NetBattleMainContChanceStepWait();
                        break;

                    case eChanceStep.eSTART:
                        this.Battle2NetBattleMainContChanceStepStart();
                        break;

                    case eChanceStep.eSEND:
                        // A chance battle reads the big-boss reply format. Any other type reads
                        // the chance-battle reply, matching the request sent in the start step.
                        if (this.m_BattleType != nsCommon.eBattleType.CHANCE)
                        {
                            this.Battle2NetBattleMainContChanceStepSend();
                        }
                        else
                        {
                            this.Battle2NetBattleMainContBigBossStepSend();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Jumps to a given step and restarts its frame count.
        /// </summary>
        private void Battle2NetBattleMainSetChanceStep(eChanceStep step)
        {
            this.m_ChanceStep = step;
            this.m_CntChanceStep = 0;
        }

        /// <summary>
        /// Moves to the next step in the enum's declaration order, so reordering eChanceStep
        /// changes the flow.
        /// </summary>
        private void Battle2NetBattleMainAddChanceStep()
        {
            this.m_ChanceStep++;
            this.m_CntChanceStep = 0;
        }

        /// <summary>
        /// Clears the timers and the access count so the wait step starts its first, shorter delay.
        /// </summary>
        private void Battle2NetBattleMainContChanceStepInit()
        {
            this.m_NextAccessRestSec = 0;
            this.m_TimeOutRestSec = 0;
            this.m_NextAccessTimes = 0;
            this.Battle2NetBattleMainAddChanceStep();
        }

        /// <summary>
        /// The first call finds the countdown at 0 and arms it with 1000 ms. At 16 ms per frame, it
        /// reaches 0 or below after 63 frames and moves to the start step.
        /// </summary>
        private void Battle2NetBattleMainContChanceStepWait()
        {
            if (this.m_NextAccessRestSec <= 0)
            {
                if (this.m_NextAccessTimes == 0)
                {
                    this.m_NextAccessRestSec = 0x3e8;
                }
                else
                {
                    this.m_NextAccessRestSec = 0xbb8;
                }
            }
            this.m_NextAccessRestSec -= Battle2Sub.GetSecFrameRate();
            if (this.m_NextAccessRestSec <= 0)
            {
                this.Battle2NetBattleMainAddChanceStep();
            }
        }

        /// <summary>
        /// Builds the form with user id, the battle-specific id and session id. It queues the
        /// request, arms the 3000 ms reply timeout and advances to the send step.
        /// </summary>
        private void Battle2NetBattleMainContChanceStepStart()
        {
            WWWForm form = new WWWForm();
            string[] textArray1 = new string[] { "userId", "battleId", "sessionID", "chanceBattleId" };
            form.AddField(textArray1[0], nsCommon.ComUser.ComUserGetUserId());
            // A chance battle sends its chance-battle id and asks the boss-rise endpoint. Any
            // other type sends the ordinary battle id and asks the chance-rise endpoint.
            if (this.m_BattleType == nsCommon.eBattleType.CHANCE)
            {
                form.AddField(textArray1[3], Battle2SettingMain.Battle2SettingMainGetChanceBattleId().ToString());
            }
            else
            {
                form.AddField(textArray1[1], Battle2SettingMain.Battle2SettingMainGetBattleId().ToString());
            }
            form.AddField(textArray1[2], nsCommon.ComUser.ComUserGetSessionId());
            if (this.m_BattleType == nsCommon.eBattleType.CHANCE)
            {
                this.m_DbAccess.DbAccessSetStart(HttpAdrData.GetComNetUrl() + "gallia_bt/battle/getHugeBossBattleRise", form);
            }
            else
            {
                this.m_DbAccess.DbAccessSetStart(HttpAdrData.GetComNetUrl() + "gallia_bt/battle/getChanceBattleRise", form);
            }
            this.m_NextAccessTimes++;
            this.m_TimeOutRestSec = 0xbb8;
            this.Battle2NetBattleMainAddChanceStep();
        }

        /// <summary>
        /// Polls each frame for the chance-battle reply. A reply, a server error result, a timeout
        /// or the global access error flag all end the step, so the check cannot stall.
        /// </summary>
        private void Battle2NetBattleMainContChanceStepSend()
        {
            DbDataChance1Receive receive = new DbDataChance1Receive();
            this.m_TimeOutRestSec -= Battle2Sub.GetSecFrameRate();
            if (this.m_DbAccess.DbAccessGetResData<DbDataChance1Receive>(ref receive))
            {
                // Only a result of 0 is trusted; any other result is recorded as "no chance
                // battle".
                if (receive.result == 0)
                {
                    this.Battle2NetBattleMainSetChanceData(receive);
                    this.Battle2NetBattleMainAddChanceStep();
                }
                else
                {
                    receive.chance = 0;
                    this.Battle2NetBattleMainSetChanceData(receive);
                    this.Battle2NetBattleMainAddChanceStep();
                }
            }
            else if ((this.m_TimeOutRestSec <= 0) || nsCommon.Common.GetServerAccessErrorFlg())
            {
                receive.chance = 0;
                this.Battle2NetBattleMainSetChanceData(receive);
                this.Battle2NetBattleMainAddChanceStep();
            }
        }

        /// <summary>
        /// Marks the check done and clears any pending boss battle. It sets a new chance battle
        /// with the server's id when chance is non-zero, or clears it with id -1.
        /// </summary>
        private void Battle2NetBattleMainSetChanceData(DbDataChance1Receive dt1)
        {
            Battle2SettingMain.Battle2SettingMainSetChanceBattleChkFlg(true);
            Battle2SettingMain.Battle2SettingMainSetBossBattleNew(false, -1L);
            if (dt1.chance == 0)
            {
                nsCommon.Common.DebugLog("チャンスバトルなし");
                Battle2SettingMain.Battle2SettingMainSetChanceBattleNew(false, -1L);
            }
            else
            {
                nsCommon.Common.DebugLog("チャンスバトル発生!!!!!");
                Battle2SettingMain.Battle2SettingMainSetChanceBattleNew(true, dt1.chanceBattleId);
            }
        }

        /// <summary>
        /// Same polling and fallback rules as the chance-battle send step, but it reads the boss
        /// reply. Failure is recorded as rise type 0.
        /// </summary>
        private void Battle2NetBattleMainContBigBossStepSend()
        {
            DbDataBigBoss1Receive receive = new DbDataBigBoss1Receive();
            this.m_TimeOutRestSec -= Battle2Sub.GetSecFrameRate();
            if (this.m_DbAccess.DbAccessGetResData<DbDataBigBoss1Receive>(ref receive))
            {
                if (receive.result == 0)
                {
                    this.Battle2NetBattleMainSetBigBossData(receive);
                    this.Battle2NetBattleMainAddChanceStep();
                }
                else
                {
                    receive.riseBossBattleInfo.riseBattleType = 0;
                    this.Battle2NetBattleMainSetBigBossData(receive);
                    this.Battle2NetBattleMainAddChanceStep();
                }
            }
            else if ((this.m_TimeOutRestSec <= 0) || nsCommon.Common.GetServerAccessErrorFlg())
            {
                receive.riseBossBattleInfo.riseBattleType = 0;
                this.Battle2NetBattleMainSetBigBossData(receive);
                this.Battle2NetBattleMainAddChanceStep();
            }
        }

        /// <summary>
        /// Clears any pending chance battle first, then maps the rise type to a result. Type 0
        /// means none, and 2 means a boss battle with bossBattleId. Any other value starts a chance
        /// battle that also uses bossBattleId.
        /// </summary>
        private void Battle2NetBattleMainSetBigBossData(DbDataBigBoss1Receive dt1)
        {
            Battle2SettingMain.Battle2SettingMainSetChanceBattleChkFlg(true);
            Battle2SettingMain.Battle2SettingMainSetChanceBattleNew(false, -1L);
            if (dt1.riseBossBattleInfo.riseBattleType == 0)
            {
                nsCommon.Common.DebugLog("チャンスバトルなし");
                Battle2SettingMain.Battle2SettingMainSetBossBattleNew(false, -1L);
            }
            else if (dt1.riseBossBattleInfo.riseBattleType == 2)
            {
                nsCommon.Common.DebugLog("巨大ボスバトル発生!!!!! id:" + dt1.riseBossBattleInfo.bossBattleId);
                Battle2SettingMain.Battle2SettingMainSetBossBattleNew(true, (long) dt1.riseBossBattleInfo.bossBattleId);
            }
            else
            {
                nsCommon.Common.DebugLog("連続チャンスバトル発生!!!!! id:" + dt1.riseBossBattleInfo.bossBattleId);
                Battle2SettingMain.Battle2SettingMainSetChanceBattleNew(true, (long) dt1.riseBossBattleInfo.bossBattleId);
            }
        }

        /// <summary>
        /// Step order used by the ++ in Battle2NetBattleMainAddChanceStep: init, wait, start, send,
        /// then eFINISH as the resting step. eNUM only counts the steps.
        /// </summary>
        private enum eChanceStep
        {
            eINIT,
            eWAIT,
            eSTART,
            eSEND,
            eFINISH,
            eNUM
        }
    }
}
