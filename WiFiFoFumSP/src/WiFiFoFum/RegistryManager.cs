/*
 * Keeps the application's settings as registry values under HKEY_LOCAL_MACHINE\Software\WiFiFoFum,
 * one value per property, named after it. Every get and set opens the key with CreateSubKey, which
 * creates it when absent, and then closes it. Nothing is cached, so the next read returns what was
 * just written. A getter returns a built-in default when its value is missing. Flags are stored as
 * 1 or 0, and only an exact 1 reads back as true. PopUps instead edits a notification entry under
 * HKEY_CURRENT_USER, choosing its subkey by the OS major version.
 */
using System;
using System.Collections.Generic;

namespace WiFiFoFum
{
	/// <summary>
	/// Static members only and no fields besides the constant, so each access opens its own key
	/// handle and no state carries over between calls.
	/// </summary>
	internal class RegistryManager
	{
		/// <summary>
		/// Subkey name under Software, used by every property except PopUps.
		/// </summary>
		const string APP_NAME = "WiFiFoFum";

		/// <summary>
		/// Returns "List" when no value is stored. The setter calls ToString on the value, so
		/// setting null throws NullReferenceException before anything is written.
		/// </summary>
		public static string DefaultView
		{
			get
			{
				// The cast to string throws InvalidCastException if the stored value has a
				// non-string registry type, such as a number.
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				string returnValue = (string)regKey.GetValue("DefaultView", "List");
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME); ;
				regKey.SetValue("DefaultView", value.ToString());
				regKey.Close();
			}
		}

		/// <summary>
		/// An empty string comes back when no device has been stored.
		/// </summary>
		public static string DefaultDevice
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME); 
				string returnValue = (string)regKey.GetValue("DefaultDevice", "");
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("DefaultDevice", value.ToString());
				regKey.Close();
			}
		}

		/// <summary>
		/// Stored as free text with an empty default; callers interpret its content.
		/// </summary>
		public static string Sort
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				string returnValue = (string)regKey.GetValue("Sort", "");
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("Sort", value.ToString());
				regKey.Close();
			}
		}

		/// <summary>
		/// Defaults to 1, so it reads true until false is written. The (int) cast unboxes, so a
		/// value stored as a string makes the getter throw InvalidCastException.
		/// </summary>
		public static bool DefaultEnabled
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("DefaultEnabled", 1);
				regKey.Close();
				// Any stored number other than 1 reads as false, not just 0; a stored 2 gives
				// false.
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("DefaultEnabled", value ? 1 : 0);
				regKey.Close();
			}
		}

		/// <summary>
		/// Defaults to 0, so it reads false until true is written; it is stored separately from the
		/// LastSaved text.
		/// </summary>
		public static bool LoadLastSaved
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("LoadLastSaved", 0);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("LoadLastSaved", value ? 1 : 0);
				regKey.Close();
			}
		}

		/// <summary>
		/// Empty by default; the setter stores the string it is given.
		/// </summary>
		public static string LastSaved
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				string returnValue = (string)regKey.GetValue("LastSaved", "");
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("LastSaved", value.ToString());
				regKey.Close();
			}
		}

		/// <summary>
		/// The default depends on the platform: an OS major version below 5 gives 0 (false), and 5
		/// or above gives 1 (true). This applies until a value is written.
		/// </summary>
		public static bool SoftButtons
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("SoftButtons", System.Environment.OSVersion.Version.Major < 5 ? 0 : 1);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("SoftButtons", value ? 1 : 0);
				regKey.Close();
			}
		}

		/// <summary>
		/// Defaults to 0, like AutoSave, the ignore flags, ExtendedInfo and AgressiveScanning
		/// below.
		/// </summary>
		public static bool AutoOpenGPS
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("AutoOpenGPS", 0);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("AutoOpenGPS", value ? 1 : 0);
				regKey.Close();
			}
		}

		public static bool AutoSave
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("AutoSave", 0);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("AutoSave", value ? 1 : 0);
				regKey.Close();
			}
		}

		/// <summary>
		/// Stored as a separate value from IgnoreAdHoc, so each flag can be set without the other.
		/// </summary>
		public static bool IgnoreOwnAdHocNetwork
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("IgnoreOwnAdHocNetwork", 0);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("IgnoreOwnAdHocNetwork", value ? 1 : 0);
				regKey.Close();
			}
		}

		public static bool IgnoreAdHoc
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("IgnoreAdHoc", 0);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("IgnoreAdHoc", value ? 1 : 0);
				regKey.Close();
			}
		}

		public static bool IgnoreWEP
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("IgnoreWEP", 0);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("IgnoreWEP", value ? 1 : 0);
				regKey.Close();
			}
		}

		/// <summary>
		/// Defaults to 1, so it reads true when no value is stored; SoundEnabled does the same.
		/// </summary>
		public static bool DynamicRSSI
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("DynamicRSSI", 1);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("DynamicRSSI", value ? 1 : 0);
				regKey.Close();
			}
		}

		public static bool ExtendedInfo
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("ExtendedInfo", 0);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("ExtendedInfo", value ? 1 : 0);
				regKey.Close();
			}
		}

		/// <summary>
		/// Number settings store the raw value, not 1 or 0, and are returned without a range check;
		/// APSize falls back to 3.
		/// </summary>
		public static int APSize
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("APSize", 3);
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("APSize", value);
				regKey.Close();
			}
		}

		/// <summary>
		/// Falls back to 8 when no value is stored.
		/// </summary>
		public static int FontSize
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("FontSize", 8);
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("FontSize", value);
				regKey.Close();
			}
		}

		/// <summary>
		/// Falls back to 500 and is returned exactly as stored.
		/// </summary>
		public static int ScanSpeed
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("ScanSpeed", 500);
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("ScanSpeed", value);
				regKey.Close();
			}
		}

		public static bool AgressiveScanning
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("AgressiveScanning", 0);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("AgressiveScanning", value ? 1 : 0);
				regKey.Close();
			}
		}

		public static bool SoundEnabled
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				int returnValue = (int)regKey.GetValue("SoundEnabled", 1);
				regKey.Close();
				return (returnValue == 1);
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("SoundEnabled", value ? 1 : 0);
				regKey.Close();
			}
		}

		/// <summary>
		/// Defaults to "COM1:". Unlike most string setters, this one passes the value straight to
		/// SetValue without calling ToString.
		/// </summary>
		public static string GPSPort
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				string returnValue = (string)regKey.GetValue("GPSPort", "COM1:");
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("GPSPort", value);
				regKey.Close();
			}
		}

		/// <summary>
		/// Kept as a string with the default "4800", so any number parsing is left to whoever reads
		/// it.
		/// </summary>
		public static string GPSBaud
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				string returnValue = (string)regKey.GetValue("GPSBaud", "4800");
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("GPSBaud", value);
				regKey.Close();
			}
		}

		/// <summary>
		/// Defaults to a path under \Windows; WEPSound has the same default file.
		/// </summary>
		public static string Sound
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				string returnValue = (string)regKey.GetValue("Sound", @"\Windows\Alarm3.wav");
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("Sound", value.ToString());
				regKey.Close();
			}
		}

		public static string WEPSound
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				string returnValue = (string)regKey.GetValue("WEPSound", @"\Windows\Alarm3.wav");
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("WEPSound", value.ToString());
				regKey.Close();
			}
		}

		/// <summary>
		/// Empty by default; the setter stores the string it is given.
		/// </summary>
		public static string Columns
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				string returnValue = (string)regKey.GetValue("Columns", "");
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("Columns", value.ToString());
				regKey.Close();
			}
		}

		/// <summary>
		/// Empty by default; the setter stores the string it is given.
		/// </summary>
		public static string LogFile
		{
			get
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				string returnValue = (string)regKey.GetValue("LogFile", "");
				regKey.Close();
				return returnValue;
			}
			set
			{
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\" + APP_NAME);
				regKey.SetValue("LogFile", value.ToString());
				regKey.Close();
			}
		}

		/// <summary>
		/// Reads the Options value of a notification subkey under
		/// HKEY_CURRENT_USER\ControlPanel\Notifications rather than the app key. The GUID subkey
		/// depends on whether the OS major version is below 5. Any nonzero Options value reads as
		/// true.
		/// </summary>
		public static bool PopUps
		{
			get
			{
				if (System.Environment.OSVersion.Version.Major < 5)
				{
					Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("ControlPanel\\Notifications\\{8ddf46e7-56ed-4750-9e58-afc6ce486d03}");
					int returnValue = (int)regKey.GetValue("Options", 0);
					regKey.Close();
					return (returnValue != 0);
				}
				else
				{
					Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("ControlPanel\\Notifications\\{DDBD3B44-80B0-4b24-9DC4-839FEA6E559E}");
			 		int returnValue = (int)regKey.GetValue("Options", 0);
					regKey.Close();
					return (returnValue != 0);
				}
			}
			set
			{
				// Writing true stores 8 under the older subkey and 9 under the newer one; false
				// stores 0 in both cases. CreateSubKey creates the subkey if it is missing.
				if (System.Environment.OSVersion.Version.Major < 5)
				{
					Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("ControlPanel\\Notifications\\{8ddf46e7-56ed-4750-9e58-afc6ce486d03}");
					if (value == false)
						regKey.SetValue("Options", 0);
					else
						regKey.SetValue("Options", 8);
					regKey.Close();
				}
				else
				{

					Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("ControlPanel\\Notifications\\{DDBD3B44-80B0-4b24-9DC4-839FEA6E559E}");
					if (value)
						regKey.SetValue("Options", 9);
					else
						regKey.SetValue("Options", 0);
					regKey.Close();
				}
			}
		}
	}
}
