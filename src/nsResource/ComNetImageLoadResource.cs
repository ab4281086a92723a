/*
 * Keeps a single-entry table whose only slot, SCRIPT_OBJ at 0, is what Data returns; any other id
 * throws IndexOutOfRangeException.
 */
using UnityEngine;

namespace nsResource
{
	public class ComNetImageLoadResource : UnityResourceBase
	{
		public enum eType : short
		{
			SCRIPT_OBJ,

			TYPE_NUM	/// 総数
		}
		
		public readonly UnityResourceBase[] resources = {
			new UnityResourceBase ( 0, "ScriptObject/Common/preComNetImageLoad" ) };
		
		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		override public UnityResourceBase Data( short id )
		{
			return resources[id];
		}
	}
}
