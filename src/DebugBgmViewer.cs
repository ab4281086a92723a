/*
 * Debug screen for stepping through background music tracks, playing one, editing its stored
 * volume and requesting voice asset data by number. OnGUI changes the counters and starts a voice
 * read, and Update polls that read and clears it once it reports success.
 */
using UnityEngine;

public class DebugBgmViewer : MonoBehaviour
{
	private	int						m_BgmNo;
	private	int						m_AssetDataNo;
	private	int						m_AssetDataReadNo;
	
	private		string[] 	m_BgmList =
	{
		"M_ST_03",							// 戦場１
		"M_ST_09",							// 地下戦１
		"M_ST_10",							// 地下戦２
		"M_ST_11",							// 地下戦３
		"M_ST_12",							// 戦場２
		
		"M_ST_15",							// 攻城戦１
		"M_ST_19",							// 攻城戦３
		
		"M_ST_20",							// 戦艦潜入
		
		"M_ST_23",							// 長時間戦場３（洋館）
		"M_ST_28",							// 戦艦内２	
		
		"M_ST_30",							// 戦艦内３	
		"M_ST_69",							// 結婚式会場

		"ValD_Map",							// ワールドマップ
		"ValD_theme",						// テーマ
	};

	// Use this for initialization
	void Awake ()
	{
		// The sound singleton is created with 16 only when none exists yet, so LoadBGM below has
		// an instance to call.
		if( Sound.GetInstance() == null ) {
			Sound.Initialize(16);
		}

		Sound.GetInstance().LoadBGM( m_BgmList );

		m_BgmNo		 	= 0;
		m_AssetDataNo	= 0;
		// -1 means no voice read is pending.
		m_AssetDataReadNo	= -1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( m_AssetDataReadNo >= 0 ) {
			// Polled each frame until the read returns zero or more. The reset then lets OnGUI
			// show the AssetNo and release buttons again.
			if( nsCommon.Common.GetComSound().ReadVoiceData( m_AssetDataReadNo ) >= 0 ) {
				m_AssetDataReadNo = -1;
			}
		}
	}

	void OnGUI()
	{
		nsCommon.Common.SetupResolutionForGUI();

		// Returning right after the scene change skips drawing the remaining buttons this frame.
		if( GUI.Button(new Rect(700, 20, 100, 30), "Return Menu") ) {
			nsCommon.Common.ChangeScene( "DebugStartMenu" );
			return;
		}

		if( GUI.Button(new Rect(100, 20, 100, 30), "BGM Viewer") ) {
		}

		if( GUI.Button(new Rect(100, 60, 50, 50), "<<") ) {
			if( (0 < m_BgmNo) ) {
				m_BgmNo --;
			}
		}

		if( GUI.Button(new Rect(300, 60, 50, 50), ">>") ) {
			if( m_BgmNo < 15 ) {
				m_BgmNo ++;
			}
		}

		if( GUI.Button(new Rect(150, 60, 150, 50), "" + (nsCommon.ComSound.eBgmNo)m_BgmNo) ) {
			nsCommon.Common.GetComSound().PlayBGM( m_BgmNo, (nsCommon.ComSound.eBgmNo)m_BgmNo );
		}

		
		if( GUI.Button(new Rect(100, 110, 50, 50), "<<") ) {
			// Volume drops by 10 only while above 10, so 20 becomes 10 and then stays there, and
			// raising stops once the value reaches 100. Edits change the shared static table in
			// place.
			if( (10 < nsCommon.ComSound.m_BgmData[m_BgmNo, 1]) ) {
				nsCommon.ComSound.m_BgmData[m_BgmNo, 1] -= 10;
			}
		}

		if( GUI.Button(new Rect(300, 110, 50, 50), ">>") ) {
			if( nsCommon.ComSound.m_BgmData[m_BgmNo, 1] < 100 ) {
				nsCommon.ComSound.m_BgmData[m_BgmNo, 1] += 10;
			}
		}

		if( GUI.Button(new Rect(150, 110, 150, 50), "vol " + nsCommon.ComSound.m_BgmData[m_BgmNo, 1]) ) {
			nsCommon.Common.GetComSound().PlayBGM( m_BgmNo, (nsCommon.ComSound.eBgmNo)m_BgmNo );
		}

		if( GUI.Button(new Rect(100, 200, 100, 30), "Voice Viewer") ) {
		}

		if( GUI.Button(new Rect(100, 230, 50, 50), "<<") ) {
			if( (0 < m_AssetDataNo) ) {
				m_AssetDataNo --;
			}
		}

		if( GUI.Button(new Rect(300, 230, 50, 50), ">>") ) {
			m_AssetDataNo ++;
		}

		if( m_AssetDataReadNo < 0 ) {
			if( GUI.Button(new Rect(150, 230, 150, 50), "AssetNo " + m_AssetDataNo) ) {
				m_AssetDataReadNo = m_AssetDataNo;
			}
	
			if( GUI.Button(new Rect(100, 350, 250, 50), "Release AssetBundle") ) {
				nsCommon.Common.GetComSound().SetVoiceDataRelease();
			}
		}
	}
}
