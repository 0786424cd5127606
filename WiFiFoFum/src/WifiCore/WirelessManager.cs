/*
 * Drives a wireless adapter through one handle opened on a driver file. Init opens the handle, the
 * write-only properties and the scan and disassociate calls send DeviceIoControl requests through
 * it, and Close releases it. All of these share a static handle, a static scratch Buffer and
 * WiFiLock, and each driver call runs under that lock. Init must run first, and CurrentDevice must
 * be set before any property that reads its Name. NdisDevice holds one adapter's name, description
 * and access points, and forwards scan and association calls here, which reject any device that is
 * not CurrentDevice. AccessPoint holds one scan result and formats it as a comma-separated line.
 */
namespace WifiCore
{
	using System;
	using System.Collections;
	using System.Text;
	using System.Runtime.InteropServices;

	public partial class WirelessManager : IEnumerable
	{
		/// <summary>
		/// Every coredll import sets SetLastError, so GetLastErrorMessage can read the failing
		/// call's code through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("coredll.dll", SetLastError=true)]
		static extern bool DeviceIoControl(
			IntPtr hDevice, // handle to device of interest 
			IOCTL dwIoControlCode, // control code of operation to perform
			IntPtr lpInBuffer, // pointer to buffer to supply input data 
			int nInBufferSize, // size of input buffer 
			IntPtr lpOutBuffer, // pointer to buffer to receive output data
			int nOutBufferSize, // size of output buffer
			out int lpBytesReturned, // pointer to variable to receive output byte count 
			IntPtr lpOverlapped // pointer to overlapped structure for asynchronous operation 
			);
		[DllImport("coredll.dll", SetLastError=true)]
		static extern bool ReadFile(
			IntPtr hFile,              
			IntPtr lpBuffer,          
			int nNumberOfBytesToRead,               
			out int lpNumberOfBytesRead,      
			IntPtr lpOverlapped    
			);

		/// <summary>
		/// Init opens the driver file through this import, passing security attributes and the
		/// template handle as plain integers.
		/// </summary>
		[DllImport("coredll.dll", SetLastError=true)]
		static extern IntPtr CreateFile(string FileName,
										uint DesiredAccess,
										uint ShareMode,
										uint SecurityAttributes,
										uint CreationDisposition,
										uint FlagsAndAttributes,
										int hTemplateFile);

		[DllImport("coredll.dll", SetLastError=true)]
		public static extern bool CloseHandle(IntPtr h); 

		[DllImport("coredll.dll", SetLastError=true)]
		static extern int FormatMessage(
											int dwFlags, 
											string lpSource,  
											int dwMessageId,  
											int dwLanguageId,  
											StringBuilder lpBuffer,  
											int nSize,  
											IntPtr Arguments);

		/// <summary>
		/// Init combines these two flags to open the driver for both reading and writing.
		/// </summary>
		const uint GENERIC_READ	  = 0x80000000;
		const uint GENERIC_WRITE  = 0x40000000;

		const uint OPEN_EXISTING         = 3;
		const uint FILE_ATTRIBUTE_NORMAL = 0x80;

		/// <summary>
		/// CreateFile returns this value on failure, and Init compares the returned handle against
		/// it wrapped in an IntPtr.
		/// </summary>
		const int INVALID_HANDLE_VALUE = -1;
		const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
		const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
		const int ERROR_NO_MORE_ITEMS = 0x103;
		const int FILE_FLAG_OVERLAPPED = 0x40000000;

		/// <summary>
		/// Zero means no driver is open: Init refuses to run unless it is zero, and Close sets it
		/// back to zero.
		/// </summary>
		static IntPtr DriverHandle	= IntPtr.Zero;
		/// <summary>
		/// Guards DriverHandle, Buffer, current and devices, because every caller works on the same
		/// static state.
		/// </summary>
		static object WiFiLock		= new object();

		static uint FILE_SHARE_READ = 0x00000001; 
		static uint FILE_SHARE_WRITE = 0x00000002; 

		/// <summary>
		/// Shared scratch area of 0x500 * 0x14 = 25600 bytes. Each OID request overlays
		/// NDISUIO_SET_OID at its start and Read fills it, so it is pinned and used only while
		/// WiFiLock is held.
		/// </summary>
		static byte[] Buffer		= new byte[0x500 * 0x14];


		[DllImport("WiFiUtils.dll")]
		public static extern int OpenAdaptorReturnHandle();

		[DllImport("ndissupport.dll")]
		public static unsafe extern int TestMalc(char* s, int i);
		/// <summary>
		/// Writes src's UTF-16 chars and then a '\0' to dest with no bounds check, so dest needs
		/// room for src.Length + 1 chars; for example "ab" writes 3 chars, or 6 bytes.
		/// </summary>
		internal static unsafe void StringToPointer(string src, System.IntPtr dest)
		{
			int i;
			char* spot = (char*)dest.ToPointer();

			for(i=0;i<src.Length;i++)
			{
				spot[i] = src[i];
			}
			spot[i] = '\0';
		}

		const string NDIS_FILE_NAME = @"UIO1:";
		/// <summary>
		/// Opens the driver file with share mode 0 and OPEN_EXISTING, and stores the handle for
		/// every later call. It throws IOException if the driver is already open or if CreateFile
		/// fails, and in both cases DriverHandle is left unchanged.
		/// </summary>
		public static void Init()
		{
			lock (WiFiLock)
			{
				//Already Initialized ?
				if (DriverHandle != IntPtr.Zero)
				{
					throw new System.IO.IOException("Wireless connection already initialized!");
				}
	
				IntPtr handle = CreateFile(NDIS_FILE_NAME, GENERIC_READ | GENERIC_WRITE, 0,
					0, OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, INVALID_HANDLE_VALUE);
				if (handle == new IntPtr(INVALID_HANDLE_VALUE))
					throw new System.IO.IOException("WiFiMan: "+GetLastErrorMessage());
				DriverHandle = handle;

			}//lock
		}

		/// <summary>
		/// Starts empty, and Close resets it to empty.
		/// </summary>
		private static NdisDevice[] devices = new NdisDevice[0];
		/// <summary>
		/// Devices hands out a copy, so callers can't replace entries. GetEnumerator walks the
		/// static array itself, so every instance enumerates the same list.
		/// </summary>
		public static NdisDevice [] Devices { get { return (NdisDevice[])devices.Clone(); } }
		public IEnumerator GetEnumerator() { return devices.GetEnumerator(); }

		private static NdisDevice current = null;
		public static NdisDevice CurrentDevice { 
			get 
			{ 
				return current; 
			}
			// Changing from one current device to another reopens the driver. Close clears current
			// and empties devices, so the list is saved before Close and Init and restored
			// afterwards. With no current device, the handle is kept as it is. A null value throws
			// when its Name is read.
			set
			{
				string tempString = value.Name + '\0';
				if(current != null)
				{
					NdisDevice[] found = devices;
					Close();
					Init();
					devices = found;
				}

				current = value;
			}
		}

		/// <summary>
		/// Reads at most 100 bytes into the start of Buffer and only logs success or failure with
		/// the system error text; it never throws.
		/// </summary>
		public static unsafe void Read()
		{
			int bytesReturned;

			lock (WiFiLock)
			{
				fixed (byte* input = &Buffer[0])
				{
					if(ReadFile(DriverHandle,(IntPtr)input,100,out bytesReturned,IntPtr.Zero))
					{
						Console.WriteLine("read successful " + bytesReturned);
					}
					else
					{
						Console.WriteLine("read failed " + bytesReturned);
						Console.WriteLine("WiFiMan: "+GetLastErrorMessage());
					}
				}//fixed
			}//lock
		}

		/// <summary>
		/// Sends a fixed two-byte input with an output size of 0, and throws IOException with the
		/// system error text if the driver rejects it.
		/// </summary>
		public static unsafe void SetEtherType()
		{
			lock (WiFiLock)
			{
				byte[] buffer = new byte[2];
				buffer[0] = (byte)0x8e;
				buffer[1] = (byte)0x88;

				int bytesReturned;
				fixed (byte* input = &buffer[0])
				{
					if(!DeviceIoControl(DriverHandle, IOCTL.IOCTL_NDISUIO_SET_ETHER_TYPE, 
						(IntPtr)input, buffer.Length, (IntPtr)input, 0, 
						out bytesReturned, IntPtr.Zero))
									throw new System.IO.IOException("WiFiMan: "+GetLastErrorMessage());
					Console.WriteLine("Done");
				}
			}//lock
		}

		/// <summary>
		/// Write-only. Like the other OID setters below, it builds an NDISUIO_SET_OID at the start
		/// of Buffer with the OID and value, points ptcDeviceName at a pinned, null-terminated copy
		/// of CurrentDevice.Name, and sends a set-OID request. It throws if CurrentDevice is null
		/// or if the driver call fails.
		/// </summary>
		public static unsafe uint RTSThreshold
		{
			set
			{
				lock (WiFiLock)
				{
					int bytesReturned;

					NDISUIO_SET_OID* info;
					fixed (byte* input = &Buffer[0])
					{
						info = (NDISUIO_SET_OID*)input;
						info->Oid = OID.OID_802_11_RTS_THRESHOLD;
						info->Data = value;
						char[] devName = (CurrentDevice.Name + '\0').ToCharArray();
						// The name pointer is valid only while devName stays pinned, so the driver
						// call has to stay inside this block.
						fixed(char* c = &devName[0])
						{
							info->ptcDeviceName = c;
							if(!DeviceIoControl(DriverHandle,IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
								(IntPtr)input,sizeof(NDISUIO_SET_OID),(IntPtr)input,0,out bytesReturned,IntPtr.Zero))
									throw new System.IO.IOException("WiFiMan: "+GetLastErrorMessage());
						}//fixed
					}
				}//lock
			}
		}

		/// <summary>
		/// Same request as RTSThreshold, but with the fragmentation-threshold OID.
		/// </summary>
		public static unsafe uint FragmentationThreshold
		{
			set
			{
				lock (WiFiLock)
				{
					int bytesReturned;

					NDISUIO_SET_OID* info;
					fixed (byte* input = &Buffer[0])
					{
						info = (NDISUIO_SET_OID*)input;
						info->Oid = OID.OID_802_11_FRAGMENTATION_THRESHOLD;
						info->Data = value;
						char[] devName = (CurrentDevice.Name + '\0').ToCharArray();
						fixed(char* c = &devName[0])
						{
							info->ptcDeviceName = c;
							if(!DeviceIoControl(DriverHandle,IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
								(IntPtr)input,sizeof(NDISUIO_SET_OID),(IntPtr)input,0,out bytesReturned,IntPtr.Zero))
									throw new System.IO.IOException("WiFiMan: "+GetLastErrorMessage());
						}//fixed
					}
				}//lock
			}
		}

		
		/// <summary>
		/// The enum value is cast to uint to fill the Data field of the request.
		/// </summary>
		public static unsafe NDIS_802_11_POWER_MODE PowerMode
		{
			set
			{
				lock (WiFiLock)
				{
					int bytesReturned;

					NDISUIO_SET_OID* info;
					fixed (byte* input = &Buffer[0])
					{
						info = (NDISUIO_SET_OID*)input;
						info->Oid = OID.OID_802_11_POWER_MODE;
						info->Data = (uint)value;
						char[] devName = (CurrentDevice.Name + '\0').ToCharArray();
						fixed(char* c = &devName[0])
						{
							info->ptcDeviceName = c;
							if(!DeviceIoControl(DriverHandle,IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
								(IntPtr)input,sizeof(NDISUIO_SET_OID),(IntPtr)input,0,out bytesReturned,IntPtr.Zero))
									throw new System.IO.IOException("WiFiMan: "+GetLastErrorMessage());
						}//fixed
					}
				}//lock
			}
		}

		
		/// <summary>
		/// Same pattern as PowerMode; the enum is cast to uint for Data.
		/// </summary>
		public static unsafe NDIS_802_11_NETWORK_TYPE NetworkTypeInUse
		{
			set
			{
				lock (WiFiLock)
				{
					int bytesReturned;

					NDISUIO_SET_OID* info;
					fixed (byte* input = &Buffer[0])
					{
						info = (NDISUIO_SET_OID*)input;
						info->Oid = OID.OID_802_11_NETWORK_TYPE_IN_USE;
						info->Data = (uint)value;
						char[] devName = (CurrentDevice.Name + '\0').ToCharArray();
						fixed(char* c = &devName[0])
						{
							info->ptcDeviceName = c;
							if(!DeviceIoControl(DriverHandle,IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
								(IntPtr)input,sizeof(NDISUIO_SET_OID),(IntPtr)input,0,out bytesReturned,IntPtr.Zero))
								throw new System.IO.IOException("WiFiMan: "+GetLastErrorMessage());
						}//fixed
					}
				}//lock
			}
		}
		
		/// <summary>
		/// Unlike the other setters, passes IntPtr.Zero as the output buffer; the output size is 0
		/// either way.
		/// </summary>
		public static unsafe uint TxPowerLevel
		{
			set
			{
				lock (WiFiLock)
				{
					int bytesReturned;

					NDISUIO_SET_OID* info;
					fixed (byte* input = &Buffer[0])
					{
						info = (NDISUIO_SET_OID*)input;
						info->Oid = OID.OID_802_11_TX_POWER_LEVEL;
						info->Data = value;
						char[] devName = (CurrentDevice.Name + '\0').ToCharArray();
						fixed(char* c = &devName[0])
						{
							info->ptcDeviceName = c;
							if(!DeviceIoControl(DriverHandle,IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
								(IntPtr)input,sizeof(NDISUIO_SET_OID),IntPtr.Zero,0,out bytesReturned,IntPtr.Zero))
								throw new System.IO.IOException("WiFiMan: "+GetLastErrorMessage());
						}//fixed
					}
				}//lock
			}
		}

		/// <summary>
		/// Sends the infrastructure-mode OID, with the enum cast to uint.
		/// </summary>
		public static unsafe NDIS_802_11_NETWORK_INFRASTRUCTURE NetworkMode
		{
			set
			{
				lock (WiFiLock)
				{
					int bytesReturned;

					NDISUIO_SET_OID* info;
					fixed (byte* input = &Buffer[0])
					{
						info = (NDISUIO_SET_OID*)input;
						info->Oid = OID.OID_802_11_INFRASTRUCTURE_MODE;
						info->Data = (uint)value;
						char[] devName = (CurrentDevice.Name + '\0').ToCharArray();
						fixed(char* c = &devName[0])
						{
							info->ptcDeviceName = c;
							if(!DeviceIoControl(DriverHandle,IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
								(IntPtr)input,sizeof(NDISUIO_SET_OID),(IntPtr)input,0,out bytesReturned,IntPtr.Zero))
								throw new System.IO.IOException("WiFiMan: "+GetLastErrorMessage());
						}//fixed
					}
				}//lock
			}
		}


		/// <summary>
		/// Sends the authentication-mode OID, with the enum cast to uint.
		/// </summary>
		public static unsafe NDIS_802_11_AUTHENTICATION_MODE AuthenticationMode
		{
			set
			{
				lock (WiFiLock)
				{
					int bytesReturned;

					NDISUIO_SET_OID* info;
					fixed (byte* input = &Buffer[0])
					{
						info = (NDISUIO_SET_OID*)input;
						info->Oid = OID.OID_802_11_AUTHENTICATION_MODE;
						info->Data = (uint)value;
						char[] devName = (CurrentDevice.Name + '\0').ToCharArray();
						fixed(char* c = &devName[0])
						{
							info->ptcDeviceName = c;
							if(!DeviceIoControl(DriverHandle,IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
								(IntPtr)input,sizeof(NDISUIO_SET_OID),(IntPtr)input,0,out bytesReturned,IntPtr.Zero))
									throw new System.IO.IOException("WiFiMan: "+GetLastErrorMessage());
						}//fixed
					}
				}//lock
			}
		}

		/// <summary>
		/// Asks the driver to start a BSSID scan. dev is compared to CurrentDevice by reference
		/// before the lock is taken. Only the OID is written, and the output size equals the
		/// request size, unlike the setters, which pass 0.
		/// </summary>
		internal static unsafe void StartAPScan(NdisDevice dev)
		{
			Debug.WriteLine("scanning with " + dev.Name);
			if(dev != CurrentDevice)
				throw new System.IO.IOException("WiFiMan: The device isn't the currently open one!");

			lock (WiFiLock)
			{
				int bytesReturned;

				NDISUIO_SET_OID* info;
				fixed (byte* input = &Buffer[0])
				{
					info = (NDISUIO_SET_OID*)input;
					info->Oid = OID.OID_802_11_BSSID_LIST_SCAN;
					char[] devName = (CurrentDevice.Name + '\0').ToCharArray();
					fixed(char* c = &devName[0])
					{
						info->ptcDeviceName = c;
						if(!DeviceIoControl(DriverHandle,IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
							(IntPtr)input,sizeof(NDISUIO_SET_OID),(IntPtr)input,sizeof(NDISUIO_SET_OID),out bytesReturned,IntPtr.Zero))
						{
							Debug.WriteLine("bytesReturned=" + bytesReturned);
							throw new System.IO.IOException("WiFiMan(StartAPScan): "+GetLastErrorMessage());
						}
						Debug.WriteLine("bytesReturned=" + bytesReturned);
						Debug.WriteLine("scan successful");
					}//fixed
				}
			}//lock
		}
		
		/// <summary>
		/// Starts a scan and then returns GetAPList's result for dev. StartAPScan repeats the
		/// device check, and if the scan request fails it throws before GetAPList runs.
		/// </summary>
		internal static Hashtable ScanAPList(NdisDevice dev)
		{
			if(dev != CurrentDevice)
				throw new System.IO.IOException("WiFiMan: The device isn't the currently open one!");

			StartAPScan(dev);
			return GetAPList(dev);
		}

		/// <summary>
		/// Sends the disassociate OID for the current device. SSID is assigned only after the
		/// driver call succeeds; on failure the method throws first.
		/// </summary>
		internal static unsafe void DisassociateAP(NdisDevice dev)
		{
			if(dev != CurrentDevice)
				throw new System.IO.IOException("WiFiMan: The device isn't the currently open one!");

			lock (WiFiLock)
			{
				int bytesReturned;

				NDISUIO_SET_OID* info;
				fixed (byte* input = &Buffer[0])
				{
					info = (NDISUIO_SET_OID*)input;
					info->Oid = OID.OID_802_11_DISASSOCIATE;
					char[] devName = (CurrentDevice.Name + '\0').ToCharArray();
					fixed(char* c = &devName[0])
					{
						info->ptcDeviceName = c;
						if(!DeviceIoControl(DriverHandle,IOCTL.IOCTL_NDISUIO_SET_OID_VALUE,
							(IntPtr)input,sizeof(NDISUIO_SET_OID),(IntPtr)input,0,out bytesReturned,IntPtr.Zero))
							throw new System.IO.IOException("WiFiMan: "+GetLastErrorMessage());
						SSID = "Wireless&";
					}//fixed
				}
			}//lock
		}
		/// <summary>
		/// Releases the handle and clears DriverHandle, current and devices under the lock, so Init
		/// can run again; the CurrentDevice setter relies on this.
		/// </summary>
		public static void Close()
		{
			lock (WiFiLock)
			{
				CloseHandle(DriverHandle);
				DriverHandle = IntPtr.Zero;
				current = null;
				devices = new NdisDevice[0];
			}//lock
		}

		/// <summary>
		/// Turns the last Win32 error into system text in a 1024-char buffer. It must run right
		/// after the failed import, before another SetLastError call replaces the code.
		/// FormatMessage's result is not checked, so an unknown code gives an empty string.
		/// </summary>
		public static string GetLastErrorMessage()
		{

			StringBuilder buff = new StringBuilder(1024);

			FormatMessage(FORMAT_MESSAGE_IGNORE_INSERTS| FORMAT_MESSAGE_FROM_SYSTEM,
				null,Marshal.GetLastWin32Error(),1024,buff,1024,IntPtr.Zero);

			return buff.ToString();
		}
	}

	/// <summary>
	/// One adapter's name and description plus its known access points. Its scan and association
	/// members forward to WirelessManager, which throws unless this object is CurrentDevice.
	/// </summary>
	public class NdisDevice
	{
		string name, description;
		public NdisDevice(string name, string desc)
		{
			this.name = name;
			this.description = desc;

			accessPoints = new AccessPoint[0];
			accessPointsHashtable = new Hashtable();
		}

		public string Name { get { return this.name; } }
		public string Description { get { return this.description; } }
		
		/// <summary>
		/// Internal so that WifiCore code can replace it; the public AccessPoints property returns
		/// a copy.
		/// </summary>
		internal AccessPoint[] accessPoints = new AccessPoint[0];
		internal Hashtable accessPointsHashtable;
		public AccessPoint [] AccessPoints { get { return (AccessPoint[])this.accessPoints.Clone(); } }

		/// <summary>
		/// The getter asks GetAssociatedAP for a MAC and searches accessPoints in order using
		/// MacAddress.Equals. It returns null when nothing matches, including when the list is
		/// empty. Setting null disassociates; any other value is passed to SetAssociatedAP.
		/// </summary>
		public AccessPoint CurrentAP
		{
			get
			{
				AccessPoint current = null;
				MacAddress currentMac = WirelessManager.GetAssociatedAP(this);
				
				for(int i=0; i<accessPoints.Length; i++)
				{
					if(accessPoints[i].mac.Equals(currentMac))
					{
						current = accessPoints[i];
						break;
					}
				}

				return current;
			}
			set
			{
				if(value == null)
				{
					WirelessManager.DisassociateAP(this);
				}
				else
				{
					WirelessManager.SetAssociatedAP(this, value);
				}
			}
		}

		public void StartAPScan()
		{
			WirelessManager.StartAPScan(this);
		}

		public Hashtable GetAPList()
		{
			return WirelessManager.GetAPList(this);
		}

		public Hashtable ScanAPList()
		{
			return WirelessManager.ScanAPList(this);
		}

		/// <summary>
		/// Shows the description rather than the adapter name.
		/// </summary>
		public override string ToString()
		{
			return this.description;
		}

	}




	/// <summary>
	/// One scan result. Only WifiCore code can construct it, and SignalStrength is the only public
	/// property that can be changed afterwards.
	/// </summary>
	public class AccessPoint
	{
		internal AccessPoint(MacAddress m, int sign, NDIS_802_11_NETWORK_INFRASTRUCTURE infr, 
			string id, int priv, int chan, Rates rates)
		{
			this.mac = m;
			this.rates = rates;
			this.signalStrength = sign;
			this.inf = infr;
			this.ssid = id;
			this.privacy = priv;
			this.channel = chan;
		}

		public Rates SupportedRates 
		{ 
			get 
			{
				return rates;
			}
		}


		public int Channel { get { return this.channel; } }
		public string SSID { get { return ssid; } }
		public NDIS_802_11_NETWORK_INFRASTRUCTURE InfrastructureMode { get { return inf; } }
		public int Privacy { get { return this.privacy; } }
		public MacAddress MAC { get { return mac; } }
		public int SignalStrength 
		{
			get
			{ 
				return signalStrength; 
			}
			set
			{
				signalStrength = value;
			}
		}

		internal string ssid;
		internal NDIS_802_11_NETWORK_INFRASTRUCTURE inf;
		internal MacAddress mac;
		internal int signalStrength;
		internal int channel;
		internal int privacy;
		internal Rates rates;

		/// <summary>
		/// Builds a comma-separated line. Privacy 1 gives "WEP" and any other value gives "None";
		/// any mode other than infrastructure gives "AdHoc". For example, privacy 1,
		/// infrastructure, SSID "home", signal -60 and channel 6 give
		/// "WEP,Infrastructure,home,&lt;MAC text&gt;,-60,6".
		/// </summary>
		public override string ToString()
		{
			string formatString =  "{0},{1},{2},{3},{4},{5}";
			object[] arr = new object[] { privacy == 1 ? "WEP" : "None",
											inf == NDIS_802_11_NETWORK_INFRASTRUCTURE.Ndis802_11Infrastructure ? "Infrastructure" : "AdHoc",
											ssid,												
											mac,
											signalStrength,
											channel };
			
			return String.Format(formatString,arr);
		}
	}
}
