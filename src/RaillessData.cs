/// <summary>
/// 接続先サーバーの選択（HttpAdrData の各URL配列の添字）
/// </summary>
public static class RaillessData
{
	public static short m_SelectServerNo = 0;		// 0:本番サーバー 1:開発サーバー
}
