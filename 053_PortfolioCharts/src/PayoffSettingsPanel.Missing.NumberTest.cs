namespace PortfolioCharts
{
    // The number test ChartPartControl3.UnderlyingValues makes on a point's two values (not a
    // finite number: NaN or infinite, as DoubleComparer.IsInvalid), which no file holds.
    internal sealed partial class PayoffSettingsPanel
    {
        internal static bool IsInvalidNumber(double value, int key1, int key2) => double.IsNaN(value) || double.IsInfinity(value);
    }
}
