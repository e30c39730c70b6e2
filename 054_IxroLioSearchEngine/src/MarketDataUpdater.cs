// Not in the source: the per-symbol market data refresh that AutoBrief2 (AutoBrief2/AutoBrief2.cs) runs
// for its index and each underlying before a brief. Only the members AutoBrief2 calls. SymbolDataCollector.cs (left
// out) is its older twin with another member set; this class refreshes through the built Underlying/StrategyContext
// calls the search engine uses (SearchEngine.UnderlyingSetup SetUnderlying) and stores nothing itself.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using beeTheoreticals;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using zalneBex;

namespace IxroLio.Search.Engine
{
    internal sealed class MarketDataUpdater
    {
        readonly object syncLock = new object();
        readonly SymbolSelection symbol;
        readonly double minExpiryDays;
        readonly double maxExpiryDays;
        readonly int numStrikes;
        readonly Dictionary<string, TradingClassFilter> tradingClassFilters;
        readonly int maxExpiries;
        readonly CancellationTokenSource ctsCancel;
        SearchPhase phase = SearchPhase.INVALID;
        int progress;
        int total;

        public MarketDataUpdater(SymbolSelection symbol, double minExpiryDays, double maxExpiryDays, int numStrikes,
            Dictionary<string, TradingClassFilter> tradingClassFilters, int maxExpiries, CancellationTokenSource ctsCancel)
        {
            this.symbol = symbol;
            this.minExpiryDays = minExpiryDays;
            this.maxExpiryDays = maxExpiryDays;
            this.numStrikes = numStrikes;
            this.tradingClassFilters = tradingClassFilters;
            this.maxExpiries = maxExpiries;
            this.ctsCancel = ctsCancel;
        }

        public event EventHandler PhaseChanged;
        public event EventHandler ProgressChanged;

        public bool IncludeOptions { get; set; }
        public bool IncludeFutures { get; set; }
        /// <summary>Milliseconds each wait (chain download, real-time price, futures prices) may take.</summary>
        public int Timeout { get; set; }
        /// <summary>Strike distance from the money, in standard deviations, that the volatility fit takes.</summary>
        public double StrikeRange { get; set; }
        public TheoreticalParametricAcquisitionFlags AcquisitionFlags { get; set; }
        public bool CalculateTheoreticals { get; set; }
        public Logger Logger { get; set; } = Logger.Iceberg;

        public SearchPhase Phase { get { lock (syncLock) return phase; } }
        public int Progress { get { lock (syncLock) return progress; } }
        public int Total { get { lock (syncLock) return total; } }

        /// <summary>
        /// Loads the symbol from its data feed, starts real time, downloads the option chain (IncludeOptions) and
        /// the futures prices (IncludeFutures), then fits the volatility curves of the expiries between the minimum
        /// and maximum days (CalculateTheoreticals). False when a step fails, times out or is cancelled.
        /// </summary>
        public bool Update()
        {
            if (symbol == null)
                return false;

            IDataFeed feed = AvailableDataFeeds.GetBySymbolSelection(symbol);
            if (feed == null)
            {
                Logger?.ErrorFormat("MarketDataUpdater: no data feed for {0}.", symbol.ToString());
                return false;
            }

            var strategy = new StrategyContext();
            Underlying underlying = null;
            List<SymbolSelection> futures = null;
            try
            {
                underlying = StrategyContext.CreateUnderlying(feed, symbol);
                if (underlying == null)
                {
                    Logger?.ErrorFormat("MarketDataUpdater: unable to load the underlying {0}.", symbol.ToString());
                    return false;
                }

                strategy.AddSecurity(underlying);
                underlying.StartRealTime(true);

                if (IncludeOptions)
                {
                    SetPhase(SearchPhase.DOWNLOAD_CHAIN);
                    underlying.StartDownload();
                    if (!WaitUntil(() => !underlying.IsDownloadingData) || underlying.OptionsChain == null)
                    {
                        Logger?.ErrorFormat("MarketDataUpdater: option chain download failed for {0}.", symbol.ToString());
                        return false;
                    }
                }

                if (IncludeFutures && feed.GetFuturesChain(symbol, false) is IList<SymbolSelection> chain)
                {
                    futures = new List<SymbolSelection>(chain);
                    foreach (var future in futures)
                        feed.Subscribe(future, true, true);
                }

                SetPhase(SearchPhase.UNDERLYING_REALTIME);
                if (!WaitUntil(() => underlying.Last > double.Epsilon))
                {
                    Logger?.ErrorFormat("MarketDataUpdater: realtime price not received for {0}.", symbol.ToString());
                    return false;
                }

                if (!CalculateTheoreticals || !IncludeOptions)
                    return !IsCancelled;

                var expiries = SearchEngine.GetExpirySelections(underlying, tradingClassFilters, maxExpiries, minExpiryDays, maxExpiryDays);
                if (expiries == null || expiries.Count < 1)
                {
                    Logger?.ErrorFormat("MarketDataUpdater: no expiries between {1} and {2} days for {0}.", symbol.ToString(), minExpiryDays, maxExpiryDays);
                    return false;
                }

                var tradingClassExpiries = new ConcurrentDictionary<string, HashSet<DateTime>>();
                foreach (var expiry in expiries)
                    tradingClassExpiries.GetOrAdd(expiry.TradingClass ?? string.Empty, key => new HashSet<DateTime>()).Add(expiry.Expiry);

                lock (syncLock)
                {
                    progress = 0;
                    total = tradingClassExpiries.Count;
                }
                SetPhase(SearchPhase.CHAIN_REALTIME);

                var settings = new TheoreticalParametricAcquisitionSettings
                {
                    SelectedTradingClassesAndExpiries = tradingClassExpiries,
                    SelectedNumStrikes = numStrikes,
                    Flags = AcquisitionFlags,
                    DailySeries = underlying.HistoricalData,
                    MaxStrikeDistanceInStdDevs = StrikeRange,
                    CtsCancel = ctsCancel
                };
                TheoreticalSurfacesCollection surfaces;
                if (!underlying.GetParametricVolatilityCurvesFromMarket(settings, OnTradingClassDone, ctsCancel, out surfaces))
                {
                    Logger?.ErrorFormat("MarketDataUpdater: volatility curves failed for {0}.", symbol.ToString());
                    return false;
                }

                return !IsCancelled;
            }
            finally
            {
                if (futures != null)
                    foreach (var future in futures)
                        feed.UnSubscribe(future);
                if (underlying != null)
                {
                    underlying.StopRealTime(true);
                    strategy.RemoveSecurity(underlying, false);
                }
                strategy.Dispose();
                SetPhase(SearchPhase.COMPLETE);
            }
        }

        bool IsCancelled => ctsCancel != null && ctsCancel.IsCancellationRequested;

        void SetPhase(SearchPhase value)
        {
            lock (syncLock)
                phase = value;
            PhaseChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnTradingClassDone(string tradingClass, int numUsed, int numViable, int numFailed)
        {
            Logger?.DebugFormat("MarketDataUpdater: {0} {1}: used {2}, viable {3}, failed {4}.", symbol.ToString(), tradingClass, numUsed, numViable, numFailed);
            lock (syncLock)
                progress++;
            ProgressChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Polls every 50 ms until the condition holds; false on cancellation or after Timeout ms.</summary>
        bool WaitUntil(Func<bool> condition)
        {
            var stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                if (IsCancelled || stopwatch.ElapsedMilliseconds > Timeout)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
