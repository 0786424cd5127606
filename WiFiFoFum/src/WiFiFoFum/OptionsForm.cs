/*
 * Options dialog that mirrors the settings stored through RegistryManager. On its first activation
 * it copies each stored value into its control. After that, most control events write the new
 * value straight back, so there is no separate Save step. Log file and sound path edits are the
 * exception: typing only enables an Apply button, while browsing or picking a sound from a combo
 * box stores the path at once. Several controls are exposed through read-only properties so that
 * code outside this class can use them. The scanTimeText prefix read in the constructor is shared
 * by the loading code and the track bar handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using NmeaParser;

namespace WiFiFoFum
{
	public class OptionsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Looks up the strings used by the message boxes in this class, such as
		/// "AggressiveWarning" and "NextRun".
		/// </summary>
		protected System.Resources.ResourceManager LocRM;		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button openGPSButton;
		private System.Windows.Forms.CheckBox autoStartGPSCheckBox;
		private System.Windows.Forms.ComboBox baudComboBox;
		private System.Windows.Forms.ComboBox portComboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button closeGPSButton;
		private System.Windows.Forms.TextBox outputTextBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox columnsListBox;
		private System.Windows.Forms.Button downButton;
		private System.Windows.Forms.Button upButton;
		private System.Windows.Forms.CheckBox dynamicRSSICheckBox;
		private System.Windows.Forms.CheckBox extendedInfoCheckBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox apSizeTextBox;
		private System.Windows.Forms.Button logFileApplyButton;
		private System.Windows.Forms.TextBox logFileTextBox;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Label scanSpeedLabel;
		private System.Windows.Forms.TrackBar scanSpeedTrackBar;
		private System.Windows.Forms.CheckBox agressiveScanningCheckBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox fontSizeTextBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.CheckBox popUpsCheckBox;
		private System.Windows.Forms.CheckBox softButtonsCheckBox;		
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox adhocIgnoreCheckBox;
		private System.Windows.Forms.Label serialLabel;
		private System.Windows.Forms.CheckBox loadLastSavedCheckBox;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.TextBox openSoundFileTextBox;
		private System.Windows.Forms.ComboBox openSoundFileComboBox;
		private System.Windows.Forms.CheckBox soundEnabledCheckBox;
		private System.Windows.Forms.Button openSoundBrowseButton;
		private System.Windows.Forms.Button openPlayButton;
		private System.Windows.Forms.Button soundFileApplyButton;
		private System.Windows.Forms.Label label4;		
		private System.Windows.Forms.ComboBox wepSoundFileComboBox;
		private System.Windows.Forms.Button wepSoundBrowseButton;
		private System.Windows.Forms.Button wepPlayButton;
		private System.Windows.Forms.TextBox wepSoundFileTextBox;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// Label prefix for the scan speed value; the track bar value is appended to it, e.g.
		/// prefix + 500.
		/// </summary>
		private string scanTimeText = "";
		private bool loaded;

		public OptionsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The string table is found in the assembly that contains Form1, under the base name
			// WiFiFoFum.Strings.
			LocRM = new System.Resources.ResourceManager("WiFiFoFum.Strings",typeof(Form1).Assembly); 
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
			// Reads the label's localized design-time text once, so that later updates can append
			// a number to the same prefix rather than to a text that already has one.
			scanTimeText = resources.GetString("scanSpeedLabel.Text");			

			int moveSize = 14;
			// Each sound text box is laid over its combo box and made 14 pixels narrower, leaving
			// the right edge of the combo box, where its drop-down button sits, uncovered.
			openSoundFileTextBox.Bounds = openSoundFileComboBox.Bounds;
			openSoundFileTextBox.Width-=moveSize;
											
			wepSoundFileTextBox.Bounds = wepSoundFileComboBox.Bounds;
			wepSoundFileTextBox.Width-=moveSize;			
		}

		/// <summary>
		/// Gives other code access to this control.
		/// </summary>
		public Label SerialLabel
		{
			get
			{
				return serialLabel;
			}
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated (e);
			// load on the first activation only, so edits not yet applied outlive a message box
			if (loaded)
				return;
			loaded = true;
			// Assigning control values here raises their change handlers, which write the same
			// values back to RegistryManager.
			autoStartGPSCheckBox.Checked = RegistryManager.AutoOpenGPS;

			portComboBox.SelectedItem = RegistryManager.GPSPort;

			baudComboBox.SelectedItem = RegistryManager.GPSBaud;

			dynamicRSSICheckBox.Checked = RegistryManager.DynamicRSSI;			

			extendedInfoCheckBox.Checked = RegistryManager.ExtendedInfo;

			apSizeTextBox.Text = "" + RegistryManager.APSize;

			// The stored speed must lie in the track bar's range of 100 to 5000, because TrackBar
			// rejects values outside Minimum..Maximum.
			scanSpeedTrackBar.Value = RegistryManager.ScanSpeed;
			// Set explicitly because ValueChanged fires only when the value differs: with a stored
			// 500, equal to the designer default, the handler would not run and the label would
			// keep its bare design text.
			scanSpeedLabel.Text=scanTimeText+scanSpeedTrackBar.Value;
			// Raises no warning on load: the handler reads the old stored value first, so loading
			// true over a stored true is not a false-to-true change.
			agressiveScanningCheckBox.Checked = RegistryManager.AgressiveScanning;
			
			openSoundFileTextBox.Text = RegistryManager.Sound;

			// Setting these texts raises soundFileTextBox_TextChanged, which enables the sound
			// Apply button even though nothing has been edited.
			wepSoundFileTextBox.Text = RegistryManager.WEPSound;
			fontSizeTextBox.Text = RegistryManager.FontSize+"";
			soundEnabledCheckBox.Checked = RegistryManager.SoundEnabled;
			
			popUpsCheckBox.Checked = RegistryManager.PopUps;

			// When only the stored value is loaded, the handler sees old and new as equal and
			// shows no restart message.
			softButtonsCheckBox.Checked = RegistryManager.SoftButtons;

			// This box writes back on Click rather than on CheckStateChanged, so loading it here
			// stores nothing.
			adhocIgnoreCheckBox.Checked = RegistryManager.IgnoreOwnAdHocNetwork;

			// Loading the stored path runs logFileTextBox_TextChanged, which finds the text equal
			// to the stored path and leaves Apply disabled.
			logFileTextBox.Text = RegistryManager.LogFile;

			loadLastSavedCheckBox.Checked = RegistryManager.LoadLastSaved;
		}

		private void autoStartGPSCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			RegistryManager.AutoOpenGPS=autoStartGPSCheckBox.Checked;
		}

			
		private void openGPSButton_Click(object sender, System.EventArgs e)
		{						
		}

		private void closeGPSButton_Click(object sender, System.EventArgs e)
		{
		}

		public Button OpenGPSButton
		{
			get
			{
				return openGPSButton;
			}
		}

		public TextBox OutputTextBox
		{
			get
			{
				return outputTextBox;
			}
		}

		public Button CloseGPSButton
		{
			get
			{
				return closeGPSButton;
			}
		}

		public Button UpButton
		{
			get
			{
				return upButton;
			}
		}

		public Button DownButton
		{
			get
			{
				return downButton;
			}
		}

		public ListBox ColumnsListBox
		{
			get
			{
				return columnsListBox;
			}
		}

		private void portComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RegistryManager.GPSPort = portComboBox.SelectedItem.ToString();
		}

		private void baudComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RegistryManager.GPSBaud = baudComboBox.SelectedItem.ToString();
		}

		private void dynamicRSSICheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			RegistryManager.DynamicRSSI = dynamicRSSICheckBox.Checked;
		}

		private void extendedInfoCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			RegistryManager.ExtendedInfo = extendedInfoCheckBox.Checked;
		}

		private void label5_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void apSizeTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Empty text is ignored so the user can clear the box before typing a new number.
			if (apSizeTextBox.Text.Length > 0)
			{				
				try
				{
					int size = Int32.Parse(apSizeTextBox.Text);
					RegistryManager.APSize = size;
				}
				catch
				{
					// Text that does not parse, such as "12a", or is too large for Int32 is
					// replaced by the stored size; that assignment re-enters this handler, which
					// parses it and stores the same value.
					apSizeTextBox.Text = "" + RegistryManager.APSize;
				}
			}
		}

		private void scanSpeedTrackBar_ValueChanged(object sender, System.EventArgs e)
		{
			scanSpeedLabel.Text = scanTimeText + scanSpeedTrackBar.Value;   
			RegistryManager.ScanSpeed = scanSpeedTrackBar.Value;
		}

		private void agressiveScanningCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Compares against the value stored before this change, so the warning appears only
			// when aggressive scanning goes from off to on.
			bool oldVal = RegistryManager.AgressiveScanning;
			RegistryManager.AgressiveScanning = agressiveScanningCheckBox.Checked;
			if (agressiveScanningCheckBox.Checked && !oldVal)
			{
				MessageBox.Show(LocRM.GetString("AggressiveWarning"),LocRM.GetString("Warning"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);
			}
		}

		private void logFileTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Apply is enabled only while the text differs from the stored path, so typing back to
			// the stored value disables it again.
			if (logFileTextBox.Text == RegistryManager.LogFile) 
			{
				logFileApplyButton.Enabled = false;
				return;
			}
			logFileApplyButton.Enabled=true;
		}

		
		private void playButton_Click(object sender, EventArgs e)
		{
			// Shared by both play buttons; the sender picks which text box's current, possibly
			// unapplied, path is played.
			if(sender==openPlayButton)
			{
				Helpers.PlaySound(openSoundFileTextBox.Text);
			}
			else if(sender==wepPlayButton)
			{
				Helpers.PlaySound(wepSoundFileTextBox.Text);
			}
		}

		private void soundFileApplyButton_Click(object sender, EventArgs e)
		{
			RegistryManager.Sound = openSoundFileTextBox.Text;
			RegistryManager.WEPSound = wepSoundFileTextBox.Text;
			
			// Disabled until the next edit to either sound text box re-enables it.
			soundFileApplyButton.Enabled=false;
		}

		private void soundFileTextBox_TextChanged(object sender, EventArgs e)
		{
			// Shared by both sound text boxes; any change enables the one Apply button, which
			// stores both paths together.
			soundFileApplyButton.Enabled=true;
		}

		private void logFileApplyButton_Click(object sender, System.EventArgs e)
		{
			RegistryManager.LogFile = logFileTextBox.Text;
			logFileApplyButton.Enabled=false;   
		}

		private void fontSizeTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (fontSizeTextBox.Text.Length > 0)
			{				
				try
				{
					// Same rules as the access point size box: empty text is skipped, and text
					// that does not parse or overflows reverts to the stored size.
					int size = Int32.Parse(fontSizeTextBox.Text);
					RegistryManager.FontSize = size;
				}
				catch
				{
					fontSizeTextBox.Text = "" + RegistryManager.FontSize;
				}
			}
		}

		private void soundBrowseButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "WAV File (*.wav)|*.wav";
			openFileDialog.InitialDirectory = "\\Windows";
			openFileDialog.FilterIndex = 1 ;

			// The path is stored at once without Apply, then shown in the text box and inserted at
			// the top of the matching combo box list; choosing the same file again adds another
			// entry.
			if(openFileDialog.ShowDialog() == DialogResult.OK )
			{
				// One handler serves both browse buttons, and the sender decides which setting is
				// changed.
				if(sender==openSoundBrowseButton)
				{
					RegistryManager.Sound = openFileDialog.FileName;
					openSoundFileTextBox.Text = openFileDialog.FileName;
					openSoundFileComboBox.Items.Insert(0,openSoundFileTextBox.Text);
				}
				else if(sender==wepSoundBrowseButton)
				{
					RegistryManager.WEPSound = openFileDialog.FileName;
					wepSoundFileTextBox.Text = openFileDialog.FileName;
					wepSoundFileComboBox.Items.Insert(0,wepSoundFileTextBox.Text);
				}
			}
		}

		private void soundEnabledCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			RegistryManager.SoundEnabled=soundEnabledCheckBox.Checked;
		}

		private void soundFileComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(sender==openSoundFileComboBox)
			{
				// The cast holds because every item in these lists is added as a string, both by
				// the designer and by the browse handler.
				openSoundFileTextBox.Text = (string) openSoundFileComboBox.SelectedItem;
				RegistryManager.Sound=openSoundFileTextBox.Text;
			}
			else if(sender==wepSoundFileComboBox)
			{
				wepSoundFileTextBox.Text = (string) wepSoundFileComboBox.SelectedItem;
				RegistryManager.WEPSound=wepSoundFileTextBox.Text;
			}
		}

		private void popUpsCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			RegistryManager.PopUps=popUpsCheckBox.Checked;
		}

		private void linkLabel1_Click(object sender, System.EventArgs e)
		{
			Process.Start("http://www.vendor-software.example","");
		}

		private void softButtonsCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			bool oldVal = RegistryManager.SoftButtons;
			// The new value is stored first; the "NextRun" message appears only when the value
			// actually changed.
			RegistryManager.SoftButtons=softButtonsCheckBox.Checked;			
			if(oldVal!=softButtonsCheckBox.Checked)
			{
				MessageBox.Show(LocRM.GetString("NextRun"));
            }
		}

		private void linkLabel2_Click(object sender, System.EventArgs e)
		{
			Process.Start("http://www.wardriving-forum.de","");
		}

		private void adhocIgnoreCheckBox_Click(object sender, System.EventArgs e)
		{
			// Click is raised after an auto-check box has toggled, so Checked already holds the
			// new state.
			RegistryManager.IgnoreOwnAdHocNetwork=adhocIgnoreCheckBox.Checked;
		}

		private void loadLastSavedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			RegistryManager.LoadLastSaved=loadLastSavedCheckBox.Checked;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer's component container; the base class is
			// disposed in every case.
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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.loadLastSavedCheckBox = new System.Windows.Forms.CheckBox();
            this.adhocIgnoreCheckBox = new System.Windows.Forms.CheckBox();
            this.softButtonsCheckBox = new System.Windows.Forms.CheckBox();
            this.fontSizeTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.logFileApplyButton = new System.Windows.Forms.Button();
            this.logFileTextBox = new System.Windows.Forms.TextBox();
            this.downButton = new System.Windows.Forms.Button();
            this.upButton = new System.Windows.Forms.Button();
            this.columnsListBox = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.serialLabel = new System.Windows.Forms.Label();
            this.outputTextBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.portComboBox = new System.Windows.Forms.ComboBox();
            this.openGPSButton = new System.Windows.Forms.Button();
            this.closeGPSButton = new System.Windows.Forms.Button();
            this.autoStartGPSCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.baudComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.apSizeTextBox = new System.Windows.Forms.TextBox();
            this.extendedInfoCheckBox = new System.Windows.Forms.CheckBox();
            this.dynamicRSSICheckBox = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.popUpsCheckBox = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.agressiveScanningCheckBox = new System.Windows.Forms.CheckBox();
            this.scanSpeedLabel = new System.Windows.Forms.Label();
            this.scanSpeedTrackBar = new System.Windows.Forms.TrackBar();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.openSoundFileTextBox = new System.Windows.Forms.TextBox();
            this.openSoundFileComboBox = new System.Windows.Forms.ComboBox();
            this.soundEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.openSoundBrowseButton = new System.Windows.Forms.Button();
            this.openPlayButton = new System.Windows.Forms.Button();
            this.soundFileApplyButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.wepSoundFileComboBox = new System.Windows.Forms.ComboBox();
            this.wepSoundBrowseButton = new System.Windows.Forms.Button();
            this.wepPlayButton = new System.Windows.Forms.Button();
            this.wepSoundFileTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.loadLastSavedCheckBox);
            this.tabPage1.Controls.Add(this.adhocIgnoreCheckBox);
            this.tabPage1.Controls.Add(this.softButtonsCheckBox);
            this.tabPage1.Controls.Add(this.fontSizeTextBox);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.logFileApplyButton);
            this.tabPage1.Controls.Add(this.logFileTextBox);
            this.tabPage1.Controls.Add(this.downButton);
            this.tabPage1.Controls.Add(this.upButton);
            this.tabPage1.Controls.Add(this.columnsListBox);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Name = "tabPage1";
            // 
            // loadLastSavedCheckBox
            // 
            resources.ApplyResources(this.loadLastSavedCheckBox, "loadLastSavedCheckBox");
            this.loadLastSavedCheckBox.Name = "loadLastSavedCheckBox";
            this.loadLastSavedCheckBox.CheckStateChanged += new System.EventHandler(this.loadLastSavedCheckBox_CheckStateChanged);
            // 
            // adhocIgnoreCheckBox
            // 
            resources.ApplyResources(this.adhocIgnoreCheckBox, "adhocIgnoreCheckBox");
            this.adhocIgnoreCheckBox.Name = "adhocIgnoreCheckBox";
            this.adhocIgnoreCheckBox.Click += new System.EventHandler(this.adhocIgnoreCheckBox_Click);
            // 
            // softButtonsCheckBox
            // 
            resources.ApplyResources(this.softButtonsCheckBox, "softButtonsCheckBox");
            this.softButtonsCheckBox.Name = "softButtonsCheckBox";
            this.softButtonsCheckBox.CheckStateChanged += new System.EventHandler(this.softButtonsCheckBox_CheckStateChanged);
            // 
            // fontSizeTextBox
            // 
            resources.ApplyResources(this.fontSizeTextBox, "fontSizeTextBox");
            this.fontSizeTextBox.Name = "fontSizeTextBox";
            this.fontSizeTextBox.TextChanged += new System.EventHandler(this.fontSizeTextBox_TextChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // logFileApplyButton
            // 
            resources.ApplyResources(this.logFileApplyButton, "logFileApplyButton");
            this.logFileApplyButton.Name = "logFileApplyButton";
            this.logFileApplyButton.Click += new System.EventHandler(this.logFileApplyButton_Click);
            // 
            // logFileTextBox
            // 
            resources.ApplyResources(this.logFileTextBox, "logFileTextBox");
            this.logFileTextBox.Name = "logFileTextBox";
            this.logFileTextBox.TextChanged += new System.EventHandler(this.logFileTextBox_TextChanged);
            // 
            // downButton
            // 
            resources.ApplyResources(this.downButton, "downButton");
            this.downButton.Name = "downButton";
            // 
            // upButton
            // 
            resources.ApplyResources(this.upButton, "upButton");
            this.upButton.Name = "upButton";
            // 
            // columnsListBox
            // 
            resources.ApplyResources(this.columnsListBox, "columnsListBox");
            this.columnsListBox.Name = "columnsListBox";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.serialLabel);
            this.tabPage2.Controls.Add(this.outputTextBox);
            this.tabPage2.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // serialLabel
            // 
            resources.ApplyResources(this.serialLabel, "serialLabel");
            this.serialLabel.Name = "serialLabel";
            // 
            // outputTextBox
            // 
            resources.ApplyResources(this.outputTextBox, "outputTextBox");
            this.outputTextBox.Name = "outputTextBox";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.portComboBox);
            this.panel1.Controls.Add(this.openGPSButton);
            this.panel1.Controls.Add(this.closeGPSButton);
            this.panel1.Controls.Add(this.autoStartGPSCheckBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.baudComboBox);
            this.panel1.Controls.Add(this.label2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // portComboBox
            // 
            this.portComboBox.Items.Add(resources.GetString("portComboBox.Items"));
            this.portComboBox.Items.Add(resources.GetString("portComboBox.Items1"));
            this.portComboBox.Items.Add(resources.GetString("portComboBox.Items2"));
            this.portComboBox.Items.Add(resources.GetString("portComboBox.Items3"));
            this.portComboBox.Items.Add(resources.GetString("portComboBox.Items4"));
            this.portComboBox.Items.Add(resources.GetString("portComboBox.Items5"));
            this.portComboBox.Items.Add(resources.GetString("portComboBox.Items6"));
            this.portComboBox.Items.Add(resources.GetString("portComboBox.Items7"));
            this.portComboBox.Items.Add(resources.GetString("portComboBox.Items8"));
            this.portComboBox.Items.Add(resources.GetString("portComboBox.Items9"));
            resources.ApplyResources(this.portComboBox, "portComboBox");
            this.portComboBox.Name = "portComboBox";
            this.portComboBox.SelectedIndexChanged += new System.EventHandler(this.portComboBox_SelectedIndexChanged);
            // 
            // openGPSButton
            // 
            resources.ApplyResources(this.openGPSButton, "openGPSButton");
            this.openGPSButton.Name = "openGPSButton";
            this.openGPSButton.Click += new System.EventHandler(this.openGPSButton_Click);
            // 
            // closeGPSButton
            // 
            resources.ApplyResources(this.closeGPSButton, "closeGPSButton");
            this.closeGPSButton.Name = "closeGPSButton";
            this.closeGPSButton.Click += new System.EventHandler(this.closeGPSButton_Click);
            // 
            // autoStartGPSCheckBox
            // 
            resources.ApplyResources(this.autoStartGPSCheckBox, "autoStartGPSCheckBox");
            this.autoStartGPSCheckBox.Name = "autoStartGPSCheckBox";
            this.autoStartGPSCheckBox.CheckStateChanged += new System.EventHandler(this.autoStartGPSCheckBox_CheckStateChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // baudComboBox
            // 
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items1"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items2"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items3"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items4"));
            resources.ApplyResources(this.baudComboBox, "baudComboBox");
            this.baudComboBox.Name = "baudComboBox";
            this.baudComboBox.SelectedIndexChanged += new System.EventHandler(this.baudComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.apSizeTextBox);
            this.tabPage3.Controls.Add(this.extendedInfoCheckBox);
            this.tabPage3.Controls.Add(this.dynamicRSSICheckBox);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.TextChanged += new System.EventHandler(this.label5_TextChanged);
            // 
            // apSizeTextBox
            // 
            resources.ApplyResources(this.apSizeTextBox, "apSizeTextBox");
            this.apSizeTextBox.Name = "apSizeTextBox";
            this.apSizeTextBox.TextChanged += new System.EventHandler(this.apSizeTextBox_TextChanged);
            // 
            // extendedInfoCheckBox
            // 
            resources.ApplyResources(this.extendedInfoCheckBox, "extendedInfoCheckBox");
            this.extendedInfoCheckBox.Name = "extendedInfoCheckBox";
            this.extendedInfoCheckBox.CheckStateChanged += new System.EventHandler(this.extendedInfoCheckBox_CheckStateChanged);
            // 
            // dynamicRSSICheckBox
            // 
            resources.ApplyResources(this.dynamicRSSICheckBox, "dynamicRSSICheckBox");
            this.dynamicRSSICheckBox.Name = "dynamicRSSICheckBox";
            this.dynamicRSSICheckBox.CheckStateChanged += new System.EventHandler(this.dynamicRSSICheckBox_CheckStateChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.popUpsCheckBox);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.agressiveScanningCheckBox);
            this.tabPage4.Controls.Add(this.scanSpeedLabel);
            this.tabPage4.Controls.Add(this.scanSpeedTrackBar);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            // 
            // popUpsCheckBox
            // 
            resources.ApplyResources(this.popUpsCheckBox, "popUpsCheckBox");
            this.popUpsCheckBox.Name = "popUpsCheckBox";
            this.popUpsCheckBox.CheckStateChanged += new System.EventHandler(this.popUpsCheckBox_CheckStateChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // agressiveScanningCheckBox
            // 
            resources.ApplyResources(this.agressiveScanningCheckBox, "agressiveScanningCheckBox");
            this.agressiveScanningCheckBox.Name = "agressiveScanningCheckBox";
            this.agressiveScanningCheckBox.CheckStateChanged += new System.EventHandler(this.agressiveScanningCheckBox_CheckStateChanged);
            // 
            // scanSpeedLabel
            // 
            resources.ApplyResources(this.scanSpeedLabel, "scanSpeedLabel");
            this.scanSpeedLabel.Name = "scanSpeedLabel";
            // 
            // scanSpeedTrackBar
            // 
            this.scanSpeedTrackBar.LargeChange = 1000;
            resources.ApplyResources(this.scanSpeedTrackBar, "scanSpeedTrackBar");
            this.scanSpeedTrackBar.Maximum = 5000;
            this.scanSpeedTrackBar.Minimum = 100;
            this.scanSpeedTrackBar.Name = "scanSpeedTrackBar";
            this.scanSpeedTrackBar.SmallChange = 100;
            this.scanSpeedTrackBar.TickFrequency = 500;
            this.scanSpeedTrackBar.Value = 500;
            this.scanSpeedTrackBar.ValueChanged += new System.EventHandler(this.scanSpeedTrackBar_ValueChanged);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.label11);
            this.tabPage6.Controls.Add(this.wepSoundFileTextBox);
            this.tabPage6.Controls.Add(this.wepSoundFileComboBox);
            this.tabPage6.Controls.Add(this.wepSoundBrowseButton);
            this.tabPage6.Controls.Add(this.wepPlayButton);
            this.tabPage6.Controls.Add(this.openSoundFileTextBox);
            this.tabPage6.Controls.Add(this.openSoundFileComboBox);
            this.tabPage6.Controls.Add(this.soundEnabledCheckBox);
            this.tabPage6.Controls.Add(this.openSoundBrowseButton);
            this.tabPage6.Controls.Add(this.openPlayButton);
            this.tabPage6.Controls.Add(this.soundFileApplyButton);
            this.tabPage6.Controls.Add(this.label4);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            // 
            // openSoundFileTextBox
            // 
            resources.ApplyResources(this.openSoundFileTextBox, "openSoundFileTextBox");
            this.openSoundFileTextBox.Name = "openSoundFileTextBox";
            this.openSoundFileTextBox.TextChanged += new System.EventHandler(this.soundFileTextBox_TextChanged);
            // 
            // openSoundFileComboBox
            // 
            this.openSoundFileComboBox.Items.Add(resources.GetString("openSoundFileComboBox.Items"));
            this.openSoundFileComboBox.Items.Add(resources.GetString("openSoundFileComboBox.Items1"));
            this.openSoundFileComboBox.Items.Add(resources.GetString("openSoundFileComboBox.Items2"));
            this.openSoundFileComboBox.Items.Add(resources.GetString("openSoundFileComboBox.Items3"));
            resources.ApplyResources(this.openSoundFileComboBox, "openSoundFileComboBox");
            this.openSoundFileComboBox.Name = "openSoundFileComboBox";
            this.openSoundFileComboBox.SelectedIndexChanged += new System.EventHandler(this.soundFileComboBox_SelectedIndexChanged);
            // 
            // soundEnabledCheckBox
            // 
            resources.ApplyResources(this.soundEnabledCheckBox, "soundEnabledCheckBox");
            this.soundEnabledCheckBox.Name = "soundEnabledCheckBox";
            this.soundEnabledCheckBox.CheckStateChanged += new System.EventHandler(this.soundEnabledCheckBox_CheckStateChanged);
            // 
            // openSoundBrowseButton
            // 
            resources.ApplyResources(this.openSoundBrowseButton, "openSoundBrowseButton");
            this.openSoundBrowseButton.Name = "openSoundBrowseButton";
            this.openSoundBrowseButton.Click += new System.EventHandler(this.soundBrowseButton_Click);
            // 
            // openPlayButton
            // 
            resources.ApplyResources(this.openPlayButton, "openPlayButton");
            this.openPlayButton.Name = "openPlayButton";
            this.openPlayButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // soundFileApplyButton
            // 
            resources.ApplyResources(this.soundFileApplyButton, "soundFileApplyButton");
            this.soundFileApplyButton.Name = "soundFileApplyButton";
            this.soundFileApplyButton.Click += new System.EventHandler(this.soundFileApplyButton_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label10);
            this.tabPage5.Controls.Add(this.linkLabel2);
            this.tabPage5.Controls.Add(this.linkLabel1);
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Click += new System.EventHandler(this.linkLabel2_Click);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            // 
            // wepSoundFileComboBox
            // 
            this.wepSoundFileComboBox.Items.Add(resources.GetString("wepSoundFileComboBox.Items"));
            this.wepSoundFileComboBox.Items.Add(resources.GetString("wepSoundFileComboBox.Items1"));
            this.wepSoundFileComboBox.Items.Add(resources.GetString("wepSoundFileComboBox.Items2"));
            this.wepSoundFileComboBox.Items.Add(resources.GetString("wepSoundFileComboBox.Items3"));
            resources.ApplyResources(this.wepSoundFileComboBox, "wepSoundFileComboBox");
            this.wepSoundFileComboBox.Name = "wepSoundFileComboBox";
            this.wepSoundFileComboBox.SelectedIndexChanged += new System.EventHandler(this.soundFileComboBox_SelectedIndexChanged);
            // 
            // wepSoundBrowseButton
            // 
            resources.ApplyResources(this.wepSoundBrowseButton, "wepSoundBrowseButton");
            this.wepSoundBrowseButton.Name = "wepSoundBrowseButton";
            this.wepSoundBrowseButton.Click += new System.EventHandler(this.soundBrowseButton_Click);
            // 
            // wepPlayButton
            // 
            resources.ApplyResources(this.wepPlayButton, "wepPlayButton");
            this.wepPlayButton.Name = "wepPlayButton";
            this.wepPlayButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // wepSoundFileTextBox
            // 
            resources.ApplyResources(this.wepSoundFileTextBox, "wepSoundFileTextBox");
            this.wepSoundFileTextBox.Name = "wepSoundFileTextBox";
            this.wepSoundFileTextBox.TextChanged += new System.EventHandler(this.soundFileTextBox_TextChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
