/*
 * Exercises the FlowFX Pocket PC options form, which stores each setting in RegistryManager as its
 * control changes. xUnit builds a new instance for each test. The constructor seeds the settings,
 * shows the form and raises activation so the controls load them. Dispose disposes the form and
 * puts back SSIDExclude and SoundEnabled. Find and Click are internal static so the Smartphone
 * tests can reuse them.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using WiFiFoFum;
using Xunit;

namespace Tests.WiFiFoFum
{
	/// <summary>The Pocket PC options screen (FlowFX on) stores each setting as it changes.</summary>
	[Collection("Serial")]
	public class PpcOptionsTests : IDisposable
	{
		/// <summary>
		/// There is one form per test instance; it is created in the constructor and disposed in
		/// Dispose.
		/// </summary>
		global::WiFiFoFum.PPC.OptionsForm form;

		public PpcOptionsTests()
		{
			RegistryManager.ScanSpeed = 700;
			// The list starts with one excluded SSID, so additions can be checked as a pipe-joined
			// string: home plus my office gives home|my office.
			RegistryManager.SSIDExclude = "home";
			RegistryManager.Sound = @"\Windows\Alarm3.wav";
			RegistryManager.FontSize = 8;
			RegistryManager.SoundEnabled = true;
			form = new global::WiFiFoFum.PPC.OptionsForm();
			form.Show();
			// Xvfb has no window manager to activate it, and the form loads its settings when activated
			typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
		}

		public void Dispose()
		{
			form.Dispose();
			// Only these two settings are put back. The other seeded settings keep whatever values
			// the tests left.
			RegistryManager.SSIDExclude = "";
			RegistryManager.SoundEnabled = true;
		}

		internal static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		// a tap on the control
		internal static void Click(Control control)
		{
			// Click is raised through the protected OnClick. This also works for check boxes,
			// which have no PerformClick.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void StoresSettingsAndDoneGoesBack()
		{
			Assert.Equal(700, Find<TrackBar>(form, "scanSpeedTrackBar").Value);
			// The track bar showed 700 after activation, and moving it stores ScanSpeed at once.
			Find<TrackBar>(form, "scanSpeedTrackBar").Value = 1500;
			Assert.Equal(1500, RegistryManager.ScanSpeed);

			Find<TextBox>(form, "ssidTextBox").Text = "my office";
			Button add = Find<Button>(form, "addSSIDButton");
			// addSSIDButton is enabled once ssidTextBox holds text.
			Assert.True(add.Enabled);
			Click(add);
			// Each added SSID is appended after the existing ones with a | separator, and the list
			// box shows every entry.
			Assert.Equal("home|my office", RegistryManager.SSIDExclude);
			Assert.Equal(2, Find<ListBox>(form, "ssidExcludeListBox").Items.Count);

			ComboBox wep = Find<ComboBox>(form, "wepSoundFileComboBox");
			// Index 1 selects the Alarm2 path, which is stored as WEPSound and echoed into the
			// text box.
			wep.SelectedIndex = 1;
			Assert.Equal(@"\Windows\Alarm2.wav", RegistryManager.WEPSound);
			Assert.Equal(@"\Windows\Alarm2.wav", Find<TextBox>(form, "wepSoundFileTextBox").Text);

			Find<ComboBox>(form, "gpsPortComboBox").SelectedItem = "COM3";
			Assert.Equal("COM3", RegistryManager.GPSPort);

			Assert.True(Find<CheckBox>(form, "soundEnabledCheckBox").Checked);
			// Clicking the checked box turns SoundEnabled off.
			Click(Find<CheckBox>(form, "soundEnabledCheckBox"));
			Assert.False(RegistryManager.SoundEnabled);

			// The first menu item is Done. It closes the form, and because the form was shown with
			// Show, closing also disposes it.
			form.Menu.MenuItems[0].PerformClick();
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void RemovingAnExcludedSsidKeepsTheOthers()
		{
			foreach(string ssid in new string[] { "my office", "cafe" })
			{
				Find<TextBox>(form, "ssidTextBox").Text = ssid;
				Click(Find<Button>(form, "addSSIDButton"));
			}
			ListBox list = Find<ListBox>(form, "ssidExcludeListBox");
			list.SelectedItem = "my office";
			// The first context menu item removes the selected SSID. The stored string is rebuilt
			// from what remains, so home|my office|cafe becomes home|cafe and two entries stay
			// listed.
			list.ContextMenu.MenuItems[0].PerformClick();
			Assert.Equal("home|cafe", RegistryManager.SSIDExclude);
			Assert.Equal(2, list.Items.Count);
		}

		[Fact]
		public void AFontSizeThatIsNoNumberFallsBack()
		{
			TextBox font = Find<TextBox>(form, "fontSizeTextBox");
			font.Text = "12";
			Assert.Equal(12, RegistryManager.FontSize);
			// 1x does not parse, so FontSize keeps 12 and the box text is put back to 12.
			font.Text = "1x";
			Assert.Equal(12, RegistryManager.FontSize);
			Assert.Equal("12", font.Text);
		}
	}
}
