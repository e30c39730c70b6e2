/*
 * Keeps the latest merged quote for each symbol identifier and lets callers ask for a quote to be
 * delivered later. ProcessTick merges each incoming tick into a fresh copy of the cached snapshot,
 * stores that copy, cancels any delayed request for the symbol and passes the tick to its
 * time-and-sales list. SendDelayedSnapshot records one pending handler per identifier with a due
 * time. DispatchDelayedQuotes then calls each handler whose due time has passed, handing it a copy
 * of the cached snapshot. The ticks and delayedSubscribers dictionaries are the shared state, and
 * the clear methods only empty ticks.
 */
#nullable disable
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace DataFeed
{
    /// <summary>
    /// A process-wide store keyed by SymbolSelection.Identifier. Any thread may call it. Merges in
    /// ProcessTick run under a lock, and other calls rely on the concurrent dictionaries.
    /// </summary>
    public static class TickCache
    {
        /// <summary>
        /// Added to the GetTickCountSeed value to give a subscriber's due time; a seed of 10000
        /// gives a due time of 10500.
        /// </summary>
        private static readonly int snapshotDelay = 500;
        private static readonly object mergeLock = new object();
        private static ConcurrentDictionary<string, Tick> ticks = new ConcurrentDictionary<string, Tick>();
        /// <summary>
        /// Item1 is the due time and Item2 is the handler; AddOrUpdate keeps at most one pending
        /// entry per identifier.
        /// </summary>
        private static ConcurrentDictionary<string, Tuple<int, NewQuoteHandler>> delayedSubscribers = 
            new ConcurrentDictionary<string, Tuple<int, NewQuoteHandler>>();

        public static Tick ProcessTick(Tick tick)
        {
            string symbolIdentifier;
            Tick snapshot = null;

            if (tick == null)
            {
                return null;
            }
            if (tick.SymbolSelection != null)
            {
                symbolIdentifier = tick.SymbolSelection.Identifier;

                // The lock makes the read, copy and write one step, so two ticks for the same
                // symbol cannot each merge into the same old snapshot and lose the other's fields.
                lock (mergeLock)
                {
                if (!ticks.TryGetValue(symbolIdentifier, out snapshot))
                {
                    snapshot = null;
                }

                if (snapshot == null)
                {
                    snapshot = new Tick(tick);
                }
                else
                {
                    // The cached snapshot is copied, not changed in place, because callers of
                    // GetCurrentSnapshot may still hold the stored instance.
                    snapshot = new Tick(snapshot);
                }

                // Each field is copied only when AbsoluteValue of the incoming value is above
                // double.Epsilon; otherwise the snapshot keeps the value from the cached tick or
                // from the first tick.
                if (OpenInterestExport.AbsoluteValue(tick.AskPrice, 0x2a5, 'ˌ') > double.Epsilon)
                {
                    snapshot.AskPrice = tick.AskPrice;
                }

                if (OpenInterestExport.AbsoluteValue(tick.AskSize, 0x3db, 'κ') > double.Epsilon)
                {
                    snapshot.AskSize = tick.AskSize;
                }

                if (OpenInterestExport.AbsoluteValue(tick.BidPrice, 0x169, 'Ĉ') > double.Epsilon)
                {
                    snapshot.BidPrice = tick.BidPrice;
                }

                if (OpenInterestExport.AbsoluteValue(tick.BidSize, 0x3e0, '\u0381') > double.Epsilon)
                {
                    snapshot.BidSize = tick.BidSize;
                }

                if (OpenInterestExport.AbsoluteValue(tick.Price, 0xf4, '\u0095') > double.Epsilon)
                {
                    snapshot.Price = tick.Price;
                }

                if (OpenInterestExport.AbsoluteValue(tick.TradeVolume, 0x302, 'ͣ') > double.Epsilon)
                {
                    snapshot.TradeVolume = tick.TradeVolume;
                }

                if (OpenInterestExport.AbsoluteValue(tick.OpenInterest, 0x2c0, 'ʡ') > double.Epsilon)
                {
                    snapshot.OpenInterest = tick.OpenInterest;
                }

                if (OpenInterestExport.AbsoluteValue(tick.DailyVolume, 0x282, 'ˣ') > double.Epsilon)
                {
                    snapshot.DailyVolume = tick.DailyVolume;
                }

                // The incoming time is used only when both CompareDateTimes checks against
                // MinValue and MaxValue pass; otherwise BuildTimestamp supplies the time.
                snapshot.Time = Properties.Resources.CompareDateTimes(tick.Time, DateTime.MinValue, 1003, 998) && Properties.Resources.CompareDateTimes(tick.Time, DateTime.MaxValue, 701, 688) ? tick.Time : OpenInterestDistribution.BuildTimestamp(0x147, 320);

                // The stored entry is replaced by the merged snapshot, a fresh copy, so a stored
                // entry is never changed after it is published.
                ticks.AddOrUpdate(symbolIdentifier, snapshot, (a, b) => snapshot);
                }

                Tuple<int, NewQuoteHandler> tuple;
                // A live tick cancels the pending delayed request, so that handler is dropped
                // without being called.
                delayedSubscribers.TryRemove(symbolIdentifier, out tuple);
                // This runs outside the lock, and AddTrade gets both the raw tick and the merged
                // snapshot.
                TimeAndSales timeAndSales = TimeAndSalesCollection.GetTimeAndSales(tick.SymbolSelection);
                
                if (timeAndSales != null)
                {
                    timeAndSales.AddTrade(tick, snapshot);
                }
            }
            // Returns null when the tick has no SymbolSelection, because snapshot is never
            // assigned on that path.
            return snapshot;
        }

        /// <summary>
        /// Returns the stored instance itself, which ProcessTick never changes after storing it.
        /// </summary>
        public static Tick GetCurrentSnapshot(SymbolSelection symbol)
        {
            if (symbol == null)
            {
                return null;
            }

            Tick tick;
            if (!ticks.TryGetValue(symbol.Identifier, out tick))
            {
                return null;
            }

            return tick;
        }
        
        public static void SendDelayedSnapshot(SymbolSelection symbol, NewQuoteHandler evtHandler)
        {
            if (symbol == null || evtHandler == null)
            {
                return;
            }
            // If a request already exists for the symbol, the update lambda decides whether the
            // old or the new due time and handler is kept.
            int num = ComboRealMarketOrder.GetTickCountSeed('t', 35);
            Tuple<int, NewQuoteHandler> subscriber = new Tuple<int, NewQuoteHandler>(num + snapshotDelay, evtHandler);

            delayedSubscribers.AddOrUpdate(symbol.Identifier, 
                subscriber, 
                (key, existing) => subscriber.Item1 <= num ? existing : subscriber);
        }

        /// <summary>
        /// Returns 0.0 when there is no snapshot, and falls back to the bid/ask average when
        /// ValidatePrice rejects the last price.
        /// </summary>
        public static double TryGetLast(SymbolSelection symbol)
        {
            Tick tick = GetCurrentSnapshot(symbol);
            if (tick == null)
            {
                return 0.0;
            }

            double lastPrice = tick.TryGetLast();
            if (!ControlHelper.ValidatePrice(lastPrice, 58, 0x51))
            {
                lastPrice = tick.TryGetBidAskAverage();
            }
            return lastPrice;
        }
        
        public static List<string> GetCacheKeys()
        {
            // Copies the keys into a new list, so later cache changes do not alter the list the
            // caller holds.
            return new List<string>(ticks.Keys);
        }

        public static Tick GetCacheDataByKey(string key)
        {
            Tick tick;
            if (!ticks.TryGetValue(key, out tick))
            {
                return null;
            }
            return tick;
        }

        public static void Clear()
        {
            // Only cached ticks are cleared; pending delayed subscribers stay.
            ticks.Clear();
        }

        public static void ClearOldTicks(int milliseconds)
        {
            // A value of zero or less clears the whole cache instead of removing by age.
            if (milliseconds > 0)
            {
                try
                {
                    DateTime startTime = OpenInterestDistribution.BuildTimestamp(0x268, 0x26f);
                    // The cutoff is the BuildTimestamp time moved back by the given number of
                    // milliseconds.
                    startTime = ctlInfoFutureBlock.AddMillisecondsTo(ref startTime, -milliseconds, 225, '¯');
                    var oldTicks = ticks.Where(a => ctlInfoFutureBlock.CompareDates(a.Value.Time, startTime, 742, 643)).Select(p => p.Key);
                    // Removing while enumerating is allowed here because ConcurrentDictionary
                    // enumeration tolerates concurrent changes.
                    foreach (string key in oldTicks)
                    {
                        Tick tick;
                        ticks.TryRemove(key, out tick);
                    }
                }
                catch (Exception exception)
                {
                    // A failure is logged and ends the sweep, so some old ticks may be left.
                    zalneBex.Logger.Main.Error(exception);
                }
            }
            else
            {
                Clear();
            }
        }

        internal static void DispatchDelayedQuotes()
        {
            List<string> list = new List<string>();
            bool dispatched = false;
            try
            {
                list.Clear();
                int value = ComboRealMarketOrder.GetTickCountSeed('˞', 0x289);
                foreach (KeyValuePair<string, Tuple<int, NewQuoteHandler>> pair in delayedSubscribers)
                {
                    // An entry is due once its Item1 is below the current value; an entry due at
                    // 10500 fires on the first pass where the value exceeds 10500.
                    if ((pair.Key != null) && (pair.Value.Item1 < value))
                    {
                        // The key is listed before the cache lookup, so a due subscriber is
                        // removed even when no tick is cached for it.
                        list.Add(pair.Key);
                        Tick tick;
                        if (!ticks.TryGetValue(pair.Key, out tick))
                        {
                            continue;
                        }

                        if (tick == null)
                        {
                            continue;
                        }

                        NewQuoteHandler handler = pair.Value.Item2;
                        try
                        {
                            // The handler gets a copy with TradeVolume set to zero, so the
                            // delivered quote does not carry trade volume.
                            Tick quote = new Tick(tick) { TradeVolume = 0.0 };

                            if (handler != null)
                            {
                                handler(quote);
                            }
                        }
                        catch
                        {
                        }
                        dispatched = true;
                    }
                }
                // Due entries are removed only after the loop over delayedSubscribers has
                // finished.
                foreach (string str in list)
                {
                    Tuple<int, NewQuoteHandler> removed;
                    delayedSubscribers.TryRemove(str, out removed);
                }
                if (dispatched)
                {
                    // The pause runs only when at least one cached tick was found for a due
                    // subscriber.
                    ChartMarketOrderParameters.Pause(0x32, '͵', '͠');
                }
            }
            catch
            {
            }
        }
    }
}
