/// <summary>
/// 戦場に出るキャラ数.
/// </summary>
public static class ComCharaParam
{
	public const int ON_FIELED_CHAR_MAX		= 5;	// メインユニット数( カード 0〜4 )
	public const int ON_FIELED_CHAR_MAX_EX	= 13;	// サブユニットを含めた数( カード 0〜12 )
}
