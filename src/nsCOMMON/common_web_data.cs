namespace nsCOMMON
{
	/// <summary>
	/// 	通信の共通データ.
	/// </summary>
	static public class common_web_data
	{
		/// <summary>
		/// 	サーバーのエラー番号（ComNetBaseParam.result）
		/// </summary>
		public enum eNET_ERROR_NO
		{
			NETERROR_MRC_OUTSIDE_ALLOW_TIME = 11,	//!< アンケートの受付期間外
			NETERROR_MRC_WAR_INVALID = 406,			//!< 作戦終了
		}
	}
}
