namespace nsStronghold
{
	/// <summary>
	/// 倉庫。EffectParam0〜2 が食料・鉄鋼・ラグナイトの上限
	/// </summary>
	public class FacilityWarehouse : FacilityBase
	{
	}
}
