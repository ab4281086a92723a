/*
 * Holds compile-time string constants visible only inside this assembly: a game identifier and the
 * network endpoints for account-ID lookup, ID cooperation in plain and Base64 forms, and entry.
 */
using System;

namespace nsCommon
{
	internal static class ComSettingData {
		// ゲームごとのID
		public const String GAME_ID = "VALKYRIA";

		//韓国システム認証のネットワーク接続先情報
		public const String GET_ACCID_ADR = "https://game-api.hangame.co.jp/hsp/userid.privilix";
		public const String GET_ID_COOP_ADR = "https://game-api.hangame.co.jp/hsp/idcooperation.privilix";
		public const String GET_ID_COOP_ADR_BASE64 = "https://game-api.hangame.co.jp/hsp/idcoopenc.privilix";
		public const String GET_ENTRY_ADR = "https://game-api.hangame.co.jp/hsp/entry.privilix";
	}
}
