/*
 * Turns one delimited feed line into either a quote tick or an update of a symbol's stored market
 * depth. Each entry point first checks for a resource-defined marker in the raw line. A marked
 * line is handled as a text message: it is queued to OutgoingMessages or stored in
 * bridge.Data.Message. An unmarked line is split fields in args whose unparseable numbers fall
 * back to zero. ParseTick raises Connected with a new Tick and updates LastPrices.
 * ParseMarketDepth walks the symbol's levels and hands six fields per level to TryParseDepthItem,
 * which writes them into the existing bid and ask items.
 */
using System;
using System.Globalization;
using System.Linq;

using DataFeed.Resources;

namespace SymbolGrid
{
    internal sealed partial class FeedBridge
    {
        #region Quote
        /// <summary>
        /// args holds the fields of item: args[0] is the symbol, args[4] to args[8] are required,
        /// and args[9] and args[10] are optional.
        /// </summary>
        private static void ParseTick(ref FeedBridge bridge, ref string item, ref string[] args)
        {
            // Stays null unless a tick is built, so the event at the end fires only for a line
            // that produced at least one positive value.
            object dynamicSecurityData = null;

            if (bridge == null)
                return;

            if (Client == null)
                return;

            // A marked line is text, not a quote. This branch runs outside the try block, so item
            // must contain '|' here, or Substring(0, -1) throws to the caller.
            if (item.IndexOf(Obbeno.Resources.Obbeno.GetString(2128346169, 1, '\u001F', 10)) != -1)
            {
                // The leading segment, up to the first '|', is compared after a replacement. A
                // mismatch queues the segment between the first and last '|'. A match stores
                // everything after the first '|' as the bridge's message.
                if (item.Substring(0, item.IndexOf('|')).Replace(DelegateHelper.GetString(8, 5, 1019075895, 1), DelegateHelper.GetString(29, 0, 1019076434, 2)) != DelegateHelper.GetString(18, 0, 1019076047, 3))
                {
                    string message = item.Substring(item.IndexOf('|') + 1, item.LastIndexOf('|') - (item.IndexOf('|') + 1)).Replace(SymbolSelectionDialog.GetCachedString(911228081, 9L, 4, 8), DelegateHelper.GetString(4, 6, 1019076436, 12));
                    OutgoingMessages.Enqueue(string.Format(SymbolGrid.SelectionHolder.DecodeString(4, 277568419, null), message, item));
                }
                else
                {
                    bridge.Data.Message = item.Substring(item.IndexOf('|') + 1).Replace(SymbolSelectionDialog.GetCachedString(911228081, 11L, 4, 11), DelegateHelper.GetString(23, 1, 1019076435, 10));
                }

                return;
            }

            // Fewer than nine fields cannot reach args[8], so the line is only logged and no tick
            // is raised.
            if (args.Length >= 9)
            {
                try
                {
                    PriceHolder priceHolder = new PriceHolder();
                    double lastPrice = 0;
                    double bidSize = 0;
                    double askSize = 0;
                    double askPrice = 0;
                    priceHolder.Price = 0;
                    double volume = 0;
                    double iv = 0;
                    object symbol = args[0];

                    // Each numeric field is parsed with invariant culture, so "1.5" parses
                    // regardless of the machine's locale. An empty or unparseable field leaves the
                    // value at 0, and 0 is later read as absent.
                    if (!string.IsNullOrEmpty(args[4]))
                    {
                        if (!double.TryParse(args[4], NumberStyles.Any, CultureInfo.InvariantCulture, out lastPrice))
                        {
                            lastPrice = 0;
                        }
                    }
                    if (!string.IsNullOrEmpty(args[5]))
                    {
                        if (!double.TryParse(args[5], NumberStyles.Any, CultureInfo.InvariantCulture, out bidSize))
                        {
                            bidSize = 0;
                        }
                    }
                    if (!string.IsNullOrEmpty(args[6]))
                    {
                        if (!double.TryParse(args[6], NumberStyles.Any, CultureInfo.InvariantCulture, out askSize))
                        {
                            askSize = 0;
                        }
                    }
                    if (!string.IsNullOrEmpty(args[7]))
                    {
                        if (!double.TryParse(args[7], NumberStyles.Any, CultureInfo.InvariantCulture, out askPrice))
                        {
                            askPrice = 0;
                        }
                    }
                    if (!string.IsNullOrEmpty(args[8]))
                    {
                        if (!double.TryParse(args[8], NumberStyles.Any, CultureInfo.InvariantCulture, out priceHolder.Price))
                        {
                            priceHolder.Price = 0;
                        }
                    }
                    // The length checks let shorter nine-field lines still parse. For example, a
                    // ten-field line sets volume and leaves iv at 0.
                    if (args.Length > 9 && !string.IsNullOrEmpty(args[9]))
                    {
                        if (!double.TryParse(args[9], NumberStyles.Any, CultureInfo.InvariantCulture, out volume))
                        {
                            volume = 0;
                        }
                    }
                    if (args.Length > 10 && !string.IsNullOrEmpty(args[10]))
                    {
                        if (!double.TryParse(args[10], NumberStyles.Any, CultureInfo.InvariantCulture, out iv))
                        {
                            iv = 0;
                        }
                    }

                    // Only a positive price reaches LastPrices. A new symbol is added with this
                    // price, and an existing entry's value comes from priceHolder.ComputeChange.
                    // Change is reset first so that computation starts from zero.
                    if (priceHolder.Price > 0)
                    {
                        priceHolder.Change = 0;
                        LastPrices.AddOrUpdate((string)symbol, priceHolder.Price, priceHolder.ComputeChange);
                    }

                    // A tick is built only if at least one of these values is positive. A line
                    // whose fields are all zero or blank produces no event.
                    if (bidSize > 0 || lastPrice > 0 || askPrice > 0 || askSize > 0 || volume > 0)
                    {
                        dynamicSecurityData = new DataFeed.Tick(GetSymbolSelection((string)symbol), 0, DateTime.Now, 0, bidSize, lastPrice, askPrice, askSize, volume);

                        // When the ninth field is positive, it is also assigned to the tick's
                        // DailyVolume.
                        if (priceHolder.Price > 0)
                        {
                            (dynamicSecurityData as DataFeed.Tick).DailyVolume = priceHolder.Price;
                        }
                        // Comparing against double.Epsilon rather than 0 drops zero and negative
                        // volatility values.
                        if (iv > double.Epsilon)
                        {
                            (dynamicSecurityData as DataFeed.Tick).ImpliedVolatility = iv;
                        }
                    }
                }
                catch (Exception Exception)
                {
                    // Any exception while parsing or building the tick is logged and swallowed. If
                    // it was thrown after the tick was assigned, the event below still fires.
                    zalneBex.Logger.DFObbeno.Error(Exception);
                }
            }
            else
            {
                zalneBex.Logger.DFObbeno.ErrorFormat(ApplicationMessages.DF_OBBENO_QUOTE_INVALID_PARAMETERS_COUNT, item);
            }

            if (dynamicSecurityData is DataFeed.Tick)
            {
                Connected?.Invoke(bridge.Feed, dynamicSecurityData as DataFeed.Tick);
            }
        }

        /// <summary>
        /// Reads one depth level of six consecutive fields starting at idx: bid offers, bid size,
        /// bid price, ask offers, ask size, ask price. It returns false without touching anything
        /// if args is null, fewer than six fields remain, or either item is null.
        /// </summary>
        private static bool TryParseDepthItem(ref string[] args, ref int idx, ref DataFeed.MarketDepthItem marketDepthBid, ref DataFeed.MarketDepthItem marketDepthAsk)
        {
            int bidOffers;
            double bidSize;
            double bidPrice;
            int askOffers;
            double askSize;
            double askPrice;

            if (args == null) return false;

            // With idx = 1, args must have at least 7 elements so that args[6] exists.
            if (idx + 5 >= args.Length) return false;

            if (marketDepthBid == null || marketDepthAsk == null) return false;

            // int.TryParse here uses the current culture, unlike the double fields, which use
            // invariant culture.
            if (!int.TryParse(args[idx], out bidOffers))
            {
                bidOffers = 0;
            }
            if (!double.TryParse(args[idx + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out bidSize))
            {
                bidSize = 0;
            }
            if (!double.TryParse(args[idx + 2], NumberStyles.Any, CultureInfo.InvariantCulture, out bidPrice))
            {
                bidPrice = 0;
            }

            if (!int.TryParse(args[idx + 3], out askOffers))
            {
                askOffers = 0;
            }
            if (!double.TryParse(args[idx + 4], NumberStyles.Any, CultureInfo.InvariantCulture, out askSize))
            {
                askSize = 0;
            }
            if (!double.TryParse(args[idx + 5], NumberStyles.Any, CultureInfo.InvariantCulture, out askPrice))
            {
                askPrice = 0;
            }

            // A value overwrites the item only when it is positive. A zero, blank or unparseable
            // field keeps whatever the level held before, so a partial line updates only the
            // fields it carries.
            if (bidOffers > 0)
            {
                marketDepthBid.Offers = bidOffers;
            }
            if (bidSize > 0)
            {
                marketDepthBid.Size = bidSize;
            }
            if (bidPrice > double.Epsilon)
            {
                marketDepthBid.Price = bidPrice;
            }
            if (askOffers > 0)
            {
                marketDepthAsk.Offers = askOffers;
            }
            if (askSize > 0)
            {
                marketDepthAsk.Size = askSize;
            }
            if (askPrice > double.Epsilon)
            {
                marketDepthAsk.Price = askPrice;
            }

            // Advances past the six fields just read. For example, idx 1 becomes 7, where the next
            // level's bid offers start.
            idx += 6;
            return true;
        }

        #endregion
        #region MarketDepth
        /// <summary>
        /// Updates the depth already stored for the symbol in args[0]. It never creates a depth
        /// object, so a symbol missing from m_SymbolMarketDepths is ignored.
        /// </summary>
        private static void ParseMarketDepth(ref FeedBridge bridge, ref string item, ref string[] args)
        {
            object symbol;

            if (bridge == null)
                return;

            if (Client == null)
                return;

            // Same text-message handling as in ParseTick. Here the extracted segment is also
            // passed to MessageCallback after it is queued.
            if (item.IndexOf(Obbeno.Resources.Obbeno.GetString(2128346174, 6, 'j', 11)) != -1)
            {
                if (item.Substring(0, item.IndexOf('|')).Replace(DelegateHelper.GetString(20, 0, 1019075890, 14), DelegateHelper.GetString(12, 4, 1019076438, 3)) != DelegateHelper.GetString(16, 4, 1019076043, 8))
                {
                    string message = string.Format(SymbolGrid.SelectionHolder.DecodeString(4, 277568405, null), item.Substring(item.IndexOf('|') + 1, item.LastIndexOf('|') - (item.IndexOf('|') + 1)).Replace(SymbolSelectionDialog.GetCachedString(911228083, 15L, 6, 6), DelegateHelper.GetString(22, 1, 1019076435, 12)));
                    OutgoingMessages.Enqueue(message);
                    MessageCallback?.Invoke(bridge, message);
                }
                else
                {
                    bridge.Data.Message = item.Substring(item.IndexOf('|') + 1).Replace(SymbolSelectionDialog.GetCachedString(911228081, 12L, 4, 3), DelegateHelper.GetString(22, 8, 1019076442, 11));
                }

                return;
            }

            DataFeed.MarketDepth marketDepth = null;
            int idx;
            int n;
            DataFeed.MarketDepthItem marketDepthBid;
            DataFeed.MarketDepthItem marketDepthAsk;


            try
            {
                if (args.Length > 1)
                {
                    symbol = args[0];
                    if (Client.m_SymbolMarketDepths.TryGetValue(symbol as string, out marketDepth))
                    {
                        if (marketDepth != null)
                        {
                            if (marketDepth.AskOrders != null)
                            {
                                if (marketDepth.BidOrders != null)
                                {
                                    // Field parsing starts at args[1], right after the symbol.
                                    idx = 1;
                                    n = 0;
                                    // Levels are visited by key from 0. idx advances only when
                                    // both the ask and bid dictionaries have the key, so a missing
                                    // level is skipped without consuming fields. The next present
                                    // level then reads the fields that would have belonged to the
                                    // skipped one.
                                    while (n <= marketDepth.AskOrders.Count())
                                    {
                                        if (marketDepth.AskOrders.TryGetValue(n, out marketDepthAsk))
                                        {
                                            if (marketDepth.BidOrders.TryGetValue(n, out marketDepthBid))
                                            {
                                                // The boolean result is not checked. Once fields run
                                                // out, later levels are left unchanged.
                                                TryParseDepthItem(ref args, ref idx, ref marketDepthBid, ref marketDepthAsk);
                                            }
                                        }

                                        n++;
                                    }
                                }
                            }

                            // The timestamp is set whenever the symbol's depth object exists, even
                            // if its order collections were null and nothing was parsed.
                            Client.m_lastQuoteDateTime = DateTime.Now;

                            // Listeners are notified only while real-time notifications are
                            // enabled. The stored depth is updated either way.
                            if (Client.RealTimeNotifications.Value)
                            {
                                Client.FireOnUpdateMarketDepth(marketDepth);
                            }
                        }
                    }
                }
            }
            catch (Exception Exception)
            {
                // Exceptions, such as a null symbol key in the lookup, are logged and not
                // rethrown, so one bad line does not stop processing of later lines.
                zalneBex.Logger.DFObbeno.Error(Exception);
            }
        }
        #endregion
    }
}
