/*
 * Lists four entries whose indices 0–3 line up with SCRIPT_OBJ1 to SCRIPT_OBJ4, and Data fetches
 * one by that index.
 */
using UnityEngine;

namespace nsResource
{
	public class DeckManagerResource : UnityResourceBase
	{
		public enum eType : short
		{
			SCRIPT_OBJ1,

			SCRIPT_OBJ2,

			SCRIPT_OBJ3,

			SCRIPT_OBJ4,

			TYPE_NUM	/// 総数
		}
		public readonly UnityResourceBase[] resources = {
			new UnityResourceBase ( 0, "ScriptObject/DeckManager/preDeckManagerSort" ),
			new UnityResourceBase ( 1, "ScriptObject/DeckManager/preDeckManagerListHeader" ),
			new UnityResourceBase ( 2, "ScriptObject/DeckManager/preDeckManagerAutoDialog" ),
			new UnityResourceBase ( 3, "ScriptObject/DeckManager/preDeckManagerAssistDialog" )
		};
		
		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		override public UnityResourceBase Data( short id )
		{
			// Ids outside 0–3 throw IndexOutOfRangeException; eType is short-backed, so
			// (short)eType.SCRIPT_OBJ4 gives exactly 3.
			return resources[id];
		}
	}
}
