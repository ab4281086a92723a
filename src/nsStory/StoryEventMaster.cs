/*
 * Loads the story event master table from a bundled binary resource and keeps it as an array of
 * records looked up by id. The status starts at End; MasterDataLoad switches it to Load, and the
 * next Update reads and parses the resource, then moves to Wait, which isReady reports as loaded.
 * If the resource cannot be loaded, the status stays Load and the read is retried on every Update.
 */
using System.IO;
using UnityEngine;
using nsMsgEnum;

/// <summary>
/// マスターデータを保持するクラス
/// </summary>
namespace nsStory
{
    public class StoryEventMaster
    {
        public StoryEventMaster()
        {
        }

        //初期化
        public void initialize()
        {
        }

        // ロード開始
        public void MasterDataLoad()
        {
            m_Status = eState.Load;
        }

        /// <summary>
        /// 毎フレーム更新
        /// </summary>
        public void Update()
        {
            //状態別の更新処理

            switch (m_Status)
            {
                //ロード
                case eState.Load:
                    // ロードしたTextAssetからバイナリを取り出す
                    TextAsset masterData = Resources.Load("Story/EventTbl") as TextAsset;
                    // The status remains Load, so the next Update tries the resource again.
                    if (masterData == null)
                    {
                        break;
                    }
                    nsCommon.Common.DebugLog("eventlist size : " + masterData.bytes.Length);

                    MemoryStream ms = new MemoryStream(masterData.bytes);
                    BinaryReader br = new BinaryReader(ms);

                    // マスターデータリストを作る
                    CreateMasterDataList(br);

                    // 更新を終了
                    m_Status = eState.Wait;

                    break;

                //待機
                case eState.Wait:
                    break;

                //終了
                case eState.End:
                    break;
            }
        }

        // マスターデータリストを作る(デフォルトマスター対応)
        private bool CreateMasterDataList(BinaryReader _br)
        {
            // The layout, read in little-endian order by BinaryReader, is: a uint32 count, then
            // per record a uint32 id, a uint32 byte length, that many UTF-8 bytes of title, a
            // uint32 event count, and per event a uint32 type and a uint32 id.
            uint listNum = _br.ReadUInt32();
            nsCommon.Common.DebugLog("list num : " + listNum);

            m_MasterDataList = new scEventMasterData[listNum];

            // データ取得
            for (uint i = 0; i < listNum; i++)
            {
                scEventMasterData setData = new scEventMasterData();
                m_MasterDataList[i] = setData;

                setData.m_id = _br.ReadUInt32();
                uint strLen = _br.ReadUInt32();
                byte[] titleByte = _br.ReadBytes((int)strLen);
                string titleString = System.Text.Encoding.UTF8.GetString(titleByte);

                // The title text must exactly match an eMsgNum member name. Otherwise Enum.Parse
                // throws ArgumentException, and the exception leaves Update.
                setData.m_titleId = (MsgEnumData.eMsgNum)System.Enum.Parse(typeof(MsgEnumData.eMsgNum), titleString);
                nsCommon.Common.DebugLog(titleString);

                uint dataNum = _br.ReadUInt32();

                setData.m_event = new scEventData[dataNum];
                for (uint j = 0; j < dataNum; j++)
                {
                    scEventData setData2 = new scEventData();
                    setData.m_event[j] = setData2;

                    setData2.m_type = _br.ReadUInt32();
                    setData2.m_id = _br.ReadUInt32();
                }
            }

            // Returns true once parsing completes; a truncated stream throws EndOfStreamException
            // from a read instead.
            return true;
        }

        // イベントデータのIDからもらう
        public scEventMasterData GetEventDataFromId(uint _id)
        {
            // The scan is linear and returns the first record with that id. Called before a load
            // finishes, m_MasterDataList is null and foreach throws NullReferenceException.
            foreach (var data in m_MasterDataList)
            {
                if (data.m_id == _id)
                {
                    return data;
                }
            }

            return null;
        }

        // データ読み込みが完了したか
        public bool isReady
        {
            get { return m_Status == eState.Wait; }
        }

        // 状態
        enum eState
        {
            Load,
            Wait,
            End,
        }

        // メンバ変数 --------------------
        scEventMasterData[] m_MasterDataList;

        /// <summary>
        /// Starting at End keeps isReady false until a load has been requested and completed.
        /// </summary>
        eState m_Status = eState.End;
    }

}
