/*
 * Loads the area name asset once, on first use of the class, into a table of rows (area IDs) by
 * tab-separated columns, padded to at least AREA_ID_NUM rows with every empty cell set to an empty
 * string.
 */
using UnityEngine;

namespace nsMAP_PARAM
{
	/// <summary>
	/// エリア名テーブル : m_AreaNameStr[エリアID, 列]、列 0 がエリア名。
	/// Data/WorldMap/AreaName (1 行 1 エリア、行番号がエリアID、列はタブ区切り) から作る。
	/// </summary>
	public static class AreaNameImport
	{
		private const int AREA_ID_NUM = 53;		// エリアID 0..52 (チュートリアル 51、イベント 52)

		public static readonly string[,] m_AreaNameStr = Load("Data/WorldMap/AreaName");

		private static string[,] Load(string path)
		{
			TextAsset asset = nsCommon.ComLoad.BinaryLoad(path);
			// Carriage returns are stripped so CRLF and LF files split alike; a null asset gives a
			// 53 by 1 table of empty strings.
			string[] lines = (asset == null) ? new string[0] : asset.text.Replace("\r", string.Empty).Split('\n');
			int colNum = 1;
			foreach (string line in lines)
			{
				colNum = Mathf.Max(colNum, line.Split('\t').Length);
			}
			string[,] table = new string[Mathf.Max(AREA_ID_NUM, lines.Length), colNum];
			for (int i = 0; i < table.GetLength(0); i++)
			{
				string[] cols = (i < lines.Length) ? lines[i].Split('\t') : new string[0];
				for (int j = 0; j < colNum; j++)
				{
					table[i, j] = (j < cols.Length) ? cols[j] : string.Empty;
				}
			}
			return table;
		}
	}
}
