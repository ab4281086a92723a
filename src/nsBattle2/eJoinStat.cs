/*
 * Each entry kind (ENTRY1, CH_ENTRY1, BO_ENTRY1) runs INIT, WAIT, ACCESS, SUCCESS, CANCEL; SELECT1
 * has no CANCEL. eNUM equals 22.
 */
namespace nsBattle2
{
	public enum eJoinStat
	{
		eNONE,
		eSTART,
		eSELECT1_INIT,
		eSELECT1_WAIT,
		eSELECT1_ACCESS,
		eSELECT1_SUCCESS,
		eENTRY1_INIT,
		eENTRY1_WAIT,
		eENTRY1_ACCESS,
		eENTRY1_SUCCESS,
		eENTRY1_CANCEL,
		eCH_ENTRY1_INIT,
		eCH_ENTRY1_WAIT,
		eCH_ENTRY1_ACCESS,
		eCH_ENTRY1_SUCCESS,
		eCH_ENTRY1_CANCEL,
		eBO_ENTRY1_INIT,
		eBO_ENTRY1_WAIT,
		eBO_ENTRY1_ACCESS,
		eBO_ENTRY1_SUCCESS,
		eBO_ENTRY1_CANCEL,
		eEXIT,
		eNUM
	}
}
