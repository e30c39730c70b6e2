using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The series name of a clicked legend item, which no file holds.
    internal sealed partial class GreeksSettingsControl
    {
        internal static string GetSeriesName<T0>(T0 item, int key1, int key2) where T0 : LegendItem
        {
            return item.SeriesName;
        }
    }
}
