/*
 * Keeps a fixed pool of 320 animation slots and 256 score (number) slots, hands slot indices to
 * callers, and draws the visible slots in priority order. Callers get a slot from SetData,
 * SetCommonData or SetScoreData and then control it by index through the play, transform, replace
 * and hit-test methods, which pass the call on to the slot's Anime or ScoreAnime. Once per frame,
 * Update advances each displayed animation and applies any queued next-label play or deferred
 * hide. Draw then renders through a cached priority-sorted list. The cache uses m_IsPriSorted as a
 * shared dirty flag: the methods that change a slot's use, visibility, draw flag or priority clear
 * it, so the next Draw sorts again. Slot 0 of each pool is never handed out, and a score slot can
 * follow the visibility of a parent animation slot.
 */
using UnityEngine;

public class FlashUI  {
    /// <summary>
    /// Total animation slots. Indices below m_CommonDispMax (32) form the common region, which
    /// SetCommonData fills starting at index 1. Indices 32 to 319 are scene slots: SetData and
    /// SetData2 fill them, and ClearDataScene empties them.
    /// </summary>
    const short m_DispMax = 320;
    const short m_CommonDispMax = 32;
    /// <summary>
    /// Score slots. The allocators start their search at index 1, so 255 slots are usable.
    /// </summary>
    const short m_ScoreDispMax = 256;
    AnimeDisp[] m_AnmDisps;
    AnimeScoreDisp[] m_ScoreDisps;
    /// <summary>
    /// In-use counters. They rise on allocation and fall in ClearData and ClearScoreData. InitAll
    /// and ClearScoreAll reset them to zero.
    /// </summary>
    short m_AnmUseNum;
    short m_ScoreUseNum;

    /// <summary>
    /// Dirty flag for m_PriSortedList. When it is false, DrawPriList calls SortPri before drawing.
    /// </summary>
    bool m_IsPriSorted;
    /// <summary>
    /// Reusable list nodes. SortPri moves nodes from the free list into m_SortBuffer, then into
    /// m_PriSortedList, and back to the free list on the next sort, so sorting creates no new
    /// nodes.
    /// </summary>
    IndexList m_FreeList;
    IndexList m_SortBuffer;
    IndexList m_PriSortedList;

    public FlashUI() {
        m_AnmDisps = new AnimeDisp[m_DispMax];
        m_ScoreDisps = new AnimeScoreDisp[m_ScoreDispMax];
        m_AnmUseNum = 0;
        m_ScoreUseNum = 0;
        for (int i = 0;i < m_DispMax; i++)
            m_AnmDisps[i] = new AnimeDisp();
        for (int i = 0; i < m_ScoreDispMax; i++)
            m_ScoreDisps[i] = new AnimeScoreDisp();

        m_IsPriSorted = false;
        m_FreeList = new IndexList();
        // One node is created per slot in both pools (320 + 256 = 576). That is enough for SortPri
        // to take a node for every animation and score slot at the same time.
        for (int i = 0; i < m_DispMax + m_ScoreDispMax; i++)
            m_FreeList.Add(new IndexListObject());
        m_SortBuffer = new IndexList();
        m_PriSortedList = new IndexList();
    }

    /// <summary>
    /// Resets only the flags and counters. Unlike ClearData, it does not call Anime.ClearData, and
    /// score IsDraw flags are left as they are.
    /// </summary>
    public void InitAll() {
        foreach (AnimeDisp anmDisp in m_AnmDisps) {
            anmDisp.IsUse = false;
            anmDisp.IsDisp = false;
        }
        foreach (AnimeScoreDisp scoreDisp in m_ScoreDisps) {
            scoreDisp.IsUse = false;
        }
        m_AnmUseNum = 0;
        m_ScoreUseNum = 0;
        m_IsPriSorted = false;
    }
    public short GetAnmUseNum() { return m_AnmUseNum; }
    public short GetScoreUseNum() { return m_ScoreUseNum; }


    /// <summary>
    /// Called once per frame, before drawing, to step every used and displayed animation and to
    /// refresh the scores.
    /// </summary>
    public void Update() {
        foreach (AnimeDisp anmDisp in m_AnmDisps) {
            if (!anmDisp.IsUse) continue;
            if (!anmDisp.IsDisp) continue;
            // When the current play has ended, a queued label range takes precedence over a queued
            // hide. NextOff is only acted on when no next label is waiting.
            if (anmDisp.Anime.IsEnd()) {
                if (anmDisp.NextLabelSt >= 0) {
                    if (anmDisp.NextLoop) {
                        anmDisp.Anime.PlayLoopByLabel(anmDisp.NextLabelSt, anmDisp.NextLabelEd);
                    } else {
                        anmDisp.Anime.PlayOnceByLabel(anmDisp.NextLabelSt, anmDisp.NextLabelEd);
                    }
                    // Clearing the queue makes the follow-up play happen once. Without this, the
                    // same range would restart each time it ended.
                    anmDisp.NextLabelSt = -1;
                    anmDisp.NextLabelEd = -1;
                } else if (anmDisp.NextOff) {
                    // IsDisp is changed here, so m_IsPriSorted is cleared to drop the hidden slot
                    // from the sorted draw list on the next draw.
                    anmDisp.IsDisp = false;
                    anmDisp.NextOff = false;
                    // The hidden slot has to leave the sorted draw list. Any scores parented to it
                    // also drop out of that list, because SortPri checks Parent.IsDisp.
                    m_IsPriSorted = false;
                }
            }
            // Runs for every used, displayed slot each frame, including the frame in which a
            // queued play has just been started.
            anmDisp.Anime.UpdateFastTest();
        }

        foreach (AnimeScoreDisp scoreDisp in m_ScoreDisps) {
            if (!scoreDisp.IsUse) continue;
            // Scores whose parent animation is hidden are not updated, while parentless scores
            // always are. IsDraw is not checked here, so a score hidden with SetScoreDrawFlag
            // still gets updated.
            if (scoreDisp.Parent != null)
                if (!scoreDisp.Parent.IsDisp) continue;
            scoreDisp.ScoreAnime.Update(scoreDisp.ScoreData, scoreDisp.Pos, scoreDisp.AddMark, scoreDisp.DigitsFix);
        }
    }

    /// <summary>
    /// Normal draw path. It renders from the cached sorted list rather than scanning both pools.
    /// </summary>
    public void Draw(Matrix4x4 hMtx) {
        DrawPriList(hMtx);
    }

    /// <summary>
    /// Draws without the cache by scanning both pools once for each priority level. pri_max starts
    /// at the default priority 3 and is raised by any slot's Pri, whether or not the slot is in
    /// use. For example, if one slot has Pri 6, the method makes seven passes (0 to 6), each over
    /// all 576 slots.
    /// </summary>
    public void DrawNormal(Matrix4x4 hMtx) {
        short i;
        short pri_max = 3;

        //pri Max取得
        foreach(AnimeDisp anmDisp in m_AnmDisps) {
            if (anmDisp.Pri > pri_max) pri_max = anmDisp.Pri;
        }
        foreach (AnimeScoreDisp scoreDisp in m_ScoreDisps) {
            if (scoreDisp.Pri > pri_max) pri_max = scoreDisp.Pri;
        }

        //優先度順に描画する(pri = 0 ~ pri_max)
        for (i = 0; i <= pri_max; i++) {
            //アニメ描画
            foreach (AnimeDisp anmDisp in m_AnmDisps) {
                if (!anmDisp.IsUse) continue;
                if (!anmDisp.IsDisp) continue;
                if (anmDisp.Pri != i) continue;
                anmDisp.Anime.DrawFastTest(hMtx);
            }
            //スコア描画
            foreach (AnimeScoreDisp scoreDisp in m_ScoreDisps) {
                if (!scoreDisp.IsUse) continue;
                if (!scoreDisp.IsDraw) continue;
                if (scoreDisp.Pri != i) continue;
                // A score with a parent is drawn only while that parent animation is displayed.
                if(scoreDisp.Parent != null)
                    if (!scoreDisp.Parent.IsDisp) continue;
                scoreDisp.ScoreAnime.Draw(hMtx);
            }
        }
    }

    /// <summary>
    /// Draws the nodes of m_PriSortedList in list order, re-sorting first if any slot's state
    /// changed since the last sort.
    /// </summary>
    public void DrawPriList(Matrix4x4 hMtx) {
        if (!m_IsPriSorted) SortPri();

        for (IndexListObject temp = m_PriSortedList.Start; temp != null; temp = temp.Next) {
            // Type 0 means Index refers to m_AnmDisps; any other value refers to m_ScoreDisps.
            // SortPri sets this field.
            if (temp.Type == 0) {
                m_AnmDisps[temp.Index].Anime.DrawFastTest(hMtx);
            } else {
                m_ScoreDisps[temp.Index].ScoreAnime.Draw(hMtx);
            }
        }
    }

    /// <summary>
    /// Rebuilds m_PriSortedList. It collects one node per drawable slot into m_SortBuffer, then
    /// moves the nodes into the sorted list by ascending Pri, one priority value per pass.
    /// </summary>
    public void SortPri() {
        while (m_PriSortedList.Count > 0) m_FreeList.Add(m_PriSortedList.Remove());
        int pri = 0;
        IndexListObject temp,next;


        for (int i = 0; i < m_DispMax; i++) {
            // Only slots that are both allocated and displayed take part. Hidden slots cost
            // nothing during the sorted draw.
            if (m_AnmDisps[i].IsUse && m_AnmDisps[i].IsDisp) {
                temp = m_FreeList.Remove();
                temp.Type = 0;
                temp.Index = i;
                m_SortBuffer.Add(temp);
            }
        }
        for (int i = 0; i < m_ScoreDispMax; i++) {
            // A score is skipped while its parent animation is hidden, matching the visibility
            // rule in Update and DrawNormal.
            if (m_ScoreDisps[i].Parent != null)
                if (!m_ScoreDisps[i].Parent.IsDisp) continue;
            if (m_ScoreDisps[i].IsUse && m_ScoreDisps[i].IsDraw) {
                temp = m_FreeList.Remove();
                temp.Type = 1;
                temp.Index = i;
                m_SortBuffer.Add(temp);
            }
        }
        // Each pass moves the nodes whose Pri equals the current pri, then raises pri, until the
        // buffer is empty. Example: entries with Pri 3, 3 and 5 need six passes (0 to 5). The two
        // Pri-3 nodes move in pass 3 in buffer order, so animations come before scores, and the
        // Pri-5 node moves in pass 5.
        while (m_SortBuffer.Count > 0) {
            for (temp = m_SortBuffer.Start; temp != null; temp = next) {
                // Next is read before temp may be moved to m_PriSortedList, so the walk carries on
                // through the buffer instead of through the sorted list.
                next = temp.Next;
                if (temp.Type == 0) {
                    if (m_AnmDisps[temp.Index].Pri == pri)
                        m_PriSortedList.Add(m_SortBuffer.Remove(temp));
                } else {
                    if (m_ScoreDisps[temp.Index].Pri == pri)
                        m_PriSortedList.Add(m_SortBuffer.Remove(temp));
                }
            }
            pri++;
        }

        m_IsPriSorted = true;
    }

    /********************
     * 通常のアニメ追加 
     *******************/
    public int SetData(int hAnmId, string[] hAnmList, int hPackTexId, bool disp) {
        for (int i = m_CommonDispMax; i < m_DispMax; i++) {
            if (!m_AnmDisps[i].IsUse) {
                m_AnmDisps[i].Anime.SetAnimeFastTest(hAnmId, hAnmList, hPackTexId);
                m_AnmDisps[i].IsUse = true;
                m_AnmDisps[i].IsDisp = disp;
                m_AnmDisps[i].LabelSt = -1;
                m_AnmDisps[i].LabelEd = -1;
                m_AnmDisps[i].NextLabelSt = -1;
                m_AnmDisps[i].NextLabelEd = -1;
                m_AnmDisps[i].NextOff = false;
                m_AnmDisps[i].Pri = 3;
                m_AnmUseNum++;
                m_IsPriSorted = false;
                m_AnmDisps[i].PackTexId = hPackTexId;
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Same scene-slot search as SetData, but the animation is loaded from pack_id together with
    /// the extra packs and image ids given in the two arrays.
    /// </summary>
    public int SetData2(int hAnmId, string[] hAnmList, int pack_id, int[] otherPack_NoList, int[] otherPack_ImgIdList, bool disp) {
        for (int i = m_CommonDispMax; i < m_DispMax; i++) {
            if (!m_AnmDisps[i].IsUse) {
                m_AnmDisps[i].Anime.SetAnime2FastTest(hAnmId, hAnmList, pack_id, otherPack_NoList, otherPack_ImgIdList);
                m_AnmDisps[i].IsUse = true;
                m_AnmDisps[i].IsDisp = disp;
                m_AnmDisps[i].LabelSt = -1;
                m_AnmDisps[i].LabelEd = -1;
                m_AnmDisps[i].NextLabelSt = -1;
                m_AnmDisps[i].NextLabelEd = -1;
                m_AnmDisps[i].NextOff = false;
                m_AnmDisps[i].Pri = 3;
                m_AnmUseNum++;
                m_IsPriSorted = false;
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Variant of SetData2 that names the extra image source with a string instead of an id array.
    /// </summary>
    public int SetData2(int hAnmId, string[] hAnmList, int pack_id, int[] otherPack_NoList, string otherPack_ImgName, bool disp) {
        for (int i = m_CommonDispMax; i < m_DispMax; i++) {
            if (!m_AnmDisps[i].IsUse) {
                m_AnmDisps[i].Anime.SetAnime2FastTest(hAnmId, hAnmList, pack_id, otherPack_NoList, otherPack_ImgName);
                m_AnmDisps[i].IsUse = true;
                m_AnmDisps[i].IsDisp = disp;
                m_AnmDisps[i].LabelSt = -1;
                m_AnmDisps[i].LabelEd = -1;
                m_AnmDisps[i].NextLabelSt = -1;
                m_AnmDisps[i].NextLabelEd = -1;
                m_AnmDisps[i].NextOff = false;
                m_AnmDisps[i].Pri = 3;
                m_AnmUseNum++;
                m_IsPriSorted = false;
                return i;
            }
        }
        return -1;
    }

    /********************
     * 共用アニメ追加
     *******************/
    public int SetCommonData(int hAnmId, string[] hAnmList, int hPackTexId, bool disp) {
        for (int i = 1; i < m_CommonDispMax; i++) {
            if (!m_AnmDisps[i].IsUse) {
                m_AnmDisps[i].Anime.SetAnimeFastTest(hAnmId, hAnmList, hPackTexId);
                m_AnmDisps[i].IsUse = true;
                m_AnmDisps[i].IsDisp = disp;
                m_AnmDisps[i].LabelSt = -1;
                m_AnmDisps[i].LabelEd = -1;
                m_AnmDisps[i].NextLabelSt = -1;
                m_AnmDisps[i].NextLabelEd = -1;
                m_AnmDisps[i].NextOff = false;
                m_AnmDisps[i].Pri = 3;
                m_AnmUseNum++;
                m_IsPriSorted = false;
                return i;
            }
        }
        return -1;

    }
    /// <summary>
    /// Common-region counterpart of SetData2, with the same search range and reset values as
    /// SetCommonData.
    /// </summary>
    public int SetCommonData2(int hAnmId, string[] hAnmList, int pack_id, int[] otherPack_NoList, int[] otherPack_ImgIdList, bool disp) {
        for (int i = 1; i < m_CommonDispMax; i++) {
            if (!m_AnmDisps[i].IsUse) {
                m_AnmDisps[i].Anime.SetAnime2FastTest(hAnmId, hAnmList, pack_id, otherPack_NoList, otherPack_ImgIdList);
                m_AnmDisps[i].IsUse = true;
                m_AnmDisps[i].IsDisp = disp;
                m_AnmDisps[i].LabelSt = -1;
                m_AnmDisps[i].LabelEd = -1;
                m_AnmDisps[i].NextLabelSt = -1;
                m_AnmDisps[i].NextLabelEd = -1;
                m_AnmDisps[i].NextOff = false;
                m_AnmDisps[i].Pri = 3;
                m_AnmUseNum++;
                m_IsPriSorted = false;
                return i;
            }
        }
        return -1;

    }

    public void SetOtherTexture(int hDataNo, int[] otherPack_NoList, int[] otherPack_ImgIdList) {
        m_AnmDisps[hDataNo].Anime.SetOtherTexture(otherPack_NoList, otherPack_ImgIdList);
    }
    public void SetOtherTexture(int hDataNo, int[] otherPack_NoList, string packName) {
        m_AnmDisps[hDataNo].Anime.SetOtherTexture(otherPack_NoList, packName);
    }

    
    /// <summary>
    /// Convenience overload that creates the slot already visible.
    /// </summary>
    public int SetData(int hAnmId, string[] hAnmList, int hPackTexId) {
        return SetData(hAnmId, hAnmList, hPackTexId, true);
    }

    /// <summary>
    /// Indices below 1 are ignored, so passing the -1 from a failed allocation does nothing. A slot
    /// already free is skipped, so the in-use count is not lowered twice. Scores parented to this
    /// slot stay allocated, but Update and SortPri skip them because IsDisp is now false.
    /// </summary>
    public void ClearData(int hDataNo) {
        if (hDataNo < 1) return;
        if (m_AnmDisps[hDataNo].IsUse) {
            m_AnmDisps[hDataNo].Anime.ClearData();
            m_AnmDisps[hDataNo].IsUse = false;
            m_AnmDisps[hDataNo].IsDisp = false;
            m_AnmUseNum--;
            m_IsPriSorted = false;
        }
    }
    /// <summary>
    /// Frees every scene animation slot (32 to 319) and every score slot from 1. The common
    /// animation slots below 32 are kept.
    /// </summary>
    public void ClearDataScene() {
        for (int i = m_CommonDispMax; i < m_DispMax; i++)
            ClearData(i);
        for (int i = 1; i < m_ScoreDispMax; i++)
            ClearScoreData(i);
    }


    /// <summary>
    /// The play methods below each restart the slot's animation and clear the queued follow-up and
    /// NextOff. The frame-based and whole-animation plays also set LabelSt/LabelEd to -1. As a
    /// result, a later PlayAnimeOnce2 or PlayAnimeLoop2 call with any label range will always
    /// restart playback.
    /// </summary>
    public void PlayAnimeOnce(int hDataNo) {
        m_AnmDisps[hDataNo].Anime.PlayNormalOnce();
        m_AnmDisps[hDataNo].LabelSt = -1;
        m_AnmDisps[hDataNo].LabelEd = -1;
        m_AnmDisps[hDataNo].NextLabelSt = -1;
        m_AnmDisps[hDataNo].NextLabelEd = -1;
        m_AnmDisps[hDataNo].NextOff = false;

    }
    public void PlayAnimeLoop(int hDataNo) {
        m_AnmDisps[hDataNo].Anime.PlayNormalLoop();
        m_AnmDisps[hDataNo].LabelSt = -1;
        m_AnmDisps[hDataNo].LabelEd = -1;
        m_AnmDisps[hDataNo].NextLabelSt = -1;
        m_AnmDisps[hDataNo].NextLabelEd = -1;
        m_AnmDisps[hDataNo].NextOff = false;
    }
    public void PlayAnimeFrameOnce(int hDataNo, ushort hStartFrame, ushort hEndFrame) {
        m_AnmDisps[hDataNo].Anime.PlayOnceByFrame(hStartFrame, hEndFrame);
        m_AnmDisps[hDataNo].LabelSt = -1;
        m_AnmDisps[hDataNo].LabelEd = -1;
        m_AnmDisps[hDataNo].NextLabelSt = -1;
        m_AnmDisps[hDataNo].NextLabelEd = -1;
        m_AnmDisps[hDataNo].NextOff = false;
    }
    public void PlayAnimeFrameOnce(int hDataNo, ushort hFrame) {
        m_AnmDisps[hDataNo].Anime.PlayOnceByFrame(hFrame, hFrame);
        m_AnmDisps[hDataNo].LabelSt = -1;
        m_AnmDisps[hDataNo].LabelEd = -1;
        m_AnmDisps[hDataNo].NextLabelSt = -1;
        m_AnmDisps[hDataNo].NextLabelEd = -1;
        m_AnmDisps[hDataNo].NextOff = false;
    }
    /// <summary>
    /// Records the label range so that PlayAnimeOnce2 and PlayAnimeLoop2 can tell when the same
    /// range is requested again.
    /// </summary>
    public void PlayAnimeOnce(int hDataNo, short hStartLabel, short hEndLabel) {
        m_AnmDisps[hDataNo].Anime.PlayOnceByLabel(hStartLabel, hEndLabel);
        m_AnmDisps[hDataNo].LabelSt = hStartLabel;
        m_AnmDisps[hDataNo].LabelEd = hEndLabel;
        m_AnmDisps[hDataNo].NextLabelSt = -1;
        m_AnmDisps[hDataNo].NextLabelEd = -1;
        m_AnmDisps[hDataNo].NextOff = false;
    }
    public void PlayAnimeOnce(int hDataNo, short hLabel) {
        m_AnmDisps[hDataNo].Anime.PlayOnceByLabel(hLabel, hLabel);
        m_AnmDisps[hDataNo].LabelSt = hLabel;
        m_AnmDisps[hDataNo].LabelEd = hLabel;
        m_AnmDisps[hDataNo].NextLabelSt = -1;
        m_AnmDisps[hDataNo].NextLabelEd = -1;
        m_AnmDisps[hDataNo].NextOff = false;
    }
    /// <summary>
    /// Skips the call when the recorded range already matches. Example: if PlayAnimeOnce(5, 2, 4)
    /// was the last play, PlayAnimeOnce2(5, 2, 4) returns without restarting, while
    /// PlayAnimeOnce2(5, 2, 6) plays the new range.
    /// </summary>
    public void PlayAnimeOnce2(int hDataNo, short hStartLabel, short hEndLabel) {
        if (m_AnmDisps[hDataNo].LabelSt == hStartLabel && m_AnmDisps[hDataNo].LabelEd == hEndLabel)
            return;
        PlayAnimeOnce(hDataNo, hStartLabel, hEndLabel);
    }
    public void PlayAnimeOnce2(int hDataNo, short hLabel) {
        if (m_AnmDisps[hDataNo].LabelSt == hLabel && m_AnmDisps[hDataNo].LabelEd == hLabel)
            return;
        PlayAnimeOnce(hDataNo, hLabel);
    }
    public void PlayAnimeFrameLoop(int hDataNo, ushort hStartFrame, ushort hEndFrame) {
        m_AnmDisps[hDataNo].Anime.PlayLoopByFrame(hStartFrame, hEndFrame);
        m_AnmDisps[hDataNo].LabelSt = -1;
        m_AnmDisps[hDataNo].LabelEd = -1;
        m_AnmDisps[hDataNo].NextLabelSt = -1;
        m_AnmDisps[hDataNo].NextLabelEd = -1;
        m_AnmDisps[hDataNo].NextOff = false;
    }
    public void PlayAnimeLoop(int hDataNo, short hStartLabel, short hEndLabel) {
        m_AnmDisps[hDataNo].Anime.PlayLoopByLabel(hStartLabel, hEndLabel);
        m_AnmDisps[hDataNo].LabelSt = hStartLabel;
        m_AnmDisps[hDataNo].LabelEd = hEndLabel;
        m_AnmDisps[hDataNo].NextLabelSt = -1;
        m_AnmDisps[hDataNo].NextLabelEd = -1;
        m_AnmDisps[hDataNo].NextOff = false;
    }
    /// <summary>
    /// Loop counterpart of PlayAnimeOnce2. A repeated call with the same range lets the loop
    /// continue rather than restarting it.
    /// </summary>
    public void PlayAnimeLoop2(int hDataNo, short hStartLabel, short hEndLabel) {
        if (m_AnmDisps[hDataNo].LabelSt == hStartLabel && m_AnmDisps[hDataNo].LabelEd == hEndLabel)
            return;
        PlayAnimeLoop(hDataNo, hStartLabel, hEndLabel);
    }
    /// <summary>
    /// Queues a range without touching the current play. Update starts it once Anime.IsEnd reports
    /// the current play finished. NextOff is not changed here, but a queued label wins over NextOff
    /// in Update.
    /// </summary>
    public void PlayAnimeNextOnce(int hDataNo, short hStartLabel, short hEndLabel) {
        m_AnmDisps[hDataNo].NextLabelSt = hStartLabel;
        m_AnmDisps[hDataNo].NextLabelEd = hEndLabel;
        m_AnmDisps[hDataNo].NextLoop = false;
    }
    public void PlayAnimeNextOnce(int hDataNo, short hLabel) {
        m_AnmDisps[hDataNo].NextLabelSt = hLabel;
        m_AnmDisps[hDataNo].NextLabelEd = hLabel;
        m_AnmDisps[hDataNo].NextLoop = false;
    }
    /// <summary>
    /// Same as PlayAnimeNextOnce, except that Update starts the queued range as a loop.
    /// </summary>
    public void PlayAnimeNextLoop(int hDataNo, short hStartLabel, short hEndLabel) {
        m_AnmDisps[hDataNo].NextLabelSt = hStartLabel;
        m_AnmDisps[hDataNo].NextLabelEd = hEndLabel;
        m_AnmDisps[hDataNo].NextLoop = true;
    }
    /// <summary>
    /// Cancels any queued range before passing the call on. LabelSt/LabelEd and NextOff keep their
    /// previous values.
    /// </summary>
    public void PlayPerFrameFromLabel(int hDataNo, short hSLabel, short hELabel, float hPer) {
        m_AnmDisps[hDataNo].NextLabelSt = -1;
        m_AnmDisps[hDataNo].NextLabelEd = -1;
        m_AnmDisps[hDataNo].Anime.PlayPerFrameFromLabel(hSLabel, hELabel, hPer);
    }

    /// <summary>
    /// Returns the last recorded end label. After a frame-based or whole-animation play, this is
    /// -1.
    /// </summary>
    public short GetEndLabel(int hDataNo) { return m_AnmDisps[hDataNo].LabelEd; }
    public short GetNextEndLabel(int hDataNo) { return m_AnmDisps[hDataNo].NextLabelEd; }

    /// <summary>
    /// Indices of 0 and below are ignored. The sort is invalidated only when the flag really
    /// changes, which avoids re-sorting every frame when a caller sets the same value again.
    /// </summary>
    public void SetDrawFlag(int hDataNo, bool hFlag) {
        if (hDataNo <= 0) return;
        if (m_AnmDisps[hDataNo].IsDisp != hFlag) {
            m_AnmDisps[hDataNo].IsDisp = hFlag;
            m_IsPriSorted = false;
        }
    }
    /// <summary>
    /// The batch version sets each listed slot without an index check and always invalidates the
    /// sort.
    /// </summary>
    public void SetDrawFlag(int[] hDataNoList, bool hFlag) {
        foreach (int i in hDataNoList) {
            m_AnmDisps[i].IsDisp = hFlag;
        }
        m_IsPriSorted = false;
    }
    public bool GetDrawFlag(int hDataNo) {
        return m_AnmDisps[hDataNo].IsDisp;
    }

    /// <summary>
    /// Negative indices are ignored, so a -1 from a failed allocation can be passed in.
    /// </summary>
    public void StopAnime(int hDataNo) {
        if (hDataNo < 0) return;
        m_AnmDisps[hDataNo].Anime.Stop();
    }
    /// <summary>
    /// Hides the slot after its current play ends, unless a next label is queued by then. Any later
    /// Play call clears the request.
    /// </summary>
    public void SetNextOff(int hDataNo) { m_AnmDisps[hDataNo].NextOff = true; }
    public bool IsAnimeEnd(int hDataNo) { return m_AnmDisps[hDataNo].Anime.IsEnd(); }
    public bool IsAnimePlaying(int hDataNo) { return m_AnmDisps[hDataNo].Anime.IsPlaying(); }

    /// <summary>
    /// Only indices from 1 to 319 are accepted. The sort is invalidated only when the priority
    /// actually changes.
    /// </summary>
    public void SetPri(int hDataNo, short pri) {
        if (hDataNo < 1 || hDataNo >= m_DispMax) return;
        if (m_AnmDisps[hDataNo].Pri != pri) {
            m_AnmDisps[hDataNo].Pri = pri;
            m_IsPriSorted = false;
        }
    }






    //クリックした座標から当たってるか判定(オフ中は当たらない)、
    public enHitState CheckClickHitPos(int hDataNo, int hRectImgId) {
        // A hidden slot never reports a hit.
        if (!m_AnmDisps[hDataNo].IsDisp) return enHitState.eHIT_NONE;
        TouchInput ti = nsCommon.Common.GetTouchInput();
        float touchPosX = Input.mousePosition.x;
        // Input.mousePosition has y increasing upward, but the hit test uses y from the top.
        // Example: with ScreenHeight 640 and mouse y 600, the value tested is 40.
        float touchPosY = nsCommon.Common.ScreenHeight - Input.mousePosition.y;
        int tap = ti.GetTap();
        bool isHit = CheckRectHit(hDataNo, hRectImgId, touchPosX, touchPosY);
        if (!isHit) return enHitState.eHIT_NONE;
        // On a phone there is no hover state, so the pointer position only counts when a tap is
        // reported.
        if (nsCommon.Common.CheckPhone()) {
            if (tap > 0) return enHitState.eHIT_TOUCH;
            return enHitState.eHIT_NONE;
        }
        // On other platforms, a tap gives eHIT_TOUCH and a pointer resting over the rectangle
        // gives eHIT_RANGE.
        if (tap > 0) return enHitState.eHIT_TOUCH;
        return enHitState.eHIT_RANGE;
    }

    //クリックした座標から当たってるか判定
    public enHitState CheckClickHitPos2(int hDataNo, int hRectImgId) {
        if (!m_AnmDisps[hDataNo].IsDisp) return enHitState.eHIT_NONE;
        TouchInput ti = nsCommon.Common.GetTouchInput();
        float touchPosX = Input.mousePosition.x;
        float touchPosY = nsCommon.Common.ScreenHeight - Input.mousePosition.y;
        // Uses GetTouch instead of GetTap, and returns only eHIT_TOUCH or eHIT_NONE on every
        // platform.
        int touch = ti.GetTouch();
        bool isHit = CheckRectHit(hDataNo, hRectImgId, touchPosX, touchPosY);
        if (!isHit) return enHitState.eHIT_NONE;
        if (touch > 0) return enHitState.eHIT_TOUCH;
        return enHitState.eHIT_NONE;
    }

    //矩形画像判定
    public bool CheckRectHit(int hDataNo, int hRcImgId, float hPosX, float hPosY) {
        // UseRectHit is switched on only for this one check and is then set to false, whatever
        // value it had before.
        m_AnmDisps[hDataNo].Anime.UseRectHit = true;
        bool hit = m_AnmDisps[hDataNo].Anime.CheckHitByInputPositionFastTest(new Vector2(hPosX, hPosY), hRcImgId);
        m_AnmDisps[hDataNo].Anime.UseRectHit = false;
        return hit;
    }

    //差し替え
    public void ReplaceImageTexClear(int hDataNo) {
        m_AnmDisps[hDataNo].Anime.ReplaceImageClear();
    }
    public void ReplaceImageTex(int hDataNo, int hSrcId, int hDstId) {
        m_AnmDisps[hDataNo].Anime.ReplaceImage(hSrcId, hDstId);
    }
    public void ReplaceMessage(int hDataNo, int hSrcId, Message hMsg) {
        m_AnmDisps[hDataNo].Anime.ReplaceFont(hSrcId, hMsg);
    }
    public void ReplaceImageOtherTex(int hDataNo, int hSrcId, int hDstId, int hOtherPackNo = 0) {
        m_AnmDisps[hDataNo].Anime.ReplaceImageOtherTex(hSrcId, hDstId, hOtherPackNo);
    }
    public void ReplaceImageOtherTex2(int hDataNo, int hSrcId, int hDstId, int hOtherPackNo) {
        m_AnmDisps[hDataNo].Anime.ReplaceImageOtherTex2(hSrcId, hDstId, hOtherPackNo);
    }
    /// <summary>
    /// A destination id of -1 hides image hSrcId. Mapping the image to itself restores it.
    /// </summary>
    public void ReplaceImageHide(int hDataNo, int hSrcId, bool hHide) {
        if (hHide) {
            m_AnmDisps[hDataNo].Anime.ReplaceImage(hSrcId, -1);
        } else {
            m_AnmDisps[hDataNo].Anime.ReplaceImage(hSrcId, hSrcId);
        }
    }
    public void ReplaceImageHide(int hDataNo, int hSrcId) {
        ReplaceImageHide(hDataNo, hSrcId, true);
    }
    public void ReplaceImageAnime(int hSrcDataNo, int hSrcId, int hDstDataNo) {
        // Makes image hSrcId of the source slot draw using the animation held in another slot,
        // hDstDataNo.
        m_AnmDisps[hSrcDataNo].Anime.ReplaceImage(hSrcId, m_AnmDisps[hDstDataNo].Anime);
    }
    public void ReplaceImageAnimeClear(int hSrcDataNo, int hSrcId) {
        m_AnmDisps[hSrcDataNo].Anime.ReplaceImageDotClear(hSrcId);
    }

    public void SetOtherPackTextureFilter(int hDataNo, int hOtherPackNo, FilterMode hMode) {
        m_AnmDisps[hDataNo].Anime.SetOtherPackTextureFilter(hOtherPackNo, hMode);
    }
    public void SetBasePackTextureFilter(int hDataNo, FilterMode hMode) {
        m_AnmDisps[hDataNo].Anime.SetBasePackTextureFilter(hMode);
    }

    public void ReplaceImageAnimeAndDotColor(int hDataNo, int hSrcId, int hDstAnmId) {
        m_AnmDisps[hDataNo].Anime.ReplaceImageAndDotColor(hSrcId, m_AnmDisps[hDstAnmId].Anime);
    }
    public void ReplaceImageAnimeAndDotTRSC(int hDataNo, int hSrcId, int hDstAnmId) {
        m_AnmDisps[hDataNo].Anime.ReplaceImageDotTRSC(hSrcId, m_AnmDisps[hDstAnmId].Anime);
    }
    public void ReplaceImageScore(int hDataNo, int hSrcId, ScoreDisp hDstAnm) {
        // Index 0 and below are ignored, so parentless score slots never try to replace an image.
        if (hDataNo < 1) return;
        m_AnmDisps[hDataNo].Anime.ReplaceImage(hSrcId, hDstAnm);
    }
    public bool IsHideImage(int hDataNo, int hImgId) {
        return m_AnmDisps[hDataNo].Anime.IsHideImage(hImgId);
    }





    public void SetPos(int hDataNo, float hPosX, float hPosY) {
        // UseAnimeMatrix is switched on before the transform so that the position is applied.
        // SetScale, SetRotate and the flip methods follow the same step.
        m_AnmDisps[hDataNo].Anime.UseAnimeMatrix = true;
    	m_AnmDisps[hDataNo].Anime.Translate(hPosX, hPosY);
    }
    public Vector2 GetPos(int hDataNo)
    {
        return m_AnmDisps[hDataNo].Anime.GetPos();
    }

    public void SetAlpha(int hDataNo, float hAlpha) {
        // Per-animation alpha is switched on first so that the value is used.
        m_AnmDisps[hDataNo].Anime.UseAnmAlpha = true;
        m_AnmDisps[hDataNo].Anime.SetAlpha(hAlpha);
    }

    public void SetScale(int hDataNo, float hScaleX, float hScaleY) {
        m_AnmDisps[hDataNo].Anime.UseAnimeMatrix = true;
        m_AnmDisps[hDataNo].Anime.Scale(hScaleX, hScaleY);
    }
    public void SetRotate(int hDataNo, float hRot) {
        m_AnmDisps[hDataNo].Anime.UseAnimeMatrix = true;
        m_AnmDisps[hDataNo].Anime.Rotate(hRot);
    }
    public void FlipH(int hDataNo) {
        m_AnmDisps[hDataNo].Anime.UseAnimeMatrix = true;
        m_AnmDisps[hDataNo].Anime.FlipH();
    }
    public void FlipV(int hDataNo) {
        m_AnmDisps[hDataNo].Anime.UseAnimeMatrix = true;
        m_AnmDisps[hDataNo].Anime.FlipV();
    }

    public ushort GetFrameFromLabel(int hDataNo, short hLabel) { return m_AnmDisps[hDataNo].Anime.GetFrameFromLabel(hLabel); }

    /// <summary>
    /// Releases every score slot, index 0 included, by flags alone. The score objects themselves
    /// are kept for reuse.
    /// </summary>
    public void ClearScoreAll() {
        for (int i = 0; i < m_ScoreDispMax; i++) {
            m_ScoreDisps[i].IsUse = false;
            m_ScoreDisps[i].IsDraw = false;
        }
        m_ScoreUseNum = 0;
        m_IsPriSorted = false;
    }

    /// <summary>
    /// When a parent is given, an existing slot with the same parent and hSrcId is reused and
    /// returned unchanged, without resetting its value. Otherwise the method takes the first free
    /// slot from index 1, sets the defaults (priority 3, no fixed digits, dot colour on), and links
    /// the score into the parent's image hSrcId. It returns -1 when all 255 slots are taken.
    /// </summary>
    public int SetScoreData(int hParentNo, int hSrcId, long hDefScore) {
        if (hParentNo > 0) {
            for (int i = 1; i < m_ScoreDispMax; i++) {
                if (m_ScoreDisps[i].IsUse && m_ScoreDisps[i].Parent == m_AnmDisps[hParentNo] && m_ScoreDisps[i].SrcId == hSrcId) {
                    return i;
                }
            }
        }
        for (int i = 1; i < m_ScoreDispMax; i++) {
            if (!m_ScoreDisps[i].IsUse) {
                if (hParentNo > 0) {
                    m_ScoreDisps[i].Parent = m_AnmDisps[hParentNo];
                } else {
                    m_ScoreDisps[i].Parent = null;
                }
                m_ScoreDisps[i].ScoreData = hDefScore;
                m_ScoreDisps[i].Pri = 3;
                m_ScoreDisps[i].DigitsFix = 0;
                m_ScoreDisps[i].IsUse = true;
                m_ScoreDisps[i].IsDraw = true;
                m_ScoreDisps[i].ScoreAnime.UseDotColor = true;
                m_ScoreDisps[i].Pos = 2;
                m_ScoreDisps[i].AddMark = 0;
                m_ScoreDisps[i].SrcId = hSrcId;
                if (hParentNo > 0) {
                    // Makes the parent animation draw this score's ScoreAnime in place of image
                    // hSrcId.
                    ReplaceImageScore(hParentNo, hSrcId, m_ScoreDisps[i].ScoreAnime);
                }
                m_ScoreUseNum++;
                m_IsPriSorted = false;
                return i;
            }
        }
        return -1;
    }
    public int SetScoreData(int hParentNo, int hSrcId, int hDefScore) {
        // Widens the int score to long and defers to the long overload.
        return SetScoreData(hParentNo, hSrcId, (long)hDefScore);
    }
    /// <summary>
    /// Same search and allocation as SetScoreData, but also stores hAddMark. ScoreAnime.UseDotColor
    /// is not set here, so it keeps whatever value the slot held before.
    /// </summary>
    public int SetScoreDataAddMark(int hParentNo, int hSrcId, long hDefScore, short hAddMark) {
        if (hParentNo > 0) {
            for (int i = 1; i < m_ScoreDispMax; i++) {
                if (m_ScoreDisps[i].IsUse && m_ScoreDisps[i].Parent == m_AnmDisps[hParentNo] && m_ScoreDisps[i].SrcId == hSrcId) {
                    return i;
                }
            }
        }
        for (int i = 1; i < m_ScoreDispMax; i++) {
            if (!m_ScoreDisps[i].IsUse) {
                if (hParentNo > 0) {
                    m_ScoreDisps[i].Parent = m_AnmDisps[hParentNo];
                } else {
                    m_ScoreDisps[i].Parent = null;
                }
                m_ScoreDisps[i].ScoreData = hDefScore;
                m_ScoreDisps[i].Pri = 3;
                m_ScoreDisps[i].DigitsFix = 0;
                m_ScoreDisps[i].IsUse = true;
                m_ScoreDisps[i].IsDraw = true;
                m_ScoreDisps[i].Pos = 2;
                m_ScoreDisps[i].AddMark = hAddMark;
                m_ScoreDisps[i].SrcId = hSrcId;
                if (hParentNo > 0) {
                    ReplaceImageScore(hParentNo, hSrcId, m_ScoreDisps[i].ScoreAnime);
                }
                m_ScoreUseNum++;
                m_IsPriSorted = false;
                return i;
            }
        }
        return -1;
    }
    public int SetScoreDataAddMark(int hParentNo, int hSrcId, int hDefScore, short hAddMark) {
        return SetScoreDataAddMark(hParentNo, hSrcId, (long)hDefScore, hAddMark);
    }

    /// <summary>
    /// Indices below 1 and free slots are ignored, which keeps m_ScoreUseNum from being lowered
    /// twice.
    /// </summary>
    public void ClearScoreData(int hDataNo) {
        if (hDataNo < 1) return;
        if (m_ScoreDisps[hDataNo].IsUse) {
            m_ScoreDisps[hDataNo].IsUse = false;
            m_ScoreDisps[hDataNo].IsDraw = false;
            m_ScoreUseNum--;
            m_IsPriSorted = false;
        }
    }
    public void SetScoreNumber(int hDataNo, long hNumber) {
        // Only stores the value. It reaches the display on the next Update, when ScoreAnime.Update
        // receives it.
        m_ScoreDisps[hDataNo].ScoreData = hNumber;
    }
    public void SetScoreNumber(int hDataNo, int hNumber) {
        SetScoreNumber(hDataNo, (long)hNumber);
    }
    public void SetScoreNumberAddMark(int hDataNo, int hNumber, short hAddMark) {
        // The int value is widened to the long ScoreData field.
        m_ScoreDisps[hDataNo].ScoreData = hNumber;
        m_ScoreDisps[hDataNo].AddMark = hAddMark;
    }
    public void SetScoreDigitsFix(int hDataNo, short hDigits) {
        m_ScoreDisps[hDataNo].DigitsFix = hDigits;
    }
    public void SetScoreSpaceSize(int hDataNo, int hSize) {
        m_ScoreDisps[hDataNo].ScoreAnime.SetSpaceSize(hSize);
    }
    public void SetScorePos(int hDataNo, float hPosX, float hPosY) {
        m_ScoreDisps[hDataNo].ScoreAnime.SetPos(hPosX, hPosY);
    }
    public void SetScoreDrawFlag(int hDataNo, bool hFlag) {
        // Invalidates the sort only on a real change, since IsDraw decides whether SortPri
        // includes the score.
        if (m_ScoreDisps[hDataNo].IsDraw != hFlag) {
            m_ScoreDisps[hDataNo].IsDraw = hFlag;
            m_IsPriSorted = false;
        }
    }
    public void SetScorePri(int hDataNo, short pri) {
        // A priority change moves the score within the sorted list, so the cache must be rebuilt.
        if (m_ScoreDisps[hDataNo].Pri != pri) {
            m_ScoreDisps[hDataNo].Pri = pri;
            m_IsPriSorted = false;
        }
    }
    public void SetScoreBaseColor(int hDataNo, int hR, int hG, int hB) {
        // Dot colour is switched off so that the base colour given here is used.
        m_ScoreDisps[hDataNo].ScoreAnime.UseDotColor = false;
        m_ScoreDisps[hDataNo].ScoreAnime.SetBaseColor(hR, hG, hB);
    }
    //矩形画像の画像Id加算
    public void AddRectHitImageId(int hDataNo, int hImgId) {
        m_AnmDisps[hDataNo].Anime.AddRectHitImageId(hImgId);
    }
    //スコア描画位置
    public void SetScoreSide(int hDataNo, short pos) {
        m_ScoreDisps[hDataNo].Pos = pos;
    }
    public void SetPartsColor(int hDataNo, int hSrcImgId, byte[] hBase) {
        m_AnmDisps[hDataNo].Anime.SetPartsColor(hSrcImgId, hBase);
    }
    public void SetPartsOfsColor(int hDataNo, int hSrcImgId, byte[] hBase) {
        m_AnmDisps[hDataNo].Anime.SetPartsOfsColor(hSrcImgId, hBase);
    }
    /// <summary>
    /// Exposes the pool bounds. Common animation slots lie below GetCommonMax, and scene slots run
    /// from there up to GetDispMax.
    /// </summary>
    public short GetDispMax() { return m_DispMax; }
    public short GetCommonMax() { return m_CommonDispMax; }
    /// <summary>
    /// Returns the pack id stored by SetData, or -1 when the slot is free.
    /// </summary>
    public int GetPackTexId(int hDataNo) {
        if (m_AnmDisps[hDataNo].IsUse) {
            return m_AnmDisps[hDataNo].PackTexId;
        }
        return -1;
    }

    // ラベル番号の先頭( ラベル0 )
    public const short LABEL_NONE_00 = 0;

    // スコアの寄せ( SetScoreSide )
    public enum eSCORE_SIDE {
        /// <summary>
        /// Lets callers pass ScoreDisp's right-side position value to SetScoreSide by name.
        /// </summary>
        RIGHT = ScoreDisp.POS_RIGHT,
    }

    // スコアの書式( 寄せ SetScoreSide、桁数 SetScoreDigitsFix、文字間 SetScoreSpaceSize )
    public enum eFormatType {
        RIGHT = ScoreDisp.POS_RIGHT,
        /// <summary>
        /// These are plain numbers: a fixed digit count of 4 for SetScoreDigitsFix and a spacing of
        /// 9 for SetScoreSpaceSize.
        /// </summary>
        DIGITS_FOUR = 4,
        SPACE_NINE = 9,
    }
}
