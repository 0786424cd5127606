/*
 * Holds a signal reading and an angle; the constructor sets only rssi.
 */
namespace WiFiFoFum
{
	public class RadarItem
	{
		public int rssi;
		public int angle;

		public RadarItem(int r)
		{
			rssi = r;
		}
	}
}
