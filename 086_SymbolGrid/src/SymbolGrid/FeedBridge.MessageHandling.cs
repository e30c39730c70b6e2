/*
 * HandleMessage routes one feed reply. A reply containing "Text" is split at its '|' separators,
 * and its body is either queued and passed to MessageCallback or stored as the client's message,
 * depending on the header. Any other reply has its second field split into time/price pairs, which
 * become a tick list stored per symbol in Client.m_ticks. ParseDouble reads invariant-culture
 * numbers and falls back to 0. GetSymbolSelection returns the cached selection for a symbol, or
 * creates one, and writes it back to SymbolCache.
 */
using calneVo;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SymbolGrid
{
    internal sealed partial class FeedBridge
    {
        private static void HandleMessage(ref FeedBridge dataFeedClient, ref string reply, string[] messageReceived)
        {
            if (dataFeedClient == null || Client == null || messageReceived == null)
                return;

            // Text replies need a '|' in reply, or the Substring calls below throw.
            if (reply.IndexOf("Text") != -1)
            {
                string header = reply.Substring(0, reply.IndexOf('|'))
                    .Replace(CollectionChecks.GetText(9, 2, 1019075888, 15), CollectionChecks.GetText(19, 1, 1019076435, 5));

                if (header != CollectionChecks.GetText(21, 6, 1019076041, 3))
                {
                    // The body is the part between the first and last '|'. For "A|hello|x" the
                    // first is at 1 and the last at 7, giving Substring(2, 5) = "hello". A reply
                    // with a single '|' gives a length of -1 and throws.
                    string text = string.Format(
                        SymbolGrid.SelectionHolder.DecodeString(8, 277566827, null),
                        reply.Substring(reply.IndexOf('|') + 1, reply.LastIndexOf('|') - (reply.IndexOf('|') + 1))
                            .Replace(SymbolSelectionDialog.GetCachedString(911228084, 2L, 1, 9), CollectionChecks.GetText(29, 3, 1019076433, 10)));

                    // The same formatted text is queued first and then handed to the callback.
                    OutgoingMessages.Enqueue(text);

                    MessageCallback?.Invoke(dataFeedClient, text);
                }
                else
                {
                    // Here the stored message is everything after the first '|', including any
                    // later separators.
                    dataFeedClient.Data.Message = reply.Substring(reply.IndexOf('|') + 1)
                        .Replace(SymbolSelectionDialog.GetCachedString(911228087, 5L, 2, 5), CollectionChecks.GetText(4, 3, 1019076433, 15));
                }

                return;
            }

            if (messageReceived.Length >= 2)
            {
                string symbol = messageReceived[0];

                string[] values =
                    messageReceived[1].Split(
                        DashSeparator,
                        System.StringSplitOptions.RemoveEmptyEntries);

                if (values is string[])
                {
                    if (values.Length >= 1)
                    {
                        // Only complete time/price pairs are accepted. An odd number of values
                        // drops the whole reply, with no disconnect and no update.
                        if (values.Length % 2 == 0)
                        {
                            // The client is disconnected before any parsing, so it happens even if
                            // every pair is then skipped.
                            dataFeedClient.Disconnect();

                            // For values "1","10.5","2","11", count is 2, giving triples (0, 1,
                            // 10.5) and (1, 2, 11).
                            int count = values.Length / 2;
                            double prev = 0.0;
                            List<ValueTriple> ticks = new List<ValueTriple>();

                            for (int i = 0; i < count; i++)
                            {
                                // The feed writes its numbers in the invariant culture; a value
                                // that does not parse becomes NaN, so its pair is skipped.
                                double time, price;
                                if (!double.TryParse(values[i * 2], NumberStyles.Any, CultureInfo.InvariantCulture, out time))
                                    time = double.NaN;
                                if (!double.TryParse(values[i * 2 + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out price))
                                    price = double.NaN;

                                if (!double.IsNaN(time) && !double.IsNaN(price))
                                {
                                    ticks.Add(new ValueTriple()
                                    {
                                        ValueA = prev,
                                        ValueB = time,
                                        ValueC = price
                                    });

                                    // prev moves only on accepted pairs, so ValueA is the time of
                                    // the previous valid tick, and 0 for the first.
                                    prev = time;
                                }
                            }

                            // The new list replaces any earlier list for the symbol rather than
                            // being merged with it.
                            Client.m_ticks.AddOrUpdate(symbol, ticks, (s, t) => ticks);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null, empty or unparseable text all give 0.0.
        /// </summary>
        private static double ParseDouble(string text)
        {
            double value = 0.0;

            if (string.IsNullOrEmpty(text))
                return value;

            if (!double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                value = 0.0;

            return value;
        }

        static SymbolSelection GetSymbolSelection(string symbol)
        {
            SymbolSelection symbolSelection;
            // A null entry in the cache is treated like a missing one.
            if (!SymbolCache.TryGetValue(symbol, out symbolSelection) || symbolSelection == null)
            {
                symbolSelection = new SymbolSelection()
                {
                    Symbol = symbol,
                    DataFeed = Obbeno.Resources.Obbeno.GetText(2128347112, 8, 'Ô', 14)
                };
            }

            // The selection is written back even when it was already cached.
            SymbolCache.AddOrUpdate(symbol, symbolSelection, (s, v) => symbolSelection);
            return symbolSelection;
        }
    }
}
