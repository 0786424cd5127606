namespace Renretro.IO.Ports {
	/// <summary>
	/// Used to hold comm status information
	/// </summary>
	internal struct COMSTAT {
		public uint Flags;
		public uint cbInQue;
		public uint cbOutQue;
	}
}
