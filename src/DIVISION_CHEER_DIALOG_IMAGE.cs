/*
 * Each member equals a DivisionCheerDialogResource.eType value cast to int, so either name selects
 * the same texture. An off member takes the plain button entry and its on member the _HOV entry.
 */
using nsResource;

/// <summary>
/// DIVISION_CHEER_DIALOG のテクスチャ番号( ヘルプ依頼ダイアログ用の名前 )
/// </summary>
public enum DIVISION_CHEER_DIALOG_IMAGE
{
	BOT2_512x256		= (int)DivisionCheerDialogResource.eType.BG,
	send_off_105x41		= (int)DivisionCheerDialogResource.eType.BUTTON_SEND,
	send_on_105x41		= (int)DivisionCheerDialogResource.eType.BUTTON_SEND_HOV,
	canc_off_105x41		= (int)DivisionCheerDialogResource.eType.BUTTON_CANCEL,
	canc_on_105x41		= (int)DivisionCheerDialogResource.eType.BUTTON_CANCEL_HOV,
	/// <summary>
	/// The GRY member takes CHECK_BOX and the IRO member CHECK_BOX_ON. The AT_NAME pair takes
	/// INPUT_BOX and INPUT_BOX_HOV in the same way.
	/// </summary>
	GRY_LINE1_22x22		= (int)DivisionCheerDialogResource.eType.CHECK_BOX,
	IRO_LINE1_22x22		= (int)DivisionCheerDialogResource.eType.CHECK_BOX_ON,
	AT_NAME1_396x38		= (int)DivisionCheerDialogResource.eType.INPUT_BOX,
	AT_NAME2_396x38		= (int)DivisionCheerDialogResource.eType.INPUT_BOX_HOV,
	TYO_LINE2_480x1		= (int)DivisionCheerDialogResource.eType.SEPARATOR,
}
