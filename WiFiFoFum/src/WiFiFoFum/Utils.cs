/*
 * Identifies the platform as Smartphone or Pocket PC from the name that SystemParametersInfo
 * reports, and caches the result after the first read. It also decides whether a scanned access
 * point passes the user's RegistryManager filters.
 */
using System;
using System.Runtime.InteropServices;

namespace WiFiFoFum {

	//
	// Various helper functions
	//
	internal class Utils {
		[DllImport("coredll.dll", SetLastError=true)]
		internal static extern bool SystemParametersInfo (int action, int size, byte[] buffer, int winini);

		private static bool platforminit = false;
		private static Platform _platform;

		public static Platform Platform {
			get {
				if ( platforminit )
					return _platform;
				string name = PlatformName;
				// Names are compared without case; any other name leaves _platform at its default
				// but still marks it cached, so the lookup runs only once.
				if ( name.ToLower() == "SmartPhone".ToLower() )
					_platform = Platform.SmartPhone;
				else if ( name.ToLower() == "PocketPC".ToLower() )
					_platform = Platform.PocketPC;
				platforminit = true;

				return _platform;
			}
		}


		// GetPlatform
		// Returns platform string
		//
		private static string PlatformName
		{
			get {
				// Room for 24 UTF-16 characters; the decoded text is cut at its first zero char.
				byte[] buf = new byte[2 * 24];
				if (!SystemParametersInfo(0x101 ,buf.Length, buf, 0)) {
					throw new ApplicationException("Retrieving platform name failed");
				}                
				string p=System.Text.Encoding.Unicode.GetString(buf, 0, buf.Length);
				return p.Substring(0, p.IndexOf("\0"));
			}
		}

		public static bool PassesFilter(AccessPointScan ap, string adhocssid) {
			// Each check that matches rejects the access point at once; Privacy 1 counts as WEP.
			if ( RegistryManager.IgnoreAdHoc && ap.InfrastructureMode == NDIS_802_11_NETWORK_INFRASTRUCTURE.Ndis802_11IBSS )
				return false;
			if ( RegistryManager.IgnoreWEP && ap.Privacy == 1 )
				return false;
			// Drops only the ad hoc network whose SSID equals adhocssid; other ad hoc networks
			// still pass unless IgnoreAdHoc is set.
			if ( RegistryManager.IgnoreOwnAdHocNetwork && ap.InfrastructureMode == NDIS_802_11_NETWORK_INFRASTRUCTURE.Ndis802_11IBSS 
				&& ap.SSID == adhocssid )
				return false;
			string exclude = RegistryManager.SSIDExclude;
			if ( exclude != "" ) { 
				// Names are separated by '|' and must match the whole SSID: "home|office" drops
				// "office" but not "office2".
				string[] excludes = exclude.Split('|');
				foreach(string skip in excludes) {
					if ( ap.SSID == skip )
						return false;
				}
			}
			return true;
		}
	}
}
