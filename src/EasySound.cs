/*
 * Plays UI sound effects through numbered instances, up to EASY_SOUND_MAX, each owning a
 * GameObject under the camera with CH_MAX AudioSources. Initialize creates or returns the instance
 * for a slot, LoadSE fills its clip list by index, and PlaySE puts a clip on a fixed or rotating
 * channel. Release destroys the object and frees the slot, so a later Initialize builds a new
 * instance.
 */
using UnityEngine;
using System.Collections.Generic;

// UI 用の SE の制御クラス
public class EasySound
{
	public const int EASY_SOUND_MAX = 8;
	public const int CH_MAX = 2;

	/// <summary>
	/// Sized to EASY_SOUND_MAX on the first Initialize. GetInstance called before that, or a
	/// data_no outside 0..7, throws.
	/// </summary>
	private static EasySound[] m_Inst;

	private GameObject m_MainObject;
	// SE.
	private AudioSource[]	m_SeAudioSource;

	private List<AudioClip>	m_SeList;
	private int				m_SeNum;
	private int				m_LastSeCh;

	private int				m_DataNo;

	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public EasySound()
	{
	}

	static public EasySound Initialize(int data_no)
	{
		if( m_Inst == null )
		{
			m_Inst = new EasySound[EASY_SOUND_MAX];
		}
		// A slot is built only once; repeated calls return the existing instance unchanged.
		if (m_Inst[data_no] == null) {
			m_Inst[data_no] = new EasySound ();
			m_Inst[data_no].Initialize0 (data_no);
		}
		return m_Inst[data_no];
	}

	static public EasySound GetInstance(int data_no)
	{
		return m_Inst[data_no];
	}

	private void Initialize0(int data_no)
	{
		string name = "EasySoundObject" + data_no.ToString();
		// オブジェクト作成.
		m_MainObject = new GameObject( name );

		// カメラの子に設定.
		Camera cam = Camera.mainCamera;
		// Falls back to any Camera in the scene. With no camera at all, reading cam.transform
		// throws.
		if (cam == null) {
			cam = (Camera)Object.FindObjectOfType (typeof(Camera));
		}
		m_MainObject.transform.parent = cam.transform;

		m_SeList  = new List<AudioClip>();


		// SE用のAudioSourceを追加.
		m_SeAudioSource = new AudioSource[CH_MAX];
		for (int i = 0; i < CH_MAX; ++i)
		{
			m_SeAudioSource[i] = (AudioSource)m_MainObject.AddComponent(typeof(AudioSource));
			m_SeAudioSource[i].bypassEffects = false;
			m_SeAudioSource[i].priority = 129;
			m_SeAudioSource[i].playOnAwake = false;
			m_SeAudioSource[i].loop = false;
		}
		m_LastSeCh = 0;

		m_DataNo = data_no;
	}

	//////////////////////////////////////////////////////////////
	// 破棄.
	public void Release()
	{
		if (m_MainObject != null) {
			GameObject.Destroy (m_MainObject);
			m_MainObject = null;
		}

		if (m_DataNo >= 0 && m_DataNo < EASY_SOUND_MAX && m_Inst[m_DataNo] != null) {
			m_Inst[m_DataNo] = null;
		}
	}

	//////////////////////////////////////////////////////////////
	// SEのロード.
	public int LoadSE(string[] list)
	{
		return LoadSE (list, -1);
	}

	/// <summary>
	/// An asset_no of 0 or more loads each name from that asset bundle; a negative value loads from
	/// Resources under Sounds/Se. Names that load as null are skipped with no placeholder, so
	/// indices shift: with three names where the second fails, the third clip becomes index 1.
	/// </summary>
	public int LoadSE(string[] list,int asset_no)
	{
		m_SeNum = 0;
		m_SeList.Clear ();
		foreach (string value in list)
		{
			Object snd;
			if (asset_no >= 0) {
				snd = nsCommon.ComAssetBundle.ComAssetBundleInitData (value, asset_no);
			} else {
				snd = nsCommon.ComLoad.ResourcesLoad("Sounds/Se/" + value);
			}

			if (snd != null)
			{
				m_SeList.Add((AudioClip)snd);
				++m_SeNum;
			}
		}

		return	m_SeNum;
	}

	//////////////////////////////////////////////////////////////
	// SEの再生.
	public void PlaySE(int ch, int no1, float vol, float pan, bool loop)
	{
		float work = vol;
		int	  new_ch = ch;

		// A negative ch picks the next channel, advancing before use: with CH_MAX 2, the first
		// automatic call uses channel 1, then 0, then 1.
		if (new_ch < 0) {
			++m_LastSeCh;
			if (m_LastSeCh >= CH_MAX) {
				m_LastSeCh = 0;
			}
			new_ch = m_LastSeCh;
		}
		// Scales by the voice option as a percentage, e.g. vol 1.0 with an option value of 80
		// gives 0.8. No on/off option is checked here.
		work = work * nsCommon.ComOption.GetVoiceVol() / 100.0f;

		m_SeAudioSource[new_ch].clip = m_SeList[no1];
		m_SeAudioSource[new_ch].volume = work;
		m_SeAudioSource[new_ch].pan = pan;
		m_SeAudioSource[new_ch].loop = loop;

		m_SeAudioSource[new_ch].Play();
	}
	public void PlaySE(int ch, int no1, float vol, float pan)
	{
		PlaySE(ch, no1, vol, pan, false);
	}
	public void PlaySE(int ch, int no1, float vol)
	{
		PlaySE(ch, no1, vol, 0.0f, false);
	}
	public void PlaySE(int ch, int no1)
	{
		PlaySE(ch, no1, 1.0f, 0.0f, false);
	}
	public void PlaySE(int no1)
	{
		PlaySE(-1, no1, 1.0f, 0.0f, false);
	}

	//////////////////////////////////////////////////////////////
	// SEの停止.
	public void StopAllSE()
	{
		for (int i = 0; i < CH_MAX; ++i) {
			m_SeAudioSource [i].Stop ();
		}
	}

	//////////////////////////////////////////////////////////////
	// SEの停止.
	public void StopSE(int ch)
	{
		m_SeAudioSource[ch].Stop();
	}
}
