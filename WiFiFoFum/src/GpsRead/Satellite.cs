/*
 * Holds one satellite's readings as plain integers: PRN, elevation, azimuth and signal strength,
 * set by the constructor and writable later through their properties.
 */
namespace GpsRead
{
	public class Satellite
	{
		public Satellite(int _SatellitePrn, int _Elevation, int _Azimuth, int _SignalStrength)
		{
			SatellitePrn=_SatellitePrn;
			Elevation=_Elevation;
			Azimuth=_Azimuth;
			SignalStrength=_SignalStrength;
			UpdateAge = 0;
		}

		int satellitePrn;
		public int SatellitePrn
		{
			get
			{
				return satellitePrn;
			}
			set
			{
				satellitePrn =value;
			}
		}
		int elevation;
		public int Elevation
		{
			get
			{
				return elevation;
			}
			set
			{
				elevation=value;
			}
		}
		int azimuth;
		public int Azimuth
		{
			get
			{
				return azimuth;
			}
			set
			{
				azimuth=value;
			}
		}
		int signalStrength;
		public int SignalStrength
		{
			get
			{
				return signalStrength;
			}
			set
			{
				signalStrength=value;
			}
		}
		/// <summary>
		/// UpdateAge is a plain counter that starts at zero; nothing in this class changes it after
		/// construction.
		/// </summary>
		int updateAge;
		public int UpdateAge
		{
			get
			{
				return this.updateAge;
			}
			set
			{
				this.updateAge = value;
			}
		}
	}
}
