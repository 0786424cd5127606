/*
 * The main window. It opens the wireless adapter, scans for access points on a timer and keeps
 * each one that passes the filters as a row of a DataSet1, shown in a list or on the radar. It
 * reads the GPS through a parser feeder so that rows carry the position they were seen at, saves
 * and merges lists as XML, checks for updates, and opens the options screen of the platform.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NmeaParser;

namespace WiFiFoFum
{
	/// <summary>
	/// Form state is changed on the UI thread; the feeder and updater call in from other threads,
	/// and their handlers hand work on through BeginInvoke, with the lines queue locked on both
	/// sides.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sent to the update check and shown by the Smartphone About screen.
		/// </summary>
		public static string version = "1.0";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem optionsMenuItem;
		private System.Windows.Forms.MenuItem menuMenuItem;
		private System.Windows.Forms.MenuItem fileMenuItem;
		private System.Windows.Forms.MenuItem saveMenuItem;
		private System.Windows.Forms.MenuItem mergeMenuItem;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem exitMenuItem;
		private System.Windows.Forms.MenuItem gpsMenuItem;
		private System.Windows.Forms.MenuItem openGPSMenuItem;
		private System.Windows.Forms.MenuItem closeGPSMenuItem;
		private System.Windows.Forms.MenuItem viewMenuItem;
		private System.Windows.Forms.MenuItem listMenuItem;
		private System.Windows.Forms.MenuItem radarMenuItem;
		private System.Windows.Forms.ListView listView1;
		private WiFiFoFum.APVisualisation apVisualisation1;
		private System.Windows.Forms.Panel statusPanel;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Label gpsLabel;
		private WiFiFoFum.Blinker blinker1;
		private WiFiFoFum.AnimateCtl animateCtl1;
		private System.Windows.Forms.Timer scanTimer;

		/// <summary>
		/// The one store of AP rows, looked up by MAC. Scans, merges and loads write into it, saves
		/// write it out, and FillList rebuilds the list from it.
		/// </summary>
		private DataSet1 dataSet1 = new DataSet1();
		/// <summary>
		/// AP column names in the order the list shows them.
		/// </summary>
		private string[] columns;
		/// <summary>
		/// Set when rows came in since the list was last saved or loaded.
		/// </summary>
		private bool unsaved = false;
		/// <summary>
		/// Made only when CheckForUpdates is set at load; null otherwise.
		/// </summary>
		private Updater updater;
		/// <summary>
		/// Set on the update request's thread and read by ShowNewVersion once it runs on the UI
		/// thread.
		/// </summary>
		private string newVersion;

		// GPS
		private OpenNetParserFeeder feeder;
		/// <summary>
		/// A new Location(0) replaces this whenever RMC reports no valid fix or the GPS is closed.
		/// Scans copy a position into rows only while IsValid holds.
		/// </summary>
		private Location location = new Location(0);
		/// <summary>
		/// Raw GPS lines passed from the feeder's thread to the options output box; every access is
		/// under lock(lines).
		/// </summary>
		private Queue lines = new Queue();

		// controls of the options screen while it shows
		private ListBox columnsListBox;
		/// <summary>
		/// These point at controls of the root options form only while it is showing, and are null
		/// at all other times; every user checks for null first.
		/// </summary>
		private TextBox outputTextBox;
		private Label serialLabel;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// soft buttons: Options on the left, everything else in one menu on the right
			if(RegistryManager.SoftButtons)
			{
				// With soft buttons there are two top-level items, Options and Menu, and File, GPS
				// and View go under Menu.
				this.menuMenuItem.MenuItems.Add(this.fileMenuItem);
				this.menuMenuItem.MenuItems.Add(this.gpsMenuItem);
				this.menuMenuItem.MenuItems.Add(this.viewMenuItem);
				this.mainMenu1.MenuItems.Add(this.optionsMenuItem);
				this.mainMenu1.MenuItems.Add(this.menuMenuItem);
			}
			else
			{
				this.mainMenu1.MenuItems.Add(this.fileMenuItem);
				this.mainMenu1.MenuItems.Add(this.gpsMenuItem);
				this.mainMenu1.MenuItems.Add(this.viewMenuItem);
				this.mainMenu1.MenuItems.Add(this.optionsMenuItem);
			}

			this.animateCtl1.Image = new Bitmap(typeof(Form1).Assembly.GetManifestResourceStream("WiFiFoFum.scan.png"));
			this.animateCtl1.FrameWidth = 16;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// SetColumns must run before any FillList, because FillList indexes columns; it also
			// refills the list, which is still empty at this point.
			SetColumns();
			SetFont();
			apVisualisation1.APSize = RegistryManager.APSize;
			apVisualisation1.ExtendedInfo = RegistryManager.ExtendedInfo;
			// ShowView stores the view it shows, so any stored value other than "Radar" is written
			// back as "List".
			ShowView(RegistryManager.DefaultView);

			if(RegistryManager.LoadLastSaved && File.Exists(RegistryManager.LastSaved))
			{
				dataSet1.ReadXml(RegistryManager.LastSaved);
				FillList();
			}

			Helpers.PreventDeviceSleep = RegistryManager.PreventDeviceSuspend;

			// pick the adapter: the stored one when it is still there, else the first
			WirelessManager.Init();
			string[] devices = WirelessManager.Devices;
			// With no adapter the scan timer is never enabled, so no rows are added until restart.
			if(devices.Length == 0)
			{
				MessageBox.Show("No wireless network adapter was found. Scanning is off.", "WiFiFoFum");
			}
			else
			{
				string dev = RegistryManager.DefaultDevice;
				// A stored adapter that is no longer present falls back to the first one, and that
				// choice is stored for the next start.
				if(Array.IndexOf(devices, dev) < 0)
					dev = devices[0];
				WirelessManager.dev = dev;
				RegistryManager.DefaultDevice = dev;

				if(RegistryManager.DefaultEnabled)
				{
					WirelessManager.PowerUp();
					// Overrides the designer's 500 ms; the timer is enabled only on this path and
					// never when DefaultEnabled is off.
					scanTimer.Interval = RegistryManager.ScanSpeed;
					scanTimer.Enabled = true;
					animateCtl1.StartAnimation();
				}
				else
				{
					WirelessManager.PowerDown();
				}
			}

			if(RegistryManager.AutoOpenGPS)
				OpenGPS();

			if(RegistryManager.CheckForUpdates)
			{
				updater = new Updater();
				// The handler is raised on the request's thread, not the UI thread.
				updater.NewVersionAvailable += new NewVersionAvailable(updater_NewVersionAvailable);
				updater.Check("WiFiFoFum", version, ConfigurationManager.AppSettings["UpdateUrl"]);
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			// Scanning stops first so that no later tick calls WirelessManager after Close.
			scanTimer.Enabled = false;
			animateCtl1.StopAnimation();
			CloseGPS();
			WirelessManager.Close();
			base.OnClosed(e);
		}

		#region Scan

		private void scanTimer_Tick(object sender, System.EventArgs e)
		{
			Hashtable aps;
			string ownSSID;
			try
			{
				// On an IOException the message is shown and this tick changes no rows, counts or
				// radar.
				aps = RegistryManager.AgressiveScanning ? WirelessManager.ScanAPList(WirelessManager.dev) : WirelessManager.GetAPList(WirelessManager.dev);
				ownSSID = WirelessManager.SSID;
			}
			catch(IOException ex)
			{
				statusLabel.Text = ex.Message;
				return;
			}

			int newCount = 0, updatedCount = 0, ignoredCount = 0;
			// These start at the extremes, so a tick where nothing passes the filter hands
			// int.MinValue and int.MaxValue to SetMaxAndMin.
			int highest = int.MinValue, lowest = int.MaxValue;
			// Only APs that pass the filter, keyed as in aps; this is what the radar draws.
			Hashtable passed = new Hashtable();
			// Read once, so every row touched in one tick gets the same FirstSeen or LastSeen.
			DateTime now = DateTime.Now;
			bool soundEnabled = RegistryManager.SoundEnabled;
			string logFile = RegistryManager.LogFile;

			foreach(DictionaryEntry entry in aps)
			{
				AccessPointScan ap = (AccessPointScan)entry.Value;
				if(!Utils.PassesFilter(ap, ownSSID))
				{
					ignoredCount++;
					continue;
				}
				passed[entry.Key] = ap;
				highest = Math.Max(highest, ap.SignalStrength);
				lowest = Math.Min(lowest, ap.SignalStrength);

				// A new row is filled in before AddAPRow, so it enters the table complete.
				DataSet1.APRow row = dataSet1.AP.FindByMAC(ap.MAC.ToString());
				bool isNew = (row == null);
				if(isNew)
				{
					row = dataSet1.AP.NewAPRow();
					row.MAC = ap.MAC.ToString();
					row.FirstSeen = now;
					// Seeding both bounds with the first reading makes the Max/Min below correct;
					// e.g. first seen at -70, then -60 gives MaxRSSI -60 and MinRSSI -70.
					row.MaxRSSI = ap.SignalStrength;
					row.MinRSSI = ap.SignalStrength;
				}
				// Privacy 1 gives "WEP"; any other value gives "None".
				row.WEP = ap.Privacy == 1 ? "WEP" : "None";
				row.SSID = ap.SSID;
				row.Type = ap.InfrastructureMode == NDIS_802_11_NETWORK_INFRASTRUCTURE.Ndis802_11Infrastructure ? "Infrastructure" : "AdHoc";
				row.RSSI = ap.SignalStrength;
				row.MaxRSSI = Math.Max(row.MaxRSSI, ap.SignalStrength);
				row.MinRSSI = Math.Min(row.MinRSSI, ap.SignalStrength);
				row.Channel = ap.Channel;
				row.LastSeen = now;
				// Without a valid fix, an existing row keeps the last position it was seen at, and
				// a new row gets none.
				if(location.IsValid)
				{
					row.HDOP = location.Precision;
					row.Lat = location.Latitude;
					row.Lon = location.Longitude;
				}

				// Rows already in the table were edited in place above; they play no sound and
				// write no log line.
				if(!isNew)
				{
					updatedCount++;
					continue;
				}
				dataSet1.AP.AddAPRow(row);
				newCount++;
				unsaved = true;
				if(soundEnabled)
					Helpers.PlaySound(ap.Privacy == 1 ? RegistryManager.WEPSound : RegistryManager.Sound);
				// An empty LogFile turns logging off; the file is opened and closed for each new
				// AP.
				if(logFile != "")
				{
					StreamWriter log = File.AppendText(logFile);
					log.WriteLine(ap.ToString());
					log.Close();
				}
			}

			statusLabel.Text = String.Format("{0} {1}, {2} {3}, {4} {5}", newCount, Strings.newstr, updatedCount, Strings.updated, ignoredCount, Strings.ignored);
			FillList();
			apVisualisation1.SetMaxAndMin(highest, lowest);
			apVisualisation1.Update(passed);
		}

		#endregion

		#region List

		/// <summary>
		/// Makes the list's columns from RegistryManager.Columns, or the table's order when it is empty.
		/// </summary>
		private void SetColumns()
		{
			// A comma-separated list of AP column names; empty means every table column in table
			// order.
			string order = RegistryManager.Columns;
			if(order == "")
			{
				columns = new string[dataSet1.AP.Columns.Count];
				for(int i = 0; i < columns.Length; i++)
					columns[i] = dataSet1.AP.Columns[i].ColumnName;
			}
			else
			{
				columns = order.Split(',');
			}

			listView1.Columns.Clear();
			foreach(string name in columns)
			{
				ColumnHeader header = new ColumnHeader();
				// Header text comes from the Strings resources, looked up by column name.
				header.Text = Strings.ResourceManager.GetString(name);
				header.Width = 60;
				listView1.Columns.Add(header);
			}
			FillList();
		}

		/// <summary>
		/// Shows the AP rows sorted by RegistryManager.Sort.
		/// </summary>
		private void FillList()
		{
			// No row filter; the stored Sort string is the sort expression, and CurrentRows leaves
			// out deleted rows.
			DataView view = new DataView(dataSet1.AP, "", RegistryManager.Sort, DataViewRowState.CurrentRows);
			listView1.BeginUpdate();
			listView1.Items.Clear();
			foreach(DataRowView row in view)
			{
				// The first column is the item text and the rest are subitems, so cells line up
				// with the headers made by SetColumns.
				ListViewItem item = new ListViewItem(row[columns[0]].ToString());
				for(int i = 1; i < columns.Length; i++)
					item.SubItems.Add(row[columns[i]].ToString());
				listView1.Items.Add(item);
			}
			listView1.EndUpdate();
		}

		private void SetFont()
		{
			int size = RegistryManager.FontSize;
			// Sizes from 8 to 24 are accepted; e.g. a stored 30 shows the message once, and 8 is
			// stored so the message does not come back on the next start.
			if(size < 8 || size > 24)
			{
				MessageBox.Show(Strings.InvalidFontSize, "WiFiFoFum");
				size = 8;
				RegistryManager.FontSize = size;
			}
			listView1.Font = new Font(this.Font.Name, size, FontStyle.Regular);
		}

		private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// A bare column name sorts ascending, so clicking the same header again gives the same
			// order.
			RegistryManager.Sort = columns[e.Column];
			FillList();
		}

		#endregion

		#region Views

		private void ShowView(string view)
		{
			// Any value other than "Radar" shows the list.
			bool radar = (view == "Radar");
			listView1.Visible = !radar;
			apVisualisation1.Visible = radar;
			listMenuItem.Checked = !radar;
			radarMenuItem.Checked = radar;
			RegistryManager.DefaultView = radar ? "Radar" : "List";
		}

		private void listMenuItem_Click(object sender, System.EventArgs e)
		{
			ShowView("List");
		}

		private void radarMenuItem_Click(object sender, System.EventArgs e)
		{
			ShowView("Radar");
		}

		#endregion

		#region Options

		private void optionsMenuItem_Click(object sender, System.EventArgs e)
		{
			Form options;
			// The Smartphone options form gets no column ordering or GPS buttons from here.
			if(Utils.Platform == Platform.SmartPhone)
			{
				options = new SP.OptionsFormSP();
			}
			else if(RegistryManager.FlowFXEnabled)
			{
				PPC.OptionsForm ppc = new PPC.OptionsForm();
				JoinColumns(ppc.ColumnsListBox, ppc.UpButton, ppc.DownButton);
				options = ppc;
			}
			else
			{
				OptionsForm root = new OptionsForm();
				JoinColumns(root.ColumnsListBox, root.UpButton, root.DownButton);
				// The GPS buttons reuse the menu handlers, so opening and closing behave the same
				// from either place.
				root.OpenGPSButton.Click += new EventHandler(openGPSMenuItem_Click);
				root.CloseGPSButton.Click += new EventHandler(closeGPSMenuItem_Click);
				outputTextBox = root.OutputTextBox;
				serialLabel = root.SerialLabel;
				// Starts the mirrored label at the current status; from then on SetGPSStatus
				// updates both.
				serialLabel.Text = gpsLabel.Text;
				options = root;
			}

			// While this modal dialog shows, MoveColumn, feeder_LineRead and SetGPSStatus use the
			// fields set above.
			options.ShowDialog();
			// Cleared before Dispose so later GPS lines and status text no longer reach the
			// dialog's controls; feeder_LineRead then stops queueing.
			columnsListBox = null;
			outputTextBox = null;
			serialLabel = null;
			options.Dispose();

			// take the new values
			scanTimer.Interval = RegistryManager.ScanSpeed;
			SetFont();
			apVisualisation1.APSize = RegistryManager.APSize;
			apVisualisation1.ExtendedInfo = RegistryManager.ExtendedInfo;
			apVisualisation1.Invalidate();
			FillList();

			string port = GPSPortName();
			// A changed port reopens the GPS; if it was closed, nothing opens here, and the next
			// OpenGPS reads the port again.
			if(feeder != null && port != feeder.CurrentPort)
			{
				CloseGPS();
				OpenGPS();
				// A non-null feeder here means Start succeeded.
				if(feeder != null)
					SetGPSStatus(String.Format(Strings.GPSReconnecting, port));
			}
		}

		private void JoinColumns(ListBox list, Button up, Button down)
		{
			// Kept so MoveColumn knows which list the up and down buttons act on.
			columnsListBox = list;
			list.Items.Clear();
			foreach(string name in columns)
				list.Items.Add(name);
			up.Click += new EventHandler(upButton_Click);
			down.Click += new EventHandler(downButton_Click);
		}

		private void upButton_Click(object sender, System.EventArgs e)
		{
			MoveColumn(-1);
		}

		private void downButton_Click(object sender, System.EventArgs e)
		{
			MoveColumn(1);
		}

		/// <summary>
		/// Moves the selected column of the options list by step, stores the order and relays the list.
		/// </summary>
		private void MoveColumn(int step)
		{
			int index = columnsListBox.SelectedIndex;
			// Moves that would leave the list are ignored; e.g. with 5 items, index 0 with step -1
			// or index 4 with step 1 do nothing.
			if(index < 0 || index + step < 0 || index + step >= columnsListBox.Items.Count)
				return;
			object name = columnsListBox.Items[index];
			columnsListBox.Items.RemoveAt(index);
			columnsListBox.Items.Insert(index + step, name);
			columnsListBox.SelectedIndex = index + step;

			// The whole order is stored again, and SetColumns rebuilds headers and rows at once,
			// behind the dialog.
			string[] order = new string[columnsListBox.Items.Count];
			columnsListBox.Items.CopyTo(order, 0);
			RegistryManager.Columns = String.Join(",", order);
			SetColumns();
		}

		#endregion

		#region GPS

		/// <summary>
		/// The stored port with the ":" that device names end in, or "Off".
		/// </summary>
		private static string GPSPortName()
		{
			// E.g. "COM4" becomes "COM4:", while "COM4:" and "Off" come back unchanged.
			string port = RegistryManager.GPSPort;
			if(port == "Off" || port.EndsWith(":"))
				return port;
			return port + ":";
		}

		private void OpenGPS()
		{
			string port = GPSPortName();
			// Returns early when the GPS is off or already open, so a second call changes nothing.
			if(port == "Off" || feeder != null)
				return;

			feeder = new OpenNetParserFeeder(port, int.Parse(RegistryManager.GPSBaud));
			feeder.LineRead += new LineReadEventHandler(feeder_LineRead);
			feeder.NoDataFromGps += new NoDataFromGpsHandler(feeder_NoDataFromGps);
			// Both parser events lead to one handler, and ShowFix reads every value it needs from
			// the parser.
			feeder.Parser.RmcUpdate += new RmcUpdateHandler(parser_Update);
			feeder.Parser.GsaUpdate += new GsaUpdateHandler(parser_Update);
			if(!feeder.Start())
			{
				// Dropping the instance also drops the handlers attached to it.
				feeder = null;
				SetGPSStatus(Strings.GPSOpenFailed);
				return;
			}
			openGPSMenuItem.Enabled = false;
			closeGPSMenuItem.Enabled = true;
			SetGPSStatus(Strings.GPS + ": " + Strings.Open + " " + port);
		}

		private void CloseGPS()
		{
			if(feeder == null)
				return;
			feeder.Stop();
			// With feeder null, ShowFix and ShowNoData calls already queued by this feeder ignore
			// themselves.
			feeder = null;
			// Reset so later scans stop writing a position into rows.
			location = new Location(0);
			blinker1.On = false;
			blinker1.Invalidate();
			openGPSMenuItem.Enabled = true;
			closeGPSMenuItem.Enabled = false;
			SetGPSStatus(Strings.GPS + ": " + Strings.Off);
		}

		private void SetGPSStatus(string text)
		{
			gpsLabel.Text = text;
			// Mirrors the text into the options dialog while it shows.
			if(serialLabel != null)
				serialLabel.Text = text;
		}

		private void openGPSMenuItem_Click(object sender, System.EventArgs e)
		{
			OpenGPS();
		}

		private void closeGPSMenuItem_Click(object sender, System.EventArgs e)
		{
			CloseGPS();
		}

		// The feeder's events come on its own threads; each is handed on to the UI thread.

		private void parser_Update(Parser sender)
		{
			// The parser is passed as sender so ShowFix can tell whether it still belongs to the
			// current feeder; BeginInvoke does not wait for the UI thread.
			BeginInvoke(new EventHandler(ShowFix), new object[] { sender, EventArgs.Empty });
		}

		private void feeder_NoDataFromGps()
		{
			BeginInvoke(new EventHandler(ShowNoData));
		}

		private void feeder_LineRead(string line)
		{
			// Lines are queued only while the output box is showing.
			if(outputTextBox == null)
				return;
			lock(lines)
			{
				lines.Enqueue(line);
			}
			// One post per line, but ShowLines empties the whole queue, so later posts may find it
			// already empty.
			BeginInvoke(new EventHandler(ShowLines));
		}

		/// <summary>
		/// Takes the parser's fix into the current location, the blinker and the GPS status.
		/// </summary>
		private void ShowFix(object sender, EventArgs e)
		{
			Parser parser = (Parser)sender;
			// Drops fixes posted by a feeder that was closed or replaced before this ran.
			if(feeder == null || feeder.Parser != parser)
				return;

			// Location takes longitude first, then latitude.
			if(parser.IsValid)
				location = new Location(parser.Longitude, parser.Latitude, parser.Hdop);
			else
				location = new Location(0);
			blinker1.On = parser.IsValid;
			blinker1.Invalidate();

			string fix;
			// Quality 0 is invalid, 4 and 5 are kinematic, 6 to 8 have their own text, and 1 to 3
			// or any other value show as a fix. This comes from GGA, while IsValid comes from RMC.
			switch(parser.FixQuality)
			{
				case 0:
					fix = Strings.Invalid;
					break;
				case 4:
				case 5:
					fix = Strings.Kinematic;
					break;
				case 6:
					fix = Strings.Estimated;
					break;
				case 7:
					fix = Strings.Manual;
					break;
				case 8:
					fix = Strings.Simulation;
					break;
				default:
					fix = Strings.Fix;
					break;
			}
			SetGPSStatus(String.Format("{0}: {1}  {2}: {3}  {4}: {5}", Strings.GPS, fix, Strings.Sats, parser.Satellites, Strings.HDOP, parser.Hdop));
		}

		private void ShowNoData(object sender, EventArgs e)
		{
			// Ignored once the GPS has been closed after the event was posted.
			if(feeder == null)
				return;
			blinker1.On = false;
			blinker1.Invalidate();
			SetGPSStatus(Strings.ReconnectingToGps);
		}

		private void ShowLines(object sender, EventArgs e)
		{
			lock(lines)
			{
				while(lines.Count > 0)
				{
					string line = (string)lines.Dequeue();
					// Checked for each line, because the dialog may have closed after the line was
					// queued; such lines are thrown away.
					if(outputTextBox != null)
						outputTextBox.AppendText(line.TrimEnd('\r') + "\r\n");
				}
			}
		}

		#endregion

		#region File

		private void saveMenuItem_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "XML (*.xml)|*.xml";
			if(dialog.ShowDialog() == DialogResult.OK)
				SaveList(dialog.FileName);
		}

		private void SaveList(string file)
		{
			dataSet1.WriteXml(file);
			// Stored for loading at start and for auto-save on exit.
			RegistryManager.LastSaved = file;
			unsaved = false;
		}

		private void mergeMenuItem_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "XML (*.xml)|*.xml";
			if(dialog.ShowDialog() == DialogResult.OK)
				MergeList(dialog.FileName);
		}

		private void MergeList(string file)
		{
			DataSet1 saved = new DataSet1();
			// The file is read into a separate set first; in Merge, rows whose key matches take
			// the file's values, and the others are added.
			saved.ReadXml(file);
			dataSet1.Merge(saved);
			// Set even when the file added nothing.
			unsaved = true;
			FillList();
			MessageBox.Show(Strings.MergeSuccess, "WiFiFoFum");
		}

		private void exitMenuItem_Click(object sender, System.EventArgs e)
		{
			// "<br>" in the resource text becomes a line break; the default button is No.
			if(MessageBox.Show(Strings.ConfirmExit.Replace("<br>", "\r\n"), Strings.Exit,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return;

			// With auto-save and a known file, the list is saved there without asking; otherwise
			// the user is asked only when rows are unsaved.
			if(RegistryManager.AutoSave && RegistryManager.LastSaved != "")
			{
				SaveList(RegistryManager.LastSaved);
			}
			else if(unsaved && MessageBox.Show(Strings.SaveQuestion, Strings.Save,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				// If the save dialog is cancelled, the program still exits without saving.
				saveMenuItem_Click(sender, e);
			}

			// OnClosed closes the GPS and the adapter; closing the main form ends the program
			Close();
		}

		#endregion

		#region Updates

		// comes on the request's thread
		private void updater_NewVersionAvailable(string newversion)
		{
			newVersion = newversion;
			// Posted to the UI thread so the message box is shown from there.
			BeginInvoke(new EventHandler(ShowNewVersion));
		}

		private void ShowNewVersion(object sender, EventArgs e)
		{
			MessageBox.Show("WiFiFoFum " + newVersion + " is available (this is " + version + ").", "WiFiFoFum");
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.optionsMenuItem = new System.Windows.Forms.MenuItem();
			this.menuMenuItem = new System.Windows.Forms.MenuItem();
			this.fileMenuItem = new System.Windows.Forms.MenuItem();
			this.saveMenuItem = new System.Windows.Forms.MenuItem();
			this.mergeMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.exitMenuItem = new System.Windows.Forms.MenuItem();
			this.gpsMenuItem = new System.Windows.Forms.MenuItem();
			this.openGPSMenuItem = new System.Windows.Forms.MenuItem();
			this.closeGPSMenuItem = new System.Windows.Forms.MenuItem();
			this.viewMenuItem = new System.Windows.Forms.MenuItem();
			this.listMenuItem = new System.Windows.Forms.MenuItem();
			this.radarMenuItem = new System.Windows.Forms.MenuItem();
			this.listView1 = new System.Windows.Forms.ListView();
			this.apVisualisation1 = new WiFiFoFum.APVisualisation();
			this.statusPanel = new System.Windows.Forms.Panel();
			this.statusLabel = new System.Windows.Forms.Label();
			this.gpsLabel = new System.Windows.Forms.Label();
			this.blinker1 = new WiFiFoFum.Blinker();
			this.animateCtl1 = new WiFiFoFum.AnimateCtl();
			this.scanTimer = new System.Windows.Forms.Timer();
			this.statusPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// optionsMenuItem
			// 
			this.optionsMenuItem.Text = "Options";
			this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);
			// 
			// menuMenuItem
			// 
			this.menuMenuItem.Text = "Menu";
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.MenuItems.Add(this.saveMenuItem);
			this.fileMenuItem.MenuItems.Add(this.mergeMenuItem);
			this.fileMenuItem.MenuItems.Add(this.menuItem1);
			this.fileMenuItem.MenuItems.Add(this.exitMenuItem);
			this.fileMenuItem.Text = Strings.File;
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Text = Strings.Save;
			this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
			// 
			// mergeMenuItem
			// 
			this.mergeMenuItem.Text = "Merge";
			this.mergeMenuItem.Click += new System.EventHandler(this.mergeMenuItem_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "-";
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Text = Strings.Exit;
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			// 
			// gpsMenuItem
			// 
			this.gpsMenuItem.MenuItems.Add(this.openGPSMenuItem);
			this.gpsMenuItem.MenuItems.Add(this.closeGPSMenuItem);
			this.gpsMenuItem.Text = Strings.GPS;
			// 
			// openGPSMenuItem
			// 
			this.openGPSMenuItem.Text = Strings.Open;
			this.openGPSMenuItem.Click += new System.EventHandler(this.openGPSMenuItem_Click);
			// 
			// closeGPSMenuItem
			// 
			this.closeGPSMenuItem.Enabled = false;
			this.closeGPSMenuItem.Text = Strings.Close;
			this.closeGPSMenuItem.Click += new System.EventHandler(this.closeGPSMenuItem_Click);
			// 
			// viewMenuItem
			// 
			this.viewMenuItem.MenuItems.Add(this.listMenuItem);
			this.viewMenuItem.MenuItems.Add(this.radarMenuItem);
			this.viewMenuItem.Text = "View";
			// 
			// listMenuItem
			// 
			this.listMenuItem.Text = "List";
			this.listMenuItem.Click += new System.EventHandler(this.listMenuItem_Click);
			// 
			// radarMenuItem
			// 
			this.radarMenuItem.Text = "Radar";
			this.radarMenuItem.Click += new System.EventHandler(this.radarMenuItem_Click);
			// 
			// listView1
			// 
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(240, 221);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			// 
			// apVisualisation1
			// 
			this.apVisualisation1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.apVisualisation1.Location = new System.Drawing.Point(0, 0);
			this.apVisualisation1.Name = "apVisualisation1";
			this.apVisualisation1.Size = new System.Drawing.Size(240, 221);
			this.apVisualisation1.Visible = false;
			// 
			// statusPanel
			// 
			this.statusPanel.Controls.Add(this.animateCtl1);
			this.statusPanel.Controls.Add(this.blinker1);
			this.statusPanel.Controls.Add(this.gpsLabel);
			this.statusPanel.Controls.Add(this.statusLabel);
			this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.statusPanel.Location = new System.Drawing.Point(0, 221);
			this.statusPanel.Name = "statusPanel";
			this.statusPanel.Size = new System.Drawing.Size(240, 47);
			// 
			// statusLabel
			// 
			this.statusLabel.Location = new System.Drawing.Point(2, 1);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(216, 15);
			// 
			// gpsLabel
			// 
			this.gpsLabel.Location = new System.Drawing.Point(16, 16);
			this.gpsLabel.Name = "gpsLabel";
			this.gpsLabel.Size = new System.Drawing.Size(202, 30);
			this.gpsLabel.Text = Strings.GPS + ": " + Strings.Off;
			// 
			// blinker1
			// 
			this.blinker1.Location = new System.Drawing.Point(3, 19);
			this.blinker1.Name = "blinker1";
			this.blinker1.Size = new System.Drawing.Size(10, 10);
			// 
			// animateCtl1
			// 
			this.animateCtl1.DelayInterval = 200;
			this.animateCtl1.Location = new System.Drawing.Point(222, 8);
			this.animateCtl1.Name = "animateCtl1";
			this.animateCtl1.Visible = false;
			// 
			// scanTimer
			// 
			this.scanTimer.Interval = 500;
			this.scanTimer.Tick += new System.EventHandler(this.scanTimer_Tick);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.apVisualisation1);
			this.Controls.Add(this.statusPanel);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.Text = "WiFiFoFum";
			this.statusPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
