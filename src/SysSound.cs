/*
 * System sound effects: a singleton that adds CH_MAX AudioSources to the existing CommonObject and
 * plays loaded clips on them by index. LoadSE fills the clip list from Resources under Sounds/Se.
 * PlaySE picks a fixed or rotating channel and scales volume by the SE option percentage. Release
 * destroys CommonObject itself along with the sources.
 */
using UnityEngine;
using System.Collections.Generic;

// SE の制御クラス
public class SysSound
{
	private const		int	CH_MAX	= 4;
	static SysSound m_inst;

	private GameObject m_mainObject;
	// SE.
	private AudioSource[] seAudioSource;

	private List<AudioClip> seList;
	private int				m_numSe;
	private int				m_lastSeCh;

	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public SysSound()
	{
	}

	static public SysSound Initialize()
	{
		if (GameObject.Find("SysSoundObject") == null)
		{
			m_inst = null;
		}

		if (m_inst == null) {
			m_inst = new SysSound ();
			m_inst.Initialize0 ();
		}
		return m_inst;
	}

	static public SysSound GetInstance()
	{
		return m_inst;
	}

	private void Initialize0()
	{
		// オブジェクト取得.
		m_mainObject = GameObject.Find("CommonObject");

		seList  = new List<AudioClip>();


		// SE用のAudioSourceを追加.
		seAudioSource = new AudioSource[CH_MAX];
		for (int i = 0; i < CH_MAX; ++i)
		{
			seAudioSource[i] = (AudioSource)m_mainObject.AddComponent(typeof(AudioSource));
			seAudioSource[i].bypassEffects = false;
			seAudioSource[i].priority = 129;
			seAudioSource[i].playOnAwake = false;
			seAudioSource[i].loop = false;
		}
		m_lastSeCh = 0;
	}

	//////////////////////////////////////////////////////////////
	// 破棄.
	public void Release()
	{
		if (m_mainObject != null) {
			GameObject.Destroy (m_mainObject);
		}

		if (m_mainObject != null) {
			m_mainObject = null;
		}

		if (m_inst != null)
		{
			m_inst = null;
		}
	}

	//////////////////////////////////////////////////////////////
	// SEのロード.
	public int LoadSE(string[] seList)
	{
		m_numSe = 0;
		this.seList.Clear ();
		// Failed loads are skipped, so each missing name moves the indices of later clips down by
		// one.
		foreach (string value in seList)
		{
			Object snd = nsCommon.ComLoad.ResourcesLoad("Sounds/Se/" + value);
			if (snd != null)
			{
				this.seList.Add((AudioClip)snd);
				++m_numSe;
			}
		}

		return	m_numSe;
	}

	//////////////////////////////////////////////////////////////
	// SEの再生.
	public void PlaySE(int ch, int seNo, float volume, float pan, bool loop)
	{
		float work = volume;
		int	  new_ch = ch;

		// The on/off check comes before channel rotation, so muted calls do not advance
		// m_lastSeCh.
		if (nsCommon.ComOption.GetSeOn () == false) {
			return;
		}

		// Rotation advances before use: with CH_MAX 4, automatic calls use channels 1, 2, 3, 0, 1
		// in turn, so the fifth sound cuts off the first.
		if (new_ch < 0) {
			++m_lastSeCh;
			if (m_lastSeCh >= CH_MAX) {
				m_lastSeCh = 0;
			}
			new_ch = m_lastSeCh;
		}
		work = work * nsCommon.ComOption.GetSeVol () / 100.0f;

		seAudioSource[new_ch].clip = seList[seNo];
		seAudioSource[new_ch].volume = work;
		seAudioSource[new_ch].pan = pan;
		seAudioSource[new_ch].loop = loop;

		seAudioSource[new_ch].Play();
	}
	public void PlaySE(int ch, int seNo, float volume, float pan)
	{
		PlaySE(ch, seNo, volume, pan, false);
	}
	public void PlaySE(int ch, int seNo, float volume)
	{
		PlaySE(ch, seNo, volume, 0.0f, false);
	}
	public void PlaySE(int ch, int seNo)
	{
		PlaySE(ch, seNo, 1.0f, 0.0f, false);
	}
	public void PlaySE(int seNo)
	{
		PlaySE(-1, seNo, 1.0f, 0.0f, false);
	}




	//////////////////////////////////////////////////////////////
	// SEの停止.
	public void StopAllSE()
	{
		for (int i = 0; i < CH_MAX; ++i) {
			seAudioSource [i].Stop ();
		}
	}

	//////////////////////////////////////////////////////////////
	// SEの停止.
	public void StopSE(int ch)
	{
		seAudioSource[ch].Stop();
	}
}
