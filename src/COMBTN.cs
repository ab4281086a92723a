/// <summary>
/// 施設画面（camp_extension）のボタンの画像・当たり
/// </summary>
public enum COMBTN
{
	BASE_B_S_TEXT = 1092,		// 解体ボタンの当たり
	BASE_B_I_TEXT = 1093,		// 格納ボタンの当たり

	LV_VER7_B_B_OFF7 = 1100,	// レベルアップボタン（押せる）
	LV_VER7_B_B_LACK,			// 最大レベル
	LV_VER7_B_B_LIMIT,			// 司令室のレベルまで
	LV_VER7_B_B_PROG_MAX,		// 建設キューがいっぱい
	LV_VER7_B_B_TEXT_02,		// 物資が足りない
	LV_VER7_C_OFF,				// 中止ボタン（押せる）
	LV_VER7_C_LOCK,				// 中止ボタン（押せない）
}
