namespace	nsSWF_UV_ID
{
	/// <summary>
	/// Count of sprite image ids. The highest id the code names is 5182, so ids run 0..5182.
	/// </summary>
	public enum eSWF_SpriteID
	{
		ID_NUM	= 5183
	};
}
