/*
 * Central BGM and SE player: a singleton owning a SoundObject under the camera, with one BGM
 * AudioSource and a configurable number of SE AudioSources. BGM and SE clips are loaded into index
 * lists and played by index, with volumes scaled by the percentage settings in ComOption. Nothing
 * plays while the matching option is off. A loop with an intro works this way: PlayBGM stores a
 * loop point in milliseconds, and UpdateBGM, called every frame, rewinds to it near the clip's
 * end. The GameObject overloads instead drive AudioSources already attached to the caller's
 * object, chosen by component order.
 */
using UnityEngine;
using System.Collections.Generic;
using nsCommon;

// BGM、SEの制御クラス
public class Sound
{
	/// <summary>
	/// SE kinds of the battle SE tables: CONTINUE_LONG plays looped, the others once.
	/// </summary>
	public enum eSeType
	{
		NORMAL,
		CONTINUE_LONG,
		CONTINUE_SHORTEN,
	}

	static Sound m_inst;
	private GameObject m_mainObject;
	// BGM.
	private AudioSource bgmAudioSource;
	// SE.
	private AudioSource[] seAudioSource;
	private int			m_numSeChMax;

	private List<AudioClip> bgmList;
	private List<AudioClip> seList;
	private int				m_numBgm;
	private int				m_numSe;


	/// <summary>
	/// Loop return point in milliseconds despite the Sec suffix. 0 means Unity's own looping; a
	/// negative value means the track plays once.
	/// </summary>
	private	int			m_BgmLoopStartSec;	// BGMのループ（ms)

	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public Sound()
	{
	}

	static public Sound Initialize(int numSeMax)
	{
		// When the previous SoundObject no longer exists, for example because its parent camera
		// was destroyed, the cached instance is dropped and a fresh one is built. numSeMax only
		// matters for that build.
		if (GameObject.Find("SoundObject") == null)
		{
			m_inst = null;
		}

		if (m_inst == null) {
			m_inst = new Sound ();
			m_inst.Initialize0 (numSeMax);
		}
		return m_inst;
	}

	static public Sound GetInstance()
	{
		return m_inst;
	}

	private void Initialize0(int numSeChMax)
	{
		// オブジェクト作成.
		m_mainObject = new GameObject("SoundObject");

		// カメラの子に設定.
		Camera cam = Camera.mainCamera;
		if (cam == null) {
			cam = (Camera)Object.FindObjectOfType (typeof(Camera));
		}
		m_mainObject.transform.parent = cam.transform;

		// Fixes the number of SE channels; valid ch arguments for the channel overloads run from 0
		// to numSeChMax - 1.
		m_numSeChMax = numSeChMax;

		bgmList = new List<AudioClip>();
		seList  = new List<AudioClip>();

		// BGM用AudioSourceを追加.
		bgmAudioSource = (AudioSource)m_mainObject.AddComponent(typeof(AudioSource));

		// SE用のAudioSourceを追加.
		seAudioSource = new AudioSource[m_numSeChMax];
		for (int i = 0; i < m_numSeChMax; ++i)
		{
			seAudioSource[i] = (AudioSource)m_mainObject.AddComponent(typeof(AudioSource));
			seAudioSource[i].bypassEffects = false;
			seAudioSource[i].priority = 129;
			seAudioSource[i].playOnAwake = false;
			seAudioSource[i].loop = false;
		}
	}

	//////////////////////////////////////////////////////////////
	// 破棄.
	public void Release()
	{
		// Unity defers Destroy to the end of the frame. The reference is cleared right after, and
		// clearing m_inst makes the next Initialize build a new player.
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
		m_numSeChMax = 0;
	}


	//////////////////////////////////////////////////////////////
	// BGMのロード.
	public int LoadBGM(string[] bgmList, int asset_no)
	{
		// Same loading rules as LoadSE: a negative asset_no reads from Resources under Sounds/Bgm,
		// and failed names are skipped, so later clips move down one index.
		m_numBgm = 0;
		this.bgmList.Clear ();
		foreach (string value in bgmList)
		{
			Object snd;

			if (asset_no >= 0) {
				snd = ComAssetBundle.ComAssetBundleInitData (value, asset_no);
			} else {
				snd = ComLoad.ResourcesLoad ("Sounds/Bgm/" + value);
			}
			if (snd != null)
			{
				this.bgmList.Add((AudioClip)snd);
				++m_numBgm;
			}
		}

		return	m_numBgm;
	}

	public int LoadBGM(string[] bgmList)
	{
		return	LoadBGM(bgmList, -1);
	}

	//指定番号の BGM名 取得
	public	string	GetBGMName(int bgmNo)
	{
		return this.bgmList[bgmNo].name;
	}

	//////////////////////////////////////////////////////////////
	// BGMの再生.
	public void PlayBGM(int bgmNo, float volume, float pan, int loop_sec)
	{
		float work = volume;

		// When BGM is off, the call returns before changing anything, so the loop point stored by
		// the previous PlayBGM stays.
		if (ComOption.GetBgmOn () == false) {
			return;
		}

		work = work * ComOption.GetBgmVol () / 100.0f;

		bgmAudioSource.clip = bgmList[bgmNo];
		bgmAudioSource.volume = work;
		bgmAudioSource.pan = pan;

		// loop_sec 0 hands looping to Unity. Any other value plays once, and only a positive value
		// is rewound by UpdateBGM.
		if (loop_sec == 0) {
			bgmAudioSource.loop = true;
		} else {
			bgmAudioSource.loop = false;
		}

		bgmAudioSource.Play();

		m_BgmLoopStartSec = loop_sec;
	}
	public void PlayBGM(int bgmNo, float volume, float pan)
	{
		PlayBGM(bgmNo, volume, pan, 0);
	}
	public void PlayBGM(int bgmNo, float volume)
	{
		PlayBGM(bgmNo, volume, 0.0f, 0);
	}
	public void PlayBGM(int bgmNo)
	{
		PlayBGM(bgmNo, 1.0f, 0.0f, 0);
	}
	public void PlayBGMLoop(int bgmNo, int loop_sec)
	{
		PlayBGM(bgmNo, 1.0f, 0.0f, loop_sec);
	}
	public void PlayBGMLoop(int bgmNo, float volume, int loop_sec)
	{
		PlayBGM(bgmNo, volume, 0.0f, loop_sec);
	}

	// BGMの再生状態を更新：ループ再生向け
	public	void	UpdateBGM()
	{
		if (ComOption.GetBgmOn () == false) {
			return;
		}
		// Rewinds once the playhead is within 0.1 s of the end. With loop_sec 12500 and a 60 s
		// clip, passing 59.9 s jumps back to 12.5 s. It must be called often enough to catch that
		// window before the non-looping source stops.
		if (m_BgmLoopStartSec > 0) {
			if (bgmAudioSource.time > bgmAudioSource.clip.length - 0.1f) {
				float sec = (float)m_BgmLoopStartSec / 1000.0f;
				bgmAudioSource.time = sec;
			}
		}
	}

	//////////////////////////////////////////////////////////////
	// BGMの停止.
	public void StopBGM()
	{
		if (bgmAudioSource == null) {
			return;
		}
		bgmAudioSource.Stop();
	}

	//////////////////////////////////////////////////////////////
	// BGMの再生中チェック
	public bool IsBGMPlaying()
	{
		return bgmAudioSource.isPlaying;
	}

	//////////////////////////////////////////////////////////////
	// BGMのボリューム変更.
	public void SetBGMVolume(float volume)
	{
		// Same scaling as PlayBGM, but applied even when BGM is off.
		float work = volume;
		work = work * ComOption.GetBgmVol () / 100.0f;
		bgmAudioSource.volume = work;
	}

	//////////////////////////////////////////////////////////////
	// BGMのボリュームを0にする.
	public void SetBGMVolumeZero()
	{
		bgmAudioSource.volume = 0.001f;
	}

	//////////////////////////////////////////////////////////////
	// BGMのボリューム取得.
	public float GetBGMVolume()
	{
		// Inverse of SetBGMVolume: a source volume of 0.4 with an option value of 80 returns 0.5.
		float work = bgmAudioSource.volume * 100.0f / ComOption.GetBgmVol ();
		return work;
	}

	//////////////////////////////////////////////////////////////
	// BGMのループ再生
	public void SetBGMLoop(bool loop)
	{
		bgmAudioSource.loop = loop;
	}
	public bool GetBGMLoop(bool loop)
	{
		return bgmAudioSource.loop;
	}

	//////////////////////////////////////////////////////////////
	// 再生中のBGMを検索する
	public string GetCurrentBGMName()
	{
		// Returns an empty string when the source is stopped, so a finished track reads as no BGM.
		return bgmAudioSource.isPlaying ? bgmAudioSource.clip.name : string.Empty;
	}

	//////////////////////////////////////////////////////////////
	// SEのロード.
	public int LoadSE(string[] seList, int asset_no)
	{
		m_numSe = 0;
		this.seList.Clear ();
		foreach (string value in seList)
		{
			Object snd;
			if (asset_no >= 0) {
				snd = ComAssetBundle.ComAssetBundleInitData (value, asset_no);
			} else {
				snd = ComLoad.ResourcesLoad ("Sounds/Se/" + value);
			}

			if (snd != null)
			{
				this.seList.Add((AudioClip)snd);
				++m_numSe;
			}
		}

		return	m_numSe;
	}
	public int LoadSE(string[] seList)
	{
		return	LoadSE(seList, -1);
	}

	//////////////////////////////////////////////////////////////
	// SEの再生.
	public void PlaySE(int ch, int seNo, float volume, float pan, bool loop)
	{
		float work = volume;

		// Muted SE calls return before touching the channel, so its previous clip and settings
		// stay.
		if (ComOption.GetSeOn () == false) {
			return;
		}
		work = work * ComOption.GetSeVol () / 100.0f;

		seAudioSource[ch].clip = seList[seNo];
		seAudioSource[ch].volume = work;
		seAudioSource[ch].pan = pan;
		seAudioSource[ch].loop = loop;

		seAudioSource[ch].Play();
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

	public void PlaySE(GameObject obj, int ch, int seNo, float volume, bool loop)
	{
		float work = volume;
		AudioSource[] audios;

		if (ComOption.GetSeOn () == false) {
			return;
		}
		// Inactive objects play nothing. The ch argument is overwritten: looped sounds use the
		// object's second AudioSource and one-shots its first, so looping needs at least two
		// AudioSources on obj. Pan is not applied on this path.
		if (obj.active == false) {
			return;
		}
		// GetComponents returns components in their order on the object; every GameObject overload
		// relies on this to map index ch to a source.
		audios = obj.GetComponents<AudioSource> ();
		if (loop == true) {
			ch = 1;
		} else {
			ch = 0;
		}

		work = work * ComOption.GetSeVol () / 100.0f;

		audios[ch].clip = seList[seNo];
		audios[ch].volume = work;
		audios[ch].loop = loop;

		audios[ch].Play();
	}
	public void PlaySE(GameObject obj, int seNo, float volume)
	{
		PlaySE(obj, 0, seNo, volume, false);
	}
	public void PlaySE(GameObject obj,int seNo, float volume, bool loop)
	{
		PlaySE(obj, 0, seNo, volume, loop);
	}
	public void PlaySE(GameObject obj,int seNo)
	{
		PlaySE (obj, 0, seNo, 1.0f, false);
	}

	//////////////////////////////////////////////////////////////
	// SEの停止.
	public void StopSE(int ch)
	{
		seAudioSource[ch].Stop();
	}

	public void StopSE(GameObject obj, int ch)
	{
		AudioSource[] audios;
		audios = obj.GetComponents<AudioSource> ();

		// Only a source that has a clip is stopped, and its clip is then cleared so later checks
		// see it empty.
		if (audios [ch].clip != null) {
			audios [ch].Stop ();
			audios [ch].clip = null;
		}
	}
	public void StopSE(GameObject obj)
	{
		StopSE (obj, 0);
	}

	//////////////////////////////////////////////////////////////
	// SEの停止.
	public void StopAllSE()
	{
		// After Release, the destroyed AudioSources compare equal to null through Unity's
		// overloaded equality, so this guard also covers a released player.
		if (seAudioSource == null || seAudioSource[0] == null) {
			return;
		}

		for (int i = 0; i < m_numSeChMax; ++i) {
			seAudioSource [i].Stop ();
		}
	}
	public void StopAllSE(GameObject obj)
	{
		AudioSource[]	audios;

		audios = obj.GetComponents<AudioSource> ();

		// Stops every AudioSource on obj, including any not used by PlaySE.
		for (int i = 0; i < audios.Length; ++i) {
			audios[i].Stop();
		}
	}

	//////////////////////////////////////////////////////////////
	// SEループ
	public void SetSELoop(int ch, bool loop)
	{
		seAudioSource[ch].loop = loop;
	}
	public void SetSELoop(GameObject obj, int ch, bool loop)
	{
		AudioSource[] audios;
		audios = obj.GetComponents<AudioSource> ();
		audios [ch].loop = loop;
	}
	public void SetSELoop(GameObject obj, bool loop)
	{
		SetSELoop (obj, 0, loop);
	}

	public bool GetSELoop(int ch)
	{
		return seAudioSource [ch].loop;
	}
	public bool GetSELoop(GameObject obj, int ch)
	{
		AudioSource[] audios;
		audios = obj.GetComponents<AudioSource> ();
		return audios [ch].loop;
	}
	public bool GetSELoop(GameObject obj)
	{
		return GetSELoop (obj, 0);
	}

	//////////////////////////////////////////////////////////////
	// SE再生中チェック
	public bool IsSEPlaying(int ch)
	{
		return seAudioSource[ch].isPlaying;
	}
	public bool IsSEPlaying(GameObject obj, int ch)
	{
		AudioSource[] audios;
		audios = obj.GetComponents<AudioSource> ();
		return audios[ch].isPlaying;
	}
	public bool IsSEPlaying(GameObject obj)
	{
		return IsSEPlaying (obj, 0);
	}

	//////////////////////////////////////////////////////////////
	// 再生中のSEを検索する
	public string GetCurrentSEName(int ch)
	{
		return seAudioSource[ch].isPlaying ? seAudioSource[ch].clip.name : string.Empty;
	}
	public string GetCurrentSEName(GameObject obj,int ch)
	{
		AudioSource[] audios;
		audios = obj.GetComponents<AudioSource> ();
		return audios[ch].isPlaying ? audios[ch].clip.name : string.Empty;
	}
	public string GetCurrentSEName(GameObject obj)
	{
		return GetCurrentSEName (obj, 0);
	}
	//指定番号の SE名 取得
	public	string	GetSEName(int seNo)
	{
		return this.seList[seNo].name;
	}
}
