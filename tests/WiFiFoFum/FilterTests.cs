/*
 * Checks Utils.PassesFilter against each RegistryManager filter setting, one at a time, using an
 * AccessPointScan built from a "privacy,mode,SSID" string. The constructor and Dispose both reset
 * all four settings. Each case therefore starts with none set and leaves none behind, which
 * matters because they live in the registry that the Serial collection shares.
 */
using System;
using WiFiFoFum;
using Xunit;

namespace Tests.WiFiFoFum
{
	/// <summary>The scan's filter rules, set in the registry as the options screens store them.</summary>
	[Collection("Serial")]
	public class FilterTests : IDisposable
	{
		public FilterTests()
		{
			Dispose();
		}

		public void Dispose()
		{
			RegistryManager.IgnoreAdHoc = false;
			RegistryManager.IgnoreWEP = false;
			RegistryManager.IgnoreOwnAdHocNetwork = false;
			RegistryManager.SSIDExclude = "";
		}

		// ap: "privacy,mode,SSID"; the adapter's own SSID is "mine"
		[Theory]
		[InlineData("", "WEP,AdHoc,mine", true)]
		[InlineData("IgnoreAdHoc", "None,AdHoc,laptop", false)]
		[InlineData("IgnoreAdHoc", "WEP,Infrastructure,office", true)]
		[InlineData("IgnoreWEP", "WEP,Infrastructure,office", false)]
		[InlineData("IgnoreWEP", "None,AdHoc,laptop", true)]
		[InlineData("IgnoreOwnAdHocNetwork", "None,AdHoc,mine", false)]
		[InlineData("IgnoreOwnAdHocNetwork", "None,AdHoc,laptop", true)]
		[InlineData("IgnoreOwnAdHocNetwork", "None,Infrastructure,mine", true)]
		[InlineData("home|my office", "None,Infrastructure,my office", false)]
		[InlineData("home|my office", "None,Infrastructure,home2", true)]
		public void PassesFilterFollowsTheSettings(string setting, string ap, bool passes)
		{
			// A setting that names no flag is taken as the SSIDExclude list. For example, "home|my
			// office" excludes "my office" but not "home2", and "" sets no exclusion.
			if (setting == "IgnoreAdHoc")
				RegistryManager.IgnoreAdHoc = true;
			else if (setting == "IgnoreWEP")
				RegistryManager.IgnoreWEP = true;
			else if (setting == "IgnoreOwnAdHocNetwork")
				RegistryManager.IgnoreOwnAdHocNetwork = true;
			else
				RegistryManager.SSIDExclude = setting;
			string[] f = ap.Split(',');
			// AdHoc maps to IBSS and anything else to Infrastructure; WEP gives privacy 1,
			// otherwise 0. The other arguments are the same for every case.
			AccessPointScan scan = new AccessPointScan(new MacAddress(), -60,
				f[1] == "AdHoc" ? NDIS_802_11_NETWORK_INFRASTRUCTURE.Ndis802_11IBSS : NDIS_802_11_NETWORK_INFRASTRUCTURE.Ndis802_11Infrastructure,
				f[2], f[0] == "WEP" ? 1 : 0, 6, new Rates(), 100);
			Assert.Equal(passes, Utils.PassesFilter(scan, "mine"));
		}
	}
}
