/*
 * Handles Interactive Brokers callbacks for streamed history updates and historical tick batches,
 * and starts multi-leg subscriptions. Live bar updates go to historicalDataHandler only for
 * requests marked keep-up-to-date. Tick batches accumulate into a HistoryResponse found by reqId,
 * which is marked completed and removed once the final batch arrives. Real-time five-second bars
 * are ignored. The multi-leg quote and depth events use lock-free accessors. Subscribe checks its
 * input and the connection on the caller's thread, then runs the worker on the thread pool.
 */
namespace IB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    using IBApi;

    using DataFeed;

    using zalneBex;

    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Reads per-request state from three maps keyed by reqId. A reqId missing from
        /// historyKeepUpToDate counts as false, so such updates are dropped. Only a request that is
        /// keep-up-to-date but absent from historyRequestMap is forwarded under Guid.Empty.
        /// </summary>
        public void historicalDataUpdate(int reqId, IBApi.Bar bar)
        {
            try
            {
                if (bar == null)
                    return;

                Guid id;
                if (!this.historyRequestMap.TryGetValue(reqId, out id))
                    id = Guid.Empty;

                bool keepUpToDate;
                if (!this.historyKeepUpToDate.TryGetValue(reqId, out keepUpToDate))
                    keepUpToDate = false;

                if (!keepUpToDate)
                    return;

                // With no stored format, format 1 is passed to DateFromString.
                int dateTimeFormat;
                if (!this.historyDateTimeFormat.TryGetValue(reqId, out dateTimeFormat))
                    dateTimeFormat = 1;

                DateTime time = DateFromString(bar.Time, dateTimeFormat);
                // DateTime.MinValue is treated as a parse failure, so the bar is logged and
                // dropped rather than forwarded with a bogus time.
                if (time == DateTime.MinValue)
                {
                    Logger.DFIB.ErrorFormat(OrderEntry.OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589942643, 5), reqId.ToString(), bar.Time);
                    return;
                }

                // Math.Max keeps the trade count at least 1, so a reported count of 0 or -1 is
                // forwarded as 1.
                this.historicalDataHandler?.Invoke(id, time, bar.Open, bar.High, bar.Low, bar.Close, DecimalToDouble(bar.Volume), Math.Max(bar.Count, 1));
            }
            catch (Exception ex)
            {
                // Exceptions are logged here and not rethrown to the caller of the callback.
                Logger.DFIB.Error(ex);
            }
        }

        public void historicalTicks(int reqId, HistoricalTick[] ticks, bool done)
        {
            try
            {
                // An empty or null batch returns before the done check, so a final batch with no
                // ticks leaves the request incomplete and still in historyRequests.
                if (ticks == null || ticks.Length < 1)
                    return;

                // Unknown reqIds and null entries are ignored, so late batches for a removed
                // request are discarded.
                if (!this.historyRequests.TryGetValue(reqId, out HistoryResponse history))
                    return;

                if (history == null)
                    return;

                foreach (var tick in ticks)
                {
                    if (tick == null)
                        continue;

                    // The tick time is scaled by 1000 before conversion, e.g. 5 becomes 5000. The
                    // result is then shown in local time.
                    DateTime time = GetDateTimeFromUnixTimestamp((ulong)tick.Time * 1000);
                    // Each trade tick becomes a flat bar: open, high, low and close all equal the
                    // price, volume is the tick size, and count is 1.
                    var bar = new DataFeed.Bar(time.ToLocalTime(), tick.Price, tick.Price, tick.Price, tick.Price, DecimalToDouble(tick.Size), 1);
                    history.Data.Add(bar);
                }

                // Ticks from non-final batches stay in history.Data and keep building up until a
                // batch with done set arrives.
                if (!done)
                    return;

                // Completed is set only after every tick of the final batch has been added, so a
                // reader waiting on it sees the full data.
                history.Completed.Value = true;
                this.historyRequests.TryRemove(history.ID, out _);
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        public void historicalTicksBidAsk(int reqId, HistoricalTickBidAsk[] ticks, bool done)
        {
            try
            {
                if (ticks == null || ticks.Length < 1)
                    return;

                if (!this.historyRequests.TryGetValue(reqId, out HistoryResponse history))
                    return;

                if (history == null)
                    return;

                foreach (var tick in ticks)
                {
                    if (tick == null)
                        continue;

                    DateTime time = GetDateTimeFromUnixTimestamp((ulong)tick.Time * 1000);
                    // A bid/ask tick is priced at the midpoint, e.g. bid 10.0 and ask 10.2 give
                    // 10.1. Volume is fixed at 1.
                    var price = (tick.PriceBid + tick.PriceAsk) * 0.5;
                    var bar = new DataFeed.Bar(time.ToLocalTime(), price, price, price, price, 1d, 1);
                    history.Data.Add(bar);
                }

                if (!done)
                    return;

                history.Completed.Value = true;
                this.historyRequests.TryRemove(history.ID, out _);
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        public void historicalTicksLast(int reqId, HistoricalTickLast[] ticks, bool done)
        {
            try
            {
                if (ticks == null || ticks.Length < 1)
                    return;

                if (!this.historyRequests.TryGetValue(reqId, out HistoryResponse history))
                    return;

                if (history == null)
                    return;

                foreach (var tick in ticks)
                {
                    if (tick == null)
                        continue;

                    DateTime time = GetDateTimeFromUnixTimestamp((ulong)tick.Time * 1000);
                    // Same flat-bar mapping as historicalTicks, using the last trade price and
                    // size.
                    var bar = new DataFeed.Bar(time.ToLocalTime(), tick.Price, tick.Price, tick.Price, tick.Price, DecimalToDouble(tick.Size), 1);
                    history.Data.Add(bar);
                }

                if (!done)
                    return;

                history.Completed.Value = true;
                this.historyRequests.TryRemove(history.ID, out _);
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// The callback is required by EWrapper, but its bars are discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void realtimeBar(int reqId, long date, double open, double high, double low, double close, decimal volume, decimal WAP, int count)
        { /* ignore */ }

        /// <summary>
        /// Subscribers are added without a lock. The loop builds the combined delegate from a
        /// snapshot, and CompareExchange stores it only if the field still holds that snapshot.
        /// Otherwise it retries with the newer value, so a concurrent add or remove is never lost.
        /// </summary>
        public event NewMultiLegQuoteHandler OnMultiLegNewQuote
        {
            add
            {
                var currentDelegate = newMultiLegQuoteHandler;
                NewMultiLegQuoteHandler comparand;
                do
                {
                    comparand = currentDelegate;
                    var delegateToSet = (NewMultiLegQuoteHandler)System.Delegate.Combine(comparand, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange(ref newMultiLegQuoteHandler, delegateToSet, comparand);
                }
                while (currentDelegate != comparand);
            }
            // Removal uses the same compare-and-retry loop. Delegate.Remove leaves the list
            // unchanged if the handler was never added.
            remove
            {
                var currentDelegate = newMultiLegQuoteHandler;
                NewMultiLegQuoteHandler comparand;
                do
                {
                    comparand = currentDelegate;
                    var delegateToSet = (NewMultiLegQuoteHandler)System.Delegate.Remove(comparand, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange(ref newMultiLegQuoteHandler, delegateToSet, comparand);
                }
                while (currentDelegate != comparand);
            }
        }

        /// <summary>
        /// Same lock-free add/remove pattern as OnMultiLegNewQuote, applied to
        /// multiLegMarketDepthHandler.
        /// </summary>
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth
        {
            add
            {
                var currentDelegate = multiLegMarketDepthHandler;
                UpdateMultiLegMarketDepthHandler comparand;
                do
                {
                    comparand = currentDelegate;
                    var delegateToSet = (UpdateMultiLegMarketDepthHandler)System.Delegate.Combine(comparand, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange(ref multiLegMarketDepthHandler, delegateToSet, comparand);
                }
                while (currentDelegate != comparand);
            }
            remove
            {
                var currentDelegate = multiLegMarketDepthHandler;
                UpdateMultiLegMarketDepthHandler comparand;
                do
                {
                    comparand = currentDelegate;
                    var delegateToSet = (UpdateMultiLegMarketDepthHandler)System.Delegate.Remove(comparand, value);
                    currentDelegate = System.Threading.Interlocked.CompareExchange(ref multiLegMarketDepthHandler, delegateToSet, comparand);
                }
                while (currentDelegate != comparand);
            }
        }

        /// <summary>
        /// The worker is created before any check, so both early exits can report through
        /// onComplete. A null selection and a disconnected feed are both reported as NOT_CONNECTED.
        /// In either case the subscription is never started.
        /// </summary>
        public void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            var worker = new MultiLegSubscriptionWorker();
            worker.Owner = this;
            worker.Selection = Selection;
            worker.onComplete = onComplete;

            try
            {
                if (worker.Selection is null)
                {
                    worker.onComplete?.Invoke(worker.Selection, SubscriptionConnectionResult.NOT_CONNECTED);

                    return;
                }

                if (!m_connected.Value)
                {
                    Logger.DFIB.DebugFormat(OrderEntry.IBAccountParametersPanel.DecodeString(417368041, '\u000E', 5), worker.Selection);
                    worker.onComplete?.Invoke(worker.Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                    return;
                }

                // Subscribe2 runs on the thread pool, so this method returns before the
                // subscription finishes. Any exception thrown inside the worker is not caught by
                // the surrounding catch.
                Task.Run(new Action(worker.Subscribe2));
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }
    }
}
