/*
 * Holds one strategy's options for hedging, price filters, value-at-risk, Monte Carlo runs, market
 * sessions and what-if runs, and moves them between instances and a versioned binary block. Both
 * constructors load the same defaults, and the copy constructor then calls CopyFrom, which builds
 * new objects for the reference-typed members. SerializeSettings writes a magic number, the
 * version and the fields into a memory buffer handed to LoadSave.Write. DeserializeSettings reads
 * that buffer back and skips or defaults fields by version, so the write order and the read order
 * must stay in step. Most filter flags live on the PriceFilters object and are reached through
 * wrapper properties.
 */
using calneVo;
using beeCorrelation;
using zalneBex;
using galdaLio.Misc;
using galdaLio.Portfolio;
using galdaLio.Serialization;
using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace galdaLio.Strategies
{
	public partial class StrategySettings
	{ 
		public const int DEFAULT_TICK_TIMEOUT = 60000;
        public const int UNLIMITED_HEDGE_QUANTITY = -1;
		public const int DEFAULT_TICK_DIFF_PERCENT = 30;
		public const int DEFAULT_XAVERAGE_DIFF_PERCENT = 30;
		public const int DEFAULT_PRICE_XAVERAGE_LEN = 10;
		public const int DEFAULT_MONTECARLO_SIMULATION_DAYS = 21;
		public const double DEFAULT_MONTECARLO_STANDARD_DEVIATIONS = 2.0;
		public const double DEFAULT_MONTECARLO_ETF_STANDARD_DEVIATIONS = 3.0;
		public const int DEFAULT_AUTOHEDGE_INTERVAL_SECONDS = 60;
        public const VARConfidenceLevel DEFAULT_VALUE_AT_RISK_CONFIDENCE_LEVEL = VARConfidenceLevel.CONFIDENCE_99;
        public const int DEFAULT_VALUE_AT_RISK_HOLDING_PERIOD = 7;

		/// <summary>
		/// Written first by SerializeSettings. DeserializeSettings returns null when the first
		/// Int32 of the buffer differs, so changing this value makes every existing saved block
		/// unreadable.
		/// </summary>
		private const int MAGIC = 445819349;
		/// <summary>
		/// Format version written right after MAGIC. When a field is appended to SerializeSettings,
		/// raise this and read the new field in DeserializeSettings only under a matching "version
		/// &gt; n" test; otherwise older blocks would be read out of step.
		/// </summary>
		private const int VERSION = 20;

        #region private 

        #region strategy settings

		private bool hedgeEnabled;
		private bool autoFinalizeByInterval;
		private int autoFinalizeIntervalMinutes = 5;
		private int historyDataMovingAveragePeriods = 20;
		private StrategyMoneynessMode moneynessMode;
        private bool whatIf;
		/// <summary>
		/// The attribute does not stop SerializeSettings from writing this flag; the hand-written
		/// binary format stores STRATEGY_SEARCH explicitly.
		/// </summary>
		[NonSerialized]
        private bool strategySearch;
        private bool eventsEnabled = true;
		private long tickTimeout = 600;
		private HedgeMode hedgeMode;
		private HedgeFrequency hedgeFrequency;
		private bool globalAlertsEnable;
		private AutoOrdersPlaceMode hedgingPlaceMode;
		/// <summary>
		/// Set only by DeserializeSettings, when a saved hedge-enabled flag was switched off on
		/// load. The Owner setter reads it to post a "Hedge Disabled" notification.
		/// </summary>
		[NonSerialized]
		private bool hedgingWasEnabled;
		private PortfolioViewHistoryDataSettings historyDataSettings;
		private int autoHedgeIntervalSeconds;
		private int montecarloDays;
		private bool avoidStopAndReverseOrders;
		private StrategyMarketSessionTimesMode marketSessionTimesMode;
		private ChainViewMode chainView;
		private PriceFilters filters;
		private WhatIfSettlementMethod whatIfSettlementMethod;
		/// <summary>
		/// Nullable, so the binary form stores a presence flag and then the value only when one is
		/// set.
		/// </summary>
		private NotionalMode? notionalMode;
		/// <summary>
		/// Both constructors set this to true.
		/// </summary>
		[NonSerialized]
		internal bool settingsInitialized;

		private double hedgeFrequencyValue;
		private bool deltaHedge;
		private VARConfidenceLevel confidenceLevel;
		private int holdingPeriod;
		private double marginMultiplierPercent;
		private OrderSmartMove hedgingSmartMove;
		private StrategyContext owner;
		private bool useTheoreticalsInOffSession;
		private bool disableTheoreticals;
		private bool autoFinalizePaperTrading;
		private bool processOrdersOnlyFromThisStrategy;
		private bool canExecuteManualOrders;
		private double montecarloStandardDeviations;
		private double montecarloETFStandardDeviations;
		private bool silent;
		private bool snapshotsEnabled;
		private List<CustomMarketSessionTimes> customSessions;

		#endregion strategy settings      

        #endregion private 

		#region internal ChartSettingsBundle

		/// <summary>
		/// Groups the chart-related settings into one value. LayoutKind.Auto lets the runtime order
		/// the fields, so the struct's memory layout must not be relied on for interop.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct ChartSettingsBundle
		{
			internal PortfolioViewPayoffSettings PayoffSettings;
            internal PortfolioViewLegs Legs;
			internal PortfolioViewExposureSettings ExposureSettings;
			internal PortfolioViewMarginsHistogramSettings MarginsHistogramSettings;
			internal PortfolioViewHedgeHistoryDataSettings HedgeHistoryDataSettings;
			internal PortfolioViewBreakDownSettings BreakDownSettings;
			internal PayoffChartTemplate PayoffTemplate;
			internal CorrelationChartTemplate CorrelationTemplate;
		}
		#endregion internal ChartSettingsBundle

		#region public interface

		public bool WHATIF { set { whatIf = value; } get { return whatIf; } }
		public bool STRATEGY_SEARCH { set { strategySearch = value; } get { return strategySearch; } }
		public bool EventsEnabled { set { eventsEnabled = value; } get { return eventsEnabled; } }

		public long TickTimeout { set { tickTimeout = value; } get { return tickTimeout; } }
		/// <summary>
		/// Setting the current value again does nothing, so the handler and the log line run only
		/// on a real change. On enabling, the owner's AutoHedge handler runs before the field is
		/// stored, so the handler still sees hedging as disabled.
		/// </summary>
		public bool GlobalHedgeEnable { set
			{ 
				if (value == hedgeEnabled) return;
				if (value && (Owner?.AutoHedge != null))
					Owner.AutoHedge.OnHedgeEnabledEventHandler();
				hedgeEnabled = value;
				Logger.Main.Debug($"{(Owner != null ? Owner.Name : string.Empty)} - Hedge {(value ? "Enabled" : "Disabled")}");
			} 
			get { return hedgeEnabled; } 
		}

		public HedgeMode HedgeMode { set { hedgeMode = value; } get { return hedgeMode; } }
		public HedgeFrequency HedgeFrequency { set { hedgeFrequency = value; } get { return hedgeFrequency; } }
		public double HedgeFrequencyValue { set { this.hedgeFrequencyValue = value; } get { return hedgeFrequencyValue; } }

		public bool DeltaHedge { set { this.deltaHedge = value; } get { return deltaHedge; } }
		public bool GlobalAlertsEnable { set { globalAlertsEnable = value; } get { return globalAlertsEnable; } }

		/// <summary>
		/// These wrappers forward to Filters. A setter does nothing while Filters is null, and a
		/// getter then returns a fixed default: 25.0 here, and true or false for the flags below.
		/// </summary>
		public double MaxOptionBidAskSpreadPercent { set { if (Filters != null) { Filters.MaxOptionBidAskSpreadPercent = value; } }
			get { return Filters?.MaxOptionBidAskSpreadPercent ?? 25.0; } }
		public bool VerifyZeroTick { set { if (Filters != null) Filters.VerifyZeroTick = value; } get { return Filters?.VerifyZeroTick ?? true; } }
		public bool VerifyTickTimeout { set { if (Filters != null) Filters.VerifyTickTimeout = value; } get { return Filters?.VerifyTickTimeout ?? true; } }
		public bool VerifyOptionLastPrice { set { if (Filters != null) Filters.VerifyOptionLastPrice = value; } get { return Filters?.VerifyOptionLastPrice ?? false; } }
		public bool VerifyUnderlyingBidAsk { set { if (Filters != null) Filters.VerifyUnderlyingBidAsk = value; } get { return Filters?.VerifyUnderlyingBidAsk ?? false; } }
		public bool VerifyTimeSession { set { if (Filters != null) Filters.VerifyTimeSession = value; } get { return Filters?.VerifyTimeSession ?? true; } }
		public bool VerifyOptionBidAskSpread { set { if (Filters != null) Filters.VerifyOptionBidAskSpread = value; } get { return Filters?.VerifyOptionBidAskSpread ?? false; } }
		public bool VerifyBidAskPricesMustBeDifferent { set { if (Filters != null) Filters.VerifyBidAskPricesMustBeDifferent = value; } get { return Filters?.VerifyBidAskPricesMustBeDifferent ?? true; } }

		public VARConfidenceLevel ConfidenceLevel { set { this.confidenceLevel = value; } get { return confidenceLevel; } }
		public int HoldingPeriod { set { this.holdingPeriod = value; } get { return holdingPeriod; } }

		public double MarginMultiplierPercent { set { this.marginMultiplierPercent = value; } get { return marginMultiplierPercent; } }

		public OrderSmartMove HedgingSmartMove { set { this.hedgingSmartMove = value; } get { return hedgingSmartMove; } }
		public AutoOrdersPlaceMode HedgingPlaceMode { set { hedgingPlaceMode = value; } get { return hedgingPlaceMode; } }

		public StrategyContext Owner
		{
			set
			{
				// The field is stored first, so a notification raised below already sees the new
				// owner.
				owner = value;
				// Fires only when hedging was suppressed on load (HedgingWasEnabled true and
				// hedgeEnabled false). The owner must be set, must not be a comparison, and must
				// not be in what-if mode. Deserialized settings have no owner yet, so the message
				// appears when the owner is attached later.
				if (HedgingWasEnabled && !hedgeEnabled && (owner != null) && !owner.IsComparison &&
					(owner.Settings != null) && !owner.Settings.WHATIF)
				{
					owner.FireOnMessageNotification("Hedge Disabled");
				}
			} 
			get
			{
				return owner;
			} 
		}
		
		public bool HedgingWasEnabled
		{
			get => hedgingWasEnabled;
			private set
			{
				hedgingWasEnabled = value;
			}
		}
		
		public StrategyMoneynessMode MoneynessMode
		{
			get
			{
				// A missing owner or main underlying counts as connected. Outside what-if and
				// strategy-search runs, a disconnected main underlying forces
				// UNDERLYING_NO_DIVIDENDS whatever mode is stored. The stored field itself is not
				// changed.
				bool connected = (Owner?.UserDefinedMainUnderlying?.Connected ?? true);
				if ((WHATIF) || (STRATEGY_SEARCH)) return moneynessMode;
				if (!connected) return (StrategyMoneynessMode.UNDERLYING_NO_DIVIDENDS);
				return moneynessMode;
			}

			set
			{
				moneynessMode = value;
			}
		}

		public bool UseTheoreticalsInOffSession
		{
			set { this.useTheoreticalsInOffSession = value; }
			get { return useTheoreticalsInOffSession; }
		}

		public int AutoFinalizeIntervalMinutes
		{
			set
			{
				// Clamps the value to 1..DEFAULT_AUTOHEDGE_INTERVAL_SECONDS. For example, 0
				// becomes 1 and 90 becomes 60; CopyFrom and DeserializeSettings write the field
				// directly and skip this clamp.
				if (value <= 0)
					value = 1;
				if (value > DEFAULT_AUTOHEDGE_INTERVAL_SECONDS)
					value = DEFAULT_AUTOHEDGE_INTERVAL_SECONDS;
				autoFinalizeIntervalMinutes = value;
			}
			get { return autoFinalizeIntervalMinutes; }
		}
			
		public bool DisableTheoreticals
		{
			set { this.disableTheoreticals = value; }
			get { return disableTheoreticals; }
		}

		public bool AutoFinalizePaperTrading
		{
			get { return this.autoFinalizePaperTrading; }
			set { this.autoFinalizePaperTrading = value; }
		}

		public bool ProcessOrdersOnlyFromThisStrategy
		{
			get { return this.processOrdersOnlyFromThisStrategy; }
			set { this.processOrdersOnlyFromThisStrategy = value; }
		}

		public bool CanExecuteManualOrders
		{
			get { return this.canExecuteManualOrders; }
			set { this.canExecuteManualOrders = value; }
		}

		public PortfolioViewHistoryDataSettings HistoryDataSettings { get { return historyDataSettings; } set { this.historyDataSettings = value; } }

		public int AutoHedgeIntervalSeconds { get { return autoHedgeIntervalSeconds; } set { autoHedgeIntervalSeconds = value; } }
		
		public int MontecarloDays { get { return montecarloDays; } set { montecarloDays = value; } }
		public double MontecarloStandardDeviations { set { this.montecarloStandardDeviations = value; } get { return montecarloStandardDeviations; } }

		public double MontecarloETFStandardDeviations
		{
			set { this.montecarloETFStandardDeviations = value; }
			get { return montecarloETFStandardDeviations; }
		}

		public bool AvoidStopAndReverseOrders
		{
			get { return avoidStopAndReverseOrders; }
			set { avoidStopAndReverseOrders = value; }
		}

		public bool SILENT
		{
			get { return this.silent; }
			set { this.silent = value; }
		}

		public bool SnapshotsEnabled
		{
			get { return snapshotsEnabled; }
			set { this.snapshotsEnabled = value; }
		}

		public StrategyMarketSessionTimesMode MarketSessionTimesMode
		{
			get { return marketSessionTimesMode; }
			set { this.marketSessionTimesMode = value; }
		}
		
		public List<CustomMarketSessionTimes> CustomSessions
		{
			get { return customSessions; }
			set { this.customSessions = value; }
		}

		public ChainViewMode ChainView
		{
			get { return chainView; }
			set { chainView = value; }
		}

		public int HistoryDataMovingAveragePeriods
		{
			set
			{
				// Keeps the period between 2 and one less than NUM_POINTS_PER_TIMEFRAME. For
				// example, 1 is stored as 2, and any value at or above the point count is stored
				// as that count minus one.
				if (value < 2)
					value = 2;
				if (value >= MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME)
					historyDataMovingAveragePeriods = MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME - 1;
				else
					historyDataMovingAveragePeriods = value;
			}
			get { return historyDataMovingAveragePeriods; }
		}

		public bool VerifyOptionsBidAskDistanceInTicks
		{
			set { if (Filters != null) Filters.VerifyOptionsBidAskDistanceInTicks = value; }
			get { return Filters?.VerifyOptionsBidAskDistanceInTicks ?? false; }
		}
		public int MaxOptionsBidAskDistanceInTicks
		{
			set { if (Filters != null) Filters.MaxOptionsBidAskDistanceInTicks = value; }
			get { return Filters?.MaxOptionsBidAskDistanceInTicks ?? 20; }
		}

		/// <summary>
		/// The setter is private, so the object is replaced only by the constructors, CopyFrom and
		/// DeserializeSettings. Replacing it discards any flags set through the wrapper properties
		/// beforehand.
		/// </summary>
		public PriceFilters Filters { get => filters; private set => filters = value; }

		public WhatIfSettlementMethod WhatIfSettlementMethod
		{
			get { return this.whatIfSettlementMethod; }
			set { this.whatIfSettlementMethod = value; }
		}

		public NotionalMode? NotionalMode
		{
			get { return this.notionalMode; }
			set { this.notionalMode = value; }
		}

		#endregion public interface

		#region public constructors

		/// <summary>
		/// Sets the defaults that DeserializeSettings relies on for fields missing from older
		/// versions. Filters is created here, so the filter wrappers work on a fresh instance.
		/// </summary>
		public StrategySettings()
		{
			this.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_99;
			this.HoldingPeriod = 7;
			this.MarginMultiplierPercent = 100.0;
			this.HedgingPlaceMode = AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING;
			this.DisableTheoreticals = true;
			this.ProcessOrdersOnlyFromThisStrategy = true;
			this.CanExecuteManualOrders = true;
			this.HistoryDataSettings = new PortfolioViewHistoryDataSettings(true);
			this.AutoHedgeIntervalSeconds = DEFAULT_AUTOHEDGE_INTERVAL_SECONDS;
			this.MontecarloDays = -1;
			this.MontecarloStandardDeviations = 2.0;
			this.MontecarloETFStandardDeviations = 3.0;
			this.SnapshotsEnabled = true;
			this.MarketSessionTimesMode = StrategyMarketSessionTimesMode.SYMBOL_MANAGER;
			this.CustomSessions = new List<CustomMarketSessionTimes>();
			this.ChainView = ChainViewMode.Normal;
			this.Filters = new PriceFilters();
			this.settingsInitialized = true;
			// Overrides the earlier true with the global setting, so a new instance, and every
			// deserialized one, starts from the application-wide snapshots choice.
			this.SnapshotsEnabled = beeSettings.Iceberg.Strategy.SnapshotsEnabled;
		}

		/// <summary>
		/// Repeats the default block of the parameterless constructor but not the global snapshots
		/// lookup; CopyFrom then takes SnapshotsEnabled and the other values from rhs. A null rhs
		/// leaves only the defaults.
		/// </summary>
		public StrategySettings (StrategySettings rhs)
		{
			this.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_99;
			this.HoldingPeriod = 7;
			this.MarginMultiplierPercent = 100.0;
			this.HedgingPlaceMode = AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING;
			this.DisableTheoreticals = true;
			this.ProcessOrdersOnlyFromThisStrategy = true;
			this.CanExecuteManualOrders = true;
			this.HistoryDataSettings = new PortfolioViewHistoryDataSettings(true);
			this.AutoHedgeIntervalSeconds = DEFAULT_AUTOHEDGE_INTERVAL_SECONDS;
			this.MontecarloDays = -1;
			this.MontecarloStandardDeviations = 2.0;
			this.MontecarloETFStandardDeviations = 3.0;
			this.SnapshotsEnabled = true;
			this.MarketSessionTimesMode = StrategyMarketSessionTimesMode.SYMBOL_MANAGER;
			this.CustomSessions = new List<CustomMarketSessionTimes>();
			this.ChainView = ChainViewMode.Normal;
			this.Filters = new PriceFilters();
			this.settingsInitialized = true;
			CopyFrom(rhs);
		}

		#endregion public constructors
		#region copy

		/// <summary>
		/// A null rhs is ignored. Mutable members (smart move, history settings, custom sessions,
		/// filters) get new instances, so later edits to one copy do not reach the other. The owner
		/// and the suppressed-hedge flag are not carried over.
		/// </summary>
		public virtual void CopyFrom(StrategySettings rhs)
		{
			if (rhs == null)
				return;

			WHATIF = rhs.WHATIF;
			STRATEGY_SEARCH = rhs.STRATEGY_SEARCH;
			EventsEnabled = rhs.EventsEnabled;

			TickTimeout = rhs.TickTimeout;
			// Copies the field directly, so the GlobalHedgeEnable setter's change check, AutoHedge
			// handler and log line do not run.
			hedgeEnabled = rhs.hedgeEnabled;
			HedgeMode = rhs.HedgeMode;
			HedgeFrequency = rhs.HedgeFrequency;
			HedgeFrequencyValue = rhs.HedgeFrequencyValue;
			DeltaHedge = rhs.DeltaHedge;
			GlobalAlertsEnable = rhs.GlobalAlertsEnable;

			// These writes go into this instance's current Filters object. When rhs.Filters is not
			// null, the copy made further down replaces that object, so rhs's filter values win.
			VerifyZeroTick = rhs.VerifyZeroTick;
			VerifyTickTimeout = rhs.VerifyTickTimeout;
			VerifyOptionLastPrice = rhs.VerifyOptionLastPrice;
			VerifyBidAskPricesMustBeDifferent = rhs.VerifyBidAskPricesMustBeDifferent;
			VerifyTimeSession = rhs.VerifyTimeSession;

			ConfidenceLevel = rhs.ConfidenceLevel;
			HoldingPeriod = rhs.HoldingPeriod;

			MarginMultiplierPercent = rhs.MarginMultiplierPercent;

			// Builds a new OrderSmartMove so the two settings objects do not share one.
			if (rhs.HedgingSmartMove == null)
				HedgingSmartMove = null;
			else
				HedgingSmartMove = new OrderSmartMove(rhs.HedgingSmartMove);

			HedgingPlaceMode = rhs.HedgingPlaceMode;
			// Reads the getter, so a disconnected underlying on rhs's owner is copied as
			// UNDERLYING_NO_DIVIDENDS rather than as rhs's stored mode.
			MoneynessMode = rhs.MoneynessMode;
			UseTheoreticalsInOffSession = rhs.UseTheoreticalsInOffSession;

			// Direct field copies; the interval skips the 1..60 clamp of
			// AutoFinalizeIntervalMinutes.
			autoFinalizeByInterval = rhs.autoFinalizeByInterval;
			autoFinalizeIntervalMinutes = rhs.autoFinalizeIntervalMinutes;
			DisableTheoreticals = rhs.DisableTheoreticals;

			AutoFinalizePaperTrading = rhs.AutoFinalizePaperTrading;
			ProcessOrdersOnlyFromThisStrategy = rhs.ProcessOrdersOnlyFromThisStrategy;
			CanExecuteManualOrders = rhs.CanExecuteManualOrders;
			HistoryDataSettings = new PortfolioViewHistoryDataSettings(rhs.HistoryDataSettings);

			AutoHedgeIntervalSeconds = rhs.AutoHedgeIntervalSeconds;
			
			MontecarloDays = rhs.MontecarloDays;
			MontecarloStandardDeviations = rhs.MontecarloStandardDeviations;
			MontecarloETFStandardDeviations = rhs.MontecarloETFStandardDeviations;

			AvoidStopAndReverseOrders = rhs.AvoidStopAndReverseOrders;
			SnapshotsEnabled = rhs.SnapshotsEnabled;

			MarketSessionTimesMode = rhs.MarketSessionTimesMode;
			ChainView = rhs.ChainView;
			// When rhs has no list, this instance keeps its own list; otherwise each entry is
			// copied into a new list.
			if (rhs.CustomSessions != null)
			{
				CustomSessions = new List<CustomMarketSessionTimes>();
				foreach (CustomMarketSessionTimes item in rhs.CustomSessions)
					CustomSessions.Add(new CustomMarketSessionTimes(item));
			}

			// Goes through the clamping setter, so an out-of-range value on rhs is corrected here.
			HistoryDataMovingAveragePeriods = rhs.HistoryDataMovingAveragePeriods;
			VerifyOptionsBidAskDistanceInTicks = rhs.VerifyOptionsBidAskDistanceInTicks;
			MaxOptionsBidAskDistanceInTicks = rhs.MaxOptionsBidAskDistanceInTicks;

			// When rhs has no filters, the existing Filters object stays in place with the Verify
			// values copied above.
			if (rhs.Filters != null)
				Filters = new PriceFilters(rhs.Filters);

			WhatIfSettlementMethod = rhs.WhatIfSettlementMethod;
			NotionalMode = rhs.NotionalMode;
		}

		#endregion copy
		#region public static

		/// <summary>
		/// Maps a confidence level to the standard normal quantile used as its number of standard
		/// deviations, for example CONFIDENCE_95 to 1.96. Any level not listed falls through to the
		/// 99% value.
		/// </summary>
		public static double GetVARStandardDeviation(VARConfidenceLevel level)
		{
			switch (level)
			{
				case VARConfidenceLevel.CONFIDENCE_90:
					return 1.6449;
				case VARConfidenceLevel.CONFIDENCE_95:
					return 1.96;
				case VARConfidenceLevel.CONFIDENCE_99:
					return 2.5758;
				case VARConfidenceLevel.CONFIDENCE_9999:
					return 3.8906;
				case VARConfidenceLevel.x97dot5:
					return 2.2414;
				case VARConfidenceLevel.x99dot5:
					return 2.807;
			}
			return 2.5758;
		}

		/// <summary>
		/// Fits a spline through the 90, 95, 99 and 99.99 percent points and evaluates it at level.
		/// For example, 99.0 returns the knot value 2.5758, and levels between knots are
		/// interpolated by the Spline class. The 97.5 and 99.5 enum values are not used as knots.
		/// </summary>
		public static double GetVARStandardDeviation(double level)
		{
			Spline Value = new Spline();

			Value.Add(90.0, GetVARStandardDeviation(VARConfidenceLevel.CONFIDENCE_90));
			Value.Add(95.0, GetVARStandardDeviation(VARConfidenceLevel.CONFIDENCE_95));
			Value.Add(99.0, GetVARStandardDeviation(VARConfidenceLevel.CONFIDENCE_99));
			Value.Add(99.99, GetVARStandardDeviation(VARConfidenceLevel.CONFIDENCE_9999));
			return Value.Get(level);
		}

		#endregion public static

		#region public IO

		/// <summary>
		/// A null writer writes nothing. The fields go into a private memory buffer first, and that
		/// buffer is passed to LoadSave.Write, which DeserializeSettings undoes with LoadSave.Read.
		/// </summary>
		internal void SerializeSettings(BinaryWriter Writer)
		{
			if (Writer == null)
				return;

			using (var memory = new MemoryStream())
			using (BinaryWriter writer = new BinaryWriter(memory))
			{
				writer.Write(MAGIC);
				writer.Write(VERSION);

				// From here on, the order and the types must match DeserializeSettings exactly.
				// Enums are stored as Int32, TickTimeout as Int64, and flags as single booleans.
				writer.Write(WHATIF);
				writer.Write(EventsEnabled);
				writer.Write(TickTimeout);
				writer.Write(hedgeEnabled);
				writer.Write((int)HedgeMode);
				writer.Write((int)HedgeFrequency);
				writer.Write(HedgeFrequencyValue);
				writer.Write(DeltaHedge);
				writer.Write(GlobalAlertsEnable);
				
				// Written through the wrappers, so with a null Filters the defaults (25.0, true,
				// and so on) are what gets stored.
				writer.Write(MaxOptionBidAskSpreadPercent);
				writer.Write(VerifyZeroTick);
				writer.Write(VerifyTickTimeout);
				writer.Write(VerifyOptionLastPrice);
				writer.Write(VerifyUnderlyingBidAsk);
				writer.Write(VerifyTimeSession);
				writer.Write(VerifyOptionBidAskSpread);

				writer.Write((int)ConfidenceLevel);
				writer.Write(HoldingPeriod);
				writer.Write(MarginMultiplierPercent);
				writer.Write((int)HedgingPlaceMode);
				// The raw field is written, not the connection-dependent getter, so a temporary
				// UNDERLYING_NO_DIVIDENDS override is not persisted.
				writer.Write((int)moneynessMode);
				writer.Write(UseTheoreticalsInOffSession);
				writer.Write(autoFinalizeByInterval);
				writer.Write(autoFinalizeIntervalMinutes);
				writer.Write(DisableTheoreticals);
				writer.Write(AutoFinalizePaperTrading);
				// Relies on a BinaryWriter extension that DeserializeSettings pairs with
				// ReadOrderSmartMove.
				writer.Write(HedgingSmartMove);
				writer.Write(ProcessOrdersOnlyFromThisStrategy);
				writer.Write(CanExecuteManualOrders);
				writer.Write(STRATEGY_SEARCH);
				// A fixed 0.0 fills the slot that DeserializeSettings reads as a hedge threshold
				// for version > 4. Because 0.0 is not above double.Epsilon, the reader leaves
				// HedgeFrequency as read earlier.
				writer.Write(0.0);
				galdaLio.Serialization.SerializationSupport.WritePortfolioViewHistoryDataSettings(writer, HistoryDataSettings);
				writer.Write(MontecarloDays);
				writer.Write(MontecarloStandardDeviations);
				writer.Write(AutoHedgeIntervalSeconds);
				writer.Write(MontecarloETFStandardDeviations);
				writer.Write(AvoidStopAndReverseOrders);
				writer.Write(SnapshotsEnabled);
				writer.Write((int)MarketSessionTimesMode);
				// A null list is stored as a count of 0, which reads back as an empty list from
				// the constructor.
				if (CustomSessions == null)
					writer.Write(0);
				else
				{
					writer.Write(CustomSessions.Count);
					foreach (CustomMarketSessionTimes item in CustomSessions)
						galdaLio.Serialization.SerializationSupport.WriteCustomMarketSessionTimes(writer, item);
				}
				writer.Write((int)ChainView);
				writer.Write(HistoryDataMovingAveragePeriods);				
				writer.Write(VerifyOptionsBidAskDistanceInTicks);
				writer.Write(MaxOptionsBidAskDistanceInTicks);
				writer.Write(VerifyBidAskPricesMustBeDifferent);
				galdaLio.Serialization.SerializationSupport.Write(writer, Filters);

				writer.Write((int)WhatIfSettlementMethod);
				// The presence flag is always written; the Int32 follows only when it is true, and
				// the reader tests the flag the same way.
				writer.Write(NotionalMode.HasValue);
				if (NotionalMode.HasValue)
					writer.Write((int)NotionalMode.Value);

				LoadSave.Write(Writer, memory);
			}
		}

		/// <summary>
		/// Returns null for a null reader or a wrong magic number. The block is read fully into
		/// memory and rewound before parsing, and the parse fills a new instance, so fields absent
		/// from older versions keep the constructor defaults.
		/// </summary>
		internal static StrategySettings DeserializeSettings(BinaryReader reader)
		{
			if (reader == null)
				return null;

			using (MemoryStream memory = new MemoryStream())
			{
				LoadSave.Read(reader, memory);
				memory.Seek(0, SeekOrigin.Begin);
				using (BinaryReader buffer = new BinaryReader(memory))
				{
					int magic = buffer.ReadInt32();
					if (magic != MAGIC)
						return null;

					int version = buffer.ReadInt32();
					bool early_close = false;
					StrategySettings settings = new StrategySettings();

					// Blocks guarded by version < 15 consume values that older formats stored at
					// these positions, so the next reads stay aligned.
					if (version < 15)
						buffer.ReadBoolean();

					settings.WHATIF = buffer.ReadBoolean();
					settings.EventsEnabled = buffer.ReadBoolean();

					if (version < 15)
						buffer.ReadBoolean();

					settings.TickTimeout = buffer.ReadInt64();
					settings.hedgeEnabled = buffer.ReadBoolean();
					settings.HedgeMode = (HedgeMode)buffer.ReadInt32();
					settings.HedgeFrequency = (HedgeFrequency)buffer.ReadInt32();
					settings.HedgeFrequencyValue = buffer.ReadDouble();
					settings.DeltaHedge = buffer.ReadBoolean();

					if (version < 15)
					{
						buffer.ReadBoolean();
						buffer.ReadBoolean();
						buffer.ReadBoolean();
						buffer.ReadBoolean();
						buffer.ReadInt32();
						buffer.ReadBoolean();
						buffer.ReadBoolean();
						buffer.ReadBoolean();
					}

					settings.GlobalAlertsEnable = buffer.ReadBoolean();

					if (version < 15)
					{
						buffer.ReadBoolean();
						buffer.ReadBoolean();
						buffer.ReadBoolean();
						buffer.ReadBoolean();
						buffer.ReadDouble();
						buffer.ReadDouble();
						buffer.ReadDouble();
						buffer.ReadDouble();
						buffer.ReadInt32();
						buffer.ReadBoolean();
						buffer.ReadBoolean();
						buffer.ReadDouble();
						buffer.ReadBoolean();
						buffer.ReadInt32();
						buffer.ReadDouble();
					}

					settings.MaxOptionBidAskSpreadPercent = buffer.ReadDouble();
					settings.VerifyZeroTick = buffer.ReadBoolean();
					settings.VerifyTickTimeout = buffer.ReadBoolean();
					settings.VerifyOptionLastPrice = buffer.ReadBoolean();
					settings.VerifyUnderlyingBidAsk = buffer.ReadBoolean();
					settings.VerifyTimeSession = buffer.ReadBoolean();
					settings.VerifyOptionBidAskSpread = buffer.ReadBoolean();

					if (version < 15)
					{
						buffer.ReadString();
						buffer.ReadBoolean();
					}

					settings.ConfidenceLevel = (VARConfidenceLevel)buffer.ReadInt32();
					settings.HoldingPeriod = buffer.ReadInt32();
					settings.MarginMultiplierPercent = buffer.ReadDouble();
					settings.HedgingPlaceMode = (AutoOrdersPlaceMode)buffer.ReadInt32();

					// Kept for versions 10 and below, where it chooses the session mode: true
					// gives SYMBOL_MANAGER, false gives ALWAYS_ON.
					if (version < 15)
						early_close = buffer.ReadBoolean();

					settings.moneynessMode = (StrategyMoneynessMode)buffer.ReadInt32();
					settings.UseTheoreticalsInOffSession = buffer.ReadBoolean();

					// Formats before version 12 held an extra double here and a DateTime list
					// after the smart move; both are read and dropped.
					if (version < 12)
						buffer.ReadDouble();

					settings.autoFinalizeByInterval = buffer.ReadBoolean();
					settings.autoFinalizeIntervalMinutes = buffer.ReadInt32();
					settings.DisableTheoreticals = buffer.ReadBoolean();
					settings.AutoFinalizePaperTrading = buffer.ReadBoolean();
					settings.HedgingSmartMove = buffer.ReadOrderSmartMove();

					if (version < 12)
						LoadSave.ReadObject<List<DateTime>>(buffer);

					// From here on, each field is read only when the version is newer than the one
					// that introduced it. For example, a version 3 block reads the two order flags
					// but stops before STRATEGY_SEARCH.
					if (version > 1)
						settings.ProcessOrdersOnlyFromThisStrategy = buffer.ReadBoolean();

					if (version > 2)
						settings.CanExecuteManualOrders = buffer.ReadBoolean();

					if (version > 3)
						settings.STRATEGY_SEARCH = buffer.ReadBoolean();

					if (version > 4)
					{
						// A threshold above double.Epsilon switches the hedge frequency to
						// threshold mode with that value. The 0.0 that SerializeSettings writes
						// leaves the values read earlier.
						double threshold = buffer.ReadDouble();
						if (threshold > double.Epsilon)
						{
							settings.HedgeFrequency = HedgeFrequency.HEDGE_FREQ_THRESHOLD;
							settings.HedgeFrequencyValue = threshold;
						}
					}

					if (version > 5)
						settings.HistoryDataSettings = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewHistoryDataSettings(buffer);

					if (version > 6)
					{
						settings.MontecarloDays = buffer.ReadInt32();
						settings.MontecarloStandardDeviations = buffer.ReadDouble();
						settings.AutoHedgeIntervalSeconds = buffer.ReadInt32();
					}

					if (version > 7)
						settings.MontecarloETFStandardDeviations = buffer.ReadDouble();

					if (version > 8)
						settings.AvoidStopAndReverseOrders = buffer.ReadBoolean();

					if (version > 9)
						settings.SnapshotsEnabled = buffer.ReadBoolean();

					// From version 11 the session mode is stored along with the custom session
					// list. For older blocks the mode is derived from early_close, which is only
					// read for versions below 15.
					if (version > 10)
					{
						settings.MarketSessionTimesMode = (StrategyMarketSessionTimesMode)buffer.ReadInt32();

						var count = buffer.ReadInt32();
						// A count of 0 or less reads no entries, and entries that come back null
						// are skipped, so the list may end up shorter than the count.
						if (count > 0)
						{
							if (settings.CustomSessions == null)
								settings.CustomSessions = new List<CustomMarketSessionTimes>();
							for (int i = 0; i < count; i++)
							{
								var item = galdaLio.Serialization.SerializationSupport.ReadCustomMarketSessionTimes(buffer);
								if (item != null)
									settings.CustomSessions.Add(item);
							}
						}
					}
					else
						settings.MarketSessionTimesMode = early_close ? StrategyMarketSessionTimesMode.SYMBOL_MANAGER : StrategyMarketSessionTimesMode.ALWAYS_ON;

					if (version > 12)
						settings.ChainView = (ChainViewMode)buffer.ReadInt32();

					if (version > 13)
						settings.HistoryDataMovingAveragePeriods = buffer.ReadInt32();

					if (version > 15)
					{
						settings.VerifyOptionsBidAskDistanceInTicks = buffer.ReadBoolean();
						settings.MaxOptionsBidAskDistanceInTicks = buffer.ReadInt32();
					}

					if (version > 16)
						settings.VerifyBidAskPricesMustBeDifferent = buffer.ReadBoolean();

					// For version 18 and later, the filters read here replace the object that the
					// wrapper reads above wrote into.
					if (version > 17)
						settings.Filters = galdaLio.Serialization.SerializationSupport.ReadPriceFilters(buffer);

					if (version > 18)
						settings.WhatIfSettlementMethod = (WhatIfSettlementMethod)buffer.ReadInt32();

					// Short-circuit order matters: for version 19 and below the presence flag is
					// not read at all.
					if ((version > 19) && (buffer.ReadBoolean()))
						settings.NotionalMode = (DataFeed.NotionalMode)buffer.ReadInt32();

					// When the global settings say not to restore hedging, a saved enabled flag is
					// cleared and remembered in HedgingWasEnabled, so the Owner setter can
					// announce it later.
					if (settings.hedgeEnabled && !beeSettings.Iceberg.Strategy.RestoreHedging)
					{
						settings.HedgingWasEnabled = true;
						settings.hedgeEnabled = false;
					}

					// Runs after the hedge flag may have been cleared, so the log line reflects
					// the final state.
					settings.CheckLoadedSettings();
					return settings;
				}
			}
		}

		/// <summary>
		/// Called only at the end of DeserializeSettings. It logs an enabled hedge and replaces a
		/// null HistoryDataSettings with defaults, so callers never see that member null after
		/// loading.
		/// </summary>
		private void CheckLoadedSettings()
		{
			if (GlobalHedgeEnable)
			{
				// Freshly deserialized settings have no owner, so the name in this log line is
				// empty there.
				string name = (Owner != null) ? Owner.Name : string.Empty;
				Logger.Main.Debug($"{name} - Hedge Enabled");
			}

			if (HistoryDataSettings == null)
				HistoryDataSettings = new PortfolioViewHistoryDataSettings(true);
		}

		#endregion public IO
	}
}
