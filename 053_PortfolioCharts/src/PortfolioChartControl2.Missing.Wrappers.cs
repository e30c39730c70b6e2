using galdaLio.Options;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers the portfolio window's panels, charts and editors call on
    // PortfolioChartControl2 (the breakdown chart's settings, an option's underlying, an empty point, the busy flag's test-and-set as its twins in 008/009 make it),
    // the decoder-key type PayoffColorPanel takes (typeof; it carries nothing) and the fields the class's own string decoder
    // (.Decoder) keeps its table, cache and key in, typed as that decoder reads them. No file holds them.
    internal sealed partial class PortfolioChartControl2
    {
        internal sealed class ChartDisplayMode { }

        private static object syncRoot;
        private static string[] decodedStrings;
        private static char[] decodeKey;

        internal static PortfolioViewBreakDownSettings GetBreakDownSettings(PortfolioViewSettings settings, int key1, int key2) => settings.BreakDownChart;

        internal static galdaLio.Underlyings.Underlying GetUnderlying(Option option) => option.Underlying;

        internal static void SetPointIsEmpty<T0>(T0 point, bool value, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPoint => point.IsEmpty = value;

        internal static bool TestAndSetFlag(calneVo.ThreadSafeBool flag, bool expected, bool value, int key1, int key2) => flag.TestAndSet(expected, value);
    }
}
