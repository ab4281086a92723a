/// <summary>
/// イベント情報画面の表示優先度（大きいほど手前）
/// </summary>
public enum TEXT_PRIORITY
{
	TEXT_BG = 5,		// 背景の枠
	TEXT1 = 40,			// 文字
}
