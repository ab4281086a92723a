/// <summary>
/// スコアを数字の代わりにハイフンで出す記号（ScoreDisp の ADD_*）
/// </summary>
public enum cnst_HYPHEN
{
	CC2D_STYLE_CONQUER_2ND_HYPHEN = ScoreDisp.ADD_ONLY_MINUS_DIGIT,
}
