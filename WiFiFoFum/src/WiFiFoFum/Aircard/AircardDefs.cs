/*
 * Declares interop definitions for a native wireless-device API: notification codes, result codes,
 * device kinds, service states, and payload structs for packet-session, signal-strength,
 * service-icon and server-list data. None of the structs sets a StructLayout attribute, so they
 * marshal sequentially with default packing. Under the default rules, their bool fields marshal as
 * 4-byte values. The three delegate types each take one payload struct by value, pairing a
 * notification payload with a handler signature. Enums whose zero member means "none", "OK" or
 * "normal" make zero-initialized data read as that state.
 */
using System.Runtime.InteropServices;

namespace WiFiFoFum.Aircard
{
	#region enum Notify
	/// <summary>
	/// Codes fall in separate numbered blocks (0-6, 100-116, 300-313, 500-501, 603-624, 1000-1063,
	/// 2000-2034, 2200-2207, 2250-2268) with unused gaps between them. A raw int from a gap still
	/// casts to Notify but matches no member. NULL is the zero default, and END_NOTIFY is the
	/// highest value, closing the last block.
	/// </summary>
	internal enum Notify : int{
		NULL = 0,
		AirServerChange = 1,
		LockAirServer = 2,
		SWI_HW_NOTIFY_Power = 4,
		Power = 5,
		MUX_Shutdown = 6,
		HeartBeat = 100,
		HeadsetIcon = 101,
		HeadsetState = 102,
		Rssi = 103,
		TransmitAlert = 104,
		Reset = 105,
		Band = 106,
		Debug = 107,
		FwDownload = 108,
		Dhcp = 109,
		PPP = 110,
		RadioPower = 111,
		RadioTempState = 112,
		RadioBattery = 113,
		RadioBand = 114,
		AudioProfile = 115,
		DeviceTime = 116,
		MpFwDownload = 300,
		Gps = 301,
		ExtDio = 302,
		ExtAi = 303,
		GpsCommand = 304,
		MpByteCount = 305,
		MPIgnSense = 306,
		RfDownload = 307,
		SimSled = 308,
		BatteryStatus = 309,
		MpShutdown = 310,
		MpConnect = 311,
		MpStartupDiag = 312,
		MpDisconnect = 313,
		SmsStatus = 500,
		SmsSendStatus = 501,
		LbsPdData = 603,
		LbsPdDone = 604,
		LbsPdEnd = 605,
		LbsPdBegin = 606,
		LbsPdUpdateFailure = 607,
		LbsPdDloadBegin = 608,
		LbsPdDloadData = 609,
		LbsPdDloadDone = 610,
		LbsPdDloadEnd = 611,
		LbsPaIpAddr = 612,
		LbsPaGpsLock = 613,
		LbsPaPtlmMode = 614,
		LbsPaPortId = 615,
		LbsPaPrivacy = 616,
		LbsPaNetAccess = 617,
		LbsPaBsInfo = 618,
		LbsPaWarmBegin = 619,
		LbsPaWarmStatus = 620,
		LbsPaWarmDone = 621,
		LbsSatInfo = 622,
		LbsPdGetStatus = 623,
		LbsNiReq = 624,
		ChannelNumber = 1000,
		ChannelState = 1001,
		ServiceIndication = 1002,
		RoamingStatus = 1003,
		Ecio = 1004,
		AuthenticationStatus = 1005,
		CallByteCounter = 1006,
		CallConnecting = 1007,
		CallConnected = 1008,
		CallIncoming = 1009,
		CallCallerID = 1010,
		CallExtendedCallerID = 1011,
		CallDisconnected = 1012,
		CallError = 1013,
		Prev = 1014,
		ActiveNam = 1015,
		TechSid = 1016,
		TechNid = 1017,
		TechBsInfo = 1018,
		TechBandClass = 1019,
		TechRegZone = 1020,
		TechPacketZone = 1021,
		TechPcsBlock = 1022,
		TechCellChannel = 1023,
		SystemTime = 1024,
		ActivationStatus = 1025,
		V42BisEnabled = 1026,
		CallNotificationStatus = 1027,
		CallDormant = 1028,
		CallPrivacy = 1029,
		E911Mode = 1030,
		ModemTooHotIndication = 1031,
		OTASPState = 1032,
		PowerSaveEnter = 1033,
		PowerSaveExit = 1034,
		FlashBurn = 1035,
		ExcessSPCFailure = 1036,
		HdrNotificationStatus = 1037,
		Hdr_Acq = 1038,
		Hdr_Rssi = 1039,
		Rssi_Ecio = 1040,
		Hdr_Roam_Status = 1041,
		Hdr_Srv_State = 1042,
		Hdr_Hybr_Pref = 1043,
		Idle_Digital_Mode = 1044,
		DDTM_Pref = 1045,
		Hdr_PowerSave_Enter = 1046,
		Hdr_PowerSave_Exit = 1047,
		TechHdrNotificationStatus = 1048,
		Tech_Hdr_Prev = 1049,
		Tech_Hdr_Sector = 1050,
		Tech_Hdr_State = 1051,
		Tech_Hdr_Channel = 1052,
		Tech_Hdr_Session = 1053,
		Tech_Hdr_An_Auth = 1054,
		Tech_Hdr_Drc_Val = 1055,
		Tech_Hdr_Drc_Cover = 1056,
		Tech_Hdr_Rri = 1057,
		Tech_Hdr_Stats = 1058,
		DebugRevMsg = 1059,
		SPCS_HIOTA_STATUS = 1060,
		RuimStatus = 1061,
		IOTA_Status = 1062,
		IOTA_WAPPush = 1063,
		NetworkStatus = 2000,
		Temperature = 2001,
		SmsSimFull = 2002,
		BandWrite = 2003,
		MissedCall = 2004,
		PktSessionStatus = 2005,
		Registration = 2006,
		SmsSendReference = 2007,
		SimStatusExp = 2008,
		RegistrationExp = 2009,
		CallProgress = 2010,
		CallStatus = 2011,
		ByteCounter = 2012,
		PhonebookReady = 2013,
		PhonebookEntry = 2014,
		PlmnMode = 2015,
		PlmnAvailable = 2016,
		ModemDisabled = 2017,
		PlmnReady = 2018,
		VoiceMessage = 2019,
		IconGprsState = 2020,
		IconRoamState = 2021,
		CallForwarded = 2022,
		CFIcon = 2023,
		STKCommand = 2024,
		DataRate = 2025,
		ServiceIcon = 2026,
		TTYControl = 2027,
		PktSessionCall = 2028,
		NvStore = 2029,
		HSDPA_TestChan = 2030,
		GsmSystemStatus = 2031,
		RscpEcIo = 2032,
		GsmCellInfo = 2033,
		GsmProfileChange = 2034,
		SmsReady = 2200,
		SmsStoreExp = 2201,
		SmsSendExp = 2202,
		SmsDeliver = 2203,
		SmsReceived = 2204,
		SmsSubmit = 2205,
		SmsStatusReport = 2206,
		SmsSimStatus = 2207,
		SSPasswordStatus = 2250,
		SSRespOK = 2251,
		SSRespFwdInfo = 2252,
		SSRespCallBar = 2253,
		SSRespInfoData = 2254,
		SSRespStatus = 2255,
		SSRespFwdNum = 2256,
		SSRespBSList = 2257,
		SSRespFwdList = 2258,
		SSRespRaw = 2259,
		SSRespPassword = 2260,
		SSRespClir = 2261,
		SSRespError = 2262,
		SSRespReject = 2263,
		SSRespCancel = 2264,
		SSRespRelease = 2265,
		SSNotify = 2266,
		SS_USSD_REQ = 2267,
		END_NOTIFY = 2268
	}
	#endregion

	#region struct PktSessionCall
	/// <summary>
	/// With default marshaling this is two uints followed by two bools of 4 bytes each, so 16 bytes
	/// in all. A zero-initialized instance has sizeStruct 0 and both flags false.
	/// </summary>
	public struct PktSessionCall{
		public uint sizeStruct;
		public uint nProfileId;
		public bool bPacketSessionActive;
		public bool bValidQos;
	}

	/// <summary>
	/// The handler receives its own copy of the struct, so changes it makes are not seen by the
	/// code that raised it.
	/// </summary>
	public delegate void PktSessionCallEventHandler(PktSessionCall call);
	#endregion

	#region struct PktSessionStatus
	/// <summary>
	/// Same shape as PktSessionCall without nProfileId, which makes it 12 bytes under default
	/// marshaling.
	/// </summary>
	public struct PktSessionStatus{
		public uint sizeStruct;
		public bool bPacketSessionActive;
		public bool bValidQos;
	}
	#endregion

	#region enum RoamingState
	public enum RoamingState : int{
		Home = 0,
		Roaming = 1
	}
	#endregion

	#region struct Rssi
	/// <summary>
	/// Three 4-byte fields, 12 bytes when marshaled. iRssi and iBer are signed ints, so negative
	/// readings pass through unchanged.
	/// </summary>
	public struct Rssi{
		public uint sizeStruct;
		public int iRssi;
		public int iBer;
	}

	public delegate void RssiEventHandler(Rssi rssi);
	#endregion

	#region enum SWI_RCODE
	/// <summary>
	/// OK is 0, so default(SWI_RCODE) and any zero-initialized result field read as success.
	/// Failure codes are grouped in numbered blocks, for example 150-155 for frame-queue errors and
	/// 350-354 for link and port errors.
	/// </summary>
	public enum SWI_RCODE : int{
		OK = 0,
		NOT_SUP = 1,
		SMALL_BUF = 2,
		CLOSED = 3,
		INVALID_PAR = 4,
		FAILED = 5,
		UNEXPECTED_RESP = 6,
		REQUEST_TIMEOUT = 7,
		BUSY = 8,
		SYSTEM_ERROR = 9,
		API_NOT_OPEN = 10,
		CNS_FAILED = 100,
		CNS_OPERATION_ID_INVALID = 101,
		CNS_OBJECT_ID_INVALID = 102,
		CNS_UNEXPECTED_NOTIFICATION = 103,
		CNS_ILLEGAL_NOTIFICATION = 104,
		CNS_CALLBACK_FAILURE = 105,
		FRAME_QUEUE_FULL = 150,
		FRAME_QUEUE_EMPTY = 151,
		PUT_TIMEOUT = 152,
		GET_TIMEOUT = 153,
		BAD_FRAME = 154,
		CANCEL = 155,
		CWE_FAILED = 200,
		CWE_MSG_ID_INVALID = 201,
		CWE_UNEXPECTED_NOTIFICATION = 202,
		CWE_ILLEGAL_NOTIFICATION = 203,
		CWE_CALLBACK_FAILURE = 204,
		OID_BUFFER_ID_INVALID = 205,
		OID_FAILED = 206,
		OID_UNEXPECTED_NOTIFICATION = 207,
		OID_ILLEGAL_NOTIFICATION = 208,
		OID_CALLBACK_FAILURE = 209,
		PACKET_FAILED = 250,
		PACKET_MSG_ID_INVALID = 251,
		PACKET_UNEXPECTED_NOTIFICATION = 252,
		PACKET_ILLEGAL_NOTIFICATION = 253,
		PACKET_CALLBACK_FAILURE = 254,
		MUX_FAILED = 255,
		MUX_MSG_ID_INVALID = 256,
		MUX_UNEXPECTED_NOTIFICATION = 257,
		MUX_ILLEGAL_NOTIFICATION = 258,
		MUX_CALLBACK_FAILURE = 259,
		STL_FAILED = 260,
		STL_MSG_ID_INVALID = 261,
		STL_UNEXPECTED_NOTIFICATION = 262,
		STL_ILLEGAL_NOTIFICATION = 263,
		STL_CALLBACK_FAILURE = 264,
		LINK_FAILED = 350,
		LINK_MSG_ID_INVALID = 351,
		LINK_NO_PENDING_DATA = 352,
		PORT_OPEN_FAIL = 353,
		PORT_INITIALIZE_FAIL = 354,
		DATA_INIT_FAILED = 400,
		DATA_SEND_FAILED = 401,
		PROFILE_FAILED = 500,
		PROFILE_MSG_ID_INVALID = 501,
		PROFILE_OP_CODE_INVALID = 502,
		REQUEST_REJECTED = 600,
		CAIT_INIT_FAILED = 700
	}
	#endregion

	#region struct SWI_STRUCT_AirServer
	/// <summary>
	/// SizeConst 6 makes each MAC marshal inline as six bytes rather than as a pointer. The layout
	/// is 4 + 6 + 6 bytes, which puts eDevice at offset 16 and gives 20 bytes in all. A
	/// default-constructed instance leaves both arrays null.
	/// </summary>
	public struct SWI_STRUCT_AirServer{
		public int sizeStruct;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public byte[] ClientMac;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public byte[] ServerMac;
		public SWI_TYPE_Device eDevice;
	}
	#endregion

	#region struct SWI_STRUCT_AirServerList
	/// <summary>
	/// AirServers always marshals as 50 inline entries, whatever nNumber holds. At 20 bytes each
	/// that is 1000 bytes after the 8-byte header, or 1008 bytes in total.
	/// </summary>
	public struct SWI_STRUCT_AirServerList{
		public uint sizeStruct;
		public uint nNumber;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
		public SWI_STRUCT_AirServer[] AirServers;
	}
	#endregion

	#region enum SWI_TYPE_Device
	/// <summary>
	/// SWI_DEVICE_None is 0 and therefore the default. The other members sit in numbered families
	/// (1-5, 100-107, 200-201, 300-307 and so on up to 1300-1304), with MassStorage alone at 2000.
	/// </summary>
	public enum SWI_TYPE_Device : int{
		SWI_DEVICE_None = 0,
		SWI_DEVICE_AC550 = 1,
		SWI_DEVICE_AC575 = 2,
		SWI_DEVICE_AC580 = 3,
		SWI_DEVICE_AC595 = 4,
		SWI_DEVICE_AC597 = 5,
		SWI_DEVICE_AC710 = 100,
		SWI_DEVICE_AC750 = 101,
		SWI_DEVICE_AC775 = 102,
		SWI_DEVICE_AC850 = 103,
		SWI_DEVICE_AC860 = 104,
		SWI_DEVICE_AC875 = 105,
		SWI_DEVICE_AC880 = 106,
		SWI_DEVICE_AC881 = 107,
		SWI_DEVICE_MC5720 = 200,
		SWI_DEVICE_MC5725 = 201,
		SWI_DEVICE_MC8755 = 300,
		SWI_DEVICE_MC8765 = 301,
		SWI_DEVICE_MC8775 = 302,
		SWI_DEVICE_MC8780 = 303,
		SWI_DEVICE_MC8781 = 304,
		SWI_DEVICE_MC8785 = 305,
		SWI_DEVICE_MC8790 = 306,
		SWI_DEVICE_MC8791 = 307,
		SWI_DEVICE_EM5625 = 400,
		SWI_DEVICE_EM5725 = 401,
		SWI_DEVICE_EM8780 = 500,
		SWI_DEVICE_EM8781 = 501,
		SWI_DEVICE_M81A = 502,
		SWI_DEVICE_M81B = 503,
		SWI_DEVICE_MP555 = 600,
		SWI_DEVICE_MP595 = 601,
		SWI_DEVICE_MP750 = 700,
		SWI_DEVICE_MP775 = 701,
		SWI_DEVICE_MP875 = 702,
		SWI_DEVICE_AC597E = 1000,
		SWI_DEVICE_AC875E = 1100,
		SWI_DEVICE_AC880E = 1101,
		SWI_DEVICE_AC881E = 1102,
		SWI_DEVICE_AC885E = 1103,
		SWI_DEVICE_AC886E = 1104,
		SWI_DEVICE_AC595U = 1200,
		SWI_DEVICE_AC875U = 1300,
		SWI_DEVICE_AC880U = 1301,
		SWI_DEVICE_AC881U = 1302,
		SWI_DEVICE_C885 = 1303,
		SWI_DEVICE_C886 = 1304,
		SWI_DEVICE_MassStorage = 2000
	}
	#endregion

	#region enum Service
	/// <summary>
	/// None is 0, so a zero-initialized ServiceIcon reports None in eService.
	/// </summary>
	public enum Service : int{
		None = 0,
		GPRS = 1,
		EDGE = 2,
		UMTS = 3,
		HSDPA = 4
	}
	#endregion

	#region struct ServiceIcon
	/// <summary>
	/// Every field is 4 bytes wide under default marshaling, giving 24 bytes. The three bool flags
	/// are stored separately from eService, and nothing here keeps them consistent with it.
	/// </summary>
	public struct ServiceIcon{
		public uint sizeStruct;
		public uint nVersion;
		public bool bDisplayIcon;
		public Service eService;
		public bool bAttached;
		public bool bPktSessionActive;
	}

	public delegate void ServiceIconEventHandler(ServiceIcon serviceicon);
	#endregion

	#region enum ServiceStatus
	/// <summary>
	/// Normal is 0, so a zero-initialized value reads as Normal. The values run from 0 to 11
	/// without gaps.
	/// </summary>
	public enum ServiceStatus : int{
		Normal = 0,
		Emergency = 1,
		NoService = 2,
		AccessDifficulty = 3,
		ForbiddenPLMN = 4,
		ForbiddenArea = 5,
		ForbiddenRoaming = 6,
		IllegalMobStation = 7,
		IllegalMobEquip = 8,
		UnknownIMSI = 9,
		AuthenticationFailure = 10,
		GPRSFailed = 11
	}
	#endregion

	#region enum ServiceType
	/// <summary>
	/// InvalidService is the last member at 3; any code above it matches no member.
	/// </summary>
	public enum ServiceType : int{
		CircuitSwitched = 0,
		GPRS = 1,
		Combined = 2,
		InvalidService = 3
	}
	#endregion
}
