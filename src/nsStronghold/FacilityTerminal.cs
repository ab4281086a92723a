namespace nsStronghold
{
	/// <summary>
	/// 物資の集積所。生産量は FACILITY_TERMINAL_WOOD/STEEL/RAGNITE の各施設が持つ
	/// </summary>
	public class FacilityTerminal : FacilityBase
	{
	}
}
