/*
 * One enum mixes the recovery button's animation index, texture pack and hit number, its four
 * labels numbered 1–4 in order, and the fuel gauge's start and end labels in pairs for the plain,
 * hour and day gauges.
 */
namespace nsCAMP_MENU
{
	/// <summary>
	/// メニュー（camp_menu_anm_data）の回復ボタンのアニメ番号・当たり・ラベルと、ゲージのラベル
	/// </summary>
	public enum camp_menu_anm
	{
		FILE_ID = (int)camp_menu_anm_data.eCAMP_MENU_ANM_DATA.ANM_ID_CMP_MN_RCV,	// アニメ（AnmList の添字）
		ANM_BTN_STACK_RECOVERY = 132,		// テクスチャパック

		HIT_BTN_STACK_RECOVERY = 2410,		// 回復ボタンの当たり

		// 回復ボタンのラベル（通常・押下・ロック・オフ）
		PART_BTN_STACK_DEF_RESTORE_DEF = 1,
		PART_BTN_STACK_DEF_RESTORE_PUSH,
		PART_BTN_STACK_DEF_RESTORE_LOCK,
		PART_BTN_STACK_DEF_RESTORE_OFF,

		// ゲージの始点・終点（camp_status_anm と同じ並び）
		LABEL_STA_FUEL_C_IN = 7,
		LABEL_STA_FUEL_C_OUT = 8,
		LABEL_STA_FUEL_C_IN_HOUR = 16,
		LABEL_STA_FUEL_C_OUT_HOUR = 17,
		LABEL_STA_FUEL_C_IN_DAY = 25,
		LABEL_STA_FUEL_C_OUT_DAY = 26,
	}
}
