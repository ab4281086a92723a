/// <summary>
/// エリアのマップデータの項目 (ComGame.GetBattleAreaMapData の param)
/// </summary>
public enum eWorldMapMapData
{
	STAGE_TYPE = nsCommon.ComGame.AREA_TBL_PARAM_STAGE_ID,	// ステージ種別 (0..7)
}
