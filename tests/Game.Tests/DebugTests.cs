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
		// at the table's third entry (Card Check) and shows only the entries marked shown, each a step
		// down and right; a tap where a hidden entry would be jumps nowhere.
		[Theory]
		[InlineData(200, 60, "TitleWorldSelect")]
		[InlineData(700, 100, "DebugPrivilixIdMake")]
		[InlineData(100, 140, "DebugCardCheck")]
		[InlineData(110, 210, "DebugBundleModelViewer")]
		[InlineData(120, 280, null)]
		public void AButtonOfTheSceneTableLoadsItsScene(int x, int y, string scene)
		{
			using (MenuGame game = new MenuGame())
			{
				FieldInfo[] loaded = { Flag("m_ParamLoad1Flg"), Flag("m_ParamLoad2Flg") };
				bool[] old = { (bool)loaded[0].GetValue(null), (bool)loaded[1].GetValue(null) };
				foreach (FieldInfo f in loaded) f.SetValue(null, true);	// as the Initialize scene leaves them
				// and the flash bundle read (its slot holds the bundle's number, 0 in MenuGame's asset list)
				object slot = ((System.Array)MenuGame.Game.GetType("nsCommon.ComAssetBundle").GetField("m_AssetData", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).GetValue(0);
				FieldInfo readNo = slot.GetType().GetField("m_ReadDataNo");
				object oldNo = readNo.GetValue(slot);
				readNo.SetValue(slot, 0);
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
					readNo.SetValue(slot, oldNo);
				}
			}
		}

		static FieldInfo Flag(string name) { return MenuGame.Game.GetType("nsCommon.Param2Common").GetField(name); }
	}

	// A debug build (example/taps-debug.txt, first scene DebugStartMenu): StartUp's install hands on to
	// the debug menu, which loads the common tables and reads the flash data itself; the id maker
	// opens from it and returns by both its buttons, Card Check opens and returns; BundleModelViewer,
	// a scene that nothing registers, logs the error and keeps the menu, whose top button opens the title.
	[Collection("Engine")]
	public class DebugRunTests
	{
		[Fact]
		public void TheDebugMenuOpensTheIdMakerAndTheTitle()
		{
			JobRun run = JobRun.Run("example/taps-debug.txt", 420, "DebugStartMenu");
			Assert.Equal(new[] { "StartUp", "Initialize", "DebugStartMenu", "DebugPrivilixIdMake", "DebugStartMenu",
				"DebugPrivilixIdMake", "DebugStartMenu", "DebugCardCheck", "DebugStartMenu", "TitleWorldSelect" }, run.Scenes);
			// the flash bundle: once by the install, once by the menu
			Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(run.Server, "GET /assets/unity4/web/web_flash.assetbundle").Count);
			Assert.Contains("[Error] Level 'DebugBundleModelViewer' couldn't be loaded", run.Game);
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}
}
