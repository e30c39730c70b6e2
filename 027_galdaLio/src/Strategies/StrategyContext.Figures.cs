/*
 * Exposes a strategy's numeric figures (profit and loss, Greeks, margin, commitments, value at
 * risk, Monte Carlo results) as properties over stored values. Most properties read and write a
 * matching member of simulationParameters, while others map onto private fields of this class, and
 * the field behind a property often has an unrelated name. Setters are private, so only code
 * inside StrategyContext changes these figures and outside code can only read them. A few getters
 * derive a value or fall back to a default (1, 0 or DateTime.MinValue) when an optional object
 * such as Settings, Statistics, MonetaryExchangeInfo or the main underlying is missing. Many
 * read-only figures are virtual, so a derived context can supply its own values.
 */
using DataFeed;
using galdaLio.Options;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO.Compression;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Options.PutCallParity;
using galdaLio.Options.FX;
using galdaLio.Hedging;
using galdaLio.Portfolio;
using System.Runtime.CompilerServices;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Reads and writes the sharpeRatio field, so anything inside the class that assigns
        /// sharpeRatio also changes what Ultima reports.
        /// </summary>
        public double Ultima { get => sharpeRatio; private set => sharpeRatio = value; }
        public double Zomma { get => sortinoRatio; private set => sortinoRatio = value; }
        /// <summary>
        /// Forwards to simulationParameters, so this figure lives in that object rather than in a
        /// field here, and it changes whenever that object's TimeValue is assigned.
        /// </summary>
        public double TimeValue { get => simulationParameters.TimeValue; private set => simulationParameters.TimeValue = value; }
        public double DeltaPercent { get => simulationParameters.DeltaPercent; private set => simulationParameters.DeltaPercent = value; }
        public double GammaPercent { get => simulationParameters.GammaPercent; private set => simulationParameters.GammaPercent = value; }
        /// <summary>
        /// Uses the maxDrawdown field as its storage, so ThetaPercent and maxDrawdown are always
        /// the same number.
        /// </summary>
        public double ThetaPercent { get => maxDrawdown; private set => maxDrawdown = value; }
        public double VegaPercent { get => simulationParameters.VegaPercent; private set => simulationParameters.VegaPercent = value; }
        public double RhoPercent { get => simulationParameters.RhoPercent; private set => simulationParameters.RhoPercent = value; }
        public double PendingDeltaPercent { get => simulationParameters.PendingDeltaPercent; private set => simulationParameters.PendingDeltaPercent = value; }
        /// <summary>
        /// MaxProfit and MaxRisk are stored in the varValue and expectedShortfall fields
        /// respectively.
        /// </summary>
        public double MaxProfit { get => varValue; private set => varValue = value; }
        public double MaxRisk { get => expectedShortfall; private set => expectedShortfall = value; }
        public double MontecarloMaxProfit { get => skewness; private set => skewness = value; }
        public double MontecarloMaxRisk { get => simulationParameters.MontecarloMaxRisk; private set => simulationParameters.MontecarloMaxRisk = value; }
        public double ExpectedProfit { get => kurtosis; private set => kurtosis = value; }
        public double SyntheticProfit { get => betaValue; private set => betaValue = value; }
        public double Commitment { get => alphaValue; private set => alphaValue = value; }
        public double ValueAtRisk { get => simulationParameters.ValueAtRisk; private set => simulationParameters.ValueAtRisk = value; }
        public double UnRealized { get => trackingError; private set => trackingError = value; }
        public double AtExpiry { get => simulationParameters.AtExpiry; private set => simulationParameters.AtExpiry = value; }
        public double MarkToMarket { get => informationRatio; private set => informationRatio = value; }
        /// <summary>
        /// Stored in simulationParameters, so it stays with the other simulation figures that live
        /// there.
        /// </summary>
        public double ToCorrect { get => simulationParameters.ToCorrect; private set => simulationParameters.ToCorrect = value; }
        public double PortfolioValue { get => calmarRatio; private set => calmarRatio = value; }
        public double AtNow { get => treynorRatio; private set => treynorRatio = value; }
        public double Realized { get => omegaRatio; private set => omegaRatio = value; }
        public double UnderlyingsUnRealized { get => simulationParameters.UnderlyingsUnRealized; private set => simulationParameters.UnderlyingsUnRealized = value; }
        public double UnderlyingsRealized { get => simulationParameters.UnderlyingsRealized; private set => simulationParameters.UnderlyingsRealized = value; }
        public double UnderlyingsDelta { get => simulationParameters.UnderlyingsDelta; private set => simulationParameters.UnderlyingsDelta = value; }
        public double UnderlyingsMarkToMarket { get => upsideCapture; private set => upsideCapture = value; }
        public double OptionsUnRealized { get => downsideCapture; private set => downsideCapture = value; }
        public double OptionsRealized { get => winRate; private set => winRate = value; }
        public double OptionsDelta { get => simulationParameters.OptionsDelta; private set => simulationParameters.OptionsDelta = value; }
        public double OptionsMarkToMarket { get => simulationParameters.OptionsMarkToMarket; private set => simulationParameters.OptionsMarkToMarket = value; }
        public double MaxOpenPositionProfit { get => lossRate; private set => lossRate = value; }
        public double RealizedDelta { get => averageWin; private set => averageWin = value; }
        public double RealizedTheta { get => averageLoss; private set => averageLoss = value; }
        public double RealizedVega { get => simulationParameters.RealizedVega; private set => simulationParameters.RealizedVega = value; }
        public double RealizedRho { get => profitFactor; private set => profitFactor = value; }
        public double RealizedGamma { get => simulationParameters.RealizedGamma; private set => simulationParameters.RealizedGamma = value; }
        public double UnRealizedDelta { get => peakEquity; private set => peakEquity = value; }
        public double UnRealizedTheta { get => troughEquity; private set => troughEquity = value; }
        public double UnRealizedVega { get => recoveryTime; private set => recoveryTime = value; }
        public double UnRealizedRho { get => simulationParameters.UnRealizedRho; private set => simulationParameters.UnRealizedRho = value; }
        public double UnRealizedGamma { get => drawdownDuration; private set => drawdownDuration = value; }
        /// <summary>
        /// Raw margin figure that MarginAdjusted scales; it is the only margin value with a setter.
        /// </summary>
        public double MarginBaseline { get => simulationParameters.MarginBaseline; private set => simulationParameters.MarginBaseline = value; }
        /// <summary>
        /// Scales MarginBaseline by a percentage from Settings; for example, a baseline of 2000
        /// with MarginMultiplierPercent 150 gives 2000 * 150 / 100 = 3000.
        /// </summary>
        public double MarginAdjusted
        {
            get
            {
                if (Settings != null)
                {
                    return MarginBaseline * Settings.MarginMultiplierPercent / 100d;
                }
                // Without Settings the baseline is returned unscaled, which is the same result as
                // a multiplier of 100.
                return MarginBaseline;
            }
        }
        /// <summary>
        /// DeltaProtect is stored in the startingCapital field.
        /// </summary>
        public double DeltaProtect { get => startingCapital; private set => startingCapital = value; }
        /// <summary>
        /// Returns 0 when simulationParameters has no Statistics, so a caller cannot tell missing
        /// statistics from zero expected dividends.
        /// </summary>
        public double ExpectedDividends
        {
            get
            {
                if (simulationParameters.Statistics != null)
                {
                    return simulationParameters.Statistics.ExpectedDividends;
                }
                return 0;
            }
        }
        /// <summary>
        /// Same fallback as ExpectedDividends: 0 whenever Statistics is null.
        /// </summary>
        public double RealizedDividends
        {
            get
            {
                if (simulationParameters.Statistics != null)
                {
                    return simulationParameters.Statistics.RealizedDividends;
                }
                return 0;
            }
        }
        /// <summary>
        /// Computed on every read by adding RealizedEquity to AtNow, so it follows both values
        /// without being stored.
        /// </summary>
        public double AtNowEquity => AtNow + RealizedEquity;
        public virtual double NotionalDelta_AssetCurrency => simulationParameters.NotionalDeltaAssetCurrency;
        /// <summary>
        /// Virtual, so a derived context can replace it; the base version returns the
        /// payoffLowerBound field.
        /// </summary>
        public virtual double NotionalDelta => payoffLowerBound;
        public virtual double TotalAmount_AssetCurrency => simulationParameters.TotalAmountAssetCurrency;
        public virtual double TotalAmount => simulationParameters.TotalAmount;
        /// <summary>
        /// The base version returns the payoffStep field.
        /// </summary>
        public virtual double DailyPL => payoffStep;
        public virtual double DailyPLPercent => simulationParameters.DailyPLPercent;
        /// <summary>
        /// Returns 0 without Statistics, so a zero minimum price can also mean there is no Monte
        /// Carlo result yet.
        /// </summary>
        public virtual double MontecarloMinPrice
        {
            get
            {
                if (simulationParameters.Statistics != null)
                {
                    return simulationParameters.Statistics.MontecarloMinPrice;
                }
                return 0;
            }
        }
        /// <summary>
        /// Same zero fallback as MontecarloMinPrice when Statistics is null.
        /// </summary>
        public virtual double MontecarloMaxPrice
        {
            get
            {
                if (simulationParameters.Statistics != null)
                {
                    return simulationParameters.Statistics.MontecarloMaxPrice;
                }
                return 0;
            }
        }
        public virtual double MontecarloMaxRiskChange_AssetCurrency => simulationParameters.MontecarloMaxRiskChangeAssetCurrency;
        /// <summary>
        /// The only Monte Carlo change figure that reads a field of this class (cachedValue)
        /// instead of simulationParameters.
        /// </summary>
        public virtual double MontecarloMaxProfitChange_AssetCurrency => cachedValue;
        public virtual double MontecarloMaxRiskChange => simulationParameters.MontecarloMaxRiskChange;
        public virtual double MontecarloMaxProfitChange => simulationParameters.MontecarloMaxProfitChange;
        /// <summary>
        /// Unlike the figures around it, this has a public setter, and it stores the flag in the
        /// isEnabled field.
        /// </summary>
        public virtual bool IsFXStrategy { get => isEnabled; set => isEnabled = value; }
        /// <summary>
        /// DateTime.MinValue stands for no statistics, so callers should compare against it before
        /// using the expiry.
        /// </summary>
        public virtual DateTime MontecarloExpiry
        {
            get
            {
                // The null test comes first because reading the expiry through a null Statistics
                // would throw.
                if (simulationParameters.Statistics == null)
                {
                    return DateTime.MinValue;
                }
                return simulationParameters.Statistics.MontecarloExpiry;
            }
        }
        public virtual double Commitment_Long_AssetCurrency => simulationParameters.CommitmentLongAssetCurrency;
        public virtual double Commitment_Short_AssetCurrency => simulationParameters.CommitmentShortAssetCurrency;
        public virtual double Commitment_Long => simulationParameters.CommitmentLong;
        public virtual double Commitment_Short => simulationParameters.CommitmentShort;
        /// <summary>
        /// The long asset-currency value at risk returns MarginBaseline2, and the long base value
        /// returns MarginBaselineNet on the line below.
        /// </summary>
        public virtual double ValueAtRisk_Long_AssetCurrency => MarginBaseline2;
        public virtual double ValueAtRisk_Short_AssetCurrency => lowerBound;
        public virtual double ValueAtRisk_Long => MarginBaselineNet;
        public virtual double ValueAtRisk_Short => simulationParameters.ValueAtRiskShort;
        /// <summary>
        /// With no MonetaryExchangeInfo the rate reads as 1, so multiplying or dividing an amount
        /// by it leaves the amount unchanged.
        /// </summary>
        public virtual double CurrentExchangeRate { 
            get 
            { 
                if(MonetaryExchangeInfo == null)
                {
                    return 1;
                }
                return MonetaryExchangeInfo.CurrentExchangeRate;
            } 
            set
            {
                // Without MonetaryExchangeInfo an assignment is dropped silently, and the next
                // read still returns 1.
                if(MonetaryExchangeInfo != null)
                {
                    MonetaryExchangeInfo.CurrentExchangeRate = value;
                }
            }
        }
        /// <summary>
        /// Returns the hasName field.
        /// </summary>
        public virtual bool IsChainUpdateRequired => hasName;
        /// <summary>
        /// Returns the cachedKey field.
        /// </summary>
        public virtual string FileName => cachedKey;
        public virtual double DailyPriceChange {
            get
            {
                // The type pattern matches only a non-null Underlying, so a null or differently
                // typed main underlying gives a daily change of 0.
                if (UserDefinedMainUnderlying is Underlying instrument)
                {
                    return instrument.DailyPriceChange;
                }
                return 0;
            }
        }
        public virtual double DailyPriceChangePercent { 
            get
            {
                // Same test as DailyPriceChange, so the absolute and percent changes are either
                // both taken from the instrument or both 0.
                if (UserDefinedMainUnderlying is Underlying instrument)
                {
                    return instrument.DailyPriceChangePercent;
                }
                return 0;
            }
        }
        public virtual double TheoreticalUnderlyingPriceExcursion => simulationParameters.TheoreticalUnderlyingPriceExcursion;
        /// <summary>
        /// Returns the dictionary object itself rather than a copy, so callers that add or remove
        /// entries change the context's own snapshot set.
        /// </summary>
        public Dictionary<DateTime, StrategyContextSnapshot> Snapshots => snapshotsByDate;
        /// <summary>
        /// Holds the most recent snapshot in latestSnapshot; it can be set only from inside the
        /// class.
        /// </summary>
        public StrategyContextSnapshot CurrentSnapshot { get => latestSnapshot; private set => latestSnapshot = value; }
        /// <summary>
        /// Flag kept in simulationParameters next to the other stored figures.
        /// </summary>
        public bool TooManySnapshotsInFile { get => simulationParameters.TooManySnapshotsInFile; private set => simulationParameters.TooManySnapshotsInFile = value; }
        public double Expectancy_AssetCurrency { get => simulationParameters.ExpectancyAssetCurrency; private set => simulationParameters.ExpectancyAssetCurrency = value; }
        public double Expectancy { get => simulationParameters.Expectancy; private set => simulationParameters.Expectancy = value; }
        public double UnderlyingsTotalAmount { get => simulationParameters.UnderlyingsTotalAmount; private set => simulationParameters.UnderlyingsTotalAmount = value; }
        public double UnderlyingsTotalAmount_AssetCurrency { get => simulationParameters.UnderlyingsTotalAmountAssetCurrency; private set => simulationParameters.UnderlyingsTotalAmountAssetCurrency = value; }
        /// <summary>
        /// OptionsTotalAmount is stored in the tradeCount field.
        /// </summary>
        public double OptionsTotalAmount { get => tradeCount; private set => tradeCount = value; }
        public double OptionsTotalAmount_AssetCurrency { get => simulationParameters.OptionsTotalAmountAssetCurrency; private set => simulationParameters.OptionsTotalAmountAssetCurrency = value; }
        /// <summary>
        /// The four unrealized-percent properties on this and the next lines are stored in the
        /// winningTrades, losingTrades, grossProfit and grossLoss fields.
        /// </summary>
        public double UnderlyingsUnRealizedPercent { get => winningTrades; private set => winningTrades = value; }
        public double UnderlyingsUnRealizedPercent_AssetCurrency { get => losingTrades; private set => losingTrades = value; }
        public double OptionsUnRealizedPercent { get => grossProfit; private set => grossProfit = value; }
        public double OptionsUnRealizedPercent_AssetCurrency { get => grossLoss; private set => grossLoss = value; }
        /// <summary>
        /// The private setter swaps the whole set, but the getter hands out the live HashSet, so
        /// outside code can still add or remove pairs.
        /// </summary>
        public HashSet<PeriodicityPair> HistoricalDataProfitLossAlerts { get => periodicities; private set => periodicities = value; }
        /// <summary>
        /// Read-only here but returns the live ConcurrentDictionary from simulationParameters,
        /// which allows entries keyed by Guid to be added and removed from several threads.
        /// </summary>
        public ConcurrentDictionary<Guid, PayoffHighlightElement> PayoffHighlights
        {
            get
            {
                return simulationParameters.PayoffHighlights;
            }
        }
        /// <summary>
        /// Exposes the gammaScalper field, which can be replaced only from inside the class.
        /// </summary>
        public GammaScalping GammaScalping { get => gammaScalper; private set => gammaScalper = value; }
    }
}
