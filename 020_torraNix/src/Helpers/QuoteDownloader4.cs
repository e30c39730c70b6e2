/*
 * Downloads price history and single current quotes over HTTP as delimited text and turns rows
 * into Quote objects. DownloadQuotes builds a request URL from the symbol and the date parts of
 * both dates. It reads and closes the response, splits the text into lines and fields, and stops
 * at the row whose date QuoteRecord.CompareDates matches to fromDate. FetchQuote reads only the
 * first row of its response and falls back to the close field for missing open, high and low
 * values. Both methods rely on ParseDate to turn provider date text into a DateTime, and both
 * return null when the request throws a WebException.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Security;
using System.Xml;
using torraNix;
using torraNix.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Helpers
{
	internal sealed class QuoteDownloader4
	{
	    /// <summary>
	    /// The keyA and keyB arguments are not read; the first length elements of source go into
	    /// target.
	    /// </summary>
	    internal static void CopyArray(Array source, Array target, int length, int keyA, int keyB)
	    {
	        Array.Copy(source, target, length);
	    }

		[SecuritySafeCritical]
		internal static int CountNodes<TNodes>(TNodes nodes, int key, int fallback) where TNodes : XmlNodeList
		{
			// Returns nodes.Count only when fallback XOR key equals 68, otherwise fallback itself;
			// for example key 0 and fallback 68 yields the count.
			return (fallback ^ key) - 68 == 0 ? nodes.Count : fallback;
		}

		[SecuritySafeCritical]
		internal static IEnumerator GetNodeEnumerator<TNodes>(TNodes nodes, char key, char check) where TNodes : XmlNodeList
		{
			// Yields an enumerator only when check XOR key equals 120; any other pair returns
			// null, so callers must handle null.
			return (check ^ key) - 120 == 0 ? nodes.GetEnumerator() : null;
		}

		[SecuritySafeCritical]
		internal static bool IsSameReference<TSecond, TFirst>(TFirst first, TSecond second, char key, short check)
		{
			// True only when check XOR key equals 90 and both arguments are the same object;
			// value-type arguments are boxed separately, so they never compare equal here.
			return (check ^ key) - 90 == 0 && object.ReferenceEquals(first, second);
		}

		[SecuritySafeCritical]
		static QuoteDownloader4()
		{
			// The static constructor runs once, before any member of this class is used, so the
			// resolver is attached before any download starts.
			QuoteRecord.EnsureResolverAttached();
		}

		public Quote[] DownloadQuotes(string symbol, DateTime fromDate, DateTime toDate, bool useCustomParser = true)
		{
			Quote[] result = null;
			try
			{
				// The URL alternates fixed pieces with the symbol and three parts each of toDate
				// and then fromDate, one part per date rendered through GetMonthName and two
				// through DailyRecord.ConvertToString.
				HttpWebResponse response = (HttpWebResponse)Converter.GetWebResponse((HttpWebRequest)MyApplication.CreateWebRequest(SymbolList.ConcatStrings(new string[]
				{
					Quote.DecodeString(symbol, 2060289826, 1),
					symbol,
					Quote.DecodeString(null, 2060289233, 0),
					UpdateWorker.GetMonthName(QuoteDownloader3.ExtractDatePart(ref toDate, 127, '5'), true, 'È', 'å'),
					Quote.DecodeString(null, 2060289249, 4),
					DailyRecord.ConvertToString(QuoteDownloader3.ExtractDatePart(ref toDate, 860, '̗'), 'Ɣ', 448),
					Quote.DecodeString(null, 2060289255, 2),
					DailyRecord.ConvertToString(QuoteDownloader3.ExtractDatePart(ref toDate, 1018, 'β'), 'g', 51),
					Quote.DecodeString(null, 2060289251, 2),
					UpdateWorker.GetMonthName(QuoteDownloader3.ExtractDatePart(ref fromDate, 423, 'ǭ'), true, 'ɮ', 'Ƀ'),
					Quote.DecodeString(symbol, 2060289254, 3),
					DailyRecord.ConvertToString(QuoteDownloader3.ExtractDatePart(ref fromDate, 937, 'Ϣ'), '\u000F', 91),
					Quote.DecodeString(null, 2060289252, 1),
					DailyRecord.ConvertToString(QuoteDownloader3.ExtractDatePart(ref fromDate, 451, 'Ƌ'), 'ɬ', 568),
					Quote.DecodeString(null, 2060289265, 2)
				}, 60, 7), 744, 'ˊ'), 532, 'ȹ');
				// The whole body is read into one string before the response is closed on the next
				// line, so parsing never touches the open stream.
				string data = RecordReader.ReadText(new StreamReader(PortfolioGroup.ExtractResponseStream(response, 862, 771)), 971, 1023);
				QuoteRecord.CloseResponse(response, '̃', '\u0344');
				// count is one more than the number of filled slots, so count - 1 is both the next
				// write index and the final length.
				int count = 1;
				// Line breaks are first rewritten by ReplaceText and then used to split the body,
				// so lines[0] is treated as a header and skipped by the loop.
				string[] lines = ProviderLimits.SplitText(RecordLayout.ReplaceText(data, Quote.DecodeString(symbol, 2060288654, 5), Quote.DecodeString(symbol, 2060288644, 3), 1, -1, CompareMethod.Binary, 506, 501), Quote.DecodeString(symbol, 2060288644, 6), -1, CompareMethod.Binary, 58, 6);
				Quote[] quotes = null;
				// At least four lines are required; with three or fewer, quotes stays null and the
				// method returns null.
				if (checked(lines.Length - 3) > 0)
				{
					checked
					{
						// One slot per line after the header; with 5 lines the array has 4 slots
						// and the loop visits indices 1 through 4.
						quotes = new Quote[lines.Length - 2 + 1];
						int last = lines.Length - 1;
						for (int i = 1; i <= last; i++)
						{
							string[] fields = ProviderLimits.SplitText(lines[i], Quote.DecodeString(symbol, 2060288664, 6), -1, CompareMethod.Binary, 633, 581);
							// The row date is parsed, formatted, rewritten and converted before it
							// is compared with fromDate, so the formats must agree for the stop to
							// fire.
							if (QuoteRecord.CompareDates(QuoteDownloader.ToDateValue(RecordLayout.ReplaceText(QuoteRecord.FormatDate(ParseDate(fields[0]), 'Ǉ', 430), Quote.DecodeString(null, 2060288890, 0), Quote.DecodeString(symbol, 2060288523, 7), 1, -1, CompareMethod.Binary, 198, 201), 'ȓ', 'Ȃ'), fromDate, 'ɮ', 'Ȧ') == 0)
							{
								// Breaking leaves the remaining slots null; the trim below drops
								// them, and a match on the first data row yields an empty array.
								break;
							}

							// The flag only chooses the number parser; the custom path uses
							// MyComputer.ParseSingle, the other uses VB Conversions.ToSingle.
							// Volume is always 0 and field 5 becomes adjClose.
							if (useCustomParser)
							{
								DateTime timestamp = ParseDate(fields[0]);
								float open = MyComputer.ParseSingle(fields[1], 754, 696);
								float high = MyComputer.ParseSingle(fields[2], 988, 918);
								float low = MyComputer.ParseSingle(fields[3], 619, 545);
								float close = MyComputer.ParseSingle(fields[4], 19, 89);
								float Volume = 0f;
								float adjClose = MyComputer.ParseSingle(fields[5], 424, 482);
								quotes[count - 1] = new Quote(ref timestamp, ref open, ref high, ref low, ref close, ref Volume, ref adjClose);
							}
							else
							{
								DateTime timestamp = ParseDate(fields[0]);
								float open = Conversions.ToSingle(fields[1]);
								float high = Conversions.ToSingle(fields[2]);
								float low = Conversions.ToSingle(fields[3]);
								float close = Conversions.ToSingle(fields[4]);
								float Volume = 0f;
								float adjClose = Conversions.ToSingle(fields[5]);
								quotes[count - 1] = new Quote(ref timestamp, ref open, ref high, ref low, ref close, ref Volume, ref adjClose);
							}

							count++;
						}

						if (quotes.Length > 0)
						{
							// Trimming keeps only the slots the loop filled.
							quotes = (Quote[])Utils.CopyArray(quotes, new Quote[count - 1]);
						}
					}
				}

				result = quotes;
			}
			catch (WebException projectError)
			{
				// Setting and clearing the VB project error keeps Err state in step; the method
				// then returns null. Other exception types still propagate.
				ProjectData.SetProjectError(projectError);
				result = null;
				ProjectData.ClearProjectError();
			}

			return result;
		}

		public Quote FetchQuote(string symbol)
		{
			try
			{
				// The symbol is embedded by FormatText between two fixed pieces; only the first
				// row of the reply is used.
				HttpWebResponse response = (HttpWebResponse)Converter.GetWebResponse((HttpWebRequest)MyApplication.CreateWebRequest(QuoteRecord.FormatText(Quote.DecodeString(symbol, 2060288887, 0), symbol, Quote.DecodeString(symbol, 2060288806, 5), 510, 404), 454, 'Ǥ'), 3, '.');
				string data = RecordReader.ReadText(new StreamReader(PortfolioGroup.ExtractResponseStream(response, 938, 1015)), 683, 671);
				QuoteRecord.CloseResponse(response, 'ȧ', 'ɠ');
				string[] rows = ProviderLimits.SplitText(RecordLayout.ReplaceText(data, Quote.DecodeString(null, 2060288651, 0), Quote.DecodeString(symbol, 2060288641, 6), 1, -1, CompareMethod.Binary, 207, 192), Quote.DecodeString(symbol, 2060288647, 5), -1, CompareMethod.Binary, 162, 158);
				string[] array = ProviderLimits.SplitText(rows[0], Quote.DecodeString(null, 2060288667, 5), -1, CompareMethod.Binary, 708, 760);
				// A marker found in the date field means no usable quote, so null is returned
				// instead of a Quote.
				if (DailyRecord.FindIndex(array[2], Quote.DecodeString(symbol, 2060288200, 1), 'ʍ', 'ʇ') >= 0)
				{
					return null;
				}

				// Fields 5, 6 and 7 that equal a placeholder text are replaced by field 1, so
				// open, high and low fall back to the close value.
				if (Converter.CompareText(array[5], Quote.DecodeString(null, 2060288200, 1), false, 555, 523) == 0)
				{
					array[5] = array[1];
				}

				if (Converter.CompareText(array[6], Quote.DecodeString(null, 2060288206, 7), false, 359, 327) == 0)
				{
					array[6] = array[1];
				}

				if (Converter.CompareText(array[7], Quote.DecodeString(symbol, 2060288205, 4), false, 331, 363) == 0)
				{
					array[7] = array[1];
				}

				DateTime timestamp = ParseDate(array[2]);
				float open = MyComputer.ParseSingle(array[5], 857, 787);
				float high = MyComputer.ParseSingle(array[6], 986, 912);
				float low = MyComputer.ParseSingle(array[7], 290, 360);
				// Close and adjClose go through Conversions.ToSingle, which raises
				// InvalidCastException on text it cannot read; too few fields raise
				// IndexOutOfRangeException. Neither is caught here.
				float close = Conversions.ToSingle(array[1]);
				float Volume = 0f;
				float adjClose = Conversions.ToSingle(array[8]);
				return new Quote(ref timestamp, ref open, ref high, ref low, ref close, ref Volume, ref adjClose);
			}

			catch (WebException projectError)
			{
				// Only WebException is swallowed; execution falls through to the null return
				// below.
				ProjectData.SetProjectError(projectError);
				ProjectData.ClearProjectError();
			}

			return null;
		}

		/// <summary>
		/// Each ReplaceText call rewrites one substring in order, so the text reaching the split
		/// below has a single separator between parts.
		/// </summary>
		private DateTime ParseDate(string text)
		{
			text = QuoteRecord.FormatText(text, Quote.DecodeString(null, 2060288631, 7), Quote.DecodeString(text, 2060288645, 2), 477, 438);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(null, 2060288512, 4), Quote.DecodeString(null, 2060288534, 8), 1, -1, CompareMethod.Binary, 496, 511);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(text, 2060288538, 1), Quote.DecodeString(null, 2060288533, 0), 1, -1, CompareMethod.Binary, 919, 920);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(text, 2060288558, 0), Quote.DecodeString(null, 2060288555, 3), 1, -1, CompareMethod.Binary, 717, 706);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(text, 2060288550, 3), Quote.DecodeString(null, 2060288567, 8), 1, -1, CompareMethod.Binary, 120, 119);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(text, 2060288573, 5), Quote.DecodeString(text, 2060288562, 0), 1, -1, CompareMethod.Binary, 870, 873);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(text, 2060288970, 5), Quote.DecodeString(text, 2060288969, 0), 1, -1, CompareMethod.Binary, 155, 148);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(null, 2060288966, 4), Quote.DecodeString(null, 2060288984, 4), 1, -1, CompareMethod.Binary, 25, 22);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(null, 2060288985, 0), Quote.DecodeString(null, 2060288980, 7), 1, -1, CompareMethod.Binary, 374, 377);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(text, 2060289003, 7), Quote.DecodeString(text, 2060289006, 8), 1, -1, CompareMethod.Binary, 1012, 1019);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(null, 2060288996, 7), Quote.DecodeString(text, 2060289019, 6), 1, -1, CompareMethod.Binary, 854, 857);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(null, 2060289013, 3), Quote.DecodeString(text, 2060289014, 6), 1, -1, CompareMethod.Binary, 857, 854);
			text = RecordLayout.ReplaceText(text, Quote.DecodeString(text, 2060288906, 7), Quote.DecodeString(text, 2060288897, 6), 1, -1, CompareMethod.Binary, 465, 478);
			string[] array = ProviderLimits.SplitText(text, Quote.DecodeString(text, 2060288521, 1), -1, CompareMethod.Binary, 441, 389);

			// A first or second part longer than two characters means the layout is not two-digit
			// day and month, so one of the marker-based branches is used instead.
			if (RecordLayout2.GetStringLength(array[0], 271, 'ŀ') > 2 || RecordLayout2.GetStringLength(array[1], 464, 'Ɵ') > 2)
			{
				// With the marker present after the start and the second marker not at index 4,
				// the parts are read as month, day, year.
				if (DailyRecord.FindIndex(text, Quote.DecodeString(text, 2060288516, 8), '˥', '˯') > 0)
				{
					if (DailyRecord.FindIndex(text, Quote.DecodeString(text, 2060288526, 2), '͖', '͜') != 4)
					{
						string[] dateParts = ProviderLimits.SplitText(text, Quote.DecodeString(null, 2060288520, 4), -1, CompareMethod.Binary, 850, 878);
						return new DateTime(Conversions.ToInteger(dateParts[2]), Conversions.ToInteger(dateParts[0]), Conversions.ToInteger(dateParts[1]));
					}
				}
				else if (DailyRecord.FindIndex(text, Quote.DecodeString(null, 2060288526, 6), 'Ȟ', 'Ȕ') <= 0)
				{
					// Neither marker is found past the start, so the text cannot be read and
					// DateTime.MinValue is returned.
					return DateTime.MinValue;
				}

				string[] numericParts = ProviderLimits.SplitText(text, Quote.DecodeString(null, 2060288526, 2), -1, CompareMethod.Binary, 120, 68);
				// Here the parts are taken in year, month, day order. Each part's numeric value is
				// used as its component.
				return new DateTime(Conversions.ToInteger(numericParts[0]), Conversions.ToInteger(numericParts[1]), Conversions.ToInteger(numericParts[2]));
			}

			// Only a two-character year part is expanded to four digits; longer year parts pass
			// through unchanged.
			if (RecordLayout2.GetStringLength(array[2], 891, '̴') <= 2 && RecordLayout2.GetStringLength(array[2], 26, 'U') == 2)
			{
				DateTime today = QuoteDownloader2.CreateTimestamp(318, 368);
				int year = QuoteDownloader3.ExtractDatePart(ref today, 610, 'Ȫ');
				// The year part is compared with text taken from the current year to decide the
				// century.
				if (Converter.CompareText(array[2], MyApplication.ExtractText(year.ToString(), 2, '̍', 835), false, 233, 201) > 0)
				{
					// Two-digit years above the last two digits of the current year get the
					// century before the current one, so with a current year of 2024, "87" becomes
					// "1987".
					array[2] = Conversions.ToString(Conversion.Val(DateAndTime.Now.Year.ToString().Substring(0, 2)) - 1.0) + array[2];
				}
				else if (array[2].Length == 2)
				{
					if (Operators.CompareString(array[2], DateAndTime.Now.Year.ToString().Substring(2), false) > 0)
					{
						array[2] = Conversions.ToString(Conversion.Val(DateAndTime.Now.Year.ToString().Substring(0, 2)) - 1.0) + array[2];
					}
					else
					{
						// Two-digit years at or below the current year's last two digits get the
						// current century, so with 2024, "15" becomes "2015".
						array[2] = Conversions.ToString(Conversion.Val(DateAndTime.Now.Year.ToString().Substring(0, 2))) + array[2];
					}
				}
			}

			// A four-character first part means year first; swapping parts 0 and 2 leaves the
			// array in day, month, year order.
			if (array[0].Length == 4)
			{
				string text2 = array[0];
				array[0] = array[2];
				array[2] = text2;
			}

			// Invalid component values make the DateTime constructor throw
			// ArgumentOutOfRangeException, which callers do not catch.
			return new DateTime(Conversions.ToInteger(array[2]), Conversions.ToInteger(array[1]), Conversions.ToInteger(array[0]));
		}
	}
}
