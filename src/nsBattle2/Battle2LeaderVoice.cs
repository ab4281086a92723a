/*
 * Builds a four-row table of leader voice entries and then loads and plays the matching sound
 * files, using one EasySound instance per row. The rows are the two opening lines, the result line
 * and the boss-find line. Each row holds a type, a data number, a text number, a timing and a
 * sound number, taken from the leaders' owner cards and the battle settings. Calls follow a set
 * order: first the constructor, then Battle2LeaderVoiceSetData. After that,
 * Battle2LeaderVoiceContSeDataLoad is called repeatedly until it returns true, and only then do
 * the play and stop calls work. Battle2LeaderVoiceEndAll releases the instances.
 */
using UnityEngine;

namespace nsBattle2
{
    public class Battle2LeaderVoice
    {
        /// <summary>
        /// These are column indexes into m_LeaderVoiceTbl, and NUM is the column count.
        /// </summary>
        public enum eTable : int
        {
            TYPE = 0,
            DATA_NO = 1,
            TEXT_NO = 2,
            TIMING = 3,
            SE_NO = 4,
            NUM = 5,
        }

        /// <summary>
        /// These index the table rows and the EasySound instances.
        /// </summary>
        public enum eVoice : int
        {
            LEADER_A = 0,
            LEADER_B = 1,
            RESULT = 2,
            FIND_BOSS = 3,
            NUM = 4,
        }

        private int[,]  m_LeaderVoiceTbl;
        /// <summary>
        /// Holds the loaded asset number for each row, or -1 when the row has none. A row left at
        /// -1 never plays.
        /// </summary>
        private int[]   m_SeAssetNo;
        /// <summary>
        /// The row where the next load call resumes.
        /// </summary>
        private int     m_SeAssetLoadStep;
        /// <summary>
        /// Indexed by a row's voice type to give how many files to load: type 1 loads 5, type 2
        /// loads 6 and type 3 loads 1.
        /// </summary>
        private int[]   m_AssetSeNum = new int[]{0, 5, 6, 1};

        /************************************************************/

        public Battle2LeaderVoice()
        {
            int i;

            for(i = 0; i < (int)eVoice.NUM; i++){
                // Creates one instance per row before any GetInstance call relies on it.
                EasySound.Initialize(i);
            }

            m_LeaderVoiceTbl = new int[(int)eVoice.NUM, (int)eTable.NUM];
            m_SeAssetNo = new int[(int)eVoice.NUM];

            for(i = 0; i < m_SeAssetNo.Length; i++){
                m_SeAssetNo[i] = -1;
            }

            m_SeAssetLoadStep = 0;
        }

        /************************************************************/

        public void Battle2LeaderVoiceEndAll()
        {
            for(int i = 0; i < (int)eVoice.NUM; i++){
                EasySound.GetInstance(i).Release();
            }
        }

        /************************************************************/

        public void Battle2LeaderVoiceSetData()
        {
            nsCommon.Owner2Card card0, card1;
            // These card values from slot 0 of each team are used only as keys for the versus-text
            // lookups.
            int leader0Type = Battle2SettingMain.Battle2SettingMainGetOwnerCard(0, 0).GetParam(32);
            int leader1Type = Battle2SettingMain.Battle2SettingMainGetOwnerCard(1, 0).GetParam(32);
            int leader0No = Battle2SettingMain.Battle2SettingMainGetOwnerCard(0, 0).GetParam(0);
            int leader1No = Battle2SettingMain.Battle2SettingMainGetOwnerCard(1, 0).GetParam(0);
            int teamNo, textNo, i, vsType, resultType, voiceType, dataNo, timing;
            int chanceLose = 0;

            // 開始時のリーダーボイス
            for(teamNo = 0; teamNo < 2; teamNo++){
                // Each team's row gets type 2 when an event text number exists. Otherwise it gets
                // type 3 when the versus lookup finds data, and type 1 from the team's own
                // character id as a fallback.
                voiceType = 1;
                dataNo = Battle2SettingMain.Battle2SettingMainGetEventLeaderTextNo();
                timing = 0;
                if(dataNo >= 0){
                    voiceType = 2;
                    // Event text uses six consecutive numbers per data number: offsets 0 and 1 for
                    // the opening lines, 2 or 3 for the result, 4 for a lost chance battle and 5
                    // for the boss. For example, data number 2 gives 7903 for team 0 and 7904 with
                    // timing 5 for team 1.
                    textNo = 7891 + dataNo * 6;
                    if(teamNo == 1){
                        textNo++;
                        timing = 5;
                    }
                }
                else{
                    if(teamNo == 0){
                        vsType = 0;
                    }
                    else{
                        vsType = 1;
                    }
                    dataNo = nsCommon.Param2Common.Param2CommonChkVsTextData(leader0Type, leader0No, leader1Type, leader1No, vsType);
                    if(dataNo >= 0){
                        voiceType = 3;
                        textNo = 7392 + dataNo;
                        timing = 0;
                    }
                    else{
                        card0 = Battle2SettingMain.Battle2SettingMainGetOwnerCard(teamNo, 0);
                        dataNo = card0.GetCharaId();
                        // Character id 1 gives 4020, and each further id adds one.
                        textNo = 4020 + (dataNo - 1);
                    }
                }
                // LEADER_A plus teamNo fills row 0 for team 0 and row 1 for team 1.
                m_LeaderVoiceTbl[(int)eVoice.LEADER_A + teamNo, (int)eTable.TYPE] = voiceType;
                m_LeaderVoiceTbl[(int)eVoice.LEADER_A + teamNo, (int)eTable.DATA_NO] = dataNo;
                m_LeaderVoiceTbl[(int)eVoice.LEADER_A + teamNo, (int)eTable.TEXT_NO] = textNo;
                m_LeaderVoiceTbl[(int)eVoice.LEADER_A + teamNo, (int)eTable.TIMING] = timing;
            }

            // 結果時のリーダーボイス
            teamNo = Battle2SettingMain.Battle2SettingMainGetMyTeamNo();
            voiceType = 1;
            dataNo = Battle2SettingMain.Battle2SettingMainGetEventLeaderTextNo();
            // When the own team loses a chance battle, the lookup swaps the leader order and uses
            // vsType 5. The fallback uses the winning team's card from 5012. chanceLose makes the
            // voice come from card1.
            if(Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() == true && teamNo != Battle2SettingMain.Battle2SettingMainGetWinTeamNo()){
                if(dataNo >= 0){
                    voiceType = 2;
                    textNo = 7891 + dataNo * 6 + 4;
                }
                else{
                    dataNo = nsCommon.Param2Common.Param2CommonChkVsTextData(leader1Type, leader1No, leader0Type, leader0No, 5);
                    if(dataNo >= 0){
                        voiceType = 3;
                        textNo = 7392 + dataNo;
                    }
                    else{
                        card0 = Battle2SettingMain.Battle2SettingMainGetOwnerCard(Battle2SettingMain.Battle2SettingMainGetWinTeamNo(), 0);
                        dataNo = card0.GetCharaId();
                        textNo = 5012 + (dataNo - 1);
                    }
                }
                timing = 3;
                chanceLose = 1;
            }
            else{
                // A win uses vsType 3, event offset 2 and timing 1. A loss uses vsType 4, offset 3
                // and timing 2.
                if(Battle2SettingMain.Battle2SettingMainGetWinTeamNo() == teamNo){
                    vsType = 3;
                    resultType = 2;
                    timing = 1;
                }
                else{
                    vsType = 4;
                    resultType = 3;
                    timing = 2;
                }
                if(dataNo >= 0){
                    voiceType = 2;
                    textNo = 7891 + dataNo * 6 + resultType;
                }
                else{
                    dataNo = nsCommon.Param2Common.Param2CommonChkVsTextData(leader0Type, leader0No, leader1Type, leader1No, vsType);
                    if(dataNo >= 0){
                        voiceType = 3;
                        textNo = 7392 + dataNo;
                        // Every versus-text hit in this method sets timing to 0, replacing the
                        // timing chosen above.
                        timing = 0;
                    }
                    else{
                        card0 = Battle2SettingMain.Battle2SettingMainGetOwnerCard(teamNo, 0);
                        dataNo = card0.GetCharaId();
                        if(resultType == 2){
                            // This fallback uses the own team's character: 4350 on a win and 4680
                            // on a loss.
                            textNo = 4350 + (dataNo - 1);
                        }
                        else{
                            textNo = 4680 + (dataNo - 1);
                        }
                    }
                }
            }
            m_LeaderVoiceTbl[(int)eVoice.RESULT, (int)eTable.TYPE] = voiceType;
            m_LeaderVoiceTbl[(int)eVoice.RESULT, (int)eTable.DATA_NO] = dataNo;
            m_LeaderVoiceTbl[(int)eVoice.RESULT, (int)eTable.TEXT_NO] = textNo;
            m_LeaderVoiceTbl[(int)eVoice.RESULT, (int)eTable.TIMING] = timing;

            // ボス発見時のリーダーボイス
            voiceType = 1;
            dataNo = Battle2SettingMain.Battle2SettingMainGetEventLeaderTextNo();
            // The boss row uses timing 4, event offset 5 and vsType 6. Its fallback starts at 5342
            // and uses the winning team's card.
            timing = 4;
            if(dataNo >= 0){
                voiceType = 2;
                textNo = 7891 + dataNo * 6 + 5;
            }
            else{
                dataNo = nsCommon.Param2Common.Param2CommonChkVsTextData(leader0Type, leader0No, leader1Type, leader1No, 6);
                if(dataNo >= 0){
                    voiceType = 3;
                    textNo = 7392 + dataNo;
                    timing = 0;
                }
                else{
                    card0 = Battle2SettingMain.Battle2SettingMainGetOwnerCard(Battle2SettingMain.Battle2SettingMainGetWinTeamNo(), 0);
                    dataNo = card0.GetCharaId();
                    textNo = 5342 + (dataNo - 1);
                }
            }
            m_LeaderVoiceTbl[(int)eVoice.FIND_BOSS, (int)eTable.TYPE] = voiceType;
            m_LeaderVoiceTbl[(int)eVoice.FIND_BOSS, (int)eTable.DATA_NO] = dataNo;
            m_LeaderVoiceTbl[(int)eVoice.FIND_BOSS, (int)eTable.TEXT_NO] = textNo;
            m_LeaderVoiceTbl[(int)eVoice.FIND_BOSS, (int)eTable.TIMING] = timing;

            // ボイス番号設定
            for(i = 0; i < (int)eVoice.NUM; i++){
                // SE_NO starts at -1, so any row not chosen below is skipped by the loader.
                m_LeaderVoiceTbl[i, (int)eTable.SE_NO] = -1;
            }

            card0 = Battle2SettingMain.Battle2SettingMainGetOwnerCard(0, 0);
            card1 = Battle2SettingMain.Battle2SettingMainGetOwnerCard(1, 0);

            for(i = 0; i < (int)eVoice.NUM; i++){
                bool useVoice = false;
                int cardNo = card0.GetParam(34);
                // card1's param 34 is used for LEADER_B, and for the result row after a lost
                // chance battle. Every other row uses card0.
                if((i == (int)eVoice.RESULT && chanceLose == 1) || i == (int)eVoice.LEADER_B){
                    cardNo = card1.GetParam(34);
                }

                // Types 2 and 3 need a non-zero rarity value, while type 1 needs exactly 1.
                if(m_LeaderVoiceTbl[i, (int)eTable.TYPE] == 2 || m_LeaderVoiceTbl[i, (int)eTable.TYPE] == 3){
                    if(nsCommon.Param2Data.Param2DataGetVoiceRare(cardNo) != 0){
                        useVoice = true;
                    }
                }
                else if(nsCommon.Param2Data.Param2DataGetVoiceRare(cardNo) == 1){
                    useVoice = true;
                }

                if(useVoice == true){
                    m_LeaderVoiceTbl[i, (int)eTable.SE_NO] = nsCommon.Param2Common.Param2CommonChkVoiceData(m_LeaderVoiceTbl[i, (int)eTable.TYPE], m_LeaderVoiceTbl[i, (int)eTable.DATA_NO]);
                }
            }
        }

        /************************************************************/

        public int Battle2LeaderVoiceGetData(eVoice tp1, eTable tp2)
        {
            // An SE_NO of -1 here means the row has no voice.
            return m_LeaderVoiceTbl[(int)tp1, (int)tp2];
        }

        /************************************************************/

        public bool Battle2LeaderVoiceContSeDataLoad()
        {
            // With the voice program closed or voice turned off, this returns true and loads
            // nothing, so every asset number stays -1 and playing does nothing.
            if(nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_VOICE) == false){
                return true;
            }
            if(nsCommon.ComOption.GetVoiceOn() == false){
                return true;
            }

            string[] seNames;
            string baseName;

            for(int voiceNo = m_SeAssetLoadStep; voiceNo < (int)eVoice.NUM; voiceNo++){
                if(m_LeaderVoiceTbl[voiceNo, (int)eTable.SE_NO] < 0){
                    continue;
                }

                int assetNo = nsCommon.Common.GetComSound().ReadVoiceData(m_LeaderVoiceTbl[voiceNo, (int)eTable.SE_NO]);
                // Returns false without advancing the step, so the next call retries this same
                // row.
                if(assetNo < 0){
                    return false;
                }

                m_SeAssetNo[voiceNo] = assetNo;
                // The step counter moves past each row that loads, so a resume begins after the
                // last loaded row.
                m_SeAssetLoadStep = voiceNo + 1;

                // Pads the sound number to three digits: 7 becomes vo007, 42 becomes vo042 and 123
                // becomes vo123.
                if(m_LeaderVoiceTbl[voiceNo, (int)eTable.SE_NO] >= 100){
                    baseName = "vo" + m_LeaderVoiceTbl[voiceNo, (int)eTable.SE_NO].ToString();
                }
                else if(m_LeaderVoiceTbl[voiceNo, (int)eTable.SE_NO] >= 10){
                    baseName = "vo0" + m_LeaderVoiceTbl[voiceNo, (int)eTable.SE_NO].ToString();
                }
                else{
                    baseName = "vo00" + m_LeaderVoiceTbl[voiceNo, (int)eTable.SE_NO].ToString();
                }
                baseName += "_0";

                // For example, sound number 42 with type 1 gives vo042_00 through vo042_04.
                int seNum = m_AssetSeNum[m_LeaderVoiceTbl[voiceNo, (int)eTable.TYPE]];
                seNames = new string[seNum];
                for(int i = 0; i < seNum; i++){
                    seNames[i] = baseName + i.ToString();
                }

                EasySound.GetInstance(voiceNo).LoadSE(seNames, m_SeAssetNo[voiceNo]);
            }

            return true;
        }

        /************************************************************/

        public void Battle2LeaderVoiceSetStartSe(eVoice tp1)
        {
            if(nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_VOICE) == false){
                return;
            }
            if(nsCommon.ComOption.GetVoiceOn() == false){
                return;
            }
            if(m_SeAssetNo[(int)tp1] < 0){
                return;
            }

            // The row's TIMING value is passed straight to PlaySE.
            EasySound.GetInstance((int)tp1).PlaySE(m_LeaderVoiceTbl[(int)tp1, (int)eTable.TIMING]);
        }

        public void Battle2LeaderVoiceSetStopSe()
        {
            if(nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_VOICE) == false){
                return;
            }
            if(nsCommon.ComOption.GetVoiceOn() == false){
                return;
            }

            for(int i = 0; i < (int)eVoice.NUM; i++){
                // Stops every row, whether or not it was loaded.
                EasySound.GetInstance(i).StopAllSE();
            }
        }
    }
}
