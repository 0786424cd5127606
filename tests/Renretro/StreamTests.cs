/*
 * Reads sentences through NmeaOpenNetCFSerialStream in this process, and through
 * NmeaSerialPortStream in a child program compiled with mcs. Both must give whole lines in the
 * device's order. After the device pauses, the first stream returns null after a wait, and the
 * second throws TimeoutException.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NmeaParser;
using Xunit;

namespace Tests.Renretro
{
	[Collection("Serial")]
	public class StreamTests
	{
		[Fact]
		public void NmeaOpenNetCFSerialStream_ReadsLinesThenNullAfterTimeout()
		{
			using (var device = new GpsDevice())
			{
				var stream = new NmeaOpenNetCFSerialStream(device.Port, 4800);
				stream.Open();
				// Seven reads cover more than two rounds of the three sentences, plus a first line
				// that may be cut.
				AssertInOrder(Enumerable.Range(0, 7).Select(i => stream.ReadLine()).ToArray());

				device.Pause();
				var watch = Stopwatch.StartNew();
				// Lines already buffered must all come within 5 s of the pause. The null must
				// still take at least 9 s, so the stream waits that long for data before giving
				// up.
				while (stream.ReadLine() != null)
					Assert.True(watch.ElapsedMilliseconds < 5000);
				Assert.True(watch.ElapsedMilliseconds >= 9000);
				stream.Close();
			}
		}

		// Mono's SerialPort needs libptyfix.so preloaded for the pty, so the stream runs in a child mono process.
		[Fact]
		public void NmeaSerialPortStream_ReadsLinesThenTimesOut()
		{
			// The child prints each line it reads, then the type name of the exception that ends
			// the loop. 500 is passed as the third constructor argument.
			string child = @"class Child
{
	static void Main(string[] args)
	{
		var stream = new NmeaParser.NmeaSerialPortStream(args[0], 4800, 500);
		stream.Open();
		try
		{
			while (true)
				System.Console.WriteLine(stream.ReadLine());
		}
		catch (System.Exception e)
		{
			System.Console.WriteLine(e.GetType().Name);
		}
		stream.Close();
	}
}";
			using (var device = new GpsDevice())
			{
				string source = Path.Combine(device.Folder, "Child.cs"), exe = Path.Combine(device.Folder, "Child.exe");
				File.WriteAllText(source, child);
				// Compiled against the assembly that holds NmeaStream, and run with libptyfix.so
				// preloaded.
				var mcs = GpsDevice.Start("mcs", "-r:\"" + typeof(NmeaStream).Assembly.Location + "\" -out:\"" + exe + "\" \"" + source + "\"", device.Folder, null);
				mcs.WaitForExit();
				Assert.Equal(0, mcs.ExitCode);

				var run = GpsDevice.Start("mono", "\"" + exe + "\" \"" + device.Port + "\"", device.Folder, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libptyfix.so"));
				AssertInOrder(Enumerable.Range(0, 7).Select(i => run.StandardOutput.ReadLine()).ToArray());
				device.Pause();
				string last = null;
				// Reads until the child closes its output. The last line is then the exception
				// name.
				for (string line; (line = run.StandardOutput.ReadLine()) != null; )
					last = line;
				Assert.True(run.WaitForExit(5000));
				Assert.Equal("TimeoutException", last);
			}
		}

		// each line whole and without its line end, in the device's order (the first may be cut)
		static void AssertInOrder(string[] read)
		{
			// read[0] may be cut, so matching starts at read[1]. For example, if read[1] is
			// Lines[2], then read[2] must be Lines[0], wrapping round by the modulo.
			int first = Array.IndexOf(GpsDevice.Lines, read[1]);
			Assert.True(first >= 0, read[1]);
			for (int i = 1; i < read.Length; i++)
				Assert.Equal(GpsDevice.Lines[(first + i - 1) % GpsDevice.Lines.Length], read[i]);
		}
	}
}
