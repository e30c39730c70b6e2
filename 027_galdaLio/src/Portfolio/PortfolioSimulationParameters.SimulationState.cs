using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using calneVo;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using galdaLio.Hedging;
using Loader;
using zalneBex;

namespace galdaLio.Portfolio
{
    public partial class PortfolioSimulationParameters
    {
        /// <summary>The run-time state of a strategy's simulation: the fields StrategyContext keeps here.</summary>
        /// <summary>The dividend figures of a strategy the dividend properties read.</summary>
        public class DividendSummary
        {
            public double TotalExpectedAmount, TotalRealizedAmount, DividendYield, DaysForward, DividendAmount;
            public DateTime DividendDate, LastDividendDate;
        }

        /// <summary>The dividend and Monte Carlo figures of the last simulation.</summary>
        public class StrategyStatistics
        {
            public double ExpectedDividends, RealizedDividends, MontecarloMinPrice, MontecarloMaxPrice;
            public DateTime MontecarloExpiry;
        }

        public partial class SimulationState
        {
            public object owner;
            public double ႳႤ;
            public double Ⴗ;
            public double Ⴜ;
            public double ႤႣ;
            public bool isDirty;
            public Color highlightColor;
            public EventHandler<EventArgs> onChanged;
            public EventHandler<EventArgs> onRecalculated;
            public EventHandler<EventArgs> onCompleted;
            public EventHandler<EventArgs> onRefreshed;
            public EventHandler<string> onMessage;
            public EventHandler onStarted;
            public EventHandler onClosed;
            public DateTime valuationDate;
            public Guid stateId;
            public ThreadSafeBool isRunning;
            public double accumulatedError;
            public ThreadSafeBool isBusy;
            public bool isLoaded;
            public DateTime lastRedraw;
            public DateTime lastUpdate;
            public DateTime settlementDate;
            public ConcurrentDictionary<Guid, PayoffHighlightElement> highlightsById;
            public ConcurrentDictionary<DateTime, double> dailyValues;
            public object lockHandle = new object();
            public ThreadSafeObject<System.Threading.Timer> refreshTimer;
            public List<Action> pendingActions;
            public object syncRoot = new object();
            public ThreadSafeBool isDisposed;
            public bool isSuspended;
            public int revision;
            public int ticks;
            public double lastValue;
            public double scaleFactor;
            public bool isActive;
            public galdaLio.Strategies.StrategySettings strategySettings;
            public List<string> symbolNames;
            public PayoffChartTemplate chartTemplate;
            public bool showLegend;
            public string displayTitle;
            public double zoomLevel;
            public StrategyRedrawMode redrawMode;
            public bool isInitialized;
            public bool needsRedraw;
            public bool HasBasketTrades;
            public double UnderlyingsUnRealized;
            public double UnderlyingsRealized;
            public double UnderlyingsDelta;
            public double RealizedRho;
            public double RealizedGamma;
            public double UnRealizedDelta;
            public double UnRealizedRho;
            public DateTime LastTickTime;
            public DividendSummary DividendData;
            public bool HasQuickAlerts;
            public ThreadSafeBool QuickAlertsFlag = new ThreadSafeBool();
            public double AtNowPercent;
            public double AtNowPercentOnMaxRisk;
            public Spline InitialExposure;
            public StrategyMonetaryExchangeInfo MonetaryExchangeInfo;
            public double Delta;
            public double Gamma;
            public double Theta;
            public double Vega;
            public double Veta;
            public double ColorGreek;
            public double TimeValue;
            public double DeltaPercent;
            public double GammaPercent;
            public double VegaPercent;
            public double RhoPercent;
            public double PendingDeltaPercent;
            public double MontecarloMaxRisk;
            public double ValueAtRisk;
            public double AtExpiry;
            public double ToCorrect;
            public double OptionsDelta;
            public double OptionsMarkToMarket;
            public double RealizedVega;
            public double MarginBaseline;
            public StrategyStatistics Statistics;
            public double NotionalDeltaAssetCurrency;
            public double TotalAmountAssetCurrency;
            public double TotalAmount;
            public double DailyPLPercent;
            public double MontecarloMaxRiskChangeAssetCurrency;
            public double MontecarloMaxRiskChange;
            public double MontecarloMaxProfitChange;
            public double CommitmentLongAssetCurrency;
            public double CommitmentShortAssetCurrency;
            public double CommitmentLong;
            public double CommitmentShort;
            public double ValueAtRiskShort;
            public double TheoreticalUnderlyingPriceExcursion;
            public bool TooManySnapshotsInFile;
            public double ExpectancyAssetCurrency;
            public double Expectancy;
            public double UnderlyingsTotalAmount;
            public double UnderlyingsTotalAmountAssetCurrency;
            public double OptionsTotalAmountAssetCurrency;
            public ConcurrentDictionary<Guid, PayoffHighlightElement> PayoffHighlights;
            public ConcurrentDictionary<Option, double> optionPrices;
            // The results of the last calculation: the layout the calculation copies its state into.
            public Loader.PayoffState Results => displayLayout;
            public Color StrategyColor;
            public Boolean InSession;
            public DateTime AtNowAnalysisDate;
            public DateTime AtExpiryAnalysisDate;
            public WhatIfPlan WhatIfPlan;
            public WhatIfPlanSnapshots WhatIfPlanWithSnapshots;
            public ChainViewSettings ChainViewSettings;
            public ConcurrentDictionary<DateTime, double> RealizedEquityPoints;
            public double CurrentPricePayoffFirstExpiry;
            public double Delta_AssetCurrency;
            public double Gamma_AssetCurrency;
            public double Vega_AssetCurrency;
            public double Vanna_AssetCurrency;
            public double Charm_AssetCurrency;
            public double Ultima_AssetCurrency;
            public double TimeValue_AssetCurrency;
            public double DeltaPercent_AssetCurrency;
            public double ThetaPercent_AssetCurrency;
            public double VegaPercent_AssetCurrency;
            public double UpsideBreakEven;
            public double WorkingArea;
            public double WorkingAreaPercent;
            public List<OptionChainTradingClassExpirySelection> Expiries;
            public double MaxProfit_AssetCurrency;
            public double MaxRisk_AssetCurrency;
            public double MontecarloMaxProfit_AssetCurrency;
            public double MontecarloMaxRisk_AssetCurrency;
            public double ExpectedProfit_AssetCurrency;
            public double ReturnRateToExpiry;
            public double UnRealized_AssetCurrency;
            public double AtExpiry_AssetCurrency;
            public double PortfolioValue_AssetCurrency;
            public double AtNow_AssetCurrency;
            public double Realized_AssetCurrency;
            public double UserDefinedRealized;
            public double BrokerCosts;
            public double MaxProfitRisk;
            public double ReferencePrice;
            public double PayoffUpperBound;
            public double MinimumPayoff;
            public double MaximumPayoff;
            public double MinimumExpiryPayoff;
            public double MaximumExpiryPayoff;
            public double ExpectedMove;
            public double Margin;
            public double MarginNet;
        }
    }
}
