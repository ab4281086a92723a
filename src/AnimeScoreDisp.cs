/*
 * Holds the state of one score display slot: the ScoreDisp it owns, the long score value, an
 * optional parent AnimeDisp, and the Pri, Pos, AddMark, DigitsFix, SrcId, IsUse and IsDraw values
 * that other code reads and writes through the properties.
 */
using UnityEngine;

public class AnimeScoreDisp
{
	/// <summary>
	/// Passed as the only argument to the ScoreDisp constructor when each slot is built.
	/// </summary>
	private const short m_SpNumDispPlace = 10;

	private ScoreDisp m_ScoreAnime;
	private AnimeDisp m_Parent;
	private int m_SrcId;
	private long m_ScoreData;
	private short m_Pri;
	private short m_Pos;
	private short m_AddMark;
	private short m_DigitsFix;
	private bool m_IsUse;
	private bool m_IsDraw;

	public AnimeScoreDisp()
	{
		m_ScoreAnime = new ScoreDisp(m_SpNumDispPlace);
		// A new slot has no parent and zero AddMark and DigitsFix, and it starts unused and not
		// drawn.
		m_Parent = null;
		m_AddMark = 0;
		m_DigitsFix = 0;
		m_IsUse = false;
		m_IsDraw = false;
	}
	public ScoreDisp ScoreAnime
	{
		get { return m_ScoreAnime; }
	}
	public AnimeDisp Parent
	{
		get { return m_Parent; }
		set { m_Parent = value; }
	}
	public long ScoreData
	{
		get { return m_ScoreData; }
		set { m_ScoreData = value; }
	}
	public short DigitsFix
	{
		get { return m_DigitsFix; }
		set { m_DigitsFix = value; }
	}
	public bool IsUse
	{
		get { return m_IsUse; }
		set { m_IsUse = value; }
	}
	public bool IsDraw
	{
		get { return m_IsDraw; }
		set { m_IsDraw = value; }
	}
	public short Pri
	{
		get { return m_Pri; }
		set { m_Pri = value; }
	}
	public short Pos
	{
		get { return m_Pos; }
		set { m_Pos = value; }
	}
	public short AddMark
	{
		get { return m_AddMark; }
		set { m_AddMark = value; }
	}
	public int SrcId
	{
		get { return m_SrcId; }
		set { m_SrcId = value; }
	}
}
