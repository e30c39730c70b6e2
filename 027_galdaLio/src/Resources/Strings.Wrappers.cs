using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored. The text table of its decoders and resource texts is not in
    // the source, so they return no text.
    internal static partial class Strings
    {
        internal static string Theoreticals_Name => "";
        internal static string Miscellaneous => "";
        internal static string _Inputs => "";
        internal static string TaxationPercentColumnHeader => "";
        internal static string TaxColumnHeader => "";
        internal static string StrategyColumnHeader => "";
        internal static string SecurityColumnHeader => "";
        internal static string RealizedDividendColumnHeader => "";
        internal static string QuantityColumnHeader => "";
        internal static string PortfolioColumnHeader => "";
        internal static string PointValueColumnHeader => "";
        internal static string LotSizeColumnHeader => "";
        internal static string ExchangeRateColumnHeader => "";
        internal static string DividendColumnHeader => "";
        internal static string CurrencyColumnHeader => "";
        internal static string TaxesAmountTooltip => "";
        internal static string TaxationPercentTooltip => "";
        internal static string QuantityTooltip => "";
        internal static string PointValueTooltip => "";
        internal static string LotSizeTooltip => "";
        internal static string ExchangeRateTooltip => "";
        internal static string DividendsStrategyNameTooltip => "";
        internal static string DividendsSecurityNameTooltip => "";
        internal static string DividendsRealizedTooltip => "";
        internal static string DividendsRealizedAssetCurrencyTooltip => "";
        internal static string DividendsPortfolioNameTooltip => "";
        internal static string DividendValueTooltip => "";
        internal static string CompletionReason => "";
        internal static string DeltaRealized => "";
        internal static string Exposure => "";
        internal static string FilledFXChange => "";
        internal static string Gammarealized => "";
        internal static string Name => "";
        internal static string NetPriceUL => "";
        internal static string OrderId => "";
        internal static string OrderSource => "";
        internal static string PortfolioName => "";
        internal static string RawPriceUL => "";
        internal static string Realized => "";
        internal static string RequestType => "";
        internal static string FilledBid => "";
        internal static string Status => "";
        internal static string PortfolioViewHistoryDataSettings_16 => "";
        internal static string BondAccruedRateo => "";
        internal static string Rho => "";
        internal static string RhoRealized => "";
        internal static string Vega => "";
        internal static string VegaRealized => "";
    }
}
