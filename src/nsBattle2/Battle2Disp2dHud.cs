namespace nsBattle2
{
	public class Battle2Disp2dHud
	{
	}
}
