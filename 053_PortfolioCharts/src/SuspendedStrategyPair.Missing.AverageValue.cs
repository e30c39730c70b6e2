namespace PortfolioCharts
{
    // CashFlowChartControl.Nested's Normalize step (the 50-step average
    // towards 0, as ExposureChartControl's twin ClampToRange), which no file holds.
    internal sealed partial class SuspendedStrategyPair
    {
        internal static double CalculateAverageValue(double value, double target, int length, char key1, int key2) => calneVo.Extensions.XAverage(value, target, length);
    }
}
