/*
 * Base reply type carrying a result code, named values for that code, and the address and field
 * names used to send one request type.
 */
using System;

namespace nsNetBase{
	
[Serializable]
public class ComNetBaseParam{
	public int result;

	// result の値（nsNet.ComNetError と同じ値）
	public static class eNetRet{
		/// <summary>
		/// Aliases of ComNetError codes, so a reply's result can be compared against them directly.
		/// </summary>
		public const int ALREADY_FULL_MAX	= nsNet.ComNetError.ERR_REGISTER_FULL;		// 登録人数超え
		public const int OLD_SEASON_PLAYER	= nsNet.ComNetError.ERR_TIMELINE_003;		// シーズン外（旧シーズンのプレイヤー）
		public const int WLDLOGIN_NONE_REG	= nsNet.ComNetError.ERR_UNREGISTERED;		// 未登録ユーザ
		public const int STAMINA_OVER		= nsNet.ComNetError.ERR_USE_ID_NONE;		// 一定時間経過
		public const int ACCOUNT_FREEZE		= nsNet.ComNetError.ERR_LOGIN_025;			// アカウント凍結
	}
}

public struct ComNetBaseSendParam{
	public string addr;
	public string[] data;
	public ComNetBaseSendParam(string addr, string[] data){
		this.addr = addr;
		// Copies the field-name array, so later edits to the caller's array do not change this
		// entry; a null array throws.
		this.data = new string[data.Length];
		data.CopyTo( this.data, 0 );
	}
}
}
