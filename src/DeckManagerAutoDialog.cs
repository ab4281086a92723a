/*
 * Shows the auto-formation dialog with three image buttons. The static Instance creates the prefab
 * object when none exists and records whether tutorial mode is on. InitializeDialog sets the
 * centre and the single message. OnGUI draws everything and stores the chosen button in the static
 * m_Result. In tutorial mode the middle button is disabled and a bobbing hand icon points at the
 * first button. After a choice, Update counts two more frames and destroys the object.
 */
using UnityEngine;
using nsResource;
using nsMsgEnum;
using nsCommon;
using nsBattle2;

/// 編成管理画面　自動編成ダイアログ
public class DeckManagerAutoDialog : MonoBehaviour
{

    public Texture2D    TexLine;

    protected static GameObject	m_Obj;
    public GUISkin	m_GuiSkin;
    protected GuiMessage m_Msg;
    private int[]	m_PosCenter;
    private int	m_CntSelect;
    private int	m_CntDialog;
    /// <summary>
    /// Static, so the value given to Instance is what OnGUI later reads.
    /// </summary>
    private static bool	m_TutoFlg;

    public enum eResult : int
    {
        NONE = 0,
        BUTTON1,
        BUTTON2,
        BUTTON3,
    }
    public static eResult m_Result;

    public static GameObject Instance(DeckManagerResource.eType resourceType, bool tuto)
    {
		if (m_Obj == null)
		{
			m_Obj = Instantiate(Common.GetResources().Container(UnityResources.eType.DECK_MANAGER).Data((short)resourceType).Obj) as GameObject;
		}
		m_TutoFlg = tuto;
		return m_Obj;
    }

	public static DeckManagerAutoDialog GetComponentDialog()
	{
		return m_Obj.GetComponent<DeckManagerAutoDialog>();
	}

  	/// 初期化
	public void InitializeDialog()
	{
		int[]	offset = {0, -24};
		if(m_Msg == null)
		{
			m_Msg = new GuiMessage();
		}

		if(m_PosCenter == null)
		{
			m_PosCenter = new int[2];
		}
		m_PosCenter[0] = 400;
		m_PosCenter[1] = 240;

		m_Msg.SetMessage(MsgEnumData.eMsgNum.MSG_DECK_AUTO1, m_PosCenter[0] + offset[0], m_PosCenter[1] + offset[1]);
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

		float	btnSizeX;
		float	btnSizeY;
		// Offsets from the centre for the three 108x60 buttons; with the centre at 400,240 they
		// sit at x 210, 346 and 482, all at y 274, just under the separator at y 271.
		float[,]	btnPos = {
							{-190, 34},
							{-54, 34},
							{82, 34},
						};
		int		btnno;

		nsCommon.Common.AddCount(ref m_CntDialog, 1);
		GUI.skin = m_GuiSkin;
		GUI.depth = 5;

		// 背景
		GUI.skin.box.normal.background = m_GuiSkin.customStyles[(int)Common.UICUSTOM.ALPHA50].normal.background;
		GUI.Box(new Rect(0, 0, nsCommon.Common.ScreenWidth, nsCommon.Common.ScreenHeight), "");
		nsCommon.Common.SetupResolutionForGUI();

		// ウィンドウ
		GUI.skin.box.normal.background = m_GuiSkin.customStyles[(int)Common.UICUSTOM.WINDOW_MIDDLE].normal.background;
		posx = m_PosCenter[0] - 224;
		posy = m_PosCenter[1] - 98;
		GUI.Box(new Rect(posx, posy, 452, 200), "");
		GUI.skin.box.normal.background = null;

		// 区切り線
		posy = m_PosCenter[1] + 31;
        GUI.DrawTexture(new Rect(posx, posy, 452, 1), TexLine);

		btnSizeX = 108;
		btnSizeY = 60;
		for(int i = 0;i < 3;i++)
		{
			// Button styles come from three consecutive custom-style slots starting at
			// WINDOW_END2.
			btnno = (int)Common.UICUSTOM.WINDOW_END2 + i;

			GUI.skin.button.normal.background = m_GuiSkin.customStyles[btnno].normal.background;
			GUI.skin.button.hover.background = m_GuiSkin.customStyles[btnno].hover.background;
			GUI.skin.button.active.background = m_GuiSkin.customStyles[btnno].active.background;

			// The disabled middle button also uses its normal background for hover and active, so
			// it shows no reaction.
			if(m_TutoFlg && i == 1)
			{
				GUI.enabled = false;
				GUI.skin.button.normal.background = m_GuiSkin.customStyles[btnno].normal.background;
				GUI.skin.button.hover.background = m_GuiSkin.customStyles[btnno].normal.background;
				GUI.skin.button.active.background = m_GuiSkin.customStyles[btnno].normal.background;
			}
			else
			{
				GUI.enabled = true;
			}
			posx = m_PosCenter[0] + btnPos[i,0];
			posy = m_PosCenter[1] + btnPos[i,1];
			// Button is called before m_CntSelect is tested, so the buttons stay drawn after a
			// choice but further clicks are ignored.
			if(GUI.Button(new Rect((int)posx, (int)posy, (int)btnSizeX, (int)btnSizeY), "") && m_CntSelect == 0)
			{
				if(i == 0)
				{
					m_Result = eResult.BUTTON1;
					nsCommon.Common.GetComSound().SetOk();
					m_CntSelect = 1;
				}
				else if(i == 1)
				{
					if(!m_TutoFlg)
					{
						m_Result = eResult.BUTTON2;
						nsCommon.Common.GetComSound().SetOk();
						m_CntSelect = 1;
					}
				}
				else
				{
					m_Result = eResult.BUTTON3;
					// Only the third button plays the cancel sound; the other two play the OK
					// sound.
					nsCommon.Common.GetComSound().SetCancel();
					m_CntSelect = 1;
				}
			}
		}

		//	ﾁｭｰﾄﾘｱﾙ中ならOK選択
		if(m_TutoFlg)
		{
			btnno = (int)Common.UICUSTOM.WINDOW_HAND2;

			// Makes a triangle wave from the dialog counter: 45 % 60 = 45, folded to 15, halved to
			// 7. Values run 0 to 15 and back over 60 counts, bobbing the hand downward.
			int		tlm = m_CntDialog % 60;

			if(tlm > 30)
			{
				tlm = 60 - tlm;
			}
			tlm = tlm / 2;

			// The 52x52 hand sits at x 400-190+30 = 240 and y 240+34+54 = 328 plus the bob, below
			// the first button.
			posx = m_PosCenter[0] + (btnPos[0,0] + 30);
			posy = m_PosCenter[1] + (btnPos[0,1] + 54 + tlm);
			btnSizeX = 52;
			btnSizeY = 52;
			GUI.skin.box.normal.background = m_GuiSkin.customStyles[btnno].normal.background;
			GUI.Box(new Rect((int)posx, (int)posy, (int)btnSizeX, (int)btnSizeY), "");
			GUI.skin.box.normal.background = null;
		}
		
		m_Msg.DrawGuiMsg();

		GUI.skin = null;
	}
}
