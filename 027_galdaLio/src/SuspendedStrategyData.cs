/*
 * Holds a snapshot of a strategy's computed figures as public, mutable fields with no behaviour of
 * its own. The figures cover profit and loss split between underlyings and options, risk and
 * commitment measures, option sensitivities, margin points, dividend data and per-day realized
 * amounts. Every numeric field starts at zero, both dates at DateTime.MinValue and every
 * collection empty, so a fresh instance holds no values until a caller fills it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DataFeed;

namespace galdaLio
{
    public class SuspendedStrategyData
    {
        /// <summary>
        /// Text forms of property values, keyed like Properties; the two dictionaries are separate
        /// and nothing here keeps them in step.
        /// </summary>
        public Dictionary<StrategyContext.Properties, string> FormattedProperties = new Dictionary<StrategyContext.Properties, string>();

        /// <summary>
        /// Values are stored as object, so a reader must cast each one to the type its key carries.
        /// </summary>
        public Dictionary<StrategyContext.Properties, object> Properties = new Dictionary<StrategyContext.Properties, object>();
        /// <summary>
        /// Currency text for a property key, held apart from the value itself.
        /// </summary>
        public Dictionary<StrategyContext.Properties, string> PropertiesCurrencies = new Dictionary<StrategyContext.Properties, string>();
        /// <summary>
        /// Has no initializer but still starts at 0, since C# gives every double field that
        /// default.
        /// </summary>
        public double PayoffOffset;

        public double UnRealized = 0;
        public double AtNow = 0;
        public double UnderlyingsUnRealized = 0;
        public double OptionsUnRealized = 0;

        public double MaxProfit = 0;
        public double MaxRisk = 0;
        public double MontecarloMaxProfit = 0;
        public double MontecarloMaxRisk = 0;

        public double Delta = 0;
        public double UnderlyingsDelta = 0;
        public double OptionsDelta = 0;
        public double UnRealizedDelta = 0;
        public double DeltaPercent = 0;

        public double NotionalDelta = 0;
        public double Commitment = 0;
        public double ValueAtRisk = 0;

        public double CommitmentLong = 0;
        public double CommitmentShort = 0;
        public double ValueAtRiskLong = 0;
        public double ValueAtRiskShort = 0;

        public double Gamma = 0;
        public double Theta = 0;
        public double Vega = 0;
        public double Rho = 0;
        public double Vanna = 0;
        public double Vomma = 0;
        public double Charm = 0;
        public double Veta = 0;
        public double Color = 0;
        public double Speed = 0;
        public double Ultima = 0;
        public double Zomma = 0;
        public double TimeValue = 0;

        public double GammaPercent = 0;
        public double ThetaPercent = 0;
        public double VegaPercent = 0;
        public double RhoPercent = 0;

        public double ExpectedProfit = 0;
        public double ProfitProbability = 0;
        public double MarkToMarket = 0;
        public double RealizedEquity = 0;
        public double ToCorrect = 0;
        public double TotalAmount = 0;
        public double PortfolioValue = 0;
        public double Realized = 0;
        public double UserDefinedRealized = 0;
        public double BrokerCosts = 0;

        /// <summary>
        /// The Underlyings and Options fields split figures into two parts; nothing here adds them
        /// to the totals or checks that they match.
        /// </summary>
        public double UnderlyingsRealized = 0;
        public double UnderlyingsBrokerCosts = 0;
        public double UnderlyingsMarkToMarket = 0;

        public double OptionsRealized = 0;
        public double OptionsBrokerCosts = 0;
        public double OptionsMarkToMarket = 0;

        public double RealizedDelta = 0;
        public double RealizedTheta = 0;
        public double RealizedVega = 0;
        public double RealizedRho = 0;

        public double UnRealizedTheta = 0;
        public double UnRealizedVega = 0;
        public double UnRealizedRho = 0;

        public bool IsFXStrategy = false;

        /// <summary>
        /// Starts empty rather than null, so callers can add or enumerate without a null check.
        /// </summary>
        public List<OptionChainTradingClassExpirySelection> Expiries = new List<OptionChainTradingClassExpirySelection>();

        public List<double> MarginPoints = new List<double>();

        public double MarginMultiplierPercent = 0;

        /// <summary>
        /// DateTime cannot be null, so DateTime.MinValue stands for a date not yet set.
        /// </summary>
        public DateTime NextDividendDate = DateTime.MinValue;
        public DateTime LastRealizedDividendDate = DateTime.MinValue;
        public double ExpectedDividends = 0;
        public double RealizedDividends = 0;
        public double DividendYield = 0;

        public double OptionsTotalAmount = 0;
        public double UnderlyingTotalAmount = 0;

        public string CurrencySymbol = string.Empty;

        /// <summary>
        /// Several threads can add or update entries here without outside locking. Keys are full
        /// DateTime values, so two times on the same day become separate entries unless callers
        /// trim them to the date.
        /// </summary>
        public ConcurrentDictionary<DateTime, DailyRealizedItem> DailyRealizedAmounts = new ConcurrentDictionary<DateTime, DailyRealizedItem>();
    }
}
