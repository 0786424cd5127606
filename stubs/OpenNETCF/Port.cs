// Stand-in for OpenNETCF.IO.Serial.Port (OpenNETCF is not served): a serial port that opens its
// name as a device path (relative to the working folder, e.g. the link "COM3:" that gpsdevice
// makes) and reads it on a thread of its own. DataReceived fires when RThreshold bytes wait;
// Input hands out up to InputLen of them (all when InputLen is 0). The baud rate is kept but
// not applied: a pty has none.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace OpenNETCF.IO.Serial
{
	public class Port : IDisposable
	{
		public delegate void CommEvent();

		public event CommEvent DataReceived;

		private string portName;
		private BasicPortSettings settings;
		private FileStream stream;
		private List<byte> buffer = new List<byte>();
		private int rThreshold = 1;
		private int inputLen = 0;

		public Port(string portName, BasicPortSettings settings)
		{
			this.portName = portName;
			this.settings = settings;
		}

		public string PortName
		{
			get { return portName; }
		}

		public BasicPortSettings Settings
		{
			get { return settings; }
		}

		public int RThreshold
		{
			get { return rThreshold; }
			set { rThreshold = value; }
		}

		public int InputLen
		{
			get { return inputLen; }
			set { inputLen = value; }
		}

		public bool IsOpen
		{
			get { return stream != null; }
		}

		public int InBufferCount
		{
			get { lock (buffer) return buffer.Count; }
		}

		public byte[] Input
		{
			get
			{
				lock (buffer)
				{
					int n = (inputLen > 0 && inputLen < buffer.Count) ? inputLen : buffer.Count;
					byte[] data = buffer.GetRange(0, n).ToArray();
					buffer.RemoveRange(0, n);
					return data;
				}
			}
		}

		public void Open()
		{
			lock (buffer)
			{
				if (stream != null)
					return;
				stream = new FileStream(portName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
				buffer.Clear();
				Thread reader = new Thread(new ParameterizedThreadStart(Read));
				reader.IsBackground = true;
				reader.Start(stream);
			}
		}

		public void Close()
		{
			lock (buffer)
			{
				if (stream == null)
					return;
				stream.Dispose();
				stream = null;
				buffer.Clear();
			}
		}

		public void Dispose()
		{
			Close();
		}

		private void Read(object from)
		{
			FileStream s = (FileStream)from;
			byte[] chunk = new byte[256];
			try
			{
				int read;
				while ((read = s.Read(chunk, 0, chunk.Length)) > 0)
				{
					int waiting;
					lock (buffer)
					{
						if (s != stream)
							return;
						for (int i = 0; i < read; i++)
							buffer.Add(chunk[i]);
						waiting = buffer.Count;
					}
					CommEvent handler = DataReceived;
					if (rThreshold > 0 && waiting >= rThreshold && handler != null)
						handler();
				}
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}
	}
}
