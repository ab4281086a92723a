namespace nsResource
{
	// ダイアログ類はとりあえずここにまとめる　300行超えたら分ける
	public class DialogResource : UnityResourceBase
	{
		/// <summary>
		/// Inherits the base Data, which returns null.
		/// </summary>
		public DialogResource()
		{
		}
	}
}
