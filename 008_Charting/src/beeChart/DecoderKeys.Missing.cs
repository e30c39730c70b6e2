// More types that the string-table lookups of ctlChart2 and the classes it reaches name only as their
// typeof() key. The tables and these types' members are not in the source. Where a left-out file declares the
// same nested class (private there: SettingsForm.ResourceHolder, AlertSidebar.Sentinel, BacktestRunner.ChartValidator),
// that one replaces the key here when its file comes in.
namespace Charting
{
    internal sealed partial class TabbedBookView { }

    internal sealed partial class OrderQuantityEditor { }

    internal sealed class StrategyForm { }

    internal sealed partial class ExpertChartPanel
    {
        internal sealed class ResourceTableEntry { }
        internal sealed class ExpertListLoader { }
    }

    internal sealed partial class SettingsForm
    {
        internal sealed class DelegateCache { }
        internal sealed class ResourceHolder { }
    }

    internal sealed partial class AlertSidebar
    {
        internal sealed class Sentinel { }
    }

    internal sealed partial class BacktestRunner
    {
        internal sealed class ChartValidator { }
    }

    internal sealed class OptimizationEstimatePanel
    {
        internal sealed class EstimateState { }
    }
}

internal static partial class NumberHelper
{
    internal sealed class ScriptKey { }
}

internal static partial class BacktestRunnerBase
{
    internal sealed class DisplayFormatKey { }
}
