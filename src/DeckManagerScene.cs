/*
 * Hosts the deck manager screen: Awake builds the network, 2D display and main controllers from
 * static settings that callers store with SetSceneType before the scene loads, and Unity's Update
 * and OnGUI then drive them each frame. When the main controller returns true, Update either
 * restarts it for a card screen picked in the global menu or ends it and changes to the Stronghold
 * scene. A nonzero network error code instead fades out and passes that code to the logout scene.
 */
using UnityEngine;
using nsCommon;


public class DeckManagerScene : MonoBehaviour {

    DeckManagerMain mDeckManagerMain;
    DeckManagerDisp2dMain mDisp2d;
    DeckManagerNet mNet;
    DbAccess mDbAccess;

    public enum eSceneType {
        eDECK_MANAGER = 0,
        eCARD_COLLECTION,
        eCARD_PACK,
        eCARD_COMPO,
        eDECK_READ_ONLY,
        eDECK_ARENA,
        eCARD_LIST,
    }

    static eSceneType mSceneType;
    static int mCollectType = -1;
    static bool mSceneOut;

    static string mPackText1;
    static string mPackText2;


    void Awake()
    {
        mDbAccess = GetComponent<DbAccess>();
        mNet = new DeckManagerNet(mDbAccess); 
        // The constructors read the static scene settings at this point, so SetSceneType must run
        // before this scene is loaded.
        mDisp2d = new DeckManagerDisp2dMain(mNet, mSceneType, mCollectType, mPackText1, mPackText2);
        mDeckManagerMain = new DeckManagerMain(mDisp2d, mSceneType, mNet);
        mSceneOut = false;
        // Reset after the constructors have read it, so the next load defaults to the deck manager
        // unless SetSceneType is called again; the collect type and pack texts keep their values
        // until the next SetSceneType call.
        mSceneType = eSceneType.eDECK_MANAGER;
    }

    void Start()
    {
        mDeckManagerMain.DeckManagerMainInitAll();
        mDisp2d.DeckManagerDisp2dMainInitOnGui();
    }


    void Update()
    {
        bool ret;

        // A true result leads below to a restart, an EndAll or a scene change; the network step
        // still runs on the same frame either way.
        ret = mDeckManagerMain.DeckManagerMainContMain();

        mNet.DeckManagerNetContMain();

        if ( ret ) {
            if ( Common.ChkGMenuNextSceneWait() ) {
                switch ( Common.GetGMenuNextScene() ) {
                case ComGMenu.eScene.CARD_DECK:
                    mDeckManagerMain.DeckManagerMainSetMainStepReq(DeckManagerMain.eMainStep.eINIT_START);
                    break;
                case ComGMenu.eScene.CARD_COMP:
                    mDeckManagerMain.DeckManagerMainSetMainStepReq(DeckManagerMain.eMainStep.eINIT_START);
                    break;
                case ComGMenu.eScene.CARD_LIST:
                    // Restarts only when Common.GetProgOpenNo reports eCARD_LIST as true;
                    // otherwise nothing restarts, but SetGMenuNextSceneReq below is still called.
                    if ( Common.GetProgOpenNo((int)Common.ePGOPND.eCARD_LIST) ) {
                        mDeckManagerMain.DeckManagerMainSetMainStepReq(DeckManagerMain.eMainStep.eINIT_START);
                    }
                    break;
                default:
                    mDeckManagerMain.DeckManagerMainEndAll();
                    break;
                }
                Common.SetGMenuNextSceneReq();
            }
            else {
                mDeckManagerMain.DeckManagerMainEndAll();
                Common.ChangeScene("Stronghold");
            }
        }
        else if ( mNet.DeckManagerNetGetErrorCode() != 0 ) {
            // mSceneOut stops the fast fade from being started again on later frames while the
            // error code stays nonzero.
            if ( mSceneOut == false ) {
                GUIFader.StartFadeOutFast();
            }
            mSceneOut = true;

            if ( GUIFader.IsEndFadeOut() ) {
                mDeckManagerMain.DeckManagerMainEndAll();
                Common.SetLogoutScene(0, mNet.DeckManagerNetGetErrorCode());       // エラーコードを渡して、戻り先の画面でエラーダイアログを表示する
            }
        }

        // Checked every frame, whatever the branches above did, so pending network and database
        // requests are cancelled as soon as logout is signalled.
        if (Common.ChkSceneLogout()) {
            Common.GetComNet().SetCancelAll();
            mDbAccess.DbAccessSetCancelAll();
        }
    }

    void OnGUI()
    {
        mDisp2d.DeckManagerDisp2dMainContOnGui();
    }

    public static void SetSceneType(eSceneType type1, int type2, string text1, string text2)
    {
        mSceneType = type1;
        mCollectType = type2;
        mPackText1 = text1;
        mPackText2 = text2;
    }

    /// <summary>
    /// Clears both pack texts, so texts from an earlier four-argument call are not carried into the
    /// next load.
    /// </summary>
    public static void SetSceneType(eSceneType type1, int type2)
    {
        mSceneType = type1;
        mCollectType = type2;
        mPackText1 = null;
        mPackText2 = null;
    }

    /// <summary>
    /// Uses -1 for the collect type, the same value mCollectType starts with.
    /// </summary>
    public static void SetSceneType(eSceneType type)
    {
        SetSceneType(type, -1);
    }

}
