/*
 * Shows an install screen with a progress meter while common parameters load, then moves to the
 * world-select scene. Update steps through a state machine: it loads parameters, starts a black
 * fade, waits for the flash asset bundle, and waits for the fade to finish. It then disables
 * screen sleep and changes scene. OnGUI draws the background, the meter and the message from
 * m_DataLoadPer, then the fade overlay. The fade counters are advanced only by ContDispFade.
 */
using UnityEngine;

using nsMsgEnum;

public class Initialize : MonoBehaviour 
{
    //--------------------------------------------------
    private enum eDispStep
    {
        eINSTALL		= 0,
        eFLASH_START,
        eFADE_OUT,
        eFINISH,

        eDISP_STEP_NUM
    }

    //--------------------------------------------------
    // インスペクタ参照用
    public Texture2D TexBg;
    public Texture2D TexMeter1;
    public Texture2D TexMessage1;
    public Texture2D TexMessage2;

    //--------------------------------------------------
    private Texture2D m_TexFadeWhite;	// フェード用
    private eDispStep m_DispStep;

    private Color m_FadeColor;
    private int   m_FadeCnt;
    private int   m_FadeFrm;

    // ゲージ表記用
    private const int m_MiniPer = 95;				        // 95%以降はバー表記はしない
    private int m_DataLoadPer;

    private int m_LoadStepNow = 0;
    private int m_LoadStepMax;
    private float m_FadeAlpha;

    // 共通パラメータ読み込みフラグ
    private bool m_ParamLoadFlg = false;

    //------------------------------------------------------------------------------
    void Awake ()
    {
        //----------------------------------------
        m_TexFadeWhite = new Texture2D(1, 1);
        m_TexFadeWhite.SetPixel(0, 0, Color.white);
        m_TexFadeWhite.anisoLevel = 0;
        m_TexFadeWhite.filterMode = FilterMode.Point;
        m_TexFadeWhite.Apply();

        // フェード初期化
        m_FadeColor = new Color();
        m_FadeColor = Color.white;
        m_FadeCnt = 0;
        m_FadeFrm = 0;

        // Progress is kept in hundredths of a percent, so 9500 means 95.00% and 10000 means
        // finished. The meter therefore starts at 95%.
        m_DataLoadPer = 95 * 100;

        m_LoadStepNow = 0;
		m_LoadStepMax = 100;

        m_DispStep = eDispStep.eINSTALL;
        m_ParamLoadFlg = false;

        // ゲージ用値初期化
        m_FadeAlpha = 0.0f;
        m_FadeColor.a = m_FadeAlpha;

        nsCommon.Common.DebugLog("[monoCB][Awake] initialize");
    }

    void Start ()
    {
        nsCommon.Common.DebugLog("[monoCB][Start] initialize");
    }

    void Update () 
    {
        // メインループ
        switch(m_DispStep)
        {
            // ゲージ表示
            case eDispStep.eINSTALL:
            {
                // Reports progress through the two ref counters. A true result is treated as
                // loading finished.
                m_ParamLoadFlg = nsCommon.Param2Common.Param2CommonContCommonParamLoad(ref m_LoadStepNow, ref m_LoadStepMax);
                if(m_ParamLoadFlg == true){
                    m_DataLoadPer = 100 * 100; //インストール終了
                }else{
                    // Unfinished loading fills only the last 5%. With 50 of 100 steps,
                    // (50*5*100)/100 = 250, and adding 9500 gives 9750, that is 97.50%.
                    // m_LoadStepMax must not be zero.
                    m_DataLoadPer = ((m_LoadStepNow * (100 - m_MiniPer) * 100) / m_LoadStepMax);
                    m_DataLoadPer += m_MiniPer * 100;
                }

				if(m_DataLoadPer >= 100 * 100)
                {
                    // Starts a 15-step black fade that keeps running through the next states.
                    // eFADE_OUT waits for it to finish.
                    SetFadeOut( 15, true );
					m_DispStep++;
                }
                break;
            }

			case eDispStep.eFLASH_START:
			{
				// The flash data (the FLASH_BIN bundle) is read before the scenes that draw with it.
				if (nsCommon.ComAssetBundle.ComAssetBundleContReadReq(nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.FLASH_BIN)) != 1)
				{
					// Stays in this state and retries each frame until the read request returns 1.
					break;
				}
				//アンドロイド時、戻るボタン表示を開始
				if (nsCommon.Common.CheckAndroid() == false)
				{
					m_DispStep++;
				}
				else
				{
					nsCommon.ComDisp2dButton.ComDisp2dButtonInitBackButtonStart(0, false);
					m_DispStep++;
				}
				break;
			}

			case eDispStep.eFADE_OUT:
			{
                // フェードアウトが終了したら、次のシーンへ！
				if( ChkFadeOut() == true ){
		            if( nsCommon.Common.CheckAndroid() == true ){
		                nsCommon.ComDisp2dButton.ComDisp2dButtonSetBackButtonEnd();
		            }
					m_DispStep++;
				}
			}
			break;
        }

		// Runs on every Update once eFINISH is reached, including the frame on which it was
		// entered.
		if (m_DispStep == eDispStep.eFINISH)
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			if(nsCommon.Common.CheckIos() == true){
		        GUIBlackBorder.m_UseTexFrame = true;
			}

			//ワールドセレクトへ
			nsCommon.Common.ChangeScene ("TitleWorldSelect");
		}
    }

    void OnGUI ()
    {
        ContDispInstall();	// ゲージ描画

		// フェードパネル描画
		ContDispFade();
    }
    
    // インストール画面
    private void ContDispInstall()
    {
        float ratio_x = (float)Screen.width / nsCommon.Common.RESOL_2D_BASE_WID;
        float ratio_y = (float)Screen.height / nsCommon.Common.RESOL_2D_BASE_HEI;

        GUI.depth = 0;

        float ratio;
        // The smaller ratio scales the 800x480 layout uniformly, so it fits the screen on both
        // axes.
        if(ratio_x < ratio_y){
            ratio = ratio_x;
        }else{
            ratio = ratio_y;
        }

        int centerX = Screen.width/2;
        int centerY = Screen.height/2;

        int scaleX;
        int scaleY;
        int paramX;

        // BG
        scaleX = (int)(800.0f * ratio);
        scaleY = (int)(480.0f * ratio);
        GUI.DrawTexture (new Rect(centerX - (scaleX/2), centerY - (scaleY/2), scaleX, scaleY), TexBg);


        // ロードメーター1
        scaleX = (int)(504.0f * ratio);
        scaleY = (int)( 40.0f * ratio);
        // The drawn width follows progress. At 9750 with a width of 504, 504*9750/10000 = 491
        // pixels, growing from the left edge of the centered bar.
        paramX = ((scaleX * m_DataLoadPer) / (100*100));
		GUI.DrawTexture (new Rect(centerX - (scaleX/2), centerY - (scaleY/2), paramX, scaleY), TexMeter1);


        // メッセージ
        centerY = (Screen.height*140)/200;

        // 1行目
        scaleX = (int)(450.0f * ratio);
        scaleY = (int)( 80.0f * ratio);
        GUI.DrawTexture (new Rect(centerX - (scaleX/2), centerY - (scaleY/2), scaleX, scaleY), TexMessage1);

    }

    // フェードアウト開始
    private void SetFadeOut(int frame, bool black)
    {
        // Ignores the request while a fade is still counting, or when the overlay is already fully
        // opaque.
        if(m_FadeCnt != m_FadeFrm){
            return;
        }

        if(m_FadeAlpha == 1.0f){
            return;
        }

        m_FadeCnt = 0;
        m_FadeFrm = frame;

        if(black == true){
            m_FadeColor = Color.black;
        }else{
            m_FadeColor = Color.white;
        }
    }
    
    // フェードイン開始
    private void SetFadeIn(int frame)
    {
        m_FadeCnt = 0;
        // A negative length makes ContDispFade count down, which lowers alpha to 0.
        m_FadeFrm = -frame;
    }
    
    // フェード終了確認
    private bool ChkFadeOut()
    {
        // Exact comparison works because counting up ends with m_FadeCnt equal to m_FadeFrm, which
        // gives exactly 1.0.
        if(m_FadeAlpha == 1.0f){
            return true;
        }

        return false;
    }

    // フェード処理
    private void ContDispFade()
    {
        float per;

        // Advances once per OnGUI call, and Unity can make more than one such call per frame, so a
        // 15-step fade may end in fewer frames. For a fade in with m_FadeFrm = -15, the count runs
        // from -1 to -15 and alpha falls from 14/15 to 0.
        if(m_FadeCnt > m_FadeFrm){
            m_FadeCnt--;
            per = ((float)m_FadeCnt / (float)m_FadeFrm);
            m_FadeAlpha = 1.0f - per;
        }
        // For a fade out of 15, counting from 1 to 15 raises alpha from 1/15 to 1.
        if(m_FadeCnt < m_FadeFrm){
            m_FadeCnt++;
            per = ((float)m_FadeCnt / (float)m_FadeFrm);
            m_FadeAlpha = per;
        }

        // At zero alpha nothing is drawn and GUI.color is left unchanged.
        if(m_FadeAlpha <= 0.0f){
            return;
        }

        m_FadeColor.a = m_FadeAlpha;
        // GUI.color tints the 1x1 white texture, so the color chosen in SetFadeOut decides between
        // black and white.
        GUI.color = m_FadeColor;
        GUI.depth = -5;
        GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), m_TexFadeWhite);
    }
}
