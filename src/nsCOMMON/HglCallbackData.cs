namespace nsCommon
{
	/// <summary>
	/// HGLogin コールバック結果
	/// </summary>
	public class HglCallbackData
	{
		public enum eHglCallbackResult
		{
			NONE = 0,
			SUCCESS,
			FAILED,
		}
	}
}
