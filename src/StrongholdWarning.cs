/*
 * Plays a one-shot boss warning animation through the shared FlashUI, with a warning sound and the
 * background music muted, and reports when the quest may continue. Open loads and starts the
 * animation and switches to the main sequence. Update is then polled and sets NextUISequence to
 * the quest value once the animation ends. CloseUI restores the music volume and frees the
 * animation. Open must run before CloseUI, because it is what sets m_FlashUI.
 */
using nsCommon;
using nsMenu;
using nsQUEST;

public class StrongholdWarning
{
    /// <summary>
    /// リソース
    /// </summary>
    static readonly int ANIME_ID = 23;

    /// <summary>
    /// 警告SE
    /// </summary>
    const int SE_BOSS_WARNING = 234;

    /// <summary>
	/// シーケンス
    /// </summary>
    public enum eUISequence
    {
        UISEQUENCE_OPEN,
        UISEQUENCE_MAIN,
    }

    public enum eNextUISequence
    {
        UISEQUENCE_INVALID,

        UISEQUENCE_QUEST,
    }

    int m_Anime;
    eNextUISequence		m_NextUISequence;
    eUISequence			m_UISequence;

    FlashUI m_FlashUI;

    //------------------------------------------------------
    //	デストラクタ
    //------------------------------------------------------
    ~StrongholdWarning()
    {
    }

    //------------------------------------------------------
    //	更新
    //------------------------------------------------------
    public void Update()
    {
        // Until Open runs, the sequence keeps its default, the open value, so Update does nothing.
        switch (m_UISequence)
        {
            case eUISequence.UISEQUENCE_MAIN:
                if (m_FlashUI.IsAnimeEnd(m_Anime))
                    m_NextUISequence = eNextUISequence.UISEQUENCE_QUEST;
                break;
        }
    }

    //------------------------------------------------------
    //	ゲッタ・セッタ
    //------------------------------------------------------
    public eNextUISequence NextUISequence { get { return m_NextUISequence; } }

    //------------------------------------------------------
    //	UI閉じる
    //------------------------------------------------------
    public void CloseUI()
    {
        Common.GetComSound().SetBGMVolume();
        // m_Anime is the handle that SetData returned in Open.
        m_FlashUI.ClearData(m_Anime);
    }

    //------------------------------------------------------
    //	UI開く（ボス出現警告）
    //------------------------------------------------------
    public void Open()
    {
        m_FlashUI = Common.RefFlashUI();
        m_Anime = m_FlashUI.SetData(ANIME_ID, quest_anm_data.AnmList, SE_BOSS_WARNING, false);
        m_FlashUI.StopAnime(m_Anime);
        // The reset keeps a reused instance from reporting the quest value left over from an
        // earlier run.
        m_NextUISequence = eNextUISequence.UISEQUENCE_INVALID;
        m_FlashUI.PlayAnimeOnce(m_Anime);
        m_FlashUI.SetDrawFlag(m_Anime, true);
        m_UISequence = eUISequence.UISEQUENCE_MAIN;

        // SE
        Common.GetComSound().SetBossWarning();

        // BGMの音量小さくする
        Common.GetComSound().SetBGMVolumeZero();
    }

}
