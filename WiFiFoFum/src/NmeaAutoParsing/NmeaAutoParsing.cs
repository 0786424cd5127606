/*
 * Reads NMEA text from a serial port into a shared NmeaParser. The constructor configures the port
 * and hooks its receive event, and Start and Stop open and close it. Each chunk is appended under
 * a lock, and once a newline arrives the complete lines are parsed and subscribers get the
 * parser's GGA, GSA, GSV and RMC objects.
 */
using System;
using System.Runtime.CompilerServices;
using OpenNETCF.IO.Serial;

namespace NmeaAutoParsing
{
	using GpsRead;

	public class GpsUpdateEventArgs : EventArgs
	{
		public GpGga gga;
		public GpGsa gsa;
		public GpGsv gsv;
		public GpRmc rmc;

		public GpsUpdateEventArgs(GpGga gga,
			GpGsa gsa,
			GpGsv gsv,
			GpRmc rmc
			)
		{
			this.gga = gga;
			this.gsa = gsa;
			this.gsv = gsv;
			this.rmc = rmc;
		}
	}

	public class NmeaAutoParser
	{
		/// <summary>
		/// The port raises its receive event per 15 bytes, so text arrives in small chunks that
		/// seldom end on a line boundary.
		/// </summary>
		const int PARSE_TRIGGER = 15;

		public event gpsUpdateEventHandler gpsUpdateEvent;
		public event gpsDisconnected gpsDisconnectEvent;
		public event gpsLineRead gpsLineReadEvent;

		private Port port;
		
		public NmeaAutoParser(Port port, BaudRates br)
		{
			this.port = port;
			port.DetailedSettings = new HandshakeNone();
			port.RThreshold = PARSE_TRIGGER;
			port.SThreshold = PARSE_TRIGGER;
			port.InputLen = PARSE_TRIGGER;
			port.Settings.BaudRate = br;
			port.DataReceived += new OpenNETCF.IO.Serial.Port.CommEvent(port_DataReceived);
		}

		public void Start()
		{
			port.Open();
		}

		public void Stop()
		{
			port.Close();
		}

		public NmeaParser parser 
		{ 
			get 
			{
				return nmeaParser; 
			} 
		}

		private void gpsUpdate()
		{
			if( gpsUpdateEvent != null )
			{
				GpsUpdateEventArgs a;
				lock(this)
				{
					a = new GpsUpdateEventArgs(nmeaParser.GGA,
						nmeaParser.GSA,
						nmeaParser.GSV,
						nmeaParser.RMC);
				}//lock
				// Raised after the lock is released, so a slow handler does not hold up incoming
				// data.
				gpsUpdateEvent(this, a);
			}
		}

		private NmeaParser nmeaParser = new NmeaParser();

		
		private void port_DataReceived()
		{
			try
			{
				byte[] readBytes = port.Input;

				string s = System.Text.Encoding.ASCII.GetString(readBytes , 0 , readBytes.Length);
	
				lock(this)
				{
					if(gpsLineReadEvent != null) gpsLineReadEvent(this, s);
					nmeaParser.NmeaDump = s;
					// The NmeaDump setter appends, so the chunk joins any leftover partial line;
					// with no newline yet nothing is complete and no update event fires.
					if(nmeaParser.NmeaDump.IndexOf("\n")<0) return;
					nmeaParser.ParseCodes();
				}//lock

				gpsUpdate();
			}
			catch(Exception)
			{
			}
		}
	}
}
