/*
 * Maps twenty-four eType values, by position, to effect entries and returns one through Data. The
 * first six cover explosions and movement and the rest weapons, except EXPLOSION_TANK_L, which
 * sits at 21 among the weapon entries rather than beside the other explosions.
 */
namespace nsResource
{
	/// <summary>
	/// ローカライズエフェクト用Unityリソース
	/// </summary>
	public class LocalizeEffectResource : UnityResourceBase
	{
		/// <summary>リソース種別</summary>
		/// <remarks>IDではなくリストのインデックスです</remarks>
		public enum eType{
			EXPLOSION_SMALL,			/// 爆発小
			EXPLOSION_LARGE,			/// 爆発大
			EXPLOSION_TANK,				/// 戦車爆発
			RUN_ARMY_ZA,				/// 座標移動歩兵
			RUN_TANK_KYURA,				/// 座標移動戦車
			RUN_TANK_BURORO,			/// 座標移動戦車
			/// <summary>
			/// Strings 6–13 use the two-letter codes Ba, Sp, Su, As, Ds, Hs, Gs and At, which also
			/// prefix WeaponResource's folders in the same order as its first eight families.
			/// </summary>
			WEAPON_RIFLE,				/// 銃
			WEAPON_SP_RIFLE,			/// 特殊銃
			WEAPON_PISTOL,				/// 拳銃
			WEAPON_SMG,					/// 特殊銃
			WEAPON_MACHINE_GUN,			/// 機関銃
			WEAPON_SWORD,				/// 剣
			WEAPON_WRENCH,				/// スパナ
			WEAPON_LANCE,				/// 槍
			WEAPON_V_LANCE,				/// V槍
			WEAPON_TANK_CANNON,			/// 戦車砲
			WEAPON_TANK_GUN,			/// 戦車機関砲
			/// <summary>
			/// WEAPON_MUS at 17 uses efwp_Pfsp, matching the Pf folder in WeaponResource, and comes
			/// after the two tank entries at 15 and 16.
			/// </summary>
			WEAPON_MUS,					/// 音銃
			WEAPON_HEAVY_MACHINE_GUN,	/// 重機関砲

			// V2 仮武器
			WEAPON_V2_H639,				/// H639

			// V2 仮武器
			WEAPON_V2_H640,				/// H640

			/// <summary>
			/// EXPLOSION_TANK_L is 21 and maps to ef_TN_explosion, an entry separate from
			/// EXPLOSION_TANK at 2.
			/// </summary>
			EXPLOSION_TANK_L,			/// 戦車爆発。

			// 開幕ラッシュ武器。
			WEAPON_OPEN_FIRE,			/// 開幕武器。

			// V2 仮武器
			WEAPON_V2_R642,				/// R642
			
			/// <summary>
			/// TYPE_NUM is 24, the array length. Entries 19, 20 and 23 all hold efwp_V202, so
			/// WEAPON_V2_H639, WEAPON_V2_H640 and WEAPON_V2_R642 yield distinct entries carrying
			/// the same string.
			/// </summary>
			TYPE_NUM	/// 総数
		}
		
		/// <summary>リソースリスト</summary>
		public readonly UnityResourceBase[] resources = {
			new UnityResourceBase ( 0, "ef_S_explosion" ),
			new UnityResourceBase ( 1, "ef_BG_explosion" ),
			new UnityResourceBase ( 2, "ef_T_explosion" ),
			new UnityResourceBase ( 3, "mef_za" ),
			new UnityResourceBase ( 4, "ef_T_kyura" ),
			new UnityResourceBase ( 5, "ef_T_buroro" ),
			new UnityResourceBase ( 6, "efwp_Ba01" ),
			new UnityResourceBase ( 7, "efwp_Sp01" ),
			new UnityResourceBase ( 8, "efwp_Su01" ),
			new UnityResourceBase ( 9, "efwp_As01" ),
			new UnityResourceBase ( 10, "efwp_Ds01" ),
			new UnityResourceBase ( 11, "efwp_Hs01" ),
			new UnityResourceBase ( 12, "efwp_Gs01" ),
			new UnityResourceBase ( 13, "efwp_At01" ),
			new UnityResourceBase ( 14, "efwp_val01" ),
			new UnityResourceBase ( 15, "efwp_tankCa01" ),
			new UnityResourceBase ( 16, "efwp_tankMG01" ),
			new UnityResourceBase ( 17, "efwp_Pfsp" ),
			new UnityResourceBase ( 18, "efwp_Bj01" ),
			new UnityResourceBase ( 19, "efwp_V202" ),
			new UnityResourceBase ( 20, "efwp_V202" ),
			new UnityResourceBase ( 21, "ef_TN_explosion" ),
			new UnityResourceBase ( 22, "efwp_EX01" ),
			new UnityResourceBase ( 23, "efwp_V202" ),
		};
		
		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		override public UnityResourceBase Data( short id ) {
			// Ids outside 0–23 throw IndexOutOfRangeException; eType is int-backed, so it needs an
			// explicit cast to short before this call.
			return resources[id];
		}
	}
}
