/*
 * Defines the server response shapes for deck and card requests, and a request manager with one
 * slot per request kind in eList. Each slot holds an eAcStep state. A caller polls a Set...Access
 * method: from NONE it sends and moves to WAIT. DeckManagerNetContMain drives the base class and
 * the receive loop, which turns WAIT into COMPLETE or ERR_OTHER and stores the decoded data. The
 * next poll returns that state once and resets the slot to NONE. Received values live in fields
 * here or are pushed into ComUser.
 */
using UnityEngine;
using System.Collections.Generic;
namespace nsCommon
{
    /// <summary>
    /// Reply to the deck cost request; on success its cost becomes the user's deck cost maximum.
    /// </summary>
    public class ReceiveDeckCost : nsNet.ComNetResult
    {
        public int cost;
    }
    /// <summary>
    /// Reply listing collected card ids; each id is marked as collected in ComUser.
    /// </summary>
    public class ReceiveCardCollection : nsNet.ComNetResult
    {
        public ReceiveCardCollectData[] cardIdList;
    }

    /// <summary>
    /// Reply to a card synthesis; each nonzero flag field is read as true.
    /// </summary>
    public class ReceiveCardCompo : nsNet.ComNetResult
    {
        public int expIncreaseRate;
        public int branchRankUpFlg;
        public int orderLevelUpFlg;
        public int potentialLevelUpFlg;
        public int greatSuccessFlg;
    }

    /// <summary>
    /// Server synthesis and sell parameters; since the magnifications are in units of 0.01, a value
    /// of 100 means one times.
    /// </summary>
    public class ReceiveCardServerParam : nsNet.ComNetResult
    {
        public int synthesizePriceA;
        public int synthesizePriceB;
        public int synthesizeEventFlg;
        public int exp_up_magnification;            //合成時の経験値の倍率(×0.01倍)
        public int potential_up_magnification;      //合成時の潜在値の倍率(×0.01倍)
        public int order_up_magnification;          //合成時の守護値の倍率(×0.01倍)
        public int rank_up_magnification;           //合成時の開花値の倍率(×0.01倍)
        public int dct_up_magnification;            //売却時の売却DCTの倍率(×0.01倍)
    }
    public class DeckManagerNet : nsNet.ComNet2Main
    {
        private const int DB_REQ_QUE_MAX = 64;
        /// <summary>
        /// Each value indexes both m_SendParamList and m_AccessStep, so the order must match the
        /// request list entry by entry; DUMMY takes the placeholder entry at index 0.
        /// </summary>
        public enum eList : int
        {
            DUMMY = 0,
            COST_GET,
            OWNER_CARD_ROCK,
            CARD_COLLECTION,
            CARD_COMPO,
            CARD_SERVER_PARAM,
            NUM,
        }
        /// <summary>
        /// The send step advances NONE to WAIT with ++, which relies on WAIT directly following
        /// NONE.
        /// </summary>
        public enum eAcStep : int
        {
            NONE = 0,
            WAIT,
            COMPLETE,
            ERR_MAINTE,
            ERR_OTHER,
        };

        private DbAccess m_DbAccess;
        private nsNet.ComNet2BaseSendParam[] m_SendParam;
        private string m_NetUrl;
        /// <summary>
        /// Per-request state, one entry per eList value.
        /// </summary>
        private eAcStep[] m_AccessStep;
        private nsNet.ComNet2Cue[] m_Cue;
        /// <summary>
        /// Experience rate from the last synthesis reply, handed out by the synthesis poll on
        /// COMPLETE.
        /// </summary>
        private int m_CompoCardExp;
        /// <summary>
        /// Each entry pairs a request path with its parameter names; the value arrays sent must
        /// list values in that same order.
        /// </summary>
        private static readonly nsNet.ComNet2BaseSendParam[] m_SendParamList = {
            new nsNet.ComNet2BaseSendParam("dummy",new string[]{ "dummy"}),
            new nsNet.ComNet2BaseSendParam("gallia_sh/deck/getCost",new string[]{"userId", "sessionID"}),
            new nsNet.ComNet2BaseSendParam("gallia_sh/personalCard/gardCard",new string[]{"userId", "sessionID","id","gard"}),
            new nsNet.ComNet2BaseSendParam("gallia_sh/personalCard/getCardCollection",new string[]{"userId", "sessionID"}),
            new nsNet.ComNet2BaseSendParam("gallia_sh/personalCard/synthesizeCard",new string[]{"userId", "sessionID","baseCardId","consumeCardIdList","tutorialSubId"}),
            new nsNet.ComNet2BaseSendParam("gallia_sh/personalCard/getSynthesizePrice",new string[]{"userId", "sessionID"}),
        };

        /// <summary>
        /// Last result code; the receive loop sets it from each reply, and DeckManagerMain also
        /// writes it from ComNet and reads it to detect failure.
        /// </summary>
        private int m_ErrorCode;
        /// <summary>
        /// Synthesis prices A and B from the server parameters reply.
        /// </summary>
        private int m_CompoDctPerA;
        private int m_CompoDctPerB;

        //////////////////////////////////////////////////////
        // 売却の値
        //////////////////////////////////////////////////////
        private int m_CompoExpUp;
        /// <summary>
        /// Potential, guard and bloom magnifications from the server parameters, each in units of
        /// 0.01.
        /// </summary>
        private int m_CompoPotUp;
        private int m_CompoOrderUp;
        private int m_CompoRankUp;
        /// <summary>
        /// Synthesis outcome flags from the last synthesis reply.
        /// </summary>
        private bool m_CompoRankUpFlag;
        private bool m_CompoOrderUpFlag;
        private bool m_CompoPotentialUpFlag;
        private bool m_CompoGreatSuccessFlag;

        //--------------------------------------------------------
        // ネット通信用初期化メソッド
        //--------------------------------------------------------
        public DeckManagerNet(DbAccess db)
            :base(db, m_SendParamList)
        {
            // Sized by NUM so every eList value has a slot; each starts at NONE.
            m_AccessStep = new eAcStep[(int)eList.NUM];
            m_ErrorCode = 0;
            for ( int lp = 0; lp < (int)eList.NUM; lp++ )
            {
                m_AccessStep[lp] = eAcStep.NONE;
            }
        }

        /// <summary>
        /// Must be called each frame: the base update runs first, then replies are read, or no
        /// request ever leaves WAIT.
        /// </summary>
        public void DeckManagerNetContMain()
        {
            ComNet2MainContUpdate();
            ComNet2MainContReceiveMain();
        }

        public int DeckManagerNetGetErrorCode()
        {
            return m_ErrorCode;
        }
        public void DeckManagerNetSetErrorCode(int code)
        {
            m_ErrorCode = code;
        }
        /// <summary>
        /// Copies out the synthesis prices; they stay 0 until a server parameters reply succeeds.
        /// </summary>
        public void DeckManagerNetGetCompoDctPer(ref int per_a, ref int per_b)
        {
            per_a = m_CompoDctPerA;
            per_b = m_CompoDctPerB;
        }
        /// <summary>
        /// The sell value comes from ComUser, where the server parameters reply stored it.
        /// </summary>
        public void DeckManagerNetGetCompoSellPer(ref int exp,ref int pot,ref int order,ref int rank,ref int dct)
        {
            exp = m_CompoExpUp;
            pot = m_CompoPotUp;
            order= m_CompoOrderUp;
            rank = m_CompoRankUp;
            dct = ComUser.ComUserGetCardSellPer();
        }
        public bool DeckManagerNetChkCompoPer(ref int exp,ref int pot,ref int order,ref int rank)
        {
            exp = m_CompoExpUp;
            pot = m_CompoPotUp;
            order= m_CompoOrderUp;
            rank = m_CompoRankUp;
            return DeckManagerNetChkCompoPer();
        }
        /// <summary>
        /// True when any magnification exceeds 100, that is above one times; for example an
        /// experience value of 150 returns true. All zero before any reply, giving false.
        /// </summary>
        public bool DeckManagerNetChkCompoPer()
        {
            if ( m_CompoExpUp > 100 )   { return true; }
            if ( m_CompoPotUp > 100 )   { return true; }
            if ( m_CompoOrderUp > 100 )  { return true; }
            if ( m_CompoRankUp > 100 )  { return true; }
            return false;
        }
        public int DeckManagerNetGetSellDctUp()
        {
            return ComUser.ComUserGetCardSellPer();
        }

        //--------------------------------------------------------
        // ネット通信用メソッド
        //--------------------------------------------------------
        public void ComNet2MainContReceiveMain()
        {
            nsNet.ComNetResult rcv_res = null;
            bool receive_flg = false;
            int lp;

            // Only the first WAIT slot is examined, so at most one reply is handled per call,
            // lower eList indexes first; lp keeps that slot index after the break.
            for (lp = 0; lp < (int)eList.NUM; lp++)
            {
                // もしも送信中のリストがあれば
                if (m_AccessStep[lp] == eAcStep.WAIT)
                {
                    receive_flg = ReceiveRequest(lp, ref rcv_res);
                    break;
                }
            }

            // ReceiveRequest returning false means no reply has arrived yet; the slot stays in
            // WAIT.
            if (receive_flg == false)
            {
                return;
            }
            m_ErrorCode= rcv_res.result;
            // A nonzero result marks the slot ERR_OTHER; this loop never sets ERR_MAINTE.
            if ( m_ErrorCode != 0 )
            {
                m_AccessStep[lp] = eAcStep.ERR_OTHER;
                return;
            }
            // The slot is marked complete before decoding; if the reply is not of the expected
            // type, the slot still completes but no data is stored.
            m_AccessStep[lp] = eAcStep.COMPLETE;
            switch( (eList)lp )
            {
                case eList.COST_GET:
                    ReceiveDeckCost result_cost = rcv_res as ReceiveDeckCost;
                    if (result_cost != null)
                    {
                        DeckManagerNetGetDeckCostAccess(result_cost);
                    }
                    break;
                case eList.OWNER_CARD_ROCK:
                    break;
                case eList.CARD_COLLECTION:
                    ReceiveCardCollection result_collect = rcv_res as ReceiveCardCollection;
                    if ( result_collect != null )
                    {
                        DeckManagerNetGetCardCollectionAccess(result_collect);
                    }
                    break;
                case eList.CARD_COMPO:
                    ReceiveCardCompo result_compo = rcv_res as ReceiveCardCompo;
                    if ( result_compo != null )
                    {
                        DeckManagerNetGetCompoCardAccess(result_compo);
                    }
                    break;
                case eList.CARD_SERVER_PARAM:
                    ReceiveCardServerParam result_compo2 = rcv_res as ReceiveCardServerParam;
                    if (result_compo2 != null)
                    {
                        DeckManagerNetGetCardServerParamAccess(result_compo2);
                    }
                    break;

            }
            return;
        }

        /// <summary>
        /// Called back by the base class with a request kind to decode its reply into the matching
        /// type; a kind not listed, such as DUMMY, returns false.
        /// </summary>
        protected override bool UpdateAccess(int type)
        {
            bool complete = false;

            switch ((eList)type)
            {
                case eList.COST_GET:
                    complete = this.GetData<ReceiveDeckCost>();
                    break;
                case eList.OWNER_CARD_ROCK:
                    complete = this.GetData<nsNet.ComNetResult>();
                    break;
                case eList.CARD_COLLECTION:
                    complete = this.GetData<ReceiveCardCollection>();
                    break;
                case eList.CARD_COMPO:
                    complete = this.GetData<ReceiveCardCompo>();
                    break;
                case eList.CARD_SERVER_PARAM:
                    complete = this.GetData<ReceiveCardServerParam >();
                    break;
            }
            return complete;
        }



        //--------------------------------------------------------
        // ネット アクセス用パブリック メソッド
        //--------------------------------------------------------
        public eAcStep DeckManagerNetSetDeckCostAccess()
        {
            // The state is read before the switch, so the caller sees COMPLETE or an error exactly
            // once while the slot resets to NONE; if SendRequest fails, the slot stays NONE and
            // the next poll resends.
            eAcStep current_us= m_AccessStep[(int)eList.COST_GET];
            switch( m_AccessStep[(int)eList.COST_GET] )
            {
                case eAcStep.NONE:
                    if ( SendRequest((int)eList.COST_GET,
                        new string[]{
                            ComUser.ComUserGetUserId().ToString(),
                            ComUser.ComUserGetSessionId().ToString(),
                        }) == true )
                    {
                        m_AccessStep[(int)eList.COST_GET]++;
                    }
                    break;
                case eAcStep.WAIT:
                    break;
                case eAcStep.COMPLETE:
                    m_AccessStep[(int)eList.COST_GET]= eAcStep.NONE;
                    break;
                case eAcStep.ERR_MAINTE:
                case eAcStep.ERR_OTHER:
                    m_AccessStep[(int)eList.COST_GET]= eAcStep.NONE;
                    break;
            }
            return current_us;
        }

        public eAcStep DeckManagerNetSetCardServerDataAccess()
        {
            // Same polling pattern as the cost request, for the synthesis and sell parameters.
            eAcStep current_us = m_AccessStep[(int)eList.CARD_SERVER_PARAM];
            switch (m_AccessStep[(int)eList.CARD_SERVER_PARAM])
            {
                case eAcStep.NONE:
                    if (SendRequest((int)eList.CARD_SERVER_PARAM,
                        new string[]{
                            ComUser.ComUserGetUserId().ToString(),
                            ComUser.ComUserGetSessionId().ToString(),
                        }) == true)
                    {
                        m_AccessStep[(int)eList.CARD_SERVER_PARAM]++;
                    }
                    break;
                case eAcStep.WAIT:
                    break;
                case eAcStep.COMPLETE:
                    m_AccessStep[(int)eList.CARD_SERVER_PARAM] = eAcStep.NONE;
                    break;
                case eAcStep.ERR_MAINTE:
                case eAcStep.ERR_OTHER:
                    m_AccessStep[(int)eList.CARD_SERVER_PARAM] = eAcStep.NONE;
                    break;
            }
            return current_us;
        }

        //--------------------------------------------------------
        // ネットアクセス用アクセスプライベートメソッド
        //--------------------------------------------------------
        private void DeckManagerNetGetDeckCostAccess(ReceiveDeckCost dt1)
        {
            // The deck cost maximum is written only on a zero result.
            if (dt1.result == 0)
            {
                ComUser.ComUserSetDeckCostMax(dt1.cost);
            }
        }

        public eAcStep DeckManagerNetSetOwnerCardRockAccess(long card_id, bool fg1)
        {
            // Requests a lock change for one owned card; fg1 true sends "1" and false sends "0",
            // and the same send, wait and reset pattern applies.
            eAcStep current_us = m_AccessStep[(int)eList.OWNER_CARD_ROCK];
            switch (m_AccessStep[(int)eList.OWNER_CARD_ROCK])
            {
                case eAcStep.NONE:
                    string str_rock;
                    if (fg1 == true)
                    {
                        str_rock = "1";
                    }
                    else
                    {
                        str_rock = "0";
                    }
                    if (SendRequest((int)eList.OWNER_CARD_ROCK,
                        new string[]{
                            ComUser.ComUserGetUserId().ToString(),
                            ComUser.ComUserGetSessionId().ToString(),
                            card_id.ToString(),
                            str_rock          // ロックかアンロックのステータス(1：ロック　0：ロック解除
                        }) == true)
                    {
                        m_AccessStep[(int)eList.OWNER_CARD_ROCK]++;
                    }
                    break;
                case eAcStep.WAIT:
                    break;
                case eAcStep.COMPLETE:
                    m_AccessStep[(int)eList.OWNER_CARD_ROCK] = eAcStep.NONE;
                    break;
                case eAcStep.ERR_MAINTE:
                case eAcStep.ERR_OTHER:
                    m_AccessStep[(int)eList.OWNER_CARD_ROCK] = eAcStep.NONE;
                    break;
            }
            // ステップを返す、通信タイムアウト時間計算のために利用する
            return current_us;
        }

        public eAcStep DeckManagerNetSetCardCollectionAccess()
        {
            // Requests the card collection list, polled the same way as the other requests.
            eAcStep current_us = m_AccessStep[(int)eList.CARD_COLLECTION];
            switch (m_AccessStep[(int)eList.CARD_COLLECTION])
            {
                case eAcStep.NONE:
                    if (SendRequest((int)eList.CARD_COLLECTION,
                        new string[]{
                            ComUser.ComUserGetUserId().ToString(),
                            ComUser.ComUserGetSessionId().ToString()
                        }) == true)
                    {
                        m_AccessStep[(int)eList.CARD_COLLECTION]++;
                    }
                    break;
                case eAcStep.WAIT:
                    break;
                case eAcStep.COMPLETE:
                    m_AccessStep[(int)eList.CARD_COLLECTION] = eAcStep.NONE;
                    break;
                case eAcStep.ERR_MAINTE:
                case eAcStep.ERR_OTHER:
                    m_AccessStep[(int)eList.CARD_COLLECTION] = eAcStep.NONE;
                    break;
            }
            // ステップを返す、通信タイムアウト時間計算のために利用する
            return current_us;
        }
        private void DeckManagerNetGetCardCollectionAccess(ReceiveCardCollection dt1)
        {
            // Only marks ids as collected and never clears any; an empty list changes nothing.
            if ( dt1.result == 0 )
            {
                for ( int lp = 0; lp < dt1.cardIdList.Length; lp++ )
                {
                    ComUser.ComUserSetCardCollection(dt1.cardIdList[lp].id,true);
                }
            }
        }

        public eAcStep DeckManagerNetSetCompoCardAccess(out int exp,out bool rank,out bool order,out bool potential,out bool great,long[] card_id)
        {
            // All out values are set to zero or false, and they carry the reply only on the poll
            // that sees COMPLETE.
            eAcStep current_us = m_AccessStep[(int)eList.CARD_COMPO];
            exp = 0;
            rank = false;
            order = false;
            potential = false;
            great = false;

            switch (m_AccessStep[(int)eList.CARD_COMPO])
            {
                case eAcStep.NONE:
                    // Five lists, one per synthesizeCard parameter, so the material card list can
                    // hold several ids.
                    List<string>[] commandList = new List<string>[5];
                    for (int depthCount = 0; depthCount < commandList.Length; depthCount++ )
                    {
                        commandList[depthCount] = new List<string>();
                    }
                    commandList[(int)eCommand.ComTypeUserId].Add(ComUser.ComUserGetUserId().ToString());
                    commandList[(int)eCommand.ComTypeSessionId].Add(ComUser.ComUserGetSessionId().ToString());
                    // card_id[0] is the base card, and indexes 1 to ComTypeMatCard are materials,
                    // so the array needs at least ComTypeMatCard + 1 entries; negative ids mark
                    // empty material slots and are not sent.
                    commandList[(int)eCommand.ComTypeId].Add(card_id[0].ToString());
                    int lp;
                    for ( lp= 1; lp <= (int)eCardMax.ComTypeMatCard; lp++ )
                    {
                        if ( card_id[lp] >= 0 )
                        {
                            commandList[(int)eCommand.ComTypeCardId].Add(card_id[lp].ToString());       // eCommand.ComTypeCardId,0～5のcard_idの中に同じ数を複数入ることが出来ないため、forで順次全部検索するとエラーになる
                        }
                    }
                    // The tutorial sub id is the current tutorial number while the tutorial is
                    // unfinished, and 0 once it has ended.
                    if (ComTutorial.ChkTutoEnd() == false)
                    {
                        lp = (int)ComTutorial.GetTutoNo();
                    }
                    else
                    {
                        lp = 0;
                    }
                    commandList[(int)eCommand.ComTypeTutorialSubId].Add(lp.ToString());

                    if (SendRequest((int)eList.CARD_COMPO, commandList))
                    {
                        m_AccessStep[(int)eList.CARD_COMPO]++;
                    }
                    break;
                case eAcStep.WAIT:
                    break;
                case eAcStep.COMPLETE:
                    // The reply was stored by the receive loop; this poll hands it out and frees
                    // the slot.
                    exp = m_CompoCardExp;
                    rank = m_CompoRankUpFlag;
                    order = m_CompoOrderUpFlag;
                    potential = m_CompoPotentialUpFlag;
                    great= m_CompoGreatSuccessFlag;
                    m_AccessStep[(int)eList.CARD_COMPO] = eAcStep.NONE;
                    break;
                case eAcStep.ERR_MAINTE:
                case eAcStep.ERR_OTHER:
                    m_AccessStep[(int)eList.CARD_COMPO] = eAcStep.NONE;
                    break;
            }
            // ステップを返す、通信タイムアウト時間計算のために利用する
            return current_us;
        }
        private void DeckManagerNetGetCompoCardAccess(ReceiveCardCompo dt1)
        {
            // Experience and three flags are cleared first, so a failed reply reports zero and
            // false for them.
            m_CompoCardExp = 0;
            m_CompoRankUpFlag = false;
            m_CompoOrderUpFlag = false;
            m_CompoPotentialUpFlag = false;
            if (dt1.result == 0)
            {
                m_CompoCardExp = dt1.expIncreaseRate;
                m_CompoRankUpFlag = (dt1.branchRankUpFlg == 0) ? false : true;
                m_CompoOrderUpFlag = (dt1.orderLevelUpFlg == 0) ? false : true;
                m_CompoPotentialUpFlag = (dt1.potentialLevelUpFlg == 0) ? false : true;
                m_CompoGreatSuccessFlag = (dt1.greatSuccessFlg == 0) ? false : true;
            }
        }
        private void DeckManagerNetGetCardServerParamAccess(ReceiveCardServerParam dt1)
        {
            // The magnifications are stored before the campaign check runs, so the check sees the
            // new values; the sell value goes straight into ComUser.
            if (dt1.result == 0)
            {
                m_CompoDctPerA = dt1.synthesizePriceA;
                m_CompoDctPerB = dt1.synthesizePriceB;
                m_CompoExpUp = dt1.exp_up_magnification;
                m_CompoPotUp = dt1.potential_up_magnification;
                m_CompoOrderUp = dt1.order_up_magnification;
                m_CompoRankUp = dt1.rank_up_magnification;
                ComUser.ComUserSetCompoCampFlg(DeckManagerNetChkCompoPer());
                ComUser.ComUserSetCardSellPer(dt1.dct_up_magnification);
            }
        }

        /// <summary>
        /// Index of each synthesizeCard request field, in the order of its parameter names.
        /// </summary>
        private enum eCommand : int
        {
            ComTypeUserId = 0,
            ComTypeSessionId,
            ComTypeId,
            ComTypeCardId,
            ComTypeTutorialSubId,
        }
        /// <summary>
        /// Material cards follow the base card in card_id, one per material slot of the fusion list.
        /// </summary>
        private enum eCardMax : int
        {
            /// <summary>
            /// Used as an inclusive upper index: with N material slots, card_id indexes 1 to N are
            /// read.
            /// </summary>
            ComTypeMatCard = DeckManagerDisp2dMain.COMP_LIST_ADD_NUM,
        }

    } // DeckManagerNet
}// nsCommon
