/// <summary>
/// サーバーとの取り決め.
/// </summary>
public static class Defines
{
	// 通信結果( result )
	public enum ServerErrorCode
	{
		TYPE_OK					= nsNet.ComNetError.COMPLETE,		// 正常
		MAINTENANCE				= nsNet.ComNetError.ERR_MAINTE,		// サーバーメンテナンス中
		OUT_OF_AREA				= 6,								// 別地域へ移動
		ARENA_OPP_BATTLE_REFUSE	= 7,								// アリーナ対戦相手が棄権
	}
}
