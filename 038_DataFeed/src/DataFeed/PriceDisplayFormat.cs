/*
 * Holds price display settings and converts prices between double values and text. Both
 * constructors start from Clear, which nulls all nine settings, and the copy constructor then
 * takes the source's values. GetPriceString and GetHTMLPriceString render a price as a decimal,
 * percentage, pip, fraction or modern-fraction string, treating a null format as Normal and null
 * digit counts as zero. GetPriceFromString reads such text back, trying a plain number first.
 * Doubles are formatted and parsed with the invariant culture, so the decimal point is '.'.
 */
using System;
using System.Globalization;

namespace DataFeed
{
	#region PriceDisplayFormat

	public partial class PriceDisplayFormat
	{
		#region Constructors

		public PriceDisplayFormat()
		{
			Clear();
		}

		/// <summary>
		/// A null source leaves every setting null. PriceCurrency is assigned without a check
		/// because copying a null after Clear changes nothing.
		/// </summary>
		public PriceDisplayFormat(PriceDisplayFormat rhs)
		{
			Clear();

			if (rhs == null)
			{
				return;
			}

			if (rhs.BarrierDecimals != null)
			{
				BarrierDecimals = rhs.BarrierDecimals;
			}
			if (rhs.BarrierFormat != null)
			{
				BarrierFormat = rhs.BarrierFormat;
			}
			if (rhs.Decimals != null)
			{
				Decimals = rhs.Decimals;
			}
			if (rhs.Format != null)
			{
				Format = rhs.Format;
			}
			if (rhs.NumeratorDecimals != null)
			{
				NumeratorDecimals = rhs.NumeratorDecimals;
			}
			if (rhs.OrderDecimals != null)
			{
				OrderDecimals = rhs.OrderDecimals;
			}
			PriceCurrency = rhs.PriceCurrency;
			if (rhs.StrikeDecimals != null)
			{
				StrikeDecimals = rhs.StrikeDecimals;
			}
			if (rhs.StrikeFormat != null)
			{
				StrikeFormat = rhs.StrikeFormat;
			}
		}

		#endregion

		#region Methods

		void Clear()
		{
			StrikeDecimals = null;
			Decimals = null;
			BarrierDecimals = null;
			OrderDecimals = null;
			NumeratorDecimals = null;
			PriceCurrency = null;
			StrikeFormat = null;
			Format = null;
			BarrierFormat = null;
		}

		/// <summary>
		/// Gives the same text as GetPriceString in every branch. Here the pip branch splits off
		/// the last digit and joins it back.
		/// </summary>
		public static string GetHTMLPriceString(double price, PriceDisplayFormatType? format, long? decimals, long? numeratorDecimals)
		{
			var f = format ?? PriceDisplayFormatType.Normal;
			var d = decimals ?? 0;
			var n = numeratorDecimals ?? 0;

			switch (f)
			{
				case PriceDisplayFormatType.Normal:
				default:
				{
					// With decimals 2 the pattern is "0.00", so 1.2345 gives "1.23". A count of
					// zero or less uses "0" and rounds to a whole number.
					return price.ToString(d > 0 ? "0." + new string('0', (int)d) : "0", CultureInfo.InvariantCulture);
				}
				case PriceDisplayFormatType.Percentage:
				{
					var numer = d > 0 ? "0." + new string('0', (int)d) : "0";

					return price.ToString(numer, CultureInfo.InvariantCulture) + "%";
				}
				case PriceDisplayFormatType.AllowDecimalPips:
				{
					#region Allow Decimal Pips
					// Shows one digit beyond decimals: with decimals 4 the pattern is "0.00000",
					// so 1.234567 gives "1.23457".
					d = d + 1;
					string f1 = price.ToString("0." + new string('0', (int)d), CultureInfo.InvariantCulture);
					string sf = f1.Substring(0, f1.Length - 1);
					char c = f1[f1.Length - 1];

					return $"{sf}{c}";
					#endregion
				}
				case PriceDisplayFormatType.Fractions:
				{
					#region Fractions
					// Math.Floor keeps the fraction non-negative, so -1.25 gives whole -2 and
					// fraction 0.75. With decimals 5, mult is 32 and 101.375 gives "101 12/32".
					// numeratorDecimals adds decimal places to the numerator.
					int iint = (int)Math.Floor(price);
					double dfrac = price - iint;

					int mult = 1 << (int) d;
					double rm = 1.0/mult;
					double cents = dfrac/rm;

					string fmt = n > 0 ? "0." + new string('0', (int)n) : "0";

					return $"{iint} {cents.ToString(fmt, CultureInfo.InvariantCulture)}/{mult}";
					#endregion
				}
				case PriceDisplayFormatType.ModernFractions:
				{
					#region Modern Fractions
					var i = (int)Math.Floor(price);
					double dfrac = price - i;

					int mult = 1 << (int)d;
					string m = mult.ToString();
					double rm = 1.0/mult;
					double cents = dfrac/rm;

					// The numerator is zero-padded to the digit count of mult: decimals 5 gives
					// mult 32, pattern "00" and 101.375 as "101'12". Decimals 6 switches the
					// separator to '-', so 101.0625 gives "101-04".
					string fmt = n > 0 ? new string('0', m.Length) + "." + new string('0', (int)n) : new string('0', m.Length);
					char separator = d > 5 ? '-' : '\'';

					return $"{i}{separator}{cents.ToString(fmt, CultureInfo.InvariantCulture)}";
					#endregion
				}
			}
		}

		public static string GetPriceString(double price, PriceDisplayFormatType? format, long? decimals, long? numeratorDecimals)
		{
			var f = format ?? PriceDisplayFormatType.Normal;
			var d = decimals ?? 0;
			var n = numeratorDecimals ?? 0;

			switch (f)
			{
				case PriceDisplayFormatType.Normal:
				default:
				{
					return price.ToString(d > 0 ? "0." + new string('0', (int)d) : "0", CultureInfo.InvariantCulture);
				}
				case PriceDisplayFormatType.Percentage:
				{
					return string.Concat(price.ToString(d > 0 ? "0." + new string('0', (int)d) : "0", CultureInfo.InvariantCulture), "%");
				}
				case PriceDisplayFormatType.AllowDecimalPips:
				{
					d = d + 1;
					return price.ToString("0." + new string('0', (int)d), CultureInfo.InvariantCulture);
				}
				case PriceDisplayFormatType.Fractions:
				{
					int iint = (int)Math.Floor(price);
					double dfrac = price - iint;
					int mult = 1 << (int)d;
					double rm = 1.0/mult;
					double cents = dfrac/rm;
					string fmt = n > 0 ? "0." + new string('0', (int)n) : "0";
					return $"{iint} {cents.ToString(fmt, CultureInfo.InvariantCulture)}/{mult}";
				}
				case PriceDisplayFormatType.ModernFractions:
				{
					int iint = (int)Math.Floor(price);
					double dfrac = price - iint;
					int mult = 1 << (int)d;
					string fstr = mult.ToString();
					double rm = 1.0/mult;
					double cents = dfrac/rm;
					string fmt = n > 0 ? new string('0', fstr.Length) + "." + new string('0', (int)n) : new string('0', fstr.Length);
					char separator = d > 5 ? '-' : '\'';
					return $"{iint}{separator}{cents.ToString(fmt, CultureInfo.InvariantCulture)}";
				}
			}
		}

		/// <summary>
		/// Strips NUL characters and white space from both ends. Any text that parses as a plain
		/// number is returned at once, whatever the format. Otherwise the format decides, and text
		/// that no branch can read gives NaN.
		/// </summary>
		public static double GetPriceFromString(string text, PriceDisplayFormatType? format, long? decimals, long? numeratorDecimals)
		{
			text = text.Trim('\0').Trim();

			double d1;
			if (!double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out d1))
			{
				d1 = double.NaN;
			}
			if (!double.IsNaN(d1))
			{
				return d1;
			}

			var d = decimals ?? 0;

			if (!format.HasValue)
			{
				return double.NaN;
			}

			var f = format.Value;

			switch (f)
			{
				case PriceDisplayFormatType.Normal:
				case PriceDisplayFormatType.Percentage:
				{
					// The percent sign is dropped and the number is kept as written, so "12.5%"
					// gives 12.5, not 0.125.
					text = text.Replace('%', ' ').Trim();
					if (!double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out d1))
					{
						return double.NaN;
					}
					return d1;
				}
				case PriceDisplayFormatType.Fractions:
				{
					#region Fractions
					// Expects a whole part, a space, then numerator/denominator. "101 12/32" gives
					// 101 + 12/32 = 101.375, with the denominator taken from the text rather than
					// from decimals.
					var separators = new[] { ' ' };
					var htmstrs = text.Split(separators);

					if (htmstrs == null || htmstrs.Length < 2)
					{
						return double.NaN;
					}

					if (!int.TryParse(htmstrs[0], out var whole))
					{
						return double.NaN;
					}

					var fractionParts = htmstrs[1].Split('/');

					if (fractionParts.Length < 2)
					{
						return double.NaN;
					}

					if (!double.TryParse(fractionParts[0], NumberStyles.Any, CultureInfo.InvariantCulture, out var n1))
					{
						return double.NaN;
					}

					if (!double.TryParse(fractionParts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out var n2))
					{
						return double.NaN;
					}

					var fractionalValue = n1 / n2;
					return whole + fractionalValue;
					#endregion
				}
				case PriceDisplayFormatType.ModernFractions:
				{
					#region Modern Fractions
					// Uses the same separator GetPriceString picks for these decimals. With
					// decimals 5, "101'12" splits into 101 and 12, and 12 × 1/32 gives 101.375.
					char separator = d > 5 ? '-' : '\'';
					var htmls = text.Split(separator);
					if (!int.TryParse(htmls[0], out int num))
					{
						return double.NaN;
					}
					if (!double.TryParse(htmls[1], NumberStyles.Any, CultureInfo.InvariantCulture, out var f1))
					{
						return double.NaN;
					}

					var mult = 1 << (int)d;
					double rm = 1.0 / mult;
					var rf1 = f1 * rm;
					return num + rf1;
					#endregion
				}
				// AllowDecimalPips text is a plain decimal that the first parse already handles,
				// so reaching here gives NaN.
				default:
				{
					break;
				}
			}

			return double.NaN;
		}

		#endregion
	}

	#endregion

}
