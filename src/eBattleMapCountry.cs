/// <summary>
/// エリアの支配国 (WorldMapNetParamGetAreaData.country)
/// </summary>
public enum eBattleMapCountry
{
	WEST = (int)nsCommon.eNationality.eWEST,
}
