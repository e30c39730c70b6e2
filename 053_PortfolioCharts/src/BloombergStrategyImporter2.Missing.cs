namespace PortfolioCharts
{
    // . The wrappers BloombergStrategyImporter2.UnderlyingCreation calls under obfuscated names
    // and no file holds, as its twins read the same in plain code (BloombergStrategyImporter.UnderlyingUpdate: the import and multiplier
    // rules, their patterns matched against the row's note, UseDeltaRatio; BloombergStrategyImporter.OptionsAndBonds: the future's
    // underlying). The trailing keys are obfuscation.
    internal partial class CashFlowValueResolver
    {
        internal static galdaLio.BloombergImport.DbBloombergImport[] GetBloombergImport<T0>(T0 data, char key1, int key2) where T0 : galdaLio.BloombergImport.DbBloombergData
        {
            return data.BloombergImport;
        }
    }

    internal sealed partial class PortfolioSettingsControl3
    {
        internal static System.Text.RegularExpressions.Regex GetRegex<T0>(T0 import, int key1, int key2) where T0 : galdaLio.BloombergImport.DbBloombergImport
        {
            return import.Regex;
        }
    }

    internal static partial class LabelStyleSetter
    {
        internal static int GetUseDeltaRatio<T0>(T0 rule, int key1, int key2) where T0 : galdaLio.BloombergImport.DbBloombergMultipliers
        {
            return rule.UseDeltaRatio;
        }
    }

    internal static partial class RenameDialog2
    {
        internal static void SetUnderlying<T0, T1>(T1 future, T0 underlying, int key1, char key2) where T0 : galdaLio.Underlyings.Underlying where T1 : galdaLio.Underlyings.UnderlyingFuture
        {
            future.Underlying = underlying;
        }
    }

    // The new forward's domestic and foreign rates (.2 sets the default rate, then
    // Ask and Bid as one or the other) and the trade's request time (.3, beside its fill time), as the importers' twins
    // set them in plain code.
    internal sealed partial class ControlDockHelper
    {
        internal static void SetRiskFreeRate<T0>(T0 security, double rate, int key1, int key2) where T0 : galdaLio.Security
        {
            security.RiskFreeRate = rate;
        }
    }

    internal sealed partial class PortfolioGridControl
    {
        internal static void SetForeignRiskFreeRate<T0>(T0 security, double rate, char key1, int key2) where T0 : galdaLio.Security
        {
            security.ForeignRiskFreeRate = rate;
        }
    }

    internal abstract partial class UnderlyingSecurityFactory
    {
        internal static void ApplyRequestDateTime<T0>(T0 trade, System.DateTime date, char key1, int key2) where T0 : galdaLio.Trades.Trade
        {
            trade.RequestDateTime = date;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Forms
{
    // GallalorImport.StrategyFiles: the new forward's symbol.
    internal static partial class FormRenameStrategy
    {
        internal static void SetSymbol<T0, T1>(T0 security, T1 symbol, int key1, char key2) where T0 : galdaLio.Security where T1 : DataFeed.SymbolSelection
        {
            security.Symbol = symbol;
        }
    }

    internal partial class frmHedgeSettings
    {
        internal static bool ႠႨ<T0, T1>(T1 pattern, T0 input, int key1, char key2) where T0 : class where T1 : System.Text.RegularExpressions.Regex
        {
            return pattern.IsMatch((string)(object)input);
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        internal static galdaLio.BloombergImport.DbBloombergMultipliers[] GetBloombergMultipliers<T0>(T0 data, int key1, char key2) where T0 : galdaLio.BloombergImport.DbBloombergData
        {
            return data.BloombergMultipliers;
        }
    }

    internal sealed partial class ctlCommitmentPieChart
    {
        // A rejected row: the text (its table is not in the source) formatted with the row's caption.
        internal static void ErrorFormat<T0, T1, T2>(T2 logger, T1 format, T0 arg, int key1, int key2) where T1 : class where T2 : zalneBex.Logger
        {
            logger.ErrorFormat((string)(object)format, arg);
        }
    }
}
