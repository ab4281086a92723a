/*
 * Maps each texture pack ID used by these screens to its sprite_data.eSPRITE_DATA image number, so
 * both name the same pack.
 */
using nsSWF_SPRITE_ID;

/// <summary>
/// 部隊画面で使うパックテクスチャ番号
/// </summary>
public enum TEXTURE_ID
{
	COMMON				= (int)sprite_data.eSPRITE_DATA.IMAGE_ID_COM_BGB_PACK,
	CAMP_RANKING		= (int)sprite_data.eSPRITE_DATA.IMAGE_ID_RNK_BS_PACK,
	COMMON_TROPHY		= (int)sprite_data.eSPRITE_DATA.IMAGE_ID_COM_TROPHY_PACK,
	FORMATION_COMBTN	= (int)sprite_data.eSPRITE_DATA.IMAGE_ID_FM_CMBT_PACK,
}
