/// <summary>
/// Ids for replacing images from another pack. MESSANA names the pack texture that SetOtherTexture
/// loads; the ICON entries name images within it.
/// </summary>
public enum nsOTHER_UVID
{
	UVCHANGE_LOGIN_BONUS_MESSANA,
	UVCHANGE_LOGIN_BONUS_ICON,
	UVCHANGE_LOGIN_BONUS_ICON_DCT,
	UVCHANGE_LOGIN_BONUS_ICON_PRESENT,
};
