using System;

namespace nsNetBase{
	
[Serializable]
public class ComNetBaseParam{
	public int result;
}

public struct ComNetBaseSendParam{
	public string addr;
	public string[] data;
	public ComNetBaseSendParam(string addr, string[] data){
		this.addr = addr;
		// The array is copied, so later changes to the caller's array do not reach this struct; a
		// null data array throws here.
		this.data = new string[data.Length];
		data.CopyTo( this.data, 0 );
	}
}
}
