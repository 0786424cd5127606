/*
 * Settings form with two check boxes that load their state from RegistryManager when the form is
 * built and write it back on each click. The Done menu item closes the form.
 */
namespace WiFiFoFum.SP {

	using System;
	using System.Net.NetworkInformation;
	using System.Windows.Forms;

	public class OtherForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.CheckBox paidCheckBox;
		private System.Windows.Forms.CheckBox flowfxCheckBox;

		public OtherForm()
		{
			InitializeComponent();
			// Runs after InitializeComponent because the check boxes are created there.
			this.flowfxCheckBox.Checked = WiFiFoFum.RegistryManager.FlowFXEnabled;
			this.paidCheckBox.Checked = WiFiFoFum.RegistryManager.Paid;
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void paidCheckBox_Click(object sender, EventArgs e)
		{
			// AutoCheck is off, so a click does not toggle the box. The handler flips it here,
			// then stores the new state, and shows the message only when the box ends up checked.
			this.paidCheckBox.Checked = !this.paidCheckBox.Checked;
			RegistryManager.Paid = this.paidCheckBox.Checked;
			if( this.paidCheckBox.Checked)
			{
				MessageBox.Show("Thank you for registering. I appreciate your support and hope you continue to enjoy WiFiFoFum.", "Registration Complete");
			}
		}

		private void flowfxCheckBox_Click(object sender, EventArgs e)
		{
			this.flowfxCheckBox.Checked = !this.flowfxCheckBox.Checked;
			RegistryManager.FlowFXEnabled = this.flowfxCheckBox.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.paidCheckBox = new System.Windows.Forms.CheckBox();
			this.flowfxCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Done";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// paidCheckBox
			// 
			this.paidCheckBox.AutoCheck = false;
			this.paidCheckBox.Location = new System.Drawing.Point(3, 29);
			this.paidCheckBox.Name = "paidCheckBox";
			this.paidCheckBox.Size = new System.Drawing.Size(226, 20);
			this.paidCheckBox.TabIndex = 4;
			this.paidCheckBox.Text = "I Paid";
			this.paidCheckBox.Click += new System.EventHandler(this.paidCheckBox_Click);
			// 
			// flowfxCheckBox
			// 
			this.flowfxCheckBox.AutoCheck = false;
			this.flowfxCheckBox.Location = new System.Drawing.Point(3, 3);
			this.flowfxCheckBox.Name = "flowfxCheckBox";
			this.flowfxCheckBox.Size = new System.Drawing.Size(226, 20);
			this.flowfxCheckBox.TabIndex = 3;
			this.flowfxCheckBox.Text = "FlowFX enabled";
			this.flowfxCheckBox.Click += new System.EventHandler(this.flowfxCheckBox_Click);
			// 
			// OtherForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.paidCheckBox);
			this.Controls.Add(this.flowfxCheckBox);
			this.Menu = this.mainMenu1;
			this.Name = "OtherForm";
			this.Text = "WiFiFoFum";
			this.ResumeLayout(false);
		}
	}
}
