/*
 * Declares the enums, delegate and struct layouts that match the NDIS and NDISUIO driver
 * interfaces. The OID and IOCTL enums supply request codes. NDISUIO_QUERY_OID and NDISUIO_SET_OID
 * carry a request for one named device. The explicit-offset structs fix where each field sits in
 * native memory. No methods are defined here, only names, values and layouts.
 */
namespace WiFiFoFum
{
	using System.Net.NetworkInformation;
	using System.Runtime.InteropServices;

	#region enums
	public enum DrawDirection
	{
		Horizontal,
		Vertical
	}

	public enum NDIS_DEVICE_POWER_STATE 
	{
		NdisDeviceStateUnspecified = 0,
		NdisDeviceStateD0,
		NdisDeviceStateD1,
		NdisDeviceStateD2,
		NdisDeviceStateD3,
		NdisDeviceStateMaximum
	}

	public enum NDIS_802_11_NETWORK_INFRASTRUCTURE
	{
		Ndis802_11IBSS,
		Ndis802_11Infrastructure,
		Ndis802_11AutoUnknown,
		Ndis802_11InfrastructureMax     // Not a real value, defined as upper bound
	} 

	public enum NDIS_802_11_RELOAD_DEFAULTS
	{
		Ndis802_11ReloadWEPKeys
	}

	public enum NDIS_802_11_WEP_STATUS
	{
		Ndis802_11WEPEnabled,
		Ndis802_11WEPDisabled,
		Ndis802_11WEPKeyAbsent,
		Ndis802_11WEPNotSupported
	} 

	public enum NDIS_802_11_AUTHENTICATION_MODE
	{
		Ndis802_11AuthModeOpen,
		Ndis802_11AuthModeShared,
		Ndis802_11AuthModeAutoSwitch,
		Ndis802_11AuthModeMax         // Not a real mode, defined as upper bound
	} 

	public enum NDIS_802_11_PRIVACY_FILTER
	{
		Ndis802_11PrivFilterAcceptAll,
		Ndis802_11PrivFilter8021xWEP
	}

	public enum NDIS_802_11_POWER_MODE
	{
		Ndis802_11PowerModeCAM,
		Ndis802_11PowerModeMAX_PSP,
		Ndis802_11PowerModeFast_PSP,
		Ndis802_11PowerModeMax        // not a real mode, defined as upper bound
	} 

	public enum NDIS_802_11_NETWORK_TYPE
	{
		Ndis802_11FH,
		Ndis802_11DS,
		Ndis802_11NetworkTypeMax    // not a real value, defined as upper bound
	}

	/// <summary>
	/// Single-bit values combined with OR and tested with AND; for example ESS | WEP gives 0x0011.
	/// Reserved covers the whole upper byte. Without the Flags attribute, ToString on such a
	/// combination prints a number.
	/// </summary>
	public enum Flags80211
	{
		ESS					= 0x0001,
		IBSS				= 0x0002,
		CFPollable			= 0x0004,
		CFPollRequest		= 0x0008,
		WEP					= 0x0010,
		ShortPreamble		= 0x0020,
		PBCC				= 0x0040,
		ChannelAgility		= 0x0080,
		Reserved			= 0xFF00
    }
	#endregion

	#region delegates
	public delegate void NewVersionAvailable(string newversion);
	#endregion

	#region structs
	/// <summary>
	/// Four uints fill bytes 0 to 15 and the 16-byte FHConfig fills 16 to 31, so the struct is 32
	/// bytes. That equals the gap NDIS_WLAN_BSSID leaves between Configuration at 60 and
	/// InfrastructureMode at 92. Only BeaconPeriod and DSConfig are public.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct NDIS_802_11_CONFIGURATION
	{
		[FieldOffset(0)]
		private uint Length;
		[FieldOffset(4)]
		public uint BeaconPeriod;
		[FieldOffset(8)]
		private uint ATIMWindow;
		[FieldOffset(12)]
		public uint DSConfig;
		[FieldOffset(16)]
		private NDIS_802_11_CONFIGURATION_FH FHConfig;
	}

	/// <summary>
	/// Four uints at offsets 0, 4, 8 and 12 make 16 bytes, the room left for it from offset 16 in
	/// NDIS_802_11_CONFIGURATION.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	struct NDIS_802_11_CONFIGURATION_FH 
	{
		[FieldOffset(0)]
		private uint Length;
		[FieldOffset(4)]
		private uint HopPattern;
		[FieldOffset(8)]
		private uint HopSet;
		[FieldOffset(12)]
		private uint DwellTime;
	}

	/// <summary>
	/// Uses default sequential layout, unlike the explicit structs nearby, and every field is
	/// private.
	/// </summary>
	public struct NDIS_802_11_STATISTICS
	{
		private uint Length;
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

	/// <summary>
	/// Three uints and one byte make 13 bytes of fields, padded to 16 under sequential layout.
	/// </summary>
	struct NDIS_802_11_WEP 
	{
		private uint Length;
		private uint KeyIndex;
		private uint KeyLength;
		private byte KeyMaterial_0;
	}

	/// <summary>
	/// The offsets give MAC 8 bytes (4 to 12), Ssid 36 bytes (12 to 48) and Configuration 32 bytes
	/// (60 to 92). Resizing any field means moving every later offset, or the following fields read
	/// the wrong bytes.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	struct NDIS_WLAN_BSSID
	{
		[FieldOffset(0)]
		internal uint Length;
		[FieldOffset(4)]
		internal MacAddress MAC;
		[FieldOffset(12)]
		internal NDIS_802_11_SSID Ssid;
		[FieldOffset(48)]
		internal int Privacy;	
		[FieldOffset(52)]
		internal int Rssi;
		[FieldOffset(56)]
		internal NDIS_802_11_NETWORK_TYPE NetworkTypeInUse;
		[FieldOffset(60)]
		internal NDIS_802_11_CONFIGURATION Configuration;
		[FieldOffset(92)]
		internal NDIS_802_11_NETWORK_INFRASTRUCTURE InfrastructureMode;
		[FieldOffset(96)]
		internal Rates SupportedRates_0;
	}
	#endregion

	/// <summary>
	/// Backed by uint because 0xFD010101 and 0xFD010102 exceed int.MaxValue (0x7FFFFFFF), so an int
	/// base would not compile.
	/// </summary>
	internal enum OID : uint
	{
		OID_802_3_PERMANENT_ADDRESS				= 0x01010101,
		OID_GEN_MEDIA_CONNECT_STATUS			= 0x00010114,

		// 802.11 OIDs
		OID_802_11_BSSID						= 0x0D010101,
		OID_802_11_SSID							= 0x0D010102,
		OID_802_11_NETWORK_TYPES_SUPPORTED		= 0x0D010203,
		OID_802_11_NETWORK_TYPE_IN_USE			= 0x0D010204,
		OID_802_11_TX_POWER_LEVEL				= 0x0D010205,
		OID_802_11_RSSI							= 0x0D010206,
		OID_802_11_RSSI_TRIGGER					= 0x0D010207,
		OID_802_11_INFRASTRUCTURE_MODE			= 0x0D010108,
		OID_802_11_FRAGMENTATION_THRESHOLD		= 0x0D010209,
		OID_802_11_RTS_THRESHOLD				= 0x0D01020A,
		OID_802_11_NUMBER_OF_ANTENNAS			= 0x0D01020B,
		OID_802_11_RX_ANTENNA_SELECTED			= 0x0D01020C,
		OID_802_11_TX_ANTENNA_SELECTED			= 0x0D01020D,
		OID_802_11_SUPPORTED_RATES				= 0x0D01020E,
		OID_802_11_DESIRED_RATES				= 0x0D010210,
		OID_802_11_CONFIGURATION				= 0x0D010211,
		OID_802_11_STATISTICS					= 0x0D020212,
		OID_802_11_ADD_WEP						= 0x0D010113,
		OID_802_11_REMOVE_WEP					= 0x0D010114,
		OID_802_11_DISASSOCIATE					= 0x0D010115,
		OID_802_11_POWER_MODE					= 0x0D010216,
		OID_802_11_BSSID_LIST					= 0x0D010217,
		OID_802_11_AUTHENTICATION_MODE			= 0x0D010118,
		OID_802_11_PRIVACY_FILTER				= 0x0D010119,
		OID_802_11_BSSID_LIST_SCAN				= 0x0D01011A,
		OID_802_11_WEP_STATUS					= 0x0D01011B,
		OID_802_11_RELOAD_DEFAULTS				= 0x0D01011C,

		//PnP/PM OIDs
		OID_PNP_SET_POWER						= 0xFD010101,
		OID_PNP_QUERY_POWER						= 0xFD010102
	}

	#region SP Specific
	internal enum IOCTL : int
	{
		IOCTL_NDISUIO_BIND_WAIT                 =1181712,
		IOCTL_NDISUIO_QUERY_BINDING             =1181708,
		IOCTL_NDISUIO_OPEN_DEVICE               =1181696,                            
		IOCTL_NDISUIO_QUERY_OID_VALUE           =1181700,
		IOCTL_NDISUIO_SET_OID_VALUE             =1181716,
		IOCTL_NDISUIO_SET_ETHER_TYPE            =1181704,
		IOCTL_NDIS_GET_ADAPTER_NAMES            =1507386,
		IOCTL_NDISUIO_OPEN_WRITE_DEVICE         =1181720,
		IOCTL_NDIS_BIND_ADAPTER                 =47162,
	}

	// Structs used to set and query OIDs with NDISUIO
	// Can use the same structs for query and set
	// Define different names for reader's convenience
	internal struct NDISUIO_QUERY_OID
	{
		/// <summary>
		/// Setting or reading ptcDeviceName, a native character pointer, needs an unsafe context.
		/// </summary>
		internal OID Oid;
		internal unsafe char* ptcDeviceName;
        internal uint Data;
	}
	internal struct  NDISUIO_SET_OID
	{
		internal OID Oid;
		internal unsafe char* ptcDeviceName;
        internal uint Data;
	}

    public enum Platform : int
    {
        PocketPC,
        SmartPhone
    }

    /// <summary>
    /// Five consecutive uints make 20 bytes with no padding. There are no explicit offsets, so
    /// field order alone sets the layout.
    /// </summary>
    internal struct NDISUIO_QUERY_BINDING
    {
        internal uint BindingIndex;
        internal uint DeviceNameOffset;
        internal uint DeviceNameLength;
        internal uint DeviceDescrOffset;
        internal uint DeviceDescrLength;
    }
	#endregion

}
