namespace PortfolioCharts
{
    // The positivity check SecurityFactory.Futures/.Stocks run on the imported
    // strike, point value and barriers (as .3 does through AxisAccess.IsPositive), which no file holds.
    internal static partial class MouseArgsHelper
    {
        internal static bool ႰႰ(double value, int key1, int key2) => value > 0.0;
        internal static bool IsPositive(double value) => value > 0.0;
    }
}
