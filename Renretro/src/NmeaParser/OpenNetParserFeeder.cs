/*
 * Reads text from a serial port through the OpenNETCF Port class, cuts it into lines and hands
 * each line to LineRead listeners and to its Parser. Start rebuilds the port and starts a
 * ParserFeederChecker, which watches LastDataAge and calls NoData or Start when input stops. Stop
 * disables that checker and closes the port. Bytes arrive on the port's DataReceived callback, and
 * a partial line is kept in recievedData between callbacks.
 */
using System;
using OpenNETCF.IO.Serial;
using System.Text;
using AlvaTix.Threading;

namespace NmeaParser
{
	public class OpenNetParserFeeder : IParserFeeder
	{
		public event NoDataFromGpsHandler NoDataFromGps;
		public event OutOfSync OutOfSync;
		public event LineReadEventHandler	LineRead;

		private Parser parser = new Parser();
		private StringBuilder recievedData = new StringBuilder();

		private Port port;
		private string portName;
		private int baudrate;
		private ParserFeederChecker checker;
		private int portBufferSize = 100;

		private bool enabled = false;
		private long lastDataAge = 0;

		private GsaUpdateHandler gsaSyncHandler;
		private RmcUpdateHandler rmcTimeChecker;
		private DetailedPortSettings portSettings;

		public OpenNetParserFeeder(string useport, int baudrate) : this(useport,baudrate, false)
		{
		}
		public OpenNetParserFeeder(string useport, int baudrate, bool syncTime)
		{
			portName = useport;
			this.baudrate = baudrate;
		}
		public int BaudRate
		{
			get{return baudrate;}
			set{baudrate = value;}
		}
		public bool Start()
		{
			lock(this)
			{
				if(port != null)
				{
					port.Close();
					port.Dispose();
				}
				portSettings = new HandshakeNone();
				port = new Port(portName,portSettings);
				port.RThreshold = 128;
				port.InputLen = portBufferSize;
				port.Settings.BaudRate = (BaudRates)baudrate;
				port.DataReceived += new Port.CommEvent(port_DataReceived);
				// The data age starts ten seconds in the future, so with the checker's five second
				// timeout about fifteen seconds pass after Start before the port counts as silent.
				this.lastDataAge = DateTime.Now.Ticks + new TimeSpan(0,0,10).Ticks;
				try
				{
				port.Open();
				}
				catch(Exception exc)
				{
					// When Open fails, Start returns false before enabled is set or a checker is
					// started.
					return false;
				}
				this.enabled = true;
				// When Start is called from a running checker's tick, that checker keeps running
				// and is not replaced.
				if(this.checker == null || !this.checker.Enabled)
				{
					this.checker = new ParserFeederChecker(this);
					this.checker.Enabled = true;
				}
				return this.enabled;
			}
		}
		public void NoData()
		{
			if(this.NoDataFromGps != null)
			{
				this.NoDataFromGps();
			}
		}
		public bool Enabled
		{
			get{return this.enabled;}
		}
		public bool Stop()
		{
			lock(this)
			{
				if(!this.enabled)
					return false;

				this.enabled = false;
				if(this.checker != null && this.checker.Enabled)
				{
					this.checker.Enabled = false;
				}
				if(this.port != null)
				{
					this.port.Close();
					this.port.Dispose();
				}
				return true;
			}
		}
		public string CurrentPort
		{
			get{return portName;}
			set{portName = value;}
		}

		public Parser Parser
		{
			get{return this.parser;}
		}
		public long LastDataAge
		{
			get{return this.lastDataAge;}
		}

		private void port_DataReceived()
		{
			byte[] portData;
			string fromData="";
			DateTime took = DateTime.Now;
			double reads = took.Ticks;
			// Only whole blocks of portBufferSize bytes are read, so fewer than 100 waiting bytes
			// stay in the port until a later callback.
			while(port.InBufferCount > portBufferSize-1)
			{
				portData = port.Input;
				lastDataAge = DateTime.Now.Ticks;
				fromData = System.Text.Encoding.ASCII.GetString(portData,0,portBufferSize);
				// Lines are split on newline only, so a carriage return stays at the end of the
				// line. For example, carried "AB" plus a block "C\r\nDE" gives the line "ABC\r"
				// and carries "DE".
				while(fromData.IndexOf("\n") >-1)
				{
					string line = fromData.Substring(0,fromData.IndexOf("\n"));
					fromData = fromData.Substring(fromData.IndexOf("\n")+1);
					this.recievedData.Append(line);
					if (LineRead != null) 
					{
						LineRead(recievedData.ToString());
					}
					try
					{
						this.Parser.AddSentence(this.recievedData.ToString());
					}
					catch(Exception exc)
					{
					}
					recievedData.Remove(0, recievedData.Length);
				}
				if(fromData != "")
				{
					recievedData.Append(fromData);
				}
			}
			double took2 = DateTime.Now.Ticks - reads;
			took = DateTime.Now;
		
		}
	}
}
