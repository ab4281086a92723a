/// <summary>
/// キャラ種別データのステータス値
/// </summary>
public static class system_status
{
	// アビリティ性別（ABI）：キャラ種別コードの百の位
	public enum ABI_NO
	{
		NORMAL,
		FORWARD_ONLY_4,
		FORWARD_ONLY_5,
	}

	// 種族（eCharaRace と同じ並び）
	public enum RACE_NO
	{
		NORMAL,
		NECROS,
		MACHINA,
		BIO,
	}
}
