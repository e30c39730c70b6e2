// Proxy wrappers the payoff controls call on PayoffSettingsControl (missing from the tree); each does what its name
// and arguments say, the trailing char/int arguments are obfuscation.
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar;
using galdaLio.Strategies;

namespace Support
{
    internal sealed partial class PayoffSettingsControl
    {
        internal static double GetParity(galdaLio.Options.PutCallParity.PutCallParityResults results, int a, int b) { return results.Parity; }

        internal static DateTime GetExpiry<T0>(T0 selection, int a, int b) where T0 : OptionChainTradingClassExpirySelection { return selection.Expiry; }

        internal static eTabStripAlignment GetTabAlignment<T0>(T0 tabs, char a, int b) where T0 : SuperTabControl { return tabs.TabAlignment; }

        internal static SymbolSelection ToSymbolSelection<T0>(T0 security, char a, int b) where T0 : galdaLio.Security { return security.Symbol; }

        // Every caller takes it as the at-expiry date when none is set (ctlXHistoryRiskReward.PayoffUpdate, ctlSimplePayoff.AtNowDrawing/.InfoBar), and
        // ctlComparisonPayoff.Rebuild drops a date before now: the strategy's preferred at-expiry date (the set one, else the first
        // option expiry), not AnalysisDate (now when unset), which priced the at-expiry curve at today.
        internal static DateTime GetAnalysisDate<T0>(T0 strategy, char a, int b) where T0 : StrategyContext { return strategy.GetPreferredAnalysisDate(); }

        internal static Grid GetMajorGrid<T0>(T0 axis, int a, char b) where T0 : Axis { return axis.MajorGrid; }

        internal static MouseButtons GetMouseButton<T0>(T0 e, char a, char b) where T0 : MouseEventArgs { return e.Button; }

        internal static uint GetMessageId(ref Message message, char a, char b) { return (uint)message.Msg; }
    }
}
