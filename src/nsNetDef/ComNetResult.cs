namespace nsNetDef
{
	/// <summary>
	/// 通信結果 (ComNetBaseParam.result)
	/// </summary>
	public enum ComNetResult
	{
		Success = 0,	// 正常
	}
}
