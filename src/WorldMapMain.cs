/*
 * Switches the world map screens by polling ComWorldMap.NextSeq each frame. Update first runs the
 * shared button input and the tutorial. CheckChangeSequence then maps the sequence to a prefab
 * type, waits for any fade-out and for the network queue to empty, and swaps the screens. MAIN_UI
 * stays alive but disabled while one sub screen, tracked in m_SubType, is open, and the sub screen
 * is destroyed on every switch. The screens share state through ComWorldMap static fields.
 * Resources are loaded in the constructor and released in OnDestroy after Close.
 */
using UnityEngine;
using nsResource;

//=================================================================
// ワールドマップ (拠点の中)
//   ComWorldMap のシーケンスに合わせて画面(プレハブ)を生成・破棄する。
//   TO_xxx のシーケンスは拠点シーンが見て処理する。
//=================================================================
public class WorldMapMain
{
	private const string PREFAB_PATH = "ScriptObject/WorldMap/";
	/// <summary>
	/// TYPE_NUM is one past the last slot of m_MenuObj, so it marks "no screen" and must never be
	/// used as an index.
	/// </summary>
	private const WorldMapResource.eType TYPE_NONE = WorldMapResource.eType.TYPE_NUM;

	private GameObject[]			m_MenuObj;			// WorldMapResource.eType 順
	private WorldMapResource.eType	m_SubType;			// 開いているサブ画面 (MAIN_UI 以外)

	public WorldMapMain(DbAccess db, nsMenu.MenuMain hSubMenuMain)
	{
		ComWorldMap.SubMenuMain = hSubMenuMain;
		ComWorldMap.Tutorial = new WorldMapTutorial();

		m_MenuObj = new GameObject[(int)WorldMapResource.eType.TYPE_NUM];
		m_SubType = TYPE_NONE;
		for (int i = 0; i < m_MenuObj.Length; i++)
		{
			nsCommon.Common.GetResources().Container(UnityResources.eType.WORLD_MAP).Data((short)i).Load(PREFAB_PATH, -1);
		}
	}

	// シーケンスで開く画面
	private static WorldMapResource.eType GetMenuType(ComWorldMap.eSeq hSeq)
	{
		// Several entry sequences share one screen, e.g. AREA_RANK_FROM_PROFILE opens
		// AREA_RANKING; NONE and the TO_xxx sequences fall through to TYPE_NONE.
		switch (hSeq)
		{
		case ComWorldMap.eSeq.MAIN:
		case ComWorldMap.eSeq.MAIN_FROM_AREA_SURVEY_MAIL:	return WorldMapResource.eType.MAIN_UI;
		case ComWorldMap.eSeq.AREA_INFO:					return WorldMapResource.eType.AREA_INFO;
		case ComWorldMap.eSeq.AREA_DETAIL:
		case ComWorldMap.eSeq.AREA_DETAIL_FOR_SURVEY:		return WorldMapResource.eType.AREA_DETAIL;
		case ComWorldMap.eSeq.AREA_RESULT:
		case ComWorldMap.eSeq.AREA_RESULT_FROM_REPORT_MAIL:	return WorldMapResource.eType.AREA_RESULT;
		case ComWorldMap.eSeq.AREA_RANKING:
		case ComWorldMap.eSeq.AREA_RANK_FROM_PROFILE:
		case ComWorldMap.eSeq.AREA_RANK_FROM_DIVISION:		return WorldMapResource.eType.AREA_RANKING;
		case ComWorldMap.eSeq.BATTLE_RECORD:
		case ComWorldMap.eSeq.BATTLE_RECORD_FROM_ALL_RANK:	return WorldMapResource.eType.BATTLE_RECORD;
		}
		return TYPE_NONE;
	}

	// 画面の生成 (Awake で止めている Update を有効にする)
	private WorldMapMenuBase CreatePrefab(WorldMapResource.eType hType)
	{
		int key = (int)hType;
		// An existing instance is reused, so going back to MAIN_UI re-enables the disabled main
		// screen and calls OnOpen again instead of making a second copy.
		if (m_MenuObj[key] == null)
		{
			Object ori = nsCommon.Common.GetResources().Container(UnityResources.eType.WORLD_MAP).Data((short)key).Obj;
			m_MenuObj[key] = Object.Instantiate(ori) as GameObject;
		}
		WorldMapMenuBase menu = m_MenuObj[key].GetComponent<WorldMapMenuBase>();
		if (menu != null)
		{
			menu.enabled = true;
			menu.OnOpen();
		}
		return menu;
	}

	private void DestroyPrefab(WorldMapResource.eType hType)
	{
		if (hType == TYPE_NONE || m_MenuObj[(int)hType] == null)
		{
			return;
		}
		WorldMapMenuBase menu = m_MenuObj[(int)hType].GetComponent<WorldMapMenuBase>();
		if (menu != null)
		{
			menu.OnClose();
		}
		Object.Destroy(m_MenuObj[(int)hType]);
		m_MenuObj[(int)hType] = null;
	}

	// 拠点からワールドマップへ : 最初の画面は拠点が設定した NextSeq で開く
	public void Open()
	{
		ComWorldMap.InitializeButtonUI();
	}

	// ワールドマップから拠点へ
	public void Close()
	{
		DestroyPrefab(m_SubType);
		DestroyPrefab(WorldMapResource.eType.MAIN_UI);
		m_SubType = TYPE_NONE;
		ComWorldMap.CurrentObj	= null;
		ComWorldMap.MainUIObj	= null;
		ComWorldMap.Seq			= ComWorldMap.eSeq.NONE;
		// 拠点が処理した TO_xxx は消す (拠点が次の MAIN などを入れた時はそのまま)
		if (GetMenuType(ComWorldMap.NextSeq) == TYPE_NONE)
		{
			// Only sequences with no screen are cleared, e.g. TO_STRONGHOLD; a MAIN set by the
			// stronghold survives, so the next Open shows that screen.
			ComWorldMap.NextSeq = ComWorldMap.eSeq.NONE;
		}
		ComWorldMap.FinalizeButtonUI();
	}

	public void Update()
	{
		// Input is taken only when no requests are queued, the fade-in has finished and no dialog
		// is open, so taps during a switch or a request are ignored.
		if (ComWorldMap.Button != null && ComWorldMap.NetMain.GetQueCount() == 0 && GUIFader.IsEndFadeIn() && !MenuDialog_Base.IsOpened())
		{
			ComWorldMap.Button.Update();
		}
		WorldMapMainUI mainUI = ComWorldMap.MainUIObj as WorldMapMainUI;
		if (mainUI != null)
		{
			mainUI.UpdateWindowButton();
		}
		ComWorldMap.Tutorial.Update();
		CheckChangeSequence();
	}

	// シーケンスチェンジ : フェードアウトと通信を待って画面を切り替える
	private void CheckChangeSequence()
	{
		ComWorldMap.eSeq nextSeq = ComWorldMap.NextSeq;
		WorldMapResource.eType type = GetMenuType(nextSeq);
		if (type == TYPE_NONE)
		{
			return;
		}
		ComWorldMap.eChangeSeqFadeType fadeType = ComWorldMap.ChangeSeqFadeType;
		bool isFadeOut = (fadeType == ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT || fadeType == ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT_IN);
		if (isFadeOut && !GUIFader.IsEndFadeOut())
		{
			return;
		}
		// Requests sent by the tapped button, such as the two area info requests, must finish
		// before the new screen reads their data.
		if (ComWorldMap.NetMain.GetQueCount() > 0)
		{
			return;
		}

		ComWorldMap.PrevSeq = ComWorldMap.Seq;

		// サブ画面を閉じ、メイン画面は残して止める
		DestroyPrefab(m_SubType);
		m_SubType = TYPE_NONE;
		WorldMapMenuBase menu;
		if (type == WorldMapResource.eType.MAIN_UI)
		{
			menu = CreatePrefab(type);
			ComWorldMap.MainUIObj = menu;
		}
		else
		{
			if (ComWorldMap.MainUIObj != null)
			{
				// The main screen is disabled, not destroyed, so its areas survive; UpdateWindow
				// reads this enabled flag to decide whether to show the close button.
				ComWorldMap.MainUIObj.enabled = false;
			}
			menu = CreatePrefab(type);
			m_SubType = type;
		}
		ComWorldMap.CurrentObj = menu;

		ComWorldMap.Seq = nextSeq;
		WorldMapMainUI mainUI = ComWorldMap.MainUIObj as WorldMapMainUI;
		if (mainUI != null)
		{
			mainUI.UpdateWindow();
		}

		if (fadeType == ComWorldMap.eChangeSeqFadeType.USE_FADE_IN || fadeType == ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT_IN)
		{
			GUIFader.StartFadeIn();
		}
		ComWorldMap.Tutorial.UpdateSequenceChange();

		// 切り替え前に受信したデータで画面を作る
		if (menu != null)
		{
			menu.OnNetRecvCompleteWithChangeSeq();
		}
		// 次の画面のシーケンスは読まれた後に消す
		ComWorldMap.NextSeq = ComWorldMap.eSeq.NONE;
	}

	// 各画面は自分の OnGUI で描く
	public void OnGUIUpdate()
	{
	}

	public void OnDestroy()
	{
		Close();
		for (int i = 0; i < m_MenuObj.Length; i++)
		{
			nsCommon.Common.GetResources().Container(UnityResources.eType.WORLD_MAP).Data((short)i).Release();
		}
		ComWorldMap.SubMenuMain	= null;
	}
}
