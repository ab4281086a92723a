/*
 * Looks up message data by eType id: Data(id) returns the array entry at that index, and MSG_VITA,
 * id 0, names "MessageData_Adv".
 */
using UnityEngine;

namespace nsResource{
	public partial class AdvMessageResources : UnityResourceBase
	{
	    public enum eType : short
	    {
			MSG_VITA,
	        MSG_NUM
	    };
	
	    public readonly UnityResourceBase[] resources = new UnityResourceBase[ (int)eType.MSG_NUM]
	    {
			new UnityResourceBase(  (short)eType.MSG_VITA, 					"MessageData_Adv"  			),
	    };
	
	    public override UnityResourceBase Data(short id)
	    {
	        return resources[id] ;
	    }
	}
}
