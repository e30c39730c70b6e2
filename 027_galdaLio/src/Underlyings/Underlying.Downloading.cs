/*
 * Starts and stops background downloads for an underlying and rebuilds its price history from the
 * loaded bars and option chain. ReloadPrices and SetLastUpdate read the bar series while holding
 * syncLock, so no other path holding that lock can change the series mid-read. The three Start
 * methods share the same guards: a symbol, a downloader and a successful TryAcquire on
 * PricingState.IsCancelled. Each one then runs its work on a thread-pool task with a continuation.
 * SetHistoricalData and SetOptionsChain pass new data to the change handlers first and then call
 * ReloadPrices.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using calneVo;
using zalneBex;
using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using DataFeed;
using Loader;
using PrinoTec.EasyScript;


namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
        // ------------------------------------------------------------
        //   Public methods
        // ------------------------------------------------------------
        private void ReloadPrices(bool retry = false)
        {
            // HistoricalPrices is created on first use, so the Clear call further down always has
            // a dictionary to work on.
            if (HistoricalPrices == null)
            {
                HistoricalPrices = new ConcurrentDictionary<DateTime, double>();
            }

            ExposureSeriesBuilder builder = new ExposureSeriesBuilder();
            builder.Owner = this;

            // The Monitor.Enter overload that takes lockTaken lets the finally block release the
            // lock only if it was really acquired.
            object lockObject = syncLock;
            List<DateTime> expiries = null;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(lockObject, ref lockTaken);

                // If the chain, the bar series or the expiry list is missing, nothing is rebuilt
                // and the existing history stays as it was.
                if (optionChain != null && barSeries != null)
                {
                    expiries = optionChain.GetAllTradingClassExpiries();

                    if (expiries != null)
                    {
                        builder.Index = FXOptionPutWindowBarrierUpIn.GetBarCount<BarSerieInterface>(barSeries, 274, 'œ');
                        builder.Field = new TaSdkField();

                        double[] values1 = null;
                        double[] values2 = null;
                        double[] values3 = null;
                        double[] values4 = null;
                        double[] prices = null;
                        double[] values6 = null;

                        // Six arrays are filled from the bar series, but only the fifth one,
                        // prices, is used afterwards.
                        WarrantPut.FillArrays<BarSerieInterface>(barSeries, builder.Index, ref values1, ref values2, ref values3, ref values4, ref prices, ref values6, '̽', 893);

                        if (prices != null)
                        {
                            if (m_invertedPrices == true)
                            {
                                // Each price is replaced by its reciprocal, so 1.25 becomes 0.8. A
                                // price of 0 becomes positive infinity.
                                prices = prices.Select(addPriceLine => (1 / addPriceLine)).ToArray();
                            }
                            builder.Field.Data = prices;
                            // The old history is cleared before the rebuild starts, so no earlier
                            // values are mixed into the new result.
                            HistoricalPrices.Clear();
                            // Build runs at the same time for every expiry on one shared builder,
                            // so Build must tolerate concurrent calls.
                            Parallel.ForEach(expiries, builder.Build);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger logger = OptionFutureBinomialCall.ResolveLogger('Ϡ', 945);

                logger.Error(ex);

                // Only a NullReferenceException on the first attempt leads to a retry, and the
                // retry gets a new dictionary. Any other exception is logged and ends the reload.
                // The retry runs while the lock is still held, which works because Monitor locks
                // can be entered again by the same thread.
                if (retry == false && (ex is NullReferenceException == true))
                {
                    HistoricalPrices = new ConcurrentDictionary<DateTime, double>();
                    ReloadPrices(true);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        private void SetLastUpdate()
        {
            object lockObject = syncLock;
            bool lockTaken = false;

            try
            {
                Monitor.Enter(lockObject, ref lockTaken);

                // PricingState.LastDate is set to DateTime.MinValue when there is no bar series or
                // when the last item is not a BarInterface.
                if (barSeries == null)
                {
                    PricingState.LastDate = DateTime.MinValue;

                    return;
                }

                object lastBar = ChainStrikeRangeSettings.GetLastBar<BarSerieInterface>(barSeries, 'Ğ', 337);

                if (!(lastBar is BarInterface))
                {
                    PricingState.LastDate = DateTime.MinValue;

                    return;
                }

                DateTime barDate = (lastBar as BarInterface).Date;
                barDate = TruncateDate(ref barDate, 382, 'Ņ');

                // LastDate is set one day after the last bar's truncated date, so a bar dated day
                // D gives day D+1.
                PricingState.LastDate = barDate.AddDays(1d);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        public virtual void StartDownload(OptionsChainDownloadFlags? inFlags = null)
        {
            // The runner is created before the guard checks, so on an early return it is simply
            // never used.
            ChainDownloadRunner runner = new ChainDownloadRunner();
            runner.Owner = this;
            runner.Flags = inFlags;

            if (m_symbol == null) { return; }

            if (downloader == null)
            {
                return;
            }

            // If TryAcquire returns false, a debug entry is logged and no task is started. This
            // covers the case where a download is already active.
            if (AutoHedgeNormalLogDelta.TryAcquire<ThreadSafeBool>(PricingState.IsCancelled, false, true, '\u0010', 42) == false)
            {
                OptionPut.LogDebug<object, Logger>(OptionFutureBinomialCall.ResolveLogger('ȟ', 590), "", 459, 397); return;
            }

            // ContinueWith without options runs OnDownloadCompleted after RunDownload ends,
            // whether it finished, faulted or was cancelled.
            Task.Run(runner.RunDownload).ContinueWith(runner.OnDownloadCompleted);
        }

        public virtual void StartDownloadHistoricalData()
        {
            if (m_symbol == null) { return; }

            if (downloader == null)
            {
                return;
            }

            if (AutoHedgeNormalLogDelta.TryAcquire<ThreadSafeBool>(PricingState.IsCancelled, false, true, 'i', 83) == false)
            {
                OptionPut.LogDebug<object, Logger>(OptionFutureBinomialCall.ResolveLogger('Ź', 296), "", 361, 303); return;
            }

            Task.Run(StartHistoryDownload).ContinueWith(OnHistoryTaskCompleted);
        }

        public virtual void StartDownloadChain(OptionsChainDownloadFlags flags,

            Action onComplete)
        {
            ChainDownloadState state = new ChainDownloadState();
            state.Owner = this;
            state.Completed = onComplete;
            state.Flags = flags;

            // This method also requires a strategy. On each early return the caller's callback is
            // still invoked, so the caller is notified even when nothing starts.
            if (m_symbol == null || downloader == null || m_strategy == null)
            {
                state.Completed?.Invoke();
                return;
            }

            if (AutoHedgeNormalLogDelta.TryAcquire<ThreadSafeBool>(PricingState.IsCancelled, false, true, 'ď', 309) == false)
            {
                OptionPut.LogDebug<object, Logger>(OptionFutureBinomialCall.ResolveLogger('ˡ', 688), "", 74, 12);
                state.Completed?.Invoke();
                return;
            }

            // The callback travels inside state into the task and its continuation.
            Task.Run(state.StartChain).ContinueWith(state.OnStartCompleted);
        }

        public virtual void AbortDownloadThread()
        {
            ///Terminate download thread
            ColorFactory.SetFlag<ThreadSafeBool>(PricingState.IsRunning, true, 907, 1014);



            // Loop through the current level of children aborting
            if (Futures2 != null)
            {
                // Child underlyings that are null or disposed are skipped. Each remaining child
                // repeats this on its own children, so the flag spreads through the whole tree.
                foreach (Underlying und in Futures2)
                {
                    if (und != null)
                    {
                        if (und.IsDisposed == false)
                        {
                            und.AbortDownloadThread();
                        }
                    }
                }
            }

            if (Forwards2 != null)
            {
                foreach (UnderlyingForward undf in Forwards2)
                {
                    if (undf != null)
                    {
                        if (undf.IsDisposed == false)
                        {
                            undf.AbortDownloadThread();
                        }
                    }
                }
            }
        }

        public virtual void ClearAbortDownloadFlag()
        {
            ColorFactory.SetFlag<ThreadSafeBool>(PricingState.IsRunning, false, 33, 92);
        }




        // Underlying
        public void SetHistoricalData(BarSerie dailyHistory, BarSerie minutelyHistory)
        {
            // A null daily series skips the price-change handler, but ReloadPrices still runs.
            if (dailyHistory != null)
            {
                OnPriceChanged(null, dailyHistory);
            }

            ReloadPrices(false);
        }

        // Underlying
        public void SetOptionsChain(OptionChain chain)
        {
            // The handler also sees a null chain, but prices are reloaded only when a chain is
            // supplied.
            OnOptionChainChanged(null, chain);
            if (chain != null)
            {
                ReloadPrices(false);
            }
        }
    }
}
