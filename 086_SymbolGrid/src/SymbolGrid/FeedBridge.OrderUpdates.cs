/*
 * Three handlers each take one pipe-delimited feed message and its pre-split fields, and turn it
 * into a tick, an order position or an account summary. Each first looks for a marker substring.
 * On a match the message is either queued in OutgoingMessages in reformatted form or its text
 * after the first pipe is stored in bridge.Data.Deposit, and the handler returns. Otherwise the
 * field count chooses the path: 4 fields make a Tick that goes to Connected, 17 make an
 * OpenPosition that goes to Failed, and 23 or more fill a LiquiditySummary in
 * Client.m_accountDetails. Positions carry whatever Deposit was stored last, so the order in which
 * marker and order messages arrive decides the Deposit an order gets.
 */
using System;
using System.Globalization;
using zalneBex;
using DataFeed;

namespace SymbolGrid
{
    internal sealed partial class FeedBridge
    {
        /// <summary>
        /// Only bridge, message and the static Client are null-checked, so fields must not be null,
        /// because fields.Length is read outside the try block.
        /// </summary>
        private static void ParseTick2(ref FeedBridge bridge, ref string message, ref string[] fields)
        {
            if (bridge == null || message == null || Client == null)
            {
                return;
            }

            // A message containing the marker is treated as a control message instead of a tick,
            // and both inner branches return.
            if (message.IndexOf(Obbeno.Resources.Obbeno.GetString(2128346173, 5, 'Ì', 10)) != -1)
            {
                // Compares the text before the first pipe, after a replacement, with a fixed
                // string: a mismatch forwards the message and a match stores the Deposit. The
                // message must contain a pipe here, because Substring(0, -1) would throw.
                if (message.Substring(0, message.IndexOf('|')).Replace(CollectionChecks.GetString(5, 8, 1019075898, 13), CollectionChecks.GetString(27, 3, 1019076433, 9)) != CollectionChecks.GetString(20, 5, 1019076042, 15))
                {
                    // Takes the text strictly between the first and last pipe, so "A|B|C" gives
                    // Substring(2, 3 - 2), which is "B". This needs at least two pipes, since with
                    // one the length works out negative.
                    string payload = message.Substring(message.IndexOf('|') + 1, message.LastIndexOf('|') - (message.IndexOf('|') + 1)).Replace(SymbolSelectionDialog.GetCachedString(911228082, 7L, 7, 2), CollectionChecks.GetString(16, 5, 1019076439, 0));
                    // The format receives the payload as argument 0 and the whole message as
                    // argument 1. This handler only queues the result and does not invoke
                    // MessageCallback.
                    string outgoing = string.Format(SelectionHolder.DecodeString(3, 277568234, null), payload, message);
                    OutgoingMessages.Enqueue(outgoing);
                    return;
                }

                // Deposit becomes everything after the first pipe, with a replacement applied.
                // ProcessOrder later copies it into each position's BrokerParameters.
                bridge.Data.Deposit = message.Substring(message.IndexOf('|') + 1).Replace(SymbolSelectionDialog.GetCachedString(911228082, 2L, 7, 9), CollectionChecks.GetString(5, 5, 1019076439, 12));
                return;
            }

            Tick tick = null;
            // Exactly four fields are expected, in the order symbol, price, volume, time. Any
            // other count is logged and dropped.
            if (fields.Length == 4)
            {
                try
                {
                    string symbol = fields[0];
                    double price = 0d;
                    double volume = 0d;
                    DateTime time;
                    // A price or volume that does not parse becomes 0 and the tick is still
                    // emitted, not rejected.
                    if (!double.TryParse(fields[1], NumberStyles.Any, Obbeno.Resources.Obbeno.GetCulture('ŧ', 266), out price))
                    {
                        price = 0d;
                    }
                    if (!double.TryParse(fields[2], NumberStyles.Any, Obbeno.Resources.Obbeno.GetCulture('˗', 698), out volume))
                    {
                        volume = 0d;
                    }
                    // A time that does not match the exact format falls back to DateTime.Now, and
                    // a parsed time is taken as local.
                    if (!DateTime.TryParseExact(fields[3], SelectionHolder.DecodeString(6, 277568184, null), Obbeno.Resources.Obbeno.GetCulture('ϸ', 917), DateTimeStyles.AssumeLocal, out time))
                    {
                        time = DateTime.Now;
                    }
                    // The last four numeric arguments of the Tick are always zero. Any exception
                    // while resolving the symbol or building the tick is caught and logged, and
                    // tick stays null.
                    tick = new Tick(GetSymbolSelection(symbol), price, time, volume, 0d, 0d, 0d, 0d);
                }
                catch (Exception ex)
                {
                    Logger.DFObbeno.Error(Obbeno.Resources.Obbeno.GetString(2128345630, 3, '\u008B', 13), ex);
                }
            }
            else
            {
                Logger.DFObbeno.Error(string.Format(CollectionChecks.GetString(20, 0, 1019074888, 10), message));
            }

            // tick is null after a wrong field count or a caught exception, so a wrong-count
            // message is logged twice, once at 62 and again here.
            if (tick == null)
            {
                Logger.DFObbeno.Error(string.Format(SelectionHolder.DecodeString(4, 277568177, null), message));
                return;
            }

            Connected?.Invoke(bridge.Feed, tick);
        }

        /// <summary>
        /// Unlike ParseTick2, message is not null-checked, so it must be non-null before
        /// message.IndexOf is reached.
        /// </summary>
        private static void ProcessOrder(ref FeedBridge bridge, ref string message, ref string[] fields)
        {
            if (bridge == null || Client == null)
            {
                return;
            }

            if (message.IndexOf(Obbeno.Resources.Obbeno.GetString(2128346174, 6, '¢', 11)) != -1)
            {
                if (message.Substring(0, message.IndexOf('|')).Replace(CollectionChecks.GetString(9, 8, 1019075898, 15), CollectionChecks.GetString(11, 6, 1019076436, 12)) != CollectionChecks.GetString(19, 3, 1019076044, 14))
                {
                    // Builds the forwarded text from the same between-pipes payload as ParseTick2.
                    // It is then both queued and handed to MessageCallback.
                    string outgoing = string.Format(Obbeno.Resources.Obbeno.GetString(2128345561, 4, 'Ø', 2), message.Substring(message.IndexOf('|') + 1, message.LastIndexOf('|') - (message.IndexOf('|') + 1)).Replace(SymbolSelectionDialog.GetCachedString(911228085, 12L, 0, 11), CollectionChecks.GetString(3, 3, 1019076433, 11)));
                    OutgoingMessages.Enqueue(outgoing);
                    MessageCallback?.Invoke(bridge, outgoing);
                    return;
                }

                bridge.Data.Deposit = message.Substring(message.IndexOf('|') + 1).Replace(SymbolSelectionDialog.GetCachedString(911228087, 0L, 2, 2), CollectionChecks.GetString(6, 4, 1019076438, 7));
                return;
            }

            // Every message that is not a marker is logged before any field validation.
            Obbeno.Properties.Resources.WriteLog(LiquiditySummary.SelectLogger(367, 295), string.Concat(Obbeno.Resources.Obbeno.GetString(2128345524, 4, 'Ì', 0), message), 311, 301);

            SymbolSelection selection = null;
            OpenPosition position = null;
            // For the layout of 17 fields, index 1 is the account, 2 the action, 3 to 5 are joined
            // with a separator into the symbol name, 6 is the quantity, 11 the order kind and 14
            // the average price.
            if (fields.Length == 17)
            {
                string action = fields[2];
                string symbolName = string.Concat(new string[] { fields[3], Obbeno.Resources.Obbeno.GetString(2128345681, 4, 'ì', 15), fields[4], Obbeno.Resources.Obbeno.GetString(2128345681, 4, '%', 13), fields[5] });

                bool failed = false;
                int orderType = 0;
                // Field 11 is normalized twice and then mapped to orderType 0, 1 or 2. The second
                // check runs last, so if both matched, 2 would win.
                string accountType = StringSearch.Normalize(StringSearch.Normalize(fields[11], 47, 70), 248, 146);
                if (ValueTriple.CompareStrings(accountType, CollectionChecks.GetString(19, 4, 1019074826, 3), 908, 979))
                {
                    orderType = 1;
                }
                if (ValueTriple.CompareStrings(accountType, Bootstrap.GetString(448981376, typeof(Obbeno.Obbeno.Helper), 0), 52, 107))
                {
                    orderType = 2;
                }

                double quantity;
                double averagePrice;
                // A failure on either quantity or average price rejects the whole message, unlike
                // ticks, which default to zero.
                if (!double.TryParse(fields[6], NumberStyles.Any, Obbeno.Resources.Obbeno.GetCulture('̻', 854), out quantity))
                {
                    failed = true;
                }
                if (!double.TryParse(fields[14], NumberStyles.Any, Obbeno.Resources.Obbeno.GetCulture('t', 25), out averagePrice))
                {
                    failed = true;
                }

                if (failed)
                {
                    Logger.DFObbeno.Error(string.Format(CollectionChecks.GetString(27, 2, 1019074840, 3), message));
                    return;
                }

                // Either of two action values carries the parsed quantity and price into the
                // position.
                if (ValueTriple.CompareStrings(action, Bootstrap.GetString(448981393, typeof(LogLevel), 4), 854, 776)
                    || ValueTriple.CompareStrings(action, Bootstrap.GetString(448981364, typeof(Bootstrap), 1), 969, 919))
                {
                    selection = GetSymbolSelection(symbolName);
                    if (selection != null)
                    {
                        selection.OrderType = orderType;
                    }

                    position = new OpenPosition { Quantity = quantity, AveragePrice = averagePrice };
                    // Parameters are created only if OpenPosition did not already supply them.
                    if (position.BrokerParameters == null)
                    {
                        position.BrokerParameters = new BrokerOrderParameters();
                    }
                    // Copies the Deposit most recently stored by a marker message, together with
                    // the account from field 1.
                    position.BrokerParameters.Deposit = bridge.Data.Deposit;
                    position.BrokerParameters.Account = fields[1];
                }
                else if (ValueTriple.CompareStrings(action, SelectionHolder.DecodeString(2, 277566824, null), 214, 136))
                {
                    selection = GetSymbolSelection(symbolName);
                    if (selection != null)
                    {
                        selection.OrderType = orderType;
                    }

                    position = new OpenPosition { Quantity = 0d, AveragePrice = 0d };
                    if (position.BrokerParameters == null)
                    {
                        position.BrokerParameters = new BrokerOrderParameters();
                    }
                    position.BrokerParameters.Deposit = bridge.Data.Deposit;
                    position.BrokerParameters.Account = fields[1];
                }
            }
            else
            {
                Logger.DFObbeno.Error(string.Format(CollectionChecks.GetString(0, 4, 1019075010, 6), message));
            }

            // Reached with a null value after a wrong field count, an unrecognized action or a
            // symbol that GetSymbolSelection did not resolve.
            if (selection == null || position == null)
            {
                return;
            }

            // The selection and the position share one BrokerOrderParameters instance before both
            // are passed to Failed.
            selection.BrokerOrderParameters = position.BrokerParameters;
            Failed?.Invoke(selection, position);
        }

        /// <summary>
        /// fields is passed by value and wrapped in a context so that the AddOrUpdate delegate can
        /// read it. message is not null-checked and must be non-null.
        /// </summary>
        private static void UpdateAccount(ref FeedBridge bridge, ref string message, string[] fields)
        {
            AccountUpdateContext context = new AccountUpdateContext();
            context.Fields = fields;
            if (bridge == null || Client == null || context.Fields == null)
            {
                return;
            }

            if (message.IndexOf(Obbeno.Resources.Obbeno.GetString(2128346170, 2, '\u0097', 12)) != -1)
            {
                if (message.Substring(0, message.IndexOf('|')).Replace(CollectionChecks.GetString(20, 4, 1019075894, 8), CollectionChecks.GetString(2, 3, 1019076433, 7)) != CollectionChecks.GetString(18, 1, 1019076046, 12))
                {
                    // Same forwarding as ProcessOrder: the between-pipes payload is formatted,
                    // queued and passed to MessageCallback.
                    string outgoing = string.Format(SymbolSelectionDialog.GetCachedString(911228213, 10L, 8, 14), message.Substring(message.IndexOf('|') + 1, message.LastIndexOf('|') - (message.IndexOf('|') + 1)).Replace(SymbolSelectionDialog.GetCachedString(911228093, 11L, 8, 4), CollectionChecks.GetString(6, 5, 1019076439, 7)));
                    OutgoingMessages.Enqueue(outgoing);
                    MessageCallback?.Invoke(bridge, outgoing);
                    return;
                }

                bridge.Data.Deposit = message.Substring(message.IndexOf('|') + 1).Replace(SymbolSelectionDialog.GetCachedString(911228087, 7L, 2, 3), CollectionChecks.GetString(26, 7, 1019076437, 2));
                return;
            }

            // Messages with fewer than 23 fields are ignored without logging, and any fields past
            // index 22 are never read.
            if (context.Fields.Length < 23)
            {
                return;
            }

            string account = context.Fields[0];
            // An empty account value ends processing, so it never becomes a dictionary key.
            if (SymbolSelectionDialog.IsEmptyValue(account, '͕', 827))
            {
                return;
            }

            LiquiditySummary summary = new LiquiditySummary();
            // IsComplete is reset so that only a value set during this AddOrUpdate call, which for
            // an existing key runs context.ParseFields on the stored summary, ends the handler.
            context.IsComplete = false;
            Client.m_accountDetails.AddOrUpdate(account, summary, new Func<string, LiquiditySummary, LiquiditySummary>(context.ParseFields));
            if (context.IsComplete)
            {
                return;
            }

            // Fields 1 through 22 map to the summary properties one to one, in order, each
            // converted by ParseDouble.
            summary.StockInvestableCash = ParseDouble(context.Fields[1]);
            summary.DerivativesInvestableCash = ParseDouble(context.Fields[2]);
            summary.TransferableForDerivatives = ParseDouble(context.Fields[3]);
            summary.PendingOrdersCash = ParseDouble(context.Fields[4]);
            summary.ShortSaleBlockedCash = ParseDouble(context.Fields[5]);
            summary.LongOvernightCredit = ParseDouble(context.Fields[6]);
            summary.ShortMarginBlocked = ParseDouble(context.Fields[7]);
            summary.IntradayBlockedCash = ParseDouble(context.Fields[8]);
            summary.ShortOvernightPnlBlocked = ParseDouble(context.Fields[9]);
            summary.InitialMarginIdem = ParseDouble(context.Fields[10]);
            summary.InitialMarginEurex = ParseDouble(context.Fields[11]);
            summary.InitialMarginCme = ParseDouble(context.Fields[12]);
            summary.InitialMarginLiffe = ParseDouble(context.Fields[13]);
            summary.IntradayMarginIdem = ParseDouble(context.Fields[14]);
            summary.IntradayMarginEurex = ParseDouble(context.Fields[15]);
            summary.IntradayMarginCme = ParseDouble(context.Fields[16]);
            summary.IntradayMarginLiffe = ParseDouble(context.Fields[17]);
            summary.PortfolioMarketValue = ParseDouble(context.Fields[18]);
            summary.RealizedPnlToday = ParseDouble(context.Fields[19]);
            summary.PotentialPnlLast = ParseDouble(context.Fields[20]);
            summary.PotentialPnlMidBidAsk = ParseDouble(context.Fields[21]);
            summary.PotentialPnlBestBidAsk = ParseDouble(context.Fields[22]);
        }
    }
}
