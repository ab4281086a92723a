/*
 * Wraps one textured quad drawn with Unity's immediate-mode calls. It holds a pack texture with
 * its material, extra textures in numbered slots, and a UV rectangle, colours and a Matrix23
 * placement kept in m_Data. Data arrives by one of two paths. SetDataTest2 takes 0..1 UVs, a pixel
 * size and a matrix without the size. SetSize, SetCenter, SetUVPos/SetUVSize,
 * UpdateSizeCenterMatrix and UpdateTS instead build a matrix that already holds the size and
 * centre. m_IsSizeInMtx records which path ran last, and Draw uses it to choose between a
 * pixel-sized rectangle and the unit square.
 */
using UnityEngine;

/// <summary>
/// One image of a pack texture: its matrix, pixel size, UV rectangle (0..1, counted from the top)
/// and colours. SpriteAnime fills it per frame with a matrix that does not hold the size; ScoreDisp
/// builds it with SetSize/SetCenter/UpdateTS, and then the matrix maps the unit square.
/// </summary>
public class Sprite
{
    /// <summary>
    /// Holds everything Draw reads: UV position and size, image size, the placement matrix and both
    /// colours; the getters below return these values.
    /// </summary>
    private stSpriteDataTest m_Data;

    private Texture2D   m_Tex;          // パックテクスチャ
    private Material    m_Mtrl;
    /// <summary>
    /// Parallel to m_OtherMtrl and indexed by slot number; SetOtherTexture grows both together, and
    /// skipped slots stay null.
    /// </summary>
    private Texture2D[] m_OtherTex;     // 別パックテクスチャ(番号順)
    private Material[]  m_OtherMtrl;

    private Vector2     m_Size;         // 表示サイズ(pixel)
    private Vector2     m_Center;       // 中心(0..1)
    /// <summary>
    /// Starts as the identity in the constructor, so calling UpdateTS before UpdateSizeCenterMatrix
    /// passes the parent matrix through unchanged.
    /// </summary>
    private Matrix23    m_SizeCenterMtx;

    private Mesh        m_Mesh;
    private bool        m_IsSizeInMtx;  // 行列がサイズを含むか( UpdateTS )

    public int  ImageId { get; set; }
    public int  AddPackTexId { get; set; }
    public byte Blend { get; set; }
    public bool IsRectHit { get; set; }
    public bool IsChangeUVPos { get; set; }
    public bool IsChangeUVSize { get; set; }

    public Sprite()
    {
        m_Data.Initialize();
        m_SizeCenterMtx = new Matrix23( 0 );
        m_SizeCenterMtx.Identity();
        AddPackTexId = -1;
    }

    //-------------------------------------------------------------------------
    // テクスチャ
    public void SetupPackTexture( int hPackId )
    {
        // Each call builds a new material through CreateMaterial, and the previous one is simply
        // replaced.
        m_Tex = nsCommon.Common.RefFlashResourceManager().GetPackTexture( hPackId );
        m_Mtrl = CreateMaterial( m_Tex );
    }

    /// <summary>
    /// Pairs entries by index, so hPackIdList must have at least as many entries as hNoList.
    /// </summary>
    public void SetupOtherPackTexture( int[] hNoList, int[] hPackIdList )
    {
        for ( int i = 0;i < hNoList.Length;i++ ) {
            SetOtherTexture( hNoList[i], nsCommon.Common.RefFlashResourceManager().GetPackTexture( hPackIdList[i] ) );
        }
    }

    /// <summary>
    /// Every listed slot gets the same named pack texture, but each slot gets its own Material from
    /// SetOtherTexture.
    /// </summary>
    public void SetupOtherPackTexture( int[] hNoList, string hPackName )
    {
        for ( int i = 0;i < hNoList.Length;i++ ) {
            SetOtherTexture( hNoList[i], nsCommon.Common.RefFlashResourceManager().GetPackTexture( hPackName ) );
        }
    }

    private void SetOtherTexture( int hNo, Texture2D hTex )
    {
        // Array.Resize on a null array allocates a new one, so the first call needs no separate
        // setup; for example, hNo 3 on empty arrays gives length 4 with slots 0 to 2 null.
        if ( m_OtherTex == null || m_OtherTex.Length <= hNo ) {
            System.Array.Resize( ref m_OtherTex, hNo + 1 );
            System.Array.Resize( ref m_OtherMtrl, hNo + 1 );
        }
        m_OtherTex[hNo] = hTex;
        m_OtherMtrl[hNo] = CreateMaterial( hTex );
    }

    private static Material CreateMaterial( Texture2D hTex )
    {
        Material lMtrl = new Material( Shader.Find( "SpriteShader" ) );
        lMtrl.SetTexture( "_MainTex", hTex );
        return lMtrl;
    }

    public void SetBasePackTextureFilter( FilterMode hMode )
    {
        if ( m_Tex != null ) {
            m_Tex.filterMode = hMode;
        }
    }

    public void SetOtherPackTextureFilter( int hNo, FilterMode hMode )
    {
        // A slot that is out of range or empty is ignored without error.
        if ( m_OtherTex != null && hNo < m_OtherTex.Length && m_OtherTex[hNo] != null ) {
            m_OtherTex[hNo].filterMode = hMode;
        }
    }

    public Material GetMaterial()
    {
        return m_Mtrl;
    }

    public Material GetOtherMaterial( int hNo )
    {
        // No bounds check: an index beyond the array throws IndexOutOfRangeException, and a
        // skipped slot returns null.
        return m_OtherMtrl[hNo];
    }

    public void Clear()
    {
        // Drops textures, materials and the mesh but keeps m_Data, so Draw does nothing until
        // SetupPackTexture runs again.
        m_Tex = null;
        m_Mtrl = null;
        m_OtherTex = null;
        m_OtherMtrl = null;
        m_Mesh = null;
    }

    //-------------------------------------------------------------------------
    // SpriteAnime からの設定( UVは0..1、サイズはpixel、行列はサイズを含まない )
    public void SetDataTest2( int hImageId, float hU0, float hV0, float hU1, float hV1, float hSizeX, float hSizeY,
                              byte[] hBaseColor, byte[] hOfsColor, byte hBlend, Matrix23 hMtx )
    {
        // The byte colours are converted first, then the shared overload fills the rest.
        SetColor( hBaseColor, hOfsColor );
        SetDataTest2( hImageId, hU0, hV0, hU1, hV1, hSizeX, hSizeY, hBlend, hMtx );
    }

    public void SetDataTest2( int hImageId, float hU0, float hV0, float hU1, float hV1, float hSizeX, float hSizeY,
                              byte hBlend, Matrix23 hMtx )
    {
        // UV corners become position plus size; (0.25,0.5)-(0.75,1.0) gives position (0.25,0.5)
        // and size (0.5,0.5). Clearing m_IsSizeInMtx makes Draw use the pixel-sized rectangle.
        ImageId = hImageId;
        Blend = hBlend;
        m_IsSizeInMtx = false;
        m_Data.m_UvPos.x = hU0;
        m_Data.m_UvPos.y = hV0;
        m_Data.m_UvSize.x = hU1 - hU0;
        m_Data.m_UvSize.y = hV1 - hV0;
        m_Data.m_ImageSize.x = hSizeX;
        m_Data.m_ImageSize.y = hSizeY;
        // Copy writes values into m_Data.m_Mtx's own array, so later edits to hMtx do not reach
        // the sprite.
        m_Data.m_Mtx.Copy( hMtx );
    }

    // 矩形当たり判定用( 表示しない )
    public void SetRectHitDataTest( int hImageId, float hU0, float hV0, float hSizeX, float hSizeY, Matrix23 hMtx )
    {
        // Only the position, size and matrix are set here; UV size, colours and Blend keep
        // whatever they held before.
        ImageId = hImageId;
        IsRectHit = true;
        m_IsSizeInMtx = false;
        m_Data.m_UvPos.x = hU0;
        m_Data.m_UvPos.y = hV0;
        m_Data.m_ImageSize.x = hSizeX;
        m_Data.m_ImageSize.y = hSizeY;
        m_Data.m_Mtx.Copy( hMtx );
    }

    //-------------------------------------------------------------------------
    // 色
    public void SetColor( Color hBase, Color hOfs )
    {
        m_Data.m_BaseColor = hBase;
        m_Data.m_OffsetColor = hOfs;
    }

    public void SetColor( byte[] hBase, byte[] hOfs )
    {
        // Maps 0..255 to 0..1, so {255,128,0,255} becomes about (1, 0.502, 0, 1); both arrays need
        // at least four entries.
        m_Data.m_BaseColor = new Color( hBase[0], hBase[1], hBase[2], hBase[3] ) / 255f;
        m_Data.m_OffsetColor = new Color( hOfs[0], hOfs[1], hOfs[2], hOfs[3] ) / 255f;
    }

    public void SetBaseColor( Color hColor )
    {
        m_Data.m_BaseColor = hColor;
    }

    public void SetOffsetColor( Color hColor )
    {
        m_Data.m_OffsetColor = hColor;
    }

    public Color GetBaseColor()
    {
        return m_Data.m_BaseColor;
    }

    public Color GetOffsetColor()
    {
        return m_Data.m_OffsetColor;
    }

    //-------------------------------------------------------------------------
    // ScoreDisp 用( UVはテクスチャのpixelで指定 )
    public void SetSize( float hWidth, float hHeight )
    {
        m_Size.x = hWidth;
        m_Size.y = hHeight;
    }

    public void SetCenter( float hX, float hY )
    {
        m_Center.x = hX;
        m_Center.y = hY;
    }

    public void SetUVPos( float hX, float hY )
    {
        // Pixels are divided by the texture size, so 64 on a 256-wide texture gives 0.25; this
        // must run after SetupPackTexture or the value stays in pixels.
        m_Data.m_UvPos.x = hX / GetTexSize().x;
        m_Data.m_UvPos.y = hY / GetTexSize().y;
        IsChangeUVPos = true;
    }

    public void SetUVSize( float hWidth, float hHeight )
    {
        m_Data.m_UvSize.x = hWidth / GetTexSize().x;
        m_Data.m_UvSize.y = hHeight / GetTexSize().y;
        IsChangeUVSize = true;
    }

    // パックテクスチャのサイズ( 読めなかった時は 1x1 として pixel のまま持つ )
    private Vector2 GetTexSize()
    {
        if ( m_Tex == null ) {
            return new Vector2( 1, 1 );
        }
        return new Vector2( m_Tex.width, m_Tex.height );
    }

    // サイズと中心から単位矩形を変換する行列を作る
    public void UpdateSizeCenterMatrix()
    {
        m_Data.m_ImageSize = m_Size;
        // Scales the unit square to pixel size and shifts it by the centre; size 40x20 with centre
        // (0.5,0.5) gives [40,0,-20; 0,20,-10], mapping (0,0) to (-20,-10) and (1,1) to (20,10).
        m_SizeCenterMtx.m[0] = m_Size.x; m_SizeCenterMtx.m[1] = 0;        m_SizeCenterMtx.m[2] = -m_Center.x * m_Size.x;
        m_SizeCenterMtx.m[3] = 0;        m_SizeCenterMtx.m[4] = m_Size.y; m_SizeCenterMtx.m[5] = -m_Center.y * m_Size.y;
    }

    // 親の行列(位置・拡縮)を掛ける
    public void UpdateTS( Matrix23 hMtx )
    {
        // The size/centre matrix is applied first, then the parent; with a parent translation of
        // (100,50) and the example above, the top-left corner lands at (80,40).
        m_Data.m_Mtx.Copy( hMtx * m_SizeCenterMtx );
        m_IsSizeInMtx = true;
    }

    //-------------------------------------------------------------------------
    // 取得
    public Matrix23 GetMatrix()
    {
        // The returned struct shares the m array, so writing into it changes this sprite's matrix.
        return m_Data.m_Mtx;
    }

    public Matrix33 GetInverseMatrix()
    {
        return new Matrix33( m_Data.m_Mtx ).Inverse();
    }

    // 行列を掛ける前の四隅( 左上, 右上, 左下, 右下 )
    public Vector3[] GetOrgVtx()
    {
        // y grows downward from the top-left; the corner order must match the triangle indices
        // 0,1,2 and 1,3,2 used in Draw.
        return new Vector3[] {
            new Vector3( 0, 0, 0 ),
            new Vector3( m_Data.m_ImageSize.x, 0, 0 ),
            new Vector3( 0, m_Data.m_ImageSize.y, 0 ),
            new Vector3( m_Data.m_ImageSize.x, m_Data.m_ImageSize.y, 0 ),
        };
    }

    public Vector2 GetImageSize()
    {
        return m_Data.m_ImageSize;
    }

    public Vector2 GetUVPos()
    {
        return m_Data.m_UvPos;
    }

    public Vector2 GetUVSize()
    {
        return m_Data.m_UvSize;
    }

    //-------------------------------------------------------------------------
    // 描画( 単位矩形を行列で変換する )
    public void Draw( Matrix4x4 hScreen2WorldMat )
    {
        // Without a material nothing is drawn and no mesh is created.
        if ( m_Mtrl == null ) {
            return;
        }
        // The mesh is created once and reused; Clear below empties it before each rebuild.
        if ( m_Mesh == null ) {
            m_Mesh = new Mesh();
        }
        // UpdateTS の行列はサイズを含むので単位矩形、SpriteAnime の行列はサイズの矩形を変換する
        Vector3[] lVtx = GetOrgVtx();
        if ( m_IsSizeInMtx ) {
            // Swaps the pixel sizes for 1 so the size already baked into the matrix is not applied
            // twice.
            lVtx[1].x = lVtx[3].x = 1;
            lVtx[2].y = lVtx[3].y = 1;
        }
        Matrix4x4 lMtx = new Matrix4x4();
        m_Data.m_Mtx.ToUnityMatrix( ref lMtx );
        float lU1 = m_Data.m_UvPos.x + m_Data.m_UvSize.x;
        // V is flipped because UVs here count from the top; position y 0.25 with size 0.5 gives
        // top V 0.75 and bottom V 0.25.
        float lV0 = 1 - m_Data.m_UvPos.y;
        float lV1 = 1 - ( m_Data.m_UvPos.y + m_Data.m_UvSize.y );
        m_Mesh.Clear();
        m_Mesh.vertices = lVtx;
        m_Mesh.uv = new Vector2[] {
            new Vector2( m_Data.m_UvPos.x, lV0 ), new Vector2( lU1, lV0 ),
            new Vector2( m_Data.m_UvPos.x, lV1 ), new Vector2( lU1, lV1 ),
        };
        // The base colour goes into the vertex colours, while the offset colour is set on the
        // material and so applies to everything drawn with it.
        m_Mesh.colors = new Color[] { m_Data.m_BaseColor, m_Data.m_BaseColor, m_Data.m_BaseColor, m_Data.m_BaseColor };
        m_Mesh.triangles = new int[] { 0, 1, 2, 1, 3, 2 };
        m_Mtrl.SetColor( "_OffsetColor", m_Data.m_OffsetColor );
        // The screen matrix is on the left, so the sprite's own matrix is applied to the vertices
        // first.
        DrawFastTest( hScreen2WorldMat * lMtx, m_Mesh, m_Mtrl, Blend );
    }

    // 結合メッシュの描画
    public static void DrawFastTest( Matrix4x4 hScreen2WorldMat, Mesh hMesh, Material hMtrl, byte hBlend )
    {
        if ( hMtrl == null ) {
            return;
        }
        // Properties are set before SetPass(0) so the activated pass uses them; DrawMeshNow then
        // draws at once with the given matrix.
        hMtrl.SetFloat( "_Blend", hBlend );
        hMtrl.SetPass( 0 );
        Graphics.DrawMeshNow( hMesh, hScreen2WorldMat );
    }
}
