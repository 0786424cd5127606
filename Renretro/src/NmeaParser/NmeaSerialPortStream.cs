using System;
using System.IO.Ports;

using OpenNETCF.IO.Serial;
using System.Threading;

using InTheHand.Net;
using InTheHand.Net.Sockets;
using InTheHand.Net.Bluetooth;

namespace NmeaParser
{
	/// <summary>
    /// Wraps the standard CE SerialPort for use by the NMEAParser.
	/// </summary>
	public class NmeaSerialPortStream : NmeaStream, IDisposable
	{
	    // Created in Open method, destroyed in close method
        private System.IO.Ports.SerialPort serialPort = null;
		
		private string commPortString = null;

	    /// <summary>
	    /// Gets or sets the amount of time to wait for data from the serial port.  If no data is returned before the timeout, an exception will be raised.
	    /// </summary>
	    public int Timeout {
	        get { return serialPort.ReadTimeout; }
	        set { serialPort.ReadTimeout = value; }
	    }
	    
        /// <summary>
        /// Creates a NmeaSerialPortStream that can be used by the NmeaParser class.
        /// </summary>
        /// <param name="comm">The comm port to open</param>
        /// <param name="baud">The baud rate of the GPS device</param>
        /// <returns>An instance of an NmeaSerialPortStream</returns>
        public NmeaSerialPortStream(string comm, int baud) : this(comm, baud, 10000)
		{}
        
        /// <summary>
        /// Creates a NmeaSerialPortStream with specified read timeout that can be used by the NmeaParser class.
        /// </summary>
        /// <param name="comm">The comm port to open</param>
        /// <param name="baud">The baud rate of the GPS device</param>
        /// <param name="timeoutmillis">The amount of time to wait for the next character before raising a timeout exception.</param>
        /// <returns>An instance of an NmeaSerialPortStream</returns>
        public NmeaSerialPortStream(string comm, int baud, int timeoutmillis)
        {
            commPortString = comm;
            serialPort = new System.IO.Ports.SerialPort(commPortString, baud);
            serialPort.ReadTimeout = timeoutmillis;
        }

		/// <summary>
		/// Reads a line from the NmeaSerialPortStream.
		/// </summary>
		/// <returns>A string containing the line read.</returns>
		public override string ReadLine()
		{
			string s = serialPort.ReadLine(); // Removes the \n
			return s.TrimEnd(new char[]{'\r'}); // Remove the \r
		}

        /// <summary>
        /// Finalizer for NmeaSerialPortStream.
        /// </summary>
        ~NmeaSerialPortStream() 
		{
			Dispose();
		}

		#region IDisposable Members

        public void Dispose()
        {
            if( serialPort != null )
                serialPort.Close();
        }
		#endregion

		public override void Open()
		{
			serialPort.Open();
		}

		public override void Close()
		{
			serialPort.Close();
		}

	}
}
