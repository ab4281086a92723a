/*
 * Drives the Noah SDK session from a persistent Unity object. Awake picks the Android or iPhone
 * keys and Start sets debug mode. Update then polls every frame to send Connect, then SetGUID,
 * then the new-user step, each gated by static request flags and by the ConnectEnd, CommitEnd and
 * RegGuidEnd flags held in NoahInterface. The On… methods receive JSON replies, turn the "result"
 * number into a Noah.ResultState and set those NoahInterface flags, which Update and
 * NoahInterface's banner and offer checks read. OnApplicationPause suspends and clears the flags,
 * and on resume it either reconnects or re-arms the connect in Update.
 */
using System.Collections;
using UnityEngine;
using NoahUnity;

public class NoahHandler : MonoBehaviour, NoahHandlerInterface
{
    /// <summary>
    /// NOAH SDKキー
    /// </summary>
    // KEYは一般公開しないこと！
    // SECRET KEY は絶対に一般公開しないこと！

    // Android = 11(RuntimePlatform.Android)
    const string consumer_key_android = "YOUR_ANDROID_CONSUMER_KEY";         // アプリケーションキー
    const string secret_key_android   = "YOUR_ANDROID_SECRET_KEY";           // シークレットキー
    const string action_id_android    = "YOUR_ANDROID_ACTION_ID";            // 起動アクションID
    // IPhone = 8(RuntimePlatform.IPhonePlayer)
    const string consumer_key_ios = "YOUR_IOS_CONSUMER_KEY";                 // アプリケーションキー
    const string secret_key_ios   = "YOUR_IOS_SECRET_KEY";                   // シークレットキー
    const string action_id_ios    = "YOUR_IOS_ACTION_ID";                    // 起動アクションID

    // デバッグモードを有効にする
    static bool noahDebug = false;

    /// <summary>
    /// Filled once in Awake from the platform constants; on any platform other than Android or
    /// iPhone they keep their string.Empty start value, and Connect then receives those.
    /// </summary>
    static string consumer_key = string.Empty;
    static string secret_key   = string.Empty;
    static string action_id    = string.Empty;

    /// <summary>
    /// Set true by OnCommit on Success or CommitOver and read by Update's new-user step; it is
    /// private and only ever assigned true here, so it stays true for the rest of the run.
    /// </summary>
    static bool from_noah = false;          // NOAHから来たユーザか？
    /// <summary>
    /// Becomes true on the first OnConnect Success and is never cleared in this class, so every
    /// later resume takes the direct reconnect path instead of re-arming req_connect.
    /// </summary>
    static bool reconnect = false;

    /// <summary>
    /// One-shot request flags, each cleared once its step is issued. req_setguid is re-armed by a
    /// reconnect, req_connect by a resume before any successful connect.
    /// </summary>
    static bool req_connect = true;
    static bool req_setguid = true;
    static bool req_noahuser = true;

    /// <summary>
    ///　初期化
    /// </summary>
    public void Awake()
    {
        // Keeps this GameObject alive across scene loads, so the per-frame polling and the SDK
        // result methods stay in place after the first scene is unloaded.
        DontDestroyOnLoad(transform.gameObject);

        // Only Android and iPhone are matched; the Editor and desktop players leave the three keys
        // untouched.
        if (Application.platform == RuntimePlatform.Android)
        {
            consumer_key = NoahHandler.consumer_key_android;
            secret_key   = NoahHandler.secret_key_android;
            action_id    = NoahHandler.action_id_android;
            NoahInterface.DebugLog("[NOAH] Awake for Android");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            consumer_key = NoahHandler.consumer_key_ios;
            secret_key   = NoahHandler.secret_key_ios;
            action_id    = NoahHandler.action_id_ios;
            NoahInterface.DebugLog("[NOAH] Awake for IPhone");
        }
    }

    public void Start()
    {
        // Start runs after Awake and before the first Update, so the debug mode is applied before
        // Update issues the first Connect.
        Noah noah = Noah.Instance;
        noah.SetDebugMode(noahDebug);

        NoahInterface.DebugLog("[NOAH] Start: " + (noahDebug ? "Debug" : "Nodebug") + " mode");
    }

    /// <summary>
    /// Runs NoahInterface.Update first so banner requests are handled every frame, then advances
    /// the session in order: connect, GUID registration once a commit has finished, and finally the
    /// new-user step; each later step waits on flags set by the result methods below.
    /// </summary>
    public void Update()
    {
        // Unity側で更新する
        NoahInterface.Update();

        var noah = Noah.Instance;

        // IsReqConnect always returns true, so connect is sent on the first Update, and again after
        // a resume that comes before any successful connect; other later connects come from
        // OnApplicationPause.
        if (req_connect == true && NoahInterface.IsReqConnect() == true)
        {
            // Cleared before Connect is sent so the call happens once per arming; OnConnect then
            // reports the outcome through ConnectEnd.
            req_connect = false;
            noah.Connect(consumer_key, secret_key, action_id);
            NoahInterface.DebugLog("[NOAH] Connect");
        }

        // SetGUID goes out only while a request is armed and the GUID is not yet registered; the
        // CommitEnd and IsGetStringGuid checks below keep it waiting, frame after frame, until
        // OnCommit has reported and an account id is available.
        if (req_setguid == true && NoahInterface.RegGuidEnd == false)
        {
            if (NoahInterface.CommitEnd == true)
            {
                if (NoahInterface.IsGetStringGuid() == true)
                {
                    // Clearing the flag before SetGUID means an Unconnected or Failure reply in
                    // OnGUID does not lead to a resend; only a resume with reconnect set re-arms
                    // it.
                    req_setguid = false;
                    noah.SetGUID(NoahInterface.GetStringGuid());
                    NoahInterface.DebugLog("[NOAH] SetGUID=" + NoahInterface.GetStringGuid());
                }
            }
        }

        // from_noah is read once CreateNewUser and CommitEnd are both true. A non-referred player
        // finishes at once; a referred player is retried every frame until SendNoahCommitInfo returns true.
        if (req_noahuser == true && NoahInterface.CreateNewUser == true && NoahInterface.CommitEnd == true)
        {
            if (from_noah == true)
            {
                // SendNoahCommitInfo returns false while its server call is still waiting or no
                // account id is set yet, so the same request is made again next frame.
                if(NoahInterface.SendNoahCommitInfo(noahDebug) == true)
                {
                    // This ends the step for good, since nothing in this class sets req_noahuser
                    // back to true.
                    req_noahuser = false;
                    NoahInterface.DebugLog("[NOAH] noah user to game saver");
                }
            }
            else
            {
                req_noahuser = false;
                NoahInterface.DebugLog("[NOAH] not noah user");
            }
        }
    }

    /// <summary>
    /// Unity passes true when the app goes to the background and false when it comes back.
    /// </summary>
    public void OnApplicationPause(bool flag)
    {
        if (flag == true)
        {
            var noah = Noah.Instance;
            // The banner is closed before Suspend, and the three NoahInterface flags are then
            // cleared, so IsShowBanner and IsShowOfferButton return false and the SetGUID step's
            // RegGuidEnd check passes again after the next connect.
            noah.CloseBanner();
            noah.Suspend();
            NoahInterface.ConnectEnd = false;       // [NOAH] コネクト完了
            NoahInterface.CommitEnd = false;        // [NOAH] コミット完了
            NoahInterface.RegGuidEnd = false;       // [NOAH] GUID 登録完了
            NoahInterface.DebugLog("[NOAH] OnPause(suspend)");
        }
        else
        {
            var noah = Noah.Instance;
            // Resume is called first, so the SDK is resumed before any new Connect call below.
            noah.Resume();
            NoahInterface.DebugLog("[NOAH] OnPause(resume)");
            // Only after an earlier successful connect; otherwise Update is asked to connect again.
            // Re-arming req_setguid lets Update send SetGUID again once CommitEnd is true.
            if (reconnect == true)
            {
                req_setguid = true;
                noah.Connect(consumer_key, secret_key, action_id);
                NoahInterface.DebugLog("[NOAH] Reconnect");
            }
            else
            {
                // Connect then goes out from Update on the next frame, with the same keys Awake
                // chose.
                req_connect = true;
            }
        }
    }

    public void OnDestroy()
    {
        // Suspend is called before Close; because of DontDestroyOnLoad this runs on application
        // quit or an explicit Destroy, not on a scene change.
        var noah = Noah.Instance;
        noah.Suspend();
        noah.Close();
        NoahInterface.DebugLog("[NOAH] OnDestroy");
    }

    // 15分おきに呼ばれるイベント
    public void On15minutes()
    {
    }

    /// <summary>
    /// コミット
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnCommit(string arg)
    {
        // Every result method starts the same way: a body that does not decode to a Hashtable
        // returns with no change, a decoded object without a "result" key makes ToString throw a
        // NullReferenceException, and a non-integer value makes int.Parse throw.
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        // States not listed in a switch fall through with no flag change; this holds for every
        // result method in this class.
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Unconnected:
                {
                    // Unconnected clears CommitEnd, so both the SetGUID step and the new-user step
                    // in Update keep waiting.
                    NoahInterface.CommitEnd = false; // [NOAH] コミット完了
                    NoahInterface.DebugLog("[NOAH] OnCommit(" + arg + "): Unconnected");
                }
                break;
            case Noah.ResultState.Failure:
                {
                    // Failure still marks the commit as finished but leaves from_noah false, so
                    // Update treats the player as not referred and ends the new-user step at once.
                    NoahInterface.CommitEnd = true; // [NOAH] コミット完了
                    NoahInterface.DebugLog("[NOAH] OnCommit(" + arg + "): Failure");
                }
                break;
            case Noah.ResultState.Success:
                {
                    // Success marks the player as referred; Update then keeps calling
                    // SendNoahCommitInfo until it returns true.
                    from_noah = true;
                    NoahInterface.CommitEnd = true; // [NOAH] コミット完了
                    NoahInterface.DebugLog("[NOAH] OnCommit(" + arg + "): Success");
                }
                break;
            case Noah.ResultState.CommitOver:
                {
                    // CommitOver is handled exactly like Success.
                    from_noah = true;
                    NoahInterface.CommitEnd = true; // [NOAH] コミット完了
                    NoahInterface.DebugLog("[NOAH] OnCommit(" + arg + "): CommitOver");
                }
                break;
        }
    }

    /// <summary>
    /// コネクト
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnConnect(string arg)
    {
        // Only Success sets ConnectEnd true; Unconnected and Failure both leave it false, which
        // keeps IsShowBanner and IsShowOfferButton false and makes UpdateBanner skip its
        // CloseBanner call.
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Unconnected:
                {
                    NoahInterface.ConnectEnd = false; // [NOAH] コネクト完了
                    NoahInterface.DebugLog("[NOAH] OnConnect(" + arg + "): Unconnected");
                }
                break;
            case Noah.ResultState.Failure:
                {
                    NoahInterface.ConnectEnd = false; // [NOAH] コネクト完了
                    NoahInterface.DebugLog("[NOAH] OnConnect(" + arg + "): Failure");
                }
                break;
            case Noah.ResultState.Success:
                {
                    NoahInterface.ConnectEnd = true; // [NOAH] コネクト完了
                    NoahInterface.DebugLog("[NOAH] OnConnect(" + arg + "): Success");
                    reconnect = true;
                }
                break;
        }
    }

    /// <summary>
    /// 破棄
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnDelete(string arg)
    {
        // Logs the state only; no flag in this class or in NoahInterface changes.
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Unconnected:
                {
                    NoahInterface.DebugLog("[NOAH] OnDelete(" + arg + "): Unconnected");
                }
                break;
            case Noah.ResultState.Failure:
                {
                    NoahInterface.DebugLog("[NOAH] OnDelete(" + arg + "): Failure");
                }
                break;
            case Noah.ResultState.Success:
                {
                    NoahInterface.DebugLog("[NOAH] OnDelete(" + arg + "): Success");
                }
                break;
        }
    }


    /// <summary>
    /// ポイント取得
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnGetPoint(string arg)
    {
        // Like OnDelete, this only logs; the decoded table is read for "result" alone, and no
        // other reply field is looked at here.
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Unconnected:
                {
                    NoahInterface.DebugLog("[NOAH] OnGetPoint(" + arg + "): Unconnected");
                }
                break;
            case Noah.ResultState.Failure:
                {
                    NoahInterface.DebugLog("[NOAH] OnGetPoint(" + arg + "): Failure");
                }
                break;
            case Noah.ResultState.Success:
                {
                    NoahInterface.DebugLog("[NOAH] OnGetPoint(" + arg + "): Success");
                }
                break;
        }
    }

    /// <summary>
    /// GUID セット
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnGUID(string arg)
    {
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Unconnected:
                {
                    // Unconnected and Failure both leave registration incomplete, so banners and
                    // the offer wall stay unavailable.
                    NoahInterface.RegGuidEnd = false; // [NOAH] GUID 登録完了
                    NoahInterface.DebugLog("[NOAH] OnGUID(" + arg + "): Unconnected");
                }
                break;
            case Noah.ResultState.Failure:
                {
                    NoahInterface.RegGuidEnd = false; // [NOAH] GUID 登録完了
                    NoahInterface.DebugLog("[NOAH] OnGUID(" + arg + "): Failure");
                }
                break;
            case Noah.ResultState.Success:
                {
                    // Success is the last of the three flags that IsShowBanner and
                    // IsShowOfferButton require, and it also stops Update's SetGUID block from
                    // running again until a pause clears it.
                    NoahInterface.RegGuidEnd = true; // [NOAH] GUID 登録完了
                    NoahInterface.DebugLog("[NOAH] OnGUID(" + arg + "): Success");
                }
                break;
        }
    }

    /// <summary>
    /// アプリ内課金
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnPurchased(string arg)
    {
        // Purchase results only reach DebugLog; no purchase state is stored by this method.
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Unconnected:
                {
                    NoahInterface.DebugLog("[NOAH] OnPurchased(" + arg + "): Unconnected");
                }
                break;
            case Noah.ResultState.Failure:
                {
                    NoahInterface.DebugLog("[NOAH] OnPurchased(" + arg + "): Failure");
                }
                break;
            case Noah.ResultState.Success:
                {
                    NoahInterface.DebugLog("[NOAH] OnPurchased(" + arg + "): Success");
                }
                break;
        }
    }


    /// <summary>
    /// ポイント消費
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnUsedPoint(string arg)
    {
        // Point spending has two states beyond the common three, Mismatching and LackOfPoint, and
        // each is only logged.
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Unconnected:
                {
                    NoahInterface.DebugLog("[NOAH] OnUsedPoint(" + arg + "): Unconnected");
                }
                break;
            case Noah.ResultState.Failure:
                {
                    NoahInterface.DebugLog("[NOAH] OnUsedPoint(" + arg + "): Failure");
                }
                break;
            case Noah.ResultState.Success:
                {
                    NoahInterface.DebugLog("[NOAH] OnUsedPoint(" + arg + "): Success");
                }
                break;
            case Noah.ResultState.Mismatching:
                {
                    NoahInterface.DebugLog("[NOAH] OnUsedPoint(" + arg + "): Mismatching");
                }
                break;
            case Noah.ResultState.LackOfPoint:
                {
                    NoahInterface.DebugLog("[NOAH] OnUsedPoint(" + arg + "): LackOfPoint");
                }
                break;
        }
    }


    /// <summary>
    /// バナー表示
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnBannerView(string arg)
    {
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        // Whatever state arrives, including states not listed, control reaches the
        // ResultShowBanner assignment after the switch; that flag lets NoahInterface.UpdateBanner
        // close the banner and reset its bookkeeping once the show request is withdrawn.
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Unconnected:
                {
                    NoahInterface.DebugLog("[NOAH] OnBannerView(" + arg + "): Unconnected");
                }
                break;
            case Noah.ResultState.Failure:
                {
                    NoahInterface.DebugLog("[NOAH] OnBannerView(" + arg + "): Failure");
                }
                break;
            case Noah.ResultState.Success:
                {
                    NoahInterface.DebugLog("[NOAH] OnBannerView(" + arg + "): Success");
                }
                break;
            case Noah.ResultState.BannerViewOK:
                {
                    NoahInterface.DebugLog("[NOAH] OnBannerView(" + arg + "): Ok");
                }
                break;
            case Noah.ResultState.BannerViewClose:
                {
                    NoahInterface.DebugLog("[NOAH] OnBannerView(" + arg + "): Close");
                }
                break;
            case Noah.ResultState.BannerViewChange:
                {
                    NoahInterface.DebugLog("[NOAH] OnBannerView(" + arg + "): Change");
                }
                break;
        }

        // 何かしらのサーバ通信が行われた
        NoahInterface.ResultShowBanner = true;
    }


    /// <summary>
    /// リビュー
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnReview(string arg)
    {
        // These replies add ReviewOK and ReviewClose to the common states, and all five cases only
        // log.
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Unconnected:
                {
                    NoahInterface.DebugLog("[NOAH] OnReview(" + arg + "): Unconnected");
                }
                break;
            case Noah.ResultState.Failure:
                {
                    NoahInterface.DebugLog("[NOAH] OnReview(" + arg + "): Failure");
                }
                break;
            case Noah.ResultState.Success:
                {
                    NoahInterface.DebugLog("[NOAH] OnReview(" + arg + "): Success");
                }
                break;
            case Noah.ResultState.ReviewOK:
                {
                    NoahInterface.DebugLog("[NOAH] OnReview(" + arg + "): Ok");
                }
                break;
            case Noah.ResultState.ReviewClose:
                {
                    NoahInterface.DebugLog("[NOAH] OnReview(" + arg + "): Close");
                }
                break;
        }
    }


    /// <summary>
    /// ビデオアド
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnRewardView(string arg)
    {
        // Only Unconnected, Failure and Success are matched, and none of them changes any flag.
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Unconnected:
                {
                    NoahInterface.DebugLog("[NOAH] OnRewardView(" + arg + "): Unconnected");
                }
                break;
            case Noah.ResultState.Failure:
                {
                    NoahInterface.DebugLog("[NOAH] OnRewardView(" + arg + "): Failure");
                }
                break;
            case Noah.ResultState.Success:
                {
                    NoahInterface.DebugLog("[NOAH] OnRewardView(" + arg + "): Success");
                }
                break;
        }
    }


    /// <summary>
    /// オファーウォール
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnOffer(string arg)
    {
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        // This switch lists only Success and OfferClose, so an Unconnected or Failure reply passes
        // without even a log call.
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Success:
                {
                    NoahInterface.DebugLog("[NOAH] OnOffer(" + arg + "): Success");
                }
                break;
            case Noah.ResultState.OfferClose:
                {
                    NoahInterface.DebugLog("[NOAH] OnOffer(" + arg + "): Close");
                }
                break;
        }
    }


    /// <summary>
    /// ショップ
    /// </summary>
    /// <param name="arg">JSON bool result</param>
    public void OnShop(string arg)
    {
        Hashtable json = NewJSON.JsonDecode(arg) as Hashtable;
        if (json == null)
        {
            return;
        }
        string number = json["result"].ToString();
        // Same shape as OnOffer, with ShopClose in place of OfferClose.
        switch (Noah.ConvertResultState(int.Parse(number)))
        {
            case Noah.ResultState.Success:
                {
                    NoahInterface.DebugLog("[NOAH] OnShop(" + arg + "): Success");
                }
                break;
            case Noah.ResultState.ShopClose:
                {
                    NoahInterface.DebugLog("[NOAH] OnShop(" + arg + "): Close");
                }
                break;
        }
    }


    /// <summary>
    /// BannerWall 終了
    /// </summary>
    /// <param name="arg"></param>
    public void NoahBannerWallViewControllerDidFnish(string arg)
    {
    }
}
