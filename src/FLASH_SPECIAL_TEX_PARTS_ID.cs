/// <summary>
/// 画像置き換え先の特別な ID
/// </summary>
public enum FLASH_SPECIAL_TEX_PARTS_ID
{
	INVALID = -1,		// 非表示
}
