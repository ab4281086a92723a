/*
 * Downloads asset bundle packs one at a time and caches them in 160 slots, of which the first 8
 * take packs classed as common. Callers poll ComAssetBundleContReadReq with a pack number or name
 * until it returns 1 (pack cached) or 2 (given up); 0 means call again. Each new download writes a
 * ring record of target slot and pack number at the ring index it passes to
 * AssetBundleManager.Request. The manager's success, failure and progress callbacks fill the slot
 * and move m_DownloadStep, which the next poll acts on. m_Import.m_NameTbl maps pack numbers to
 * names, and AssetBundleDef's tables choose each pack's version range and region.
 */
using System;
using UnityEngine;
using nsAssetBundle;

namespace nsCommon
{
    /// <summary>
    /// One cache slot. m_ReadDataNo &lt; 0 means the slot holds no pack (it is free unless a ring
    /// record has reserved it), and m_AssetBundle is only meaningful when it holds one.
    /// </summary>
    public class AssetData
    {
        public AssetBundle m_AssetBundle;
        public int m_ReadDataNo;

        public AssetData()
        {
            m_ReadDataNo = -1;
        }
    }

    public static class ComAssetBundle
    {
        /// <summary>
        /// The three results of ComAssetBundleContReadReq: 0 while the caller must poll again, 1
        /// once the pack is cached, 2 after too many failures in a row.
        /// </summary>
        public const int LOAD_WAIT = 0;
        public const int LOAD_SUCCESS = 1;
        public const int LOAD_FAILED = 2;

        // ComAssetBundleContReadReq の戻り値
        public enum eReadAssetBundle
        {
            SUCCESS = LOAD_SUCCESS,
        }

        /// <summary>
        /// Slot count of m_AssetData; slots below COMMON_BUFFER_NUM are the common region, which
        /// ComAssetBundleSetDeleteAll never scans.
        /// </summary>
        public const int ASSETS_READ_MAX = 160;
        /// <summary>
        /// Ring size for request records; m_ReadAssetLastNo wraps from 31 to 0, so a record index
        /// is reused every 32 requests.
        /// </summary>
        public const int ASSETS_READ_REQ_MAX = 32;
        public const int ASSETS_READ_COMMON = 8;
        /// <summary>
        /// Both limits count calls of ComAssetBundleContReadReq made while a download is in
        /// progress, not elapsed time.
        /// </summary>
        public const int DOWNLOAD_RETRY_FRM1 = 30 * 15;
        public const int DOWNLOAD_RETRY_FRM2 = 30 * 30;
        /// <summary>
        /// After 3 failures in a row (the count goes past 2), the request reports failure (2) to
        /// the caller, and the count starts again.
        /// </summary>
        public const int DOWNLOAD_RETRY_NUM = 2;

        /// <summary>
        /// Platform prefixes for pack URLs: index 2 under iOS, 1 on other phones, 0 otherwise.
        /// </summary>
        static string[] m_AssetDataFileName2;
        static int m_AssetsVerNo;

        public static AssetBundleImport m_Import;

        static AssetData[] m_AssetData;

        /// <summary>
        /// Value of Common.GetCount1() at the last success or failure callback, or 0 after a reset
        /// or timeout; ComAssetBundleContReadReq adds a 30-count window to it before comparing with
        /// the current count.
        /// </summary>
        static uint m_DownloadCnt;
        /// <summary>
        /// Ring records, kept in parallel: the reserved slot (or -1 when none was free) and the
        /// pack number of each pending request, -1 when the record is free.
        /// </summary>
        static int[] m_ReadAssetBufferNo;
        static int[] m_ReadAssetDataNo;
        static int m_ReadAssetLastNo;
        /// <summary>
        /// Pack the single active download belongs to, or -1; while it is set, requests for other
        /// packs get 0 unless they take over.
        /// </summary>
        static int m_ReadAssetNowDataNo;
        static int m_ReadAssetNowCancelNo;
        static int m_ReadAssetPer;
        static int m_DownloadWaitFrm;

        /// <summary>
        /// Failures in a row for the current pack; reset to 0 on success, on a cache hit for the
        /// current pack and when another pack takes over.
        /// </summary>
        static int m_DownloadFaileNum;
        /// <summary>
        /// 0 idle, 1 request in flight, 2 succeeded, 3 failed; set by ComAssetBundleContReadReq and
        /// by the manager callbacks.
        /// </summary>
        static short m_DownloadStep;

        /// <summary>
        /// While true, ComAssetBundleContReadReq(string) skips the name lookup; it is cleared when
        /// that call returns 1 or 2.
        /// </summary>
        static bool m_AssetsNameFlg;


        /// <summary>
        /// Every slot and ring record starts at -1, meaning free; m_DownloadStep is left at its
        /// default 0, idle.
        /// </summary>
        static ComAssetBundle()
        {
            m_AssetDataFileName2 = new string[] {
            "web_", "and_", "ios_"
        };

            m_Import = new AssetBundleImport();
            m_AssetData = new AssetData[ASSETS_READ_MAX];
            m_ReadAssetBufferNo = new int[ASSETS_READ_REQ_MAX];
            m_ReadAssetDataNo = new int[ASSETS_READ_REQ_MAX];

            for (int i = 0; i < ASSETS_READ_MAX; i++)
            {
                m_AssetData[i] = new AssetData();
            }

            for (int i = 0; i < ASSETS_READ_REQ_MAX; i++)
            {
                m_ReadAssetBufferNo[i] = -1;
                m_ReadAssetDataNo[i] = -1;
            }

            m_AssetsVerNo = 0;
            m_ReadAssetNowDataNo = -1;
            m_ReadAssetNowCancelNo = -1;
            m_AssetsNameFlg = false;

            m_ReadAssetLastNo = 0;
            m_ReadAssetPer = 0;
        }

        public static string ComAssetBundleGetReadUrl(int data_no)
        {
            return ComAssetBundleGetReadUrl(data_no, false);
        }

        /// <summary>
        /// local is not read. The base URL gains "world0/" under the server-zero flag, and a
        /// negative data_no yields only the "unity4/com/" directory. Otherwise the platform folder,
        /// prefix, column 1 of m_NameTbl and ".assetbundle" follow: on iOS with name "abc", base +
        /// "unity4/ios/ios_abc.assetbundle".
        /// </summary>
        public static string ComAssetBundleGetReadUrl(int data_no, bool local)
        {
            string url;

            url = HttpAdrData.GetComNetAssetsUrl();

            if (ComUser.ComUserGetServerZeroFlg())
            {
                url += "world0/";
            }

            if (data_no < 0)
            {
                url += "unity4/com/";
                return url;
            }

            if (Common.CheckIos())
            {
                url += "unity4/ios/" + m_AssetDataFileName2[2];
            }
            else if (Common.CheckPhone())
            {
                url += "unity4/and/" + m_AssetDataFileName2[1];
            }
            else
            {
                url += "unity4/web/" + m_AssetDataFileName2[0];
            }

            url += m_Import.m_NameTbl[data_no, 1];

            url += ".assetbundle";

            return url;
        }

        /// <summary>
        /// Column 1 of m_NameTbl is the file name used in URLs; ComAssetBundleChkFileName matches
        /// names against column 0.
        /// </summary>
        public static string ComAssetBundleGetAssetFileName(int data_no)
        {
            return m_Import.m_NameTbl[data_no, 1];
        }
        /// <summary>
        /// Boundary between the common slots (0 to 7) and the general slots (8 to 159).
        /// </summary>
        const int COMMON_BUFFER_NUM = 8;

        /// <summary>
        /// Returns the first free slot in the common region (fg1 true) or in the general region, or
        /// -1 if that region is full. A slot that a ring record has reserved for its pending
        /// request is not free. debug_data_no is not read.
        /// </summary>
        static int ComAssetBundleChkAssetBuffer(bool fg1, int debug_data_no = 0)
        {
            int i;
            if (fg1)
            {
                for (i = 0; i < COMMON_BUFFER_NUM; i++)
                {
                    if (m_AssetData[i].m_ReadDataNo < 0 && Array.IndexOf(m_ReadAssetBufferNo, i) < 0)
                    {
                        return i;
                    }
                }
            }
            else
            {
                for (i = COMMON_BUFFER_NUM; i < ASSETS_READ_MAX; i++)
                {
                    if (m_AssetData[i].m_ReadDataNo < 0 && Array.IndexOf(m_ReadAssetBufferNo, i) < 0)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Unloads every occupied general slot; ComAssetBundleSetDelete still returns early for a
        /// pack classed as common, so such a pack stays even outside the common region.
        /// </summary>
        public static void ComAssetBundleSetDeleteAll()
        {
            for (int i = COMMON_BUFFER_NUM; i < ASSETS_READ_MAX; i++)
            {
                if (m_AssetData[i].m_ReadDataNo >= 0)
                {
                    ComAssetBundleSetDelete(m_AssetData[i].m_ReadDataNo);
                }
            }
        }

        /// <summary>
        /// The unload goes by URL and happens even when the pack is in no slot; only the first slot
        /// holding data_no is then freed.
        /// </summary>
        public static void ComAssetBundleSetDelete(int data_no)
        {
            if (ComAssetBundleChkCommonData(data_no))
            {
                return;
            }

            AssetBundleManager.Instance.Unload(ComAssetBundleGetReadUrl(data_no), true);

            for (int i = 0; i < ComAssetBundle.ASSETS_READ_MAX; i++)
            {
                if (m_AssetData[i].m_ReadDataNo == data_no)
                {
                    m_AssetData[i].m_AssetBundle = null;
                    m_AssetData[i].m_ReadDataNo = -1;
                    break;
                }
            }
        }

        /// <summary>
        /// Called with the ring index that was passed to the request. A slot of -1 means no cache
        /// slot was free, or the record was cleared, and then the bundle is not stored.
        /// </summary>
        public static void ComAssetBundleChkReadSuccess(AssetBundleResult result, int buf_no)
        {
            if (m_ReadAssetBufferNo[buf_no] >= 0)
            {
                m_AssetData[m_ReadAssetBufferNo[buf_no]].m_AssetBundle = result.www.assetBundle;
                m_AssetData[m_ReadAssetBufferNo[buf_no]].m_ReadDataNo = m_ReadAssetDataNo[buf_no];
            }

            // A late callback for a record that was cleared, or for a pack that is no longer the
            // current download, leaves the download state alone. If this pack was cancelled while
            // loading, go back to idle, not to "finished", so the next request starts fresh.
            if (m_ReadAssetDataNo[buf_no] < 0 || m_ReadAssetDataNo[buf_no] != m_ReadAssetNowDataNo)
            {
            }
            else if (m_ReadAssetNowCancelNo == m_ReadAssetDataNo[buf_no])
            {
                m_DownloadStep = 0;
                m_ReadAssetNowDataNo = -1;
            }
            else
            {
                m_DownloadStep = 2;
            }

            // Every success callback frees its ring record, which also unreserves its slot for
            // ComAssetBundleChkAssetBuffer, and stamps m_DownloadCnt for the 30-count window in
            // ComAssetBundleContReadReq.
            m_ReadAssetNowCancelNo = -1;
            m_ReadAssetBufferNo[buf_no] = -1;
            m_ReadAssetDataNo[buf_no] = -1;
            m_DownloadCnt = Common.GetCount1();
        }

        /// <summary>
        /// result is not read and no record is touched here; the next ComAssetBundleContReadReq
        /// call clears the current pack's records and counts the failure.
        /// </summary>
        public static void ComAssetBundleChkReadFailed(AssetBundleResult result)
        {
            m_DownloadStep = 3;
            m_DownloadCnt = Common.GetCount1();
        }

        public static int ComAssetBundleGetReadAssetPer()
        {
            return m_ReadAssetPer;
        }

        public static void ComAssetBundleChkReadPer(float result)
        {
            // Progress arrives as a fraction and is stored as a truncated percent: 0.456 becomes
            // 45.
            m_ReadAssetPer = (int)(result * 100);
        }

        public static short ComAssetBundleGetDownloadStep()
        {
            return m_DownloadStep;
        }

        /// <summary>
        /// Reads the record just before m_ReadAssetLastNo; it returns null when m_ReadAssetLastNo
        /// is 0, as right after the ring wraps, or when that record has been freed.
        /// </summary>
        public static string ComAssetBundleGetDownloadFileName()
        {
            if (m_ReadAssetLastNo <= 0)
            {
                return null;
            }

            if (m_ReadAssetDataNo[m_ReadAssetLastNo-1] < 0)
            {
                return null;
            }

            return m_Import.m_NameTbl[m_ReadAssetDataNo[m_ReadAssetLastNo-1], 1];
        }

        /// <summary>
        /// Keeps the text after the last '/': "ui/tex/icon" gives "icon", "icon" stays as is, and
        /// "ui/" gives an empty string.
        /// </summary>
        static string ComAssetBundleGetFileNameOnly(string name)
        {
            string ans = string.Empty;
            int i;
            int leng = name.Length;

            for (i = leng - 1; i >= 0; i--)
            {
                if (name[i] == '/')
                {
                    break;
                }
            }

            if (i < 0)
            {
                ans = name;
            }
            else
            {
                i++;
                for (; i < leng; i++)
                {
                    ans += name[i];
                }
            }
            return ans;
        }

        /// <summary>
        /// Polled until it returns 1 or 2. A cached pack is answered first; otherwise only one pack
        /// may be in flight, and each call advances that download's step: issue the request when
        /// idle, time it out while waiting, report success, or clear and count a failure.
        /// </summary>
        public static int ComAssetBundleContReadReq(int data_no)
        {
            string url;
            string c1, c2;
            int i;
            int ver_no = 0;

            int common_fg = 0;

            for (i = 0; i < ASSETS_READ_MAX; i++)
            {
                // A cache hit answers 1 even while another pack downloads; when the hit is the
                // active pack, the download state is reset so the next pack can start.
                if (m_AssetData[i].m_ReadDataNo == data_no)
                {
                    if (m_ReadAssetNowDataNo == data_no)
                    {
                        m_DownloadStep = 0;
                        m_DownloadCnt = 0;
                        m_ReadAssetNowDataNo = -1;
                        m_DownloadFaileNum = 0;
                    }
                    return 1;
                }
            }

            // A cancelled active pack whose download is no longer in flight releases the state
            // here, so this call can proceed as if idle.
            if (m_DownloadStep != 1)
            {
                if ((m_ReadAssetNowCancelNo == m_ReadAssetNowDataNo) && (m_ReadAssetNowCancelNo >= 0))
                {
                    m_DownloadStep = 0;
                    m_DownloadCnt = 0;
                    m_ReadAssetNowDataNo = -1;
                }
            }

            // Another pack is refused with 0, except after a result: once the result is older than
            // 30 counts of Common.GetCount1() the state is reset (this call still returns 0 and
            // the next one starts), and a failure within the window is taken over at once through
            // the failure branch below.
            if (m_ReadAssetNowDataNo >= 0)
            {
                if (m_ReadAssetNowDataNo != data_no)
                {
                    bool go_on = false;
                    if (m_DownloadStep == 2 || m_DownloadStep == 3)
                    {
                        if (m_DownloadCnt + 30 < Common.GetCount1())
                        {
                            m_DownloadStep = 0;
                            m_DownloadCnt = 0;
                            m_ReadAssetNowDataNo = -1;
                        }
                        else if (m_DownloadStep == 3)
                        {
                            go_on = true;
                        }
                    }
                    if (!go_on)
                    {
                        return 0;
                    }
                }
            }

            if (m_DownloadStep == 0)
            {
                m_DownloadStep = 1;
                m_ReadAssetPer = 0;

                // A ring record that still holds this data_no was left by a download that failed or
                // was taken over; it is dropped, with its slot, and a fresh request is issued.
                for (i = 0; i < ASSETS_READ_REQ_MAX; i++)
                {
                    if (m_ReadAssetDataNo[i] == data_no)
                    {
                        m_ReadAssetDataNo[i] = -1;
                        m_ReadAssetBufferNo[i] = -1;
                    }
                }

                for (i = 0; i < ASSETS_READ_MAX; i++)
                {
                    if (m_AssetData[i].m_ReadDataNo == data_no)
                    {
                        m_DownloadStep = 0;
                        m_DownloadFaileNum = 0;
                        return 1;
                    }
                }

                // A pack number beyond every version range gets a fallback chosen by the first
                // letters of its file name: "c" gives 19, "vo" 18, "ut" 17, anything else 16.
                ver_no = ComAssetBundleChkVerChkType(data_no);

                if (ver_no < 0)
                {
                    c1 = ComAssetBundleGetAssetFileName(data_no);
                    c2 = c1.Substring(0, 1);
                    if (c2 == "c")
                    {
                        ver_no = 19;
                    }
                    else
                    {
                        c2 = c1.Substring(0, 2);
                        if (c2 == "vo")
                        {
                            ver_no = 18;
                        }
                        else if (c2 == "ut")
                        {
                            ver_no = 17;
                        }
                        else
                        {
                            ver_no = 16;
                        }
                    }
                }

                // The region chosen by m_CommonTbl decides where a slot is reserved, and the
                // m_VerNoTbl1 value is passed to Request unchanged.
                common_fg = AssetBundleDef.m_VerNoTbl1[ver_no];

                m_ReadAssetBufferNo[m_ReadAssetLastNo] = ComAssetBundleChkAssetBuffer(AssetBundleDef.m_CommonTbl[ver_no], data_no);
                m_ReadAssetDataNo[m_ReadAssetLastNo] = data_no;
                url = ComAssetBundleGetReadUrl(data_no);

                // The ring index passed here comes back as buf_no in ComAssetBundleChkReadSuccess,
                // which reads the record written just above.
                AssetBundleManager.Instance.Request(url, common_fg, m_ReadAssetLastNo, ComAssetBundleChkReadSuccess, ComAssetBundleChkReadFailed, ComAssetBundleChkReadPer);

                m_ReadAssetLastNo++;
                if (m_ReadAssetLastNo >= ASSETS_READ_REQ_MAX)
                {
                    m_ReadAssetLastNo = 0;
                }

                m_ReadAssetNowDataNo = data_no;
                m_DownloadWaitFrm = 0;
            }
            else if (m_DownloadStep == 1)
            {
                m_DownloadWaitFrm++;
                // Treated as failed if there is no progress after 450 calls, or if it is not
                // finished after 900 calls, whatever the progress. The comparison of an int with
                // 0.0f is just a zero test. The pack stays current, so that its failure is counted
                // against it.
                if (((m_DownloadWaitFrm > DOWNLOAD_RETRY_FRM1) && (m_ReadAssetPer == 0.0f)) || (m_DownloadWaitFrm > DOWNLOAD_RETRY_FRM2))
                {
                    m_DownloadStep = 3;
                    // A zero stamp puts this failure outside the 30-count window once
                    // Common.GetCount1() passes 30, so another pack's call resets to idle instead
                    // of taking the failure over.
                    m_DownloadCnt = 0;
                }
            }
            else if (m_DownloadStep == 2)
            {
                m_DownloadStep = 0;
                m_ReadAssetNowDataNo = -1;
                m_DownloadFaileNum = 0;
                return 1;
            }
            else
            {
                // Failed: clear the failed pack's records so its next call issues a fresh request,
                // and count the failure against it. A different pack that takes the failed
                // download over starts its own count.
                for (i = 0; i < ASSETS_READ_REQ_MAX; i++)
                {
                    if (m_ReadAssetDataNo[i] == m_ReadAssetNowDataNo)
                    {
                        m_ReadAssetDataNo[i] = -1;
                        m_ReadAssetBufferNo[i] = -1;
                    }
                }
                m_DownloadFaileNum = (m_ReadAssetNowDataNo == data_no) ? m_DownloadFaileNum + 1 : 0;
                m_DownloadStep = 0;
                m_ReadAssetNowDataNo = -1;

                if (m_DownloadFaileNum > DOWNLOAD_RETRY_NUM)
                {
                    m_DownloadFaileNum = 0;
                    return 2;
                }
            }

            return 0;
        }

        public static int ComAssetBundleChkFileName(string file_name)
        {
            int ans = -1;
            int i;
            // Length / 2 is the row count only when m_NameTbl has two columns; the first row whose
            // column 0 equals file_name wins, and -1 means no match.
            int max = m_Import.m_NameTbl.Length / 2;

            for (i = 0; i < max; i++)
            {
                if (file_name == m_Import.m_NameTbl[i, 0])
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns the same 0, 1 or 2 as the numeric overload, after looking the name up in column
        /// 0 of m_NameTbl.
        /// </summary>
        public static int ComAssetBundleContReadReq(string file_name)
        {
            int ans;
            int data_no = -1;

            if (m_AssetsNameFlg == false)
            {
                data_no = ComAssetBundleChkFileName(file_name);
            }

            ans = ComAssetBundleContReadReq(data_no);
            if ((ans == 1) || (ans == 2))
            {
                m_AssetsNameFlg = false;
            }

            return ans;
        }

        /// <summary>
        /// Polls the pack named resource_name and, once it is cached, loads an asset of that same
        /// name from it; any call answering 0 or 2 gives null.
        /// </summary>
        public static UnityEngine.Object ComAssetBundleGetData(string resource_name, int asset_no)
        {
            string file_name;
            int leng = resource_name.Length;
            int i;

            for (i = leng - 1; i >= 0; i--)
            {
                if (resource_name[i] == '/')
                {
                    break;
                }
            }

            if (i < 0)
            {
                file_name = resource_name;
            }
            else
            {
                file_name = string.Empty;
                i++;
                for (; i < leng; i++)
                {
                    file_name += resource_name[i];
                }
            }

            if (ComAssetBundleContReadReq(resource_name) != 1)
            {
                return null;
            }

            return ComAssetBundleInitData(resource_name);
        }

        public static UnityEngine.Object ComAssetBundleInitData(string resource_name)
        {
            int i;

            // The full resource_name serves both as the pack name in column 0 of m_NameTbl and as
            // the asset name loaded from that pack's bundle.
            int data_no = ComAssetBundleChkFileName(resource_name);

            if (data_no < 0)
            {
                return null;
            }

            for (i = 0; i < ASSETS_READ_MAX; i++)
            {
                if (m_AssetData[i].m_ReadDataNo == data_no)
                {
                    return m_AssetData[i].m_AssetBundle.Load(resource_name);
                }
            }

            return null;
        }

        public static UnityEngine.Object ComAssetBundleInitData(string resource_name, int asset_no)
        {
            int i;

            // Here asset_no is the pack number and only the last path segment is the asset name:
            // ("chara/card01", 12) loads "card01" from the slot holding pack 12.
            string file_name = ComAssetBundleGetFileNameOnly(resource_name);

            for (i = 0; i < ASSETS_READ_MAX; i++)
            {
                if (m_AssetData[i].m_ReadDataNo == asset_no)
                {
                    return m_AssetData[i].m_AssetBundle.Load(file_name);
                }
            }

            return null;
        }

        /// <summary>
        /// True only when the pack is cached; false covers both still waiting and giving up after
        /// repeated failures.
        /// </summary>
        public static bool ComAssetBundleContReadCharaTex(int chara_no)
        {
            string file_name;

            file_name = Common2dData.CommonCharaTexDataGetFileName(chara_no);

            if (ComAssetBundleContReadReq(file_name) == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only marks the active pack, or -1 when nothing is active; the download is not stopped
        /// and its bundle is still stored if it arrives, but the success callback then returns to
        /// idle instead of step 2.
        /// </summary>
        public static void ComAssetBundleSetReadCancel()
        {
            m_ReadAssetNowCancelNo = m_ReadAssetNowDataNo;
        }

        public static bool ComAssetBundleChkCommonData(int data_no)
        {
            // Packs outside every version range count as not common.
            int i = ComAssetBundleChkVerChkType(data_no);

            if (i < 0)
            {
                return false;
            }
            bool fg2 = AssetBundleDef.m_CommonTbl[i];

            return fg2;
        }

        /// <summary>
        /// Entry i + 1 of m_VerChkTbl1 is the exclusive upper bound of range i, read in ascending
        /// order: with bounds {0, 100, 250} and two ranges, 120 gives 1 and 300 gives -1.
        /// </summary>
        public static int ComAssetBundleChkVerChkType(int data_no)
        {
            int i;

            for (i = 0; i < AssetBundleDef.m_VerChkNum; i++)
            {
                int min;
                min = AssetBundleDef.m_VerChkTbl1[i + 1];
                if (data_no < min)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// True only while a request is in flight, step 1; a finished or failed download waiting
        /// for its next poll answers false.
        /// </summary>
        public static bool ComAssetBundleChkRequest()
        {
            if (m_DownloadStep == 1)
            {
                return true;
            }
            return false;
        }

        public static int ComAssetBundleGetAssetsVerNo()
        {
            return m_AssetsVerNo;
        }

        public static void ComAssetBundleSetAssetsVerNo(int ver_no)
        {
            m_AssetsVerNo = ver_no;
        }
    }
}
