/*
 * Runs BluetoothManager against a device list file named by WIFIFOFUM_BT_DEVICES, where the GPS
 * entry points at the TCP port a GpsDevice serves. The test checks discovery, connecting by
 * address, reconnecting, and powering off and on. Find turns the asynchronous FoundDevices event
 * into a returned array of names.
 */
using System;
using System.IO;
using System.Linq;
using InTheHand.Net.Sockets;
using NmeaParser;
using Xunit;

namespace Tests.Renretro
{
	[Collection("Serial")]
	public class BluetoothManagerTests
	{
		[Fact]
		public void BluetoothManager_FindsConnectsReadsAndPowers()
		{
			using (var device = new GpsDevice(true))
			{
				int tcpPort = device.TcpPort;
				string devices = Path.Combine(device.Folder, "bt.txt");
				// Each line is "address,name,port". The two addresses are written in different
				// forms. Connect below uses the first one as the number 0x001122334455.
				File.WriteAllLines(devices, new[] { "00:11:22:33:44:55,Holux GPS," + tcpPort, "001122334466,Headset," + (tcpPort + 1) });
				Environment.SetEnvironmentVariable("WIFIFOFUM_BT_DEVICES", devices);

				var manager = new BluetoothManager();
				// BeginFindGPSDevices keeps only the Holux entry here, while BeginFindAll returns
				// both entries in file order.
				Assert.Equal(new[] { "Holux GPS" }, Find(manager, manager.BeginFindGPSDevices));
				Assert.Equal(new[] { "Holux GPS", "Headset" }, Find(manager, manager.BeginFindAll));

				// Disconnect before any Connect reports false.
				Assert.False(manager.Disconnect());
				Assert.True(manager.Connect(0x001122334455));
				// The device plays its sentences in a loop from wherever it is, so the first line
				// can be any of them.
				Assert.Contains(manager.GetStream().ReadLine(), GpsDevice.Lines);
				Assert.True(manager.Reconnect());
				Assert.StartsWith("$GP", manager.GetStream().ReadLine());
				Assert.True(manager.Disconnect());

				manager.PowerDown();
				Assert.False(manager.IsOn());
				// discovery that fails finds nothing, and a later one runs again
				Assert.Empty(Find(manager, manager.BeginFindAll));
				manager.PowerUp();
				Assert.True(manager.IsOn());
				Assert.Equal(new[] { "Holux GPS" }, Find(manager, manager.BeginFindGPSDevices));
				Assert.True(BluetoothManager.IsSupported());
			}
		}

		/// <summary>
		/// Subscribes, starts discovery, then polls for up to 15 s until the event has delivered
		/// and Discovering is false. It unsubscribes afterwards so a later call never writes into
		/// this closure.
		/// </summary>
		static string[] Find(BluetoothManager manager, Action begin)
		{
			BluetoothDeviceInfo[] found = null;
			FoundDevices handler = delegate(BluetoothDeviceInfo[] bdis) { found = bdis; };
			manager.FoundDevices += handler;
			begin();
			Assert.True(GpsDevice.Wait(() => found != null && !manager.Discovering, 15000));
			manager.FoundDevices -= handler;
			return found.Select(d => d.DeviceName).ToArray();
		}
	}
}
