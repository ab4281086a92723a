/*
 * Shows a scrollable list of the division's post types, each with its current holder's name, and
 * lets the user pick the leader or sub-leader post to nominate someone for. Start creates the
 * animation handles, the member-count readout and one NominatePostData entry per post type.
 * OnUpdate sizes the scroll content from that entry count, and OnGUIUpdate draws the buttons and
 * messages inside the scroll view. Choosing a post stores it in ComDivision.DivLastInfo, requests
 * the member list sorted by honor and switches to the member-list-for-nominate sequence. OnDestroy
 * releases each entry's two GuiMessage objects before the base teardown runs.
 */
using UnityEngine;
using System;
using nsCOMMON;
using nsGUI;
using nsMsgEnum;

public class DivisionNominate : DivisionMenuBase
{
    /// <summary>
    /// One row per post type: the holder's name (empty when the post is vacant), whether it is
    /// filled, and the two on-screen messages for the post label and the holder name, which this
    /// screen must release itself.
    /// </summary>
    public struct NominatePostData
    {
        public string m_UserName;
        public bool m_IsNominated;
        public GuiMessage m_GuiPostTypeMsg;//ポストタイプ
        public GuiMessage m_GuiPostUserMsg;//ユーザー名
    }

    /// <summary>
    /// Indexes into m_Anm; NUM sizes the array and bounds the setup loop, so the order here must
    /// match the three parallel tables in Start.
    /// </summary>
    private enum eAnmNo
    {
        BG1 = 0,
        BG2,
        BS,

        NUM,
    };

    /// <summary>
    /// Indexes into m_Score for the "members / max members" readout, in the same order as the score
    /// index table in InitializeScoreDisp.
    /// </summary>
    private enum eScoreNo
    {
        MEM_NUM = 0,
        SLASH,
        MEM_MAX_NUM,

        NUM,
    };


    public Rect m_ScrollArea;
    public int m_PostMsgPosX;
    public int m_PostUserNamePosX;
    public int m_MsgPosY;
    public int m_ButtonWidth;
    public int m_ButtonHeight;
    public int m_ButtonStartPosX;
    public int m_ButtonStartPosY;
    /// <summary>
    /// Row pitch shared by the button step, each message's Y position and the scroll content
    /// height.
    /// </summary>
    public int m_ButtonOfsY;
    public int m_FakeBarX;
    public int m_FakeBarY;
    private int m_DivisionPostTypeNum = 0;
    private ScrollGUI m_ScrGUI = null;
    private NominatePostData[] m_NominateList = null;


    protected override void Start(){
	    m_ScrGUI = new ScrollGUI();
        // One entry per post type from 1 up to the one before TERMINAL; entry i holds post type i +
        // 1, so the general member post (NORMAL) gets no entry.
        m_DivisionPostTypeNum = (int)ComDivision.ePostType.TERMINAL - 1;
        m_NominateList = new NominatePostData[m_DivisionPostTypeNum];
    	
	    m_Anm = new int[(int)eAnmNo.NUM];
	    m_Score = new int[(int)eScoreNo.NUM];
    	
	    int i;
	    // The three tables are read together by eAnmNo index, so each column (layer, resource
	    // list, resource id) describes one animation.
	    int[]	AnmIndexTbl = { 2, 4, 0 };
	    int[]	AnmResTbl = { 142, 143, 40 };
	    string[][]	ResTbl = { nsCOMMON.common_anm_data.AnmList,
			    nsCOMMON.common_anm_data.AnmList,
			    nsCAMP_COMMUNITY.camp_community_anm_data.AnmList };
	
        // Every handle is stopped as soon as it is created; only BS is then played once below.
        for (i = 0; i < (int)eAnmNo.NUM; i++)
        {
            m_Anm[i] = m_RefFlaUI.SetData(AnmIndexTbl[i], ResTbl[i], AnmResTbl[i]);
            m_RefFlaUI.StopAnime(m_Anm[i]);
        }
	
	    short hAnim = (short)nsCAMP_COMMUNITY.camp_community_anm.ANIM_DIV_MENU_BS;
	    m_RefFlaUI.PlayAnimeOnce( m_Anm[(int)eAnmNo.BS], hAnim);

	    // 数値初期化
	    InitializeScoreDisp();
        InitializeNominateList();
    }

    public override void OnReturnButton()
    {
        SetNextSequence(ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
    }

    protected override void OnDestroy()
    {
        if (m_NominateList != null)
        {//先にmsgしか使わない配列をmsg.releaseしておかないとテクスチャが崩れて破棄されない
            for (int i = 0; i < m_NominateList.Length; i++)
            {
                m_NominateList[i].m_GuiPostTypeMsg.Release();
                m_NominateList[i].m_GuiPostUserMsg.Release();
            }
            // Nulled so that a second OnDestroy call does not release the messages again.
            m_NominateList = null;
        }
        base.OnDestroy();
    }

    protected override void OnUpdate()
    {
        // Content height is entry count times row pitch, e.g. 3 entries with a pitch of 80 give
        // 240, and the view scrolls only when this exceeds m_ScrollArea.height.
        int hContentHeight = m_DivisionPostTypeNum * m_ButtonOfsY;
        m_ScrGUI.SetViewArea(m_ScrollArea.x, m_ScrollArea.y, m_ScrollArea.width, m_ScrollArea.height);
        m_ScrGUI.SetContentArea(m_ScrollArea.x, m_ScrollArea.y, m_ScrollArea.width, hContentHeight);
        m_ScrGUI.Update();
    }

    protected override void OnGUIUpdate()
    {
        // Starting rectangle of the first button; it moves down by m_ButtonOfsY for each row that
        // is drawn.
        Rect    hCtrlArea = new Rect(m_ButtonStartPosX, m_ButtonStartPosY, m_ButtonWidth, m_ButtonHeight);
        string hText = String.Empty;

	    m_ScrGUI.SetFakeVerticalScrollbar( m_FakeBarX, m_FakeBarY);
	    ComDivision.scrollBegin( ref m_ScrGUI);

        GUIStyle hNoniStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_CAC);
	
	    for (int i = 0;i < m_NominateList.Length;++i)
        {
            ComDivision.ePostType hPostType = (ComDivision.ePostType)(1 + i);
            hText = m_NominateList[i].m_UserName;
			// The row whose holder name equals the division leader's name gets the DIV_CHG style,
			// and every other row gets DIV_DIS; the button is drawn with either style.
			if( hText == ComDivision.GetMyDivisionLeaderName()){
				hNoniStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_CHG);//禁止
			}else{
				hNoniStyle = ComDivisionTexture.GetGuiStyle(ComDivisionTexture.eTexType.DIV_DIS);//有効
			}
            // Only LEADER and SUB_LEADER get a button. Other post types hit continue, so their
            // messages are not drawn and hCtrlArea is not moved down.
            switch (hPostType)
            {
                case ComDivision.ePostType.LEADER:
                case ComDivision.ePostType.SUB_LEADER:
			    {
                    if (ComDivision.isGUIButton(hCtrlArea, new GUIContent(), hNoniStyle))
                    {
                        // The chosen post is recorded before the request and the sequence change,
                        // so the next screen can tell which post is being filled.
                        ComDivision.DivLastInfo.m_SelectNominatePost = hPostType;
				        ComDivision.NetMain.SendReqMemberListSortHonor();
                        ComDivision.SetNextSequence(
                                ComDivision.eDivSeq.MEMBER_LIST_FOR_NOMINATE,
                                ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                    }
                    break;
                }
                default:
                    continue;
            }

            // The messages keep the fixed positions set in InitializeNominateList and are drawn
            // after the button.
            m_NominateList[i].m_GuiPostTypeMsg.DrawGuiMsg();
            m_NominateList[i].m_GuiPostUserMsg.DrawGuiMsg();
            hCtrlArea.y += m_ButtonOfsY;
        }
        m_ScrGUI.End();
    }

    /// <summary>
    /// ネットワーク受信完了
    /// </summary>
    public override void OnNetRecvComplete(nsDivision.eDivisonNetParamType hType)
    {
    }

    private void InitializeScoreDisp()
    {
	    // Resource indices for the three score slots, in eScoreNo order.
	    int[] hScoreIndex = { 850, 849, 848 };
	    int hInterval;
    	
	    hInterval = 14;
        for (int i = 0; i < m_Score.Length; i++ )
        {
            m_Score[i] = m_RefFlaUI.SetScoreData(m_Anm[(int)eAnmNo.BS], hScoreIndex[i], 0);
            m_RefFlaUI.SetScoreSpaceSize(m_Score[i], hInterval);
        }
    	
	    //数字表示
	    m_RefFlaUI.SetScoreNumberAddMark( m_Score[(int)eScoreNo.SLASH], 0, 8);
        m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.MEM_NUM], (int)ComDivision.NetGetMemberList.memberNum);
        m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.MEM_MAX_NUM], (int)ComDivision.NetGetMemberList.maxMemberNum);
	    // Only the max-member number is aligned to the left side.
	    m_RefFlaUI.SetScoreSide( m_Score[(int)eScoreNo.MEM_MAX_NUM], nsFLA_UI.FLA_UI_DEF.SCORE_SIDE_LEFT);
    }

    private void InitializeNominateList()
    {
        string hText = string.Empty;
        MsgEnumData.eMsgNum hMsgId = MsgEnumData.eMsgNum.COM_ARG;
        for (int i = 0; i < m_DivisionPostTypeNum; i++)
        {
            ComDivision.ePostType hType = (ComDivision.ePostType)(1 + i);
            m_NominateList[i] = new NominatePostData();
            m_NominateList[i].m_UserName = ComDivision.GetMyDivisionPostUserName(hType);
            hMsgId = nsCommon.ComUser.ComUserGetDivisionPostMsgId((short)hType);
            hText = m_NominateList[i].m_UserName;
            // A post counts as vacant only when the name equals string.Empty; the label then shows
            // "---" while m_UserName stays empty.
            m_NominateList[i].m_IsNominated = (m_NominateList[i].m_UserName == string.Empty) ? false : true;
            if (m_NominateList[i].m_UserName == string.Empty)
            {//初期設定
                hText = "---";
            }
            m_NominateList[i].m_GuiPostTypeMsg = new GuiMessage();
            m_NominateList[i].m_GuiPostUserMsg = new GuiMessage();
            // Row Y is m_MsgPosY + i × m_ButtonOfsY; e.g. with a base of 100 and a pitch of 80,
            // entry 1 sits at 180.
            m_NominateList[i].m_GuiPostTypeMsg.SetMessage(hMsgId, m_PostMsgPosX, m_MsgPosY + i * m_ButtonOfsY);
            // COM_ARG takes the holder text as its argument and is anchored upper-left at
            // m_PostUserNamePosX.
            m_NominateList[i].m_GuiPostUserMsg.SetMessage(MsgEnumData.eMsgNum.COM_ARG, m_PostUserNamePosX, m_MsgPosY + i * m_ButtonOfsY, hText);
            m_NominateList[i].m_GuiPostUserMsg.SetMsgAnchor(TextAnchor.UpperLeft);
        }
    }
}
