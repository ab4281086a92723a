namespace nsCommon
{
	/// <summary>
	/// 通信結果（eSUCCESS 以上で終了）
	/// </summary>
	public static class ComNet
	{
		public enum ECOM_NET_RESULT
		{
			eNONE,
			eWAIT,
			eSUCCESS,
			eFAILED,
		}
	}
}
