// The player: the engine's part of the game. In the engine a scene file holds the objects and the
// engine runs them; here each scene name that the code loads is registered with a builder that
// makes the scene's objects and their components. The player starts StartUp, runs the engine loop
// for the frames given (or until Application.Quit), feeds taps from a file and prints each scene
// change and the game's log; then the application quits, which saves the PlayerPrefs.
//   Player FRAMES [TAPS_FILE [FIRST_SCENE]]      TAPS_FILE: lines "frame x y" (800x480 layout, y from the top),
//   or "frame text WORD": the word typed into the focused text field (the named one last tapped), else the next one drawn,
//   or "frame drag X1 Y1 X2 Y2 N": press at (X1,Y1), move to (X2,Y2) over N frames, release
//   FIRST_SCENE: the first scene of the game, after StartUp's install (a debug build's is DebugStartMenu)
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		public const int ScreenWidth = 800;
		public const int ScreenHeight = 480;

		public static int Main(string[] args)
		{
			int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
			Dictionary<int, string> texts = new Dictionary<int, string>();
			Dictionary<int, Vector3> drags = new Dictionary<int, Vector3>();
			Dictionary<int, Vector2> taps = ReadTaps(args.Length > 1 ? args[1] : null, texts, drags);
			Engine.OnLog = line => Console.Out.WriteLine(Time.frameCount + " " + line);
			if (args.Length > 2) s_FirstScene = args[2];
			Start();
			for (int frame = 0; frame < frames && !Engine.QuitRequested; frame++)
			{
				Vector2 tap;
				if (taps.TryGetValue(frame, out tap)) Tap(tap.x, tap.y);
				Vector3 drag;
				if (drags.TryGetValue(frame, out drag)) Engine.FeedMouse(drag.x, ScreenHeight - drag.y, drag.z > 0);
				if (texts.ContainsKey(frame)) { Engine.OnLog("[Player] text " + texts[frame]); Engine.FeedText(texts[frame]); }
				Frame();
			}
			Engine.Quit();
			return 0;
		}

		// The game's tables, asset list and bundles come in only through StartUp's install, so a build
		// whose first scene is another (a debug build: DebugStartMenu) has StartUp hand on to it in
		// place of Initialize.
		static string s_FirstScene;

		// Registers the scenes and builds the first one, StartUp.
		public static void Start()
		{
			// the game's Resources (src/Resources, copied beside the player) unless a folder is given
			if (Environment.GetEnvironmentVariable("UNITY_STANDIN_RESOURCES") == null)
				Environment.SetEnvironmentVariable("UNITY_STANDIN_RESOURCES", Path.Combine(AppContext.BaseDirectory, "Resources"));
			Engine.SetScreenSize(ScreenWidth, ScreenHeight);
			RegisterScenes();
			Engine.LoadScene("StartUp");
		}

		// One frame. The game counts time in frames (30 a second) and polls its downloads, which run
		// in real time, so each frame leaves them a little real time too.
		public static void Frame()
		{
			Engine.RunFrame();
			Thread.Sleep(5);
		}

		// A tap at a point of the 800x480 layout (y from the top), held for one frame.
		public static void Tap(float x, float y)
		{
			Engine.OnLog("[Player] tap " + x + " " + y);
			Engine.FeedTap(x, ScreenHeight - y);
		}

		static Dictionary<int, Vector2> ReadTaps(string file, Dictionary<int, string> texts, Dictionary<int, Vector3> drags)
		{
			Dictionary<int, Vector2> taps = new Dictionary<int, Vector2>();
			if (file == null) return taps;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (f.Length < 3 || f[0].StartsWith("#")) continue;
				if (f[1] == "text") { texts[int.Parse(f[0])] = f[2]; continue; }
				if (f[1] == "drag")
				{
					// the mouse held from (X1,Y1) to (X2,Y2) over N frames, released in the frame after
					int f0 = int.Parse(f[0]), n = int.Parse(f[6]);
					float x1 = float.Parse(f[2]), y1 = float.Parse(f[3]), x2 = float.Parse(f[4]), y2 = float.Parse(f[5]);
					for (int i = 0; i <= n; i++) drags[f0 + i] = new Vector3(x1 + (x2 - x1) * i / n, y1 + (y2 - y1) * i / n, 1);
					drags[f0 + n + 1] = new Vector3(x2, y2, 0);
					continue;
				}
				taps[int.Parse(f[0])] = new Vector2(float.Parse(f[1]), float.Parse(f[2]));
			}
			return taps;
		}

		// Each scene that the code loads by name, with the objects that it holds.
		public static void RegisterScenes()
		{
			Engine.MissingResource = Prefab;
			Engine.RegisterScene("StartUp", () => Obj("StartUp", typeof(StartUp), typeof(DbAccess), typeof(WebPage)));
			Engine.RegisterScene("Initialize", () =>
			{
				if (s_FirstScene != null) { Application.LoadLevel(s_FirstScene); s_FirstScene = null; return; }
				Obj("Initialize", typeof(Initialize));
				Common();
			});
			Engine.RegisterScene("TitleWorldSelect", () => Obj("WorldScene", typeof(WorldScene)));
			Engine.RegisterScene("UserRegist", () => Obj("UserRegistScene", typeof(UserRegistScene), typeof(DbAccess)));
			Engine.RegisterScene("Logout", () => Obj("LogoutScene", typeof(LogoutScene)));
			Engine.RegisterScene("Stronghold", () => Obj("StrongholdScene", typeof(StrongholdScene), typeof(DbAccess)));
			Engine.RegisterScene("DeckManager", () => Obj("DeckManagerScene", typeof(DeckManagerScene), typeof(DbAccess)));
			Engine.RegisterScene("Battle2NetMatching", () => Obj("Battle2NetMatchingScene", typeof(Battle2NetMatchingScene), typeof(DbAccess)));
			Engine.RegisterScene("Battle", () =>
			{
				Obj("BattleScene", typeof(BgManager), typeof(CharacterManager), typeof(CharacterBossManager), typeof(EffectManager),
					typeof(DbAccess), typeof(Battle2Main));
				GameObject cam = Obj("root_cam", typeof(Camera), typeof(Animation), typeof(CameraManager), typeof(AnimationControl), typeof(CameraModeFollow), typeof(CameraModeLookAt));
				// the values that the scene file gives in the inspector: a preset camera for each camera type, the
				// camera's animation (no clips: the art is missing)
				cam.GetComponent<CameraManager>().cameraList = Array.ConvertAll(Enum.GetNames(typeof(CameraManager.eType)), n => Obj(n, typeof(Camera)).GetComponent<Camera>());
				// (no source:) an interpolation that reaches its target at once
				cam.GetComponent<CameraManager>().linerParam = new CameraManager.LinerParam { positionDamping = 30, rotationDamping = 30, fovDamping = 30 };
				Obj("animobj", typeof(Animation)).transform.parent = cam.transform; // the stage animations' node, its first child
				cam.GetComponent<AnimationControl>().animComponent = cam.GetComponent<Animation>();
				cam.GetComponent<AnimationControl>().animClipList = new AnimationClip[0];
				// a blank prefab with its animation for each effect, and the parameters of each effect of the
				// effect bundle
				EffectManager effects = GameObject.Find("BattleScene").GetComponent<EffectManager>();
				effects.resources = Array.ConvertAll(Enum.GetNames(typeof(EffectManager.eType)), n => new EffectManager.EffectResource { name = n, obj = Prefab(n, typeof(Animation)) });
				effects.localizeEffectParams = Array.ConvertAll(Enum.GetNames(typeof(nsResource.LocalizeEffectResource.eType)), n => new EffectManager.LocalizeEffectParam { name = n });
				Obj("root_cam_boss");
				// the unit points that the scene file places (no source: rows facing each other along z): six a team
				// (a tank takes the sixth), nine in the second lines (a tank the ninth), four explosion points a team;
				// the huge boss stage's (UnitPoint_BS01) the same, and five explosion points on each of the boss's four parts
				foreach (string name in new[] { "UnitPoint", "UnitPoint_BS01" })
				{
					SetUnitPoint points = Obj(name, typeof(SetUnitPoint)).GetComponent<SetUnitPoint>();
					points.worldCenter = Obj("worldCenter").transform;
					points.teamA = Points(6, -30);
					points.teamB = Points(6, 30);
					points.teamASub = Points(9, -50);
					points.teamBSub = Points(9, 50);
					points.explosionA = Array.ConvertAll(Points(4, -20), p => p.point);
					points.explosionB = Array.ConvertAll(Points(4, 20), p => p.point);
					points.explossionBBs01_00 = points.explossionBBs01_01 = points.explossionBBs01_02 = points.explossionBBs01_03 = Array.ConvertAll(Points(5, 40), p => p.point);
				}
			});
			Engine.RegisterScene("DebugStartMenu", () => { if (GameObject.Find("CommonObject") == null) Common(); Obj("DebugStartMenu", typeof(DebugStartMenu), typeof(DbAccess)); });
			Engine.RegisterScene("DebugPrivilixIdMake", () => Obj("DebugPrivilixIdMakeScene", typeof(DebugPrivilixIdMakeScene)));
			Engine.RegisterScene("DebugCardCheck", () => Obj("DebugCardCheckScene", typeof(DebugCardCheck), typeof(DebugCharaModelCheck)));
			Engine.RegisterScene("DebugBgmViewer", () => Obj("DebugBgmViewer", typeof(DebugBgmViewer)));
		}

		// n points in a row across x, at z
		static SetUnitPoint.pointParam[] Points(int n, float z)
		{
			SetUnitPoint.pointParam[] list = new SetUnitPoint.pointParam[n];
			for (int i = 0; i < n; i++)
			{
				list[i] = new SetUnitPoint.pointParam { point = Obj("point").transform };
				list[i].point.position = new Vector3(10 * i, 0, z);
			}
			return list;
		}

		// The objects that live through every later scene (each marks itself DontDestroyOnLoad).
		static void Common()
		{
			GameObject common = Obj("CommonObject", typeof(DbAccess), typeof(TouchInput), typeof(ComGMenu), typeof(UnityResources),
				typeof(FontObject), typeof(MainController), typeof(HGLPluginController), typeof(ComUpdate));
			FontObject font = common.GetComponent<FontObject>();
			font.m_FontSize00 = font.m_FontSize01 = 20;
			font.m_FontPrefab = Prefab("FontPrefab", typeof(GUIText));
			Obj("SysSoundObject").transform.parent = common.transform;
			Obj("Camera2D", typeof(Camera), typeof(Camera2D), typeof(GUIFader), typeof(GUIBlackBorder)).tag = "MainCamera";
			Obj("AssetBundleManager", typeof(AssetBundleManager));
			Obj("HspPlugin", typeof(HSPUnityPluginController));
			Obj("NoahHandler", typeof(NoahHandler));
		}

		// A scene object with its components, their art fields given blank placeholders.
		static GameObject Obj(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			foreach (Type t in components) Blank(go.AddComponent(t));
			return go;
		}

		// A prefab (in no scene until instantiated) that carries the components given.
		static GameObject Prefab(string name, params Type[] components)
		{
			GameObject go = Engine.CreatePrefab(name);
			foreach (Type t in components) Blank(go.AddComponent(t));
			return go;
		}

		// The prefabs whose script has another name than the prefab.
		static readonly Dictionary<string, Type> s_PrefabScripts = new Dictionary<string, Type>
		{
			{ "preMenuDialogAreaSelect", typeof(StrongholdSelectDialogWindow) },
			{ "preEventDialog", typeof(StrongholdEventDialog) },
			{ "preCardPackOpenInfo", typeof(StrongholdCardPackOpenInfo) },
			{ "preCharge", typeof(StrongholdCharge) },
			{ "preQuestHelpDialog", typeof(StrongholdQuestHelpDialog) },
			{ "preDeckManagerSort", typeof(DeckManagerSortDialog) },
		};

		// Resources.Load of a path with no file: the art (textures under 2D/GUITexture/ and 2D/TumePng/)
		// is a blank texture, a sound (under Sounds/) a silent clip, a model (under Models/) a blank prefab;
		// else a prefab named after the component it carries
		// (ScriptObject/World/preWorldTitle carries WorldTitle) or given in s_PrefabScripts, else nothing.
		static UnityEngine.Object Prefab(string path)
		{
			string name = Path.GetFileName(path);
			// the card list's bar is as wide as the list (its scroll area, 474, less the bar's margin of 10 at each side) and
			// as high as a row (54): a tap on it past its check box opens the card
			if (name == "cd_shop_mlt_bar_b") return new Texture2D(454, 54) { name = name };
			if (path.StartsWith("2D/GUITexture/") || path.StartsWith("2D/TumePng/")) return new Texture2D(4, 4) { name = name };
			if (path.StartsWith("Sounds/")) return new AudioClip { name = name };
			// the battle's models from Resources (shadows, sound objects) are blank; a sound object carries the two
			// audio channels that Sound.PlaySE plays on
			if (path.StartsWith("Models/prefab/soundset/")) return Prefab(name, typeof(AudioSource), typeof(AudioSource));
			if (path.StartsWith("Models/")) return Engine.CreatePrefab(name);
			Type type;
			if (!s_PrefabScripts.TryGetValue(name, out type)) type = typeof(StartUp).Assembly.GetType(name.StartsWith("pre") ? name.Substring(3) : name);
			if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) return null;
			GameObject go = Prefab(name, type);
			// the values that the scene files give in the inspector
			WorldSelectMain worldSelect = go.GetComponent<WorldSelectMain>();
			if (worldSelect != null)
			{
				worldSelect.m_InfoMsgStartPos = new Vector2(330, 330);
				worldSelect.m_InfMsgOfsY = 30;
			}
			// the mail box's layout: a list of 60-high rows from (40, 110), in screen coordinates
			MenuWindow_Mail mail = go.GetComponent<MenuWindow_Mail>();
			if (mail != null)
			{
				MenuWindow_Mail.MailListParam l = mail.mailListParam;
				l.scrViewULX = 40; l.scrViewULY = 110; l.scrViewWidth = 600; l.scrViewHeight = 300; l.itemHeight = 60; l.保護メール最大件数 = 10;
				l.保護チェック_X = 50; l.チェックBOX_X = 90; l.保護チェック_Y = l.チェックBOX_Y = 125; l.保護チェック_幅 = l.保護チェック_高さ = l.チェックBOX_幅 = l.チェックBOX_高さ = 30;
				l.受信_件名_X = l.報告書_結果_X = l.送信_件名_X = l.BL_名前_X = 130; l.受信_件名_W = l.送信_件名_W = 250; l.報告書_結果_W = 60;
				l.報告書_件名_X = 200; l.報告書_件名_W = 300; l.BL_名前_W = l.BL_師団名_W = 200; l.BL_師団名_X = 340;
				l.受信_送信者_X = l.送信_送信先_X = 390; l.受信_送信者_W = l.送信_送信先_W = 130; l.受信_時間_X = l.報告書_時間_X = l.送信_時間_X = 530; l.受信_時間_W = l.報告書_時間_W = l.送信_時間_W = 80;
				l.受信_件名_Y = l.受信_送信者_Y = l.受信_時間_Y = l.報告書_結果_Y = l.報告書_件名_Y = l.報告書_時間_Y = l.送信_件名_Y = l.送信_送信先_Y = l.送信_時間_Y = l.BL_名前_Y = l.BL_師団名_Y = 110;
				MenuWindow_Mail.MailArticleParam a = mail.mailArticleParam;
				a.送信者_X = a.件名_X = a.本文_X = 40; a.宛先_X = 260; a.日時_X = 460; a.送信者_Y = a.宛先_Y = 60; a.件名_Y = a.日時_Y = 95; a.本文_Y = 130;
				a.送信者_幅 = a.宛先_幅 = 200; a.件名_幅 = 400; a.日時_幅 = 150; a.本文_幅 = 560; a.送信者_高さ = a.宛先_高さ = a.件名_高さ = a.日時_高さ = 30; a.本文_高さ = 250;
			}
			// the profile's medal icons: one blank texture for each of the 14 medals that its titles name
			MenuWindow_Profile profile = go.GetComponent<MenuWindow_Profile>();
			if (profile != null)
			{
				profile.勲章アイコンリスト = new Texture2D[14];
				for (int i = 0; i < 14; i++) profile.勲章アイコンリスト[i] = new Texture2D(4, 4);
			}
			// the ranking sort dialog's list: rows 50 apart from (200, 100)
			MenuDialogSortRanking sort = go.GetComponent<MenuDialogSortRanking>();
			if (sort != null)
			{
				sort.スクロールエリアX = sort.項目ボタンX = 200; sort.スクロールエリアY = sort.項目ボタンY = 100;
				sort.スクロールエリア幅 = 400; sort.スクロールエリア高さ = 350; sort.項目高さ = 50;
			}
			// the division board: the thread list from (120, 80); a thread's text, its comments and the comment field
			DivisionThreadList threads = go.GetComponent<DivisionThreadList>();
			if (threads != null) { threads.m_ScrollRect = new Rect(120, 80, 600, 300); threads.m_StartPosY = 80; }
			DivisionThreadMain thread = go.GetComponent<DivisionThreadMain>();
			if (thread != null)
			{
				thread.m_ThreadDetailRect = new Rect(120, 60, 560, 100); thread.m_CommentListRect = new Rect(120, 170, 560, 150);
				thread.m_CommentLetterRect = thread.m_CommentLetterOutlineRect = thread.m_EditCommentRect = new Rect(120, 330, 460, 40);
				thread.m_DeleteThreadButton = new Rect(700, 60, 60, 30);
			}
			// a new thread: its title field, its letter area below, the create button at the bottom right
			DivisionCreateThread newThread = go.GetComponent<DivisionCreateThread>();
			if (newThread != null)
			{
				newThread.m_TitleRect = newThread.m_TitleTextRect = new Rect(120, 70, 400, 40);
				newThread.m_ScrollRect = newThread.m_LetterRect = new Rect(120, 130, 560, 200);
				newThread.m_ButtonPos = new Vector2(600, 400); newThread.m_ThreadLetterLineMax = 5;
			}
			// the join requests: rows 60 apart from (120, 90), the permit button at x 500, the reject button at x 600
			DivisionJoinPermit permit = go.GetComponent<DivisionJoinPermit>();
			if (permit != null)
			{
				permit.m_ScrollArea = new Rect(100, 80, 600, 320); permit.m_MsgOfsY = 60; permit.m_MsgStartPosY = permit.m_ButtonStartPosY = 90;
				permit.m_NameMsgStartPoxX = 120; permit.m_LeftButtonPosX = 500; permit.m_RightButtonPosX = 600; permit.m_PermitButtonWid = 80; permit.m_ButtonHei = 40;
			}
			// the posts to nominate: rows 60 apart from (120, 100), their buttons at x 500
			DivisionNominate nominate = go.GetComponent<DivisionNominate>();
			if (nominate != null)
			{
				nominate.m_ScrollArea = new Rect(100, 80, 600, 300); nominate.m_PostMsgPosX = 120; nominate.m_PostUserNamePosX = 300; nominate.m_MsgPosY = 100;
				nominate.m_ButtonStartPosX = 500; nominate.m_ButtonStartPosY = 100; nominate.m_ButtonWidth = 120; nominate.m_ButtonHeight = 40; nominate.m_ButtonOfsY = 60;
			}
			return go;
		}

		// The art is missing: each public texture, font, skin, style and material field gets a blank one.
		static void Blank(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				object blank = null;
				if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) blank = new Texture2D(4, 4) { name = f.Name };
				else if (f.FieldType == typeof(Font)) blank = new Font();
				else if (f.FieldType == typeof(GUIStyle)) blank = new GUIStyle();
				else if (f.FieldType == typeof(Material)) blank = new Material(Shader.Find("Diffuse"));
				else if (f.FieldType == typeof(GUISkin))
				{
					GUISkin skin = ScriptableObject.CreateInstance<GUISkin>();
					skin.font = new Font();
					skin.customStyles = new GUIStyle[64];
					for (int i = 0; i < skin.customStyles.Length; i++) skin.customStyles[i] = new GUIStyle();
					blank = skin;
				}
				if (blank != null) f.SetValue(c, blank);
			}
		}
	}

	// The web page that hosts a web player: StartUp asks it (ExternalCall "SendAccidDataToUnity")
	// for the account id and the ticket, and waits for both. The page answers at once.
	public class WebPage : MonoBehaviour
	{
		void Start()
		{
			if (Application.platform != RuntimePlatform.WindowsWebPlayer && Application.platform != RuntimePlatform.OSXWebPlayer) return;
			// the page hands on only the account that it is given
			string accid = Environment.GetEnvironmentVariable("GAME_ACCID");
			string ticket = Environment.GetEnvironmentVariable("GAME_TICKET");
			if (accid == null || ticket == null) return;
			StartUp startUp = GetComponent<StartUp>();
			startUp.ConnectWebScriptSetAccid(accid);
			startUp.ConnectWebScriptSetTicket(ticket);
		}
	}
}
