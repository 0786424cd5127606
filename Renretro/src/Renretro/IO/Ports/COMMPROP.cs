/*
 * Holds the communication-port properties that Comm.GetCommProperties fills in through a ref
 * parameter. Field order and types must therefore match the native layout that the call writes
 * into.
 */
namespace Renretro.IO.Ports {
	/// <summary>
	/// Used to hold CommProperties information
	/// </summary>
	internal struct COMMPROP {
		public ushort wPacketLength;		
		public ushort wPacketVersion;          
		public int dwServiceMask;         
		public int dwReserved1;          
		public int dwMaxTxQueue;          
		public int dwMaxRxQueue;          
		public int dwMaxBaud;             
		public int dwProvSubType;         
		public int dwProvCapabilities;    
		public int dwSettableParams;      
		public int dwSettableBaud;        
		public ushort wSettableData;        
		public ushort wSettableStopParity; 
		public int dwCurrentTxQueue;      
		public int dwCurrentRxQueue;      
		public int dwProvSpec1;           
		public int dwProvSpec2;           
		public char wcProvChar; 
	}
}
