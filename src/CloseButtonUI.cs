/// <summary>
/// Shows a world-map close button backed by one flash animation entry. The constructor registers
/// that entry, stops its animation and places it. SetOnTouchButtonFunc attaches the touch callback
/// under button ID 3021 with the four labels. Open and Close switch the button and its drawing
/// together, and OnDestroy releases the entry.
/// </summary>
public class CloseButtonUI
{
	public short[] m_Label = new short[4]
	{
		1,
		2,
		3,
		4
	};

	public ButtonUI.ButtonDelegate m_OnPushButtonFunc;

	private FlashUI m_RefFlaUI;

	/// <summary>
	/// Handle returned by SetData. Every later flash and button call depends on it, until OnDestroy
	/// clears the entry.
	/// </summary>
	private int m_DataNo;

	public CloseButtonUI()
	{
		int ha_index = 8;
		int ha_partsID = 147;
		string[] ha_Key = nsCOMMON.common_anm_data.AnmList;
		m_RefFlaUI = nsCommon.Common.RefFlashUI();
		m_DataNo = m_RefFlaUI.SetData(ha_index, ha_Key, ha_partsID, false);
		m_RefFlaUI.StopAnime(m_DataNo);
		m_RefFlaUI.SetPos(m_DataNo, 634f, 110f);
	}

	public void Open()
	{
		int ha_buttonID = 3021;
		ComWorldMap.Button.SetButtonEnable(m_DataNo, ha_buttonID, true);
		m_RefFlaUI.SetDrawFlag(m_DataNo, true);
	}

	public void SetButtonEnable(bool hEnable)
	{
		int ha_buttonID = 3021;
		ComWorldMap.Button.SetButtonEnable(m_DataNo, ha_buttonID, hEnable);
	}

	public void SetPri(short hPri)
	{
		m_RefFlaUI.SetPri(m_DataNo, hPri);
	}

	public void OnDestroy()
	{
		if (m_OnPushButtonFunc != null)
		{
			m_OnPushButtonFunc = null;
		}
		m_RefFlaUI.ClearData(m_DataNo);
	}

	public void SetOnTouchButtonFunc(ButtonUI.ButtonDelegate hFunc)
	{
		// A null callback is ignored, so no button is added and any earlier callback is kept.
		if (hFunc != null)
		{
			int ha_buttonID = 3021;
			m_OnPushButtonFunc = hFunc;
			ComWorldMap.Button.AddButton(m_DataNo, ha_buttonID, m_OnPushButtonFunc, m_Label[0], m_Label[1], m_Label[2], m_Label[3]);
		}
	}

	public void Close()
	{
		int ha_buttonID = 3021;
		ComWorldMap.Button.SetButtonEnable(m_DataNo, ha_buttonID, false);
		m_RefFlaUI.SetDrawFlag(m_DataNo, false);
	}
}
