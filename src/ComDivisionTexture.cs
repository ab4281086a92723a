/*
 * Loads the division screen's GUI textures from resources under 2D/GUITexture/ and builds one
 * GUIStyle per eTexType. InitializeTexture must run before the getters, which index the static
 * arrays directly, and ReleaseTexture drops both arrays and frees the resource slots. The first 15
 * types each own a normal and a hover image stored side by side; the rest own one image each,
 * stored from slot 30 on. While the global menu is open, the getters fall back to normal images.
 */
using UnityEngine;

/// <summary>
/// 軍表示に使用するスタイル
/// </summary>
public static class ComDivisionTexture
{
    private const string DIV_TEX_PATH = "2D/GUITexture/";   // 画像を読み込むパス
    public static GUIStyle[] m_GuiStyle = null;
    private static Texture2D[] m_TexList = null;

    //-------------
    // public 
    //-------------
    public enum eTexType
    {
        MBD_DEL = 0,    // スレッド削除アイコン 0
        DIV_PRF05, // 応援アイコン
        DIV_PRF06, // 所属部隊を変更するアイコン
        DIV_PRF07, // 部隊長に昇格させるアイコン
        DIV_PRF08, // 副部隊長に昇格させるアイコン
        DIV_PMT, // 許可アイコン
        DIV_REJ, // 招待拒否アイコン
        DIV_CAC, // キャンセルアイコン
        DIV_RTN, // 申請を行う部隊へアクセスするアイコン
        DIV_GND, // 拠点を探すボタン ハンドルネームのところ
        DIV_GNI, // 違う拠点を探すボタン プロフィールのアイコン
        DIV_GTA, // 拠点へ行くボタン 文字の部分
        DIV_GTU, // 拠点へ行くボタン 文字の部分。こちらはバックグラウンドが上から下に流れる赤
        DIV_CHG, // 降格ボタン
        DIV_DIS, // 解散ボタン
        /// <summary>
        /// HOV_NML_END is 15, and MBD_SEL shares that value, so MBD_SEL is the first single-image
        /// type.
        /// </summary>
        HOV_NML_END, // hoverとnormalの2枚を持つ画像の終端 15
        MBD_SEL = HOV_NML_END, // スレッド選択時の背景 15
        MBD_LINE, // スレッドの２行掲示で使う画像 16
        DIV_MGR_BG, // 管理画面のBGなど 17
        COM_BG,     // スレッド掲示場のBGなど 18
        DIV_PRF05_BK, // 応援アイコンの２行表示背景 19
        DIV_PRF06_BK, // 所属部隊を入れ替えるアイコンの２行表示背景 20
        DIV_PRF07_BK, // 部隊長に昇格させるアイコンの２行表示背景 21
        DIV_PRF08_BK, // 副部隊長に昇格させるアイコンの２行表示背景 22

        /// <summary>
        /// NUM is 23, giving 15 paired types plus 8 single-image types.
        /// </summary>
        NUM   // Style Listのサイズ
    } 

    // 初期化
    public static void InitializeTexture()
    {
        // 画像の読み込み
        for (int i = 0; i < (int)(eTexType.HOV_NML_END) * 2 + (int)(eTexType.NUM) - (int)(eTexType.HOV_NML_END); i++)
        { 
            // The loop bound is 15 * 2 + 23 - 15 = 38 resource slots: 0 to 29 hold the pairs and
            // 30 to 37 the single images. Loading runs on every call, even when the arrays below
            // already exist.
            nsCommon.Common.GetResources().Container(UnityResources.eType.DIVISION_TEX).Data((short)i).Load(DIV_TEX_PATH, -1); 
        }

        // 画像の配列生成(Hover含)、nullだったら生成して一つにまとめる
        if (m_TexList == null)
        {
            // Built only while null; each texture is read from the Obj of the slot just loaded, so
            // the loading loop has to come first.
            m_TexList = new Texture2D[(int)(eTexType.HOV_NML_END) * 2 + (int)(eTexType.NUM) - (int)(eTexType.HOV_NML_END)];
         
            for(int i = 0; i < m_TexList.Length; i++)
            {
                m_TexList[i] = nsCommon.Common.GetResources().Container(UnityResources.eType.DIVISION_TEX).Data((short)i).Obj as Texture2D;
            }
        }

        // スタイルの配列生成、nullだったら生成してまとめる。
        if (m_GuiStyle == null)
        { 
            m_GuiStyle = new GUIStyle[(int)(eTexType.NUM)];

            for(int i = 0; i < m_GuiStyle.Length; i++)           
            { 
                m_GuiStyle[i] = new GUIStyle(); 
            }

            // HOV_NML_END未満はNormalとHoverの2枚が並んでいる
            for (int i = 0; i < (int)(eTexType.HOV_NML_END); i++)
            { 
                // Pair i sits at slots 2i and 2i+1; for example, DIV_PMT (5) uses slot 10 for
                // normal and slot 11 for both hover and active.
                m_GuiStyle[i].normal.background = m_TexList[i * 2];
                m_GuiStyle[i].hover.background = m_TexList[i * 2 + 1];
                m_GuiStyle[i].active.background = m_TexList[i * 2 + 1];
            }

            // HOV_NML_END以降は序数30から1枚ずつ割り振られる
            int country = 0;
            for (int i = (int)(eTexType.HOV_NML_END); i < (int)(eTexType.NUM); i++)
            {
                // Single images start at slot 30; for example, MBD_LINE (16) gives 30 + 16 - 15 =
                // 31, used for all three states.
                country = 30 + i - (int)(eTexType.HOV_NML_END);
                m_GuiStyle[i].normal.background = m_TexList[country];
                m_GuiStyle[i].hover.background = m_TexList[country];
                m_GuiStyle[i].active.background = m_TexList[country];
            }
        }
    }

    // 指定した画像のスタイルの取得
    public static GUIStyle GetGuiStyle(eTexType hTexType)
    {
        // グローバルメニュー
        if ( nsCommon.Common.ChkGMenu() ) {
            // With the global menu open, a new style is returned whose hover and active states are
            // the normal state, so there is no hover or press change. Otherwise the shared cached
            // style is returned, and any change a caller makes to it affects every user.
            GUIStyle guiStyle = new GUIStyle();
            guiStyle.normal = m_GuiStyle[(int)hTexType].normal;
            guiStyle.active = guiStyle.normal;
            guiStyle.hover = guiStyle.normal;
            return guiStyle;
        }

        return m_GuiStyle[(int)hTexType];
    }

    // 指定した画像のテクスチャの取得
    public static Texture2D GetTexture(eTexType hTexType)
    {
        // hoverとnormalがあるのでHOV_NML_END未満はこれで取ってくる
        if (hTexType < eTexType.HOV_NML_END)
        {
            // Returns the normal image: slot 2n for paired types and 30 + (n - 15) for single
            // ones.
            return m_TexList[(int)(hTexType) * 2];
        }

        int country = 30 + ((int)hTexType - (int)eTexType.HOV_NML_END);

        // 一つしかないテクスチャは30以上で返してくる
        return m_TexList[country];
    }

    // 指定した画像のhoverテクスチャの取得
    public static Texture2D GetHoverTexture(eTexType hTexType)
    {
        // With the global menu open, this returns the normal image. Paired types use slot 2n + 1;
        // single types have no hover image and return the same slot as GetTexture.
        if (nsCommon.Common.ChkGMenu()) {
            return GetTexture(hTexType);
        }

        // hoverとnormalがあるのでHOV_NML_END未満はこれで取ってくる
        if (hTexType < eTexType.HOV_NML_END)
        {
            return m_TexList[(int)(hTexType) * 2 + 1];
        }

        int country = 30 + ((int)hTexType - (int)eTexType.HOV_NML_END);

        // 一つしかないテクスチャはここでは30以上で返してくる
        return m_TexList[country];
    }

    // 指定した画像のactiveテクスチャの取得
    public static Texture2D GetActiveTexture(eTexType hTexType)
    {
        // Uses the same mapping as GetHoverTexture, so a type's active and hover images are always
        // the same slot.
        if ( nsCommon.Common.ChkGMenu() ) {
            return GetTexture( hTexType );
        }

        // hoverとnormalがあるのでHOV_NML_END未満はこれで取ってくる
        if (hTexType < eTexType.HOV_NML_END)
        {
            return m_TexList[(int)(hTexType) * 2 + 1];
        }

        int country = 30 + ((int)hTexType - (int)eTexType.HOV_NML_END);

        // 一つしかないテクスチャはここでは30以上で返してくる
        return m_TexList[country];
    }

    // スタイル、テクスチャ、メモリ管理クラスの破棄
    public static void ReleaseTexture()
    {
        // スタイルの破棄
        if (m_GuiStyle != null)
        {
            // After this the getters have no arrays to index until InitializeTexture runs again,
            // which rebuilds both arrays because they are null.
            m_GuiStyle = null;
        }

        // テクスチャの破棄
        if (m_TexList != null) 
        {
            m_TexList = null;
        }

        // メモリ管理クラスのTEX_LISTの部分の解放
        for (int i = 0; i < (int)(eTexType.HOV_NML_END) * 2 + (int)(eTexType.NUM) - (int)(eTexType.HOV_NML_END); i++)
        {
            // Frees the same 38 slots that InitializeTexture loads.
            nsCommon.Common.GetResources().Container(UnityResources.eType.DIVISION_TEX).Data((short)i).Release();
        }
    }
}
