namespace	nsSWF_UV_ID
{
	/// <summary>
	/// Count of sprite image ids. The highest id the code names is 10536 (Common2dCharaData.ITEM_TEX_UV_CARD), so ids run 0..10536.
	/// </summary>
	public enum eSWF_SpriteID
	{
		ID_NUM	= 10537
	};
}
