/*
 * Holds portfolio state, with static events raised around a save. The constructor sets every
 * default first, then builds the accessor tables. It resolves the recalculation interval from
 * settings before starting the recalc timer that uses it. Last, it subscribes to strategy
 * overwrites and adds the instance to instances. InitializeState fills any null collections with
 * empty defaults, runs history filtering, and creates the recalc timer only when one is missing.
 * Subscribers to both save events are added and removed without locks, through compare-and-swap
 * loops on the backing delegate fields.
 */
namespace galdaLio
{
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System;
    using System.IO;
    using System.Threading;
    using calneVo;
    using App.Trading;
    using DataFeed;

    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Event which is raised just before the portfolio is saved.
        /// </summary>
        public static event EventHandler OnBeforePortfolioSave
        {
            // Reads changedHandler, combines it with the new handler, and swaps the result in only
            // if the field still holds the value that was read. If another thread changed it in
            // between, the loop retries from the newer value, so neither handler is lost.
            add
            {
                EventHandler current = changedHandler;
                EventHandler original;
                do
                {
                    original = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(original, value);
                    // CompareExchange returns the field's value from before the call, and that
                    // equals original only when the swap took place.
                    current = Interlocked.CompareExchange(ref changedHandler, combined, original);
                }
                while (current != original);
            }
            // Mirrors add. Removing a handler that was never added gives back the same delegate,
            // so the swap then leaves the field as it was.
            remove
            {
                EventHandler current = changedHandler;
                EventHandler original;
                do
                {
                    original = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref changedHandler, reduced, original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// Event which is raised just after the portfolio has been saved.
        /// </summary>
        public static event EventHandler OnAfterPortfolioSave
        {
            // Uses the same retry loop as OnBeforePortfolioSave, but on closedHandler.
            add
            {
                EventHandler current = closedHandler;
                EventHandler original;
                do
                {
                    original = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref closedHandler, combined, original);
                }
                while (current != original);
            }
            remove
            {
                EventHandler current = closedHandler;
                EventHandler original;
                do
                {
                    original = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref closedHandler, reduced, original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// Members that are already set are kept, so the method can run more than once. Only nulls
        /// are replaced.
        /// </summary>
        private void InitializeState()
        {
            if (StrategyNames == null) StrategyNames = new List<string>();
            if (PortfolioLayout == null) PortfolioLayout = galdaLio.PortfolioLayout.GetDefault();
            if (HistoryData == null) HistoryData = new MultiTimeframeHistory<PortfolioHistoryData>();
            if (blobsByName == null) blobsByName = new Dictionary<string, List<byte>>();
            if (HedgeStrategyNames == null) HedgeStrategyNames = new List<string>();
            if (HedgeWeights == null) HedgeWeights = new Dictionary<string, double>();
            if (UnderlyingWeights == null) UnderlyingWeights = new LookupTables(this);

            if (HistoryData != null)
            {
                // ApplyHistoryFilter is called once for each time frame. ApplyPeriodicHistory then
                // runs over every time frame only if hasHistory is still false after that pass.
                HistoryFilterClosure filter = new HistoryFilterClosure { hasHistory = false };
                HistoryData.ExecMethodForEachTimeFrame(filter.ApplyHistoryFilter);
                if (!filter.hasHistory)
                    HistoryData.ExecMethodForEachTimeFrame(ApplyPeriodicHistory);
            }

            // The null check stops a second recalc timer from being created when the constructor
            // has already started one.
            if (CurrencyState.RecalcTimer == null)
            {
                CurrencyState.RecalcTimer = new System.Threading.Timer(
                    new TimerCallback(RunRecalcLoop),
                    null,
                    ActiveRunCount,
                    ActiveRunCount);
            }

            // RecalcInterval is kept equal to the timer's period, in milliseconds.
            RecalcInterval = ActiveRunCount;
            if (extensions == null)
                extensions = new List<PortfolioExtension>();
            if (extensions != null && blobsByName != null)
                galdaLio.Resources.StrategyContextTooltip_it.ScheduleDelayed<Action>(1000, new Action(RestoreExtensionData), 'ɲ', 'Ȩ');

            // A non-null SimulationParameters leaves the portfolio suspended.
            if (SimulationParameters != null)
                Suspended = true;
        }

        /// <summary>
        /// Order matters here. The dictionaries at the end of the field block must exist before
        /// BuildAccessorTables runs, and ActiveRunCount must be final before RecalcTimer is created
        /// with it.
        /// </summary>
        public PortfolioData()
        {
            CurrencyState = new galdaLio.Resources.Strategy.PortfolioRiskSettings();
            id = galdaLio.Resources.Security.GetNullId(12, 'g');
            defaultStrategyName = SnapshotPropertyElement.ComposeKey(259, 306);
            blobsByName = new Dictionary<string, List<byte>>();
            portfolioTag = string.Empty;
            MontecarloStdDeviations = 2;
            MontecarloEtfStdDeviations = 2;
            // These are the default risk settings: 99 confidence level, holding period 7, sample
            // count 20.
            CurrencyState.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_99;
            CurrencyState.HoldingPeriod = 7;
            CurrencyState.SampleCount = 20;
            strategyContexts = new ConcurrentDictionary<string, StrategyContext>();
            CurrencyState.SuspendedStrategies = new ConcurrentDictionary<string, SuspendedStrategyData>();
            CurrencyState.FileWatchers = new ConcurrentDictionary<string, FileSystemWatcher>();
            contextRefCounts = new ConcurrentDictionary<StrategyContext, int>();
            isLoaded = true;
            CurrencyState.LastUpdate = DateTime.MinValue;
            busyFlag = new ThreadSafeBool(true);
            pendingActions = new ConcurrentQueue<PendingAction>();
            CurrencyState.Parameters = new ThreadSafeObject<ParameterBuilder>(null);
            downloadState = new ThreadSafeObject<int>(0);
            safeThreshold = new ThreadSafeObject<double>(0);
            ExpiryDates = new List<DateTime>();
            CurrencyState.LoadedNames = new HashSet<string>();
            CurrencyState.BusyState = new ThreadSafeBool(false);
            CurrencyState.CurrentFilter = string.Empty;
            notes = string.Empty;
            selectedStrategies = new List<string>();
            hedgeNameList = new List<string>();
            CurrencyState.Weights = new Dictionary<string, double>();
            CurrencyState.DailyReturn = double.NaN;
            hedgeDeltaThresholdValue = double.NaN;
            groupByPeriod = PortfolioGroupByPeriod.Month;
            CurrencyState.Scale = 1;
            chartsViewSettings = new galdaLio.Portfolio.PortfolioViewSettings();
            lastSaveTime = DateTime.MinValue;
            CurrencyState.LastTradeDate = DateTime.MinValue;
            history = new MultiTimeframeHistory<PortfolioHistoryData>();
            CurrencyState.HedgeHistory = new MultiTimeframeHistory<PortfolioHedgeHistoryData>();
            CurrencyState.PairIndex = -1;
            CurrencyState.PairUnderlying = string.Empty;
            label = string.Empty;
            historicalDataProfitLossAlerts = new HashSet<PeriodicityPair>();
            objectAccessors = new Dictionary<Properties, Func<object>>();
            stringAccessors = new Dictionary<Properties, Func<string>>();

            RegisterExtensionTypes();
            BuildAccessorTables();
            CurrentVersion = GetFileSystemWatchersActionInterval();
            UnderlyingWeights = new LookupTables(this);
            // A due time and period of -1 equal Timeout.Infinite. The timer never fires until its
            // Change method is called.
            CurrencyState.EventsTimer = new System.Threading.Timer(
                new TimerCallback(ProcessPendingEvents),
                null,
                -1,
                -1);
            PortfolioLayout = galdaLio.PortfolioLayout.GetDefault();

            // ActiveRunCount starts at 3000 and is passed to the parse helper by ref. When the
            // emptiness check returns false and the parse fails, it is set back to 3000. A setting
            // of "5000" that parses gives a 5000 ms interval.
            ActiveRunCount = 3000;
            string recalcTime = beeSettings.Iceberg.Portfolio.RecalcTime;
            if (!UnderlyingForward.IsNullOrEmptyCheck<string>(recalcTime, 'Ϊ', 998)
                && !FXOptionEuropeanVanillaCall.TryParseInt<string>(recalcTime, ref ActiveRunCount, 1023, '\u0380'))
                ActiveRunCount = 3000;
            // These settings overwrite the defaults of 2 set earlier for the two
            // standard-deviation fields.
            MontecarloAnalysisDays = beeSettings.Iceberg.Strategy.Montecarlo.Days;
            MontecarloStdDeviations = beeSettings.Iceberg.Strategy.Montecarlo.StdDevs;
            MontecarloEtfStdDeviations = beeSettings.Iceberg.Strategy.Montecarlo.ETFStdDevs;

            // Due time and period both use ActiveRunCount. With 3000, RunRecalcLoop first runs
            // after 3000 ms and then every 3000 ms on a thread-pool thread.
            CurrencyState.RecalcTimer = new System.Threading.Timer(
                new TimerCallback(RunRecalcLoop),
                null,
                ActiveRunCount,
                ActiveRunCount);

            // This subscription gives StrategiesManagement's event a reference to this object
            // through the OnStrategyOverwrite handler.
            StrategiesManagement.OnStrategyOverwrite +=
                new EventHandler<StrategiesManagement.EventOnStrategyOverwriteArgs>(OnStrategyOverwrite);

            // The instance is added to instances only after every field and timer is set up.
            instances.Add(this);
        }
    }
}
