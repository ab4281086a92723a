namespace nsBattle2
{
	/// <summary>
	/// The battle presentation steps, in the order they are declared. Inserting a step moves the
	/// numeric value of every step after it.
	/// </summary>
	public enum eBattle2PlayStep
	{
		eINIT_ALL,
		eWAIT_LOAD_PARAM,
		eWAIT_INIT_LOADING,
		eWAIT_LOAD_DATA0,
		eWAIT_LOAD_DATA1,
		eWAIT_LOAD_DATA2,
		eWAIT_LOAD_DATA3,
		eWAIT_LOAD_DATA4,
		eWAIT_LOAD_END,
		eINIT_START,
		eDIR_BATTLE_START_B,
		eDIR_BATTLE_START1,
		eDIR_BATTLE_START2,
		eDIR_ORDER1,
		eDIR_ORDER2,
		eDIR_VALKYRIA1_1,
		eDIR_VALKYRIA1_2,
		eDIR_VALKYRIA1_3,
		eDIR_VALKYRIA1_4,
		eDIR_VALKYRIA1_5,
		eDIR_POTENTIAL1,
		eDIR_VALKYRIA2_1,
		eDIR_VALKYRIA2_2,
		eDIR_VALKYRIA2_3,
		eDIR_VALKYRIA2_4,
		eDIR_VALKYRIA2_5,
		eDIR_POTENTIAL2,
		eDIR_FRIEND1,
		eDIR_FRIEND2,
		eDIR_ATTACK_START,
		eDIR_SUB_UNIT1,
		eDIR_SUB_UNIT2,
		eDIR_ATTACK_MAIN,
		eDIR_ATTACK_AFTER,
		eDIR_RESULT1,
		eDIR_RESULT2,
		eDIR_RESULT3,
		eDIR_BATTLE_FINISH,
		eEND_ALL,
		/// <summary>
		/// This is the step count, so keep it last.
		/// </summary>
		eSTEP_NUM
	}
}
