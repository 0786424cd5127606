/*
 * Checks the Smartphone settings forms, which store to RegistryManager only when Done is pressed.
 * Each form reads the current settings when it is constructed, with no Show needed. Each test
 * seeds settings, changes controls and presses Cancel on one instance. It then repeats the changes
 * on a fresh instance, presses Done and compares the stored values. Done and Cancel are the first
 * and second menu items, and some changed settings are set back at the end of each test.
 */
using System;
using System.Windows.Forms;
using WiFiFoFum;
using WiFiFoFum.SP;
using Xunit;

namespace Tests.WiFiFoFum
{
	/// <summary>The Smartphone settings screens that OptionsFormSP opens.</summary>
	[Collection("Serial")]
	public class SpOptionsTests
	{
		static T Find<T>(Control parent, string name) where T : Control
		{
			// Delegates to the shared lookup, so an unknown name throws the same
			// IndexOutOfRangeException.
			return PpcOptionsTests.Find<T>(parent, name);
		}

		static void Done(Form form) { form.Menu.MenuItems[0].PerformClick(); }
		static void Cancel(Form form) { form.Menu.MenuItems[1].PerformClick(); }

		[Fact]
		public void ListOptionsDoneStoresCancelDoesNot()
		{
			RegistryManager.FontSize = 8;
			RegistryManager.LoadLastSaved = false;
			RegistryManager.IgnoreOwnAdHocNetwork = false;
			RegistryManager.LogFile = "";

			ListOptionsForm form = new ListOptionsForm();
			Assert.Equal("8", Find<TextBox>(form, "fontSizeTextBox").Text);
			Find<TextBox>(form, "fontSizeTextBox").Text = "12";
			Find<CheckBox>(form, "loadLastSavedCheckBox").Checked = true;
			// Cancel leaves the typed 12 and the ticked box unstored, so FontSize stays 8.
			Cancel(form);
			Assert.Equal(8, RegistryManager.FontSize);
			Assert.False(RegistryManager.LoadLastSaved);

			// A fresh form reloads the unchanged settings before Done is tested.
			form = new ListOptionsForm();
			Find<TextBox>(form, "fontSizeTextBox").Text = "12";
			Find<CheckBox>(form, "loadLastSavedCheckBox").Checked = true;
			Find<CheckBox>(form, "adhocIgnoreCheckBox").Checked = true;
			Find<TextBox>(form, "logFileTextBox").Text = "aps.log";
			Done(form);
			Assert.Equal(12, RegistryManager.FontSize);
			Assert.True(RegistryManager.LoadLastSaved);
			Assert.True(RegistryManager.IgnoreOwnAdHocNetwork);
			Assert.Equal("aps.log", RegistryManager.LogFile);
			// LogFile and IgnoreOwnAdHocNetwork are reset here, while FontSize and LoadLastSaved
			// keep the new values.
			RegistryManager.LogFile = "";
			RegistryManager.IgnoreOwnAdHocNetwork = false;
		}

		[Fact]
		public void GpsDoneStoresCancelDoesNot()
		{
			RegistryManager.GPSPort = "Off";
			RegistryManager.GPSBaud = "4800";

			GPSForm form = new GPSForm();
			// Choosing COM3 and then cancelling leaves GPSPort at Off.
			Find<ComboBox>(form, "gpsPortComboBox").SelectedItem = "COM3";
			Cancel(form);
			Assert.Equal("Off", RegistryManager.GPSPort);

			form = new GPSForm();
			Find<ComboBox>(form, "gpsPortComboBox").SelectedItem = "COM3";
			Find<ComboBox>(form, "baudComboBox").SelectedItem = "9600";
			Done(form);
			Assert.Equal("COM3", RegistryManager.GPSPort);
			Assert.Equal("9600", RegistryManager.GPSBaud);
			RegistryManager.GPSPort = "Off";
		}

		[Fact]
		public void UpdateAndOtherStoreTheirBoxes()
		{
			RegistryManager.CheckForUpdates = true;
			RegistryManager.FlowFXEnabled = true;

			UpdateForm update = new UpdateForm();
			// The click moves updatesCheckBox from its loaded checked state to unchecked, and Done
			// then stores false.
			PpcOptionsTests.Click(Find<CheckBox>(update, "updatesCheckBox"));
			Done(update);
			Assert.False(RegistryManager.CheckForUpdates);

			// the FlowFX box does not check itself: its Click handler toggles and stores it
			OtherForm other = new OtherForm();
			CheckBox flowfx = Find<CheckBox>(other, "flowfxCheckBox");
			PpcOptionsTests.Click(flowfx);
			Assert.False(flowfx.Checked);
			Assert.False(RegistryManager.FlowFXEnabled);
			// Both settings go back to true, the values seeded at the start of the test.
			RegistryManager.CheckForUpdates = true;
			RegistryManager.FlowFXEnabled = true;
		}
	}
}
