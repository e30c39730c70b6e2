/*
 * Plain data holder with public mutable int and double fields and no validation or behaviour.
 */
using System;

namespace SymbolGrid
{
	internal sealed class Reading
	{
		public Reading()
		{
		}

		public int Index;

		public int Count;

		public double Weight;

		public double Offset;

		public double Ratio;

		public double Threshold;

		/// <summary>
		/// Static, so every instance shares this one array.
		/// </summary>
		internal static byte[] Buffer;
	}
}
