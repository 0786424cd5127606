/*
 * Common contract for serial feeders: start and stop a port, pass received lines to a Parser, and
 * track data age.
 */
namespace NmeaParser
{
	public interface IParserFeeder
	{
		event NoDataFromGpsHandler NoDataFromGps;
		event OutOfSync OutOfSync;
		event LineReadEventHandler	LineRead;

		int BaudRate{get;set;}
		void NoData();
		NmeaParser.Parser Parser{get;}
		long LastDataAge{get;}
		bool Enabled {get;}
		string CurrentPort {get;set;}
		bool Start();
		bool Stop();
	}
}
