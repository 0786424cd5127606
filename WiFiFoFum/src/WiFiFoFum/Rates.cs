/*
 * Stores rate bytes as two 32-bit words at offsets 0 and 4. The indexer extracts a single byte and
 * clears its top bit. Equality and hashing use the raw words, while CompareTo uses the masked
 * bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace WiFiFoFum {
	//
	// Supported rates
	//
	[StructLayout(LayoutKind.Explicit)]
	public struct Rates:IComparable {
		[FieldOffset(0) ]
		private uint b0_3;
		[FieldOffset(4) ]
		private uint b4_5;

		// get specific rate
		public byte this[int pos] {
			get {
				if ( pos < 0 || pos > 9 )
					throw new IndexOutOfRangeException();
				// Positions 0 to 3 come from b0_3 and 4 to 7 from b4_5, low byte first: pos 5
				// shifts b4_5 right by 8. A byte 0x82 reads as 0x02 after the mask.
				byte b = pos < 4 ? (byte)(0xFF & (b0_3 >> (pos * 8))) : (byte)(0xFF & (b4_5 >> ((pos - 4) * 8)));
            return (byte)(b & 0x7F);
			}
		}

		// supported rates as hex values
		public override string ToString() {
			return String.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}:{6:X2}:{7:X2}", this[0], this[1], this[2], this[3], this[4], this[5], this[6], this[7]);
		}

		public override int GetHashCode() {
			return (int) (b0_3 ^ b4_5);
		}

		public override bool Equals(object obj) {
			if ( obj is Rates ) {
				Rates r = (Rates) obj;
				return r.b0_3 == this.b0_3 && r.b4_5 == this.b4_5;
			}
			return false;
		}

		// For comparing
		public int CompareTo(object o) {
			// The cast throws if o is not a Rates.
			Rates r = (Rates) o;
			int diff = 0;
			for( int i = 0; i < 8; i++ ) {
				// Each byte difference is weighted by 10^i: two rate sets that differ only at
				// position 1, by +2, give 20.
				diff += (this[i] - r[i]) * (int) Math.Pow(10, i);
			}
			return diff;
		}
	}
}
