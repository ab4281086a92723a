namespace nsStronghold
{
	/// <summary>
	/// 報酬受け取り結果（receiveFlg）
	/// </summary>
	public enum RECEIVE_FLAG
	{
		NORMAL = 0,			// 受け取った
		OVER_STOCK,			// 所持上限を超えた
		OVER_FREE_STOCK,	// 無料分の所持上限を超えた
	}
}
