using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using nsSWF_UV_ID;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class UiResTests : IDisposable
	{
		readonly GameRig m_Rig = new GameRig();
		readonly List<(int id, float w, float h)> m_OldSizes = new List<(int, float, float)>();

		static object S(string path, params object[] args) { return GameRig.S(path, args); }

		public void Dispose()
		{
			// Sizes go back before the rig is disposed, in the order they were recorded.
			foreach (var s in m_OldSizes) SetSize(s.id, s.w, s.h);
			m_Rig.Dispose();
		}

		static void SetSize(int id, float w, float h)
		{
			sprite_uv_data.SpriteUVList2[id, (int)eSpriteUVData2.SpriteUvDataSizeX2] = w;
			sprite_uv_data.SpriteUVList2[id, (int)eSpriteUVData2.SpriteUvDataSizeY2] = h;
		}

		// The pixel size of a sprite image, as the Flash export's UV table gives it.
		void ImageSize(int id, float w, float h)
		{
			// The current width and height are saved first, so Dispose can restore them.
			m_OldSizes.Add((id, sprite_uv_data.SpriteUVList2[id, (int)eSpriteUVData2.SpriteUvDataSizeX2], sprite_uv_data.SpriteUVList2[id, (int)eSpriteUVData2.SpriteUvDataSizeY2]));
			SetSize(id, w, h);
		}

		// An animation file (2D/FlashBin): a LABEL block (all labels at frame 0) and an ANIME block of
		// one frame that shows each image with its affine matrix (a, b, c, d, tx, ty).
		void Anime(string name, int labels, params (int id, float[] affine)[] images)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			// The ANIME block starts after the 16-byte header and the labels' two bytes each,
			// rounded up to four: one label gives 16 + 4 = 20; thirteen give 16 + 28 = 44.
			int anime = 16 + ((labels * 2 + 3) & ~3);
			w.Write(Encoding.ASCII.GetBytes("LABEL"));
			// The header keeps the ANIME offset at byte 8, the label count at 12 and the labels'
			// frames from 16.
			ms.Position = 8;
			w.Write((ushort)anime);
			ms.Position = 12;
			w.Write((byte)labels);
			ms.Position = 16;
			for (int i = 0; i < labels; i++) w.Write((ushort)0);
			ms.Position = anime;
			w.Write(Encoding.ASCII.GetBytes("ANIME"));
			ms.Position = anime + 12;
			// Writes the single frame's counts; the image count appears both as a ushort and as a
			// byte.
			w.Write((ushort)1);
			w.Write((ushort)0);
			w.Write((ushort)images.Length);
			w.Write((ushort)0);
			w.Write((ushort)0);
			w.Write((byte)images.Length);
			w.Write((byte)0);
			foreach (var img in images)
			{
				w.Write(img.id);
				foreach (float f in img.affine) w.Write(f);
				// Each image entry is its int id, its six affine floats, then this fixed 12-byte
				// tail.
				w.Write(new byte[] { 255, 255, 255, 255, 0, 0, 0, 0, 0, 0, 0, 0 });
			}
			m_Rig.File(m_Rig.Res, "2D/FlashBin/" + name + ".bytes", ms.ToArray());
		}

		[Fact]
		public void FlashUiHitTestFollowsTheAnimeMatrixAndTheSlotMoveScaleAndTurn()
		{
			ImageSize(3000, 40, 20);
			Anime("tst_btn", 1, (3000, new float[] { 1, 0, 0.5f, 1, 10, 4 }));	// x' = x + y/2 + 10, y' = y + 4
			m_Rig.CommonObject();
			FlashUI fla = (FlashUI)S("nsCommon.Common.RefFlashUI");
			int no = fla.SetData(0, new[] { "tst_btn" }, 0, true);
			fla.PlayAnimeLoop(no);
			fla.SetPos(no, 100, 50);
			fla.SetScale(no, 2, 2);
			Engine.RunFrame();
			// screen = (100, 50) + 2 * anime point; the image is 40x20
			Assert.True(fla.CheckRectHit(no, 3000, 170, 78));	// image point (20, 10)
			Assert.False(fla.CheckRectHit(no, 3000, 110, 70));	// (-8, 6)
			Assert.False(fla.CheckRectHit(no, 3000, 150, 100));	// (.., 21)
			Assert.False(fla.CheckRectHit(no, 3000, 132, 94));	// (-3, 18): inside were the shear left out or read as b
			Assert.False(fla.CheckRectHit(no, 3001, 170, 78));
			fla.SetRotate(no, Mathf.PI / 2);	// a quarter turn: (x, y) -> (-y, x), then the move
			Engine.RunFrame();
			// The anime point (35, 14) turns to (-14, 35), is scaled to (-28, 70), then moved to
			// (72, 120).
			Assert.True(fla.CheckRectHit(no, 3000, 72, 120));	// image point (20, 10)
			Assert.False(fla.CheckRectHit(no, 3000, 170, 78));
		}

		[Fact]
		public void FlashUiPlaysAnAnimeWhoseFrameHoldsNoImage()
		{
			// With no images, the test passes as long as Update and Draw throw nothing.
			Anime("tst_blank", 1);
			m_Rig.CommonObject();
			FlashUI fla = (FlashUI)S("nsCommon.Common.RefFlashUI");
			int no = fla.SetData(0, new[] { "tst_blank" }, 0, true);
			fla.PlayAnimeLoop(no);
			fla.Update();
			fla.Draw(Matrix4x4.identity);
		}

		[Fact]
		public void GuiFaderFadeOutDuringADelayedFadeInEndsOpaque()
		{
			m_Rig.CommonObject();
			GUIFader.StartFadeInDelay(0.5f);
			for (int i = 0; i < 10; i++) Engine.RunFrame();	// the 15-frame wait has begun
			// The fade-out starts while the delayed fade-in is still waiting, and must still end
			// opaque.
			GUIFader.StartFadeOut();
			for (int i = 0; i < 30; i++) Engine.RunFrame();
			Assert.True(GUIFader.IsEndFadeOut());
			GUIFader.SetAlpha(0);
		}

		[Fact]
		public void UiNodeMovedToAnotherParentIsUpdatedFromThatParentOnly()
		{
			UIBase a = new UIBase(), b = new UIBase(), c = new UIBase();
			a.Initialize(); b.Initialize(); c.Initialize();
			a.AddChild(c);
			b.AddChild(c);
			// Adding c to b takes it out of a's child list.
			Assert.Empty(a.ChildUIList);
			c.Destroy();
			// a must not reach the destroyed c, which now belongs to b.
			a.Update();
		}

		[Fact]
		public void ScrollUiTapSelectsARowAndHoldingTheTrackScrollsTowardTheFinger()
		{
			// Six 240x58 rows stacked 58 apart, plus a 20x354 track image at (254, 4).
			var parts = Enumerable.Range(0, 6).Select(i => (3108 + i, new float[] { 1, 0, 0, 1, 0, 58 * i })).ToList();
			parts.Add((3114, new float[] { 1, 0, 0, 1, 254, 4 }));
			for (int i = 0; i < 6; i++) ImageSize(3108 + i, 240, 58);
			ImageSize(3114, 20, 354);
			foreach (string name in nsCOMMON_SCRL.common_scrl_anm_data.AnmList) Anime(name, 13, parts.ToArray());
			m_Rig.CommonObject();
			// the six rows at y 88+58*i (x 16..256), the track at x 270..290, y 92..446
			ScrollUI scroll = new ScrollUI(ScrollUI.eScrollType.SCROLL_AREA_6);
			scroll.SetContentsCount(20);
			scroll.OpenUI();
			Action frame = () => { scroll.Update(); Engine.RunFrame(); };
			frame();
			// The tap's y is measured from the bottom of a 480-high screen; 233 from the top falls
			// in row 2, whose span is 204 to 262.
			Engine.FeedTap(100, 480 - 233);	// row 2
			for (int i = 0; i < 5; i++) frame();
			Assert.Equal(2, scroll.SelectIndex);
			// y 400 from the top is on the track below the box, so holding there scrolls down.
			Engine.FeedMouse(280, 480 - 400, true);	// held on the track below the box
			Engine.RunFrame();
			for (int i = 0; i < 21; i++) frame();
			Assert.Equal(3, scroll.ScrollIndex);
			Assert.Equal(5, scroll.SelectIndex);
			for (int i = 0; i < 150; i++) frame();
			Assert.Equal(12, scroll.ScrollIndex);	// the box (6/20 of the track) has reached the finger
		}

		[Fact]
		public void MessageTableGivesEachEntrysHeaderUtf8TextAndCommands()
		{
			m_Rig.CommonObject();
			// Each entry is its text, its (id, param, byte offset) commands and a count that
			// becomes m_WordNum; entry 0 is left out and reads as empty.
			m_Rig.LoadMessages(GameRig.MessageTable(3, new Dictionary<int, (string, int[][], int)>
			{
				[1] = ("所持金\n2行目", new int[0][], 2),
				[2] = ("A: B:", new[] { new[] { 0, 0, 2 }, new[] { 0, 5, 5 } }, 4),
			}));
			MessageLoader loader = (MessageLoader)S("nsCommon.Common.GetMessageLoader");
			Assert.Equal(3, loader.MessageNum);
			Assert.Equal("", loader.MsgParam[0].m_Str);
			Assert.Equal("所持金\n2行目", loader.MsgParam[1].m_Str);
			Assert.Null(loader.MsgParam[1].CommandData);
			MessageHeaderData h = loader.MsgParam[2].HeaderData;
			// m_MsgByteSize 5 is the UTF-8 length of "A: B:" and m_CommandNum counts the two
			// commands.
			Assert.Equal(new[] { 5, 1, 4, 20, 0x102030, 2, 2, 4 },
				new[] { h.m_MsgByteSize, h.m_TextHAlignId, h.m_TextAnchorId, h.m_FontDefaultDispSize, h.m_FontDefaultColor, h.m_LineSpace, h.m_CommandNum, h.m_WordNum });
			MessageCommandData c = loader.MsgParam[2].CommandData[1];
			Assert.Equal(new[] { 0, 5, 5 }, new[] { c.m_Id, c.m_Param, c.m_ByteOfs });
			Assert.Equal("A: B:", loader.GetMessage((nsMsgEnum.MsgEnumData.eMsgNum)2));
		}

		[Fact]
		public void GuiMessagePutsTheArgumentsAtTheReplaceCommandsAndDropsColourMarkers()
		{
			m_Rig.CommonObject();
			m_Rig.LoadMessages(GameRig.MessageTable(3, new Dictionary<int, (string, int[][], int)>
			{
				// Entry 1's commands are colour markers, which GetMessage leaves out of the text.
				[1] = ("Red!", new[] { new[] { 2, 0xFF0000, 0 }, new[] { 3, 0, 3 } }, 2),
				[2] = ("A: B:", new[] { new[] { 0, 0, 2 }, new[] { 0, 5, 5 } }, 4),
			}));
			GuiMessage msg = new GuiMessage();
			msg.SetMessage((nsMsgEnum.MsgEnumData.eMsgNum)2, 400, 240, 317);
			// Command 0 at byte 2 takes argument 0 (317); the one at byte 5 asks for argument 5,
			// which was not given.
			Assert.Equal("A:317 B:none", msg.GetMessage());	// an argument index past those given shows "none"
			msg.SetMessage((nsMsgEnum.MsgEnumData.eMsgNum)1, 400, 240);
			Assert.Equal("Red!", msg.GetMessage().TrimEnd('\n'));
		}

		[Fact]
		public void SystemSeGoesOutAtTheOptionVolumeAndNotWhileSeIsOff()
		{
			foreach (string se in new[] { "se_ok", "se_cancel", "se_window_on", "se_window_off", "se_check_box", "se_button_touch", "se_title_touch", "se_warning", "se_boss_warning" })
				m_Rig.File(m_Rig.Res, "Sounds/Se/" + se + ".wav", new byte[4]);
			GameObject common = m_Rig.CommonObject();
			nsCommon.ComSound sound = (nsCommon.ComSound)S("nsCommon.Common.GetComSound");
			// A setting of 60 plays at volume 0.6.
			S("nsCommon.ComOption.SetSeVol", 60);
			sound.SetCancel();
			AudioSource played = common.GetComponents<AudioSource>().Single(a => a.isPlaying);
			Assert.Equal("se_cancel", played.clip.name);
			Assert.Equal(0.6f, played.volume, 3);
			S("nsCommon.ComOption.SetSeVol", 0);	// volume 0 turns SE off
			sound.SetOk();
			// Only the earlier cancel sound is still playing, so SetOk played nothing.
			Assert.Single(common.GetComponents<AudioSource>().Where(a => a.isPlaying));
		}
	}
}
