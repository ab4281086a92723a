/*
 * Queues asset-bundle downloads keyed by path and runs them one at a time. Request stores a new
 * AssetBundleRequest in mAssetDic and adds it to mRequestList. When no batch is running, Update
 * moves the pending requests into mExecuteList and starts the ExecuteRequest coroutine. That
 * coroutine loads each request through Unity's cache, checks it every 0.1 s and reports progress,
 * then calls Result to fire the success or failure callback. AssetBundleResult hands a callback
 * either the finished WWW or a single preloaded object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Linq;

/// <summary>
/// Each constructor sets exactly one of the two fields and leaves the other null, and the members
/// below branch on which one is set.
/// </summary>
public class AssetBundleResult
{
    private WWW mWWW;
    private UnityEngine.Object mEmuObject;

    public AssetBundleResult(WWW www)
    {
        mWWW = www;
        mEmuObject = null;
    }

    public AssetBundleResult(UnityEngine.Object obj)
    {
        mWWW = null;
        mEmuObject = obj;
    }

    public byte[] bytes
    {
        get
        {
            // Without a WWW the result was built from an object, which is cast to TextAsset; any
            // other object type makes this cast throw.
            if (default(WWW) == mWWW)
            {
                TextAsset v = (TextAsset)mEmuObject;
                return v.bytes;
            }
            return mWWW.bytes;
        }
    }
    public UnityEngine.WWW www { get { return mWWW; } }

    public UnityEngine.Object LoadObject(string objectName)
    {
        // A WWW-backed result looks the name up in the downloaded bundle; an object-backed result
        // returns its single object whatever name is asked for.
        if ((UnityEngine.Object)null == mEmuObject)
        {
            AssetBundle bundle = mWWW.assetBundle;
            UnityEngine.Object v = bundle.Load(objectName);
            return v;
        }
        return mEmuObject;
    }
}

/// <summary>
/// Holds one download of one path at one version, with the callbacks that report its progress and
/// outcome.
/// </summary>
class AssetBundleRequest
{
    const bool isUseCache = true;

    string mPath;
    bool mLoaded;
    bool mSucceeded;
    DidDownloadFailure mDidFailure;
    DidDownloadSuccess mDidSuccess;
    DidDownloadPer mDidPer;
    WWW mWWW;
    int mVersion;
    /// <summary>
    /// Passed back unchanged as the second argument of the success callback.
    /// </summary>
    int mBufNo;

    public AssetBundleRequest(string path, int version, int buf_no,
        DidDownloadSuccess success, DidDownloadFailure failure, DidDownloadPer per)
    {
        mPath = path;
        mDidFailure = failure;
        mDidSuccess = success;
        mDidPer = per;
        mWWW = null;
        mVersion = version;
        mBufNo = buf_no;

        mLoaded = false;
    }

    public WWW www { get { return mWWW; } }
    public bool isSucceeded { get { return mSucceeded; } }
    public int version { get { return mVersion; } }

    /// <summary>
    /// Returns early once Result has run. Otherwise it loads a bundle already cached for this path
    /// and version from disk, or downloads it and caches it.
    /// </summary>
    public void Load()
    {
        if (true == mLoaded)
        {
            return;
        }
        mLoaded = false;

        mWWW = WWW.LoadFromCacheOrDownload(mPath, mVersion);

    }

    public void Unload(bool unloadAllLoadedObjects)
    {
        if (false == mLoaded)
        {
            return;
        }
        if (default(WWW) == mWWW)
        {
            return;
        }
        if ((UnityEngine.Object)null == mWWW.assetBundle)
        {
            return;
        }
        mWWW.assetBundle.Unload(unloadAllLoadedObjects);
        mWWW.Dispose();
    }

    /// <summary>
    /// True only once a download exists and reports done, whether it succeeded or failed.
    /// </summary>
    public bool IsLoaded()
    {
        if (default(WWW) == mWWW)
        {
            return false;
        }
        if (false == mWWW.isDone)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Returns true only when the download has no error and a success callback exists. An error, or
    /// a missing callback, gives false, and ExecuteRequest then drops the entry.
    /// </summary>
    public bool Result()
    {
        mSucceeded = false;
        mLoaded = true;

        AssetBundleResult result = new AssetBundleResult(mWWW);
        if (true == string.IsNullOrEmpty(mWWW.error))
        {
            if (mDidSuccess != null)
            {
                mDidSuccess(result, mBufNo);
                mSucceeded = true;
            }
        }
        else
        {
            if (mDidFailure != null)
            {
                mDidFailure(result);
            }
        }
        return mSucceeded;
    }

    /// <summary>
    /// Reports 0 before Load, 1 when done, and otherwise the WWW progress between 0 and 1. With
    /// brake_flg set, the failure callback then runs with a null result, so a timed-out request
    /// gets both reports.
    /// </summary>
    public void  GetDownloadPer(bool brake_flg)
    {
        if (default(WWW) == mWWW)
        {
            mDidPer(0f);
        }
        else if (true == mWWW.isDone)
        {
            mDidPer(1f);
        }
        else
        {
            mDidPer(mWWW.progress);
        }

        if (true == brake_flg && mDidFailure != null)
        {
            mDidFailure(null);
        }
    }

}

/// <summary>
/// AssetBundleの管理
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
    private bool mEmulation;
    /// <summary>
    /// One request per path. Entries stay after completion so that a repeated Request replays the
    /// result and GetResource can return the download.
    /// </summary>
    private Dictionary<string, AssetBundleRequest> mAssetDic;

    /// <summary>
    /// Counts the 0.1-second polls for the request currently loading; reset to 0 as each request
    /// starts.
    /// </summary>
    public static int       m_DownloadTime  = 0;

    /// <summary>
    /// Registers this component as Instance; if several are constructed, Instance is the last one.
    /// </summary>
    public AssetBundleManager()
    {

        mAssetDic = new Dictionary<string, AssetBundleRequest>();
        mInstance = this;


        mExecuting = false;
        mRequestList = new ArrayList();
        mExecuteList = new ArrayList();
    }

    static AssetBundleManager mInstance = null;

    public int Count
    {
        get
        {
            return mAssetDic.Count;
        }
    }
    public static AssetBundleManager Instance
    {
        get { return mInstance; }
    }

    public bool Executing
    {
        get
        {
            return mExecuting;
        }
    }
    public bool Emulation
    {
        get
        {
            return mEmulation;
        }
    }

    /// <summary>
    /// 生成
    /// </summary>
    /// <param name="prefab"></param>
    public static void Create(GameObject prefab)
    {
        if (!GameObject.Find("AssetBundleManager"))
        {
            Instantiate(prefab);
        }
    }

    private void Awake()
    {
        // ゲームの途中でロードするときは使用しない
        DontDestroyOnLoad(this);
    }

    private void Update()
    {
        // 実行中は何もしない
        if (true == mExecuting)
        {
            return;
        }
        
        // リクエストがない場合は何もしない
        if (0 < mRequestList.Count)
        {
            mExecuteList.Clear();
            foreach (object obj in mRequestList)
            {
                mExecuteList.Add(obj);
            }
            mRequestList.Clear();

            // リクエストの実行
            mExecuting = true;
            StartCoroutine("ExecuteRequest");
        }
    }

    /// <summary>
    /// A new path is stored and queued; its download starts at the first Update after any running
    /// batch ends.
    /// </summary>
    public void Request(string path, int version, int buf_no,
        DidDownloadSuccess success, DidDownloadFailure failure, DidDownloadPer per)
    {
        AssetBundleRequest req = null;

        // A path already known and finished replays its result at once, using the first request's
        // callbacks and buffer number, not the ones passed now.
        if (true == mAssetDic.TryGetValue(path, out req))
        {
            if (true == req.IsLoaded())
            {
                req.Result();
            }
            return;
        }

        req = new AssetBundleRequest(path, version, buf_no, success, failure, per);
        mAssetDic[path] = req;
        mRequestList.Add(req);
    }

    /// <summary>
    /// リソースの
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public WWW GetResource(string path)
    {
        AssetBundleRequest req = null;

        // Returns null for an unknown path, and also for a known path whose Load has not run yet.
        if (true == mAssetDic.TryGetValue(path, out req))
        {
            return req.www;
        }
        return null;
    }

    public UnityEngine.Object GetPrefabResource(string path)
    {
        return null;
    }

    /// <summary>
    /// 解放
    /// </summary>
    /// <param name="url"></param>
    /// <param name="unloadAllLoadedObjects"></param>
    public void Unload(string url, bool unloadAllLoadedObjects)
    {
        AssetBundleRequest req = null;

        // The entry is removed only when its request succeeded; failed or unfinished requests stay
        // in the dictionary.
        if (true == mAssetDic.TryGetValue(url, out req))
        {
            req.Unload(unloadAllLoadedObjects);
            if (true == req.isSucceeded && true == mAssetDic.Remove(url))
            {
            }
        }
    }

    /// <summary>
    /// すべて解放
    /// </summary>
    public void RemoveAll()
    {
        // Unloads every bundle together with its loaded objects, then forgets every path.
        foreach(KeyValuePair<string, AssetBundleRequest> pair in mAssetDic)
        {
            pair.Value.Unload(true);
        }
        mAssetDic.Clear();
    }

    /// <summary>
    /// Requests load strictly one after another, and the next starts only when the previous one
    /// finishes or times out.
    /// </summary>
    private IEnumerator ExecuteRequest()
    {
        bool    stop_flg    = true;
        bool    flg1 = false;

        foreach (object obj in mExecuteList)
        {
            AssetBundleRequest req = (AssetBundleRequest)obj;
            req.Load();
            m_DownloadTime  = 0;
            stop_flg    = false;

            while(false == req.IsLoaded())
            {
                yield return new WaitForSeconds(0.1f);

                m_DownloadTime++;
                // 10*60 polls of 0.1 s give each request about 60 seconds. Past that, progress and
                // failure are reported through GetDownloadPer(true), the entry is dropped and
                // Result is never called.
                if( m_DownloadTime > (10*60) || flg1 )
                {
                    stop_flg    = true;
                    req.GetDownloadPer( stop_flg );

                    mAssetDic.Remove(req.www.url);
                    break;
                }

                req.GetDownloadPer( stop_flg );

            }

            // stop_flg is still false only when the wait loop ended because the download finished.
            if( false == stop_flg )
            {
                // Removing a failed entry means a later Request for the same path starts a fresh
                // download instead of replaying the failure.
                if ( !req.Result() ){                
                    mAssetDic.Remove(req.www.url);
                }
            }

        }
        // Clearing the flag lets the next Update start whatever was queued meanwhile.
        mExecuting = false;
    }

    private bool mExecuting;
    private ArrayList mRequestList;
    private ArrayList mExecuteList;
}
