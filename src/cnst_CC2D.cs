/// <summary>
/// 施設写真枠（camp_construction の写真）のラベル。StrongholdConstruction と同じく 1x2, 1x3, 2x2, 2x3 の順
/// </summary>
public enum cnst_CC2D
{
	STYLE_REL_IMG_100_PNG_X1 = 0,
	STYLE_REL_IMG_100_PNG_X2,
	STYLE_REL_IMG_100_PNG_X3,
	STYLE_REL_IMG_100_PNG_X4,
}
