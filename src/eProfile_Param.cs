/// <summary>
/// カードのパラメータ番号（所持カードは nsCommon.Owner2Card、マスターカードは nsCommon.Param2Card の番号）
/// </summary>
public enum eProfile_Param
{
	eColde_Charactor_ID = nsCommon.Owner2Card.CARD_NO2,			// カード番号
	eColde_Charactor_Exp_Lv = nsCommon.Owner2Card.CARD_LEVEL,	// レベル
	eColde_Unit_ID = nsCommon.Param2Card.UNIT_NO,				// 兵器番号（マスターカード）
	eDebug_Param_Chara_No = nsCommon.Param2Card.CHARA_NO,		// キャラ番号（マスターカード）
}
