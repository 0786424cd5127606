/*
 * Packs identifiers into value types: MacAddress keeps six bytes and Rates up to eight, each split
 * across two integer fields. An indexer extracts single bytes low byte first, and ToString,
 * equality, hashing and CompareTo all build on those fields or that indexer.
 */
using System;
namespace WifiCore
{
	public struct MacAddress : IComparable
	{
		private uint b0_3;
		private ushort b4_5;

		public byte this[int pos]
		{
			get
			{
				if(pos <0 || pos > 7) throw new IndexOutOfRangeException();
				// Bytes 4 and 5 come from b4_5; for pos 5 it is shifted right 8 bits, giving its
				// high byte.
				if(pos >= 4) return (byte)(0xFF & (b4_5 >> (pos - 4) * 8));

				return (byte)(0xFF & (b0_3 >> (pos * 8)));
			}
		}
		public override string ToString()
		{
			string formatString =  "{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}";
			object[] arr = new object[] { this[0],
											this[1],
											this[2],
											this[3],
											this[4],
											this[5] };
			
			return String.Format(formatString,arr);
		}

		public override int GetHashCode()
		{
			// Both fields feed the XOR, so equal addresses always give equal hashes.
			return (int)b0_3 ^ (int)b4_5;
		}
		public override bool Equals(object obj)
		{
			if(obj is MacAddress)
			{
				MacAddress other = (MacAddress)obj;
				return other.b0_3 == b0_3 && other.b4_5 == b4_5;
			}
			return false;
		}

		public int CompareTo(object o)
		{
			MacAddress other = (MacAddress)o;

			int diff = 0;

			for(int i=0; i<6; i++)
			{
				// Byte i's difference is weighted by 10 to the power i; differing only in byte 0
				// by 1 gives plus or minus 1, while byte 5 weighs 100000.
				diff += (this[i] - other[i]) * (int)Math.Pow(10, i);
			}
			return diff;
		}
	}

	public struct Rates : IComparable
	{
		private uint b0_3;
		private uint b4_5;

		public byte this[int pos]
		{
			get
			{
				if(pos <0 || pos > 9) throw new IndexOutOfRangeException();

				byte result;

				if(pos < 4)
					result =(byte)(0xFF & (b0_3 >> (pos * 8)));
				else
					result =(byte)(0xFF & (b4_5 >> ((pos - 4) * 8)));

				// The top bit of each byte is cleared, so a stored 0x82 reads as 0x02.
				return (byte)(result & 0x7F);
			}
		}
		public override string ToString()
		{
			string formatString =  "{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}:{6:X2}:{7:X2}";
			object[] arr = new object[] { this[0],
											this[1],
											this[2],
											this[3],
											this[4],
											this[5],
											this[6],
											this[7]
			};
			
			return String.Format(formatString,arr);
		}

		public override int GetHashCode()
		{
			return (int)b0_3 ^ (int)b4_5;
		}
		public override bool Equals(object obj)
		{
			if(obj is Rates)
			{
				Rates other = (Rates)obj;
				return other.b0_3 == b0_3 && other.b4_5 == b4_5;
			}
			return false;
		}

		public int CompareTo(object o)
		{
			Rates other = (Rates)o;

			int diff = 0;

			for(int i=0; i<8; i++)
			{
				diff += (this[i] - other[i]) * (int)Math.Pow(10, i);
			}
			return diff;
		}


	}
}
