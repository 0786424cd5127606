/*
 * Drives the root options form against the shared static RegistryManager settings. Each test seeds
 * settings, opens the form through Open so activation loads them into the controls, changes
 * controls by name, and reads the settings back. Find looks controls up through nested tab pages.
 * The Serial collection stops xUnit from running these tests in parallel with others that use the
 * same static settings.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using WiFiFoFum;
using Xunit;

namespace Tests.WiFiFoFum
{
	/// <summary>
	/// The root OptionsForm (Pocket PC without FlowFX): it loads RegistryManager when activated
	/// and stores each change back, text boxes with an Apply button only when it is pressed.
	/// </summary>
	[Collection("Serial")]
	public class OptionsFormTests
	{
		static T Find<T>(Form form, string name) where T : Control
		{
			// The true argument searches every nested container. An unknown name gives an empty
			// array, so the [0] index throws IndexOutOfRangeException rather than returning null.
			return (T)form.Controls.Find(name, true)[0];
		}

		// Xvfb has no window manager to activate a window, so raise what activation raises.
		static OptionsForm Open()
		{
			OptionsForm form = new OptionsForm();
			form.Show();
			// OnActivated is protected on Form, so it is found by reflection with the NonPublic
			// and Instance flags and invoked with empty event args.
			typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
			return form;
		}

		[Fact]
		public void ChangedControlsAreStored()
		{
			// These settings are seeded before Open because the form reads them into its controls
			// on activation.
			RegistryManager.GPSPort = "COM2:";
			RegistryManager.GPSBaud = "9600";
			RegistryManager.ExtendedInfo = true;
			using (OptionsForm form = Open())
			{
				ComboBox port = Find<ComboBox>(form, "portComboBox");
				Assert.Equal("COM2:", port.SelectedItem);
				Assert.True(Find<CheckBox>(form, "extendedInfoCheckBox").Checked);
				port.SelectedItem = "COM9:";
				Find<ComboBox>(form, "baudComboBox").SelectedItem = "57600";
				// Setting 2000 must both store ScanSpeed and refresh scanSpeedLabel; only the end
				// of the label text is checked.
				Find<TrackBar>(form, "scanSpeedTrackBar").Value = 2000;
				Find<CheckBox>(form, "soundEnabledCheckBox").CheckState = CheckState.Unchecked;
				// Index 0 of the WEP sound list is the Alarm1 path. It is stored and also copied
				// into wepSoundFileTextBox.
				Find<ComboBox>(form, "wepSoundFileComboBox").SelectedIndex = 0;

				// No Apply button is pressed: combo boxes, the track bar and check boxes are
				// stored as soon as they change.
				Assert.Equal("COM9:", RegistryManager.GPSPort);
				Assert.Equal("57600", RegistryManager.GPSBaud);
				Assert.Equal(2000, RegistryManager.ScanSpeed);
				Assert.EndsWith("2000", Find<Label>(form, "scanSpeedLabel").Text);
				Assert.False(RegistryManager.SoundEnabled);
				Assert.Equal(@"\Windows\Alarm1.wav", RegistryManager.WEPSound);
				Assert.Equal(@"\Windows\Alarm1.wav", Find<TextBox>(form, "wepSoundFileTextBox").Text);
			}
		}

		[Fact]
		public void TypedTextIsStoredOnApplyAndBadNumbersRevert()
		{
			// LogFile starts empty, so the check before Apply shows that typing alone stored
			// nothing.
			RegistryManager.FontSize = 14;
			RegistryManager.LogFile = "";
			using (OptionsForm form = Open())
			{
				TextBox fontSize = Find<TextBox>(form, "fontSizeTextBox");
				Assert.Equal("14", fontSize.Text);
				// A non-numeric entry makes the box revert to the last good value, 14. A valid
				// number such as 20 is stored without Apply.
				fontSize.Text = "big";
				Assert.Equal("14", fontSize.Text);
				fontSize.Text = "20";
				Assert.Equal(20, RegistryManager.FontSize);

				Button logApply = Find<Button>(form, "logFileApplyButton");
				Find<TextBox>(form, "logFileTextBox").Text = "aps.log";
				Assert.True(logApply.Enabled);
				Assert.Equal("", RegistryManager.LogFile);
				// Clicking Apply stores the typed log file, and afterwards the button is disabled.
				logApply.PerformClick();
				Assert.Equal("aps.log", RegistryManager.LogFile);
				Assert.False(logApply.Enabled);

				Find<TabControl>(form, "tabControl1").SelectedTab = Find<TabPage>(form, "tabPage6");
				Find<TextBox>(form, "openSoundFileTextBox").Text = "new.wav";
				// Sound is not seeded here, so the test only checks that it differs from new.wav
				// before Apply.
				Assert.NotEqual("new.wav", RegistryManager.Sound);
				Find<Button>(form, "soundFileApplyButton").PerformClick();
				Assert.Equal("new.wav", RegistryManager.Sound);
			}
		}
	}
}
