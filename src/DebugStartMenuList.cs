/*
 * Holds one debug menu entry: the target scene name, the label shown, and one short of extra data.
 */
using UnityEngine;

/// <summary>
/// デバッグメニューリストクラス
/// </summary>
public class DebugStartMenuList  {

	public string		m_JumpSceneName;
	public string		m_DispName;
	public short		m_SubData1;		//	サブデータ1

	public DebugStartMenuList( string st1, string st2, short sub1 ) {
		m_JumpSceneName = st1;
		m_DispName		= st2;
		m_SubData1		= sub1;
	}
}
