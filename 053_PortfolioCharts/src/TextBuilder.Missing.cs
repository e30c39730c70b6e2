namespace PortfolioCharts
{
    // The smaller of two values PortfolioAnalysisControl.Surface keeps as the
    // surface's minimum (beside PortfolioChartControl2.MaxOfValues for its maximum), which no file holds.
    internal static partial class TextBuilder
    {
        internal static double MinOfValues(double first, double second, int key1, int key2) => System.Math.Min(first, second);
    }
}
