/*
 * Five attack steps in order; eSTEP_NUM equals 5, their count.
 */
namespace nsBattle2
{
	public enum eBattle2AttackStep
	{
		eDIR_START,
		eDIR_POTENTIAL,
		eDIR_FRIEND,
		eDIR_SUB_UNIT,
		eDIR_LAST,
		eSTEP_NUM
	}
}
