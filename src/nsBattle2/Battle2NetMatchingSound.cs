/*
 * Handles the matching screen's BGM. The load step creates the sound manager if none exists, loads
 * the track list only when the BGM option is on, and starts playback. A flag makes any later load
 * call a no-op. The main step updates the BGM each frame, and the end step stops and releases the
 * manager.
 */
using nsCommon;

//  通信ﾏｯﾁﾝｸﾞのｻｳﾝﾄﾞｸﾗｽ
namespace nsBattle2
{
	public class Battle2NetMatchingSound
	{
		bool m_DataLoadFlg;						//	ﾃﾞｰﾀ読み込みﾌﾗｸﾞ

		//	BGMﾘｽﾄを作成
		string[] m_BgmList = 
										{
											"M_ST_28",
										};
	
		//-------------------------------------------------------------
		//  コンストラクタ
		//-------------------------------------------------------------
		public Battle2NetMatchingSound()
		{
			m_DataLoadFlg = false;
		}

		//----------------------------------------
		//  読み込み処理
		//      true:処理中
		//      false:処理完了
		//----------------------------------------
		public bool Battle2NetMatchingSoundContDataLoad()
		{
			//	読み込みが終わっている場合は何もしない
			if(m_DataLoadFlg)
			{
				// Reports completion both here and right after loading, so a single call finishes
				// the load.
				return false;
			}

			//  サウンドマネージャー作成
			if (Sound.GetInstance() == null)
			{
				Sound.Initialize(16);
			}
			//  BGM
			if ( nsCommon.ComOption.GetBgmOn() == true )
			{
				Sound.GetInstance().LoadBGM(m_BgmList);
			}
			// Playback is requested even when the BGM option is off and the list was not loaded.
			Common.GetComSound().PlayBGM( 0, nsCommon.ComSound.eBgmNo.M_ST_28 );

			m_DataLoadFlg = true;

			return false;
		}

		//----------------------------------------
		//  終了処理
		//----------------------------------------
		public void Battle2NetMatchingSoundContEndAll()
		{
			//	SoundManagerが無ければ何もしない
			if (Sound.GetInstance() == null)
			{
				return;
			}
			Sound.GetInstance().StopBGM();				//	BGM停止
			Sound.GetInstance().Release();
		}

		//----------------------------------------
		//  ﾒｲﾝ処理
		//----------------------------------------
		public void Battle2NetMatchingSoundContMain()
		{
			// Relies on the load step having created the sound manager.
			Sound.GetInstance().UpdateBGM();
		}
	}
}
