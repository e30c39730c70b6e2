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

namespace Loader
{
    /// <summary>The values one payoff calculation of a strategy works on and yields. A value the calculation sums under
    /// its short name and the strategy reads under its long name is one value: the long name is a property over it.</summary>
    public partial class PayoffState
    {
        public double WinProbability;
        public List<Trade> Trades = new List<Trade>();
        public double KellyScore;
        public double WinLossRatio;
        public double Expectancy;
        public double MinimumPrice;
        public double MaximumPrice;
        public double MaximumExpectancy;
        public double MinimumExpectancy;
        public double ExpectedProfit;
        public double PositionMultiplier;
        public double RangePayoff;
        public double Exposure;
        public PayoffData Payoff = new PayoffData();
        public List<double> MarginPoints;
        public List<Security> OptionsPortfolio = new List<Security>();
        public double TpnlFuture;
        public double ContractSize;
        public double _SVAR;
        public List<double> SampleValues = new List<double>(new double[10]);
        public List<OptionChainTradingClassExpirySelection> ChainSelections = new List<OptionChainTradingClassExpirySelection>();
        public double _SVARinUnderlying;
        public double _xRate;
        public double TotalRisk;
        public double PositiveCommitmentAssetCurrency;
        public double NegativeCommitment;
        public double PositiveCommitment;
        public double NegativeCommitmentAssetCurrency;
        public double NegativeRisk;
        public double PositiveRisk;
        public double NegativeRiskAssetCurrency;
        public double PositiveRiskAssetCurrency;
        public double Risk;
        public double RiskAssetCurrency;
        public double Commitment;
        public double CommitmentAssetCurrency;
        public double MaxLossAssetCurrency;
        public double MaxLoss;
        public double TheoreticalExcursion;
        public double ReferencePrice;
        public double ႷႣႤ;
        public double ႷႣႰ;
        public double ႥႥ;
        public double ႠႭ;
        public double ႼႠ;
        public double ႷႥႨ;
        public double ႭႰ;
        public double ႼႳ;
        public double ႷႥႰ;
        public double ႷႠႥ;
        public double Ⴜ;
        public double ႷႠႣ;
        public double ႷႷ;
        public double ႭႭ;
        public double ႷႣႠ;
        public double ႷႠႨ;
        public double ႥႷ;
        public double ႠႳ;
        public double ႼႥ;
        public double ႷႥႤ;
        public double ႭႠ;
        public double ႼႨ;
        public double ႷႥႠ;
        public double ႷႠႷ;
        public double Ⴍ;
        public double ႷႥႼ;
        public double ႷႣ;
        public double ႭႳ;
        public double ႷႣႥ;
        public double ႷႠႤ;
        public double ႥႰ;
        public double ႰႣ;
        public double ႼႤ;
        public double ႷႥႭ;
        public double ႭႨ;
        public double ႥႠ;
        public double ႠႼ;
        public double ႼႰ;
        public double ႷႥႳ;
        public double ႭႤ;
        public double ႨႰ;
        public double ႨႠ;
        public double ႰႨ;
        public double ႰႤ;
        public double ႼႼ;
        public double ႼႭ;
        public double ႨႨ;
        public SecurityTypeProperties SpotProperties = new SecurityTypeProperties();
        public SecurityTypeProperties HedgeProperties = new SecurityTypeProperties();
        public double ႷႣႳ;
        public double ႷႷႠ;
        public double ႷႷႤ;
        public double ႷႷႷ;
        public double ႷႣႼ;
        public double ႷႣႨ;
        public double ႷႷႥ;
        public double ႷႷႰ;
        public double ႷႷႣ;
        public double ႷႣႭ;
        public double ႥႨ;
        public double ႥႤ;
        public double Ⴗ;
        public double ႨႼ;
        public double Ⴓ;
        public double ႠႣ;
        public double Ⴃ;
        public double ႨႭ;
        public DateTime LastUpdate;
        public double ႠႰ;
        public double ႳႠ;
        public double ႠႠ;
        public double ႳႥ;
        public DateTime EndTime;
        public DateTime StartTime;
        public double ႥႣ;
        public double Ⴄ;
        public double Ⴈ;
        public double ႤႼ;
        public double ႨႣ;
        public double xe;
        public double ႷႣႷ;
        public double ႷႣႣ;
        public double ႷႼ;
        public double Ⴐ;
        public double ႥႼ;
        public double ႨႤ;
        public double ႰႥ;
        public double Ⴀ;
        public double Ⴅ;
        public bool IsDirty;
        public double ႰႭ;
        public double ႤႷ;
        public double ႤႨ;
        public double ႤႰ;
        public double ႤႤ;
        public double ႤႠ;
        public double ExchangeRate;
        public double RealizedProfit;
        public double RealizedCosts;
        public double UnderlyingPrice;
        public double BoundsWidth;
        public double BoundsWidthPercent;
        public double LowerBound;
        public double UpperBound;
        public List<double> Prices = new List<double>();
        public double StrategyCurrencyExchangeRate { get => ႠႣ; set => ႠႣ = value; }
        public double NetPrice;
        public bool IsActive;
        public double AvgRealizedWinLossCurrency;
        public double AvgWinLoss;
        public double PlannedCapital;
        public double ExtrinsicCash;
        public double ExtrinsicCashAnnualized;
        public double ScaledMaxProfit;
        public double MaxProfit;
        public double ExposureScale;
        public double ScaledMaxLoss;
        public List<OptionChainTradingClassExpirySelection> PendingChainSelections = new List<OptionChainTradingClassExpirySelection>();
        public double TotalRealized;
        public double TotalCosts;
        public double UnRealizedBondRateoValue;
        public double CachedTotal;
        public double MainPrice { get => MainUnderlyingPrice; set => MainUnderlyingPrice = value; }
        public Boolean IsCalendar;
        public double BrokerCosts;
        public double SimulatedUnderlyingEquity_AssetCurrency;
        public double SimulatedUnderlyingEquity;
        public double SimulatedDelta;
        public double SimulatedTheta;
        public double SimulatedVega;
        public double SimulatedRho;
        public double SimulatedGamma;
        public double SimulatedDelta_AssetCurrency;
        public double SimulatedTheta_AssetCurrency;
        public double SimulatedVega_AssetCurrency;
        public double SimulatedRho_AssetCurrency;
        public double SimulatedGamma_AssetCurrency;
        public double MaxDomainY;
        public double MaxRangeY;
        public double OpenValue;
        public double CostBasis;
        public double UpperBreakEven;
        public double LowerBreakEven;
        public double SpotPrice;
        public double Commissions;
        public double PriceCurrent;
        public double PayoffValue;
        public double CurrentPayoff;
        public double DeltaPayoff;
        public bool IsValid;
        public double MaxPayoff { get => MaxRangeY; set => MaxRangeY = value; }
        public double MinPayoff { get => MaxDomainY; set => MaxDomainY = value; }
        public double ExpectedMaxProfit;
        public double ExpectedMaxLoss;
        public double Multiplier;
        public double StartXValue;
        public DateTime SettleTime;
        public double RangeStartXValue;
        public double RangeEndXValue;
        public double UnderlyingYield;
        public double Delta_AssetCurrency { get => ႥႥ; set => ႥႥ = value; }
        public double Gamma_AssetCurrency { get => ႠႭ; set => ႠႭ = value; }
        public double Theta_AssetCurrency { get => ႼႠ; set => ႼႠ = value; }
        public double Vega_AssetCurrency { get => ႷႥႨ; set => ႷႥႨ = value; }
        public double Rho_AssetCurrency { get => ႭႰ; set => ႭႰ = value; }
        public double TimeValue_AssetCurrency { get => ႼႳ; set => ႼႳ = value; }
        public double Vanna_AssetCurrency { get => ႷႥႰ; set => ႷႥႰ = value; }
        public double Vomma_AssetCurrency { get => ႷႠႥ; set => ႷႠႥ = value; }
        public double Charm_AssetCurrency { get => Ⴜ; set => Ⴜ = value; }
        public double Veta_AssetCurrency { get => ႷႠႣ; set => ႷႠႣ = value; }
        public double ColorGreek_AssetCurrency { get => ႷႷ; set => ႷႷ = value; }
        public double Speed_AssetCurrency { get => ႭႭ; set => ႭႭ = value; }
        public double Ultima_AssetCurrency { get => ႷႣႠ; set => ႷႣႠ = value; }
        public double Zomma_AssetCurrency { get => ႷႠႨ; set => ႷႠႨ = value; }
        public double Delta { get => ႥႷ; set => ႥႷ = value; }
        public double Gamma { get => ႠႳ; set => ႠႳ = value; }
        public double Theta { get => ႼႥ; set => ႼႥ = value; }
        public double Vega { get => ႷႥႤ; set => ႷႥႤ = value; }
        public double Rho { get => ႭႠ; set => ႭႠ = value; }
        public double TimeValue { get => ႼႨ; set => ႼႨ = value; }
        public double Vanna { get => ႷႥႠ; set => ႷႥႠ = value; }
        public double Vomma { get => ႷႠႷ; set => ႷႠႷ = value; }
        public double Charm { get => Ⴍ; set => Ⴍ = value; }
        public double Veta { get => ႷႥႼ; set => ႷႥႼ = value; }
        public double ColorGreek { get => ႷႣ; set => ႷႣ = value; }
        public double Speed { get => ႭႳ; set => ႭႳ = value; }
        public double Ultima { get => ႷႣႥ; set => ႷႣႥ = value; }
        public double Zomma { get => ႷႠႤ; set => ႷႠႤ = value; }
        public double DeltaPercent_AssetCurrency { get => ႥႰ; set => ႥႰ = value; }
        public double GammaPercent_AssetCurrency { get => ႰႣ; set => ႰႣ = value; }
        public double ThetaPercent_AssetCurrency { get => ႼႤ; set => ႼႤ = value; }
        public double VegaPercent_AssetCurrency { get => ႷႥႭ; set => ႷႥႭ = value; }
        public double RhoPercent_AssetCurrency { get => ႭႨ; set => ႭႨ = value; }
        public double DeltaPercent { get => ႥႠ; set => ႥႠ = value; }
        public double GammaPercent { get => ႠႼ; set => ႠႼ = value; }
        public double ThetaPercent { get => ႼႰ; set => ႼႰ = value; }
        public double VegaPercent { get => ႷႥႳ; set => ႷႥႳ = value; }
        public double RhoPercent { get => ႭႤ; set => ႭႤ = value; }
        public double PendingDeltaPercent_AssetCurrency { get => ႨႰ; set => ႨႰ = value; }
        public double BaseCurrencyPerAssetCurrency { get => ႠႣ; set => ႠႣ = value; }
        public double DownsideBreakEven;
        public double UpsideBreakEven;
        public double WorkingArea;
        public double WorkingAreaPercent;
        public double CurrentPricePayoffFirstExpiry;
        public double KellyBetFraction;
        public double Odds;
        public double MaxProfit_AssetCurrency;
        public double MaxRisk_AssetCurrency;
        public double MontecarloMaxProfit_AssetCurrency;
        public double MontecarloMaxRisk_AssetCurrency;
        public double MaxRisk { get => MaxLoss; set => MaxLoss = value; }
        public double MontecarloMaxProfit;
        public double MontecarloMaxRisk;
        public double ProfitProbability;
        public double ExpectedProfit_AssetCurrency;
        public double SyntheticProfit_AssetCurrency;
        public double SyntheticProfit;
        public double ReturnRateToExpiry;
        public double Commitment_AssetCurrency;
        public double ValueAtRisk_AssetCurrency;
        public double UnRealized_AssetCurrency { get => ႷႣႤ; set => ႷႣႤ = value; }
        public double ValueAtRisk;
        public double UnRealized { get => ႷႣႰ; set => ႷႣႰ = value; }
        public double MarkToMarket_AssetCurrency { get => ႰႨ; set => ႰႨ = value; }
        public double MarkToMarket { get => ႰႤ; set => ႰႤ = value; }
        public double ToCorrect_AssetCurrency;
        public double ToCorrect;
        public double PortfolioValue_AssetCurrency;
        public double AtNow_AssetCurrency;
        public double PortfolioValue;
        public double AtNow;
        public double Realized_AssetCurrency;
        public double Realized;
        public double RealizedDelta_AssetCurrency;
        public double RealizedTheta_AssetCurrency;
        public double RealizedVega_AssetCurrency;
        public double RealizedRho_AssetCurrency;
        public double RealizedGamma_AssetCurrency;
        public double RealizedDelta;
        public double RealizedTheta;
        public double RealizedVega;
        public double RealizedRho;
        public double RealizedGamma;
        public double UnRealizedDelta_AssetCurrency { get => ႷႣႳ; set => ႷႣႳ = value; }
        public double UnRealizedTheta_AssetCurrency { get => ႷႷႠ; set => ႷႷႠ = value; }
        public double UnRealizedVega_AssetCurrency { get => ႷႷႤ; set => ႷႷႤ = value; }
        public double UnRealizedRho_AssetCurrency { get => ႷႷႷ; set => ႷႷႷ = value; }
        public double UnRealizedGamma_AssetCurrency { get => ႷႣႼ; set => ႷႣႼ = value; }
        public double UnRealizedDelta { get => ႷႣႨ; set => ႷႣႨ = value; }
        public double UnRealizedTheta { get => ႷႷႥ; set => ႷႷႥ = value; }
        public double UnRealizedVega { get => ႷႷႰ; set => ႷႷႰ = value; }
        public double UnRealizedRho { get => ႷႷႣ; set => ႷႷႣ = value; }
        public double UnRealizedGamma { get => ႷႣႭ; set => ႷႣႭ = value; }
        public double ElapsedDays;
        public double DeltaProtect_AssetCurrency { get => ႥႨ; set => ႥႨ = value; }
        public double DeltaProtect { get => ႥႤ; set => ႥႤ = value; }
        public double AtExpiry_AssetCurrency;
        public double AtExpiry;
        public double PayoffLowerBound;
        public double TotalAmount;
        public double PayoffUpperBound;
        public double PayoffStep;
        public double MinimumPayoff;
        public double MaximumPayoff;
        public double MinimumExpiryPayoff;
        public double MaximumExpiryPayoff;
        public double ExpectedMove;
        public double MarginBaseline;
        public double MarginBaselineNet;
        public double Margin;
        public double MarginNet;
        public double Expectancy_AssetCurrency;
        public double AtNowPercent;
        public double AtNowPercentOnMaxRisk;

        public PayoffState() { }

        /// <summary>A copy of <paramref name="other"/>'s values.</summary>
        public PayoffState(PayoffState other)
        {
            if (other != null) CopyFrom(other);
        }

        public void CopyFrom(PayoffState other)
        {
            foreach (var f in typeof(PayoffState).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
                f.SetValue(this, f.GetValue(other));
        }

        /// <summary>The run-time state a PortfolioData keeps.</summary>
        internal partial class RuntimeState
        {
            public int RecalcInterval;
            public bool IsStopped;
            public string Name;
            public string Notes;
            public ConcurrentDictionary<string, StrategyContext> Contexts;
            public ConcurrentDictionary<string, SuspendedStrategyData> SuspendedStrategies;
            public List<string> Names;
            public double TargetDelta;
            public bool Enabled;
            public double NonHedgeMarkToMarket;
            public double DeltaPercent;
            public PortfolioLayout Layout;
            public double MarginAdjustment;
            public PortfolioViewSettings ViewSettings;
            public List<PortfolioExtension> Portfolios;
            public double Delta;
            public double Gamma;
            public double Vega;
            public double Vomma;
            public double Veta;
            public double Speed;
            public double VegaPercent;
            public double RhoPercent;
            public double Commitment;
            public double ValueAtRisk;
            public double PortfolioValue;
            public double Realized;
            public double UserDefinedRealizedStrategies;
            public double UnderlyingsUnRealized;
            public double UnderlyingsBrokerCosts;
            public double UnderlyingsDelta;
            public double UnderlyingsMarkToMarket;
            public double OptionsRealized;
            public double RealizedRho;
            public double MarginBaseline;
            public double MontecarloMaxProfit;
        }
    }
}
