/*
 * Maps twelve eType values, in order, to entries whose strings are bare names with no folder part.
 * Data returns the one at the given index.
 */
using UnityEngine;

namespace nsResource
{
    public class DivisionResource : UnityResourceBase
    {
        public enum eType : short
        {
            /// <summary>
            /// PREV_MENU at 0 uses preDivisionMenuPreview. The other eleven strings repeat their
            /// enum name in camel case after preDivision.
            /// </summary>
            PREV_MENU,

            RANKING,

            MAIN_MENU,

            MEMBER_LIST,

            HISTORY,

            THREAD_LIST,

            THREAD_MAIN,

            CREATE_THREAD,

            JOIN_APPLYING,

            JOIN_PERMIT,

            NOMINATE,
            CHEER_LIST,

            /// <summary>
            /// The trailing comma is legal C#, and TYPE_NUM still comes out as 12, the array's
            /// length.
            /// </summary>
            TYPE_NUM, /// 総数
        }
        public readonly UnityResourceBase[] resources = {
			new UnityResourceBase(0, "preDivisionMenuPreview"),
			new UnityResourceBase(1, "preDivisionRanking"),
			new UnityResourceBase(2, "preDivisionMainMenu"),
			new UnityResourceBase(3, "preDivisionMemberList"),
            new UnityResourceBase(4, "preDivisionHistory"),
            new UnityResourceBase(5, "preDivisionThreadList"),
			new UnityResourceBase(6, "preDivisionThreadMain"),
			new UnityResourceBase(7, "preDivisionCreateThread"),
			new UnityResourceBase(8, "preDivisionJoinApplying"),
			new UnityResourceBase(9, "preDivisionJoinPermit"),
			new UnityResourceBase(10, "preDivisionNominate"),
            new UnityResourceBase(11, "preDivisionCheerList"),
		};

		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		override public UnityResourceBase Data(short id)
		{
			// Valid ids are 0–11. For example, (short)eType.CHEER_LIST is 11 and returns the
			// preDivisionCheerList entry, while 12 throws IndexOutOfRangeException.
			return resources[id];
		}
	}
}
