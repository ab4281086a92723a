namespace nsTITLE
{
	/// <summary>
	/// 	タイトルのアニメーションデータ一覧.
	/// </summary>
	static public class title_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧. Its labels are title_label_data.eTITLE_LABEL_DATA.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "title_base"
		};
	}
}
