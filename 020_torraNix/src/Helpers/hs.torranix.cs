/*
 * Downloads price history for one symbol over a date range and turns the response into an array of
 * Quote objects, newest entry last. DownloadQuotes builds the request address from decoded string
 * pieces and fields of both dates, reads the whole response body, splits it into lines and parses
 * each data line with ParseDate and ParseSingle. The remaining static members are thin wrappers
 * over framework calls whose extra arguments do not change the result.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Helpers
{
    internal sealed class QuoteDownloader3
    {
        /// <summary>
        /// (keyA XOR keyB) - 72 picks the part: 0 year, 1 hour, 2 month, 3 day, 4 minute, 5 second.
        /// </summary>
        internal static int ExtractDatePart(ref DateTime value, int keyA, int keyB)
        {
            switch ((keyA ^ keyB) - 72)
            {
                case 0:
                    return value.Year;
                case 1:
                    return value.Hour;
                case 2:
                    return value.Month;
                case 3:
                    return value.Day;
                case 4:
                    return value.Minute;
                case 5:
                    return value.Second;
                default:
                    return 0;
            }
        }

        public torraNix.Quote[] DownloadQuotes(string symbol, DateTime fromDate, DateTime toDate, bool flag = false)
        {
            // Stays null whenever any step below throws, because the catch block does not assign
            // it.
            torraNix.Quote[] result = null;
            try
            {
                // The address alternates decoded constant pieces with single fields of the
                // formatted toDate and fromDate, in that fixed order, so reordering the array
                // changes the request.
                WebRequest request = torraNix.My.MyApplication.CreateWebRequest<string>(torraNix.SymbolList.ConcatStrings(new string[]
                {
                    torraNix.Quote.DecodeString(symbol, 2060289332, 1),
                    symbol,
                    torraNix.Quote.DecodeString(null, 2060290801, 8),
                    GetSecondField(QuoteRecord.FormatDate(toDate, 'ϋ', 930)),
                    torraNix.Quote.DecodeString(null, 2060288526, 6),
                    GetFirstField(QuoteRecord.FormatDate(toDate, 'Ǭ', 389)),
                    torraNix.Quote.DecodeString(symbol, 2060288526, 6),
                    GetThirdField(QuoteRecord.FormatDate(toDate, 'ɢ', 523)),
                    torraNix.Quote.DecodeString(null, 2060290692, 5),
                    GetSecondField(QuoteRecord.FormatDate(fromDate, 'Ν', 1012)),
                    torraNix.Quote.DecodeString(symbol, 2060288512, 8),
                    GetFirstField(QuoteRecord.FormatDate(fromDate, 'Õ', 188)),
                    torraNix.Quote.DecodeString(symbol, 2060288524, 4),
                    GetThirdField(QuoteRecord.FormatDate(fromDate, '˧', 654)),
                    torraNix.Quote.DecodeString(symbol, 2060290711, 4)
                }, 33, 26), 181, '\u0097');
                WebResponse response = torraNix.Fields.GetWebResponse<WebRequest>(request, 'ό', 1023);

                string text = RecordReader.ReadText<StreamReader>(new StreamReader(UpdateWorker.GetResponseStream<WebResponse>(response, 'ò', '\u008E')), 849, 869);
                // The response is closed only after its stream has been fully read into text.
                DailyRecord.CloseResponse<WebResponse>(response, 'Ʋ', 'ǲ');
                // Write cursor kept apart from the loop index: index row - 2 advances only when a
                // line is stored, so skipped lines leave no gaps.
                int row = 2;
                // Passes the text length minus one to ExtractText before splitting into lines.
                string[] lines = ProviderLimits.SplitText<string, string>(torraNix.My.MyApplication.ExtractText<string>(text, checked(RecordLayout2.GetStringLength<string>(text, 667, 'ˋ') - 1), '¼', 243), torraNix.Quote.DecodeString(symbol, 2060290727, 5), -1, CompareMethod.Binary, 873, 853);

                torraNix.Quote[] quotes = null;
                // The first two lines are never parsed, so at least three lines are needed for any
                // quote.
                if (checked(lines.Length - 2) > 0)
                {
                    quotes = new torraNix.Quote[checked(lines.Length - 3 + 1)];
                    int last = checked(lines.Length - 1);
                    for (int i = 2; i <= last; i = checked(i + 1))
                    {
                        string[] fields = ProviderLimits.SplitText<string, string>(lines[i], torraNix.Quote.DecodeString(null, 2060288670, 0), -1, CompareMethod.Binary, 211, 239);
                        // A line dated exactly fromDate is not stored; the array is shrunk by one
                        // instead so its length still matches the number of stored quotes.
                        if (QuoteRecord.CompareDates(ParseDate(fields[0]), fromDate, 'p', '8') == 0)
                        {
                            if (quotes.Length > 0)
                            {
                                Array.Resize(ref quotes, checked(quotes.Length - 2 + 1));
                            }
                        }
                        else
                        {
                            DateTime date = ParseDate(fields[0]);
                            float open = torraNix.My.MyComputer.ParseSingle<string>(fields[1], 545, 619);
                            float high = torraNix.My.MyComputer.ParseSingle<string>(fields[2], 632, 562);
                            float low = torraNix.My.MyComputer.ParseSingle<string>(fields[3], 806, 876);
                            float close = torraNix.My.MyComputer.ParseSingle<string>(fields[4], 235, 161);
                            // No open-interest value is read from the line, so it is always 0.
                            float openInterest = 0f;
                            float volume = torraNix.My.MyComputer.ParseSingle<string>(fields[5], 180, 254);
                            // Fields 1 to 5 map to open, high, low, close and volume, matching the
                            // constructor's argument order.
                            quotes[checked(row - 2)] = new torraNix.Quote(ref date, ref open, ref high, ref low, ref close, ref openInterest, ref volume);
                            row = checked(row + 1);
                        }
                    }
                }

                torraNix.Quote[] reversed = null;
                if (quotes.Length > 0)
                {
                    // Copies back to front: with 3 quotes, reversed[0] is quotes[2] and
                    // reversed[2] is quotes[0].
                    reversed = new torraNix.Quote[checked(quotes.Length - 1 + 1)];
                    int lastIndex = checked(quotes.Length - 1);
                    for (int i = 0; i <= lastIndex; i = checked(i + 1))
                    {
                        reversed[i] = quotes[checked(quotes.Length - 1 - i)];
                    }
                }
                result = reversed;
            }
            catch (Exception ex)
            {
                Strings.InStr(1, ex.ToString(), torraNix.Quote.DecodeString(symbol, 2060290742, 0), CompareMethod.Binary);
            }
            return result;
        }

        public torraNix.Quote GetQuote(string symbol)
        {
            return null;
        }

        private DateTime ParseDate(string text)
        {
            // Expects at least three parts; fewer throw IndexOutOfRangeException.
            string[] parts = ProviderLimits.SplitText<string, string>(text, torraNix.Quote.DecodeString(null, 2060288525, 1), -1, CompareMethod.Binary, 129, 189);
            // Rebuilds the date with parts[1] before parts[0], joined by decoded separators, and
            // parts[2] last. Each of the first two parts goes through a short, so "07" becomes "7"
            // before Conversions.ToDate reads it.
            return Conversions.ToDate(DailyRecord.ConvertToString(torraNix.Metafile.ParseShort<string>(parts[1], 'à', 233), 'ȟ', 587) + torraNix.Quote.DecodeString(text, 2060288526, 2) + DailyRecord.ConvertToString(torraNix.Metafile.ParseShort<string>(parts[0], 'ͽ', 884), 'φ', 914) + torraNix.Quote.DecodeString(text, 2060288516, 8) + parts[2]);
        }

        /// <summary>
        /// GetFirstField, GetSecondField and GetThirdField each split formatted date text on a
        /// decoded separator and return element 0, 1 or 2, throwing if the text has too few parts.
        /// </summary>
        private string GetFirstField(string text)
        {
            return ProviderLimits.SplitText<string, string>(text, torraNix.Quote.DecodeString(null, 2060288520, 4), -1, CompareMethod.Binary, 435, 399)[0];
        }

        private string GetSecondField(string text)
        {
            return ProviderLimits.SplitText<string, string>(text, torraNix.Quote.DecodeString(text, 2060288522, 6), -1, CompareMethod.Binary, 560, 524)[1];
        }

        private string GetThirdField(string text)
        {
            return ProviderLimits.SplitText<string, string>(text, torraNix.Quote.DecodeString(null, 2060288516, 8), -1, CompareMethod.Binary, 925, 929)[2];
        }

        [SecuritySafeCritical]
        static QuoteDownloader3()
        {
            // Runs once, before any member of the class is first used.
            QuoteRecord.EnsureResolverAttached();
        }

        [SecuritySafeCritical]
        internal static string ToText(long value, short x, char y)
        {
            return Conversions.ToString(value);
        }

        [SecuritySafeCritical]
        internal static string[] ListFiles<T0>(T0 path, char x, char y) where T0 : class
        {
            return Directory.GetFiles((string)(object)path);
        }

        [SecuritySafeCritical]
        internal static DateTime TruncateToDate(ref DateTime value, int x, int y)
        {
            return value.Date;
        }

        [SecuritySafeCritical]
        internal static void AppendBar<T0, T1>(T1 series, T0 bar, int y, short ap) where T0 : DataFeed.BarInterface where T1 : DataFeed.BarSerie
        {
            series.Append(bar);
        }

        [SecuritySafeCritical]
        internal static void WriteRecord<T0, T1>(T1 writer, T0 line, int y, short ap) where T0 : class where T1 : TextWriter
        {
            // Writes the line followed by the writer's newline.
            writer.WriteLine((string)(object)line);
        }

        [SecuritySafeCritical]
        internal static byte[] StreamToBytes<T0>(T0 stream, char x, int y) where T0 : MemoryStream
        {
            return stream.ToArray();
        }
    }
}
