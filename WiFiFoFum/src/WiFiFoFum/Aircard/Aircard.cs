/*
 * Declares managed mirrors of a native wireless-WAN interface: a status callback delegate, a mode
 * enum and sequential-layout structs whose field order, field types and fixed string sizes set the
 * marshalled layout, so no field may be reordered or resized on its own.
 */
namespace WiFiFoFum.Aircard {
    using System;
    using System.Management;
    using System.Runtime.InteropServices;

    #region wwan2k api

    public delegate void NetworkStatusEventHandler(NetworkStatus status);

    #region Enumerations

    /// <summary>
    /// The implicit values, Automatic 0 and Manual 1, marshal as a 4-byte int.
    /// </summary>
    public enum ModeSelection : int
    {
      Automatic,
      Manual
    }

    #endregion
    #region Structures

    [StructLayout(LayoutKind.Sequential)]
    public struct ApiStartup
    {
      private UInt32 sizeStruct;
      private Logging sLogging;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Logging
    {
      private UInt32 sizeStruct;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)] 
      private string szFileName;
      private bool bEnable;
    }

    /// <summary>
    /// The Unicode CharSet makes each ByValTStr field an inline UTF-16 buffer whose size includes
    /// the terminator.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    public struct NetworkStatus
    {
      public int sizeStruct;
      public ServiceStatus eServiceStatus;
      public ServiceType eServiceType;
      public RoamingState eRoaming;
      public ModeSelection eModeSelection;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst=5)] 	private string szCountry;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst=9)] 	public string szNetwork;
      public int nMCC;
      public int nMNC;
      public int nLAC;
      public int nCellID;
    }

    #endregion


    #endregion
}
