/*
 * Starts the gpsdevice program in a folder of its own with a file of sentences. The constructor
 * waits for one line on the program's standard output before returning, so a test only uses the
 * device once it is ready; in TCP mode that line is the port. Pause, Resume and Dispose send
 * signals through kill. Start and Wait are shared helpers that other tests use for their own child
 * processes and for polling.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Tests.Renretro
{
	/// <summary>
	/// Runs the gpsdevice stand-in for one test: the Lines below played every
	/// 50 ms on a pty linked as COM3: in a fresh folder (Port is that link's path), or served on TcpPort.
	/// </summary>
	sealed class GpsDevice : IDisposable
	{
		/// <summary>
		/// Each entry is a full sentence with its checksum and no line end. Tests compare what they
		/// read against these strings.
		/// </summary>
		public static readonly string[] Lines =
		{
			Nmea("GPGGA,123519,3351.360,S,15112.600,W,2,08,1.3,545.4,M,46.9,M,,"),
			Nmea("GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1"),
			Nmea("GPRMC,123520,A,3351.360,S,15112.600,W,022.4,084.4,230394,003.1,W"),
		};

		/// <summary>
		/// Each device gets its own folder, so two devices at once (as in Form1Tests) get separate
		/// COM3: links.
		/// </summary>
		public readonly string Folder = Path.Combine(TestSetup.Folder, Guid.NewGuid().ToString("N"));
		public readonly string Port;
		public readonly int TcpPort;
		readonly Process process;

		public GpsDevice(bool tcp = false)
		{
			Directory.CreateDirectory(Folder);
			string file = Path.Combine(Folder, "gps.nmea");
			File.WriteAllLines(file, Lines);
			Port = Path.Combine(Folder, "COM3:");
			// In TCP mode the file is served instead of linked. The device prints the port it
			// serves, which is read as ready below.
			string args = tcp ? "--tcp 0 \"" + file + "\" 50" : "\"" + file + "\" COM3: 50";
			process = Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gpsdevice"), args, Folder, null);
			// Blocks until the device prints its first line.
			string ready = process.StandardOutput.ReadLine();
			if (tcp)
				TcpPort = int.Parse(ready);
		}

		public void Pause() { Signal("STOP"); }

		public void Resume() { Signal("CONT"); }

		void Signal(string name)
		{
			Start("kill", "-" + name + " " + process.Id, Folder, null).WaitForExit();
		}

		public void Dispose()
		{
			// A stopped process does not act on TERM until it is continued, so Resume comes first.
			// A device left paused by a test still ends this way.
			Resume();
			Signal("TERM");
			process.WaitForExit(5000);
		}

		/// <summary>"$" + body + "*hh", hh the XOR of the body's characters.</summary>
		public static string Nmea(string body)
		{
			// Example: body "AB" gives 0x41 ^ 0x42 = 0x03, so the result is "$AB*03".
			return "$" + body + "*" + body.Aggregate(0, (sum, c) => sum ^ c).ToString("X2");
		}

		public static Process Start(string file, string args, string folder, string preload)
		{
			// Standard output is redirected so the constructor can read the ready line. MONO_PATH,
			// set with a preload, lets a child program find the test's assemblies.
			var info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = folder };
			if (preload != null)
			{
				info.EnvironmentVariables["LD_PRELOAD"] = preload;
				info.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
			}
			return Process.Start(info);
		}

		/// <summary>
		/// Polls every 20 ms. Returns false once more than ms milliseconds have passed and done is
		/// still false; done is checked before the time.
		/// </summary>
		public static bool Wait(Func<bool> done, int ms)
		{
			var watch = Stopwatch.StartNew();
			while (!done())
			{
				if (watch.ElapsedMilliseconds > ms)
					return false;
				Thread.Sleep(20);
			}
			return true;
		}
	}
}
