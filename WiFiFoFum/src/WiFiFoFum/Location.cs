using System;
using System.IO;
using System.Collections;

namespace WiFiFoFum
{
	/// <summary>
	/// A position fix with latitude and longitude in degrees, a precision value and a capture time
	/// in DateTime ticks, plus a table of extra string entries.
	/// </summary>
	public struct Location
	{
		public double Longitude;
		public double Latitude;
		public double Precision;
		public long TimeTicks;
		public string id;

		private System.Collections.Hashtable otherLocationInfo;

		public Location(int x)
		{
			Longitude = 0;
			Latitude = 0;
			id = string.Empty;
			this.Precision = 0;
			// Uses the current local time. The coordinates are zero, which IsValid rejects.
			TimeTicks = System.DateTime.Now.Ticks;
			otherLocationInfo = new System.Collections.Hashtable();
		}


		public Location(double Longitude, double Latitude, double Precision, long TimeTicks)
		{
			this.Longitude = Longitude;
			this.Latitude = Latitude;
			this.Precision = Precision;
			this.TimeTicks = TimeTicks;
			id = string.Empty;
			otherLocationInfo = new System.Collections.Hashtable();
		}

		public Location(double Longitude, double Latitude, double Precision) :
			this(Longitude, Latitude, Precision, System.DateTime.Now.Ticks)
		{
		}

		public void setLocationInfo(string key, string strvalue)
		{
			// Hashtable.Add throws on a duplicate key, so each key can be set once.
			otherLocationInfo.Add(key, strvalue);
		}

		public string getLocationInfo(string key)
		{
			// Gives null for an absent key.
			return (string)otherLocationInfo[key];
		}

		/// <summary>
		/// Writes latitude, longitude, precision, then one "key,value" string per entry. TimeTicks
		/// and id are not written.
		/// </summary>
		public void BinaryWrite(BinaryWriter bw)
		{
			bw.Write(this.Latitude);
			bw.Write(this.Longitude);
			bw.Write(this.Precision);

			if (otherLocationInfo != null)
			{
				foreach (string key in otherLocationInfo.Keys)
				{
					bw.Write(key + "," + otherLocationInfo[key]);
				}
			}
		}

		public static Location BinaryRead(MemoryStream ms)
		{
			BinaryReader br = new BinaryReader(ms);

			double lat = br.ReadDouble();
			double lon = br.ReadDouble();
			double precision = br.ReadDouble();

			Location loc = new Location(lon, lat, precision);

			// Reads entries until the stream ends, so the location must be last in the stream.
			// TimeTicks becomes the current time.
			while (ms.Position < ms.Length )
			{
				string s = br.ReadString();

				if (s != null)
				{
					// Splits at the first comma only, so "note,a,b" gives key "note" and value
					// "a,b".
					string[] split = s.Split(new char[] { ',' }, 2);

					loc.setLocationInfo(split[0], split[1]);
				}
			}
			
			return loc;
		}

		
		public int CompareTo(object obj)
		{
			Location otherpoint = (Location) obj;
			return this.Precision.CompareTo(otherpoint.Precision);
		}


		public override bool Equals(object obj)
		{
			if (!(obj is Location))
				return false;
			Location otherpoint = (Location)obj;
			// Ignores TimeTicks, id and the extra entries.
			return 
				this.Longitude == otherpoint.Longitude &&
				this.Latitude == otherpoint.Latitude &&
				this.Precision == otherpoint.Precision;
		}

		public override int GetHashCode()
		{
			return Longitude.GetHashCode() + Latitude.GetHashCode();
		}


		public override string ToString()
		{
			return Latitude + ", " + Longitude + " : " + Precision;
		}

		public Location Clone()
		{
			Location clone = new Location(this.Longitude, this.Latitude, this.Precision, this.TimeTicks);
			clone.id = this.id;
			if (otherLocationInfo != null)
				clone.otherLocationInfo = (Hashtable)otherLocationInfo.Clone();
			return clone;
		}


		public bool IsValid
		{
			get
			{
				// Both coordinates must be non-zero and strictly inside range. For example,
				// latitude 45 with longitude 0 is invalid, and so is latitude 90.
				return (Longitude != 0 && Latitude != 0 &&
						(Latitude > -90 &&
						Latitude < 90 &&
						Math.Abs(Latitude) > 0.000001) &&
						Longitude > -180 &&
						Longitude < 180 &&
						Math.Abs(Longitude) > 0.000001);
			}
		}
	}
}
