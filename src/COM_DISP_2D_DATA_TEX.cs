/// <summary>
/// キャラクターテクスチャの種類（ComDisp2dCard.ComDisp2dCardGetTexData の番号）
/// </summary>
public enum COM_DISP_2D_DATA_TEX
{
	CARD_FACE_PNG = 3,			// 顔
	WATER_REFLECT_PNG,			// 水面の映り込み
}
