// Types the string-table lookups name only as their typeof() key (ImpliedVolatilityChart2 pieces, resource classes): no file holds
// them, or they stand in pieces that are still left out. The table and these types' members are not in the source.
namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlRealTimeImpliedVolatility { internal sealed class DateFilter { } }
    public partial class CtlSkewness { internal sealed class RangeFilter { } }
    public partial class ctlVolatilityCone { internal sealed partial class CalculationContext { } }
    public partial class ctlImpliedCompare { internal sealed partial class ChartUpdateContext { } }
}

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison { internal sealed class AxisStyler { } }
}

namespace IxroLio.Volatility.Resources
{
    internal sealed class ctlStockVolatility2 { }
}

namespace VolatilityCharts
{
    internal sealed partial class ComparisonRunner
    {
        internal sealed class VolatilityAccumulator { }
        internal sealed class ExpiryDateHolder { }
        internal sealed class RangeFilter { }
        internal sealed class DateSetUpdater { }
    }

    internal sealed partial class RealTimeVolatilityPanel { internal sealed class AxisRangeState { } }

    internal sealed class StringTableAnchor { }

    internal sealed class LookupAnchor { }

    internal sealed class ResourceMarker { }
}
