/*
 * Plays frame-based sprite animations from a binary buffer that the flash resource manager returns
 * by name. The buffer holds an optional LABEL section and an ANIME section. ReadLabelData and
 * ReadAnimeData fill per-frame content records and a flat table of per-image affine, color and
 * blend entries, and a SetAnime loader pairs that table with one Sprite per image slot. Each
 * UpdateFastTest call advances the frame with UpdateFrame, then rebuilds the current frame's
 * sprites when the object is dirty, routing entries through replacement tables for image ids,
 * texture packs, child SpriteAnime objects, ScoreDisp, Message and rectangle-hit images. The
 * sprites are then batched into Unity meshes, which DrawFastTest draws. A loader must run before
 * playing, updating, hit testing or drawing, because frame counts, sprite slots, merge buffers and
 * the inverse-matrix buffer all come from it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using nsCommon;
using nsSWF_UV_ID;
using System.Text;

public class SpriteAnime {
    /// <summary>
    /// Image id meaning "draw nothing in this slot". A replacement target set to this value hides
    /// the part, GetMergeMeshNum2 gives such slots zero alpha, and Draw skips them.
    /// </summary>
    public const int SPRITE_HIDE = -1;

    // anm tag max
    private const sbyte TAG_NAME_MAX=5;
    // LABEL header
    private const sbyte LABEL_HEADER_OFS=12;
    // LABEL DATA
    private const sbyte LABEL_DATA_OFS=4;

    // ANIME header
    private const sbyte ANIME_HEADER_OFS=12;
    // ANIME contents
    private const sbyte ANIME_CONTENTS_OFS=8;

    // tag
    private const sbyte TAG_SIZE=8;

    /// <summary>
    /// ReadLabelData uses this value as the byte offset where the label frame table starts, four
    /// bytes after the label count byte.
    /// </summary>
    private const int RECT_HIT_IMAGE_MAX=16;
    /// <summary>
    /// GetMergeMeshNum2 logs an error once its merged-mesh count reaches this value, but it only
    /// logs and keeps adding meshes.
    /// </summary>
    private const int MERGE_MESH_NUM=32;

    /// <summary>
    /// One batched draw unit: a mesh holding the quads of consecutive slots that share offset
    /// color, texture pack and blend mode, plus the material and blend byte to draw it with.
    /// </summary>
    public class MergeMeshData {
        public UnityEngine.Mesh m_Mesh;
        public Material m_Mtrl;
        public byte m_Blend;

        /// <summary>
        /// The material built here only lasts until the first rebuild, because GetMergeMeshNum2
        /// replaces m_Mtrl with the material the first sprite of the batch returns.
        /// </summary>
        public MergeMeshData() {
            m_Mesh = new Mesh();
            m_Mtrl = new Material( Shader.Find( "SpriteShader" ));
            m_Blend = 0;
        }
    }

    /// <summary>
    /// One image placement in one frame: which image, its 2x3 transform, its base and offset colors
    /// and its blend mode. m_AnimeTbl holds these back to back for all frames.
    /// </summary>
    private struct stAnime {
        public const int ROW_NUM = 3;
        public const int COLUMN_NUM = 2;
        public const sbyte COLOR_NUM = 4;

        /// <summary>
        /// Read from the file, then used as the key into every replacement dictionary and, after
        /// replacement, as the row into sprite_uv_data.
        /// </summary>
        public int        ImageId;      // SpriteImageID 

        /// <summary>
        /// Six floats in file order. The plain path puts entries 0, 2 and 4 into the first matrix
        /// row and entries 1, 3 and 5 into the second, so the file stores x-axis, y-axis and
        /// translation as pairs.
        /// </summary>
        public float[] Affine;     // アフィン行列
        /// <summary>
        /// RGBA bytes from 0 to 255. The TRSC color paths divide them by 255 before combining them
        /// with the parent colors.
        /// </summary>
        public byte[]  BaseColor;  // Base色
        public byte[]  OfsColor;   // Offset色
        /// <summary>
        /// One byte stored right after the two colors. GetMergeMeshNum2 only batches slots whose
        /// blend matches.
        /// </summary>
        public byte    Blend;      // Blend Mode

        /// <summary>
        /// A default stAnime has null arrays, so ReadAnimeData must call this before
        /// Buffer.BlockCopy writes into them.
        /// </summary>
        public void Initialize() {
            Affine = new float[6];
            BaseColor = new byte[4];
            OfsColor = new byte[4];
        }
    }

    #region Data
    // 以下のメンバ変数はanmファイルの中身と一対一に対応している
    private ushort m_FrameNum;
    /// <summary>
    /// Number of image slots. It sizes m_Sprite and the merge buffers (four vertices per slot).
    /// Every frame's image count must fit in it, because entry i of a frame always goes through
    /// m_Sprite[i].
    /// </summary>
    private ushort m_FlashUsedImageNum;

    // label
    private ushort m_LabelNum;
    // frame per image count
    private UInt16[] m_LabelTbl;

    // frame count
    private stContents[] m_Contents;
    /// <summary>
    /// Per-frame slice of m_AnimeTbl. For example, Index 5 with Image 3 means entries 5, 6 and 7
    /// are placed through sprites 0, 1 and 2.
    /// </summary>
    private struct stContents {
        public UInt16 Index;
        public byte   Image;
    }

    // anime table
    private stAnime[] m_AnimeTbl;

    // image
    private Sprite[]  m_Sprite;

    // FlashImage Merge
    private Int32 m_MergeMeshNum;       // メッシュ結合数
    /// <summary>
    /// Grows on demand in AddMergeMeshList and is reused across rebuilds. Only the first
    /// m_MergeMeshNum entries are drawn.
    /// </summary>
    private List<MergeMeshData> m_MergeMeshList;
    /// <summary>
    /// Scratch index list that is refilled for each merged mesh before it is turned into an array
    /// for Mesh.triangles.
    /// </summary>
    private List<Int32> m_TriangleIndexList;
    /// <summary>
    /// Shared scratch vertex, UV and color buffers. Every merged mesh writes them again from index
    /// zero.
    /// </summary>
    private Vector3[] m_MergeVtx;
    private Vector2[] m_MergeUv;
    private Color[] m_MergeColors;

    /// <summary>
    /// Position, rotation and scale only affect drawing when UseAnimeMatrix is true. They then
    /// build m_AnimeMtx, unless the object is driven by a parent's TRSC matrix.
    /// </summary>
    private Vector2 m_Pos;              // 位置
    private float   m_Rot;              // 回転
    private Vector2 m_Scale;            // 拡縮
    /// <summary>
    /// Byte alpha from 0 to 255. It overwrites each entry's base alpha in the plain branch, but
    /// only while UseAnmAlpha is true.
    /// </summary>
    private byte    m_Alpha;            // アルファ値

    /// <summary>
    /// Object-level transform that is multiplied in front of every entry's affine. It is built from
    /// m_Pos, m_Rot and m_Scale, or copied from m_DotMtx when a parent drives this object.
    /// </summary>
    private Matrix23 m_AnimeMtx;
    /// <summary>
    /// Written by a parent through DotMatrix.Copy when this object replaces a part in TRSC mode.
    /// </summary>
    private Matrix23 m_DotMtx;
    /// <summary>
    /// Result for the entry being processed. It is overwritten for each entry and handed to the
    /// sprite, child, score or message for that entry.
    /// </summary>
    private Matrix23 m_Mtx;

    #endregion

    #region Control

    /// <summary>
    /// Frame seen at the previous UpdateSprite. When the current frame differs from it, the sprites
    /// are rebuilt.
    /// </summary>
    private ushort  m_OldFrame;
    private ushort  m_CurrentFrame;
    private ushort  m_BeginFrame;
    /// <summary>
    /// Playback range. When begin is greater than end, UpdateFrame steps backward.
    /// </summary>
    private ushort  m_EndFrame;

    // Playフラグ
    private bool m_IsLoadComplete; 
    /// <summary>
    /// Set by GotoAndPlay. The first UpdateFrame after it clears the flag and forces a sprite
    /// rebuild.
    /// </summary>
    private bool m_IsFirstFrame;
    private bool m_IsUseAnmMtx;
    private bool m_IsUseRectHit;
    private bool m_IsUseAnmAlpha;
    private bool m_IsEndAnm;
    /// <summary>
    /// Dirty flag. Frame changes, transforms, color settings and replacements set it, UpdateSprite
    /// clears it after a rebuild, and UpdateCurrenfFrameSprite2 returns at once while it is false.
    /// </summary>
    private bool m_IsUpdateSprite;
    /// <summary>
    /// Each of these flags is turned on by its Replace call and gates the matching dictionary
    /// lookup during rebuild. ClearData turns them off.
    /// </summary>
    private bool m_IsUseNormalReplace;
    private bool m_IsUseOtherTexReplace;
    private bool m_IsUseDotAnimeReplace;
    private bool m_IsUseScoreDispReplace;
    private bool m_IsUseFontReplace;
    /// <summary>
    /// When set, rebuilds look up per-image base colors in m_PartsBaseColorDict.
    /// </summary>
    private bool m_IsSetPartColor;
    private bool m_IsSetPartOfsColor;
    /// <summary>
    /// When true, the plain branch calls the SetDataTest2 overload that takes no colors, so sprites
    /// keep colors set some other way.
    /// </summary>
    private bool m_IsReplaceColor;
    /// <summary>
    /// Set on a child by a parent's ReplaceImageAndDotColor. The child's sprites then keep the
    /// colors CopyColorAnime writes.
    /// </summary>
    private bool m_IsReplacedToDotColor;
    /// <summary>
    /// Set on a child by a parent's ReplaceImageDotTRSC. The child then takes its object matrix
    /// from m_DotMtx and tints its own colors with the parent colors.
    /// </summary>
    private bool m_IsReplacedToDotTRSC;

    /// <summary>
    /// PLAY_ONCE stops on the end frame and sets the end flag. PLAY_LOOP jumps back to the begin
    /// frame.
    /// </summary>
    private enum EnPlayPattern {
        PLAY_ONCE,
        PLAY_LOOP,
    };

    // 再生方法
    private EnPlayPattern m_PlayPattern;

    /// <summary>
    /// Only ANIME_PLAY and ANIME_STOP are ever assigned to m_PlayState.
    /// </summary>
    private enum EnAnimePlayState {
        ANIME_PLAY,
        ANIME_STOP,
        ANIME_NUM,
    };

    // 再生状態
    private EnAnimePlayState m_PlayState;

    // Sprite置き換え用( 元画像ID、置き換え先ID )
    private Dictionary<int, int>         m_ReplaceImageIdDict;
    // Sprite置き換え別テクスチャ用( 元画像ID、置き換え先ID )
    public struct stOtherTex
    {
        /// <summary>
        /// moto_ is the source id matched during rebuild, saki_ is the target id, and hairetuNo_
        /// becomes the sprite's AddPackTexId.
        /// </summary>
        public int moto_;
        public int saki_;
        public int hairetuNo_;
    };
    /// <summary>
    /// Source-to-target id map shared by both other-texture modes. The pack number comes from
    /// m_OtherPackNo or from m_OtherTexArray.
    /// </summary>
    private Dictionary<int, int>         m_ReplaceOtherImageIdDict;
    // Sprite置き換えDotAnime用( 元画像ID、置き換え先ID )
    private Dictionary<int, SpriteAnime> m_ReplaceDotDict;
    // Sprite置き換えScoreDisp用( 元画像ID、置き換え先ID )
    private Dictionary<int, ScoreDisp>   m_ReplaceScoreDict;

    // Sprite内特定Sprite色置き換え用
    private Dictionary<int,byte[]>       m_PartsBaseColorDict;
    /// <summary>
    /// Per-image offset colors stored as four-byte copies, applied like m_PartsBaseColorDict.
    /// </summary>
    private Dictionary<int,byte[]>       m_PartsOfsColorDict;

    // Message置き換え
    private Dictionary<int, Message> m_ReplaceFontDict;


    // ColorをDOTのもので置き換え
    private Color m_ParentBaseColor;
    /// <summary>
    /// Parent colors set with SetParentColorAnime: the base color multiplies and the offset color
    /// adds. The defaults, white and clear, leave colors unchanged.
    /// </summary>
    private Color m_ParentOffsetColor;

    // 別パック用矩形当たり画像ＩＤ
    private int   m_OtherPackNo;
    // 矩形当たり判定用画像ＩＤへのリンクリスト
    private List<int> m_HitImgIdList;

    /// <summary>
    /// stOtherTex records in the order they were added. Rebuilds scan them in that order and use
    /// the first record whose moto_ matches.
    /// </summary>
    private System.Collections.ArrayList m_OtherTexArray;

    private bool m_IsUseOtherTexReplace2Tex;

    #endregion

    //-------------------------------------------------------------------------
    // コンストラクタ
    public SpriteAnime() {
        // A new object starts empty, with no tables, sprites or merge buffers. UpdateFastTest and
        // both Draw methods return early until a loader fills m_Contents.
        m_FrameNum = 0;
        m_FlashUsedImageNum = 0;
        m_CurrentFrame = 0;
        m_LabelNum = 0;
        m_BeginFrame = 0;
        m_EndFrame = 0;
        m_IsLoadComplete = false;
        m_IsFirstFrame = true;
        m_IsUseAnmMtx = false;
        m_IsUseRectHit = false;
        m_IsUseAnmAlpha = false;
        m_IsEndAnm = false;
        m_IsUseNormalReplace = false;
        m_IsUseOtherTexReplace = false;
        m_IsUseDotAnimeReplace = false;
        m_IsUseScoreDispReplace = false;
        m_IsUseFontReplace = false;
        m_IsSetPartColor = false;
        m_IsReplaceColor = false;
        m_IsReplacedToDotColor = false;
        m_IsReplacedToDotTRSC = false;

        m_PlayPattern = EnPlayPattern.PLAY_LOOP;
        m_PlayState = EnAnimePlayState.ANIME_PLAY;

        // table
        m_Contents = null;
        m_LabelTbl = null;
        m_AnimeTbl = null;

        // Sprite
        m_Sprite = null;

        // merge
        m_MergeMeshNum = 0;

        m_Pos = new Vector2( 0, 0 );
        m_Rot = 0;
        m_Scale = new Vector2( 1, 1 );
        m_Alpha = 1;

        m_AnimeMtx = new Matrix23( 0 );
        m_DotMtx = new Matrix23( 0 );
        m_Mtx = new Matrix23( 0 );

        m_ParentBaseColor = Color.white;
        m_ParentOffsetColor = Color.clear;

        m_ReplaceImageIdDict = new Dictionary<int, int>();
        m_ReplaceOtherImageIdDict = new Dictionary<int, int>();
        m_ReplaceDotDict = new Dictionary<int, SpriteAnime>();
        m_PartsBaseColorDict = new Dictionary<int, byte[]>();
        m_PartsOfsColorDict = new Dictionary<int, byte[]>();
        m_ReplaceFontDict = new Dictionary<int, Message>();
        m_TriangleIndexList = new List<int>();

        m_ReplaceScoreDict = new Dictionary<int, ScoreDisp>();

        // -1 means no other pack has been chosen.
        m_OtherPackNo = -1;

        m_HitImgIdList = null;

        m_OtherTexArray = new System.Collections.ArrayList();
    }

    //-------------------------------------------------------------------------
    // 指定フレームまで再生する
    // hBeginFrame 再生開始フレーム
    // hEndFrame 再生終了フレーム
    public void PlayOnceByFrame( ushort hBeginFrame, ushort hEndFrame ) {
        // Plays the range once and holds the last frame. Both frames are clamped to the loaded
        // frame count.
        PlayBeginToEndByFrame( hBeginFrame, hEndFrame, EnPlayPattern.PLAY_ONCE );
    }

    /// <summary>
    /// Label indices are clamped to the label table, turned into the frame numbers stored there,
    /// and clamped again to the frame range. With four labels, a call with (2, 9) uses labels 2 and
    /// 3.
    /// </summary>
    public void PlayOnceByLabel( short hStartLabel, short hEndLabel ) {
        // The table stays null when the buffer did not start with a LABEL header.
        if ( m_LabelTbl == null ) {
            Debug.LogWarning( "(PlayOnceByLabel)Label Table Not Found!!!" );
            return ;
        }
        
        hStartLabel = nsCommon.Common.Clamp( hStartLabel, (short)0, (short)(m_LabelTbl.Length - 1) );
        hEndLabel = nsCommon.Common.Clamp( hEndLabel, (short)0, (short)(m_LabelTbl.Length - 1) );
        PlayBeginToEndByLabel( m_LabelTbl[hStartLabel], m_LabelTbl[hEndLabel], EnPlayPattern.PLAY_ONCE );
    }
    
    //-------------------------------------------------------------------------
    // 指定フレームまで繰り返し再生する
    // hBeginFrame 再生開始フレーム
    // hEndFrame 再生終了フレーム
    public void PlayLoopByFrame( ushort hBeginFrame, ushort hEndFrame ) {
        // Same as PlayOnceByFrame, but wraps to the begin frame after reaching the end frame.
        PlayBeginToEndByFrame( hBeginFrame, hEndFrame, EnPlayPattern.PLAY_LOOP );
    }    
    
    /// <summary>
    /// Same label-to-frame conversion as PlayOnceByLabel, but loops over the range.
    /// </summary>
    public void PlayLoopByLabel( short hStartLabel, short hEndLabel ) {
        if ( m_LabelTbl == null ) {
            Debug.LogWarning( "(PlayLoopByLabel)Label Table Not Found!!!" );
            return ;
        }
        hStartLabel = nsCommon.Common.Clamp( hStartLabel, (short)0, (short)(m_LabelTbl.Length - 1) );
        hEndLabel = nsCommon.Common.Clamp( hEndLabel, (short)0, (short)(m_LabelTbl.Length - 1) );
        PlayBeginToEndByLabel( m_LabelTbl[hStartLabel], m_LabelTbl[hEndLabel], EnPlayPattern.PLAY_LOOP );
    }    

    //-------------------------------------------------------------------------
    // 全開始から全終了までの再生
    public void PlayNormalOnce() {
        // Plays from frame 0 to the last frame once.
        PlayNormal( EnPlayPattern.PLAY_ONCE );
    }

    public void PlayNormalLoop() {
        PlayNormal( EnPlayPattern.PLAY_LOOP );
    }
    
    //-------------------------------------------------------------------------
    // 指定フレームから指定フレームまで再生する
    // hBeginFrame 再生開始フレーム
    // hEndFrame 再生終了フレーム
    // hPlayPattern 再生種別
    private void PlayBeginToEndByFrame( ushort hBeginFrame, ushort hEndFrame, EnPlayPattern hPlayPattern ) {
        // The upper bound comes from m_FrameNum, so an animation must be loaded first. For
        // example, with 10 frames a request for (3, 40) becomes (3, 9).
        hBeginFrame = nsCommon.Common.Clamp( hBeginFrame, (ushort)0, (ushort)(m_FrameNum - 1) );
        hEndFrame = nsCommon.Common.Clamp( hEndFrame, (ushort)0, (ushort)(m_FrameNum - 1) );
        
        m_BeginFrame = hBeginFrame;
        m_EndFrame  = hEndFrame;
        
        // 再生種別再設定
        m_PlayPattern = hPlayPattern;
        
        // 再生開始
        GotoAndPlay( m_BeginFrame );
    }
    
    /// <summary>
    /// The arguments are already frame numbers read from the label table, so only the frame-range
    /// clamp is applied here.
    /// </summary>
    private void PlayBeginToEndByLabel( ushort hBeginLabel, ushort hEndLabel, EnPlayPattern hPlayPattern ) {
        hBeginLabel = nsCommon.Common.Clamp( hBeginLabel, (ushort)0, (ushort)(m_FrameNum - 1) );
        hEndLabel = nsCommon.Common.Clamp( hEndLabel, (ushort)0, (ushort)(m_FrameNum - 1) );

        m_BeginFrame = hBeginLabel;
        m_EndFrame  = hEndLabel;
        
        // 再生種別再設定
        m_PlayPattern = hPlayPattern;
        
        // 再生開始
        GotoAndPlay( m_BeginFrame );
    }

    private void PlayNormal( EnPlayPattern hPlayPattern ) {
        // Whole-animation range, from frame 0 to m_FrameNum - 1.
        m_BeginFrame = 0;
        m_EndFrame = (ushort)(m_FrameNum - 1);
        
        // 再生種別再設定
        m_PlayPattern = hPlayPattern;
        
        // 再生開始
        GotoAndPlay( m_BeginFrame );
    }

    /// <summary>
    /// Shows one in-between frame of a label range. Begin and end are the same frame, so the first
    /// UpdateFrame stops there and IsEnd becomes true.
    /// </summary>
    public void PlayPerFrameFromLabel( short hSLabel, short hELabel, float hPer ) {
        ushort lFrame = 0;
        
        hPer = nsCommon.Common.Clamp( hPer, 0f, 1f );
        
        float lStart = GetFrameFromLabel( hSLabel );
        float lEnd = GetFrameFromLabel( hELabel );
        
        // Linear interpolation, truncated by the cast. With labels at frames 10 and 30 and hPer
        // 0.33, the result is 20 * 0.33 + 10 = 16.6, which becomes frame 16.
        lFrame = (ushort)((lEnd - lStart) * hPer + lStart);
                
        PlayOnceByFrame( lFrame , lFrame );
    }
    
    public ushort GetFrameFromLabel( short hLabel ) {
        // No range check is made here, so hLabel must be a valid label index and the label table
        // must exist.
        return m_LabelTbl[ hLabel ];
    }
    
    //-------------------------------------------------------------------------
    // 再生
    public void Play() {
        // Resumes without resetting the frame or the end flag. GotoAndPlay does both.
        m_PlayState = EnAnimePlayState.ANIME_PLAY;
    }
    
    //-------------------------------------------------------------------------
    // 停止
    public void Stop() {
        // Freezes frame advance only. UpdateSprite still rebuilds if something marks the object
        // dirty.
        m_PlayState = EnAnimePlayState.ANIME_STOP;
    }

    private void InitMergeMesh() {
        // Four vertices, UVs and colors per image slot, so the largest possible batch (every slot
        // of a frame) fits in one pass.
        m_MergeVtx = new Vector3[(int)( 4 * m_FlashUsedImageNum )];
        m_MergeUv = new Vector2[(int)( 4 * m_FlashUsedImageNum)];
        m_MergeColors = new Color[(int)( 4 * m_FlashUsedImageNum)];

        int i = 0;
        for ( i = 0;i < m_FlashUsedImageNum;i++ ) {
            m_MergeColors[i] = new Color( 1, 1, 1, 1 );
        }

        // A new list drops any meshes from a previous animation. AddMergeMeshList recreates them
        // as needed.
        m_MergeMeshList = new List<MergeMeshData>();
    }
    
    public void SetAnimeFastTest( int hAnmId, string[] hAnmList, int hPackImgId ) {
        // This check runs before ClearData, so a rejected pack id leaves the previously loaded
        // animation untouched.
        if ( hPackImgId >= (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_TERMINAL ) {
            Common.DebugLog( "sprite id out of range!" );
            return;
        }
        
        // 一旦クリア
        ClearData();
        
        // Anm取得
        byte[] lByte = Common.RefFlashResourceManager().GetFlashBuffer( hAnmList[hAnmId] );
        // The buffer lookup happens after ClearData, so a missing buffer leaves the object empty
        // and not load-complete.
        if ( lByte == null ) {
            Common.DebugLog( "Failed Get Flash Buffer" );
            return ;
        }

        // ファイル読み込み
        ReadLabelData( lByte );
        // Must follow ReadLabelData, because it reads m_LabelNum to decide where the ANIME section
        // begins.
        ReadAnimeData( lByte );
                
        // 解放
        lByte = null;

        // カレントを最初に
        m_CurrentFrame = 0;
        // ClearData already set begin to 0, PLAY_LOOP and ANIME_PLAY, so a fresh load loops the
        // whole animation without any Play call.
        m_EndFrame = (ushort)( m_FrameNum - 1 );

        // ロードが完了したのでPlayを許可
        m_IsLoadComplete = true;

        // The merge buffers depend on m_FlashUsedImageNum, so they can only be built after
        // ReadAnimeData.
        InitMergeMesh();

        // ClearData nulls this buffer, so every load creates it again as a 2x3 identity. The fast
        // hit test overwrites it with an inverse matrix.
        if ( m_MatInvf == null ) {
            m_MatInvf = new float[]{ 1, 0, 0, 0, 1, 0 };
        }

        // --- Sprite ---
        // 作成
        m_Sprite = new Sprite[m_FlashUsedImageNum];

        // One Sprite per image slot, all bound to the same base texture pack.
        for ( int i = 0;i < m_FlashUsedImageNum;i++ ) {
            m_Sprite[i] = new Sprite();
            m_Sprite[i].SetupPackTexture( hPackImgId );
        }
    }

    /// <summary>
    /// Six floats that receive the 2x3 inverse of a sprite matrix in
    /// CheckHitByInputPositionFastTest.
    /// </summary>
    float[] m_MatInvf;

    /// <summary>
    /// Same load sequence as SetAnimeFastTest, but each sprite is also given extra texture packs by
    /// number and image id. In this version load-complete is set only after the sprites exist.
    /// </summary>
    public void SetAnime2FastTest(int hAnmId, string[] hAnmList, int hPackImgId, int[] addPack_NoList, int[] addPack_ImgIdList)
    {
        if (hPackImgId >= (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_TERMINAL)
        {
            Common.DebugLog("sprite id out of range!");
            return;
        }

        // 一旦クリア
        ClearData();

        // Anm取得
        byte[] lByte = Common.RefFlashResourceManager().GetFlashBuffer(hAnmList[hAnmId]);
        if (lByte == null)
        {
            Common.DebugLog("Failed Get Flash Buffer");
            return;
        }

        // ファイル読み込み
        ReadLabelData(lByte);
        ReadAnimeData(lByte);

        if (m_MatInvf == null)
        {
            m_MatInvf = new float[] { 1, 0, 0, 0, 1, 0 };
        }
        // 解放
        lByte = null;

        // カレントを最初に
        m_CurrentFrame = 0;
        m_EndFrame = (ushort)(m_FrameNum - 1);

        InitMergeMesh();

        // --- Sprite ---
        // 作成
        m_Sprite = new Sprite[m_FlashUsedImageNum];

        for (int i = 0; i < m_Sprite.Length; i++)
        {
            m_Sprite[i] = new Sprite();
            m_Sprite[i].SetupPackTexture(hPackImgId);
            // Gives each sprite the extra packs that AddPackTexId values set during rebuild can
            // select.
            m_Sprite[i].SetupOtherPackTexture(addPack_NoList, addPack_ImgIdList);
        }

        // ロードが完了したのでPlayを許可
        m_IsLoadComplete = true;
    }

    /// <summary>
    /// Overload that names the extra pack by string instead of by an image id list. Everything else
    /// matches the other SetAnime2FastTest.
    /// </summary>
    public void SetAnime2FastTest(int hAnmId, string[] hAnmList, int hPackImgId, int[] addPack_NoList, string otherPack_ImgName)
    {
        if (hPackImgId >= (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_TERMINAL)
        {
            Common.DebugLog("sprite id out of range!");
            return;
        }

        // 一旦クリア
        ClearData();

        // Anm取得
        byte[] lByte = Common.RefFlashResourceManager().GetFlashBuffer(hAnmList[hAnmId]);
        if (lByte == null)
        {
            Common.DebugLog("Failed Get Flash Buffer");
            return;
        }

        // ファイル読み込み
        ReadLabelData(lByte);
        ReadAnimeData(lByte);

        if (m_MatInvf == null)
        {
            m_MatInvf = new float[] { 1, 0, 0, 0, 1, 0 };
        }
        // 解放
        lByte = null;

        // カレントを最初に
        m_CurrentFrame = 0;
        m_EndFrame = (ushort)(m_FrameNum - 1);

        InitMergeMesh();

        // --- Sprite ---
        // 作成
        m_Sprite = new Sprite[m_FlashUsedImageNum];

        for (int i = 0; i < m_Sprite.Length; i++)
        {
            m_Sprite[i] = new Sprite();
            m_Sprite[i].SetupPackTexture(hPackImgId);
            m_Sprite[i].SetupOtherPackTexture(addPack_NoList, otherPack_ImgName);
        }

        // ロードが完了したのでPlayを許可
        m_IsLoadComplete = true;
    }
    /// <summary>
    /// Attaches extra packs after loading. m_Sprite must already exist, so this needs a completed
    /// loader call.
    /// </summary>
    public void SetOtherTexture(int[] addPack_NoList, int[] addPack_ImgIdList)
    {
        for (int i = 0; i < m_Sprite.Length; i++)
        {
            m_Sprite[i].SetupOtherPackTexture(addPack_NoList, addPack_ImgIdList);
        }
    }
    public void SetOtherTexture(int[] addPack_NoList, string packName) {
        for (int i = 0; i < m_Sprite.Length; i++) {
            m_Sprite[i].SetupOtherPackTexture(addPack_NoList, packName);
        }
    }

    /// <summary>
    /// Changes the texture filter of one extra pack on every sprite slot.
    /// </summary>
    public void SetOtherPackTextureFilter( int otherPack_No, FilterMode hMode ) {
        for ( int i = 0;i < m_Sprite.Length;i++ ) {
            m_Sprite[i].SetOtherPackTextureFilter( otherPack_No,hMode );
        }
    }

    /// <summary>
    /// Changes the base pack's texture filter on every sprite slot.
    /// </summary>
    public void SetBasePackTextureFilter( FilterMode hMode ) {
        for ( int i = 0;i < m_Sprite.Length;i++ ) {
            m_Sprite[i].SetBasePackTextureFilter( hMode );
        }
    }

    //-------------------------------------------------------------------------
    // 当たり判定
    public bool CheckHitByInputPosition( Vector2 hPos, int hRectImageId ) {
        // 矩形当たり判定の実装か
        if ( !m_IsUseRectHit )
            return false;
        
        // 作成されているか
        if ( m_Contents == null )
            return false;

        Matrix33 lMtxInv;
        
        Vector2 lConv;
        
        Sprite lSprite;

        // Only the slots used by the current frame are tested, in slot order. The first slot with
        // the requested id that contains the point returns true.
        for ( int i = 0;i < m_Contents[m_CurrentFrame].Image;i++ ) {
            lSprite = m_Sprite[i];

            // 矩形ヒットする画像ＩＤか
            if ( lSprite.ImageId != hRectImageId )
                continue;

            // The inverse matrix maps screen space back into the sprite's local space, where the
            // quad is axis-aligned.
            lMtxInv = lSprite.GetInverseMatrix();

            // 逆行列の関係でz=1を無視している
            lConv.x = lMtxInv.m[0] * hPos.x + lMtxInv.m[1] * hPos.y + lMtxInv.m[2];
            lConv.y = lMtxInv.m[3] * hPos.x + lMtxInv.m[4] * hPos.y + lMtxInv.m[5];

            // Compares the local point with the sprite's untransformed vertices.
            if ( !CheckRectHit( lConv, lSprite.GetOrgVtx() ) ) {
                continue;
            }

            return true;
        }

        return false;
    }

    //-------------------------------------------------------------------------
    // 当たり判定
    public bool CheckHitByInputPositionFastTest( Vector2 hPos, int hRectImageId ) {
        // 矩形当たり判定の実装か
        if ( !m_IsUseRectHit )
            return false;

        // 作成されているか
        if ( m_Contents == null )
            return false;

        float lProjX = 0;
        float lProjY = 0;

        Sprite lSprite;

        for ( int i = 0;i < m_Contents[m_CurrentFrame].Image;i++ ) {
            lSprite = m_Sprite[i];

            // 矩形ヒットする画像ＩＤか
            if ( lSprite.ImageId != hRectImageId )
                continue;

            // Writes the 2x3 inverse into m_MatInvf, so a loader must have allocated that buffer.
            lSprite.GetMatrix().Inverse( m_MatInvf );

            // 逆行列の関係でz=1を無視している
            lProjX = m_MatInvf[0] * hPos.x + m_MatInvf[1] * hPos.y + m_MatInvf[2];
            lProjY = m_MatInvf[3] * hPos.x + m_MatInvf[4] * hPos.y + m_MatInvf[5];

            // 逆行列の関係で高速判定
            if (!CheckRectHit2(lProjX, lProjY, lSprite.GetImageSize().x, lSprite.GetImageSize().y)) {
                continue;
            }

            return true;
        }

        return false;
    }
    
    //-------------------------------------------------------------------------
    // クリア
    public void ClearData() {
        // Releases every sprite slot before the references are dropped.
        if ( m_Sprite != null ) {
            // スプライト解放
            for ( int i = 0;i < m_Sprite.Length;i++ ) {
                m_Sprite[i].Clear();
            }
            m_Sprite = null;
        }
                
        m_FrameNum = 0;
        m_FlashUsedImageNum = 0;
        
        m_OldFrame = 0;
        m_CurrentFrame = 0;

        m_LabelNum = 0;
        
        m_BeginFrame = 0;
        m_EndFrame = 0;

        m_IsLoadComplete = false;
        // Unlike the constructor, this leaves the first-frame flag off. Only GotoAndPlay turns it
        // on again.
        m_IsFirstFrame = false;
        m_IsUseAnmMtx = false;
        m_IsUseRectHit = false;
        m_IsUseAnmAlpha = false;
        m_IsEndAnm = false;
        m_IsUseNormalReplace = false;
        m_IsUseOtherTexReplace = false; 
        m_IsUseDotAnimeReplace = false;
        m_IsUseScoreDispReplace = false;
        m_IsUseFontReplace = false;
        m_IsSetPartColor = false;
        m_IsReplaceColor = false;
        m_IsReplacedToDotColor = false;
        m_IsReplacedToDotTRSC = false;
        // Marks the object dirty so the first update after a reload rebuilds the sprites.
        m_IsUpdateSprite = true;

        m_PlayPattern = EnPlayPattern.PLAY_LOOP;
        m_PlayState = EnAnimePlayState.ANIME_PLAY;
        
        m_LabelNum = 0;
        
        m_Contents = null;
        m_LabelTbl = null;
        m_AnimeTbl = null;

        // The loaders always recreate this buffer, so it is dropped here.
        if ( m_MatInvf != null ) {
            m_MatInvf = null;
        }

        // merge
        m_MergeMeshNum = 0;
        m_MergeColors = null;
        m_MergeVtx = null;
        m_MergeUv = null;
        m_MergeColors = null;
        
        m_Pos.x = m_Pos.y = 0;
        m_Rot = 0;
        m_Scale.x = m_Scale.y = 1;
        m_Alpha = 1;
        // Resets the object, parent and work matrices to identity, so an object that was driven by
        // a parent matrix starts clean.
        m_AnimeMtx.Identity();
        m_DotMtx.Identity();
        m_Mtx.Identity();

        // Empties the id, other-texture, child, score, base-color, font and triangle containers.
        m_ReplaceImageIdDict.Clear();
        m_ReplaceOtherImageIdDict.Clear();
        m_ReplaceDotDict.Clear();
        m_ReplaceScoreDict.Clear();
        m_PartsBaseColorDict.Clear();
        m_ReplaceFontDict.Clear();
        m_TriangleIndexList.Clear();

        if ( m_HitImgIdList != null ) {
            m_HitImgIdList.Clear();
        }

        m_OtherPackNo = -1;
    }

       
    //-------------------------------------------------------------------------
    // テクスチャ入れ替え(全消し)
    public void ReplaceImageClear() {
        // Drops the id, other-texture and child mappings but keeps the feature flags set, so later
        // lookups simply find nothing.
        m_ReplaceImageIdDict.Clear();
        m_ReplaceOtherImageIdDict.Clear();
        m_ReplaceDotDict.Clear();
    }

    //-------------------------------------------------------------------------
    // Sprite単位での色指定
    public void SetPartsColor( int hSrcImgId, byte[] hBase ) {
        // Copies the first four bytes, so the caller can reuse its array. hBase must hold at least
        // four entries.
        byte[] hbase = new byte[4] {hBase[0],hBase[1],hBase[2],hBase[3]};

        // A later call with the same image id overwrites the earlier color.
        m_PartsBaseColorDict[hSrcImgId] = hbase;

        m_IsSetPartColor = true;

        m_IsUpdateSprite = true;
    }

    public void SetPartsOfsColor( int hSrcImgId, byte[] hBase ) {
        // Same copy rule as SetPartsColor, but for the offset color.
        byte[] hbase = new byte[4] {hBase[0],hBase[1],hBase[2],hBase[3]};

        m_PartsOfsColorDict[hSrcImgId] = hbase;

        m_IsSetPartOfsColor = true;

        m_IsUpdateSprite = true;
    }

    //-------------------------------------------------------------------------
    // テクスチャを入れ替える
    public void ReplaceImage( int hSrcImgId, int hDstImgId ) {
        // 存在しないImageIDの場合
        if ( hSrcImgId < 0 || hSrcImgId >= ( (int)eSWF_SpriteID.ID_NUM ) ) {
            // 全部クリア
            m_ReplaceImageIdDict.Clear();
            
            // A source id outside 0 to ID_NUM - 1, for example -1, works as a reset: the Clear
            // above empties every id mapping and nothing is added.
            return;
        }

        // 更新フラグON
        if ( !m_IsUpdateSprite ) {
            // Forces a rebuild on the next update even if the frame has not changed.
            m_IsUpdateSprite = true;
        }
        
        // 置き換え
        m_ReplaceImageIdDict[hSrcImgId] = hDstImgId;

        // 置き換え置き換え機能ON
        m_IsUseNormalReplace = true;
    }

    //-------------------------------------------------------------------------
    // テクスチャ入れ替え（別画像から）
    public void ReplaceImageOtherTex(int hSrcImgId, int hDstImgId, int hOtherPackNo)
    {
        // 存在しないImageIDの場合
        if (hSrcImgId < 0 || hSrcImgId >= ((int)eSWF_SpriteID.ID_NUM))
        {
            // 全部クリア
            m_ReplaceOtherImageIdDict.Clear();

            // An out-of-range source id empties the other-texture map, which both other-texture
            // modes share.
            return;
        }

        // 更新フラグON
        if (!m_IsUpdateSprite)
        {
            // Forces a rebuild so the new pack and image take effect on the next update.
            m_IsUpdateSprite = true;
        }

        // 置き換え
        m_ReplaceOtherImageIdDict[hSrcImgId] = hDstImgId;

        // 別パック情報をセット
        m_OtherPackNo = hOtherPackNo;

        // 置き換え置き換え機能ON
        m_IsUseOtherTexReplace = true;
    }

    /// <summary>
    /// Like ReplaceImageOtherTex, but also records the pack number per source id in
    /// m_OtherTexArray, so different sources can come from different packs.
    /// </summary>
    public void ReplaceImageOtherTex2(int hSrcImgId, int hDstImgId, int hOtherPackNo)
    {
        // 存在しないImageIDの場合
        if (hSrcImgId < 0 || hSrcImgId >= ((int)eSWF_SpriteID.ID_NUM))
        {
            // 全部クリア
            m_ReplaceOtherImageIdDict.Clear();

            // An out-of-range source id empties the shared map but leaves the recorded stOtherTex
            // entries in place.
            return;
        }

        // 更新フラグON
        if (!m_IsUpdateSprite)
        {
            // Forces a rebuild so the new pack and image take effect on the next update.
            m_IsUpdateSprite = true;
        }

        // 置き換え
        m_ReplaceOtherImageIdDict[hSrcImgId] = hDstImgId;

        // 別パック情報をセット
        m_OtherPackNo = hOtherPackNo;

        // The rebuild scan uses the first record with a given moto_, so an earlier record for the
        // same source keeps its pack number even after a new call.
        stOtherTex tex = new stOtherTex();
        tex.moto_ = hSrcImgId;
        tex.saki_ = hDstImgId;
        tex.hairetuNo_ = hOtherPackNo;
        // The map holds the newest target for the id, while this list keeps every call.
        m_OtherTexArray.Add(tex);

        // 置き換え置き換え機能ON
        m_IsUseOtherTexReplace2Tex = true;
    }

    //-------------------------------------------------------------------------
    // Spriteを別Spriteで置き換える
    public void ReplaceImage( int hSrcImgId, SpriteAnime hAnime ) {
        // 存在しないImageIDの場合
        if ( hSrcImgId < 0 || hSrcImgId >= ( (int)eSWF_SpriteID.ID_NUM ) ) {
            // 全部クリア
            m_ReplaceDotDict.Clear();
            
            // An out-of-range source id removes every child link, including links added through
            // the color and TRSC variants.
            return;
        }

        // 更新フラグON
        if ( !m_IsUpdateSprite ) {
            // Forces this object to rebuild on its next update.
            m_IsUpdateSprite = true;
        }

        // 相手側も更新フラグON
        hAnime.m_IsUpdateSprite = true;
        
        // パラメータ上書き要求
        hAnime.UseAnimeMatrix = true;
        
        // Sprite置き換え
        m_IsUseDotAnimeReplace = true;
        
        // 置き換え
        m_ReplaceDotDict[hSrcImgId] = hAnime;
    }
    
    //-------------------------------------------------------------------------
    // Spriteリンクの削除
    public void ReplaceImageDotClear( int hSrcImgId ) {
        // 1つ削除
        m_ReplaceDotDict.Remove( hSrcImgId );
    }
    
    //-------------------------------------------------------------------------
    // 別SpriteのColor情報で置き換える
    public void ReplaceImageAndDotColor( int hSrcImgId, SpriteAnime hAnime ) {
        // 存在しないImageIDの場合
        if ( hSrcImgId < 0 || hSrcImgId >= ( (int)eSWF_SpriteID.ID_NUM ) ) {
            // 全部クリア
            m_ReplaceDotDict.Clear();
            
            // An out-of-range source id removes every child link.
            return;
        }

        // 更新フラグON
        if ( !m_IsUpdateSprite ) {
            // Forces this object to rebuild on its next update.
            m_IsUpdateSprite = true;
        }
        
        // 相手側も更新フラグON
        hAnime.m_IsUpdateSprite = true;
        
        // パラメータ上書き要求
        hAnime.UseAnimeMatrix = true;
        // In this mode the rebuild copies the part's raw base and offset colors onto all of the
        // child's current sprites instead of moving the child.
        hAnime.ReplacedToDotColor = true;
        
        // Sprite置き換え
        m_IsUseDotAnimeReplace = true;
        
        // 置き換え
        m_ReplaceDotDict[hSrcImgId] = hAnime;
    }
    
    
    //-------------------------------------------------------------------------
    // 別SpriteのColor,マトリックス情報で置き換える
    public void ReplaceImageDotTRSC( int hSrcImgId, SpriteAnime hAnime ) {
        // 存在しないImageIDの場合
        if ( hSrcImgId < 0 || hSrcImgId >= ( (int)eSWF_SpriteID.ID_NUM ) ) {
            // 全部クリア
            m_ReplaceDotDict.Clear();
            
            // An out-of-range source id removes every child link.
            return;
        }

        // 更新フラグON
        if ( !m_IsUpdateSprite ) {
            // Forces this object to rebuild on its next update.
            m_IsUpdateSprite = true;
        }
        
        // 相手側も更新フラグON
        hAnime.m_IsUpdateSprite = true;
        
        // パラメータ上書き要求
        hAnime.UseAnimeMatrix = true;
        // In this mode the rebuild passes the part's full matrix and tinted colors to the child.
        // The child uses them on its own next update.
        hAnime.ReplacedToDotTRSC = true;
        
        // Sprite置き換え
        m_IsUseDotAnimeReplace = true;
        
        // 置き換え
        m_ReplaceDotDict[hSrcImgId] = hAnime;
    }
    
    
    //-------------------------------------------------------------------------
    // テクスチャを入れ替える
    public void ReplaceImage( int hSrcImgId, ScoreDisp hScore ) {
        // 存在しないImageIDの場合
        if ( hSrcImgId < 0 || hSrcImgId >= ( (int)eSWF_SpriteID.ID_NUM ) ) {
            // 全部クリア
            m_ReplaceScoreDict.Clear();
            
            // An out-of-range source id removes every score link.
            return;
        }

        // 更新フラグON
        if ( !m_IsUpdateSprite ) {
            // Forces a rebuild so the score picks up the part's position on the next update.
            m_IsUpdateSprite = true;
        }
                        
        // 置き換えON
        m_IsUseScoreDispReplace = true;

        // 置き換え
        m_ReplaceScoreDict[hSrcImgId] = hScore;        
    }




    //-------------------------------------------------------------------------
    // テクスチャを入れ替える
    public void ReplaceFont( int hSrcImgId, Message hMsg ) {
        // 存在しないImageIDの場合
        if ( hSrcImgId < 0 || hSrcImgId >= ( (int)eSWF_SpriteID.ID_NUM ) ) {
            // 全部クリア
            m_ReplaceFontDict.Clear();
            
            // An out-of-range source id removes every message link.
            return;
        }

        // 更新フラグON
        if ( !m_IsUpdateSprite ) {
            // Forces a rebuild so the message picks up the part's position on the next update.
            m_IsUpdateSprite = true;
        }
        
        // 置き換えON
        m_IsUseFontReplace = true;

        // 置き換え
        m_ReplaceFontDict[hSrcImgId] = hMsg;
    }
    
    //-------------------------------------------------------------------------
    // 非表示で置き換わっているか
    public bool IsHideImage( int hImgId ) {
        // Only the plain id map is checked. Hiding through other-texture mappings is not reported
        // here.
        int lDstImgId = 0;
        
        // 存在しないならば処理しない
        if ( !m_ReplaceImageIdDict.TryGetValue( hImgId, out lDstImgId ))
            return false;
       
        // The result depends only on the target stored for this source id.
        hImgId = lDstImgId;
        
        if ( hImgId == SPRITE_HIDE )
            return true;
        
        return false;
        
    }

    //-------------------------------------------------------------------------
    // 矩形当たり判定用画像ＩＤ

    // 赤い判定ﾌｪに差し込むSpriteImageIDを追加
    public void AddRectHitImageId(int hImgId ) {
        // Image ids in this list are placed with SetRectHitDataTest during rebuild. Their slots
        // are given zero alpha in the merged mesh and are skipped by Draw.
        if ( m_HitImgIdList == null ) {
            m_HitImgIdList = new List<int>();
        }

        // Duplicates are ignored, so adding the same id twice has no extra effect.
        if ( m_HitImgIdList.IndexOf( hImgId ) < 0 ) {
            // sprite image id 登録
            m_HitImgIdList.Add( hImgId );
        }
    }    
    
    // 赤い判定ﾌｪに差し込むSpriteImageIDがあるかチェック
    private bool CheckExistRectHitImageId( int hImgId ) {
        // With no list yet, no image counts as a hit image.
        if ( m_HitImgIdList == null )
            return false;

        if ( m_HitImgIdList.IndexOf( hImgId ) < 0 )
            return false;

        return true;
    }


    //-------------------------------------------------------------------------
    // 位置変更
    public void Translate( float hPosX, float hPosY ) {
        // Absolute position, not an offset. A parent in plain child mode calls this with each
        // part's translation.
        m_IsUpdateSprite = true;
        m_Pos.x = hPosX;
        m_Pos.y = hPosY;
    }

    public Vector2 GetPos() {
        return m_Pos;
    }

    //-------------------------------------------------------------------------
    // 回転変更
    public void Rotate( float hRot ) {
        // Angle in radians, passed to Mathf.Sin and Mathf.Cos.
        m_IsUpdateSprite = true;
        m_Rot = hRot;
    }

    //-------------------------------------------------------------------------
    // 拡大変更
    public void Scale( float hScaleX, float hScaleY ) {
        // Replaces both scale factors. This also undoes earlier FlipH or FlipV calls.
        m_IsUpdateSprite = true;
        m_Scale.x = hScaleX;
        m_Scale.y = hScaleY;
    }

    //-------------------------------------------------------------------------
    // アルファ値変更
    public void SetAlpha( float hAlpha ) {
        m_IsUpdateSprite = true;
        // Expects 0 to 1. For example, 0.5 becomes (byte)127.5, which is 127. It only shows when
        // UseAnmAlpha is set.
        m_Alpha = (byte)(hAlpha * 255);
    }
    
    //-------------------------------------------------------------------------
    // 左右反転
    public void FlipH() {
        m_IsUpdateSprite = true;
        // Negates the x scale, so calling it twice restores the original. It only has an effect
        // while UseAnimeMatrix is true.
        m_Scale.x *= -1;
    }
    
    //-------------------------------------------------------------------------
    // 上下反転
    public void FlipV() {
        m_IsUpdateSprite = true;
        // Negates the y scale, with the same rules as FlipH.
        m_Scale.y *= -1;
    }


    //-------------------------------------------------------------------------
    // フレーム更新
    public void UpdateFastTest() {
        // 作成前は実施しない
        if ( m_Contents == null )
            return;
        
        // 作成前は実施しない
        if ( m_AnimeTbl == null )
            return;
            
        // ロードが完了していないと実施しない
        if ( !m_IsLoadComplete )
            return;
            
        // フレーム更新
        UpdateFrame();

        // スプライト更新
        UpdateSprite();        
    }

    /// <summary>
    /// Indices arrive in order starting at 0, so adding at most one entry keeps hIndex within
    /// range.
    /// </summary>
    private void AddMergeMeshList( int hIndex ) {
        if ( m_MergeMeshList.Count <= hIndex ) {
            m_MergeMeshList.Add( new MergeMeshData() );
        }

        // Clearing resets the old vertex and triangle data, so a smaller vertex array can be
        // assigned without clashing with the old indices.
        m_MergeMeshList[hIndex].m_Mesh.Clear();
    }

    //-------------------------------------------------------------------------
    // メッシュ結合数取得
    private int GetMergeMeshNum2() {
        // Packs the current frame's sprites, in slot order, into runs that share offset color,
        // extra pack id and blend. Each run becomes one mesh, and the number of meshes is
        // returned.
        int lMergeMeshCount = 0;
        int lImageCount = 0;
        int lMeshImageCount = 0;
            
        int lAddPackId = 0;
        int lAddPackIdCount = 0;
            
        byte lBlend = 0;
        byte lBlendCount = 0;

        bool lLoopFlg = false;

        Color lMeshOfsColor;
        // A frame with zero images builds no mesh, so nothing is drawn for it.
        if ( m_Contents[m_CurrentFrame].Image == 0 ) {
            // A frame with no images gives zero meshes, so DrawFastTest draws nothing for it.
            return 0;
        }
        // Seeds the comparison value with slot 0, so the first run's loop condition is well
        // defined.
        Color lOfsColor = m_Sprite[lImageCount].GetOffsetColor();
        Color lBaseColor;

        Mesh lMesh;            
        Matrix23 lMatrix;
        Vector2 lSize;
        Vector2 lUvPos;
        Vector2 lUvSize;

        float x1;
        float y1;
        float x2;
        float y2;

        int lIndex2 = 0;
        int lIndex3 = 0;
        int lIndex4 = 0;

        int lIndexOffset = 0;

        // Each outer pass starts a new mesh at the first slot not yet placed.
        do {
            // 初期化
            lMeshImageCount = 0;
            lIndexOffset = 0;

            // Only reports the overflow. Building continues past the limit.
            if ( lMergeMeshCount >= MERGE_MESH_NUM ) {
                Common.DebugLogError( "!!!Merge Num Over!!!" );
            }
            // New MergeMesh
            AddMergeMeshList( lMergeMeshCount );
            lMesh = m_MergeMeshList[lMergeMeshCount].m_Mesh;

            // The first slot of the run fixes the pack id. -1 selects the sprite's base material,
            // and any other value selects that extra pack's material.
            lAddPackId = m_Sprite[lImageCount].AddPackTexId;
            lAddPackIdCount = lAddPackId;

            // OffsetColorはマテリアル毎に参照
            lMeshOfsColor = m_Sprite[lImageCount].GetOffsetColor();
            if ( lAddPackId < 0 ) { // Packが持っている
                m_MergeMeshList[lMergeMeshCount].m_Mtrl = m_Sprite[lImageCount].GetMaterial();
            } else { // otherが持っている
                m_MergeMeshList[lMergeMeshCount].m_Mtrl = m_Sprite[lImageCount].GetOtherMaterial(lAddPackId);
            }
            // The offset color is set on the material rather than on vertices, which is why a run
            // must break when the offset color changes.
            m_MergeMeshList[lMergeMeshCount].m_Mtrl.SetColor( "_OffsetColor", lMeshOfsColor );

            // The first slot's blend becomes the run's key and the mesh's draw blend.
            lBlend = m_Sprite[lImageCount].Blend;
            lBlendCount = lBlend;
            m_MergeMeshList[lMergeMeshCount].m_Blend = m_Sprite[lImageCount].Blend;
                        
            // 同じオフセットカラーばかりでないため結局ループさせるほうがいい
            do {
                // パラメータ取得
                lMatrix = m_Sprite[lImageCount].GetMatrix();
                lSize = m_Sprite[lImageCount].GetImageSize();
                lUvPos = m_Sprite[lImageCount].GetUVPos();
                lUvSize = m_Sprite[lImageCount].GetUVSize();
                lBaseColor = m_Sprite[lImageCount].GetBaseColor();

                // 非表示と判定ﾌｪは表示しない
                if ( ( m_Sprite[lImageCount].ImageId == SPRITE_HIDE ) || ( m_Sprite[lImageCount].IsRectHit ) ) {
                    // Hidden and hit-image slots still take four vertices so the run stays
                    // contiguous, but zero alpha makes them invisible.
                    lBaseColor.a = 0;
                }

                // 事前にアフィン行列にImageサイズかけたやつを作っておく
                x1 = lMatrix.m[0] * lSize.x;
                y1 = lMatrix.m[1] * lSize.y;
                x2 = lMatrix.m[3] * lSize.x;
                y2 = lMatrix.m[4] * lSize.y;

                lIndex2 = lIndexOffset + 1;
                lIndex3 = lIndexOffset + 2;
                lIndex4 = lIndexOffset + 3;

                // VertexPosition  
                m_MergeVtx[lIndexOffset].x = lMatrix.m[2];
                m_MergeVtx[lIndexOffset].y = lMatrix.m[5];
                m_MergeVtx[lIndex2].x = x1 + lMatrix.m[2];
                m_MergeVtx[lIndex2].y = x2 + lMatrix.m[5];
                m_MergeVtx[lIndex3].x = y1 + lMatrix.m[2];
                m_MergeVtx[lIndex3].y = y2 + lMatrix.m[5];
                m_MergeVtx[lIndex4].x = m_MergeVtx[lIndex2].x + y1;
                m_MergeVtx[lIndex4].y = m_MergeVtx[lIndex2].y + y2;

                // UV
                m_MergeUv[lIndexOffset].x = lUvPos.x;
                m_MergeUv[lIndexOffset].y = 1 - lUvPos.y;
                m_MergeUv[lIndex2].x = lUvPos.x + lUvSize.x;
                m_MergeUv[lIndex2].y = m_MergeUv[lIndexOffset].y;
                m_MergeUv[lIndex3].x = lUvPos.x;
                m_MergeUv[lIndex3].y = 1 - ( lUvPos.y + lUvSize.y );
                m_MergeUv[lIndex4].x = m_MergeUv[lIndex2].x;
                m_MergeUv[lIndex4].y = m_MergeUv[lIndex3].y;

                // Color
                m_MergeColors[lIndexOffset] = lBaseColor;                
                m_MergeColors[lIndex2] = lBaseColor;
                m_MergeColors[lIndex3] = lBaseColor;
                m_MergeColors[lIndex4] = lBaseColor;

                // Vertex writes restart at zero for each mesh, because each mesh gets its own copy
                // of the buffers below.
                lIndexOffset += 4;
                lMeshImageCount += 1;
                lImageCount += 1;

                // Past the last slot, the loop ends. Otherwise the next slot's key is read for the
                // loop condition. With the same color and pack but blends 0, 0, 1, 1, 0, the runs
                // are slots 0-1, 2-3 and 4, so three meshes.
                if ( lImageCount >= m_Contents[m_CurrentFrame].Image ) {
                    lLoopFlg = true;
                } else {
                    lAddPackIdCount = m_Sprite[lImageCount].AddPackTexId;
                    lOfsColor = m_Sprite[lImageCount].GetOffsetColor();
                    lBlendCount = m_Sprite[lImageCount].Blend;
                }
            } while ( !lLoopFlg && lMeshOfsColor.r == lOfsColor.r && lMeshOfsColor.g == lOfsColor.g && lMeshOfsColor.b == lOfsColor.b && lMeshOfsColor.a == lOfsColor.a && lAddPackId == lAddPackIdCount && lBlend == lBlendCount);

            lIndexOffset = 0;

            m_TriangleIndexList.Clear();

            // Two triangles per quad, (0,1,2) and (1,3,2), offset by four for each quad in the
            // run.
            for ( int i = 0;i < lMeshImageCount;i++ ) {
                m_TriangleIndexList.Add( lIndexOffset );
                m_TriangleIndexList.Add( lIndexOffset + 1 );
                m_TriangleIndexList.Add( lIndexOffset + 2 );
                m_TriangleIndexList.Add( lIndexOffset + 1 );
                m_TriangleIndexList.Add( lIndexOffset + 3 );
                m_TriangleIndexList.Add( lIndexOffset + 2 );

                lIndexOffset += 4;
            }

            // MeshにVertex設定
            lMesh.vertices = m_MergeVtx;
            lMesh.uv = m_MergeUv;
            lMesh.colors = m_MergeColors;
            lMesh.triangles = m_TriangleIndexList.ToArray();
            
            // Counts finished meshes. DrawFastTest draws exactly this many.
            lMergeMeshCount += 1;
        } while ( !lLoopFlg );

        // Stored by the caller in m_MergeMeshNum.
        return lMergeMeshCount;
    }
    
    //-------------------------------------------------------------------------
    // 描画
    public void DrawFastTest( Matrix4x4 hScreen2WorldMat ) {
        // 初期化されていなければ実施しない
        if ( m_Contents == null )
            return ;

        MergeMeshData lMergeMeshData;

        // Draws the meshes from the last rebuild, one draw call each, with each mesh's own
        // material and blend.
        for ( int i = 0;i < m_MergeMeshNum;i++ ) {
            lMergeMeshData = m_MergeMeshList[i];
            Sprite.DrawFastTest( hScreen2WorldMat, lMergeMeshData.m_Mesh, lMergeMeshData.m_Mtrl, lMergeMeshData.m_Blend );
        }
    }

    //-------------------------------------------------------------------------
    // 描画
    public void Draw( Matrix4x4 hScreen2WorldMat ) {
        // 初期化されていなければ実施しない
        if ( m_Contents == null )
            return ;

        // 表示情報
        Sprite lSprite;

        // Per-sprite draw path that bypasses the merged meshes.
        for ( int i = 0;i < m_Contents[m_CurrentFrame].Image;i++ ) {
            lSprite = m_Sprite[i];

            // 赤い判定フラグなら実施しない
            if ( lSprite.IsRectHit )
                continue;

            // α値０は実施しない
            if ( lSprite.GetBaseColor().a == 0 )
                continue;

            // 非表示ＩＤの場合は実施しない
            if ( lSprite.ImageId == SPRITE_HIDE )
                continue;
                
            // Reaches here only for visible, non-hit slots with nonzero base alpha.
            lSprite.Draw( hScreen2WorldMat );
        }
    }
    
    // プロパティ
    public bool IsLoadComplete {
        get {
            return m_IsLoadComplete;
        }
        set {
            m_IsLoadComplete = value;
        }
    }
    
    public bool IsPlaying() {
        // True from load or any Play or Goto call until a stop or the end of a PLAY_ONCE range.
        return m_PlayState == EnAnimePlayState.ANIME_PLAY ? true : false;
    }
    
    public bool IsEnd() {
        return m_IsEndAnm;
    }
    
    public ushort GetBeginToEndFrameNum() {
        // Counts frames, both ends included. For example, begin 2 and end 5 give 4.
        return (ushort)Mathf.Abs( m_EndFrame - m_BeginFrame + 1 );
    }
    
    /// <summary>
    /// When true, an object matrix from position, rotation and scale, or from a parent's matrix, is
    /// multiplied in front of every entry.
    /// </summary>
    public bool UseAnimeMatrix {
        get {
            return m_IsUseAnmMtx;
        }
        set {
            m_IsUseAnmMtx = value;
        }
    }

    // 矩形当たり判定用マトリックスを取得
    public Matrix23 DotMatrix {
        // Parents write a part's full matrix into this object before TRSC rebuilds.
        get {
            return m_DotMtx;
        }
    }

    public bool UseRectHit {
        // Hit tests return false unless this is true.
        get {
            return m_IsUseRectHit;
        }
        set {
            m_IsUseRectHit = value;
        }
    }

    /// <summary>
    /// Set by a parent's color replacement. It can also be set directly.
    /// </summary>
    public bool ReplacedToDotColor {
        get {
            return m_IsReplacedToDotColor;
        }
        set {
            m_IsReplacedToDotColor = value;
        }
    }

    /// <summary>
    /// Set by a parent's TRSC replacement. It can also be set directly.
    /// </summary>
    public bool ReplacedToDotTRSC {
        get {
            return m_IsReplacedToDotTRSC;
        }
        set {
            m_IsReplacedToDotTRSC = value;
        }
    }

    /// <summary>
    /// When true, sprites are set up without the table colors.
    /// </summary>
    public bool ReplaceColor {
        get {
            return m_IsReplaceColor;
        }
        set {
            m_IsReplaceColor = value;
        }
    }

    /// <summary>
    /// When true, m_Alpha overrides each entry's base alpha in the plain branch.
    /// </summary>
    public bool UseAnmAlpha {
        get {
            return m_IsUseAnmAlpha;
        }
        set {
            m_IsUseAnmAlpha = value;
        }
    }

    public ushort FrameNum {
        get {
            return m_FrameNum;
        }
        set {
            // Changes only the count. m_Contents is not resized, so the value must not exceed the
            // loaded frame count.
            m_FrameNum = value;
        }
    }

    public ushort CurrentFrame {
        get {
            return m_CurrentFrame;
        }
        set {
            // Not clamped. The next UpdateSprite rebuilds because the frame differs from
            // m_OldFrame.
            m_CurrentFrame = value;
        }
    }

    public ushort BeginFrame {
        get {
            return m_BeginFrame;
        }
        set {
            m_BeginFrame = value;
        }
    }

    public ushort EndFrame {
        get {
            return m_EndFrame;
        }
        set {
            m_EndFrame = value;
        }
    }

    //-------------------------------------------------------------------------
    // フレーム更新
    private void UpdateFrame() {
        // 再生中なら実施
        if ( m_PlayState == EnAnimePlayState.ANIME_PLAY ) {
            // 開始がbeginなら
            if ( m_BeginFrame <= m_EndFrame ) {
                // Forward range. For example, with begin 0, end 3 and a step of 1, successive
                // calls give 1, 2, 3. The call after that finds frame 3, wraps to 0 in PLAY_LOOP,
                // or stays on 3 and stops in PLAY_ONCE.
                if ( m_CurrentFrame >= m_EndFrame ) {
                    // 終了端に到達したら再生種別のよって振る舞いを変更
                    if ( m_PlayPattern == EnPlayPattern.PLAY_LOOP ) {
                        // ループならば開始端に戻る
                        m_CurrentFrame = m_BeginFrame;
                    } else {
                        // そうでないなら終了端に移動し停止状態にする
                        m_CurrentFrame = m_EndFrame ;
                        // Stopping here is what IsEnd and IsPlaying report after a one-shot range.
                        m_PlayState = EnAnimePlayState.ANIME_STOP;
                        m_IsEndAnm = true;
                    }
                } else {
                    // The first update after GotoAndPlay forces a sprite rebuild.
                    if ( m_IsFirstFrame ) {
                        m_IsFirstFrame = false;
                        m_IsUpdateSprite = true;
                    }

                    // Steps by Common.GetFramePer() and clamps at the end frame, so the end is
                    // always shown before the wrap or stop decision.
                    if ( !m_IsFirstFrame ) {
                        // 再生する
                        m_CurrentFrame += Common.GetFramePer();

                        // 端に到達したか
                        if ( m_CurrentFrame >= m_EndFrame ) {
                            // 丸める
                            m_CurrentFrame = m_EndFrame ;                            
                        }
                    }
                }
            } else {
                // 終了がbeginからであるならば

                if ( m_CurrentFrame <= m_EndFrame ) {
                    // 終了端に到達したら再生種別のよって振る舞いを変更
                    if ( m_PlayPattern == EnPlayPattern.PLAY_LOOP ) {
                        // ループならば開始端に戻る
                        m_CurrentFrame = m_BeginFrame;
                    } else {
                        // そうでないなら終了端に移動し停止状態にする
                        m_CurrentFrame = m_EndFrame ;
                        // Backward one-shot ranges also finish on the end frame and report IsEnd.
                        m_PlayState = EnAnimePlayState.ANIME_STOP;
                        m_IsEndAnm = true;
                    }
                } else {
                    if ( m_IsFirstFrame ) {
                        m_IsFirstFrame = false;
                        m_IsUpdateSprite = true;
                    }

                    // Backward range. For example, with begin 10, end 5 and a step of 2,
                    // successive calls give 8, 6, then 4, which is clamped to 5.
                    if ( !m_IsFirstFrame ) {
                        // 再生する
                        m_CurrentFrame -= Common.GetFramePer();

                        // 端に到達したか
                        if ( m_CurrentFrame <= m_EndFrame ) {
                            // 丸める
                            m_CurrentFrame = m_EndFrame ;
                        }
                    }
                }
            }
        }
    } 
    
    
    //-------------------------------------------------------------------------
    // スプライト更新

    // デバッグ用
    private void UpdateCurrenfFrameSprite1() {
        // Older rebuild path. It ignores the dirty flag, uses a local matrix, and looks up UVs and
        // hit data with the original image id rather than the replaced one.
        SpriteAnime lDotAnime = null;
        ScoreDisp   lScoreDisp = null;

        int lReplaceImageId = 0;
        byte[] lColorReplace;
        byte[] lColorOffsReplace;

        // カレントフレームで使用するイメージ総数
        int lMaxImages = m_Contents[m_CurrentFrame].Image;
        int lIndex = 0;
        int lAnimeImageId = 0;
        int lOldAnimeImageId = 0;
        byte lColorReplaceBlend = 0;

        stAnime lAnime;

        Sprite lSprite;

        // マトリックス作成
        Matrix23 lMtx = new Matrix23( 0 );


        // アニメマトリックス作成
        if ( m_IsUseAnmMtx ) {
            // Builds rotation times scale plus translation: [cos*sx, -sin*sy, px; sin*sx, cos*sy,
            // py].
            if ( !m_IsReplacedToDotTRSC ) {
                m_AnimeMtx.m[0] = Mathf.Cos( m_Rot ) * m_Scale.x;
                m_AnimeMtx.m[1] = -Mathf.Sin( m_Rot ) * m_Scale.y;
                m_AnimeMtx.m[2] = m_Pos.x;
                m_AnimeMtx.m[3] = Mathf.Sin( m_Rot ) * m_Scale.x;
                m_AnimeMtx.m[4] = Mathf.Cos( m_Rot ) * m_Scale.y;
                m_AnimeMtx.m[5] = m_Pos.y;
            } else {
                m_AnimeMtx.Copy( m_DotMtx );
            }
        }
        // Entry i of the current frame's slice goes to sprite slot i.
        for ( int i = 0;i < lMaxImages;i++ ) {
            lIndex = m_Contents[(int)m_CurrentFrame].Index + i;

            lAnime = m_AnimeTbl[lIndex];

            lSprite = m_Sprite[i];

            lAnimeImageId = m_AnimeTbl[lIndex].ImageId;
            lColorReplaceBlend = lAnime.Blend;

            // Resets each slot to the base pack, so a previous other-texture choice does not carry
            // over.
            lSprite.AddPackTexId = -1;

            lOldAnimeImageId = lAnimeImageId;

            // 通常置き換え
            if ( m_IsUseNormalReplace ) {
                if ( m_ReplaceImageIdDict.TryGetValue( lAnimeImageId, out lReplaceImageId ) ) {
                    lAnimeImageId = lReplaceImageId;
                }

                // 置き換え先が表示しか無いならば、他に処理せずに別SpriteIDを入れる。
                if ( lAnimeImageId == SPRITE_HIDE ) {
                    lSprite.ImageId = lAnimeImageId;
                    continue;
                }
            }

            // If the plain id map changed the id, the other-texture and per-part color steps are
            // skipped for this slot.
            if(lOldAnimeImageId == lAnimeImageId)
            {
                // 別テクスチャから置き換え
                if (m_IsUseOtherTexReplace)
                {
                    if (m_ReplaceOtherImageIdDict.TryGetValue(lAnimeImageId, out lReplaceImageId))
                    {
                        lSprite.AddPackTexId = m_OtherPackNo;
                        lAnimeImageId = lReplaceImageId;
                    }

                    // 置き換え先が表示しか無いならば、他に処理せずに別SpriteIDを入れる。
                    if (lAnimeImageId == SPRITE_HIDE)
                    {
                        lSprite.ImageId = lAnimeImageId;
                        continue;
                    }
                }

                // Sprite単位で色を置き換える
                if (m_IsSetPartColor && m_PartsBaseColorDict.TryGetValue(lAnimeImageId, out lColorReplace))
                {
                    lAnime.BaseColor = lColorReplace;
                }

                // Sprite単位で色Offを置き換える
                if (m_IsSetPartOfsColor && m_PartsOfsColorDict.TryGetValue(lAnimeImageId, out lColorOffsReplace))
                {
                    lAnime.OfsColor = lColorOffsReplace;
                }

                // 置き換え先が表示しか無いならば、他に処理せずに別SpriteIDを入れる。
                if (lAnimeImageId == SPRITE_HIDE)
                {
                    lSprite.ImageId = lAnimeImageId;
                    continue;
                }
            }


            // アニメ用独自Matrix
            if ( m_IsUseAnmMtx ) {
                // Multiplies the object matrix by the entry's affine, read as [A0 A2 A4; A1 A3
                // A5].
                lMtx.m[0] = m_AnimeMtx.m[0] * lAnime.Affine[0] + m_AnimeMtx.m[1] * lAnime.Affine[1];
                lMtx.m[1] = m_AnimeMtx.m[0] * lAnime.Affine[2] + m_AnimeMtx.m[1] * lAnime.Affine[3];
                lMtx.m[2] = m_AnimeMtx.m[0] * lAnime.Affine[4] + m_AnimeMtx.m[1] * lAnime.Affine[5] + m_AnimeMtx.m[2];
                lMtx.m[3] = m_AnimeMtx.m[3] * lAnime.Affine[0] + m_AnimeMtx.m[4] * lAnime.Affine[1];
                lMtx.m[4] = m_AnimeMtx.m[3] * lAnime.Affine[2] + m_AnimeMtx.m[4] * lAnime.Affine[3];
                lMtx.m[5] = m_AnimeMtx.m[3] * lAnime.Affine[4] + m_AnimeMtx.m[4] * lAnime.Affine[5] + m_AnimeMtx.m[5];
            } else {
                // Without an object matrix, the entry's affine is used as is, reordered into rows.
                lMtx.m[0] = lAnime.Affine[0];
                lMtx.m[1] = lAnime.Affine[2];
                lMtx.m[2] = lAnime.Affine[4];
                lMtx.m[3] = lAnime.Affine[1];
                lMtx.m[4] = lAnime.Affine[3];
                lMtx.m[5] = lAnime.Affine[5];
            }


            // 置き換え情報があるか検索
            if ( m_IsUseDotAnimeReplace && m_ReplaceDotDict.TryGetValue( lAnimeImageId, out lDotAnime ) ) {
                // 色を置き換える
                if ( lDotAnime.ReplacedToDotColor ) {
                    // The child's sprites take this part's raw colors. The slot is then hidden
                    // below.
                    lDotAnime.CopyColorAnime( lAnime.BaseColor, lAnime.OfsColor );

                } else if ( lDotAnime.ReplacedToDotTRSC ) {
                    lDotAnime.CopyColorAnime( lAnime.BaseColor, lAnime.OfsColor );
                    lDotAnime.DotMatrix.Copy( lMtx );

                // 位置を置き換える
                } else {
                    // The child is moved to this part's translation.
                    lDotAnime.Translate( lMtx.m[2], lMtx.m[5] );
                }

                // メッシュ化されていない奴は表示しない
                lSprite.ImageId = SPRITE_HIDE;

                // スコア表示
            } else if ( m_IsUseScoreDispReplace && m_ReplaceScoreDict.TryGetValue( lAnimeImageId, out lScoreDisp ) ) {
                lScoreDisp.SetPos( lMtx.m[2], lMtx.m[5] );
                lScoreDisp.SetScale( lMtx.m[0], lMtx.m[4] );
                lScoreDisp.SetColor( lAnime.BaseColor, lAnime.OfsColor );

                // メッシュ化されていない奴は表示しない
                lSprite.ImageId = SPRITE_HIDE;

                // 判定ﾌｪクスか
            } else if ( CheckExistRectHitImageId( lOldAnimeImageId ) ) {
                // Hit images are placed without colors, using the image's size and the composed
                // matrix.
                lSprite.SetRectHitDataTest(
                    lOldAnimeImageId,            // sprite image id
                    sprite_uv_data.SpriteUVList1[lOldAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosX1],      // U左下X
                    sprite_uv_data.SpriteUVList1[lOldAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosY1],      // U左下Y
                    sprite_uv_data.SpriteUVList2[lOldAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeX2],     // UのXサイズ
                    sprite_uv_data.SpriteUVList2[lOldAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeY2],     // UのYサイズ              
                    lMtx                                                               // アフィン行列
                );
            } else {
                lSprite.IsRectHit = false;

                // 通常のSpriteDraw
                if ( !m_IsReplaceColor && !m_IsReplacedToDotColor && !m_IsReplacedToDotTRSC ) {
                    if ( m_IsUseAnmAlpha ) {
                        // BaseColor is an array shared with the table (or with a part color
                        // entry), so this write stays in that array.
                        lAnime.BaseColor[3] = m_Alpha;
                    }
                    // UVs are looked up with the original id, but the sprite gets the replaced id.
                    lSprite.SetDataTest2(
                        lAnimeImageId,            // sprite image id
                        sprite_uv_data.SpriteUVList1[lOldAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosX1],      // U左下X
                        sprite_uv_data.SpriteUVList1[lOldAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosY1],      // U左下Y
                        sprite_uv_data.SpriteUVList2[lOldAnimeImageId,(int)eSpriteUVData2.SpriteUvDataPosX2],      // U右上X
                        sprite_uv_data.SpriteUVList2[lOldAnimeImageId,(int)eSpriteUVData2.SpriteUvDataPosY2],      // U右上Y
                        sprite_uv_data.SpriteUVList2[lOldAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeX2],     // UのXサイズ
                        sprite_uv_data.SpriteUVList2[lOldAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeY2],     // UのYサイズ
                        lAnime.BaseColor,
                        lAnime.OfsColor,
                        lColorReplaceBlend,
                        lMtx                                                               // アフィン行列
                    );
                }
            }
        }

        // メッシュ化
        m_MergeMeshNum = GetMergeMeshNum2();
    }

    // 処理の流れ
    private void UpdateCurrenfFrameSprite2() {
        // Main rebuild. It does nothing unless something marked the object dirty since the last
        // rebuild.
        if (!m_IsUpdateSprite)
        {
            return;
        }
        SpriteAnime lDotAnime = null;
        ScoreDisp   lScoreDisp = null;
        Message     lMsg = null;

        int lReplaceImageId = 0;
        byte[] lColorReplace;
        byte[] lColorOffsReplace;

        // カレントフレームで使用するイメージ総数
        int lMaxImages = m_Contents[m_CurrentFrame].Image;
        int lIndex = 0;
        int lAnimeImageId = 0;
        int lOldAnimeImageId = 0;
        byte lColorReplaceBlend = 0;

        stAnime lAnime;

        // アニメマトリックス作成
        if ( m_IsUseAnmMtx ) {
            // Rotation and scale are combined as in UpdateCurrenfFrameSprite1. For example,
            // rotation 0, scale (2, 2) and position (100, 50) give [2 0 100; 0 2 50].
            if ( !m_IsReplacedToDotTRSC ) {
                m_AnimeMtx.m[0] = Mathf.Cos( m_Rot ) * m_Scale.x;
                m_AnimeMtx.m[1] = -Mathf.Sin( m_Rot ) * m_Scale.y;
                m_AnimeMtx.m[2] = m_Pos.x;
                m_AnimeMtx.m[3] = Mathf.Sin( m_Rot ) * m_Scale.x;
                m_AnimeMtx.m[4] = Mathf.Cos( m_Rot ) * m_Scale.y;
                m_AnimeMtx.m[5] = m_Pos.y;
            } else {
                // A TRSC child takes the whole parent-supplied part matrix as its object
                // transform, ignoring its own position, rotation and scale.
                m_AnimeMtx.m[0] = m_DotMtx.m[0];
                m_AnimeMtx.m[1] = m_DotMtx.m[1];
                m_AnimeMtx.m[2] = m_DotMtx.m[2];
                m_AnimeMtx.m[3] = m_DotMtx.m[3];
                m_AnimeMtx.m[4] = m_DotMtx.m[4];
                m_AnimeMtx.m[5] = m_DotMtx.m[5];
            }
        }

        // Entry i of the current frame's slice goes to sprite slot i.
        for ( int i = 0;i < lMaxImages;i++ ) {
            lIndex = m_Contents[(int)m_CurrentFrame].Index + i;

            lAnime = m_AnimeTbl[lIndex];

            Sprite lSprite = m_Sprite[i];


            lAnimeImageId = m_AnimeTbl[lIndex].ImageId;
            lColorReplaceBlend = lAnime.Blend;

            // Resets to the base pack. Only the other-texture steps below set a pack number.
            lSprite.AddPackTexId = -1;

            lOldAnimeImageId = lAnimeImageId;

            // 通常置き換え
            if ( m_IsUseNormalReplace ) {
                // A mapping to SPRITE_HIDE hides the slot at once, skipping matrix and color work.
                if ( m_ReplaceImageIdDict.TryGetValue( lAnimeImageId, out lReplaceImageId ) ) {
                    lAnimeImageId = lReplaceImageId;
                }

                // 置き換え先が表示しか無いならば、他に処理せずに別SpriteIDを入れる。
                if ( lAnimeImageId == SPRITE_HIDE ) {
                    lSprite.ImageId = lAnimeImageId;
                    continue;
                }
            }

            // Per-part colors and other-texture mapping only apply when the plain id map left the
            // id unchanged.
            if(lOldAnimeImageId == lAnimeImageId)
            {
                // 別テクスチャから置き換え
                if (m_IsUseOtherTexReplace)
                {
                    // With the single-pack mode, every mapped id takes the same m_OtherPackNo.
                    if (m_ReplaceOtherImageIdDict.TryGetValue(lAnimeImageId, out lReplaceImageId))
                    {
                        lSprite.AddPackTexId = m_OtherPackNo;
                        lAnimeImageId = lReplaceImageId;
                    }

                    // 置き換え先が表示しか無いならば、他に処理せずに別SpriteIDを入れる。
                    if (lAnimeImageId == SPRITE_HIDE)
                    {
                        lSprite.ImageId = lAnimeImageId;
                        continue;
                    }
                }

                // 別テクスチャから置き換え2
                if (m_IsUseOtherTexReplace2Tex)
                {
                    // Both modes use one map. If both are on, this lookup uses the id the first
                    // mode may already have replaced.
                    if (m_ReplaceOtherImageIdDict.TryGetValue(lAnimeImageId, out lReplaceImageId))
                    {
                        stOtherTex tex = new stOtherTex();

                        // Linear scan in insertion order, stopping at the first record for this
                        // source id.
                        foreach (stOtherTex temp in m_OtherTexArray)
                        {
                            if (temp.moto_ == lAnimeImageId)
                            {
                                tex = temp;
                                break;
                            }
                        }

                        // If no record has this source id, the default stOtherTex gives pack
                        // number 0.
                        lSprite.AddPackTexId = tex.hairetuNo_;
                        lAnimeImageId = lReplaceImageId;
                    }

                    // 置き換え先が表示しか無いならば、他に処理せずに別SpriteIDを入れる。
                    if (lAnimeImageId == SPRITE_HIDE)
                    {
                        lSprite.ImageId = lAnimeImageId;
                        continue;
                    }
                }

                // Sprite単位で色を置き換える
                if ( m_IsSetPartColor && m_PartsBaseColorDict.TryGetValue( lAnimeImageId, out lColorReplace ) ) {
                    // This sets only the field of the local copy, so the table entry keeps its own
                    // array reference.
                    lAnime.BaseColor = lColorReplace;
                }

                // Sprite単位で色Offを置き換える
                if ( m_IsSetPartOfsColor && m_PartsOfsColorDict.TryGetValue( lAnimeImageId, out lColorOffsReplace ) ) {
                    lAnime.OfsColor = lColorOffsReplace;
                }

                // 置き換え先が表示しか無いならば、他に処理せずに別SpriteIDを入れる。
                if ( lAnimeImageId == SPRITE_HIDE ) {
                    lSprite.ImageId = lAnimeImageId;
                    continue;
                }
            }

            // アニメ用独自Matrix
            if ( m_IsUseAnmMtx ) {
                // Composes the object matrix with the entry. With the object matrix [2 0 100; 0 2
                // 50] and an entry of identity plus translation (10, 0), the result is [2 0 120; 0
                // 2 50].
                m_Mtx.m[0] = m_AnimeMtx.m[0] * lAnime.Affine[0] + m_AnimeMtx.m[1] * lAnime.Affine[1];
                m_Mtx.m[1] = m_AnimeMtx.m[0] * lAnime.Affine[2] + m_AnimeMtx.m[1] * lAnime.Affine[3];
                m_Mtx.m[2] = m_AnimeMtx.m[0] * lAnime.Affine[4] + m_AnimeMtx.m[1] * lAnime.Affine[5] + m_AnimeMtx.m[2];
                m_Mtx.m[3] = m_AnimeMtx.m[3] * lAnime.Affine[0] + m_AnimeMtx.m[4] * lAnime.Affine[1];
                m_Mtx.m[4] = m_AnimeMtx.m[3] * lAnime.Affine[2] + m_AnimeMtx.m[4] * lAnime.Affine[3];
                m_Mtx.m[5] = m_AnimeMtx.m[3] * lAnime.Affine[4] + m_AnimeMtx.m[4] * lAnime.Affine[5] + m_AnimeMtx.m[5];
            } else {
                // Without an object matrix, the entry's affine is used as is, reordered into rows.
                m_Mtx.m[0] = lAnime.Affine[0];
                m_Mtx.m[1] = lAnime.Affine[2];
                m_Mtx.m[2] = lAnime.Affine[4];
                m_Mtx.m[3] = lAnime.Affine[1];
                m_Mtx.m[4] = lAnime.Affine[3];
                m_Mtx.m[5] = lAnime.Affine[5];
            }

            // A message only receives the part's translation. Its slot is hidden so the image
            // underneath is not drawn.
            if ( m_IsUseFontReplace && m_ReplaceFontDict.TryGetValue( lAnimeImageId, out lMsg ) ) {
                lMsg.SetMsgPos( m_Mtx.m[2], m_Mtx.m[5] );
                lSprite.ImageId = SPRITE_HIDE;
            // 置き換え情報があるか検索
            } else if ( m_IsUseDotAnimeReplace && m_ReplaceDotDict.TryGetValue( lAnimeImageId, out lDotAnime ) ) {
                // 色を置き換える
                if ( lDotAnime.ReplacedToDotColor ) {
                    // The child's current sprites take this part's raw colors, without parent
                    // tinting.
                    lDotAnime.CopyColorAnime( lAnime.BaseColor, lAnime.OfsColor );

                } else if ( lDotAnime.ReplacedToDotTRSC ) {
                    // Converts the byte colors to 0-1 floats. For example, base (255, 128, 0, 255)
                    // becomes about (1, 0.502, 0, 1).
                    Color[] lColor = new Color[2];

                    lColor[0].r = lAnime.BaseColor[0]; lColor[0].g = lAnime.BaseColor[1]; lColor[0].b = lAnime.BaseColor[2]; lColor[0].a = lAnime.BaseColor[3];
                    lColor[0] /= 255f;
                    lColor[1].r = lAnime.OfsColor[0]; lColor[1].g = lAnime.OfsColor[1]; lColor[1].b = lAnime.OfsColor[2]; lColor[1].a = lAnime.OfsColor[3];
                    lColor[1] /= 255f;

                    // Chains tinting through nested objects: the part's base color is multiplied
                    // by this object's parent base color, and the parent offset color is added to
                    // the part's offset.
                    lColor[0] *= m_ParentBaseColor;
                    lColor[1] += m_ParentOffsetColor;

                    lDotAnime.SetParentColorAnime( lColor[0], lColor[1] );
                    // The child uses this matrix on its own next update instead of its position,
                    // rotation and scale.
                    lDotAnime.DotMatrix.Copy( m_Mtx );
                    // Marks the child dirty so its next update rebuilds even without a frame
                    // change.
                    lDotAnime.UpdateSpriteFlg = true;

                // 位置を置き換える
                } else {
                    // In plain child mode the child is moved and rebuilt right away through its
                    // own UpdateCurrenfFrameSprite2. Translate has just made it dirty.
                    lDotAnime.Translate( m_Mtx.m[2], m_Mtx.m[5] );
                    lDotAnime.UpdateCurrenfFrameSprite2();
                }

                // メッシュ化されていない奴は表示しない
                lSprite.ImageId = SPRITE_HIDE;

                // スコア表示
            } else if ( m_IsUseScoreDispReplace && m_ReplaceScoreDict.TryGetValue( lAnimeImageId, out lScoreDisp ) ) {
                // The score takes the part's translation, its diagonal matrix terms as scale, and
                // its raw colors.
                lScoreDisp.SetPos( m_Mtx.m[2], m_Mtx.m[5] );
                lScoreDisp.SetScale( m_Mtx.m[0], m_Mtx.m[4] );
                lScoreDisp.SetColor( lAnime.BaseColor, lAnime.OfsColor );

                // メッシュ化されていない奴は表示しない
                lSprite.ImageId = SPRITE_HIDE;

                // 判定ﾌｪクスか
            } else if ( CheckExistRectHitImageId( lAnimeImageId ) ) {
                // Hit images use the possibly replaced id here for both the sprite and the UV
                // lookup.
                lSprite.SetRectHitDataTest(
                    lAnimeImageId,            // sprite image id
                    sprite_uv_data.SpriteUVList1[lAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosX1],      // U左下X
                    sprite_uv_data.SpriteUVList1[lAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosY1],      // U左下Y
                    sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeX2],     // UのXサイズ
                    sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeY2],     // UのYサイズ              
                    m_Mtx                                                               // アフィン行列
                );
            } else {
                // Clears any earlier hit marking, since slots are reused across frames.
                lSprite.IsRectHit = false;

                // 通常のSpriteDraw
                if ( !m_IsReplaceColor && !m_IsReplacedToDotColor && !m_IsReplacedToDotTRSC ) {
                    if ( m_IsUseAnmAlpha ) {
                        // BaseColor is an array shared with the table (or with a part color
                        // entry), so this write stays in that array.
                        lAnime.BaseColor[3] = m_Alpha;
                    }
                    // Plain case: table colors (or per-part colors), the entry's blend and the
                    // composed matrix.
                    lSprite.SetDataTest2(
                        lAnimeImageId,            // sprite image id
                        sprite_uv_data.SpriteUVList1[lAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosX1],      // U左下X
                        sprite_uv_data.SpriteUVList1[lAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosY1],      // U左下Y
                        sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataPosX2],      // U右上X
                        sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataPosY2],      // U右上Y
                        sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeX2],     // UのXサイズ
                        sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeY2],     // UのYサイズ
                        lAnime.BaseColor,
                        lAnime.OfsColor,
                        lColorReplaceBlend,
                        m_Mtx                                                               // アフィン行列
                    );

                // 置き換えた場合のSpriteDraw
                } else if ( m_IsReplacedToDotTRSC ) {
                    // TRSC child path: this object's own table colors are tinted by the colors its
                    // parent set, using the same math as the parent side.
                    Color[] lColor = new Color[2];

                    lColor[0].r = lAnime.BaseColor[0]; lColor[0].g = lAnime.BaseColor[1]; lColor[0].b = lAnime.BaseColor[2]; lColor[0].a = lAnime.BaseColor[3];
                    lColor[0] /= 255f;
                    lColor[1].r = lAnime.OfsColor[0]; lColor[1].g = lAnime.OfsColor[1]; lColor[1].b = lAnime.OfsColor[2]; lColor[1].a = lAnime.OfsColor[3];
                    lColor[1] /= 255f;

                    lColor[0] *= m_ParentBaseColor;
                    lColor[1] += m_ParentOffsetColor;

                    // Sets the colors first, because the SetDataTest2 overload below takes no
                    // colors.
                    lSprite.SetColor( lColor[0], lColor[1] );

                    // Places the sprite without colors, so the tinted colors set just above stay.
                    lSprite.SetDataTest2(
                        lAnimeImageId,            // sprite image id
                        sprite_uv_data.SpriteUVList1[lAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosX1],      // U左下X
                        sprite_uv_data.SpriteUVList1[lAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosY1],      // U左下Y
                        sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataPosX2],      // U右上X
                        sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataPosY2],      // U右上Y
                        sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeX2],     // UのXサイズ
                        sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeY2],     // UのYサイズ
                        lColorReplaceBlend,
                        m_Mtx                                      // アフィン行列
                    );
                } else {
                    // Color-replaced path: colors come from CopyColorAnime or from other setters,
                    // so none are passed here.
                    lSprite.SetDataTest2(
                      lAnimeImageId,            // sprite image id
                      sprite_uv_data.SpriteUVList1[lAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosX1],      // U左下X
                      sprite_uv_data.SpriteUVList1[lAnimeImageId,(int)eSpriteUVData1.SpriteUvDataPosY1],      // U左下Y
                      sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataPosX2],      // U右上X
                      sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataPosY2],      // U右上Y
                      sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeX2],     // UのXサイズ
                      sprite_uv_data.SpriteUVList2[lAnimeImageId,(int)eSpriteUVData2.SpriteUvDataSizeY2],     // UのYサイズ
                      lColorReplaceBlend,
                      m_Mtx                                      // アフィン行列
                    );
                }
            }
        }

        // メッシュ化
        m_MergeMeshNum = GetMergeMeshNum2();
    }
    
    //-------------------------------------------------------------------------
    // スプライト更新
    private void UpdateSprite() {
        // A frame change counts as dirty even when no setter ran.
        if ( m_OldFrame != m_CurrentFrame ) {
            m_IsUpdateSprite = true;
        }
        // Rebuilds only when dirty, then refreshes the merged meshes.
        UpdateCurrenfFrameSprite2();



        // 過去のフレームを保存しておく
        m_OldFrame = m_CurrentFrame;
        
        // フラグを落とす
        if ( m_IsUpdateSprite ) {
            // Cleared after the rebuild, so the next update skips work unless something changes
            // again.
            m_IsUpdateSprite = false;
        }
    }
    
    //-------------------------------------------------------------------------
    // アニメーション︎色をコピー
    private void CopyColorAnime( byte[] hBaseColor, byte[] hOfsColor ) {
        // Applies one color pair to every slot of the current frame.
        for ( int i = 0;i < m_Contents[m_CurrentFrame].Image;i++ ) {
            m_Sprite[i].SetColor( hBaseColor, hOfsColor );
        }
    }
    
    /// <summary>
    /// Stores the tint that the TRSC path combines with this object's own colors.
    /// </summary>
    private void SetParentColorAnime( Color _base, Color _offset ) {
        m_ParentBaseColor = _base;
        m_ParentOffsetColor = _offset;
    }
    
    /// <summary>
    /// Like CopyColorAnime, but only slots whose original table image id equals hColorImgId are
    /// recolored.
    /// </summary>
    private void CopyPartsColorAnime( int hColorImgId, byte[] hBaseColor, byte[] hOfsColor ) {
        int lIndex = 0;
        int lAnimeImageId = 0;
        
        for ( int i = 0;i < m_Contents[m_CurrentFrame].Image;i++ ) {
            lIndex = m_Contents[m_CurrentFrame].Index + i;
            
            lAnimeImageId = m_AnimeTbl[lIndex].ImageId;
            
            if ( lAnimeImageId != hColorImgId )
                continue;
                
            m_Sprite[i].SetColor( hBaseColor, hOfsColor );
        }
    }

    //-------------------------------------------------------------------------
    // 指定フレームから再生
    private void GotoAndPlay( ushort hFrame ) {
        // Clears the end flag and marks the object dirty, so the new frame is rebuilt on the next
        // update.
        m_IsEndAnm = false;
        m_IsFirstFrame = true;
        m_CurrentFrame = hFrame;
        m_IsUpdateSprite = true;
        Play();
    }
    
    //-------------------------------------------------------------------------
    // 指定フレームで停止
    private void GotoAndStop( ushort hFrame ) {
        // Sets the frame and stops. A rebuild still follows if the frame differs from the last one
        // drawn.
        m_CurrentFrame = hFrame;
        Stop();
    }
    
    //-------------------------------------------------------------------------
    // 矩形当たり判定
    private bool CheckRectHit( Vector2 hCheckPos, Vector3[] hVtx ) {
        // Inclusive bounds, with vertex 0 taken as the minimum corner and vertex 3 as the maximum
        // corner.
        if ( hCheckPos.x < hVtx[0].x ) {
            return false;
        }

        if ( hCheckPos.x > hVtx[3].x ) {
            return false;
        }

        if ( hCheckPos.y < hVtx[0].y ) {
            return false;
        }

        if ( hCheckPos.y > hVtx[3].y ) {
            return false;
        }
        return true;
    }

    //-------------------------------------------------------------------------
    // 矩形当たり判定 ( 高速版 )
    private bool CheckRectHit2( float hCheckPosX, float hCheckPosY, float hitVtxX, float hitVtxY ) {
        // Inclusive bounds on the local rectangle from (0, 0) to (width, height).
        if ( hCheckPosX < 0 ) {
            return false;
        }

        if ( hCheckPosY < 0 ) {
            return false;
        }

        if ( hCheckPosX > hitVtxX ) {
            return false;
        }

        if ( hCheckPosY > hitVtxY ) {
            return false;
        }

        return true;
    }

    //-------------------------------------------------------------------------
    // ラベルファイルの読み込み
    private void ReadLabelData( byte[] hBuf ) {
        // The first five bytes must read LABEL. Otherwise the table stays null and m_LabelNum
        // stays 0, and ReadAnimeData then looks for ANIME at byte 0.
        string lHeaderStr;
        lHeaderStr = Encoding.UTF8.GetString( hBuf, 0, TAG_NAME_MAX );

        // 一致してたらラベルファイルと実施する
        if ( lHeaderStr != "LABEL" )
            return ;
        // The label count is a single byte at this offset, so at most 255 labels.
        int lTagOfs = LABEL_HEADER_OFS;
        
        // The table is copied as two-byte values from byte 16 in machine byte order. For example,
        // three labels occupy bytes 16 to 21.
        int lLabelOfs = RECT_HIT_IMAGE_MAX;

        // ラベル数取得        
        m_LabelNum = hBuf[lTagOfs];    // label count            

        // メモリ確保
        m_LabelTbl = new UInt16[m_LabelNum];

        // ラベルテーブル取得   
        Buffer.BlockCopy( hBuf, lLabelOfs, m_LabelTbl, 0, m_LabelTbl.Length * sizeof( UInt16 ) );

    }

    //-------------------------------------------------------------------------
    // anmファイルの読み込み
    private void ReadAnimeData( byte[] hBuf ) {
        // tag check
        string lHeaderStr;

        // When labels exist, bytes 8 and 9 hold the ANIME offset, low byte first. For example,
        // bytes 0x40 and 0x00 give 64.
        int lTagOfs;

        // ラベルファイルがあるならば
        lTagOfs = ( m_LabelNum > 0 ) ? ( ( hBuf[9] * 256 ) + hBuf[8] ) : 0;

        // Five bytes at the tag offset must read ANIME. Otherwise the tables stay null and the
        // object never updates or draws.
        lHeaderStr = Encoding.UTF8.GetString( hBuf, lTagOfs, TAG_NAME_MAX );
        if ( lHeaderStr != "ANIME" ) {
            Common.DebugLog( "!!! Invalide ANIME Data !!!" );
            return ;
        }

        // --- anime 開始 ---
        // anime tag
        lTagOfs += ANIME_HEADER_OFS;
        // anime header
        int lSizeOds = lTagOfs + ANIME_CONTENTS_OFS;

        // アフィン行列のサイズ
        int lAnimeSize = 24;

        // 要素へリードするオフセット
        int lAnimeReadSize = 4 + lAnimeSize + 8 + 4;
        
        // Offsets are relative to the buffer start and are recomputed for each entry.
        int r, lReadOfs, lBaseColorOfs, lOfsColorOfs;
        int lFrameCompression;

        // 縮まっているフレーム数
        lFrameCompression = 0;
          
        // 本来のフレーム数
        m_FrameNum = BitConverter.ToUInt16( hBuf, lTagOfs );
        
        // Frame count at the header start, slot count four bytes later, both read with
        // BitConverter's machine byte order.
        m_FlashUsedImageNum = BitConverter.ToUInt16( hBuf, lTagOfs + 4 );

        // One record per frame, at four bytes each, starting eight bytes into the header.
        m_Contents = new stContents[m_FrameNum];

        // The table size is the sum of every frame's image count. For example, counts 2 and 3 give
        // 5 entries.
        for ( r = 0;r < m_Contents.Length;r++ ) {
            // Index is read from the file, not computed, so it must point inside the summed table.
            m_Contents[r].Index =   BitConverter.ToUInt16( hBuf, lTagOfs + 8 + r * 4 );
            // The image count is one byte, so at most 255 images per frame. The fourth byte of
            // each record is not read.
            m_Contents[r].Image =   hBuf[lTagOfs + 8 + 2 + r * 4];
            lFrameCompression += m_Contents[r].Image;
        }

        // 要素
        m_AnimeTbl = new stAnime[lFrameCompression];

        // Entries are 40 bytes each: id 4, affine 24, base color 4, offset color 4, blend 1, then
        // 3 bytes not read.
        for ( r = 0;r < m_AnimeTbl.Length;r++ ) {
            // For example, with no labels the header is at 12 and contents start at 20. With 3
            // frames, entries start at 32, so entry 1 is at 72, with base color at 100, offset
            // color at 104 and blend at 108.
            lReadOfs = lSizeOds + m_FrameNum * 4 + lAnimeReadSize * r;
            lBaseColorOfs = lReadOfs + 4 + lAnimeSize;
            lOfsColorOfs = lBaseColorOfs + TAG_SIZE;

            // Allocates the arrays the copies below write into.
            m_AnimeTbl[r].Initialize();

            // animation
            // AffineMatrixは、希望通りの姿にする為に出力順を変更している、
            // そのため、キャッシュは効きにくい。

            // image_id
            m_AnimeTbl[r].ImageId =   BitConverter.ToInt32( hBuf, lReadOfs );

            // affine matrix float型6つ
            Buffer.BlockCopy( hBuf, lReadOfs + 4, m_AnimeTbl[r].Affine, 0, 6 * 4 );

            // base color char型4つ
            Buffer.BlockCopy( hBuf, lBaseColorOfs, m_AnimeTbl[r].BaseColor, 0, 4);

            // offset color char型4つ
            Buffer.BlockCopy( hBuf, lBaseColorOfs + 4, m_AnimeTbl[r].OfsColor, 0, 4 );

            // The blend byte sits eight bytes after the base color, following both four-byte
            // colors.
            m_AnimeTbl[r].Blend = hBuf[lOfsColorOfs];
        }
    }

    /// <summary>
    /// Public dirty flag. A parent sets it on a child in TRSC mode, so the child's next update
    /// rebuilds.
    /// </summary>
    public bool UpdateSpriteFlg {
        get {
            return m_IsUpdateSprite;
        }
        set {
            m_IsUpdateSprite = value;
        }
    }

}
