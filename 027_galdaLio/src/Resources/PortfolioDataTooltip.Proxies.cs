using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Resources
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class PortfolioDataTooltip
    {
        internal static string AtNow => "";
        internal static string AtNowDailyChange => "";
        internal static string AtNowPercent => "";
        internal static string AtNowPercentOnMaxRisk => "";
        internal static string AtNowUnAccounted => "";
        internal static string BrokerCosts => "";
        internal static string Charm => "";
        internal static string ColorGreek => "";
        internal static string Commitment => "";
        internal static string CommitmentLong => "";
        internal static string CommitmentShort => "";
        internal static string Credit => "";
        internal static string Debit => "";
        internal static string Delta => "";
        internal static string DeltaPercent => "";
        internal static string Expectancy => "";
        internal static string ExpectedDividends => "";
        internal static string ExpectedProfit => "";
        internal static string Expiries => "";
        internal static string Gamma => "";
        internal static string GammaPercent => "";
        internal static string MarginAdjusted => "";
        internal static string MarginBaseline => "";
        internal static string MarkToMarket => "";
        internal static string MaxProfit => "";
        internal static string MaxRisk => "";
        internal static string MontecarloMaxProfit => "";
        internal static string MontecarloMaxProfitChange => "";
        internal static string MontecarloMaxRisk => "";
        internal static string MontecarloMaxRiskChange => "";
        internal static string Name => "";
        internal static string Notes => "";
        internal static string NotionalDelta => "";
        internal static string OptionsBrokerCosts => "";
        internal static string OptionsDelta => "";
        internal static string OptionsMarkToMarket => "";
        internal static string OptionsRealized => "";
        internal static string OptionsTotalAmount => "";
        internal static string OptionsUnRealized => "";
        internal static string ProfitProbability => "";
        internal static string Realized => "";
        internal static string RealizedDelta => "";
        internal static string RealizedDividends => "";
        internal static string RealizedRho => "";
        internal static string RealizedTheta => "";
        internal static string RealizedVega => "";
        internal static string Rho => "";
        internal static string RhoPercent => "";
        internal static string Speed => "";
        internal static string Theta => "";
        internal static string ThetaPercent => "";
        internal static string TimeValue => "";
        internal static string ToCorrect => "";
        internal static string TotalAmount => "";
        internal static string Ultima => "";
        internal static string UnAccounted => "";
        internal static string UnRealized => "";
        internal static string UnRealizedDelta => "";
        internal static string UnRealizedRho => "";
        internal static string UnRealizedTheta => "";
        internal static string UnRealizedVega => "";
        internal static string UnderlyingsBrokerCosts => "";
        internal static string UnderlyingsDelta => "";
        internal static string UnderlyingsMarkToMarket => "";
        internal static string UnderlyingsRealized => "";
        internal static string UnderlyingsTotalAmount => "";
        internal static string UnderlyingsUnRealized => "";
        internal static string UserDefinedRealized => "";
        internal static string UserDefinedRealizedStrategies => "";
        internal static string ValueAtRisk => "";
        internal static string ValueAtRiskLong => "";
        internal static string ValueAtRiskShort => "";
        internal static string Vanna => "";
        internal static string Vega => "";
        internal static string VegaPercent => "";
        internal static string Veta => "";
        internal static string Vomma => "";
        internal static string Zomma => "";
    }
}
