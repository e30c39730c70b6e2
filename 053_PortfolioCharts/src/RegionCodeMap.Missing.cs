using System.Globalization;

namespace PortfolioCharts
{
    // The decoder-key type PayoffAnalysisControl.Construction takes (typeof), and the holder
    // BloombergArrayHelper RegionCodeMap's region list filters neutral cultures with (a neutral culture has no region; PortfolioChartControl2.ChartPopulation's
    // designer takes it as a decoder key), which no file holds.
    internal static partial class RegionCodeMap
    {
        internal sealed class Selectors { }
    }

    internal static partial class BloombergArrayHelper
    {
        internal static bool IsNeutral(CultureInfo culture, int key1, char key2) => culture.IsNeutralCulture;
    }
}
