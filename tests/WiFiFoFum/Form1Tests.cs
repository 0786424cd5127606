/*
 * Drives the real Form1 in this process. The constructor writes the access-point list named by
 * WIFIFOFUM_APS, clears the program's registry key and closes the adapter. Each test then shows a
 * form, calls its private handlers and reads its private fields by reflection. Dialogs answers
 * modal boxes from a timer on the same thread, and Stderr captures what native calls print on fd
 * 2. Check and RunProgram run Updater and the whole program against local HTTP servers. Shared
 * registry and environment put the class in the Serial collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NmeaParser;
using WiFiFoFum;
using Xunit;
using GpsDevice = Tests.Renretro.GpsDevice;
using PPCOptionsForm = global::WiFiFoFum.PPC.OptionsForm;
using SPOptionsForm = global::WiFiFoFum.SP.OptionsFormSP;

namespace Tests.WiFiFoFum
{
	/// <summary>
	/// The main window as the program runs it: started on the coredll stand-in with a temporary
	/// access-point file, driven through its menu items, its scan timer's handler and the options
	/// screens it opens.
	/// </summary>
	[Collection("Serial")]
	public class Form1Tests : IDisposable
	{
		/// <summary>
		/// Each line is "MAC,SSID,RSSI,channel,privacy,mode". Tests change the air by rewriting the
		/// file before calling Scan.
		/// </summary>
		const string Cafe = "00:1a:2b:3c:4d:5e,Cafe Free,-61,6,None,Infrastructure";
		const string Linksys = "00:0f:66:12:34:56,linksys,-72,11,WEP,Infrastructure";
		const string Laptop = "02:11:22:33:44:55,laptop,-80,3,None,AdHoc";

		/// <summary>
		/// A fresh folder per test instance keeps the files of different tests apart.
		/// </summary>
		readonly string dir = Path.Combine(TestSetup.Folder, "form1-" + Guid.NewGuid().ToString("N"));
		readonly string aps;
		/// <summary>
		/// Saved so that Dispose can restore the variable.
		/// </summary>
		readonly string oldAps = Environment.GetEnvironmentVariable("WIFIFOFUM_APS");
		Form1 form;

		public Form1Tests()
		{
			Directory.CreateDirectory(dir);
			aps = Path.Combine(dir, "aps.txt");
			Environment.SetEnvironmentVariable("WIFIFOFUM_APS", aps);
			Air(Cafe, Linksys, Laptop);
			// Passing false means a missing key raises no error. Deleting the key gives every test
			// the program's defaults before the values below are set.
			Registry.LocalMachine.DeleteSubKeyTree(@"Software\WiFiFoFum", false);
			RegistryManager.CheckForUpdates = false;
			RegistryManager.SoundEnabled = false;
			// scans come from the test, not from the timer
			RegistryManager.ScanSpeed = 600000;
			// Every test starts with the adapter closed.
			WirelessManager.Close();
		}

		public void Dispose()
		{
			// A test that has already closed its form leaves it disposed, so Close is skipped
			// then.
			if(form != null && !form.IsDisposed)
				form.Close();
			// Resets a static flag so it does not carry over into the next test.
			Helpers.PreventDeviceSleep = false;
			Environment.SetEnvironmentVariable("WIFIFOFUM_APS", oldAps);
		}

		void Air(params string[] lines) { File.WriteAllLines(aps, lines); }

		Form1 Start()
		{
			form = new Form1();
			form.Show();
			// Processes the messages that Show queued before the test inspects the form.
			Application.DoEvents();
			return form;
		}

		T Get<T>(string field)
		{
			// Reads a private instance field by name. A wrong name gives a null FieldInfo and a
			// NullReferenceException.
			return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		object Call(string method, params object[] args)
		{
			return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
		}

		/// <summary>
		/// Calls the timer's handler directly, with the form as sender, so a scan happens exactly
		/// where the test places it.
		/// </summary>
		void Scan() { Call("scanTimer_Tick", form, EventArgs.Empty); }
		void Click(string menuItem) { Get<MenuItem>(menuItem).PerformClick(); }
		string Text(string label) { return Get<Label>(label).Text; }
		DataSet1.APDataTable Rows { get { return Get<DataSet1>("dataSet1").AP; } }

		/// <summary>
		/// Unlike GpsDevice.Wait, this pumps messages while waiting, so work that must run on this
		/// thread can make progress. It checks done once more at the end.
		/// </summary>
		static bool Until(Func<bool> done, int ms)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while(!done() && watch.ElapsedMilliseconds < ms)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return done();
		}

		[Fact]
		public void StartPicksTheAdapterPowersItAndScans()
		{
			// GONE1 names no adapter. The form must pick TIACXWLN1 and write it back as the
			// default.
			RegistryManager.DefaultDevice = "GONE1";
			RegistryManager.PreventDeviceSuspend = true;
			// Captures the native calls printed while the form starts and runs for 300 ms. They
			// must include SetDevicePower with D0, and SystemIdleTimerReset.
			string err = Stderr.Of(() => { Start(); Thread.Sleep(300); });
			Assert.Equal("TIACXWLN1", WirelessManager.dev);
			Assert.Equal("TIACXWLN1", RegistryManager.DefaultDevice);
			Assert.Contains("SetDevicePower", err);
			Assert.Contains("D0", err);
			Assert.Contains("SystemIdleTimerReset", err);
			Assert.True(Get<System.Windows.Forms.Timer>("scanTimer").Enabled);
			Assert.Equal(600000, Get<System.Windows.Forms.Timer>("scanTimer").Interval);
			Assert.True(Get<AnimateCtl>("animateCtl1").Visible);
			form.Close();

			// With DefaultEnabled false, a second start prints D4 and leaves the scan timer and
			// the animation off.
			RegistryManager.DefaultEnabled = false;
			err = Stderr.Of(() => Start());
			Assert.Contains("D4", err);
			Assert.False(Get<System.Windows.Forms.Timer>("scanTimer").Enabled);
			Assert.False(Get<AnimateCtl>("animateCtl1").Visible);
		}

		[Fact]
		public void ScansFillRowsThatFollowTheAir()
		{
			Start();
			Scan();
			Assert.Equal("3 new, 0 updated, 0 ignored", Text("statusLabel"));
			Assert.Equal(3, Get<ListView>("listView1").Items.Count);
			DataSet1.APRow wep = Rows.FindByMAC("000F66123456");
			Assert.Equal("WEP", wep.WEP);
			Assert.Equal("Infrastructure", wep.Type);
			Assert.Equal("linksys", wep.SSID);
			Assert.Equal(11, wep.Channel);
			Assert.Equal("None", Rows.FindByMAC("021122334455").WEP);
			Assert.Equal("AdHoc", Rows.FindByMAC("021122334455").Type);
			DateTime first = Rows.FindByMAC("001A2B3C4D5E").FirstSeen;

			// The short sleep lets LastSeen differ from FirstSeen.
			Thread.Sleep(20);
			// The second scan raises Cafe to -50 and adds Airport. The third lowers Cafe to -70
			// and drops every other AP. The status reflects only the last scan: Cafe updated,
			// nothing new. RSSI is -70, MaxRSSI -50 and MinRSSI -70. Rows stay at 4 because rows
			// from earlier scans remain after their APs leave the air.
			Air(Cafe.Replace("-61", "-50"), Linksys, Laptop, "00:13:10:9a:bc:de,Airport,-88,9,None,Infrastructure");
			Scan();
			Air(Cafe.Replace("-61", "-70"));
			Scan();
			Assert.Equal("0 new, 1 updated, 0 ignored", Text("statusLabel"));
			DataSet1.APRow cafe = Rows.FindByMAC("001A2B3C4D5E");
			Assert.Equal(-70, cafe.RSSI);
			Assert.Equal(-50, cafe.MaxRSSI);
			Assert.Equal(-70, cafe.MinRSSI);
			Assert.Equal(first, cafe.FirstSeen);
			Assert.True(cafe.LastSeen > first);
			Assert.Equal(4, Rows.Count);
			// no fix: no position
			Assert.Equal(0.0, cafe.Lat);
		}

		[Fact]
		public void FilteredAccessPointsAreCountedAndLeftOut()
		{
			// IgnoreWEP drops linksys and the exclude list drops laptop, giving 1 new and 2
			// ignored. AgressiveScanning makes the scan print a SET_OID call.
			RegistryManager.IgnoreWEP = true;
			RegistryManager.SSIDExclude = "laptop|office";
			RegistryManager.AgressiveScanning = true;
			Start();
			string err = Stderr.Of(() => Scan());
			Assert.Contains("SET_OID", err);
			Assert.Equal("1 new, 0 updated, 2 ignored", Text("statusLabel"));
			Assert.NotNull(Rows.FindByMAC("001A2B3C4D5E"));
			Assert.Equal(1, Rows.Count);
		}

		[Fact]
		public void NoAdapterShowsTheMessageAndDoesNotScan()
		{
			// Points the list at a file that is never written, so no adapter is found.
			Environment.SetEnvironmentVariable("WIFIFOFUM_APS", Path.Combine(dir, "none.txt"));
			// With a null onForm only message boxes are expected. Any other modal form would raise
			// an error that Dispose rethrows.
			using(Dialogs dialogs = new Dialogs(null))
			{
				Start();
				Assert.Contains("adapter", Assert.Single(dialogs.Texts));
			}
			Assert.False(Get<System.Windows.Forms.Timer>("scanTimer").Enabled);
			Assert.False(Get<AnimateCtl>("animateCtl1").Visible);
		}

		[Fact]
		public void ListColumnsFollowTheSettingAndAHeaderClickSorts()
		{
			// Only these three columns appear, in this order. Clicking column 1 sorts by RSSI,
			// stores "RSSI" as Sort, and orders the rows from -80 up to -61.
			RegistryManager.Columns = "SSID,RSSI,MAC";
			Start();
			Scan();
			ListView list = Get<ListView>("listView1");
			Assert.Equal(new[] { Strings.SSID, Strings.RSSI, Strings.MAC }, new[] { list.Columns[0].Text, list.Columns[1].Text, list.Columns[2].Text });
			Call("listView1_ColumnClick", list, new ColumnClickEventArgs(1));
			Assert.Equal("RSSI", RegistryManager.Sort);
			Assert.Equal(new[] { "-80", "-72", "-61" }, new[] { list.Items[0].SubItems[1].Text, list.Items[1].SubItems[1].Text, list.Items[2].SubItems[1].Text });
		}

		[Fact]
		public void PocketPCOptionsMoveColumnsAndTheirValuesApplyOnClose()
		{
			Start();
			Scan();
			// Up then two Downs take the column selected at index 1 to index 2, where the
			// assertions below find MAC.
			using(Dialogs dialogs = new Dialogs(f => {
				PPCOptionsForm options = (PPCOptionsForm)f;
				Assert.Equal("WEP", options.ColumnsListBox.Items[0]);
				options.ColumnsListBox.SelectedIndex = 1;
				options.UpButton.PerformClick();
				options.DownButton.PerformClick();
				options.DownButton.PerformClick();
				// The values are written to the registry while the screen is open. Leaving it with
				// Back applies them: FontSize 30 is refused with InvalidFontSize and ends up as 8,
				// while the scan speed and AP size are taken as given.
				RegistryManager.ScanSpeed = 1500;
				RegistryManager.FontSize = 30;
				RegistryManager.APSize = 6;
				options.FlowNavigator.Back();
			}))
			{
				Click("optionsMenuItem");
				Assert.Equal(new[] { Strings.InvalidFontSize }, dialogs.Texts);
			}
			Assert.StartsWith("WEP,SSID,MAC,Type,", RegistryManager.Columns);
			Assert.Equal(Strings.MAC, Get<ListView>("listView1").Columns[2].Text);
			Assert.Equal(1500, Get<System.Windows.Forms.Timer>("scanTimer").Interval);
			Assert.Equal(8, RegistryManager.FontSize);
			Assert.Equal(8f, Get<ListView>("listView1").Font.Size);
			Assert.Equal(6, Get<APVisualisation>("apVisualisation1").APSize);
		}

		[Fact]
		public void OptionsScreenFollowsThePlatformAndFlowFX()
		{
			RegistryManager.FlowFXEnabled = false;
			// No device sits behind this path, so the Open GPS button reports GPSOpenFailed and
			// the form keeps no feeder.
			RegistryManager.GPSPort = Path.Combine(dir, "COM7:");
			Start();
			string serial = null;
			using(new Dialogs(f => {
				OptionsForm options = (OptionsForm)f;
				PpcOptionsTests.Click(options.OpenGPSButton);
				serial = options.SerialLabel.Text;
				f.Close();
			}))
				Click("optionsMenuItem");
			// no device on the port
			Assert.Equal(Strings.GPSOpenFailed, serial);
			Assert.Null(Get<object>("feeder"));

			Environment.SetEnvironmentVariable("WIFIFOFUM_PLATFORM", "SmartPhone");
			// The private static platforminit is set to false here, and again in finally together
			// with the variable. The next options click then uses the SmartPhone setting, and it
			// does not leak into later tests.
			FieldInfo cached = typeof(Utils).GetField("platforminit", BindingFlags.NonPublic | BindingFlags.Static);
			cached.SetValue(null, false);
			Type shown = null;
			try
			{
				using(new Dialogs(f => { shown = f.GetType(); f.Close(); }))
					Click("optionsMenuItem");
			}
			finally
			{
				Environment.SetEnvironmentVariable("WIFIFOFUM_PLATFORM", null);
				cached.SetValue(null, false);
			}
			Assert.Equal(typeof(SPOptionsForm), shown);
		}

		[Fact]
		public void SoftButtonsPutEverythingButOptionsInOneMenu()
		{
			// With SoftButtons the menu has two top items: Options, and a Menu holding three
			// entries. Without it there are four top menus.
			RegistryManager.SoftButtons = true;
			Start();
			Assert.Equal(new[] { "Options", "Menu" }, new[] { form.Menu.MenuItems[0].Text, form.Menu.MenuItems[1].Text });
			Assert.Equal(3, form.Menu.MenuItems[1].MenuItems.Count);
			form.Close();

			RegistryManager.SoftButtons = false;
			Start();
			Assert.Equal(new[] { Strings.File, Strings.GPS, "View", "Options" }, new[] { form.Menu.MenuItems[0].Text, form.Menu.MenuItems[1].Text, form.Menu.MenuItems[2].Text, form.Menu.MenuItems[3].Text });
		}

		[Fact]
		public void RadarViewGetsThePassingAccessPointsAndComesBackAtStart()
		{
			// IgnoreAdHoc leaves two of the three APs for the radar's private list. The chosen
			// view is shown again on the next start, and the list menu stores "List" as
			// DefaultView.
			RegistryManager.IgnoreAdHoc = true;
			Start();
			Click("radarMenuItem");
			Scan();
			APVisualisation radar = Get<APVisualisation>("apVisualisation1");
			Assert.True(radar.Visible);
			Assert.False(Get<ListView>("listView1").Visible);
			Assert.Equal(2, ((Hashtable)typeof(APVisualisation).GetField("list", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(radar)).Count);
			form.Close();

			Start();
			Assert.True(Get<APVisualisation>("apVisualisation1").Visible);
			Click("listMenuItem");
			Assert.Equal("List", RegistryManager.DefaultView);
		}

		[Fact]
		public void GpsFixGoesIntoTheRowsAndAChangedPortReconnects()
		{
			// A second device gives the port change below somewhere live to reconnect to.
			using(GpsDevice first = new GpsDevice())
			using(GpsDevice second = new GpsDevice())
			{
				RegistryManager.GPSPort = first.Port;
				RegistryManager.AutoOpenGPS = true;
				RegistryManager.FlowFXEnabled = false;
				Start();
				// The blinker turning on shows that the feeder has a fix. The label then shows 8
				// satellites and HDOP 1.3 from the device's GGA sentence.
				Assert.True(Until(() => Get<Blinker>("blinker1").On, 10000));
				Assert.Equal(Strings.GPS + ": " + Strings.Fix + "  " + Strings.Sats + ": 8  " + Strings.HDOP + ": 1.3", Text("gpsLabel"));
				Scan();
				DataSet1.APRow row = Rows.FindByMAC("001A2B3C4D5E");
				// Scanned rows take the fix: -33.856 and -151.21 to three places, and HDOP 1.3.
				Assert.Equal(-33.856, row.Lat, 3);
				Assert.Equal(-151.21, row.Lon, 3);
				Assert.Equal(1.3, row.HDOP);

				// the root options screen shows the lines and the state while the GPS is open
				using(new Dialogs(f => {
					OptionsForm options = (OptionsForm)f;
					Assert.True(Until(() => options.OutputTextBox.Text.Contains("$GPRMC,123520,A,"), 5000));
					Assert.Contains(Strings.Sats, options.SerialLabel.Text);
					// Changing GPSPort inside the options screen and closing it makes the form
					// reconnect to the second device and report that on gpsLabel.
					RegistryManager.GPSPort = second.Port;
					f.Close();
				}))
					Click("optionsMenuItem");
				Assert.Equal(String.Format(Strings.GPSReconnecting, second.Port), Text("gpsLabel"));
				Assert.Equal(second.Port, Get<OpenNetParserFeeder>("feeder").CurrentPort);

				// the device stops sending, then sends again
				second.Pause();
				// When the device falls silent, the label switches to ReconnectingToGps and the
				// blinker goes off. After Resume, the blinker comes back on within 15 s.
				Assert.True(Until(() => Text("gpsLabel") == Strings.ReconnectingToGps, 15000));
				Assert.False(Get<Blinker>("blinker1").On);
				second.Resume();
				Assert.True(Until(() => Get<Blinker>("blinker1").On, 15000));

				// Closing the GPS drops the feeder, so a scan after that stores a latitude of 0
				// for a new AP.
				Click("closeGPSMenuItem");
				Assert.Null(Get<object>("feeder"));
				Assert.False(Get<Blinker>("blinker1").On);
				Assert.Equal(Strings.GPS + ": " + Strings.Off, Text("gpsLabel"));
				Air("00:13:10:9a:bc:de,Airport,-88,9,None,Infrastructure");
				Scan();
				Assert.Equal(0.0, Rows.FindByMAC("0013109ABCDE").Lat);
			}
		}

		[Fact]
		public void GpsPortOffOpensNothing()
		{
			// With the port set to "Off", the open menu item creates no feeder.
			RegistryManager.GPSPort = "Off";
			Start();
			Click("openGPSMenuItem");
			Assert.Null(Get<object>("feeder"));
		}

		[Fact]
		public void SavedListsComeBackAtStartAndMerge()
		{
			// a list holding one access point more, then the one saved last
			string other = Path.Combine(dir, "other.xml");
			// The first form saves a two-AP list to other.xml. The second saves three APs to
			// saved.xml, which becomes LastSaved.
			Air(Cafe, "00:13:10:9a:bc:de,Airport,-88,9,None,Infrastructure");
			Start();
			Scan();
			Call("SaveList", other);
			form.Close();
			string saved = Path.Combine(dir, "saved.xml");
			Air(Cafe, Linksys, Laptop);
			Start();
			Scan();
			Call("SaveList", saved);
			Assert.Equal(saved, RegistryManager.LastSaved);
			form.Close();

			// With LoadLastSaved set and the air empty, a new form still holds the three rows from
			// saved.xml. Merging other.xml adds only Airport, since Cafe is in both lists, which
			// gives 4 rows.
			RegistryManager.LoadLastSaved = true;
			Air();
			Start();
			Assert.Equal(3, Rows.Count);
			Assert.Equal("WEP", Rows.FindByMAC("000F66123456").WEP);
			using(Dialogs dialogs = new Dialogs(null))
			{
				Call("MergeList", other);
				Assert.Equal(new[] { Strings.MergeSuccess }, dialogs.Texts);
			}
			Assert.Equal(4, Rows.Count);
			Assert.Equal(4, Get<ListView>("listView1").Items.Count);
		}

		[Fact]
		public void ExitAsksThenSavesOrOffersToSaveAndCloses()
		{
			Start();
			Scan();
			// The first exit is answered No. Its single confirmation uses "\r\n" line breaks and
			// no "<br>", and the form stays open.
			using(Dialogs dialogs = new Dialogs(null, DialogResult.No))
			{
				Click("exitMenuItem");
				string confirm = Assert.Single(dialogs.Texts);
				Assert.Contains("\r\n", confirm);
				Assert.DoesNotContain("<br>", confirm);
			}
			Assert.False(form.IsDisposed);

			// rows came since the last save: the question, answered No
			using(Dialogs dialogs = new Dialogs(null, DialogResult.Yes, DialogResult.No))
			{
				Click("exitMenuItem");
				Assert.Equal(Strings.SaveQuestion, dialogs.Texts[1]);
			}
			Assert.True(form.IsDisposed);
			// the adapter was closed
			WirelessManager.Init();
			WirelessManager.Close();

			// With AutoSave and LastSaved set, exit asks only once and writes the three rows to
			// that path.
			string saved = Path.Combine(dir, "auto.xml");
			RegistryManager.LastSaved = saved;
			RegistryManager.AutoSave = true;
			Start();
			Scan();
			using(Dialogs dialogs = new Dialogs(null, DialogResult.Yes))
			{
				Click("exitMenuItem");
				Assert.Single(dialogs.Texts);
			}
			Assert.True(form.IsDisposed);
			DataSet1 back = new DataSet1();
			back.ReadXml(saved);
			Assert.Equal(3, back.AP.Count);
		}

		[Fact]
		public void ANewAccessPointPlaysItsSoundAndIsLogged()
		{
			string log = Path.Combine(dir, "log.txt");
			RegistryManager.SoundEnabled = true;
			RegistryManager.Sound = @"\Windows\open.wav";
			RegistryManager.WEPSound = @"\Windows\wep.wav";
			RegistryManager.LogFile = log;
			Start();
			string err = Stderr.Of(() => Scan());
			// Cafe and laptop have no privacy, so the open sound plays twice, and linksys plays
			// the WEP sound once. The log gets one line per new AP.
			Assert.Equal(2, Count(err, "open.wav"));
			Assert.Equal(1, Count(err, "wep.wav"));
			Assert.Contains("WEP,Infrastructure,linksys,000F66123456,-72,11", File.ReadAllLines(log));
			Assert.Equal(3, File.ReadAllLines(log).Length);

			// nothing new: no sound, no line
			err = Stderr.Of(() => Scan());
			Assert.DoesNotContain("PlaySound", err);
			Assert.Equal(3, File.ReadAllLines(log).Length);

			RegistryManager.SoundEnabled = false;
			// With sound off, Airport is still new: the log grows to four lines and no PlaySound
			// is printed.
			Air(Cafe, "00:13:10:9a:bc:de,Airport,-88,9,None,Infrastructure");
			err = Stderr.Of(() => Scan());
			Assert.DoesNotContain("PlaySound", err);
			Assert.Equal(4, File.ReadAllLines(log).Length);
		}

		/// <summary>
		/// Counts occurrences by the length removed. For example, "ab ab" with "ab" gives (5 - 1) /
		/// 2 = 2.
		/// </summary>
		static int Count(string text, string part)
		{
			return (text.Length - text.Replace(part, "").Length) / part.Length;
		}

		[Fact]
		public void UpdaterReportsOnlyAnotherVersionOfThisProgram()
		{
			// Only a reply that names WiFiFoFum with a version other than Form1.version is
			// reported.
			Assert.Equal("2.0", Check("WiFiFoFum\n2.0"));
			Assert.Null(Check("WiFiFoFum\n" + Form1.version));
			Assert.Null(Check("OtherApp\n2.0"));
			// no server
			Assert.Null(Check(null));
		}

		/// <summary>Runs Updater.Check against a local server answering reply (none when null).</summary>
		static string Check(string reply)
		{
			int port = FreePort();
			string url = "http://127.0.0.1:" + port + "/version.txt";
			HttpListener server = new HttpListener();
			// When reply is null no listener starts and served begins set, so the wait below
			// passes at once while the request fails.
			ManualResetEvent served = new ManualResetEvent(reply == null);
			if(reply != null)
			{
				server.Prefixes.Add("http://127.0.0.1:" + port + "/");
				server.Start();
				server.BeginGetContext(delegate(IAsyncResult r) {
					HttpListenerContext context = server.EndGetContext(r);
					byte[] body = Encoding.ASCII.GetBytes(reply);
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
					served.Set();
				}, null);
			}
			string got = null;
			ManualResetEvent done = new ManualResetEvent(false);
			Updater updater = new Updater();
			updater.NewVersionAvailable += delegate(string v) { got = v; done.Set(); };
			updater.Check("WiFiFoFum", Form1.version, url);
			Assert.True(served.WaitOne(5000));
			// Waits at most 500 ms for the event. Without an event, got stays null.
			done.WaitOne(500);
			if(reply != null)
				server.Close();
			return got;
		}

		static int FreePort()
		{
			// Port 0 lets the system pick a free port, which is read and then released for the
			// caller.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		[Fact]
		public void ANewVersionFromTheUpdateThreadIsShownOnTheWindow()
		{
			Start();
			// With CheckForUpdates off, the form holds no updater.
			Assert.Null(Get<Updater>("updater"));
			using(Dialogs dialogs = new Dialogs(null))
			{
				// Raises the handler from a thread other than the form's. The message box must
				// still appear and show the version.
				ThreadPool.QueueUserWorkItem(delegate { Call("updater_NewVersionAvailable", "2.0"); });
				Assert.True(Until(() => dialogs.Texts.Count == 1, 5000));
				Assert.Contains("2.0", dialogs.Texts[0]);
			}
		}

		[Fact]
		public void TheProgramChecksTheConfiguredUrlAtStart()
		{
			// a copy of the program whose WiFiFoFum.exe.config points at a local server
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			string app = Path.Combine(dir, "app");
			Directory.CreateDirectory(app);
			// The binaries are copied so that the copied config can point at the local server
			// while the build folder stays untouched.
			foreach(string file in Directory.GetFiles(bin))
				if(file.EndsWith(".dll") || file.EndsWith(".so") || file.EndsWith(".exe"))
					File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
			int port = FreePort();
			string config = File.ReadAllText(Path.Combine(bin, "WiFiFoFum.exe.config"));
			config = config.Replace("http://www.vendor-software.example/wififofum/version.txt", "http://127.0.0.1:" + port + "/version.txt");
			File.WriteAllText(Path.Combine(app, "WiFiFoFum.exe.config"), config);

			HttpListener server = new HttpListener();
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			int requests = 0;
			AsyncCallback serve = null;
			// Each answer rearms BeginGetContext, so every request is counted. The exception
			// raised once the server closes ends the chain.
			serve = delegate(IAsyncResult r) {
				try
				{
					HttpListenerContext context = server.EndGetContext(r);
					Interlocked.Increment(ref requests);
					byte[] body = Encoding.ASCII.GetBytes("WiFiFoFum\n" + Form1.version);
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
					server.BeginGetContext(serve, null);
				}
				catch(Exception) { }
			};
			server.BeginGetContext(serve, null);
			try
			{
				RegistryManager.CheckForUpdates = true;
				// With checks on, exactly one request arrives. With them off, two seconds pass and
				// the count stays at one.
				RunProgram(app, () => requests == 1);
				Assert.Equal(1, requests);
				RegistryManager.CheckForUpdates = false;
				RunProgram(app, () => false);
				Assert.Equal(1, requests);
			}
			finally
			{
				server.Close();
			}

			// a connection that breaks while the reply lines are read ends the check, not the program
			TcpListener broken = new TcpListener(IPAddress.Loopback, port);
			broken.Start();
			broken.BeginAcceptSocket(delegate(IAsyncResult r) {
				Socket socket = broken.EndAcceptSocket(r);
				socket.Receive(new byte[4096]);
				socket.Send(Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 100\r\n\r\nWiFiFoFum\n2.0"));
				Thread.Sleep(500);
				socket.LingerState = new LingerOption(true, 0);
				socket.Close();
			}, null);
			RegistryManager.CheckForUpdates = true;
			Assert.False(RunProgram(app, () => false));
			broken.Stop();
		}

		/// <summary>Runs the program until done or, once it has started, two seconds more; true when it
		/// ended by itself by then.</summary>
		static bool RunProgram(string app, Func<bool> done)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", "WiFiFoFum.exe") { UseShellExecute = false, RedirectStandardError = true, WorkingDirectory = app };
			Process program = Process.Start(info);
			try
			{
				// the adapter powers up before the check starts
				string line;
				// Skips stderr up to the first line that mentions SetDevicePower. A stream that
				// ends first also ends the loop.
				while((line = program.StandardError.ReadLine()) != null && !line.Contains("SetDevicePower"))
					;
				Stopwatch watch = Stopwatch.StartNew();
				while(!done() && watch.ElapsedMilliseconds < 2000)
					Thread.Sleep(20);
				return program.HasExited;
			}
			finally
			{
				// Kills a program that is still running, so no copy outlives the test.
				if(!program.HasExited)
					program.Kill();
				program.WaitForExit();
			}
		}
	}

	/// <summary>
	/// Answers the message boxes (with the given answers, then OK) and hands other modal forms to
	/// onForm, while a modal loop runs on the thread that made it.
	/// </summary>
	sealed class Dialogs : IDisposable
	{
		/// <summary>
		/// Message-box texts, in the order the boxes were shown.
		/// </summary>
		internal readonly List<string> Texts = new List<string>();
		readonly Queue<DialogResult> answers;
		readonly Action<Form> onForm;
		/// <summary>
		/// Each modal form is handled only once across ticks.
		/// </summary>
		readonly ArrayList seen = new ArrayList();
		/// <summary>
		/// A Forms timer ticks from the message loop of its thread. That loop keeps running inside
		/// a modal dialog, so Tick can act while the dialog blocks the test's call.
		/// </summary>
		readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		Exception error;

		internal Dialogs(Action<Form> onForm, params DialogResult[] answers)
		{
			this.onForm = onForm;
			this.answers = new Queue<DialogResult>(answers);
			timer.Interval = 50;
			timer.Tick += Tick;
			timer.Start();
		}

		void Tick(object sender, EventArgs e)
		{
			// Takes a copy because closing a form during the loop changes OpenForms.
			foreach(Form f in new ArrayList(Application.OpenForms))
			{
				if(!f.Modal || seen.Contains(f))
					continue;
				seen.Add(f);
				// Mono shows a message box as a form type named MessageBoxForm with its text in
				// the private msgbox_text. Setting DialogResult closes it.
				if(f.GetType().Name == "MessageBoxForm")
				{
					Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
					f.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
				}
				else
				{
					try
					{
						onForm(f);
					}
					catch(Exception ex)
					{
						// The exception is kept and the form closed so the modal call returns.
						// Dispose rethrows it afterwards.
						error = ex;
						f.Close();
					}
				}
			}
		}

		public void Dispose()
		{
			timer.Dispose();
			if(error != null)
				throw new Exception("dialog", error);
		}
	}

	/// <summary>What the native stand-ins print to stderr (fd 2) while action runs.</summary>
	static class Stderr
	{
		[DllImport("libc")] static extern int pipe(int[] fds);
		[DllImport("libc")] static extern int dup(int fd);
		[DllImport("libc")] static extern int dup2(int fd, int fd2);
		[DllImport("libc")] static extern int close(int fd);
		[DllImport("libc")] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);

		/// <summary>
		/// Saves fd 2 with dup and points fd 2 at the pipe's write end. The extra write end is
		/// closed so that only fd 2 holds it. Restoring fd 2 closes that last write end, so read
		/// reaches end of file once the captured text is drained.
		/// </summary>
		internal static string Of(Action action)
		{
			int[] fds = new int[2];
			pipe(fds);
			int saved = dup(2);
			dup2(fds[1], 2);
			close(fds[1]);
			try
			{
				action();
			}
			finally
			{
				dup2(saved, 2);
				close(saved);
			}
			StringBuilder text = new StringBuilder();
			byte[] buffer = new byte[4096];
			int n;
			// read returns 0 at end of file and -1 on error, and both end the loop.
			while((n = (int)read(fds[0], buffer, (IntPtr)buffer.Length)) > 0)
				text.Append(Encoding.UTF8.GetString(buffer, 0, n));
			close(fds[0]);
			return text.ToString();
		}
	}
}
