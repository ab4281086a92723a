/*
 * Produces the ordered list of card numbers shown in the deck manager's card list, along with a
 * header board component and a tutorial text record. DeckManagerDisp2dCardListContSort packs each
 * candidate card into one 64-bit key: the chosen sort value goes in the upper 32 bits and an
 * inverted card number in the low bits. Cards to hide get the sign bit set. The rows are then
 * sorted with Common.GetSort, and the surviving card numbers are copied into m_SortCardNo. Sold
 * flags set through DeckManagerDisp2dCardListSetCardSell drop cards from the next sort and from
 * the rest count. The header is one shared instance that draws two message lines over a skinned
 * box until EndReq is called.
 */
using UnityEngine;

namespace nsCommon
{
    public class DeckManagerDisp2dCardList
    {
        /// <summary>
        /// Bit offset of the primary sort value; the secondary card-number key sits in the low 32
        /// bits below it.
        /// </summary>
        const int SORT_SHIFT1 = 32;
        /// <summary>
        /// Column indices of m_SortList: column 0 holds the packed key, column 1 the card number,
        /// and SORT_LIST_NUM is the column count.
        /// </summary>
        const int SORT_LIST_DATA = 0;
        const int SORT_LIST_CARD_NO = 1;
        const int SORT_LIST_NUM = 2;

        DeckManagerDisp2dMain m_Parent;
        /// <summary>
        /// One row per candidate card plus a spare row, which ContSort uses when it appends the
        /// release entry.
        /// </summary>
        long[ , ] m_SortList;
        /// <summary>
        /// Sorted result: card numbers in display order, with -1 in every row that was hidden or
        /// left empty.
        /// </summary>
        int[] m_SortCardNo;
        int m_CardMax;
        /// <summary>
        /// Number of shown entries in m_SortCardNo, including the release entry when it is present.
        /// </summary>
        int m_SortRestNum;
        /// <summary>
        /// Pack filter in collection mode; a negative value means no pack is selected.
        /// </summary>
        int m_CollectPackNo;
        /// <summary>
        /// Indexed by card number; an entry becomes true once the card is marked sold, and this
        /// class never clears it.
        /// </summary>
        bool[] m_CardSell;
        bool m_CollectionFlg;
        /// <summary>
        /// Set when the tutorial is one of the three deck edit steps or the level-up step; outside
        /// collection mode it forces card get order.
        /// </summary>
        bool m_TutoFlg;

        /// <summary>
        /// A collect value of -1 or above selects collection mode, which walks every master card
        /// (Param2Common.m_CardParamDataNum) instead of the owner's card capacity; -2 or below
        /// lists owned cards. Every array gets one row more than m_CardMax.
        /// </summary>
        public DeckManagerDisp2dCardList( DeckManagerDisp2dMain parent, int collect )
        {
            m_CardMax = ComUser.OWNER_CARD_MAX;

            if( collect >= ( -1 ) )
            {
				m_CardMax = Param2Common.m_CardParamDataNum;
                m_CollectionFlg = true;
            }
            else
            {
                m_CollectionFlg = false;
            }

            m_CollectPackNo = collect;
            m_Parent = parent;

            m_SortList = new long[ m_CardMax + 1, SORT_LIST_NUM ];
            m_SortCardNo = new int[ m_CardMax + 1 ];

            m_CardSell = new bool[ m_CardMax + 1 ];

            m_SortRestNum = 0;

            m_TutoFlg = false;
            for( int i = 0; i < ( m_CardMax + 1 ); ++i ) m_CardSell[ i ] = false;

            // The tutorial number is read only here, so a tutorial step reached after construction
            // does not affect sorting until a new list object is built.
            if( ComTutorial.GetTutoNo() == ComTutorial.eTutoNo.eDECK_EDIT1 ) {
              m_TutoFlg = true;
            } else if( ComTutorial.GetTutoNo() == ComTutorial.eTutoNo.eDECK_EDIT2 ) {
              m_TutoFlg = true;
            } else if( ComTutorial.GetTutoNo() == ComTutorial.eTutoNo.eDECK_EDIT3 ) {
              m_TutoFlg = true;
            } else if( ComTutorial.GetTutoNo() == ComTutorial.eTutoNo.eLEVEL_UP ) {
              m_TutoFlg = true;
            }
        }

        /// <summary>
        /// Returns the card number at display position list_no, or -1 for a hidden row or a
        /// position past the array; negative positions are not checked. The values only mean
        /// something after ContSort has run.
        /// </summary>
        public int DeckManagerDisp2dCardListGetSortCardNo( int list_no )
        {
            if( list_no >= ( m_CardMax + 1 ) ) return -1;
            return m_SortCardNo[ list_no ];
        }

        public int DeckManagerDisp2dCardListGetSortRestNum()
        {
            return m_SortRestNum;
        }

        /// <summary>
        /// card_no indexes m_CardSell directly, so it must lie between 0 and m_CardMax.
        /// </summary>
        public bool DeckManagerDisp2dCardListGetCardSell( int card_no )
        {
            return m_CardSell[ card_no ];
        }

        /// <summary>
        /// Marks a card sold, so the next ContSort leaves it out, as does
        /// DeckManagerDisp2dCardListGetCardRestNum.
        /// </summary>
        public void DeckManagerDisp2dCardListSetCardSell( int card_no )
        {
            m_CardSell[ card_no ] = true;
        }

        /// <summary>
        /// Rebuilds m_SortCardNo and m_SortRestNum from the parent's sort settings. Each filled row
        /// starts with key 0, and the branch for the chosen sort ORs in its value. A second pass
        /// ORs in the card number, and the filters OR in long.MinValue to make a key negative.
        /// After sorting, only rows with non-negative keys keep their card numbers.
        /// </summary>
        public void DeckManagerDisp2dCardListContSort()
        {
            Owner2Card owner_card, chk_card;
            // Owned card count; collection mode walks every master card instead.
            int card_num = ComUser.ComUserGetCardNum();
            if (m_CollectionFlg) card_num = m_CardMax;

            // With zero or one card nothing is sorted, and m_SortCardNo keeps whatever the
            // previous call left in it.
            if( card_num <= 1 )
            {
                m_SortRestNum = card_num;
                return;
            }

            eCardSort1 sort_type1;
            int sort_num1;


            // Reset every row to empty: card number 0 and key -1. Later loops skip rows whose key
            // is still -1.
            int cnt = 0;
            for( ; cnt < ( m_CardMax + 1 ); ++cnt )
            {
                m_SortList[ cnt, SORT_LIST_CARD_NO ] = 0;
                m_SortList[ cnt, SORT_LIST_DATA ] = ( -1 );
            }

            // Unsold cards are packed to the front. Walking card numbers upward, each unsold card
            // takes the next row with key 0, and each sold card only raises sell_num. The walk
            // stops once card_num numbers have been seen. Example: card_num 4 with card 1 sold
            // fills rows 0-2 with cards 0, 2 and 3 and leaves row 3 at -1.
            cnt = 0;
            int set_cnt = 0;
            int sell_num = 0;
            for( ; cnt < ( m_CardMax + 1 ); ++cnt )
            {
                if( !m_CardSell[ cnt ] )
                {
                    m_SortList[ set_cnt, SORT_LIST_CARD_NO ] = cnt;
                    m_SortList[ set_cnt, SORT_LIST_DATA ] = 0;

                    ++set_cnt;
                }
                else
                {
                    ++sell_num;
                }
                
                if( ( set_cnt + sell_num ) >= card_num ) break;
            }

            // The primary sort type and its direction come from the parent's two sort settings.
            // When sort_num1 is 1 the value is stored as the key; any other value stores
            // int.MaxValue minus the value, which reverses the order.
            int sort_type2 = ComOption.GetCardSortType1(m_Parent.DeckManagerDisp2dMainGetCardListSortSetType2() );
            sort_type1 = (eCardSort1)DeckManagerSortDialog.GetSort1(m_Parent.DeckManagerDisp2dMainGetCardListSortSetType1(), sort_type2);
            sort_num1 = ComOption.GetCardSortType2(m_Parent.DeckManagerDisp2dMainGetCardListSortSetType2() );

            if( m_CollectionFlg )
            {

            }
            else if( m_TutoFlg )
            {
                // In a tutorial, the owned-card list is forced to ascending card get order;
                // collection mode ignores the tutorial.
                sort_type1 = eCardSort1.eCARD_GET;
                sort_num1 = 1;
            }

            // In collection mode, rarity is read from the master unit of index cnt and mapped
            // through GetRareToSort. Example: mapped values 2 and 4 give keys 2<<32 and 4<<32 when
            // sort_num1 is 1. Otherwise they give (int.MaxValue-2)<<32 and (int.MaxValue-4)<<32,
            // so their order flips.
            if( m_CollectionFlg && ( sort_type1 == eCardSort1.eRARE ) )
            {
                for( cnt = 0 ; cnt < card_num ; ++cnt ){
                    if( m_SortList[cnt, SORT_LIST_DATA] == (-1)) continue;

                    sort_type2 = Param2Common.Param2CommonGetParamCard(cnt).GetMasterUnit().GetParam( 1 );
                    long ltmp2 = CommonSortData.GetRareToSort( sort_type2 );
                    long ltmp3;

                    if( sort_num1 == 1 )
                    {
                        ltmp3 = ( ltmp2 << SORT_SHIFT1 );
                    }
                    else
                    {
                        ltmp3 = ( ( ( int.MaxValue ) - ltmp2 ) << SORT_SHIFT1 );
                    }

                    m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp3;
                }
            }
            else if( sort_type1 == eCardSort1.eCARD_NO )
            {
                for( cnt = 0 ; cnt < card_num ; ++cnt )
                {
                    if( m_SortList[ cnt, SORT_LIST_DATA ] == ( -1 ) ) continue;

                    // Card number value: master param 0 of collection card cnt, or of the owned
                    // card's master card.
                    long ltmp2 = m_CollectionFlg ? Param2Common.Param2CommonGetParamCard( cnt ).GetParam( 0 ) : ComUser.ComUserGetOwner2Card( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] ).GetMasterCard().GetParam( 0 );
                    long ltmp3;

                    if( sort_num1 == 1 )
                    {
                        ltmp3 = ( ltmp2 << SORT_SHIFT1 );
                    }
                    else
                    {
                        ltmp3 = ( ( ( int.MaxValue ) - ltmp2 ) << SORT_SHIFT1 );
                    }

                    m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp3;
                }
            }
            else if( sort_type1 == eCardSort1.ePOWER )
            {
                for( cnt = 0; cnt < card_num; ++cnt )
                {
                    if( m_SortList[ cnt, SORT_LIST_DATA ] == ( -1 ) ) continue;

                    owner_card = ComUser.ComUserGetOwner2Card( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] );
                    long ltmp2 = owner_card.GetTotalPower();
                    long ltmp3;
                    if( sort_num1 == 1 )
                    {
                        ltmp3 = ( ltmp2 << SORT_SHIFT1 );
                    }
                    else
                    {
                        ltmp3 = ( ( ( int.MaxValue ) - ltmp2 ) << SORT_SHIFT1 );
                    }

                    m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp3;
                }
            }
            else if( sort_type1 == eCardSort1.eCLASS )
            {
                for( cnt = 0; cnt < card_num; ++cnt )
                {
                    if( m_SortList[ cnt, SORT_LIST_DATA ] == ( -1 ) ) continue;

                    owner_card = ComUser.ComUserGetOwner2Card( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] );
                    // Owned card parameter 11 supplies the class value.
                    sort_type2 = owner_card.GetParam( 11 );
                    long ltmp2 = sort_type2;
                    long ltmp3;
                    if( sort_num1 == 1 )
                    {
                        ltmp3 = ( ltmp2 << SORT_SHIFT1 );
                    }
                    else
                    {
                        ltmp3 = ( ( ( int.MaxValue ) - ltmp2 ) << SORT_SHIFT1 );
                    }

                    m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp3;
                }
            }
            else if( sort_type1 == eCardSort1.eCARD_GET )
            {
                for( cnt = 0; cnt < card_num; ++cnt )
                {
                    if( m_SortList[ cnt, SORT_LIST_DATA ] == ( -1 ) ) continue;

                    owner_card = ComUser.ComUserGetOwner2Card( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] );
                    long ltmp2;

                    // Card get order writes only the low bits, and the card-number pass is skipped
                    // for it. The ascending direction uses the card id; the other direction uses
                    // int.MaxValue minus the row position, so earlier rows get larger keys.
                    if( sort_num1 == 1 )
                    {
                        ltmp2 = owner_card.GetId();
                    }
                    else
                    {
                        ltmp2 = ( ( int.MaxValue ) - cnt );
                    }
                    m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                }
            }
            else if( ( ( sort_type1 >= eCardSort1.eWPN ) && ( sort_type1 <= eCardSort1.eCLR ) )
                        || ( sort_type1 == eCardSort1.eSAME_ARM ) )
            {
                // Weapon filter. For eSAME_ARM the target weapon is parameter 33 of the first
                // composition card; otherwise it comes from CommonSortData.m_Arm, indexed by the
                // enum's offset from eWPN.
                int arm_no;

                if( sort_type1 == eCardSort1.eSAME_ARM )
                {
                    owner_card = ComUser.ComUserGetOwner2Card( m_Parent.DeckManagerDisp2dMainGetCompoCardNo( 0 ) );
                    arm_no = owner_card.GetParam( 33 );
                }
                else
                {
                    arm_no = CommonSortData.m_Arm[ (int)sort_type1 - (int)eCardSort1.eWPN ];
                }

                for( cnt = 0; cnt < card_num; ++cnt )
                {
                    if( m_SortList[ cnt, SORT_LIST_DATA ] == ( -1 ) ) continue;

                    if( m_CollectionFlg )
                    {
                        sort_type2 = Param2Common.Param2CommonGetParamCard( cnt ).GetMasterUnit().GetParam( 0 );
                    }
                    else
                    {
                        owner_card = ComUser.ComUserGetOwner2Card( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] );
                        sort_type2 = owner_card.GetParam( 33 );
                    }

                    // When sort_num1 is 0, every card with a different weapon is hidden by setting
                    // the sign bit.
                    if( sort_num1 == 0 )
                    {
                        if( sort_type2 != arm_no )
                        {
                            long ltmp2 = ( long.MinValue );
                            m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                        }
                    }
                    else
                    {
                        // Otherwise matching cards get the top primary key, int.MaxValue<<32.
                        // Other cards found in DeckSortData.m_ArmSortTbl get (int.MaxValue -
                        // weapon)<<32, so a lower weapon value ranks higher. Cards whose weapon is
                        // missing from the table are hidden.
                        if( sort_type2 != arm_no )
                        {
                            long ltmp2;

                            set_cnt = 0;
                            for( ; set_cnt < DeckSortData.m_ArmSortTbl.Length; ++set_cnt )
                            {
                                if( sort_type2 == DeckSortData.m_ArmSortTbl[ set_cnt ] ) break;
                            }
                            if( set_cnt >= DeckSortData.m_ArmSortTbl.Length )
                            {
                                ltmp2 = ( long.MinValue );
                            }
                            else
                            {
                                ltmp2 = ( (long)( int.MaxValue ) - sort_type2 ) << SORT_SHIFT1;
                            }
                            m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                        }
                        else
                        {
                           long ltmp2 = ( (long)( int.MaxValue ) << SORT_SHIFT1 );
                            m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                        }
                    }
                }
            }
            else if( sort_type1 == eCardSort1.eDECK_SET )
            {
                // Deck order: the 13 slots of the parent's selected deck are scanned for this
                // card's id. Slot s gives (int.MaxValue - s)<<32, so slot 0 has the largest key.
                for( cnt = 0; cnt < card_num; ++cnt )
                {
                    if( m_SortList[ cnt, SORT_LIST_DATA ] == ( -1 ) ) continue;

                    owner_card = ComUser.ComUserGetOwner2Card( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] );

                    set_cnt = 0;
                    for( ; set_cnt < 13; ++set_cnt )
                    {
                        if( ComUser.ComUserGetDeckCardId( m_Parent.DeckManagerDisp2dMainiGetDeckSelectNo(), set_cnt ) == owner_card.GetId() )
                        {
                            long ltmp2 = ( (long)( int.MaxValue ) - set_cnt ) << SORT_SHIFT1;
                            m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                            break;
                        }
                    }
                    // A card not in the deck is hidden when sort_num1 is 0. Otherwise it is keyed
                    // with set_cnt 13, just below slot 12.
                    if( set_cnt >= 13 )
                    {
                        if( sort_num1 == 0 )
                        {
                            long ltmp2 = ( long.MinValue );
                            m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                        }
                        else
                        {
                            long ltmp2 = ( (long)( int.MaxValue ) - set_cnt ) << SORT_SHIFT1;
                            m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                        }
                    }
                }
            }
            else if( ( sort_type1 == eCardSort1.eSAME_CARD ) || ( sort_type1 == eCardSort1.eSAME_POT ) || ( sort_type1 == eCardSort1.eSAME_ORDER ) )
            {
                // The same-card, same-potential and same-order filters compare cards against the
                // first composition card. sort_type2 becomes the parameter index to compare: 0,
                // POTENTIAL_ID or ORDER_ID. For potential and order, pop_param_no 12 also lets a
                // card match when param 6 of its potential or order record equals 12.
                int same_no = -1;
                int pop_param_no = -1;
                int pop_no;

                if( sort_type1 == eCardSort1.eSAME_CARD )
                {
                    sort_type2 = 0;
                }
                else if( sort_type1 == eCardSort1.eSAME_POT )
                {
                    sort_type2 = Owner2Card.POTENTIAL_ID;
                    pop_param_no = 12;
                }
                else
                {
                    sort_type2 = Owner2Card.ORDER_ID;
                    pop_param_no = 12;
                }

                // With no composition card (a negative number), same_no stays -1, so only the
                // param 6 test can match.
                if( m_Parent.DeckManagerDisp2dMainGetCompoCardNo(0) >= 0 )
                {
                    owner_card = ComUser.ComUserGetOwner2Card( m_Parent.DeckManagerDisp2dMainGetCompoCardNo(0) );
                    same_no = owner_card.GetParam( sort_type2 );
                }

                for( cnt = 0; cnt < card_num; ++cnt )
                {
                    if( m_SortList[ cnt, SORT_LIST_DATA ] == ( -1 ) ) continue;

                    chk_card = ComUser.ComUserGetOwner2Card( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] );

                    if( sort_type1 == eCardSort1.eSAME_POT )
                    {
                        pop_no = Param2Common.Param2CommonGetParamPot( chk_card.GetParam( sort_type2 ) ).GetParam( 6 );
                    }
                    else if( sort_type1 == eCardSort1.eSAME_ORDER )
                    {
                        pop_no = Param2Common.Param2CommonGetParamOrder( chk_card.GetParam( sort_type2 ) ).GetParam( 6 );
                    }
                    else
                    {
                        pop_no = 0;
                    }

                    // For eSAME_CARD, pop_param_no -1 never equals pop_no 0, so only equal
                    // parameters match. Matches get int.MaxValue<<32. Non-matches are hidden when
                    // sort_num1 is 0 and otherwise keep an upper half of 0.
                    if( ( same_no == chk_card.GetParam( sort_type2 ) ) || ( pop_param_no == pop_no ) )
                    {
                        long ltmp2 = ( (long)( int.MaxValue ) << SORT_SHIFT1 );
                        m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                    }
                    else
                    {
                        if( sort_num1 == 0 )
                        {
                            long ltmp2 = ( long.MinValue );
                            m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                        }
                    }
                }
            }
            else
            {
                // Each remaining sort type maps to an owned-card parameter index; a type not
                // listed reads parameter 0.
                switch( sort_type1 )
                {
                    case eCardSort1.eRARE:
                        sort_type2 = ( Owner2Card.RARE );
                        break;
                    case eCardSort1.eCARD_LEVEL:
                        sort_type2 = ( Owner2Card.CARD_LEVEL );
                        break;
                    case eCardSort1.eORDER_LEVEL:
                        sort_type2 = ( Owner2Card.ORDER_LEVEL );
                        break;
                    case eCardSort1.ePOT_LEVEL:
                        sort_type2 = ( Owner2Card.POTENTIAL_LEVEL );
                        break;
                    case eCardSort1.eCOST:
                        sort_type2 = ( Owner2Card.COST );
                        break;
                    case eCardSort1.ePARAM_HP:
                        sort_type2 = ( Owner2Card.HP );
                        break;
                    case eCardSort1.ePARAM_AP:
                        sort_type2 = ( Owner2Card.AP );
                        break;
                    case eCardSort1.ePARAM_ATTACK:
                        sort_type2 = ( Owner2Card.ATTACK );
                        break;
                    case eCardSort1.ePARAM_RECOVER:
                        sort_type2 = ( Owner2Card.RECOVER );
                        break;
                    case eCardSort1.ePARAM_SEARCH:
                        sort_type2 = ( Owner2Card.SEARCH );
                        break;
                    case eCardSort1.ePARAM_AVOID:
                        sort_type2 = ( Owner2Card.AVOID );
                        break;
                    case eCardSort1.ePARAM_HIT:
                        sort_type2 = ( Owner2Card.HIT );
                        break;
                    case eCardSort1.ePARAM_DEFENSE:
                        sort_type2 = ( Owner2Card.DEFENSE );
                        break;
                    case eCardSort1.ePOT_NO:
                        sort_type2 = ( Owner2Card.POTENTIAL_ID );
                        break;
                    case eCardSort1.eORDER_NO:
                        sort_type2 = ( Owner2Card.ORDER_ID );
                        break;

                    default:
                        sort_type2 = 0;
                        break;
                }

                for( cnt = 0; cnt < card_num; ++cnt )
                {
                    if( m_SortList[ cnt, SORT_LIST_DATA ] == ( -1 ) ) continue;

                    owner_card = ComUser.ComUserGetOwner2Card( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] );
                    long ltmp2 = owner_card.GetParam( sort_type2 );
                    // Cost is taken from GetCost(false) rather than from the raw parameter.
                    if( sort_type2 == ( Owner2Card.COST ) )
                    {
                        ltmp2 = owner_card.GetCost( false );
                    }

                    // Some values are translated before packing. Rarity goes through
                    // GetRareToSort, and potential and order numbers become param 0 of their
                    // master records. Order or potential level is forced to 0 when the card's
                    // order or potential id is 0 or below.
                    if( sort_type1 == eCardSort1.eRARE )
                    {
                        ltmp2 = CommonSortData.GetRareToSort( (int)ltmp2 );
                    }
                    else if( sort_type1 == eCardSort1.ePOT_NO )
                    {
                        ltmp2 = ( Param2Common.Param2CommonGetParamPot( owner_card.GetParam( sort_type2 ) ).GetParam( 0 ) );
                    }
                    else if( sort_type1 == eCardSort1.eORDER_NO )
                    {
                        ltmp2 = ( Param2Common.Param2CommonGetParamOrder( owner_card.GetParam( sort_type2 ) ).GetParam( 0 ) );
                    }
                    else if( sort_type2 == ( Owner2Card.ORDER_LEVEL ) )
                    {
                        if( owner_card.GetParam( Owner2Card.ORDER_ID ) <= 0 ) ltmp2 = 0;
                    }
                    else if( sort_type2 == ( Owner2Card.POTENTIAL_LEVEL ) )
                    {
                        if( owner_card.GetParam( Owner2Card.POTENTIAL_ID ) <= 0 ) ltmp2 = 0;
                    }

                    long ltmp3;

                    if( sort_num1 == 1 )
                    {
                        ltmp3 = ( ltmp2 << SORT_SHIFT1 );
                    }
                    else
                    {
                        ltmp3 = ( ( ( int.MaxValue ) - ltmp2 ) << SORT_SHIFT1 );
                    }

                    m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp3;
                }
            }

            // Secondary key pass, skipped for card get order. The low bits get int.MaxValue minus
            // the master card number, so among equal primary keys a smaller card number gives the
            // larger key. Card number 0 hides the card. sort_num1 is reused here and no longer
            // holds the direction.
            if( sort_type1 != eCardSort1.eCARD_GET )
            {
                for( cnt = 0; cnt < card_num; ++cnt )
                {
                    if( m_SortList[ cnt, SORT_LIST_DATA ] == ( -1 ) ) continue;

                    // In collection mode the number is forced to 0, which hides the card, when
                    // master unit param 1 is 5 and either the promo collection program is closed
                    // or no pack is selected. With no pack selected, cards whose param 14 is 0 are
                    // hidden as well.
                    if( m_CollectionFlg )
                    {
                        sort_num1 = Param2Common.Param2CommonGetParamCard( cnt ).GetParam( 0 );

						if( !Common.GetProgOpenNo( Common.PROG_OPEN_PROMO_COL ) )
						{
                        	if( Param2Common.Param2CommonGetParamCard( cnt ).GetMasterUnit().GetParam( 1 ) == 5 ) sort_num1 = 0;
						}
						else if( m_CollectPackNo < 0 )
						{
                        	if( Param2Common.Param2CommonGetParamCard( cnt ).GetMasterUnit().GetParam( 1 ) == 5 ) sort_num1 = 0;
						}

                        if( m_CollectPackNo < 0 )
                        {
                            if( Param2Common.Param2CommonGetParamCard( cnt ).GetParam( 14 ) == 0 ) sort_num1 = 0;
                        }
                    }
                    else
                    {
                        owner_card = ComUser.ComUserGetOwner2Card( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] );
                        sort_num1 = owner_card.GetMasterCard().GetParam( 0 );
                    }

                    if( sort_num1 == 0 )
                    {
                        long ltmp2 = ( long.MinValue );
                        m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                    }
                    else
                    {
                        long ltmp2 = ( int.MaxValue ) - sort_num1;
                        m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                    }
                }
            }

            // Collection filters: with a pack selected, cards outside that pack are hidden. With
            // no pack selected and the parent's collect-not-get option off, cards the user has not
            // collected are hidden.
            if( m_CollectionFlg )
            {
                if( m_CollectPackNo >= 0 )
                {
                    for( cnt = 0; cnt < card_num; ++cnt )
                    {
                        if( !Param2Common.Param2CommonGetCardPackTbl( cnt, m_CollectPackNo ) )
                        {
                            long ltmp2 = ( long.MinValue );
                            m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                        }
                    }
                }
                else if( !m_Parent.DeckManagerDisp2dMainGetCollectNotGet() )
                {
                    for( cnt = 0; cnt < card_num; ++cnt )
                    {
                        if( !ComUser.ComUserGetCardCollection( cnt ) )
                        {
                            long ltmp2 = ( long.MinValue );
                            m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                        }
                    }
                }
            }
            // When adding a card, cards already in use are hidden. If the composition main
            // selection is above 0, this covers cards in the composition, in the deck, in another
            // deck or in an arena deck. Otherwise, cards whose parameter 33 is 11 are hidden.
            // Empty rows are not skipped here, but OR-ing the sign bit into their key of -1 leaves
            // it at -1.
            if( m_Parent.DeckManagerDisp2dMainGetDispType() == DeckManagerDisp2dMain.eDispType.eCARD_ADD )
            {
                for( cnt = 0; cnt < card_num; ++cnt )
                {
                    int zcnt;
                    bool ng_flg = false;

                    owner_card = ComUser.ComUserGetOwner2Card( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] );

                    if( m_Parent.DeckManagerDisp2dMainGetCompoMainSelectNo() > 0 )
                    {
                        if( m_Parent.DeckManagerDisp2dMainChkCompoCardNo( owner_card.GetId() ) >= 0 )
                        {
                            ng_flg = true;
                        }
                        if( m_Parent.DeckManagerDisp2dMainChkDeckCardNo( (int)m_SortList[ cnt, SORT_LIST_CARD_NO ] ) >= 0 )
                        {
                            ng_flg = true;
                        }
                        if( m_Parent.ComDisp2dCardChkOtherDeckCard( out zcnt, out sort_num1, owner_card, true, true ) )
                        {
                            ng_flg = true;
                        }
                        if( nsStronghold.ComArena.IsSetArenaDeck( owner_card.GetId() ) )
                        {
                            ng_flg = true;
                        }
                    }
                    else
                    {
                        if( owner_card.GetParam( 33 ) == 11 )
                        {
                            ng_flg = true;
                        }
                    }

                    if( ng_flg )
                    {
                        long ltmp2 = ( long.MinValue );
                        m_SortList[ cnt, SORT_LIST_DATA ] = ( m_SortList[ cnt, SORT_LIST_DATA ] ) | ltmp2;
                    }
                }
            }
            // The release entry goes in the spare row at index card_num, with the largest key and
            // card number -1. The row holding the release card number gets the next largest key.
            // card_num grows by one so that the sort includes the new row.
            if( m_Parent.DeckManagerDisp2dMainGetCardListReleaseFlg() )
            {
                m_SortList[ card_num, SORT_LIST_DATA ] = System.Int64.MaxValue;
                m_SortList[ card_num, SORT_LIST_CARD_NO ] = ( -1 );
                for( cnt = 0; cnt < card_num; ++cnt )
                {
                    if( m_SortList[ cnt, SORT_LIST_CARD_NO] == m_Parent.DeckManagerDisp2dMainGetCardListReleaseNo() )
                    {
                        m_SortList[ cnt, SORT_LIST_DATA ] = ( System.Int64.MaxValue - 1 );
                        break;
                    }
                }
                ++card_num;
            }

            Common.GetSort( ref m_SortList, card_num, SORT_LIST_NUM, false );

            // Results are copied over every row: a non-negative key keeps its card number, and
            // anything else becomes -1. The release row carries card number -1, so it is not
            // counted here and is added back below.
            m_SortRestNum = 0;
            for( cnt = 0; cnt < ( m_CardMax + 1 ); ++cnt )
            {
                if( m_SortList[ cnt, SORT_LIST_DATA ] >= 0 )
                {
                    m_SortCardNo[ cnt ] = (int)m_SortList[ cnt, SORT_LIST_CARD_NO ];
                }
                else
                {
                    m_SortCardNo[ cnt ] = ( -1 );
                }

                if( m_SortCardNo[ cnt ] >= 0 )
                {
                    ++m_SortRestNum;
                }
            }

            if( m_Parent.DeckManagerDisp2dMainGetCardListReleaseFlg() )
            {
                ++m_SortRestNum;
            }
        }

        /// <summary>
        /// Counts unsold cards with the same walk as ContSort's fill loop, but always bounded by
        /// the owned-card count, even in collection mode. Example: 4 owned cards with card 1 sold
        /// returns 3.
        /// </summary>
        public int DeckManagerDisp2dCardListGetCardRestNum()
        {
            int set_cnt = 0;
            int sell_num = 0;

            int card_num = ComUser.ComUserGetCardNum();
            for( int cnt = 0; cnt < ( m_CardMax + 1 ); ++cnt )
            {
                if( !m_CardSell[ cnt ] )
                {
                    ++set_cnt;
                }
                else
                {
                    ++sell_num;
                }

                if( ( set_cnt + sell_num ) >= card_num ) break;
            }

            return set_cnt;
        }

    }
}


/// <summary>
/// Header board kept as one shared GameObject in m_Obj; it shows two message lines over a box whose
/// background depends on m_BoardType.
/// </summary>
public class DeckManagerListHeader : MonoBehaviour
{
    protected static GameObject m_Obj = null;

    Texture2D[] m_TextureList;
    public GUISkin m_GuiSkin;
    GuiMessage[] m_GuiMes;

    string m_TextData1;
    string m_TextData2;

    int m_BoardType;

    bool m_EndReq;

    /// <summary>
    /// Creates the header from the deck manager resource container on the first call and returns
    /// the same object after that. Once the object is destroyed, Unity's null comparison reports
    /// m_Obj as null, so the next call instantiates a new one.
    /// </summary>
    public static GameObject Instance( nsResource.DeckManagerResource.eType resourceType )
    {
        if( m_Obj == null )
        {
            m_Obj = (GameObject)Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.DECK_MANAGER ).Data( (short)resourceType ).Obj ) as GameObject;
        }

        return ( m_Obj );
    }

    /// <summary>
    /// Returns null when Instance has not created a header.
    /// </summary>
    public static DeckManagerListHeader GetComponent()
    {
        if( m_Obj == null ) return null;
        else return ( m_Obj.GetComponent<DeckManagerListHeader>() );
    }

    /// <summary>
    /// Must run after Awake, which creates m_GuiMes. Places the top line at y 16 and the bottom
    /// line at y 44, both at x 323, and chooses the board background.
    /// </summary>
    public void Initialize( string str1, string str2, int type )
    {
        m_GuiMes[ 0 ].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_DECK_HEADER_SPACE, 323, 16, str1 );
        m_GuiMes[ 1 ].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_DECK_HEADER_SPACE, 323, 44, str2 );
        m_BoardType = type;
    }

    /// <summary>
    /// Type 0 rewrites the top line; any other value rewrites the bottom line.
    /// </summary>
    public void SetTextUpdate( int type, string str1 )
    {
        if( type == 0 )
        {
            m_GuiMes[ 0 ].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_DECK_HEADER_SPACE, 323, 16, str1 );
        }
        else
        {
            m_GuiMes[ 1 ].SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_DECK_HEADER_SPACE, 323, 44, str1 );
        }
    }

    /// <summary>
    /// Destruction is deferred to the next Update, which releases both messages before destroying
    /// the object.
    /// </summary>
    public void EndReq()
    {
        m_EndReq = true;
    }

    void Awake()
    {
        m_GuiMes = new GuiMessage[ 2 ];
        for( int cnt = 0; cnt < 2; ++cnt ) m_GuiMes[ cnt ] = new GuiMessage();

        m_EndReq = false;
    }

    void Start()
    {
    }

    void Update()
    {
        if( m_EndReq )
        {
            for( int cnt = 0; cnt < 2; ++cnt ) m_GuiMes[ cnt ].Release();
            Destroy( this.gameObject );
            m_EndReq = false;
        }
    }

    /// <summary>
    /// Board types 0, 1 and 2 use custom styles 38, 39 and 47; any other value uses 48. The skin is
    /// reset to null at the end so it does not carry over to other GUI drawing.
    /// </summary>
    void OnGUI()
    {
        nsCommon.Common.SetupResolutionForGUI();
        GUI.skin = m_GuiSkin;
        GUI.depth = 6;

        if( m_BoardType == 0 )
        {
            GUI.skin.box.normal.background = m_GuiSkin.customStyles[ 38 ].normal.background;
        }
        else if( m_BoardType == 1 )
        {
            GUI.skin.box.normal.background = m_GuiSkin.customStyles[ 39 ].normal.background;
        }
        else if( m_BoardType == 2 )
        {
            GUI.skin.box.normal.background = m_GuiSkin.customStyles[ 47 ].normal.background;
        }
        else
        {
            GUI.skin.box.normal.background = m_GuiSkin.customStyles[ 48 ].normal.background;
        }

        GUI.Box( new Rect( 0, 0, 645, 60 ), string.Empty );

        for( int cnt = 0; cnt < ( m_GuiMes.Length ); ++cnt )
        {
            m_GuiMes[ cnt ].DrawGuiMsg();
        }
        GUI.skin = null;
    }
}


namespace nsCommon
{
    /// <summary>
    /// Plain record of one tutorial text: its text number, its position and a page keep flag, all
    /// set only through the constructor.
    /// </summary>
    public class DeckManagerTutoData
    {
        public int m_TextNo = 0;
        public short m_TextPos = 0;
        public bool m_PageKeep = false;

        public DeckManagerTutoData( int text, short pos, bool keep )
        {
            m_TextNo = text;
            m_TextPos = pos;
            m_PageKeep = keep;
        }
    }
}
