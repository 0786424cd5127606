/*
 * Holds a six-byte hardware address in separate fields. It converts the address to a 12-digit hex
 * string, a byte array or a six-char string, and Equals compares all six bytes.
 */
using System;

namespace WiFiFoFum
{
	// 
	// Various data classes
	// 

	//
	// MacAddress
	// Represents Mac Address
	//
	public struct MacAddress
	{
		public byte b1;
		public byte b2;
		public byte b3;
		public byte b4;
		public byte b5;
		public byte b6;

		// Conversion to CSV-File-Compatible string
		public override string ToString() {
			// Uses no separators: bytes 00, 1A, 2B, 3C, 4D, 5E give "001A2B3C4D5E".
			return String.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", b1, b2, b3, b4, b5, b6);
		}
	
		// Conversion to byte array
		public byte[] ToByteArray() {
			byte[] buf = new byte[6];
			buf[0] = b1;
			buf[1] = b2;
			buf[2] = b3;
			buf[3] = b4;
			buf[4] = b5;
			buf[5] = b6;
			return buf;
		}

		public string ToEncodedString() {
			string s = "";
			// Each byte becomes one char with the same code (0 to 255), so the result is always
			// six chars long.
			s = s + (char)b1;
			s = s + (char)b2;
			s = s + (char)b3;
			s = s + (char)b4;
			s = s + (char)b5;
			s = s + (char)b6;
			return s;
		}

		public override bool Equals(object obj) {
			if (obj  is MacAddress) {
				MacAddress mac2 = (MacAddress) obj;
				return (mac2.b1 == b1 && mac2.b2 == b2 && mac2.b3 == b3 && mac2.b4 == b4 && mac2.b5 == b5 && mac2.b6 == b6);
			}
			return false;
		}
	}
}
