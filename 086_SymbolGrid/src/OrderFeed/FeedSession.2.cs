/*
 * Turns feed messages into tick and market-depth updates for the session. ParseTick and
 * ParseMarketDepth first look for a resolved marker string in the raw message. If it is there, the
 * text around the '|' separators becomes a queued notice in PendingMessages or replaces
 * self.endpoint, and parsing stops. Otherwise ParseTick reads numeric fields from vs into a
 * DataFeed.Tick and raises ConnectedHandlers. ParseMarketDepth fills the stored depth for vs[0],
 * with ParseDepthLevel reading six fields per level and advancing the shared index i, then calls
 * FireOnUpdateMarketDepth.
 */
using System;
using System.Globalization;

namespace OrderFeed
{
    internal sealed partial class FeedSession
    {
        /// <summary>
        /// vs holds the fields to parse; message is used only for the marker check and for error
        /// logging.
        /// </summary>
        static void ParseTick(ref FeedSession self, ref string message, ref string[] vs)
        {
            object text = default;
            object id = default;
            DataFeed.Tick pt = null;
            PriceSpread spread = default;
            double field4 = 0d, field5 = 0d, field6 = 0d, field7 = 0d, field9 = 0d;
            double impliedVolatility = 0d;
            if (self == null)
                return;

            if (Session == null)
                return;

            // A message containing the marker is a control line, not a quote, so it is handled
            // here and vs is never read.
            if (message.IndexOf(BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(Obbeno.Obbeno.ExpiryCache), 8, 548266159)) != -1)
            {
                // separator is the first '|'; the head is everything before it.
                var separator = message.IndexOf('|');

                // When the cleaned head matches, the text between the first and last '|' is
                // cleaned and formatted with the whole message into a pending notice.
                if (message.Substring(0, separator).Replace(PriceQuote.DecodeString(1267797317, 5, 6), Guard.ResolveString(1704879390, typeof(Obbeno.Obbeno.NetworkTabMarker), null, 1)) == PriceQuote.DecodeString(1267797326, 3, 1))
                {
                    text = message.Substring(separator + 1, message.LastIndexOf('|') - (separator + 1)).Replace(SymbolDetailsPanel.DecodeString(null, 769082869, 4, 12), Guard.ResolveString(1704879390, typeof(SymbolEditor), null, 1));

                    PendingMessages.Enqueue(string.Format(BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(OrderEntryPanel), 0, 548267600), text as string, message));
                    return;
                }

                // Any other head makes everything after the first '|' the new endpoint.
                self.endpoint = message.Substring(separator + 1).Replace(SymbolDetailsPanel.DecodeString(null, 769082870, 7, 27), Guard.ResolveString(1704879388, typeof(Obbeno.Obbeno.OrderEditContext), null, 3));
                return;
            }

            // vs[0] through vs[8] are required; vs[9] and vs[10] are read only when present.
            if (vs.Length >= 9)
            {
                try
                {
                    spread = new PriceSpread();
                    spread.BasePrice = 0d;
                    id = vs[0];

                    // Empty or unparsable fields stay 0. NumberStyles.Any with the invariant
                    // culture accepts "1,234.5" as 1234.5.
                    if (!string.IsNullOrEmpty(vs[4]) && !double.TryParse(vs[4], NumberStyles.Any, CultureInfo.InvariantCulture, out field4))
                        field4 = 0d;

                    if (!string.IsNullOrEmpty(vs[5]) && !double.TryParse(vs[5], NumberStyles.Any, CultureInfo.InvariantCulture, out field5))
                        field5 = 0d;

                    if (!string.IsNullOrEmpty(vs[6]) && !double.TryParse(vs[6], NumberStyles.Any, CultureInfo.InvariantCulture, out field6))
                        field6 = 0d;

                    if (!string.IsNullOrEmpty(vs[7]) && !double.TryParse(vs[7], NumberStyles.Any, CultureInfo.InvariantCulture, out field7))
                        field7 = 0d;

                    // vs[8] is parsed straight into spread.BasePrice, which later also becomes the
                    // tick's DailyVolume.
                    if (!string.IsNullOrEmpty(vs[8]) && !double.TryParse(vs[8], NumberStyles.Any, CultureInfo.InvariantCulture, out spread.BasePrice))
                        spread.BasePrice = 0d;

                    if (vs.Length > 9 && !string.IsNullOrEmpty(vs[9]) && !double.TryParse(vs[9], NumberStyles.Any, CultureInfo.InvariantCulture, out field9))
                        field9 = 0d;

                    if (vs.Length > 10 && !string.IsNullOrEmpty(vs[10]) && !double.TryParse(vs[10], NumberStyles.Any, CultureInfo.InvariantCulture, out impliedVolatility))
                        impliedVolatility = 0d;

                    // Only a positive vs[8] updates LastPrices for the id, with Difference reset
                    // first and spread.ComputeSpread supplied for an existing entry.
                    if (spread.BasePrice > 0d)
                    {
                        spread.Difference = 0d;
                        LastPrices.AddOrUpdate((string)id, spread.BasePrice, spread.ComputeSpread);
                    }

                    // A tick is built only when at least one of vs[4] to vs[7] or vs[9] is
                    // positive. For example, all of them 0 with vs[8]=10 updates LastPrices but
                    // raises nothing.
                    if (field5 > 0d || field4 > 0d || field7 > 0d || field6 > 0d || field9 > 0d)
                        pt = new DataFeed.Tick(GetSymbolSelection(id as string), 0d, DateTime.Now, 0d, field5, field4, field7, field6, field9);

                    if (pt != null)
                    {
                        if (spread.BasePrice > 0d)
                            pt.DailyVolume = spread.BasePrice;

                        // Volatility is set only when it is above double.Epsilon, so a value of 0
                        // or less leaves the tick's own value unchanged.
                        if (impliedVolatility > double.Epsilon)
                            pt.ImpliedVolatility = impliedVolatility;
                    }
                }
                catch (Exception err)
                {
                    // pt keeps whatever was built before the exception, so a tick constructed
                    // before a later failure is still raised.
                    zalneBex.Logger.DFObbeno.Error(err);
                }
            }
            else
                zalneBex.Logger.DFObbeno.ErrorFormat(BrokerSymbolSelectionWindow.ResolveCachedStringB(3, '¤', 275942848), message);

            if (pt == null)
                return;

            // Handlers receive the session's owner as the sender, not the session itself.
            ConnectedHandlers?.Invoke(self.owner, pt);
        }

        /// <summary>
        /// Reads one depth level from six consecutive fields starting at i: bid offers, bid size,
        /// bid price, ask offers, ask size and ask price. Returns false without moving i when fewer
        /// than six fields remain or either side is null. For example, i=1 with vs.Length 7 reads
        /// vs[1] to vs[6] and leaves i=7.
        /// </summary>
        static bool ParseDepthLevel(ref string[] vs, ref int i, ref DataFeed.MarketDepthItem bids, ref DataFeed.MarketDepthItem asks)
        {
            int bidOffers = default;
            double bidSize = default, bidPrice = default;
            int askOffers = default;
            double askSize = default, askPrice = default;
            if (vs == null)
                return false;

            // i+5 must be a valid index. With i=2 and Length 7 it is 7, so the level is rejected.
            if ((i + (6 - 1)) >= vs.Length)
                return false;

            if (bids == null)
                return false;

            if (asks == null)
                return false;

            // The offer counts use int.TryParse with the current culture, unlike the double
            // fields.
            if (!int.TryParse(vs[i + 0x0], out bidOffers))
                bidOffers = 0;

            if (!double.TryParse(vs[i + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out bidSize))
                bidSize = 0;

            if (!double.TryParse(vs[i + 2], NumberStyles.Any, CultureInfo.InvariantCulture, out bidPrice))
                bidPrice = 0;

            if (!int.TryParse(vs[i + 3], out askOffers))
                askOffers = 0;

            if (!double.TryParse(vs[i + 4], NumberStyles.Any, CultureInfo.InvariantCulture, out askSize))
                askSize = 0;

            if (!double.TryParse(vs[i + 5], NumberStyles.Any, CultureInfo.InvariantCulture, out askPrice))
                askPrice = 0;

            // Only positive values overwrite, so a zero or unparsable field keeps the item's
            // previous value.
            if (bidOffers > 0)
                bids.Offers = bidOffers;

            if (bidSize > 0)
                bids.Size = bidSize;

            if (bidPrice > double.Epsilon)
                bids.Price = bidPrice;

            if (askOffers > 0)
                asks.Offers = askOffers;

            if (askSize > 0)
                asks.Size = askSize;

            if (askPrice > double.Epsilon)
                asks.Price = askPrice;

            // Moving i on by six lets the caller's next call start at the following level.
            i = (i + 6);

            return true;
        }

        static void ParseMarketDepth(ref FeedSession self, ref string message, ref string[] vs)
        {
            object id = default;
            int i = default, level = default;
            DataFeed.MarketDepth mp = default;
            DataFeed.MarketDepthItem bids = default, asks = default;
            if (self == null)
                return;

            if (Session == null)
                return;

            // Control lines are handled as in ParseTick, but the notice is also passed to
            // MessageCallback with the session as the sender.
            if (message.IndexOf(BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(ConnectedHandler), 6, 548266145)) != -1)
            {
                var separator = message.IndexOf('|');

                if (message.Substring(0, separator).Replace(PriceQuote.DecodeString(1267797315, 3, 11), Guard.ResolveString(1704879385, typeof(PropertyGridView.SortKeyCache), null, 6)) == PriceQuote.DecodeString(1267797317, 8, 1))
                {
                    var text = string.Format(Guard.ResolveString(1704878328, typeof(MessageHandler), null, 3), message.Substring(separator + 1, message.LastIndexOf('|') - (separator + 1)).Replace(SymbolDetailsPanel.DecodeString(null, 769082871, 6, 1), Guard.ResolveString(1704879389, typeof(SharedHelpers), null, 2)));

                    PendingMessages.Enqueue(text);
                    MessageCallback?.Invoke(self, text);
                    return;
                }

                self.endpoint = message.Substring(separator + 1).Replace(SymbolDetailsPanel.DecodeString(null, 769082873, 8, 5), Guard.ResolveString(1704879389, typeof(SymbolCache.LookupValueHolder), null, 2));
                return;
            }

            try
            {
                // A message holding only the id carries no levels.
                if (vs.Length <= 1)
                    return;

                id = vs[0x0];

                // Depth is applied only to ids already in m_SymbolMarketDepths whose ask and bid
                // maps are both set; other ids are ignored.
                if (Session.m_SymbolMarketDepths.TryGetValue((string)id, out mp))
                    ;
                else
                    mp = null;

                if (mp == null)
                    return;

                if (mp.AskOrders == null)
                    return;

                if (mp.BidOrders == null)
                    return;

                // Level fields begin right after the id in vs[0].
                i = 0x1;
                // Levels run from 0 up to and including GetDepthLevels(mp). The loop stops early
                // when a level lacks an item or fields run out, and levels already written are
                // kept.
                for (level = 0; level <= StringSlicer.GetDepthLevels(mp); level++)
                {
                    asks = null;
                    if (mp.AskOrders.TryGetValue(level, out asks))
                        ;
                    else
                        asks = null;

                    bids = null;
                    if (mp.BidOrders.TryGetValue(level, out bids))
                        ;
                    else
                        bids = null;

                    if (!ParseDepthLevel(ref vs, ref i, ref bids, ref asks))
                        break;
                }

                // The quote time is stamped even when notifications are off, and also after a
                // partial parse.
                Session.m_lastQuoteDateTime = DateTime.Now;

                if (!Session.RealTimeNotifications.Value)
                    return;

                // Subscribers receive the whole depth object, not only the levels that changed.
                Session.FireOnUpdateMarketDepth(
                    mp
                );
            }
            catch (Exception err)
            {
                zalneBex.Logger.DFObbeno.Error(err);
            }
        }
    }
}
