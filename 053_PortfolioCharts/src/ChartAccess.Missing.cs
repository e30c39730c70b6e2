using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The chart's series SeriesPartControl binds by index and the
    // greeks settings ChartPanel.Settings draws in its unset mode (UnRealizedGreeks, as the twin PortfolioChartControl2.GetGreeksSettings
    // reads); no file holds them on ChartAccess.
    internal static partial class ChartAccess
    {
        internal static SeriesCollection GetSeries(Chart chart, int key1, int key2) => chart.Series;
        internal static PortfolioViewGreeksSettings GetGreeksSettings<T0>(T0 settings, char key1, int key2) where T0 : PortfolioViewSettings => settings.UnRealizedGreeks;
    }
}
