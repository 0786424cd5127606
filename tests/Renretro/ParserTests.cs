/*
 * Feeds single NMEA sentences to Parser.AddSentence and checks the values and events that result.
 * It covers coordinates in decimal degrees signed by hemisphere, the fix fields of GGA, HDOP from
 * GSA, refusal of sentences that are cut, lack the "$" or have a wrong sum, and empty fields
 * keeping the last position. No device is involved, so these tests are not in the Serial
 * collection.
 */
using NmeaParser;
using Xunit;

namespace Tests.Renretro
{
	public class ParserTests
	{
		[Theory]
		[InlineData("N", "E", 1, 1)]
		[InlineData("S", "W", -1, -1)]
		public void GgaAndRmc_GiveDecimalDegreesSignedByHemisphere(string ns, string ew, int latSign, int lonSign)
		{
			var parser = new Parser();
			// 4807.038 gives 48 + 7.038/60 = 48.1173, and 01131.000 gives 11 + 31/60 = 11.516667.
			// S and W make them negative through latSign and lonSign.
			parser.AddSentence(GpsDevice.Nmea("GPGGA,123519,4807.038," + ns + ",01131.000," + ew + ",6,05,2.4,545.4,M,46.9,M,,") + "\r");
			Assert.Equal(latSign * 48.1173, parser.Latitude, 6);
			Assert.Equal(lonSign * 11.516667, parser.Longitude, 6);
			Assert.Equal(6, parser.FixQuality);
			Assert.Equal(5, parser.Satellites);
			Assert.Equal(2.4, parser.Hdop);

			int rmcs = 0;
			parser.RmcUpdate += delegate(Parser sender) { rmcs++; };
			// 0130.000 is 1 degree 30 minutes, which is 1.5, and 12000.000 is 120. This sentence
			// has no "\r" at its end, unlike the GGA above, and is still taken.
			parser.AddSentence(GpsDevice.Nmea("GPRMC,123520,A,0130.000," + ns + ",12000.000," + ew + ",0.0,0.0,230394,,"));
			Assert.Equal(1, rmcs);
			Assert.True(parser.IsValid);
			Assert.Equal(latSign * 1.5, parser.Latitude, 6);
			Assert.Equal(lonSign * 120.0, parser.Longitude, 6);
		}

		[Fact]
		public void Gsa_SetsHdopAndRaisesGsaUpdate()
		{
			var parser = new Parser();
			Parser raised = null;
			parser.GsaUpdate += delegate(Parser sender) { raised = sender; };
			// Ends in "\r\n". The event passes the parser itself as sender.
			parser.AddSentence(GpsDevice.Nmea("GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1") + "\r\n");
			Assert.Same(parser, raised);
			Assert.Equal(1.3, parser.Hdop);
		}

		/// <summary>
		/// The cases in order: a wrong checksum is refused, no checksum at all is taken, a missing
		/// "$" is refused, and a cut sentence is refused. The GSV sentence is not RMC, so RmcUpdate
		/// cannot fire for it.
		/// </summary>
		[Theory]
		[InlineData("$GPRMC,123520,A,0130.000,S,12000.000,W,0.0,0.0,230394,,*00", false)]
		[InlineData("$GPRMC,123520,A,0130.000,S,12000.000,W,0.0,0.0,230394,,", true)]
		[InlineData("GPRMC,123520,A,0130.000,S,12000.000,W,0.0,0.0,230394,,", false)]
		[InlineData("$GPRMC,123520,A", false)]
		[InlineData("$GPGSV,3,1,11,03,03,111,00,04,15,270,00,06,01,010,00,13,06,292,00", false)]
		public void Sentence_IsTakenOnlyWhenWholeWithRightChecksum(string line, bool taken)
		{
			var parser = new Parser();
			bool raised = false;
			parser.RmcUpdate += delegate(Parser sender) { raised = true; };
			parser.AddSentence(line);
			Assert.Equal(taken, raised);
			// A refused sentence leaves Latitude at 0. A taken one gives -1.5 from 0130.000,S.
			Assert.Equal(taken ? -1.5 : 0, parser.Latitude, 6);
		}

		[Fact]
		public void EmptyFields_KeepTheLastFix()
		{
			var parser = new Parser();
			parser.AddSentence(GpsDevice.Nmea("GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,"));
			parser.AddSentence(GpsDevice.Nmea("GPRMC,123520,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W"));
			// The later sentences have empty position fields and RMC status V. Position and HDOP
			// keep the earlier values, while fix quality, satellites and validity take the new
			// ones.
			parser.AddSentence(GpsDevice.Nmea("GPGGA,123521,,,,,0,00,,,M,,M,,"));
			parser.AddSentence(GpsDevice.Nmea("GPRMC,123522,V,,,,,,,230394,,"));
			Assert.Equal(48.1173, parser.Latitude, 6);
			Assert.Equal(11.516667, parser.Longitude, 6);
			Assert.Equal(0.9, parser.Hdop);
			Assert.Equal(0, parser.FixQuality);
			Assert.Equal(0, parser.Satellites);
			Assert.False(parser.IsValid);
		}
	}
}
