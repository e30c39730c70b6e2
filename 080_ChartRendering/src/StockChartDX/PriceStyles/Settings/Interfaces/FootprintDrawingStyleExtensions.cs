/*
 * Helpers for footprint drawing styles: a brightness lookup, rounding of a positive number to a 1,
 * 2, 5 or 10 step, a list of every style value, and a color holder with a set flag.
 */
namespace StockChartDX.PriceStyles.Settings.Interfaces
{
		using System;
		using System.Collections.Generic;
		using System.Linq;

		using unvell.D2DLib;

		public static class FootprintDrawingStyleExtensions
		{
			internal static int GetLuminance(ref global::unvell.D2DLib.D2DColor color, char key, int salt) => color.Brightness();
			/// <summary>
			/// Splits the value into a power of ten and a mantissa, then snaps the mantissa. For
			/// 2400, p is 1000 and m is 2.4, so rounding up gives 5000 and rounding down gives
			/// 2000. Zero and negative values come back unchanged.
			/// </summary>
			internal static double RoundPrettyValue(double value, bool up, int key, char salt) { if (value <= 0) return value; double p = global::System.Math.Pow(10, global::System.Math.Floor(global::System.Math.Log10(value))); double m = value / p; double r = up ? (m <= 1 ? 1 : m <= 2 ? 2 : m <= 5 ? 5 : 10) : (m < 1.5 ? 1 : m < 3 ? 2 : m < 7 ? 5 : 10); return r * p; }

				public static IEnumerable<FootprintDrawingStyle> GetAvailableStyles()
				{
						return Enum.GetValues(typeof(FootprintDrawingStyle)).Cast<FootprintDrawingStyle>();
				}

				internal sealed class ColorState
				{
						internal D2DColor Color;
						internal bool IsSet;
				}
		}
}
