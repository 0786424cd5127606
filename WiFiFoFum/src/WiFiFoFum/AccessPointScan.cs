/*
 * Holds one scanned access point's data, set through the internal constructor. Afterwards only MAC
 * and SignalStrength can change, and ToString writes the record as one CSV line.
 */
using System;

namespace WiFiFoFum
{
	//
	// AccessPointScan
	// Data on scanned Access Point
	//
	public class AccessPointScan
	{
		internal string ssid;
		/// <summary>
		/// ToString prints every mode other than Ndis802_11Infrastructure as AdHoc.
		/// </summary>
		internal NDIS_802_11_NETWORK_INFRASTRUCTURE inf;
		internal MacAddress mac;
		internal int signalStrength;
		internal int channel;
		/// <summary>
		/// The value 1 is read as WEP by ToString and by Utils.PassesFilter; every other value
		/// counts as unencrypted.
		/// </summary>
		internal int privacy;
		internal Rates rates;
		internal uint beaconperiod;

		// Create a new AP
		internal AccessPointScan(MacAddress m, int sign, NDIS_802_11_NETWORK_INFRASTRUCTURE infr, string id, int priv, int chan, Rates rates, uint beaconp) {
			mac=m;
			this.rates = rates;
			signalStrength=sign;
			inf=infr;
			ssid=id;
			privacy=priv;
			channel=chan;
			beaconperiod=beaconp;
		}

		// BeaconPeriod
		public uint BeaconPeriod { get { return beaconperiod; } }

		// Supported Rates
		public Rates SupportedRates { get { return rates; } }

		// Channel
		public int Channel { get { return channel; } }

		// SSID
		public string SSID { get { return ssid; } }

		// Mode
		public NDIS_802_11_NETWORK_INFRASTRUCTURE InfrastructureMode { get { return inf; } }

		//Privacy / WEP / OID_802_11_WEP_STATUS
		public int Privacy { get { return privacy; } }

		// MAC
		public MacAddress MAC
		{
			get { return mac; }
			set { mac=value; }
		}

		//RSSI / Signal Strength / OID_802_11_RSSI
		public int SignalStrength
		{
			get { return signalStrength; }
			set { signalStrength=value; }
		}

		// Easier conversion to csv
		public override string ToString() {
			// export privacy, mode, ssid, mac, signalstrength, channel
			return String.Format("{0},{1},{2},{3},{4},{5}",
				privacy == 1 ? "WEP" : "None", 
				inf == NDIS_802_11_NETWORK_INFRASTRUCTURE.Ndis802_11Infrastructure ? "Infrastructure" : "AdHoc", 
				ssid, mac, signalStrength, channel);

		}
	}
}
