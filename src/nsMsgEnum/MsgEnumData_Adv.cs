/*
 * Declares a flat enum of message identifiers inside a static class, with implicit values that
 * depend only on declaration order.
 */
using UnityEngine;

namespace nsMsgEnum
{
    public static class MsgEnumData_Adv
    {
        public enum eMsgNum
        {
            /// <summary>
            /// Value 0; each later member is one higher, so inserting or reordering entries shifts
            /// every later value.
            /// </summary>
            COM_ARG,

            ACT_001_001,
            ACT_001_002,
            ACT_001_003,
            ACT_001_004,
            ACT_001_005,
            ACT_001_006,
            ACT_001_007,
            ACT_001_008,
            ACT_001_009,

            ACT_002_001,
            ACT_002_002,
            ACT_002_003,
            ACT_002_004,
            ACT_002_005,
            ACT_002_006,
            ACT_002_007,
            ACT_002_008,
            ACT_002_009,

            ACT_003_001,
            ACT_003_002,
            ACT_003_003,
            ACT_003_004,
            ACT_003_005,
            ACT_003_006,
            ACT_003_007,
            ACT_003_008,
            ACT_003_009,
            ACT_003_010,
            ACT_003_011,

            ACT_004_001,
            ACT_004_002,
            ACT_004_003,
            ACT_004_004,
            ACT_004_005,
            ACT_004_006,
            ACT_004_007,
            ACT_004_008,
            ACT_004_009,
            ACT_004_010,

            /// <summary>
            /// Equals 40, the count of members above it, and stays a count only while it remains
            /// last.
            /// </summary>
            ACT_MAX
        };
    }
}
