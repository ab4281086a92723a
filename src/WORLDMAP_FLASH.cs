/// <summary>
/// ワールドマップの Flash 表示優先度
/// </summary>
public static class WORLDMAP_FLASH
{
	public const short PRI_BALLOON_TPOUCH_COMMAND = 97;	// ウインドウ (吹き出し・タッチコマンド)
}
