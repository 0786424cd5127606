using System;
using System.Globalization;

namespace NmeaParser
{
	/// <summary>
	/// Raised after a $GPRMC sentence has been taken in (IsValid, Latitude and Longitude are new).
	/// </summary>
	public delegate void RmcUpdateHandler(Parser sender);

	/// <summary>
	/// Raised after a $GPGSA sentence has been taken in (Hdop is new).
	/// </summary>
	public delegate void GsaUpdateHandler(Parser sender);

	/// <summary>
	/// Parses NMEA 0183 sentences and keeps the last fix.
	///
	/// AddSentence(string line)  takes one line, "\r" and "\n" at its end allowed. $GPGGA, $GPGSA and $GPRMC
	///                           are read; any other line, a line whose "*hh" checksum is wrong, or a line
	///                           that fails to parse changes nothing. An empty number or position field leaves its
	///                           value as it was.
	/// double Latitude           decimal degrees, south negative (GGA, RMC)
	/// double Longitude          decimal degrees, west negative (GGA, RMC)
	/// int FixQuality            GGA fix quality: 0 invalid, 1 GPS fix, 2 DGPS, 3 PPS, 4 RTK kinematic,
	///                           5 float RTK, 6 estimated, 7 manual, 8 simulation
	/// int Satellites            satellites in use (GGA)
	/// double Hdop               horizontal dilution of precision (GGA, GSA)
	/// bool IsValid              RMC status is 'A' (data valid)
	/// event RmcUpdate           after each $GPRMC taken in
	/// event GsaUpdate           after each $GPGSA taken in
	/// </summary>
	public class Parser
	{
		public event RmcUpdateHandler RmcUpdate;
		public event GsaUpdateHandler GsaUpdate;

		private double latitude = 0;
		private double longitude = 0;
		private int fixQuality = 0;
		private int satellites = 0;
		private double hdop = 0;
		private bool isValid = false;

		public Parser()
		{
		}

		public double Latitude
		{
			get{return latitude;}
		}
		public double Longitude
		{
			get{return longitude;}
		}
		public int FixQuality
		{
			get{return fixQuality;}
		}
		public int Satellites
		{
			get{return satellites;}
		}
		public double Hdop
		{
			get{return hdop;}
		}
		public bool IsValid
		{
			get{return isValid;}
		}

		public void AddSentence(string sentence)
		{
			if(sentence == null)
				return;
			sentence = sentence.Trim();
			if(!sentence.StartsWith("$"))
				return;

			int star = sentence.IndexOf('*');
			if(star >= 0)
			{
				int sum = 0;
				for(int i = 1; i < star; i++)
				{
					sum ^= sentence[i];
				}
				int given;
				if(!int.TryParse(sentence.Substring(star + 1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out given) || given != sum)
					return;
				sentence = sentence.Substring(0, star);
			}

			string[] fields = sentence.Split(',');
			switch(fields[0])
			{
				case "$GPGGA":
					if(fields.Length < 9)
						return;
					double ggaLat = ReadCoordinate(fields[2], fields[3], "S", latitude);
					double ggaLon = ReadCoordinate(fields[4], fields[5], "W", longitude);
					int quality = fields[6] == "" ? fixQuality : int.Parse(fields[6], CultureInfo.InvariantCulture);
					int sats = fields[7] == "" ? satellites : int.Parse(fields[7], CultureInfo.InvariantCulture);
					double ggaHdop = ReadDouble(fields[8], hdop);
					latitude = ggaLat;
					longitude = ggaLon;
					fixQuality = quality;
					satellites = sats;
					hdop = ggaHdop;
					break;
				case "$GPGSA":
					if(fields.Length < 17)
						return;
					hdop = ReadDouble(fields[16], hdop);
					if(GsaUpdate != null)
					{
						GsaUpdate(this);
					}
					break;
				case "$GPRMC":
					if(fields.Length < 7)
						return;
					double rmcLat = ReadCoordinate(fields[3], fields[4], "S", latitude);
					double rmcLon = ReadCoordinate(fields[5], fields[6], "W", longitude);
					latitude = rmcLat;
					longitude = rmcLon;
					isValid = fields[2] == "A";
					if(RmcUpdate != null)
					{
						RmcUpdate(this);
					}
					break;
			}
		}

		private static double ReadDouble(string field, double old)
		{
			if(field == "")
				return old;
			return double.Parse(field, CultureInfo.InvariantCulture);
		}

		// ddmm.mmmm (or dddmm.mmmm) and its hemisphere into decimal degrees
		private static double ReadCoordinate(string field, string hemisphere, string negative, double old)
		{
			if(field == "")
				return old;
			double value = double.Parse(field, CultureInfo.InvariantCulture);
			double degrees = Math.Floor(value / 100);
			double result = degrees + (value - degrees * 100) / 60;
			return hemisphere == negative ? -result : result;
		}
	}
}
