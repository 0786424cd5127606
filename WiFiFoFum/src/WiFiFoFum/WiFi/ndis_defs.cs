/*
 * Declares the control-code and identifier tables and the native-layout structs used to query and
 * set 802.11 adapter data through a driver interface. The IOCTL and OID enums are internal code
 * tables, and the two OID structs carry an OID member that ties them to that table. The payload
 * structs mirror native layouts using default sequential layout, except where an explicit Pack is
 * set.
 */
using System.Runtime.InteropServices;

namespace WiFiFoFum.WiFi
{
	#region enum IOCTL
	/// <summary>
	/// Members are not in numeric order: OPEN_DEVICE has the lowest value, so declaration order
	/// carries no meaning.
	/// </summary>
	internal enum IOCTL : int{
		IOCTL_NDISUIO_QUERY_BINDING = 0x12C80C,   
		IOCTL_NDISUIO_BIND_WAIT = 0x12C810,
		IOCTL_NDISUIO_OPEN_DEVICE = 0x12C800,
		IOCTL_NDISUIO_QUERY_OID_VALUE = 0x12C804,
		IOCTL_NDISUIO_SET_OID_VALUE = 0x12C814
	}
	#endregion

	
	#region enum OID
	/// <summary>
	/// Member order is not numeric either. INFRASTRUCTURE_MODE sits between RSSI_TRIGGER and
	/// FRAGMENTATION_THRESHOLD but has a lower value than both.
	/// </summary>
	internal enum OID : int{
		OID_802_11_BSSID = 0x0D010101,
		OID_802_11_SSID = 0x0D010102,
		OID_802_11_NETWORK_TYPES_SUPPORTED = 0x0D010203,
		OID_802_11_NETWORK_TYPE_IN_USE = 0x0D010204,
		OID_802_11_TX_POWER_LEVEL = 0x0D010205,
		OID_802_11_RSSI = 0x0D010206,
		OID_802_11_RSSI_TRIGGER = 0x0D010207,
		OID_802_11_INFRASTRUCTURE_MODE = 0x0D010108,
		OID_802_11_FRAGMENTATION_THRESHOLD = 0x0D010209,
		OID_802_11_RTS_THRESHOLD = 0x0D01020A,
		OID_802_11_NUMBER_OF_ANTENNAS = 0x0D01020B,
		OID_802_11_RX_ANTENNA_SELECTED = 0x0D01020C,
		OID_802_11_TX_ANTENNA_SELECTED = 0x0D01020D,
		OID_802_11_SUPPORTED_RATES = 0x0D01020E,
		OID_802_11_DESIRED_RATES = 0x0D010210,
		OID_802_11_CONFIGURATION = 0x0D010211,
		OID_802_11_STATISTICS = 0x0D020212,
		OID_802_11_ADD_WEP = 0x0D010113,
		OID_802_11_REMOVE_WEP = 0x0D010114,
		OID_802_11_DISASSOCIATE = 0x0D010115,
		OID_802_11_POWER_MODE = 0x0D010216,
		OID_802_11_BSSID_LIST = 0x0D010217, 
		OID_802_11_AUTHENTICATION_MODE = 0x0D010118, 
		OID_802_11_PRIVACY_FILTER = 0x0D010119, 
		OID_802_11_BSSID_LIST_SCAN = 0x0D01011A, 
		OID_802_11_WEP_STATUS = 0x0d01011B,
		OID_802_11_RELOAD_DEFAULTS = 0x0D01011C
	}
	#endregion

	#region struct NDIS_802_11_STATISTICS
	/// <summary>
	/// Under default sequential layout the twelve longs need 8-byte alignment. Four bytes of
	/// padding therefore follow Length, and the struct marshals as 8 + 12 * 8 = 104 bytes. Every
	/// field is private, so code outside the struct cannot read the counters.
	/// </summary>
	public struct NDIS_802_11_STATISTICS{
		private uint Length;                 // Length of structure
		private long TransmittedFragmentCount;
		private long MulticastTransmittedFrameCount;
		private long FailedCount;
		private long RetryCount;
		private long MultipleRetryCount;
		private long RTSSuccessCount;
		private long RTSFailureCount;
		private long ACKFailureCount;
		private long FrameDuplicateCount;
		private long ReceivedFragmentCount;
		private long MulticastReceivedFrameCount;
		private long FCSErrorCount;
	}
	#endregion

	#region enum NDIS_802_11_NETWORK_TYPE
	/// <summary>
	/// The members have no explicit values, so FH is 0, DS is 1, and NetworkTypeMax is 2, equal to
	/// the number of real types before it.
	/// </summary>
	public enum NDIS_802_11_NETWORK_TYPE{
		Ndis802_11FH,
		Ndis802_11DS,
		Ndis802_11NetworkTypeMax
	}
	#endregion
	
	#region enum NDIS_802_11_NETWORK_INFRASTRUCTURE
	/// <summary>
	/// AutoUnknown is 2 and InfrastructureMax is 3. The enum is int-backed, so it takes 4 bytes
	/// where it is embedded in NDIS_WLAN_BSSID.
	/// </summary>
	public enum NDIS_802_11_NETWORK_INFRASTRUCTURE{
		Ndis802_11IBSS,
		Ndis802_11Infrastructure,
		Ndis802_11AutoUnknown,
		Ndis802_11InfrastructureMax
	}
	#endregion

	#region enum NDIS_802_11_AUTHENTICATION_MODE
	public enum NDIS_802_11_AUTHENTICATION_MODE{
		Ndis802_11AuthModeOpen,
		Ndis802_11AuthModeShared,
		Ndis802_11AuthModeAutoSwitch,      
		Ndis802_11AuthModeMax            
	}
	#endregion

	#region enum NDIS_802_11_PRIVACY_FILTER
	public enum NDIS_802_11_PRIVACY_FILTER{
		Ndis802_11PrivFilterAcceptAll,
		Ndis802_11PrivFilter8021xWEP
	}
	#endregion

	#region enum NDIS_802_11_WEP_STATUS
	public enum NDIS_802_11_WEP_STATUS{
		Ndis802_11WEPEnabled,
		Ndis802_11WEPDisabled,
		Ndis802_11WEPKeyAbsent,
		Ndis802_11WEPNotSupported
	}
	#endregion

	#region enum NDIS_802_11_RELOAD_DEFAULTS
	public enum NDIS_802_11_RELOAD_DEFAULTS{
		Ndis802_11ReloadWEPKeys
	}

	#endregion

	#region enum NDIS_802_11_POWER_MODE
	public enum NDIS_802_11_POWER_MODE{
		Ndis802_11PowerModeCAM,
		Ndis802_11PowerModeMAX_PSP,
		Ndis802_11PowerModeFast_PSP,
		Ndis802_11PowerModeMax
	}
	#endregion

	#region struct NDIS_802_11_WEP
	/// <summary>
	/// Only the first key byte is declared, so the managed struct holds one byte of key. With
	/// default packing, the 13 bytes of fields round up to 16.
	/// </summary>
	internal struct NDIS_802_11_WEP{
		private uint Length;        // Length of structure
		private uint KeyIndex;      // 0 is the per-client key, 1-N are the
									//  global keys
		private uint KeyLength;     // length of key in bytes
		private byte KeyMaterial_0;    // variable length depending on above field
	}
	#endregion
	#region struct NDIS_802_11_WLAN_BSSID
	/// <summary>
	/// Specifies a network BSSID with its bit values pack aligned on 1 byte boundaries.  .Net aligns
	/// values to their natural boundaries, which screws everything up.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct NDIS_WLAN_BSSID {
		/// <summary>
		/// Pack=1 inserts no padding, so the offset comments hold only if MacAddress marshals to 6
		/// bytes and NDIS_802_11_SSID to 36.
		/// </summary>
		internal uint Length;//0
		internal MacAddress MAC;//4
		internal byte Reserved_0;//10
		internal byte Reserved_1;//11
		internal NDIS_802_11_SSID Ssid;//12
		internal int Privacy;//48 int per documentation
		internal int Rssi; //52 int per documentation
		internal NDIS_802_11_NETWORK_TYPE NetworkTypeInUse;//56
		/// <summary>
		/// NDIS_802_11_CONFIGURATION is 32 bytes (four uints plus a 16-byte
		/// NDIS_802_11_CONFIGURATION_FH), so InfrastructureMode lands at offset 92 and
		/// SupportedRates_0 at 96.
		/// </summary>
		internal NDIS_802_11_CONFIGURATION Configuration;//60
		internal NDIS_802_11_NETWORK_INFRASTRUCTURE InfrastructureMode;
		internal Rates SupportedRates_0;
	}
	#endregion
	#region struct NDIS_802_11_CONFIGURATION
	/// <summary>
	/// Only BeaconPeriod and DSConfig are public; the other fields keep the layout but cannot be
	/// read from outside the struct.
	/// </summary>
	public struct NDIS_802_11_CONFIGURATION{
		private uint Length;
		public uint BeaconPeriod;
		private uint ATIMWindow;
		public uint DSConfig;
		private NDIS_802_11_CONFIGURATION_FH FHConfig;
	}
	#endregion
	#region struct NDIS_802_11_CONFIGURATION_FH
	internal struct NDIS_802_11_CONFIGURATION_FH{
		private uint Length;
		private uint HopPattern;
		private uint HopSet;
		private uint DwellTime;
	}
	#endregion

	#region struct NDISUIO_QUERY_BINDING
	/// <summary>
	/// Holds offset/length pairs for the device name and description instead of inline text. Five
	/// uints make 20 bytes.
	/// </summary>
	internal struct NDISUIO_QUERY_BINDING{
		internal uint BindingIndex;
		internal uint DeviceNameOffset;
		internal uint DeviceNameLength;
		internal uint DeviceDescrOffset;
		internal uint DeviceDescrLength;
	}
	#endregion
	#region struct Ndisuio_Query_Oid
	/// <summary>
	/// Data is a single uint, so the struct is 8 bytes and carries only four bytes of value inline.
	/// </summary>
	internal struct NDISUIO_QUERY_OID{
		internal OID Oid;
		internal uint Data;
	}
	#endregion
	#region struct Ndisuio_Set_Oid
	/// <summary>
	/// Both fields are 4 bytes wide, so Pack = 4 gives the same 8-byte layout as NDISUIO_QUERY_OID.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	internal struct NDISUIO_SET_OID{
		internal OID Oid;
		internal uint Data;
	}
	#endregion
}
