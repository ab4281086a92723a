/*
 * Maps thirty-eight eType values to texture entries by position and returns one through Data. Most
 * buttons are NML/HOV pairs whose strings end in _of and _on, or in nml and hov for the return
 * button. The four BK frames sit at the end, 34–37, apart from their NML/HOV pairs at 2–9.
 */
using UnityEngine;

namespace nsResource
{
	public class DivisionTextureResource : UnityResourceBase
	{
		public enum eType : short
		{
			/// <summary>
			/// Pairs sit at adjacent indices with NML even and HOV odd, e.g. DIV_PMT_NML at 10 and
			/// DIV_PMT_HOV at 11. Inserting a single value would flip that parity for everything
			/// after it.
			/// </summary>
			MBD_DEL_NML,

			MBD_DEL_HOV,
			DIV_PRF05_NML,

			DIV_PRF05_HOV,
			DIV_PRF06_NML,

			DIV_PRF06_HOV,
			DIV_PRF07_NML,

			DIV_PRF07_HOV,
			DIV_PRF08_NML,

			DIV_PRF08_HOV,
			DIV_PMT_NML,

			DIV_PMT_HOV,
			DIV_REJ_NML,

			DIV_REJ_HOV,
			DIV_CAC_NML,

			DIV_CAC_HOV,
			/// <summary>
			/// DIV_RTN at 16/17 is the only pair taken from the common folder, as com_btn_rtn_nml
			/// and com_btn_rtn_hov.
			/// </summary>
			DIV_RTN_NML,

			DIV_RTN_HOV,
			DIV_GND_NML,

			DIV_GND_HOV,
			DIV_GNI_NML,

			DIV_GNI_HOV,
			DIV_GTA_NML,

			DIV_GTA_HOV,
			DIV_GTU_NML,

			DIV_GTU_HOV,
			DIV_NMN_CHG_NML,

			DIV_NMN_CHG_HOV,
			/// <summary>
			/// DIV_NMN_DIS at 28/29 resolves to the bs_btn_app strings.
			/// </summary>
			DIV_NMN_DIS_NML,

			DIV_NMN_DIS_HOV,
			MBD_SEL,

			MBD_LINE,

			DIV_MGR_BG,
			/// <summary>
			/// COM_BG at 33 is common/com_bg_black. DivisionCheerDialogResource lists the same name
			/// with a 2D/GUITexture/ prefix, so the two tables write their strings from different
			/// roots.
			/// </summary>
			COM_BG,
			/// <summary>
			/// The BK entries 34–37 share the prof_f05 to prof_f08 names with indices 2–9 but are
			/// numbered after the backgrounds; for example, DIV_PRF06_BK is 35.
			/// </summary>
			DIV_PRF05_BK,
			DIV_PRF06_BK,
			DIV_PRF07_BK,
			DIV_PRF08_BK,
			/// <summary>
			/// TYPE_NUM is 38, matching resources.Length.
			/// </summary>
			TYPE_NUM	/// 総数
		}
		public readonly UnityResourceBase[] resources = {
			new UnityResourceBase ( 0, "camp/community/cmp_cmy_mbd_btn_dlt_nml" ),
			new UnityResourceBase ( 1, "camp/community/cmp_cmy_mbd_btn_dlt_hov" ),
			new UnityResourceBase ( 2, "camp/community/cmp_cmy_prof_f05_of" ),
			new UnityResourceBase ( 3, "camp/community/cmp_cmy_prof_f05_on" ),
			new UnityResourceBase ( 4, "camp/community/cmp_cmy_prof_f06_of" ),
			new UnityResourceBase ( 5, "camp/community/cmp_cmy_prof_f06_on" ),
			new UnityResourceBase ( 6, "camp/community/cmp_cmy_prof_f07_of" ),
			new UnityResourceBase ( 7, "camp/community/cmp_cmy_prof_f07_on" ),
			new UnityResourceBase ( 8, "camp/community/cmp_cmy_prof_f08_of" ),
			new UnityResourceBase ( 9, "camp/community/cmp_cmy_prof_f08_on" ),
			new UnityResourceBase ( 10, "camp/community/cmp_cmy_bs_btn_pmt_of" ),
			new UnityResourceBase ( 11, "camp/community/cmp_cmy_bs_btn_pmt_on" ),

			new UnityResourceBase ( 12, "camp/community/cmp_cmy_bs_btn_rej_of" ),
			new UnityResourceBase ( 13, "camp/community/cmp_cmy_bs_btn_rej_on" ),

			new UnityResourceBase ( 14, "camp/community/cmp_cmy_bs_btn_cac_of" ),
			new UnityResourceBase ( 15, "camp/community/cmp_cmy_bs_btn_cac_on" ),

			new UnityResourceBase ( 16, "common/com_btn_rtn_nml" ),
			new UnityResourceBase ( 17, "common/com_btn_rtn_hov" ),
			new UnityResourceBase ( 18, "camp/community/cmp_cmy_kan_gnd_of" ),
			new UnityResourceBase ( 19, "camp/community/cmp_cmy_kan_gnd_on" ),
			new UnityResourceBase ( 20, "camp/community/cmp_cmy_kan_gni_of" ),
			new UnityResourceBase ( 21, "camp/community/cmp_cmy_kan_gni_on" ),
			new UnityResourceBase ( 22, "camp/community/cmp_cmy_kan_gta_of" ),
			new UnityResourceBase ( 23, "camp/community/cmp_cmy_kan_gta_on" ),
			new UnityResourceBase ( 24, "camp/community/cmp_cmy_kan_gtu_of" ),
			new UnityResourceBase ( 25, "camp/community/cmp_cmy_kan_gtu_on" ),

			new UnityResourceBase ( 26, "camp/community/cmp_cmy_bs_btn_chg_of" ),
			new UnityResourceBase ( 27, "camp/community/cmp_cmy_bs_btn_chg_on" ),

			new UnityResourceBase ( 28, "camp/community/cmp_cmy_bs_btn_app_of" ),
			new UnityResourceBase ( 29, "camp/community/cmp_cmy_bs_btn_app_on" ),

			new UnityResourceBase ( 30, "camp/community/cmp_cmy_mbd_sel" ),
			new UnityResourceBase ( 31, "camp/community/cmp_cmy_mbd_line" ),
			new UnityResourceBase ( 32, "camp/community/cmp_cmy_kan_bg" ),
			new UnityResourceBase ( 33, "common/com_bg_black" ),

			new UnityResourceBase ( 34, "camp/community/cmp_cmy_prof_f05_bk" ),

			new UnityResourceBase ( 35, "camp/community/cmp_cmy_prof_f06_bk" ),

			new UnityResourceBase ( 36, "camp/community/cmp_cmy_prof_f07_bk" ),

			new UnityResourceBase ( 37, "camp/community/cmp_cmy_prof_f08_bk" ),
		};
		
		/// <summary>
		/// IDをキーにリストから参照を返す
		/// </summary>
		override public UnityResourceBase Data( short id )
		{
			// Ids outside 0–37 throw IndexOutOfRangeException.
			return resources[id];
		}
	}
}
