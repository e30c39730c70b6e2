/*
 * Holds a strategy's figures as mutable public fields with no logic of its own. Every double
 * starts at zero, dates at DateTime.MinValue, strings empty, and each collection is created empty,
 * so readers meet no null unless a field is reassigned.
 */
using elbeRen;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace galdaLio.Strategies
{
    public partial class SuspendedStrategyData
    {
        /// <summary>
        /// Zero is both the starting value and a possible computed value, so a reader cannot tell a
        /// figure that was never set from one that came out as zero.
        /// </summary>
        public double PayoffOffset = 0, UnRealized = 0, AtNow = 0, UnderlyingsUnRealized = 0, OptionsUnRealized = 0, MaxProfit = 0, MaxRisk = 0, MontecarloMaxProfit = 0, MontecarloMaxRisk = 0,
                        Delta = 0, UnderlyingsDelta = 0, OptionsDelta = 0, UnRealizedDelta = 0, DeltaPercent = 0, NotionalDelta = 0, Commitment = 0, ValueAtRisk = 0, CommitmentLong = 0, CommitmentShort = 0, ValueAtRiskLong = 0, ValueAtRiskShort = 0,
                        Gamma = 0, Theta = 0, Vega = 0, Rho = 0, Vanna = 0, Vomma = 0, Charm = 0, Veta = 0, Color = 0, Speed = 0, Ultima = 0, Zomma = 0, TimeValue = 0,
                        GammaPercent = 0, ThetaPercent = 0, VegaPercent = 0, RhoPercent = 0, ExpectedProfit = 0, ProfitProbability = 0, MarkToMarket = 0, RealizedEquity = 0,
                        ToCorrect = 0, TotalAmount = 0, PortfolioValue = 0, Realized = 0, UserDefinedRealized = 0, BrokerCosts = 0, UnderlyingsRealized = 0, UnderlyingsBrokerCosts = 0,
                        UnderlyingsMarkToMarket = 0, OptionsRealized = 0, OptionsBrokerCosts = 0, OptionsMarkToMarket = 0, RealizedDelta = 0, RealizedTheta = 0, RealizedVega = 0, RealizedRho = 0,
                        UnRealizedTheta = 0, UnRealizedVega = 0, UnRealizedRho = 0;

        /// <summary>
        /// The three maps share a key type but nothing keeps their key sets in step, so a key
        /// present in one may be missing in another; use TryGetValue rather than the indexer.
        /// </summary>
        public Dictionary<StrategyContext.Properties, string> FormattedProperties = new Dictionary<StrategyContext.Properties, string>();
        public Dictionary<StrategyContext.Properties, object> Properties = new Dictionary<StrategyContext.Properties, object>();
        public Dictionary<StrategyContext.Properties, string> PropertiesCurrencies = new Dictionary<StrategyContext.Properties, string>();

        public bool IsFXStrategy = false;
        public double MarginMultiplierPercent = 0;
        public List<OptionChainTradingClassExpirySelection> Expiries = new List<OptionChainTradingClassExpirySelection>();
        public List<double> MarginPoints = new List<double>();
        /// <summary>
        /// A date still at DateTime.MinValue was never assigned.
        /// </summary>
        public DateTime NextDividendDate = DateTime.MinValue, LastRealizedDividendDate = DateTime.MinValue;
        public double ExpectedDividends = 0, RealizedDividends = 0, DividendYield = 0;
        public double OptionsTotalAmount = 0, UnderlyingTotalAmount = 0;

        public string CurrencySymbol = string.Empty;
        /// <summary>
        /// Unlike the plain Dictionary fields, this map allows concurrent adds and updates without
        /// locking. Keys are full DateTime values, so two entries for the same day with different
        /// times stay separate.
        /// </summary>
        public ConcurrentDictionary<DateTime, DailyRealizedItem> DailyRealizedAmounts = new ConcurrentDictionary<DateTime, DailyRealizedItem>();
    }
}
