/// <summary>
/// エリア情報ウインドウのステージ画像 (ステージ種別順)
/// </summary>
public enum eAreaInfoFrame
{
	/// <summary>
	/// Eight frames, numbered 0 to 7, in stage type order.
	/// </summary>
	STAGE_ORCS_MOUNTAIN = 0,
	STAGE_DARK_FOREST,
	STAGE_SNOW_COUNTRY,
	STAGE_EAST_DESERT,
	STAGE_VOLCANIC_MOUNTAIN,
	STAGE_ISLAND,
	STAGE_ORCS_CASTLE,
	STAGE_PLATEAU,
}
