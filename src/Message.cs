/*
 * Lays out a possibly multi-line text message as a list of WordInfo segments, each measured with a
 * GUIStyle and placed on screen. SetMessage either takes a raw string, which gives one segment per
 * line and id -1, or looks up a loaded message by id. A loaded message's header supplies
 * alignment, anchor, size, color, line spacing and segment count, and its command list, keyed by
 * UTF-8 byte offsets, splits lines into segments for argument replacement and for nested size and
 * color changes. After building, widths and per-line heights feed UpdateNoCommandMsgPos or
 * UpdateCommandMsgPos, which compute each segment's position from the base point, anchor and
 * alignment. Later setters reuse the stored lists and lay out again, and after Release the setters
 * and the hit test return early.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using nsCommon;


//! メッセージ表示用クラス
public class Message {
	/// <summary>
	/// Size used until a message header or SetDispSize supplies one; ResetParam restores it before
	/// every rebuild.
	/// </summary>
	private const int DEFAULT_FONT_SIZE = 20;  // 指定がないときのフォントサイズ
	private const int COMMAND_NEST_MAX = 8;  // コマンドのネストは8まで許可する

	/// <summary>
	/// Values compared against each command's m_Id in UpdateCommandWordList; any id other than the
	/// first three is handled as the end of the innermost open size or color command.
	/// </summary>
	private enum eCmdType : int {
		CMD_REPLACE = 0,
		CMD_SIZE = 1,
		CMD_COLOR = 2,
		CMD_END = 3,
	}

	/// <summary>
	/// -1 marks a message set from a raw string, which makes SetMsgPos use the one-segment-per-line
	/// layout; otherwise it is the index into the loader's MsgParam.
	/// </summary>
	private int m_MsgId;  // メッセージのID
	/// <summary>
	/// Whole text with lines joined by '\n'; command byte offsets index its UTF-8 form.
	/// </summary>
	private string m_Message; // メッセージを表示する形
	private TextAlignment m_TextHAlignId;  // メッセージの横方向配置メソッドのID
	private TextVAlignment m_TextVAlignId;  // メッセージの縦方向配置メソッドのID

	/// <summary>
	/// Read through its integer value: value % 3 picks the column and value / 3 picks the row,
	/// following Unity's TextAnchor order from UpperLeft = 0 to LowerRight = 8.
	/// </summary>
	private TextAnchor m_TextAnchorId;  // 基準となる位置のID
	private int m_FontDefaultDispSize;  // フォントのサイズ
	/// <summary>
	/// Packed 0xRRGGBB value as built by SetMsgColor(r, g, b); it is also the color for text after
	/// the last command on a line and when no color command is open.
	/// </summary>
	private int m_FontDefaultColor;  // フォントの色
	/// <summary>
	/// Extra gap between lines on top of the default size; it also enters the anchor offset and
	/// getTotalHeight.
	/// </summary>
	private int m_LineSpace;  // 改行時の余白
	/// <summary>
	/// Number of WordInfo entries in use for the current message: the line count for a raw string,
	/// the header's segment count for a loaded message; layout, hit testing and the display flags
	/// stop at this index.
	/// </summary>
	private int m_WordNum; // 単語数
	/// <summary>
	/// Byte length of the line separator, used to step from one line's end offset to the next
	/// line's start.
	/// </summary>
	private readonly int NEWLINE_BYTESIZE = Encoding.UTF8.GetByteCount("\n");
	private string[] m_LineSplitWords;  // 改行文字で区切られた文字列
	private int m_LineSplitWordsLen;  // 改行文字で区切られた文字列数
	/// <summary>
	/// Font size at which CalcSize measures; widths are scaled by display size divided by this
	/// value.
	/// </summary>
	private float m_OriginFontSize;  // オリジナルのフォントサイズ

	private bool m_IsDraw;  // 描画フラグ
	private Vector2 m_BasePos;  // 基準位置
	/// <summary>
	/// Widest line so far; alignment offsets are measured against it.
	/// </summary>
	private float m_LargestMsgWidth;  // メッセージの最大幅
	
	/// <summary>
	/// Block size used for anchoring: width is the widest line, height is the default size times
	/// the line count.
	/// </summary>
	private float m_TotalWidth;  // 表示の総横幅
	private float m_TotalHeight;  // 表示の総高さ

	private GUIStyle m_GuiStyle;  // GUIStyle
	private GUIContent m_GuiContent;  // GUIContent
	/// <summary>
	/// Cached loader entry for m_MsgId; fetched again only when the id changes.
	/// </summary>
	private MessageLoader.MessageParam m_RefMsgParam;

	/// <summary>
	/// Exclusive end offset of each line in the UTF-8 bytes of m_Message; for "ab\nあ" the entries
	/// are 2 and 6, since the newline takes byte 2 and あ takes three bytes.
	/// </summary>
	private List<int> m_LineEndByteOfs;  // それぞれの行末のバイナリ内でのオフセットバイト数
	/// <summary>
	/// Width of each line, the sum of its segments' widths; ResetParam sets entries to -1 and the
	/// list keeps its length across messages.
	/// </summary>
	private List<float> m_LineMsgWidthList;  // それぞれの文字列横幅
	/// <summary>
	/// Tallest display size on each line, used to shift lines and segments vertically in the
	/// command layout.
	/// </summary>
	private List<float> m_LargestLineMsgHeightList;  // それぞれの文字列高さ
	/// <summary>
	/// Stacks of the currently open color and size commands within a line; the top entry's m_Param
	/// is the active color or size.
	/// </summary>
	private List<MessageCommandData> m_ColorCmdNestList;  // 色コマンドのネストバッファ
	private List<MessageCommandData> m_SizeCmdNestList;  // サイズコマンドのネストバッファ
	/// <summary>
	/// Order in which size and color commands were opened, indexed by total depth, so an end
	/// command knows which of the two stacks to pop.
	/// </summary>
	private List<MessageCommandData> m_CmdNestLogList;  // コマンドのネストバッファ
	/// <summary>
	/// Segments are reused across messages: entries are only appended and never removed before
	/// Release, so the list can be longer than m_WordNum.
	/// </summary>
	private List<WordInfo> m_WordList;  // 表示用文字クラスの配列

	//! コンストラクタ
	public Message() {
		// 初期化
		m_MsgId = -1;
		m_RefMsgParam = null;
		m_Message = String.Empty;  // 空にしておく
		m_TextHAlignId = 0;  // 左寄せにしておく
		m_FontDefaultDispSize = DEFAULT_FONT_SIZE;  // デフォルトサイズを設定しておく
		m_FontDefaultColor = 0; // 黒にしておく
		m_LineSpace = 0;  // 0にしておく
		m_WordNum = 0;  // 0にしておく
		m_LineSplitWordsLen = 0; // 0にしておく

		m_IsDraw = true;  // 描画
		m_BasePos.x = 0.0f;
		m_BasePos.y = 0.0f;
		// -1 so the first measured width, even zero, becomes the maximum.
		m_LargestMsgWidth = -1.0f;
		InitializeList();  // リストを初期化

		m_TotalWidth = 0.0f;
		m_TotalHeight = 0.0f;

		// The font is assigned by each SetMessage, together with m_OriginFontSize, before any
		// measuring.
		m_GuiStyle = new GUIStyle();
		m_GuiContent = new GUIContent();
	}

	/// <summary>
	/// Resolved once during type initialization, so the scene must already contain a GameObject
	/// named CommonObject with a FontObject component; every SetMessage reads its font and base
	/// size.
	/// </summary>
	private static FontObject sm_FontObj = (FontObject) GameObject.Find("CommonObject").GetComponent("FontObject");

	//! デストラクタ
	~Message() {
	}

	/// <summary>
	/// Called only by the constructor; ReleaseList later nulls every list, and a null m_WordList is
	/// what IsReleased tests.
	/// </summary>
	private void InitializeList() {
		// リストを初期化する
		m_LineEndByteOfs = new List<int>();
		m_LineMsgWidthList = new List<float>();
		m_LargestLineMsgHeightList = new List<float>();
		m_ColorCmdNestList = new List<MessageCommandData>(); 
		m_SizeCmdNestList = new List<MessageCommandData>();  
		m_CmdNestLogList = new List<MessageCommandData>();
		m_WordList = new List<WordInfo>();
	}

	//! 破放
	public void Release() {
		// A second Release only logs a warning, because the lists it would clear are already null.
		if(IsReleased()) {
			Common.DebugLogWarning("Message is  already released.");
			return;
		}

		m_GuiStyle = null;
		m_GuiContent = null;

		if (m_LineSplitWords != null) {
			m_LineSplitWords = null;
		}
		
		ReleaseList();
	}

	//! 半角文字をカウントする関数
	private int GetHalfWitdhChrNum(string hStr) {
		// 日本語で半角文字を指定する正規表現を取得
		string tempPattern = @"[!-~｡-ﾟ]"; 
		
		// 正規表現オブジェクトを作成
		System.Text.RegularExpressions.Regex tempReg = new Regex(tempPattern);
		
		// 指定された文字列から半角文字を検索し
		// 該当する文字数を取得
		return tempReg.Matches(hStr).Count;
	}

	//! 各パラメータを指定してメッセージを更新する
	public void SetMessage(string hMsg, int hPosX, int hPosY) {
		if(IsReleased()) {
			Common.DebugLogWarning("!!already Released.!!");
			return;
		}

		// Resets sizes, alignment and lists and moves the base point to the -100000 placeholder,
		// so the SetMsgPos at the end sees a changed position and lays the lines out again.
		this.ResetParam();

		m_MsgId = -1;
		m_Message = hMsg;  // メッセージをセットしておく
		m_TextHAlignId = TextAlignment.Center;  // 中央寄せにしておく
		m_TextVAlignId = TextVAlignment.Middle;  // 中央寄せにしておく
		m_TextAnchorId = TextAnchor.MiddleCenter;  // 中央にしておく
		m_GuiStyle.font = sm_FontObj.m_Font00;  // フォントを設定しておく
		m_OriginFontSize = sm_FontObj.m_FontSize00;  // 標準サイズを取得しておく
		// String.Split always returns at least one element, so an empty string still gives one
		// empty line and one segment.
		m_LineSplitWords = m_Message.Split('\n');  // 改行されているごとに分割する
		m_LineSplitWordsLen = m_LineSplitWords.Length;  // 改行されているぶんだけ、サイズをセットする
		// Each raw-string line becomes exactly one segment.
		m_WordNum = m_LineSplitWordsLen;

		// Measures with the defaults ResetParam just restored: size 20 and color 0.
		UpdateNoCommandWordList();  // 文字リストに表示用情報を格納する
		m_TotalWidth = m_LargestMsgWidth;  // 横幅をセットする
		// Line spacing is left out here and added by the anchor math and getTotalHeight.
		m_TotalHeight = m_FontDefaultDispSize * m_LineSplitWordsLen;  // 高さをセットする

		// With the same base point, anchor and alignment as already stored, these calls find
		// nothing changed; positions are computed by the SetMsgPos call below.
		SetMsgAlign(m_TextHAlignId);  // アラインをセットする
		SetMsgAnchor(m_TextAnchorId);  // アンカーをセットする
		// Unless the position equals the placeholder, it differs from the stored base point and
		// triggers the layout.
		SetMsgPos(hPosX, hPosY);  // メッセージの画面上での描画位置を指定する
	}

	// メッセージIDと置き換え文字列を指定してメッセージを更新する
	public void SetMessage(nsMsgEnum.MsgEnumData_Quest.eMsgNum hMsgId, int hPosX, int hPosY, params object[] hArgs) {
		// Casts the quest id to the general id by numeric value and forwards the call.
		SetMessage((nsMsgEnum.MsgEnumData.eMsgNum)hMsgId, hPosX, hPosY, hArgs);
	}

	//! 各パラメータを指定してメッセージを更新する
	public void SetMessage(nsMsgEnum.MsgEnumData.eMsgNum hMsgId, int hPosX, int hPosY, params object[] hArgs) {
		if(IsReleased()) {
			Common.DebugLogWarning("!!already Released.!!");
			return;
		}

		this.ResetParam();

		// ResetParam leaves m_MsgId alone, so this still holds the previous id and the loader
		// lookup is skipped when the same message is set again.
		int tempBefMsgID = m_MsgId;
		m_MsgId = (int)hMsgId;
		if (m_RefMsgParam == null || m_MsgId != tempBefMsgID) {
			m_RefMsgParam = Common.GetMessageLoader().MsgParam[m_MsgId];
		}

		m_Message = m_RefMsgParam.m_Str;  // メッセージをセットしておく
		m_LineSplitWords = m_Message.Split('\n');  // 改行されているごとに分割する
		m_LineSplitWordsLen = m_LineSplitWords.Length;  // 改行されているぶんだけ、サイズをセットする
		
		// Header values override the defaults ResetParam just set.
		m_TextHAlignId = (TextAlignment)m_RefMsgParam.HeaderData.m_TextHAlignId;
		m_TextVAlignId = (TextVAlignment)m_RefMsgParam.HeaderData.m_TextVAlignId;
		m_TextAnchorId = (TextAnchor)m_RefMsgParam.HeaderData.m_TextAnchorId;
		m_FontDefaultDispSize = m_RefMsgParam.HeaderData.m_FontDefaultDispSize;
		m_FontDefaultColor = m_RefMsgParam.HeaderData.m_FontDefaultColor;
		m_LineSpace = m_RefMsgParam.HeaderData.m_LineSpace;
		// Must match the number of segments the command pass produces for this text, since the
		// final show loop and the layout visit exactly this many.
		m_WordNum = m_RefMsgParam.HeaderData.m_WordNum;
		m_GuiStyle.font = sm_FontObj.m_Font00;  // フォントを設定しておく
		m_OriginFontSize = sm_FontObj.m_FontSize00;  // 標準サイズを取得しておく

		int tempLen = 0;
		int tempBytePos = 0;
		// Fills m_LineEndByteOfs; the list is reused, so existing entries are overwritten and
		// entries past the current line count are kept but not read for this message.
		for (tempLen = 0; tempLen < m_LineSplitWordsLen; tempLen++) {
			if (m_LineEndByteOfs.Count <= tempLen) {
				m_LineEndByteOfs.Add(Encoding.UTF8.GetByteCount(m_LineSplitWords[tempLen]) + tempBytePos);
			}
			m_LineEndByteOfs[tempLen] = Encoding.UTF8.GetByteCount(m_LineSplitWords[tempLen]) + tempBytePos;
			// The next line starts after this line's bytes plus the newline; "ab" ending at 2
			// moves the start to 3.
			tempBytePos += Encoding.UTF8.GetByteCount(m_LineSplitWords[tempLen]) + NEWLINE_BYTESIZE;  // 改行文字のぶんだけ足す
		}

		// コマンドの有無で分岐
		if (m_RefMsgParam.HeaderData.m_CommandNum == 0) {
			UpdateNoCommandWordList();  // 文字リストに表示用情報を格納する
		} else {
			UpdateCommandWordList(hArgs);  // 文字リストに表示用情報を格納する
		}
		m_TotalWidth = m_LargestMsgWidth;  // 横幅をセットする
		m_TotalHeight = m_FontDefaultDispSize * m_LineSplitWordsLen;  // 高さをセットする

		// Positions are computed only after the totals are set, since anchoring reads m_TotalWidth
		// and m_TotalHeight.
		SetMsgPos(hPosX, hPosY);  // メッセージの画面上での描画位置を指定する

		// Both build routines switch display on for their segments, so a message hidden earlier is
		// hidden again here.
		if (! m_IsDraw) {
			SetDrawFlag(false);
		}
	}

	/// <summary>
	/// Grows the list by at most one segment with the default size; the shown callers walk indices
	/// upward by one, so the index is never more than one past the end.
	/// </summary>
	private void AddWordList(int hIndex) {
		if (m_WordList.Count <= hIndex) {		
			m_WordList.Add(new WordInfo(m_FontDefaultDispSize));
		}					
	}

	/// <summary>
	/// Appends when the index is one past the end, then overwrites, so these lists act as fixed
	/// stacks reused across lines and messages.
	/// </summary>
	private void AddColorCmdNestList(int hIndex, MessageCommandData hData) {
		if (m_ColorCmdNestList.Count <= hIndex) {		
			m_ColorCmdNestList.Add(hData);
		}
		m_ColorCmdNestList[hIndex] = hData;
	}

	private void AddSizeCmdNestList(int hIndex, MessageCommandData hData) {
		if (m_SizeCmdNestList.Count <= hIndex) {		
			m_SizeCmdNestList.Add(hData);
		}					
		m_SizeCmdNestList[hIndex] = hData;
	}

	private void AddCmdLogNestList(int hIndex, MessageCommandData hData) {
		if (m_CmdNestLogList.Count <= hIndex) {		
			m_CmdNestLogList.Add(hData);
		}					
		m_CmdNestLogList[hIndex] = hData;
	}	

	/// <summary>
	/// Same append-or-overwrite rule, storing a line's total width.
	/// </summary>
	private void AddLineMsgWidthList(int hIndex, float hWid) {
		if (m_LineMsgWidthList.Count <= hIndex) {		
			m_LineMsgWidthList.Add(hWid);
		}					
		m_LineMsgWidthList[hIndex] = hWid;
	}
	
	private void AddLargestLineMsgHeightList(int hIndex, int hDispSize) {
		if (m_LargestLineMsgHeightList.Count <= hIndex) {		
			m_LargestLineMsgHeightList.Add(hDispSize);
		}					
		m_LargestLineMsgHeightList[hIndex] = hDispSize;
	}

	// コマンドの無いメッセージを表示する場合の文字リストを作る処理
	private void UpdateNoCommandWordList() {
		// Walks m_WordNum lines and reads m_LineSplitWords at each index, so m_WordNum must not
		// exceed the line count; segment i is line i.
		float tempWid = 0;
		int tempLen = 0;
		
		// 一行ずつ情報を格納していく
		for (tempLen = 0; tempLen < m_WordNum; tempLen++) {
			// GUIストリングの横幅を計算
			m_GuiContent.text = m_LineSplitWords[tempLen];
			// Scales the measured width from the font's base size to the display size, in float
			// because m_OriginFontSize is a float; 100 measured at base 40 becomes 50 at size 20.
			tempWid = m_GuiStyle.CalcSize(m_GuiContent).x * (m_FontDefaultDispSize / m_OriginFontSize);
			
			AddWordList(tempLen);
			WordInfo tempWord = m_WordList[tempLen];
			// -1 keeps this segment out of SetReplaceWordColor.
			tempWord.CmdId = -1;  // コマンド無しはひとまとまりの中身を対象とする
			tempWord.SetText(m_LineSplitWords[tempLen]);
			tempWord.StrWidth = tempWid;
			tempWord.DispSize = m_FontDefaultDispSize;  // 表示サイズをセットしておく
			tempWord.UpdateLocalScale();

			// 行ごとの横幅リストの更新
			tempWord.SetColor(m_FontDefaultColor);  // 色を更新しておく
			tempWord.SetDispFlag(true);  // 描画フラグを立てておく
			// The width list index equals the segment index here, which the no-command layout
			// relies on.
			AddLineMsgWidthList(tempLen, tempWid);
			// 横幅最大値即更新
			if (tempWid > m_LargestMsgWidth) {
				m_LargestMsgWidth = tempWid;
			}
		}
	}

	// コマンドの認識しているメッセージを表示する場合の文字リストを作る処理
	private void UpdateCommandWordList(params object[] hArgs) {
		// Walks lines in order while one command cursor, tempCmdCnt, only moves forward through
		// the command list, so the commands must be sorted by byte offset; each command splits the
		// line into the text before it and, for replacements, a segment for the argument.
		string tempStr = string.Empty;
		int tempWordBufCnt = 0;  // 文字リストバッファのカウント用
		int tempBytePos = 0;  // 格納開始位置のポインタ
		int tempNextStrPos = 0;  // 格納終了位置のポインタ
		int tempLen = 0;  // Forループのあれ
		float tempTotalWidth = 0;  // その行の横幅の値
		float tempStrWidth = 0;  // ある文字列の横幅用
		int tempCmdCnt = 0;  // 処理中のコマンドのカウント用
		int tempCmdSizeNest = 0;  // サイズ一段階進んだ
		int tempCmdColorNest = 0;  // 色一段階進んだ
		bool tempCmdEntryFlag = false;  // コマンドに入ったことがあるかのフラグ
		int tempCmdPopColorCnt = 0;  // ポップするコマンドの段階

		// メッセージのバイナリデータ
		byte[] tempBytes = Encoding.UTF8.GetBytes(m_Message);

		// 単語情報クラスへの参照
		WordInfo tempWord = null;

		// 文字リストを作成
		for (tempLen = 0; tempLen < m_WordNum; tempLen++) {
			// Makes sure m_WordNum segments exist; further segments are still appended on demand
			// below.
			AddWordList(tempLen);
		}
		// 全ての表示フラグを下ろしておく
		foreach (WordInfo tempFlagWord in m_WordList) {
			// Hides every existing segment, including leftovers from a longer previous message;
			// only the first m_WordNum are shown again at the end.
			tempFlagWord.SetDispFlag(false);
		}
		string tempReplaceStr = string.Empty;  // 置き換え用ストリング

		// 改行までのバイト数を文字リストに格納していく
		for (tempLen = 0; tempLen < m_LineSplitWordsLen; tempLen++) {
			// Nesting restarts on each line: a size or color left open at a line's end does not
			// reach the next line.
			tempTotalWidth = 0;
			tempCmdEntryFlag = false;
			tempCmdSizeNest = 0;
			tempCmdColorNest = 0;
			tempCmdPopColorCnt = 0;

			// 行末単位で見て、コマンド位置までの文字列を格納していく
			for (; tempCmdCnt < m_RefMsgParam.HeaderData.m_CommandNum; tempCmdCnt++) {
				// コマンド位置が行末を超えていたらbreak
				if (m_LineEndByteOfs[tempLen] < m_RefMsgParam.CommandData[tempCmdCnt].m_ByteOfs) {
					break;
				}

				tempNextStrPos = m_RefMsgParam.CommandData[tempCmdCnt].m_ByteOfs;
				tempStrWidth = 0;
				
				// 文字列バイト数分コマンドの指定から置き換える部分までを
				// 文字バッファに格納していく
				if (tempNextStrPos > tempBytePos) {
					tempStr = Encoding.UTF8.GetString(tempBytes, tempBytePos, tempNextStrPos - tempBytePos);

					AddWordList(tempWordBufCnt);
					tempWord = m_WordList[tempWordBufCnt];
					// Styled with the size and color on top of the open stacks.
					UpdateCommandWord(tempStr, tempWord, tempCmdColorNest, tempCmdSizeNest
					                  ,ref tempStrWidth, tempLen);
					tempTotalWidth += tempStrWidth;
					tempWordBufCnt++;
				}
				
				// コマンドによって処理を場合分け
				if (m_RefMsgParam.CommandData[tempCmdCnt].m_Id == (int)eCmdType.CMD_REPLACE) {
					// Placeholder text when the argument index is past the end of hArgs; a null
					// argument shows as NULL.
					tempReplaceStr = "None";
					if (hArgs.Length > m_RefMsgParam.CommandData[tempCmdCnt].m_Param) {
						if (hArgs[m_RefMsgParam.CommandData[tempCmdCnt].m_Param] == null) {
							tempReplaceStr = "NULL";
						} else {
							tempReplaceStr = hArgs[m_RefMsgParam.CommandData[tempCmdCnt].m_Param].ToString();
						}
					}
				
					AddWordList(tempWordBufCnt);
					tempWord = m_WordList[tempWordBufCnt];
					// Recording the replace id and argument index lets SetReplaceWordColor find
					// this segment later.
					tempWord.CmdId = m_RefMsgParam.CommandData[tempCmdCnt].m_Id;  // 識別IDをセットする
					tempWord.CmdParam = m_RefMsgParam.CommandData[tempCmdCnt].m_Param;  // 置き換え番号をセットする
					UpdateCommandWord(tempReplaceStr, 
					                  tempWord, 
					                  tempCmdColorNest, 
					                  tempCmdSizeNest, 
					                  ref tempStrWidth, 
					                  tempLen);
					tempTotalWidth += tempStrWidth;
					tempWordBufCnt++;
				} else if (m_RefMsgParam.CommandData[tempCmdCnt].m_Id == (int)eCmdType.CMD_SIZE) {
					AddSizeCmdNestList(tempCmdSizeNest, m_RefMsgParam.CommandData[tempCmdCnt]);
					// The log entry sits at the current total depth; color then size gives log[0]
					// = color and log[1] = size, so the next end pops size first.
					AddCmdLogNestList(tempCmdPopColorCnt, m_SizeCmdNestList[tempCmdSizeNest]);  // ネストのバッファに記録しておく

					tempCmdSizeNest++;
					// Depth after the push; the next push logs here and the next end reads the
					// entry just below.
					tempCmdPopColorCnt = tempCmdColorNest + tempCmdSizeNest;  // 進んだから、次にポップするべき段階を更新しておく
				} else if (m_RefMsgParam.CommandData[tempCmdCnt].m_Id == (int)eCmdType.CMD_COLOR) {
					AddColorCmdNestList(tempCmdColorNest, m_RefMsgParam.CommandData[tempCmdCnt]);
					AddCmdLogNestList(tempCmdPopColorCnt, m_ColorCmdNestList[tempCmdColorNest]);						
					tempCmdColorNest++;

					tempCmdPopColorCnt = tempCmdColorNest + tempCmdSizeNest;  // 進んだから、次にポップするべき段階を更新しておく
				} else {  // CMD_END
					// 容量外にならないよう、処理を分岐する
					if (tempCmdPopColorCnt > 0) {
						if (m_CmdNestLogList [tempCmdPopColorCnt - 1].m_Id == (int)eCmdType.CMD_SIZE) {
							tempCmdSizeNest--;  // もし直前にはいっていた処理がサイズコマンドだったなら、ポップしておく
						} else if (m_CmdNestLogList[tempCmdPopColorCnt - 1].m_Id == (int)eCmdType.CMD_COLOR) {
							tempCmdColorNest--;  // もし直前にはいっていた処理がカラーコマンドだったなら、ポップしておく
						}
					}
					tempCmdPopColorCnt = tempCmdColorNest + tempCmdSizeNest;  // ポップしたから、次にポップするべき段階を更新しておく
				}
				// Marks that the line had at least one command, so only the text after the last
				// one remains to store.
				tempCmdEntryFlag = true;
				// Text resumes at the command's own offset; no bytes are skipped for the command
				// itself.
				tempBytePos = tempNextStrPos;  // 格納開始位置ポインタを次のコマンドが始まる位置に変更しておく
			}
			
			if (tempCmdEntryFlag) {
				// コマンドを認識した後の文字列を格納する
				if (tempNextStrPos < m_LineEndByteOfs[tempLen]) {
					tempStr = Encoding.UTF8.GetString(tempBytes, tempBytePos, m_LineEndByteOfs[tempLen] - tempBytePos);
					AddWordList(tempWordBufCnt);
					tempWord = m_WordList[tempWordBufCnt];
					// Trailing text uses the default size and color, whatever size or color
					// commands are still open.
					tempWord.DispSize = m_FontDefaultDispSize;
					UpdateNoCommandWord(tempStr, 
					                    tempWord, 
					                    ref tempStrWidth, 
					                    tempLen);
					tempWord.SetColor(m_FontDefaultColor);
					tempTotalWidth += tempStrWidth;
					tempWordBufCnt++;
				}
			} else {
				// そのまま文字を格納していく
				tempStr = Encoding.UTF8.GetString(tempBytes, tempBytePos, m_LineEndByteOfs[tempLen] - tempBytePos);
				AddWordList(tempWordBufCnt);
				tempWord = m_WordList[tempWordBufCnt];
				tempWord.DispSize = m_FontDefaultDispSize;
				UpdateNoCommandWord(tempStr, 
				                    tempWord, 
				                    ref tempStrWidth, 
				                    tempLen);
				tempWord.SetColor(m_FontDefaultColor);
				tempTotalWidth += tempStrWidth;
				tempWordBufCnt++;
			}

			//改行文字を含んだ位置が次の段階のポインタ
			tempBytePos = m_LineEndByteOfs[tempLen] + NEWLINE_BYTESIZE;  // バイナリのポインタを調節する

			// 行ごとの横幅リストの更新
			AddLineMsgWidthList(tempLen, tempTotalWidth);
			// 横幅最大値即更新(途中で最大値幅が変わると見た目がおかしくなるため)
			if (m_LineMsgWidthList[tempLen] > m_LargestMsgWidth) {
				m_LargestMsgWidth = m_LineMsgWidthList[tempLen];
			}
		}

		// 全体の描画フラグを立てておく
		for (tempLen = 0; tempLen < m_WordNum; tempLen++) {
			tempWord = m_WordList[tempLen];
			tempWord.SetDispFlag(true);  // 描画フラグを立てておく
		}

		tempBytes = null;  // バイナリを解放する
	}
	
	// 文字列に使われているコマンドを分析して
	// 色やサイズやフォントを設定してポジションを指定した文字を
	// 文字リストに格納していく
	// 行数、総横幅、最大高さリストの更新
	private void UpdateCommandWord(string hStr, 
	                              WordInfo hWord, 
	                              int hColorCmdNest, 
	                              int hSizeCmdNest, 
	                              ref float hRefWid,
	                              int hLine) {
		// Sets the segment's text, its color and size from the innermost open commands or the
		// defaults, returns its scaled width through hRefWid, and raises the line's tallest size
		// when this segment is taller.
		m_GuiContent.text = hStr;  // コンテント更新
		hWord.SetText(hStr);  // 文字列更新
		
		// 情報更新
		int tempCurColorIndex = hColorCmdNest > 0 ? m_ColorCmdNestList[hColorCmdNest - 1].m_Param : m_FontDefaultColor;
		int tempCurSizeIndex = hSizeCmdNest > 0 ? m_SizeCmdNestList[hSizeCmdNest - 1].m_Param : m_FontDefaultDispSize;
		
		hWord.SetColor(tempCurColorIndex);
		hWord.DispSize = tempCurSizeIndex;
		hRefWid = m_GuiStyle.CalcSize(m_GuiContent).x * (hWord.DispSize / m_OriginFontSize);
		hWord.StrWidth = hRefWid;
		hWord.Line = hLine;  // いまどの行を処理しているか
		hWord.UpdateLocalScale();
		
		// 行数を更新
		if (m_LargestLineMsgHeightList.Count <= hLine || m_LargestLineMsgHeightList[hLine] < hWord.DispSize) {
			AddLargestLineMsgHeightList(hLine, hWord.DispSize);
		}
		// 縦幅最大値即更新
		if (m_LargestLineMsgHeightList[hLine] < hWord.DispSize) {
			m_LargestLineMsgHeightList[hLine] = hWord.DispSize;
		}
	}
	
	// コマンドの使われていない文字列の場合
	private void UpdateNoCommandWord(string hStr, 
	                                WordInfo hWord, 
	                                ref float hRefWid,
	                                int hLine) {
		// Works like UpdateCommandWord but keeps the segment's current DispSize, which callers set
		// beforehand, and leaves its color to the caller.
		m_GuiContent.text = hStr;  // コンテント更新
		hWord.SetText(hStr);  // 文字列更新
		
		// 情報更新
		hRefWid = m_GuiStyle.CalcSize(m_GuiContent).x * (hWord.DispSize / m_OriginFontSize);
		hWord.StrWidth = hRefWid;
		hWord.Line = hLine;  // いまどの行を処理しているか
		hWord.UpdateLocalScale();
		
		// 行数を更新
		if (m_LargestLineMsgHeightList.Count <= hLine || m_LargestLineMsgHeightList[hLine] < hWord.DispSize) {
			AddLargestLineMsgHeightList(hLine, hWord.DispSize);
		}
		// 縦幅最大値即更新
		if (m_LargestLineMsgHeightList[hLine] < hWord.DispSize) {
			m_LargestLineMsgHeightList[hLine] = hWord.DispSize;
		}		
	}
	
	// パラメータを初期化する
	private void ResetParam() {
		// Clears per-message state while keeping every list's length and WordInfo objects for
		// reuse.
		m_Message = string.Empty;  // 空にしておく
		// Off-screen placeholder that differs from normal positions, so the next SetMsgPos passes
		// the change check in the layout routines.
		m_BasePos.x = -100000;
		m_BasePos.y = -100000;

		m_TextHAlignId = 0;  // 左寄せにしておく
		m_TextVAlignId = TextVAlignment.Top;  // 上寄せにしておく
		m_TextAnchorId = 0;  // 左上にしておく
		m_LineSplitWordsLen = 0;
		m_FontDefaultDispSize = DEFAULT_FONT_SIZE;  // デフォルトサイズを設定しておく
		m_FontDefaultColor = 0; // 黒にしておく
		m_LargestMsgWidth = 0;
		m_LineSpace = 0;  // 0にしておく
		m_WordNum = 0;
			
		m_TotalWidth = 0.0f;  // 総横幅
		m_TotalHeight = 0.0f;  // 総高さ

		foreach (WordInfo tempDeleteWord in m_WordList) {
			tempDeleteWord.SetDispFlag(false);
		}
		int tempIndex = 0;
		for (tempIndex = 0; tempIndex < m_LineMsgWidthList.Count; tempIndex++) {
			m_LineMsgWidthList[tempIndex] = -1;
		}
		// -1 lets the first segment measured on each line set that line's height.
		for (tempIndex = 0; tempIndex < m_LargestLineMsgHeightList.Count; tempIndex++) {
			m_LargestLineMsgHeightList[tempIndex] = -1;
		}
		if (m_WordList != null) {
			for (tempIndex = 0; tempIndex < m_WordList.Count; tempIndex++) {
				// Clearing the command id stops SetReplaceWordColor from matching segments of the
				// previous message.
				m_WordList[tempIndex].CmdId = -1;
				m_WordList[tempIndex].CmdParam = 0;
			}
		}
	}
	
	/// <summary>
	/// Empties and drops every list and releases each WordInfo; afterwards m_WordList is null,
	/// which IsReleased reports and the setters check first.
	/// </summary>
	private void ReleaseList() {
		// リストを解放する
		m_LineEndByteOfs.Clear();
		m_LineEndByteOfs.TrimExcess ();
		m_LineEndByteOfs.Capacity = 0;
		m_LineEndByteOfs = null;
		m_LineMsgWidthList.Clear();
		m_LineMsgWidthList.TrimExcess();
		m_LineMsgWidthList.Capacity = 0;
		m_LineMsgWidthList = null;
		m_LargestLineMsgHeightList.Clear();
		m_LargestLineMsgHeightList.TrimExcess();
		m_LargestLineMsgHeightList.Capacity = 0;
		m_LargestLineMsgHeightList = null;
		m_ColorCmdNestList.TrimExcess();
		m_ColorCmdNestList.Clear();
		m_ColorCmdNestList.Capacity = 0;
		m_ColorCmdNestList = null;
		m_SizeCmdNestList.TrimExcess();
		m_SizeCmdNestList.Clear();
		m_SizeCmdNestList.Capacity = 0;
		m_SizeCmdNestList = null;
		m_CmdNestLogList.TrimExcess();
		m_CmdNestLogList.Clear();
		m_CmdNestLogList.Capacity = 0;
		m_CmdNestLogList = null;
		
		foreach (WordInfo tempWord in m_WordList) {
			tempWord.Release();
		}
		m_WordList.Clear();
		m_WordList.TrimExcess();
		m_WordList.Capacity = 0;
		m_WordList = null;
	}

	// 各要素の位置を整える(行単位で見て)
	private void UpdateNoCommandMsgPos() {
		// Lays out one segment per line without a change check: x from the base point, alignment
		// and anchor column, y from the line index and the anchor row.
		int tempIndex = 0;  // 単語数
		float tempLineDiffX = 0;  // 行ごとの開始地点差分
		float tempStrPosX = 0;  // 横位置
		float tempStrPosY = 0;  // 縦位置

		// それぞれの位置を変更していく
		for (tempIndex = 0; tempIndex < m_WordNum; tempIndex++) {
			WordInfo tempWord = m_WordList[tempIndex];
			tempLineDiffX = 0;  // 行ごとの差分を更新しておく
			if (m_TextHAlignId == TextAlignment.Center) {
				// A widest line of 200 and this line at 120 give an offset of 40 when centered or
				// 80 when right-aligned.
				tempLineDiffX = (m_LargestMsgWidth - m_LineMsgWidthList[tempIndex]) / 2;  // 中央に寄せるので大きさを半分にしておく
			} else if (m_TextHAlignId == TextAlignment.Right) {
				tempLineDiffX = m_LargestMsgWidth - m_LineMsgWidthList[tempIndex];  // 右に寄せるので、大きさはかぶる
			}
			Vector2 tempAncPos;
			tempAncPos.x = 0.0f;
			tempAncPos.y = 0.0f;
			// MiddleCenter has value 4: 4 % 3 = 1 subtracts half the block width from x, and 4 / 3
			// = 1 selects the middle row.
			if ((int)m_TextAnchorId % 3 == 0) {
				// 左
				tempAncPos.x = 0;
			} else if ((int)m_TextAnchorId % 3 == 1) {
				// 中央
				tempAncPos.x = -m_TotalWidth/2;
			} else {
				// 右
				tempAncPos.x = -m_TotalWidth;
			}
			// The row offset uses the full block height including spacing; 3 lines of 20 with
			// spacing 4 give 68, so a middle row subtracts 34.
			if ((int)m_TextAnchorId / 3 == 0) {
				// 上
				tempAncPos.y = 0;
			} else if ((int)m_TextAnchorId / 3 == 1) {
				// 中央
				tempAncPos.y = -(m_TotalHeight + m_LineSpace * (m_LineSplitWordsLen - 1))/2;
			} else {
				// 下
				tempAncPos.y = -(m_TotalHeight + m_LineSpace * (m_LineSplitWordsLen - 1));
			}
			tempStrPosX = m_BasePos.x + tempLineDiffX + tempAncPos.x;  // 差分無しの状態で比較するための差分
			// Every line steps by the default size plus spacing, regardless of any segment's own
			// size.
			tempStrPosY = m_BasePos.y + (tempIndex * (m_FontDefaultDispSize + m_LineSpace)) + tempAncPos.y;
			tempWord.SetPos(tempStrPosX, tempStrPosY);  // 位置を変更しておく
		}
	}
	
	// 各要素の位置を整える(行単位で見て)
	private void UpdateCommandMsgPos() {
		// Places segments side by side within a line by adding up their widths, and starts a new
		// line whenever a segment's Line differs from the previous one; segments must be ordered
		// by line as the command pass produces them.
		int tempPreLineNumber = 0;  // 前の行番号
		int tempCurLineNumber = 0;  // 現在の行番号
		int tempIndex = 0;  // 単語数
		float tempStrPosX = 0;  // 今の文字のX座標位置
		float tempStrPosY = 0;  // 今の文字のY座標位置		
		float tempStoreStrWidth = 0;  // 文字数記録バッファ

		float tempLineDiffY = 0;  // 行ごとの縦の開始位置(中央・下詰め用)
		float tempLineDiffX = 0;  // 行ごとの開始地点差分
		float tempChrDiffY = 0;  // 同じ行内での文字の縦位置差分
		float tempChrHeightDiff = 0;  // 最大値との文字高さの差

		// それぞれの位置を変更していく
		for (tempIndex = 0; tempIndex < m_WordNum; tempIndex++) {
			WordInfo tempWord = m_WordList[tempIndex];

			// 行が変わった時は横幅記録をリセットし、縦位置の差分を更新しておく
			if (tempPreLineNumber != tempWord.Line) {
				tempStoreStrWidth = 0;  // 横幅記録リセット
				tempChrHeightDiff = m_LargestLineMsgHeightList[tempCurLineNumber] - m_FontDefaultDispSize;  // 文字の縦幅を参照して差を作る
				if (tempChrHeightDiff > 0) {
					tempLineDiffY = tempChrHeightDiff;  // 差がプラス方向なら
				} else {
					tempLineDiffY = 0;  // 差がマイナスなら
				}
				// Counts line changes; it equals the segment's Line while every line has at least
				// one segment.
				tempCurLineNumber++;  // 行を進める
			}
			tempLineDiffX = 0;  // 行ごとの差分を更新しておく
			tempChrDiffY = 0;
			if (m_TextHAlignId == TextAlignment.Center) {
				tempLineDiffX = (m_LargestMsgWidth - m_LineMsgWidthList[tempCurLineNumber]) / 2;  // 中央に寄せるので大きさを半分にしておく
			} else if (m_TextHAlignId == TextAlignment.Right) {
				tempLineDiffX = m_LargestMsgWidth - m_LineMsgWidthList[tempCurLineNumber];  // 右に寄せるので、大きさはかぶる
			}
			if (m_TextVAlignId == TextVAlignment.Middle) {
				// Middle centers the segment within the line's tallest size, so a 20 segment on a
				// 32 line moves by 6; Bottom moves it by 12.
				tempChrDiffY = (m_LargestLineMsgHeightList[tempCurLineNumber] - tempWord.DispSize) / 2;
			} else if (m_TextVAlignId == TextVAlignment.Bottom) {
				tempChrDiffY = m_LargestLineMsgHeightList[tempCurLineNumber] - tempWord.DispSize;				
			}
			Vector2 tempAncPos;
			tempAncPos.x = 0.0f;
			tempAncPos.y = 0.0f;
			if ((int)m_TextAnchorId % 3 == 0) {
				// 左
				tempAncPos.x = 0;
			} else if ((int)m_TextAnchorId % 3 == 1) {
				// 中央
				tempAncPos.x = -m_TotalWidth/2;
			} else {
				// 右
				tempAncPos.x = -m_TotalWidth;
			}
			if ((int)m_TextAnchorId / 3 == 0) {
				// 上
				tempAncPos.y = 0;
			} else if ((int)m_TextAnchorId / 3 == 1) {
				// 中央
				tempAncPos.y = -(m_TotalHeight + m_LineSpace * (m_LineSplitWordsLen - 1))/2;
			} else {
				// 下
				tempAncPos.y = -(m_TotalHeight + m_LineSpace * (m_LineSplitWordsLen - 1));
			}
			// tempStoreStrWidth places this segment right after the earlier ones on the same line.
			tempStrPosX = m_BasePos.x + tempStoreStrWidth + tempLineDiffX + tempAncPos.x;  // 差分無しの状態で比較するための差分
			tempStrPosY = m_BasePos.y + (tempWord.Line * (m_FontDefaultDispSize + m_LineSpace)) + tempLineDiffY + tempChrDiffY + tempAncPos.y;
			tempWord.SetPos(tempStrPosX, tempStrPosY);  // 位置を変更しておく

			tempPreLineNumber = tempWord.Line;  // 前の行を記録しておく
			tempStoreStrWidth += tempWord.StrWidth;  // 文字の横幅を記録しておく
		}
	}
	
	// 各要素の位置を整える(行単位で見て)
	private void UpdateNoCommandMsgPos(float hPosX, float hPosY, TextAnchor hAnchor, TextAlignment hAlign, int hLineSpace) {
		// Stores the new base point, anchor, alignment and spacing, and returns without touching
		// any segment when none changed; otherwise it lays out like the parameterless version.
		bool tempUpdateFlag = false;
		if (m_BasePos.x != hPosX || m_BasePos.y != hPosY) {
			m_BasePos.x = hPosX;  // Xpos
			m_BasePos.y = hPosY;  // Ypos
			tempUpdateFlag = true;
		}
		if (m_TextAnchorId != hAnchor) {
			m_TextAnchorId = hAnchor;  // 基準となる位置を更新しておく
			tempUpdateFlag = true;
		}
		if (m_TextHAlignId != hAlign) {
			m_TextHAlignId = hAlign;  // 水平方向の配置を更新しておく
			tempUpdateFlag = true;
		}
		if (m_LineSpace != hLineSpace) {
			m_LineSpace = hLineSpace;  // 行間隔を更新しておく
			tempUpdateFlag = true;
		}
		if (! tempUpdateFlag) {
			return;
		}
		int tempIndex = 0;  // 単語数
		float tempLineDiffX = 0;  // 行ごとの開始地点差分
		float tempStrPosX = 0;  // 横位置
		float tempStrPosY = 0;  // 縦位置

		// それぞれの位置を変更していく
		for (tempIndex = 0; tempIndex < m_WordNum; tempIndex++) {
			WordInfo tempWord = m_WordList[tempIndex];
			tempLineDiffX = 0;  // 行ごとの差分を更新しておく
			if (m_TextHAlignId == TextAlignment.Center) {
				tempLineDiffX = (m_LargestMsgWidth - m_LineMsgWidthList[tempIndex]) / 2;  // 中央に寄せるので大きさを半分にしておく
			} else if (m_TextHAlignId == TextAlignment.Right) {
				tempLineDiffX = m_LargestMsgWidth - m_LineMsgWidthList[tempIndex];  // 右に寄せるので、大きさはかぶる
			}
			Vector2 tempAncPos;
			tempAncPos.x = 0.0f;
			tempAncPos.y = 0.0f;
			if ((int)m_TextAnchorId % 3 == 0) {
				// 左
				tempAncPos.x = 0;
			} else if ((int)m_TextAnchorId % 3 == 1) {
				// 中央
				tempAncPos.x = -m_TotalWidth/2;
			} else {
				// 右
				tempAncPos.x = -m_TotalWidth;
			}
			if ((int)m_TextAnchorId / 3 == 0) {
				// 上
				tempAncPos.y = 0;
			} else if ((int)m_TextAnchorId / 3 == 1) {
				// 中央
				tempAncPos.y = -(m_TotalHeight + m_LineSpace * (m_LineSplitWordsLen - 1))/2;
			} else {
				// 下
				tempAncPos.y = -(m_TotalHeight + m_LineSpace * (m_LineSplitWordsLen - 1));
			}
			tempStrPosX = m_BasePos.x + tempLineDiffX + tempAncPos.x;  // 差分無しの状態で比較するための差分
			tempStrPosY = m_BasePos.y + (tempIndex * (m_FontDefaultDispSize + m_LineSpace)) + tempAncPos.y;
			tempWord.SetPos(tempStrPosX, tempStrPosY);  // 位置を変更しておく
		}
	}
	
	// 各要素の位置を整える(行単位で見て)
	private void UpdateCommandMsgPos(float hPosX, float hPosY, TextAnchor hAnchor, TextAlignment hAlign, int hLineSpace) {
		int tempPreLineNumber = 0;  // 前の行番号
		int tempCurLineNumber = 0;  // 現在の行番号
		int tempIndex = 0;  // 単語数
		float tempStrPosX = 0;  // 今の文字のX座標位置
		float tempStrPosY = 0;  // 今の文字のY座標位置		
		float tempStoreStrWidth = 0;  // 文字数記録バッファ
		
		float tempLineDiffY = 0;  // 行ごとの縦の開始位置(中央・下詰め用)
		float tempLineDiffX = 0;  // 行ごとの開始地点差分
		float tempChrDiffY = 0;  // 同じ行内での文字の縦位置差分
		float tempChrHeightDiff = 0;  // 最大値との文字高さの差
				
		// Same change check as the no-command version; the parameterless UpdateCommandMsgPos has
		// none and always lays out.
		bool tempUpdateFlag = false;
		if (m_BasePos.x != hPosX || m_BasePos.y != hPosY) {
			m_BasePos.x = hPosX;  // Xpos
			m_BasePos.y = hPosY;  // Ypos
			tempUpdateFlag = true;
		}
		if (m_TextAnchorId != hAnchor) {
			m_TextAnchorId = hAnchor;  // 基準となる位置を更新しておく
			tempUpdateFlag = true;
		}
		if (m_TextHAlignId != hAlign) {
			m_TextHAlignId = hAlign;  // 水平方向の配置を更新しておく
			tempUpdateFlag = true;
		}
		if (m_LineSpace != hLineSpace) {
			m_LineSpace = hLineSpace;  // 行間隔を更新しておく
			tempUpdateFlag = true;
		}
		if (! tempUpdateFlag) {
			return;
		}
		
		// それぞれの位置を変更していく
		for (tempIndex = 0; tempIndex < m_WordNum; tempIndex++) {
			WordInfo tempWord = m_WordList[tempIndex];
			
			// 行が変わった時は横幅記録をリセットし、縦位置の差分を更新しておく
			if (tempPreLineNumber != tempWord.Line) {
				tempStoreStrWidth = 0;  // 横幅記録リセット
				tempChrHeightDiff = m_LargestLineMsgHeightList[tempCurLineNumber] - m_FontDefaultDispSize;  // 文字の縦幅を参照して差を作る
				if (tempChrHeightDiff > 0) {
					tempLineDiffY = tempChrHeightDiff;  // 差がプラス方向なら
				} else {
					tempLineDiffY = 0;  // 差がマイナスなら
				}
				tempCurLineNumber++;  // 行を進める
			}
			tempLineDiffX = 0;  // 行ごとの差分を更新しておく
			tempChrDiffY = 0;
			if (m_TextHAlignId == TextAlignment.Center) {
				tempLineDiffX = (m_LargestMsgWidth - m_LineMsgWidthList[tempCurLineNumber]) / 2;  // 中央に寄せるので大きさを半分にしておく
			} else if (m_TextHAlignId == TextAlignment.Right) {
				tempLineDiffX = m_LargestMsgWidth - m_LineMsgWidthList[tempCurLineNumber];  // 右に寄せるので、大きさはかぶる
			}
			if (m_TextVAlignId == TextVAlignment.Middle) {
				tempChrDiffY = (m_LargestLineMsgHeightList[tempCurLineNumber] - tempWord.DispSize) / 2;
			} else if (m_TextVAlignId == TextVAlignment.Bottom) {
				tempChrDiffY = m_LargestLineMsgHeightList[tempCurLineNumber] - tempWord.DispSize;				
			}
			Vector2 tempAncPos;
			tempAncPos.x = 0.0f;
			tempAncPos.y = 0.0f;
			if ((int)m_TextAnchorId % 3 == 0) {
				// 左
				tempAncPos.x = 0;
			} else if ((int)m_TextAnchorId % 3 == 1) {
				// 中央
				tempAncPos.x = -m_TotalWidth/2;
			} else {
				// 右
				tempAncPos.x = -m_TotalWidth;
			}
			if ((int)m_TextAnchorId / 3 == 0) {
				// 上
				tempAncPos.y = 0;
			} else if ((int)m_TextAnchorId / 3 == 1) {
				// 中央
				tempAncPos.y = -(m_TotalHeight + m_LineSpace * (m_LineSplitWordsLen - 1))/2;
			} else {
				// 下
				tempAncPos.y = -(m_TotalHeight + m_LineSpace * (m_LineSplitWordsLen - 1));
			}
			tempStrPosX = m_BasePos.x + tempStoreStrWidth + tempLineDiffX + tempAncPos.x;  // 差分無しの状態で比較するための差分
			tempStrPosY = m_BasePos.y + (tempWord.Line * (m_FontDefaultDispSize + m_LineSpace)) + tempLineDiffY + tempChrDiffY + tempAncPos.y;
			tempWord.SetPos(tempStrPosX, tempStrPosY);  // 位置を変更しておく
			
			tempPreLineNumber = tempWord.Line;  // 前の行を記録しておく
			tempStoreStrWidth += tempWord.StrWidth;  // 文字の横幅を記録しておく
		}
	}

	private bool IsReleased() {
		if (m_WordList != null) {
			return false;
		}
		return true;
	}

	//! メッセージの画面上での描画位置を指定する
	//  デフォルトでは左上を基準とするように変化させてあるので、
	//　注意して処理に当てること
	public void SetMsgPos(float hPosX, float hPosY) {
		if(IsReleased()) {
			return;
		}

		// Raw strings and messages without commands use the one-segment-per-line layout; the ||
		// short-circuit means m_RefMsgParam is read only when m_MsgId is not -1.
		if(m_MsgId == -1 || m_RefMsgParam.HeaderData.m_CommandNum == 0) {
			UpdateNoCommandMsgPos(hPosX, hPosY, m_TextAnchorId, m_TextHAlignId, m_LineSpace);		
		} else {
			UpdateCommandMsgPos(hPosX, hPosY, m_TextAnchorId, m_TextHAlignId, m_LineSpace);
		}
	}
	
	//! メッセージの画面上での描画位置を指定する
	//  デフォルトでは左上を基準とするように変化させてあるので、
	//　注意して処理に当てること
	private void UpdateMsgPos(float hPosX, float hPosY, TextAnchor hAnchor, TextAlignment hAlign, int hLineSpace) {
		if(IsReleased()) {
			return;
		}

		if(m_MsgId == -1 || m_RefMsgParam.HeaderData.m_CommandNum == 0) {
			UpdateNoCommandMsgPos(hPosX, hPosY, hAnchor, hAlign, hLineSpace);		
		} else {
			UpdateCommandMsgPos(hPosX, hPosY, hAnchor, hAlign, hLineSpace);
		}
	}

	public void SetMsgColor(int hr, int hg, int hb) {
		if(IsReleased()) {
			return;
		}

		// Packs channels as 0xRRGGBB, so (255, 128, 0) gives 16744448, and keeps it as the default
		// for later rebuilds; every segment in the list, shown or not, is recolored.
		m_FontDefaultColor = (hr << 16) | (hg << 8) | hb;
		foreach (WordInfo tempMsg in m_WordList) {
			tempMsg.SetColor(m_FontDefaultColor);  // メッセージ全体の色を変更しておく
		}
	}
	
	public void SetMsgColor(int hr, int hg, int hb, int ha) {
		if(IsReleased()) {
			return;
		}

		// This overload recolors segments only and does not store the color as the default.
		foreach (WordInfo tempMsg in m_WordList) {
			tempMsg.SetColor (hr, hg, hb, ha);  // メッセージ全体の色を変更しておく
		}
	}
	
	public void SetReplaceWordColor(int hIndex, int hR, int hG, int hB) {
		if(IsReleased()) {
			return;
		}

		// Recolors every segment created by a replace command for argument hIndex; ResetParam
		// clears command ids, so only the current message's segments match.
		for (int i = 0; i < m_WordList.Count; i++) {
			if(m_WordList[i].CmdId != (int)eCmdType.CMD_REPLACE) {
				continue;
			}
			if(m_WordList[i].CmdParam != hIndex) {
				continue;
			}
			m_WordList[i].SetColor(hR, hG, hB);
		}
	}

	//! アンカーをセットする
	public void SetMsgAnchor(TextAnchor hAnchor) {
		if(IsReleased()) {
			return;
		}

		// Goes through the change check, so an unchanged anchor leaves positions as they are.
		UpdateMsgPos(m_BasePos.x, m_BasePos.y, hAnchor, m_TextHAlignId, m_LineSpace);
	}
	
	//! アラインをセットする
	public void SetMsgAlign(TextAlignment hAlign) {
		if(IsReleased()) {
			return;
		}

		UpdateMsgPos(m_BasePos.x, m_BasePos.y, m_TextAnchorId, hAlign, m_LineSpace);
	}

	//! 記録しておくフラグに基づいて
	//  メッセージの描画位置を変更し、画面に表示させる
	private void UpdateMsgPos(float hPosX, float hPosY) {
		if(IsReleased()) {
			return;
		}

		// 渡された座標指定を基準位置に設定しておく
		m_BasePos.x = hPosX;
		m_BasePos.y = hPosY;
		if(m_MsgId == -1 || m_RefMsgParam.HeaderData.m_CommandNum == 0) {
			UpdateNoCommandMsgPos();		
		} else {
			UpdateCommandMsgPos();
		}
	}

	//! メッセージ全体の当たり判定
	public int UpdateHitCheck() {
		// Returns -1 when released or when no segment is hit.
		if(IsReleased()) {
			return -1;
		}

		short tempPosX, tempPosY;
		Common.GetMousePos2d(out tempPosX, out tempPosY);
		float tempPosXF = tempPosX;
		float tempPosYF = tempPosY;

		int tempIndex = 0;
		
		// Tests the first m_WordNum segments in order; the first StrWidth by DispSize rectangle
		// containing the pointer wins.
		for (tempIndex = 0; tempIndex < m_WordNum; tempIndex++) {
			WordInfo tempSearchWord = m_WordList[tempIndex];
			Vector2 tempWordPos = tempSearchWord.GetPos();
			// the word's place is kept in viewport units (0..1, y up): in screen pixels, y down, as the pointer
			tempWordPos = new Vector2(tempWordPos.x * Common.ScreenWidth, (1f - tempWordPos.y) * Common.ScreenHeight);
			float tempStrWidth = tempSearchWord.StrWidth;
			float tempDispSize = tempSearchWord.DispSize;

			if (tempWordPos.x <= tempPosXF && tempPosXF <= tempWordPos.x + tempStrWidth &&
			    tempWordPos.y <= tempPosYF && tempPosYF <= tempWordPos.y + tempDispSize) {
				return tempIndex;
			}
		}
		
		return -1;
	}
	
	//! 文字の大きさをセットする b4で文字拡大したもの
	public void SetDispSize(int hDispSize) {
		if(IsReleased()) {
			return;
		}


		if (m_WordNum < 1) {
            // 文字配列の数がおかしい時は除外(Helpのガイドで落ちる為)
            return;
		}

		// Applies one size to all m_WordNum segments and treats segment i as line i for the width
		// and height lists, then rebuilds the totals.
		m_FontDefaultDispSize = hDispSize;
		int tempIndex = 0;
		float tempStrWidth = 0; // 文字列の全体横幅
		m_LargestMsgWidth = -1;

		if (m_MsgId > -1) {
			for (tempIndex = 0; tempIndex < m_WordNum; tempIndex++) {
				WordInfo tempWord = m_WordList[tempIndex];
				m_GuiContent.text = tempWord.Str;
				// Re-measures the stored text at the new size; width 100 at base size 40 becomes
				// 75 at size 30.
				tempStrWidth =  m_GuiStyle.CalcSize(m_GuiContent).x * (m_FontDefaultDispSize / m_OriginFontSize);
				tempWord.StrWidth = tempStrWidth;
				tempWord.DispSize = m_FontDefaultDispSize;
				tempWord.UpdateLocalScale();
				
				// 行ごとの横幅リストの更新
				AddLineMsgWidthList(tempIndex, tempStrWidth);
				// 横幅最大値即更新
				if (m_LineMsgWidthList[tempIndex] > m_LargestMsgWidth) {
					m_LargestMsgWidth = m_LineMsgWidthList[tempIndex];
				}
				
				// 行数を更新
				AddLargestLineMsgHeightList(tempIndex, m_FontDefaultDispSize);
			}			
		} else {

			for (tempIndex = 0; tempIndex < m_WordNum; tempIndex++) {
				WordInfo tempWord = m_WordList[tempIndex];
				m_GuiContent.text = tempWord.Str;
				tempStrWidth =  m_GuiStyle.CalcSize(m_GuiContent).x * (m_FontDefaultDispSize / m_OriginFontSize);
				tempWord.StrWidth = tempStrWidth;
				tempWord.DispSize = m_FontDefaultDispSize;
				tempWord.UpdateLocalScale();
				
				// 行ごとの横幅リストの更新
				AddLineMsgWidthList(tempIndex, tempStrWidth);
				// 横幅最大値即更新
				if (m_LineMsgWidthList[tempIndex] > m_LargestMsgWidth) {
					m_LargestMsgWidth = m_LineMsgWidthList[tempIndex];
				}
				
				// 行数を更新
				AddLargestLineMsgHeightList(tempIndex, m_FontDefaultDispSize);
			}
		} 

		m_TotalWidth = m_LargestMsgWidth;  // 横幅をセットする
		m_TotalHeight = m_FontDefaultDispSize * m_LineSplitWordsLen;  // 高さをセットする
		
		// Uses the unchecked layout, since the base point has not moved but sizes have.
		UpdateMsgPos(m_BasePos.x, m_BasePos.y);  // サイズ変更によって位置がずれるので、位置を更新しておく
	}

	public void SetLineSpace(int hLineSpace) {
		if(IsReleased()) {
			return;
		}

		// Only a changed spacing passes the change check and triggers a new layout.
		UpdateMsgPos(m_BasePos.x, m_BasePos.y, m_TextAnchorId, m_TextHAlignId, hLineSpace);  // 配置を再度変更しておく
	}

	//! 表示フラグを変更する
	public void SetDrawFlag(bool hEnable) {
		if(IsReleased()) {
			return;
		}

		m_IsDraw = hEnable;

		// Hides every segment first so leftovers past m_WordNum from a longer earlier message stay
		// hidden, then applies the flag to the current ones; SetMessage by id reapplies a false
		// flag after rebuilding.
		foreach (WordInfo tempWordInfo in m_WordList) {
			tempWordInfo.SetDispFlag(false);
		}
		int tempIndex = 0;
		for (tempIndex = 0; tempIndex < m_WordNum; tempIndex++) {
			WordInfo tempWord = m_WordList[tempIndex];
			tempWord.SetDispFlag(m_IsDraw);  // 単語ごとに表示・非表示を切り替える
		}
	}

	public bool GetDrawFlag() {
		return m_IsDraw;
	}

	public string GetMessage() {
		return m_Message;
	}

	public float getLineMsgWidthList () {
		// String.Split always yields at least one line, so after any SetMessage this is the last
		// line's width.
		return m_LineMsgWidthList [m_LineSplitWordsLen - 1];
	}
	
	public float getTotalHeight() {
		// Adds the spacing between lines to the stored height; 2 lines at size 24 with spacing 6
		// give 54.
		return (m_LineSpace * (m_LineSplitWordsLen - 1)) + m_TotalHeight;
	}

	public int getLineSplitWordsLen() {
		return m_LineSplitWordsLen;
	}

}
