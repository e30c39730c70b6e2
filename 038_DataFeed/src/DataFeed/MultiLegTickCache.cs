/*
 * Keeps the latest merged quote for each multi-leg symbol in a process-wide cache, and lets
 * callers ask for a delayed snapshot through a callback. ProcessTick merges each incoming tick
 * into a fresh copy of the cached entry under a lock, stores it, and cancels any pending delayed
 * request for that symbol. SendDelayedSnapshot records a handler with a deadline measured in
 * Environment.TickCount milliseconds. InvokeExpiredHandlers, called repeatedly, passes the cached
 * tick to each handler whose deadline has passed and then drops it. The other members read, list,
 * age out or clear the cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using zalneBex;

namespace DataFeed
{
    public static partial class MultiLegTickCache
    {
        /// <summary>
        /// Milliseconds added to Environment.TickCount to form a delayed snapshot's deadline.
        /// </summary>
        private static readonly int _msDelay = 500;
        /// <summary>
        /// Makes the read, merge and store sequence in ProcessTick atomic, so two ticks for one
        /// symbol cannot each merge into the same old entry and lose the other's fields.
        /// </summary>
        private static readonly object _mergeLock = new object();
        private static ConcurrentDictionary<string, MultiLegTick> _cache = new ConcurrentDictionary<string, MultiLegTick>();
        /// <summary>
        /// Symbol identifier mapped to a pair of deadline tick count and the handler to call once
        /// that deadline passes.
        /// </summary>
        private static ConcurrentDictionary<string, System.Tuple<int, NewMultiLegQuoteHandler>> _delayedValues = new ConcurrentDictionary<string, System.Tuple<int, NewMultiLegQuoteHandler>>();

        public static MultiLegTick ProcessTick(MultiLegTick tick)
        {
            if (tick == null)
            {
                return null;
            }
            else if (tick.MultiLegSymbol == null)
            {
                return null;
            }

            var id = tick.MultiLegSymbol.Identifier;

            MultiLegTick cte;

            #region local methods

            // A field that is zero within double.Epsilon counts as not supplied and keeps the
            // cached value: cached AskPrice 10.5 plus incoming AskPrice 0 stays 10.5. A Time of
            // DateTime.MinValue or MaxValue is replaced by the local clock.
            void copyTickToCachedTick()
            {
                if (Math.Abs(tick.AskPrice) > double.Epsilon)
                {
                    cte.AskPrice = tick.AskPrice;
                }

                if (Math.Abs(tick.AskSize) > double.Epsilon)
                {
                    cte.AskSize = tick.AskSize;
                }

                if (Math.Abs(tick.BidPrice) > double.Epsilon)
                {
                    cte.BidPrice = tick.BidPrice;
                }

                if (Math.Abs(tick.BidSize) > double.Epsilon)
                {
                    cte.BidSize = tick.BidSize;
                }

                if (Math.Abs(tick.Price) > double.Epsilon)
                {
                    cte.Price = tick.Price;
                }

                if (Math.Abs(tick.TradeVolume) > double.Epsilon)
                {
                    cte.TradeVolume = tick.TradeVolume;
                }

                if (Math.Abs(tick.DailyVolume) > double.Epsilon)
                {
                    cte.DailyVolume = tick.DailyVolume;
                }

                cte.Time = (tick.Time > DateTime.MinValue) && (tick.Time != DateTime.MaxValue) ? tick.Time : DateTime.Now;
            }

            // AddOrUpdate's update callback ignores its key and stored value and always stores the
            // merged copy.
            MultiLegTick addTick(string key, MultiLegTick value)
            {
                return cte;
            }

            #endregion local methods

            lock (_mergeLock)
            {
            if (_cache.TryGetValue(id, out MultiLegTick cachedTick))
            {
                cte = cachedTick;
            }
            else
            {
                cte = null;
            }


            if (cte == null)
            {
                // First tick for this symbol: the entry is built from the tick as is, with no
                // merge and no Time normalisation.
                cte = new MultiLegTick(tick);
            }
            else
            {
                // The merge goes into a fresh copy, so a stored entry is never changed after it
                // is published.
                cte = new MultiLegTick(cte);
                copyTickToCachedTick();
            }


            _cache.AddOrUpdate(id, cte, addTick);
            }

            // A real tick has just been stored, so a pending delayed snapshot for this symbol is
            // dropped. This step runs outside the lock.
            _delayedValues.TryRemove(id, out var _);

            return cte;
        }

        public static MultiLegTick GetCurrentSnapshot(MultiLegSymbol symbol)
        {
            if (symbol == null)
            {
                return null;
            }
            if (_cache.TryGetValue(symbol.Identifier, out MultiLegTick val))
            {
                return val;
            }
            else
            {
                return null;
            }
        }

        public static void SendDelayedSnapshot(MultiLegSymbol symbol, NewMultiLegQuoteHandler evtHandler)
        {
            if (symbol == null || (evtHandler == null))
            {
                return;
            }

            var sequence = Environment.TickCount;
            // Example: with TickCount 1000, the deadline is 1500.
            var tp = new Tuple<int, NewMultiLegQuoteHandler>(sequence + _msDelay, evtHandler);

            // If a request already exists, the lambda keeps it while the new deadline is above the
            // current tick count, so a repeat call does not push the deadline later.
            _delayedValues.AddOrUpdate(symbol.Identifier, tp, (string a, Tuple<int, NewMultiLegQuoteHandler> b) =>
            {
                if (tp.Item1 > sequence)
                {
                    return b;
                }
                else
                {
                    return tp;
                }
            });
        }

        public static List<string> GetCacheKeys()
        {
            // Returns a copy of the keys, so later cache changes do not affect the list.
            return new List<string>(_cache.Keys);
        }

        public static MultiLegTick GetCacheDataByKey(string key)
        {
            if (_cache.TryGetValue(key, out MultiLegTick val))
            {
                return val;
            }
            else
            {
                return null;
            }
        }

        public static void Clear()
        {
            // Only the tick cache is emptied; pending delayed requests stay in place.
            _cache.Clear();
        }

        /// <summary>
        /// Removes entries whose Time is older than now minus the given span; for example, 60000
        /// drops ticks more than a minute old. A value of zero or less empties the whole cache.
        /// </summary>
        public static void ClearOldTicks(int milliseconds)
        {
            if (milliseconds > 0)
            {
                try
                {
                    var time = DateTime.Now.AddMilliseconds(-milliseconds);
                    var oldTicks = _cache.Where(a => a.Value.Time < time).Select(a => a.Key);
                    // ConcurrentDictionary allows removal while the lazy query is still
                    // enumerating it.
                    foreach (var key in oldTicks)
                    {
                        _cache.TryRemove(key, out var _);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }
            else
            {
                Clear();
            }
        }

        /// <summary>
        /// Returns 0.0 for an unknown or null symbol. A NaN last price falls back to the bid/ask
        /// average.
        /// </summary>
        public static double TryGetLast(MultiLegSymbol symbol)
        {
            double lastValue = 0.0;

            var itk = GetCurrentSnapshot(symbol);

            if (!(itk is MultiLegTick tick))
            {
                return 0.0;
            }

            lastValue = tick.TryGetLast();


            if (double.IsNaN(lastValue))
            {
                lastValue = tick.TryGetBidAskAverage();
            }

            return lastValue;
        }

        internal static void InvokeExpiredHandlers()
        {
            int threshold = Environment.TickCount;
            bool evented = false;
            try
            {
                var keyList = new List<string>();
                foreach (KeyValuePair<string, Tuple<int, NewMultiLegQuoteHandler>> item in _delayedValues)
                {
                    if (item.Key == null)
                    {
                        continue;
                    }

                    // A deadline at or after the current tick count has not expired yet.
                    if (item.Value.Item1 >= threshold)
                    {
                        continue;
                    }

                    // An expired key is queued for removal even when no cached tick exists, so a
                    // request with no data is dropped rather than retried.
                    keyList.Add(item.Key);
                    if (!_cache.TryGetValue(item.Key, out MultiLegTick data))
                    {
                        continue;
                    }

                    if (data == null)
                    {
                        continue;
                    }

                    var funcEvent = item.Value.Item2;

                    try
                    {
                        if (funcEvent is NewMultiLegQuoteHandler)
                        {
                            funcEvent(data);
                        }
                    }
                    catch { }

                    evented = true;
                }

                foreach (var key in keyList)
                {
                    _delayedValues.TryRemove(key, out var _);
                }

                if (!evented)
                {
                    // When no handler fired, the short sleep makes repeated calls pause instead of
                    // returning at once.
                    Thread.Sleep(50);
                }
            }
            catch { }
        }
    }
}
