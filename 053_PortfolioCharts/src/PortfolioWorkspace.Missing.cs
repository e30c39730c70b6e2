namespace PortfolioCharts
{
    // The axis minimum ChartPointRangeForm.AxisLimits sets, which no file holds.
    internal sealed partial class PortfolioWorkspace
    {
        internal static void SetAxisMinimum<T0>(T0 axis, double minimum, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis => axis.Minimum = minimum;
    }
}
