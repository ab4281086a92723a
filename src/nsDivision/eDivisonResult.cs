namespace nsDivision
{
	/// <summary>
	/// 掲示板の結果コード
	/// </summary>
	public enum eDivisonResult
	{
		NOT_EXIST_THREAD		= 175,		// 掲示板がない
		NOT_EXIST_COMMENT_FULL	= 176,		// コメントが上限
		NOT_EXIST_COMMENT		= 177,		// コメントがない
	}
}
