namespace nsWorldNet {
/// <summary>
/// PAR is set to -1 so that WEST starts at 0 and EAST follows at 1.
/// </summary>
public enum eDisAdvantageCountry { PAR = -1, WEST, EAST	};

public struct WorldNetWorldLoginPRMessageData
{
	public short			prMessageId;
};

public struct WorldNetWorldData{
	public short			id;
	public string			worldName;
	public short			season;
	public string			worldUrl;
	public short			status;
	public int				seasonStartDate;
};

public enum eWorldNetParamType{
	/// <summary>
	/// NUM comes last and gives the count of request kinds, so new kinds go above it.
	/// </summary>
	PRIVILIX_LOGIN = 0,						//	net.privilixLogin									: NHNログイン
	WORLD_LOGIN,						//	net.worldLogin( int mapSelectType )				: Worldログイン
	REGIST_USER,						//	net.registerUser								: Worldユーザー登録
	MIGRATTION,							//	net.migration( int newDatabaseId )				: データベース移設
	INFOMATION_LIST,					//	net.infomationList								: お知らせリスト取得
	INFOMATION,							//	net.infomation( int informationId )				: お知らせ取得
	CHECK_NAME,							//	net.checkUnitName( string userUnitName )		: 顧客ユニット名の確認
	WAR_CONDITION,						//	net.warCondition								: 現在戦況状態取得
	NUM
};

public enum eWorldStatusType{
	/// <summary>
	/// SLEEP is -1 and WAR_NOW starts at 1, so no status has the value 0; the rest count up from 1
	/// in order.
	/// </summary>
	SLEEP				= -1,				//	眠っている
	WAR_NOW				= 1,				//	戦争中
	HSTORY_BOOK_MODE,						//	歴史書モード
	END_WORLD,								//	世界終了
	MAINTENANCE,							//	サーバーメンテナンス中
	HOME_WAR,								//	本国戦争中
	MAINTENANCE_WAIT,						//	サーバーメンテナンス予約中
	WAR_END_AGGREGATE_MAINTENANCE,			//	戦争終了集計メンテナンス中
	WAR_END_AGGREGATING						//	戦争終了集計中
};
}
