/*
 * Holds one portfolio's state in two parts. The persisted part covers its names, notes, strategy
 * and hedge selections, layout, history and simulation settings. The runtime-only part holds
 * Greeks, profit and loss, margin and dividend figures, which start at their defaults after
 * deserialization. Fields added after the first stream version carry OptionalField markers, so
 * older streams still load, with those fields left null, zero or false. The public properties are
 * thin accessors: many read and write through the CurrencyState settings object and the rest
 * through private fields, so CurrencyState must be assigned before the former are touched. A few
 * properties compute on read: MaxProfit and MaxRisk fall back to Monte Carlo values,
 * MarginPortfolioAdjusted multiplies two stored numbers, and FullRedrawRequired clears its flag as
 * it is read.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;
using calneVo;
using galdaLio;
using DataFeed;
using App.Trading;
using SC = galdaLio.StrategyContext;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// A public const is copied into calling assemblies at build time, so changing it means
        /// rebuilding every assembly that reads it.
        /// </summary>
        public const int MIN_CORRELATION_BARS = 65;

        /// <summary>
        /// Static, so one value is shared by every PortfolioData in the process rather than kept
        /// per portfolio.
        /// </summary>
        private static int ActiveRunCount;
        private static int CurrentVersion;

        /// <summary>
        /// Readonly fixes only the reference; the list itself stays mutable and shared by all
        /// instances, and List&lt;T&gt; does not synchronize, so code touching it from several
        /// threads must lock itself.
        /// </summary>
        public static readonly List<PortfolioData> instances;

        /// <summary>
        /// Has no OptionalField marker, so it is expected in every stream version; the public ID
        /// setter lets callers replace it.
        /// </summary>
        private Guid id;

        /// <summary>
        /// A stream written before version 2 lacks this field, and the deserializer then leaves it
        /// null instead of failing; every OptionalField below works the same way at its own
        /// version.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string defaultStrategyName;

        /// <summary>
        /// Null when loaded from a stream older than version 6, so readers must handle a missing
        /// dictionary as well as a missing name.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        private Dictionary<string, List<byte>> blobsByName;

        [OptionalField(VersionAdded = 10)]
        private string portfolioTag;

        /// <summary>
        /// Both doubles load as 0.0 from streams older than version 12.
        /// </summary>
        [OptionalField(VersionAdded = 12)]
        private double MontecarloStdDeviations;
        [OptionalField(VersionAdded = 12)]
        private double MontecarloEtfStdDeviations;

        /// <summary>
        /// Not serialized, so after deserialization this is null until something assigns it;
        /// Strategies hands out this same dictionary, so outside code can add and remove contexts
        /// directly.
        /// </summary>
        [NonSerialized]
        private ConcurrentDictionary<string, SC> strategyContexts;
        /// <summary>
        /// Keyed by the context object itself, so lookups depend on how SC defines equality; each
        /// context maps to one integer count.
        /// </summary>
        [NonSerialized]
        private ConcurrentDictionary<SC, int> contextRefCounts;
        /// <summary>
        /// Read and cleared by FullRedrawRequired, so it signals at most one read after being set.
        /// </summary>
        [NonSerialized]
        private bool isLoaded;
        /// <summary>
        /// Null after deserialization; the Extensions getter creates an empty list on first read.
        /// </summary>
        [NonSerialized]
        private List<PortfolioExtension> extensions;
        /// <summary>
        /// When this is null, HedgeDeltaPercentResults returns null instead of throwing.
        /// </summary>
        [NonSerialized]
        private HedgeRebalancer UnderlyingWeights;
        /// <summary>
        /// These two are readonly and not serialized, so they can only be set by a constructor or
        /// by reflection; formatter deserialization runs no constructor or field initializer and
        /// leaves them null.
        /// </summary>
        [NonSerialized]
        private readonly ThreadSafeBool busyFlag;
        [NonSerialized]
        private readonly ConcurrentQueue<PortfolioData.PendingAction> pendingActions;
        /// <summary>
        /// Written here only through the Suspended setter, which also starts or stops real-time
        /// work.
        /// </summary>
        [NonSerialized]
        private bool isPaused;
        [NonSerialized]
        private ThreadSafeObject<int> downloadState;
        [NonSerialized]
        private ThreadSafeObject<double> safeThreshold;
        /// <summary>
        /// Exposed by Expiries as a mutable IList, and null until assigned.
        /// </summary>
        [NonSerialized]
        private List<DateTime> ExpiryDates;
        [NonSerialized]
        private double NegativeTotalAmount;
        [NonSerialized]
        private double cachedDelta;

        /// <summary>
        /// Both have no version marker, so they belong to every stream version; StrategyNames
        /// returns selectedStrategies itself rather than a copy.
        /// </summary>
        private string notes;
        private List<string> selectedStrategies;

        /// <summary>
        /// From streams older than version 7 the name list is null, the threshold 0 and hedging
        /// disabled.
        /// </summary>
        [OptionalField(VersionAdded = 7)]
        private List<string> hedgeNameList;
        [OptionalField(VersionAdded = 7)]
        private double hedgeDeltaThresholdValue;
        [OptionalField(VersionAdded = 7)]
        private bool hedgeEnabledFlag;

        [NonSerialized]
        private double cachedGamma;
        [NonSerialized]
        private double hedgeAtNow;
        [NonSerialized]
        private double cachedVega2;
        [NonSerialized]
        private double hedgeTotalDeltaPercent;
        [NonSerialized]
        private double cachedTheta;
        [NonSerialized]
        private double nonHedgeDeltaPercent;
        [NonSerialized]
        private double MinimumValue;

        /// <summary>
        /// Layout and grouping period have no version marker, so they are read from every stream.
        /// </summary>
        private PortfolioLayout portfolioLayout;
        private PortfolioGroupByPeriod groupByPeriod;

        /// <summary>
        /// Null for streams older than version 3.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private galdaLio.Portfolio.PortfolioViewSettings chartsViewSettings;

        [NonSerialized]
        private double vega;
        [NonSerialized]
        private double rho;
        [NonSerialized]
        private double vomma;
        [NonSerialized]
        private double veta;
        [NonSerialized]
        private double colorGreek;
        [NonSerialized]
        private double cachedMaxProfit;
        [NonSerialized]
        private double deltaPercent;
        [NonSerialized]
        private double gammaPercent;
        [NonSerialized]
        private double PendingVegaPercent;
        [NonSerialized]
        private double Analytics;
        [NonSerialized]
        private double PendingDeltaPercent;
        [NonSerialized]
        private double portfolioValue;
        [NonSerialized]
        private double cachedVolga;
        [NonSerialized]
        private double realized;
        [OptionalField(VersionAdded = 14)]
        private double userDefinedRealized;
        [NonSerialized]
        private double underlyingsRealized;
        [NonSerialized]
        private double underlyingsBrokerCosts;
        [NonSerialized]
        private double underlyingsDelta;
        [NonSerialized]
        private double underlyingsMarkToMarket;
        [NonSerialized]
        private double optionsRealized;
        [NonSerialized]
        private double optionsBrokerCosts;
        [NonSerialized]
        private double optionsMarkToMarket;
        [NonSerialized]
        private double deltaThreshold;
        [NonSerialized]
        private double realizedVega;
        [NonSerialized]
        private double unRealizedTheta;
        [NonSerialized]
        private double unRealizedRho;
        [NonSerialized]
        private double cachedScale;
        [NonSerialized]
        private double cachedVega;
        [NonSerialized]
        private double PendingWeightedDelta;
        [NonSerialized]
        private DateTime lastSaveTime;
        [NonSerialized]
        private double cachedRho;

        /// <summary>
        /// Null for streams older than version 4.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private MultiTimeframeHistory<PortfolioHistoryData> history;

        [NonSerialized]
        private double AverageVolatility;

        [OptionalField(VersionAdded = 9)]
        private PortfolioSimulationParameters simulationParameters;

        [NonSerialized]
        private double scenarioLoss;
        [NonSerialized]
        private double scenarioGain;
        [NonSerialized]
        private double bufferedDelta;
        [NonSerialized]
        private double rawVolatility;
        [NonSerialized]
        private double adjustedVolatility;
        [NonSerialized]
        private double riskFreeRate;
        [NonSerialized]
        private double marginRatio;

        [OptionalField(VersionAdded = 11)]
        private bool hedgeLimitReached;

        [OptionalField(VersionAdded = 15)]
        private string label;

        /// <summary>
        /// A HashSet, so each PeriodicityPair is kept at most once under its own equality; null for
        /// streams older than version 17.
        /// </summary>
        [OptionalField(VersionAdded = 17)]
        private HashSet<PeriodicityPair> historicalDataProfitLossAlerts;

        [NonSerialized]
        private double unusedAmount;

        #region Queries Definitions

        /// <summary>
        /// Category, tooltip, header and currency tables are static and shared by all portfolios,
        /// while the two accessor maps are per instance: one maps each Properties value to a
        /// delegate returning an object, the other to a delegate returning a string.
        /// </summary>
        [NonSerialized]
        static readonly PropertyCategory<Properties> propertyCategories;

        [NonSerialized]
        Dictionary<Properties, Func<object>> objectAccessors;
        [NonSerialized]
        Dictionary<Properties, Func<string>> stringAccessors;

        /// <summary>
        /// Public and mutable despite readonly, and shared by every instance; Dictionary does not
        /// synchronize concurrent writes.
        /// </summary>
        [NonSerialized]
        public static readonly Dictionary<Properties, string> PropertiesTooltips;
        [NonSerialized]
        static readonly Dictionary<Properties, string> propertyHeaders;
        [NonSerialized]
        static readonly List<Properties> currencyProperties;
        #endregion

        /// <summary>
        /// Event delegates are not serialized, so subscribers are dropped on save and must
        /// subscribe again after loading.
        /// </summary>
        [NonSerialized]
        private EventHandler afterCalculateHandler;
        [NonSerialized]
        private EventHandler<string> StrategyRemoved;
        [NonSerialized]
        private EventHandler<string> StrategyRemoving;
        [NonSerialized]
        private OnDividendPaymentDelegate dividendPaymentHandler;
        /// <summary>
        /// Static, so one subscriber list serves all portfolios, and a subscriber stays referenced
        /// from it, and so alive, until removed.
        /// </summary>
        private static EventHandler changedHandler;
        private static EventHandler closedHandler;

        /// <summary>
        /// Serialized with the portfolio and used as backing store by many properties below; it
        /// must be non-null before any of them is read or written.
        /// </summary>
        private PortfolioRiskSettings CurrencyState;

        public int RecalcInterval { get { return CurrencyState.RecalcInterval; } set { this.CurrencyState.RecalcInterval = value; } }

        /// <summary>
        /// Setting true stops all real-time work and setting false starts it, with no check against
        /// the current value, so repeating the same value repeats the call.
        /// </summary>
        public bool Suspended
        {
            get => isPaused;
            set
            {
                // Assigned before the stop or start call, so those methods already see the new
                // paused state.
                isPaused = value;
                if (value)
                    StopAllRealTime();
                else
                    StartAllRealTime();
            }
        }
        public Guid ID { get => id; set => id = value; }
        public string Name { get => CurrencyState.Name; set => CurrencyState.Name = value; }
        public string Notes { get => notes; set => notes = value; }

        public ConcurrentDictionary<string, SC> Strategies => strategyContexts;
        public ConcurrentDictionary<string, SuspendedStrategyData> SuspendedStrategies => CurrencyState.SuspendedStrategies;
        public List<string> StrategyNames { get => selectedStrategies; private set => selectedStrategies = value; }
        public List<string> HedgeStrategyNames { get => hedgeNameList; private set => hedgeNameList = value; }
        /// <summary>
        /// The setter is private, so the weights object is replaced only from inside this class;
        /// outside code still receives the live dictionary from the getter.
        /// </summary>
        public Dictionary<string, double> HedgeWeights { get => CurrencyState.HedgeWeights; private set => CurrencyState.HedgeWeights = value as Dictionary<string, double>; }
        public double HedgeTargetDelta { get => CurrencyState.HedgeTargetDelta; set => CurrencyState.HedgeTargetDelta = value; }
        public double HedgeDeltaThreshold { get => hedgeDeltaThresholdValue; set => hedgeDeltaThresholdValue = value; }

        public bool HedgeEnabled { get => hedgeEnabledFlag;
            set => hedgeEnabledFlag = value; }

        /// <summary>
        /// Kept in a non-serialized private field rather than in CurrencyState, so it reads 0 after
        /// deserialization until set again; the same holds for every property below that uses a
        /// private field.
        /// </summary>
        public double NonHedgeUnRealized { get => cachedGamma; private set => cachedGamma = value; }
        public double NonHedgeAtNow { get => CurrencyState.NonHedgeAtNow; private set => CurrencyState.NonHedgeAtNow = value; }
        public double NonHedgeMarkToMarket { get => CurrencyState.NonHedgeMarkToMarket; private set => CurrencyState.NonHedgeMarkToMarket = value; }
        public double HedgeUnRealized { get => CurrencyState.HedgeUnRealized; private set => CurrencyState.HedgeUnRealized = value; }
        public double HedgeAtNow { get => hedgeAtNow; private set => hedgeAtNow = value; }
        public double HedgeMarkToMarket { get => cachedVega2; private set => cachedVega2 = value; }

        /// <summary>
        /// The null-conditional call yields null when no rebalancer is assigned, so callers must
        /// check before enumerating.
        /// </summary>
        public IReadOnlyDictionary<string, double> HedgeDeltaPercentResults => UnderlyingWeights?.GetHedges();

        public double NonHedgeTotalWeightedDeltaPercent { get => CurrencyState.NonHedgeTotalWeightedDeltaPercent; private set => CurrencyState.NonHedgeTotalWeightedDeltaPercent = value; }
        public double HedgeTotalDeltaPercent { get => hedgeTotalDeltaPercent; private set => hedgeTotalDeltaPercent = value; }
        public double HedgeDeltaCorrection { get => cachedTheta; private set => cachedTheta = value; }
        public double NonHedgeDeltaPercent { get => nonHedgeDeltaPercent; private set => nonHedgeDeltaPercent = value; }
        public double HedgeDeltaPercentRatio { get => MinimumValue; private set => MinimumValue = value; }
        /// <summary>
        /// One of the few figures with a public setter, writing straight into CurrencyState.
        /// </summary>
        public double CashAmount { get => CurrencyState.CashAmount; set => CurrencyState.CashAmount = value; }

        public PortfolioLayout PortfolioLayout { get => portfolioLayout;
            private set => portfolioLayout = value; }

        /// <summary>
        /// Reading this has a side effect: the first read after isLoaded is set returns true and
        /// later reads return false, so only one consumer ever sees the signal.
        /// </summary>
        public bool FullRedrawRequired
        {
            get
            {
                // Only for first time
                var res = isLoaded;
                isLoaded = false;
                return res;
            }
        }

        public PortfolioGroupByPeriod GroupingPeriod { get => groupByPeriod;
            set => groupByPeriod = value; }

        public double MarginAdjustment { get => CurrencyState.MarginAdjustment; set => CurrencyState.MarginAdjustment = value; }

        public galdaLio.Portfolio.PortfolioViewSettings ChartsViewSettings { get => chartsViewSettings;
            set => chartsViewSettings = value; }

        /// <summary>
        /// Creates the backing list on first read when it is null, then returns a read-only wrapper
        /// over the live list, so callers see later changes but cannot add through it.
        /// </summary>
        public IList<PortfolioExtension> Extensions => extensions == null ? (extensions = new List<PortfolioExtension>()).AsReadOnly() : extensions.AsReadOnly();
        /// <summary>
        /// The Greeks have private setters, so only this class writes them; some are stored in
        /// CurrencyState and others in non-serialized fields, which decides whether a value
        /// survives a save.
        /// </summary>
        public double Delta { get => CurrencyState.Delta; private set => CurrencyState.Delta = value; }
        public double Gamma { get => CurrencyState.Gamma; private set => CurrencyState.Gamma = value; }
        public double Theta { get => CurrencyState.Theta; private set { CurrencyState.Theta = value; } }
        public double Vega { get => vega; private set => vega = value; }
        public double Rho { get => rho; private set => rho = value; }
        public double Vanna { get => CurrencyState.Vanna; private set => CurrencyState.Vanna = value; }
        public double Vomma { get => vomma; private set => vomma = value; }
        public double Charm { get => CurrencyState.Charm; private set { CurrencyState.Charm = value; } }
        public double Veta { get => veta; private set => veta = value; }
        public double ColorGreek { get => colorGreek; private set => colorGreek = value; }
        public double Speed { get => cachedMaxProfit; private set => cachedMaxProfit = value; }
        public double Ultima { get => CurrencyState.Ultima; private set => CurrencyState.Ultima = value; }
        public double Zomma { get => CurrencyState.Zomma; private set => CurrencyState.Zomma = value; }

        public double TimeValue { get => CurrencyState.TimeValue; private set => CurrencyState.TimeValue = value; }
        public double DeltaPercent { get => deltaPercent; private set => deltaPercent = value; }
        public double GammaPercent { get => gammaPercent; private set => gammaPercent = value; }
        public double ThetaPercent { get => CurrencyState.ThetaPercent; private set => CurrencyState.ThetaPercent = value; }
        public double VegaPercent { get => PendingVegaPercent; private set => PendingVegaPercent = value; }
        public double RhoPercent { get => CurrencyState.RhoPercent; private set => CurrencyState.RhoPercent = value; }

        /// <summary>
        /// Returns the list itself, or null if none has been assigned.
        /// </summary>
        public IList<DateTime> Expiries => ExpiryDates;
        public double ProfitProbability { get => CurrencyState.ProfitProbability; private set => CurrencyState.ProfitProbability = value; }
        public double Commitment { get => Analytics; private set => Analytics = value; }
        public double ValueAtRisk { get => CurrencyState.ValueAtRisk; private set => CurrencyState.ValueAtRisk = value; }
        public double UnRealized { get => PendingDeltaPercent; private set => PendingDeltaPercent = value; }
        public double MarkToMarket { get => CurrencyState.MarkToMarket; private set => CurrencyState.MarkToMarket = value; }
        public double ToCorrect { get => CurrencyState.ToCorrect; private set => CurrencyState.ToCorrect = value; }
        public double PortfolioValue { get => portfolioValue; private set => portfolioValue = value; }
        public double AtNow { get => cachedVolga; private set => cachedVolga = value; }
        public double Realized { get => realized; private set => realized = value; }
        public double UserDefinedRealizedStrategies { get => CurrencyState.UserDefinedRealizedStrategies; private set => CurrencyState.UserDefinedRealizedStrategies = value; }
        public double UserDefinedRealized { get => userDefinedRealized; set => userDefinedRealized = value; }
        public double BrokerCosts { get => CurrencyState.BrokerCosts; private set => CurrencyState.BrokerCosts = value; }
        public double UnderlyingsUnRealized { get => CurrencyState.UnderlyingsUnRealized; private set => CurrencyState.UnderlyingsUnRealized = value; }
        public double UnderlyingsRealized { get => underlyingsRealized; private set => underlyingsRealized = value; }
        public double UnderlyingsBrokerCosts { get => underlyingsBrokerCosts; private set => underlyingsBrokerCosts = value; }
        public double UnderlyingsDelta { get => underlyingsDelta; private set => underlyingsDelta = value; }
        public double UnderlyingsMarkToMarket { get => underlyingsMarkToMarket; private set => underlyingsMarkToMarket = value; }
        public double OptionsUnRealized { get => CurrencyState.OptionsUnRealized; private set => CurrencyState.OptionsUnRealized = value; }
        public double OptionsRealized { get => optionsRealized; private set => optionsRealized = value; }
        public double OptionsBrokerCosts { get => optionsBrokerCosts; private set => optionsBrokerCosts = value; }

        public double OptionsDelta { get => CurrencyState.OptionsDelta; private set => CurrencyState.OptionsDelta = value; }
        public double OptionsMarkToMarket { get => optionsMarkToMarket; private set => optionsMarkToMarket = value; }
        public double RealizedDelta { get => CurrencyState.RealizedDelta; private set => CurrencyState.RealizedDelta = value; }
        public double RealizedTheta { get => deltaThreshold; private set => deltaThreshold = value; }
        public double RealizedVega { get => realizedVega; private set => realizedVega = value; }
        public double RealizedRho { get => CurrencyState.RealizedRho; private set => CurrencyState.RealizedRho = value; }
        public double UnRealizedDelta { get => CurrencyState.UnRealizedDelta; private set => CurrencyState.UnRealizedDelta = value; }
        public double UnRealizedTheta { get => unRealizedTheta; private set => unRealizedTheta = value; }
        public double UnRealizedVega { get => CurrencyState.UnRealizedVega; private set => CurrencyState.UnRealizedVega = value; }
        public double UnRealizedRho { get => unRealizedRho; private set => unRealizedRho = value; }
        public double MarginBaseline { get => CurrencyState.MarginBaseline; private set => CurrencyState.MarginBaseline = value; }
        public double MarginAdjusted { get => CurrencyState.MarginAdjusted; private set => CurrencyState.MarginAdjusted = value; }
        /// <summary>
        /// Recomputed on every read and never stored: with MarginBaseline 10000 and
        /// MarginAdjustment 1.2 it returns 12000, and an adjustment of 0 gives 0.
        /// </summary>
        public double MarginPortfolioAdjusted
        {
            get
            {
                return MarginBaseline * MarginAdjustment;
            }
        }

        public double MontecarloMaxProfit { get => CurrencyState.MontecarloMaxProfit; private set => CurrencyState.MontecarloMaxProfit = value; }

        public double MontecarloMaxRisk { get => cachedScale; private set => cachedScale = value; }

        public double MaxProfit
        {
            // Uses the stored MaxProfit unless Underlying.IsInvalidNumber rejects it with the
            // given bounds arguments, in which case the Monte Carlo estimate is returned instead.
            get => Underlying.IsInvalidNumber(CurrencyState.MaxProfit, 616, 637) ? MontecarloMaxProfit : CurrencyState.MaxProfit;
        }

        public double MaxRisk
        {
            // Same fallback as MaxProfit, but with a different pair of arguments to
            // IsInvalidNumber, and with MontecarloMaxRisk held in a non-serialized field.
            get => Underlying.IsInvalidNumber(CurrencyState.MaxRisk, 612, 625) ? MontecarloMaxRisk : CurrencyState.MaxRisk;
        }

        public double ExpectedDividends { get => cachedVega; private set => cachedVega = value; }
        public double RealizedDividends { get => PendingWeightedDelta; private set => PendingWeightedDelta = value; }
        /// <summary>
        /// Backed by a non-serialized DateTime field, so after loading it reads DateTime.MinValue
        /// until set again.
        /// </summary>
        public DateTime NextDividendsDate { get => lastSaveTime; private set => lastSaveTime = value; }
        public DateTime LastRealizedDividendsDate { get => CurrencyState.LastRealizedDividendsDate; private set => CurrencyState.LastRealizedDividendsDate = value; }
    }
}
