namespace nsParam
{
	public enum eComOwnerCardParam
	{
		eCHARA_TEX0_ID,
	}
}
