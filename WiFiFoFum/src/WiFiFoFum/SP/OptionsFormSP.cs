/*
 * Shows a numbered menu of settings screens on a smartphone form and opens the chosen screen as a
 * modal dialog. A row can be chosen by activating it in the list or by pressing its digit key. A
 * digit key selects the matching row and then calls the same activation handler. Done steps back
 * through FlowNavigator.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WiFiFoFum;
using Aspecto.FlowFX;

namespace WiFiFoFum.SP
{
	public class OptionsFormSP : FlowForm
	{
		private MainMenu mainMenu1;
		private ListView listView1;
		private MenuItem menuItem1;
		private System.ComponentModel.IContainer components;
		public OptionsFormSP() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			FlowNavigator.Back();
		}

		private void listView1_ItemActivate(object sender, System.EventArgs e)
		{
			if (listView1.SelectedIndices.Count <= 0) {
				return;
			}
			int idx = listView1.SelectedIndices[0];
			string itemText = listView1.Items[idx].Text;
			// Dispatch uses the exact item text, so renaming a row in InitializeComponent without
			// changing its case here sends it to the default message, as already happens for Radar
			// and Scanner.
			switch (itemText)
			{
				case "1  List":
					using (ListOptionsForm form = new ListOptionsForm())
						form.ShowDialog();
					break;
				case "2  GPS":
					using (GPSForm form = new GPSForm())
						form.ShowDialog();
					break;
				case "5  Update":
					using (UpdateForm form = new UpdateForm())
						form.ShowDialog();
					break;
				case "6  Other":
					using (OtherForm form = new OtherForm())
						form.ShowDialog();
					break;
				case "7  About":
					MessageBox.Show("WiFiFoFum version " + Form1.version + "\r\n" + "Northwind Labs", "WiFiFoFum");
					break;
				default:
					MessageBox.Show( "Comming soon....", "WiFiFoFum");
					break;
			}


		}


		private void listView1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int idx = 0;
			try{
				// A key that is not a digit makes int.Parse throw and is ignored; a digit is
				// 1-based, so pressing '3' becomes index 2 after the decrement and selects "3
				// Radar".
				idx = int.Parse("" + e.KeyChar);
			}catch{
				return;
			}
			idx--;
			if( idx < 0 || idx >= listView1.Items.Count )
				return;
			// Only one row stays selected, because the activation handler reads the first selected
			// index.
			foreach(ListViewItem item in listView1.Items)
				item.Selected = false;
			listView1.Items[idx].Selected = true;
			
			// Null sender and arguments are enough, because the handler reads only the current
			// selection.
			listView1_ItemActivate(null,null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.listView1 = new System.Windows.Forms.ListView();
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
			// listView1
			//
			this.listView1.Dock = DockStyle.Fill;
			this.listView1.Items.Add(new ListViewItem("1  List"));
			this.listView1.Items.Add(new ListViewItem("2  GPS"));
			this.listView1.Items.Add(new ListViewItem("3  Radar"));
			this.listView1.Items.Add(new ListViewItem("4  Scanner"));
			this.listView1.Items.Add(new ListViewItem("5  Update"));
			this.listView1.Items.Add(new ListViewItem("6  Other"));
			this.listView1.Items.Add(new ListViewItem("7  About"));
			this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
			this.listView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listView1_KeyPress);
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(176, 180);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.List;
			// 
			// OptionsFormSP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(176, 180);
			this.Controls.Add(this.listView1);
			this.Menu = this.mainMenu1;
			this.Name = "OptionsFormSP";
			this.Text = "WiFiFoFum";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
