/// <summary>
/// 対戦相手選択画面のアニメーション番号と部品番号.
/// </summary>
public static class match_mem_anm_dataConst
{
	// nsMATCH_MEM.match_mem_anm_data.AnmList の番号
	public enum EN_flash_match_mem_anm
	{
		match_mem_anm_0000 = (int)nsMATCH_MEM.match_mem_anm_data.eMATCH_MEM_ANM_DATA.ANM_ID_MTC_MEM_BASE,
		match_mem_anm_0001 = (int)nsMATCH_MEM.match_mem_anm_data.eMATCH_MEM_ANM_DATA.ANM_ID_MTC_MEM_P1,
		match_mem_anm_0002 = (int)nsMATCH_MEM.match_mem_anm_data.eMATCH_MEM_ANM_DATA.ANM_ID_MTC_MEM_P2,
	}

	// 数字の部品
	public enum EN_matc_mem_anm_depend_num
	{
		kiji_list_l__num,
		kiji_list_l__num_0000,
		kiji_list_l__num_0002,
		kiji_syougou3_num,
	}

	// 当たりの部品
	public enum EN_matc_mem_anm_depend_hit
	{
		// no source: ids of their own after the class images 4214-4227 (0 and 1 name other images)
		wk_hit_0 = 4228,
		wk_hit_1,
	}

	// 階級の絵の部品
	public enum EN_matc_mem_anm_depend_club
	{
		club__club_tugo,
		club__4_class,
	}
}
