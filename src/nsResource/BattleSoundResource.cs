using UnityEngine;

namespace nsResource
{
	/// <summary>
	/// サウンドリソース
	/// </summary>
	public class BattleSoundResource : UnityResourceBase
	{
		/// <summary>リソース種別</summary>
		/// <remarks>IDではなくリストのインデックスです</remarks>
		public enum eType
		{
			/// <summary>
			/// Each value indexes one sound set; the asset name "soundset_efect" is spelled as
			/// shown and must match the asset.
			/// </summary>
			UNIT,			/// ボイス
			EFFECT,			/// 効果音
			WEAPON,			/// 武器
			
			TYPE_NUM	/// 総数
		}
		
		/// <summary>リソースリスト</summary>
		public readonly UnityResourceBase[] resources = {
			new UnityResourceBase( 0, "soundset_unit" ),
			new UnityResourceBase( 1, "soundset_efect" ),
			new UnityResourceBase( 2, "soundset_weapon" )
		};
		
		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		public override UnityResourceBase Data( short id )
		{
			// Valid ids are 0 to 2.
			return resources[id];
		}
	}
}
