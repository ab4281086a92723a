using System.Collections.Generic;

namespace nsCommon {
	/// <summary>
	/// Common sound control, owned by ComUpdate. BGM is played through the scene's Sound with the
	/// volume of m_BgmData; the system SEs (ok, cancel, window ...) through SysSound; voice asset
	/// bundles are read and released here.
	/// </summary>
	public class ComSound {
		/// <summary>
		/// Rows of m_BgmData. The order is the BGM list of DebugBgmViewer.
		/// </summary>
		public enum eBgmNo {
			M_ST_03,
			M_ST_09,
			M_ST_10,
			M_ST_11,
			M_ST_12,
			M_ST_15,
			M_ST_19,
			M_ST_20,
			M_ST_23,
			M_ST_28,
			M_ST_30,
			M_ST_69,
			M_MAP,
			M_THEME,
			M_ST_44,
			M_STR_07,
			NUM
		};

		/// <summary>
		/// Per BGM: column 0 the loop start in ms (0 loops the whole clip), column 1 the volume in
		/// percent.
		/// </summary>
		public static int[,] m_BgmData = new int[(int)eBgmNo.NUM, 2] {
			{ 0, 100 }, { 0, 100 }, { 0, 100 }, { 0, 100 },
			{ 0, 100 }, { 0, 100 }, { 0, 100 }, { 0, 100 },
			{ 0, 100 }, { 0, 100 }, { 0, 100 }, { 0, 100 },
			{ 0, 100 }, { 0, 100 }, { 0, 100 }, { 0, 100 },
		};

		// システムSE ( m_SeList と同じ順 )
		private enum eSe {
			OK,
			CANCEL,
			WINDOW_ON,
			WINDOW_OFF,
			CHECK_BOX,
			BUTTON_TOUCH,
			TITLE_TOUCH,
			WARNING,
			BOSS_WARNING,
		};

		private readonly string[] m_SeList = {
			"se_ok",
			"se_cancel",
			"se_window_on",
			"se_window_off",
			"se_check_box",
			"se_button_touch",
			"se_title_touch",
			"se_warning",
			"se_boss_warning",
		};

		private int m_SeNum;					// 読み込めたシステムSE数
		private eBgmNo m_BgmNo;					// 再生中のBGM
		private List<int> m_VoiceDataNoList;	// 読み込んだボイスのアセット番号

		public ComSound() {
			m_SeNum = 0;
			m_BgmNo = eBgmNo.M_THEME;
			m_VoiceDataNoList = new List<int>();
		}

		// システムSEの読み込み
		public void ComSoundContDataLoad() {
			SysSound.Initialize();
			m_SeNum = SysSound.GetInstance().LoadSE(m_SeList);
		}

		//------------------------------------------------------------
		// BGM ( bgmNo はシーンの Sound に読み込んだ番号 )
		public void PlayBGM(int bgmNo, eBgmNo type) {
			m_BgmNo = type;
			if (Sound.GetInstance() == null) {
				return;
			}
			Sound.GetInstance().PlayBGM(bgmNo, m_BgmData[(int)type, 1] / 100.0f, 0.0f, m_BgmData[(int)type, 0]);
		}

		// オプション変更後などに再生中BGMの音量を戻す
		public void SetBGMVolume() {
			if (Sound.GetInstance() == null) {
				return;
			}
			Sound.GetInstance().SetBGMVolume(m_BgmData[(int)m_BgmNo, 1] / 100.0f);
		}

		public void SetBGMVolumeZero() {
			if (Sound.GetInstance() == null) {
				return;
			}
			Sound.GetInstance().SetBGMVolumeZero();
		}

		//------------------------------------------------------------
		// システムSE
		private void PlaySe(eSe se) {
			if (SysSound.GetInstance() == null || (int)se >= m_SeNum) {
				return;
			}
			SysSound.GetInstance().PlaySE((int)se);
		}

		public void SetOk()				{ PlaySe(eSe.OK); }
		public void SetCancel()			{ PlaySe(eSe.CANCEL); }
		public void SetWindowOn()		{ PlaySe(eSe.WINDOW_ON); }
		public void SetWindowOff()		{ PlaySe(eSe.WINDOW_OFF); }
		public void SetCheckBox()		{ PlaySe(eSe.CHECK_BOX); }
		public void SetButtonTouch()	{ PlaySe(eSe.BUTTON_TOUCH); }
		public void SetTitleTouch()		{ PlaySe(eSe.TITLE_TOUCH); }
		public void SetWarning()		{ PlaySe(eSe.WARNING); }
		public void SetBossWarning()	{ PlaySe(eSe.BOSS_WARNING); }

		//------------------------------------------------------------
		// ボイス ( アセット "vo000" 形式 )。読み込めたらアセット番号、読み込み中は -1
		public int ReadVoiceData(int voiceNo) {
			string name = "vo" + voiceNo.ToString("000");
			if (ComAssetBundle.ComAssetBundleContReadReq(name) != 1) {
				return -1;
			}
			int dataNo = ComAssetBundle.ComAssetBundleChkFileName(name);
			if (!m_VoiceDataNoList.Contains(dataNo)) {
				m_VoiceDataNoList.Add(dataNo);
			}
			return dataNo;
		}

		// 読み込んだボイスを解放
		public void SetVoiceDataRelease() {
			foreach (int dataNo in m_VoiceDataNoList) {
				ComAssetBundle.ComAssetBundleSetDelete(dataNo);
			}
			m_VoiceDataNoList.Clear();
		}
	}
}
