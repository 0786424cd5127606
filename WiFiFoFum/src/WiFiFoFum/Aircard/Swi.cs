/*
 * Wraps the native SwiApiInterface library for the mobile broadband card as one static,
 * process-wide connection. Connect must run first: it starts the API, selects the first available
 * air server, registers a single callback for all notifications, waits for the modem to answer,
 * then enables four notification kinds and host startup. Disconnect undoes those steps. The static
 * Connected flag is the state both share. Native notifications arrive in notificationCallback,
 * which decodes them and raises them again as the four static events.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace WiFiFoFum.Aircard
{
	/// <summary>
	/// Contains wrappers for SWI DLL functions as well as 
	/// events for responding to callbacks provided by the Aircard 
	/// API. Also included are functions to start up and shut down 
	/// the Aircard interface as well as manage airserver connections
	/// to this interface.
	/// </summary>
	public class Swi
	{
		/// <summary>
		/// Timeout for most SWI calls here; ActivateProfile and SwiSetHostStartup pass their own
		/// literals, 3000 and 6000, instead.
		/// </summary>
		private const int TIMEOUT = 300;
		/// <summary>
		/// Number of firmware-build-date queries isModemReady makes before it reports the modem as
		/// not ready.
		/// </summary>
		private const int MODEM_READY_RETRIES = 10;
		private const int BUFFERSIZE = 256;
		/// <summary>
		/// Set as soon as SwiApiStartup succeeds, before the later Connect steps, so a later
		/// Disconnect still shuts the API down when one of those steps threw.
		/// </summary>
		public static bool Connected = false;

		/// <summary>
		/// Cdecl lets the native library invoke the managed callback with its own calling
		/// convention; the argument points at a tagged notification block.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void NotificationEventHandler(IntPtr pNotify);

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiApiStartup(ref ApiStartup apiStartup);

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiGetAvailAirServers(ref SWI_STRUCT_AirServerList list);

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiSelectAirServer(ref SWI_STRUCT_AirServer server);

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiApiShutdown();

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiRegisterCallback(NotificationEventHandler n, ulong nNotifications);

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiSetHostStartup(bool bStartup, int timeout);

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiNotify(Notify type, int timeout);

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiStopNotify(Notify type, int timeout);

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiGetCellID(ref int nCellID, int timeout);

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiGetFirmwareBuildDate(StringBuilder buildDate, int sizeBuffer, int timeout);

		[DllImport("SwiApiInterface.dll")]
		private static extern SWI_RCODE SwiActivateProfile(int index, bool activate, int timeout);

		/// <summary>
		/// Holds the delegate given to SwiRegisterCallback; the static field keeps it reachable, so
		/// the garbage collector cannot reclaim it while native code still holds its function
		/// pointer.
		/// </summary>
		static NotificationEventHandler notification = null;

		#region Events
		/// <summary>
		/// Each event is raised only from notificationCallback, and only when a handler is
		/// attached, with the payload marshalled into its matching struct.
		/// </summary>
		public static event NetworkStatusEventHandler NetworkStatusChanged;
		public static event RssiEventHandler RssiChanged;
		public static event ServiceIconEventHandler ServiceIconChanged;
		public static event PktSessionCallEventHandler PktSessionCallChanged;
		#endregion

		#region Member functions
		/// <summary>
		/// Connects to the Aircard via the SWI Api
		/// </summary>
		static public void Connect()
		{

			SWI_RCODE rCode;

			ApiStartup apiStartup = new ApiStartup();

			rCode = SwiApiStartup(ref apiStartup);
			if (rCode != SWI_RCODE.OK)
			{
				throw new SwiException("SwiApiOpenEx", rCode);
			}

			Connected = true;

            //Get connected device with highest priority           
            SWI_TYPE_Device devType = gGetHighestPriorityDeviceType();

			byte[] bMac = new byte[6];
			bMac[0] = (byte)0xff;
			bMac[1] = (byte)0xff;
			bMac[2] = (byte)0xff;
			bMac[3] = (byte)0xff;
			bMac[4] = (byte)0xff;
			bMac[5] = (byte)0xff;

			SWI_STRUCT_AirServer server = new SWI_STRUCT_AirServer();
			// sizeStruct gives the library the marshalled size of the struct; both MAC fields
			// share the same six-byte array of 0xff values.
			server.sizeStruct = Marshal.SizeOf(server);
			server.ClientMac = bMac;
			server.ServerMac = bMac;
			server.eDevice = devType;
			rCode = SwiSelectAirServer(ref server);
			if (rCode != SWI_RCODE.OK)
			{
				throw new SwiException("SwiSelectAirServer", rCode);
			}



			notification = new NotificationEventHandler(notificationCallback);
			// The all-bits mask registers every notification kind; kinds not listed in
			// notificationCallback's switch are received and dropped.
			rCode = SwiRegisterCallback(notification, UInt64.MaxValue);
			if (rCode != SWI_RCODE.OK) throw new SwiException("SwiRegisterCallback", rCode);




            // If the modem never answers, Connect fails like the other steps; the API stays started
            // and Connected stays true, so Disconnect still shuts it down.
            if (isModemReady() == false)
                throw new SwiException("isModemReady", SWI_RCODE.FAILED);

			// Turn on notifications
			rCode = SwiNotify(Notify.NetworkStatus, TIMEOUT);
			if (rCode != SWI_RCODE.OK)
			{
				throw new SwiException("NetworkStatus SwiNotify", rCode);
			}


			rCode = SwiNotify(Notify.Rssi, TIMEOUT);
			if (rCode != SWI_RCODE.OK)
			{
				throw new SwiException("Rssi SwiNotify", rCode);
			}

			rCode = SwiNotify(Notify.ServiceIcon, TIMEOUT);
			if (rCode != SWI_RCODE.OK)
			{
				throw new SwiException("ServiceIcon SwiNotify", rCode);
			}

			rCode = SwiNotify(Notify.PktSessionCall, TIMEOUT);
			if (rCode != SWI_RCODE.OK)
			{
				throw new SwiException("PktSessionCall SwiNotify", rCode);
			}


			rCode = SwiSetHostStartup(true, 6000);
			if (rCode != SWI_RCODE.OK)
			{
				throw new SwiException("SwiSetHostStartup", rCode);
			}
		}

        /// <summary>
        /// Despite its name, this compares no priorities: it returns the first air server's device
        /// type, or SWI_DEVICE_None when the query fails or lists zero servers.
        /// </summary>
        private static SWI_TYPE_Device gGetHighestPriorityDeviceType()
        {
            SWI_TYPE_Device eHighestPriorityType = SWI_TYPE_Device.SWI_DEVICE_None;

            //Get the available device servers
            SWI_STRUCT_AirServerList list = new SWI_STRUCT_AirServerList();
            SWI_RCODE rCode = SwiGetAvailAirServers(ref list);
            if (rCode != SWI_RCODE.OK)
            {
                return eHighestPriorityType;
            }

            //if no devices available, return error
            if (0 == list.nNumber)
            {
                return eHighestPriorityType;
            }

            //Use the first available device
            return list.AirServers[0].eDevice;
        }

		/// <summary>
		/// Uses the firmware build date only as a readiness probe: up to MODEM_READY_RETRIES
		/// back-to-back calls, each bounded by TIMEOUT, returning true at the first OK and
		/// discarding the date.
		/// </summary>
		private static bool isModemReady()
		{
			SWI_RCODE rCode;
			int i = 0;
			while (i++ < MODEM_READY_RETRIES)
			{
				StringBuilder buildDate = new StringBuilder(BUFFERSIZE);
				rCode = SwiGetFirmwareBuildDate(buildDate, BUFFERSIZE, TIMEOUT);
				if (rCode == SWI_RCODE.OK)
				{
					return true;
				}
			}
			return false;
		}


		public static void ActivateProfile(int index, bool activate)
		{
			SWI_RCODE rCode;

			rCode = SwiActivateProfile(index, activate, 3000);
			if (rCode != SWI_RCODE.OK)
			{
				throw (new SwiException("SwiActivateProfile", rCode));
			}
		}

        /// <summary>
        /// Does nothing unless Connected; otherwise every stop step runs in order with its return
        /// code ignored, so one failure cannot skip the rest, and Connected is cleared at the end.
        /// </summary>
        public static void Disconnect()
        {
            if (Connected)
            {
                SWI_RCODE rCode;

                // Turn off notifications
                rCode = SwiStopNotify(Notify.NetworkStatus, TIMEOUT);
                if (rCode != SWI_RCODE.OK)
                {
                }

                rCode = SwiStopNotify(Notify.Rssi, TIMEOUT);
                if (rCode != SWI_RCODE.OK)
                {
                }

                rCode = SwiStopNotify(Notify.ServiceIcon, TIMEOUT);
                if (rCode != SWI_RCODE.OK)
                {
                }


                rCode = SwiStopNotify(Notify.PktSessionCall, TIMEOUT);
                if (rCode != SWI_RCODE.OK)
                {
                }


                rCode = SwiSetHostStartup(false, 6000);
                if (rCode != SWI_RCODE.OK)
                {
                }


                rCode = SwiApiShutdown();
                if (rCode != SWI_RCODE.OK)
                {
                }

                Connected = false;
            }
        }

		/// <summary>
		/// Obtains the modem's current cell ID via SwiGetCellID.
		/// </summary>
		/// <returns>The modem's current cell ID.</returns>
		public static int GetCellID()
		{
			// Filled in by the native call through the ref; a non-OK code throws instead of
			// returning the 0.
			int nCellID = 0;
			SWI_RCODE rCode = SwiGetCellID(ref nCellID, TIMEOUT);
			if (rCode != SWI_RCODE.OK)
			{
				throw new SwiException("GetCellID", rCode);
			}
			return nCellID;
		}

		/// <summary>
		/// The block starts with an Int32 type tag, and the payload struct for that tag begins 4
		/// bytes later.
		/// </summary>
		private static void notificationCallback(IntPtr pNotify)
		{
			Notify type = (Notify)Marshal.ReadInt32(pNotify);
			IntPtr pStruct = new IntPtr(pNotify.ToInt32() + 4);

			switch (type)
			{
				case Notify.NetworkStatus:
					if (NetworkStatusChanged != null) NetworkStatusChanged((NetworkStatus)(Marshal.PtrToStructure(pStruct, typeof(NetworkStatus))));
					break;
				case Notify.Rssi:
					if (RssiChanged != null) RssiChanged((Rssi)(Marshal.PtrToStructure(pStruct, typeof(Rssi))));
					break;
				case Notify.ServiceIcon:
					if (ServiceIconChanged != null) ServiceIconChanged((ServiceIcon)(Marshal.PtrToStructure(pStruct, typeof(ServiceIcon))));
					break;
				case Notify.PktSessionCall:
					if (PktSessionCallChanged != null) PktSessionCallChanged((PktSessionCall)(Marshal.PtrToStructure(pStruct, typeof(PktSessionCall))));
					break;
				case Notify.TTYControl:
					break;
			}

		}
		#endregion
	}
}
