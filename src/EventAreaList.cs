/*
 * A value pair holding an icon number and an area number for an event area.
 */
using UnityEngine;


public struct EventAreaList
{
	public int m_IconNo;
	public int m_AreaNo;
}
