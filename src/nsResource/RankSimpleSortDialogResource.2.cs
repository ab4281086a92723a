namespace nsResource
{
	// ランキングの簡易ソートのダイアログ
	public class RankSimpleSortDialogResource : UnityResourceBase
	{
	}
}
