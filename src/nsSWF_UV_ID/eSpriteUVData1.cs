namespace	nsSWF_UV_ID
{
	/// <summary>
	/// Columns of sprite_uv_data.SpriteUVList1.
	/// </summary>
	public enum eSpriteUVData1
	{
		SpriteUvDataPosX1,		// U左下X
		SpriteUvDataPosY1,		// U左下Y
		SpriteUvData1Num
	};
}
