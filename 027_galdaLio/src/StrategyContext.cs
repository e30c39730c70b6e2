/*
 * Holds part of a partial strategy context class: many cached values marked NonSerialized,
 * persisted fields with versioned OptionalField markers, event-handler fields, static registries
 * and settings, and two static helpers. CalculateMinMaxPayoff picks the x range of a payoff chart
 * from a list of payoff points, choosing one of three rules by how many points there are.
 * UpdateAverageHistory walks a portfolio history in date order and writes a running average into
 * each day's entry. Both helpers return results only through out parameters or by changing the
 * entries they are given, and neither touches instance state.
 */
#region Using Directives

using App.Trading;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using calneVo;
using galdaLio.Portfolio;
using galdaLio.WhatIf;

#endregion

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		/// <summary>
		/// NonSerialized fields are skipped when the object is serialized, so after deserialization
		/// they hold their type defaults (0, null, false, default DateTime) until code assigns
		/// them.
		/// </summary>
		[NonSerialized]
		private object cachedSnapshot;
		[NonSerialized]
		private ConcurrentDictionary<Option, double> volatilityByOption;
		[NonSerialized]
		private List<IDataFeed> dataFeeds;
		[NonSerialized]
		private List<Option> options;
		[NonSerialized]
		private List<Security> securities;
		[NonSerialized]
		private double DeltaCache;
		[NonSerialized]
		private double GammaCache;
		[NonSerialized]
		private double ThetaCache;
		[NonSerialized]
		private double RhoCache;
		[NonSerialized]
		private double payoffSpread;
		[NonSerialized]
		private double payoffSkew;
		[NonSerialized]
		private double deltaExposureA;
		[NonSerialized]
		private double deltaExposureB;
		[NonSerialized]
		private double deltaExposureC;
		[NonSerialized]
		private double ThetaValue;
		[NonSerialized]
		private double cachedRealized;
		[NonSerialized]
		private double deltaExposureF;
		[NonSerialized]
		private double gammaExposureA;
		[NonSerialized]
		private double gammaExposureB;
		[NonSerialized]
		private double gammaExposureC;
		[NonSerialized]
		private double gammaExposureD;
		[NonSerialized]
		private double gammaExposureE;
		[NonSerialized]
		private double cachedSpot;
		[NonSerialized]
		private double vegaExposureB;
		[NonSerialized]
		private double cachedRealized2;
		[NonSerialized]
		private double PendingValue;
		[NonSerialized]
		private double payoffMinimum;
		[NonSerialized]
		private double lastPrice;
		[NonSerialized]
		private double rhoExposureB;
		[NonSerialized]
		private double rhoExposureC;
		[NonSerialized]
		private double volatilityShiftA;
		[NonSerialized]
		private double ValueAtRiskCache;
		[NonSerialized]
		private double UnRealizedCache;
		[NonSerialized]
		private double CommitmentValue;
		[NonSerialized]
		private double UnRealizedValue;
		[NonSerialized]
		private double MarkToMarketCache;
		[NonSerialized]
		private double MarkToMarketValue;
		[NonSerialized]
		private double lastTotalValue;
		[NonSerialized]
		private double AtNowValue;
		[NonSerialized]
		private double LastAtNow;
		[NonSerialized]
		private double priceLevelB;
		[NonSerialized]
		private double priceLevelC;
		[NonSerialized]
		private double priceLevelD;
		[NonSerialized]
		private double priceLevelE;
		[NonSerialized]
		private double priceLevelF;
		[NonSerialized]
		private double priceLevelG;
		[NonSerialized]
		private double RealizedCache;
		[NonSerialized]
		private double Hurdle;
		[NonSerialized]
		private double hedgeRatioA;
		[NonSerialized]
		private double lastGamma;
		[NonSerialized]
		private double hedgeRatioC;
		[NonSerialized]
		private double costRemainder;
		[NonSerialized]
		private double spread;
		[NonSerialized]
		private double midPrice;
		[NonSerialized]
		private double lastTradePrice;
		[NonSerialized]
		private double closingPrice;
		[NonSerialized]
		private double openingPrice;
		[NonSerialized]
		private double highPrice;
		[NonSerialized]
		private double lowPrice;
		[NonSerialized]
		private double impliedVolatilityA;
		[NonSerialized]
		private double impliedVolatilityB;
		[NonSerialized]
		private double impliedVolatilityC;
		[NonSerialized]
		private double riskFreeRate;
		[NonSerialized]
		private double dividendYield;
		[NonSerialized]
		private double borrowRate;
		[NonSerialized]
		private double cachedPayoff;
		[NonSerialized]
		private double cachedRatio;
		[NonSerialized]
		private bool isRecalculating;
		[NonSerialized]
		private double totalPremium;
		[NonSerialized]
		private DateTime LastCalculatedAt;
		[NonSerialized]
		private double accumulatedPnl;
		[NonSerialized]
		private double realizedPnl;
		[NonSerialized]
		private Color chartColor;
		[NonSerialized]
		private double marginRequirement;
		[NonSerialized]
		private double maintenanceMargin;
		[NonSerialized]
		private double cashBalance;
		[NonSerialized]
		private double equityValue;
		[NonSerialized]
		private double buyingPower;
		[NonSerialized]
		private double exposureLimitA;
		[NonSerialized]
		private double exposureLimitB;
		[NonSerialized]
		private double exposureLimitC;
		[NonSerialized]
		private double exposureLimitD;
		[NonSerialized]
		private double exposureLimitE;
		[NonSerialized]
		private double exposureLimitF;
		[NonSerialized]
		private double exposureLimitG;
		[NonSerialized]
		private double scenarioShockA;
		[NonSerialized]
		private double scenarioShockB;
		[NonSerialized]
		private double scenarioShockC;

		/// <summary>
		/// Fields from here without NonSerialized are written with the object and restored on
		/// deserialization.
		/// </summary>
		private Guid recordKey;
		internal List<Underlying> UnderlyingList;
		private MarketState PlanCache;
		private EquityChartTemplate chartTemplate;
		private DateTime startTime;
		private bool isEnabled;
		private Color color;
		/// <summary>
		/// OptionalField lets data that lacks this field still deserialize; the field is then left
		/// at its default, null for reference types, so code reading older data must allow for
		/// that.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private ConcurrentDictionary<DateTime, double> priceHistory;
		[OptionalField(VersionAdded = 4)]
		private ChainViewSettings chainView;
		[OptionalField(VersionAdded = 5)]
		private ProfitLossPrice profitLossPrice;
		[OptionalField(VersionAdded = 10)]
		private Guid profileId;
		[OptionalField(VersionAdded = 15)]
		private double ratio;
		[OptionalField(VersionAdded = 18)]
		private bool isAutoHedged;
		/// <summary>
		/// Although readonly, this is still filled by deserialization, and it stays null when the
		/// stored data does not contain it.
		/// </summary>
		[OptionalField(VersionAdded = 19)]
		private readonly Dictionary<DateTime, StrategyContextSnapshot> snapshots;
		[OptionalField(VersionAdded = 20)]
		private StrategyContextSnapshot latestSnapshot;
		[OptionalField(VersionAdded = 21)]
		private WhatIfPlanSnapshots whatIfSnapshots;
		[OptionalField(VersionAdded = 23)]
		private GammaScalping scalping;
		/// <summary>
		/// Per-session working state, rebuilt at run time rather than persisted.
		/// </summary>
		[NonSerialized]
		private List<StrategyExtension> extensions;
		[NonSerialized]
		private bool isExtensionsLoaded;
		[NonSerialized]
		private Montecarlo.Montecarlo simulation;
		[NonSerialized]
		private double monteCarloSeed;
		[NonSerialized]
		private StrategyRedrawMode redrawMode;
		[NonSerialized]
		private bool isInitialized;
		[NonSerialized]
		internal List<string> Labels;
		[NonSerialized]
		private List<Action> pendingActions;
		[NonSerialized]
		private DateTime currentDate;
		[NonSerialized]
		private bool HasPendingChanges;
		[NonSerialized]
		private DateTime lastRecalcTime;
		[NonSerialized]
		private bool hasAlerts;
		[NonSerialized]
		private bool isDirty;
		[NonSerialized]
		private readonly ThreadSafeBool recalcLock;
		[NonSerialized]
		private int consecutiveFailures;
		[NonSerialized]
		private long activeCount;
		[NonSerialized]
		private ThreadSafeLong CalculationCount;
		[NonSerialized]
		private ThreadSafeLong SafeCounter;
		[NonSerialized]
		private string lastErrorMessage;
		[NonSerialized]
		private readonly ConcurrentDictionary<Guid, PayoffHighlightElement> highlightElements;
		[NonSerialized]
		private bool hasHighlights;

		private EventHandler<EventArgs> optionSetZeroHandler;
		private EventHandler<EventArgs> optionSetPricesHandler;
		private EventHandler<EventArgs> optionSetVolatilityHandler;
		private OnOptionSetZeroDelegate optionSetZeroHandler2;
		private OnOptionSetPricesDelegate optionSetPricesHandler2;
		private OnOptionSetVolatilityDelegate optionSetVolatilityHandler2;
		private EventHandler<EventArgs> recalculatedHandler;
		private EventHandler<EventArgs> recalculatingHandler;
		private Security.OnAddRemoveTradeDelegate addTradeHandler;
		private Security.OnAddRemoveTradeDelegate removeTradeHandler;
		private Security.OnAddRemoveTradeDelegate addFullAutoTradeHandler;
		private OnMainUnderlyingChangedDelegate mainUnderlyingChangedHandler;
		private EventHandler<string> fileSavedHandler;
		private EventHandler<string> fileSavingHandler;
		private EventHandler canExecuteManualOrdersHandler;
		private OnDividendPaymentDelegate dividendPaymentDelegate;
		/// <summary>
		/// Static handler fields are shared by every StrategyContext instance rather than held per
		/// context.
		/// </summary>
		private static OnMessageNotificationDelegate messageNotificationDelegate;
		private OnAccountMismatchDelegate accountMismatchDelegate;
		private EventHandler openStrategySettingsHandler;
		private EventHandler Changed2;
		private static EventHandler<OnGammaScalpingSuggestedTradeEventArgs> GammaScalpingTradeSuggested;
		private bool isReady;

		[NonSerialized]
		public static List<Properties> NumericProperties;
		[NonSerialized]
		private static PropertyCategory<Properties> categories;
		[NonSerialized]
		private Dictionary<Properties, Func<object>> propertyGetters;
		[NonSerialized]
		private Dictionary<Properties, Func<string>> formattedPropertiesCache;
		[NonSerialized]
		private static List<Properties> currencyProperties;
		[NonSerialized]
		private static Dictionary<Properties, string> PropertyNames;
		[NonSerialized]
		private static Dictionary<Properties, string> propertyTooltips;
		private static EventHandler savingHandler;
		private static EventHandler savedHandler;
		/// <summary>
		/// One static lock object shared by all instances.
		/// </summary>
		private static readonly object syncLock;
		public static bool DEFAULT_SAVE_VERIFY;
		private bool isVerifying;
		private List<Security.Properties> securityProperties;
		private List<Trade.Properties> tradeProperties;
		private List<Properties> contextProperties;
		private List<Trade.Properties> tradeSummaryProperties;
		private Color highlightColor;
		private galdaLio.Portfolio.PortfolioViewMarginsHistogramSettings.MarginHistogramSettings settings;

		#region Static members

		/// <summary>
		/// Lower bound for chart x values, so an axis start at or below zero is replaced by this
		/// tiny positive number.
		/// </summary>
		public const double MIN_PAYOFF_XVALUE = 0.0000000001;

		/// <summary>
		/// Calculates Underlying's min-payoff and max-payoff, based on the given set of payoff points
		/// </summary>
		public static void CalculateMinMaxPayoff(IList<double> points, bool isCalendar, out double xmin, out double xmax)
		{
			// Both outputs stay NaN when points is null or empty, when a single point fails the
			// validity check, or when an exception is thrown before they are assigned.
			xmin = xmax = double.NaN;

			try
			{
				if (points != null && points.Count >= 1)
				{
					// xmin2 and xmax2 start at 0 and are only replaced when the checks on min and
					// max below pass.
					double extra, xmin2 = 0f, xmax2 = 0f, av = points.Average(), max = points.Max(), min = points.Min();

					if (points.Count == 1)
					{
						// With one point the range is ±3% around it; for example 100 gives t1 = 3,
						// so xmin = 97 and xmax = 103.
						double t = points[0], t1;
						if (Underlying.IsInvalidNumber(t, 610, 631)) return;

						t1 = t * 0.03; xmin = t - t1;

						// A zero or negative single point moves xmin up to the floor, and xmax is
						// then set from the floor plus twice t1 instead of from the point.
						if (xmin <= 0) xmin = MIN_PAYOFF_XVALUE;
						xmax = xmin + 2 * t1;
						return;
					}

					// With five or more points the span from min to max is padded on each side by
					// a quarter of half the span, or by half of it for calendar strategies; min 80
					// and max 120 give w = 20, so 75..125, or 70..130 for a calendar.
					if (points.Count > 4)
					{
						xmin = min;
						xmax = max;
						double w = (xmin + xmax) * 0.5 - xmin;
						w = isCalendar ? w * 0.5 : w * 0.25;
						xmin -= w;
						if (xmin < MIN_PAYOFF_XVALUE) xmin = MIN_PAYOFF_XVALUE;
						xmax += w;
						return;
					}

					// With two to four points, the code finds the largest decimal-digit count
					// below 15 among them and uses it to adjust the step size further down.
					int decimals = 0;
					foreach (double point in points)
					{
						int digits = galdaLio.GammaScalping.GetDecimalDigitsOf(point, 540, 544);
						if (digits > decimals && digits < 15) decimals = digits;
					}

					// When the transformed min − max falls below double.Epsilon, the step comes
					// from the average instead: av 100 gives 100 × 0.2 / 6 ≈ 3.33, tripled for
					// calendar strategies.
					if (PersistentTradeList.TransformValue(min - max, 701, '\u02F0') < double.Epsilon)
					{
						extra = av * 0.2 * (isCalendar ? 3 : 1) / 6;
						if (extra < MIN_PAYOFF_XVALUE) extra = MIN_PAYOFF_XVALUE;
					}
					else
					{
						if (!Underlying.IsInvalidNumber(min, 36, 50))
							xmin2 = PersistentTradeList.TransformValue(min - av, 865, '\u032C');
						if (!PaperTrade.IsNegativeInfinite(max, '\u017B', 365))
							xmax2 = PersistentTradeList.TransformValue(max - av, 729, '\u0294');

						// The larger of the two transformed deviations from the average sets the
						// range, and av × 0.2 is used when it is too small.
						double range = xmin2 > xmax2 ? xmin2 : xmax2;
						if (PersistentTradeList.TransformValue(range, 585, '\u0204') < double.Epsilon)
							range = av * 0.2;
						if (isCalendar)
							range *= 3;

						// The range is split into sixths, and the window below spans 16 such
						// steps.
						extra = range / 6;
						if (decimals > 0)
							extra = PortfolioViewCommitmentSettings.Ⴜ(extra, -(decimals + 1), '\u010C', '\u017C');
						if (extra < MIN_PAYOFF_XVALUE) extra = MIN_PAYOFF_XVALUE;
					}

					// The window starts 8 steps below the average and is 16 steps wide; av 50 with
					// extra 2 gives 34..66. It is centred on av unless xmin had to be clamped up
					// to the floor.
					xmin = av - extra * 8;
					if (xmin <= 0) xmin = MIN_PAYOFF_XVALUE;
					xmax = xmin + extra * 16;
					// These two assignments run only if xmax is still below xmin, and they rebuild
					// it from the data span and then from xmin itself.
					if (xmax < xmin) xmax = max + (min - xmin);

					if (xmax < xmin) xmax = Math.Abs(xmin) * 2;
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so the outputs keep whatever they held when the
				// exception occurred.
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}

		#region Portfoflio History

		/// <summary>
		/// Recalculated 'AtNowUnAccountedAverage' values for the given portfolio-history
		/// </summary>
		internal static void UpdateAverageHistory(ConcurrentDictionary<DateTime, PortfolioHistoryData> hist, int maxCount, bool bAssetCurrency)
		{
			// The history is left unchanged when it is null, when maxCount is below 2, or when it
			// has fewer entries than maxCount.
			if (hist == null) return;

			if (maxCount < 2) return;
			if (maxCount > hist.Count) return;


			int count = 0;
			double ret = 0;
			// ConcurrentDictionary enumerates in no fixed order, so the entries are sorted by date
			// to make the running value follow time.
			foreach (var v in hist.OrderBy(kv => kv.Key))
			{
				// Null entries are skipped and do not advance count.
				if (v.Value == null) continue;

				double val;
				// bAssetCurrency selects the asset-currency pair of values instead of the base
				// pair.
				if (bAssetCurrency)
					val = v.Value.AtNow_AssetCurrency + v.Value.UnAccounted_AssetCurrency;
				else
					val = v.Value.AtNow + v.Value.UnAccounted;

				// ret carries the running value from day to day, so each result depends on every
				// earlier non-null day.
				ret = FXOptionBinaryCall.ComputeXAverage(ret, val, maxCount, 988, 947);
				count++;

				// Days before the count reaches maxCount are set to NaN. For example, with
				// maxCount 5 the first four non-null days get NaN and the fifth gets the first
				// value.
				double d = count >= maxCount ? ret : double.NaN;

				// The result is written into the existing entry, so the caller's dictionary is
				// changed in place.
				v.Value.AtNowUnAccountedAverage = d;
			}
		}

		#endregion

		/// <summary>
		/// These static maps are keyed by context instance, so every context stored in them stays
		/// referenced until it is removed.
		/// </summary>
		private static ConcurrentDictionary<StrategyContext, int> recalcCounts;

		/// <summary>
		/// Public and mutable, so any code can add or remove contexts here.
		/// </summary>
		public static ConcurrentDictionary<StrategyContext, int> StrategyViews = new ConcurrentDictionary<StrategyContext, int>();

		static readonly ConcurrentDictionary<StrategyContext, int> ContextRegistry = new ConcurrentDictionary<StrategyContext, int>();

		#region Maintenance

		/// <summary>
		/// Public static and writable, so changing either value affects every context.
		/// </summary>
		public static int RECALC_TIME = 500;
		public static int MIN_RECALC_TIME = 500;
		/// <summary>
		/// Profit and loss use theoretical prices unless another mode is chosen.
		/// </summary>
		public const ProfitLossPrice DEFAULT_PL_MODE = ProfitLossPrice.Theoretical;

		#endregion

		#endregion
	}
}
