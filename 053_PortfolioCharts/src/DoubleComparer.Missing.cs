using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The line colour ChartDashboardPart.SeriesRebuild gives a new series after its point colour
    // (the border colour, as the twins ChartZoomPanel and PortfolioChartControl2.13 set Color, BorderColor and BorderWidth), which no
    // file holds.
    internal static partial class DoubleComparer
    {
        internal static void SetBorderColor<T0>(T0 properties, Color color, char key1, char key2) where T0 : DataPointCustomProperties => properties.BorderColor = color;
    }
}
