/// <summary>
/// Names the five columns of each m_CharaTexData row (0 to 4, with CHARA_TEX_DATA_NUM giving the
/// width 5) and holds separate texture-kind and UV id codes; CHARA_TEX_CARD reuses the value 5, and
/// the table has one row.
/// </summary>
internal static class Common2dCharaData
{
    public const int CHARA_ID = 0;
    public const int CHARA_TEX_PACK = 1;
    public const int CHARA_TEX_PACK_F = 2;
    public const int CHARA_TEX_FACE = 3;
    public const int CHARA_TEX_ASS_NO = 4;
    public const int CHARA_TEX_DATA_NUM = 5;

    public const int CHARA_TEX_CARD = 5;
    public const int CHARA_TEX_NAME = 6;
    public const int CHARA_TEX_BUST = 7;

    public const int CHARA_TEX_UV_CARD = 5190;
    public const int CHARA_TEX_UV_NAME = 5189;
    public const int CHARA_TEX_UV_BUST = 5192;
    public const int ITEM_TEX_UV_CARD = 10536;
    public const int ITEM_TEX_UV_NAME = 10535;

    public static int[, ] m_CharaTexData = new int[, ]
    {
        { 0, 338, 337, 5440, 0 }
    };
}
