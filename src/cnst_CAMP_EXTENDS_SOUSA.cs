/// <summary>
/// 共通ボタン（formation_comBtn）の当たり
/// </summary>
public enum cnst_CAMP_EXTENDS_SOUSA
{
	BTN_MODORU = 3318,		// 戻る
}
