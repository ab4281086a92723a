/*
 * Keeps the game's options in static fields (sound volumes and on/off flags, world number, card
 * sort pairs, asset version numbers, stronghold menu choices, an ID and two messages) and mirrors
 * them to local storage through Common's load and save helpers. The static constructor sets
 * defaults, with lower volumes and voice off when Common.CheckPhone is true, then calls
 * ComOptionContLoad. That load reads stored values only when the stored "m_DataVer" equals
 * DATA_VER; otherwise it writes the defaults back. Some setters save only their own key, while
 * others call ComOptionContSave, which rewrites every key.
 */
using UnityEngine;

namespace nsCommon {
	static class ComOption {
		// バージョン管理用 最新追加時に新バージョンに挿げ替えること
		private const int DATA_VER = 12071001;

		/// <summary>
		/// Bounds every loop over m_CardSortType, whose first dimension is the literal 7, so the
		/// two must stay equal.
		/// </summary>
		public const int SORT_MAX = 7;

		static private int m_DataVer;

		static private int m_WorldNo;
		static private int[,] m_CardSortType = new int[7,2];
		/// <summary>
		/// Entry i pairs with nsAssetBundle.AssetBundleDef.m_DataNoTbl[i], which supplies the
		/// storage key suffix.
		/// </summary>
		static private int[] m_AssetVersion = new int[nsAssetBundle.AssetBundleDef.m_VerChkNum];

		static private int m_BgmVol;
		static private int m_SeVol;
		static private int m_VoiceVol;

		/// <summary>
		/// The load and save loops repeat 13 as a literal bound, so resizing this array means
		/// changing those loops too.
		/// </summary>
		static int[] m_StrongholdMenu = new int[13];	// 砦物資屋メニュー
		
		static private int m_PubVersionNo;

		static private short m_Language;

		enum eLang {
			eJAPAN,
			eENGLISH,
			eCHINA
		}

		//////////////////
		static private string m_PrivilixId;
		static private string m_CheerMessage;
		static private string m_HelpMessage;

		/////////////////
		static private bool m_BgmOn;
		static private bool m_SeOn;
		static private bool m_VoiceOn;
		static private bool m_FaciNameOn;

		//////////////////////
		static ComOption() {
			m_DataVer = 0;
			m_PrivilixId = "INPUT_ID";
			m_CheerMessage = string.Empty;
			m_HelpMessage = string.Empty;
			m_WorldNo = -1;

			m_BgmVol = 50;
			m_SeVol = 50;
			m_VoiceVol = 50;

			// とりあえず端末内のバージョン情報
			m_PubVersionNo = -1;

			// 初期化
			if (Common.CheckPhone()) {
				// 端末
				m_BgmOn = true;		// BGMのON/OFFは常にON
				m_SeOn = true;		// SEのON/OFFも常にON
				m_VoiceOn = false;	// ボイスはデフォルトOFF

				m_BgmVol = 25;		// BGM音量
				m_SeVol = 25;		// SE音量
				m_VoiceVol = 0;		// 音声音量
			} else {
				// PC
				m_BgmOn = true;
				m_SeOn = true;
				m_VoiceOn = true;
			}

			m_Language = 0;

			m_FaciNameOn = true;

			// Every sort row defaults to the pair (0, 1) until stored values replace it.
			for (int i = 0; i < SORT_MAX; ++i) {
				m_CardSortType[i, 0] = 0;
				m_CardSortType[i, 1] = 1;
			}
			// Runs last so stored values overwrite the defaults above; on a version mismatch it
			// saves these defaults instead.
			ComOptionContLoad();
		}

		/// <summary>
		/// ローカルから取得
		/// </summary>
		static public void ComOptionContLoad() {
			// ローカルデータからロード
			m_DataVer = Common.LocalDataLoadInt("m_DataVer"); // 現在のバージョン

			// データバージョンのチェックを行い一致しない場合には初期値のまま変更せず
			if (m_DataVer != DATA_VER) {
				// 初期変数のままいちど保存
				ComOptionContSave();
				return;
			} // if (m_DataVer != DATA_VER)

			// Reached only when the stored version matches DATA_VER.
			m_PrivilixId = Common.LocalDataLoadString("m_PrivilixId");
			m_CheerMessage = Common.LocalDataLoadString("m_CheerMessage");
			m_HelpMessage = Common.LocalDataLoadString("m_HelpMessage");
			m_WorldNo = Common.LocalDataLoadInt("m_WorldNo");
			
			m_BgmVol = Common.LocalDataLoadInt("m_BgmVol");
			m_SeVol = Common.LocalDataLoadInt("m_SeVol");

			m_FaciNameOn = Common.LocalDataLoadBool("m_FaciNameOn");

			m_PubVersionNo = Common.LocalDataLoadInt("m_PubVersionNo");

			// 音量データを読み出し
			int voiceVol = Common.LocalDataLoadInt("m_VoiceVol", -1);
			// VoiceVolデータが無い場合は初期値のまま
			if (voiceVol >= 0) {
				// Passing -1 as the fallback tells a missing key apart from a stored 0, so an
				// install with no voice key keeps 0 on a phone or 50 on PC.
				m_VoiceVol = voiceVol;
			}


			// 音量が0以上になつていた場合On,0の場合はOffに
			if (m_BgmVol > 0) {
				// The on flags are derived from the volumes rather than read from their saved
				// keys; for example, a stored m_BgmVol of 0 gives m_BgmOn false.
				m_BgmOn = true;
			} else {
				m_BgmOn = false;
			}
			if (m_SeVol > 0) {
				m_SeOn = true;
			} else {
				m_SeOn = false;
			}
			// VoiceVol設定。ここでデータのトコから取る
			if (m_VoiceVol > 0) {
				m_VoiceOn = true;
			} else {
				m_VoiceOn = false;
			}

			for (int i = 0; i < SORT_MAX; ++i) {
				// Keys are built by concatenation, so row 3 uses "m_CardSortType03" and
				// "m_CardSortType13".
				m_CardSortType[i, 0] = Common.LocalDataLoadInt("m_CardSortType0" + i);
				m_CardSortType[i, 1] = Common.LocalDataLoadInt("m_CardSortType1" + i);
			}

			for (int i = 0; i < nsAssetBundle.AssetBundleDef.m_VerChkNum; ++i) {
				// The key suffix comes from m_DataNoTbl[i], not from i itself.
				m_AssetVersion[i] = Common.LocalDataLoadInt("m_AssetVersion" + nsAssetBundle.AssetBundleDef.m_DataNoTbl[i]);
			}

			for (int i = 0; i < 13; ++i) {
				m_StrongholdMenu[i] = Common.LocalDataLoadInt("m_StrongholdMenu" + i);
			}

			// The tutorial clear flag is stored alongside the options and pushed into ComTutorial
			// here; the save reads it back from ComTutorial.
			nsCommon.ComTutorial.SetTutoClearFlg(Common.LocalDataLoadInt("m_TutoClearFlg"));
		}

		/// <summary>
		/// ローカルに保存
		/// </summary>
		static public void ComOptionContSave() {
			// ローカルデータに保存
			Common.LocalDataSaveInt("m_DataVer", DATA_VER);
			Common.LocalDataSaveString("m_PrivilixId", m_PrivilixId);
			Common.LocalDataSaveString("m_CheerMessage", m_CheerMessage);
			Common.LocalDataSaveString("m_HelpMessage", m_HelpMessage);
			Common.LocalDataSaveInt("m_WorldNo", m_WorldNo);
				
			Common.LocalDataSaveInt("m_BgmVol", m_BgmVol);
			Common.LocalDataSaveInt("m_SeVol", m_SeVol);
			Common.LocalDataSaveBool("m_BgmOn", m_BgmOn);
			Common.LocalDataSaveInt("m_VoiceVol", m_VoiceVol);
			Common.LocalDataSaveBool("m_SeOn", m_SeOn);
			Common.LocalDataSaveBool("m_VoiceOn", m_VoiceOn);

			Common.LocalDataSaveBool("m_FaciNameOn", m_FaciNameOn);
				
			Common.LocalDataSaveInt("m_PubVersionNo", m_PubVersionNo);

			for (int i = 0; i < SORT_MAX; ++i) {
				Common.LocalDataSaveInt("m_CardSortType0" + i, m_CardSortType[i, 0]);
				Common.LocalDataSaveInt("m_CardSortType1" + i, m_CardSortType[i, 1]);
			}

			for (int i = 0; i < nsAssetBundle.AssetBundleDef.m_VerChkNum; ++i) {
				Common.LocalDataSaveInt("m_AssetVersion" + nsAssetBundle.AssetBundleDef.m_DataNoTbl[i], m_AssetVersion[i]);
			}

			for (int i = 0; i < 13; ++i) {
				Common.LocalDataSaveInt("m_StrongholdMenu" + i, m_StrongholdMenu[i]);
			}

			Common.LocalDataSaveInt("m_TutoClearFlg", nsCommon.ComTutorial.GetTutoClearFlg());
		}

		/// <summary>
		/// IDを取得.
		/// </summary>
		static public string GetPrivilixId() {
			return m_PrivilixId;
		} // static public string GetPrivilixId()

		/// <summary>
		/// IDを更新.
		/// </summary>
		static public void SetPrivilixId(string id) {
			// This updates memory only; the ID reaches storage on the next ComOptionContSave. The
			// same holds for the world number and both messages.
			m_PrivilixId = id;
		} // static public void SetPrivilixId()

		static public void SetWorldNo(int world_no) {
			m_WorldNo = world_no;
		}

		static public int GetCardSortType1(int no1) {
			// No bounds check is made here, so no1 must lie in 0..SORT_MAX-1.
			return m_CardSortType[no1, 0];
		} // static public int GetCardSortType1()

		static public int GetCardSortType2(int no1) {
			return m_CardSortType[no1, 1];
		} // static public int GetCardSortType2()

		static public void SetCardSortType(int type1, int type2, int type3) {
			// type1 selects the row, and type2 and type3 fill its two columns; the whole option
			// set is then rewritten.
			m_CardSortType[type1, 0] = type2;
			m_CardSortType[type1, 1] = type3;
			ComOptionContSave();
		}

		static public int GetAssetVersion(int type1) {
			return m_AssetVersion[type1];
		} // static public int GetAssetVersion()

		static public void SetAssetVersion(int type1, int no1) {
			m_AssetVersion[type1] = no1;
			ComOptionContSave();
		} // static public void SetAssetVersion()

		static public void SetAssetVersionClear() {
			// なにもかもアセットバンドルのローカルセットを破棄する場合のメソッド

			// AssetVersionを0に更新し元に戻ったとき違うバージョンと認識させる
			for (int i = 0; i < nsAssetBundle.AssetBundleDef.m_VerChkNum; ++i) {
				m_AssetVersion[i] = 0;
			}

			ComOptionContSave();
			// Unlike the other setters, this one follows the save with Common.LocalDataWrite.
			nsCommon.Common.LocalDataWrite();
			return;
		}
		
		static public short GetLang() {
			return m_Language;
		}


		static public int GetBgmVol() {
			return m_BgmVol;
		} // static public int GetBgmVol()

		static public void SetBgmVol(int vol) {
			// Volumeがマイナスの場合は音量は変えない
			if (vol >= 0) {
				m_BgmVol = vol;

				// Only the volume key is saved here; SetBgmOn then saves the flag. A negative vol
				// leaves the volume unchanged and re-derives the flag, so SetBgmVol(-1) with a
				// volume of 25 calls SetBgmOn(true).
				Common.LocalDataSaveInt("m_BgmVol", m_BgmVol);
				// 引数が0ならオフを引数が0以上ならオンを
				if (vol == 0) {
					SetBgmOn(false);
				} else {
					SetBgmOn(true);
				}
			} else {
				// 引数渡さない暫定用
				// 音量が0ならオフを0以上ならオンを
				if (m_BgmVol == 0) {
					SetBgmOn(false);
				} else {
					SetBgmOn(true);
				}
			}
		}

		static public void SetBgmVolOnly(int vol) {
			// Leaves m_BgmOn untouched, so the flag can disagree with the volume until the next
			// load re-derives it.
			m_BgmVol = vol;
			Common.LocalDataSaveInt("m_BgmVol", m_BgmVol);	
		}

		static public int GetSeVol() {
			return m_SeVol;
		} // static public int GetSeVol()

		static public void SetSeVol(int vol) {
			// Unlike SetBgmVol, there is no negative guard: any nonzero value, negative included,
			// turns SE on.
			m_SeVol = vol;

			Common.LocalDataSaveInt("m_SeVol", m_SeVol);
			// 引数が0ならオフを引数が0以上ならオンを
			if (vol == 0) {
				SetSeOn(false);
			} else {
				SetSeOn(true);
			}
		}

		static public int GetVoiceVol() {
			return m_VoiceVol;
		} // static public int GetVoiceVol()

		static public void SetVoiceVol(int vol) {
			// Same pattern as SetSeVol: it saves the volume key, and any nonzero value sets the
			// voice flag on.
			m_VoiceVol = vol;

			Common.LocalDataSaveInt("m_VoiceVol", m_VoiceVol);
			// 引数が0ならオフを引数が0以上ならオンを
			if (vol == 0) {
				SetVoiceOn(false);
			} else {
				SetVoiceOn(true);
			}
		}

		static public void SetPubVersionNo() {
			// Captures Common.GetRomVersion in memory only; it is persisted by a later
			// ComOptionContSave.
			m_PubVersionNo = Common.GetRomVersion();
		}

		static public int GetPubVersionNo() {
			return m_PubVersionNo;
		}

		static public void SetBgmOn(bool fg1) {
			m_BgmOn = fg1;
			Common.LocalDataSaveBool("m_BgmOn", m_BgmOn);
		} // static public void SetBgmOn()

		static public bool GetBgmOn() {
			return m_BgmOn;
		} // static public bool GetBgmOn()

		static public void SetSeOn(bool fg1) {
			m_SeOn = fg1;
			Common.LocalDataSaveBool("m_SeOn", m_SeOn);
		} // static public void SetSeOn()

		static public bool GetSeOn() {
			return m_SeOn;
		} // static public bool GetSeOn()

		static public void SetVoiceOn(bool fg1) {
			m_VoiceOn = fg1;
			Common.LocalDataSaveBool("m_VoiceOn", m_VoiceOn);
		} // static public void SetVoiceOn()

		static public bool GetVoiceOn() {
			return m_VoiceOn;
		} // static public bool GetVoiceOn()

		static public void SetFaciNameOn(bool fg1) {
			m_FaciNameOn = fg1;
			Common.LocalDataSaveBool("m_FaciNameOn", m_FaciNameOn);
		}

		static public bool GetFaciNameOn() {
			return m_FaciNameOn;
		}


		/// <summary>
		/// チア文.
		/// </summary>
		/// <returns>チア文.</returns>
		static public string GetCheerMessage() {
			return m_CheerMessage;
		} // static public string GetCheerMessage()

		/// <summary>
		/// チア文を更新する.
		/// </summary>
		/// <param name="message">Message.</param>
		static public void SetCheerMessage(string message) {
			m_CheerMessage = message;
		} // static public void SetCheerMessage()

		/// <summary>
		/// ヘルプ文.
		/// </summary>
		/// <returns>ヘルプ文.</returns>
		static public string GetHelpMessage() {
			return m_HelpMessage;
		} // static public string GetHelpMessage()

		/// <summary>
		/// ヘルプ文を更新する.
		/// </summary>
		/// <param name="message">Message.</param>
		static public void SetHelpMessage(string message) {
			m_HelpMessage = message;
		} // static public void SetHelpMessage()

		/// <summary>
		/// 砦物資屋メニュー.
		/// </summary>
		/// <returns>物資屋メニュー.</returns>
		static public int GetStrongholdMenu(int index) {
			// index must be in 0..12 to match the 13-entry array.
			return m_StrongholdMenu[index];
		} // static public int GetStrongholdMenu()

		/// <summary>
		/// 砦物資屋メニューを更新する.
		/// </summary>
		/// <param name="index">index.</param>
		static public void SetStrongholdMenu(int index,int type) {
			// Rewrites every stored key, not only this menu entry.
			m_StrongholdMenu[index] = type;
			ComOptionContSave();
		} // static public void SetStrongholdMenu()
	}
}
