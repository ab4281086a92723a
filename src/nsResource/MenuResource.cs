/*
 * Maps six window ids to bare names such as preMenuWindow_Mail, and Data(id) returns the entry at
 * that index, so the entries must stay in enum order.
 */
using UnityEngine;

namespace nsResource{
	public class MenuResource : UnityResourceBase
	{
	    /// <summary>
	    /// Members are int and are cast to short for the entries and for Data. WINDOW_OLD_TITLE is
	    /// 5, and ids outside 0 to 5 throw IndexOutOfRangeException.
	    /// </summary>
	    public enum eType
	    {
	        WINDOW_MAIL = 0,
	        WINDOW_MAIL_NEW,
	        WINDOW_RANKING_PART,
	        WINDOW_RANKING_AREA,
	        WINDOW_PROFILE,
	        WINDOW_OLD_TITLE,
	
	        TYPE_NUM
	    };

	    public readonly UnityResourceBase[] resources = new UnityResourceBase[ (int)eType.TYPE_NUM]
	    {
	        new UnityResourceBase(  (short)eType.WINDOW_MAIL, 			"preMenuWindow_Mail"			),
	        new UnityResourceBase(  (short)eType.WINDOW_MAIL_NEW, 		"preMenuWindow_MailNew"			),
	        new UnityResourceBase(  (short)eType.WINDOW_RANKING_PART,	"preMenuWindow_RankingPart"		),
	        new UnityResourceBase(  (short)eType.WINDOW_RANKING_AREA,	"preMenuWindow_RankingArea"		),
	        new UnityResourceBase(  (short)eType.WINDOW_PROFILE,		"preMenuWindow_Profile"			),
	        new UnityResourceBase(  (short)eType.WINDOW_OLD_TITLE,		"preMenuWindow_OldTitle"		),
	    };

	    public override UnityResourceBase Data(short id)
	    {
	        return resources[id] ;
	    }
	}
}
