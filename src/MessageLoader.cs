/*
 * Parses one binary message file into an array of per-message records holding layout header
 * values, display commands and UTF-8 text. Load reads everything from ComLoad.m_WwwMessageData.
 * The file starts with a message count at byte 0 and the offset of a header table at byte 4,
 * followed by one 44-byte header per message that points at that message's text and command block.
 * Load must run before GetMessage or MsgParam are used, because both read the array it builds, and
 * a second Load replaces that array. Both GetMessage overloads index by the numeric value of a
 * message enum.
 */
using System.IO;
using System;
using UnityEngine;
using System.Text;
using nsResource;
using nsCommon;
using nsMsgEnum;


/// <summary>
/// One 12-byte display command in the file: three 32-bit ints read in this field order.
/// </summary>
public struct MessageCommandData
{
    public int m_Id;
    public int m_Param;
    public int m_ByteOfs;

    private void Initialize()
    {
        m_Id = -1;
        m_Param = 0;
        m_ByteOfs = 0;
    }
}

public class MessageLoader
{
    /// <summary>
    /// Parsed form of one message: header values, the decoded string and its commands. CommandData
    /// stays null when the header lists no commands.
    /// </summary>
    public class MessageParam
    {
        MessageHeaderData m_HeaderData;
        public string m_Str;
        MessageCommandData[] m_CommandData;
  
        public MessageParam()
        {
            m_Str = string.Empty;
            m_CommandData = null;
            m_HeaderData = new MessageHeaderData();
        }

        public MessageHeaderData HeaderData
        {
            get { return m_HeaderData; }
        }

        public MessageCommandData[] CommandData
        {
            get { return (m_CommandData); }
            set { m_CommandData = value; }
        }
    }


    /// <summary>
    /// Eleven 32-bit ints per header, from the text size at +0 to the word count at +40.
    /// </summary>
    private const int MSG_HEADER_SIZE = 44;		//!< メッセージヘッダサイズ
    /// <summary>
    /// Three 32-bit ints per command: id, parameter and byte offset.
    /// </summary>
    private const int CMD_DATA_SIZE = 12;		//!< メッセージ命令データサイズ

    private MessageParam[] m_MsgParam = null;	//!< メッセージパラメータ
    private int m_MessageNum;					//!< メッセージ数

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MessageLoader()
    {
        m_MsgParam = null;
        m_MessageNum = 0;
    }

    /// <summary>
    /// デストラクタ
    /// </summary>
    ~MessageLoader()
    {
		m_MsgParam = null;
    }

    /// <summary>
    /// メッセージデータ読
    /// </summary>
    /// <param name="hId">メッセージ種別</param>
    /// <returns>読込結果 false:失敗 true:成功</returns>
    public bool Load(MessageResources.eType hId)
    {
        // Only the upper bound is checked here; an id at or above COM_MSG_MAX returns false before
        // any data is read.
        if (hId >= MessageResources.eType.COM_MSG_MAX)
        {
            Common.DebugLog("!!!MessageLoader Load invalid ID!!!");
            return false;
        }

		Stream rStream = new MemoryStream(ComLoad.m_WwwMessageData.bytes);
		int iSize = (int)rStream.Length;
		Common.DebugLog(ComLoad.m_WwwMessageData.url+" fileSize "+iSize);
		byte[] byteData = new byte[iSize];
		BinaryReader bin = new BinaryReader(rStream);
		bin.Read(byteData, 0, iSize);
		bin.Close();
		rStream.Close();
		rStream = null;
		

		//メッセージ数を取得
		m_MessageNum = BitConverter.ToInt32(byteData, 0);

        int i, j;
        int result;
		int dataOfs;	


		//パラメータを初期化
		m_MsgParam = new MessageParam[m_MessageNum];

		for (i = 0; i < m_MsgParam.Length; i++)
		{
			m_MsgParam[i] = new MessageParam();
		}
       
        // Byte 4 holds the offset of the header table, and header i starts at that offset plus i *
        // 44. With the table at 8, header 2 starts at 96, and its data offset is read at 100.
        result = BitConverter.ToInt32(byteData, 4);

        dataOfs = 0;
		byte[] conertByteData = null;

		//メッセージデータを取得

        for (i = 0; i < m_MessageNum; i++)
        {
			// BitConverter reads in the platform's byte order, so the file's ints must be stored
			// in that order.
			m_MsgParam[i].HeaderData.m_MsgByteSize	  = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 0 );
			m_MsgParam[i].HeaderData.m_DataOfs		  = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 4);
			// The commands sit after the text, at the text offset plus Common.GetAlign4 of the
			// text size.
			dataOfs = m_MsgParam[i].HeaderData.m_DataOfs + Common.GetAlign4(m_MsgParam[i].HeaderData.m_MsgByteSize);
			m_MsgParam[i].HeaderData.m_FontTypeId	  = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 8 );
			m_MsgParam[i].HeaderData.m_TextHAlignId	  = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 12);
			m_MsgParam[i].HeaderData.m_TextVAlignId	  = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 16);
			m_MsgParam[i].HeaderData.m_TextAnchorId	  = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 20);
			m_MsgParam[i].HeaderData.m_FontDefaultDispSize = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 24);
			m_MsgParam[i].HeaderData.m_FontDefaultColor	  = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 28);
			m_MsgParam[i].HeaderData.m_LineSpace		  = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 32);
			m_MsgParam[i].HeaderData.m_CommandNum		  = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 36);
			m_MsgParam[i].HeaderData.m_WordNum            = BitConverter.ToInt32(byteData, result + (i * MSG_HEADER_SIZE) + 40);
				

			if (m_MsgParam[i].HeaderData.m_CommandNum > 0)
			{
				// Command j is read at dataOfs + j * 12; a count of zero or less leaves
				// CommandData null.
				m_MsgParam[i].CommandData = new MessageCommandData[m_MsgParam[i].HeaderData.m_CommandNum]; 
				
				for (j = 0; j < m_MsgParam[i].CommandData.Length; j++)
				{
					m_MsgParam[i].CommandData[j] = new MessageCommandData();
					m_MsgParam[i].CommandData[j].m_Id	   = BitConverter.ToInt32(byteData, dataOfs + (j * CMD_DATA_SIZE) + 0 );		
					m_MsgParam[i].CommandData[j].m_Param   = BitConverter.ToInt32(byteData, dataOfs + (j * CMD_DATA_SIZE) + 4 );	
					m_MsgParam[i].CommandData[j].m_ByteOfs = BitConverter.ToInt32(byteData, dataOfs + (j * CMD_DATA_SIZE) + 8 );			
				}
			}

			// Shift_JIS文字がやたらと１８０度回転していたので一旦バッファに格納し、UTF-8でエンコードするようにしました。
			conertByteData = new byte[ m_MsgParam[i].HeaderData.m_MsgByteSize ];
			
			System.Buffer.BlockCopy( byteData,
									 m_MsgParam[i].HeaderData.m_DataOfs,
									 conertByteData,
									 0,
									 m_MsgParam[i].HeaderData.m_MsgByteSize );
			// Exactly MsgByteSize bytes from DataOfs are decoded, so the string holds a terminator
			// only if the file stored one within that size.
			m_MsgParam[i].m_Str = System.Text.Encoding.UTF8.GetString( conertByteData);
        }

		conertByteData = null;
		byteData = null;
		
        return true;
    } 

    /// <summary>
    /// メッセージ数を取得する
    /// </summary>
    public int MessageNum
    {
        get { return m_MessageNum; }
    }

    /// <summary>
    /// メッセージを取得する
    /// </summary>
    public string GetMessage(nsMsgEnum.MsgEnumData.eMsgNum hMsgId)
    {
        // The index is the enum's integer value. A value past MessageNum - 1 throws
        // IndexOutOfRangeException, and a call before Load throws NullReferenceException.
        return m_MsgParam[(int)hMsgId].m_Str;
    }
	/// <summary>
    /// メッセージを取得する
    /// </summary>
    public string GetMessage(nsMsgEnum.MsgEnumData_Quest.eMsgNum hMsgId)
    {
        return m_MsgParam[(int)hMsgId].m_Str;
    }

    public MessageParam[] MsgParam
    {
        get { return (m_MsgParam); }
    }
}
