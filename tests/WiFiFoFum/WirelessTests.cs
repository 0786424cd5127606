using System;
using System.Collections;
using System.IO;
using WiFiFoFum;
using Xunit;

namespace Tests.WiFiFoFum
{
	/// <summary>
	/// The adapter list, the scan and the SSID through WirelessManager, with the coredll stand-in
	/// reading a temporary access-point file.
	/// </summary>
	[Collection("Serial")]
	public class WirelessTests : IDisposable
	{
		readonly string aps = Path.Combine(TestSetup.Folder, "aps-" + Guid.NewGuid().ToString("N") + ".txt");
		readonly string oldAps = Environment.GetEnvironmentVariable("WIFIFOFUM_APS");

		public WirelessTests()
		{
			WirelessManager.Close();
			Environment.SetEnvironmentVariable("WIFIFOFUM_APS", aps);
		}

		public void Dispose()
		{
			WirelessManager.Close();
			Environment.SetEnvironmentVariable("WIFIFOFUM_APS", oldAps);
		}

		void Start()
		{
			WirelessManager.Init();
			WirelessManager.dev = WirelessManager.Devices[0];
		}

		[Fact]
		public void ScanListsTheAccessPointsByMac()
		{
			File.WriteAllLines(aps, new[] {
				"# MAC,SSID,RSSI,channel,privacy,mode", "",
				"00:1a:2b:3c:4d:5e,Cafe Free,-61,6,None,Infrastructure",
				"02:11:22:33:44:55,laptop,-80,14,WEP,AdHoc" });
			WirelessManager.Init();
			// PPTP1 is on the ignore list
			Assert.Equal(new[] { "TIACXWLN1" }, WirelessManager.Devices);
			WirelessManager.dev = WirelessManager.Devices[0];

			Hashtable list = WirelessManager.ScanAPList(WirelessManager.dev);
			Assert.Equal(2, list.Count);
			AccessPointScan cafe = (AccessPointScan) list["001A2B3C4D5E"];
			Assert.Equal("None,Infrastructure,Cafe Free,001A2B3C4D5E,-61,6", cafe.ToString());
			Assert.Equal("02:04:0B:16:0C:12:18:24", cafe.SupportedRates.ToString());
			Assert.Equal(100u, cafe.BeaconPeriod);
			Assert.Equal("WEP,AdHoc,laptop,021122334455,-80,14", list["021122334455"].ToString());

			// an access point that comes into range shows in the next list
			File.AppendAllText(aps, "00:09:5b:ab:cd:ef,HomeNet,-55,1,WEP,Infrastructure\n");
			Assert.Equal(-55, ((AccessPointScan) WirelessManager.GetAPList(WirelessManager.dev)["00095BABCDEF"]).SignalStrength);
		}

		[Fact]
		public void SsidIsSetAndDisassociateSetsTheDummyName()
		{
			File.WriteAllText(aps, "");
			Start();
			WirelessManager.SSID = "Cafe Free";
			Assert.Equal("Cafe Free", WirelessManager.SSID);
			WirelessManager.DisassociateAP(WirelessManager.dev);
			Assert.Equal("Wireless&", WirelessManager.SSID);
			// the setters hand the driver the whole record, its Data word too
			WirelessManager.TxPowerLevel = 5;
			WirelessManager.AuthenticationMode = NDIS_802_11_AUTHENTICATION_MODE.Ndis802_11AuthModeShared;
		}

		[Fact]
		public void WithoutTheAccessPointFileNoAdapterIsListed()
		{
			WirelessManager.Init();
			Assert.Empty(WirelessManager.Devices);
		}

		[Fact]
		public void FailedRequestsThrowWithTheSystemText()
		{
			File.WriteAllText(aps, "");
			// no driver handle before Init
			IOException e = Assert.Throws<IOException>(() => WirelessManager.Devices);
			Assert.Equal("WiFiMan: The handle is invalid.", e.Message);
			Start();
			Assert.Throws<IOException>(() => WirelessManager.Init());
			// an adapter that is not a Wi-Fi one
			Assert.Throws<IOException>(() => WirelessManager.GetAPList("PPTP1"));
			// Close releases the handle, so Init can run again
			WirelessManager.Close();
			Start();
		}
	}
}
