/*
 * Unity component exposing two fonts, two sizes and a prefab as serialized fields.
 */
using UnityEngine;


public class FontObject : MonoBehaviour
{
	public Font m_Font00;
	public Font m_Font01;
	public int m_FontSize00;
	public int m_FontSize01;
	public GameObject m_FontPrefab;

}
