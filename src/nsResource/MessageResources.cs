/*
 * Maps two message ids to the names MessageData and NgWordList, which Data(id) returns by array
 * position.
 */
using UnityEngine;

namespace nsResource{
	public class MessageResources : UnityResourceBase
	{
	    public enum eType : short
	    {
	        MSG_DATA_TEST,
			MSG_NGWORD,
	        MSG_NUM,
			// 別の版の名前( 総数 )
			COM_MSG_MAX = MSG_NUM,
			/// <summary>
			/// NUM, like COM_MSG_MAX, equals MSG_NUM, 2, and tracks it if members are added.
			/// </summary>
			NUM = MSG_NUM,
	    };
	
	    public readonly UnityResourceBase[] resources = new UnityResourceBase[ (int)eType.MSG_NUM]
	    {
	        new UnityResourceBase(  (short)eType.MSG_DATA_TEST, 					"MessageData"  			),
			new UnityResourceBase(  (short)eType.MSG_NGWORD, 						"NgWordList"  			),
	    };
	
	    public override UnityResourceBase Data(short id)
	    {
	        return resources[id] ;
	    }
	}
}
