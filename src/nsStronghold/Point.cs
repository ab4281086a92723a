/*
 * A pair of integers used both for cell positions and for cell counts.
 */
namespace nsStronghold
{
	/// <summary>
	/// 土地のマス座標・マス数。値型なので代入はコピーになる。
	/// </summary>
	public struct Point
	{
		public int x;
		public int y;

		public Point(int x, int y)
		{
			this.x = x;
			this.y = y;
		}
	}
}
