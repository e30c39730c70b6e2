/*
 * Receives Interactive Brokers tick callbacks and applies them to Tick objects looked up by
 * request id, and runs a background loop that publishes queued quote and depth updates. tickString
 * handles trade timestamps and real-time trade strings, writing price, size and time onto the Tick
 * before calling NotifyTick. tickGeneric records implied volatility, and marketDataType logs when
 * a request is served with non-live data. RealTimeNotificationThread polls every 25 ms until
 * EXIT_THREADS is set, moves m_ticksToNotify and m_domToNotify out under m_ticksToNotifyLocker,
 * then fires the quote and depth handlers outside the lock.
 */
using IBApi;
using System;
using System.Collections.Generic;
using System.Threading;

using calneVo;
using zalneBex;
using DataFeed;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        #region Overrided Function
        /// <summary>
        /// Only LAST_TIMESTAMP and RT_TRD_VOLUME are handled; other tick types, and ids found in
        /// neither quote map, are ignored.
        /// </summary>
        public virtual void tickString(int tickerId, int tickType, string value)
        {
            try
            {
                if (!m_quotes.TryGetValue(tickerId, out var tick))
                {
                    tick = null;
                }
                // A missing or null entry in m_quotes falls back to the multi-leg map, so the same
                // handling applies to combination quotes.
                if (tick == null)
                {
                    if (!m_multiLegsQuotes.TryGetValue(tickerId, out var legTick))
                    {
                        legTick = null;
                    }
                    tick = legTick;
                }
                if (tick == null)
                {
                    return;
                }

                switch (tickType)
                {
                    case TickType.LAST_TIMESTAMP:
                        if (!long.TryParse(value, out var tickTime))
                            return;

                        var jan1st1970 = UnixEpoch;
                        // The value is in seconds and is scaled to milliseconds, so "60" becomes
                        // 60000 ms, one minute after UnixEpoch.
                        var time = jan1st1970.AddMilliseconds(tickTime * 1000L);
                        // The time is normalised to UTC and then stored on the tick as local time.
                        time = TimeZoneInfo.ConvertTimeToUtc(time);
                        tick.Time = time.ToLocalTime();
                        break;

                    case TickType.RT_TRD_VOLUME:
                        // The string holds semicolon-separated fields: price, size and trade time,
                        // plus an optional daily volume. For example "12.5;100;t;5000" yields
                        // price 12.5, size 100 and daily volume 5000; fewer than three fields
                        // drops the update.
                        var data = value.Split(new[] { ';' }, StringSplitOptions.None);
                        if (data.Length < 3) return;

                        var tradeStrValue = data[2];

                        Nullable<double> lastPriceNullable = data[0]?.ConvertToDoubleOrNull();
                        Nullable<double> lastTradeSizeNullable = data[1]?.ConvertToDoubleOrNull();

                        Nullable<double> tradeStrValueNullable;
                        if (tradeStrValue == null)
                        {
                            tradeStrValueNullable = null;
                        }
                        else
                        {
                            tradeStrValueNullable = tradeStrValue.ConvertToDoubleOrNull();
                            // Price must convert and be finite, otherwise the update is dropped
                            // before the tick is touched.
                            if (lastPriceNullable != null)
                            {
                                if (!double.IsInfinity(lastPriceNullable.Value))
                                {
                                    if (double.IsNaN(lastPriceNullable.Value))
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                            // Trade size has the same check: missing, infinite or NaN discards the
                            // whole update.
                            if (lastTradeSizeNullable != null)
                            {
                                if (!double.IsInfinity(lastTradeSizeNullable.Value))
                                {
                                    if (double.IsNaN(lastTradeSizeNullable.Value))
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                            // An infinite or NaN time also discards the update; only a fully valid
                            // price, size and time reaches the tick.
                            if (tradeStrValueNullable != null)
                            {
                                if (double.IsInfinity(tradeStrValueNullable.Value))
                                {
                                    return;
                                }
                                if (!double.IsNaN(tradeStrValueNullable.Value))
                                {
                                    // Convert.ToUInt64 rounds the value and throws
                                    // OverflowException for negative or too-large values; that
                                    // exception is logged by the outer catch and the tick is left
                                    // unchanged.
                                    var tradeTime = GetDateTimeFromUnixTimestamp(Convert.ToUInt64(tradeStrValueNullable.Value));

                                    tick.Price = lastPriceNullable.Value;
                                    tick.TradeVolume = lastTradeSizeNullable.Value;
                                    tick.Time = tradeTime.ToLocalTime();

                                    // Daily volume is optional; a bad fourth field keeps the
                                    // previous DailyVolume.
                                    if (data.Length > 3)
                                    {
                                        Nullable<double> dailyVolume = data[3]?.ConvertToDoubleOrNull();

                                        if (dailyVolume != null
                                            && !double.IsInfinity(dailyVolume.Value)
                                            && !double.IsNaN(dailyVolume.Value))
                                        {
                                            tick.DailyVolume = dailyVolume.Value;
                                        }
                                    }

                                    NotifyTick(tick);

                                    // Price and size are cleared after notification, so the reused
                                    // Tick object does not still carry this trade's values in
                                    // later updates.
                                    tick.Price = 0;
                                    tick.TradeVolume = 0;
                                }
                                return;
                            }
                            else
                            {
                                return;
                            }
                        }
                        return;
                }
            }
            catch (Exception ex) { Logger.DFIB.Error(ex); }
        }
        /// <summary>
        /// Only m_quotes is searched here, so multi-leg ids get no generic ticks, and only ticks
        /// with a SymbolSelection are updated.
        /// </summary>
        public virtual void tickGeneric(int tickerId, int field, double value)
        {
            try
            {
                if (!m_quotes.TryGetValue(tickerId, out Tick tick))
                {
                    tick = null;
                }

                if (tick == null) return;

                if (tick.SymbolSelection != null)
                {
                    switch (field)
                    {
                        case TickType.OPTION_IMPLIED_VOL:

                            // The incoming fraction is scaled to a percentage, so 0.25 is stored
                            // as 25.
                            tick.ImpliedVolatility = 100 * value;

                            break;
                    }
                }
            }
            catch (Exception ex) { Logger.DFIB.Error(ex); }
        }
        /// <summary>
        /// EFP and snapshot-end callbacks are accepted but ignored.
        /// </summary>
        public virtual void tickEFP(int tickerId, int tickType, double basisPoints, string formattedBasisPoints, double impliedFuture, int holdDays,
            string futureExpiry, double dividendImpact, double dividendsToExpiry) { }
        public virtual void tickSnapshotEnd(int tickerId) { }
        public virtual void marketDataType(int reqId, int marketDataType)
        {
            try
            {
                var marketDataTypeStr = string.Empty;

                switch (marketDataType)
                {
                    // Type 1 returns at once, so nothing is logged for it.
                    case 1:
                        return;
                    case 2:
                        marketDataTypeStr = "Frozen last trading day data within market hours";
                        break;
                    case 3:
                        marketDataTypeStr = "Delayed data";
                        break;
                    case 4:
                        marketDataTypeStr = "Frozen delayed data";
                        break;
                }

                // Codes outside 2 to 4 leave the text empty and end here without a lookup.
                if (string.IsNullOrEmpty(marketDataTypeStr)) return;

                if (!m_quotes.TryGetValue(reqId, out Tick tick)) { tick = null; }

                if (tick == null) return;
                // The log line needs the symbol's name and ID, so ticks without a SymbolSelection
                // are skipped.
                if (tick.SymbolSelection == null) return;

                Logger.DFIB.InfoFormat("Market data type ({0}) received for {1} {2}", marketDataTypeStr, tick.SymbolSelection.Name, tick.SymbolSelection.ID);
            }
            catch (Exception ex) { Logger.DFIB.Error(ex); }
        }
        #endregion

        #region Private Methods
        private void RealTimeNotificationThread()
        {
            try
            {
                // The exit flag is checked once per pass, so the loop stops within about one sleep
                // interval after it is set.
                while (!EXIT_THREADS.Value)
                {
                    // The inner try keeps the loop running after a failing handler; the failure is
                    // logged and the next pass continues.
                    try
                    {
                        System.Threading.Thread.Sleep(25);

                        // The counts are read without the lock as a cheap pre-check. When
                        // RealTimeNotifications is off, queued items are not drained and stay in
                        // the collections.
                        if ((m_ticksToNotify.Count >= 1 || m_domToNotify.Count >= 1) && RealTimeNotifications.Value)
                        {
                            Dictionary<Tick, int> ticksToNotify;
                            lock (m_ticksToNotifyLocker)
                            {
                                // The queue is copied and cleared inside the lock so handlers run
                                // outside it and producers are not blocked while quotes are
                                // published.
                                ticksToNotify = new Dictionary<Tick, int>(m_ticksToNotify);
                                m_ticksToNotify.Clear();
                            }

                            if (ticksToNotify.Count > 0)
                            {
                                // One timestamp is shared by the whole batch and is used for ticks
                                // whose Time is MinValue or MaxValue.
                                var offsetTime = DateTime.Now;
                                foreach (var tickupdate in ticksToNotify)
                                {
                                    if (tickupdate.Key.Time != DateTime.MinValue)
                                    {
                                        if (tickupdate.Key.Time == DateTime.MaxValue)
                                        {
                                            tickupdate.Key.Time = offsetTime;
                                        }
                                    }
                                    else
                                    {
                                        tickupdate.Key.Time = offsetTime;
                                    }

                                    FireOnNewQuote(tickupdate.Key);

                                    // Price and volume are reset after each quote fires, the same
                                    // clearing done in tickString.
                                    tickupdate.Key.Price = 0;
                                    tickupdate.Key.TradeVolume = 0;
                                }
                            }

                            Dictionary<MarketDepth, int> domToNotify;
                            // The same lock object guards the depth queue, so both collections
                            // share one synchronisation point.
                            lock (m_ticksToNotifyLocker)
                            {
                                domToNotify = new Dictionary<MarketDepth, int>(m_domToNotify);
                                m_domToNotify.Clear();
                            }

                            foreach (var domupdate in domToNotify)
                            {
                                // Multi-leg depth goes to its own handler; an unset handler means
                                // the update is dropped.
                                if ((domupdate.Key is MultiLegMarketDepth dom))
                                {
                                    multiLegMarketDepthHandler?.Invoke(dom);
                                }
                                else
                                {
                                    marketDepthHandler?.Invoke(domupdate.Key);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex) { Logger.DFIB.Error(ex); }
                }
            }
            catch (System.Exception ex) { Logger.DFIB.Error(ex); }
        }
        #endregion
    }
}
