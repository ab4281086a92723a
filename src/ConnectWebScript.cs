/*
 * Keeps a copy of one string from the setter and returns it from the getter, ignoring the number
 * argument.
 */
using UnityEngine;

//  test sample code
public class ConnectWebScript
{
	private string m_Data;

	public ConnectWebScript()
	{
	}

	public void ConnectWebScriptSetData(string data)
	{
		m_Data = string.Copy (data);
	}

	public string ConnectWebScriptGetData(int data_no)
	{
		return (m_Data.ToString ());
	}
}
