// Types the string and resource decoders are handed (typeof) as the key of a table that is not in
// the source; they hold nothing.
namespace StockChartDX
{
    public partial class StockChartControl
    {
        internal sealed class BarHolder { }

        internal sealed class CountState { }
    }

    public static partial class TradesAndVolumesDisplayItemExtensions { }
}

namespace Charting
{
    internal sealed partial class VolumeProfileRenderer
    {
        internal sealed class SortKeyCache { }
    }

    internal sealed class VolumeByPriceTool
    {
        internal sealed class DelegateCache { }
    }

    internal static class ChartTypes
    {
        internal enum SideKind { }
        internal enum TpoTexts { }
    }

    internal sealed class ႳႥႥ { }
}
