namespace nsFLA_UI
{
	/// <summary>
	/// 	FlashUI のアニメ番号 (position in the screen's AnmList)
	/// </summary>
	public enum FLA_UI_DATA_TABLE
	{
		WORLD_SELCOUNTRY = 9,	// nsWORLD.world_anm_data.AnmList "wld_selcon"
	};
}
