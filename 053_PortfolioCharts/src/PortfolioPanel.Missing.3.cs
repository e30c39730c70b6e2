using System;

namespace PortfolioCharts
{
    // The math proxy 63 lines of the left-out pieces call
    // (ChartSettingsHelper, HedgeHistoryPanel, BloombergImportRule, CashFlowChartControl, StrategyPartControl, ...)
    // and no file holds. The key pair picks the function: 103 the absolute value (the "> double.Epsilon" tests and
    // the point values), 104 the rounding of a slider end or a day count to a whole number, 105 the square root of a
    // variance (PortfolioChartControl's deviation).
    internal sealed partial class PortfolioPanel
    {
        internal static double ApplyMathFunction(double value, char key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 104: return Math.Round(value);
                case 105: return Math.Sqrt(value);
                default: return Math.Abs(value);
            }
        }
    }
}
