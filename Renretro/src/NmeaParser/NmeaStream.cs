namespace NmeaParser
{
	/// <summary>
	/// Base of the streams that read NMEA lines from a GPS (serial port, OpenNETCF port, Bluetooth).
	/// </summary>
	public abstract class NmeaStream
	{
		/// <summary>
		/// Tick count (Environment.TickCount) when the current read began or last got data; -1 when not reading.
		/// </summary>
		protected int readTime = -1;

		/// <summary>
		/// Milliseconds a read waits for data before it gives up, as NmeaSerialPortStream's default timeout.
		/// </summary>
		protected int readTimeout = 10000;

		public abstract void Open();

		public abstract void Close();

		/// <summary>
		/// Reads one line, without its line end.
		/// </summary>
		public abstract string ReadLine();
	}
}
