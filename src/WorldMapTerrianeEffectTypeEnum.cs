/// <summary>
/// 土地効果の種別 (0 は効果なし、1 以降が MSG_MRC_LAND_EFF_xx に対応)
/// </summary>
public enum WorldMapTerrianeEffectTypeEnum
{
	NONE = 0,
}
