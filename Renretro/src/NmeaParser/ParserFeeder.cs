/*
 * Fills the same feeder role with System.IO.Ports.SerialPort. Start rebuilds and opens the port
 * and starts a ParserFeederChecker; Stop halts the checker and closes the port. SerialPort raises
 * DataReceived on its own thread. The handler reads whole lines and passes each one to LineRead
 * listeners and to the Parser. It also stamps LastDataAge, so the checker sees the port as alive.
 */
using System;
using System.IO.Ports;
using System.Text;
using AlvaTix.Threading;

namespace NmeaParser
{
	 public class ParserFeeder : NmeaParser.IParserFeeder
	{
		public event NoDataFromGpsHandler NoDataFromGps;
		public event NmeaParser.OutOfSync OutOfSync;
		public event NmeaParser.LineReadEventHandler	LineRead;

		private NmeaParser.Parser parser = new NmeaParser.Parser();
		private StringBuilder recievedData = new StringBuilder();

		private SerialPort port;
		private string portName;
		private int baudrate;
		private ParserFeederChecker checker;
		private int portBufferSize = 100;

		private bool enabled = false;
		private long lastDataAge = 0;

		private NmeaParser.GsaUpdateHandler gsaSyncHandler;
		private NmeaParser.RmcUpdateHandler rmcTimeChecker;

		public ParserFeeder(string useport, int baudrate) : this(useport,baudrate, false)
		{
		}
		public ParserFeeder(string useport, int baudrate, bool syncTime)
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
				port = new SerialPort(portName,baudrate);
				port.Handshake = Handshake.None;
				// DataReceived is raised once at least 128 bytes are waiting.
				port.ReceivedBytesThreshold = 128;
				port.ReadBufferSize = portBufferSize;
				port.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);
				// The data age is set ten seconds into the future, which gives the port a grace
				// period before the checker's five second timeout can count it as silent.
				this.lastDataAge = DateTime.Now.Ticks + new TimeSpan(0,0,10).Ticks;
				try
				{
				port.Open();
				}
				catch(Exception exc)
				{
					return false;
				}
				this.enabled = true;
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

		public NmeaParser.Parser Parser
		{
			get{return this.parser;}
		}
		public long LastDataAge
		{
			get{return this.lastDataAge;}
		}
		
		private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			DateTime took = DateTime.Now;
			double reads = took.Ticks;
			// The age is stamped before reading, so the arrival counts as fresh data even if no
			// full line is read.
			lastDataAge = DateTime.Now.Ticks;
			string line = "";
			int linesRead = 0;
			bool finished=false;
			while(!finished)
			{
				try
				{
					// ReadLine drops the newline. Any exception ends this loop, so the handler
					// keeps reading until a read fails.
					line = ((SerialPort)sender).ReadLine();
				}
				catch
				{
					finished=true;
					continue;
				}
				linesRead++;
				lastDataAge = DateTime.Now.Ticks;
				if (LineRead != null) 
				{
					LineRead(line);
				}
				try
				{
				// Parser errors are ignored, so one bad line does not stop the loop.
				this.parser.AddSentence(line);
				}
				catch(Exception exc)
				{
				}
			}
			double took2 = DateTime.Now.Ticks - reads;
			took = DateTime.Now;
		
		}

	}
}
