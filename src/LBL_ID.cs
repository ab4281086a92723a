/*
 * Gives the return-button label numbers, each taken directly from a formation command-button label
 * value, so they follow those values.
 */
using nsFORMATION_COMBTN;

/// <summary>
/// 戻るボタンのラベル番号
/// </summary>
public enum LBL_ID
{
	COM_FOOT_BACK_OVER	= (int)formation_comBtn_label_data.eFORMATION_COMBTN_LABEL_DATA.LABEL_FM_CMBT_RTN_PUT_IN_00_S,
	COM_FOOT_BACK_OVER2	= (int)formation_comBtn_label_data.eFORMATION_COMBTN_LABEL_DATA.LABEL_FM_CMBT_RTN_PUT_IN_00_E,
	COM_FOOT_BACK_OVER3	= (int)formation_comBtn_label_data.eFORMATION_COMBTN_LABEL_DATA.LABEL_FM_CMBT_RTN_PUT_OUT_00_S,
	COM_FOOT_BACK		= (int)formation_comBtn_label_data.eFORMATION_COMBTN_LABEL_DATA.LABEL_FM_CMBT_RTN_PUT_OUT_00_E,
}
