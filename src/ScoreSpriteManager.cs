/*
 * Draws a list of sprites as textured quads with Unity's immediate-mode GL, in a pixel projection
 * whose origin is the top-left corner with y growing downward. The constructor builds one shared
 * material from a shader and a packed texture. Callers clear and refill the sprite list, then call
 * Draw, which uses DrawScoreSprite2. That method puts every sprite in a single QUADS block and
 * transforms unit-square corners on the CPU. DrawScoreSprite1 instead opens one triangle strip per
 * sprite and has GL apply each sprite's matrix.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreSpriteManager
{
    Material m_Mtrl;
    List<Sprite> m_ScoreSpriteList;

    /// <summary>
    /// Scratch target that both draw methods overwrite for each sprite, so its contents only
    /// describe the sprite currently being drawn.
    /// </summary>
    Matrix4x4 m_Mtx;

    public ScoreSpriteManager()
    {
        m_ScoreSpriteList = new List<Sprite>();
        m_Mtx = new Matrix4x4();

        const int       TEX_ID              = 148;
        Vector2         offs                = new Vector2( 0.0f, 0.0f );
        Vector2         scale               = new Vector2( 1.0f, 1.0f );

        // Every sprite shares this material and texture; with zero offset and unit scale the whole
        // texture is addressable, and each sprite's own UVs pick its region.
        m_Mtrl = new Material( Shader.Find("SpriteShader4") );
        m_Mtrl.SetTexture( "_MainTex", nsCommon.Common.RefFlashResourceManager().GetPackTexture( TEX_ID) );        
        m_Mtrl.SetTextureOffset( "_MainTex", offs );
        m_Mtrl.SetTextureScale( "_MainTex", scale );
    }

    //---------------------------------------------

    public void ClearSpriteList()
    {
        m_ScoreSpriteList.Clear();
    }

    public void AddSpriteList(Sprite hSprite)
    {
        m_ScoreSpriteList.Add( hSprite );
    }

    //---------------------------------------------

    public void DrawScoreSprite1()
    {
        int i=0;
        float U0=0.0f;
        float U1=0.0f;
        float V0=0.0f;
        float V1=0.0f;

        // The pass must be set before GL.Begin so the material's shader and texture are active for
        // the vertices that follow.
        m_Mtrl.SetPass(0);

        GL.PushMatrix();
        // Top is 0 and bottom is ScreenHeight, so coordinates are screen pixels with y increasing
        // downward.
        GL.LoadPixelMatrix( 0.0f, nsCommon.Common.ScreenWidth, nsCommon.Common.ScreenHeight, 0.0f );

        for( i=0; i<m_ScoreSpriteList.Count; i++ ) 
        {
            Matrix23            mtx = m_ScoreSpriteList[i].GetMatrix();
            Vector2             uv_pos, uv_size;
            Color               c;

            uv_pos         = m_ScoreSpriteList[i].GetUVPos();
            uv_size        = m_ScoreSpriteList[i].GetUVSize();
            
            U0 = uv_pos.x;                              U1 = uv_pos.x + uv_size.x;
            // V is flipped because texture v runs bottom-up; for example uv_pos.y 0.25 and
            // uv_size.y 0.5 give V0 0.25 and V1 0.75.
            V0 = ( 1.0f - ( uv_pos.y + uv_size.y ) );   V1 = ( 1.0f - uv_pos.y );

            c   = m_ScoreSpriteList[i].GetBaseColor();
            m_Mtrl.SetColor( "_Color", c );
    
            GL.Begin( GL.TRIANGLE_STRIP );

                GL.LoadIdentity();

                // The sprite's matrix maps the unit square from 0 to 1 onto its screen rectangle.
                mtx.ToUnityMatrix( ref m_Mtx );
                GL.MultMatrix( m_Mtx );

                GL.Color( c );

                // Zigzag order so the strip's four vertices form two triangles that cover the
                // square.
                GL.TexCoord( new Vector3( U0, V0, 0.0f ) );  GL.Vertex3( 0.0f, 1.0f, 0 );
                GL.TexCoord( new Vector3( U1, V0, 0.0f ) );  GL.Vertex3( 1.0f, 1.0f, 0 );  
                GL.TexCoord( new Vector3( U0, V1, 0.0f ) );  GL.Vertex3( 0.0f, 0.0f, 0 );
                GL.TexCoord( new Vector3( U1, V1, 0.0f ) );  GL.Vertex3( 1.0f, 0.0f, 0 );

            GL.End();

        }

        GL.PopMatrix();       

    }

    public void DrawScoreSprite2()
    {
        int i=0;
        float U0=0.0f;
        float U1=0.0f;
        float V0=0.0f;
        float V1=0.0f;

        m_Mtrl.SetPass(0);

        GL.PushMatrix();
        GL.LoadPixelMatrix( 0.0f, nsCommon.Common.ScreenWidth, nsCommon.Common.ScreenHeight, 0.0f );
        GL.LoadIdentity();

        // One Begin/End covers all sprites, so per-sprite tint goes through GL.Color rather than
        // the material colour.
        GL.Begin( GL.QUADS );
        

        for( i=0; i<m_ScoreSpriteList.Count; i++ ) 
        {
            
   
            m_ScoreSpriteList[i].GetMatrix().ToUnityMatrix( ref m_Mtx );
            
            Vector2 uv_pos         = m_ScoreSpriteList[i].GetUVPos();
            Vector2 uv_size        = m_ScoreSpriteList[i].GetUVSize();
            
            U0 = uv_pos.x;                              U1 = uv_pos.x + uv_size.x;
            V0 = ( 1.0f - ( uv_pos.y + uv_size.y ) );   V1 = ( 1.0f - uv_pos.y );

            GL.Color( m_ScoreSpriteList[i].GetBaseColor() );
    
            // Corner (x, y) of the unit square becomes (m00·x + m01·y + m03, m10·x + m11·y + m13).
            // For example, (1, 1) gives m00 + m01 + m03. The order (0,1), (1,1), (1,0), (0,0)
            // walks the perimeter, as QUADS requires.
            GL.TexCoord( new Vector3( U0, V0, 0.0f ) );  GL.Vertex3( m_Mtx.m01 + m_Mtx.m03              ,  m_Mtx.m11 + m_Mtx.m13                , 0.0f );
            GL.TexCoord( new Vector3( U1, V0, 0.0f ) );  GL.Vertex3( m_Mtx.m00 + m_Mtx.m01 + m_Mtx.m03  ,  m_Mtx.m10 + m_Mtx.m11 + m_Mtx.m13    , 0.0f );  
            GL.TexCoord( new Vector3( U1, V1, 0.0f ) );  GL.Vertex3( m_Mtx.m00 + m_Mtx.m03              ,  m_Mtx.m10 + m_Mtx.m13                , 0.0f );
            GL.TexCoord( new Vector3( U0, V1, 0.0f ) );  GL.Vertex3( m_Mtx.m03                          ,  m_Mtx.m13                            , 0.0f );

        }

        GL.End();

        GL.PopMatrix();       

    }

    //---------------------------------------------
    public void OnDestroy()
    {
    }

    //---------------------------------------------
    public void Draw()
    {
        DrawScoreSprite2();
    }

}


public struct stSpriteDataTest
{
    public Matrix23    m_Mtx;
    public Vector2     m_ImageSize;
    public Vector2     m_UvPos;
    public Vector2     m_UvSize;
    public Color       m_BaseColor;
    public Color       m_OffsetColor;

    /// <summary>
    /// Defaults select the full texture (UV 0..1), a white opaque base colour and a zero offset
    /// colour.
    /// </summary>
    public void Initialize()
    {    
        m_Mtx       = new Matrix23( 0.0f );
        m_ImageSize = new Vector2 ();
        m_UvPos     = new Vector2( 0.0f, 0.0f );
        m_UvSize    = new Vector2( 1.0f, 1.0f );
        m_BaseColor = new Color( 1.0f, 1.0f, 1.0f, 1.0f );
        m_OffsetColor = new Color( 0.0f, 0.0f, 0.0f, 0.0f );
    }
}
