/*
 * Manages sound for the stronghold screen. Load puts a fixed BGM list and SE list into the shared
 * Sound singleton, calling Sound.Initialize(16) first if no instance exists yet. The SE methods
 * then pick entries from mSeList by their eSeList position. The remaining methods go through
 * Common's ComSound instead. Destroy stops all playback and releases the singleton.
 */
using nsCommon;
using System;

namespace nsStronghold
{
	public class StrongholdSound
	{
		// 内部用
		private enum eSeList
		{
			/// <summary>
			/// Each value is an index into mSeList, so the order must match: BUY = 0 selects
			/// "01220_short" and BUTTON = 4 selects "01270".
			/// </summary>
			BUY		= 0,
			CARD_OPEN,
			CARD_NORMAL,
			CARD_RARE,
			BUTTON,
		}

		// フィールド
		private bool mDataLoadFlg = false;

		// 音楽リスト
		private String[] mBgmList =
		{
			"ValD_map",
			"M_ST_23"
		};

		private String[] mSeList =
		{
			"01220_short",
			"card_open",
			"card_open_normal",
			"card_open_rare",
			"01270"
		};
		
		public StrongholdSound() {
			this.mDataLoadFlg = false;
		}

		// ロード
		public bool Load() {
			// A second call returns without reloading either list.
			if (this.mDataLoadFlg) {
				return false;
			}

			if (Sound.GetInstance() == null) {
				Sound.Initialize(16);
			}

			// BGMをロード
			Sound.GetInstance().LoadBGM(this.mBgmList);
			
			// SEをロード
			Sound.GetInstance().LoadSE(this.mSeList);
			
			this.mDataLoadFlg = true;

			return false;
		}

		/// <summary>
		/// mDataLoadFlg is not reset here, so a later Load on the same instance skips loading.
		/// </summary>
		public void Destroy() {
			if (Sound.GetInstance() == null) {
				return;
			}

			Sound.GetInstance().StopBGM();
			Sound.GetInstance().StopAllSE();
			Sound.GetInstance().Release();
		}

		// メインメニュー BGM
		public void PlayBGMMain() {
			nsCommon.Common.GetComSound().PlayBGM(0, ComSound.eBgmNo.M_MAP);
		}

		// カードを買う BGM
		public void PlayBGMCardShop() {
			nsCommon.Common.GetComSound().PlayBGM(1, ComSound.eBgmNo.M_ST_23);
		}

		// カードを買う(ノーマル)のカードが出るときのSE
		public void PlayBGMCardNormal() {

		}

		// カードを買う(レア)のカードが出るときのSE
		public void PlayBGMCardRare() {
		}

		// サウンド更新
		public void UpdateBGM() {
			// Does nothing if the singleton has not been created, unlike IsPlayBGM, StopBGM and
			// the PlaySe methods, which call GetInstance() without a check.
			if (Sound.GetInstance() != null) {
				Sound.GetInstance().UpdateBGM();
			}
		}

		// サウンドが再生中かどうか
		public bool IsPlayBGM() {
			return Sound.GetInstance().IsBGMPlaying();
		}

		// サウンドのストップ
		public void StopBGM() {
			Sound.GetInstance().StopBGM();
		}

		// SEストップ
		public void StopSe()
		{
			Sound.GetInstance().StopSE(0);
		}
		
		//決定SE
		public void PlaySeOK() {
			nsCommon.Common.GetComSound().SetOk();
		}

		//キャンセルSE
		public void PlaySeCancel() {
			nsCommon.Common.GetComSound().SetCancel();
		}

		//警告・エラーSE
		public void PlaySeWarning() {
			nsCommon.Common.GetComSound().SetWarning();
		}

		//メニューON
		public void PlaySeMenuOn() {
			nsCommon.Common.GetComSound().SetWindowOn();
		}

		//メニューOFF
		public void PlaySeMenuOff() {
			nsCommon.Common.GetComSound().SetWindowOff();
		}

		//チェックボックス操作音
		public void PlaySeCheckBox() {
			nsCommon.Common.GetComSound().SetCheckBox();
		}

		//買ったときのSE
		public void PlaySeBuy() {
			// Depends on Load having registered mSeList, since the cast enum value is only an
			// index into it.
			Sound.GetInstance().PlaySE(0,(int)eSeList.BUY);
		}

		//カードでるときのSE
		public void PlaySeCardOpen() {
			Sound.GetInstance().PlaySE(0,(int)eSeList.CARD_OPEN);
			nsCommon.ComDebugLog.Log("PlaySeCardOpen.");
		}

		//カードでるときのSE Normal
		public void PlaySeCardNormal() {
			Sound.GetInstance().PlaySE(0,(int)eSeList.CARD_NORMAL);
			nsCommon.ComDebugLog.Log("PlaySeCardNormal.");
		}
			
		public void PlaySeCardRare() {
			Sound.GetInstance().PlaySE(0,(int)eSeList.CARD_RARE);
			nsCommon.ComDebugLog.Log("PlaySeCardRare.");
		}
		//Buttonをおしたとき
		public void PlaySeButton() {
			Sound.GetInstance().PlaySE(0,(int)eSeList.BUTTON);
		}
	}
}
