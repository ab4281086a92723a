/*
 * Card parameter slot numbers from Owner2Card; CHARA_ID shares CHARA_NO's slot.
 */
namespace nsCardParam2
{
	/// <summary>
	/// カードのパラメータ番号（Owner2Card の番号）
	/// </summary>
	public enum ePrmNumber
	{
		WEAPON		= nsCommon.Owner2Card.WEAPON,
		CHARA_NO	= nsCommon.Owner2Card.CHARA_NO,
		CHARA_ID	= CHARA_NO,
		ARMY_TYPE	= nsCommon.Owner2Card.ARM,
	}
}
