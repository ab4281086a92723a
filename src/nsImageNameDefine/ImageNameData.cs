namespace nsImageNameDefine
{
	/// <summary>
	/// quest_anm の差し替え用画像
	/// </summary>
	public static class ImageNameData
	{
		public const int NAME_000_IMAGE_A_2_FLOOR_2 = 4740;		// 報酬枠の画像
		public const int NAME_000_I_2_BUST_FLOOR_1 = 4741;		// イベント情報のバストアップ
	}
}
