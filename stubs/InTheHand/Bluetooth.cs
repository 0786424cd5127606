// Stand-in for the parts of 32feet's InTheHand.Net that the NMEA Bluetooth stream uses (the served
// InTheHand.Net.Bluetooth 4.2.5 lacks PrimaryRadio, IsSupported and the four-argument
// DiscoverDevices, and drives a Windows radio). The radio only keeps its mode; while it is off,
// DiscoverDevices throws. The devices in range are the lines of the text file named by env
// WIFIFOFUM_BT_DEVICES, read again on each use:
// "address,name,TCP port", e.g. "00:11:22:33:44:55,Holux GPS,5001" (blank and '#' lines skipped);
// a connection to a device is a TCP connection to 127.0.0.1 on its port (gpsdevice --tcp PORT).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using InTheHand.Net.Bluetooth;

namespace InTheHand.Net
{
	public class BluetoothAddress
	{
		private long address;

		public BluetoothAddress(long address)
		{
			this.address = address;
		}

		public static BluetoothAddress Parse(string address)
		{
			return new BluetoothAddress(long.Parse(address.Replace(":", ""), NumberStyles.HexNumber));
		}

		public override bool Equals(object obj)
		{
			BluetoothAddress other = obj as BluetoothAddress;
			return other != null && other.address == address;
		}

		public override int GetHashCode()
		{
			return address.GetHashCode();
		}
	}

	public class BluetoothEndPoint
	{
		private BluetoothAddress address;

		// The stand-in's devices offer one service, so the service asked for is not kept.
		public BluetoothEndPoint(BluetoothAddress address, Guid service)
		{
			this.address = address;
		}

		public BluetoothAddress Address
		{
			get { return address; }
		}
	}
}

namespace InTheHand.Net.Bluetooth
{
	public enum RadioMode
	{
		PowerOff,
		Connectable
	}

	public class BluetoothRadio
	{
		private static BluetoothRadio primary = new BluetoothRadio();
		private RadioMode mode = RadioMode.Connectable;

		public static BluetoothRadio PrimaryRadio
		{
			get { return primary; }
		}

		public static bool IsSupported
		{
			get { return true; }
		}

		public RadioMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}
	}

	public static class BluetoothService
	{
		// The Serial Port Profile's UUID, 0x1101 on the Bluetooth base UUID.
		public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
	}
}

namespace InTheHand.Net.Sockets
{
	public class BluetoothDeviceInfo
	{
		private BluetoothAddress address;
		private string name;
		internal int tcpPort;

		internal BluetoothDeviceInfo(BluetoothAddress address, string name, int tcpPort)
		{
			this.address = address;
			this.name = name;
			this.tcpPort = tcpPort;
		}

		public BluetoothAddress DeviceAddress
		{
			get { return address; }
		}

		public string DeviceName
		{
			get { return name; }
		}
	}

	public class BluetoothClient : IDisposable
	{
		private TcpClient tcp;

		public BluetoothDeviceInfo[] DiscoverDevices(int maxDevices, bool authenticated, bool remembered, bool unknown)
		{
			// a radio that is off can't look for devices
			if (BluetoothRadio.PrimaryRadio.Mode == RadioMode.PowerOff)
				throw new SocketException((int)SocketError.NetworkDown);
			List<BluetoothDeviceInfo> devices = new List<BluetoothDeviceInfo>();
			string file = Environment.GetEnvironmentVariable("WIFIFOFUM_BT_DEVICES");
			if (file == null || !File.Exists(file))
				return devices.ToArray();
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split(',');
				if (devices.Count >= maxDevices || line.Trim().Length == 0 || line.StartsWith("#") || parts.Length < 3)
					continue;
				devices.Add(new BluetoothDeviceInfo(BluetoothAddress.Parse(parts[0].Trim()), parts[1].Trim(), int.Parse(parts[2].Trim())));
			}
			return devices.ToArray();
		}

		public void Connect(BluetoothEndPoint remoteEP)
		{
			foreach (BluetoothDeviceInfo device in DiscoverDevices(int.MaxValue, true, true, true))
			{
				if (device.DeviceAddress.Equals(remoteEP.Address))
				{
					tcp = new TcpClient();
					tcp.Connect("127.0.0.1", device.tcpPort);
					return;
				}
			}
			throw new SocketException((int)SocketError.HostUnreachable);
		}

		public NetworkStream GetStream()
		{
			return tcp.GetStream();
		}

		public void Close()
		{
			if (tcp != null)
				tcp.Close();
		}

		public void Dispose()
		{
			Close();
		}
	}
}
