/*
 * Plain value structs: short id fields for a character, and a type record holding race, sex flags
 * and several name strings.
 */
using UnityEngine;

public struct ComCharaIdData
{
	public short m_Belong;
	public short m_CharaId;
	public short m_ComModel;
	public short m_StoryGroup;
}

public struct ComCharaTypeData
{
	public short m_Race;
	public short m_AbiSex;
	public bool m_Sex;
	public string m_Name;
	public string m_FullName;
	public string m_EnumName;
	public string m_ModNumber;
	public bool m_MotionSex;
}
