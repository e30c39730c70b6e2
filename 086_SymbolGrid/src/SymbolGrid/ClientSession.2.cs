/*
 * Parses pipe-delimited feed lines for a client session into ticks and fills market depth levels.
 * ParseTick either routes a line carrying the marker resource string (queueing a formatted message
 * or storing quote text on the session) or reads positional numeric fields, derives trade volume
 * from the growth of a per-symbol cumulative value kept in LastPrices, and passes any resulting
 * tick to messageHandler. ParseDepthItem reads six consecutive fields into a bid and an ask item
 * and advances index so a caller can loop over levels. Numbers are parsed with the invariant
 * culture, and blank or unparseable fields count as zero.
 */
using System;
using System.Globalization;
using DataFeed;
using zalneBex;
using Obbeno.Properties;

namespace SymbolGrid
{
    sealed partial class ClientSession
    {
        private static void ParseTick(ref ClientSession state, ref string content, ref string[] splitted)
        {
            // Without a session or an active client the line is dropped: nothing is queued, stored
            // or published.
            if (state == null || ActiveClient == null)
                return;
            // Lines containing the marker resource string are not ticks; they are routed by the
            // text before the first '|'.
            if (content.IndexOf(Resources.IxroLiocess_HeadBeat___, StringComparison.Ordinal) != -1)
            {
                string header = content.Substring(0, content.IndexOf('|'))
                    .Replace(StringTable.DecodeString(null, typeof(SymbolCache.TickHolder), 466516343, 4), Messages.GetString(5, 19, 361906409, 15));
                if (header == StringTable.DecodeString(null, typeof(Obbeno.Obbeno.StringKeys), 466516238, 2))
                {
                    // The body is the text between the first and last '|', e.g. "H|a|b|" gives
                    // "a|b" before the replacement; it is formatted with the whole line and queued
                    // in PendingMessages instead of being published.
                    string body = content.Substring(content.IndexOf('|') + 1, content.LastIndexOf('|') - (content.IndexOf('|') + 1))
                        .Replace(SymbolSelectionForm.DecodeString(4, 1, null, 1413243405), Messages.GetString(8, 14, 361906404, 9));
                    string message = string.Format(LineSplitter.DecodeString(6, typeof(TickFields), 1841839639), body, content);
                    PendingMessages.Enqueue(message);
                    return;
                }
                // Any other header stores everything after the first '|', after a replacement, as
                // the session's QuoteText.
                state.QuoteText = content.Substring(content.IndexOf('|') + 1)
                    .Replace(SymbolSelectionForm.DecodeString(3, 8, null, 1413243402), Messages.GetString(5, 8, 361906409, 3));
                return;
            }

            Tick tick = null;
            // Indexes 0 through 8 are read unconditionally, so nine fields are required; shorter
            // lines are only logged and yield no tick.
            if (splitted.Length >= 9)
            {
                try
                {
                    // volumeState holds the field 8 value in Price and, once LastPrices has been
                    // updated, the growth since the previous line in Change.
                    var volumeState = new OrderKeyCallback();
                    double price = 0d;
                    double bidSize = 0d;
                    double bid = 0d;
                    double volume = 0d;
                    double askSize = 0d;
                    double ask = 0d;
                    volumeState.Price = 0d;
                    double openInterest = 0d;
                    double impliedVolatility = 0d;
                    string symbol = splitted[0];

                    // Field layout read here: 0 symbol, 2 price, 3 fallback volume, 4 bid size, 5
                    // bid, 6 ask size, 7 ask, 8 cumulative daily volume, and optionally 9 open
                    // interest and 10 implied volatility; field 1 is not read.
                    if (string.IsNullOrWhiteSpace(splitted[2]) || !double.TryParse(splitted[2], NumberStyles.Any, CultureInfo.InvariantCulture, out price))
                        price = 0d;
                    if (string.IsNullOrWhiteSpace(splitted[4]) || !double.TryParse(splitted[4], NumberStyles.Any, CultureInfo.InvariantCulture, out bidSize))
                        bidSize = 0d;
                    if (string.IsNullOrWhiteSpace(splitted[5]) || !double.TryParse(splitted[5], NumberStyles.Any, CultureInfo.InvariantCulture, out bid))
                        bid = 0d;
                    if (string.IsNullOrWhiteSpace(splitted[6]) || !double.TryParse(splitted[6], NumberStyles.Any, CultureInfo.InvariantCulture, out askSize))
                        askSize = 0d;
                    if (string.IsNullOrWhiteSpace(splitted[7]) || !double.TryParse(splitted[7], NumberStyles.Any, CultureInfo.InvariantCulture, out ask))
                        ask = 0d;
                    if (string.IsNullOrWhiteSpace(splitted[8]) || !double.TryParse(splitted[8], NumberStyles.Any, CultureInfo.InvariantCulture, out volumeState.Price))
                        volumeState.Price = 0d;
                    if (splitted.Length > 9)
                    {
                        if (string.IsNullOrWhiteSpace(splitted[9]) || !double.TryParse(splitted[9], NumberStyles.Any, CultureInfo.InvariantCulture, out openInterest))
                            openInterest = 0d;
                    }
                    if (splitted.Length > 10)
                    {
                        if (string.IsNullOrWhiteSpace(splitted[10]) || !double.TryParse(splitted[10], NumberStyles.Any, CultureInfo.InvariantCulture, out impliedVolatility))
                            impliedVolatility = 0d;
                    }

                    // the trade size is the growth of the daily volume since the previous message
                    if (volumeState.Price > 0d)
                    {
                        // Change is reset first so that when the symbol is added rather than
                        // updated, and UpdateChange does not run, it stays zero.
                        volumeState.Change = 0d;
                        LastPrices.AddOrUpdate(symbol, volumeState.Price, volumeState.UpdateChange);
                    }
                    // Only positive growth is used, e.g. 1000 before and 1250 now gives a volume
                    // of 250; otherwise field 3 is parsed as the volume.
                    if (volumeState.Change > 0d)
                    {
                        volume = volumeState.Change;
                    }
                    else
                    {
                        volume = 0d;
                        if (string.IsNullOrWhiteSpace(splitted[3]) || !double.TryParse(splitted[3], NumberStyles.Any, CultureInfo.InvariantCulture, out volume))
                            volume = 0d;
                    }

                    // A line whose values are all zero or unparseable publishes nothing.
                    if (bid > 0d || bidSize > 0d || ask > 0d || askSize > 0d || price > 0d || volume > 0d || openInterest > 0d)
                    {
                        var selection = GetOrAddSelection(symbol) as SymbolSelection;
                        if (selection != null)
                        {
                            // A line with volume but no price takes the price of the tick cached
                            // under the selection's Identifier, if one exists.
                            if (volume > 0d && price < double.Epsilon)
                            {
                                if (TickCache.GetCacheDataByKey(selection.Identifier) is Tick cached)
                                    price = cached.Price;
                            }
                            // The timestamp is local time at parsing, not a time from the feed.
                            tick = new Tick(selection, price, DateTime.Now, volume, bid, bidSize, ask, askSize, openInterest);
                            if (volumeState.Price > 0d)
                                tick.DailyVolume = volumeState.Price;
                            if (impliedVolatility > double.Epsilon)
                                tick.ImpliedVolatility = impliedVolatility;
                        }
                    }
                }
                catch (Exception ex1)
                {
                    // Any exception leaves tick null, so the failure is logged and nothing is
                    // published.
                    Logger.DFObbeno.Error(ex1);
                }
            }
            else
            {
                Logger.DFObbeno.ErrorFormat(Resources.IxroLiocess__0__is_not_in_our_None_US_Ticker, content);
            }

            if (tick == null)
                return;
            // Copying the handler into a local means a concurrent unsubscribe between the null
            // check and the call cannot lead to invoking null.
            var handler = messageHandler;
            if (handler == null)
                return;
            handler(state.State, tick);
        }

        private static bool ParseDepthItem(ref string[] splitted, ref int index, ref MarketDepthItem bidItem, ref MarketDepthItem askItem)
        {
            // Six fields from index to index+5 are needed; e.g. with 12 fields index 6 passes and
            // index 7 fails. On false index is left unchanged, which ends a caller's loop.
            if (splitted == null || index + 5 >= splitted.Length)
                return false;
            if (bidItem == null || askItem == null)
                return false;

            // The int fields use int.TryParse with current-culture defaults, unlike the
            // invariant-culture double fields.
            if (!int.TryParse(splitted[index], out int bidOffers))
                bidOffers = 0;
            if (!double.TryParse(splitted[index + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out double bidSize))
                bidSize = 0d;
            if (!double.TryParse(splitted[index + 2], NumberStyles.Any, CultureInfo.InvariantCulture, out double bidPrice))
                bidPrice = 0d;
            if (!int.TryParse(splitted[index + 3], out int askOffers))
                askOffers = 0;
            if (!double.TryParse(splitted[index + 4], NumberStyles.Any, CultureInfo.InvariantCulture, out double askSize))
                askSize = 0d;
            if (!double.TryParse(splitted[index + 5], NumberStyles.Any, CultureInfo.InvariantCulture, out double askPrice))
                askPrice = 0d;

            // Only positive values overwrite, so zero or blank fields keep whatever the item
            // already held.
            if (bidOffers > 0)
                bidItem.Offers = bidOffers;
            if (bidSize > 0d)
                bidItem.Size = bidSize;
            if (bidPrice > double.Epsilon)
                bidItem.Price = bidPrice;
            if (askOffers > 0)
                askItem.Offers = askOffers;
            if (askSize > 0d)
                askItem.Size = askSize;
            if (askPrice > double.Epsilon)
                askItem.Price = askPrice;

            // Moving index past the six consumed fields positions it at the next depth level.
            index += 6;
            return true;
        }
    }
}
