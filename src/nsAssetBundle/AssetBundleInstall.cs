/*
 * Installs the first m_InstallNum entries of the install list into the WWW cache, one download at
 * a time, while the caller runs AssetBundleInstallContMain every frame until it returns true. An
 * entry whose check item already has the saved version is skipped. A failed download is retried on
 * the same entry. The versions of all check items are saved only after the last entry is done.
 */
using UnityEngine;
using nsCommon;

namespace nsAssetBundle
{
	/// <summary>
	/// StartUp のアセットインストール。インストールリストの先頭 m_InstallNum 件を順にダウンロードして
	/// キャッシュに保存する。保存済みバージョンと同じ項目はとばし、終了時に項目ごとのバージョンを保存する。
	/// </summary>
	public class AssetBundleInstall
	{
		private const int RETRY_NUM = 2;		// 失敗の再試行回数

		private WWW		m_WWW;
		private int		m_InstallNo;			// インストール中のデータ番号
		private int		m_FailedNum;			// 連続失敗回数
		private int		m_DownloadPer;			// 全体の進捗(%)

		private const int PER_MAX = 100 * 100;	// 進捗(1/100%単位)の終了値

		public AssetBundleInstall()
		{
			m_WWW = null;
			m_InstallNo = 0;
			m_FailedNum = 0;
			m_DownloadPer = 0;
		}

		public int AssetBundleInstallGetDownloadPer()
		{
			return m_DownloadPer;
		}

		/// <summary>
		/// 毎フレーム呼ぶ。終了したら true（comp は true:成功 false:失敗）。per は 1/100% 単位（10000 で終了）
		/// </summary>
		public bool AssetBundleInstallContMain(ref bool comp, ref int per)
		{
			int ver_no;

			while (m_WWW == null) {
				if (m_InstallNo >= AssetBundleDef.m_InstallNum) {
					for (int i = 0; i < AssetBundleDef.m_VerChkNum; i++) {
						ComOption.SetAssetVersion(i, AssetBundleDef.m_VerNoTbl1[i]);
					}
					m_DownloadPer = 100;
					per = PER_MAX;
					comp = true;
					return true;
				}
				// A negative check item number counts as installed and is skipped.
				ver_no = ComAssetBundle.ComAssetBundleChkVerChkType(m_InstallNo);
				// 保存済みバージョンと同じならインストール済み
				if (ver_no < 0 || ComOption.GetAssetVersion(ver_no) == AssetBundleDef.m_VerNoTbl1[ver_no]) {
					m_InstallNo++;
					continue;
				}
				m_WWW = WWW.LoadFromCacheOrDownload(ComAssetBundle.ComAssetBundleGetReadUrl(m_InstallNo), AssetBundleDef.m_VerNoTbl1[ver_no]);
			}

			// Example: entry 3 of 10 at progress 0.5 gives 3.5 * 10000 / 10 = 3500 here and 35 in
			// m_DownloadPer. An m_InstallNum of zero has already returned above.
			per = (int)((m_InstallNo + m_WWW.progress) * PER_MAX / AssetBundleDef.m_InstallNum);
			m_DownloadPer = per / 100;
			if (!m_WWW.isDone) {
				return false;
			}

			if (!string.IsNullOrEmpty(m_WWW.error)) {
				m_WWW.Dispose();
				m_WWW = null;
				m_FailedNum++;
				// m_InstallNo is not advanced, so the same entry is retried; the third failure in
				// a row ends with comp false.
				if (m_FailedNum > RETRY_NUM) {
					comp = false;
					return true;
				}
				return false;
			}

			// キャッシュに保存できたので、読み込んだバンドルは解放する
			if (m_WWW.assetBundle != null) {
				m_WWW.assetBundle.Unload(false);
			}
			m_WWW.Dispose();
			m_WWW = null;
			m_FailedNum = 0;
			m_InstallNo++;
			return false;
		}
	}
}
