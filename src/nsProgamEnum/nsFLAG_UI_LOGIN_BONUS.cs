/*
 * Names the login bonus window's labels so that each member's int value is the matching
 * eLOGIN_BONUS_LABEL_DATA value.
 */
namespace nsProgamEnum
{
	/// <summary>
	/// ログインボーナス画面 (lgbs_win) のラベル.
	/// </summary>
	public enum nsFLAG_UI_LOGIN_BONUS
	{
		自動消滅_ポップアップ_01_animation	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_ST_01,
		/// <summary>
		/// Each of exit, get and box takes four labels: na and ka are the _S and _E labels of its
		/// PUT_IN group, and down and cansel are the _S and _E labels of its PUT_OUT group. The
		/// group number 00, 01, 02 follows that same order.
		/// </summary>
		exit_na	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_IN_00_S,
		exit_ka	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_IN_00_E,
		exit_down	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_OUT_00_S,
		exit_cansel	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_OUT_00_E,
		get_na	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_IN_01_S,
		get_ka	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_IN_01_E,
		get_down	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_OUT_01_S,
		get_cansel	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_OUT_01_E,
		box_na	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_IN_02_S,
		box_ka	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_IN_02_E,
		box_down	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_OUT_02_S,
		box_cansel	= (int)nsLOGIN_BONUS.login_bonus_label_data.eLOGIN_BONUS_LABEL_DATA.LABEL_LGBS_WIN_PUT_OUT_02_E,
	}
}
