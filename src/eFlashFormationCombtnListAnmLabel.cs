/// <summary>
/// 編成項目( formation_comBtn_anm_data.AnmList )のアニメ番号
/// </summary>
public enum eFlashFormationCombtnListAnmLabel
{
	FORMATION_COMBTN_003_RETURN = (int)nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_DATA.ANM_ID_FM_CMBT_RTN,	// 戻るボタン
}
