/*
 * Holds the table that maps a class rank index to the message id of that rank's display name.
 */
using nsMsgEnum;

namespace nsCommon {
	internal static class ComTextData {
		/// <summary>
		/// Indexes 0 and 1 both give the corporal name, so from index 1 onward the index matches
		/// the numbered message ids. Any index above 14 is out of range.
		/// </summary>
		public static MsgEnumData.eMsgNum[] m_ClassName = {
			MsgEnumData.eMsgNum.MSG_CLASS_NAME01_CORPORAL,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME01_CORPORAL,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME02_SERGENT,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME03_MASTER_SGT,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME04_WARRANT,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME05_SECOND_LT,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME06_FIRST_LT,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME07_CAPTAIN,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME08_MAJOR,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME09_LT_COLONEL,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME10_FULL_COLONEL,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME11_MAJ_GENERAL,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME12_LT_GENERAL,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME13_GENERAL,
			MsgEnumData.eMsgNum.MSG_CLASS_NAME14_MARSHAL,
			
		}; 

	}
}
