/*
 * Holds one portfolio's settings, hedge configuration and a large set of cached risk and P&L
 * figures, exposed mostly as properties with private setters, so only PortfolioData itself assigns
 * them. Many properties forward to the PayoffState.RuntimeState in state; the rest read private
 * fields directly. Because the class is [Serializable], persistence depends on field attributes:
 * OptionalField fields may be absent from older streams and then keep their default, NonSerialized
 * fields are skipped, and the unattributed instance fields portfolioId, GroupingPeriod2 and state
 * are written on every save. Two members have side effects: Suspended stops or resumes strategies,
 * and FullRedrawRequired clears its flag when read.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using calneVo;
using galdaLio.Misc;
using galdaLio.Strategies;
using DataFeed;
using Loader;

namespace galdaLio.Portfolio
{
    [Serializable]
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// As a const, the value is copied into each referencing assembly at compile time, so
        /// changing it requires rebuilding those assemblies too.
        /// </summary>
        public const int MIN_CORRELATION_BARS = 65;

        #region Properties

        private static int DefaultRecalcInterval;

        private static int FileSystemWatchersInterval;

        /// <summary>
        /// Static, so one list is shared by every PortfolioData. readonly only prevents replacing
        /// the reference; the list's contents can still change.
        /// </summary>
        public static readonly List<PortfolioData> instances;

        /// <summary>
        /// Has neither OptionalField nor NonSerialized, so it is written on every save and must be
        /// present in any stream being read back.
        /// </summary>
        private Guid portfolioId;

        /// <summary>
        /// OptionalField lets a stream written before this field existed still deserialize, leaving
        /// the field at its default (null here). VersionAdded records the format version in which
        /// the field joined; the same scheme applies to the fields below.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public string Title;

        [OptionalField(VersionAdded = 12)]
        private double MontecarloMean;

        [OptionalField(VersionAdded = 12)]
        private double MontecarloEtfStdDevs;

        [OptionalField(VersionAdded = 13)]
        private VARConfidenceLevel confidenceLevel;

        [OptionalField(VersionAdded = 13)]
        private int Revision;

        /// <summary>
        /// Streams older than version 16 leave this at 0.
        /// </summary>
        [OptionalField(VersionAdded = 16)]
        private int MaxHistoryDepth;

        /// <summary>
        /// NonSerialized fields are not written. The formatter leaves them at their default (false,
        /// null or 0) on load, because it does not run constructors or field initializers.
        /// FullRedrawRequired reads and clears this flag.
        /// </summary>
        [NonSerialized]
        private bool Initialized;

        [NonSerialized]
        private CorrelationTracker Scheduler;

        /// <summary>
        /// System.Threading.Timer is not a serializable type, so without NonSerialized, saving the
        /// object would fail.
        /// </summary>
        [NonSerialized]
        private Timer refreshTimer;

        /// <summary>
        /// ConcurrentQueue allows enqueue and dequeue from different threads without extra locking.
        /// </summary>
        [NonSerialized]
        private readonly ConcurrentQueue<EventRelay> PendingUpdates;

        [NonSerialized]
        private readonly ThreadSafeObject<int> ActiveCount;

        [NonSerialized]
        private readonly ThreadSafeObject<double> ThresholdValue;

        [NonSerialized]
        private long LastRunTicks;

        [NonSerialized]
        private List<DateTime> expiryDates;

        [NonSerialized]
        private double dailyPnlLow;

        [NonSerialized]
        private double dailyPnlHigh;

        [NonSerialized]
        private double correlationResult;

        [NonSerialized]
        private readonly ThreadSafeBool IsSaving;

        /// <summary>
        /// Backs HedgeStrategyNames. It is persisted from version 7, so loading an older stream
        /// leaves it null.
        /// </summary>
        [OptionalField(VersionAdded = 7)]
        private List<string> StrategyNames2;

        /// <summary>
        /// Backs HedgeWeights, keyed by string. Like the names list, it is null after loading a
        /// stream older than version 7.
        /// </summary>
        [OptionalField(VersionAdded = 7)]
        private Dictionary<string, double> HedgeWeights2;

        /// <summary>
        /// Despite its name, the shown code uses it only as the storage behind HedgeDeltaThreshold.
        /// Because it is persisted, the threshold survives a save and load.
        /// </summary>
        [OptionalField(VersionAdded = 7)]
        private double Balance;

        [NonSerialized]
        private double nonHedgeUnRealizedValue;

        [NonSerialized]
        private double nonHedgeAtNowValue;

        [NonSerialized]
        private double hedgeUnRealizedValue;

        [NonSerialized]
        private double hedgeAtNowValue;

        [NonSerialized]
        private double hedgeMarkToMarketValue;

        [NonSerialized]
        private double nonHedgeWeightedDeltaPercentValue;

        [NonSerialized]
        private double hedgeTotalDeltaPercentValue;

        [NonSerialized]
        private double hedgeDeltaCorrectionValue;

        [NonSerialized]
        private double nonHedgeDeltaPercentValue;

        /// <summary>
        /// Backs CashAmount and is persisted since version 8.
        /// </summary>
        [OptionalField(VersionAdded = 8)]
        private double cashAmountValue;

        /// <summary>
        /// Unlike its neighbours, it has no attribute, so it is written on every save and required
        /// when reading. It backs GroupingPeriod.
        /// </summary>
        private PortfolioGroupByPeriod GroupingPeriod2;

        [NonSerialized]
        private double thetaValue;

        [NonSerialized]
        private double rhoValue;

        [NonSerialized]
        private double vannaValue;

        [NonSerialized]
        private double cachedDelta;

        [NonSerialized]
        private double cachedGamma3;

        [NonSerialized]
        private double pricedGammaTotal;

        [NonSerialized]
        private double cachedGamma2;

        [NonSerialized]
        private double scratchValueThree;

        [NonSerialized]
        private double cachedGamma;

        [NonSerialized]
        private double cachedMetricThree;

        [NonSerialized]
        private double cachedVega2;

        [NonSerialized]
        private double profitProbabilityValue;

        [NonSerialized]
        private double unRealizedValue;

        [NonSerialized]
        private double markToMarketValue;

        [NonSerialized]
        private double pnlTotal;

        [NonSerialized]
        private double atNowValue;

        /// <summary>
        /// Backs UserDefinedRealized. It is the only realized figure with a public setter, and it
        /// is persisted (version 14), unlike the NonSerialized realized caches around it.
        /// </summary>
        [OptionalField(VersionAdded = 14)]
        private double userDefinedRealizedValue;

        [NonSerialized]
        private double brokerCostsValue;

        [NonSerialized]
        private double underlyingsRealizedValue;

        [NonSerialized]
        private double optionsUnRealizedValue;

        [NonSerialized]
        private double optionsBrokerCostsValue;

        [NonSerialized]
        private double cachedRho;

        [NonSerialized]
        private double optionsMarkToMarketValue;

        [NonSerialized]
        private double realizedDeltaValue;

        [NonSerialized]
        private double realizedThetaValue;

        [NonSerialized]
        private double realizedVegaValue;

        [NonSerialized]
        private double cachedTheta2;

        [NonSerialized]
        private double unRealizedThetaValue;

        [NonSerialized]
        private double unRealizedVegaValue;

        [NonSerialized]
        private double cachedTheta;

        [NonSerialized]
        private double marginAdjustedValue;

        [NonSerialized]
        private double cachedMetricFive;

        [NonSerialized]
        private double cachedMetricSix;

        [NonSerialized]
        private double CachedMargin;

        [NonSerialized]
        private DateTime LastSaveTime;

        /// <summary>
        /// A public field rather than a property, so callers can replace it outright. Streams older
        /// than version 4 leave it null.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public MultiTimeframeHistory<PortfolioHistoryData> HistoryData;

        [OptionalField(VersionAdded = 7)]
        public MultiTimeframeHistory<PortfolioHedgeHistoryData> HedgeHistoryData;

        [NonSerialized]
        private double PeakValue;

        /// <summary>
        /// Persisted from version 9; older streams leave it null.
        /// </summary>
        [OptionalField(VersionAdded = 9)]
        private PortfolioSimulationParameters simulationParameters;

        [NonSerialized]
        private double cachedRatio2;

        [NonSerialized]
        private double hedgeDeltaRatioValue;

        [NonSerialized]
        private double SmoothingFactor;

        [NonSerialized]
        private double gammaCache;

        [NonSerialized]
        private double cachedVega;

        [OptionalField(VersionAdded = 12)]
        private int SelectedIndex;

        [NonSerialized]
        private double markToMarketCache;

        [NonSerialized]
        private double strategyCountCache;

        [OptionalField(VersionAdded = 11)]
        private bool hedgeEnabledCache;

        [NonSerialized]
        private string StatusText;

        /// <summary>
        /// The HashSet drops duplicate entries, using whatever equality PeriodicityPair defines.
        /// </summary>
        [OptionalField(VersionAdded = 17)]
        private HashSet<PeriodicityPair> Periodicities;

        [NonSerialized]
        private double ReturnScale;

        [NonSerialized]
        private double cachedRatio;

        /// <summary>
        /// As a static field it belongs to the type and is not part of any instance's serialized
        /// data. The same holds for the other static fields here.
        /// </summary>
        [NonSerialized]
        private static readonly PropertyCategory<Properties> propertyCategory;

        /// <summary>
        /// Per-instance maps from a Properties key to a delegate that yields the value as an object
        /// or a string. They are not written, so a freshly deserialized object has them as null.
        /// </summary>
        [NonSerialized]
        private Dictionary<Properties, Func<object>> ObjectGetters;

        [NonSerialized]
        private Dictionary<Properties, Func<string>> StringGetters;

        [NonSerialized]
        public static readonly Dictionary<Properties, string> PropertiesTooltips;

        [NonSerialized]
        private static readonly Dictionary<Properties, string> propertyHeaderTexts;

        [NonSerialized]
        private static readonly List<Properties> currencyPropertyItems;

        /// <summary>
        /// Keeping handlers out of the serialized graph matters because serializing a delegate
        /// would also serialize its target subscriber objects.
        /// </summary>
        [NonSerialized]
        private EventHandler afterCalculateHandlers;

        [NonSerialized]
        private EventHandler<string> strategyRemovedHandler;

        [NonSerialized]
        private OnDividendPaymentDelegate dividendPaymentHandler;

        /// <summary>
        /// Static, so this handler list is shared by all portfolios rather than held per portfolio.
        /// </summary>
        private static EventHandler BeforePortfolioSaveHandler;

        private static EventHandler AfterPortfolioSaveHandler;

        /// <summary>
        /// Holds many of the figures the properties below forward to. It has no NonSerialized, so
        /// it is written with the object: state-backed values such as Delta or Realized persist
        /// across a save, while values backed by the NonSerialized fields above come back as 0.
        /// </summary>
        private PayoffState.RuntimeState state;

        #endregion

        #region Properties Panel

        public int RecalcInterval
        {
            get => state.RecalcInterval;
            set => state.RecalcInterval = value;
        }

        /// <summary>
        /// The flag is stored before StopStrategies or ResumeStrategies runs, so IsStopped already
        /// holds the new value when they execute. There is no change check, so assigning true twice
        /// calls StopStrategies twice.
        /// </summary>
        public bool Suspended
        {
            get => state.IsStopped;
            set
            {
                state.IsStopped = value;

                if (value)
                {
                    StopStrategies();
                }
                else
                {
                    ResumeStrategies();
                }
            }
        }

        public Guid ID
        {
            get => portfolioId;
            set => portfolioId = value;
        }

        public string Name
        {
            get => state.Name;
            set => state.Name = value;
        }

        public string Notes
        {
            get => state.Notes;
            set => state.Notes = value;
        }

        #endregion

        #region Strategies properties

        /// <summary>
        /// The private setter swaps the whole dictionary held in state. Outside code can still add
        /// or remove entries on the dictionary this getter returns.
        /// </summary>
        public ConcurrentDictionary<string, StrategyContext> Strategies
        {
            get => state.Contexts;
            private set => state.Contexts = value;
        }

        public ConcurrentDictionary<string, SuspendedStrategyData> SuspendedStrategies => state.SuspendedStrategies;

        public List<string> StrategyNames
        {
            get => state.Names;
            private set => state.Names = value;
        }

        #endregion

        #region HedgeProperties

        public List<string> HedgeStrategyNames
        {
            get => StrategyNames2;
            private set => StrategyNames2 = value;
        }

        public Dictionary<string, double> HedgeWeights
        {
            get => HedgeWeights2;
            private set => HedgeWeights2 = value;
        }

        public double HedgeTargetDelta
        {
            get => state.TargetDelta;
            set => state.TargetDelta = value;
        }

        public double HedgeDeltaThreshold
        {
            get => Balance;
            set => Balance = value;
        }

        public bool HedgeEnabled
        {
            get => state.Enabled;
            set => state.Enabled = value;
        }

        /// <summary>
        /// Of the hedge split figures, only NonHedgeMarkToMarket and HedgeDeltaPercentRatio live in
        /// state and persist. The others are NonSerialized fields that read 0 after a load until
        /// PortfolioData assigns them again.
        /// </summary>
        public double NonHedgeUnRealized
        {
            get => nonHedgeUnRealizedValue;
            private set => nonHedgeUnRealizedValue = value;
        }

        public double NonHedgeAtNow
        {
            get => nonHedgeAtNowValue;
            private set => nonHedgeAtNowValue = value;
        }

        public double NonHedgeMarkToMarket
        {
            get => state.NonHedgeMarkToMarket;
            private set => state.NonHedgeMarkToMarket = value;
        }

        public double HedgeUnRealized
        {
            get => hedgeUnRealizedValue;
            private set => hedgeUnRealizedValue = value;
        }

        public double HedgeAtNow
        {
            get => hedgeAtNowValue;
            private set => hedgeAtNowValue = value;
        }

        public double HedgeMarkToMarket
        {
            get => hedgeMarkToMarketValue;
            private set => hedgeMarkToMarketValue = value;
        }

        /// <summary>
        /// Queries Scheduler on every read instead of caching. It yields null whenever Scheduler is
        /// null, which is the case right after deserialization because that field is NonSerialized.
        /// </summary>
        public IReadOnlyDictionary<string, double> HedgeDeltaPercentResults
        {
            get => Scheduler?.DeltaCorrelations();
        }

        public double NonHedgeTotalWeightedDeltaPercent
        {
            get => nonHedgeWeightedDeltaPercentValue;
            private set => nonHedgeWeightedDeltaPercentValue = value;
        }

        public double HedgeTotalDeltaPercent
        {
            get => hedgeTotalDeltaPercentValue;
            private set => hedgeTotalDeltaPercentValue = value;
        }

        public double HedgeDeltaCorrection
        {
            get => hedgeDeltaCorrectionValue;
            private set => hedgeDeltaCorrectionValue = value;
        }

        public double NonHedgeDeltaPercent
        {
            get => nonHedgeDeltaPercentValue;
            private set => nonHedgeDeltaPercentValue = value;
        }

        /// <summary>
        /// Stored in state.DeltaPercent, which is separate from the DeltaPercent property further
        /// down (field cachedGamma). Nothing here links the two.
        /// </summary>
        public double HedgeDeltaPercentRatio
        {
            get => state.DeltaPercent;
            private set => state.DeltaPercent = value;
        }

        #endregion

        #region Layout properties

        public double CashAmount
        {
            get => cashAmountValue;
            set => cashAmountValue = value;
        }

        public PortfolioLayout PortfolioLayout
        {
            get => state.Layout;
            private set => state.Layout = value;
        }

        /// <summary>
        /// Read-and-clear: returns Initialized, then resets it. If the flag was true, the first
        /// read gets true and every later read gets false until Initialized is set again. Any read,
        /// including a debugger watch or a log statement, consumes it.
        /// </summary>
        public bool FullRedrawRequired
        {
            get
            {
                bool result = Initialized;
                Initialized = false;
                return result;
            }
        }

        public PortfolioGroupByPeriod GroupingPeriod
        {
            get => GroupingPeriod2;
            set => GroupingPeriod2 = value;
        }

        #endregion

        public double MarginAdjustment
        {
            get => state.MarginAdjustment;
            set => state.MarginAdjustment = value;
        }

        public PortfolioViewSettings ChartsViewSettings
        {
            get => state.ViewSettings;
            set => state.ViewSettings = value;
        }

        /// <summary>
        /// Creates an empty list in state on first access, so this getter never returns null.
        /// AsReadOnly returns a wrapper that rejects Add and Remove but reflects later changes made
        /// to state.Portfolios.
        /// </summary>
        public IList<PortfolioExtension> Extensions
        {
            get
            {
                if (state.Portfolios == null)
                {
                    state.Portfolios = new List<PortfolioExtension>();
                }

                return state.Portfolios.AsReadOnly();
            }
        }

        #region Properties derived from options

        /// <summary>
        /// Among the figures from Delta to RhoPercent, Delta, Gamma, Vega, Vomma, Veta, Speed,
        /// VegaPercent and RhoPercent forward to state and persist. The rest use NonSerialized
        /// fields, several named unlike their property (Charm in cachedDelta, ColorGreek in
        /// cachedGamma3, Ultima in pricedGammaTotal, TimeValue in scratchValueThree). When tracing
        /// a value, search by the property, not the field name.
        /// </summary>
        public double Delta
        {
            get => state.Delta;
            private set => state.Delta = value;
        }

        public double Gamma
        {
            get => state.Gamma;
            private set => state.Gamma = value;
        }

        public double Theta
        {
            get => thetaValue;
            private set => thetaValue = value;
        }

        public double Vega
        {
            get => state.Vega;
            private set => state.Vega = value;
        }

        public double Rho
        {
            get => rhoValue;
            private set => rhoValue = value;
        }

        public double Vanna
        {
            get => vannaValue;
            private set => vannaValue = value;
        }

        public double Vomma
        {
            get => state.Vomma;
            private set => state.Vomma = value;
        }

        public double Charm
        {
            get => cachedDelta;
            private set => cachedDelta = value;
        }

        public double Veta
        {
            get => state.Veta;
            private set => state.Veta = value;
        }

        public double ColorGreek
        {
            get => cachedGamma3;
            private set => cachedGamma3 = value;
        }

        public double Speed
        {
            get => state.Speed;
            private set => state.Speed = value;
        }

        public double Ultima
        {
            get => pricedGammaTotal;
            private set => pricedGammaTotal = value;
        }

        public double Zomma
        {
            get => cachedGamma2;
            private set => cachedGamma2 = value;
        }

        public double TimeValue
        {
            get => scratchValueThree;
            private set => scratchValueThree = value;
        }

        public double DeltaPercent
        {
            get => cachedGamma;
            private set => cachedGamma = value;
        }

        public double GammaPercent
        {
            get => cachedMetricThree;
            private set => cachedMetricThree = value;
        }

        public double ThetaPercent
        {
            get => cachedVega2;
            private set => cachedVega2 = value;
        }

        public double VegaPercent
        {
            get => state.VegaPercent;
            private set => state.VegaPercent = value;
        }

        public double RhoPercent
        {
            get => state.RhoPercent;
            private set => state.RhoPercent = value;
        }

        /// <summary>
        /// Returns the field's list itself, typed as IList, so callers can modify it. It is null
        /// after deserialization and whenever expiryDates has not been assigned.
        /// </summary>
        public IList<DateTime> Expiries => expiryDates;

        /// <summary>
        /// Commitment, ValueAtRisk and PortfolioValue come from state and persist.
        /// ProfitProbability, UnRealized, MarkToMarket, ToCorrect and AtNow are NonSerialized
        /// caches.
        /// </summary>
        public double ProfitProbability
        {
            get => profitProbabilityValue;
            private set => profitProbabilityValue = value;
        }

        public double Commitment
        {
            get => state.Commitment;
            private set => state.Commitment = value;
        }

        public double ValueAtRisk
        {
            get => state.ValueAtRisk;
            private set => state.ValueAtRisk = value;
        }

        public double UnRealized
        {
            get => unRealizedValue;
            private set => unRealizedValue = value;
        }

        public double MarkToMarket
        {
            get => markToMarketValue;
            private set => markToMarketValue = value;
        }

        /// <summary>
        /// Stored in the field pnlTotal, so a search for writers of this value must use that field
        /// name.
        /// </summary>
        public double ToCorrect
        {
            get => pnlTotal;
            private set => pnlTotal = value;
        }

        public double PortfolioValue
        {
            get => state.PortfolioValue;
            private set => state.PortfolioValue = value;
        }

        public double AtNow
        {
            get => atNowValue;
            private set => atNowValue = value;
        }

        #endregion

        #region Realized (Since Use position)

        /// <summary>
        /// In this region, Realized, UserDefinedRealizedStrategies, UnderlyingsUnRealized,
        /// UnderlyingsBrokerCosts, UnderlyingsDelta, UnderlyingsMarkToMarket, OptionsRealized and
        /// RealizedRho live in state. UserDefinedRealized has its own persisted field, and the
        /// remaining figures are NonSerialized caches.
        /// </summary>
        public double Realized
        {
            get => state.Realized;
            private set => state.Realized = value;
        }

        public double UserDefinedRealizedStrategies
        {
            get => state.UserDefinedRealizedStrategies;
            private set => state.UserDefinedRealizedStrategies = value;
        }

        public double UserDefinedRealized
        {
            get => userDefinedRealizedValue;
            set => userDefinedRealizedValue = value;
        }

        public double BrokerCosts
        {
            get => brokerCostsValue;
            private set => brokerCostsValue = value;
        }

        public double UnderlyingsUnRealized
        {
            get => state.UnderlyingsUnRealized;
            private set => state.UnderlyingsUnRealized = value;
        }

        public double UnderlyingsRealized
        {
            get => underlyingsRealizedValue;
            private set => underlyingsRealizedValue = value;
        }

        public double UnderlyingsBrokerCosts
        {
            get => state.UnderlyingsBrokerCosts;
            private set => state.UnderlyingsBrokerCosts = value;
        }

        public double UnderlyingsDelta
        {
            get => state.UnderlyingsDelta;
            private set => state.UnderlyingsDelta = value;
        }

        public double UnderlyingsMarkToMarket
        {
            get => state.UnderlyingsMarkToMarket;
            private set => state.UnderlyingsMarkToMarket = value;
        }

        public double OptionsUnRealized
        {
            get => optionsUnRealizedValue;
            private set => optionsUnRealizedValue = value;
        }

        public double OptionsRealized
        {
            get => state.OptionsRealized;
            private set => state.OptionsRealized = value;
        }

        public double OptionsBrokerCosts
        {
            get => optionsBrokerCostsValue;
            private set => optionsBrokerCostsValue = value;
        }

        /// <summary>
        /// Stored in cachedRho. RealizedRho and UnRealizedRho use different storage, so these
        /// values are independent.
        /// </summary>
        public double OptionsDelta
        {
            get => cachedRho;
            private set => cachedRho = value;
        }

        public double OptionsMarkToMarket
        {
            get => optionsMarkToMarketValue;
            private set => optionsMarkToMarketValue = value;
        }

        public double RealizedDelta
        {
            get => realizedDeltaValue;
            private set => realizedDeltaValue = value;
        }

        public double RealizedTheta
        {
            get => realizedThetaValue;
            private set => realizedThetaValue = value;
        }

        public double RealizedVega
        {
            get => realizedVegaValue;
            private set => realizedVegaValue = value;
        }

        public double RealizedRho
        {
            get => state.RealizedRho;
            private set => state.RealizedRho = value;
        }

        #endregion

        #region Unrealized (Using market price)

        /// <summary>
        /// All four unrealized figures use NonSerialized fields. UnRealizedDelta is stored in
        /// cachedTheta2 and UnRealizedRho in cachedTheta, while UnRealizedTheta and UnRealizedVega
        /// use fields named after them.
        /// </summary>
        public double UnRealizedDelta
        {
            get => cachedTheta2;
            private set => cachedTheta2 = value;
        }

        public double UnRealizedTheta
        {
            get => unRealizedThetaValue;
            private set => unRealizedThetaValue = value;
        }

        public double UnRealizedVega
        {
            get => unRealizedVegaValue;
            private set => unRealizedVegaValue = value;
        }

        public double UnRealizedRho
        {
            get => cachedTheta;
            private set => cachedTheta = value;
        }

        #endregion

        #region Margin

        /// <summary>
        /// Lives in state, so it persists. MarginAdjusted below is a separate NonSerialized cache
        /// and is not derived from this value here.
        /// </summary>
        public double MarginBaseline
        {
            get => state.MarginBaseline;
            private set => state.MarginBaseline = value;
        }

        public double MarginAdjusted
        {
            get => marginAdjustedValue;
            private set => marginAdjustedValue = value;
        }

        /// <summary>
        /// Computed on every read from two stored values and never cached. For example, a baseline
        /// of 10,000 with a MarginAdjustment of 1.2 gives 12,000, and an adjustment left at 0 gives
        /// 0.
        /// </summary>
        public double MarginPortfolioAdjusted
        {
            get => MarginBaseline * MarginAdjustment;
        }

        #endregion

        #region Montecarlo

        /// <summary>
        /// Read from state. The MontecarloMean and MontecarloEtfStdDevs fields declared above are
        /// not used by this property.
        /// </summary>
        public double MontecarloMaxProfit
        {
            get => state.MontecarloMaxProfit;
            private set => state.MontecarloMaxProfit = value;
        }

        #endregion
    }
}
