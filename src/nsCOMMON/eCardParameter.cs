namespace nsCommon
{
	/// <summary>
	/// カードのパラメータ番号（Owner2Card の番号）。 XP is the level slot, which item cards use
	/// for their count.
	/// </summary>
	public enum eCardParameter
	{
		XP				= Owner2Card.CARD_LEVEL,
		ORDER			= Owner2Card.ORDER_ID,
		MAIN_SKILL_LV	= Owner2Card.POTENTIAL_ID,
		SUB_SKILL_LV	= Owner2Card.ASSIST_ID,
		ARM				= Owner2Card.ARM,
		RARELITY		= Owner2Card.RARE,
	}
}
