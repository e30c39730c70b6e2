using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Resources
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class TradeTooltip
    {
        internal static string Amount => "";
        internal static string Amount_SecurityCurrency => "";
        internal static string BondAccruedRateo => "";
        internal static string BondAccruedRateo_SecurityCurrency => "";
        internal static string BrokerCosts => "";
        internal static string Completed => "";
        internal static string CompletionReason => "";
        internal static string CorrectionType => "";
        internal static string Datafeed => "";
        internal static string DatafeedOrderID => "";
        internal static string Delta => "";
        internal static string DeltaRealized => "";
        internal static string DeltaRealized_SecurityCurrency => "";
        internal static string Expiry => "";
        internal static string FilledAsk => "";
        internal static string FilledBid => "";
        internal static string FilledDateTime => "";
        internal static string FilledExchangeRate => "";
        internal static string FilledPrice => "";
        internal static string FilledQuantity => "";
        internal static string FilledSpread => "";
        internal static string FilledSpreadPercent => "";
        internal static string Gamma => "";
        internal static string GammaRealized => "";
        internal static string GammaRealized_SecurityCurrency => "";
        internal static string ID => "";
        internal static string Name => "";
        internal static string Notes => "";
        internal static string NotionalExposure => "";
        internal static string NotionalExposure_SecurityCurrency => "";
        internal static string OrderSource => "";
        internal static string PortfolioName => "";
        internal static string Realized => "";
        internal static string Realized_SecurityCurrency => "";
        internal static string RequestDateTime => "";
        internal static string RequestPrice => "";
        internal static string RequestPriceType => "";
        internal static string RequestQuantity => "";
        internal static string Rho => "";
        internal static string RhoRealized => "";
        internal static string RhoRealized_SecurityCurrency => "";
        internal static string SecurityType => "";
        internal static string Status => "";
        internal static string StrategyName => "";
        internal static string Strike => "";
        internal static string Symbol => "";
        internal static string Theta => "";
        internal static string ThetaRealized => "";
        internal static string ThetaRealized_SecurityCurrency => "";
        internal static string UnderlyingNetPrice => "";
        internal static string UnderlyingRawPrice => "";
        internal static string Vega => "";
        internal static string VegaRealized => "";
        internal static string VegaRealized_SecurityCurrency => "";
        internal static string Volatility => "";
    }
}
