//=====================================================================
// Header files
//
// file "GuiMessage.cs"
//
//=====================================================================
using UnityEngine;
using System.Collections.Generic;
				
//=====================================================================
// class GuiMessage
//=====================================================================
public class GuiMessage 
{
    //=====================================================
    // MemberValue Initialize
	//=====================================================
    private readonly int NEWLINE_BYTESIZE = System.Text.Encoding.UTF8.GetByteCount("\n");
	
	
    //=====================================================
    // MemberValue const
    //=====================================================
    private const int DEFAULT_FONT_SIZE = 19;
	private const int COMMAND_NEST_MAX = 8;


    //=====================================================
    // MemberValue
    //=====================================================
    private int                             m_MsgId;
	/// <summary>
	/// Count of lines produced by splitting the message on '\n'. Split always yields at least one
	/// entry, so an empty message still counts as one line.
	/// </summary>
	private int                             m_LineSplitWordsLen;
	/// <summary>
	/// Base size that FontScale divides by. It stays fixed while SetFontSize changes m_FontSize, so
	/// the ratio between the two gives the current scale.
	/// </summary>
	private int                             m_FontDefaultDispSize;
	/// <summary>
	/// Packed 0xRRGGBB integer: red in bits 16 to 23, green in bits 8 to 15, blue in bits 0 to 7,
	/// as unpacked when the text color is set.
	/// </summary>
	private int                             m_FontDefaultColor;
	/// <summary>
	/// Extra pixels between lines, added once per line step in the layout methods and in
	/// getTotalHeight.
	/// </summary>
	private int                             m_LineSpace;
	/// <summary>
	/// Number of leading m_WordList entries that layout and DrawGuiMsg walk. For plain text it
	/// equals the line count; for loaded messages it comes from the message header.
	/// </summary>
	private int                             m_WordNum;
	/// <summary>
	/// Size reported by the shared FontObject. It is the reference size for measured widths and the
	/// label rectangle height.
	/// </summary>
	private float                           m_OriginFontSize;
	/// <summary>
	/// Width of the widest line, used as the span that Center and Right alignment offsets are
	/// measured against.
	/// </summary>
	private float                           m_LargestMsgWidth;
	private float                           m_TotalWidth;
	private float                           m_TotalHeight;
	
	
	/// <summary>
	/// Set by SetFontSize and cleared by ResetParam. While set, DrawGuiMsg scales each label
	/// through GUI.matrix.
	/// </summary>
	private bool                            m_bChangeFontSize;
	
	private int                             m_FontSize;
	/// <summary>
	/// One entry per line of the current message.
	/// </summary>
	private string[]                        m_LineSplitWords; // 1行分の文字配列

	private string                          m_Message;	
	/// <summary>
	/// UTF-8 byte offset where each line ends, with its newline excluded. Command byte offsets are
	/// compared with these offsets to assign each command to a line.
	/// </summary>
	private List<int>                       m_LineEndByteOfs;
	/// <summary>
	/// Current drawn width of each line. Alignment offsets and the largest width are computed from
	/// it.
	/// </summary>
	private List<float>                     m_LineMsgWidthList;
	/// <summary>
	/// Copy of the line widths taken right after building, so SetFontSize always rescales from the
	/// same base and repeated calls do not compound.
	/// </summary>
	private List<float>                     m_BaseLineMsgWidthList;
	/// <summary>
	/// Tallest font size seen on each line. Command layout uses it to push a line down when a word
	/// on it is taller than m_FontSize.
	/// </summary>
	private List<float>                     m_LargestLineMsgHeightList;
	/// <summary>
	/// Stack of open color commands. The entry at depth n-1 colors the text written while n colors
	/// are open.
	/// </summary>
	private List<MessageCommandData>        m_ColorCmdNestList;
	/// <summary>
	/// Records the nesting depth at each point, so a non-color command can tell whether the last
	/// open entry was a color and should be popped.
	/// </summary>
	private List<MessageCommandData>        m_CmdNestLogList; // コマンドのネスト状況リンク
	private Vector2                         m_BasePos;
	private TextAlignment                   m_TextHAlignId;
	private TextAnchor                      m_TextAnchorId;
	private GUIStyle                        m_GuiStyle;
	private GUIContent                      m_GuiContent;
	/// <summary>
	/// One rectangle reused for every GUI.Label call. Its height is fixed once in the constructor;
	/// x, y and width are rewritten per word.
	/// </summary>
	private Rect                            m_MsgRect;
	
	/// <summary>
	/// Loaded definition of the message for m_MsgId. It is kept between calls and fetched again
	/// only when the ID changes.
	/// </summary>
	private MessageLoader.MessageParam      m_RefMsgParam;
	/// <summary>
	/// Pool of word entries that only grows. Entries are reused across SetMessage calls, so it can
	/// hold more entries than the current m_WordNum.
	/// </summary>
	private List<GuiWordInfo>               m_WordList;


	
	//=====================================================================
    //=====================================================================
	// Function Mpethod Of Class GuiMessage
	//=====================================================================
    //=====================================================================
	
    //=====================================================================
	// Constructor GuiMessage()
	//=====================================================================
	public GuiMessage() {
	    // -1 marks plain-text mode: SetMsgPos and SetFontSize then use per-line layout and never
	    // read m_RefMsgParam.
	    m_MsgId = -1; // none
		m_Message = string.Empty;
		m_RefMsgParam = null;
		m_TextHAlignId = TextAlignment.Left;
		m_TextAnchorId = TextAnchor.UpperLeft;
		m_FontDefaultDispSize = DEFAULT_FONT_SIZE;
		m_bChangeFontSize = false;
		m_FontSize = m_FontDefaultDispSize;
		m_FontDefaultColor = 0;
		m_LineSpace = 0;
		m_WordNum = 0;
		m_BasePos.x = 0;
		m_BasePos.y = 0;
		m_LargestMsgWidth = -1;
		m_TotalWidth = 0;
		m_TotalHeight = 0;
		m_ColorCmdNestList = null;
		m_CmdNestLogList = null;
		// Creates the lists, including m_WordList, whose presence is what IsReleased reads as "not
		// released".
		InitializeList();
		m_GuiStyle = new GUIStyle();
		m_GuiContent = new GUIContent();
		m_MsgRect = new Rect();
		if (!sm_FontObj)
		{
			// Requires a scene object named CommonObject that carries a FontObject component;
			// otherwise the chained call fails on the null result of GameObject.Find.
			sm_FontObj
			    = (FontObject)GameObject.Find("CommonObject")
			                            .GetComponent("FontObject");
			nsCommon.Common.DebugLog("setup FontObject");
		}

		// Every instance measures and draws with the same shared font. AddGuiWordList reapplies it
		// to each word entry.
		m_GuiStyle.font = sm_FontObj.m_Font00;
		m_OriginFontSize = sm_FontObj.m_FontSize00;

		// Fixed padding added to the label height, e.g. an origin size of 24 gives a 27-pixel
		// rectangle.
		int _fontMergin = 3;
		m_MsgRect.height = m_OriginFontSize + _fontMergin;
	}
	
	/// <summary>
	/// Resolved by the first instance constructed and reused by every later instance; the constructor
	/// looks it up again only if the cached component was destroyed or is missing.
	/// </summary>
	public static FontObject sm_FontObj = null;

    //=====================================================================
	// : 初期化
	//=====================================================================
	private void ResetParam() {
		// Clears per-message state before either SetMessage overload fills it in again. Lists and
		// pooled words are kept for reuse.
		m_Message = string.Empty;
		m_BasePos.x = 0;
		m_BasePos.y = 0;
		m_TextHAlignId = TextAlignment.Left;
		m_TextAnchorId = TextAnchor.UpperLeft;
		m_LineSplitWordsLen = 0;
		m_bChangeFontSize = false;
		// Both SetMessage overloads overwrite this size after calling ResetParam.
		m_FontDefaultDispSize = 20;
		m_FontSize = m_FontDefaultDispSize;
		m_FontDefaultColor = 0;
		m_LineSpace = 0;
		m_WordNum = 0;
		m_TotalWidth = 0;
		m_TotalHeight = 0;
		// Pooled entries keep their text but lose their command markers, so SetReplaceWordColor
		// cannot match leftovers from an earlier message.
		if (null != m_WordList) {
			for (int i = 0; i < m_WordList.Count; i++) {
				m_WordList[i].CmdId = -1;
				m_WordList[i].CmdParam = 0;
			}
		}
	}
	
    //=====================================================================
	// : リストの初期化
	//=====================================================================
	private void InitializeList() {
	    // Every list starts empty. The Add helpers grow them one index at a time.
	    m_LineEndByteOfs = new List<int>();
	    m_LineMsgWidthList = new List<float>();
	    m_LargestLineMsgHeightList = new List<float>();
	    m_ColorCmdNestList = new List<MessageCommandData>();
	    m_CmdNestLogList = new List<MessageCommandData>();
	    m_WordList = new List<GuiWordInfo>();
	}
	
    //=====================================================================
	// : リストの開放
	//=====================================================================
	private void ReleaseList() {
	    // Empties and drops each list. m_WordList is nulled last, and from then on the instance
	    // counts as released.
	    if (null != m_LineEndByteOfs) {
		    m_LineEndByteOfs.Clear();
		    m_LineEndByteOfs.TrimExcess();
		    m_LineEndByteOfs.Capacity = 0;
		    m_LineEndByteOfs = null;
		}
		if (null != m_LineMsgWidthList) {
		    m_LineMsgWidthList.Clear();
		    m_LineMsgWidthList.TrimExcess();
		    m_LineMsgWidthList.Capacity = 0;
		    m_LineMsgWidthList = null;
		}
		if (null != m_LargestLineMsgHeightList) {
		    m_LargestLineMsgHeightList.Clear();
		    m_LargestLineMsgHeightList.TrimExcess();
		    m_LargestLineMsgHeightList.Capacity = 0;
		    m_LargestLineMsgHeightList = null;
		}
		if (null != m_ColorCmdNestList) {
		    m_ColorCmdNestList.TrimExcess();
		    m_ColorCmdNestList.Clear();
		    m_ColorCmdNestList.Capacity = 0;
		    m_ColorCmdNestList = null;
		}
		if (null != m_CmdNestLogList) {
		    m_CmdNestLogList.TrimExcess();
		    m_CmdNestLogList.Clear();
		    m_CmdNestLogList.Capacity = 0;
		    m_CmdNestLogList = null;
		}
		if (null != m_WordList) {
			// Each pooled word releases its own resources before the list is dropped.
			foreach (GuiWordInfo _wordInfo in m_WordList) {
				_wordInfo.Release();
			}
		    m_WordList.Clear();
		    m_WordList.TrimExcess();
		    m_WordList.Capacity = 0;
		    m_WordList = null;
		}
	}
	
    //=====================================================================
	// : 解放されているかチェック
	//=====================================================================
	private bool IsReleased() {
	    // m_WordList alone decides the released state: InitializeList creates it and ReleaseList
	    // nulls it.
	    if (null != m_WordList) {
		    return false;
		}
		return true;
	}
	
    //=====================================================================
	// : 解放処理
	//=====================================================================
	public void Release() {
		// A second Release only logs a warning, so repeated calls are harmless.
		if (IsReleased()) {
		    nsCommon.Common.DebugLogWarning("guimsg already released.");
			return;
		}
	    m_GuiStyle = null;
	    m_GuiContent = null;
		ReleaseList();		
	}
	
    //=====================================================================
	// : GUI表示用メッセージを設定
	//     hMsg  : GUIで表示するメッセージ
	//     hPosX : Ｘ位置座標
	//     hPosY : Ｙ位置座標
	//=====================================================================
	public void SetMessage(string hMsg, int hPosX, int hPosY) {
		// Every public mutator returns early on a released instance. This overload only logs a
		// warning in that case.
		if (IsReleased()) {
		    nsCommon.Common.DebugLogWarning(
			    "!!GuiMessage " + hMsg + " isalready Released.!!");
			return;
		}
		ResetParam();
		// Forces plain-text layout even if m_RefMsgParam still holds an earlier loaded message.
		m_MsgId = -1;
		m_BasePos.x = hPosX;
		m_BasePos.y = hPosY;
		
		m_Message = hMsg;
		
		// Plain-text messages are always centered horizontally and anchored at their middle, so
		// the position given is the text's center point.
		m_TextHAlignId = TextAlignment.Center;
		m_TextAnchorId = TextAnchor.MiddleCenter;
		m_FontDefaultDispSize = DEFAULT_FONT_SIZE;
		m_FontSize = m_FontDefaultDispSize;
		m_FontDefaultColor = 0;
	    m_LargestMsgWidth = 0;
		m_LineSplitWords = m_Message.Split('\n');
		m_LineSplitWordsLen = m_LineSplitWords.Length;
		m_WordNum = m_LineSplitWordsLen;
		
		// Marks stale widths as unset. Entries beyond the new line count stay in the list with -1.
		for (int i = 0; i < m_LineMsgWidthList.Count; i++) {
		    m_LineMsgWidthList[i] = -1;
		}
		
		
		// 文字色の初期化
		m_GuiStyle.normal.textColor = new Color(
			((m_FontDefaultColor >> 16) & 0xff) / 255.0f,
			((m_FontDefaultColor >> 8) & 0xff) / 255.0f,
			((m_FontDefaultColor >> 0) & 0xff) / 255.0f
		);
		
		// Measures each line and fills m_LargestMsgWidth, which the totals and the alignment rely
		// on.
		UpdateNoCommandWordList();
		// The total width is the widest line. The height counts the font size per line only;
		// line spacing is added where the height is used.
		m_TotalWidth = m_LargestMsgWidth;
		m_TotalHeight = m_FontSize * m_LineSplitWordsLen;
		
		// The fields already hold Center and MiddleCenter, so these calls change nothing. The
		// SetMsgPos call below is what positions the words.
		SetMsgAlign(m_TextHAlignId);
		SetMsgAnchor(m_TextAnchorId);
		SetMsgPos(hPosX, hPosY);
	}
	
    //=====================================================================
	// : 1単語分の情報確保
	//=====================================================================
	private void AddGuiWordList(int hIndex) {
	    // Grows by one entry only when hIndex equals Count, so callers must fill indices in order
	    // from 0. A reused entry gets the current shared font again.
	    if (m_WordList.Count <= hIndex) {
		    m_WordList.Add(new GuiWordInfo(sm_FontObj.m_Font00));
		}
		m_WordList[hIndex].StyleFont = sm_FontObj.m_Font00;
	}

    //=====================================================================
	// : 改行までのバイトサイズを確保
	//=====================================================================
	private void AddLineEndByteOfs(int hIndex, int hByteOfs) {
		// Appends when the index is new, then overwrites. An index more than one past the end
		// would throw.
		if (m_LineEndByteOfs.Count <= hIndex) {
			m_LineEndByteOfs.Add(hByteOfs);
		}
		m_LineEndByteOfs[hIndex] = hByteOfs;
	}
	
    //=====================================================================
	// : 文字色確保用
	//=====================================================================
	private void AddColorCommandNestList(
		int hIndex, MessageCommandData hCmdData
	) {
		// Same append-then-overwrite pattern, keyed by color nesting depth.
		if (m_ColorCmdNestList.Count <= hIndex) {
		    m_ColorCmdNestList.Add(hCmdData);
		}
		m_ColorCmdNestList[hIndex] = hCmdData;
	}

    //=====================================================================
	// : ネスト確保
	//=====================================================================
	private void AddCommandLogNestList(
		int hIndex, MessageCommandData hCmdData
	) {
		// Same pattern, keyed by the depth in the nesting log.
		if (m_CmdNestLogList.Count <= hIndex) {
			m_CmdNestLogList.Add(hCmdData);
		}
		m_CmdNestLogList[hIndex] = hCmdData;
	}
	
    //=====================================================================
	// : 各行の文字列サイズを確保
	//=====================================================================
	private void AddLineMsgWidthList(int hIndex, float hMsgWid) {
		// Same pattern, keyed by line index.
		if (m_LineMsgWidthList.Count <= hIndex) {
		    m_LineMsgWidthList.Add(hMsgWid);
		}
		m_LineMsgWidthList[hIndex] = hMsgWid;
	}
	
    //=====================================================================
	// : 最大の高さを確保
	//=====================================================================
	private void AddLargestLineMsgHeightList(int hIndex, float hHei) {
		// Same pattern, keyed by line index. The first word on a line seeds its height with the
		// current font size.
		if (m_LargestLineMsgHeightList.Count <= hIndex) {
		    m_LargestLineMsgHeightList.Add(hHei);
		}
		m_LargestLineMsgHeightList[hIndex] = hHei;
	}


    //=====================================================================
	// : リストの更新（コマンドが無い場合）
	//=====================================================================
	private void UpdateNoCommandWordList() {
	    float tmpStrWid;
	    int i = 0;
		// Runs once per line; m_WordNum equals the line count here.
		for (i = 0; i < m_WordNum; i++) {
			m_GuiContent.text = m_LineSplitWords[i];
			// Scales the measured width by m_FontSize / m_OriginFontSize. m_OriginFontSize is a
			// float, so the division is not truncated.
			tmpStrWid = m_GuiStyle.CalcSize(m_GuiContent).x * (m_FontSize / m_OriginFontSize);
			AddGuiWordList(i);
			GuiWordInfo tmpWord = m_WordList[i];
			// -1 means "not a replaced word", so SetReplaceWordColor skips this entry.
			tmpWord.CmdId = -1;
			tmpWord.SetText(m_LineSplitWords[i]);
			tmpWord.StrWidth = tmpStrWid;
			tmpWord.SetColor(m_FontDefaultColor);
			AddLineMsgWidthList(i, tmpStrWid);
			if (tmpStrWid > m_LargestMsgWidth) {
			    m_LargestMsgWidth = tmpStrWid;
			}
		}
		// Snapshot for SetFontSize. It copies every list entry, including leftover -1 entries from
		// a longer earlier message.
		m_BaseLineMsgWidthList = new List<float>();
		foreach (float _size in m_LineMsgWidthList) {
			m_BaseLineMsgWidthList.Add(_size);
		}
	}
	
    //=====================================================================
	// : リストの更新（コマンドがある場合）
	//=====================================================================
	private void UpdateCommandWordList(params object[] hArgs) {
	    // Splits each line into words at command byte offsets. Text before a command becomes a
	    // word colored by the open color stack. Replace commands insert argument text, color
	    // commands push a color, and other commands pop one when the last open level was a color.
	    // m_Message is rebuilt as the displayed text.
	    int _lineid = 0;
		// Deliberately not reset per line: commands are consumed in order across the whole
		// message, so CommandData must be sorted by ascending m_ByteOfs.
		int _commandNestCnt = 0;
		int _colorCmdNestCnt = 0;
		int _commandLogNestCnt = 0;
		int _wordId = 0;
		int _start = 0;
		int _byteStart = 0;
		
		float _lineWid = 0;
		float _wordWid = 0;
		
		bool _bUpdateLine;

		string _strToDraw = string.Empty;
		// Command offsets and line ends are UTF-8 byte positions, so substrings are cut from these
		// bytes rather than from the string's characters.
		byte[] _srcStr = System.Text.Encoding.UTF8.GetBytes(m_Message);

		m_Message = string.Empty;

		GuiWordInfo _word = null;
		string _argText = string.Empty;
		
		// 改行文字等でソートされた個数分だけ回る
		// 改行が無ければ１ループ
		for (_lineid = 0; _lineid < m_LineSplitWordsLen; _lineid++) {
		    // Color nesting restarts on each line, so an open color never carries over to the next
		    // line.
		    _lineWid = 0;
		    _bUpdateLine = false;
		    _colorCmdNestCnt = 0;
		    _commandLogNestCnt = 0;
		    
		    for (; _commandNestCnt < m_RefMsgParam.HeaderData.m_CommandNum; _commandNestCnt++) {
		        // A command whose offset equals the line end still belongs to this line; only
		        // offsets past the end stop the scan.
		        if (m_LineEndByteOfs[_lineid]
		            < m_RefMsgParam.CommandData[_commandNestCnt].m_ByteOfs) {
		            break;
		        }
			    _byteStart = m_RefMsgParam.CommandData[_commandNestCnt].m_ByteOfs;
		        _wordWid = 0;
		        // Emits the text between the previous position and this command. For example,
		        // _start 0 and a command at byte 2 give the first two bytes as one word.
		        if (_byteStart > _start) {
		            _strToDraw = System.Text.Encoding.UTF8.GetString(
		                _srcStr, _start, _byteStart - _start
		            );
			        AddGuiWordList(_wordId);
			        _word = m_WordList[_wordId];
			        UpdateCommandWord(
			            _strToDraw, _word, _colorCmdNestCnt, out _wordWid, _lineid
		            );
			        _lineWid += _wordWid;
			        _wordId++;
			        m_Message += _strToDraw;
		        }
		        
		        // The ids 2 and 0 are the values eCmdType gives CMD_COLOR and CMD_REPLACE.
		        if (2 != (int)m_RefMsgParam.CommandData[_commandNestCnt].m_Id) {
		            // Not Color
	                if (0 == (int)m_RefMsgParam.CommandData[_commandNestCnt].m_Id) {
			            // Falls back to "none" when m_Param is not a valid index into hArgs and to
			            // "NULL" for a null argument. For example, m_Param 1 with hArgs {5} shows
			            // "none".
			            _argText = "none";
			            if (hArgs.Length > m_RefMsgParam.CommandData[_commandNestCnt].m_Param) {
				            if (null == hArgs[m_RefMsgParam.CommandData[_commandNestCnt].m_Param]) {
				                _argText = "NULL";
				            } else {
				                _argText = hArgs[
				                    m_RefMsgParam.CommandData[
				                        _commandNestCnt
				                    ].m_Param
				                ].ToString();
				            }
			            }
			            AddGuiWordList(_wordId);
			            _word = m_WordList[_wordId];
			            // The command id and argument index stay on the word, which is how
			            // SetReplaceWordColor later finds words substituted from a given argument.
			            _word.CmdId = m_RefMsgParam.CommandData[_commandNestCnt].m_Id;
			            _word.CmdParam = m_RefMsgParam.CommandData[_commandNestCnt].m_Param;
			            UpdateCommandWord(
			                _argText,
			                _word,
			                _colorCmdNestCnt,
			                out _wordWid,
			                _lineid
			            );
			            m_Message += _argText;
	                    _lineWid += _wordWid;
		   	            _wordId++;
	                    // End
	                } else {
		                // Any other command closes a level: if the last logged level was a color,
		                // one color is popped, and later text reverts to the enclosing color.
		                if (_commandLogNestCnt > 0) {
		                    if (2
		                        == (int)m_CmdNestLogList[_commandLogNestCnt - 1].m_Id
		                    ) {
						        _colorCmdNestCnt--;
					        }
		                }
			            _commandLogNestCnt = _colorCmdNestCnt;
	                }
		        } else {
		            // Color
			        AddColorCommandNestList(
			            _colorCmdNestCnt, m_RefMsgParam.CommandData[_commandNestCnt]
			        );
			        // Logs the pushed color at the current log depth; the log depth then follows
			        // the color depth.
			        AddCommandLogNestList(_commandLogNestCnt, m_ColorCmdNestList[_colorCmdNestCnt]);
			        _colorCmdNestCnt++;
			        _commandLogNestCnt = _colorCmdNestCnt;
		        }
		        // _start moves to the command's own offset, so command markers occupy no bytes in
		        // m_Str and the following text begins exactly there.
		        _bUpdateLine = true;
		        _start = _byteStart;
		    }
		    // 制御コマンド処理後
		    if (_bUpdateLine) {
		        // Text after the last command becomes one more word, always in the default color
		        // regardless of any color still open.
		        if (_byteStart < m_LineEndByteOfs[_lineid]) {
		            _strToDraw = System.Text.Encoding.UTF8.GetString(
		                _srcStr, _start, m_LineEndByteOfs[_lineid] - _start
		            );
			        AddGuiWordList(_wordId);
			        _word = m_WordList[_wordId];
			        UpdateNoCommandWord(_strToDraw, _word, out _wordWid,  _lineid);
			        _word.SetColor(m_FontDefaultColor);
			        _lineWid += _wordWid;
			        _wordId++;
			        m_Message = m_Message + _strToDraw + "\n";
		        }
		    } else {
				// A line with no commands becomes a single word in the default color.
				_strToDraw = System.Text.Encoding.UTF8.GetString(
					_srcStr, _start, m_LineEndByteOfs[_lineid] - _start
				);
			    AddGuiWordList(_wordId);
				_word = m_WordList[_wordId];
				UpdateNoCommandWord(_strToDraw, _word, out _wordWid,  _lineid);
				_word.SetColor(m_FontDefaultColor);
				_lineWid += _wordWid;
				_wordId++;
				m_Message = m_Message + _strToDraw + "\n";
		    }
		    // Skips the newline bytes so _start points at the first byte of the next line.
		    _start = m_LineEndByteOfs[_lineid] + NEWLINE_BYTESIZE;
		    // The line width is the sum of its word widths, in the order they were produced.
		    AddLineMsgWidthList(_lineid, _lineWid);
		    if (m_LineMsgWidthList[_lineid] > m_LargestMsgWidth) {
		        m_LargestMsgWidth = m_LineMsgWidthList[_lineid];
		    }
		}
		// Base widths for SetFontSize, copied as in the plain-text builder.
		m_BaseLineMsgWidthList = new List<float>();
		foreach (float _size in m_LineMsgWidthList) {
			m_BaseLineMsgWidthList.Add(_size);
		}
		_srcStr = null;
	}


    //=====================================================================
	// : GUI表示用メッセージを設定
	//     hMsgId : 表示したいメッセージＩＤ
	//     hPosX  : Ｘ位置座標
	//     hPosY  : Ｙ位置座標
	//     ...    : 可変長引数
	//              hArgs_N...N個分のコマンドパラメータ配列
	//=====================================================================
	public void SetMessage(
	    nsMsgEnum.MsgEnumData_Quest.eMsgNum hMsgId, int hPosX, int hPosY,
		params object[] hArgs) {
	    // Converts through int, so the value passed is used unchanged as the ID in the shared
	    // enum.
	    SetMessage(
	        (nsMsgEnum.MsgEnumData.eMsgNum)(int)hMsgId, hPosX, hPosY, hArgs
	    );
	}
	//=====================================================================
	public void SetMessage(
		nsMsgEnum.MsgEnumData.eMsgNum hMsgId, int hPosX, int hPosY,
		params object[] hArgs) {
		if (IsReleased()) {
		    nsCommon.Common.DebugLogWarning(
			    "!!GuiMessage MsgId" + hMsgId + " is already Released.!!");
			return;
		}
		int i = 0;
		// パラメータ等の初期化
		ResetParam();
		// ＩＤを再取得
		int _oldMsgId = m_MsgId;
		// The previous ID is kept so the message definition is fetched only when the ID actually
		// changes.
		m_MsgId = (int)hMsgId;
		
		m_BasePos.x = hPosX;
		m_BasePos.y = hPosY;
		
		// Indexes the loader's MsgParam table directly by ID.
		if ((null == m_RefMsgParam) || (m_MsgId != _oldMsgId)) {
			m_RefMsgParam = nsCommon.Common.GetMessageLoader()
			                            .MsgParam[m_MsgId];
		}
		

		// Raw text from the definition. For command messages it is replaced by the rebuilt display
		// text.
		m_Message = m_RefMsgParam.m_Str;
		
		// 改行で配列に分ける
		m_LineSplitWords = m_Message.Split('\n');
		m_LineSplitWordsLen = m_LineSplitWords.Length;
		
		m_TextHAlignId
		    = (TextAlignment)m_RefMsgParam.HeaderData.m_TextHAlignId;
		m_TextAnchorId
		    = (TextAnchor)m_RefMsgParam.HeaderData.m_TextAnchorId;
		// The base size equals the origin size, so FontScale is 1 until SetFontSize is called.
		m_FontDefaultDispSize
		    = (int)m_OriginFontSize;
		m_FontSize
		    = m_FontDefaultDispSize;
		m_FontDefaultColor
		    = m_RefMsgParam.HeaderData.m_FontDefaultColor;
		m_LineSpace
		    = m_RefMsgParam.HeaderData.m_LineSpace;
		// Taken from the header rather than counted. Layout and drawing read m_WordList[0] up to
		// m_WordNum - 1, so it must not exceed the number of words the builder produces.
		m_WordNum
		    = m_RefMsgParam.HeaderData.m_WordNum;
		    
		// 文字色の初期化
		m_GuiStyle.normal.textColor = new Color(
			((m_FontDefaultColor >> 16) & 0xff) / 255.0f,
			((m_FontDefaultColor >> 8) & 0xff) / 255.0f,
			((m_FontDefaultColor >> 0) & 0xff) / 255.0f
		);
		    
		m_LargestMsgWidth = 0;
		
		// Stale widths and heights are reset to -1; the builders then overwrite each line they
		// reach.
		for (i = 0; i < m_LineMsgWidthList.Count; i++) {
		    m_LineMsgWidthList[i] = -1;
		}
		
		for (i = 0; i < m_LargestLineMsgHeightList.Count; i++) {
		    m_LargestLineMsgHeightList[i] = -1;
		}
		    
		// Running byte offset of each line start. Lines "ab" and "cde" with a one-byte newline end
		// at offsets 2 and 6.
		int _lineEndByteOfs = 0;
		for (i = 0; i < m_LineSplitWordsLen; i++) {
			AddLineEndByteOfs(
				i,
				(System.Text.Encoding.UTF8.GetByteCount(
					m_LineSplitWords[i]
				)) + _lineEndByteOfs
			);
			_lineEndByteOfs
			    += System.Text.Encoding.UTF8.GetByteCount(
					m_LineSplitWords[i]
				) + NEWLINE_BYTESIZE;
		}

		// A message with no commands is laid out one word per line, exactly like a plain-text
		// message.
		if (0 == m_RefMsgParam.HeaderData.m_CommandNum) {
			UpdateNoCommandWordList();
		} else {
			UpdateCommandWordList(hArgs);
		    
		}
		
		// Unlike the string overload, alignment and anchor come from the header and are applied
		// only through this SetMsgPos call.
		m_TotalWidth = m_LargestMsgWidth;
		m_TotalHeight = m_FontSize * m_LineSplitWordsLen;
		SetMsgPos(m_BasePos.x, m_BasePos.y);
	}
	
    //=====================================================================
	// : 単語情報作成
	//=====================================================================
	private void UpdateNoCommandWord(
	    string hStr, GuiWordInfo hWord, out float hRefWid, int hLine) {
		// Measures with the current FontScale and records the word's line. The per-line height
		// entry starts at m_FontSize and only ever grows.
		m_GuiContent.text = hStr;
		hWord.SetText(hStr);
		hRefWid = m_GuiStyle.CalcSize(m_GuiContent).x * FontScale;
		hWord.StrWidth = hRefWid;
		hWord.Line = hLine;
		AddLargestLineMsgHeightList(hLine, m_FontSize);
		if (m_LargestLineMsgHeightList[hLine] < m_FontSize) {
		    m_LargestLineMsgHeightList[hLine] = m_FontSize;
		}
	}

    //=====================================================================
	// : 単語情報作成
	//=====================================================================
	private void UpdateCommandWord(
	    string hStr, GuiWordInfo hWord, int hColorCmdNest, out float hRefWid, int hLine) {
		m_GuiContent.text = hStr;
		hWord.SetText(hStr);
		// With n colors open, the word uses entry n-1, whose m_Param holds the packed color; with
		// none open it uses the message default.
		if (hColorCmdNest > 0) {
		    hWord.SetColor(m_ColorCmdNestList[hColorCmdNest - 1].m_Param);
		} else {
		    hWord.SetColor(m_FontDefaultColor);
		}
		hRefWid = m_GuiStyle.CalcSize(m_GuiContent).x * FontScale;
		hWord.StrWidth = hRefWid;
		hWord.Line = hLine;
		AddLargestLineMsgHeightList(hLine, m_FontSize);
		if (m_LargestLineMsgHeightList[hLine] < m_FontSize) {
		    m_LargestLineMsgHeightList[hLine] = m_FontSize;
		}
	}

    //=====================================================================
	// : 単語情報の更新
	//=====================================================================
	private void UpdateNoCommandMsgPos() {
	    float _startPosX = 0;
	    float _alignMove = 0;
		float tmpPosX = 0;
		float tmpPosY = 0;
		int i = 0;
		// Word i is line i, so each word starts its own row.
		for (i = 0; i < m_WordNum; i++) {
			GuiWordInfo _word = m_WordList[i];
			_alignMove = 0;
			if (m_TextHAlignId == TextAlignment.Center) {
			    // Example: a widest line of 200 and a line of 120 give a shift of 40 for Center
			    // and 80 for Right.
			    _alignMove = (m_LargestMsgWidth - m_LineMsgWidthList[i])/2;
			} else if (m_TextHAlignId == TextAlignment.Right) {
			    _alignMove = m_LargestMsgWidth - m_LineMsgWidthList[i];
			}
			
			Vector2 _anchorMove;
			_anchorMove.x = 0;
			_anchorMove.y = 0;
			
			// TextAnchor lists Upper, Middle, Lower rows with Left, Center, Right columns, so
			// value % 3 picks the column and value / 3 picks the row.
			if (((int)m_TextAnchorId % 3) == 0) {
			    _anchorMove.x = 0;
			} else if (((int)m_TextAnchorId % 3) == 1) {
			    _anchorMove.x = -m_TotalWidth/2;
			} else {
			    _anchorMove.x = -m_TotalWidth;
			}
			if (((int)m_TextAnchorId / 3) == 0) {
			    _anchorMove.y = 0;
			} else if (((int)m_TextAnchorId / 3) == 1) {
			    // Line spacing is added here between lines only, since the total height counts
			    // the font size per line.
			    _anchorMove.y = -(m_TotalHeight + m_LineSpace*(m_LineSplitWordsLen -1)) / 2;
			} else {
			    _anchorMove.y = -(m_TotalHeight + m_LineSpace*(m_LineSplitWordsLen -1));
			}
			
			_startPosX = m_BasePos.x + _alignMove + _anchorMove.x;
			tmpPosX = _startPosX;
			// Each line steps down by the font size plus the line spacing.
			tmpPosY = m_BasePos.y + (i * (m_FontSize + m_LineSpace)) + _anchorMove.y;
			
			_word.SetPos(tmpPosX, tmpPosY);
		}
	}
	
    //=====================================================================
	// : 単語情報の更新
	//=====================================================================
	private void UpdateCommandMsgPos() {
	    // Places words left to right within their line. _preMove accumulates the widths of earlier
	    // words on the same line.
	    int _nextline = 0;
		int lined = 0;
		int i = 0;
		float tmpPosX = 0;
		float tmpPosY = 0;
		
		float _preMove = 0;
		float _nowMove = 0;
		float _alignMove = 0;
		float _lineMove = 0;
		float _nowMergin = 0;
		
		for (i = 0; i < m_WordNum; i++) {
		    Vector2 _anchorMove;
			GuiWordInfo _word = m_WordList[i];
			// 行が以前のものと違えば初期化
			if (_nextline != _word.Line) {
				// A new line restarts the horizontal run at the line's left edge.
				_preMove = 0;
				// 次に表示させたい行の最大値に基づいて、
				// 上揃い用の計算を開始
				_nowMergin
				    = m_LargestLineMsgHeightList[lined] - m_FontSize;
				// A line whose tallest word exceeds m_FontSize is pushed down by the difference; a
				// negative difference counts as 0.
				_lineMove = ((_nowMergin > 0)?_nowMergin:0);
				lined++;
			}
			
			_nowMove = 0;
			_alignMove = 0;
			if (m_TextHAlignId == TextAlignment.Center) {
			    _alignMove = (m_LargestMsgWidth - m_LineMsgWidthList[lined])/2;
			} else if (m_TextHAlignId == TextAlignment.Right) {
			    _alignMove = m_LargestMsgWidth - m_LineMsgWidthList[lined];
			}
			
			_anchorMove.x = 0;
			_anchorMove.y = 0;
			if (((int)m_TextAnchorId % 3) == 0) {
			    _anchorMove.x = 0;
			} else if (((int)m_TextAnchorId % 3) == 1) {
			    _anchorMove.x = -m_TotalWidth/2;
			} else {
			    _anchorMove.x = -m_TotalWidth;
			}
			if (((int)m_TextAnchorId / 3) == 0) {
			    _anchorMove.y = 0;
			} else if (((int)m_TextAnchorId / 3) == 1) {
			    _anchorMove.y = -(m_TotalHeight + m_LineSpace*(m_LineSplitWordsLen -1)) / 2;
			} else {
			    _anchorMove.y = -(m_TotalHeight + m_LineSpace*(m_LineSplitWordsLen -1));
			}
			// x = base position + widths of earlier words on this line + alignment shift + anchor
			// shift.
			tmpPosX = m_BasePos.x + _preMove + _alignMove + _anchorMove.x;
			tmpPosY = m_BasePos.y + (_word.Line * (m_FontSize + m_LineSpace))
			    + _lineMove + _nowMove + _anchorMove.y;
			
			_word.SetPos(tmpPosX, tmpPosY);
			_nextline = _word.Line;
			// Uses StrWidth as the advance, so SetWordWidth changes the spacing here.
			_preMove += _word.StrWidth;
		}
	}

    //=====================================================================
	// : 位置座標を変更
	//=====================================================================
	public void SetMsgPos(float hPosX, float hPosY) {
		// Every reposition ends here; align, anchor and line-space changes all route through this
		// method.
		if (IsReleased()) {
			return;
		}
		m_BasePos.x = hPosX;
		m_BasePos.y = hPosY;
		// When the ID is -1 the check stops before reading m_RefMsgParam, so plain-text messages
		// need no loaded definition.
		if ((-1 == m_MsgId) || (0 == m_RefMsgParam.HeaderData.m_CommandNum)) {
			UpdateNoCommandMsgPos();
		} else {
			UpdateCommandMsgPos();
		}
	}

    //=====================================================================
	// 表示サイズ
	//=====================================================================
	public int TotalMsgHei {
	    // Truncated to int, and excludes line spacing; getTotalHeight includes it.
	    get {return (int)m_TotalHeight;}
	}
	
	public int TotalMsgWidth {
		get {return (int)m_TotalWidth;}
	}
    //=====================================================================
	// : フォントサイズを設定
	//     _fontsize:サイズ
	//=====================================================================
	public void SetFontSize(int _fontsize) {
	    // Example: base size 19 and a new size of 38 give FontScale 2, so a base width of 100
	    // becomes 200.
	    m_bChangeFontSize = true;
	    m_FontSize
	        = _fontsize;
	    
		float _linewid = 0;
		m_LargestMsgWidth = 0;
		for (int k = 0; k < m_LineMsgWidthList.Count; k++) {
			// Rescales from the base widths; the largest width is recomputed from them.
			_linewid = m_BaseLineMsgWidthList[k] * FontScale;
		    AddLineMsgWidthList(k, _linewid);
			if (_linewid > m_LargestMsgWidth) {
			    m_LargestMsgWidth = _linewid;
			}
		    
		}
		// Every line height is overwritten with the new size, discarding earlier per-line maxima.
		for (int l = 0; l < m_LargestLineMsgHeightList.Count; l++) {
		    AddLargestLineMsgHeightList(l, m_FontSize);
		}
		m_TotalWidth = m_LargestMsgWidth;
		m_TotalHeight = m_FontSize * m_LineSplitWordsLen;
		// Repositions at once with the same layout choice as SetMsgPos.
		if ((-1 == m_MsgId) || (0 == m_RefMsgParam.HeaderData.m_CommandNum)) {
			UpdateNoCommandMsgPos();
		} else {
			UpdateCommandMsgPos();
		}
	}

	public int FontSize {
	    get {return(m_FontSize);}
	}
	public bool FontChangeSizeFlg {
	    get {return(m_bChangeFontSize);}
	}
	public float FontScale {
	    // Float division. For example, 38 / 19 gives 2; at the base size it gives 1.
	    get {return(m_FontSize / (float)m_FontDefaultDispSize);}
	}

    //=====================================================================
	// : 文字列を取得
	//=====================================================================
	public string GetMessage() {
		// For loaded messages this is the rebuilt text with arguments substituted and a newline
		// after each line; for the string overload it is the text as given.
		return(m_Message);
	}
	
    //=====================================================================
	// : 文字列の色を設定
	//     hR : [ 0 ～ 255 ]
	//     hG : [ 0 ～ 255 ]
	//     hB : [ 0 ～ 255 ]
	//=====================================================================
	public void SetMsgColor(int hR, int hG, int hB) {
		// Colors every pooled word, including entries beyond m_WordNum. Each word keeps this color
		// until something calls its SetColor again.
		if (IsReleased()) {
			return;
		}
		Color _col
		    = new Color(hR/(float)255, hG/(float)255, hB/(float)255);

		foreach (GuiWordInfo _wordInfo in m_WordList) {
		    _wordInfo.GuiStyle.normal.textColor = _col;
		}
	}

    //=====================================================================
	// : 文字列の色を設定（置き換え用）
	//     Index : [ 0 ～ 内部設定数 ]
	//     hR    : [ 0 ～ 255 ]
	//     hG    : [ 0 ～ 255 ]
	//     hB    : [ 0 ～ 255 ]
	//=====================================================================
	public void SetReplaceWordColor(int hIndex, int hR, int hG, int hB) {
		// Recolors only words that carry a command id of 0 and the given argument index, i.e. text
		// inserted from hArgs[hIndex].
		if (IsReleased()) {
			return;
		}
		Color _col
		    = new Color(hR/(float)255, hG/(float)255, hB/(float)255);
		for (int i = 0; i < m_WordList.Count; i++) {
			if (0 != m_WordList[i].CmdId) {
				continue;
			}
			if (m_WordList[i].CmdParam != hIndex) {
				continue;
			}
			m_WordList[i].GuiStyle.normal.textColor = _col;
		}
	}
	
    //=====================================================================
	// : 文字を描画するアライン設定
	//     right:右寄せ
	//     left:左寄せ
	//     center:中央寄せ
	//=====================================================================
	public void SetMsgAlign(TextAlignment hAlign) {
		if (IsReleased()) {
			return;
		}
		// Repositions only on an actual change.
		if (m_TextHAlignId != hAlign) {
		    m_TextHAlignId = hAlign;
		    SetMsgPos(m_BasePos.x, m_BasePos.y);
		}
	}
	
    //=====================================================================
	// : 文字アンカー設定
	//=====================================================================
	public void SetMsgAnchor(TextAnchor hAnchor) {
		if (IsReleased()) {
			return;
		}
		// Repositions only on an actual change.
		if (m_TextAnchorId != hAnchor) {
		    m_TextAnchorId = hAnchor;
		    SetMsgPos(m_BasePos.x, m_BasePos.y);
		}
	}
	


    //=====================================================================
	// : ワードラップの使用有無設定
	//     hFlag : No Use [ true / false ]
	//=====================================================================
	public void SetWordWrap(bool hFlag) {
		if (IsReleased()) {
			return;
		}
		// Affects only the style used for measuring; words are drawn with their own styles.
		m_GuiStyle.wordWrap = hFlag;
	}
	
    //=====================================================================
	// : 行間隔を設定
	//     hLineSpace : [ 0 ～ 不具合のない画素数 ] （0 未満は足切り）
	//=====================================================================
	public void SetLineSpace(int hLineSpace) {
		if (IsReleased()) {
			return;
		}
		// Negative spacing is clamped to 0 before the layout is redone.
		if (hLineSpace < 0) {
		    hLineSpace = 0;
		}
	    m_LineSpace = hLineSpace;
	    SetMsgPos(m_BasePos.x, m_BasePos.y);
	}
	
    //=====================================================================
	// : GUI描画する文字列幅を設定（主に「.」とか「,」の表示に使用）
	//     hWidth : [ 10 以上 ]
	//=====================================================================
	public void SetWordWidth(int hWidth) {
		if (IsReleased()) {
			return;
		}
		// Overwrites the width of every pooled word without repositioning. The new value takes
		// effect as the label width, and as the horizontal advance at the next command layout.
		foreach(GuiWordInfo _wordInfo in m_WordList) {
		    _wordInfo.StrWidth = hWidth;
		}
	}
	
    //=====================================================================
	// : GUI描画する必要のある情報か確認
	//     hWord : [ GuiWordInfo ]
	//=====================================================================
    private bool IsValidDrawWord(GuiWordInfo hWord) {
        // Null, empty and lone-newline words are skipped when drawing.
        if (null == hWord.Str) {
        	return false;
        }
        if (hWord.Str.Length < 1) {
            return false;
        }
        if (hWord.Str == "\n") {
            return false;
        }
        return true;
    }

    //=====================================================================
	// : GUI描画（使用可能な場合のみ）
	//=====================================================================
	public void DrawGuiMsg() {
	    // Must run inside OnGUI, since GUI.Label and GUI.matrix only take effect there.
	    if (IsReleased()) {
		    return;
		}
	    int i = 0;
		GuiWordInfo _wordInfo;
		// Saved so each scaled label can put the matrix back afterwards.
		Matrix4x4 _matrixBackup
		    = GUI.matrix;
		for (i = 0; i < m_WordNum; i++) {
		    _wordInfo = m_WordList[i];
		    if (IsValidDrawWord(m_WordList[i]) == false) {
		        continue;
		    }
		    
			if (m_bChangeFontSize) {
			    
			    // Positions already include the font scale, so they are divided by it here because
			    // the GUI matrix scales them again. For example, at twice the base size the rate
			    // is 0.5, and the matrix scale is doubled.
			    float _originFontSize
			        = (float)m_FontDefaultDispSize;
			    float _drawRate
			        = (_originFontSize / (float)FontSize);
				m_MsgRect.x
				    = _wordInfo.GetPos().x * _drawRate;
				m_MsgRect.y
				    = _wordInfo.GetPos().y * _drawRate;
				// The matrix keeps the shared resolution offset and scale, and multiplies the
				// scale by FontScale.
				Vector3 _posOffset = new Vector3(
					nsCommon.Common.m_GUIResolPosOffset.x,
					nsCommon.Common.m_GUIResolPosOffset.y,
					0.0f
				);
				GUI.matrix = Matrix4x4.TRS(
					_posOffset,
					Quaternion.identity,
					nsCommon.Common.m_GUIResolScaleOffset * FontScale
				);
				m_MsgRect.width  = _wordInfo.StrWidth;
			} else {
				m_MsgRect.x
				    = _wordInfo.GetPos().x;
				m_MsgRect.y
				    = _wordInfo.GetPos().y;
				m_MsgRect.width  = _wordInfo.StrWidth;
			}

			// Draws with the word's own style, so per-word colors apply.
			GUI.Label(m_MsgRect, _wordInfo.Str, _wordInfo.GuiStyle);
			if (m_bChangeFontSize) {
			    // Restored after every word, so later GUI drawing elsewhere is not scaled.
			    GUI.matrix = _matrixBackup; // matrix reset
			}
		}
	}
    //=====================================================================
	// getter / setter
	//=====================================================================
    public int LineNum {
    	get {
    	    return (m_LineSplitWordsLen);
    	}
    }
    
    
	/// <summary>
	/// Numbered 0 to 3 in this order; the literal command ids 0 and 2 used in UpdateCommandWordList
	/// are the values of CMD_REPLACE and CMD_COLOR.
	/// </summary>
	private enum eCmdType
	{
		CMD_REPLACE,
		CMD_SIZE,
		CMD_COLOR,
		CMD_END,
	};
	
	
	
	
	public float getLineMsgWidthList() {
		// Width of the last line. Before any SetMessage the line count is 0, so the index is -1
		// and the call throws.
		return m_LineMsgWidthList[m_LineSplitWordsLen - 1];
	}
	
	
	public float getTotalHeight(){
		// Example: three lines at size 19 with spacing 4 give 57 + 8 = 65.
		return ((m_LineSpace * (m_LineSplitWordsLen - 1)) + m_TotalHeight);
	}
	
	
//=====================================================================
} // class GuiMessage
//=====================================================================
