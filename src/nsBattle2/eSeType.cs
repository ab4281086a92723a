/*
 * Four sound types; eSE_TYPE_NUM equals 4, their count.
 */
namespace nsBattle2
{
	public enum eSeType
	{
		eJINGLE,
		eSYSTEM,
		eUNIT,
		eUNIT_LOOP,
		eSE_TYPE_NUM
	}
}
