using System;
using System.IO;
using System.Net;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using torraNix;

namespace Helpers
{
    /// <summary>
    /// Fetches quotes over plain HTTP. Only WebException is caught, so malformed or short responses
    /// throw to the caller.
    /// </summary>
    internal sealed class QuoteDownloader
    {
        internal static DateTime ToDateValue<T>(T text, int keyA, int keyB) where T : class
        {
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToDate((string)(object)text);
        }

        internal static byte ToByteValue(long value, int keyA, int keyB)
        {
            return Convert.ToByte(value);
        }

        internal static void InitializeTarget<T>(T target, int keyA, int keyB) where T : class
        {
            ((Array)(object)target).Initialize();
        }

        internal static void OpenFile<T>(int fileNumber, T path, Microsoft.VisualBasic.OpenMode mode, Microsoft.VisualBasic.OpenAccess access, Microsoft.VisualBasic.OpenShare share, int recordLength, int keyA, int keyB) where T : class
        {
            Microsoft.VisualBasic.FileSystem.FileOpen(fileNumber, (string)(object)path, mode, access, share, recordLength);
        }

        public Quote FetchQuote(string f)
        {
            Quote result = null;
            try
            {
                // The symbol is appended to the query unescaped.
                HttpWebResponse httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create("http://www.google.com/finance/info?infotype=infoquoteall&q=" + f)).GetResponse();
                string text = new StreamReader(httpWebResponse.GetResponseStream()).ReadToEnd();
                httpWebResponse.Close();
                // All double quotes are removed, only the first line is kept, and it is split on
                // commas. The fields are then read by fixed position.
                string[] array = Strings.Split(Strings.Split(Strings.Replace(text, "\"", "", 1, -1, CompareMethod.Binary), "\n", -1, CompareMethod.Binary)[0], ",", -1, CompareMethod.Binary);

                DateTime date = ParseDate(array[9]);
                // Time of day is stored as HH*10000 + MM*100 with seconds dropped, e.g. 14:35
                // becomes 143500.
                float time = ParseTime(array[10]);
                float open = Conversions.ToSingle(array[3]);
                float high = Conversions.ToSingle(array[4]);
                float low = Conversions.ToSingle(array[5]);
                float close = Conversions.ToSingle(array[0]);
                // Open interest is always zero for downloaded quotes.
                float openInterest = 0f;
                float volume = Conversions.ToSingle(array[8]);
                result = new Quote(ref date, ref time, ref open, ref high, ref low, ref close, ref openInterest, ref volume);
            }
            catch (WebException)
            {
                result = null;
            }

            return result;
        }

        public Quote[] FetchQuotes(string f)
        {
            Quote[] quotes = null;
            try
            {
                HttpWebResponse httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create("http://www.google.com/finance/historical?output=csv&q=" + f)).GetResponse();
                string strA = new StreamReader(httpWebResponse.GetResponseStream()).ReadToEnd();
                httpWebResponse.Close();
                // Carriage returns are removed so that CRLF and LF responses split into the same
                // lines.
                string[] array = Strings.Split(Strings.Replace(strA, "\r", "", 1, -1, CompareMethod.Binary), "\n", -1, CompareMethod.Binary);
                // Line 4 holds a "name=value" pair; its value is the offset later added to each
                // row's timestamp.
                long offset = Conversions.ToLong(Strings.Split(array[4], "=", -1, CompareMethod.Binary)[1]);

                // This requires at least 16 lines, because the data rows start at line 15 and the
                // final line is never parsed.
                if (array.Length - 15 > 0)
                {
                    // Rows run from line 15 to Length-2, which is Length-16 rows and matches this
                    // array size. The final line is never parsed.
                    quotes = new Quote[checked(array.Length - 17 + 1)];
                    int num = checked(array.Length - 2);
                    for (int i = 15; i <= num; i++)
                    {
                        string[] array2 = Strings.Split(array[i], ",", -1, CompareMethod.Binary);
                        // Rows are stored in reverse file order: line 15 goes to the last slot and
                        // line Length-2 goes to slot 0.
                        int index = checked(quotes.Length - 1 - i + 15);

                        DateTime date = TimestampToDate(Conversions.ToString(checked(Conversions.ToLong(array2[0]) + offset)));
                        float time = TimestampToTime(array2[0], offset.ToString());
                        float open = Conversions.ToSingle(array2[1]);
                        float high = Conversions.ToSingle(array2[2]);
                        float low = Conversions.ToSingle(array2[3]);
                        float close = Conversions.ToSingle(array2[4]);
                        float openInterest = 0f;
                        float volume = Conversions.ToSingle(array2[5]);
                        quotes[index] = new Quote(ref date, ref time, ref open, ref high, ref low, ref close, ref openInterest, ref volume);
                    }
                }
            }
            catch (WebException)
            {
                quotes = null;
            }

            return quotes;
        }

        private DateTime TimestampToDate(string f)
        {
            // Converts the timestamp to a day count for DateAdd. Only the calendar date is kept,
            // so any fraction of a day is discarded.
            float days = (Conversions.ToSingle(f) + 2209161600f) / 24f / 60f / 60f;
            DateTime dateTime = DateAndTime.DateAdd(DateInterval.Day, days - 2f, new DateTime(599266080000000000L));
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
        }

        private float TimestampToTime(string f, string x)
        {
            // checked makes an overflowing timestamp plus offset throw instead of wrapping.
            long num = checked(Conversions.ToLong(f) + Conversions.ToLong(x));
            // The result is shifted one minute earlier before the time is taken, e.g. a value
            // landing on 10:01 gives 100000.
            DateTime dateTime = DateAndTime.DateAdd(DateInterval.Second, checked(num - 60L), DateTime.MinValue);
            return checked(dateTime.Hour * 10000 + dateTime.Minute * 100);
        }

        private float ParseTime(string f)
        {
            // "EST" and "EDT" are removed so DateTime.Parse accepts the time. A fixed date is prefixed
            // because only the hour and minute are used.
            DateTime dateTime = DateTime.Parse("01/01/2000 " + Strings.Replace(Strings.Replace(f, "EST", "", 1, -1, CompareMethod.Binary), "EDT", "", 1, -1, CompareMethod.Binary));
            return checked(dateTime.Hour * 10000 + dateTime.Minute * 100);
        }

        private DateTime ParseDate(string f)
        {
            // Dotted dates are handled like slashed dates.
            f = f.Replace(".", "/");

            if (f.IndexOf("-") > 0)
            {
                // A dash at position 4 means year-month-day. Any other dash position is read as
                // month-day-year.
                if (f.IndexOf("-") == 4)
                {
                    string[] isoParts = Strings.Split(f, "-", -1, CompareMethod.Binary);
                    return new DateTime(Conversions.ToInteger(isoParts[0]), Conversions.ToInteger(isoParts[1]), Conversions.ToInteger(isoParts[2]));
                }

                string[] usParts = Strings.Split(f, "-", -1, CompareMethod.Binary);
                return new DateTime(Conversions.ToInteger(usParts[2]), Conversions.ToInteger(usParts[0]), Conversions.ToInteger(usParts[1]));
            }

            if (f.IndexOf("/") <= 0)
            {
                // Text with no dash and no slash, or starting with a slash, yields
                // DateTime.MinValue rather than throwing.
                return DateTime.MinValue;
            }

            // Month names become numbers so the parts below are all numeric.
            f = Strings.Replace(f, "Jan", "01", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "Feb", "02", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "Mar", "03", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "Apr", "04", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "May", "05", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "Jun", "06", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "Jul", "07", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "Aug", "08", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "Sep", "09", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "Oct", "10", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "Nov", "11", 1, -1, CompareMethod.Binary);
            f = Strings.Replace(f, "Dec", "12", 1, -1, CompareMethod.Binary);

            string[] parts = Strings.Split(f, "/", -1, CompareMethod.Binary);

            // Two-digit years are only expanded when all three parts are at most two characters.
            // Assuming the current year is 2024, "99" becomes "1999" and "05" becomes "2005".
            if (Strings.Len(parts[0]) <= 2 && Strings.Len(parts[1]) <= 2 && Strings.Len(parts[2]) <= 2)
            {
                if (Strings.Len(parts[2]) == 2)
                {
                    string currentYear = DateAndTime.Now.Year.ToString();
                    if (Operators.CompareString(parts[2], Strings.Right(currentYear, 2), false) > 0)
                    {
                        parts[2] = Conversions.ToString(Conversion.Val(currentYear.Substring(0, 2)) - 1d) + parts[2];
                    }
                }

                // This check skips years already widened by the block above, because those now
                // have four characters.
                if (parts[2].Length == 2)
                {
                    string currentYear = DateAndTime.Now.Year.ToString();
                    if (Operators.CompareString(parts[2], currentYear.Substring(2), false) <= 0)
                    {
                        parts[2] = Conversions.ToString(Conversion.Val(currentYear.Substring(0, 2))) + parts[2];
                    }
                }
            }

            // A four-character first part is a leading year. Swapping it to the end puts the parts
            // in day/month/year order for the constructor below.
            if (parts[0].Length == 4)
            {
                string first = parts[0];
                parts[0] = parts[2];
                parts[2] = first;
            }

            return new DateTime(Conversions.ToInteger(parts[2]), Conversions.ToInteger(parts[1]), Conversions.ToInteger(parts[0]));
        }
    }
}
