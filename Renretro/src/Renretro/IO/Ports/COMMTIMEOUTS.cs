namespace Renretro.IO.Ports {
	/// <summary>
	/// Used to hold CommTimeouts information
	/// </summary>
	internal  struct COMMTIMEOUTS {		
		public int ReadIntervalTimeout;		
		public int ReadTotalTimeoutMultiplier;	
		public int ReadTotalTimeoutConstant;	
		public int WriteTotalTimeoutMultiplier;
		public int WriteTotalTimeoutConstant;
	}
}
