/*
 * Holds a single entry at index 0, which Data returns for id 0; every other id throws
 * IndexOutOfRangeException.
 */
using UnityEngine;

namespace nsResource
{
	public class BundleLoadingResource : UnityResourceBase
	{
		public enum eType : short
		{
			SCRIPT_MAIN,

			TYPE_NUM	/// 総数
		}
		
		public readonly UnityResourceBase[] resources = {
			new UnityResourceBase ( 0, "ScriptObject/BundleLoading/preBundleLoading" ) };
		
		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		override public UnityResourceBase Data( short id )
		{
			return resources[id];
		}
	}
}
