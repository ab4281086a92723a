namespace nsProgressManager
{
	/// <summary>
	/// 機能開放フラグ (bits of Common.m_ProgOpenNo, read through Common.GetProgOpenNo)
	/// </summary>
	public enum eOpenNo
	{
		STORY = 8,		// ストーリー (the quest screen shows its story tab on the same bit)
	}
}
