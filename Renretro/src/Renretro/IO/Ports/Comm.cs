using System;
using System.Runtime.InteropServices;

namespace Renretro.IO.Ports {		
	/// <summary>
	/// Managed wrapper around the Windows CE communications API in coredll.
	/// </summary>
	#region Comm
	internal class Comm
	{
		private const uint GENERIC_READ = 0x80000000;
		private const uint GENERIC_WRITE = 0x40000000;
		private const uint OPEN_EXISTING = 3;

		[DllImport("coredll.dll", EntryPoint="ReadFile", SetLastError=true)]
		private static extern unsafe int CEReadFile(IntPtr hFile, byte* lpBuffer, int nNumberOfBytesToRead, ref int lpNumberOfBytesRead, IntPtr lpOverlapped);

		[DllImport("coredll.dll", EntryPoint="CreateFileW", SetLastError=true)]
		private static extern IntPtr CECreateFileW(string lpFileName, uint dwDesiredAccess,uint dwShareMode,IntPtr lpSecurityAttributes,uint dwCreationDisposition,uint dwFlagsAndAttributes,IntPtr hTemplateFile);

		[DllImport("coredll")]
        public static extern int ClearCommBreak(IntPtr hFile);

		[DllImport("coredll")]
		public static extern int ClearCommError(IntPtr hComm,ref int lpErrors, ref COMSTAT lpStat);

		[DllImport("coredll.dll", EntryPoint="CloseHandle", SetLastError=true)]
		private static extern int CECloseHandle(IntPtr hObject);

		[DllImport("coredll")]
		public static extern int EscapeCommFunction(IntPtr hComm,int dwFunc);

		[DllImport("coredll")]
		public static extern int FlushBuffers(IntPtr hComm);

		[DllImport("coredll")]
		public static extern int GetCommModemStatus(IntPtr hComm,ref int lpModemStat);

		[DllImport("coredll")]
		public static extern int GetCommProperties(IntPtr hComm,ref COMMPROP lpCommProp);

		[DllImport("coredll")]
		public static extern int GetCommState(IntPtr hComm,ref DCB lpDCB);

		[DllImport("coredll")]
		public static extern string[] GetPortNames(ref int error);

        [DllImport("coredll")]
        public static extern int IsBluetooth(IntPtr hComm, out bool lpIsBluetooth);

		[DllImport("coredll")]
		public static extern int PurgeComm(IntPtr hComm,uint dwFlags);

		[DllImport("coredll")]
		public static extern int SetCommBreak(IntPtr hFile);

		[DllImport("coredll")]
		public static extern int SetCommMask(IntPtr hComm, int dwEvtMask);

		[DllImport("coredll")]
		public static extern int SetCommState(IntPtr hComm, ref DCB lpDCB);

		[DllImport("coredll")]
		public static extern int SetCommTimeouts(IntPtr hComm, ref COMMTIMEOUTS lpCommTimeouts);

		// NOTE: This call only sets the *driver* buffer sizes
		[DllImport("coredll")]
		public static extern int SetupComm(IntPtr hComm, int dwInQueue, int dwOutQueue);

		[DllImport("coredll")] 
		public static extern int WaitCommEvent(IntPtr hComm, ref int lpEvtMask);

		[DllImport("coredll.dll", EntryPoint="WriteFile", SetLastError=true)]
		private static extern unsafe int CEWriteFile(IntPtr hFile, byte* lpBuffer, int nNumberOfBytesToWrite, out int lpNumberOfBytesWritten, IntPtr lpOverlapped);

		// Constructor
		private Comm() {}
    
		#region CommOpen

		/// <summary>
		/// Opens a new Comm Resource
		/// </summary>
		/// <param name="hComm">An IntPtr representing the Resource.</param>
		/// <param name="resource">The com resource location (i.e. COM1:)</param>
		/// <param name="flags">Flags for nonblocking access.</param>
		/// <returns>
		/// if the value -1 is returned then the operation was unsucessful.  All other
		/// values represents a successful call.
		/// </returns>
		public static int CommOpen(
			ref IntPtr hComm,
			string resource,
			int flags)
		{
			uint rwFlags = GENERIC_READ|GENERIC_WRITE;
		
			hComm = CECreateFileW(resource,rwFlags,0,IntPtr.Zero,OPEN_EXISTING, 0, IntPtr.Zero);
			int res = (int)hComm;
			if(res==-1 || res==0)
				return(-1);
			else
				return(1);
		}
		#endregion

		/// <summary>
		/// Reads a Buffer from a com resource.
		/// </summary>
		/// <param name="hComm">An Intptr representing the Com resource.</param>
		/// <param name="buffer">Bytes that will be read from the comm port</param>
		/// <param name="count">Number of bytes to read</param>
		/// <param name="BytesRead">Number of bytes actually read</param>
		/// <returns>
		/// If the value 0 is returned then the operation was unsucessful.  All other
		/// values represent a successful call.
		/// </returns>
		public static unsafe int  Read(IntPtr hComm,byte* buffer, int count, out int BytesRead) 
		{
			BytesRead=0;
			return CEReadFile(hComm, buffer, count, ref BytesRead, IntPtr.Zero);			
		}

		/// <summary>
		/// Writes a Buffer to a com resource; 0 is returned when the operation was unsucessful.
		/// </summary>
		public static unsafe int Write(IntPtr hComm,byte* buffer, int count, out int BytesWritten)
		{
			return CEWriteFile(hComm, buffer, count, out BytesWritten, IntPtr.Zero);
		}

		#region Close
		/// <summary>
		/// Closes an open Comm Resource.
		/// </summary>
		/// <param name="hComm">An Intptr representing the Comm resource.</param>
		public static void CommClose(IntPtr hComm) 
		{
			CECloseHandle(hComm);
		}
		#endregion
	}

	#endregion
}
