namespace nsShader
{
	/// <summary>
	/// 表示優先度( 大きいほど手前 )
	/// </summary>
	public static class DrawOrder
	{
		public static class ElementBasic
		{
			public const short TEX_BACK		= 2;		// 背景
			public const short TEX_WINDOW	= 81;		// スクロールのウィンドウ
		}

		public static class StageSelect
		{
			public const short STAGE_MINIMAP_FILTER	= 10;	// リストの中のカード
		}
	}
}
