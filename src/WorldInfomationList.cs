/*
 * Shows the information list five titles per page, with up and down arrow buttons, and draws each
 * title as a button beside a fixed sender label and its start date. Titles come from
 * ComWorld.NetInfomationList, whose infoList holds two display pages at once: odd pages read
 * entries 0 to 4 and even pages read entries 5 to 9. Moving to a page in another pair sends
 * SendReqInfomationList for that pair, and the screen redraws when OnNetRecvComplete arrives.
 * Moving within a pair redraws at once through UpdateItemDisp, which clamps the page, fills the
 * title cache and sets the arrows. Picking a title stores its title, date and overall index in
 * ComWorld and fades to the information sequence.
 */
using UnityEngine;
using nsCommon;
using nsWorldNet;

//=============================================================
// WorldInfomationList
//=============================================================
public class WorldInfomationList : WorldMenuBase
{
	private const string SENDER_NAME = "System";		// お知らせ送信者名
	
	//-------------------------------------------------------
	private string[] m_ReplaceInfoTitle;	// タイトル置き換えのテキスト格納
	/// <summary>
	/// Image IDs for the arrow page counts. Entries 4 and 5 are the images replaced on the up and
	/// down arrows, and the entry chosen by a page's item count (0 to 5) replaces them, so that
	/// count must stay within 0 to 5.
	/// </summary>
	private int[] m_SrcNumImgList = new int[]{ 0, 4899, 4900, 4901, 4910, 4902 };	// 置き換え数字画像テーブル
	
	// アニメ番号
	private enum eAnmNo
	{
		BG1 = 0,		// 左背景
		BG2,			// 右背景
		BASE,			// 基本
		ARROW,			// 矢印
		NUM,
	}

	
	//-------------------------------------------------------
	// 変数
	private int m_TotalNum;				// 総数
	private int m_DispNum;				// 表示数
	private int m_PageNum;				// ページ数
	private int m_PageNo;				// ページ番号
	private int m_StartIdx;				// 開始インデックス
	
	
	//-------------------------------------------------------
	//-------------------------------------------------------
	//-------------------------------------------------------
	//************************************************
	// Initialize
	//************************************************
	protected override void Start() {
		// 初期化
		m_Anm = new int[(int)eAnmNo.NUM];
		m_ReplaceInfoTitle = new string[5];			// 1ページの表示数

		// アニメ初期化
		InitializeAnime();
		
		// 表示初期化
		m_StartIdx = 0;								// 開始インデックス
		m_DispNum = 0;								// 表示数
		m_PageNum = 0;								// ページ数
		// Starts from the page kept in ComWorld, so coming back from an information screen can
		// reopen the same page; UpdateItemDisp clamps it to 1..m_PageNum.
		m_PageNo = ComWorld.InfoListDispPageNo;		// ページ番号

		// 総数　※タイトルと本文とどちらが先に取得されるか分からないのでどちらか一方でOK
		m_TotalNum = 0;
		if( ComWorld.NetInfomationList.infoList != null ) {
			m_TotalNum = ComWorld.NetInfomationList.count;
		}
		ComWorld.InfoListTotal = m_TotalNum;		// 表示インフォメーション一覧総数の設定＆インフォメーション画面から戻ってきた時に使用

		// ページ数
		m_PageNum = m_TotalNum / 5 + (( m_TotalNum % 5 > 0 ) ? 1 : 0 );
		Common.DebugLog( "PageNum:" + m_PageNum );
		
		// 非表示
		if( m_TotalNum == 0 ) {
			m_DispNum = 0;
			m_PageNum = 0;
			
			// 矢印
			m_RefFlaUI.SetDrawFlag( m_Anm[(int)eAnmNo.ARROW],	false );
		}
		// 表示
		else {
			// 矢印
			InitializeArrow();
			
			// 表示実行
			UpdateItemDisp();
		}
	}


	//************************************************
	// アニメ初期化
	//************************************************
	void InitializeAnime() {
		// 左右背景のアニメを再生
		int[] layer = new int[] {
			2,
			4,
			2,
			0 };
		// The layer, score and animation-list arrays are read in parallel by eAnmNo index, so each
		// must keep one entry per enum value before NUM.
		int[] score = new int[] {
			142,
			143,
			240,
			240 };
		string[][] anm = new string[][] {
			nsCOMMON.common_anm_data.AnmList,
			nsCOMMON.common_anm_data.AnmList,
			nsWORLD.world_anm_data.AnmList,
			nsWORLD.world_anm_data.AnmList };

		// Each handle is stored in its eAnmNo slot of m_Anm and stopped right after creation;
		// WorldMenuBase.OnDestroy clears every handle in m_Anm.
		for( int i = 0; i < (int)eAnmNo.NUM; i++ ) {
			m_Anm[i] = m_RefFlaUI.SetData( layer[i],			// レイヤ番号
											anm[i], 			// マネージャ
											score[i],			// スコア番号
											true );
											
			// 停止
			m_RefFlaUI.StopAnime( m_Anm[i] );
		}
	}
	
	
	//************************************************
	// 矢印ボタン生成
	//************************************************
	void InitializeArrow() {
		// ボタン番号
		int[] imgID = new int[] {
			4898,
			4896 }; 

		// ボタン生成
		ButtonUI.ButtonDelegate del = this.OnUpArrow;
		// Frame numbers for the up button's four state changes. The down button uses the same
		// animation with frames 6 to 9.
		short frameOutUp		= 1;		// なし→通常
		short frameNomalToOFF	= 2;		// 通常→非表示
		short frameOFFToNomal 	= 3;		// 非表示→通常
		short frameNormalOut	= 4;		// 通常→なし

		// 上
		int target = m_Anm[(int)eAnmNo.ARROW];
		// Both arrow buttons live on the ARROW animation and are told apart by image ID, the same
		// IDs the enable and disable methods pass to SetButtonEnable.
		m_ButtonUI.AddButton( target, imgID[0], del, frameOutUp, frameNomalToOFF, frameOFFToNomal, frameNormalOut );

		// 下
		frameOutUp				= 6;		// なし→通常
		frameNomalToOFF 		= 7;		// 通常→非表示
		frameOFFToNomal			= 8;		// 非表示→通常
		frameNormalOut			= 9;		// 通常→なし
		del = this.OnDownArrow;
		m_ButtonUI.AddButton( target, imgID[1], del, frameOutUp, frameNomalToOFF, frameOFFToNomal, frameNormalOut );
	}
	
	
	//************************************************
	// 上矢印ボタン：不可状態
	//************************************************
	void DisableUpArrow() {
		// ボタン番号
		int btnID = 4898;
		int numIDUp = 4889;			// 数字
		int numIDDown = 4891;		// 数字

		// ボタンの無効化
		int index = m_Anm[(int)eAnmNo.ARROW];
		// The disabled arrow passes -1 instead of an image ID for its two digit images and its
		// count image, while EnableUpArrow passes the images' own IDs and a count image.
		m_ButtonUI.SetButtonEnable( index, btnID, false );
		
		// 数字置き換え
		m_RefFlaUI.ReplaceImageTex(index, numIDUp, -1 );
		m_RefFlaUI.ReplaceImageTex(index, numIDDown, -1 );
		m_RefFlaUI.ReplaceImageTex(index, m_SrcNumImgList[4], -1 );	// 数字
	}


	//************************************************
	// 下矢印ボタン：不可状態
	//************************************************
	void DisableDownArrow() {
		// ボタン番号
		int btnID = 4896;
		int numIDUp = 4892;			// 数字
		int numIDDown = 4894;		// 数字

		// ボタンの無効化
		int index = m_Anm[(int)eAnmNo.ARROW];
		m_ButtonUI.SetButtonEnable( index, btnID, false );
		
		// 数字置き換え
		m_RefFlaUI.ReplaceImageTex(index, numIDUp, -1 );
		m_RefFlaUI.ReplaceImageTex(index, numIDDown, -1 );
		m_RefFlaUI.ReplaceImageTex(index, m_SrcNumImgList[5], -1 );	// 数字
	}
	
	
	//************************************************
	// 上矢印ボタン：可状態
	//************************************************
	void EnableUpArrow( int hNum ) {
		// ボタン番号
		int btnID = 4898;
		int numIDUp   = 4889;		// 数字
		int numIDDown = 4891;		// 数字

		// ボタンの有効化
		int index = m_Anm[(int)eAnmNo.ARROW];
		m_ButtonUI.SetButtonEnable( index, btnID, true );
		
		// 数字置き換え
		m_RefFlaUI.ReplaceImageTex(index, numIDUp,   numIDUp );
		m_RefFlaUI.ReplaceImageTex(index, numIDDown, numIDDown );
		// hNum is an item count from GetPageDispNum, 0 to 5, and is used directly as the index
		// into m_SrcNumImgList.
		m_RefFlaUI.ReplaceImageTex(index, m_SrcNumImgList[4], m_SrcNumImgList[hNum] );	// 数字
	}


	//************************************************
	// 下矢印ボタン：可状態
	//************************************************
	void EnableDownArrow( int hNum ) {
		// ボタン番号
		int btnID = 4896;
		int numIDUp = 4892;			// 数字
		int numIDDown = 4894;		// 数字

		// ボタンの有効化
		int index = m_Anm[(int)eAnmNo.ARROW];
		m_ButtonUI.SetButtonEnable( index, btnID, true );
		
		// 数字置き換え
		m_RefFlaUI.ReplaceImageTex(index, numIDUp,   numIDUp );
		m_RefFlaUI.ReplaceImageTex(index, numIDDown, numIDDown );
		// Mirrors EnableUpArrow on the down arrow's images, with entry 5 as the image being
		// replaced.
		m_RefFlaUI.ReplaceImageTex(index, m_SrcNumImgList[5], m_SrcNumImgList[hNum] );	// 数字
	}
	
	
	//************************************************
	// ページ内容の更新
	//************************************************
	void UpdateItemDisp() {
		// Without this return, Clamp below would get an upper bound of 0 under the lower bound of
		// 1.
		if( m_PageNum < 1 ) return;					// ※内容がないので
		
		// 表示位置
		m_PageNo = nsCommon.Common.Clamp( m_PageNo, 1, m_PageNum );
		// Each fetched list holds two pages, so even pages start at entry 5 and odd pages at entry
		// 0; page 3 starts at entry 0 of the list fetched for pages 3 and 4.
		m_StartIdx = ( m_PageNo % 2 == 0 ) ? 5 : 0;
		
		// 描画枚数
		m_DispNum = GetPageDispNum( m_PageNo );

		// 表示設定
		UpdateInfomationTitle();

		// 矢印の有効
		UpdateArrowDisp();
	}
	
	
	//************************************************
	// ページ表示内容の個数
	//************************************************
	int GetPageDispNum( int hPageNo ) {
		// Counts the items left from this page on, clamped to 0..5. With 12 items, page 3 gives 12
		// - 10 = 2 and page 2 gives 7, clamped to 5.
		int num = m_TotalNum - ( hPageNo - 1 ) * 5;	// 表示できる総数を超えていたら削る
		num = nsCommon.Common.Clamp( num, 0, 5 );
		return num;
	}
	
	
	//************************************************
	// インフォメーションタイトルの設定
	//************************************************
	void UpdateInfomationTitle() {
		int yPos = 145;										// 表示位置Y座標
		int yArea = 48;										// 表示領域Y

		int idx = 0;
		for( int i = 0; i < m_DispNum; i++ ) {
			// This is an index into the fetched pair only, not into the whole list.
			idx = i + m_StartIdx;
			
			// タイトル&送信者&日付
			m_ReplaceInfoTitle[i] = ComWorld.NetInfomationList.infoList[idx].title.Clone() as string;
			// The string GuiUtil.IsOverViewRect returns for the same rect the row's button uses is
			// what OnGUIUpdate shows as that button's label.
			m_ReplaceInfoTitle[i] = GuiUtil.IsOverViewRect( m_ReplaceInfoTitle[i], new Rect(103.0f, yPos + i * yArea, 285.0f, 30.0f ), m_GuiSkin.button, false );
		}
	}
	
	
	//************************************************
	// 矢印動作
	//************************************************
	void UpdateArrowDisp() {
		int prev = m_PageNo - 1;		// 前のページ
		int next = m_PageNo + 1;		// 次のページ

		// Clamped so GetPageDispNum never sees page 0 or a page past the last. The clamped counts
		// matter only when the matching arrow is enabled.
		if( prev < 1		) prev = 1;			// ※上の時に番号で操作してしまわないように補正
		if( next > m_PageNum ) next = m_PageNum;			// ※　〃　下

		int nextNum = GetPageDispNum( next );
		int prevNum = GetPageDispNum( prev );
		
		// 上
		if( m_PageNo == 1 ) {
			// 無効化
			DisableUpArrow();
		}
		else {
			// 可
			EnableUpArrow( prevNum );
		}
		
		// 下
		if( m_PageNo == m_PageNum ) {
			// 無効化
			DisableDownArrow();
		}
		else {
			// 可
			EnableDownArrow( nextNum );
		}
	}


	//************************************************
	// 前のページに戻る
	//************************************************
	void OnUpArrow() {
		int ansPageNo = 0;		// 要求ページ番号

		ComWorld.Sound.PlaySeButton();		// 決定音

		// Clamp keeps the page in 1..m_PageNum after stepping back.
		--m_PageNo;
		m_PageNo = nsCommon.Common.Clamp( m_PageNo, 1, m_PageNum );

		// ページ２の時
		if( ( m_PageNo % 2 ) == 0 ) {	
			// An even page after stepping back belongs to another pair: going from 3 to 2 requests
			// pair 1, which holds pages 1 and 2, and the redraw waits for OnNetRecvComplete.
			ansPageNo = m_PageNo / 2;

			// サーバーに要求					
			ComWorld.NetMain.SendReqInfomationList( ansPageNo );
		}

		// ページ１は表示
		else UpdateItemDisp();
	}


	//************************************************
	// 次のページに進む
	//************************************************
	void OnDownArrow() {
		int ansPageNo = 0;		// 要求ページ番号
		
		ComWorld.Sound.PlaySeButton();		// 決定音

		++m_PageNo;
		m_PageNo = nsCommon.Common.Clamp( m_PageNo, 1, m_PageNum );
		
		// ページ１の時
		if( ( m_PageNo % 2 ) != 0 ) {	
			// Rounds up to the pair this page opens: page 3 requests 3 - 1 = 2 and page 5 requests
			// 5 - 2 = 3.
			ansPageNo = m_PageNo - m_PageNo / 2;		// 2ページ単位の要求番号（切り上げ）

			// サーバーに要求					
			ComWorld.NetMain.SendReqInfomationList( ansPageNo );
		}
		
		// ページ２は表示
		else UpdateItemDisp();
	}
	
	protected override void OnDestroy()
	{
		if( m_ReplaceInfoTitle != null ) {
			m_ReplaceInfoTitle = null;
		}

		base.OnDestroy ();
	}

	//-------------------------------------------------------
	//-------------------------------------------------------
	//-------------------------------------------------------
	//************************************************
	// 更新
	//************************************************
	protected override void OnUpdate() {

	}

	
	//************************************************
	// OnGUI
	//************************************************
	protected override void OnGUIUpdate() {
	
		// 座標系
		int yPos = 145;										// 表示位置Y座標
		int yArea = 48;										// 表示領域Y
		
		// 表示用
		string text = "";
		int date = 0;
		int id = 0;
		int num = 0;

		int x = 103;
		int y = yPos;
		int width = 285;		// 幅
		int height = 30;		// 高さ
		for( int i = 0; i < m_DispNum; i++ ) {
			// 座標加算
			y = yPos + i * yArea;
			
			// 配列番号&表示数で進める
			int idx = i + m_StartIdx;

			text = ComWorld.NetInfomationList.infoList[idx].title.Clone() as string;
			text = GuiUtil.IsOverViewRect( text, new Rect(x, y, width, height ), m_GuiSkin.button, false );
			date = ComWorld.NetInfomationList.infoList[idx].startDate;		// 生成順
			id = ComWorld.NetInfomationList.infoList[idx].id;
			// Position in the whole list rather than in the fetched pair: page 3, row 1 gives 2*5
			// + 1 = 11.
			num = ( m_PageNo - 1 ) * 5 + i;	// 一括リストで何番目か
			
			// お知らせ本文への遷移用ボタン
			if( GuiUtil.Button(new Rect(x, y, width, height ) , m_ReplaceInfoTitle[i] )) {
				// 本文設定
				ComWorld.WldInfoData.m_Title = ComWorld.NetInfomationList.infoList[idx].title;			// お知らせ用に保持
				// Title and date are kept here because the reply to SendReqInfomation fills only
				// m_Infomation in WorldNetReceive.RecvInfomation.
				ComWorld.WldInfoData.m_Date = ComWorld.NetInfomationList.infoList[idx].startDate;
				ComWorld.InfoIndex = num;													// 配列要素番号を渡す

				// サーバーに送信
				ComWorld.NetMain.SendReqInfomation( id );										// idで本文取得

				// This sets m_IsChangeSeq in WorldMenuBase, which stops button handling and
				// OnUpdate while the fade runs.
				SetNextSequenceUseFade( ComWorld.eSeq.INFOMATION );
			}

			// 送信者
			GUI.Label(new Rect(421, y, 152, height ), SENDER_NAME );
			
			// 日付
			GUI.Label(new Rect(595, y, 114, height ), Common.GetDateStringYYMMDD(date) );
		}
	}
	
	
	//************************************************
	// Net受信
	//************************************************
	public override void OnNetRecvComplete( eWorldNetParamType hType ) {
		// 表示実行
		UpdateItemDisp();
	}
}
