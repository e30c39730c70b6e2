/*
 * Routes one incoming feed line. Lines without a marker are applied to the active client's market
 * depth from the already split fields. Other lines are read by their leading header: they either
 * set the session's quote text, or become a message that is queued and passed to MessageReceived.
 * Both paths need a non-null session and ActiveClient.
 */
namespace SymbolGrid
{
    using System;
    using DataFeed;
    using zalneBex;

    internal sealed partial class ClientSession
    {
        private static void HandleFeedLine(ref ClientSession session, ref string line, ref string[] fields)
        {
            if (session == null || ActiveClient == null)
            {
                return;
            }

            // A -1 result means the marker text was not found in the line, so the line is handled
            // as a depth row.
            if (OrderRecord.IndexOfText<string, string>(line, Obbeno.Properties.Resources.DecodeString(null, 1123797182, 7), 741, 752) == -1)
            {
                UpdateMarketDepth(ref fields);
                return;
            }

            // The header is the text before the '|' found in the line, cleaned with a text
            // replacement before it is compared.
            string header = OrderEntryPanel.ReplaceText<string, string, string>(
                OrderRecord.GetSubstringRange<string>(line, 0, QuoteSnapshot.FindCharIndex<string>(line, '|', 'y', 15), 254, 176),
                StringTable.DecodeString(null, typeof(ClientSession.ConfigMarker), 466516339, 0),
                ComboBoxExtensions.DecodeString(5, 1, 361906409, 14),
                98,
                120);

            if (!StringTable.IsStringMatch<string, string>(header, StringTable.DecodeString(null, typeof(global::ByteTables.LookupEntry), 466516228, 8), 47, 28))
            {
                // When the header does not match, everything after the '|' becomes the session's
                // quote text.
                session.QuoteText = OrderEntryPanel.ReplaceText<string, string, string>(
                    OrderRecord.GetTail<string>(line, QuoteSnapshot.FindCharIndex<string>(line, '|', 'ʾ', 712) + 1, 483, 'Ǡ'),
                    SymbolSelectionForm.DecodeString(4, 1, null, 1413243405),
                    ComboBoxExtensions.DecodeString(6, 15, 361906410, 3),
                    455,
                    477);
                return;
            }

            int start = QuoteSnapshot.FindCharIndex<string>(line, '|', 'Ŧ', 272) + 1;
            // The length runs from the character after the first '|' found up to the last '|'. For
            // "A|B|C", with bars at 1 and 3, start is 2 and length is 3 - 2 = 1, which picks out
            // "B".
            int length = OrderEntryPanel.LastIndexOfChar<string>(line, '|', 264, 279) - (QuoteSnapshot.FindCharIndex<string>(line, '|', 'B', 52) + 1);
            string message = StringTable.FormatText<object, string>(
                LineSplitter.DecodeString(0, typeof(Obbeno.Resources.Obbeno), 1841839815),
                OrderEntryPanel.ReplaceText<string, string, string>(
                    OrderRecord.GetSubstringRange<string>(line, start, length, 148, 218),
                    SymbolSelectionForm.DecodeString(0, 7, null, 1413243401),
                    ComboBoxExtensions.DecodeString(5, 0, 361906409, 9),
                    41,
                    51),
                79,
                67);

            // The message is queued before the event is raised, so it stays queued even when there
            // are no subscribers.
            PendingMessages.Enqueue(message);
            // Copying the delegate to a local keeps it from turning null between the check and the
            // call.
            MessageHandler handler = MessageReceived;
            if (handler == null)
            {
                return;
            }

            handler.Invoke(session, message);
        }

        private static void UpdateMarketDepth(ref string[] fields)
        {
            try
            {
                // Field 0 holds the symbol and the level data begins at 1, so a line with one
                // field or fewer carries nothing to apply.
                if (fields.Length <= 1)
                {
                    return;
                }

                string symbol = fields[0];
                MarketDepth depth;
                if (!ActiveClient.m_SymbolMarketDepths.TryGetValue(symbol, out depth))
                {
                    depth = null;
                }

                if (depth == null || depth.AskOrders == null || depth.BidOrders == null)
                {
                    return;
                }

                // ParseDepthItem reads from position, and position is passed by ref across levels.
                // When it returns false, the loop stops early.
                int position = 1;
                for (int level = 0; level <= SymbolSelectionForm.GetRowCount<MarketDepth>(depth, 577, 552); level++)
                {
                    MarketDepthItem ask;
                    if (!depth.AskOrders.TryGetValue(level, out ask))
                    {
                        ask = null;
                    }

                    MarketDepthItem bid;
                    if (!depth.BidOrders.TryGetValue(level, out bid))
                    {
                        bid = null;
                    }

                    if (!ParseDepthItem(ref fields, ref position, ref bid, ref ask))
                    {
                        break;
                    }
                }

                // The quote time is stamped even when parsing stopped early.
                ActiveClient.m_lastQuoteDateTime = DateTime.Now;
                if (ActiveClient.RealTimeNotifications.Value)
                {
                    ActiveClient.FireOnUpdateMarketDepth(depth);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a bad row does not stop the feed.
                Logger.DFObbeno.Error(ex);
            }
        }
    }
}
