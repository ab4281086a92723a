namespace nsWORLD
{
	/// <summary>
	/// 	ワールド選択のアニメーションデータ一覧.
	/// </summary>
	static public class world_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧. Its labels are world_label_data.eWORLD_LABEL_DATA; the callers pick
		/// entries by position (0 arrows, 2 info base, 3 name input, 5 to 8 world select).
		/// </summary>
		static public string[] AnmList = new string[] {
			  "wld_inf_arr"
			, "wld_inf_bg"
			, "wld_inf_bs"
			, "wld_rgst_cmp"
			, "wld_rgst_frd"
			, "wld_sl_bs"
			, "wld_sl_bs_itm"
			, "wld_sl_bs_mnt"
			, "wld_sl_bs_new"
			, "wld_selcon"
		};

		/// <summary>
		/// 	パックテクスチャ番号 (after the 240 to 242 of the other world screens)
		/// </summary>
		public enum LABEL
		{
			WORLD_SELCOUNTRY = 243,
		};
	}
}
