/*
 * Controls the wireless adapter by opening the UIO1: driver device in Init and sending it OID
 * requests until Close releases the handle. Each setter or action fills the shared static Buffer
 * with an NDISUIO_SET_OID record holding an OID, a data word and a pointer to the pinned name from
 * dev. It then passes that record to DeviceIoControl and turns a failure into an IOException
 * carrying the system error text. Init must run first and dev must name the adapter, while the
 * power changes bypass the handle and go to the power manager by device name.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;


namespace WiFiFoFum {
	public partial class WirelessManager {

		//
		// The device we're going to talk with
		public static string dev = "";
	

		//
		// Used in our wireless driver library
		//    
		private const uint GENERIC_READ = 2147483648;
		private const uint GENERIC_WRITE = 1073741824;
		private const uint OPEN_EXISTING = 3;
		private const uint FILE_ATTRIBUTE_NORMAL = 128;
		private const int FILE_FLAG_OVERLAPPED = 1073741824;
		private const int INVALID_HANDLE_VALUE = -1;
		private const int FORMAT_MESSAGE_FROM_SYSTEM = 4096;
		private const int FORMAT_MESSAGE_IGNORE_INSERTS = 512;
		private const int ERROR_NO_MORE_ITEMS = 259;
		/// <summary>
		/// Device file opened by Init; every OID request goes through the handle obtained from it.
		/// </summary>
		private const string NDIS_FILE_NAME = "UIO1:";
		/// <summary>
		/// Zero means closed: Init throws while it is non-zero, and Close resets it to zero so Init
		/// can run again.
		/// </summary>
		private static IntPtr DriverHandle = IntPtr.Zero;
		/// <summary>
		/// Init and every OID request lock on this object, since they all write the shared Buffer
		/// and read DriverHandle.
		/// </summary>
		private static object WiFiLock = new object();


		private static uint FILE_SHARE_READ = 0x00000001;
		private static uint FILE_SHARE_WRITE = 0x00000002;

		/// <summary>
		/// Scratch space for OID records, pinned with fixed for each request and only touched
		/// inside WiFiLock.
		/// </summary>
		private static byte[] Buffer = new byte[10240];


		// When getting list of devices, ignore these
		private static string[] ignoreDevices = new string[] {"XSC1_IRDA1", "WWAN1", "PPTP1", "L2TP1", "ASYNCMAC1", "IRSIR1", "RNDISFN1" };

		#region DLL Imports

		/// <summary>
		/// The control code is typed as IOCTL, so callers pass enum members directly.
		/// </summary>
		[DllImport("coredll.dll", SetLastError=true)]		
		private static extern bool DeviceIoControl(
			IntPtr hDevice,        // handle to device
			IOCTL dwIoControlCode,  // operation
			IntPtr lpInBuffer,        // input data buffer
			int nInBufferSize,        // size of input data buffer
			IntPtr lpOutBuffer,       // output data buffer
			int nOutBufferSize,       // size of output data buffer
			out int lpBytesReturned,   // byte count
			IntPtr lpOverlapped       // overlapped information
			);

		[DllImport("coredll.dll", SetLastError=true)]
		private static extern bool ReadFile(
			IntPtr hFile,                // handle to file
			IntPtr lpBuffer,             // data buffer
			int nNumberOfBytesToRead,   // number of bytes to read
			out int lpNumberOfBytesRead, // number of bytes read
			IntPtr lpOverlapped          // overlapped buffer
			);

		[DllImport("coredll.dll", SetLastError=true)]
		private static extern IntPtr CreateFile(                    
			String FileName,
			uint DesiredAccess,          // access mode
			uint ShareMode,              // share mode
			uint SecurityAttributes, // SD
			uint CreationDisposition,    // how to create
			uint FlagsAndAttributes,     // file attributes
			int hTemplateFile          // handle to template file
			);

		[DllImport("coredll.dll", SetLastError=true)]
		public static extern bool CloseHandle(IntPtr h );

		[DllImport("coredll.dll", SetLastError=true)]
		private static extern int FormatMessage(
			int dwFlags, 
			string lpSource, 
			int dwMessageId, 
			int dwLanguageId, 
			StringBuilder lpBuffer,    
			int nSize,          
			IntPtr Arguments
			);

		[DllImport("coredll.dll")]
		private static extern int DevicePowerNotify(string name, PowerState state, int flags);

		[DllImport("coredll.dll")]
		private static extern int SetDevicePower(string name, int flags, PowerState state);

		#endregion


		/// <summary>
		/// Copies the UTF-16 characters one by one and appends a zero char, so dest must hold
		/// src.Length + 1 chars; nothing checks its size.
		/// </summary>
		internal static unsafe void StringToPointer(string src, IntPtr dest) {
			unsafe {
				char* destpnt = (char*) dest.ToPointer();
				int i=0;
				for (; i < src.Length; i++) {
					destpnt[i] = src[i];
				}
				destpnt[i]='\0';
			}
		}

		//
		// PowerState
		// Device power states
		//
		private enum PowerState
		{
			/// <summary>
			/// The members after -1 number on from 0, so D0 is 0 and D4 is 4.
			/// </summary>
			PwrDeviceUnspecified = -1,
			D0,
			D1,
			D2,
			D3,
			D4,
			PwrDeviceMaximum
		}

		//
		// Init
		// Loads WiFi Interface
		//
		public static void Init() {
			lock(WiFiLock) {
				if ( DriverHandle != IntPtr.Zero )
					throw new IOException("Wireless connection already initialized!");
				// Share mode 0 opens the device exclusively; when that fails DriverHandle stays
				// zero and the system error text is thrown.
				IntPtr handle = CreateFile(NDIS_FILE_NAME, GENERIC_READ | GENERIC_WRITE, 0, 0, OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, INVALID_HANDLE_VALUE);
				if ( handle == new IntPtr(INVALID_HANDLE_VALUE) )
					throw new IOException(String.Format("WiFiMan: {0}", GetLastErrorMessage()));
				DriverHandle = handle;
			}
		}

		//
		// shouldIgnore
		// Decides if network layer should be ignored when
		// getting list of devices
		// 
		private static bool shouldIgnore(string name) {
			// Matching is by prefix, so a name that starts with any listed entry is ignored.
			foreach(string prefix in ignoreDevices) {
				if ( name.StartsWith(prefix))
					return true;
			}
			return false;
		}

		//
		// PowerDown
		// Changes power state to minimum
		//
		public static void PowerDown() {
			try {
				// The name is the fixed GUID prefix joined to dev; D4 is first requested through
				// DevicePowerNotify and then set directly, and both return codes are discarded.
				string devname = @"{98C5250D-C29A-4985-AE5F-AFE5367E5006}\" + dev;
				DevicePowerNotify(devname, PowerState.D4, 1);
				SetDevicePower(devname, 1, PowerState.D4);
			} catch(Exception) {}
		}	
		//
		// PowerUp
		// Changes power state to maximum
		//
		public static void PowerUp() {
			try {
				string devname = @"{98C5250D-C29A-4985-AE5F-AFE5367E5006}\" + dev;

				// Same two-step change as PowerDown, but to D0.
				DevicePowerNotify(devname, PowerState.D0, 1);
				SetDevicePower(devname, 1, PowerState.D0);
			} catch(Exception) {}
		}	
	

		//
		// OID_802_11_TX_POWER_LEVEL
		//

		// Set power level to given value
		public static uint TxPowerLevel {

			// Write-only property: the value goes to the driver as the Data word, with the whole
			// record as input and no output buffer.
			set {
				lock (WiFiLock) {                    
					unsafe {
						// pin buffer
						fixed (byte* bptr = Buffer){
							// Treat buffer as OID structure
							NDISUIO_SET_OID* echo = (NDISUIO_SET_OID*)bptr;
							// Set data
							(*echo).Oid  = OID.OID_802_11_TX_POWER_LEVEL;
							(*echo).Data = value;

							// Convert device name to char array
							char[] devNameArray = (dev + '\0').ToCharArray();
							// Pin array
							fixed (char *devname = devNameArray) {
								// Set device name
								(*echo).ptcDeviceName  = devname;

								int bytesReturned;

								// The call must stay inside both fixed blocks, because the record
								// points at the pinned name array.
								if (! DeviceIoControl ( DriverHandle,
									IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
									new IntPtr(bptr),       
									sizeof(NDISUIO_SET_OID),
									IntPtr.Zero,      
									0,
									out bytesReturned, //BytesRet
									IntPtr.Zero
									)) {
									// GetLastErrorMessage runs right after the failed call, before
									// any other platform call can replace the captured error.
									throw new IOException(String.Format("WiFiMan: {0}", GetLastErrorMessage()));
								}
							}
						}
					}
				}               
			}
		}   

		// 
		// OID_802_11_INFRASTRUCTURE_MODE
		//

		// Set network to infrastruture or AdHoc
		public static NDIS_802_11_NETWORK_INFRASTRUCTURE NetworkMode {
			set {
				lock(WiFiLock) {
					unsafe {
						fixed (byte *bptr = Buffer) {
							NDISUIO_SET_OID* echo = (NDISUIO_SET_OID*) bptr;
							(*echo).Oid = OID.OID_802_11_INFRASTRUCTURE_MODE;
							// The enum is sent as its plain numeric value in the Data word.
							(*echo).Data = (uint) value;

							char[] devArray = (dev + '\0').ToCharArray();
							fixed (char *devname = devArray) {
								(*echo).ptcDeviceName = devname;
								int bytesReturned;
								// The input length is the record size plus 4, and Buffer is also
								// the output with length 0, so nothing is written back.
								if (!DeviceIoControl(DriverHandle, IOCTL.IOCTL_NDISUIO_SET_OID_VALUE, new IntPtr(bptr), (sizeof(NDISUIO_SET_OID) + 4), new IntPtr(bptr), 0, out bytesReturned, IntPtr.Zero)) {
									throw new IOException(String.Format("WiFiMan: {0}", GetLastErrorMessage()));
								}
							}
						}
					}
				}
			}
		}

		//
		// OID_802_11_AUTHENTICATION_MODE
		// 
		
		// Set auth mode
		public static NDIS_802_11_AUTHENTICATION_MODE AuthenticationMode {
			set {
				lock(WiFiLock) {
					unsafe {
						fixed (byte *bptr = Buffer) {
							NDISUIO_SET_OID* echo = (NDISUIO_SET_OID*) bptr;
							(*echo).Oid = OID.OID_802_11_AUTHENTICATION_MODE;
							// The int is reinterpreted bit for bit as uint through a pointer, so a
							// negative enum value keeps its bit pattern in Data.
							int newval = (int )value;
							(*echo).Data = *((uint*) (&newval));

							char[] devArray = (dev + '\0').ToCharArray();
							fixed (char *devname = devArray) {
								(*echo).ptcDeviceName = devname;
								int bytesReturned;
								if (!DeviceIoControl(DriverHandle, IOCTL.IOCTL_NDISUIO_SET_OID_VALUE, new IntPtr(bptr), sizeof(NDISUIO_SET_OID), new IntPtr(bptr),  0, out bytesReturned, IntPtr.Zero)) {
									throw new IOException(String.Format("WiFiMan: {0}", GetLastErrorMessage()));
								}
							}
						}
					}
				}
			}
		}

		//
		// OID_802_11_BSSID_LIST_SCAN
		//

		// Start AP Scanning
		internal static unsafe void StartAPScan() {
			// Only asks the driver to start a scan; this method returns no results.
			lock(WiFiLock) {
				unsafe {
					fixed (byte *bptr = Buffer) {
						NDISUIO_SET_OID* echo = (NDISUIO_SET_OID*) bptr;
						(*echo).Oid = OID.OID_802_11_BSSID_LIST_SCAN;
                    
						// Convert device name to char array
						char[] devArray = (dev + '\0').ToCharArray();
						fixed (char *devname = devArray) {
							// Set device name
							(*echo).ptcDeviceName  = devname;

							int bytesReturned;

							// The same record is both input and output, each sized to one
							// NDISUIO_SET_OID.
							if (! DeviceIoControl ( DriverHandle,
								IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
								new IntPtr(bptr),       
								sizeof(NDISUIO_SET_OID),
								new IntPtr(bptr), // Yes, send NDISUIO_SET_OID also
								sizeof(NDISUIO_SET_OID),
								out bytesReturned, //BytesRet
								IntPtr.Zero
								)) {
								throw new IOException(String.Format("WiFiMan(StartAPScan): {0}", GetLastErrorMessage()));
							}
						}
					}
				}
			}
		}   

		//
		// OID_802_11_BSSID_LIST
		//

		// Get list of APs visible in area
		internal static Hashtable ScanAPList(string dev) {
			StartAPScan();
			return GetAPList(dev);
		}
	

		//
		// OID_802_11_DISASSOCIATE
		//

		// Disassociate from current network
		internal static unsafe void DisassociateAP(string dev) {
			// The dev parameter hides the static field, so this call targets the adapter named by
			// the argument.
			lock(WiFiLock) {
				unsafe {
					fixed (byte *bptr = Buffer) {
						NDISUIO_SET_OID* echo = (NDISUIO_SET_OID*) bptr;
						(*echo).Oid = OID.OID_802_11_DISASSOCIATE;
                    
						// Convert device name to char array
						char[] devArray = (dev + '\0').ToCharArray();
						fixed (char *devname = devArray) {
							// Set device name
							(*echo).ptcDeviceName  = devname;

							int bytesReturned;

							if (! DeviceIoControl ( DriverHandle,
								IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
								new IntPtr(bptr),       
								sizeof(NDISUIO_SET_OID),
								new IntPtr(bptr),      
								0,
								out bytesReturned, //BytesRet
								IntPtr.Zero
								)) {
								throw new IOException(String.Format("WiFiMan: {0}", GetLastErrorMessage()));
							}
							// SSID is set to this fixed text only after the driver accepts the
							// request; a failure throws first and leaves it unchanged.
							SSID="Wireless&";
						}
					}
				}
			}               
		}


		//
		// Close
		// Close wireless connection
		//
		public static void Close() {
			// Takes WiFiLock, so no request is using the handle, and ignores CloseHandle's result.
			lock(WiFiLock) {
				CloseHandle(DriverHandle);
				DriverHandle = IntPtr.Zero;
			}
		}   

		//
		// GetLastErrorMessage
		// Returns Last error message
		public static string GetLastErrorMessage() {
			StringBuilder _lastErrorMessage = new StringBuilder(1024);
			// Reads the thread's last Win32 error and formats the system text for it into a
			// 1024-character buffer.
			FormatMessage(FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS,
				null,
				Marshal.GetLastWin32Error(),
				1024,
				_lastErrorMessage,
				1024,
				IntPtr.Zero);
			return _lastErrorMessage.ToString();
		}
	}
}
