namespace PortfolioCharts
{
    // The tidy axis bound ChartPointRangeForm.AxisLimits takes (calneVo's NiceNumber with its
    // rounding flag, as BloombergStrategyImporter.ComputeAdjustedValue, whose key types its caller's do not fit), which no file holds.
    internal static partial class JsonNetSerializer
    {
        internal static double ComputeNiceNumber(double value, bool round, char key1, char key2) => calneVo.Extensions.NiceNumber(value, round);
    }
}
