/*
 * Holds the state of one sprite animation slot: the SpriteAnime it owns, the current
 * LabelSt/LabelEd pair, a queued NextLabelSt/NextLabelEd pair with its NextLoop and NextOff flags,
 * Pri, PackTexId and the IsUse/IsDisp flags. It only stores values, which other code reads and
 * writes through the properties.
 */
using UnityEngine;

public class AnimeDisp
{
	private SpriteAnime m_Anime;
	private short m_LabelSt;
	private short m_LabelEd;
	private short m_NextLabelSt;
	private short m_NextLabelEd;
	private short m_Pri;
	private bool m_IsUse;
	private bool m_IsDisp;
	private bool m_NextLoop;
	private bool m_NextOff;
	private int m_PackTexId;

	public AnimeDisp()
	{
		// The SpriteAnime is created once here and Anime has no setter, so the slot keeps the same
		// instance for its whole life; a new slot starts unused and hidden.
		m_Anime = new SpriteAnime();
		m_IsUse = false;
		m_IsDisp = false;
	}
	public SpriteAnime Anime
	{
		get { return m_Anime; }
	}
	public short LabelSt
	{
		get { return m_LabelSt; }
		set { m_LabelSt = value; }
	}
	public short LabelEd
	{
		get { return m_LabelEd; }
		set { m_LabelEd = value; }
	}
	public short NextLabelSt
	{
		get { return m_NextLabelSt; }
		set { m_NextLabelSt = value; }
	}
	public short NextLabelEd
	{
		get { return m_NextLabelEd; }
		set { m_NextLabelEd = value; }
	}
	public bool IsUse
	{
		get { return m_IsUse; }
		set { m_IsUse = value; }
	}
	public bool IsDisp
	{
		get { return m_IsDisp; }
		set { m_IsDisp = value; }
	}
	public bool NextLoop
	{
		get { return m_NextLoop; }
		set { m_NextLoop = value; }
	}
	public bool NextOff
	{
		get { return m_NextOff; }
		set { m_NextOff = value; }
	}
	public short Pri
	{
		get { return m_Pri; }
		set { m_Pri = value; }
	}
	public int PackTexId
	{
		get { return m_PackTexId; }
		set { m_PackTexId = value; }
	}
}
