/*
 * Loads the world screen's music once and plays it. Load reads the BGM asset bundle, creates the
 * Sound instance and starts playback, and m_IsLoadComplete then gates playing, stopping, per-frame
 * updates and release. Sound effects go straight to the common sound object without needing Load.
 */
using UnityEngine;

public class WorldSound
{
	public enum eBgmType
	{
		VALD_THEME,
	}
	private readonly string[] m_BgmList = new string[] { 
		"ValD_theme",
	};
	
	private bool m_IsLoadComplete;
	
	private Sound m_RefSound;
	
	//constructor
	public WorldSound() {
		m_RefSound = null;
		m_IsLoadComplete = false;
	}
	
	//public
	public bool Load()
	{
		// Returns true when already loaded, or when BGM is off without loading anything. Returns
		// false when the bundle read has not returned 1 or no instance exists, so the caller can
		// call again.
		if (m_IsLoadComplete) {
			return true;
		}
		
		if(nsCommon.ComOption.GetBgmOn() == false){
			return true;
		}
		if(nsCommon.ComAssetBundle.ComAssetBundleContReadReq(
			nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.BGM)
			) != 1
		) {
			return false;
		}
		
		Sound.Initialize(16);
		if ((m_RefSound = Sound.GetInstance()) == null) {
			return false;
		}
		
		m_RefSound.LoadBGM(m_BgmList,
			nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.BGM)
		);
		m_IsLoadComplete = true;
		PlayBgm();
		
		return true;
	}
	
	//BGM再生
	public void PlayBgm()
	{
		if (!m_IsLoadComplete) {
			return;
		}
		
		// Playback goes through the common sound object rather than m_RefSound.
		nsCommon.Common.GetComSound().PlayBGM(0, nsCommon.ComSound.eBgmNo.M_THEME);
	}
	
	// BGM停止
	public void StopBgm()
	{
		if (!m_IsLoadComplete) {
			return;
		}
		
		m_RefSound.StopBGM();
	}
	
	// 再生中音源を停止する
	public void StopAllSound()
	{
		if (!m_IsLoadComplete) {
			return;
		}
		
		m_RefSound.StopAllSE();
		
		// BGM is stopped only while the BGM option is on.
		if (!nsCommon.ComOption.GetBgmOn()) {
			return;
		}

		m_RefSound.StopBGM();
	}
	
	// SE(ボタン)再生
	public void PlaySeButton()
	{
		//common
		nsCommon.Common.GetComSound().SetButtonTouch();
	}
	
	// SE(決定)再生
	public void PlaySeOk()
	{
		//common
		nsCommon.Common.GetComSound().SetOk();
	}
	
	// SE(メニュー表示)再生
	public void PlaySeMenuOn()
	{
		//common
		nsCommon.Common.GetComSound().SetWindowOn();
	}
	
	// SE(メニュー非表示)再生
	public void PlaySeMenuOff()
	{
		//common
		nsCommon.Common.GetComSound().SetWindowOff();
	}
	
	// 終了処理
	public void OnDestroy()
	{
		if (!m_IsLoadComplete) {
			return;
		}
		
		StopAllSound();
		
		m_RefSound.Release();
		m_RefSound = null;
		// Cleared so a later Load loads again.
		m_IsLoadComplete = false;
	}
	
	// Sound更新処理
	public void UpdateSound()
	{
		if (!m_IsLoadComplete) {
			return;
		}
		
		// BGMオフになっていたら
		if (!nsCommon.ComOption.GetBgmOn()) {
			return;
		}
		
		m_RefSound.UpdateBGM();	//再生終了していたら次を再生する処理
	}
}
