/*
 * Holds one cell reading from an aircard, and treats it as usable only once all network
 * identifiers are nonzero, service is present, and a second has passed since the last Update call.
 */
using System;
using System.Management;
using System.IO.Ports;
using System.Windows.Forms;
using WiFiFoFum.Aircard;

namespace WiFiFoFum
{
    public class AircardData
    {
        public string Name;
		public int MCC;
		public int MNC;
		public int LAC;
		public int CellID;
		public int RSSI;
		public Service Service;
		public ServiceStatus ServiceStatus = ServiceStatus.NoService;
		private long statusChangeTime;

		public bool IsValid
        {
			get 
            {
				// Example: after Update at tick 5000, IsValid stays false through tick 5999.
				if (statusChangeTime + 1000 > Environment.TickCount)
					return false;
				return MNC != 0 && MCC != 0 && LAC != 0 && CellID != 0 && ServiceStatus != ServiceStatus.NoService;
			}
		}

        public void Update()
        {
            statusChangeTime = Environment.TickCount;
        }

        public override string ToString()
        {
            return Name + " " + Service + " " + ServiceStatus + " " + MCC + " " + MNC + " " + LAC + " " + CellID + " " + RSSI;
        }
    }
}
