/*
 * Presents the application's options screen and keeps every setting in step with RegistryManager.
 * Each time the form is activated, OnActivated copies the stored values into the controls. Because
 * those assignments raise the controls' change events, the handlers write the same values back at
 * once. Most handlers store a change the moment it happens. The log file path and typed sound
 * paths wait for an Apply button. Excluded SSIDs live in a single pipe-separated string that is
 * rebuilt on each add or remove and then re-read into the list box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Microsoft.Win32;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;

namespace WiFiFoFum.PPC
{
	/// <summary>
	/// FlowForm base supplies the FlowNavigator used by the Done menu item to leave the screen.
	/// </summary>
	public class OptionsForm : Aspecto.FlowFX.FlowForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage3;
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
		private System.Windows.Forms.Button addSSIDButton;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox ssidTextBox;
		private System.Windows.Forms.ListBox ssidExcludeListBox;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem removeSSIDMenuItem;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ComboBox gpsPortComboBox;
		private System.Windows.Forms.ComboBox baudComboBox;
		private System.Windows.Forms.Label gpsLabel;
		private System.Windows.Forms.Label baudLabel;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.CheckBox updatesCheckBox;
		private System.Windows.Forms.CheckBox flowfxCheckBox;
		private System.Windows.Forms.MenuItem doneMenuItem;
        private CheckBox paidCheckBox;
        /// <summary>
        /// Looks up localized warning and notice texts in the WiFiFoFum.Strings resources.
        /// </summary>
        protected System.Resources.ResourceManager LocRM;

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose releases the designer components; finalizer calls skip
			// straight to the base class.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.doneMenuItem = new System.Windows.Forms.MenuItem();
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
            this.gpsLabel = new System.Windows.Forms.Label();
            this.baudLabel = new System.Windows.Forms.Label();
            this.baudComboBox = new System.Windows.Forms.ComboBox();
            this.gpsPortComboBox = new System.Windows.Forms.ComboBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.apSizeTextBox = new System.Windows.Forms.TextBox();
            this.extendedInfoCheckBox = new System.Windows.Forms.CheckBox();
            this.dynamicRSSICheckBox = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.addSSIDButton = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.ssidTextBox = new System.Windows.Forms.TextBox();
            this.ssidExcludeListBox = new System.Windows.Forms.ListBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.removeSSIDMenuItem = new System.Windows.Forms.MenuItem();
            this.popUpsCheckBox = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.agressiveScanningCheckBox = new System.Windows.Forms.CheckBox();
            this.scanSpeedLabel = new System.Windows.Forms.Label();
            this.scanSpeedTrackBar = new System.Windows.Forms.TrackBar();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.wepSoundFileTextBox = new System.Windows.Forms.TextBox();
            this.wepSoundFileComboBox = new System.Windows.Forms.ComboBox();
            this.wepSoundBrowseButton = new System.Windows.Forms.Button();
            this.wepPlayButton = new System.Windows.Forms.Button();
            this.openSoundFileTextBox = new System.Windows.Forms.TextBox();
            this.openSoundFileComboBox = new System.Windows.Forms.ComboBox();
            this.soundEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.openSoundBrowseButton = new System.Windows.Forms.Button();
            this.openPlayButton = new System.Windows.Forms.Button();
            this.soundFileApplyButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.paidCheckBox = new System.Windows.Forms.CheckBox();
            this.flowfxCheckBox = new System.Windows.Forms.CheckBox();
            this.updatesCheckBox = new System.Windows.Forms.CheckBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.doneMenuItem);
            resources.ApplyResources(this.doneMenuItem, "doneMenuItem");
            this.doneMenuItem.Click += new System.EventHandler(this.doneMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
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
            this.tabPage2.Controls.Add(this.gpsLabel);
            this.tabPage2.Controls.Add(this.baudLabel);
            this.tabPage2.Controls.Add(this.baudComboBox);
            this.tabPage2.Controls.Add(this.gpsPortComboBox);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // gpsLabel
            // 
            resources.ApplyResources(this.gpsLabel, "gpsLabel");
            this.gpsLabel.Name = "gpsLabel";
            // 
            // baudLabel
            // 
            resources.ApplyResources(this.baudLabel, "baudLabel");
            this.baudLabel.Name = "baudLabel";
            // 
            // baudComboBox
            // 
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items1"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items2"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items3"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items4"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items5"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items6"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items7"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items8"));
            this.baudComboBox.Items.Add(resources.GetString("baudComboBox.Items9"));
            resources.ApplyResources(this.baudComboBox, "baudComboBox");
            this.baudComboBox.Name = "baudComboBox";
            this.baudComboBox.SelectedIndexChanged += new System.EventHandler(this.baudComboBox_SelectedIndexChanged);
            // 
            // gpsPortComboBox
            // 
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items1"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items2"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items3"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items4"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items5"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items6"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items7"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items8"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items9"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items10"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items11"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items12"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items13"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items14"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items15"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items16"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items17"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items18"));
            this.gpsPortComboBox.Items.Add(resources.GetString("gpsPortComboBox.Items19"));
            resources.ApplyResources(this.gpsPortComboBox, "gpsPortComboBox");
            this.gpsPortComboBox.Name = "gpsPortComboBox";
            this.gpsPortComboBox.SelectedIndexChanged += new System.EventHandler(this.gpsPortComboBox_SelectedIndexChanged);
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
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this.addSSIDButton);
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Controls.Add(this.ssidTextBox);
            this.tabPage4.Controls.Add(this.ssidExcludeListBox);
            this.tabPage4.Controls.Add(this.popUpsCheckBox);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.agressiveScanningCheckBox);
            this.tabPage4.Controls.Add(this.scanSpeedLabel);
            this.tabPage4.Controls.Add(this.scanSpeedTrackBar);
            this.tabPage4.Name = "tabPage4";
            // 
            // addSSIDButton
            // 
            resources.ApplyResources(this.addSSIDButton, "addSSIDButton");
            this.addSSIDButton.Name = "addSSIDButton";
            this.addSSIDButton.Click += new System.EventHandler(this.addSSIDButton_Click);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // ssidTextBox
            // 
            resources.ApplyResources(this.ssidTextBox, "ssidTextBox");
            this.ssidTextBox.Name = "ssidTextBox";
            this.ssidTextBox.TextChanged += new System.EventHandler(this.ssidTextBox_TextChanged);
            // 
            // ssidExcludeListBox
            // 
            this.ssidExcludeListBox.ContextMenu = this.contextMenu1;
            resources.ApplyResources(this.ssidExcludeListBox, "ssidExcludeListBox");
            this.ssidExcludeListBox.Name = "ssidExcludeListBox";
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.removeSSIDMenuItem);
            // 
            // removeSSIDMenuItem
            // 
            resources.ApplyResources(this.removeSSIDMenuItem, "removeSSIDMenuItem");
            this.removeSSIDMenuItem.Click += new System.EventHandler(this.removeSSIDMenuItem_Click);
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
            resources.ApplyResources(this.tabPage6, "tabPage6");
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
            this.tabPage6.Name = "tabPage6";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // wepSoundFileTextBox
            // 
            resources.ApplyResources(this.wepSoundFileTextBox, "wepSoundFileTextBox");
            this.wepSoundFileTextBox.Name = "wepSoundFileTextBox";
            this.wepSoundFileTextBox.TextChanged += new System.EventHandler(this.soundFileTextBox_TextChanged);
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
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.paidCheckBox);
            this.tabPage7.Controls.Add(this.flowfxCheckBox);
            this.tabPage7.Controls.Add(this.updatesCheckBox);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            // 
            // paidCheckBox
            // 
            this.paidCheckBox.AutoCheck = false;
            resources.ApplyResources(this.paidCheckBox, "paidCheckBox");
            this.paidCheckBox.Name = "paidCheckBox";
            this.paidCheckBox.Click += new System.EventHandler(this.paidCheckBox_Click);
            // 
            // flowfxCheckBox
            // 
            resources.ApplyResources(this.flowfxCheckBox, "flowfxCheckBox");
            this.flowfxCheckBox.Name = "flowfxCheckBox";
            this.flowfxCheckBox.CheckStateChanged += new System.EventHandler(this.flowfxCheckBox_CheckStateChanged);
            // 
            // updatesCheckBox
            // 
            resources.ApplyResources(this.updatesCheckBox, "updatesCheckBox");
            this.updatesCheckBox.Name = "updatesCheckBox";
            this.updatesCheckBox.CheckStateChanged += new System.EventHandler(this.updatesCheckBox_CheckStateChanged);
            // 
            // tabPage5
            // 
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Controls.Add(this.label10);
            this.tabPage5.Controls.Add(this.linkLabel2);
            this.tabPage5.Controls.Add(this.linkLabel1);
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.pictureBox1);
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
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Resource text for the scan speed label, kept so the current track bar value can be
		/// appended to it, e.g. prefix plus "500".
		/// </summary>
		private string scanTimeText = "";


		public OptionsForm()
		{
			#region Required

			InitializeComponent();

			#endregion

            // Loads from Form1's assembly, so the Strings resources must ship in that same
            // assembly.
            this.LocRM = new System.Resources.ResourceManager("WiFiFoFum.Strings", typeof(Form1).Assembly);

            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm));
			
			// Read once here because scanSpeedLabel.Text is overwritten later with the number
			// appended.
			scanTimeText = resources.GetString("scanSpeedLabel.Text");

			// shorten text boxes to make room for the buttons
			int moveSize = 14;
			// Each sound text box is laid over its combo box with the same bounds but is 14 pixels
			// narrower, leaving the combo's right end uncovered.
			openSoundFileTextBox.Bounds = openSoundFileComboBox.Bounds;
			openSoundFileTextBox.Width -= moveSize;

			wepSoundFileTextBox.Bounds = wepSoundFileComboBox.Bounds;
			wepSoundFileTextBox.Width -= moveSize;
		}

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

		/// <summary>
		/// Runs on every activation, so returning to the screen discards unapplied typing in the
		/// log and sound path boxes and reloads the stored values.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			// load options
			dynamicRSSICheckBox.Checked = RegistryManager.DynamicRSSI;

			// autosize
			apSizeTextBox.Text = "" + RegistryManager.APSize;

			// scanspeed
			scanSpeedTrackBar.Value = RegistryManager.ScanSpeed;
			// The track bar only accepts 100 to 5000, so a stored ScanSpeed outside that range
			// makes the assignment above throw before this line runs.
			scanSpeedLabel.Text = scanTimeText + scanSpeedTrackBar.Value;

			// agressive scanning
			agressiveScanningCheckBox.Checked = RegistryManager.AgressiveScanning;

			// sounds
			openSoundFileTextBox.Text = RegistryManager.Sound;
			// Setting these texts raises soundFileTextBox_TextChanged, so the sound Apply button
			// becomes enabled even when nothing was edited.
			wepSoundFileTextBox.Text = RegistryManager.WEPSound;

			// font size
			fontSizeTextBox.Text = "" + RegistryManager.FontSize;

			// sound enabled
			soundEnabledCheckBox.Checked = RegistryManager.SoundEnabled;

			// popups
			popUpsCheckBox.Checked = RegistryManager.PopUps;

			// soft buttons
			softButtonsCheckBox.Checked = RegistryManager.SoftButtons;

			// dont log own ad hoc networks
			adhocIgnoreCheckBox.Checked = RegistryManager.IgnoreOwnAdHocNetwork;

			// external log file
			logFileTextBox.Text = RegistryManager.LogFile;

			// load last save file on startup
			loadLastSavedCheckBox.Checked = RegistryManager.LoadLastSaved;

			// extended info
			extendedInfoCheckBox.Checked = RegistryManager.ExtendedInfo;

			// update exclude box
			updateSSIDExcludeBox();
			
			// gps port
			gpsPortComboBox.SelectedItem = RegistryManager.GPSPort.TrimEnd(':');

			// gps baud
			this.baudComboBox.SelectedItem = RegistryManager.GPSBaud;

			// check for updates
			updatesCheckBox.Checked = RegistryManager.CheckForUpdates;

			// flowfx
			flowfxCheckBox.Checked = RegistryManager.FlowFXEnabled;

			// paid
			paidCheckBox.Checked = RegistryManager.Paid;
		}

		// controller functions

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

		/// <summary>
		/// No handler in this class is attached to the up and down buttons or the columns list;
		/// these properties let outside code wire them up.
		/// </summary>
		public ListBox ColumnsListBox
		{
			get
			{
				return columnsListBox;
			}
		}

		private void dynamicRSSICheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			RegistryManager.DynamicRSSI = dynamicRSSICheckBox.Checked;
		}

		private void extendedInfoCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			RegistryManager.ExtendedInfo = extendedInfoCheckBox.Checked;
		}

		private void label5_TextChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// An empty box is ignored, so clearing it stores nothing. Text such as "12a", or a number
		/// too large for Int32, throws and is caught. The box is then reset to the stored size, and
		/// that reset raises this handler again, which re-stores the same value.
		/// </summary>
		private void apSizeTextBox_TextChanged(object sender, EventArgs e)
		{
			// only if the string is not empty
			if(apSizeTextBox.Text.Length > 0)
			{
				// check to see if its really a number first
				try
				{
					int size = Int32.Parse(apSizeTextBox.Text);

					RegistryManager.APSize = size;
				}
				catch
				{
					apSizeTextBox.Text = "" + RegistryManager.APSize;
				}
			}
		}

		private void scanSpeedTrackBar_ValueChanged(object sender, EventArgs e)
		{
			scanSpeedLabel.Text = scanTimeText + scanSpeedTrackBar.Value;
			RegistryManager.ScanSpeed = scanSpeedTrackBar.Value;
		}

		/// <summary>
		/// OnActivated sets this box to the stored value, so the two already match and the warning
		/// appears only on a real user change.
		/// </summary>
		private void agressiveScanningCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			if(RegistryManager.AgressiveScanning != agressiveScanningCheckBox.Checked)
			{
				RegistryManager.AgressiveScanning = agressiveScanningCheckBox.Checked;

				if(agressiveScanningCheckBox.Checked)
				{
					MessageBox.Show(LocRM.GetString("AggressiveWarning"),LocRM.GetString("Warning"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
				}
			}
		}

		/// <summary>
		/// Apply is enabled only while the typed path differs from the stored one. Typing a change
		/// and then undoing it disables the button again.
		/// </summary>
		private void logFileTextBox_TextChanged(object sender, EventArgs e)
		{
			if(logFileTextBox.Text == RegistryManager.LogFile)
				logFileApplyButton.Enabled = false;
			else
				logFileApplyButton.Enabled = true;
		}

		/// <summary>
		/// Shared by both play buttons. The sender picks which text box's path is played, including
		/// unapplied text.
		/// </summary>
		private void playButton_Click(object sender, EventArgs e)
		{
			if(sender == openPlayButton)
			{
				Helpers.PlaySound(openSoundFileTextBox.Text);
			}
			else if(sender == wepPlayButton)
			{
				Helpers.PlaySound(wepSoundFileTextBox.Text);
			}
		}

		/// <summary>
		/// Writes both sound paths together, whichever one was edited.
		/// </summary>
		private void soundFileApplyButton_Click(object sender, EventArgs e)
		{
			RegistryManager.Sound = openSoundFileTextBox.Text;
			RegistryManager.WEPSound = wepSoundFileTextBox.Text;
			soundFileApplyButton.Enabled = false;
		}

		/// <summary>
		/// Shared by both sound text boxes. It only enables Apply and never compares the text with
		/// the stored paths.
		/// </summary>
		private void soundFileTextBox_TextChanged(object sender, EventArgs e)
		{
			soundFileApplyButton.Enabled = true;
		}

		private void logFileApplyButton_Click(object sender, EventArgs e)
		{
			RegistryManager.LogFile = logFileTextBox.Text;
			logFileApplyButton.Enabled = false;
		}

		/// <summary>
		/// Same parse-or-revert scheme as apSizeTextBox_TextChanged: empty text is skipped, and
		/// unparsable or overflowing text is replaced by the stored font size.
		/// </summary>
		private void fontSizeTextBox_TextChanged(object sender, EventArgs e)
		{
			// only if the string is not empty
			if(fontSizeTextBox.Text.Length > 0)
			{
				// check to see if its really a number first
				try
				{
					int size = Int32.Parse(fontSizeTextBox.Text);

					RegistryManager.FontSize = size;
				}
				catch
				{
					fontSizeTextBox.Text = "" + RegistryManager.FontSize;
				}
			}
		}

		/// <summary>
		/// Unlike a typed path, a browsed file is stored right away. It is also inserted at the top
		/// of the matching combo box, so repeated browsing adds one entry each time, duplicates
		/// included.
		/// </summary>
		private void soundBrowseButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "WAV File (*.wav)|*.wav";
			ofd.InitialDirectory = "\\Windows";
			ofd.FilterIndex = 1;

			if(ofd.ShowDialog() == DialogResult.OK)
			{
				if(sender == this.openSoundBrowseButton)
				{
					RegistryManager.Sound = ofd.FileName;
					this.openSoundFileTextBox.Text = ofd.FileName;
					this.openSoundFileComboBox.Items.Insert(0, this.openSoundFileTextBox.Text);
				}
				else if(sender == this.wepSoundBrowseButton)
				{
					RegistryManager.WEPSound = ofd.FileName;
					this.wepSoundFileTextBox.Text = ofd.FileName;
					this.wepSoundFileComboBox.Items.Insert(0, this.wepSoundFileTextBox.Text);
				}
			}
		}

		private void soundEnabledCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			RegistryManager.SoundEnabled = soundEnabledCheckBox.Checked;
		}

		/// <summary>
		/// Picking an entry overwrites the text box and stores the path right away, without waiting
		/// for Apply.
		/// </summary>
		private void soundFileComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(sender == openSoundFileComboBox)
			{
				openSoundFileTextBox.Text = (string) openSoundFileComboBox.SelectedItem;
				RegistryManager.Sound = openSoundFileTextBox.Text;
			}
			else if(sender == wepSoundFileComboBox)
			{
				wepSoundFileTextBox.Text = (string) wepSoundFileComboBox.SelectedItem;
				RegistryManager.WEPSound = wepSoundFileTextBox.Text;
			}
		}

		private void popUpsCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			RegistryManager.PopUps = popUpsCheckBox.Checked;
		}

		private void linkLabel1_Click(object sender, EventArgs e)
		{
			Process.Start("http://www.vendor-site.example","");
		}

		/// <summary>
		/// The old value is read before being overwritten so the notice shows only on a real
		/// change. The load in OnActivated leaves it unchanged, so no notice appears then.
		/// </summary>
		private void softButtonsCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			bool wasSelected = RegistryManager.SoftButtons;

			RegistryManager.SoftButtons = softButtonsCheckBox.Checked;

			if(wasSelected != softButtonsCheckBox.Checked)
			{
				MessageBox.Show(LocRM.GetString("NextRun"));
			}
		}

		private void linkLabel2_Click(object sender, EventArgs e)
		{
			Process.Start("http://www.wardriving-forum.de","");
		}

		/// <summary>
		/// Wired to Click rather than CheckStateChanged, so only user clicks store the value. At
		/// that point Checked already holds the toggled state.
		/// </summary>
		private void adhocIgnoreCheckBox_Click(object sender, EventArgs e)
		{
			RegistryManager.IgnoreOwnAdHocNetwork = adhocIgnoreCheckBox.Checked;
		}

		private void loadLastSavedCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			RegistryManager.LoadLastSaved = loadLastSavedCheckBox.Checked;
		}

		/// <summary>
		/// Stops an empty SSID from being added; the button stays disabled until text is typed.
		/// </summary>
		private void ssidTextBox_TextChanged(object sender, EventArgs e)
		{
			addSSIDButton.Enabled = (ssidTextBox.Text != "");
		}

		/// <summary>
		/// An SSID containing "|" is later split into separate entries. Adding the same SSID twice
		/// stores it twice.
		/// </summary>
		private void addSSIDButton_Click(object sender, EventArgs e)
		{
			// get old exclude box
			string oldExclude = RegistryManager.SSIDExclude;

			// add the new SSID
			if(oldExclude == "")
				oldExclude += ssidTextBox.Text;
			else
				oldExclude = oldExclude + "|" + ssidTextBox.Text;

			// set it
			RegistryManager.SSIDExclude = oldExclude;

			// empty out the box
			ssidTextBox.Text = "";

			// update the ssid exclude box
			updateSSIDExcludeBox();
		}

		/// <summary>
		/// Rebuilds the list from the stored string. Empty pieces from the split are skipped, so an
		/// empty string or doubled separators like "a||b" show only the real names.
		/// </summary>
		private void updateSSIDExcludeBox()
		{
			// get the SSID exclude box
			string exclude = RegistryManager.SSIDExclude;

			string[] ssids = exclude.Split('|');

			ssidExcludeListBox.Items.Clear();

			foreach(string ssid in ssids)
			{
				if(ssid != "")
					ssidExcludeListBox.Items.Add(ssid);
			}
		}

		/// <summary>
		/// Filters out every piece equal to the selected SSID, so duplicates all go at once. For
		/// example, "a|b|a" with "a" selected builds "b|", which is trimmed to "b".
		/// </summary>
		private void removeSSIDMenuItem_Click(object sender, EventArgs e)
		{
			// make sure the user selected something
			if(ssidExcludeListBox.SelectedIndex < 0)
			{
				return;
			}

			// get the selected SSID first (remove it)
			string removeSSID = ssidExcludeListBox.SelectedItem.ToString();

			// get the old exclude list
			string oldExcludeSSIDs = RegistryManager.SSIDExclude;

			// break the exclude ssids into multiple strings
			string[] allDaSSIDs = oldExcludeSSIDs.Split('|');

			// new exclude box string
			string newExcludeSSIDs = "";

			// create a new exclude list
			foreach(string eachSSID in allDaSSIDs)
			{
				// add it if its not the one we're trying to remove
				if(eachSSID != removeSSID)
				{
					// Every kept piece gets a trailing separator, including empty ones. For "a||b"
					// with "b" removed this gives "a||", and the trim below leaves "a".
					newExcludeSSIDs += eachSSID + "|";
				}
			}

			// set it without a "|" at the end
			RegistryManager.SSIDExclude = newExcludeSSIDs.TrimEnd('|');

			// update the ssid exclude box
			updateSSIDExcludeBox();
		}

		private void updatesCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			RegistryManager.CheckForUpdates = updatesCheckBox.Checked;
		}

		private void flowfxCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			RegistryManager.FlowFXEnabled = flowfxCheckBox.Checked;
		}

		/// <summary>
		/// Returns to the previous screen. Nothing is saved here because each setting was stored
		/// when it changed.
		/// </summary>
		private void doneMenuItem_Click(object sender, EventArgs e)
		{
			this.FlowNavigator.Back();
		}

		/// <summary>
		/// Stores the list item exactly as shown, so a stored port that had a trailing colon loses
		/// it once a selection is made.
		/// </summary>
		private void gpsPortComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RegistryManager.GPSPort = (string)gpsPortComboBox.SelectedItem;
		}

		private void baudComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RegistryManager.GPSBaud = (string)baudComboBox.SelectedItem;
		}

        /// <summary>
        /// AutoCheck is off, so a click does not toggle the box on its own. The next line flips it
        /// by hand before the value is stored.
        /// </summary>
        private void paidCheckBox_Click(object sender, EventArgs e)
        {
            paidCheckBox.Checked = !paidCheckBox.Checked;

            RegistryManager.Paid = paidCheckBox.Checked;

            // The thank-you message shows only when the box turns on; turning it off stores false
            // silently.
            if (paidCheckBox.Checked)
            {
                MessageBox.Show("Thank you for registering. I appreciate your support and hope you continue to enjoy WiFiFoFum.", "Registration Complete");
            }
        }
	}
}
