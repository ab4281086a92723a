/*
 * Loads game data tables, user card lists, decks and text, and reports progress as polled status
 * codes. Most loaders are meant to be called once per frame: they return LOAD_WAIT or 0 while work
 * remains and a final code when done, and they keep their position in static step counters between
 * calls. Parameter tables are cut out of downloaded WWW byte buffers by ComLoadGetWwwToData, one
 * fixed-size record per call, indexed by the shared cursor m_DataTblNo. Server-backed loads
 * forward to ComNetMain request methods and map the returned eAccessStep to these codes.
 */
using UnityEngine;
using System;
using System.IO;
using nsNet;
using nsCommon;
using nsResource;

/////
//ComLoad
//Noō[hMAmR
/////
namespace nsCommon
{
    internal static class ComLoad
    {
        /// <summary>
        /// Status codes returned by the short-typed loaders. Callers keep polling while the result
        /// is LOAD_WAIT, and treat any other value as final.
        /// </summary>
        public const short LOAD_BEFORE = -1;	// [h
        public const short LOAD_WAIT = 0;		// [h
        public const short LOAD_FAILED = 1;		// [h
        public const short LOAD_COMP = 2;		// [h
        public const short LOAD_ERR_TYPE1 = 3;	// [hu

        // カードデータ一括ロード（DeckAndCard2DataLoadAll）の戻り値
        public static class CardLoadStat
        {
            /// <summary>
            /// Alias of LOAD_COMP, for checking the result of DeckAndCard2DataLoadAll.
            /// </summary>
            public const short eCOMP = LOAD_COMP;
        }

        // eEfBXN
        public static DbReqTbl[] m_LoadParamData2 = new DbReqTbl[]	{ // noܢ
            new DbReqTbl(null, "Card/UnitParam2Data", Param2Unit.PARAM_ITEM_NUM, DbReqTbl.eType.eLONG, false),		//[0] uj
            new DbReqTbl(null, "Card/CardParam2Data", Param2Card.PARAM_ITEM_NUM, DbReqTbl.eType.eLONG, false),		//[1]	Jij
            new DbReqTbl(null, "Card/OrderParam2Data", 40, DbReqTbl.eType.eSHORT, false),	//[2]	짯uj
            new DbReqTbl(null, "Card/PotParam2Data", 50, DbReqTbl.eType.eSHORT, false),		//[3]	|eV
            new DbReqTbl(null, "Card/FriendParam2Data", 4, DbReqTbl.eType.eSHORT, false),	//[4]	Ip
            new DbReqTbl(null, "Card/LevelExpData", 2, DbReqTbl.eType.eLONG, false),			//[5]	o
            new DbReqTbl(null, "Card/LevelUp2Data", 100, DbReqTbl.eType.eSHORT, false),		//[6]	oë
            new DbReqTbl(null, "Card/CardPackData", 2, DbReqTbl.eType.eLONG, false),			//[7]	JXgpbN[h
            new DbReqTbl(null, "Card/ClassUp2Data", 5, DbReqTbl.eType.eSHORT, false),		//[8]	Ng
            new DbReqTbl(null, "Card/BattleEventUpCard", 16, DbReqTbl.eType.eSHORT, false),	//[9]	oGgJ[hps[^
            new DbReqTbl(null, "Card/CardParam2Data2", 2, DbReqTbl.eType.eLONG, false),		//[10]	Jps[^2
            new DbReqTbl(null, "Card/CardPackData2", 30, DbReqTbl.eType.eSHORT, false),		//[11]	JXgpbN[h2
            new DbReqTbl(null, "Card/BattleEventUpLeader", 5, DbReqTbl.eType.eSHORT, false),	//[12]	oGg[_[ps[^
            new DbReqTbl(null, "Card/AssistParam2Data", 40, DbReqTbl.eType.eSHORT, false),	//[13]	Øë
        };

        //XVtO^CvZbg
        public static DbReqTbl m_LoadBtlAreaMapTblData = new DbReqTbl(null, "Card/AreaMapData", 2, DbReqTbl.eType.eLONG, false);

        //X}[gtH3Dڸގް
        public static WWW m_WwwUnitData = null;
        /// <summary>
        /// Each WWW field holds one downloaded data file. ComLoadGetWwwToData reads its size and
        /// bytes directly, so the field must hold finished data before its loader runs. On a phone
        /// the matching loader disposes the field and sets it to null once the table is finished.
        /// </summary>
        public static WWW m_WwwCardData = null;
        public static WWW m_WwwOrderData = null;
        public static WWW m_WwwAssistData = null;
        public static WWW m_WwwPotData = null;
        public static WWW m_WwwCardPackData = null;
        public static WWW m_WwwCardPackData2 = null;
        public static WWW m_WwwEventCardData = null;
        public static WWW m_WwwEventLeaderData = null;
        public static WWW m_WwwCardData2 = null;
        public static WWW m_WwwMessageData = null;
        public static WWW m_WwwNgWordList = null;
        public static WWW m_WwwCharaTex = null;
        public static WWW m_WwwCharaId = null;
        public static WWW m_WwwCharaId2 = null;
        public static WWW m_WwwCharaTexEvo = null;
        public static WWW m_WwwVsTextData = null;
        public static WWW m_WwwVoiceData = null;
        public static WWW m_WwwSubLeaderTextData = null;

        //loĎoԍ
        public static short[] m_AddNewCardNo = new short[1] { 0 };	//ǉꂽ[JʒuԍiNNꏊ
        /// <summary>
        /// Step and index counters that persist between polling calls. A loader puts its counter
        /// back to 0 when it finishes or fails, so the next sequence starts fresh.
        /// </summary>
        public static short m_ParamPotentialNo = 0; // loϮf[^
        public static short m_ParamOrderNo = 0;		// loߗf[^
        public static short m_ParamAssistNo = 0;	// loØf[^
        public static short m_ParamDeckNo = 0;		// loCx
        public static short m_DeckAllLoadNo = 0;	// ǂݍ񂾃f[^ݒ(ShН
        public static short m_DeckCardLoadNo = 0;	// ocǂݍf[^n֐
        /// <summary>
        /// Step of OwnerCardNumAndIdLoad: 0 idle, 1 loading the card count, 2 loading the card id
        /// list.
        /// </summary>
        public static short m_LoadCardNumIdStep = 0;// L[iNo擾
        public static short m_ParamUpTblNo = 0;     // oount
        /// <summary>
        /// Record cursor shared by the Param2 loaders, CardPackDataLoad, Param2CardData2Load and
        /// BattleAreaMapTblLoadAll. Each resets it to 0 when it finishes, so only one of these
        /// sequences may run at a time, or the second would start from the wrong record.
        /// </summary>
        public static short m_DataTblNo = 0;		// f[^eizдection
        /// <summary>
        /// State of DeckAndCard2DataLoadAll: 0 start, 1 count and ids, 2 card data, -2 failure, and
        /// any other value completion.
        /// </summary>
        public static short m_AllDataLoadNo1 = 0;	// SfJ[h,f[^
        public static short m_AllDataLoadNo2 = 0;	// SfޯНо
        public static bool m_AssetBundleLoadFlg = false;//AssetBundle[h


        static private ComNetTargetDeckData m_TargetDeckData;
        /// <summary>
        /// -1 until a caller sets it through LoadArenaId. It is read and written only through the
        /// property in this class.
        /// </summary>
        private static int m_LoadArenaId = -1;

        public static int LoadArenaId
        {
            get { return (m_LoadArenaId); }
            set { m_LoadArenaId = value; }
        }
        public static ComNetTargetDeckData TargetDeckData
        {
            // Holds the object created by the most recent TargetUserDeckDataLoad call, so it is
            // replaced on every poll.
            get { return (m_TargetDeckData); }
        }


        //-----------------------------
        // \[Xǂݍ
        //-----------------------------
        //\[XpbN擾e`
        public static UnityEngine.Object ResourcesPackTexLoad(string name)
        {
            UnityEngine.Object hObj = null;

            // The name is resolved under the 2D/TumePng folder of Resources. Resources.Load
            // returns null when nothing is found there.
            string strPath = "2D/TumePng/" + name;
            hObj = Resources.Load(strPath);

            return (hObj);
        }

        // \[X͎ǂݍ
        public static UnityEngine.Object ResourcesLoad(string path)
        {
            UnityEngine.Object hObj = null;

            hObj = Resources.Load(path);
            return (hObj);
        }

        //oCiǂݍޏ
        public static TextAsset BinaryLoad(string path)
        {
            // The cast throws if the loaded asset is not a TextAsset. A missing asset returns null
            // and is logged.
            TextAsset hObj = (TextAsset)ResourcesLoad(path);
            if (hObj == null)
                Common.DebugLog("BinaryLoad FAILED ... " + path);
            return (hObj);
        }

        // oCiǂݍޏistream
        public static bool BinaryLoad(string path, ref byte[] hBuffer)
        {
            TextAsset hAsset = (TextAsset)ResourcesLoad(path);
            // The caller must pass a null buffer. A non-null buffer is rejected without loading,
            // so a buffer is never overwritten or reused.
            if (hBuffer != null)
            {
                Common.DebugLogWarning("!!BinaryLoad buffer should be null!!");
                return (false);
            }

            if (hAsset == null)
            {
                Common.DebugLogWarning("BinaryLoad FAILED ... " + path);
                return (false);
            }

            //oCiǉ
            Stream hStream = new MemoryStream(hAsset.bytes);
            hAsset = null;
            // An empty asset is rejected, which keeps a zero-length array from being returned as
            // success.
            int iSizeBuffer = (int)hStream.Length;
            //طΰ
            if (iSizeBuffer < 1)
            {
                hStream = null;
                Common.DebugLogWarning("!!!" + path + " Invalid File Size !!!");
                return (false);
            }

            // The whole asset is copied into a new array of exactly its byte length. The reader
            // and stream are then closed.
            hBuffer = new byte[iSizeBuffer];
            BinaryReader hBinaryReader = new BinaryReader(hStream);
            hBinaryReader.Read(hBuffer, 0, iSizeBuffer);
            hBinaryReader.Close();
            hStream.Close();
            hBinaryReader = null;
            hStream = null;
            return (true);
        }

        //f[^ݒ
        public static void Param2UnitDataLoad(ref int[] buf)
        {
            // Always reads record 0 of the unit table from the local file through ComNet, rather
            // than from the downloaded WWW buffer.
            Common.GetComNet().ComNetContDbAccessLocalFile(ref buf, m_LoadParamData2[0], 0);
        }

        //f[^(u)LXV[h
        public static int Param2UnitDataLoad(ref Param2Unit param)
        {
            // Polling protocol: each call reads record m_DataTblNo into the parameter array. It
            // returns 0 while more records may follow and 2 once the table is finished.
            int[] param_buffer = param.Param2UnitGetParamAdr();

            if (ComLoadGetWwwToData(ref param_buffer, m_WwwUnitData, m_LoadParamData2[0], m_DataTblNo) == true)
            {
                m_DataTblNo++;
                // The first record is always accepted. After that, a zero in slot 0 ends the
                // table. For example, if records 0 and 1 have nonzero slot 0, the third call reads
                // record 2; if its slot 0 is 0, that call returns 2. A read past the end of the
                // buffer also returns 2.
                if ((m_DataTblNo <= 1) || (param_buffer[0] != 0))
                    return (0);
            }
            // Disposal happens only on a phone, so on other platforms the buffer stays in memory
            // after loading.
            if (Common.CheckPhone() == true)
            {
                m_WwwUnitData.Dispose();
                m_WwwUnitData = null;
            }
            m_DataTblNo = 0;
            return (2);
        }

        //f[^(J)LXV[h
        public static int Param2CardDataLoad(ref Param2Card param)
        {
            int[] param_buffer = param.Param2CardGetParamAdr();
            // Same protocol as the unit loader, but slot 1 of each record marks the end of the
            // table.
            if (ComLoadGetWwwToData(ref param_buffer, m_WwwCardData, m_LoadParamData2[1], m_DataTblNo) == true)
            {
                m_DataTblNo++;
                if ((m_DataTblNo <= 1) || (param_buffer[1] != 0))
                    return (0);
            }
            if (Common.CheckPhone() == true)
            {
                m_WwwCardData.Dispose();
                m_WwwCardData = null;
            }
            m_DataTblNo = 0;
            return (2);
        }

        //f[^(\)LXV[h
        public static int Param2OrderDataLoad(ref Param2Order param)
        {
            int[] param_buffer = param.Param2OrderGetParamAdr();

            if (ComLoadGetWwwToData(ref param_buffer, m_WwwOrderData, m_LoadParamData2[2], m_DataTblNo) == true)
            {
                m_DataTblNo++;
                // For order data, and for the potential and assist loaders below, slot 6 is the
                // end marker. Assist data uses table entry 13, not 4.
                if ((m_DataTblNo <= 1) || (param_buffer[6] != 0))
                    return (0);
            }
            if (Common.CheckPhone() == true)
            {
                m_WwwOrderData.Dispose();
                m_WwwOrderData = null;
            }
            m_DataTblNo = 0;
            return (2);
        }

        //f[^(|eV)LXV[h
        public static int Param2PotDataLoad(ref Param2Pot param)
        {
            int[] param_buffer = param.Param2PotGetParamAdr();

            if (ComLoadGetWwwToData(ref param_buffer, m_WwwPotData, m_LoadParamData2[3], m_DataTblNo) == true)
            {
                m_DataTblNo++;
                if ((m_DataTblNo <= 1) || (param_buffer[6] != 0))
                    return (0);
            }
            if (Common.CheckPhone() == true)
            {
                m_WwwPotData.Dispose();
                m_WwwPotData = null;
            }
            m_DataTblNo = 0;
            return (2);
        }

        //f[^(Ø)LXV[h
        public static int Param2AssistDataLoad(ref Param2Assist param)
        {
            int[] param_buffer = param.Param2AssistGetParamAdr();

            if (ComLoadGetWwwToData(ref param_buffer, m_WwwAssistData, m_LoadParamData2[13], m_DataTblNo) == true)
            {
                m_DataTblNo++;
                if ((m_DataTblNo <= 1) || (param_buffer[6] != 0))
                    return (0);
            }
            if (Common.CheckPhone() == true)
            {
                m_WwwAssistData.Dispose();
                m_WwwAssistData = null;
            }
            m_DataTblNo = 0;
            return (2);
        }

        //f[^(Ip)LXV[h
        public static int Param2FriendDataLoad(ref Param2Friend param)
        {
            int[] param_buffer = param.Param2FriendGetParamAdr();
            // Reads from the local file, not from a WWW buffer. Because the cursor was 0 before
            // this call, it is 1 afterwards, so the first call returns 2.
            Common.GetComNet().ComNetContDbAccessLocalFile(ref param_buffer, m_LoadParamData2[4], m_DataTblNo);
            m_DataTblNo++;
            //[hIƂ2Zbg
            if (m_DataTblNo >= 1)
            {
                m_DataTblNo = 0;
                return (2);
            }
            return (0);
        }

        //f[^(o)LXV[h
        public static int Param2ExpDataLoad(ref int[] adr, int level)
        {
            // The record index comes from level, not from the cursor. The cursor is only raised
            // and then reset, so the call returns 2 when the cursor started at 0.
            Common.GetComNet().ComNetContDbAccessLocalFile(ref adr, m_LoadParamData2[5], level);
            m_DataTblNo++;
            if (m_DataTblNo >= 1)
            {
                m_DataTblNo = 0;
                return (2);
            }
            return (0);
        }

        //f[^(oë)LXV[h
        public static int Param2LevelUpDataLoad(ref int[] adr, int level)
        {
            // Same pattern as the experience loader, reading the record at index level from table
            // entry 6.
            Common.GetComNet().ComNetContDbAccessLocalFile(ref adr, m_LoadParamData2[6], level);
            m_DataTblNo++;
            if (m_DataTblNo >= 1)
            {
                m_DataTblNo = 0;
                return (2);
            }
            return (0);
        }

        //f[^(Ng)LXV[h
        public static int Param2ClassUpDataLoad(ref int[] adr, int level)
        {
            Common.GetComNet().ComNetContDbAccessLocalFile(ref adr, m_LoadParamData2[8], level);
            m_DataTblNo++;
            // Unlike the other local loaders, this one keeps returning 0 until at least two calls
            // have run and slot 0 of the record just read is 0. Each call reads the record at
            // index level, not the record under the cursor.
            if ((m_DataTblNo > 1) && (adr[0] == 0))
            {
                m_DataTblNo = 0;
                return (2);
            }
            return (0);
        }

        //
        //	[U[ JoU[h
        //
        public static short OwnerCardNumLoad(bool over)
        {
            //[hς߂
            if ((over == false) && (ComUser.ComUserGetCardNum() > 0))
            {
                // Unless over forces a reload, an existing nonzero card count counts as already
                // loaded and no request is sent.
                return (LOAD_COMP);
            }

            ComNetMain.eAccessStep eROOT = Common.GetComNet().ComNetSetOwnerCardNumDbAccessReq();

            // eAccessStep values of 2 or higher are terminal: eCOMP is success and every other
            // terminal value is failure. Lower values mean the request is still running.
            if (2 <= (int)eROOT)
            {
                if (eROOT == ComNetMain.eAccessStep.eCOMP)
                {
                    return (LOAD_COMP);
                }
                else
                {
                    return (LOAD_FAILED);
                }
            }
            return (LOAD_WAIT);
        }

        //
        //	[U[iJIDڸ
        //
        public static short OwnerCardIdLoad(bool over)
        {
            //[hς߂
            if ((over == false) && (ComUser.ComUserGetCardIdListFlg() == true))
            {
                // The id list flag is set true only on success. It is cleared both on failure and
                // while waiting, so an unfinished load never reads as complete.
                return (LOAD_COMP);
            }

            ComNetMain.eAccessStep eROOT = Common.GetComNet().ComNetSetOwnerCardIdDbAccessReq();

            if (2 <= (int)eROOT)
            {
                if (eROOT == ComNetMain.eAccessStep.eCOMP)
                {
                    ComUser.ComUserSetCardIdListFlg(true);
                    return (LOAD_COMP);
                }
                else
                {
                    ComUser.ComUserSetCardIdListFlg(false);
                    return (LOAD_FAILED);
                }
            }
            ComUser.ComUserSetCardIdListFlg(false);
            return (LOAD_WAIT);
        }

        //
        //	[U[ JoIDڗ̗񕪃[h
        //
        public static short OwnerCardNumAndIdLoad(bool over)
        {
            // Count then ids. When the count step completes, the step becomes 2 and the id step
            // runs in the same call. A cached count and id list can therefore return LOAD_COMP on
            // the first call.
            if (m_LoadCardNumIdStep == 0)
            {
                //[hJn
                m_LoadCardNumIdStep = 1;
            }

            short hStatus;
            if (m_LoadCardNumIdStep == 1)
            {
                //JƸޯ
                hStatus = OwnerCardNumLoad(over);
                if (hStatus == LOAD_COMP)
                {
                    m_LoadCardNumIdStep++;
                }
                else if (LOAD_FAILED == hStatus)
                {
                    // Any failure resets the step to 0, so the next call restarts from the card
                    // count.
                    m_LoadCardNumIdStep = 0;
                    return (LOAD_FAILED);
                }
            }

            if (m_LoadCardNumIdStep == 2)
            {
                //Δޯ
                hStatus = OwnerCardIdLoad(over);
                if (hStatus == LOAD_COMP)
                {
                    m_LoadCardNumIdStep = 0;
                    return (LOAD_COMP);
                }
                else if (LOAD_FAILED == hStatus)
                {
                    m_LoadCardNumIdStep = 0;
                    return (LOAD_FAILED);
                }
            }

            return (LOAD_WAIT);
        }

        //
        //	J[hf[^˰
        //
        public static short Owner2CardDataLoad(ref Owner2Card param, long card_id)
        {
            ComNetMain.eAccessStep eROOT;
            // The single card id and parameter are wrapped in one-element arrays to match the list
            // request.
            long[] c_id = new long[1] { card_id };
            Owner2Card[] c_param = new Owner2Card[1] { param };
            eROOT = Common.GetComNet().ComNetSetOwner2CardListDbAccessReq(ref c_param, c_id);

            if (2 <= (int)eROOT)
            {
                if (eROOT == ComNetMain.eAccessStep.eCOMP)
                {
                    return (LOAD_COMP);
                }
                else
                {
                    return (LOAD_FAILED);
                }
            }
            return (LOAD_WAIT);
        }

        //
        //	JɴςJf[^˰
        //
        public static short ComOwner2CardDataLoad1(short owner_no, bool over)
        {
            // An owner slot outside 0 to OWNER_CARD_MAX-1 returns LOAD_COMP with nothing loaded.
            if (owner_no < 0 || owner_no >= (short)ComUser.OWNER_CARD_MAX)
            {
                return (LOAD_COMP);
            }

            //[hς߂
            if ((over == false) && (ComUser.ComUserGetCardIdFlg(ComUser.ComUserGetComOwner2Card(owner_no).ComOwner2CardGetCardId()) != 1L)
                && (ComUser.ComUserChkActiveDeckCardId(ComUser.ComUserGetComOwner2Card(owner_no).ComOwner2CardGetCardId()) == false)
             )
            {
                // Without over, a card is skipped and reported loaded unless its id flag is 1 or
                // the card is in the active deck.
                return (LOAD_COMP);
            }

            ComNetMain.eAccessStep eROOT;
            long c_id = ComUser.ComUserGetComOwner2Card(owner_no).ComOwner2CardGetCardId();
            Owner2Card c_param = ComUser.ComUserGetComOwner2Card(owner_no).ComOwner2CardGetCardParam();

            long[] c_id1 = new long[1] { c_id };
            Owner2Card[] c_param1 = new Owner2Card[1] { c_param };
            eROOT = Common.GetComNet().ComNetSetOwner2CardListDbAccessReq(ref c_param1, c_id1);

            if (2 <= (int)eROOT)
            {
                if (eROOT == ComNetMain.eAccessStep.eCOMP)
                {
                    // On success the parameters are marked updated, the slot is flagged loaded and
                    // the card id flag is set. On failure only the load flag is cleared.
                    c_param.SetParamUpdate2();
                    ComUser.ComUserGetComOwner2Card(owner_no).ComOwner2CardSetLoadFlg(true);
                    ComUser.ComUserSetCardIdFlg(c_id);
                    return (LOAD_COMP);
                }
                else
                {
                    ComUser.ComUserGetComOwner2Card(owner_no).ComOwner2CardSetLoadFlg(false);
                    return (LOAD_FAILED);
                }
            }
            return (LOAD_WAIT);
        }

        //
        //	JɴςJf[^˰
        //
        public static short ComOwner2CardDataLoadAll()
        {
            ComNetMain.eAccessStep eROOT;
            // Sized to OWNER_CARD_MAX, but only the first num entries are filled. The id array
            // passed with it has exactly num entries.
            Owner2Card[] c_param = new Owner2Card[ComUser.OWNER_CARD_MAX];
            long[] c_id;

            // Counts the leading slots whose card id is not negative and stops at the first
            // negative id. For example, ids 5, 8, -1 give num 2. With no cards there is nothing to
            // request and LOAD_COMP is returned.
            int num = 0;
            for (int i = 0; i < ComUser.OWNER_CARD_MAX; ++i)
            {
                // Jʒu0xLJʒuɲԍý
                if (ComUser.ComUserGetCardIdNo(i) < 0) break;
                num++;
            }
            if (num == 0)
            {
                return (LOAD_COMP);
            }
            c_id = new long[num];
            for (int i = 0; i < num; ++i)
            {
                c_id[i] = ComUser.ComUserGetCardIdNo(i);
                c_param[i] = ComUser.ComUserGetComOwner2Card(i).ComOwner2CardGetCardParam();
            }

            eROOT = Common.GetComNet().ComNetSetOwner2CardListDbAccessReq(ref c_param, c_id);

            if (2 <= (int)eROOT)
            {
                if (eROOT == ComNetMain.eAccessStep.eCOMP)
                {
                    // On success each loaded slot gets its parameters marked updated, its id flag
                    // set, its load flag set and its card id stored. On failure only the load
                    // flags of those slots are cleared.
                    for (int i = 0; i < num; ++i)
                    {
                        c_param[i].SetParamUpdate2();
                        ComUser.ComUserSetCardIdFlg(c_id[i]);
                        ComUser.ComUserGetComOwner2Card(i).ComOwner2CardSetLoadFlg(true);
                        ComUser.ComUserGetComOwner2Card(i).ComOwner2CardSetCardId(c_id[i]);
                    }
                    return (LOAD_COMP);
                }
                else
                {
                    for (int i = 0; i < num; ++i)
                    {
                        ComUser.ComUserGetComOwner2Card(i).ComOwner2CardSetLoadFlg(false);
                    }
                    return (LOAD_FAILED);
                }
            }
            return (LOAD_WAIT);
        }

        //
        //	ްޯ
        //
        public static short DeckDataSave(int deck_no, string deck_name, long leader_card, long[] card_list)
        {
            // Sends the deck name, leader card and card list, and maps the request state to
            // LOAD_COMP, LOAD_FAILED or LOAD_WAIT.
            ComNetMain.eAccessStep eROOT = Common.GetComNet().ComNetSetDeckSaveDbAccessReq(deck_no, deck_name, leader_card, card_list);

            if (2 <= (int)eROOT)
            {
                if (eROOT == ComNetMain.eAccessStep.eCOMP)
                {
                    return (LOAD_COMP);
                }
                else
                {
                    return (LOAD_FAILED);
                }
            }
            return (LOAD_WAIT);
        }
        public static short DeckDataLoad(out int get_deck_no, int deck_no)
        {
            // get_deck_no is written by the request on every call. eERR_TYPE1 is reported
            // separately as LOAD_ERR_TYPE1 so callers can tell it apart from a plain failure.
            ComNetMain.eAccessStep eROOT = Common.GetComNet().ComNetSetDeckLoadDbAccessReq(out get_deck_no, deck_no);

            if (2 <= (int)eROOT)
            {
                if (eROOT == ComNetMain.eAccessStep.eCOMP)
                {
                    return (LOAD_COMP);
                }
                else if (eROOT == ComNetMain.eAccessStep.eERR_TYPE1)
                {
                    return (LOAD_ERR_TYPE1);
                }
                else
                {
                    return (LOAD_FAILED);
                }
            }
            return (LOAD_WAIT);
        }

        //
        //	SfǂݍJoDECٽ
        //
        public static short DeckAndCard2DataLoadAll(bool over)
        {
            short hStatus;
            // Each call advances at most one case. With cards present, calls return WAIT at 0,
            // WAIT through 1 and 2 until each finishes, then COMP at state 3 through default. So
            // at least four calls are needed.
            switch (m_AllDataLoadNo1)
            {
                case 0:
                    {
                        m_AllDataLoadNo2 = 0;
                        m_AllDataLoadNo1++;
                    }
                    break;

                case 1:
                    {
                        hStatus = OwnerCardNumAndIdLoad(over);
                        if (hStatus == LOAD_COMP)
                        {
                            m_AllDataLoadNo1++;
                            // A user with zero cards jumps to -1. The next call reaches default
                            // and returns LOAD_COMP without requesting card data.
                            if (ComUser.ComUserGetCardNum() == 0)
                            {
                                m_AllDataLoadNo1 = -1;
                            }
                        }
                        else if (hStatus == LOAD_FAILED)
                        {
                            m_AllDataLoadNo1 = -2;
                        }
                    }
                    break;

                case 2:
                    {
                        hStatus = ComOwner2CardDataLoadAll();
                        if (hStatus == LOAD_COMP)
                        {
                            m_AllDataLoadNo1++;
                        }
                        else if (LOAD_FAILED == hStatus)
                        {
                            m_AllDataLoadNo1 = -2;
                        }
                    }
                    break;

                // Failure from either sub-load lands here one call later. The state is reset, so
                // the next call starts over.
                case -2:	//ر
                    {
                        m_AllDataLoadNo1 = 0;
                        return (LOAD_FAILED);
                    }

                default:
                    {
                        m_AllDataLoadNo1 = 0;
                        return (LOAD_COMP);
                    }
            }
            return (LOAD_WAIT);
        }

        //
        //	A[i
        //
        public static short ArenaDeckDataSave(int arena_id, long[] card_list)
        {

            ComNetMain.eAccessStep eROOT = ComNetMain.eAccessStep.eNONE;

            // Here eERR_OTHER maps to LOAD_ERR_TYPE1. The arena loads below map eERR_TYPE1
            // instead.
            eROOT = Common.GetComNet().ComNetArenaDeckSaveDbAccessReq(arena_id, card_list);


            if (2 <= (int)eROOT)
            {
                if (eROOT == ComNetMain.eAccessStep.eCOMP)
                {
                    return (LOAD_COMP);
                }
                else if (eROOT == ComNetMain.eAccessStep.eERR_OTHER)
                {
                    return (LOAD_ERR_TYPE1);
                }
                else
                {
                    return (LOAD_FAILED);
                }
            }
            return (LOAD_WAIT);
        }

        public static short ArenaDeckDataLoad(int arena_id)
        {
            ComNetMain.eAccessStep eROOT = ComNetMain.eAccessStep.eNONE;

            // Same state mapping as DeckDataLoad, for the deck of one arena.
            eROOT = Common.GetComNet().ComNetArenaDeckLoadDbAccessReq(arena_id);

            if (2 <= (int)eROOT)
            {
                if (eROOT == ComNetMain.eAccessStep.eCOMP)
                {
                    return (LOAD_COMP);
                }
                else if (eROOT == ComNetMain.eAccessStep.eERR_TYPE1)
                {
                    return (LOAD_ERR_TYPE1);
                }
                else
                {
                    return (LOAD_FAILED);
                }
            }
            return (LOAD_WAIT);
        }

        public static short GetArenaDeckAllData()
        {
            ComNetMain.eAccessStep eROOT = ComNetMain.eAccessStep.eNONE;

            // Requests every arena deck at once, with the same mapping as ArenaDeckDataLoad.
            eROOT = Common.GetComNet().ComNetArenaDeckAllDataLoadDbAccessReq();

            if (2 <= (int)eROOT)
            {
                if (eROOT == ComNetMain.eAccessStep.eCOMP)
                {
                    return (LOAD_COMP);
                }
                else if (eROOT == ComNetMain.eAccessStep.eERR_TYPE1)
                {
                    return (LOAD_ERR_TYPE1);
                }else{
					return (LOAD_FAILED);
				}
			}
			return (LOAD_WAIT);
		}

		public static short TargetUserDeckDataLoad(int user_id)
		{
			ComNetMain.eAccessStep eROOT = ComNetMain.eAccessStep.eCOMP;
			// A new container is created before each request, and TargetDeckData then exposes it.
			m_TargetDeckData = new ComNetTargetDeckData();

			eROOT = Common.GetComNet().ComNetSetTargetDeckLoadDbAccessReq(ref m_TargetDeckData, user_id);

			if (2 <= (int)eROOT) {
				if (eROOT == ComNetMain.eAccessStep.eCOMP)
				{
					return (LOAD_COMP);
				} else {
					return (LOAD_FAILED);
				}
			}
			return (LOAD_WAIT);
		}

        //
        //	f[^(lv)LXV[h
        //
        public static short BattleAreaMapTblLoadAll()
        {
            int[] param_buffer;
            // Runs synchronously in one call rather than across frames. Each pass fills the table
            // that ComGame returns for the current index.
            while (true)
            {

                //NJʒuݒ
                param_buffer = ComGame.GetBattleAreaMapTbl(m_DataTblNo);

                Common.GetComNet().ComNetContDbAccessLocalFile(ref param_buffer, m_LoadBtlAreaMapTblData, m_DataTblNo);
                m_DataTblNo++;
                // Ends after index 52, so a call starting at 0 reads 53 records. A cursor left
                // nonzero by another loader would read fewer. This method only ever returns
                // LOAD_COMP.
                if (m_DataTblNo >= 53)
                {
                    m_DataTblNo = 0;
                    return (LOAD_COMP);
                }

            }
        }

        //
        //	f[^(JXgpbN[h)LXV[h
        //
        public static int CardPackDataLoad(ref bool[] adr, bool local)
        {
            // The record length comes from table entry 7.
            int[] buf = new int[m_LoadParamData2[7].m_ParamNum];
            if (ComLoadGetWwwToData(ref buf, m_WwwCardPackData, m_LoadParamData2[7], m_DataTblNo) == true)
            {
                int i;
                // Slot 1 is a bit mask, low bit first, spread into 30 flags. For example, 5 gives
                // adr[0] true, adr[1] false and adr[2] true.
                int flag = buf[1];
                for (i = 0; i < 30; i++)
                {
                    if ((flag & 1) != 0)
                    {
                        adr[i] = true;
                    }
                    else
                    {
                        adr[i] = false;
                    }
                    flag /= 2;
                }
                m_DataTblNo++;
                // The first record is always accepted. A negative slot 0 after that, or the end of
                // the buffer, finishes the table with 2.
                if ((m_DataTblNo <= 1) || (buf[0] >= 0))
                    return (0);
            }
            if (Common.CheckPhone() == true)
            {
                m_WwwCardPackData.Dispose();
                m_WwwCardPackData = null;
            }
            m_DataTblNo = 0;
            return (2);
        }

        public static int CardPackDataLoad2(ref int[] adr)
        {
            short[] buf = new short[30];

            // Finishes in one call. It copies the 30 values of the record under the cursor if the
            // buffer reaches that far, then resets the cursor and returns 2.
            if (ComLoadGetWwwToData(ref buf, m_WwwCardPackData2, m_LoadParamData2[11], m_DataTblNo) == true)
            {
                for (int i = 0; i < 30; i++)
                {
                    adr[i] = buf[i];

                }
                m_DataTblNo++;
            }
            if (Common.CheckPhone() == true)
            {
                m_WwwCardPackData2.Dispose();
                m_WwwCardPackData2 = null;
            }
            m_DataTblNo = 0;
            return (2);
        }

        //
        //	f[^(oGgJ[h)LXV[h
        //
        /// <summary>
        /// Ń[hȂf[^̐ifbNCȂꍇ閳̂ŗp
        /// </summary>
        public static int EventCardDataLoad(int read_no)
        {
            // The record index comes from read_no, supplied by the caller, not from m_DataTblNo.
            int[] buf = new int[m_LoadParamData2[9].m_ParamNum];

            if (ComLoadGetWwwToData(ref buf, m_WwwEventCardData, m_LoadParamData2[9], read_no) == true)
            {
                if (read_no < 22)
                {
                    for (int k = 0; k < 16; k++)
                    {
                        // Records below 22 go to m_EventCardUpData[read_no], later ones to
                        // m_EventCardUpTbl[read_no-22]. The 16 values alternate between the two
                        // inner rows: buf[0] goes to [0][0], buf[1] to [1][0] and buf[2] to
                        // [0][1].
                        Param2Common.m_EventCardUpData[read_no][k % 2][k / 2] = buf[k];
                    }
                }
                else
                {
                    for (int k = 0; k < 16; k++)
                    {
                        Param2Common.m_EventCardUpTbl[read_no - 22][k % 2][k / 2] = buf[k];
                    }
                }
                // Records below 22 always continue. Beyond them, slot 0 at 0xffff or more ends the
                // table with 2.
                if ((read_no < 22) || (buf[0] < 0xffff))
                    return (0);
            }
            if (Common.CheckPhone() == true)
            {
                m_WwwEventCardData.Dispose();
                m_WwwEventCardData = null;
            }
            return (2);//[hI
        }

        //
        //	f[^(oGg[_[)LXV[h
        //
        /// <summary>
        /// Ń[hȂf[^̐ifbNCȂꍇ閳̂ŗp
        /// </summary>
        public static int EventLeaderDataLoad(ref int[] adr, int read_no)
        {

            int[] buf = new int[m_LoadParamData2[12].m_ParamNum];

            // Copies the first five values into adr and returns 0 only while slot 0 is below 9999.
            // Otherwise, or past the end of the buffer, it returns 2.
            if (ComLoadGetWwwToData(ref buf, m_WwwEventLeaderData, m_LoadParamData2[12], read_no) == true)
            {
                //J[hIȂ
                if (buf[0] < 9999)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        adr[k] = buf[k];
                    }
                    return (0);
                }
            }
            if (Common.CheckPhone() == true)
            {
                m_WwwEventLeaderData.Dispose();
                m_WwwEventLeaderData = null;
            }
            return (2);//[hI
        }

        //
        //	f[^(Jps[^2)LXV[h
        //
        public static int Param2CardData2Load()
        {
            int[] param_buffer = new int[2];

            // Reads record 0 only. The cursor counts whether that read succeeded.
            if (ComLoadGetWwwToData(ref param_buffer, m_WwwCardData2, m_LoadParamData2[10], 0) == true)
                m_DataTblNo++;

            // If the read failed with the cursor at 0, this returns 0 and assigns nothing, so the
            // caller keeps polling.
            if (m_DataTblNo >= 1)
            {
                Param2Common.m_CardParamDataNum = param_buffer[0];
                Param2Common.m_CardSellDataNum = param_buffer[1];
                m_DataTblNo = 0;
                return (2);
            }
            return (0);
        }

        //
        //	 (^) łǂݍ
        //
        public static short TextDataLoadAll()
        {
			//˰(lbݒ)
			Common.GetMessageLoader().Load(MessageResources.eType.MSG_DATA_TEST);
            //ڸވꗗ
            ComNGWord.Load();

            // Both loads run synchronously in this call, so completion is reported at once.
            return (LOAD_COMP);
        }

        //
        //	DWċHEH^høǂݍ
        //
        public static bool ComLoadGetWwwToData(ref short[] adr, WWW www, DbReqTbl list, int level)
        {
            int max, pos;
            // The byte offset is record index times item count times 2. For example, 40 items at
            // level 3 start at byte 240. A start at or past the buffer size returns false without
            // writing.
            pos = (level) * list.m_ParamNum * 2;
            if (pos >= www.size)
                return (false);
            for (max = 0; max < list.m_ParamNum; max++)
            {
                // Little-endian: low byte first. The shifted high byte is cast to short, so values
                // with the top bit set come out negative.
                adr[max] = (short)(www.bytes[pos]);
                adr[max] += (short)(www.bytes[pos + 1] << 8);
                pos += 2;
            }
            return (true);
        }
        public static bool ComLoadGetWwwToData(ref int[] adr, WWW www, DbReqTbl list, int level)
        {
            int max, pos;

            // The table's data type picks the item width: 2 bytes for eSHORT and 4 bytes
            // otherwise. The 2-byte values here are unsigned, from 0 to 65535.
            if (list.m_DataType == DbReqTbl.eType.eSHORT)
            {
                pos = (level) * list.m_ParamNum * 2;
                if (pos >= www.size)
                    return (false);

                for (max = 0; max < list.m_ParamNum; max++)
                {
                    adr[max] = www.bytes[pos];
                    adr[max] += www.bytes[pos + 1] << 8;
                    pos += 2;
                }

            }
            else
            {
                // With 4-byte items, 2 items at level 5 start at byte 40. Bytes are combined
                // little-endian, so a high byte of 0x80 or more gives a negative int.
                pos = (level) * list.m_ParamNum * 4;
                if (pos >= www.size)
                    return (false);

                for (max = 0; max < list.m_ParamNum; max++)
                {
                    adr[max] = www.bytes[pos];
                    adr[max] += www.bytes[pos + 1] << 8;
                    adr[max] += www.bytes[pos + 2] << 16;
                    adr[max] += www.bytes[pos + 3] << 24;
                    pos += 4;

                }
            }
            return (true);
        }

    }
}
