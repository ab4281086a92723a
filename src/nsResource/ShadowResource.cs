/*
 * Maps forty-eight eType values, by position, to shadow entries that Data returns. Index 0 is the
 * infantry shadow, and the rest are tank shadows in blocks: CA01–CA19, MG01–MG07, BS01–BS07,
 * CB10–CB19, CA20, then BS08–BS10. Because CA20 and BS08–BS10 sit after the CB block, no single
 * numbering links names to indices, so the index for a name has to be read from the enum order.
 */
using UnityEngine;

namespace nsResource
{
	/// <summary>
	/// 影用Unityリソース
	/// </summary>
	public class ShadowResource : UnityResourceBase
	{
		/// <summary>リソース種別</summary>
		/// <remarks>IDではなくリストのインデックスです</remarks>
		public enum eType{
			/// <summary>
			/// SHADOW_ARMY is 0 and is the only entry using ch_shadow_01.
			/// </summary>
			SHADOW_ARMY,					/// 通常
			/// <summary>
			/// For CA01–CA19 the index equals the number in the name; for example, SHADOW_TANK_CA07
			/// is 7 and maps to tank_shadow_ca07.
			/// </summary>
			SHADOW_TANK_CA01,				/// 戦車小
			SHADOW_TANK_CA02,				/// 戦車中序盤
			SHADOW_TANK_CA03,				/// 戦車中終盤
			SHADOW_TANK_CA04,				/// 戦車大序盤
			SHADOW_TANK_CA05,				/// 戦車大終盤
			SHADOW_TANK_CA06,				/// 戦車小
			SHADOW_TANK_CA07,				/// 戦車中序盤
			SHADOW_TANK_CA08,				/// 戦車中終盤
			SHADOW_TANK_CA09,				/// 戦車大序盤
			SHADOW_TANK_CA10,				/// 戦車大終盤
			SHADOW_TANK_CA11,				/// 戦車大終盤
			SHADOW_TANK_CA12,				/// 戦車大終盤
			SHADOW_TANK_CA13,				/// 戦車大終盤
			SHADOW_TANK_CA14,				/// 戦車大終盤
			SHADOW_TANK_CA15,				/// 戦車大終盤
			SHADOW_TANK_CA16,				/// 戦車中序盤
			SHADOW_TANK_CA17,				/// 戦車中終盤
			SHADOW_TANK_CA18,				/// 戦車中終盤
			SHADOW_TANK_CA19,				/// 戦車大終盤
			

			/// <summary>
			/// MG01–MG07 occupy 20–26, so MGn is at index n + 19.
			/// </summary>
			SHADOW_TANK_MG01,				/// 対戦車
			SHADOW_TANK_MG02,				/// 対戦車
			SHADOW_TANK_MG03,				/// 対戦車
			SHADOW_TANK_MG04,				/// 対戦車
			SHADOW_TANK_MG05,				/// 対戦車
			SHADOW_TANK_MG06,				/// 対戦車
			SHADOW_TANK_MG07,				/// 対戦車

			/// <summary>
			/// BS01–BS07 occupy 27–33, with BSn at n + 26. BS01, BS02 and BS03 all map to
			/// tank_shadow_Bs01, while BS04–BS07 each have their own string.
			/// </summary>
			SHADOW_TANK_BS01,				/// ボス戦車
			SHADOW_TANK_BS02,				/// ボス戦車
			SHADOW_TANK_BS03,				/// ボス戦車
			SHADOW_TANK_BS04,				/// ボス戦車
			SHADOW_TANK_BS05,				/// ボス戦車
			SHADOW_TANK_BS06,				/// ボス戦車
			SHADOW_TANK_BS07,				/// ボス戦車

			/// <summary>
			/// CB10–CB19 occupy 34–43, with CBn at n + 24. Each one reuses the string of the CA
			/// with the same number, so SHADOW_TANK_CB12 (36) yields tank_shadow_ca12, just as
			/// SHADOW_TANK_CA12 (12) does.
			/// </summary>
			SHADOW_TANK_CB10,				/// 戦車大序盤
			SHADOW_TANK_CB11,				/// 戦車大序盤
			SHADOW_TANK_CB12,				/// 戦車中終盤
			SHADOW_TANK_CB13,				/// 戦車中終盤
			SHADOW_TANK_CB14,				/// 戦車大終盤
			SHADOW_TANK_CB15,				/// 戦車大終盤
			SHADOW_TANK_CB16,				/// 戦車中序盤
			SHADOW_TANK_CB17,				/// 戦車中序盤
			SHADOW_TANK_CB18,				/// 戦車大終盤
			SHADOW_TANK_CB19,				/// 戦車大終盤

			/// <summary>
			/// CA20 is 44, not 20, since 20 already belongs to MG01. Its string, tank_shadow_ca20,
			/// appears only here.
			/// </summary>
			SHADOW_TANK_CA20,				/// 戦車大終盤
			
			/// <summary>
			/// BS08–BS10 follow at 45–47, with BSn at n + 37 rather than the n + 26 of BS01–BS07.
			/// </summary>
			SHADOW_TANK_BS08,				/// ボス戦車
			SHADOW_TANK_BS09,				/// ボス戦車
			SHADOW_TANK_BS10,				/// ボス戦車
			
			/// <summary>
			/// TYPE_NUM is 48, equal to resources.Length. New values go before it and at the same
			/// position in the array.
			/// </summary>
			TYPE_NUM	/// 総数
		}
		
		/// <summary>リソースリスト</summary>
		public readonly UnityResourceBase[] resources = {
			new UnityResourceBase ( 0, "ch_shadow_01" ),
			
			new UnityResourceBase ( 1, "tank_shadow_ca01" ),
			new UnityResourceBase ( 2, "tank_shadow_ca02" ),
			new UnityResourceBase ( 3, "tank_shadow_ca03" ),
			new UnityResourceBase ( 4, "tank_shadow_ca04" ),
			new UnityResourceBase ( 5, "tank_shadow_ca05" ),
			new UnityResourceBase ( 6, "tank_shadow_ca06" ),
			new UnityResourceBase ( 7, "tank_shadow_ca07" ),
			new UnityResourceBase ( 8, "tank_shadow_ca08" ),
			new UnityResourceBase ( 9, "tank_shadow_ca09" ),
			new UnityResourceBase ( 10, "tank_shadow_ca10" ),
			new UnityResourceBase ( 11, "tank_shadow_ca11" ),
			new UnityResourceBase ( 12, "tank_shadow_ca12" ),
			new UnityResourceBase ( 13, "tank_shadow_ca13" ),
			new UnityResourceBase ( 14, "tank_shadow_ca14" ),
			new UnityResourceBase ( 15, "tank_shadow_ca15" ),
			new UnityResourceBase ( 16, "tank_shadow_ca16" ),
			new UnityResourceBase ( 17, "tank_shadow_ca17" ),
			new UnityResourceBase ( 18, "tank_shadow_ca18" ),
			new UnityResourceBase ( 19, "tank_shadow_ca19" ),

			new UnityResourceBase ( 20, "tank_shadow_Mg01" ),
			new UnityResourceBase ( 21, "tank_shadow_Mg02" ),
			new UnityResourceBase ( 22, "tank_shadow_Mg03" ),
			new UnityResourceBase ( 23, "tank_shadow_Mg04" ),
			new UnityResourceBase ( 24, "tank_shadow_Mg05" ),
			new UnityResourceBase ( 25, "tank_shadow_Mg06" ),
			new UnityResourceBase ( 26, "tank_shadow_Mg07" ),
			
			new UnityResourceBase ( 27, "tank_shadow_Bs01" ),
			new UnityResourceBase ( 28, "tank_shadow_Bs01" ),
			new UnityResourceBase ( 29, "tank_shadow_Bs01" ),
			new UnityResourceBase ( 30, "tank_shadow_Bs04" ),
			new UnityResourceBase ( 31, "tank_shadow_Bs05" ),
			new UnityResourceBase ( 32, "tank_shadow_Bs06" ),
			new UnityResourceBase ( 33, "tank_shadow_Bs07" ),

			new UnityResourceBase ( 34, "tank_shadow_ca10" ), //(10 → コピー)
			new UnityResourceBase ( 35, "tank_shadow_ca11" ), //(11 → コピー)
			new UnityResourceBase ( 36, "tank_shadow_ca12" ), //(12 → コピー)
			new UnityResourceBase ( 37, "tank_shadow_ca13" ), //(13 → コピー)
			new UnityResourceBase ( 38, "tank_shadow_ca14" ), //(14 → コピー)
			new UnityResourceBase ( 39, "tank_shadow_ca15" ), //(15 → コピー)
			new UnityResourceBase ( 40, "tank_shadow_ca16" ), //(16 → コピー)
			new UnityResourceBase ( 41, "tank_shadow_ca17" ), //(17 → コピー)
			new UnityResourceBase ( 42, "tank_shadow_ca18" ), //(18 → コピー)
			new UnityResourceBase ( 43, "tank_shadow_ca19" ), //(19 → コピー)

			new UnityResourceBase ( 44, "tank_shadow_ca20" ), //CA20用
			
			new UnityResourceBase ( 45, "tank_shadow_Bs08" ),
			new UnityResourceBase ( 46, "tank_shadow_Bs09" ),
			new UnityResourceBase ( 47, "tank_shadow_Bs10" )
		};
		
		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		override public UnityResourceBase Data( short id ) {
			// Ids outside 0–47 throw IndexOutOfRangeException; the int-backed eType needs an
			// explicit cast to short.
			return resources[id];
		}
	}
}
