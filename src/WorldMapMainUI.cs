/*
 * Runs the main world map screen. OnAwake registers the background and menu animations, the return
 * and record buttons, the area window tab and buttons, and the shared close button. When
 * WorldMapMain switches to this screen it calls OnNetRecvCompleteWithChangeSeq, which rebuilds one
 * tappable icon for each displayable area in ComWorldMap.NetGetAreaList. The buttons only send
 * requests and set the next sequence; WorldMapMain performs the switch once those requests finish.
 * While a sub screen is open this screen is disabled, and UpdateWindow then opens the close
 * button.
 */
using UnityEngine;
using nsWorldMapNet;
using eANM = nsCAMP_MARCH.camp_march_anm_data.eCAMP_MARCH_ANM_DATA;

//=================================================================
// ワールドマップのメイン画面 (WorldMapResource の preWorldMapMainUI)
//   エリア一覧の受信でエリアを並べ、タップしたエリアのエリア情報を開く。
//   エリアのウインドウ (情報・詳細・結果・順位) のタブとボタン、閉じるボタンも持つ。
//=================================================================
public class WorldMapMainUI : WorldMapMenuBase
{
	private const int BTN_AREA		= 2295;		// エリアのボタン
	private const int BTN_RETURN	= 2296;		// 戻るボタン
	private const int BTN_RECORD	= 2297;		// 戦況ボタン

	private enum eAnmNo { BG = 0, MENU, NUM }

	/// <summary>
	/// Same length and order as areaList, holding -1 for hidden areas; e.g. with the fourth area
	/// hidden, entry 3 is -1 and gets no button.
	/// </summary>
	private int[]						m_AreaAnm;		// エリアのアイコン (エリア一覧の順)
	private WorldMapAreaWindowTab		m_Tab;
	private WorldMapAreaWindowButton	m_WindowButton;

	protected override void OnAwake()
	{
		string[] fileList = nsCAMP_MARCH.camp_march_anm_data.AnmList;
		m_Anm = new int[(int)eAnmNo.NUM];
		m_Anm[(int)eAnmNo.BG]	= m_RefFlaUI.SetData((int)eANM.ANM_ID_CMP_MRC_BG, fileList, (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_MRC_ERBG_PACK, true);
		m_Anm[(int)eAnmNo.MENU]	= m_RefFlaUI.SetData((int)eANM.ANM_ID_CMP_MRC_MENU, fileList, (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_MRC_PACK, true);
		m_RefFlaUI.SetPos(m_Anm[(int)eAnmNo.MENU], ComWorldMap.RETURN_BUTTON_POSX, ComWorldMap.RETURN_BUTTON_POSY);
		foreach (int anm in m_Anm)
		{
			m_RefFlaUI.SetPri(anm, ComWorldMap.DISP_STAGE_PRI);
		}
		// Menu buttons are registered here and again in ClearArea after the button list is reset.
		AddMenuButton();

		// エリアのウインドウの部品 (ComWorldMap.Button で動く)
		m_Tab			= new WorldMapAreaWindowTab();
		m_WindowButton	= new WorldMapAreaWindowButton();
		ComWorldMap.CloseBtnUI = new CloseButtonUI();
		ComWorldMap.CloseBtnUI.SetPri(WORLDMAP_FLASH.PRI_BALLOON_TPOUCH_COMMAND);
		ComWorldMap.CloseBtnUI.SetOnTouchButtonFunc(OnCloseButton);
		ComWorldMap.CloseBtnUI.Close();

		// 弾薬・燃料ゲージ (拠点がワールドマップの位置に置いたもの)
		nsStronghold.ComStronghold.AmmoGage.OpenUI();
		nsStronghold.ComStronghold.FuelGage.OpenUI();
	}

	// エリア一覧でエリアを並べる
	private void SetupArea()
	{
		// Clearing first keeps repeated returns to MAIN_UI from stacking duplicate area animations
		// and buttons.
		ClearArea();
		WorldMapNetParamGetAreaList list = ComWorldMap.NetGetAreaList;
		if (list == null || list.areaList == null)
		{
			return;
		}
		string[] fileList = nsCAMP_MARCH.camp_march_anm_data.AnmList;
		m_AreaAnm = new int[list.areaList.Length];
		for (int i = 0; i < m_AreaAnm.Length; i++)
		{
			WorldMapNetParamGetAreaData area = list.areaList[i];
			m_AreaAnm[i] = -1;
			if (!ComWorldMap.IsDispArea(area.id))
			{
				continue;
			}
			int anm = m_RefFlaUI.SetData((int)eANM.ANM_ID_CMP_MRC_ERIA, fileList, (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_MRC_ERIA_PACK, true);
			// area.id starts at 1 while the position tables start at 0, so area id 1 uses position
			// entry 0.
			m_RefFlaUI.SetPos(anm, ComWorldMap.GetAreaPosX(area.id - 1), ComWorldMap.GetAreaPosY(area.id - 1));
			m_RefFlaUI.SetPri(anm, ComWorldMap.DISP_STAGE_PRI);
			// The list index i, not the area id, is handed back to OnAreaButton.
			m_ButtonUI.AddButtonIndex(anm, BTN_AREA, OnAreaButton, i);
			m_AreaAnm[i] = anm;
		}
	}

	private void ClearArea()
	{
		if (m_AreaAnm == null)
		{
			return;
		}
		m_ButtonUI.Initialize();
		AddMenuButton();
		foreach (int anm in m_AreaAnm)
		{
			if (anm >= 0) m_RefFlaUI.ClearData(anm);
		}
		m_AreaAnm = null;
	}

	private void AddMenuButton()
	{
		m_ButtonUI.AddButton(m_Anm[(int)eAnmNo.MENU], BTN_RETURN, OnReturnButtonFunc);
		m_ButtonUI.AddButton(m_Anm[(int)eAnmNo.MENU], BTN_RECORD, OnRecordButton);
	}

	// エリアをタップ : エリア情報へ (情報ウインドウは詳細の報酬も出す)
	private void OnAreaButton(int hIndex)
	{
		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		// The list index is stored here; GetLastSelectNetAreaId turns it into the id sent in both
		// requests.
		ComWorldMap.LastSelectAreaNo = hIndex;
		ComWorldMap.NetMain.SendReqGetAreaInfo(ComWorldMap.GetLastSelectNetAreaId());
		ComWorldMap.NetMain.SendReqGetAreaInfoDetail(ComWorldMap.GetLastSelectNetAreaId());
		SetNextSequence(ComWorldMap.eSeq.AREA_INFO, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
	}

	// 戦況 (世界情勢)
	private void OnRecordButton()
	{
		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		ComWorldMap.NetMain.SendReqGetWorldChronology();
		SetNextSequence(ComWorldMap.eSeq.BATTLE_RECORD, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT_IN);
	}

	// 戻る : 拠点へ
	public override void OnReturnButton()
	{
		// TO_STRONGHOLD has no screen in WorldMapMain, so the switch is left to the stronghold
		// scene.
		SetNextSequence(ComWorldMap.eSeq.TO_STRONGHOLD, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
	}

	// エリアのウインドウを閉じる : 開いている画面の戻る
	private void OnCloseButton()
	{
		if (ComWorldMap.CurrentObj != null)
		{
			// Closing runs the current screen's own return handler, so it behaves like that
			// screen's back button.
			ComWorldMap.CurrentObj.OnReturnButtonFunc();
		}
	}

	// 画面が変わる (NextSeq が次の画面の間) : タブとボタンを次の画面に合わせ、サブ画面では閉じるボタンを出す
	public void UpdateWindow()
	{
		m_Tab.UpdateDisp();
		m_WindowButton.UpdateDisp();
		if (enabled)
		{
			ComWorldMap.CloseBtnUI.Close();
		}
		else
		{
			ComWorldMap.CloseBtnUI.Open();
		}
	}

	// 毎フレーム : 弾薬警告ダイアログの結果を見る
	public void UpdateWindowButton()
	{
		m_WindowButton.Update();
	}

	public override void OnNetRecvCompleteWithChangeSeq()
	{
		SetupArea();
	}

	protected override void OnDestroy()
	{
		ClearArea();
		m_Tab.OnDestroy();
		m_WindowButton.OnDestroy();
		ComWorldMap.CloseBtnUI.OnDestroy();
		ComWorldMap.CloseBtnUI = null;
		base.OnDestroy();
	}
}
