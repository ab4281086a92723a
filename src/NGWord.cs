/*
 * Masks banned words and phone numbers in user text with asterisks and reports whether anything
 * changed. Load reads a binary word table from bytes held by ComLoad into static arrays, and the
 * checks use those arrays. Each check first masks phone numbers, then replaces every searched word
 * in turn and compares the result with the original text; the ref string is left in its masked
 * form. Name checks search the whole table, the others skip the last m_ExcludeNum entries, and the
 * shared m_SearchNum is rewritten on each call.
 */
using UnityEngine;
using System.IO;
using System.Text.RegularExpressions;
using System;
using System.Text;
using nsCommon;
public static class ComNGWord
{
/// <summary>
/// Results of the input checks; only name checks return CONTAIN_SPACE.
/// </summary>
public enum eResult {
		OK,
		NO_INPUT,
		CONTAIN_NG,
		CONTAIN_SPACE,
		NUM,
	};

	// 検査タイプ
	public enum eSearchType {
		NORMAL,
		CHECK_NAME,
	};

	// ファイルからヘッダデータを差し引いた先にNGワードが記載されている
	public struct stNGWordHeaderData {
		public int m_MsgByteSize;
		public int m_DataOfs;
		
		public void Initialize()
		{
			m_MsgByteSize = 0;
			m_DataOfs = 0;
		}
	}
	
	//フィアルから読み出した内容
	public struct stNGWordParam{
		public stNGWordHeaderData m_HeaderData;
		public string m_Str;
		public void Initialize(){
			m_Str = string.Empty;
		}
	}

	// .ngwordファイルのヘッダデータの基本サイズ
	private const int MSG_HEADER_SIZE = 8;
	
	// 置き換えしないNGワードの数
	static int m_ExcludeNum;
	// 実際にあるNGワードの数
	static int m_NgWordNum;
	// 検査するワードタイプによって次検査ワードの数が異なる
	static int m_SearchNum;
	//Bytesデータから.ngwordファイルを読み出した結果を確保する
	static ComNGWord.stNGWordParam[] m_Param;
	
	// 伏字リストの参照限界
	static int m_AsteriskListLen;
	
	// NGワードのロードが完了したかどうか
	static bool m_IsLoadComp;
	
	// 伏字の定義データ
	static string[] m_AsteriskList = {
		"*",
		"**",
		"***",
		"****",
		"*****",
		"******",
		"*******",
		"********",
		"*********",
		"**********",
	};

	static ComNGWord()
	{
		// The list holds 10 entries, so masks are capped at ten asterisks.
		m_AsteriskListLen = m_AsteriskList.Length;
		m_IsLoadComp = false;
	}
	
	//--------------------------------------------------
	// 読込関連
	//--------------------------------------------------

	// Bytesファイルから読み込む
	public static void Load() 
	{
		//============================================>>
		//ビルド時に生成されたバイトデータから、情報を取得する
		// バイトデータから解析する
		Stream f = new MemoryStream(ComLoad.m_WwwNgWordList.bytes);
		
		int fsize = (int)f.Length;
		Common.DebugLog(ComLoad.m_WwwNgWordList.url + " fileSize " + fsize);
		// A buffer under two bytes leaves the table unloaded, and IsContainNGWord then returns
		// false.
		if( fsize < 2 ) {
			m_IsLoadComp = false;
			return;
		}
		
		byte[] buf = new byte[fsize];
		BinaryReader bf= new BinaryReader(f);
		bf.Read(buf, 0, fsize);
		bf.Close();
		f.Close();
		f = null;
		

		// Layout: int32 word count at offset 0, int32 excluded count at 4, int32 offset of the
		// entry table at 8, all read by BitConverter in the machine's byte order.
		m_NgWordNum = BitConverter.ToInt32(buf, 0);//変算し得られる、ヘッダーファイルに記載のデータの量
		
		m_Param		= new stNGWordParam[m_NgWordNum];//NGワードをconfファイルから読み取った領域を確保する

		m_SearchNum = m_NgWordNum;
		
		// 変数の初期化
		for( int no1 = 0; no1 < m_Param.Length; no1++ ) {
			m_Param[no1] = new stNGWordParam();
			m_Param[no1].Initialize();
		}
		
		//ここで置換しても問題ないNGワードの数を取得
		m_ExcludeNum = BitConverter.ToInt32(buf, 4);
		//ここから実際のワードの情報までの長さをオフセットを取得
		int headerOfs = BitConverter.ToInt32(buf, 8);

		Common.DebugLog("headerOfs:"+headerOfs);
		Common.DebugLog("m_ExcludeNum:"+m_ExcludeNum);
		Common.DebugLog("NGWordNum:"+m_NgWordNum);
		//NGワードのデータを1つ1つ読み込む
		byte[] temp = null;
		// Entry i sits at headerOfs + i*8, its byte size first and its data offset after it; with
		// headerOfs 12, entry 2 is read from bytes 28 and 32.
		for(int no1 = 0; no1 < m_NgWordNum; no1++) {
			//文字列のバイトサイズを取得
			m_Param[no1].m_HeaderData.m_MsgByteSize = BitConverter.ToInt32 (buf, headerOfs + (no1 * MSG_HEADER_SIZE));//サイズ
			//文字列のオフセットを取得
			m_Param [no1].m_HeaderData.m_DataOfs = BitConverter.ToInt32 (buf, headerOfs + (no1 * 8) + 4); //先頭データ
			
			temp = new byte[m_Param [no1].m_HeaderData.m_MsgByteSize];
			
			Buffer.BlockCopy (buf, m_Param [no1].m_HeaderData.m_DataOfs, temp, 0, m_Param [no1].m_HeaderData.m_MsgByteSize); //コピー元1番目の要素,コピー先,コピー先1番目の要素,何バイト
			
			// Words are decoded as UTF-8, so the later asterisk count follows characters, not
			// bytes.
			m_Param [no1].m_Str = Encoding.UTF8.GetString (temp);
		}
		
		temp = null;
		
		buf  = null;
		//<<============================================

		m_IsLoadComp = true;
		// On phone builds the downloaded source is disposed and cleared once the words are copied
		// out.
		if (Common.CheckPhone()) {
			ComLoad.m_WwwNgWordList.Dispose();
			ComLoad.m_WwwNgWordList = null;
		}
	}


	//--------------------------------------------------
	// チェック関連
	//--------------------------------------------------
	
	// 入力テキストのチェック
	public static eResult CheckInputWord( ref string hTargetStr, eSearchType hType )
	{
		// An empty name is rejected before any masking; NORMAL checks accept empty text.
		if( hType == eSearchType.CHECK_NAME && hTargetStr.Length < 1 ) {
			return eResult.NO_INPUT;
		}
		
		int asterisLen = 0;
		string beforeStr = hTargetStr;
		
		IsContainPhoneNumber( ref hTargetStr );
		
		if( hType == eSearchType.CHECK_NAME ) {
			m_SearchNum = m_NgWordNum;
		} else {
			// The excluded words are the last m_ExcludeNum entries of the table and are searched
			// only for names.
			m_SearchNum = m_NgWordNum - m_ExcludeNum;
		}
		for( int no1 = 0; no1 < m_SearchNum; no1++ ) {
			// A word of length L becomes L asterisks, capped at ten: "abc" becomes "***", and a
			// 12-character word becomes ten asterisks.
			asterisLen = m_Param[no1].m_Str.Length - 1;
			
			if( asterisLen > m_AsteriskListLen - 1 ) {
				asterisLen = m_AsteriskListLen - 1;
			}
			hTargetStr = hTargetStr.Replace(m_Param[no1].m_Str, m_AsteriskList[asterisLen]);
		}
		
		// Phone masking also changes the text, so "03-1234-5678" alone returns CONTAIN_NG.
		if( beforeStr != hTargetStr ) {
			return eResult.CONTAIN_NG;
		}
		// The space check runs only when nothing was masked, so CONTAIN_NG wins over
		// CONTAIN_SPACE.
		if( hType == eSearchType.CHECK_NAME && IsContainSpace( hTargetStr ) ) {
			return eResult.CONTAIN_SPACE;
		}
		return eResult.OK;
	}
	
	// 入力テキストのチェック（ゲーム内でNGになるという図の回避のための通常検査メソッド  NGを伏せるという動きをするが、））
	public static eResult CheckInputWordNormal( ref string hTargetStr, bool hUnInputOk )
	{
		// With hUnInputOk true, empty text goes on and returns OK.
		if( hUnInputOk == false && hTargetStr.Length < 1 ) {
			return eResult.NO_INPUT;
		}
		
		int asterisLen = 0;
		string beforeStr = hTargetStr;
		
		IsContainPhoneNumber( ref hTargetStr );
		
		// 通常モードはゲーム関連（キャラ、武器、クエスト）の名前を排除する
		m_SearchNum = m_NgWordNum - m_ExcludeNum;
		
		// Same masking loop as the normal mode of CheckInputWord, without the space rule.
		for( int no1 = 0; no1 < m_SearchNum; no1++ ) {
			asterisLen = m_Param[no1].m_Str.Length - 1;
			
			if( asterisLen > m_AsteriskListLen - 1 ) {
				asterisLen = m_AsteriskListLen - 1;
			}
			hTargetStr = hTargetStr.Replace(m_Param[no1].m_Str, m_AsteriskList[asterisLen]);
		}
		
		if( beforeStr != hTargetStr ) {
			return eResult.CONTAIN_NG;
		}
		return eResult.OK;
	}
	
	// NGワードを含んでいるかどうか
	public static bool IsContainNGWord( ref string hTargetStr, eSearchType hType )
	{
		// Unlike the other checks, this one reports false and leaves the text unchanged until Load
		// has succeeded.
		if( m_IsLoadComp == false ) {
			return false;
		}
		
		int asterisLen = 0;
		string beforeStr = hTargetStr;
		
		IsContainPhoneNumber( ref hTargetStr );
		
		if( hType == eSearchType.CHECK_NAME ) {
			m_SearchNum = m_NgWordNum;
		} else {
			m_SearchNum = m_NgWordNum - m_ExcludeNum;
		}
		for( int no1 = 0; no1 < m_SearchNum; no1++ ) {
			asterisLen = m_Param[no1].m_Str.Length - 1;
			
			if( asterisLen > m_AsteriskListLen - 1 ) {
				asterisLen = m_AsteriskListLen - 1;
			}
			hTargetStr = hTargetStr.Replace(m_Param[no1].m_Str, m_AsteriskList[asterisLen]);
		}
		
		if( beforeStr != hTargetStr ) {
			return true;
		}
		return false;
	}
	
	// 文字列に電話番号を含んでいたら伏字に変更
	//電話番号のハイフン区切りチェック
	//電話番号である文字列が、入っていた場合に、検査元の文字列を書き換える
	//置換処理をしているかしていないか、を返す
	public static bool IsContainPhoneNumber( ref string hStr )
	{
		// Matches 2 to 5 digits, 1 to 4 digits and 4 digits joined by hyphens, such as
		// "090-1234-5678"; each match becomes ten asterisks, and digits without hyphens are not
		// matched.
		string strPat = @"\d{2,5}-\d{1,4}-\d{4}";
		
		bool found = Regex.IsMatch(hStr, strPat);
		
		if( found == true ) {
			hStr = Regex.Replace(hStr, strPat, "**********");
			return true;
		}
		return false;
	}
	
	// 文字列がすべて空白かどうか
	public static bool IsSpaceOnly( string hStr )
	{
		string pat = @"\S";
		Regex r = new Regex(pat);
		// True when no non-whitespace character exists, including for an empty string.
		return r.Matches(hStr).Count < 1;
	}
	
	// 文字列に空白を含んでいるかどうか
	public static bool IsContainSpace( string hStr )
	{
		string pat = @"\s";
		Regex r = new Regex(pat);
		// Any whitespace counts, including tabs, line breaks and, since .NET's \s is
		// Unicode-aware, full-width spaces.
		return r.Matches(hStr).Count > 0;
	}
}
