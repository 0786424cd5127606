/*
 * Keeps the program's settings as values under Software\WiFiFoFum in the local-machine registry.
 * Each setting is a static property that opens the key, reads or writes one value, and closes it
 * again. Nothing is cached, so every read sees the latest write. Flags are stored as integers, 1
 * for true and 0 for false, while numbers and text are stored as given. Each getter supplies a
 * default for a value that has never been written. PopUps alone edits the current user's
 * notification entries instead.
 */
using System;
using Microsoft.Win32;

namespace WiFiFoFum
{
	/// <summary>
	/// Summary description for RegistryManager.
	/// </summary>
	class RegistryManager
	{
		/// <summary>
		/// Every member is static, so an instance holds no state.
		/// </summary>
		public RegistryManager()
		{
		}

		/// <summary>
		/// Names the subkey of Software that holds every value except the PopUps entries.
		/// </summary>
		private static string APP_NAME = "WiFiFoFum";

		public static string DefaultView
		{
			get
			{
				// CreateSubKey opens the key or creates it on first use, so a read never fails for
				// a missing key; the default passed to GetValue covers a missing value.
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				string defaultView = (string)reg.GetValue("DefaultView", "List");
				// Each access closes its own handle, and the setter opens a fresh one, so getters
				// and setters share no open key.
				reg.Close();

				// return the retrieved value
				return defaultView;
			}
			// Calls value.ToString(), so assigning null throws before anything is written.
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("DefaultView", value.ToString());
				reg.Close();
			}
		}

		/// <summary>
		/// Reads as empty text until a device name has been stored.
		/// </summary>
		public static string DefaultDevice
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				string defaultDevice = (string)reg.GetValue("DefaultDevice", "");
				reg.Close();

				// return the retrieved value
				return defaultDevice;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("DefaultDevice", value.ToString());
				reg.Close();
			}
		}

		/// <summary>
		/// Same empty default; the stored text is returned as it is, without parsing.
		/// </summary>
		public static string Sort
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				string sort = (string)reg.GetValue("Sort", "");
				reg.Close();

				// return the retrieved value
				return sort;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("Sort", value.ToString());
				reg.Close();
			}
		}

	    
		/// <summary>
		/// Only exactly 1 reads as true, so a stored 2 reads as false; a missing value reads as
		/// true.
		/// </summary>
		public static bool DefaultEnabled
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// The cast needs an integer value; text stored under this name would throw on
				// read.
				int defaultEnabledint = (int)reg.GetValue("DefaultEnabled", 1);
				reg.Close();

				// return the retrieved value
				return (defaultEnabledint == 1);
			}
			// Writes 1 or 0 as an integer, the form the getter compares against; every flag setter
			// below follows this pattern.
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("DefaultEnabled", value ? 1 : 0);
				reg.Close();
			}
		}


		/// <summary>
		/// Defaults to on, like DefaultEnabled.
		/// </summary>
		public static bool FlowFXEnabled
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int flowFXEnabledint = (int)reg.GetValue("FlowFXEnabled", 1);
				reg.Close();

				// return the retrieved value
				return (flowFXEnabledint == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("FlowFXEnabled", value ? 1 : 0);
				reg.Close();
			}
		}

		/// <summary>
		/// Defaults to 0, so it reads false until true is written.
		/// </summary>
		public static bool Paid
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int paid = (int)reg.GetValue("Paid", 0);
				reg.Close();

				// return the retrieved value
				return (paid == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("Paid", value ? 1 : 0);
				reg.Close();
			}
		}

		/// <summary>
		/// Backs the checkbox on the update form; a missing value means checking is on.
		/// </summary>
		public static bool CheckForUpdates
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int checkForUpdates = (int)reg.GetValue("CheckForUpdates", 1);
				reg.Close();

				// return the retrieved value
				return (checkForUpdates == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("CheckForUpdates", value ? 1 : 0);
				reg.Close();
			}
		}

		/// <summary>
		/// Reads false unless 1 has been stored.
		/// </summary>
		public static bool PreventDeviceSuspend
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int PreventDeviceSuspend = (int)reg.GetValue("PreventDeviceSuspend", 0);
				reg.Close();

				// return the retrieved value
				return (PreventDeviceSuspend == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("PreventDeviceSuspend", value ? 1 : 0);
				reg.Close();
			}
		}


		/// <summary>
		/// Off by default.
		/// </summary>
		public static bool LoadLastSaved
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int LoadLastSaved = (int)reg.GetValue("LoadLastSaved", 0);
				reg.Close();

				// return the retrieved value
				return (LoadLastSaved == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("LoadLastSaved", value ? 1 : 0);
				reg.Close();
			}
		}

		/// <summary>
		/// Empty until a value is written; the setter needs a non-null value.
		/// </summary>
		public static string LastSaved
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				string lastSaved = (string)reg.GetValue("LastSaved", "");
				reg.Close();

				// return the retrieved value
				return lastSaved;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("LastSaved", value.ToString());
				reg.Close();
			}
		}

		/// <summary>
		/// With no stored value, the default follows the OS major version: 5 or higher gives 1 and
		/// reads true, lower gives 0 and reads false. Once written, the stored flag applies on
		/// every platform.
		/// </summary>
		public static bool SoftButtons
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int SoftButtons = (int)reg.GetValue("SoftButtons",  Environment.OSVersion.Version.Major >= 5 ? 1 : 0);
				reg.Close();

				// return the retrieved value
				return (SoftButtons == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("SoftButtons", value ? 1 : 0);
				reg.Close();
			}
		}

		/// <summary>
		/// Off by default.
		/// </summary>
		public static bool AutoOpenGPS
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int AutoOpenGPS = (int)reg.GetValue("AutoOpenGPS", 0);
				reg.Close();

				// return the retrieved value
				return (AutoOpenGPS == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("AutoOpenGPS", value ? 1 : 0);
				reg.Close();
			}
		}
        	
		/// <summary>
		/// Off by default, and read fresh from the registry on every access.
		/// </summary>
		public static bool AutoSave
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int autoSave = (int)reg.GetValue("AutoSave", 0);
				reg.Close();

				// return the retrieved value
				return (autoSave == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("AutoSave", value ? 1 : 0);
				reg.Close();
			}
		}
			
		/// <summary>
		/// This filter and the two after it start off, so nothing is filtered until one is set to
		/// true.
		/// </summary>
		public static bool IgnoreOwnAdHocNetwork
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int IgnoreOwnAdHocNetwork = (int)reg.GetValue("IgnoreOwnAdHocNetwork", 0);
				reg.Close();

				// return the retrieved value
				return (IgnoreOwnAdHocNetwork == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("IgnoreOwnAdHocNetwork", value ? 1 : 0);
				reg.Close();
			}
		}

		public static bool IgnoreAdHoc
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int IgnoreAdHoc = (int)reg.GetValue("IgnoreAdHoc", 0);
				reg.Close();

				// return the retrieved value
				return (IgnoreAdHoc == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("IgnoreAdHoc", value ? 1 : 0);
				reg.Close();
			}
		}

		public static bool IgnoreWEP
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int IgnoreWEP = (int)reg.GetValue("IgnoreWEP", 0);
				reg.Close();

				// return the retrieved value
				return (IgnoreWEP == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("IgnoreWEP", value ? 1 : 0);
				reg.Close();
			}
		}

		/// <summary>
		/// One of the few flags that default to on.
		/// </summary>
		public static bool DynamicRSSI
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int DynamicRSSI = (int)reg.GetValue("DynamicRSSI", 1);
				reg.Close();

				// return the retrieved value
				return (DynamicRSSI == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("DynamicRSSI", value ? 1 : 0);
				reg.Close();
			}
		}
				
		/// <summary>
		/// Off by default.
		/// </summary>
		public static bool ExtendedInfo
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int ExtendedInfo = (int)reg.GetValue("ExtendedInfo", 0);
				reg.Close();

				// return the retrieved value
				return (ExtendedInfo == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("ExtendedInfo", value ? 1 : 0);
				reg.Close();
			}
		}

		
		/// <summary>
		/// A plain integer, not a flag: it is returned as stored, with 3 when missing, and the
		/// setter writes any int without a range check.
		/// </summary>
		public static int APSize
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int APSize = (int)reg.GetValue("APSize", 3);
				reg.Close();

				// return the retrieved value
				return APSize;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("APSize", value);
				reg.Close();
			}
		}
				
		/// <summary>
		/// An integer defaulting to 8 and returned unchanged.
		/// </summary>
		public static int FontSize
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int fontSize = (int)reg.GetValue("FontSize", 8);
				reg.Close();

				// return the retrieved value
				return fontSize;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("FontSize", value);
				reg.Close();
			}
		}

		//Scan Speed
		public static int ScanSpeed
		{
			// Defaults to 500; no bounds are applied on read or on write.
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int scanSpeed = (int)reg.GetValue("ScanSpeed", 500);
				reg.Close();

				// return the retrieved value
				return scanSpeed;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				
				// save the values
				reg.SetValue("ScanSpeed", value);
				reg.Close();
			}
		}

		/// <summary>
		/// Off by default; only exactly 1 reads as true.
		/// </summary>
		public static bool AgressiveScanning
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int scan = (int)reg.GetValue("AgressiveScanning", 0);
				reg.Close();

				// return the retrieved value
				return (scan == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("AgressiveScanning", value ? 1 : 0);
				reg.Close();
			}
		}

			

		/// <summary>
		/// On by default.
		/// </summary>
		public static bool SoundEnabled
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				int soundEnabled = (int)reg.GetValue("SoundEnabled", 1);
				reg.Close();

				// return the retrieved value
				return (soundEnabled == 1);
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("SoundEnabled", value ? 1 : 0);
				reg.Close();
			}
		}

	
		/// <summary>
		/// A missing value reads as the text Off, not as a port name.
		/// </summary>
		public static string GPSPort
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				string GPSPort = (string)reg.GetValue("GPSPort", "Off");
				reg.Close();

				// return the retrieved value
				return GPSPort;
			}
			// Unlike most string setters, this one passes value to SetValue without calling
			// ToString.
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("GPSPort", value);
				reg.Close();
			}
		}
			
		/// <summary>
		/// Kept as text with a default of 4800; no numeric check is made on read or write.
		/// </summary>
		public static string GPSBaud
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				String GPSBaud = (string)reg.GetValue("GPSBaud", "4800");
				reg.Close();

				// return the retrieved value
				return GPSBaud;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("GPSBaud", value);
				reg.Close();
			}
		}


		/// <summary>
		/// Defaults to a wave file path under \Windows; this code does not check that the file
		/// exists.
		/// </summary>
		public static string Sound
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				string snd = (string)reg.GetValue("Sound", @"\Windows\Alarm3.wav");
				reg.Close();

				// return the retrieved value
				return snd;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\"+APP_NAME);

				// save the values
				reg.SetValue("Sound", value.ToString());
				reg.Close();
			}
		}

		
		/// <summary>
		/// Starts with the same default path as Sound but is stored separately, so changing one
		/// leaves the other as it was.
		/// </summary>
		public static string WEPSound
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				string snd = (string)reg.GetValue("WEPSound", @"\Windows\Alarm3.wav");
				reg.Close();

				// return the retrieved value
				return snd;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\"+APP_NAME);

				// save the values
				reg.SetValue("WEPSound", value.ToString());
				reg.Close();
			}
		}

		/// <summary>
		/// Returned as stored; empty when never saved.
		/// </summary>
		public static string Columns
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				string columns = (string)reg.GetValue("Columns", "");
				reg.Close();

				// return the retrieved value
				return columns;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("Columns", value.ToString());
				reg.Close();
			}
		}

		/// <summary>
		/// One text value, returned as stored; any list format inside it is handled outside this
		/// class.
		/// </summary>
		public static string SSIDExclude
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				string ssidexclude = (string)reg.GetValue("SSIDExclude", "");
				reg.Close();

				// return the retrieved value
				return ssidexclude;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("SSIDExclude", value.ToString());
				reg.Close();
			}
		}

		
		/// <summary>
		/// Empty path until set; the setter needs a non-null value.
		/// </summary>
		public static string LogFile
		{
			get
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// see if there is something to return as a string
				string logfile = (string)reg.GetValue("LogFile", "");
				reg.Close();

				// return the retrieved value
				return logfile;
			}
			set
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);

				// save the values
				reg.SetValue("LogFile", value.ToString());
				reg.Close();
			}
		}			
		
		/// <summary>
		/// Works on a notification entry under the current user, not on the program's key. The
		/// entry is chosen by OS major version: below 5 uses one GUID and 5 or higher uses the
		/// other. Any nonzero Options value reads as true.
		/// </summary>
		public static bool PopUps
		{
			get
			{
				RegistryKey reg;
				int popup;
				if( Environment.OSVersion.Version.Major < 5)
				{
					//PPC
					reg = Registry.CurrentUser.CreateSubKey(@"ControlPanel\Notifications\{8ddf46e7-56ed-4750-9e58-afc6ce486d03}");
					popup = (int)reg.GetValue("Options", 0);
					reg.Close();
					return popup != 0;
				}
				//SP2003
				reg = Registry.CurrentUser.CreateSubKey(@"ControlPanel\Notifications\{DDBD3B44-80B0-4b24-9DC4-839FEA6E559E}");
				int options = (int)reg.GetValue("Options", 0);
				reg.Close();
				return options != 0;
			}
			set
			{
				RegistryKey reg;
				if( Environment.OSVersion.Version.Major < 5)
				{
					//PPC
					reg = Registry.CurrentUser.CreateSubKey(@"ControlPanel\Notifications\{8ddf46e7-56ed-4750-9e58-afc6ce486d03}");
					// Enabling writes 8 on this branch and 9 on the other; disabling writes 0 on
					// both.
					if(!value)
						reg.SetValue("Options", 0);
					else
						reg.SetValue("Options", 8);

					
					// Returns here so the second entry is never touched on this platform.
					reg.Close();
					return;
				}
				//SP2003
				reg = Registry.CurrentUser.CreateSubKey(@"ControlPanel\Notifications\{DDBD3B44-80B0-4b24-9DC4-839FEA6E559E}");
				if(value)
					reg.SetValue("Options", 9);
				else
					reg.SetValue("Options", 0);
				
				reg.Close();
			}
		}
	}
}
