/// <summary>
/// 追加で貼るテクスチャパック（sprite_data の番号）
/// </summary>
public static class TextureList
{
	public const int RESINFO_WINDOW_2 = 222;		// 報酬一覧の枠
}
