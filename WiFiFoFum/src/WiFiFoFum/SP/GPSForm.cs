/*
 * A settings dialog that loads the stored GPS port and baud rate into two fixed-choice combo
 * boxes. Done writes both selections back to RegistryManager and closes; Cancel closes without
 * saving.
 */
namespace WiFiFoFum.SP {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class GPSForm : System.Windows.Forms.Form {
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem doneMenuItem;
		private System.Windows.Forms.Label gpsLabel;
		private System.Windows.Forms.Label baudLabel;
		private System.Windows.Forms.ComboBox baudComboBox;
		private System.Windows.Forms.ComboBox gpsPortComboBox;
		private System.Windows.Forms.MenuItem cancelMenuItem;

		public GPSForm() {
			InitializeComponent();
			
			// Items are matched by equality, so stored values must equal list entries such as
			// "COM1" or "9600" to appear selected.
			this.gpsPortComboBox.SelectedItem = RegistryManager.GPSPort;
			this.baudComboBox.SelectedItem = RegistryManager.GPSBaud;
		}

		private void doneMenuItem_Click(object sender, System.EventArgs e) {
			// The string casts hold because every item added in InitializeComponent is a string.
			RegistryManager.GPSPort = (string)this.gpsPortComboBox.SelectedItem;
			RegistryManager.GPSBaud = (string)this.baudComboBox.SelectedItem;
			
			Close();
		}

		private void cancelMenuItem_Click(object sender, System.EventArgs e) {
			Close();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent() {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.doneMenuItem = new System.Windows.Forms.MenuItem();
			this.cancelMenuItem = new System.Windows.Forms.MenuItem();
			this.gpsLabel = new System.Windows.Forms.Label();
			this.baudLabel = new System.Windows.Forms.Label();
			this.baudComboBox = new System.Windows.Forms.ComboBox();
			this.gpsPortComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.doneMenuItem);
			this.mainMenu1.MenuItems.Add(this.cancelMenuItem);
			// 
			// doneMenuItem
			// 
			this.doneMenuItem.Text = "Done";
			this.doneMenuItem.Click += new System.EventHandler(this.doneMenuItem_Click);
			// 
			// cancelMenuItem
			//
			this.cancelMenuItem.Text = "Cancel";
			this.cancelMenuItem.Click += new System.EventHandler(this.cancelMenuItem_Click);
			// 
			// gpsLabel
			// 
			this.gpsLabel.Location = new System.Drawing.Point(24, 11);
			this.gpsLabel.Name = "gpsLabel";
			this.gpsLabel.Size = new System.Drawing.Size(53, 20);
			this.gpsLabel.Text = "GPS:";
			this.gpsLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// baudLabel
			// 
			this.baudLabel.Location = new System.Drawing.Point(3, 40);
			this.baudLabel.Name = "baudLabel";
			this.baudLabel.Size = new System.Drawing.Size(74, 20);
			this.baudLabel.Text = "Baud Rate:";
			this.baudLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// baudComboBox
			// 
			this.baudComboBox.Items.Add("1200");
			this.baudComboBox.Items.Add("2400");
			this.baudComboBox.Items.Add("4800");
			this.baudComboBox.Items.Add("9600");
			this.baudComboBox.Items.Add("14400");
			this.baudComboBox.Items.Add("19200");
			this.baudComboBox.Items.Add("38400");
			this.baudComboBox.Items.Add("56000");
			this.baudComboBox.Items.Add("57600");
			this.baudComboBox.Items.Add("115200");
			this.baudComboBox.Location = new System.Drawing.Point(83, 37);
			this.baudComboBox.Name = "baudComboBox";
			this.baudComboBox.Size = new System.Drawing.Size(130, 22);
			this.baudComboBox.TabIndex = 5;

			this.gpsPortComboBox.Items.Add("Off");
			this.gpsPortComboBox.Items.Add("COM0");
			this.gpsPortComboBox.Items.Add("COM1");
			this.gpsPortComboBox.Items.Add("COM2");
			this.gpsPortComboBox.Items.Add("COM3");
			this.gpsPortComboBox.Items.Add("COM4");
			this.gpsPortComboBox.Items.Add("COM5");
			this.gpsPortComboBox.Items.Add("COM6");
			this.gpsPortComboBox.Items.Add("COM7");
			this.gpsPortComboBox.Items.Add("COM8");
			this.gpsPortComboBox.Items.Add("COM9");
			this.gpsPortComboBox.Items.Add("GPD1");
			this.gpsPortComboBox.Items.Add("GPD2");
			this.gpsPortComboBox.Items.Add("GPD3");
			this.gpsPortComboBox.Items.Add("GPD4");
			this.gpsPortComboBox.Items.Add("GPD5");
			this.gpsPortComboBox.Items.Add("GPD6");
			this.gpsPortComboBox.Items.Add("GPD7");
			this.gpsPortComboBox.Items.Add("GPD8");
			this.gpsPortComboBox.Items.Add("GPD9");
			this.gpsPortComboBox.Location = new System.Drawing.Point(83, 9);
			this.gpsPortComboBox.Name = "gpsPortComboBox";
			this.gpsPortComboBox.Size = new System.Drawing.Size(130, 22);
			this.gpsPortComboBox.TabIndex = 2;
			// 
			// GPSForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.gpsLabel);
			this.Controls.Add(this.baudLabel);
			this.Controls.Add(this.baudComboBox);
			this.Controls.Add(this.gpsPortComboBox);
			this.Menu = this.mainMenu1;
			this.Name = "GPSForm";
			this.Text = "WiFiFoFum";
			this.ResumeLayout(false);
		}
	}
}
