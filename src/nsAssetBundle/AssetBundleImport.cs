namespace nsAssetBundle
{
	/// <summary>
	/// インストールリストのファイル名表。[番号, 0] が照合名、[番号, 1] が保存ファイル名。
	/// </summary>
	public class AssetBundleImport
	{
		public string[,] m_NameTbl = new string[0, 2];
	}
}
