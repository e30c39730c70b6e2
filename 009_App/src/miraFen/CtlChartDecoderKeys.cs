// Not in the source: types that ctlChart's pieces, the dialogs it opens and their resource classes
// name only as the typeof() key of a string-table lookup. The tables and these types' members are not in the
// source.
namespace miraFen
{
    public partial class ctlChart
    {
        internal sealed class OrderHolder { }
        // named by ChartDialogs.SidebarPanel's lookups
        internal sealed class ႰႣႷ { }
        internal sealed class ႰႠႳ { }
        internal sealed class ႰႣႠ { }
    }

    internal sealed class ChartResourceAnchor { }
    internal sealed class ResourceKeyAlpha { }
    internal sealed class ResourceKeyEta { }
    internal sealed class ChartStyleHelper { }
    internal sealed class DateTimeEx { }
}

namespace App.Charting
{
    internal sealed partial class TpoPriceStyleEditor
    {
        internal sealed class DecoderKey { }
        internal sealed class StyleChangedHandler { }
        internal sealed class ႥႷႰ { }
    }

    internal sealed partial class AlertsPanel
    {
        internal sealed class SignalRunner { }
    }

    internal partial class CancelOrderDialog
    {
        internal sealed class OcoFeedPair { }
        internal sealed class OrderSortCache { }
    }

    internal sealed partial class CandlesFootprintEditor
    {
        internal sealed class MarkupLinkOpener { }
    }

    internal partial class ImbalanceStyleEditor
    {
        internal sealed class MarkupLinkOpener { }
    }

    internal sealed partial class OptimizationDialog
    {
        internal sealed class HandlerContext { }
    }

    internal partial class BacktestController2
    {
        internal sealed class ProgressRelay { }
    }

    internal sealed class CharTables { }
    internal sealed class ChartSettingsHelper { }
    internal sealed class ႠႤႥ { }
    internal sealed class ႠႷႳ { }
}

namespace App.Charting
{
    internal sealed partial class MainTabsControl
    {
        internal sealed class SymbolLoader { }
    }

    internal static partial class OptimizationEstimateControl
    {
        internal sealed class EstimateTimeState { }
    }

    internal sealed class ExpertManagerControl
    {
        internal sealed class NotificationHider { }
        internal sealed class NotificationCloser { }
        internal sealed class GaugeUpdateAction { }
        internal sealed class ExpertLoader { }
        internal sealed class EmptyHolder { }
    }

    internal sealed partial class AlertsPanel
    {
        internal sealed class SignalRunnerCache { }
        internal sealed class AlertRunner { }
        internal sealed class AlertListLoader { }
    }
}

internal sealed class LayoutHolder
{
    internal sealed class FixedBlock32 { }
    internal sealed class FixedBlock48 { }
    internal sealed class FixedBlock120 { }
}

namespace miraFen.Controls
{
    public partial class CtlTextEditor
    {
        internal sealed class FontHelper { }
    }
}

namespace miraFen.Resources
{
    // The resource class ctlChart (the string-table lookups in chartStrategy.Designer.cs name these in it).
    internal sealed partial class ctlChart
    {
        internal sealed class ChartKeyPair { }
        internal sealed class BarsByPeriodicity { }
    }
}

namespace ChartDialogs
{
    // SidebarPanel (ChartDialogs) names a BacktestController of its own namespace only as the key of one lookup.
    internal static partial class BacktestController
    {
        internal sealed class ႰႰႨ { }
    }
}
