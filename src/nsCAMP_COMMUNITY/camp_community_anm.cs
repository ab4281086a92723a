namespace nsCAMP_COMMUNITY
{
	/// <summary>
	/// コミュニティ（camp_community_anm_data）のラベル
	/// </summary>
	public enum camp_community_anm
	{
		ANIM_DIV_MENU_BS = 3,		// 分隊メニューの下地
	}
}
