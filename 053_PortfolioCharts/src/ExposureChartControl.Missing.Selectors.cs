using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The selectors ExposureChartControl.Data hands its sort and its four
    // dictionaries' AddOrUpdate (an entry already there keeps its value, as the twin CashFlowChartPart.CashFlowCalculation's (k, v) => v; the
    // strategies in name order), which no file holds.
    internal sealed partial class ExposureChartControl
    {
        internal sealed partial class DelegateCache
        {
            internal string FormatContext(StrategyContext context) => context.GetSuggestedName();
            internal double AdjustByKeyOne(string key, double value) => value;
            internal double AdjustByKeyTwo(string key, double value) => value;
            internal double AdjustByKeyThree(string key, double value) => value;
            internal double AdjustByKeyFour(string key, double value) => value;
            internal double AdjustByKeyFive(string key, double value) => value;
            internal double AdjustByKeySix(string key, double value) => value;
            internal double AdjustByKeySeven(string key, double value) => value;
            internal double AdjustByKeyEight(string key, double value) => value;
            internal double AdjustByKeyNine(string key, double value) => value;
            internal double AdjustByKeyTen(string key, double value) => value;
            internal double AdjustByKeyEleven(string key, double value) => value;
            internal double AdjustByKeyTwelve(string key, double value) => value;
        }
    }
}
