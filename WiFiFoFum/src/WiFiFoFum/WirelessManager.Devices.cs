/*
 * The adapter list, the SSID and the visible access points, asked from the driver opened by Init.
 * Each request fills the shared static Buffer with an NDISUIO record, passes it to DeviceIoControl
 * and turns a failure into an IOException carrying the system error text, like the setters in
 * WirelessManager.cs. The answer comes back in the same Buffer.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;


namespace WiFiFoFum {
	public partial class WirelessManager {

		//
		// IOCTL_NDISUIO_QUERY_BINDING
		//

		// Names of the network adapters, less the ignored ones
		public static string[] Devices {
			get {
				ArrayList devices = new ArrayList();
				lock(WiFiLock) {
					unsafe {
						fixed (byte *bptr = Buffer) {
							NDISUIO_QUERY_BINDING* binding = (NDISUIO_QUERY_BINDING*) bptr;
							// Bindings are asked by index until the driver has no more items.
							for (uint i = 0; ; i++) {
								(*binding).BindingIndex = i;
								int bytesReturned;
								if (!DeviceIoControl(DriverHandle, IOCTL.IOCTL_NDISUIO_QUERY_BINDING, new IntPtr(bptr), sizeof(NDISUIO_QUERY_BINDING), new IntPtr(bptr), Buffer.Length, out bytesReturned, IntPtr.Zero)) {
									if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
										break;
									throw new IOException(String.Format("WiFiMan: {0}", GetLastErrorMessage()));
								}
								// The name is UTF-16 at DeviceNameOffset from the record's start;
								// its length is in bytes and may count the ending zero char.
								string name = new String((char*) (bptr + (*binding).DeviceNameOffset), 0, (int) (*binding).DeviceNameLength / 2).TrimEnd('\0');
								if (!shouldIgnore(name))
									devices.Add(name);
							}
						}
					}
				}
				return (string[]) devices.ToArray(typeof(string));
			}
		}

		//
		// OID_802_11_SSID
		//

		// SSID of the network the adapter dev is set to
		public static string SSID {
			get {
				lock(WiFiLock) {
					unsafe {
						fixed (byte *bptr = Buffer) {
							NDISUIO_QUERY_OID* query = (NDISUIO_QUERY_OID*) bptr;
							(*query).Oid = OID.OID_802_11_SSID;

							// A pinned string ends in a zero char, so the driver sees where the
							// name ends.
							fixed (char *devname = dev) {
								(*query).ptcDeviceName = devname;
								int bytesReturned;
								// The answer is an NDIS_802_11_SSID written from Data on.
								if (!DeviceIoControl(DriverHandle, IOCTL.IOCTL_NDISUIO_QUERY_OID_VALUE, new IntPtr(bptr), sizeof(NDISUIO_QUERY_OID), new IntPtr(bptr), Buffer.Length, out bytesReturned, IntPtr.Zero)) {
									throw new IOException(String.Format("WiFiMan: {0}", GetLastErrorMessage()));
								}
								return (*(NDIS_802_11_SSID*) &(*query).Data).ToString();
							}
						}
					}
				}
			}
			set {
				lock(WiFiLock) {
					unsafe {
						fixed (byte *bptr = Buffer) {
							NDISUIO_SET_OID* echo = (NDISUIO_SET_OID*) bptr;
							(*echo).Oid = OID.OID_802_11_SSID;
							// The NDIS_802_11_SSID takes the place of Data; a name over 32 bytes
							// is left to the driver to refuse.
							NDIS_802_11_SSID* ssid = (NDIS_802_11_SSID*) &(*echo).Data;
							byte[] b = Encoding.ASCII.GetBytes(value);
							(*ssid).SsidLength = (uint) b.Length;
							Marshal.Copy(b, 0, new IntPtr(&(*ssid).Ssid_0), b.Length);

							fixed (char *devname = dev) {
								(*echo).ptcDeviceName = devname;
								int bytesReturned;
								if (!DeviceIoControl(DriverHandle, IOCTL.IOCTL_NDISUIO_SET_OID_VALUE, new IntPtr(bptr), sizeof(NDISUIO_SET_OID) + sizeof(NDIS_802_11_SSID), IntPtr.Zero, 0, out bytesReturned, IntPtr.Zero)) {
									throw new IOException(String.Format("WiFiMan: {0}", GetLastErrorMessage()));
								}
							}
						}
					}
				}
			}
		}

		//
		// OID_802_11_BSSID_LIST
		//

		// Access points the adapter dev has seen, keyed by MAC
		internal static Hashtable GetAPList(string dev) {
			Hashtable aps = new Hashtable();
			lock(WiFiLock) {
				unsafe {
					fixed (byte *bptr = Buffer) {
						NDISUIO_QUERY_OID* query = (NDISUIO_QUERY_OID*) bptr;
						(*query).Oid = OID.OID_802_11_BSSID_LIST;

						fixed (char *devname = dev) {
							(*query).ptcDeviceName = devname;
							int bytesReturned;
							if (!DeviceIoControl(DriverHandle, IOCTL.IOCTL_NDISUIO_QUERY_OID_VALUE, new IntPtr(bptr), sizeof(NDISUIO_QUERY_OID), new IntPtr(bptr), Buffer.Length, out bytesReturned, IntPtr.Zero)) {
								throw new IOException(String.Format("WiFiMan(GetAPList): {0}", GetLastErrorMessage()));
							}
							// NDIS_802_11_BSSID_LIST from Data on: the number of items, then the
							// items, each as long as its Length says.
							byte *item = (byte*) &(*query).Data;
							uint count = *(uint*) item;
							item += 4;
							for (uint i = 0; i < count; i++) {
								NDIS_WLAN_BSSID* bssid = (NDIS_WLAN_BSSID*) item;
								AccessPointScan ap = new AccessPointScan((*bssid).MAC, (*bssid).Rssi, (*bssid).InfrastructureMode,
									(*bssid).Ssid.ToString(), (*bssid).Privacy, ChannelOf((*bssid).Configuration.DSConfig),
									(*bssid).SupportedRates_0, (*bssid).Configuration.BeaconPeriod);
								aps[ap.MAC.ToString()] = ap;
								item += (*bssid).Length;
							}
						}
					}
				}
			}
			return aps;
		}

		//
		// ChannelOf
		// Channel number of a 2.4 GHz frequency given in kHz
		//
		private static int ChannelOf(uint kHz) {
			int MHz = (int) (kHz / 1000);
			return MHz == 2484 ? 14 : (MHz - 2407) / 5;
		}
	}
}
