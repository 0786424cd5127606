/*
 * Shows a settings form whose controls start with the values read from RegistryManager. Done
 * writes the edited values back to RegistryManager and closes the form; Cancel closes it without
 * writing anything. The constructor needs InitializeComponent to run first, because that is where
 * the controls are created.
 */
namespace WiFiFoFum.SP {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ListOptionsForm : System.Windows.Forms.Form {
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem doneMenuItem;
		private System.Windows.Forms.MenuItem cancelMenuItem;
		private System.Windows.Forms.Label fontSizeLabel;
		private System.Windows.Forms.TextBox fontSizeTextBox;
		private System.Windows.Forms.CheckBox loadLastSavedCheckBox;
		private System.Windows.Forms.CheckBox adhocIgnoreCheckBox;
		private System.Windows.Forms.Label logFileLabel;
		private System.Windows.Forms.TextBox logFileTextBox;

		public ListOptionsForm() {
			// This must come first: the controls are null until InitializeComponent creates them,
			// and the lines below fill them.
			InitializeComponent();

			this.fontSizeTextBox.Text = "" + RegistryManager.FontSize;
			this.loadLastSavedCheckBox.Checked = RegistryManager.LoadLastSaved;
			this.adhocIgnoreCheckBox.Checked = RegistryManager.IgnoreOwnAdHocNetwork;
			this.logFileTextBox.Text = RegistryManager.LogFile;
		}

		private void doneMenuItem_Click(object sender, System.EventArgs e) {
			// a font size that is no number keeps the stored one
			try {
				// Text that overflows an Int32, such as "99999999999", is also ignored here; the
				// three settings below are still written.
				RegistryManager.FontSize = Int32.Parse(this.fontSizeTextBox.Text);
			} catch(FormatException) {
			} catch(OverflowException) {
			}
			RegistryManager.LoadLastSaved = this.loadLastSavedCheckBox.Checked;
			RegistryManager.IgnoreOwnAdHocNetwork = this.adhocIgnoreCheckBox.Checked;
			RegistryManager.LogFile = this.logFileTextBox.Text;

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
		
		/// <summary>
		/// Places the controls at fixed pixel positions in a 240-wide client area, scaled by DPI
		/// against a 96-DPI baseline.
		/// </summary>
		private void InitializeComponent() {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.doneMenuItem = new System.Windows.Forms.MenuItem();
			this.cancelMenuItem = new System.Windows.Forms.MenuItem();
			this.fontSizeLabel = new System.Windows.Forms.Label();
			this.fontSizeTextBox = new System.Windows.Forms.TextBox();
			this.loadLastSavedCheckBox = new System.Windows.Forms.CheckBox();
			this.adhocIgnoreCheckBox = new System.Windows.Forms.CheckBox();
			this.logFileLabel = new System.Windows.Forms.Label();
			this.logFileTextBox = new System.Windows.Forms.TextBox();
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
			// fontSizeLabel
			// 
			this.fontSizeLabel.Location = new System.Drawing.Point(3, 11);
			this.fontSizeLabel.Name = "fontSizeLabel";
			this.fontSizeLabel.Size = new System.Drawing.Size(74, 20);
			this.fontSizeLabel.Text = "Font Size:";
			this.fontSizeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// fontSizeTextBox
			// 
			this.fontSizeTextBox.Location = new System.Drawing.Point(83, 9);
			this.fontSizeTextBox.Name = "fontSizeTextBox";
			this.fontSizeTextBox.Size = new System.Drawing.Size(40, 21);
			this.fontSizeTextBox.TabIndex = 1;
			// 
			// loadLastSavedCheckBox
			// 
			this.loadLastSavedCheckBox.Location = new System.Drawing.Point(3, 39);
			this.loadLastSavedCheckBox.Name = "loadLastSavedCheckBox";
			this.loadLastSavedCheckBox.Size = new System.Drawing.Size(226, 20);
			this.loadLastSavedCheckBox.TabIndex = 2;
			this.loadLastSavedCheckBox.Text = "Load last saved list at start";
			// 
			// adhocIgnoreCheckBox
			// 
			this.adhocIgnoreCheckBox.Location = new System.Drawing.Point(3, 65);
			this.adhocIgnoreCheckBox.Name = "adhocIgnoreCheckBox";
			this.adhocIgnoreCheckBox.Size = new System.Drawing.Size(226, 20);
			this.adhocIgnoreCheckBox.TabIndex = 3;
			this.adhocIgnoreCheckBox.Text = "Ignore own ad hoc network";
			// 
			// logFileLabel
			// 
			this.logFileLabel.Location = new System.Drawing.Point(3, 93);
			this.logFileLabel.Name = "logFileLabel";
			this.logFileLabel.Size = new System.Drawing.Size(226, 20);
			this.logFileLabel.Text = "Log file:";
			// 
			// logFileTextBox
			// 
			this.logFileTextBox.Location = new System.Drawing.Point(3, 113);
			this.logFileTextBox.Name = "logFileTextBox";
			this.logFileTextBox.Size = new System.Drawing.Size(226, 21);
			this.logFileTextBox.TabIndex = 4;
			// 
			// ListOptionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.fontSizeLabel);
			this.Controls.Add(this.fontSizeTextBox);
			this.Controls.Add(this.loadLastSavedCheckBox);
			this.Controls.Add(this.adhocIgnoreCheckBox);
			this.Controls.Add(this.logFileLabel);
			this.Controls.Add(this.logFileTextBox);
			this.Menu = this.mainMenu1;
			this.Name = "ListOptionsForm";
			this.Text = "WiFiFoFum";
			this.ResumeLayout(false);
		}
	}
}
