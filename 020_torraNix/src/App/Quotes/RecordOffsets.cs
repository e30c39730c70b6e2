/*
 * Holds the layout of a 192-byte record slot as short fields that PriceRecord.ReadRecord reads.
 * ReadRecord builds a fresh instance for each read, so every read uses these initializer values.
 */
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;

namespace App.Quotes
{
	internal sealed class RecordOffsets
	{
		/// <summary>
		/// Stride between slots. ReadRecord multiplies it by index + 1, so changing it moves every
		/// slot.
		/// </summary>
		public short RecordLength = 192;

		public short FieldOffset01;

		public short FieldOffset02 = 1;

		public short FieldOffset03 = 2;

		public short FieldOffset04 = 3;

		public short FieldOffset05 = 4;

		/// <summary>
		/// Has no initializer, so it is zero and the ticker text starts at the first byte of a
		/// slot.
		/// </summary>
		public short FieldOffset06;

		/// <summary>
		/// Used as a length, not a position, so the ticker text spans one byte.
		/// </summary>
		public short FieldOffset07 = 1;

		public short FieldOffset08 = 2;

		public short FieldOffset09 = 3;

		public short FieldOffset10 = 2;

		public short FieldOffset11 = 6;

		public short FieldOffset12 = 7;

		public short FieldOffset13 = 8;

		public short FieldOffset14 = 1;

		public short FieldOffset15 = 9;

		public short FieldOffset16 = 10;

		public short FieldOffset17 = 11;

		/// <summary>
		/// Length of the currency text read from offset 11, so it covers bytes 11 through 23.
		/// </summary>
		public short FieldOffset18 = 13;

		public short FieldOffset19 = 25;

		public short FieldOffset20 = 6;

		public short FieldOffset21 = 32;

		public short FieldOffset22 = 16;

		public short FieldOffset23 = 49;

		public short FieldOffset24 = 11;

		/// <summary>
		/// Position of the single byte that ReadRecord turns into Exchange.
		/// </summary>
		public short FieldOffset37 = 60;

		public short FieldOffset29 = 61;

		public short FieldOffset30 = 3;

		public short FieldOffset25 = 64;

		public short FieldOffset26 = 65;

		public short FieldOffset27 = 66;

		public short FieldOffset28 = 67;

		public short FieldOffset35 = 69;

		public short FieldOffset36 = 3;

		public short FieldOffset31 = 72;

		public short FieldOffset32 = 73;

		public short FieldOffset33 = 74;

		public short FieldOffset34 = 75;

		public short FieldOffset38 = 77;

		public short FieldOffset39 = 3;

		public short FieldOffset40 = 80;

		public short FieldOffset41 = 84;

		public short FieldOffset42 = 88;

		public short FieldOffset43 = 38;

		public short FieldOffset44 = 126;

		public short FieldOffset45 = 127;

		public short FieldOffset46 = 128;

		public short FieldOffset47 = 129;

		public short FieldOffset48 = 131;

		public short FieldOffset49 = 131;

		public short FieldOffset50 = 132;

		public short FieldOffset51 = 133;

		public short FieldOffset52 = 134;

		public short FieldOffset53 = 135;

		public short FieldOffset54 = 136;

		public short FieldOffset55 = 137;

		public short FieldOffset56 = 138;

		/// <summary>
		/// ReadRecord subtracts one from this and from FieldOffset58, which gives position 139 and
		/// a 51-byte description.
		/// </summary>
		public short FieldOffset57 = 140;

		public short FieldOffset58 = 52;
	}
}
