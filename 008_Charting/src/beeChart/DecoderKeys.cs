// Not in the source: types the string-table lookups name only as their typeof() key (ctlChart2's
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
        // Named only as typeof() keys by App.Optimization.OptimizationPanel.2.cs.
        internal sealed class ႥႼႳ { }
        internal sealed class ႥႼႷ { }
        internal sealed class ႥႤႨ { }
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

namespace beeChart
{
    // The chart's date conversion for StockChartX records (a Julian date: the OLE date's day count from
    // 1899-12-30, which is Julian day 2415018.5); also a typeof() key of the string lookups.
    internal static class DateTimeEx
    {
        internal static double ToJulianDate(System.DateTime date)
        {
            return date.ToOADate() + 2415018.5;
        }
    }

}

namespace Charting
{
    // The main form's delegate holder, named only as a typeof() key of the string lookups (by Charting's
    // ChartSettingsPanel2 and beeChart's ctlChart2.ChartEventHandlers, which uses Charting; not in the global namespace, where it
    // would hide other parts' MainForm from code that names theirs through a using, e.g. tests/StepS2Tests.cs).
    internal static class MainForm
    {
        internal sealed class DelegateCache { }
    }
}

namespace App.Optimization
{
    // Named only as typeof() keys by the App.Optimization panels.
    internal static partial class ExpertAdvisorPanel
    {
        internal sealed class EmptyClosure { }
        internal sealed class ListClosure { }
        internal sealed class SignalItemClosure { }
    }

    internal static partial class ExpertSummary { }

    internal sealed class ႳႥႤ { }

    internal static partial class OcoPairDialog
    {
        // Named only as a typeof() key by OptimizationPanel.2.cs.
        internal sealed class OrderKeyCache { }
    }
}

namespace ChartHelpers
{
    // Named only as a typeof() key by ctlSidebarStrategy's resources.
    internal sealed class KeySource { }
}

// Helpers no file holds, named here only as typeof() keys of the string lookups (by files of several namespaces);
// the calls some of the pieces make on them are not written.
internal static partial class AccessibilityHelper { }

internal static partial class ContainerHelper
{
    internal sealed class EditorPanelType { }
}

internal static partial class LicenseHelper
{
    internal sealed class LicenseInfo { }
}
