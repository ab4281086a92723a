/*
 * Shows a modal list of bulleted messages with a single OK button. The static Instance creates the
 * prefab object when none exists and stores the message list and its arguments in static fields.
 * InitializeDialog must run after that, because it reads those lists to build one bullet and one
 * message per entry, stacked downward. OnGUI draws the backdrop, window, button and text on each
 * GUI pass. A click sets the static result and starts a short countdown in Update that destroys
 * the object.
 */
using UnityEngine;
using System.Collections.Generic;
using nsResource;
using nsMsgEnum;
using nsCommon;
using nsBattle2;
using nsGUI;

/// 編成管理画面　編成への代入確認ダイアログ
public class DeckManagerAssistDialog : MonoBehaviour
{
    private static GameObject	m_Obj;
    public GUISkin	m_GuiSkin;

	private GuiMessage[]	m_Bullet;
	private GuiMessage[]	m_Msg;
	/// <summary>
	/// Static so Instance can pass the list before InitializeDialog reads it; m_MsgArgsList is
	/// indexed in step with it and needs at least as many entries.
	/// </summary>
	private static List<MsgEnumData.eMsgNum>	m_MsgList;
	private static List<object[]>				m_MsgArgsList;
	private ScrollGUI		m_ScrollGUI;
	private int[]			m_PosCenter;
    private int				m_CntSelect;
	private int				m_CntDialog;
	private int				m_TotalHeight;

    public enum eResult : int
    {
        NONE = 0,
        CLOSE,
    }
    public static eResult	m_Result;

	public int				m_TextAreaAddX;
	public int				m_TextAreaAddY;
	public int				m_TextAreaW;
	public int				m_TextAreaH;
	public int				m_ScroolBarX;
	public int				m_ScroolBarY;

    public static GameObject Instance(DeckManagerResource.eType resourceType, List<MsgEnumData.eMsgNum> msgList, List<object[]> msgArgs)
    {
		if (m_Obj == null)
		{
			m_Obj = Instantiate(Common.GetResources().Container(UnityResources.eType.DECK_MANAGER).Data((short)resourceType).Obj) as GameObject;
		}
		m_MsgList = msgList;
		m_MsgArgsList = msgArgs;
		return m_Obj;
    }

	public static DeckManagerAssistDialog GetComponentDialog()
	{
		return m_Obj.GetComponent<DeckManagerAssistDialog>();
	}

  	/// 初期化
	public void InitializeDialog()
	{
		int[]	offset = {0, -24};
		float	posx;
		float	posy;

		if(m_Msg == null)
		{
			m_Msg = new GuiMessage[m_MsgList.Count];
			m_Bullet = new GuiMessage[m_MsgList.Count];

			for(int i = 0;i < m_MsgList.Count;i++)
			{
				m_Msg[i] = new GuiMessage();
				m_Bullet[i] = new GuiMessage();
			}
		}

		if(m_PosCenter == null)
		{
			m_PosCenter = new int[2];
		}
		m_PosCenter[0] = 400;
		m_PosCenter[1] = 240;

		// Text starts 200 left of and 118 above the centre, so with the centre at 400,240 the
		// first row is at 200,122.
		posx = m_PosCenter[0] - 200;
		posy = m_PosCenter[1] - 118;

		m_TotalHeight = 0;
		for(int i = 0;i < m_Msg.Length;i++)
		{
			m_Bullet[i].SetMessage("・", (int)posx, (int)posy + m_TotalHeight);
			m_Bullet[i].SetMsgAnchor(TextAnchor.UpperLeft);
			m_Msg[i].SetMessage(m_MsgList[i], (int)posx + m_Bullet[i].TotalMsgWidth, (int)posy + m_TotalHeight, m_MsgArgsList[i]);
			// Each row adds its message height less 3; two 30-pixel messages put the second row at
			// y 149.
			m_TotalHeight += m_Msg[i].TotalMsgHei - 3;
		}

		m_ScrollGUI = new ScrollGUI();
	}

	public void EndReq()
	{
	}

  	private void Awake()
	{
        m_Result = eResult.NONE;
		m_CntSelect = 0;
		m_CntDialog = 0;
	}

	// Use this for initialization
	void Start()
	{
	}	
	
	// Update is called once per frame
	void Update()
	{
		// A click sets m_CntSelect to 1. It becomes 2 and then 3 on the next two frames, and the
		// object is destroyed at 3. m_Result is static, so it can still be read afterwards.
		if(m_CntSelect > 0)
		{
			m_CntSelect++;
		}
		if(m_CntSelect >= 3)
		{
			Destroy(this.gameObject);
		}
	}

	void OnGUI()
	{
		float	posx;
		float	posy;

		float	SIZE_X = 452;
		float	SIZE_Y = 348;

		float	btnSizeX = 108;
		float	btnSizeY = 60;
		// Centres the OK button: x is 400-54 = 346 and y is 240+174-60-20 = 334, inside the
		// 452x348 window drawn from 174,66.
		float[,]	btnPos = {
							{-btnSizeX/2, SIZE_Y/2 - btnSizeY - 20},
						};

		nsCommon.Common.AddCount(ref m_CntDialog, 1);
		GUI.skin = m_GuiSkin;
		GUI.depth = 5;

		// 背景
		GUI.skin.box.normal.background = m_GuiSkin.customStyles[(int)Common.UICUSTOM.ALPHA50].normal.background;
		// The dimming backdrop spans the full screen and is drawn before the resolution setup
		// call; everything after it is drawn after that call.
		GUI.Box(new Rect(0, 0, nsCommon.Common.ScreenWidth, nsCommon.Common.ScreenHeight), "");
		nsCommon.Common.SetupResolutionForGUI();

		// ウィンドウ
		GUI.skin.box.normal.background = m_GuiSkin.customStyles[(int)Common.UICUSTOM.SM_WIN_CENTER].normal.background;
		posx = m_PosCenter[0] - SIZE_X/2;
		posy = m_PosCenter[1] - SIZE_Y/2;
		GUI.Box(new Rect(posx, posy, SIZE_X, SIZE_Y), "");
		GUI.skin.box.normal.background = null;

		//	OKﾎﾞﾀﾝ
		int		btnNo = (int)Common.UICUSTOM.WINDOW_OK;
		GUI.skin.button.normal.background = m_GuiSkin.customStyles[btnNo].normal.background;
		GUI.skin.button.hover.background = m_GuiSkin.customStyles[btnNo].hover.background;
		GUI.skin.button.active.background = m_GuiSkin.customStyles[btnNo].active.background;
		{
			GUI.enabled = true;
			posx = m_PosCenter[0] + btnPos[0,0];
			posy = m_PosCenter[1] + btnPos[0,1];
			// m_CntSelect is tested first, which skips the Button call, so after a click the
			// button is neither drawn nor clickable.
			if(m_CntSelect == 0 && GUI.Button(new Rect((int)posx, (int)posy, (int)btnSizeX, (int)btnSizeY), ""))
			{
				m_Result = eResult.CLOSE;
				nsCommon.Common.GetComSound().SetOk();
				m_CntSelect = 1;
			}
		}

		posx = m_PosCenter[0] - SIZE_X/2 + m_TextAreaAddX;
		posy = m_PosCenter[1] - SIZE_Y/2 + m_TextAreaAddY;
		for(int i = 0;i < m_Msg.Length;i++)
		{
			m_Msg[i].DrawGuiMsg();
			m_Bullet[i].DrawGuiMsg();
		}

		GUI.skin = null;
	}
}
