using Nevron.Chart;

namespace PortfolioCharts
{
    // The surface's palette switch PortfolioAnalysisControl.Surface turns off, which no
    // file holds.
    internal static partial class AxisScaleHelper
    {
        internal static void SetAutomaticPalette<T0>(T0 series, bool value, int key1, int key2) where T0 : NSurfaceSeriesBase => series.AutomaticPalette = value;
    }
}
