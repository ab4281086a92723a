/// <summary>
/// DIVISION_CHEER_DIALOG のテクスチャ以外のファイル番号
/// </summary>
public enum DIVISION_CHEER_DIALOG_FILE
{
	FONT_FLASH = (int)nsResource.DivisionCheerDialogResource.eType.FONT_OBJ,
}
