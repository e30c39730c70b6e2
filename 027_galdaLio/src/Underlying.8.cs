/*
 * Builds and refreshes the option-chain data held in TheoreticalData for an Underlying, and starts
 * the background downloads that feed it. BuildSurfaces takes a received chain, stores it, and
 * rebuilds one pair of theoretical surfaces per trading class from the pair kept under the
 * empty-string key. LoadExpiryData fills PricesByDate per expiry from the bar series, and
 * UpdateLastBarTime derives the next start timestamp from the last bar. The three Start methods
 * check their preconditions and then hand work to Task.Run with a completion continuation. Chain,
 * Timestamp and the expiry load are guarded by a lock on TheoreticalData.Payload.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using calneVo;
using renlaVel;
using System.Data.SQLite;
using System.Collections.Concurrent;
using DataFeed;
using System.Threading.Tasks;
using PrinoTec.EasyScript;
using Montecarlo;
using Newtonsoft.Json;

using beeBook;
using zalneBex;
using beeUI;
using System.Security.Policy;
using beeTheoreticals;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Diagnostics.Eventing.Reader;
using App.Trading;

namespace galdaLio
{
    public partial class Underlying : Security
    {
        /// <summary>
        /// Handles a newly received option chain. Exceptions are logged, and any exception thrown
        /// before RaiseOptionChainDownloadComplete means the completion event is not raised.
        /// </summary>
        private void BuildSurfaces(object sender, OptionChain chain)
        {
            try
            {
                // Returning here also skips the parity reset and the completion event.
                if (isActive)
                {
                    return;
                }

                lock (TheoreticalData.Payload)
                {
                    // The stored chain is replaced only when GetExpiriesCount returns a positive
                    // value, so an empty or null chain keeps the previous one. LoadExpiryData
                    // reads Chain under the same lock.
                    if (chain != null && PutCallParity.GetExpiriesCount(chain, 715, '˒') > 0)
                    {
                        TheoreticalData.Chain = chain;
                    }
                }

                if (SurfacesInitialized && TheoreticalData.Surfaces != null && chain != null)
                {
                    Tuple<TheoreticalSurface, TheoreticalSurface> underlyingTheoreticalSurface;
                    // The pair under the empty key serves as the template. If that key is missing,
                    // the out value stays null and the rebuild is skipped.
                    TheoreticalData.Surfaces.Surfaces.TryGetValue(string.Empty, out underlyingTheoreticalSurface);

                    if (underlyingTheoreticalSurface != null && underlyingTheoreticalSurface.Item1 != null && underlyingTheoreticalSurface.Item2 != null)
                    {
                        var current_chain_trading_classes = chain.GetTradingClasses();

                        if (current_chain_trading_classes != null && current_chain_trading_classes.Count > 0)
                        {
                            TheoreticalData.Surfaces.Surfaces.Clear();

                            foreach (var current_chain_trading_class in current_chain_trading_classes)
                            {
                                var trading_class = string.IsNullOrEmpty(current_chain_trading_class) ? string.Empty : current_chain_trading_class;

                                // Each trading class gets its own pair of TheoreticalSurface
                                // instances built from the template pair, rather than references
                                // to the same two objects.
                                var surfaces = new Tuple<TheoreticalSurface, TheoreticalSurface>(
                                    new TheoreticalSurface(underlyingTheoreticalSurface.Item1),
                                    new TheoreticalSurface(underlyingTheoreticalSurface.Item2));

                                TheoreticalData.Surfaces.Surfaces.AddOrUpdate(trading_class, surfaces, DelegateCache.Instance.IdentityPair);
                            }

                            GenericComparer.MergeSurfaces(TheoreticalData.Surfaces, 156, 141);

                            // find default surface
                            string surfaces_name = string.Empty;
                            // Item1's name takes priority over Item2's. If both are empty,
                            // SetSurfacesName is not called and any existing name stays.
                            if (!string.IsNullOrEmpty(underlyingTheoreticalSurface.Item1.Name))
                            {
                                surfaces_name = underlyingTheoreticalSurface.Item1.Name;
                            }
                            else if (!string.IsNullOrEmpty(underlyingTheoreticalSurface.Item2.Name))
                            {
                                surfaces_name = underlyingTheoreticalSurface.Item2.Name;
                            }

                            if (!string.IsNullOrEmpty(surfaces_name))
                            {
                                TheoreticalData.Surfaces.SetSurfacesName(surfaces_name);
                            }
                        }
                    }
                }

                // reset PCP conversor to allow new conversion ON DEMAND
                if (TheoreticalData.Parity != null)
                {
                    TheoreticalData.Parity.ClearPutCallParityItems();
                }

                // This event fires whenever the method was not skipped by isActive, even when the
                // chain was null or no surfaces were rebuilt.
                RaiseOptionChainDownloadComplete();
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Forwards progress to the status snapshot when one exists. A null status is ignored, and
        /// errors are logged rather than thrown.
        /// </summary>
        private void ReportChainStatus(int current, int total, string message, string detail)
        {
            try
            {
                var status = TheoreticalData.Status;
                if (status != null)
                {
                    status.SetSnapshot(current, total, message, detail);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// The retry flag limits recovery to one extra attempt. A NullReferenceException on the
        /// first call replaces PricesByDate and calls again with retry set to true. Any failure on
        /// that second call is only logged.
        /// </summary>
        private void LoadExpiryData(bool retry = false)
        {
            var cache_filler = new CacheFiller();
            cache_filler.Owner = this;

            try
            {
                if (TheoreticalData.PricesByDate == null)
                {
                    TheoreticalData.PricesByDate = new ConcurrentDictionary<DateTime, double>();
                }

                // The lock stays held for the whole parallel fill below, because Parallel.ForEach
                // returns only after every expiry is processed.
                lock (TheoreticalData.Payload)
                {
                    if (TheoreticalData.Chain == null)
                    {
                        return;
                    }

                    var expiries = TheoreticalData.Chain.GetAllTradingClassExpiries();
                    // The type test also rejects a null result, so no prices are loaded in that
                    // case.
                    if (expiries is List<DateTime>)
                    {
                        if (barSerie != null)
                        {
                            cache_filler.Count = AverageLoadTradeList.GetBarCount(barSerie, 31, 91);
                            cache_filler.Field = new TaSdkField();

                            double[] b1 = null, pt = null, delta_b = null, b0 = null, div_b = null, rest = null;
                            // All six arrays are filled by reference, but only div_b is used
                            // afterwards.
                            PutCallParity.FillArrays(barSerie, cache_filler.Count, ref b1, ref pt, ref delta_b, ref b0, ref div_b, ref rest, 893, 822);

                            if (div_b != null)
                            {
                                if (m_invertedPrices)
                                {
                                    // With inverted prices, every element is replaced through
                                    // SafeReciprocal before caching.
                                    div_b = div_b.Select(DelegateCache.Instance.SafeReciprocal).ToArray();
                                }

                                cache_filler.Field.Data = div_b;
                                // Old entries are cleared just before the refill, so PricesByDate
                                // holds only dates from this load. Each FillCache call runs
                                // concurrently on the shared filler, which writes into the
                                // concurrent dictionary.
                                TheoreticalData.PricesByDate.Clear();

                                Parallel.ForEach(expiries as List<DateTime>, new Action<DateTime>(cache_filler.FillCache));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);

                if (!retry && ex is NullReferenceException)
                {
                    TheoreticalData.PricesByDate = new ConcurrentDictionary<DateTime, double>();

                    LoadExpiryData(true);
                }
            }
        }


        /// <summary>
        /// Sets Timestamp to midnight of the day after the last bar. For example, a last bar at
        /// 15:30 on some day gives 00:00 of the following day. With no bar series or no usable last
        /// bar, it falls back to DateTime.MinValue.
        /// </summary>
        private void UpdateLastBarTime()
        {
            lock (TheoreticalData.Payload)
            {
                if (barSerie == null)
                {
                    TheoreticalData.Timestamp = DateTime.MinValue;
                    return;
                }

                var lastBar = AutoHedgeNormal.GetLastBar(barSerie, 'ʶ', 759);

                if (!(lastBar is BarInterface))
                {
                    TheoreticalData.Timestamp = DateTime.MinValue;
                    return;
                }

                var new_begin_date = ((BarInterface)lastBar).DateTime.Date;

                TheoreticalData.Timestamp = new_begin_date.AddDays(1d);
            }
        }

        /// <summary>
        /// Returns at once. The download runs on the thread pool, and OnStatusTaskCompleted runs
        /// after it whether or not it faulted.
        /// </summary>
        public virtual void StartDownload()
        {
            if (m_symbol == null)
            {
                return;
            }

            if (TheoreticalData.Download == null)
            {
                return;
            }

            // If TryAcquire on IsReady fails, a message is logged and no task is started.
            if (!ChainStrikeRangeSettings.TryAcquire(TheoreticalData.IsReady, false, true, 299, 'Ĵ'))
            {
                FXOptionCall.LogMessage(Logger.Iceberg, ChainViewSettings.LookupString(1243080985, null, 2, typeof(StrategyContext.CountProvider)), 788, '͕');
                return;
            }

            Task.Run(new Action(StartDownloads)).ContinueWith(new Action<Task>(OnStatusTaskCompleted));
        }

        /// <summary>
        /// Follows the same guard sequence as StartDownload, but launches StartHistoryDownload and
        /// continues with OnHistoryTaskCompleted.
        /// </summary>
        public virtual void StartDownloadHistoricalData()
        {
            if (m_symbol == null)
            {
                return;
            }

            if (TheoreticalData.Download == null)
            {
                return;
            }

            if (!ChainStrikeRangeSettings.TryAcquire(TheoreticalData.IsReady, false, true, 715, '˔'))
            {
                FXOptionCall.LogMessage(Logger.Iceberg, ChainViewSettings.LookupString(1243080984, null, 3, typeof(StrategyMonetaryExchangeMode)), 44, 'm');
                return;
            }

            Task.Run(new Action(StartHistoryDownload)).ContinueWith(new Action<Task>(OnHistoryTaskCompleted));
        }

        /// <summary>
        /// Unlike the other two Start methods, this one also requires m_strategy.
        /// </summary>
        public virtual void StartDownloadChain(OptionsChainDownloadFlags flags, Action onComplete)
        {
            var download_state = new ChainDownloadState();
            download_state.Owner = this;
            download_state.OnComplete = onComplete;
            download_state.Flags = flags;

            // On every early exit, onComplete is invoked synchronously here, so the caller's
            // callback still runs. On the task path, the download state carries the callback to
            // OnDownloadCompleted.
            if (m_symbol == null || TheoreticalData.Download == null || m_strategy == null)
            {
                onComplete?.Invoke();
                return;
            }

            if (!ChainStrikeRangeSettings.TryAcquire(TheoreticalData.IsReady, false, true, 975, 'ϐ'))
            {
                FXOptionCall.LogMessage(Logger.Iceberg, SerializationSupport.DecodeString('(', 8, 809581807), 349, 'Ĝ');
                onComplete?.Invoke();
                return;
            }

            // The per-call ChainDownloadState holds the flags and callback, so concurrent requests
            // do not share them.
            Task.Run(new Action(download_state.RunDownload)).ContinueWith(new Action<Task>(download_state.OnDownloadCompleted));
        }
    }
}
