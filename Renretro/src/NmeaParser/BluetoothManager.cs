/*
 * Drives the device's primary Bluetooth radio: it switches power, runs a device search on a worker
 * thread and opens an NMEA stream to one chosen address. BeginFindGPSDevices or BeginFindAll
 * starts doDiscover, which filters the results and raises FoundDevices. Connect stores the address
 * so Reconnect can close the old stream and open a new one, and GetStream returns the current
 * stream.
 */
using System;
using System.Threading;
using System.Collections;

using InTheHand.Net;
using InTheHand.Net.Sockets;
using InTheHand.Net.Bluetooth;

namespace NmeaParser
{
	public delegate void FoundDevices(BluetoothDeviceInfo[] bdis);

	public class BluetoothManager
	{
		Thread discoverThread = null;
		/// <summary>
		/// Holds -1 until Connect is called; WantsConnection counts only positive values as a
		/// chosen device, so 0 also reads as none.
		/// </summary>
		long currentMacAddy = -1; // a.k.a. the mac address of the wanted device
		NmeaBTStream btStream = null;
		bool discovering = false;
		bool onlyGPS = false;

		BluetoothRadio btRadio;

		public bool Discovering
		{
			get { return discovering; }
		}

		public event FoundDevices FoundDevices;

		public bool WantsConnection
		{
			get { return currentMacAddy > 0; }
		}

		public BluetoothManager()
		{
			btRadio = BluetoothRadio.PrimaryRadio;
		}

		public void PowerUp()
		{
			if (btRadio.Mode == RadioMode.PowerOff)
				btRadio.Mode = RadioMode.Connectable;
		}

		public void PowerDown()
		{
			btRadio.Mode = RadioMode.PowerOff;
		}

		public bool IsOn()
		{
			return (btRadio.Mode != RadioMode.PowerOff);
		}

		public static bool IsSupported()
		{
			return BluetoothRadio.IsSupported;
		}

		public void BeginFindGPSDevices()
		{
			// A second call during a search returns at once; doDiscover clears both flags when it
			// finishes, which allows the next search.
			if (discovering || discoverThread != null) return;

			discoverThread = new Thread(new ThreadStart(doDiscover));
			onlyGPS = true;
			discoverThread.Start();
		}

		public void BeginFindAll()
		{
			if (discovering || discoverThread != null) return;

			discoverThread = new Thread(new ThreadStart(doDiscover));
			onlyGPS = false;
			discoverThread.Start();
		}

		public bool Connect(long macAddy)
		{
			// Stored before the attempt, so a failed Connect still lets Reconnect retry the same
			// address.
			currentMacAddy = macAddy;
			try
			{
				btStream = new NmeaBTStream(macAddy);
				btStream.Open();
				return true;
			}
			catch
			{
				return false;
			}
		}

		public NmeaStream GetStream()
		{
			return btStream;
		}

		public bool Reconnect()
		{
			if (currentMacAddy < 0) return false;

			if (btStream != null)
			{
				btStream.Close();
				btStream.Dispose();
			}
			return Connect(currentMacAddy);
		}		

		public bool Disconnect()
		{
		    if (btStream == null) return false;
		    btStream.Close();
			return true;
		}

		private void doDiscover()
		{
			discovering = true;
			// a radio that is off or a failing stack finds no devices
			BluetoothDeviceInfo[] bdis = new BluetoothDeviceInfo[0];
			try
			{
				using (BluetoothClient btc = new BluetoothClient())
					bdis = btc.DiscoverDevices(10,true,false,true);
			}
			catch{;}
			ArrayList gpsDevices = new ArrayList();
			foreach(BluetoothDeviceInfo tmpbdi in bdis)
			{
				try
				{
					if (onlyGPS)
					{
						// The match ignores case, so a device named "Mini GPS" is kept because its
						// lowercased name contains "gps".
						if (tmpbdi.DeviceName.ToLower().IndexOf("gps") >= 0)
							gpsDevices.Add(tmpbdi);
					}
					else
					{
						gpsDevices.Add(tmpbdi);
					}
				}
				catch{;}
			}

			BluetoothDeviceInfo[] retVal = (BluetoothDeviceInfo[])gpsDevices.ToArray(typeof(BluetoothDeviceInfo));
			// Handlers run on the discovery thread, not on the thread that started the search.
			if (FoundDevices != null)
				FoundDevices(retVal);

			onlyGPS = false;
			discoverThread = null;
			discovering = false;
		}
	}
}
