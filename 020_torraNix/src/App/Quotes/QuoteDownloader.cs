/*
 * Fetches price data over HTTP and turns it into Quote objects. DownloadQuotes requests a range of
 * rows for a symbol between two dates, and FetchLatestQuote requests a single current row. Both
 * build the request target from decoded string pieces, read the whole response as text, cut it
 * into fields and convert them to floats. Date fields go through ParseDate, which handles several
 * part orders and two-digit years. A WebException turns either result into null, while other
 * failures propagate, and the static constructor attaches a resource resolver once per AppDomain
 * before anything else runs.
 */
namespace App.Quotes
{
    using System;
    using System.IO;
    using System.Net;
    using System.Security;
    using System.Threading;
    using System.Xml;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using torraNix;
    using My = torraNix.My;

    /// <summary>
    /// Instance methods keep no state between calls, so one instance can serve any number of
    /// symbols; the registration flag is the only shared field.
    /// </summary>
    internal sealed class QuoteDownloader
    {
        /// <summary>
        /// Set once under the type lock in RegisterResolver, so the handler is attached to
        /// ResourceResolve at most once.
        /// </summary>
        private static bool resolverRegistered;

        public QuoteDownloader()
        {
        }

        /// <summary>
        /// Returns one Quote per accepted data row. It returns null when the response yields three
        /// or fewer pieces or when the request fails with WebException. useParser selects
        /// Functions.Ⴗ instead of Conversions.ToSingle for the price and volume columns.
        /// </summary>
        public Quote[] DownloadQuotes(string symbol, DateTime startDate, DateTime endDate, bool useParser = true)
        {
            string[] lines, columns;
            int count, index, last;
            Quote[] quotes = null;
            Quote[] result;
            HttpWebResponse response;
            string text;
            DateTime date;
            float open, high, low, close, openInterest, volume;

            try
            {
                // The request target joins literal pieces alternating with the symbol and values
                // taken from endDate and then startDate, so the array order is the order they
                // appear in the request.
                response = (HttpWebResponse)My.Resources.Resources.Ⴗ<HttpWebRequest>((HttpWebRequest)SymbolFileRecord.Ⴗ<string>(QuoteFetcher2.JoinStrings(new string[] { QuoteFetcher2.DecodeString(372341810, null, 11, 7), symbol, QuoteFetcher2.DecodeString(372342735, null, 6, 8), Portfolio.Ⴃ(PortfolioGroup.Ⴓ(ref endDate, '¶', 'ã'), true, 414, 'Ʋ'), QuoteFetcher2.DecodeString(372342774, null, 4, 5), Quote.Ⴄ(PortfolioGroup.Ⴓ(ref endDate, 'ǌ', 'ƚ'), 732, '˥'), QuoteFetcher2.DecodeString(372342771, null, 5, 0), Quote.Ⴄ(PortfolioGroup.Ⴓ(ref endDate, 'ƌ', 'ǟ'), 299, 'Ē'), QuoteFetcher2.DecodeString(372342783, null, 9, 8), Portfolio.Ⴃ(PortfolioGroup.Ⴓ(ref startDate, 'Ť', 'ı'), true, 249, 'Õ'), QuoteFetcher2.DecodeString(372342770, null, 13, 1), Quote.Ⴄ(PortfolioGroup.Ⴓ(ref startDate, 'Q', '\u0007'), 285, 'Ĥ'), QuoteFetcher2.DecodeString(372342772, null, 5, 7), Quote.Ⴄ(PortfolioGroup.Ⴓ(ref startDate, 'Ƀ', 'Ȑ'), 627, 'Ɋ'), QuoteFetcher2.DecodeString(372342756, null, 15, 1) }, 'Ȃ', 573), 'ɒ', 556), 'Ⱥ', 'ɋ');
                // The body is read completely into text before the response is passed to the next
                // call, so these two steps must keep their order.
                text = ImportHelpers.ReadStreamText<StreamReader>(new StreamReader(PortfolioGroup.Ⴅ<HttpWebResponse>(response, 'ʏ', 666)), 833, '͍');
                SymbolFileRecord.Ⴃ<HttpWebResponse>(response, 'ǥ', 'ǭ');
                // count is one-based: the next free slot in quotes is count - 1.
                count = 1;
                // The text is first rewritten with one decoded pair of strings and then cut at
                // another decoded separator. The loop below skips piece 0.
                lines = My.MyApplication.Ⴍ<string, string>(DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372341149, null, 11, 0), QuoteFetcher2.DecodeString(372341137, null, 14, 0), 1, -1, CompareMethod.Binary, 753, 746), QuoteFetcher2.DecodeString(372341140, null, 15, 0), -1, CompareMethod.Binary, 745, 719);
                // At least four pieces are needed; otherwise quotes stays null and null is
                // returned. For example, 5 pieces give an array of 4 slots, and the loop visits
                // pieces 1 to 4.
                if (checked(lines.Length - 3) > 0)
                {
                    quotes = new Quote[checked(lines.Length - 2 + 1)];
                    last = checked(lines.Length - 1);
                    for (index = 1; index <= last; index = checked(index + 1))
                    {
                        // Column 0 holds the date and columns 1 to 5 map to open, high, low, close
                        // and volume. A row with fewer than six columns throws
                        // IndexOutOfRangeException, which is not caught here.
                        columns = My.MyApplication.Ⴍ<string, string>(lines[index], QuoteFetcher2.DecodeString(372341133, null, 14, 5), -1, CompareMethod.Binary, 982, 1008);
                        // The row's date is parsed, turned into text, rewritten and compared with
                        // startDate, and only a nonzero result accepts the row. ParseDate
                        // therefore runs twice for each accepted row.
                        if (My.MyComputer.Ⴄ(Fields.Ⴍ<string>(DataProviders.Ⴀ<string, string, string>(Fields.Ⴅ(ParseDate(columns[0]), 'u', 69), QuoteFetcher2.DecodeString(372340846, null, 10, 2), QuoteFetcher2.DecodeString(372341010, null, 8, 8), 1, -1, CompareMethod.Binary, 571, 544), 924, 'ϓ'), startDate, 874, 796) != 0)
                        {
                            date = ParseDate(columns[0]);
                            if (useParser)
                            {
                                open = Functions.Ⴗ<string>(columns[1], 715, 730);
                                high = Functions.Ⴗ<string>(columns[2], 99, 114);
                                low = Functions.Ⴗ<string>(columns[3], 10, 27);
                                close = Functions.Ⴗ<string>(columns[4], 179, 162);
                                // Open interest is not read from any column and is always zero.
                                openInterest = 0f;
                                volume = Functions.Ⴗ<string>(columns[5], 485, 500);
                            }
                            else
                            {
                                open = Conversions.ToSingle(columns[1]);
                                high = Conversions.ToSingle(columns[2]);
                                low = Conversions.ToSingle(columns[3]);
                                close = Conversions.ToSingle(columns[4]);
                                openInterest = 0f;
                                volume = Conversions.ToSingle(columns[5]);
                            }

                            // Accepted rows fill the array from the front in the order they were
                            // received.
                            quotes[checked(count - 1)] = new Quote(ref date, ref open, ref high, ref low, ref close, ref openInterest, ref volume);
                            count = checked(count + 1);
                        }
                        else if (quotes.Length > 0)
                        {
                            // A rejected row drops the last slot and keeps the earlier ones, so 4
                            // slots with one rejected row end as 3. The length check keeps the new
                            // size from going below zero.
                            quotes = (Quote[])Utils.CopyArray(quotes, new Quote[checked(quotes.Length - 2 + 1)]);
                        }
                    }
                }

                result = quotes;
            }
            catch (WebException ex)
            {
                // Only WebException is handled here: Err is set and then cleared, and the caller
                // gets null.
                ProjectData.SetProjectError(ex);
                result = null;
                ProjectData.ClearProjectError();
            }

            return result;
        }

        /// <summary>
        /// Returns a single Quote built from the first record of the response, or null when the
        /// date field fails its check or the request throws WebException.
        /// </summary>
        public Quote FetchLatestQuote(string symbol)
        {
            Quote quote;
            HttpWebResponse response;
            string text;
            string[] fields;
            DateTime date;
            float open, high, low, close, openInterest, volume;

            try
            {
                // The request target is the symbol placed between a decoded prefix and a decoded
                // suffix.
                response = (HttpWebResponse)My.Resources.Resources.Ⴗ<HttpWebRequest>((HttpWebRequest)SymbolFileRecord.Ⴗ<string>(KeyCodeTable.JoinOrReplaceText<string, string, string>(QuoteFetcher2.DecodeString(372340836, null, 11, 5), symbol, QuoteFetcher2.DecodeString(372340785, null, 6, 4), 818, 774), 'ķ', 329), 'ȑ', 'ɠ');
                text = ImportHelpers.ReadStreamText<StreamReader>(new StreamReader(PortfolioGroup.Ⴅ<HttpWebResponse>(response, 'Φ', 947)), 371, 'ſ');
                SymbolFileRecord.Ⴃ<HttpWebResponse>(response, 'ͷ', 'Ϳ');
                // Only the first piece after the second cut is kept before it is split into
                // fields. Field 1 feeds close, 2 the date, 5 to 7 open, high and low, and 8
                // volume.
                fields = My.MyApplication.Ⴍ<string, string>(My.MyApplication.Ⴍ<string, string>(DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372341145, null, 4, 4), QuoteFetcher2.DecodeString(372341143, null, 14, 6), 1, -1, CompareMethod.Binary, 100, 127), QuoteFetcher2.DecodeString(372341143, null, 6, 3), -1, CompareMethod.Binary, 769, 807)[0], QuoteFetcher2.DecodeString(372341134, null, 3, 6), -1, CompareMethod.Binary, 47, 9);
                // If the date field passes this test against a decoded string, null is returned
                // before any number is parsed.
                if (My.MyComputer.Ⴈ<string, string>(fields[2], QuoteFetcher2.DecodeString(372341722, null, 1, 5), 761, 'ʻ') >= 0)
                {
                    return null;
                }

                // When Converter.Ⴍ returns zero for a field and the decoded string, the field
                // takes the value of field 1. For example, with field 1 at 10.5, that open becomes
                // 10.5.
                if (Converter.Ⴍ<string, string>(fields[5], QuoteFetcher2.DecodeString(372341725, null, 9, 2), false, 'ș', 534) == 0)
                {
                    fields[5] = fields[1];
                }

                if (Converter.Ⴍ<string, string>(fields[6], QuoteFetcher2.DecodeString(372341727, null, 8, 0), false, 'ɪ', 613) == 0)
                {
                    fields[6] = fields[1];
                }

                if (Converter.Ⴍ<string, string>(fields[7], QuoteFetcher2.DecodeString(372341725, null, 13, 2), false, 'ʹ', 694) == 0)
                {
                    fields[7] = fields[1];
                }

                date = ParseDate(fields[2]);
                open = Functions.Ⴗ<string>(fields[5], 780, 797);
                high = Functions.Ⴗ<string>(fields[6], 976, 961);
                low = Functions.Ⴗ<string>(fields[7], 543, 526);
                // Close and volume use Conversions.ToSingle directly, which throws
                // InvalidCastException on non-numeric text; that exception is not caught here.
                close = Conversions.ToSingle(fields[1]);
                openInterest = 0f;
                volume = Conversions.ToSingle(fields[8]);
                quote = new Quote(ref date, ref open, ref high, ref low, ref close, ref openInterest, ref volume);
            }
            catch (WebException ex)
            {
                ProjectData.SetProjectError(ex);
                quote = null;
                ProjectData.ClearProjectError();
            }

            return quote;
        }

        /// <summary>
        /// Builds a DateTime from three parts in day-month-year, year-month-day or month-day-year
        /// order, depending on which separator test passes. Non-numeric parts throw from the
        /// conversion, and out-of-range parts throw from the DateTime constructor.
        /// </summary>
        private DateTime ParseDate(string text)
        {
            string[] parts;
            string first;
            DateTime today;
            int currentYear;
            bool previousCentury;

            text = KeyCodeTable.JoinOrReplaceText<string, string, string>(text, QuoteFetcher2.DecodeString(372341091, null, 4, 5), QuoteFetcher2.DecodeString(372341142, null, 4, 7), 167, 146);
            if (My.MyComputer.Ⴈ<string, string>(text, QuoteFetcher2.DecodeString(372341023, null, 10, 5), 538, 'ɘ') > 0)
            {
                // A nested test triggers twelve successive rewrites, each replacing one decoded
                // string with another, before the text is split.
                if (My.MyComputer.Ⴈ<string, string>(text, QuoteFetcher2.DecodeString(372341021, null, 8, 3), 96, '"') > 0)
                {
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372341012, null, 3, 6), QuoteFetcher2.DecodeString(372341000, null, 12, 0), 1, -1, CompareMethod.Binary, 546, 569);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372341007, null, 8, 2), QuoteFetcher2.DecodeString(372340998, null, 4, 5), 1, -1, CompareMethod.Binary, 897, 922);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372341053, null, 10, 5), QuoteFetcher2.DecodeString(372341046, null, 13, 8), 1, -1, CompareMethod.Binary, 448, 475);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372341041, null, 14, 2), QuoteFetcher2.DecodeString(372341039, null, 0, 6), 1, -1, CompareMethod.Binary, 859, 832);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372341033, null, 12, 7), QuoteFetcher2.DecodeString(372341031, null, 0, 3), 1, -1, CompareMethod.Binary, 793, 770);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372340958, null, 6, 7), QuoteFetcher2.DecodeString(372340951, null, 4, 8), 1, -1, CompareMethod.Binary, 194, 217);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372340947, null, 14, 7), QuoteFetcher2.DecodeString(372340939, null, 14, 1), 1, -1, CompareMethod.Binary, 775, 796);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372340936, null, 5, 7), QuoteFetcher2.DecodeString(372340935, null, 12, 2), 1, -1, CompareMethod.Binary, 326, 349);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372340989, null, 0, 7), QuoteFetcher2.DecodeString(372340979, null, 1, 3), 1, -1, CompareMethod.Binary, 304, 299);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372340977, null, 4, 4), QuoteFetcher2.DecodeString(372340969, null, 11, 2), 1, -1, CompareMethod.Binary, 583, 604);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372340962, null, 6, 2), QuoteFetcher2.DecodeString(372340963, null, 2, 5), 1, -1, CompareMethod.Binary, 382, 357);
                    text = DataProviders.Ⴀ<string, string, string>(text, QuoteFetcher2.DecodeString(372340889, null, 12, 2), QuoteFetcher2.DecodeString(372340883, null, 3, 2), 1, -1, CompareMethod.Binary, 874, 881);
                }

                parts = My.MyApplication.Ⴍ<string, string>(text, QuoteFetcher2.DecodeString(372341023, null, 1, 1), -1, CompareMethod.Binary, 882, 852);
                // Two-digit year completion runs only when all three parts pass this size test.
                if (QuoteFetcher.GetLength<string>(parts[0], 323, 'Ś') <= 2
                    && QuoteFetcher.GetLength<string>(parts[1], 524, 'ȕ') <= 2
                    && QuoteFetcher.GetLength<string>(parts[2], 280, 'ā') <= 2)
                {
                    previousCentury = false;
                    if (QuoteFetcher.GetLength<string>(parts[2], 261, 'Ĝ') == 2)
                    {
                        today = Quote.Ⴐ('Z', 101);
                        currentYear = PortfolioGroup.Ⴓ(ref today, 'ǿ', 'Ƭ');
                        // previousCentury is set when a two-character year compares above a value
                        // built from the current year's text by QuoteDownloader2.SliceText.
                        previousCentury = Converter.Ⴍ<string, string>(parts[2], QuoteDownloader2.SliceText<string>(currentYear.ToString(), 2, 'Õ', 254), false, 'ì', 227) > 0;
                    }

                    if (previousCentury)
                    {
                        // Example: in 2024 the prefix is Val("20") - 1 = 19, so the year "97"
                        // becomes "1997".
                        currentYear = DateAndTime.Now.Year;
                        parts[2] = Conversions.ToString(Conversion.Val(currentYear.ToString().Substring(0, 2)) - 1d) + parts[2];
                    }
                    else if (parts[2].Length == 2)
                    {
                        currentYear = DateAndTime.Now.Year;
                        // This is an ordinal string comparison. In 2024, "05" is not above "24",
                        // so it becomes "2005". A larger two-digit year that did not set
                        // previousCentury stays two digits and becomes a year below 100.
                        if (Operators.CompareString(parts[2], currentYear.ToString().Substring(2), false) <= 0)
                        {
                            parts[2] = Conversions.ToString(Conversion.Val(currentYear.ToString().Substring(0, 2))) + parts[2];
                        }
                    }
                }

                // A four-character first part is a leading year; swapping it into parts[2] lets
                // one constructor call serve both orders. Example: parts 2024, 03, 15 become 15,
                // 03, 2024, which gives 15 March 2024.
                if (parts[0].Length == 4)
                {
                    first = parts[0];
                    parts[0] = parts[2];
                    parts[2] = first;
                }

                return new DateTime(Conversions.ToInteger(parts[2]), Conversions.ToInteger(parts[1]), Conversions.ToInteger(parts[0]));
            }

            // When My.MyComputer.Ⴈ yields exactly 4 for a second decoded string, the parts are
            // taken in year, month, day order.
            if (My.MyComputer.Ⴈ<string, string>(text, QuoteFetcher2.DecodeString(372341019, null, 13, 1), 530, 'ɐ') == 4)
            {
                parts = My.MyApplication.Ⴍ<string, string>(text, QuoteFetcher2.DecodeString(372341019, null, 0, 1), -1, CompareMethod.Binary, 853, 883);
                return new DateTime(QuoteFetcher.GetLength<string>(parts[0], 896, 'Θ'), QuoteFetcher.GetLength<string>(parts[1], 886, 'ͮ'), QuoteFetcher.GetLength<string>(parts[2], 454, 'Ǟ'));
            }

            // Any other text is read as month, day, year.
            parts = My.MyApplication.Ⴍ<string, string>(text, QuoteFetcher2.DecodeString(372341018, null, 15, 0), -1, CompareMethod.Binary, 959, 921);
            return new DateTime(QuoteFetcher.GetLength<string>(parts[2], 787, '̋'), QuoteFetcher.GetLength<string>(parts[0], 200, 'Ð'), QuoteFetcher.GetLength<string>(parts[1], 295, 'Ŀ'));
        }

        [SecuritySafeCritical]
        static QuoteDownloader()
        {
            // Runs before the type is first used, so the resolver is attached before any member of
            // this class executes.
            RegisterResolver();
        }

        [SecuritySafeCritical]
        internal static void RegisterResolver()
        {
            Type lockType;

            // This unlocked check is a fast path. The flag is checked again under the lock, so two
            // racing threads cannot both add the handler.
            if (resolverRegistered)
            {
                return;
            }

            lockType = typeof(QuoteDownloader);
            Monitor.Enter(lockType);
            try
            {
                if (!resolverRegistered)
                {
                    resolverRegistered = true;
                    // Once added, the handler stays attached to the AppDomain; no code shown here
                    // removes it.
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(Converter.Ⴐ);
                }
            }
            finally
            {
                // Releasing the lock in finally keeps it from staying held if adding the handler
                // throws.
                Monitor.Exit(lockType);
            }
        }

        [SecuritySafeCritical]
        internal static string FloatToText(float value, char key1, char key2)
        {
            // key1 and key2 are unused; the text follows Conversions.ToString formatting for
            // Single.
            return Conversions.ToString(value);
        }

        [SecuritySafeCritical]
        internal static char IntToChar(int code, short key1, int key2)
        {
            // The keys are unused. Strings.Chr throws ArgumentException for codes outside -32768
            // to 65535.
            return Strings.Chr(code);
        }

        [SecuritySafeCritical]
        internal static XmlNode InsertNodeBefore<T0, T1, T2>(T2 parent, T0 newChild, T1 refChild, int key1, int key2) where T0 : XmlNode where T1 : XmlNode where T2 : XmlNode
        {
            // XmlNode.InsertBefore appends newChild at the end when refChild is null, and throws
            // when refChild is not a child of parent.
            return parent.InsertBefore(newChild, refChild);
        }

        [SecuritySafeCritical]
        internal static XmlNodeList SelectNodeList<T0, T1>(T1 node, T0 xpath, short key1, short key2) where T0 : class where T1 : XmlNode
        {
            XmlNodeList result;

            // The double cast needs xpath to be a string at run time; any other type throws
            // InvalidCastException.
            result = node.SelectNodes((string)(object)xpath);
            // After the select, a shared entry of RecordReader.Separators is overwritten. Masking
            // with 2 keeps only that bit, so the stored char has code 0 or 2. For example, old
            // code 3 with key2 1 gives (3 ^ 1) & 2 = 2.
            RecordReader.Separators[61] = (char)((RecordReader.Separators[61] ^ key2) & 2);
            return result;
        }
    }
}
