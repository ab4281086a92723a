/*
 * Sets up the background and return-button layers for the world screens, and sends the return
 * button back to a screen chosen from ComWorld's current sequence. The constructor loads both
 * layers through the shared FlashUI, stops their animations, places the button and registers it
 * with ComWorld.Button. OnReturnButton picks the next sequence. The setter methods show, hide,
 * enable or disable the layers. OnDestroy releases the layers.
 */
using nsMsgEnum;
using nsCommon;

public class ComWorld2d
{
    /// <summary>
    /// Indexes m_Anm and the parallel slotList, posList and AnmNamePK arrays in the constructor;
    /// NUM is the layer count, so a new entry needs a matching element in each of those arrays.
    /// </summary>
    private enum eAnmNo
    {
        BG,
        RTN_BTN,

        NUM
    }
    private int[] m_Anm;                           /* アニメーションリスト */
    private FlashUI m_RefFlaUI;

    /// <summary>
    /// The four label values are passed to AddButton in this order, after the callback.
    /// </summary>
    private short[] m_RtnBtnLbl =
	{
		((short)1),
		((short)2),
		((short)3),
		((short)4),
	};

    public ComWorld2d()
    {
        m_RefFlaUI = Common.RefFlashUI();
        m_Anm = new int[(int)eAnmNo.NUM];

        int[] slotList =
		{
			1,
			0
		};

        int[] posList =
		{
			146,
			154
		};

        string[][] AnmNamePK =
		{
			nsCOMMON.common_anm_data.AnmList,
			nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList
		};

        // Each layer is loaded and then stopped at once, so neither animation runs until other
        // code starts it.
        for (int i = 0; i < (int)eAnmNo.NUM; i++)
        {
            m_Anm[i] = m_RefFlaUI.SetData(slotList[i], AnmNamePK[i], posList[i], false);
            m_RefFlaUI.StopAnime(m_Anm[i]);
        }

        int anmX = 736;
        int anmY = 416;

        // Only the return button is moved and given a priority; the background keeps the position
        // it got from SetData.
        m_RefFlaUI.SetPos(m_Anm[(int)eAnmNo.RTN_BTN], anmX, anmY);
        m_RefFlaUI.SetPri(m_Anm[(int)eAnmNo.RTN_BTN], 97);

        // BTN_Return //
        int pButtonID = 3318;

        // The button ID given here must match the one used in SetEnableAndDrawReturnButton and
        // SetEnableReturnButton, or those calls will not reach this button.
        ComWorld.Button.AddButton(m_Anm[(int)eAnmNo.RTN_BTN],
                                   pButtonID,
                                   OnReturnButton,
                                   m_RtnBtnLbl[0],
                                   m_RtnBtnLbl[1],
                                   m_RtnBtnLbl[2],
                                   m_RtnBtnLbl[3]);

    }

    public void OnDestroy()
    {
        // m_Anm is set to null after the layers are released, so a second call does nothing.
        if (m_Anm != null)
        {
            for (int i = 0; i < m_Anm.Length; i++)
            {
                m_RefFlaUI.ClearData(m_Anm[i]);
            }
            m_Anm = null;
        }
    }

    public void OnReturnButton()
    {
        Common.DebugLog("OnReturnButton");
        ComWorld.Sound.PlaySeMenuOff();

        // Sequences not listed here only play the sound and stay where they are.
        switch (ComWorld.Seq)
        {
            case ComWorld.eSeq.WORLD_SEL:
                ComWorld.SetNextSequenceUseFade(ComWorld.eSeq.TITLE);
                break;

            case ComWorld.eSeq.INPUT_USER_NAME:
                ComWorld.SetNextSequenceUseFade(ComWorld.eSeq.WORLD_SEL);
                break;

            case ComWorld.eSeq.SEL_COUNTRY:
                // With old-season data the name-input step is skipped, so the button goes back to
                // world select.
                if (ComWorld.UseOldSeasonData == true)
                {
                    ComWorld.SetNextSequenceUseFade(ComWorld.eSeq.WORLD_SEL);
                }
                else
                {
                    ComWorld.SetNextSequenceUseFade(ComWorld.eSeq.INPUT_USER_NAME);
                }
                break;

            case ComWorld.eSeq.INFOMATION_LIST:
                ComWorld.SetNextSequenceUseFade(ComWorld.eSeq.WORLD_SEL);
                break;

            case ComWorld.eSeq.INFOMATION:
                // If information was opened from world select, the button returns there; otherwise
                // the list page stored in InfoListNetPageNo is requested again before fading back
                // to the list.
                if (ComWorld.PrevSeq == ComWorld.eSeq.WORLD_SEL)
                {
                    ComWorld.SetNextSequenceUseFade(ComWorld.eSeq.WORLD_SEL);
                }
                else
                {
                    ComWorld.NetMain.SendReqInfomationList(ComWorld.InfoListNetPageNo);
                    ComWorld.SetNextSequenceUseFade(ComWorld.eSeq.INFOMATION_LIST);
                }
                break;
        }
    }

    /// <summary>
    /// Enables or disables the button and also shows or hides it; SetEnableReturnButton changes
    /// only whether it responds.
    /// </summary>
    public void SetEnableAndDrawReturnButton(bool hEnable)
    {
        int pButtonID = 3318;

        ComWorld.Button.SetButtonEnable(m_Anm[(int)eAnmNo.RTN_BTN], pButtonID, hEnable);
        m_RefFlaUI.SetDrawFlag(m_Anm[(int)eAnmNo.RTN_BTN], hEnable);
    }

    public void SetEnableReturnButton(bool hEnable)
    {
        int pButtonID = 3318;

        ComWorld.Button.SetButtonEnable(m_Anm[(int)eAnmNo.RTN_BTN], pButtonID, hEnable);
    }

    public void SetBGDrawFlag(bool hFlag)
    {
        m_RefFlaUI.SetDrawFlag(m_Anm[(int)eAnmNo.BG], hFlag);
    }
}
