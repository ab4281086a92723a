namespace	nsSWF_UV_ID
{
	/// <summary>
	/// Columns of sprite_uv_data.SpriteUVList2.
	/// </summary>
	public enum eSpriteUVData2
	{
		SpriteUvDataPosX2,		// U右上X
		SpriteUvDataPosY2,		// U右上Y
		SpriteUvDataSizeX2,		// UのXサイズ(pixel)
		SpriteUvDataSizeY2,		// UのYサイズ(pixel)
		SpriteUvData2Num
	};
}
