/*
 * Runs OpenNetParserFeeder over a GpsDevice pty. Lines reach LineRead and the Parser, Stop ends
 * reading, silence raises NoDataFromGps and a restart, and a port that cannot open makes Start and
 * Stop fail. The counters are written from the feeder's threads and polled with GpsDevice.Wait.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NmeaParser;
using Xunit;

namespace Tests.Renretro
{
	[Collection("Serial")]
	public class FeederTests
	{
		[Fact]
		public void OpenNetParserFeeder_ReadsLinesAndFixFromTheDevice()
		{
			using (var device = new GpsDevice())
			{
				var feeder = new OpenNetParserFeeder(device.Port, 4800);
				var lines = new List<string>();
				int rmcs = 0, gsas = 0;
				feeder.LineRead += delegate(string line) { lock (lines) lines.Add(line); };
				feeder.Parser.RmcUpdate += delegate(Parser sender) { rmcs++; };
				feeder.Parser.GsaUpdate += delegate(Parser sender) { gsas++; };
				Assert.True(feeder.Start());
				// Both counts above 1 means at least two of each sentence were parsed, not just a
				// first one.
				Assert.True(GpsDevice.Wait(() => rmcs > 1 && gsas > 1, 5000));
				Assert.True(feeder.Stop());

				lock (lines)
					Assert.Subset(new HashSet<string>(lines), new HashSet<string>(GpsDevice.Lines.Select(l => l + "\r")));
				Parser parser = feeder.Parser;
				// 3351.360,S is 33 degrees 51.360 minutes: 33 + 51.360/60 = 33.856, negated for
				// south. 15112.600,W gives 151 + 12.6/60 = 151.21, negated for west.
				Assert.Equal(-33.856, parser.Latitude, 6);
				Assert.Equal(-151.21, parser.Longitude, 6);
				Assert.Equal(2, parser.FixQuality);
				Assert.Equal(8, parser.Satellites);
				Assert.Equal(1.3, parser.Hdop);
				Assert.True(parser.IsValid);

				// No new line during 300 ms after Stop shows that reading really ended.
				int read = lines.Count;
				System.Threading.Thread.Sleep(300);
				Assert.Equal(read, lines.Count);
				Assert.False(feeder.Enabled);
			}
		}

		[Fact]
		public void OpenNetParserFeeder_NoData_FiresNoDataFromGpsAndRestarts()
		{
			using (var device = new GpsDevice())
			{
				var feeder = new OpenNetParserFeeder(device.Port, 4800);
				int lines = 0, noData = 0;
				long restartedUntil = 0;
				feeder.LineRead += delegate(string line) { lines++; };
				// Records LastDataAge at the second NoDataFromGps. The value is compared with the
				// clock below.
				feeder.NoDataFromGps += delegate { if (++noData == 2) restartedUntil = feeder.LastDataAge; };
				Assert.True(feeder.Start());
				Assert.True(GpsDevice.Wait(() => lines > 3, 5000));

				// Pause stops the device process, so the pty goes quiet without being closed.
				device.Pause();
				Assert.True(GpsDevice.Wait(() => noData >= 2, 12000));
				// Start() again sets LastDataAge ten seconds ahead: the checker reopened the port
				Assert.True(restartedUntil > DateTime.Now.Ticks);

				device.Resume();
				int before = lines;
				// After Resume, at least four new lines must arrive within 5 s.
				Assert.True(GpsDevice.Wait(() => lines > before + 3, 5000));
				Assert.True(feeder.Enabled);
				Assert.True(feeder.Stop());
			}
			// a checker's Threader that runs no worker stops at once
			var idle = new AlvaTix.Threading.Threader();
			// Task.Run keeps a Threader that never stops from hanging the test: Wait gives up
			// after 2 s and returns false.
			Assert.True(System.Threading.Tasks.Task.Run(() => idle.Enabled = false).Wait(2000));
		}

		// (ParserFeeder can't be tried under Mono: its SerialPort.ReceivedBytesThreshold throws NotImplementedException)
		[Fact]
		public void OpenNetParserFeeder_MissingPort_StartAndStopFail()
		{
			// Nothing ever creates this path, so the port cannot open.
			var feeder = new OpenNetParserFeeder(Path.Combine(TestSetup.Folder, "COM8:"), 4800);
			Assert.False(feeder.Start());
			Assert.False(feeder.Enabled);
			Assert.False(feeder.Stop());
		}
	}
}
