/*
 * Lays out a length word followed by 32 SSID bytes at fixed offsets. ToString copies the first
 * SsidLength bytes from offset 4 and decodes them as ASCII.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace WiFiFoFum {
	//
	// NDIS_802_11_SSID
	// Service Set ID, convertable to string
	[StructLayout(LayoutKind.Explicit)]
	public struct NDIS_802_11_SSID {
		[FieldOffset(0) ]
		public uint SsidLength; 
		[FieldOffset(4) ]
		public long Ssid_0;
		[FieldOffset(12) ]
		public long Sssid_1;
		[FieldOffset(20)]
		public long Ssid_2;
		[FieldOffset(28)]
		public long Ssid_3;
		

		// Conversion to string
		public unsafe override String ToString() {
			unsafe {
				byte[] b = new byte[(int) SsidLength];
				fixed(long *ls = &Ssid_0) {
					byte *bs = (byte *) ls;
					// Reading runs by pointer from Ssid_0 across the four contiguous longs at
					// offsets 4 to 35; a length of zero returns an empty string.
					for(int i = 0 ; i < (int)SsidLength; i++) {
						b[i] = *(bs++);
					}
					char[] ss = Encoding.ASCII.GetChars(b, 0, (int) SsidLength);
					return new String(ss);
				}
			}
		}
	}
}
