/*
 * Data holders for event master entries: an id, a title message key and type/id event pairs.
 */
using nsMsgEnum;

namespace nsStory
{
	public class scEventData
	{
		public uint m_type;
		public uint m_id;
	}
	
	public class scEventMasterData
	{
		public uint m_id;
		public MsgEnumData.eMsgNum m_titleId;
		public scEventData[] m_event;
	}
}
