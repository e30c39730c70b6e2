/*
 * Fetches market quotes over HTTP and turns the text reply into torraNix.Quote objects. GetQuote
 * builds one quote from a single delimited record, and GetQuotes builds an array from the rows of
 * a multi-line reply. Both build a request from f placed between two decoded strings, read the
 * whole body through a StreamReader and then split the text into fields. ParseDate and
 * ParseUtcTime, or ToDate and ToTime, turn the date and time fields into a DateTime and a packed
 * float time. Only WebException is caught, and it becomes null. The static helpers at the end pick
 * their action from the XOR of two key arguments.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace App.Quotes
{
	/// <summary>
	/// Holds no instance state, so one instance can serve any number of calls; only the static
	/// constructor runs shared setup.
	/// </summary>
	internal sealed class QuoteFetcher
	{
		/// <summary>
		/// Runs QuoteDownloader.RegisterResolver once, before the first instance is created or any
		/// static helper below is called.
		/// </summary>
		[SecuritySafeCritical]
		static QuoteFetcher()
		{
			QuoteDownloader.RegisterResolver();
		}

		public torraNix.Quote GetQuote(string f)
		{
			torraNix.Quote result;
			// Only WebException is caught below; too few fields throws IndexOutOfRangeException
			// and a malformed number throws from the conversions, and both reach the caller.
			try
			{
				// The result is cast to HttpWebResponse, so a response of another type throws
				// InvalidCastException rather than WebException.
				WebResponse webResponse = (HttpWebResponse)torraNix.My.Resources.Resources.Ⴗ<HttpWebRequest>((HttpWebRequest)torraNix.SymbolFileRecord.Ⴗ<string>(KeyCodeTable.JoinOrReplaceText<string, string, string>(QuoteFetcher2.DecodeString(372341210, null, 3, 2), f, QuoteFetcher2.DecodeString(372341239, null, 1, 6), 693, 641), 'Ț', 612), 'ˌ', 'ʽ');
				// The whole body is read into one string before the response is passed to
				// SymbolFileRecord.Ⴃ on the next line.
				string text = ImportHelpers.ReadStreamText<StreamReader>(new StreamReader(torraNix.PortfolioGroup.Ⴅ<HttpWebResponse>(webResponse as HttpWebResponse, 'ƾ', 427)), 352, 'Ŭ');
				torraNix.SymbolFileRecord.Ⴃ<HttpWebResponse>((HttpWebResponse)webResponse, '͡', 'ͩ');
				// The text is reworked with one decoded pair and split, and only the first piece
				// is split again into fields; indexes up to 10 are read, so fewer than 11 fields
				// throws.
				string[] fields = torraNix.My.MyApplication.Ⴍ<string, string>(torraNix.My.MyApplication.Ⴍ<string, string>(torraNix.DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372341149, null, 8, 0), QuoteFetcher2.DecodeString(372341138, null, 9, 3), 1, -1, CompareMethod.Binary, 826, 801), QuoteFetcher2.DecodeString(372341140, null, 0, 0), -1, CompareMethod.Binary, 356, 322)[0], QuoteFetcher2.DecodeString(372341135, null, 8, 7), -1, CompareMethod.Binary, 168, 142);
				DateTime date = ParseDate(fields[9]);
				float time = ParseUtcTime(fields[10]);
				float open = torraNix.Functions.Ⴗ<string>(fields[3], 779, 794);
				float high = torraNix.Functions.Ⴗ<string>(fields[4], 389, 404);
				float low = torraNix.Functions.Ⴗ<string>(fields[5], 29, 12);
				float close = torraNix.Functions.Ⴗ<string>(fields[0], 44, 61);
				// The reply carries no open interest, so it is always zero.
				float interest = 0f;
				float volume = Conversions.ToSingle(fields[8]);
				torraNix.Quote quote = new torraNix.Quote(ref date, ref time, ref open, ref high, ref low, ref close, ref interest, ref volume);
				fields[8] = Conversions.ToString(volume);
				fields[0] = Conversions.ToString(close);
				fields[5] = Conversions.ToString(low);
				fields[4] = Conversions.ToString(high);
				fields[3] = Conversions.ToString(open);
				result = quote;
			}
			catch (WebException ex)
			{
				ProjectData.SetProjectError(ex);
				// Null tells the caller the request failed; ProjectData records the error and then
				// clears it, as the Visual Basic Err object expects.
				result = null;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Returns null on a WebException. It also returns null when the reply has 15 lines or
		/// fewer, because the array is then never allocated.
		/// </summary>
		public torraNix.Quote[] GetQuotes(string f)
		{
			// Stays null when the reply has 15 or fewer lines.
			torraNix.Quote[] quotes = null;
			torraNix.Quote[] result;
			try
			{
				WebResponse webResponse = (HttpWebResponse)torraNix.My.Resources.Resources.Ⴗ<HttpWebRequest>((HttpWebRequest)torraNix.SymbolFileRecord.Ⴗ<string>(KeyCodeTable.JoinOrReplaceText<string, string, string>(QuoteFetcher2.DecodeString(372341133, null, 10, 1), f, QuoteFetcher2.DecodeString(372341072, null, 4, 0), 182, 130), 'Ȯ', 592), '˲', 'ʃ');
				string text = ImportHelpers.ReadStreamText<StreamReader>(new StreamReader(torraNix.PortfolioGroup.Ⴅ<HttpWebResponse>((HttpWebResponse)webResponse, 'ͪ', 895)), 350, 'Œ');
				torraNix.SymbolFileRecord.Ⴃ<HttpWebResponse>((HttpWebResponse)webResponse, 'ϒ', 'Ϛ');
				// The reply is reworked once and split into rows; row 4 carries the offset and the
				// rows from 15 on carry quotes.
				string[] lines = torraNix.My.MyApplication.Ⴍ<string, string>(torraNix.DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372341147, null, 13, 6), QuoteFetcher2.DecodeString(372341141, null, 12, 4), 1, -1, CompareMethod.Binary, 268, 279), QuoteFetcher2.DecodeString(372341137, null, 7, 5), -1, CompareMethod.Binary, 269, 299);
				// The second piece of row 4, as a long, is added to every row's timestamp for the
				// date and is passed to ToTime for the time.
				long offset = torraNix.Functions.Ⴈ<string>(torraNix.My.MyApplication.Ⴍ<string, string>(lines[4], QuoteFetcher2.DecodeString(372341109, null, 0, 3), -1, CompareMethod.Binary, 299, 269)[1], 624, 547);
				checked
				{
					// Needs at least 16 lines. The array gets Length - 16 slots because rows 15
					// through Length - 2 are used and the final row is skipped; for example, 20
					// lines give 4 slots filled from rows 15 to 18.
					if (lines.Length - 15 > 0)
					{
						quotes = new torraNix.Quote[lines.Length - 17 + 1];
						int last = lines.Length - 2;
						for (int i = 15; i <= last; i++)
						{
							// Columns read: 0 timestamp, 1 open, 2 high, 3 low, 4 close, 5 volume.
							string[] fields = torraNix.My.MyApplication.Ⴍ<string, string>(lines[i], QuoteFetcher2.DecodeString(372341120, null, 4, 8), -1, CompareMethod.Binary, 737, 711);
							// Fills the array back to front; with 4 slots, rows 15, 16, 17 and 18
							// go to indexes 3, 2, 1 and 0.
							int index = quotes.Length - 1 - i + 15;
							// In checked context an overflowing timestamp plus offset throws
							// OverflowException, which is not caught here.
							DateTime date = ToDate(Conversions.ToString(checked(Conversions.ToLong(fields[0]) + offset)));
							float time = ToTime(fields[0], torraNix.Quote.Ⴓ(offset, 564, 551));
							float open = torraNix.Functions.Ⴗ<string>(fields[1], 391, 406);
							float high = torraNix.Functions.Ⴗ<string>(fields[2], 460, 477);
							float low = torraNix.Functions.Ⴗ<string>(fields[3], 410, 395);
							float close = torraNix.Functions.Ⴗ<string>(fields[4], 780, 797);
							float interest = 0f;
							float volume = Conversions.ToSingle(fields[5]);
							torraNix.Quote quote = new torraNix.Quote(ref date, ref time, ref open, ref high, ref low, ref close, ref interest, ref volume);
							fields[5] = Conversions.ToString(volume);
							fields[4] = Conversions.ToString(close);
							fields[3] = Conversions.ToString(low);
							fields[2] = Conversions.ToString(high);
							fields[1] = Conversions.ToString(open);
							quotes[index] = quote;
						}
					}
				}
				result = quotes;
			}
			catch (WebException ex)
			{
				ProjectData.SetProjectError(ex);
				result = null;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		private DateTime ToDate(string f)
		{
			// The converted value is shifted by a fixed constant and divided by 86400 to give a
			// day count that keeps a fractional part.
			float days = (torraNix.Functions.Ⴗ<string>(f, 755, 738) + 2.2091617e+09f) / 24f / 60f / 60f;
			// Adds the day count minus two, in DateInterval.Day units, to a fixed base date given
			// in ticks.
			DateTime dateTime = torraNix.Converter.Ⴃ(DateInterval.Day, days - 2f, new DateTime(599266080000000000L), 493, 452);
			// Rebuilds the date from its year value, month and day, which drops any time of day.
			return new DateTime(torraNix.PortfolioGroup.Ⴓ(ref dateTime, 'ǿ', 'Ƭ'), dateTime.Month, dateTime.Day);
		}

		private float ToTime(string f, string x)
		{
			// f and x are each converted to long and summed; checked arithmetic throws
			// OverflowException on overflow.
			long seconds = checked(torraNix.Functions.Ⴈ<string>(f, 77, 30) + torraNix.Functions.Ⴈ<string>(x, 925, 974));
			// Subtracting 60 moves the result back one minute before it is added as seconds to
			// DateTime.MinValue.
			DateTime dateTime = torraNix.Converter.Ⴃ(DateInterval.Second, checked(seconds - 60L), DateTime.MinValue, 480, 457);
			// Packs the PortfolioGroup.Ⴓ value and the minute as value * 10000 + minute * 100 with
			// seconds always 00; for example, 9 and 5 give 90500.
			return checked(torraNix.PortfolioGroup.Ⴓ(ref dateTime, 'Ŗ', 'Ă') * 10000 + dateTime.Minute * 100);
		}

		private float ParseUtcTime(string f)
		{
			// f is reworked with one decoded pair and prefixed with a decoded string by
			// QuoteRecord.JoinPair, and Fields.Ⴍ turns the joined text into a DateTime.
			DateTime dateTime = torraNix.Fields.Ⴍ<string>(QuoteRecord.JoinPair<string, string>(QuoteFetcher2.DecodeString(372341100, null, 0, 6), torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372341091, null, 1, 5), QuoteFetcher2.DecodeString(372341136, null, 11, 1), 1, -1, CompareMethod.Binary, 1018, 993), 28, '}'), 359, 'ĩ');
			// Uses the same packing as ToTime: value * 10000 + minute * 100.
			return checked(torraNix.PortfolioGroup.Ⴓ(ref dateTime, 'S', '\u0007') * 10000 + dateTime.Minute * 100);
		}

		private DateTime ParseDate(string f)
		{
			// After one rework of f, two tests choose between two layouts, and DateTime.MinValue
			// is returned when neither test is positive.
			f = KeyCodeTable.JoinOrReplaceText<string, string, string>(f, QuoteFetcher2.DecodeString(372341102, null, 2, 8), QuoteFetcher2.DecodeString(372341139, null, 13, 2), 311, 258);
			if (torraNix.My.MyComputer.Ⴈ<string, string>(f, QuoteFetcher2.DecodeString(372341018, null, 8, 0), 759, 'ʵ') > 0)
			{
				// In the first layout, a result of exactly 4 means year, month, day order; any
				// other positive result means month, day, year.
				if (torraNix.My.MyComputer.Ⴈ<string, string>(f, QuoteFetcher2.DecodeString(372341019, null, 5, 1), 49, 's') == 4)
				{
					string[] parts = torraNix.My.MyApplication.Ⴍ<string, string>(f, QuoteFetcher2.DecodeString(372341022, null, 2, 4), -1, CompareMethod.Binary, 446, 408);
					// These GetLength keys XOR to 24, which is its integer-conversion case; for
					// example, 467 XOR 459 ('ǋ') is 24.
					return new DateTime(GetLength<string>(parts[0], 467, 'ǋ'), GetLength<string>(parts[1], 241, 'é'), GetLength<string>(parts[2], 597, 'ɍ'));
				}
				else
				{
					string[] parts = torraNix.My.MyApplication.Ⴍ<string, string>(f, QuoteFetcher2.DecodeString(372341021, null, 4, 7), -1, CompareMethod.Binary, 949, 915);
					return new DateTime(GetLength<string>(parts[2], 720, 'ˈ'), GetLength<string>(parts[0], 202, 'Ò'), GetLength<string>(parts[1], 538, 'Ȃ'));
				}
			}
			else if (torraNix.My.MyComputer.Ⴈ<string, string>(f, QuoteFetcher2.DecodeString(372341021, null, 8, 3), 405, 'Ǘ') > 0)
			{
				// Twelve passes rework f in turn, each with its own pair of decoded strings,
				// before the split.
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372341009, null, 8, 3), QuoteFetcher2.DecodeString(372340992, null, 11, 8), 1, -1, CompareMethod.Binary, 980, 975);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372341005, null, 6, 0), QuoteFetcher2.DecodeString(372341003, null, 1, 8), 1, -1, CompareMethod.Binary, 98, 121);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372341051, null, 12, 3), QuoteFetcher2.DecodeString(372341049, null, 10, 7), 1, -1, CompareMethod.Binary, 461, 470);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372341043, null, 13, 0), QuoteFetcher2.DecodeString(372341038, null, 6, 7), 1, -1, CompareMethod.Binary, 323, 344);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372341030, null, 15, 8), QuoteFetcher2.DecodeString(372341027, null, 1, 7), 1, -1, CompareMethod.Binary, 609, 634);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372340956, null, 0, 5), QuoteFetcher2.DecodeString(372340956, null, 3, 3), 1, -1, CompareMethod.Binary, 702, 677);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372340949, null, 2, 1), QuoteFetcher2.DecodeString(372340940, null, 2, 6), 1, -1, CompareMethod.Binary, 84, 79);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372340941, null, 6, 2), QuoteFetcher2.DecodeString(372340928, null, 1, 5), 1, -1, CompareMethod.Binary, 703, 676);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372340991, null, 7, 5), QuoteFetcher2.DecodeString(372340983, null, 3, 7), 1, -1, CompareMethod.Binary, 245, 238);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372340981, null, 13, 0), QuoteFetcher2.DecodeString(372340971, null, 12, 0), 1, -1, CompareMethod.Binary, 580, 607);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372340967, null, 13, 7), QuoteFetcher2.DecodeString(372340960, null, 8, 6), 1, -1, CompareMethod.Binary, 1009, 1002);
				f = torraNix.DataProviders.Ⴀ<string, string, string>(f, QuoteFetcher2.DecodeString(372340891, null, 7, 0), QuoteFetcher2.DecodeString(372340882, null, 4, 3), 1, -1, CompareMethod.Binary, 894, 869);
				string[] parts = torraNix.My.MyApplication.Ⴍ<string, string>(f, QuoteFetcher2.DecodeString(372341018, null, 1, 4), -1, CompareMethod.Binary, 786, 820);
				// These GetLength keys XOR to 25, which is the length case; for example, 793 XOR
				// 0x300 is 25. The block runs only for parts of at most two characters whose last
				// part has exactly two.
				if (GetLength<string>(parts[0], 793, '\u0300') <= 2 && GetLength<string>(parts[1], 867, 'ͺ') <= 2 && GetLength<string>(parts[2], 343, 'Ŏ') <= 2 && GetLength<string>(parts[2], 104, 'q') == 2)
				{
					DateTime now = torraNix.Quote.Ⴐ('ȕ', 554);
					int year = torraNix.PortfolioGroup.Ⴓ(ref now, '\u0364', '\u0337');
					// When the two-digit part compares above the value that
					// QuoteDownloader2.SliceText takes from the current year, the previous century
					// is assumed.
					if (torraNix.Converter.Ⴍ<string, string>(parts[2], QuoteDownloader2.SliceText<string>(year.ToString(), 2, 'ɴ', 607), false, 'ɧ', 616) > 0)
					{
						// Prefixes the first two digits of the current year minus one, so when
						// those digits are 20, 85 gets the prefix 19.
						parts[2] = Conversions.ToString(Conversion.Val(DateAndTime.Now.Year.ToString().Substring(0, 2)) - 1.0) + parts[2];
					}
					else if (parts[2].Length == 2 && Operators.CompareString(parts[2], DateAndTime.Now.Year.ToString().Substring(2), false) <= 0)
					{
						// A two-character part no greater than the last two digits of the current
						// year gets the current century prefix; for example, with 20 as that
						// prefix, 07 gets 20.
						parts[2] = Conversions.ToString(Conversion.Val(DateAndTime.Now.Year.ToString().Substring(0, 2))) + parts[2];
					}
				}
				// A four-character first part means the year comes first; swapping parts 0 and 2
				// gives the day, month, year order used below.
				if (parts[0].Length == 4)
				{
					string first = parts[0];
					parts[0] = parts[2];
					parts[2] = first;
				}
				// Conversions.ToInteger throws on non-numeric parts, and DateTime throws on an
				// out-of-range month or day; neither is caught here.
				return new DateTime(Conversions.ToInteger(parts[2]), Conversions.ToInteger(parts[1]), Conversions.ToInteger(parts[0]));
			}
			return DateTime.MinValue;
		}

		[SecuritySafeCritical]
		internal static int GetLength<T0>(T0 value, short keyA, char keyB) where T0 : class
		{
			// The case is keyB XOR keyA minus 24: 0 converts to an integer, 1 and 2 give the
			// length (case 2 gives 0 for null, where case 1 throws), and any other value returns
			// 8. A T0 other than string throws InvalidCastException.
			switch ((keyB ^ keyA) - 24)
			{
			case 0:
				return Conversions.ToInteger((string)(object)value);
			case 1:
				return ((string)(object)value).Length;
			case 2:
				return Strings.Len((string)(object)value);
			default:
				return 8;
			}
		}

		[SecuritySafeCritical]
		internal static short ToShortValue(double value, short keyA, int keyB)
		{
			// When keyA XOR keyB is 85, Convert.ToInt16 rounds a tie to the nearest even number
			// and throws OverflowException outside the short range; otherwise keyA itself is
			// returned.
			if ((keyA ^ keyB) - 85 == 0)
			{
				return Convert.ToInt16(value);
			}
			return keyA;
		}

		[SecuritySafeCritical]
		internal static short ParseShort<T0>(T0 value, char keyA, char keyB) where T0 : class
		{
			// A key XOR of 44 uses Convert.ToInt16, which returns 0 for a null string, and 45 uses
			// Conversions.ToShort; any other key yields 0.
			switch ((keyB ^ keyA) - 44)
			{
			case 0:
				return Convert.ToInt16((string)(object)value);
			case 1:
				return Conversions.ToShort((string)(object)value);
			default:
				return 0;
			}
		}

		[SecuritySafeCritical]
		internal static int ReadInt32(byte[] data, int startIndex, int keyA, int keyB)
		{
			// A key XOR of 25 reads four bytes at startIndex in the machine's byte order;
			// otherwise the fixed value 11 is returned.
			if ((keyA ^ keyB) - 25 == 0)
			{
				return BitConverter.ToInt32(data, startIndex);
			}
			return 11;
		}

		[SecuritySafeCritical]
		internal static XmlDeclaration CreateXmlDeclaration<T0, T1, T2, T3>(T3 document, T0 version, T1 encoding, T2 standalone, char keyA, short keyB) where T0 : class where T1 : class where T2 : class where T3 : XmlDocument
		{
			// A key XOR of 93 creates the declaration from document without inserting it into the
			// document; otherwise the result is null.
			if ((keyB ^ keyA) - 93 == 0)
			{
				return document.CreateXmlDeclaration((string)(object)version, (string)(object)encoding, (string)(object)standalone);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static Assembly GetAssembly<T0>(T0 type, int keyA, short keyB) where T0 : Type
		{
			// A key XOR of 106 returns the assembly of the type; any other key gives null.
			if ((keyB ^ keyA) - 106 == 0)
			{
				return type.Assembly;
			}
			return null;
		}
	}
}
