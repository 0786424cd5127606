/*
 * Carries the port settings that Comm.GetCommState reads and Comm.SetCommState writes. Both pass
 * it by ref, so field order and sizes must stay aligned with the native device control block.
 */
namespace Renretro.IO.Ports {
	/// <summary>
	/// Used to hold DCB information.
	/// </summary>
	internal struct DCB {                 
		public uint DCBlength;            
		public uint BaudRate;             
		public uint Flags;                
		public ushort wReserved;             
		public ushort XonLim;                
		public ushort XoffLim;               
		public byte ByteSize;             
		public byte Parity;               
		public byte StopBits;             
		public byte XonChar;              
		public byte XoffChar;             
		public byte ErrorChar;            
		public byte EofChar;              
		public byte EvtChar; 
		public ushort wReserved1; 
	}
}
