namespace PortfolioCharts
{
    // The series points ChartPanel.ImageExport and ChartPanel's designer walk,
    // which no file holds.
    internal static partial class ResourceLookup
    {
        internal static System.Windows.Forms.DataVisualization.Charting.DataPointCollection GetPoints<T0>(T0 series, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series => series.Points;
    }
}
