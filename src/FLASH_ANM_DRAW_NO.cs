/// <summary>
/// 部隊画面で使う FlashUI のアニメ番号( 各 AnmList の中の位置 )
/// </summary>
public enum FLASH_ANM_DRAW_NO
{
	COMMON					= (int)nsCOMMON.common_anm_data.eCOMMON_ANM_DATA.ANM_ID_CMN_BASE_GAD_B,		// 背景 B
	COMMON2					= (int)nsCOMMON.common_anm_data.eCOMMON_ANM_DATA.ANM_ID_CMN_BASE_GAD_D,		// 背景 D
	DIVRAK_BASE				= (int)nsCAMP_RANKING.camp_ranking_anm_data.eCAMP_RANKING_ANM_DATA.ANM_ID_RNK_BS,
	DIVRAK_WIN				= (int)nsCAMP_RANKING.camp_ranking_anm_data.eCAMP_RANKING_ANM_DATA.ANM_ID_RNK_BS_WIN,
	DIVRAK_MEDAL			= (int)nsCOMMON_TROPHY.common_trophy_anm_data.eCOMMON_TROPHY_ANM_DATA.ANM_ID_RNK_BS_TPY,
	COMMON_FOOTER_BACK		= (int)nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_DATA.ANM_ID_FM_CMBT_RTN,	// 戻るボタン( 青 )
	COMMON_FOOTER_BACK_B	= (int)nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_DATA.ANM_ID_FM_CMBT_RTNB,	// 戻るボタン( 茶 )
}
