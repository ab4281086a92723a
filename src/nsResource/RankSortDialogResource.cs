/*
 * Holds 15 entries in eType order so Data(id) can return resources[id]. Unlike the other tables,
 * its paths begin at formation/ or camp/ rather than 2D/GUITexture/.
 */
using UnityEngine;

namespace nsResource
{
    public class RankSortDialogResource : UnityResourceBase
    {
        public enum eType : short
        {
            BG = 0,
            ITEM,
            /// <summary>
            /// Ascending and descending each take four values: OFF, OFF_SEL, ON and ON_SEL. These
            /// map to the offA, offB, A and B files, using btn1 for ascending and btn2 for
            /// descending; e.g. DESCENDING_ON is 8 and loads denw_srt_btn2_A.
            /// </summary>
            ASCENDING_OFF,
            ASCENDING_OFF_SEL,
            ASCENDING_ON,
            ASCENDING_ON_SEL,
            DESCENDING_OFF,
            DESCENDING_OFF_SEL,
            DESCENDING_ON,
            DESCENDING_ON_SEL,
            /// <summary>
            /// The five labels, 10 to 14, use rnk_srt_n_00 to 04, numbered in the same order as the
            /// A and B label files in RankSimpleSortDialogResource.
            /// </summary>
            LABEL_FAME,
            LABEL_DIVISION,
            LABEL_DISCOVERY,
            LABEL_GET_MEDAL,
            LABEL_KILLS,
            TYPE_NUM
        }

        /// <summary>
        /// Exactly TYPE_NUM, 15, elements must be listed for this to compile, and their order must
        /// match the enum.
        /// </summary>
        public readonly UnityResourceBase[] resources = new UnityResourceBase[ (int)eType.TYPE_NUM]
        {
            new UnityResourceBase(	(short)eType.BG,					"formation/editDeck/denw_srt_bg"	 ),
            new UnityResourceBase(	(short)eType.ITEM,					"formation/editDeck/denw_srt_bar"	 ),
            new UnityResourceBase(  (short)eType.ASCENDING_OFF,			"formation/editDeck/denw_srt_btn1_offA" ),
            new UnityResourceBase(  (short)eType.ASCENDING_OFF_SEL,		"formation/editDeck/denw_srt_btn1_offB" ),
            new UnityResourceBase(  (short)eType.ASCENDING_ON,	 		"formation/editDeck/denw_srt_btn1_A" ),
            new UnityResourceBase(  (short)eType.ASCENDING_ON_SEL,		"formation/editDeck/denw_srt_btn1_B" ),
            new UnityResourceBase(  (short)eType.DESCENDING_OFF,		"formation/editDeck/denw_srt_btn2_offA" ),
            new UnityResourceBase(  (short)eType.DESCENDING_OFF_SEL,	"formation/editDeck/denw_srt_btn2_offB" ),
            new UnityResourceBase(  (short)eType.DESCENDING_ON,	 		"formation/editDeck/denw_srt_btn2_A" ),
            new UnityResourceBase(  (short)eType.DESCENDING_ON_SEL,		"formation/editDeck/denw_srt_btn2_B" ),
            new UnityResourceBase(	(short)eType.LABEL_FAME,			"camp/ranking/rnk_srt_n_00"			 ),
            new UnityResourceBase(	(short)eType.LABEL_DIVISION,		"camp/ranking/rnk_srt_n_01"			 ),
            new UnityResourceBase(	(short)eType.LABEL_DISCOVERY,		"camp/ranking/rnk_srt_n_02"			 ),
            new UnityResourceBase(	(short)eType.LABEL_GET_MEDAL,		"camp/ranking/rnk_srt_n_03"			 ),
            new UnityResourceBase(	(short)eType.LABEL_KILLS,			"camp/ranking/rnk_srt_n_04"			 ),
        };
        
        /// <summary>
        /// Ids outside 0 to 14 throw IndexOutOfRangeException.
        /// </summary>
        public override UnityResourceBase Data( short id )
        {
            return resources[ id ] ;
        }
    }
}
