/*
 * Holds the Noah session flags that NoahHandler's result methods set, and turns them into checks
 * for the banner and the offer wall. NoahHandler.Update calls Update each frame, which runs the
 * banner logic only when Common.CheckPhone passes: ReqShowBanner and ReqCloseBanner set a request
 * flag, and UpdateBanner shows the banner once connect, commit and GUID registration are done,
 * then closes it after a reply. The GUID comes from ComUser's account id, and SendNoahCommitInfo
 * passes it on through ComNetSetNoahInstallUser.
 */
using UnityEngine;
using nsCommon;
using nsNet;
using NoahUnity;

static class NoahInterface
{
    /// <summary>
    /// NOAH系
    /// </summary>
    private static bool bConnect = false;           // [NOAH] コネクト完了
    private static bool bCommit = false;            // [NOAH] コミット完了
    private static bool bRegGuid = false;           // [NOAH] GUID 登録完了

    private static bool bCreateUser = false;        // 新規ユーザ
    /// <summary>
    /// Set and cleared only by ReqShowBanner and ReqCloseBanner; UpdateBanner shows while it is
    /// true and closes once it is false.
    /// </summary>
    private static bool bReqShowBanner = false;     // [NOAH] バナー表示要求
    /// <summary>
    /// Makes ShowBannerView go out once per request; cleared only by a close pass in UpdateBanner.
    /// </summary>
    private static bool bCallShowBanner = false;    // [NOAH] バナー表示要求済み
    /// <summary>
    /// Set true by NoahHandler.OnBannerView when any banner reply arrives; UpdateBanner clears it
    /// both when showing and when closing.
    /// </summary>
    private static bool bResultShowBanner = false;  // [NOAH] サーバ通信完了

    /// <summary>
    /// NOAH接続が終了したか
    /// </summary>
    /// <returns>接続が終了していればtrue</returns>
    public static bool ConnectEnd
    {
        get { return bConnect; }
        set { bConnect = value; }
    }

    /// <summary>
    /// NOAHコミットが完了したか
    /// </summary>
    /// <returns>コミットが完了していればtrue</returns>
    public static bool CommitEnd
    {
        get { return bCommit; }
        set { bCommit = value; }
    }

    /// <summary>
    /// NOAHのGUIDを登録したか
    /// </summary>
    /// <returns>登録が終了していればtrue</returns>
    public static bool RegGuidEnd
    {
        get { return bRegGuid; }
        set { bRegGuid = value; }
    }

    /// <summary>
    /// NOAH 新規ユーザ
    /// </summary>
    public static bool CreateNewUser
    {
        get { return bCreateUser; }
        set { bCreateUser = value; }
    }

    /// <summary>
    /// 広告表示の結果
    /// </summary>
    public static bool ResultShowBanner
    {
        get { return bResultShowBanner; }
        set { bResultShowBanner = value; }
    }

    /// <summary>
    /// Unity側のアップデート
    /// </summary>
    public static void Update()
    {
        if (Common.CheckPhone() == false) { return; }

        UpdateBanner();
    }

    /// <summary>
    /// [NOAH] 接続要求を出すか
    /// </summary>
    public static bool IsReqConnect()
    {
        return true;
    }

    /// <summary>
    /// [NOAH] GUID取得
    /// </summary>
    public static bool IsGetStringGuid()
    {
        return ComUser.ComUserGetAccidFlg();
    }

    /// <summary>
    /// [NOAH] GUID要求
    /// </summary>
    public static string GetStringGuid()
    {
        return ComUser.ComUserGetAccId();
    }

    /// <summary>
    /// [NOAH] NOAHからの新規ユーザ情報をセーブに反映させる
    /// </summary>
    public static bool SendNoahCommitInfo(bool debug)
    {
        // The value of check is passed as is to ComNetSetNoahInstallUser; the call is skipped, and
        // false returned, while the account-id flag is not set.
        short check = 2;

        if (check > 0 && NoahInterface.IsGetStringGuid() == true)
        {
            int res = 0;
            string guid = NoahInterface.GetStringGuid();
            // The step is polled: eWAIT returns false so the caller asks again next frame, eCOMP
            // returns true, and any other step starts a fade-out, switches to the logout scene
            // with res and still returns true, so the caller stops retrying.
            ComNetMain.eAccessStep step = Common.GetComNet().ComNetSetNoahInstallUser(out res, guid, check);
            switch (step)
            {
                case ComNetMain.eAccessStep.eWAIT: break; // 成功ならコミット完了で到達
                case ComNetMain.eAccessStep.eCOMP:
                    {
                        NoahInterface.DebugLog("[NOAH Interface] Reg Noah Install User Complete");
                        return true;
                    }
                default:
                    {
                        NoahInterface.DebugLog("[NOAH Interface] Reg Noah Install User error(" + res.ToString() + ")");
                        GUIFader.StartFadeOut(0f);
                        Common.SetLogoutScene(0, res);
                        return true;
                    }
            }
        }
        return false;
    }

    /// <summary>
    /// バナー表示
    /// </summary>
    private static void UpdateBanner()
    {
        var noah = Noah.Instance;

        if (bReqShowBanner == true)
        {
            // IsShowBanner is checked every frame while the request stands, so a request made
            // before the session is ready is served later.
            if (IsShowBanner() == true && bCallShowBanner == false)
            {
                DebugLog("[NOAH] ShowBannerView");
                noah.SetBannerEffect(Noah.BannerEffect.Random);
                noah.ShowBannerView(Noah.BannerSize.Large, 0, 0);
                bCallShowBanner = true; // 表示要求済み
                bResultShowBanner = false;
            }
        }
        else
        {
            // After a show, OnBannerView sets bResultShowBanner; once ReqCloseBanner clears the
            // request, the next pass closes the banner if still connected and clears both flags,
            // so a new request can show again. A close before any reply waits for that reply.
            if (bResultShowBanner == true)
            {
                if (bConnect == true)
                {
                    DebugLog("[NOAH] CloseBanner");
                    noah.CloseBanner();
                }
                bCallShowBanner = false;
                bResultShowBanner = false;
            }
        }
    }

    /// <summary>
    /// バナーを表示できるか
    /// </summary>
    public static bool IsShowBanner()
    {
        if (Common.CheckPhone() == false)
        {
            return false;
        }
        // The three session flags are checked before Noah.Instance is touched, so the SDK's banner
        // flag is asked for only once all three are set.
        if (bConnect == false)          // [NOAH] コネクトが完了しているか
        {
            return false;
        }
        if (bCommit == false)           // [NOAH] コミットが完了しているか
        {
            return false;
        }
        if (bRegGuid == false)          // [NOAH] GUIDが登録されているか
        {
            return false;
        }
        var noah = Noah.Instance;
        if (noah.GetBannerFlag() == false)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// バナー表示をリクエストする
    /// </summary>
    public static void ReqShowBanner()
    {
        if (Common.CheckPhone() == true)
        {
            bReqShowBanner = true;
        }
    }

    /// <summary>
    /// バナー表示を解除する
    /// </summary>
    public static void ReqCloseBanner()
    {
        if (Common.CheckPhone() == true)
        {
            bReqShowBanner = false;
        }
    }

    /// <summary>
    /// オファーウォール起動ボタンを表示できるか
    /// </summary>
    public static bool IsShowOfferButton()
    {
        // Uses the same gates as IsShowBanner, but ends with the SDK's offer flag.
        if (Common.CheckPhone() == false)
        {
            return false;
        }

        if (bConnect == false)          // [NOAH] コネクトが完了しているか
        {
            return false;
        }
        if (bCommit == false)           // [NOAH] コミットが完了しているか
        {
            return false;
        }
        if (bRegGuid == false)          // [NOAH] GUIDが登録されているか
        {
            return false;
        }
        var noah = Noah.Instance;
        if (noah.GetOfferFlag() == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// オファーウォールを起動する
    /// </summary>
    public static void ShowOffer()
    {
        // The offer wall opens with the same GUID that SetGUID sent, and only when
        // IsShowOfferButton passes.
        if (IsShowOfferButton() == true)
        {
            var noah = Noah.Instance;
            DebugLog("[NOAH Interface] Show Offer");
            noah.Offer(NoahInterface.GetStringGuid(), Noah.Orientation.None);
        }
    }

    /// <summary>
    /// DebugLog
    /// </summary>
    /// <param name="log"></param>
    public static void DebugLog(string log)
    {
    }
}
