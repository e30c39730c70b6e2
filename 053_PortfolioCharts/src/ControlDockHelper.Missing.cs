namespace PortfolioCharts
{
    // The three-part join StrategyPartControl.CellToolTips builds a condition's text
    // with, the strategy's main underlying it compares a security with, and the history figures PortfolioHistoryControl.DataPoints charts
    // (its series kinds follow the history settings' colour order: kind 0 is AtNow plus UnAccounted as its call reads, so kinds
    // 5, 8 and 10, which this getter serves with the keys 92, 93 and 94, are ValueAtRisk, Gamma and Vega); no file holds them.
    internal sealed partial class ControlDockHelper
    {
        internal static string Concat<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) => string.Concat(first, second, third);

        internal static double GetHistoryMetric(galdaLio.Portfolio.PortfolioHistoryData data, int key1, int key2)
        {
            switch (key2 ^ key1)
            {
                case 92:
                    return data.ValueAtRisk;
                case 93:
                    return data.Gamma;
                case 94:
                    return data.Vega;
                default:
                    return double.NaN;
            }
        }

        internal static galdaLio.Security GetMainSecurity<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => context.MainUnderlying;
    }
}
