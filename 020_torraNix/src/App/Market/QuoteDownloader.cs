#pragma warning disable
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Security;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using torraNix;
namespace App.Market
{
	internal sealed class QuoteDownloader
    {
		[StructLayout(LayoutKind.Auto)]
		internal struct PortfolioList
		{
			internal List<Portfolio> Portfolios;
		}
        
        public Quote DownloadQuote(string symbol)
        {
            Quote result;
            try
            {
                // GetResponse throws WebException on transport failures and non-success status
                // codes; the catch below turns that into a null result.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Strings2.Decrypt(symbol, 4, 8, 1984310819) + symbol + Strings2.Decrypt(symbol, 2, 6, 1984310796));
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                string text = new StreamReader(response.GetResponseStream()).ReadToEnd();
                response.Close();
                // Start 1 and count -1 make Strings.Replace change every occurrence, and
                // CompareMethod.Binary makes the match case-sensitive.
                string cleaned = Strings.Replace(text, Strings2.Decrypt(symbol, 1, 4, 1984310883), Strings2.Decrypt(null, 8, 3, 1984310886), 1, -1, CompareMethod.Binary);
                // Only the first segment of the reply is parsed, and anything after the first
                // separator is ignored.
                string firstLine = Strings.Split(cleaned, Strings2.Decrypt(symbol, 8, 9, 1984310883), -1, CompareMethod.Binary)[0];
                string[] fields = Strings.Split(firstLine, Strings2.Decrypt(null, 1, 2, 1984310902), -1, CompareMethod.Binary);
                // Field positions are fixed: 9 is the date and 10 the time, then 3, 4, 5, 0, a
                // zero and 8 fill the Quote. Fewer than 11 fields throws IndexOutOfRangeException,
                // and non-numeric text makes ToSingle throw InvalidCastException; neither is
                // caught.
                DateTime date = this.ParseDate(fields[9]);
                float time = this.ParseTime(fields[10]);
                float field3 = Conversions.ToSingle(fields[3]);
                float field4 = Conversions.ToSingle(fields[4]);
                float field5 = Conversions.ToSingle(fields[5]);
                float field0 = Conversions.ToSingle(fields[0]);
                float reserved = 0f;
                float field8 = Conversions.ToSingle(fields[8]);
                // The Quote constructor takes every argument by ref, so each value, including the
                // zero in seventh position, needs its own local.
                result = new Quote(ref date, ref time, ref field3, ref field4, ref field5, ref field0, ref reserved, ref field8);
            }
            catch (WebException)
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns null on a WebException. Returns null as well when the reply has 15 lines or
        /// fewer, because the array is then never created.
        /// </summary>
        public Quote[] DownloadQuotes(string symbol)
        {
            Quote[] quotes = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Strings2.Decrypt(symbol, 5, 14, 1984310902) + symbol + Strings2.Decrypt(symbol, 4, 5, 1984310955));
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                string text = new StreamReader(response.GetResponseStream()).ReadToEnd();
                response.Close();
                string cleaned = Strings.Replace(text, Strings2.Decrypt(null, 2, 14, 1984310880), Strings2.Decrypt(null, 8, 2, 1984310886), 1, -1, CompareMethod.Binary);
                string[] lines = Strings.Split(cleaned, Strings2.Decrypt(null, 5, 1, 1984310894), -1, CompareMethod.Binary);
                // The offset comes from the second part of line index 4 and is added to every
                // row's timestamp. It is read before the length check, so a reply of fewer than
                // five lines throws IndexOutOfRangeException.
                long offset = Conversions.ToLong(Strings.Split(lines[4], Strings2.Decrypt(symbol, 8, 0, 1984310913), -1, CompareMethod.Binary)[1]);
                if (checked(lines.Length - 15) > 0)
                {
                    // Rows 15 through Length-2 are parsed, so the last split element is skipped
                    // and the array holds Length-16 items; for 20 lines that is rows 15 to 18,
                    // four quotes.
                    quotes = new Quote[checked(lines.Length - 17 + 1)];
                    int last = checked(lines.Length - 2);
                    for (int i = 15; i <= last; i = checked(i + 1))
                    {
                        string[] columns = Strings.Split(lines[i], Strings2.Decrypt(null, 7, 15, 1984310896), -1, CompareMethod.Binary);
                        // Fills the array in reverse: with 20 lines, row 15 goes to slot 3 and row
                        // 18 to slot 0.
                        int index = checked(quotes.Length - 1 - i + 15);
                        // The date gets the timestamp already summed with the offset, while the
                        // time helper receives both strings and adds them itself.
                        DateTime date = this.ParseTimestampDate(Conversions.ToString(checked(Conversions.ToLong(columns[0]) + offset)));
                        float time = this.ParseTimestampTime(columns[0], Conversions.ToString(offset));
                        float column1 = Conversions.ToSingle(columns[1]);
                        float column2 = Conversions.ToSingle(columns[2]);
                        float column3 = Conversions.ToSingle(columns[3]);
                        float column4 = Conversions.ToSingle(columns[4]);
                        float reserved = 0f;
                        float column5 = Conversions.ToSingle(columns[5]);
                        quotes[index] = new Quote(ref date, ref time, ref column1, ref column2, ref column3, ref column4, ref reserved, ref column5);
                    }
                }
                return quotes;
            }
            catch (WebException)
            {
                return null;
            }
        }

		private DateTime ParseTimestampDate(string f)
		{
			// The sum is held as a float, so large second counts are rounded before the division;
			// only the day part is kept below. For f = "0", days is 25569, and 25567 days after
			// 1900-01-01 gives 1970-01-01.
			float days = (Conversions.ToSingle(f) + 2209161600f) / 24f / 60f / 60f;
			DateTime dateTime = DateAndTime.DateAdd(DateInterval.Day, days - 2f, new DateTime(1900, 1, 1));
			// Rebuilding from year, month and day drops any time-of-day that DateAdd produced.
			return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
		}

		private float ParseTimestampTime(string f, string x)
		{
			long num = checked(Conversions.ToLong(f) + Conversions.ToLong(x));
			// Adds the seconds less 60 to DateTime.MinValue and keeps only hour and minute. For
			// example, num = 34260 gives 34200 s, which is 09:30 and returns 93000. A negative
			// result throws ArgumentOutOfRangeException.
			DateTime dateTime = DateAndTime.DateAdd(DateInterval.Second, checked(num - 60L), DateTime.MinValue);
            return checked(dateTime.Hour * 10000 + dateTime.Minute * 100);
        }

		private float ParseTime(string f)
		{
			// Builds a parseable date-time string around f. ToDate throws InvalidCastException on
			// unreadable text, and seconds are dropped, so 14:05:37 returns 140500.
			DateTime dateTime = Conversions.ToDate(Strings2.Decrypt(f, 4, 3, 1984310929) + Strings.Replace(f, Strings2.Decrypt(f, 6, 15, 1984310943), Strings2.Decrypt(f, 4, 0, 1984310890), 1, -1, CompareMethod.Binary));
			return checked(dateTime.Hour * 10000 + dateTime.Minute * 100);
		}

		private DateTime ParseDate(string f)
		{
			f = f.Replace(Strings2.Decrypt(null, 3, 9, 1984310938), Strings2.Decrypt(null, 0, 11, 1984310894));
			// Dates containing this separator are read as year-month-day when it first appears at
			// position 5. Otherwise they are read as month-day-year.
			if (Strings.InStr(f, Strings2.Decrypt(f, 5, 12, 1984311008)) > 0)
			{
				// InStr is 1-based, so position 5 means four characters come before the separator.
				if (Strings.InStr(f, Strings2.Decrypt(f, 1, 7, 1984311012)) == 5)
				{
					string[] parts = Strings.Split(f, Strings2.Decrypt(f, 4, 9, 1984311009), -1, CompareMethod.Binary);
					// Read as year, month, day.
					return new DateTime(Conversions.ToInteger(parts[0]), Conversions.ToInteger(parts[1]), Conversions.ToInteger(parts[2]));
				}
				string[] values = Strings.Split(f, Strings2.Decrypt(f, 0, 15, 1984311013), -1, CompareMethod.Binary);
				// Read as month, day, year, with the year in the third part.
				return new DateTime(Conversions.ToInteger(values[2]), Conversions.ToInteger(values[0]), Conversions.ToInteger(values[1]));
			}
			// Without this separator the text can't be parsed and DateTime.MinValue is returned.
			if (Strings.InStr(f, Strings2.Decrypt(null, 0, 2, 1984311009)) <= 0)
			{
				return DateTime.MinValue;
			}
			// Twelve replacements run in order, each on the result of the previous one, before f
			// is split.
			f = Strings.Replace(f, Strings2.Decrypt(f, 4, 14, 1984311017), Strings2.Decrypt(f, 1, 14, 1984311030), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(null, 6, 13, 1984311028), Strings2.Decrypt(null, 3, 9, 1984311039), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(null, 7, 0, 1984310976), Strings2.Decrypt(null, 5, 6, 1984310980), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(f, 3, 0, 1984310991), Strings2.Decrypt(null, 2, 13, 1984310996), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(null, 4, 13, 1984310997), Strings2.Decrypt(null, 5, 1, 1984311006), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(f, 8, 2, 1984311086), Strings2.Decrypt(null, 8, 6, 1984311080), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(null, 6, 6, 1984311085), Strings2.Decrypt(null, 6, 4, 1984311091), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(null, 8, 4, 1984311096), Strings2.Decrypt(null, 7, 11, 1984311101), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(f, 4, 12, 1984311041), Strings2.Decrypt(null, 4, 9, 1984311051), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(f, 1, 10, 1984311051), Strings2.Decrypt(null, 0, 1, 1984311060), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(f, 0, 2, 1984311071), Strings2.Decrypt(f, 6, 5, 1984311071), 1, -1, CompareMethod.Binary);
			f = Strings.Replace(f, Strings2.Decrypt(null, 4, 10, 1984311136), Strings2.Decrypt(null, 5, 12, 1984311147), 1, -1, CompareMethod.Binary);
			string[] items = Strings.Split(f, Strings2.Decrypt(null, 0, 7, 1984311009), -1, CompareMethod.Binary);
			// A short first part followed by a long second part is rejected with
			// DateTime.MinValue.
			if (Strings.Len(items[0]) <= 2 && Strings.Len(items[1]) > 2)
			{
				return DateTime.MinValue;
			}
			// Two-digit years pivot on the current year by ordinal string comparison. In 2025,
			// "30" becomes "1930" and "24" becomes "2024". The second test checks the length
			// again, so a year already widened isn't prefixed twice.
			if (Strings.Len(items[2]) <= 2 && items[0].Length != 4)
			{
				if (Strings.Len(items[2]) == 2 && Operators.CompareString(items[2], DateAndTime.Now.Year.ToString().Substring(2), false) > 0)
				{
					items[2] = Conversions.ToString(Conversion.Val(DateAndTime.Now.Year.ToString().Substring(0, 2)) - 1d) + items[2];
				}
				if (items[2].Length == 2 && Operators.CompareString(items[2], DateAndTime.Now.Year.ToString().Substring(2), false) <= 0)
				{
					items[2] = Conversions.ToString(Conversion.Val(DateAndTime.Now.Year.ToString().Substring(0, 2))) + items[2];
				}
			}
			// A four-digit first part is taken as the year and swapped to the end, so the
			// constructor below always reads day, month, year.
			if (items[0].Length == 4)
			{
				string swap = items[0];
				items[0] = items[2];
				items[2] = swap;
			}
			// Out-of-range parts make the DateTime constructor throw ArgumentOutOfRangeException.
			return new DateTime(Conversions.ToInteger(items[2]), Conversions.ToInteger(items[1]), Conversions.ToInteger(items[0]));
		}

		[SecuritySafeCritical]
		internal static int CompareDecimal(decimal value, decimal other, int key1, int key2)
		{
			// Compares only when key2 XOR key1 is 53, for example key1 = 50 and key2 = 7;
			// otherwise returns 10, a value decimal.Compare never gives.
			if (((key2 ^ key1) - 53) != 0)
			{
				return 10;
			}
			return decimal.Compare(value, other);
		}

		[SecuritySafeCritical]
		internal static byte ConvertToByte(long value, int key1, char key2)
		{
			// The char key2 is promoted to its code before the XOR. Otherwise 22 is returned, and
			// Convert.ToByte throws OverflowException outside 0 to 255.
			if (((key2 ^ key1) - 109) != 0)
			{
				return 22;
			}
			return Convert.ToByte(value);
		}

		[SecuritySafeCritical]
		internal static XmlNode AppendXmlNode<T0, T1>(T0 parent, T1 child, int key1, int key2) where T0 : XmlNode where T1 : XmlNode
		{
			// When the keys don't XOR to 50, null is returned and the child is not appended.
			if (((key2 ^ key1) - 50) != 0)
			{
				return null;
			}
			return parent.AppendChild(child);
		}

		[SecuritySafeCritical]
		internal static void SetAttributeValue<T0, T1>(T0 attribute, T1 value, int key1, char key2) where T0 : XmlAttribute where T1 : class
		{
			// The cast through object throws InvalidCastException when value isn't a string, and
			// nothing is assigned when the keys don't XOR to 9.
			if (((key2 ^ key1) - 9) == 0)
			{
				attribute.Value = (string)(object)value;
			}
		}
	}
}
