/*
 * Parses a binary message table from a Unity TextAsset into an array of MessageParam entries. Each
 * entry holds a UTF-8 string, its layout header and an optional command list. Load must run first.
 * It resolves the asset through the resource container, copies its bytes, and reads a count and a
 * header-table offset from the first eight bytes. It then decodes one 44-byte header per message
 * and follows that header's offsets to the command records and string bytes. GetMessage and
 * MsgParam read the array built by the last successful Load; before one succeeds that array is
 * null and MessageNum is 0.
 */
using System;
using nsMath;

using UnityEngine;
using System.Text;
using System.IO;

public class AdvMessageLoader
{
	/// <summary>
	/// Holds one decoded message; Load fills every field, and CommandData stays null when the
	/// header's command count is zero or negative.
	/// </summary>
	public class MessageParam{
		MessageHeaderData m_HeaderData;
		public string m_Str;
		MessageCommandData []m_CommandData;

		public MessageParam()
		{
			m_Str			= string.Empty;
			m_CommandData	= null;
			// The header object exists from construction, so Load can write its fields through the
			// read-only HeaderData getter without allocating one.
			m_HeaderData	= new MessageHeaderData();
		}

		public MessageHeaderData HeaderData{
			get{ return m_HeaderData;					}
		}

		public MessageCommandData[] CommandData{
			get{ return m_CommandData;					}
			set{ m_CommandData = value;					}
		}
	}

 	//!< メッセージファイルごとのヘッダサイズ
    private const int MSG_HEADER_SIZE = 44;

 	//!< コマンドデータ構造体のサイズ
    private const int CMD_DATA_SIZE = 12;

	//! メッセージ情報
    private MessageParam[]  m_MsgParam;		

	/// <summary>
	/// Read from bytes 0 to 3 of the file; after a successful Load it equals m_MsgParam.Length.
	/// </summary>
	private int   m_MessageNum;		//!< メッセージ総数

    public AdvMessageLoader()
    {
		m_MsgParam					= null;		
		m_MessageNum				= 0;
	}


    //! @brief 引数に指定したidのメッセージファイルを読み込み、メッセージ情報を作成する
    //! @param[in] hId  読み込むメッセージリソースの種別
    //! @return 読み込みが成功したらtrue
    public bool Load(nsResource.MessageResources.eType hId)
    {
        // Only the upper bound is checked here; a rejected ID returns false and leaves data from
        // any earlier Load in place.
        if(hId >= nsResource.MessageResources.eType.NUM)
        {
            nsCommon.Common.DebugLog("!!!MessageLoader Load invalid ID!!!");
            return false;
        }

		Stream stream;
		int fileSize;
        nsResource.UnityResourceBase uri = nsCommon.Common.GetResources().Container(UnityResources.eType.MESSAGE_ADV_MESSAGE).Data((short)hId);
		uri.Load("Message/");
		TextAsset loaded = (TextAsset)uri.Obj;
		// A missing asset also returns false before any field changes, so earlier results stay
		// readable.
		if(null == loaded)
		{
			nsCommon.Common.DebugLog(uri.FileName + " not found.");
			return false;
		}
		stream = new MemoryStream(loaded.bytes);
		fileSize = (int)stream.Length;
		nsCommon.Common.DebugLog(uri.FileName + " fileSize " + fileSize);
	
		// The asset bytes are copied once into buf, and every offset used below indexes into this
		// buffer.
		byte[] buf = new byte[fileSize];
		BinaryReader br = new BinaryReader(stream);

		br.Read(buf, 0, fileSize);

		br.Close();
		stream.Close();
		stream = null;


		int i = 0,j = 0;

		//------------------------------------------------------
        //ファイルヘッダ + データ部 解析
		//------------------------------------------------------
        //全体の総メッセージ数
        m_MessageNum = BitConverter.ToInt32(buf,0);

        //メッセージ総数分だけ、情報格納用に領域を確保
		m_MsgParam = new MessageParam[m_MessageNum];
		// Entries are created before parsing so each has a header object ready to fill; a count of
		// zero gives an empty array and Load still returns true, while a negative count throws
		// when the array is allocated.
		for( i = 0 ; i < m_MsgParam.Length ; i++ ){
			m_MsgParam[i]	= new MessageParam();
		}
	    // Bytes 4 to 7 give where the header table starts; header i begins at EntryOfs + i*44, so
	    // with EntryOfs 8 the third message's header starts at 96.
	    int EntryOfs = BitConverter.ToInt32(buf,4);
		int EntryByteOfs = 0;
		byte[] subset = null;

		//全体のファイルに含まれているメッセージぶん解析
		for(i = 0; i < m_MessageNum; i++){
			// BitConverter reads in the running machine's byte order, and throws if an offset runs
			// past the end of buf.
			m_MsgParam[i].HeaderData.m_MsgByteSize		= BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 0);			//!< 文字列のバイト数（アライメントの考慮はされていない）
			m_MsgParam[i].HeaderData.m_DataOfs			= BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 4);			//!< 文字列/* ->このメッセージでの先頭アドレスを示す */

			// Command records follow the message's string, at DataOfs plus the string size passed
			// through GetAlign4, so this needs both fields just read.
			EntryByteOfs = m_MsgParam[i].HeaderData.m_DataOfs + nsCommon.Common.GetAlign4( m_MsgParam[i].HeaderData.m_MsgByteSize );
			
			m_MsgParam[i].HeaderData.m_FontTypeId		= BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 8);			//!< フォント種別
			m_MsgParam[i].HeaderData.m_TextHAlignId		= BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 12);			//!< 文字列横位置

			m_MsgParam[i].HeaderData.m_TextVAlignId	    = BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 16);			//!< 文字列縦位置
			m_MsgParam[i].HeaderData.m_TextAnchorId	    = BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 20);						//!< テキストアンカー
			m_MsgParam[i].HeaderData.m_FontDefaultDispSize	= BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 24);			//!< 初期表示サイズ
			m_MsgParam[i].HeaderData.m_FontDefaultColor	= BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 28);			//!< 初期表示カラー
			m_MsgParam[i].HeaderData.m_LineSpace		= BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 32);			//!< 行間
			m_MsgParam[i].HeaderData.m_CommandNum		= BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 36);			//!< コマンド数
			m_MsgParam[i].HeaderData.m_WordNum			= BitConverter.ToInt32(buf, EntryOfs + i*MSG_HEADER_SIZE + 40);			//!< 単語カウント


			//------------------------------------------------------
			// コマンドデータ（実体）
		    //------------------------------------------------------- 
		    //! @brief コマンドを使用する命令をロードする
			if(m_MsgParam[i].HeaderData.m_CommandNum > 0){
				// A command count of zero or less skips this block and CommandData keeps its null.
				m_MsgParam[i].CommandData = new MessageCommandData[ m_MsgParam[i].HeaderData.m_CommandNum ];
				for(j = 0; j < m_MsgParam[i].CommandData.Length; j++){
					m_MsgParam[i].CommandData[j] = new MessageCommandData();
					// Each command is three ints, 12 bytes, from EntryByteOfs; command 2 reads its
					// id, param and byte offset at EntryByteOfs + 24, 28 and 32.
					m_MsgParam[i].CommandData[j].m_Id			= BitConverter.ToInt32(buf, EntryByteOfs + j*CMD_DATA_SIZE + 0);			//!< コマンドID
					m_MsgParam[i].CommandData[j].m_Param		= BitConverter.ToInt32(buf, EntryByteOfs + j*CMD_DATA_SIZE + 4);			//!< コマンドパラメータ
					m_MsgParam[i].CommandData[j].m_ByteOfs		= BitConverter.ToInt32(buf, EntryByteOfs + j*CMD_DATA_SIZE + 8);			//!< バイトオフセット（コマンドを配置する場所）
				}
			}
			//------------------------------------------------------
			// 文字列
		    //------------------------------------------------------	
			
			subset = new byte[ m_MsgParam[i].HeaderData.m_MsgByteSize ];
			
			// Only MsgByteSize bytes are copied and decoded, so bytes between the string's end and
			// the command records are not part of the text.
			Buffer.BlockCopy(buf, m_MsgParam[i].HeaderData.m_DataOfs, subset, 0, m_MsgParam[i].HeaderData.m_MsgByteSize);
	        m_MsgParam[i].m_Str = Encoding.UTF8.GetString(subset);
			
		}

		subset = null;
		buf = null;

        return true;
    }

    //! @brief メッセージの総数を返す。
    //! @return                 メッセージの総数。
    public int MessageNum {
        get{ return m_MessageNum; }
    }

    //! @brief メッセージIDからメッセージを返す
    //! @param[in] hMsgId       メッセージID。
    //! @return                 メッセージ文字列。
    public string GetMessage(nsMsgEnum.MsgEnumData_Adv.eMsgNum hMsgId) {
        // The enum value is used directly as an array index; a value at or past MessageNum throws,
        // as does any call before a successful Load.
        return m_MsgParam[ (int)hMsgId ].m_Str;
    }

    //! @brief メッセージ情報を返す。
    //! @return                 メッセージ情報。
    public MessageParam[] MsgParam {
        // Returns the live array, so changes made by callers are seen by GetMessage.
        get{ return m_MsgParam; }
    }
}
