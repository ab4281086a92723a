/*
 * A six-entry table for the WORLD slot, whose bare file names rely on the filePath prefix given to
 * Load for their folder.
 */
using UnityEngine;

namespace nsResource
{
	public class WorldResource : UnityResourceBase
	{
		public enum eType : short
		{
			// タイトル
			TITLE = 0,
			// ワールド一覧
			WORLD_SEL,
			// 名前の変更
			INPUT_USER_NAME,
			// 地域選択
			SEL_COUNTRY,
			// 当社情報リスト
			INFOMATION_LIST,
			// 当社情報
			INFOMATION,

			TYPE_NUM
		}

		public readonly UnityResourceBase[] resources = new UnityResourceBase[]{ 
			new UnityResourceBase( (short)eType.TITLE, "preWorldTitle"),
			new UnityResourceBase( (short)eType.TITLE, "preWorldSelectMain"),
			new UnityResourceBase( (short)eType.INPUT_USER_NAME, "preWorldInputUserName"),
			new UnityResourceBase( (short)eType.SEL_COUNTRY, "preWorldSelectCountry"),
			new UnityResourceBase( (short)eType.INFOMATION_LIST, "preWorldInfomationList"),
			new UnityResourceBase( (short)eType.INFOMATION, "preWorldInfomation"),
		};

		/// <summary>
		/// The lookup is by array position and not by each entry's stored Id, so
		/// Data((short)eType.WORLD_SEL) returns the second entry, preWorldSelectMain.
		/// </summary>
		public override UnityResourceBase Data(short id) { return this.resources[(int)id]; }
	}
}
