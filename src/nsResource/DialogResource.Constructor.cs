/*
 * An empty constructor for the dialog table, so its id and file name keep their defaults.
 */
namespace nsResource
{
	// ダイアログ類はとりあえずここにまとめる　300行超えたら分ける
	public partial class DialogResource : UnityResourceBase
	{
		public DialogResource()
		{
		}
	}
}
