/*
 * Turns split text rows into Bar records and builds a list of feed selections for a batch of
 * symbols. Each of the three static row parsers checks the field count, parses a date and some
 * numbers, and appends one Bar only when every field parses. Any failure drops the row silently.
 * LoadSymbols makes two passes over the symbols. The first keeps quotes the client already holds
 * and subscribes to the rest, pausing once 100 subscriptions are open. The second waits briefly
 * for each missing quote and adds a selection for every symbol that has one, using the instance's
 * client throughout.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using DataFeed;
using zalneBex;

namespace App.SymbolSelection
{
    internal sealed partial class FeedSession : IDisposable
    {
        /// <summary>
        /// Reads field 1 as the date, fields 2 to 5 as high, low, open and close, and field 6 as
        /// volume, ignoring fields 0 and 7. A null argument, a short row or any failed parse
        /// returns without touching the list, so a bad row is skipped rather than thrown.
        /// </summary>
        private static void ParseBarRowOf8(string[] fields, ref List<Bar> bars)
        {
            if (fields == null)
            {
                return;
            }

            if (fields.Length < 8)
            {
                return;
            }

            if (bars == null)
            {
                return;
            }

            if (!TryParseTimestamp(fields[1], out DateTime date))
            {
                return;
            }

            double high = 0;
            if (!QuoteRecord.TryParseNumber<IFormatProvider, string>(fields[2], NumberStyles.Any, QuoteRecord.GetInvariantCulture(287, 'Ķ'), ref high, 493, 493))
            {
                return;
            }

            double low = 0;
            if (!QuoteRecord.TryParseNumber<IFormatProvider, string>(fields[3], NumberStyles.Any, QuoteRecord.GetInvariantCulture(579, 'ɪ'), ref low, 898, 898))
            {
                return;
            }

            double open = 0;
            if (!QuoteRecord.TryParseNumber<IFormatProvider, string>(fields[4], NumberStyles.Any, QuoteRecord.GetInvariantCulture(1019, 'ϒ'), ref open, 609, 609))
            {
                return;
            }

            double close = 0;
            if (!QuoteRecord.TryParseNumber<IFormatProvider, string>(fields[5], NumberStyles.Any, QuoteRecord.GetInvariantCulture(933, 'Ό'), ref close, 481, 481))
            {
                return;
            }

            // Volume uses plain long.TryParse, which applies the current culture and integer
            // style, unlike the price fields; a value such as "1,200" or "1200.0" fails and drops
            // the whole row.
            if (!long.TryParse(fields[6], out long volume))
            {
                return;
            }

            // date.Date keeps only the calendar day, so a row stamped 14:30 on some day becomes a
            // bar at midnight of that day; the other two parsers keep the full parsed value.
            bars.Add(new Bar(date.Date, open, high, low, close, volume));
        }

        /// <summary>
        /// Needs at least 9 fields but reads only fields 1 to 5 and 7, with the date taken through
        /// TryParseExpiry instead of TryParseTimestamp.
        /// </summary>
        private static void ParseBarRowOf9(string[] fields, ref List<Bar> bars)
        {
            if (fields == null)
            {
                return;
            }

            if (fields.Length < 9)
            {
                return;
            }

            if (bars == null)
            {
                return;
            }

            if (!TryParseExpiry(fields[1], out DateTime date))
            {
                return;
            }

            double high = 0;
            if (!QuoteRecord.TryParseNumber<IFormatProvider, string>(fields[2], NumberStyles.Any, QuoteRecord.GetInvariantCulture(697, 'ʐ'), ref high, 0, 0))
            {
                return;
            }

            double low = 0;
            if (!QuoteRecord.TryParseNumber<IFormatProvider, string>(fields[3], NumberStyles.Any, QuoteRecord.GetInvariantCulture(765, '˔'), ref low, 679, 679))
            {
                return;
            }

            double open = 0;
            if (!QuoteRecord.TryParseNumber<IFormatProvider, string>(fields[4], NumberStyles.Any, QuoteRecord.GetInvariantCulture(754, '˛'), ref open, 852, 852))
            {
                return;
            }

            double close = 0;
            if (!QuoteRecord.TryParseNumber<IFormatProvider, string>(fields[5], NumberStyles.Any, QuoteRecord.GetInvariantCulture(279, 'ľ'), ref close, 353, 353))
            {
                return;
            }

            // Volume comes from index 7 in this row shape, and index 6 is not read.
            if (!long.TryParse(fields[7], out long volume))
            {
                return;
            }

            bars.Add(new Bar(date, open, high, low, close, volume));
        }

        /// <summary>
        /// Needs at least 10 fields but reads only field 1 as a date-time, field 2 as a single
        /// price and field 3 as volume.
        /// </summary>
        private static void ParseBarRowOf10(string[] fields, ref List<Bar> bars)
        {
            if (fields == null)
            {
                return;
            }

            if (fields.Length < 10)
            {
                return;
            }

            if (bars == null)
            {
                return;
            }

            if (!TryParseDateTime(fields[1], out DateTime date))
            {
                return;
            }

            double price = 0;
            if (!QuoteRecord.TryParseNumber<IFormatProvider, string>(fields[2], NumberStyles.Any, QuoteRecord.GetInvariantCulture(114, '['), ref price, 447, 447))
            {
                return;
            }

            long volume = 0;
            if (!FeedSocketClient.TryParseInt64<string>(fields[3], ref volume, 'ʝ', 645))
            {
                return;
            }

            // The one price fills open, high, low and close, so each bar is flat: a price of 12.5
            // yields a bar with all four values at 12.5.
            bars.Add(new Bar(date, price, price, price, price, volume));
        }

        /// <summary>
        /// Appends to dataFeedSelection and never clears it. It returns with no change if symbols
        /// is null or empty, the list is null, or client is null.
        /// </summary>
        private void LoadSymbols(string hdrId, string[] symbols, ref List<DataFeed.SymbolSelection> dataFeedSelection)
        {
            if (symbols == null)
            {
                return;
            }

            if (symbols.Length < 1)
            {
                return;
            }

            if (dataFeedSelection == null)
            {
                return;
            }

            if (client == null)
            {
                return;
            }

            // Holds the quotes found during the first pass; AddOrUpdate lets a symbol listed twice
            // keep its latest quote instead of throwing.
            ConcurrentDictionary<string, QuoteRecord> quotes = new ConcurrentDictionary<string, QuoteRecord>();

            bool timedOut = false;

            // lets go through all symbols first
            foreach (string symbol in symbols)
            {
                // Empty symbols, hdrId and symbols matching certain cached strings get no quote
                // and no subscription.
                if (SubscriptionManager.IsNullOrEmptyValue<string>(symbol, 'õ', 'È'))
                {
                    continue;
                }

                if (QuoteRecord.MatchText<string, string>(symbol, LoginPanel.LookupCachedString(null, 3, 559566447, null), 'Ż', 'Ĉ'))
                {
                    continue;
                }

                if (QuoteRecord.MatchText<string, string>(symbol, LoginPanel.LookupCachedString(null, 3, 559566443, null), 'χ', 'δ'))
                {
                    continue;
                }

                if (QuoteRecord.MatchText<string, string>(symbol, hdrId, 'ϼ', 'Ώ'))
                {
                    continue;
                }

                if (QuoteRecord.MatchText<string, string>(symbol, LoginPanel.LookupCachedString(null, 2, 559566152, null), 'ɏ', 'ȼ'))
                {
                    continue;
                }

                // A quote the client already holds needs no subscription and is stored for the
                // second pass.
                QuoteRecord quote = client.FindQuote(symbol);

                if (quote != null)
                {
                    quotes.AddOrUpdate(symbol, quote, (key, existing) => quote);
                    continue;
                }

                DataFeed.SymbolSelection request = new DataFeed.SymbolSelection { Symbol = symbol, DataFeed = SelectionWindowHelpers.LookupString(typeof(SubscriptionManager.DelegateCache), 3, 1477613968) };

                client.Subscribe(request, true, null);

                // Because this check runs after every new subscription, once 100 are open each
                // further symbol waits while ReadyCount stays above zero. The wait polls with a
                // short pause and gives up once GetTickSince shows more than 30000 elapsed.
                if (client.SubscriptionCount >= 100)
                {
                    int started = QuoteRecord.GetTickSince('̀', '͊');

                    while (client.ReadyCount > 0)
                    {
                        if (QuoteRecord.GetTickSince('ͥ', '̯') - started > 30000)
                        {
                            timedOut = true;
                            break;
                        }

                        IQFeed.Resources.IQFeed.Pause(10, 525, 597);
                    }
                }

                // A timeout ends the first pass and the method returns before the second pass, so
                // no selections are added, not even for quotes already found.
                if (timedOut)
                {
                    break;
                }
            }

            if (timedOut)
            {
                return;
            }

            foreach (string symbol in symbols)
            {
                if (SubscriptionManager.IsNullOrEmptyValue<string>(symbol, 'Ě', 'ħ'))
                {
                    continue;
                }

                if (QuoteRecord.MatchText<string, string>(symbol, LoginPanel.LookupCachedString(null, 8, 559566436, null), 'ô', '\u0087'))
                {
                    continue;
                }

                if (QuoteRecord.MatchText<string, string>(symbol, hdrId, '+', 'X'))
                {
                    continue;
                }

                if (QuoteRecord.MatchText<string, string>(symbol, LoginPanel.LookupCachedString(null, 1, 559566155, null), 'ȹ', 'Ɋ'))
                {
                    continue;
                }

                // see if we have the quote in our list
                if (!quotes.TryGetValue(symbol, out QuoteRecord quote))
                {
                    quote = null;
                }

                // Polls FindQuote until a quote appears or more than 2500 has elapsed. Each
                // missing symbol can cost up to that much, so ten unanswered symbols can add
                // roughly ten times that delay.
                if (quote == null)
                {
                    int started = QuoteRecord.GetTickSince('Ȕ', 'ɞ');

                    while (true)
                    {
                        quote = client.FindQuote(symbol);

                        if (quote != null || QuoteRecord.GetTickSince('ƈ', 'ǂ') - started > 2500)
                        {
                            break;
                        }

                        IQFeed.Resources.IQFeed.Pause(10, 306, 362);
                    }
                }

                // Symbols still without a quote after the wait are left out of the result.
                if (quote == null)
                {
                    continue;
                }

                // The quote supplies Market as the selection's Name and ExpectedAt as its Expiry.
                DataFeed.SymbolSelection selection = new DataFeed.SymbolSelection { Symbol = symbol, Name = quote.Market, DataFeed = SelectionWindowHelpers.LookupString(typeof(FeedSession.SelectionHolder), 8, 1477613979), Expiry = quote.ExpectedAt };

                Logger.DFIQFeed.DebugFormat(SelectionWindowHelpers.LookupString(typeof(QuoteRecord), 1, 1477613981), quote.Ratio);

                // add to list
                dataFeedSelection.Add(selection);
            }
        }
    }
}
