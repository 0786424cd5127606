namespace NmeaParser
{
	/// <summary>
	/// Raised by a feeder (IParserFeeder.NoData) when its checker has seen no data for too long.
	/// </summary>
	public delegate void NoDataFromGpsHandler();

	/// <summary>
	/// Raised by a feeder when the GPS time and the device time are out of sync.
	/// </summary>
	public delegate void OutOfSync();

	/// <summary>
	/// Raised by a feeder for each line read from the GPS.
	/// </summary>
	public delegate void LineReadEventHandler(string line);
}
