/// <summary>
/// ユニットマスターのパラメータ番号 (GetMasterUnit().GetParam)
/// </summary>
public enum MASTER_PARAM_UNIT
{
	e_RARITY = 1,	// レアリティ
}
