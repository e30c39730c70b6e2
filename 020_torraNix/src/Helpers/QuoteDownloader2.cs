/*
 * Downloads price quotes for a symbol over HTTP and turns the text replies into Quote objects.
 * GetQuoteHistory repeats requests, parses each reply line by line into a batch, appends batches
 * to one growing array and moves y to the last collected date after each round. It stops when a
 * batch overlaps what it already holds or a reply runs short. GetLatestQuote builds one Quote from
 * one reply. Both use ParseDate, which accepts several date layouts, and both return null on a
 * WebException.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using torraNix;
using torraNix.My;

namespace Helpers
{
	internal sealed class QuoteDownloader2
	{
		/// <summary>
		/// f is the symbol placed in the request, x and y supply its date parts, and ap picks the
		/// close column. Returns null on a WebException or when the first reply has fewer than four
		/// lines; other exceptions reach the caller.
		/// </summary>
		public Quote[] GetQuoteHistory(string f, DateTime x, DateTime y, bool ap = true)
		{
			Quote[] result;
			Quote[] batch = null;
			bool done = false;
			Quote[] all = null;
			try
			{
				do
				{
					// Each pass rebuilds the request from text pieces, the symbol and three parts
					// each of y and x. The first part taken from each date is lowered by one.
					// Because y changes between passes, each pass asks for a different range.
					HttpWebResponse response = (HttpWebResponse)Converter.GetWebResponse((HttpWebRequest)MyApplication.CreateWebRequest(SymbolList.ConcatStrings(new string[]
					{
						Quote.DecodeString(null, 2060288904, 8), f,
						Quote.DecodeString(f, 2060288948, 7), DailyRecord.ConvertToString(QuoteDownloader3.ExtractDatePart(ref y, 883, '̹') - 1, '\u0382', 982),
						Quote.DecodeString(f, 2060288845, 0), DailyRecord.ConvertToString(QuoteDownloader3.ExtractDatePart(ref y, 160, 'ë'), '͋', 799),
						Quote.DecodeString(f, 2060288838, 1), DailyRecord.ConvertToString(QuoteDownloader3.ExtractDatePart(ref y, 893, '̵'), '\u0017', 67),
						Quote.DecodeString(null, 2060288841, 8), DailyRecord.ConvertToString(QuoteDownloader3.ExtractDatePart(ref x, 642, 'ˈ') - 1, 'ϕ', 897),
						Quote.DecodeString(f, 2060288848, 7), DailyRecord.ConvertToString(QuoteDownloader3.ExtractDatePart(ref x, 775, '͌'), 'ϯ', 955),
						Quote.DecodeString(f, 2060288849, 0), DailyRecord.ConvertToString(QuoteDownloader3.ExtractDatePart(ref x, 783, '͇'), '̴', 864),
						Quote.DecodeString(f, 2060288878, 5)
					}, 457, 498), 491, 'ǉ'), 211, 'þ');
					string text = RecordReader.ReadText(new StreamReader(PortfolioGroup.ExtractResponseStream(response, 170, 247)), 389, 433);
					// The response is closed as soon as its text is read, before any parsing.
					QuoteRecord.CloseResponse(response, 'ƥ', 'Ǣ');
					// count is a one-based write position into batch. Rows dated x are not written
					// and do not advance it.
					int count = 1;
					string[] lines = ProviderLimits.SplitText(RecordLayout.ReplaceText(text, Quote.DecodeString(f, 2060288649, 2), Quote.DecodeString(f, 2060288655, 8), 1, -1, CompareMethod.Binary, 434, 445), Quote.DecodeString(null, 2060288645, 7), -1, CompareMethod.Binary, 714, 758);
					if (lines.Length - 3 > 0)
					{
						batch = new Quote[lines.Length - 3 + 1];
						int lastLine = lines.Length - 2;
						for (int i = 1; i <= lastLine; i++)
						{
							string[] fields = ProviderLimits.SplitText(lines[i], Quote.DecodeString(null, 2060288667, 5), -1, CompareMethod.Binary, 875, 855);
							// A row dated exactly x is dropped, and batch is replaced by one slot
							// shorter, so the slots still match the rows written. With 10 lines
							// and one such row, batch ends with 7 slots.
							if (QuoteRecord.CompareDates(QuoteDownloader.ToDateValue(RecordLayout.ReplaceText(QuoteRecord.FormatDate(ParseDate(fields[0]), '˿', 662), Quote.DecodeString(f, 2060288888, 2), Quote.DecodeString(null, 2060288526, 2), 1, -1, CompareMethod.Binary, 321, 334), 'ơ', 'ư'), x, '\u0086', 'Î') == 0)
							{
								if (batch.Length > 0)
								{
									batch = (Quote[])FileHelper.CopyArray<Array, Array>(batch, new Quote[batch.Length - 1], 'ö', 'ü');
								}
							}
							else
							{
								// Only the close differs: it comes from field 6 when ap is true
								// and from field 4 otherwise. Open, high and low come from fields
								// 1 to 3, volume from field 5, and open interest is always 0.
								if (ap)
								{
									DateTime date = ParseDate(fields[0]);
									float open = MyComputer.ParseSingle(fields[1], 656, 730);
									float high = MyComputer.ParseSingle(fields[2], 851, 793);
									float low = MyComputer.ParseSingle(fields[3], 59, 113);
									float close = MyComputer.ParseSingle(fields[6], 12, 70);
									float openInterest = 0.0F;
									float volume = MyComputer.ParseSingle(fields[5], 499, 441);
									batch[count - 1] = new Quote(ref date, ref open, ref high, ref low, ref close, ref openInterest, ref volume);
								}
								else
								{
									DateTime date = ParseDate(fields[0]);
									float open = MyComputer.ParseSingle(fields[1], 141, 199);
									float high = MyComputer.ParseSingle(fields[2], 563, 633);
									float low = MyComputer.ParseSingle(fields[3], 40, 98);
									float close = MyComputer.ParseSingle(fields[4], 387, 457);
									float openInterest = 0.0F;
									float volume = MyComputer.ParseSingle(fields[5], 340, 286);
									batch[count - 1] = new Quote(ref date, ref open, ref high, ref low, ref close, ref openInterest, ref volume);
								}
								count++;
							}
						}
						// Ends the loop when batch[1]'s date already occurs in all, or when batch
						// has one entry or none.
						if (all != null)
						{
							for (int i = 0; i <= all.Length - 1; i++)
							{
								if (batch.Length > 1)
								{
									if (DateTime.Compare(batch[1].QDate, all[i].QDate) == 0)
									{
										done = true;
										break;
									}
								}
								else
								{
									done = true;
									break;
								}
							}
						}
						// batch[0] is skipped when appending to an existing all, so the new length
						// is previous.Length + batch.Length - 1. For example, 5 kept and 8 new
						// give 12. The first batch is copied whole.
						if (!done)
						{
							if (all != null)
							{
								Quote[] previous = all;
								all = new Quote[batch.Length - 1 + previous.Length - 1 + 1];
								for (int i = 0; i <= previous.Length - 1; i++)
								{
									all[i] = previous[i];
								}
								for (int i = 1; i <= batch.Length - 1; i++)
								{
									all[i + previous.Length - 1] = batch[i];
								}
							}
							else
							{
								all = new Quote[batch.Length];
								Array.Copy(batch, all, batch.Length);
							}
						}
						// An empty all has no date to move y to, so the loop ends and returns it
						// empty.
						if (all.Length == 0)
						{
							break;
						}
						y = all[all.Length - 1].QDate;
					}
					else
					{
						done = true;
					}
				}
				while (!done);
				result = all;
			}
			catch (WebException)
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Builds one Quote from the first segment of the reply for symbol f. Returns null on a
		/// WebException, or when the date field contains a marker text.
		/// </summary>
		public Quote GetLatestQuote(string f)
		{
			Quote result;
			try
			{
				HttpWebResponse response = (HttpWebResponse)Converter.GetWebResponse((HttpWebRequest)MyApplication.CreateWebRequest(QuoteRecord.FormatText(Quote.DecodeString(f, 2060288895, 8), f, Quote.DecodeString(null, 2060288807, 4), 7, 109), 66, '`'), 694, 'ʛ');
				string text = RecordReader.ReadText(new StreamReader(PortfolioGroup.ExtractResponseStream(response, 679, 762)), 796, 808);
				QuoteRecord.CloseResponse(response, 'ͺ', '̽');
				// The reply is first rewritten by one replacement. It is then cut at one
				// separator, only the first piece is kept, and that piece is split into fields.
				string[] fields = ProviderLimits.SplitText(ProviderLimits.SplitText(RecordLayout.ReplaceText(text, Quote.DecodeString(f, 2060288650, 1), Quote.DecodeString(f, 2060288640, 7), 1, -1, CompareMethod.Binary, 672, 687), Quote.DecodeString(f, 2060288643, 1), -1, CompareMethod.Binary, 17, 45)[0], Quote.DecodeString(f, 2060288671, 1), -1, CompareMethod.Binary, 86, 106);
				if (DailyRecord.FindIndex(fields[2], Quote.DecodeString(null, 2060288206, 7), 'ƛ', 'Ƒ') >= 0)
				{
					return null;
				}
				// An open, high or low field that equals the placeholder text is replaced by field
				// 1, which is also the close, so all four prices can be parsed.
				if (Converter.CompareText(fields[5], Quote.DecodeString(f, 2060288203, 2), false, 250, 218) == 0)
				{
					fields[5] = fields[1];
				}
				if (Converter.CompareText(fields[6], Quote.DecodeString(null, 2060288201, 0), false, 84, 116) == 0)
				{
					fields[6] = fields[1];
				}
				if (Converter.CompareText(fields[7], Quote.DecodeString(null, 2060288200, 1), false, 13, 45) == 0)
				{
					fields[7] = fields[1];
				}
				DateTime date = ParseDate(fields[2]);
				float open = MyComputer.ParseSingle(fields[5], 414, 468);
				float high = MyComputer.ParseSingle(fields[6], 967, 909);
				float low = MyComputer.ParseSingle(fields[7], 910, 964);
				float close = Conversions.ToSingle(fields[1]);
				float openInterest = 0.0F;
				float volume = Conversions.ToSingle(fields[8]);
				result = new Quote(ref date, ref open, ref high, ref low, ref close, ref openInterest, ref volume);
			}
			catch (WebException)
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns DateTime.MinValue when neither branch's marker is found after the first
		/// character.
		/// </summary>
		private DateTime ParseDate(string f)
		{
			f = QuoteRecord.FormatText(f, Quote.DecodeString(null, 2060288625, 1), Quote.DecodeString(f, 2060288646, 1), 674, 713);
			// When the second check finds its marker at index 4, the text is read as year, month,
			// day. Otherwise it is read as month, day, year.
			if (DailyRecord.FindIndex(f, Quote.DecodeString(null, 2060288516, 8), '˺', '˰') > 0)
			{
				if (DailyRecord.FindIndex(f, Quote.DecodeString(f, 2060288523, 7), 'ʾ', 'ʴ') == 4)
				{
					string[] yearFirst = ProviderLimits.SplitText(f, Quote.DecodeString(null, 2060288525, 1), -1, CompareMethod.Binary, 297, 277);
					return new DateTime(Conversions.ToInteger(yearFirst[0]), Conversions.ToInteger(yearFirst[1]), Conversions.ToInteger(yearFirst[2]));
				}
				string[] monthFirst = ProviderLimits.SplitText(f, Quote.DecodeString(null, 2060288524, 0), -1, CompareMethod.Binary, 52, 8);
				return new DateTime(Conversions.ToInteger(monthFirst[2]), Conversions.ToInteger(monthFirst[0]), Conversions.ToInteger(monthFirst[1]));
			}
			// After the replacements, the text is split into three parts that are read as day,
			// month and year.
			if (DailyRecord.FindIndex(f, Quote.DecodeString(f, 2060288520, 0), '®', '¤') > 0)
			{
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(null, 2060288519, 3), Quote.DecodeString(null, 2060288542, 0), 1, -1, CompareMethod.Binary, 890, 885);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(f, 2060288539, 0), Quote.DecodeString(f, 2060288535, 2), 1, -1, CompareMethod.Binary, 848, 863);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(f, 2060288559, 1), Quote.DecodeString(null, 2060288554, 2), 1, -1, CompareMethod.Binary, 633, 630);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(f, 2060288545, 4), Quote.DecodeString(f, 2060288571, 4), 1, -1, CompareMethod.Binary, 850, 861);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(f, 2060288560, 8), Quote.DecodeString(null, 2060288570, 8), 1, -1, CompareMethod.Binary, 660, 667);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(f, 2060288969, 6), Quote.DecodeString(f, 2060288969, 0), 1, -1, CompareMethod.Binary, 695, 696);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(null, 2060288970, 8), Quote.DecodeString(null, 2060288989, 1), 1, -1, CompareMethod.Binary, 66, 77);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(f, 2060288984, 1), Quote.DecodeString(f, 2060288978, 1), 1, -1, CompareMethod.Binary, 109, 98);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(f, 2060289004, 0), Quote.DecodeString(null, 2060288996, 2), 1, -1, CompareMethod.Binary, 370, 381);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(f, 2060288992, 3), Quote.DecodeString(f, 2060289018, 7), 1, -1, CompareMethod.Binary, 359, 360);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(null, 2060289012, 2), Quote.DecodeString(f, 2060289012, 4), 1, -1, CompareMethod.Binary, 522, 517);
				f = RecordLayout.ReplaceText(f, Quote.DecodeString(f, 2060288907, 6), Quote.DecodeString(null, 2060288902, 1), 1, -1, CompareMethod.Binary, 993, 1006);
				string[] parts = ProviderLimits.SplitText(f, Quote.DecodeString(null, 2060288524, 4), -1, CompareMethod.Binary, 812, 784);
				// A two-character year is widened using the current year's first two digits. With
				// the year 2024, a short year that sorts after the piece ExtractText takes from
				// "2024" gets "19" (20 − 1); otherwise it gets "20".
				if (RecordLayout2.GetStringLength(parts[0], 447, 'ǰ') <= 2 && RecordLayout2.GetStringLength(parts[1], 146, 'Ý') <= 2 && RecordLayout2.GetStringLength(parts[2], 556, 'ɣ') <= 2)
				{
					if (RecordLayout2.GetStringLength(parts[2], 896, 'Ϗ') == 2)
					{
						string shortYear = parts[2];
						DateTime now = CreateTimestamp(295, 361);
						int year = QuoteDownloader3.ExtractDatePart(ref now, 951, 'Ͽ');
						if (Converter.CompareText(shortYear, MyApplication.ExtractText(year.ToString(), 2, 'Ό', 962), false, 577, 609) > 0)
						{
							year = DateAndTime.Now.Year;
							parts[2] = Conversions.ToString(Conversion.Val(year.ToString().Substring(0, 2)) - 1.0d) + parts[2];
						}
						else
						{
							year = DateAndTime.Now.Year;
							parts[2] = Conversions.ToString(Conversion.Val(year.ToString().Substring(0, 2))) + parts[2];
						}
					}
				}
				// A four-character first part is taken as the year and swapped into the last slot,
				// so the parts still end in day, month, year order.
				if (parts[0].Length == 4)
				{
					string swap = parts[0];
					parts[0] = parts[2];
					parts[2] = swap;
				}
				return new DateTime(Conversions.ToInteger(parts[2]), Conversions.ToInteger(parts[1]), Conversions.ToInteger(parts[0]));
			}
			return DateTime.MinValue;
		}

		[SecuritySafeCritical]
		static QuoteDownloader2()
		{
			QuoteRecord.EnsureResolverAttached();
		}

		/// <summary>
		/// Returns the current local time only when f XOR x equals 78, and default(DateTime)
		/// otherwise. ParseDate passes 295 and 361, whose XOR is 78.
		/// </summary>
		[SecuritySafeCritical]
		internal static DateTime CreateTimestamp(short f, short x)
		{
			if ((f ^ x) - 78 == 0)
			{
				return DateAndTime.Now;
			}
			return default(DateTime);
		}

		/// <summary>
		/// The operation depends on (y XOR x) - 107: 0 gives lower case, 1 upper case, 2 the file
		/// name, 3 the directory name, and any other value null. f must be a string at run time, or
		/// the cast throws InvalidCastException.
		/// </summary>
		[SecuritySafeCritical]
		internal static string TransformString<T0>(T0 f, short x, int y) where T0 : class
		{
			switch ((y ^ x) - 107)
			{
				case 0:
					return ((string)(object)f).ToLower();
				case 1:
					return ((string)(object)f).ToUpper();
				case 2:
					return Path.GetFileName((string)(object)f);
				case 3:
					return Path.GetDirectoryName((string)(object)f);
				default:
					return null;
			}
		}

		/// <summary>
		/// Splits f on the characters in x only when y XOR ap equals 87; otherwise returns null.
		/// </summary>
		[SecuritySafeCritical]
		internal static string[] SplitString<T0>(T0 f, char[] x, char y, short ap) where T0 : class
		{
			if ((y ^ ap) - 87 == 0)
			{
				return ((string)(object)f).Split(x);
			}
			return null;
		}

		/// <summary>
		/// Returns the assembly of type f only when x XOR y equals 77; otherwise returns null.
		/// </summary>
		[SecuritySafeCritical]
		internal static System.Reflection.Assembly GetTypeAssembly<T0>(T0 f, char x, char y) where T0 : Type
		{
			if ((x ^ y) - 77 == 0)
			{
				return f.Assembly;
			}
			return null;
		}

		/// <summary>
		/// Auto layout lets the runtime order Size and Picture in memory as it chooses.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct MetafileInfo
		{
			internal int Size;
			internal Metafile Picture;
		}
	}
}
