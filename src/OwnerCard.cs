/// <summary>
/// 所持カードのパラメータ番号( Owner2Card の番号 )
/// </summary>
public static class OwnerCard
{
	/// <summary>
	/// Each member takes its value from the matching Owner2Card constant; LIMITOVER maps to
	/// LIMIT_BREAK.
	/// </summary>
	public enum paramType
	{
		LEVEL		= nsCommon.Owner2Card.CARD_LEVEL,
		BRANCH_RANK	= nsCommon.Owner2Card.BRANCH_RANK,
		LIMITOVER	= nsCommon.Owner2Card.LIMIT_BREAK,
		TEXTURE		= nsCommon.Owner2Card.CHARA_NO,
	}
}
