/*
 * Loads and plays the deck manager screen's music and sound effects. DeckManagerSoundContDataLoad
 * sets up the shared Sound instance once and starts the BGM, DeckManagerSoundContMain updates the
 * BGM each frame, and DeckManagerSoundContEndAll stops everything and releases the instance. The
 * short helpers either forward to the common ComSound effects or play mSeList entries on numbered
 * Sound slots, each slot with its own stop method.
 */
using UnityEngine;
using nsCommon;


namespace nsCommon {
    public class DeckManagerSound {
        public enum eSeList {
            eCOMPO = 0,
            eCOMPO_NORMAL,
            eCOMPO_GREAT,
            eCOMPO_LVUP,
            eCOMPO_END,
            eCOMPO_RANKUP,
        }

        /// <summary>
        /// Makes the load below run only once per DeckManagerSound object.
        /// </summary>
        bool m_DataLoadFlg;

        string[] mBgmList = {
            "M_ST_23",
        };

        /// <summary>
        /// Indexed by eSeList, so entries must stay in the enum's order: eCOMPO is entry 0 and
        /// eCOMPO_RANKUP entry 5.
        /// </summary>
        string[] mSeList = {
            "battle2_008",
            "compo001",
            "compo002",
            "compo003",
            "compo004",
            "compo005",
        };


        public DeckManagerSound() {
            m_DataLoadFlg = false;
        }


        /// <summary>
        /// Returns false on both paths, so callers cannot tell from the result whether loading
        /// happened. Each list is loaded only when its option is on, but the BGM is requested
        /// either way.
        /// </summary>
        public bool DeckManagerSoundContDataLoad() {


            if ( m_DataLoadFlg == true ) {
                return false;
            }

            if ( Sound.GetInstance() == null ) {
                // Creates the instance with 16 only when none exists, so an instance made
                // elsewhere is reused as it is.
                Sound.Initialize(16);
            }

            if ( ComOption.GetBgmOn() == true ) {
                Sound.GetInstance().LoadBGM(mBgmList);
            }

            if ( ComOption.GetSeOn() == true ) {
                Sound.GetInstance().LoadSE(mSeList);
            }

            Common.GetComSound().PlayBGM(0, ComSound.eBgmNo.M_ST_23);

            m_DataLoadFlg = true;

            return false;
        }

        public void DeckManagerSoundContEndAll() {
            if ( Sound.GetInstance() == null ) {            // nullチェック
                return;
            }

            Sound.GetInstance().StopBGM();
            Sound.GetInstance().StopAllSE();
            Sound.GetInstance().Release();
        }

        public void DeckManagerSoundContMain() {
            if ( Sound.GetInstance() == null ) {            // nullチェック
                return;
            }

            Sound.GetInstance().UpdateBGM();
        }

        public void DeckManagerSoundSetSeDecide() {         // 決定音
            Common.GetComSound().SetOk();
        }

        public void DeckManagerSoundSetSeCancel() {         // キャンセル音
            Common.GetComSound().SetCancel();
        }

        public void DeckManagerSoundSetSeWarning() {        // 警告音
            Common.GetComSound().SetWarning();
        }

        public void DeckManagerSoundSetSeMenuOn() {         // ウインドウ音
            Common.GetComSound().SetWindowOn();
        }

        public void DeckManagerSoundSetSeMenuOff() {         // ウインドウ音
            Common.GetComSound().SetWindowOff();
        }


        public void DeckManagerSoundSetSeCheckBox() {
            Common.GetComSound().SetCheckBox();
        }

        public void DeckManagerSoundSetSeOtherButton() {    // その他のボタン押下
            Common.GetComSound().SetButtonTouch();
        }


        // 合成演出関連①
        public void DeckManagerSoundSetSeCompo() {
            // Unlike the Cont methods, these Sound-based helpers have no null check, so they
            // assume DeckManagerSoundContDataLoad has already run. The first argument is the slot
            // that the matching StopSE call takes.
            Sound.GetInstance().PlaySE(0, (int)eSeList.eCOMPO);
        }

        public void DeckManagerSoundSetStopSeCompo() {
            Sound.GetInstance().StopSE(0);
        }

        // 合成演出関連②（経験値バーの演出音）
        public void DeckManagerSoundSetSeCompoNormal() {
            // Slot 1 is shared with the great effect, so either stop method for slot 1 stops
            // whichever of the two is playing.
            Sound.GetInstance().PlaySE(1, (int)eSeList.eCOMPO_NORMAL);
        }

        public void DeckManagerSoundSetStopSeCompoNormal() {
            Sound.GetInstance().StopSE(1);
        }

        // 合成演出関連③（経験値バーの演出音）

        public void DeckManagerSoundSetSeCompoGreat() {
            Sound.GetInstance().PlaySE(1, (int)eSeList.eCOMPO_GREAT);
        }

        public void DeckManagerSoundSetStopSeCompoGreat() {
            Sound.GetInstance().StopSE(1);
        }

        // 合成演出関連④
        public void DeckManagerSoundSetSeCompoLvUp() {
            Sound.GetInstance().PlaySE(2, (int)eSeList.eCOMPO_LVUP);
        }

        public void DeckManagerSoundSetStopSeCompoLvUp() {
            Sound.GetInstance().StopSE(2);
        }

        // 合成演出関連⑤
        public void DeckManagerSoundSetSeCompoEndLoop() {
            // The only call passing the extra arguments 1.0f, 0.0f and true;
            // DeckManagerSoundSetStopSeCompoEndLoop stops it through slot 3.
            Sound.GetInstance().PlaySE(3, (int)eSeList.eCOMPO_END, 1.0f, 0.0f, true);
        }

        public void DeckManagerSoundSetStopSeCompoEndLoop() {
            Sound.GetInstance().StopSE(3);
        }

        // 合成演出関連⑥
        public void DeckManagerSoundSetSeCompoRankUp() {
            Sound.GetInstance().PlaySE(4, (int)eSeList.eCOMPO_RANKUP);
        }

        public void DeckManagerSoundSetStopSeCompoRankUp() {
            Sound.GetInstance().StopSE(4);
        }

    }

}
