/// <summary>
/// サーバーの結果コード
/// </summary>
public enum StatusCode
{
	NOT_DIVISION_RANKING_CONTENTS = 168,	// 該当する部隊がない( ランキング検索 )
}
