using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The debug menu (scene DebugStartMenu: DebugStartMenu with DbAccess) over the common objects of
	// MenuGame (MenuTests.cs), once the common tables are loaded.
	public class DebugTests
	{
		// Its scene table: the two top buttons jump to the title and the id maker, the list below starts
		// at the table's fourth entry and shows only the entries marked shown, each a step down and right;
		// a tap where a hidden entry would be jumps nowhere.
		[Theory]
		[InlineData(200, 60, "TitleWorldSelect")]
		[InlineData(700, 100, "DebugPrivilixIdMake")]
		[InlineData(100, 140, "DebugBundleModelViewer")]
		[InlineData(110, 210, null)]
		public void AButtonOfTheSceneTableLoadsItsScene(int x, int y, string scene)
		{
			using (MenuGame game = new MenuGame())
			{
				FieldInfo[] loaded = { Flag("m_ParamLoad1Flg"), Flag("m_ParamLoad2Flg") };
				bool[] old = { (bool)loaded[0].GetValue(null), (bool)loaded[1].GetValue(null) };
				foreach (FieldInfo f in loaded) f.SetValue(null, true);	// as the Initialize scene leaves them
				try
				{
					new GameObject("DebugStartMenu", typeof(DebugStartMenu), typeof(DbAccess));
					game.Run(() => false, null, 3);
					Engine.FeedTap(x, 480 - y);
					game.Run(() => Application.loadedLevelName != "Common", null, 10);
					Assert.Equal(scene ?? "Common", Application.loadedLevelName);
				}
				finally
				{
					for (int i = 0; i < 2; i++) loaded[i].SetValue(null, old[i]);
				}
			}
		}

		static FieldInfo Flag(string name) { return MenuGame.Game.GetType("nsCommon.Param2Common").GetField(name); }
	}
}
