/*
 * Stand-in for the Aspecto FlowFX library (animated screen transitions on Windows Mobile), which no
 * registry serves. FlowForm is a plain Form; its FlowNavigator.Back() leaves the screen by closing it.
 * Only the members the program calls are here.
 */
using System.Windows.Forms;

namespace Aspecto.FlowFX
{
	public class FlowForm : Form
	{
		FlowNavigator navigator;

		public FlowNavigator FlowNavigator
		{
			get
			{
				if(navigator == null)
					navigator = new FlowNavigator(this);
				return navigator;
			}
		}
	}

	public class FlowNavigator
	{
		Form form;

		public FlowNavigator(Form form)
		{
			this.form = form;
		}

		// goes back to the screen that opened this one
		public void Back()
		{
			form.Close();
		}
	}
}
