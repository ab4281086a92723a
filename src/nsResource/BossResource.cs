/*
 * Maps each eType value, by its position, to the UnityResourceBase at the same index of resources,
 * which Data returns. BS01 takes 0–3 and BS02 takes 4–7, in the order F, L, R, MAIN_CANNON, and
 * the strings' _body_0 to _body_3 suffixes follow that order.
 */
using UnityEngine;

namespace nsResource
{
	/// <summary>
	/// ボス用Unityリソース
	/// </summary>
	public class BossResource : UnityResourceBase
	{
		/// <summary>リソース種別</summary>
		/// <remarks>IDではなくリストのインデックスです</remarks>
		public enum eType{
			BS01_GUN_F,
			BS01_GUN_L,
			BS01_GUN_R,
			BS01_MAIN_CANNON,
	
			BS02_GUN_F,
			BS02_GUN_L,
			BS02_GUN_R,
			BS02_MAIN_CANNON,
			
			TYPE_NUM	/// 総数
		}
		
		/// <summary>リソースリスト</summary>
		public readonly UnityResourceBase[] resources = {
			new UnityResourceBase ( 0, "BS01_body_0" ),
			new UnityResourceBase ( 1, "BS01_body_1" ),
			new UnityResourceBase ( 2, "BS01_body_2" ),
			new UnityResourceBase ( 3, "BS01_body_3" ),

			new UnityResourceBase ( 4, "BS02_body_0" ),
			new UnityResourceBase ( 5, "BS02_body_1" ),
			new UnityResourceBase ( 6, "BS02_body_2" ),
			new UnityResourceBase ( 7, "BS02_body_3" )
		};
		
		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		override public UnityResourceBase Data( short id ) {
			// The id is used directly as the index, so only 0–7 are valid; any other id, negative
			// ones included, throws IndexOutOfRangeException.
			return resources[id];
		}
	}
}
