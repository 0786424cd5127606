/*
 * Shows one checkbox that edits the stored start-up update setting directly. The constructor loads
 * the box from RegistryManager.CheckForUpdates, every change writes it straight back, and Done
 * only closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace WiFiFoFum.SP
{
	public class UpdateForm : System.Windows.Forms.Form
	{

		#region SP Stuff
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.CheckBox updatesCheckBox;
		private System.Windows.Forms.MenuItem doneMenuItem;

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();

			// 
			updatesCheckBox = new System.Windows.Forms.CheckBox();
			doneMenuItem = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.doneMenuItem);
			// 

			// 
			// updatesCheckBox
			// 
			updatesCheckBox.Location = new System.Drawing.Point(3, 13);
			updatesCheckBox.Name = "updatesCheckBox";
			updatesCheckBox.Size = new System.Drawing.Size(210, 20);
			updatesCheckBox.TabIndex = 1;
			updatesCheckBox.Text = "Check for updates at start";
			this.updatesCheckBox.CheckStateChanged += new System.EventHandler(this.updatesCheckBox_CheckStateChanged);
			// 
			// doneMenuItem
			// 
			doneMenuItem.Text = "Done";
			doneMenuItem.Click += new System.EventHandler(this.doneMenuItem_Click);
			// 
			// UpdateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			base.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.updatesCheckBox);
			this.Menu = this.mainMenu1;
			this.Name = "UpdateForm";
			this.Text = "WiFiFoFum";
			this.ResumeLayout(false);

		}


		public UpdateForm()
		{

			InitializeComponent();
			// Runs after InitializeComponent has attached the handler, so loading a stored true
			// writes that same value back once.
			updatesCheckBox.Checked = RegistryManager.CheckForUpdates;
		}


		#endregion SP Stuff
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void updatesCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			RegistryManager.CheckForUpdates = updatesCheckBox.Checked;
		}

		private void doneMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

	}
}
