/// <summary>
/// common_anm の背景（BG_C）のラベル
/// </summary>
public enum cnst_COMMON
{
	BASE_A = 0,		// レベルアップ画面
	BASE_B,			// 施設画面
}
