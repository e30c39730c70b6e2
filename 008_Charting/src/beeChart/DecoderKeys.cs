// Written (not in the source): types the string-table lookups name only as their typeof() key (ctlChart2's
// pieces, its panels and their resource classes). The tables and these types' members are not in the source.
namespace beeChart
{
    public partial class ctlChart2
    {
        internal sealed class ChartItemView { }
        internal sealed class ChartCheckView { }
        internal sealed class ChartKey { }
        internal sealed class ViewState { }
        internal sealed class ToolState { }
        internal sealed class DrawingState { }
        internal sealed class PanelInfo { }
        internal sealed class SeriesInfo { }
        internal sealed class LabelInfo { }
        internal sealed class ႤႳႭ { }
        internal sealed class ႤႼႨ { }
        internal sealed class ႤႣႭ { }
        internal sealed class ChartScaleView { }
    }

    internal sealed class ChartResourceKeys { }
}

namespace Charting
{
    internal sealed partial class AlertsPanel
    {
        internal sealed class ChartAlertContext { }
    }

    internal partial class BacktestChartPanel
    {
        internal sealed class DelegateCache { }
        internal sealed class ProgressRelay { }
        internal sealed class BrokerCostRelay { }
    }

    internal sealed partial class OptimizationRunner
    {
        internal sealed class OptimizationWorker { }
    }

    internal static partial class NumberHelper
    {
        internal sealed class ScriptKey { }
    }

    internal sealed partial class ChartSelectionForm
    {
        internal sealed class FeedPair { }
    }

    internal sealed partial class ExpertListControl
    {
        internal sealed class StaticHelper { }
    }

    internal static class ChartRuntime
    {
        internal sealed class ComboItemTable { }
    }

    internal sealed class ReportSummary { }
    internal sealed class ReportFooter { }
    internal sealed class ChartTextKey { }
    internal sealed class ChartTheme { }
    internal sealed class LegendInfo { }
    internal sealed class ChartToolbox { }
    internal sealed class ChartStyleInfo { }
    internal sealed class ChartResourceKey { }
}
