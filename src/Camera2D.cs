/*
 * Draws the FlashUI layer in screen pixels by turning pixel positions into world positions for the
 * 2D camera. Start builds a pixel-to-clip matrix and creates the FlashUI, registering it with
 * nsCommon.Common. The first OnPostRender combines that matrix with the camera's inverse
 * projection and view and caches the result for every later draw. The object persists across scene
 * loads.
 */
using UnityEngine;

public class Camera2D : MonoBehaviour
{
    private Matrix4x4 m_MtxScreenScale;
    private Matrix4x4 m_MtxScreen2Proj;
    private Matrix4x4 m_MtxScreen2World;
    private Matrix4x4 m_MtxProj2World;
    private Camera    m_Camera2D;
    private FlashUI   m_FlashUI;

    private bool m_IsFirstRender;
    private int m_Count;

    void Awake()
    {
        DontDestroyOnLoad (this);

        m_MtxScreenScale  = new Matrix4x4();
        m_MtxScreen2World = new Matrix4x4();
        m_MtxProj2World   = new Matrix4x4();
        m_MtxScreen2Proj  = new Matrix4x4();

        m_MtxScreenScale.m22 = 1.0f;
        m_MtxScreenScale.m33 = 1.0f;

        m_IsFirstRender = true;
        m_Count = 0;
    }

	// Use this for initialization
	void Start () 
    {
        // Maps a pixel to clip space as x' = 2x/W - 1 and y' = 1 - 2y/H. With a width of 800, x =
        // 0, 400 and 800 give -1, 0 and 1, and y = 0 gives the top edge (+1).
        m_MtxScreen2Proj.m00 =  2.0f / nsCommon.Common.ScreenWidth ;
        m_MtxScreen2Proj.m01 =  0.0f;
        m_MtxScreen2Proj.m02 =  0.0f;
        m_MtxScreen2Proj.m03 = -1.0f;
        m_MtxScreen2Proj.m10 =  0.0f;
        m_MtxScreen2Proj.m11 = -2.0f / nsCommon.Common.ScreenHeight;
        m_MtxScreen2Proj.m12 =  0.0f;
        m_MtxScreen2Proj.m13 =  1.0f;
        m_MtxScreen2Proj.m20 =  0.0f;
        m_MtxScreen2Proj.m21 =  0.0f;
        m_MtxScreen2Proj.m22 = -1.0f;
        m_MtxScreen2Proj.m23 = -0.5f;
        m_MtxScreen2Proj.m30 =  0.0f;
        m_MtxScreen2Proj.m31 =  0.0f;
        m_MtxScreen2Proj.m32 =  0.0f;
        m_MtxScreen2Proj.m33 =  1.0f;

        m_Camera2D = GameObject.Find("Camera2D").camera;

        m_FlashUI = new FlashUI();
        nsCommon.Common.SetFlashUI(m_FlashUI);

        nsCommon.Common.DebugLog("[monoCB][Start] Camera2D");
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void LateUpdate ()
    {
        if (m_FlashUI != null) {
            m_FlashUI.Update();

            // 背景フィット対応
            if (!nsCommon.Common.CheckPhone() && !m_IsFirstRender && m_Count == 0) {
                // Runs at most once, on a non-phone platform after the matrix is cached. m_Count
                // keeps it from repeating.
                m_Camera2D.orthographicSize -= 0.002f;
                ++m_Count;
            }
        }
    }

    void OnPostRender ()
    {
        if (m_FlashUI == null)
            return;

        if (m_IsFirstRender) {
            // Projection times view maps world to clip space, and its inverse maps clip back to
            // world. The matrix is built only here and is not rebuilt if the camera changes later.
            m_MtxProj2World = m_Camera2D.projectionMatrix * m_Camera2D.worldToCameraMatrix;
            Matrix4x4 mtxWorld2Proj = m_MtxProj2World.inverse;
            m_MtxScreen2World = mtxWorld2Proj * m_MtxScreen2Proj;
            m_IsFirstRender = false;
        }

        m_FlashUI.Draw(m_MtxScreen2World);
    }

    void OnDrawGizmos ()
    {
        if (m_FlashUI != null) {
            m_FlashUI.Draw(m_MtxScreen2World);
        }
    }
}
