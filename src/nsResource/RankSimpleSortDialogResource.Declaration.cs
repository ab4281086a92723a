namespace nsResource
{
	// ランキングの簡易ソートのダイアログ
	public partial class RankSimpleSortDialogResource : UnityResourceBase
	{
	}
}
