/*
 * Looks for a GPS receiver on COM0 through COM9. It opens each port at 4800 baud, waits 1.2
 * seconds and checks whether the received text contains "$GP". port_DataReceived collects the
 * incoming bytes and sets portFound, which GetPort reads after the wait. GetPort returns the first
 * matching port number, or -1 if none matches.
 */
using System;
using OpenNETCF.IO.Serial;
using System.Text;
using System.Threading;

namespace NmeaParser
{
	class PortFinder
	{
		private const int PORT_SCAN_TIME = 1200; // Need 1200msec for hardware GPS

		public delegate void TryingPortEventHandler(string portName, int portNumber);
        public event TryingPortEventHandler OnTryingPort;

		string dataStr = String.Empty;
		OpenNETCF.IO.Serial.Port port;
		bool portFound = false;

		public PortFinder()
		{
		}

		private void port_DataReceived()
		{
			byte [] readBytes = port.Input;
			dataStr += Encoding.ASCII.GetString(readBytes, 0, readBytes.Length);

			if (dataStr.IndexOf("$GP") >= 0)
			{
				portFound = true;
				dataStr = "";
			}
		}

		public int GetPort(string skip)
		{
			int retVal = -1;
			for(int i=0;i<10;i++)
			{
				// skip is matched digit by digit, so a skip of "13" excludes both COM1 and COM3.
				if (skip != null && skip.IndexOf(i + "") >= 0)
                    continue;

				port = new Port("COM" + i + ":", new HandshakeNone());
                if (OnTryingPort != null)
                    OnTryingPort(port.PortName, i);

			
				try
				{
					port.Settings.BaudRate = BaudRates.CBR_4800;
					port.RThreshold = 10;
					port.DataReceived += new Port.CommEvent(port_DataReceived);
					dataStr = "";
					portFound = false;
					port.Open();

					// Wait for an NMEA string to show up
					Thread.Sleep(PORT_SCAN_TIME);
					if (portFound)
						retVal = i;
				}
				catch{}

				if (port.IsOpen)
					port.Close();
				port.Dispose();

				if (retVal >= 0)
					return retVal;
			}
			return -1;
		}
	}
}
