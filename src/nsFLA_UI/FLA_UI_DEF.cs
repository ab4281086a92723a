namespace nsFLA_UI
{
	/// <summary>
	/// 	FlashUI の定数
	/// </summary>
	public static class FLA_UI_DEF
	{
		public const short SCORE_SIDE_LEFT = ScoreDisp.POS_LEFT;	// 数字の左寄せ
	}
}
