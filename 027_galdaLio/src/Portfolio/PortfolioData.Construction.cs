/*
 * Sets up a portfolio's in-memory state and its thread-safe event subscriptions. The constructor
 * first builds the shared runtime state object, then fills collections and defaults, then reads
 * recalc and Monte Carlo settings. Only after that does it start the recalculation timer and
 * register the instance in the static instance list and with strategy-overwrite notifications.
 * InitializeState goes over the same members and replaces any that are still null, keeping values
 * that are already set. The three event accessors use a lock-free compare-and-swap loop, so
 * threads can subscribe and unsubscribe at the same time without losing handlers.
 */
using calneVo;
using galdaLio.Misc;
using galdaLio.Strategies;
using DataFeed;
using Loader;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace galdaLio.Portfolio
{ 
    public partial class PortfolioData : IDisposable
    {
        public event OnDividendPaymentDelegate OnDividendPayment
        {
            add
            {
                // The handler field is read once, then the combined list is swapped in only if the
                // field still holds that value. Otherwise the loop retries with the newer value,
                // so two concurrent adds both survive.
                OnDividendPaymentDelegate original;
                OnDividendPaymentDelegate current = this.dividendPaymentHandler;
                do
                {
                    original = current;
                    OnDividendPaymentDelegate combined = (OnDividendPaymentDelegate)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange<OnDividendPaymentDelegate>(ref this.dividendPaymentHandler, combined, original);
                }
                while (current != original);
            }

            remove
            {
                OnDividendPaymentDelegate original;
                OnDividendPaymentDelegate current = this.dividendPaymentHandler;
                do
                {
                    original = current;
                    // Delegate.Remove returns the list unchanged when the value is not subscribed,
                    // so removing an unknown handler still ends the loop after one exchange.
                    OnDividendPaymentDelegate combined = (OnDividendPaymentDelegate)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange<OnDividendPaymentDelegate>(ref this.dividendPaymentHandler, combined, original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// This event is backed by a static field, so a handler added here is shared by every
        /// PortfolioData instance and stays referenced until it is removed.
        /// </summary>
        public static event EventHandler OnBeforePortfolioSave
        {
            add
            {
                EventHandler original;
                EventHandler current = PortfolioData.BeforePortfolioSaveHandler;
                do
                {
                    original = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref PortfolioData.BeforePortfolioSaveHandler, combined, original);
                }
                while (current != original);
            }
            remove
            {
                EventHandler original;
                EventHandler current = PortfolioData.BeforePortfolioSaveHandler;
                do
                {
                    original = current;
                    EventHandler combined = (EventHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref PortfolioData.BeforePortfolioSaveHandler, combined, original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// This uses the same compare-and-swap pattern as the save-start event, against its own
        /// static handler field.
        /// </summary>
        public static event EventHandler OnAfterPortfolioSave
        {
            add
            {
                EventHandler original;
                EventHandler current = PortfolioData.AfterPortfolioSaveHandler;
                do
                {
                    original = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref PortfolioData.AfterPortfolioSaveHandler, combined, original);
                }
                while (current != original);
            }
            remove
            {
                EventHandler original;
                EventHandler current = PortfolioData.AfterPortfolioSaveHandler;
                do
                {
                    original = current;
                    EventHandler combined = (EventHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref PortfolioData.AfterPortfolioSaveHandler, combined, original);
                }
                while (current != original);
            }
        }

        private void InitializeState()
        {
            // Each block replaces a member only when it is null, so values that are already set
            // survive and calling this again does not reset them.
            if (this.StrategyNames == null)
            {
                this.StrategyNames = new System.Collections.Generic.List<string>();
            }
            if (this.PortfolioLayout == null)
            {
                this.PortfolioLayout = PortfolioLayout.GetDefault();
            }
            if (this.HistoryData == null)
            {
                this.HistoryData = new MultiTimeframeHistory<PortfolioHistoryData>();
            }
            if (state.Payloads == null)
            {
                state.Payloads = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<byte>>();
            }
            if (this.HedgeStrategyNames == null)
            {
                this.HedgeStrategyNames = new System.Collections.Generic.List<string>();
            }
            if (this.HedgeWeights == null)
            {
                this.HedgeWeights = new System.Collections.Generic.Dictionary<string, double>();
            }
            if (this.Scheduler == null)
            {
                this.Scheduler = new CorrelationTracker(this);
            }
            if (this.HistoryData != null)
            {
                // The callback starts with IsFound false and is run against every timeframe; a
                // timeframe handled by ProcessPeriodicity can set the flag.
                PortfolioFrameCallback callback =
                new PortfolioFrameCallback()
                {
                    IsFound = false
                };
                this.HistoryData.ExecMethodForEachTimeFrame(callback.ProcessPeriodicity);
                // The strategy-history handler runs over every timeframe only when no timeframe
                // set the flag.
                if (!callback.IsFound)
                {
                    this.HistoryData.ExecMethodForEachTimeFrame(OnStrategyHistoryChanged);
                }
            }
            if (this.refreshTimer == null)
            {
                // An existing timer is kept with its current schedule, but RecalcInterval below is
                // reset to DefaultRecalcInterval on every call.
                this.refreshTimer = new Timer(OnRecalcTimer, null, DefaultRecalcInterval, DefaultRecalcInterval);
            }
            this.RecalcInterval = DefaultRecalcInterval;
            if (state.Portfolios == null)
            {
                state.Portfolios = new List<PortfolioExtension>();
            }
            if (state.Payloads != null)
            {
                PortfolioSimulationParameters.RunDelayed(1000, new Action(this.ExtensionsInitialize), 151, 'á');
            }
            if (this.SimulationParameters != null)
            {
                // A portfolio that carries simulation parameters starts out suspended.
                this.Suspended = true;
            }
        }

        public PortfolioData()
        {
            // The runtime state must exist first, because most of the assignments below write into
            // it.
            this.state = new PayoffState.RuntimeState();
            this.portfolioId = Guid.NewGuid();
            this.Title = PortfolioViewHistoryDataSettings.GetResourceString('ƹ', 388);
            state.Payloads = new Dictionary<string, List<byte>>();
            state.LastError = string.Empty;
            // These Monte Carlo values are overwritten later in this constructor by the configured
            // settings, so they only hold until then.
            this.MontecarloMean = 2.0d;
            this.MontecarloEtfStdDevs = 2.0d;
            this.confidenceLevel = VARConfidenceLevel.CONFIDENCE_99;
            this.Revision = 7;
            this.MaxHistoryDepth = 20;
            state.FileWatchers = new ConcurrentDictionary<string, FileSystemWatcher>();
            state.ContextRefCounts = new ConcurrentDictionary<StrategyContext, int>();
            this.Initialized = true;
            state.LastSaved = DateTime.MinValue;
            state.IsRunning = new ThreadSafeBool(true);
            this.PendingUpdates = new ConcurrentQueue<EventRelay>();
            state.SyncState = new ThreadSafeObject<PricingCache>(null);
            this.ActiveCount = new ThreadSafeObject<int>(0);
            this.ThresholdValue = new ThreadSafeObject<double>(0d);
            this.expiryDates = new List<DateTime>();
            state.ActiveKeys = new HashSet<string>();
            this.IsSaving = new ThreadSafeBool(false);
            state.SelectedStrategyName = string.Empty;
            state.LastMessage = string.Empty;
            state.Contexts = new ConcurrentDictionary<string, StrategyContext>();
            state.SuspendedStrategies = new ConcurrentDictionary<string, SuspendedStrategyData>();
            state.Names = new List<string>();
            this.StrategyNames2 = new List<string>();
            this.HedgeWeights2 = new Dictionary<string, double>();
            // NaN rather than zero keeps an uncomputed total apart from a real total of zero.
            state.LastTotal = double.NaN;
            this.Balance = double.NaN;
            this.GroupingPeriod2 = PortfolioGroupByPeriod.Month;
            state.ScaleFactor = 1.0d;
            state.ViewSettings = new PortfolioViewSettings();
            state.LastLoadTime = DateTime.MinValue;
            this.LastSaveTime = DateTime.MinValue;
            this.HistoryData = new MultiTimeframeHistory<PortfolioHistoryData>();
            this.HedgeHistoryData = new MultiTimeframeHistory<PortfolioHedgeHistoryData>();
            // An index of -1 lies outside any valid list position.
            this.SelectedIndex = -1;
            this.StatusText = String.Empty;
            state.FilePath = string.Empty;
            this.Periodicities = new HashSet<PeriodicityPair>();
            // Both getter dictionaries are created here so they already exist when
            // InitializeGetters runs below.
            this.ObjectGetters = new Dictionary<Properties, Func<object>>();
            this.StringGetters = new Dictionary<Properties, Func<string>>();
            this.InitializeExtensions();
            this.InitializeGetters();
            FileSystemWatchersInterval = GetFileSystemWatchersActionInterval();
            this.Scheduler = new CorrelationTracker(this);
            // Passing -1 for both the due time and the period (Timeout.Infinite) creates the
            // heartbeat timer stopped. It does not fire until its schedule is changed.
            state.Heartbeat = new Timer(ProcessEventQueue, null, -1, -1);
            this.PortfolioLayout = PortfolioLayout.GetDefault();
            DefaultRecalcInterval = 3000;
            string recalcTime = beeSettings.Iceberg.Portfolio.RecalcTime;
            // If the parse fails, int.TryParse writes 0 to the out field, so the fallback must
            // restore 3000. For example, "abc" gives 0 and then 3000, "5000" gives 5000, and an
            // empty setting skips the parse and keeps 3000.
            if (!string.IsNullOrEmpty(recalcTime) && !int.TryParse(recalcTime, out DefaultRecalcInterval))
            {
                DefaultRecalcInterval = 3000;
            }
            this.MontecarloAnalysisDays = beeSettings.Iceberg.Strategy.Montecarlo.Days;
            this.MontecarloMean = beeSettings.Iceberg.Strategy.Montecarlo.StdDevs;
            this.MontecarloEtfStdDevs = beeSettings.Iceberg.Strategy.Montecarlo.ETFStdDevs;
            // The timer is started only after the interval has been parsed, so its first tick and
            // its period both use the configured value, for example 3000 ms.
            this.refreshTimer = new Timer(OnRecalcTimer, null, DefaultRecalcInterval, DefaultRecalcInterval);
            // Subscribing to the static event and adding to the static instances collection both
            // keep a reference to this object beyond the caller's own.
            StrategiesManagement.OnStrategyOverwrite += OnStrategyOverwrite;
            instances.Add(this);
        }
    }
}
