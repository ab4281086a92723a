/*
 * Maps fifty-three eType values, by position, to weapon entries returned through Data. Families
 * GALLIAN through MUS fill 0–36, and single entries follow at 37–52 for IMCA, V_LANCE, TANK,
 * HEAVY_MAGS and V2. Within a family all strings share one folder prefix, but the numbers inside
 * the strings do not follow the enum suffixes; GSR_4, for instance, uses wp_srl05_a.
 */
using UnityEngine;

namespace nsResource
{
	/// <summary>
	/// 武器用Unityリソース
	/// </summary>
	public class WeaponResource : UnityResourceBase
	{
		/// <summary>リソース種別</summary>
		/// <remarks>IDではなくリストのインデックスです</remarks>
		public enum eType{
			/// <summary>
			/// Family ranges and folders are GALLIAN 0–3 Ba/, GSR 4–7 Sp/, VIPER 8–10 Su/, MAGS
			/// 11–15 As/, SQUALL 16–21 Ds/, CIVAL 22–28 Hs/, WARPICK 29–31 Gs/, LANCAAR 32–35 At/
			/// and MUS 36 Pf/.
			/// </summary>
			GALLIAN_1,
			GALLIAN_2,
			GALLIAN_3,
			GALLIAN_4,
			
			GSR_1,
			GSR_2,
			GSR_3,
			GSR_4,

			VIPER_1,
			VIPER_2,
			VIPER_3,

			MAGS_1,
			MAGS_2,
			MAGS_3,
			MAGS_4,
			MAGS_5,

			/// <summary>
			/// SQUALL_1–3 (16–18) and SQUALL_4–6 (19–21) all take their strings from Ds/; the blank
			/// line only groups them visually.
			/// </summary>
			SQUALL_1,
			SQUALL_2,
			SQUALL_3,
			SQUALL_4,
			SQUALL_5,
			SQUALL_6,

			/// <summary>
			/// CIVAL is the largest family, spanning 22–28. CIVAL_5 and CIVAL_6 use wp_swg strings,
			/// and the other five use wp_swd.
			/// </summary>
			CIVAL_1,
			CIVAL_2,
			CIVAL_3,
			CIVAL_4,
			CIVAL_5,
			CIVAL_6,
			CIVAL_7,

			WARPICK_1,
			WARPICK_2,
			WARPICK_3,

			LANCAAR_1,
			LANCAAR_2,
			LANCAAR_3,
			LANCAAR_4,

			/// <summary>
			/// MUS_1 at 36 closes the family block. The entries after it, from IMCA_RIFLE at 37,
			/// use the lk003s/, Val/, Com/, Bj/ and V2/ folders.
			/// </summary>
			MUS_1,

			// 帝国銃
			IMCA_RIFLE,

			// 帝国機関銃
			IMCA_MACHINE_GUN,

			// 帝国槍
			IMCA_LANCE,

			// 帝国狙撃
			IMCA_SP_RIFLE,

			// 帝国剣
			IMCA_SWORD,
			
			// V槍01
			V_LANCE01,
			
			// V槍02
			V_LANCE02,
			
			// V槍03
			V_LANCE03,

			// V槍04
			V_LANCE04,

			// 戦車砲
			TANK_CANNON,

			// 戦車砲
			TANK_GUN,

			// 重機関砲
			HEAVY_MAGS,
			
			// V2仮武器 H639
			V2_1,

			// V2仮武器 H640
			V2_2,

			// 開幕ラッシュ用仮武器。
			IMCA_OPEN_FIRE,

			// V2仮武器 R642
			V2_3,

			/// <summary>
			/// TYPE_NUM is 53, matching resources.Length. TANK_CANNON (46) and TANK_GUN (47) both
			/// hold Com/wp_grd01_a, and IMCA_OPEN_FIRE (51) sits between V2_2 and V2_3 while
			/// sharing the lk003s/ folder with 37–41.
			/// </summary>
			TYPE_NUM	/// 総数
		}
		
		/// <summary>リソースリスト</summary>
		public readonly UnityResourceBase[] resources = {
			new UnityResourceBase ( 0, "Ba/wp_rf01_a" ),
			new UnityResourceBase ( 1, "Ba/wp_rfl03_c" ),
			new UnityResourceBase ( 2, "Ba/wp_rfl10_c" ),
			new UnityResourceBase ( 3, "Ba/wp_ruhm01_b" ),
			
			new UnityResourceBase ( 4, "Sp/wp_srl01_a" ),
			new UnityResourceBase ( 5, "Sp/wp_srl02_c" ),
			new UnityResourceBase ( 6, "Sp/wp_srl10_c" ),
			new UnityResourceBase ( 7, "Sp/wp_srl05_a" ),

			new UnityResourceBase ( 8, "Su/wp_psl01_a" ),
			new UnityResourceBase ( 9, "Su/wp_psl02_c" ),
			new UnityResourceBase ( 10, "Su/wp_psl06_c" ),

			new UnityResourceBase ( 11, "As/wp_smg01_a" ),
			new UnityResourceBase ( 12, "As/wp_smg03_c" ),
			new UnityResourceBase ( 13, "As/wp_smg06_c" ),
			new UnityResourceBase ( 14, "As/wp_ruhm01_a" ),
			new UnityResourceBase ( 15, "As/wp_smg07_a" ),
			
			new UnityResourceBase ( 16, "Ds/wp_mag01_a" ),
			new UnityResourceBase ( 17, "Ds/wp_mgn05_c" ),
			new UnityResourceBase ( 18, "Ds/wp_mgn12_c" ),

			new UnityResourceBase ( 19, "Ds/wp_mgn20_a" ),
			new UnityResourceBase ( 20, "Ds/wp_mgn21_a" ),
			new UnityResourceBase ( 21, "Ds/wp_mgn04_c" ),

			new UnityResourceBase ( 22, "Hs/wp_swd01_a" ),
			new UnityResourceBase ( 23, "Hs/wp_swd04_c" ),
			new UnityResourceBase ( 24, "Hs/wp_swd10_c" ),
			new UnityResourceBase ( 25, "Hs/wp_swd15_a" ),
			new UnityResourceBase ( 26, "Hs/wp_swg06_a" ),
			new UnityResourceBase ( 27, "Hs/wp_swg20_a" ),
			new UnityResourceBase ( 28, "Hs/wp_swd02_b" ),
			
			new UnityResourceBase ( 29, "Gs/wp_ren01_a" ),
			new UnityResourceBase ( 30, "Gs/wp_reh01_b" ),
			new UnityResourceBase ( 31, "Gs/wp_reh06_c" ),
			
			new UnityResourceBase ( 32, "At/wp_tpf01_a" ),
			new UnityResourceBase ( 33, "At/wp_tpf04_c" ),
			new UnityResourceBase ( 34, "At/wp_tpf10_c" ),
			new UnityResourceBase ( 35, "At/wp_tpf20_a" ),
			
			new UnityResourceBase ( 36, "Pf/wp_mus01_a" ),

			// 帝国銃
			new UnityResourceBase ( 37, "lk003s/wp_dal01" ),

			// 帝国機関銃
			new UnityResourceBase ( 38, "lk003s/wp_dal04" ),

			// 帝国槍
			new UnityResourceBase ( 39, "lk003s/wp_dal05" ),

			// 帝国狙撃
			new UnityResourceBase ( 40, "lk003s/wp_dal03" ),

			// 帝国剣
			new UnityResourceBase ( 41, "lk003s/wp_dal07" ),
			
			// V槍01
			new UnityResourceBase ( 42, "Val/wp_lan01_a" ),
			
			// V槍02
			new UnityResourceBase ( 43, "Val/wp_lan02_a" ),
			
			// V槍03
			new UnityResourceBase ( 44, "Val/wp_lan03_a" ),
			
			// V槍04
			new UnityResourceBase ( 45, "Val/wp_lan04_a" ),
			
			// 戦車砲
			new UnityResourceBase ( 46, "Com/wp_grd01_a" ),

			// 戦車砲
			new UnityResourceBase ( 47, "Com/wp_grd01_a" ),

			// 重機関砲
			new UnityResourceBase ( 48, "Bj/wp_Bj_T069" ),
			
			// V2 仮武器 H639
			new UnityResourceBase ( 49, "V2/wp_V2_H639" ),
			
			// V2 仮武器 H640
			new UnityResourceBase ( 50, "V2/wp_V2_H640" ),
			
			// 開幕ラッシュ用仮武器。
			new UnityResourceBase ( 51, "lk003s/wp_dal08" ),
			
			// V2 仮武器 R642
			new UnityResourceBase ( 52, "V2/wp_EX_R642" )
		};
		
		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		override public UnityResourceBase Data( short id ) {
			// Ids outside 0–52 throw IndexOutOfRangeException; eType is int-backed, so callers
			// cast it to short before passing it.
			return resources[id];
		}
	}
}
