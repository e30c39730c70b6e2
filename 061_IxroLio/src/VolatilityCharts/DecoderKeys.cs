// Types the string-table lookups name only as their typeof() key (ImpliedVolatilityChart2, CtlSkewness and CtlPriceLevelsView pieces, resource
// classes): no file holds them, or they stand in pieces that are still left out. The table and these types' members are not in the source.
namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlSkewness { internal sealed class RangeFilter { } internal sealed class SkewnessBucket { } }
    public partial class ctlHistoryProbability { internal sealed class ExpiryFilter { } internal sealed class IdentitySelectors { } }
    public partial class ctlVolatilityCone { internal sealed partial class CalculationContext { } }
    public partial class ctlImpliedCompare { internal sealed partial class ChartUpdateContext { } internal sealed class ChartLoader { } }
}

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlSkewnessSimplifiedView { internal sealed class SelectionCallbacks { } }
}

namespace IxroLio.Volatility.Resources
{
    internal sealed partial class ctlStockVolatility2 { }
}

namespace VolatilityCharts
{
    internal sealed partial class ComparisonRunner
    {
        internal sealed class VolatilityAccumulator { }
        internal sealed class ExpiryDateHolder { }
        internal sealed class RangeFilter { }
        internal sealed class DateSetUpdater { }
        internal sealed class FixedValueProvider { }
        internal sealed class MarketDateCollector { }
    }


    internal sealed partial class RealTimeVolatilityPanel { internal sealed class AxisRangeState { } internal sealed class CurveTransforms { } }

    internal sealed class StringTableAnchor { }

    internal sealed class LookupAnchor { }

    internal sealed class ResourceMarker { }

    internal sealed class ႨႷႥ { }

    internal partial class SnapshotCache { internal sealed class LoadState { } }
}
