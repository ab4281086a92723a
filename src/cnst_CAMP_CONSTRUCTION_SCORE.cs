/// <summary>
/// 建設画面のスコアに付ける記号（ScoreDisp の ADD_*）
/// </summary>
public enum cnst_CAMP_CONSTRUCTION_SCORE
{
	CAMP_CONSTRUCTION_AST = ScoreDisp.ADD_ONLY_MINUS_DIGIT,		// 数字の代わりに記号だけを並べる
}
