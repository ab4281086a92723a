/*
 * Shows one world information entry at a time: three fixed lines for sender, subject and date,
 * plus a scrollable body split into one message per text line. The up and down arrows move an
 * index through ComWorld.InfoListTotal entries. Each move recomputes the display and network page
 * numbers, then requests either a new list page or the entry's details. OnNetRecvComplete turns a
 * list reply into a details request and a details reply into a redraw. OnUpdate works out which
 * body lines are near the scroll position, and OnGUIUpdate draws only those.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldInfomation : WorldMenuBase
{
	
	public Rect m_SenderRect;
	public Rect m_SubjectRect;
	public Rect m_DateRect;
    public Rect m_ScrollArea;
	public int m_FakeBarX;
	public int m_FakeBarY;
	
	private GuiMessage[] m_GuiMsg;					// 固定メッセージ
	/// <summary>
	/// Grows to the largest line count shown so far and is not shrunk while the screen is open;
	/// m_InfoGuiMsgNum says how many entries are current.
	/// </summary>
	private List<GuiMessage> m_InfoMsgList;
	
	// 次基本クラス
	private static FontObject		m_FontObj;

	
	// 通常メンバ
	private nsGUI.ScrollGUI m_ScrollGui;			// スクロール管理
	
	/// <summary>
	/// Zero-based position of the shown entry in the whole list, kept between 0 and InfoListTotal -
	/// 1 by UpdateIndex.
	/// </summary>
	private int		m_Index;
	/// <summary>
	/// The visible range of body lines runs from m_ScrCurrent (inclusive) to m_ScrMax (exclusive)
	/// and is recomputed in every OnUpdate.
	/// </summary>
	private int		m_ScrCurrent;
	private int		m_ScrMax;
	
	private int		m_NetPageNo;
	private int		m_PageNo;
	
	private int		m_InfoGuiMsgNum;
	
    /// <summary>
    /// Number of lines kept drawn outside the visible area, counted in font-size steps: 3 before
    /// the first visible line and 3 after the last of 12.
    /// </summary>
    private const int DISP_OFS = 3;
    private const int DISP_MAX = 12;
	
	
	private int m_SrcUpArrowTxtImg = 4891;	// 上へ移動の矢印テクスチャ
	private int m_SrcDownArrowTxtImg = 4894;	// 下へ移動の矢印テクスチャ
	private int m_DstUpArrowTxtImg = 4913;	// 上へ移動の矢印テクスチャ
	private int m_DstDownArrowTxtImg = 4914;	// 下へ移動の矢印テクスチャ
	
	private int[] m_NumImgList = {
		0,		// #HOLDER
		4899,	// Num0
		4900,	// Num1
		4901,	// Num2
		4910,		// バー
		4902,	// ひとけた用
	};

    
    private enum eAnmNo {
        BG1,
        BG2,
        BASE,
        ARROW,
        NUM,
    }
	
	private enum eMsgNo {
        SENDER,
        SUBJECT,
        SEND_DATE,
		NUM,
	};
        
    //---------------
    // Start
    //---------------
    protected override void Start() {
		
        // m_Anm must exist before InitializeAnime fills it, and the arrow setup reads its ARROW
        // entry, so these calls must run in this order.
        m_Anm = new int[(int)eAnmNo.NUM];
        m_ScrollGui = new nsGUI.ScrollGUI();
        
        // アニメの初期化
        InitializeAnime();
		
		// 矢印の初期化
		InitializeArrow();
		
		m_InfoMsgList = null;
		
		m_InfoGuiMsgNum = 0;
		
		// 前回のシーケンスが一覧選択に時は総件数をセットする
		if (ComWorld.PrevSeq == ComWorld.eSeq.WORLD_SEL) {
			if (ComWorld.NetInfomationList.infoList != null) {
				ComWorld.InfoListTotal = ComWorld.NetInfomationList.count;
			} else {
				ComWorld.InfoListTotal = 0;
			}
		}
		
		m_ScrCurrent = 0;
		m_ScrMax = 0;
		
		// Looked up before UpdateInfoMessage, which needs the font size to size the scroll
		// content.
		m_FontObj		= (FontObject)GameObject.Find("CommonObject").GetComponent("FontObject");
		
		// インフォメーションメッセージ作成
		InitializeInfoMessage();
		
		// 引き継いだインデックスで更新
		UpdateIndex(ComWorld.InfoIndex);

		// 矢印の有効無効を設定する
		UpdateArrowDisp();
		
		UpdateInfoMessage();
		
		// スクロール領域の設定
		// スクロールエリア
        m_ScrollGui.SetViewArea(m_ScrollArea.x, m_ScrollArea.y, m_ScrollArea.width, m_ScrollArea.height);
    }

    //---------------
    // Destroy
    //---------------
    protected override void OnDestroy() {

		m_FontObj = null;
		
		// メッセージ解放
		int l;
		if (m_GuiMsg != null) {
			for(l=0;l < m_GuiMsg.Length;l++) {
				m_GuiMsg[l].Release();
			}
			m_GuiMsg = null;
		}
		
		if (m_InfoMsgList != null) {
			for (l = 0; l < m_InfoMsgList.Count; l++) {
				m_InfoMsgList[l].Release();
			}
			m_InfoMsgList.TrimExcess();
			m_InfoMsgList.Clear();
			m_InfoMsgList.Capacity = 0;
			m_InfoMsgList = null;
		}

        base.OnDestroy();
    }

	//------------------------
	// インフォメーションメッセージ初期化
	//------------------------
	private void InitializeInfoMessage() 
	{
		int l = 0;
		
		m_GuiMsg = new GuiMessage[(int)eMsgNo.NUM];		// 固定メッセージ生成
		for(l=0;l<(int)eMsgNo.NUM;l++){
			m_GuiMsg[l] = new GuiMessage();
		}
		
		m_InfoMsgList = new List<GuiMessage>();			// 可変メッセージ生成はここで初期化だけ
	}
	
	//------------------------
	// 可変部メッセージを追加する
	//------------------------
	private void AddInfoGuiMessage(int hIndex)
	{
		// リストにヌル項目がある場合にのみ生成
		if (m_InfoMsgList.Count <= hIndex) {
			m_InfoMsgList.Add(new GuiMessage());
		}
	}
	
	//------------------------
	// インフォメーション更新
	//------------------------
	private void UpdateInfoMessage()
	{
		int l = 0;
		
		// 固定部表示座標設定
		m_GuiMsg[(int)eMsgNo.SENDER].SetMessage(	nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, (int)m_SenderRect.x,	(int)m_SenderRect.y, new object[]{ "System"} );
        m_GuiMsg[(int)eMsgNo.SUBJECT].SetMessage(	nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, (int)m_SubjectRect.x, (int)m_SubjectRect.y, new object[]{ComWorld.WldInfoData.m_Title} );
		m_GuiMsg[(int)eMsgNo.SEND_DATE].SetMessage(	nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, (int)m_DateRect.x,	(int)m_DateRect.y, new object[]{ nsCommon.Common.GetDateString( ComWorld.WldInfoData.m_Date ) } );
		
		// メッセージ設定
		for(l=0;l<m_GuiMsg.Length;l++){
			m_GuiMsg[l].SetMsgAnchor(TextAnchor.UpperLeft);
		} 
		
		// 可変部表示メッセージ作成
		string tmp_str = ComWorld.NetInfomation.information;
		// Each newline-separated piece becomes one message; an empty string still gives one empty
		// line, because Split returns one element.
		string[] buff = tmp_str.Split('\n');
		m_InfoGuiMsgNum = buff.Length;
		for(l = 0;l < m_InfoGuiMsgNum; l++) {
			AddInfoGuiMessage(l);
		}
		
		// スクロール領域の確保とメッセージの表示座標 算出
		int x = (int)m_ScrollArea.x;
		int y = (int)m_ScrollArea.y;
		for (l = 0; l < m_InfoGuiMsgNum; l++) {
			m_InfoMsgList[l].SetMessage(		nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, x, y, new object[]{buff[l]} );
			m_InfoMsgList[l].SetMsgAnchor(TextAnchor.UpperLeft);
			// Each line is placed directly below the previous one, using the height that message
			// reports.
			y += m_InfoMsgList[l].TotalMsgHei;
		}
		// Content height is the stacked line heights plus one font size; for example, three lines
		// of height 20 with font size 20 give 60 + 20 = 80.
		int cont_hei = (y + (int)m_FontObj.m_FontSize00 - (int)m_ScrollArea.y);
		m_ScrollGui.SetContentArea(m_ScrollArea.x, m_ScrollArea.y, m_ScrollArea.width, cont_hei);
	}
	
	//------------------------
	// アニメの初期化
	//---------------
	private void InitializeAnime()
	{
		int[]	pri = new int[(int)eAnmNo.NUM] {
            2,
            4,
            4,
            0,
		};
		
		int[]	dep = new int[(int)eAnmNo.NUM] {
            142,
            143,
            135,
            240,
		};
		
		string[][]	lbl = new string[(int)eAnmNo.NUM][]{
			nsCOMMON.common_anm_data.AnmList,
			nsCOMMON.common_anm_data.AnmList,
			nsCAMP_MESSAGE.camp_message_anm_data.AnmList,
			nsWORLD.world_anm_data.AnmList,
		};
        
        // Every animation is registered and stopped at once; afterwards only BASE is started,
        // playing once from its start label.
        for(int i=0;i < (int)eAnmNo.NUM;i++){
            m_Anm[i] = m_RefFlaUI.SetData(pri[i],lbl[i],dep[i],true);
            m_RefFlaUI.StopAnime(m_Anm[i]);
        }
		
		// アニメの先頭を再生
        short START_LABEL = (short)nsCOMMON.common_anm_data.anm_common_st_2013.PLAY;
        m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BASE],START_LABEL);
	}
	
	//---------------
	// 矢印の初期化
	//---------------
	private void InitializeArrow()
	{
		// ボタン設定
		int[] A_LAYER = new int[] 
		{
			4898,			// 上へ移動
			4896,			// 下へ移動
		};
		
		short ALARM	= (short)nsWORLD.world_join_info_st.HIGH;
		short UP	= (short)nsWORLD.world_join_info_st.UP;
		short DOWN	= (short)nsWORLD.world_join_info_st.DOWN;
		short GRAV	= (short)nsWORLD.world_join_info_st.GRAY;
		
		short HIGH	= (short)nsWORLD.world_join_info_st.HIGH_2;
		short UP2	= (short)nsWORLD.world_join_info_st.UP_2;
		short DOWN2	= (short)nsWORLD.world_join_info_st.DOWN_2;
		short GRAV2	= (short)nsWORLD.world_join_info_st.GRAY_2;
		
		int uparrow_parent_anm_index	= m_Anm[(int)eAnmNo.ARROW];
		int downarrow_parent_anm_index	= m_Anm[(int)eAnmNo.ARROW];
		
		// 上下ボタン登録
		m_ButtonUI.AddButton(uparrow_parent_anm_index	, A_LAYER[0] , new ButtonUI.ButtonDelegate(OnUpArrow)	, ALARM,UP,DOWN,GRAV);
		m_ButtonUI.AddButton(downarrow_parent_anm_index	, A_LAYER[1] ,new ButtonUI.ButtonDelegate(OnDownArrow)	, HIGH,UP2,DOWN2,GRAV2 );
		
		// テクスチャ設定
		m_RefFlaUI.ReplaceImageTex(uparrow_parent_anm_index,	m_SrcUpArrowTxtImg,m_DstUpArrowTxtImg);
		m_RefFlaUI.ReplaceImageTex(downarrow_parent_anm_index,	m_SrcDownArrowTxtImg,m_DstDownArrowTxtImg);
		
		// 矢印の＃num部非表示
		m_RefFlaUI.ReplaceImageTex(uparrow_parent_anm_index		, m_NumImgList[4]	,-1 );
		m_RefFlaUI.ReplaceImageTex(downarrow_parent_anm_index	, m_NumImgList[5] ,-1 );
	}
	
	//-------------
	// 上矢印可否設定
	//-------------
	private void SetUpArrowEnable(bool hEnable)
	{
		// Enabling maps the background image to itself and the arrow to its destination texture.
		// Disabling maps both to -1, the same value InitializeArrow uses to hide images.
		int uparrow_srclay = 	4898;
		int hbk_srctex = 		4889;
		int parent_index =		m_Anm[(int)eAnmNo.ARROW];
		int enable_hbk_dsttex = hEnable ? hbk_srctex : -1;
		int enable_arrow_dsttex = hEnable ? m_DstUpArrowTxtImg : -1;
		
		m_ButtonUI.SetButtonEnable(parent_index, uparrow_srclay, hEnable);
		m_RefFlaUI.ReplaceImageTex(parent_index, hbk_srctex, enable_hbk_dsttex);
		m_RefFlaUI.ReplaceImageTex(parent_index, m_SrcUpArrowTxtImg, enable_arrow_dsttex);
	}
	
	//-------------
	// 下矢印可否設定
	//-------------
	private void SetDownArrowEnable(bool hEnable) 
	{
		int downarrow_srclay = 	4896;
		int hbk_srctex = 		4892;
		int parent_index =		m_Anm[(int)eAnmNo.ARROW];
		int enable_hbk_dsttex = hEnable ? hbk_srctex : -1;
		int enable_arrow_dsttex = hEnable ? m_DstDownArrowTxtImg : -1;
		
		m_ButtonUI.SetButtonEnable(parent_index, downarrow_srclay, hEnable);
		m_RefFlaUI.ReplaceImageTex(parent_index, hbk_srctex, enable_hbk_dsttex);
		m_RefFlaUI.ReplaceImageTex(parent_index, m_SrcDownArrowTxtImg, enable_arrow_dsttex);
	}
	
	//-------------
	// 矢印の有効 無効
	//-------------
	private void UpdateArrowDisp()
	{
		// 上
		if(m_Index == 0)
		{
			SetUpArrowEnable(false);
		}else{
			SetUpArrowEnable(true);
		}
		// 下
		if(m_Index == (ComWorld.InfoListTotal - 1))
		{
			SetDownArrowEnable(false);
		}else{
			SetDownArrowEnable(true);
		}
	}
	
	// インデックスを設定
	private void UpdateIndex(int hIndex) 
	{
		// 配列外へのアクセス防止
		hIndex = nsCommon.Common.Clamp( hIndex, 0, ComWorld.InfoListTotal - 1);
		
		// Pages are 1-based. Index 23 gives display page 23 / 5 + 1 = 5 and network page 23 / 10 +
		// 1 = 3; for index 0 the forced 1 matches what the formula gives.
		m_Index = hIndex;
		// ページNo更新
		if (m_Index == 0) {
			// 先頭は強制的に 1
			m_PageNo = 1;
			m_NetPageNo = 1;
		} else {
			// 以下は１件表示なので
			m_PageNo = (int)(m_Index / 5) + 1;
			m_NetPageNo = (int)(m_Index / 10) + 1;
		}
		
		ComWorld.InfoListDispPageNo = m_PageNo;
		ComWorld.InfoListNetPageNo = m_NetPageNo;
	}
	
	// ネットページの更新確認
	private void CheckNetPage(int hOldNetPageNo) 
	{
		// 判定
		if (hOldNetPageNo != m_NetPageNo) {
			// 変更していたら新規一覧取得
			ComWorld.NetMain.SendReqInfomationList(m_NetPageNo);
		} else {
			// 変更ナシなら詳細取得
			int hId = ComWorld.NetInfomationList.infoList[m_Index % 10].id;
			ComWorld.NetMain.SendReqInfomation(hId);
		}
	}

	//----------------
	// ユーザーインターフェイスイベント
	//---------
	// 上矢印
	private void OnUpArrow() 
	{
		// The old page number is kept so CheckNetPage can tell whether the move crossed a
		// ten-entry boundary; going from index 9 to 10 moves from page 1 to 2 and requests a new
		// list.
		int hOldNetPageNo = m_NetPageNo;
		
		ComWorld.Sound.PlaySeButton();
		
		// 次のインデックスを更新
		UpdateIndex(m_Index - 1);

		// ページ更新の確認
		CheckNetPage(hOldNetPageNo);
		// 矢印の有効無効の設定
		UpdateArrowDisp();
	}
	
	// 下矢印
	private void OnDownArrow() 
	{
		int hOldNetPageNo = m_NetPageNo;
		
		ComWorld.Sound.PlaySeButton();
		
		// 次のインデックスを更新
		UpdateIndex(m_Index + 1);
		
		// ページ更新の確認
		CheckNetPage(hOldNetPageNo);
		// 矢印の有効無効の設定
		UpdateArrowDisp();
	}
	
	//---------------
	// Update
	//---------------
	protected override void OnUpdate() {
		// Converts the scroll offset into a line index, assuming about one font size per line,
		// then starts 3 lines earlier; offset 200 with font size 20 gives 10 - 3 = 7.
		m_ScrCurrent = (int)(m_ScrollGui.ScrollPos.y / m_FontObj.m_FontSize00) - DISP_OFS;
		if (m_ScrCurrent < 0) {
			m_ScrCurrent = 0;
		}
		// The window spans 12 visible lines plus 3 on each side, capped at the line count;
		// starting from 7 it ends at 7 + 18 = 25, or earlier if the body is shorter.
		int hMax = m_ScrCurrent + DISP_MAX + (DISP_OFS * 2);
		m_ScrMax = hMax < m_InfoGuiMsgNum ? hMax : m_InfoGuiMsgNum;
		
        m_ScrollGui.Update();
    }

    //---------------
    // OnGUI
    //---------------
    protected override void OnGUIUpdate() {
		
		// 固定メッセージ描画
        for(int i=0;i<m_GuiMsg.Length;i++){
            m_GuiMsg[i].DrawGuiMsg();
        }
		
		// フェイクスクロールバー設定
        m_ScrollGui.SetFakeVerticalScrollbar(m_FakeBarX, m_FakeBarY);
        m_ScrollGui.Begin();
		
		// 可変メッセージ描画
		for(int i=m_ScrCurrent;i < m_ScrMax;i++) {
			m_InfoMsgList[i].DrawGuiMsg();
		}
		
        m_ScrollGui.End();
    }

    public override void OnNetRecvComplete(nsWorldNet.eWorldNetParamType hType) {
        // Read before the type check. After a list reply it comes from the newly received page,
        // which holds the entry for the current index.
        nsWorldNet.WorldNetInfomationData hInfoData 
			= ComWorld.NetInfomationList.infoList[m_Index % 10];
			
		// 下位モジュールの保持するデータを更新
		if( hType == nsWorldNet.eWorldNetParamType.INFOMATION_LIST) {
			// 取得したデータからページの中の個別データ取得要求
			ComWorld.NetMain.SendReqInfomation(hInfoData.id);
		} else {
			// スクロールを元に戻す
			m_ScrollGui.Reset();
			// メッセージ更新
			ComWorld.WldInfoData.m_Title = hInfoData.title;
			// Title and date come from the list entry, while UpdateInfoMessage takes the body text
			// from ComWorld.NetInfomation.
			ComWorld.WldInfoData.m_Date = hInfoData.startDate;
			UpdateInfoMessage();
		}
    }
}
