/*
 * Computes a display range (xmin, xmax) around a list of points and holds the state of one part of
 * StrategyContext. CalculateMinMaxPayoff is static and uses none of the fields: it reads only its
 * arguments and writes two out values. It picks one of three rules by point count: one point, two
 * to four points, or more than four. The fields fall into two groups. Plain or [OptionalField]
 * fields are part of the serialized state, while [NonSerialized] fields are runtime caches that
 * come back as default values after deserialization. The static dictionaries, handlers and
 * settings are shared by every instance.
 */
using calneVo;
using beeCorrelation;
using renlaVel;
using zalneBex;
using galdaLio.Hedging;
using galdaLio.Misc;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Trades;
using DataFeed;
using System;
using System.Collections.Generic;
using galdaLio.Underlyings;
using System.Linq;
using galdaLio.Options;
using galdaLio.Options.FX;
using elbeRen;
using galdaLio.Analysis;
using Newtonsoft.Json;
using System.Data.SQLite;
using System.Drawing;
using galdaLio.WhatIf;
using System.Collections.Concurrent;
using System.Runtime.Serialization;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Trade = galdaLio.Trades.Trade;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region payoff

        /// <summary>
        /// Floor for the computed lower bound, so that a range that would start at or below zero
        /// still starts just above it.
        /// </summary>
        public const double MIN_PAYOFF_XVALUE = 1e-10;

        /// <summary>
        /// Returns NaN in both out values for null, empty or non-finite single input. Otherwise
        /// xmax ends up above xmin on the normal paths. isCalendar only widens the range: 0.5
        /// instead of 0.25 of the half-span for more than four points, and three times the spread
        /// for two to four points.
        /// </summary>
        public static void CalculateMinMaxPayoff(
            IList<double> points, bool isCalendar,
            out double xmin, out double xmax
            )
        {
            // NaN is the result the caller gets on every early return and on an exception thrown
            // before either value is set.
            xmax = xmin = double.NaN;

            try
            {
                if (null == points || points.Count < 1)
                    return;

                double c;
                int cnt = 0;

                double lowDist = 0;
                double highDist = 0;

                double av = points.Average();
                double mx = points.Max();
                double mn = points.Min();

                // A single point gets a band of plus or minus 3 percent. For example, 100 gives
                // step 3, xmin 97 and xmax 103.
                if (points.Count == 1)
                {
                    double snap = points[0];

                    if (double.IsInfinity(snap) || double.IsNaN(snap))
                        return;

                    double step = snap * 0.03;

                    xmin = snap - step;

                    // xmax is derived from xmin after clamping, so a clamped xmin also pulls xmax
                    // down to MIN_PAYOFF_XVALUE plus twice the step.
                    if (xmin <= 0)
                        xmin = MIN_PAYOFF_XVALUE;

                    xmax = xmin + 2.0 * step;

                    return;
                }

                // With more than four points the actual min and max are kept and padded on each
                // side by a fraction of half the span. For example, min 80 and max 120 give c =
                // 20, then 5 (75 to 125), or 10 for calendars (70 to 130).
                if (points.Count > 4)
                {
                    xmin = mn;
                    xmax = mx;
                    // === x minimUM ===
                    c = ((xmax + xmin) / 2.0) - xmin;

                    c = c * (isCalendar ? 0.5 : 0.25);

                    xmin = xmin - c;

                    if (xmin < MIN_PAYOFF_XVALUE)
                        xmin = MIN_PAYOFF_XVALUE;

                    xmax = xmax + c;

                    return;
                }

                // Keeps the largest count below 15 returned by CountDecimalDigits across all
                // points. The step is later rounded with it, and it stays 0 if every count is 15
                // or more.
                foreach (double p in points)
                {
                    int n = AutoHedgeNormalLogDelta.CountDecimalDigits(p, 'Y', 116);

                    if (n > cnt && n < 15)
                        cnt = n;
                }

                const double
                    base_expstep = 16.0; // n steps between x_min and x_max

                double d;

                // Equal min and max: the step is sized from 20% of the average, tripled for
                // calendars, so the range does not collapse to a sliver around the average.
                if (Math.Abs(mn - mx) < double.Epsilon)
                {
                    d = av * 0.2 * (isCalendar ? 3.0 : 1.0) / 6.0;

                    if (d < MIN_PAYOFF_XVALUE)
                        d = MIN_PAYOFF_XVALUE;
                }
                else
                {
                    if (!FXOptionEuropeanVanillaPut.ToInt64Value(mn, 'ǉ', 435))
                        lowDist = Math.Abs(mn - av);

                    if (!double.IsNegativeInfinity(mx))
                        highDist = Math.Abs(mx - av);

                    // The spread is the larger distance from the average to either extreme. If
                    // both distances are zero, 20 percent of the average is used instead.
                    double a = lowDist > highDist ? lowDist : highDist;

                    if (Math.Abs(a) < double.Epsilon)
                        a = av * 0.2;

                    if (isCalendar)
                        a *= 3.0;

                    // One sixth of the spread is the step. With 16 steps, the range reaches 8
                    // steps, or about 1.33 spreads, on each side of the average.
                    d = a / 6.0;

                    // Rounding is applied only when some point gave a positive count, and the
                    // precision argument is one below the negated count. The floor check after it
                    // keeps a step rounded to zero from collapsing the range.
                    if (cnt > 0)
                        d = ChainDownloadStatus.RoundToPrecision(d, -(cnt + 1), 'ʳ', 641);

                    if (d < MIN_PAYOFF_XVALUE)
                        d = MIN_PAYOFF_XVALUE;
                }

                // The range is centred on the average, not on the midpoint of min and max. For
                // example, 90, 100 and 110 give spread 10 and d ≈ 1.667, so the range is about
                // 86.67 to 113.33. For calendars, d = 5 and the range is 60 to 140.
                xmin = av - d * (base_expstep / 2);

                // Clamping xmin here keeps the full 16-step width, which then runs upward from the
                // floor instead of being centred on the average.
                if (xmin <= 0)
                    xmin = MIN_PAYOFF_XVALUE;

                xmax = xmin + d * base_expstep;

                // First fallback if xmax is below xmin: the span of the points is shifted by the
                // gap between mn and xmin.
                if (xmax < xmin)
                    xmax = mx + (mn - xmin);

                // Last fallback: xmax becomes twice the magnitude of xmin.
                if (xmax < xmin)
                {
                    d = Math.Abs(xmin) * 2d;

                    xmax = d;
                }

                return;
            }
            catch (Exception x)
            {
                // The exception is logged and not rethrown. The out values keep whatever they held
                // when it was thrown, which may be one computed value and one NaN.
                Logger.Iceberg.Error(x);
            }
        }

        #endregion

        /// <summary>
        /// [NonSerialized] fields like this are skipped by runtime serialization and hold default
        /// values after deserialization until the instance fills them again.
        /// </summary>
        [NonSerialized]
        private List<double> PricePoints;
        [NonSerialized]
        private bool isCalculating;
        [NonSerialized]
        private bool isComplete;
        [NonSerialized]
        private double payoffLowerBound;
        [NonSerialized]
        private double LastRecalcValue;
        [NonSerialized]
        private double payoffStep;
        [NonSerialized]
        private double cachedValue;
        [NonSerialized]
        private double MarginBaseline2;
        [NonSerialized]
        private double lowerBound;
        [NonSerialized]
        private double MarginBaselineNet;

        /// <summary>
        /// These static concurrent maps are shared by all instances and can be read and written
        /// from several threads. Their keys are StrategyContext objects, so lookups follow that
        /// type's equality.
        /// </summary>
        private static readonly ConcurrentDictionary<StrategyContext, int> instanceViewCounts = new ConcurrentDictionary<StrategyContext, int>();

        public static ConcurrentDictionary<StrategyContext, int> StrategyViews = new ConcurrentDictionary<StrategyContext, int>();

        private static readonly ConcurrentDictionary<StrategyContext, int> Instances = new ConcurrentDictionary<StrategyContext, int>();

        /// <summary>
        /// Both values start at 500 and are public static fields, so any code can change them for
        /// all instances.
        /// </summary>
        public static int RECALC_TIME = 500;
        public static int MIN_RECALC_TIME = 500;

        /// <summary>
        /// Profit and loss price mode used as the default, fixed at compile time as
        /// ProfitLossPrice.LAST.
        /// </summary>
        public const DataFeed.ProfitLossPrice DEFAULT_PL_MODE = ProfitLossPrice.LAST;

        internal List<Underlying> UnderlyingList;
        private DateTime fallbackAnalysisDate;
        private string AssemblyTag;

        /// <summary>
        /// [OptionalField] lets streams written before this version number deserialize without the
        /// field, which then takes its default value.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        private ProfitLossPrice profitLossPrice;
        
        [OptionalField(VersionAdded = 9)]
        private Dictionary<string, List<byte>> extensionData;

        [OptionalField(VersionAdded = 10)]
        private bool isClosed;
        [OptionalField(VersionAdded = 10)]
        private Guid StrategyId;
        [OptionalField(VersionAdded = 11)]
        private List<int> chainColumnsLayout;
        [OptionalField(VersionAdded = 13)]
        private double BaseRealized;
        [OptionalField(VersionAdded = 18)]
        private bool isEnabled;

        /// <summary>
        /// Returns the internal list object itself, so callers that change it change this
        /// instance's underlyings.
        /// </summary>
        public List<Underlying> Underlyings
        {
            get
            {
                return UnderlyingList;
            }
        }

        [NonSerialized]
        private bool fullRecalcNeeded;

        [NonSerialized]
        internal List<string> MissingConditionList;
        [NonSerialized]
        private bool changeFlagged;
        [NonSerialized]
        private DateTime LastPriceUpdate;
        [NonSerialized]
        private DateTime LastEquityUpdate;
        [NonSerialized]
        private bool hasName;
        [NonSerialized]
        private int retryCount;

        /// <summary>
        /// The counters are readonly and built by field initializers. They are not part of the
        /// serialized state.
        /// </summary>
        [NonSerialized]
        private readonly ThreadSafeLong pendingCounter = new ThreadSafeLong();
        [NonSerialized]
        private readonly ThreadSafeLong activeRequests = new ThreadSafeLong();

        [NonSerialized]
        private string cachedKey;
        /// <summary>
        /// Starts as true for newly constructed instances. It is serialized, so a deserialized
        /// instance gets its saved value.
        /// </summary>
        private bool canAutoExecute = true;

        #region Events

        /// <summary>
        /// The handler fields here are private delegate fields. Subscribers are combined into them,
        /// and each is invoked through its own field.
        /// </summary>
        private EventHandler<EventArgs> generalChangedHandler;

        private OnOptionSetZeroDelegate optionSetZeroHandler;
        private OnOptionSetPricesDelegate optionSetPricesHandler;
        private OnOptionSetVolatilityDelegate optionSetVolatilityCallback;
        private EventHandler<EventArgs> beforeRecalc;
        private EventHandler<EventArgs> afterCalculateHandler;
        private Security.OnAddRemoveTradeDelegate addTradeHandler;
        private Security.OnAddRemoveTradeDelegate removeTradeHandler;
        private Security.OnAddRemoveTradeDelegate addFullAutoTradeHandler;
        private OnMainUnderlyingChangedDelegate mainUnderlyingChangedHandler;
        private EventHandler<string> notificationHandler;
        private OnDividendPaymentDelegate dividendPaidHandler;

        /// <summary>
        /// The static handlers in this region are shared by all instances, so one subscription
        /// receives notifications from every strategy.
        /// </summary>
        private static OnMessageNotificationDelegate messageHandler;
        private OnAccountMismatchDelegate accountMismatchHandler;

        private EventHandler onOpenStrategySettings;

        private static EventHandler<OnGammaScalpingSuggestedTradeEventArgs> gammaSuggestionHandler;

        private static EventHandler<SymbolsChangedWithPendingOrdersEventArgs> onSymbolsChangedWithPendingOrders;

        #endregion

        #region Properties

        /// <summary>
        /// A public static list, so every instance and any outside code see and can replace the
        /// same list.
        /// </summary>
        [NonSerialized]
        public static List<Properties> NumericProperties;

        [NonSerialized]
        private static readonly PropertyCategory<Properties> categoriesCache;

        [NonSerialized]
        private static readonly List<Properties> SpecialColumnKeys;

        [NonSerialized]
        private static readonly Dictionary<Properties, string> ColumnHeaders;

        [NonSerialized]
        private static readonly Dictionary<Properties, string> ColumnTooltips;

        /// <summary>
        /// These getter maps are per instance and not serialized, so after deserialization they are
        /// null until they are built again.
        /// </summary>
        [NonSerialized]
        private Dictionary<Properties, Func<string>> formattedPropertyGetters;

        [NonSerialized]
        private Dictionary<Properties, Func<object>> propertyGetters;

        #endregion

        private static EventHandler beforeSaveHandler;

        private static EventHandler afterSaveHandler;

        /// <summary>
        /// A single lock object shared by all instances, so code that locks on it serializes work
        /// across every strategy, not just one.
        /// </summary>
        private static readonly object syncLock = new object();

        public static bool DEFAULT_SAVE_VERIFY;

        [NonSerialized]
        private List<DataFeed.IDataFeed> dataFeedList;

        [NonSerialized]
        private Underlying mainUnderlying = null;
        [NonSerialized]
        private List<Option> optionList;
        [NonSerialized]
        private List<Security> securities;

        private EquityChartTemplate chartTemplate;

        private List<Security.Properties> mixedColumns;

        private List<Trade.Properties> tradeColumns;

        private List<Properties> strategyColumns;

        private List<Trade.Properties> dailyRealizedColumns;

        [NonSerialized]
        private Montecarlo.Montecarlo monteCarlo;

        [NonSerialized]
        private List<StrategyExtension> extensionList;

        [NonSerialized]
        private AutoHedgeBase autoHedgeBase;

        private string displayName;
        private Color primaryColor;
        private Color secondaryColor;
        /// <summary>
        /// A concurrent map keyed by date, so entries can be added and read from several threads.
        /// It is absent in streams older than version 7.
        /// </summary>
        [OptionalField(VersionAdded = 7)]
        private ConcurrentDictionary<DateTime, double> valueByDate;

        [NonSerialized]
        private double cachedExposure;
        [NonSerialized]
        private double CachedRate;
        [NonSerialized]
        private double impliedVolatility;
        [NonSerialized]
        private double timeToExpiry;
        [NonSerialized]
        private double interestRate;
        [NonSerialized]
        private double dividendYield;
        [NonSerialized]
        private double deltaExposure;
        [NonSerialized]
        private double gammaExposure;
        [NonSerialized]
        private double thetaExposure;
        [NonSerialized]
        private double vegaExposure;
        [NonSerialized]
        private double rhoExposure;

        [NonSerialized]
        private List<OptionChainTradingClassExpirySelection> expirySelections;

        [NonSerialized]
        private double CachedDividend;
        [NonSerialized]
        private double askPrice;
        [NonSerialized]
        private double cachedDeltaTotal;
        [NonSerialized]
        private double cachedPriceBase;
        [NonSerialized]
        private double TradeCountSnapshot;
        [NonSerialized]
        private double highPrice;
        [NonSerialized]
        private double lowPrice;
        [NonSerialized]
        private double closePrice;
        [NonSerialized]
        private double volumeValue;
        [NonSerialized]
        private double openInterest;
        [NonSerialized]
        private double cachedRho;
        [NonSerialized]
        private double realizedPnl;
        [NonSerialized]
        private double unrealizedPnl;
        [NonSerialized]
        private double commissionTotal;
        [NonSerialized]
        private double feeTotal;
        [NonSerialized]
        private double CachedTheta;
        [NonSerialized]
        private double CachedAsk;
        [NonSerialized]
        private double cachedStep;
        [NonSerialized]
        private double equityValue;
        [NonSerialized]
        private double buyingPower;
        [NonSerialized]
        private double estimatedPayoff;
        [NonSerialized]
        private double cachedPrice;
        [NonSerialized]
        private double excessLiquidity;
        [NonSerialized]
        private double cachedAsk;
        [NonSerialized]
        private double grossExposure;
        [NonSerialized]
        private double netExposure;
        [NonSerialized]
        private double longExposure;
        [NonSerialized]
        private double shortExposure;
        [NonSerialized]
        private double hedgeRatio;
        [NonSerialized]
        private double hedgeTarget;
        [NonSerialized]
        private Color hedgeColor;

        [NonSerialized]
        private bool isHedgeEnabled;
        [NonSerialized]
        private bool eventsInitialized;

        /// <summary>
        /// A serialized history field that older streams (before version 12) leave null.
        /// </summary>
        [OptionalField(VersionAdded = 12)]
        private MultiTimeframeHistory<PortfolioHistoryData>
            portfolioHistory;

        [NonSerialized]
        private double dailyReturn;
        [NonSerialized]
        private double weeklyReturn;
        [NonSerialized]
        private double monthlyReturn;
        [NonSerialized]
        private double yearlyReturn;
        [NonSerialized]
        private double rollingVolatility;
        [NonSerialized]
        private double sharpeRatio;
        [NonSerialized]
        private double sortinoRatio;
        [NonSerialized]
        private double maxDrawdown;
        [NonSerialized]
        private double varValue;
        [NonSerialized]
        private double expectedShortfall;
        [NonSerialized]
        private double skewness;
        [NonSerialized]
        private double kurtosis;
        [NonSerialized]
        private double betaValue;
        [NonSerialized]
        private double alphaValue;
        [NonSerialized]
        private double trackingError;
        [NonSerialized]
        private double informationRatio;
        [NonSerialized]
        private double calmarRatio;
        [NonSerialized]
        private double treynorRatio;
        [NonSerialized]
        private double omegaRatio;
        [NonSerialized]
        private double upsideCapture;
        [NonSerialized]
        private double downsideCapture;
        [NonSerialized]
        private double winRate;
        [NonSerialized]
        private double lossRate;
        [NonSerialized]
        private double averageWin;
        [NonSerialized]
        private double averageLoss;
        [NonSerialized]
        private double profitFactor;
        [NonSerialized]
        private double peakEquity;
        [NonSerialized]
        private double troughEquity;
        [NonSerialized]
        private double recoveryTime;
        [NonSerialized]
        private double drawdownDuration;
        [NonSerialized]
        private double startingCapital;

        /// <summary>
        /// The readonly modifier stops reassignment after construction. It does not stop entries
        /// from being added to or removed from the dictionary.
        /// </summary>
        [OptionalField(VersionAdded = 19)]
        private readonly Dictionary<DateTime, StrategyContextSnapshot>
            snapshotsByDate;
        [OptionalField(VersionAdded = 20)]
        private StrategyContextSnapshot latestSnapshot;

        [NonSerialized]
        private double tradeCount;
        [NonSerialized]
        private double winningTrades;
        [NonSerialized]
        private double losingTrades;
        [NonSerialized]
        private double grossProfit;
        [NonSerialized]
        private double grossLoss;

        [OptionalField(VersionAdded = 22)]
        private HashSet<PeriodicityPair> periodicities;

        [OptionalField(VersionAdded = 23)]
        private GammaScalping gammaScalper;

        /// <summary>
        /// A plain field without [NonSerialized] or [OptionalField], so it is part of the
        /// serialized state of every version.
        /// </summary>
        private PortfolioSimulationParameters.SimulationState simulationParameters;
    }
}
