/*
 * Exposes a strategy's asset-currency profit and loss, Greeks, margin, dividend figures and alert
 * state as properties. Most accessors forward directly to the shared simulationParameters object,
 * and the rest read and write members of this partial class, so any other code that writes those
 * members changes what these properties report. Most setters are private, so the values are filled
 * in by other members of the class. The public write paths are Changed, TargetCap,
 * SearchStrategyID, DynamicRecalcInterval, QuickAlertsEnabled and InitialExposure. Properties that
 * read MainUnderlying, Settings or DividendData return a fixed default when that object is null
 * instead of throwing.
 */
using calneVo;
using galdaLio;
using galdaLio.Hedging;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using DataFeed;
using System;
using System.ComponentModel;
using System.Drawing;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Properties

        /// <summary>
        /// The value is stored on simulationParameters rather than on this instance, so it is
        /// shared by any holder of that object.
        /// </summary>
        public bool HasBasketTrades
        {
            get { return simulationParameters.HasBasketTrades; }
            private set { simulationParameters.HasBasketTrades = value; }
        }

        /// <summary>
        /// TargetCap sets this flag to true whenever it stores a new cap; nothing in this file
        /// clears it.
        /// </summary>
        public bool Changed
        {
            // Both accessors lock on this instance, so they serialize with any other code that
            // locks the same object. The getter reads and the setter writes fullRecalcNeeded.
            get
            {
                lock (this)
                    return fullRecalcNeeded;
            }
            set
            {
                lock (this)
                    fullRecalcNeeded = value;
            }
        }

        public double UnderlyingsUnRealized_AssetCurrency
        {
            get { return simulationParameters.UnderlyingsUnRealized; }
            private set { simulationParameters.UnderlyingsUnRealized = value; }
        }
        public double UnderlyingsRealized_AssetCurrency
        {
            get { return simulationParameters.UnderlyingsRealized; }
            private set { simulationParameters.UnderlyingsRealized = value; }
        }
        /// <summary>
        /// Unlike its simulationParameters-backed neighbours, this value is kept in the feeTotal
        /// member.
        /// </summary>
        public double UnderlyingsBrokerCosts
        {
            get { return feeTotal; }
            private set { feeTotal = value; }
        }
        public double UnderlyingsDelta_AssetCurrency
        {
            get { return simulationParameters.UnderlyingsDelta; }
            private set { simulationParameters.UnderlyingsDelta = value; }
        }
        /// <summary>
        /// The value is kept in the CachedTheta member, so any write to CachedTheta elsewhere also
        /// changes what this property returns.
        /// </summary>
        public double UnderlyingsMarkToMarket_AssetCurrency
        {
            get { return CachedTheta; }
            private set { CachedTheta = value; }
        }

        /// <summary>
        /// The option figures from here through MaxOpenPositionProfit are kept in members of this
        /// class (CachedAsk, cachedStep, equityValue, buyingPower, estimatedPayoff, cachedPrice),
        /// not in simulationParameters.
        /// </summary>
        public double OptionsUnRealized_AssetCurrency
        {
            get { return CachedAsk; }
            private set { CachedAsk = value; }
        }
        public double OptionsRealized_AssetCurrency
        {
            get { return cachedStep; }
            private set { cachedStep = value; }
        }
        public double OptionsBrokerCosts
        {
            get { return equityValue; }
            private set { equityValue = value; }
        }
        public double OptionsDelta_AssetCurrency
        {
            get { return buyingPower; }
            private set { buyingPower = value; }
        }
        public double OptionsMarkToMarket_AssetCurrency
        {
            get { return estimatedPayoff; }
            private set { estimatedPayoff = value; }
        }

        public double MaxOpenPositionProfit_AssetCurrency
        {
            get { return cachedPrice; }
            private set { cachedPrice = value; }
        }
        /// <summary>
        /// Category, Sector and MarketsNames each return an empty string when there is no main
        /// underlying, so callers never receive null from them.
        /// </summary>
        public string Category
        {
            get
            {
                return MainUnderlying == null ? string.Empty : MainUnderlying.Category;
            }
        }
        public string Sector
        {
            get
            {
                return MainUnderlying == null ? string.Empty : MainUnderlying.Sector;
            }
        }
        public string MarketsNames
        {
            get
            {
                return MainUnderlying == null ? string.Empty : MainUnderlying.MarketsNames;
            }
        }

        /// <summary>
        /// RealizedTheta below uses cachedAsk, which differs only by case from the CachedAsk member
        /// behind OptionsUnRealized. C# treats them as two separate identifiers.
        /// </summary>
        public double RealizedDelta_AssetCurrency
        {
            get { return excessLiquidity; }
            private set { excessLiquidity = value; }
        }
        public double RealizedTheta_AssetCurrency
        {
            get { return cachedAsk; }
            private set { cachedAsk = value; }
        }
        public double RealizedVega_AssetCurrency
        {
            get { return grossExposure; }
            private set { grossExposure = value; }
        }
        /// <summary>
        /// Rho and Gamma in both the realized and unrealized groups are kept on
        /// simulationParameters. The other realized and unrealized Greeks are kept in members of
        /// this class.
        /// </summary>
        public double RealizedRho_AssetCurrency
        {
            get { return simulationParameters.RealizedRho; }
            private set { simulationParameters.RealizedRho = value; }
        }
        public double RealizedGamma_AssetCurrency
        {
            get { return simulationParameters.RealizedGamma; }
            private set { simulationParameters.RealizedGamma = value; }
        }

        public double UnRealizedDelta_AssetCurrency
        {
            get { return simulationParameters.UnRealizedDelta; }
            private set { simulationParameters.UnRealizedDelta = value; }
        }
        public double UnRealizedTheta_AssetCurrency
        {
            get { return netExposure; }
            private set { netExposure = value; }
        }
        public double UnRealizedVega_AssetCurrency
        {
            get { return longExposure; }
            private set { longExposure = value; }
        }
        public double UnRealizedRho_AssetCurrency
        {
            get { return simulationParameters.UnRealizedRho; }
            private set { simulationParameters.UnRealizedRho = value; }
        }

        public double UnRealizedGamma_AssetCurrency
        {
            get { return shortExposure; }
            private set { shortExposure = value; }
        }

        public double MarginBaseline_AssetCurrency
        {
            get { return hedgeRatio; }
            private set { hedgeRatio = value; }
        }
        /// <summary>
        /// Without Settings the baseline is returned unchanged; otherwise it is scaled by a
        /// percentage. For example, a baseline of 2000 with MarginMultiplierPercent 150 gives 2000
        /// * 150 / 100 = 3000, and 0 percent gives 0.
        /// </summary>
        public double MarginAdjusted_AssetCurrency
        {
            get
            {
                return Settings == null
                            ? MarginBaseline_AssetCurrency
                            : MarginBaseline_AssetCurrency * Settings.MarginMultiplierPercent / 100d;
            }
        }

        /// <summary>
        /// The value is kept in the hedgeTarget member.
        /// </summary>
        public double DeltaProtect_AssetCurrency
        {
            get { return hedgeTarget; }
            private set { hedgeTarget = value; }
        }

        public DateTime LastTickTime
        {
            get { return simulationParameters.LastTickTime; }
            private set { simulationParameters.LastTickTime = value; }
        }

        /// <summary>
        /// The colour is kept in the hedgeColor member and can only be set from inside this class.
        /// </summary>
        public Color StatusColor
        {
            get { return hedgeColor; }
            private set { hedgeColor = value; }
        }

        /// <summary>
        /// Dividends
        /// </summary>
        public double ExpectedDividends_AssetCurrency
        {
            // Every dividend property returns a neutral value when DividendData is null: 0 for
            // amounts and yield, DateTime.MinValue for dates and positive infinity for the day
            // count.
            get
            {
                return simulationParameters.DividendData == null ? 0 : simulationParameters.DividendData.TotalExpectedAmount;
            }
        }
        public double RealizedDividends_AssetCurrency
        {
            get
            {
                return simulationParameters.DividendData == null ? 0 : simulationParameters.DividendData.TotalRealizedAmount;
            }
        }
        /// <summary>
        /// Callers should read DateTime.MinValue as meaning that no dividend data exists, not as a
        /// real date.
        /// </summary>
        public DateTime NextDividendDate
        {
            get
            {
                return simulationParameters.DividendData == null ? DateTime.MinValue : simulationParameters.DividendData.DividendDate;
            }
        }
        public DateTime LastRealizedDividendDate
        {
            get
            {
                return simulationParameters.DividendData == null ? DateTime.MinValue : simulationParameters.DividendData.LastDividendDate;
            }
        }
        public double DividendYield
        {
            get
            {
                return simulationParameters.DividendData == null ? 0 : simulationParameters.DividendData.DividendYield;
            }
        }
        /// <summary>
        /// Positive infinity is returned when there is no data, so a test such as days &lt;
        /// threshold is false, and no dividend ever looks imminent.
        /// </summary>
        public double DaysToNextDividendDate
        {
            get
            {
                return simulationParameters.DividendData == null ? double.PositiveInfinity : simulationParameters.DividendData.DaysForward;
            }
        }

        /// <summary>
        /// Returns null when there is no main underlying, so callers must check the result before
        /// using the feed.
        /// </summary>
        public IDataFeed MainUnderlyingDataFeed
        {
            get
            {
                return MainUnderlying == null ? null : MainUnderlying.DataFeed;
            }
        }

        /// <summary>
        /// The type test fails both for null and for an object that is not an Underlying, and in
        /// either case an empty string is returned.
        /// </summary>
        public string MainUnderlyingName
        {
            get
            {
                return MainUnderlying is Underlying ? MainUnderlying.Name : string.Empty;
            }
        }

        /// <summary>
        /// This is an alias for StrategyId: reading or writing it reads or writes StrategyId
        /// directly.
        /// </summary>
        public Guid SearchStrategyID
        {
            get { return StrategyId; }
            set { StrategyId = value; }
        }

        /// <summary>
        /// When no Settings object is present, manual orders are allowed by default.
        /// </summary>
        public bool CanExecuteManualOrders
        {
            get
            {
                return Settings == null ? true : Settings.CanExecuteManualOrders;
            }
        }

        public bool HasQuickAlerts
        {
            get { return simulationParameters.HasQuickAlerts; }
            private set { simulationParameters.HasQuickAlerts = value; }
        }

        /// <summary>
        /// The flag is kept in the isHedgeEnabled member.
        /// </summary>
        public bool HasSignaledQuickAlerts
        {
            get { return isHedgeEnabled; }
            private set { isHedgeEnabled = value; }
        }

        /// <summary>
        /// Publicly settable. The value is kept in the eventsInitialized member.
        /// </summary>
        public bool DynamicRecalcInterval
        {
            get { return eventsInitialized; }
            set { eventsInitialized = value; }
        }

        public MultiTimeframeHistory<PortfolioHistoryData> HistoryData
        {
            get { return portfolioHistory; }
            private set { portfolioHistory = value; }
        }
        
        /// <summary>
        /// Both accessors dereference QuickAlertsFlag without a null check, so
        /// simulationParameters.QuickAlertsFlag must exist before this property is read or written.
        /// </summary>
        public bool QuickAlertsEnabled
        {
            get
            {
                return simulationParameters.QuickAlertsFlag.Value;
            }
            set
            {
                simulationParameters.QuickAlertsFlag.Value = value;
            }
        }

        public double AtNowPercent
        {
            get { return simulationParameters.AtNowPercent; }
            private set { simulationParameters.AtNowPercent = value; }
        }

        public double AtNowPercentOnMaxRisk
        {
            get { return simulationParameters.AtNowPercentOnMaxRisk; }
            private set { simulationParameters.AtNowPercentOnMaxRisk = value; }
        }

        /// <summary>
        /// The sum is recomputed on every read from the two equity properties and is never cached.
        /// </summary>
        public double AtNowEquity_AssetCurrency
        {
            get
            {
                return AtNow_AssetCurrency + RealizedEquity_AssetCurrency;
            }
        }

        public double NextDividendAmount
        {
            get
            {
                return simulationParameters.DividendData == null ? 0 : simulationParameters.DividendData.DividendAmount;
            }
        }

        /// <summary>
        /// The getter returns BaseRealized as it is, which can be NaN after an invalid assignment.
        /// </summary>
        public double TargetCap
        {
            get { return BaseRealized; }
            set
            {
                // A NaN or infinite input clears the cap to NaN. If the cap is already NaN, the
                // setter returns early, so Changed is not raised again.
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    if (double.IsNaN(BaseRealized))
                    {
                        return;
                    }

                    BaseRealized = double.NaN;
                }
                else if (value < double.Epsilon)
                {
                    // Zero and negative inputs are ignored, and the previous cap is kept. For
                    // example, with a cap of 100, assigning -5 or 0 leaves it at 100.
                    return;
                }
                else if ((Math.Abs(BaseRealized - value) < double.Epsilon))
                {
                    // double.Epsilon is the smallest positive double, so this check skips only
                    // values equal or nearly equal to the stored cap. Assigning 100 to a cap of
                    // 100 does nothing. When BaseRealized is NaN, the difference is NaN and the
                    // comparison is false, so a positive value replaces it.
                    return;
                }
                else
                {
                    BaseRealized = value;
                }

                // Reached only when BaseRealized was actually changed: either a new positive value
                // was stored, or the cap became NaN.
                Changed = true;
            }
        }

        /// <summary>
        /// Publicly readable and writable, passed straight through to simulationParameters with no
        /// validation or change flag.
        /// </summary>
        public Spline InitialExposure
        {
            get
            {
                return simulationParameters.InitialExposure;
            }
            set
            {
                simulationParameters.InitialExposure = value;
            }
        }

        public StrategyMonetaryExchangeInfo MonetaryExchangeInfo
        {
            get { return simulationParameters.MonetaryExchangeInfo; }
            private set { simulationParameters.MonetaryExchangeInfo = value; }
        }

        /// <summary>
        /// Delta, Gamma, Theta, Vega, Veta and ColorGreek are kept on simulationParameters. Rho,
        /// Vanna, Vomma, Charm and Speed are kept in members of this class.
        /// </summary>
        public double Delta
        {
            get { return simulationParameters.Delta; }
            private set { simulationParameters.Delta = value; }
        }

        public double Gamma
        {
            get { return simulationParameters.Gamma; }
            private set { simulationParameters.Gamma = value; }
        }

        public double Theta
        {
            get { return simulationParameters.Theta; }
            private set { simulationParameters.Theta = value; }
        }

        public double Vega
        {
            get { return simulationParameters.Vega; }
            private set { simulationParameters.Vega = value; }
        }

        /// <summary>
        /// The value is kept in the dailyReturn member.
        /// </summary>
        public double Rho
        {
            get { return dailyReturn; }
            private set { dailyReturn = value; }
        }

        /// <summary>
        /// The value is kept in the weeklyReturn member.
        /// </summary>
        public double Vanna
        {
            get { return weeklyReturn; }
            private set { weeklyReturn = value; }
        }

        /// <summary>
        /// The value is kept in the monthlyReturn member.
        /// </summary>
        public double Vomma
        {
            get { return monthlyReturn; }
            private set { monthlyReturn = value; }
        }

        /// <summary>
        /// The value is kept in the yearlyReturn member.
        /// </summary>
        public double Charm
        {
            get { return yearlyReturn; }
            private set { yearlyReturn = value; }
        }

        public double Veta
        {
            get { return simulationParameters.Veta; }
            private set { simulationParameters.Veta = value; }
        }

        public double ColorGreek
        {
            get { return simulationParameters.ColorGreek; }
            private set { simulationParameters.ColorGreek = value; }
        }

        /// <summary>
        /// The value is kept in the rollingVolatility member.
        /// </summary>
        public double Speed
        {
            get { return rollingVolatility; }
            private set { rollingVolatility = value; }
        }

        #endregion
    }
}
