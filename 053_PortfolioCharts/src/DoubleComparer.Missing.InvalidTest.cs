namespace PortfolioCharts
{
    // The holder PortfolioAnalysisControl.AxisScale calls as DoubleComparer (its axis
    // bounds are refused when not a finite number: NaN or infinite, a reading of the name), which no file holds.
    internal static partial class DoubleComparer
    {
        internal static bool IsInvalid(double value, int key1, int key2) => double.IsNaN(value) || double.IsInfinity(value);
    }
}
