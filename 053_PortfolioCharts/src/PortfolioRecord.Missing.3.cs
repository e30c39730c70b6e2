using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The portfolio's grouping period its cash-flow fill tests, which no
    // file holds.
    internal sealed partial class PortfolioRecord
    {
        internal static PortfolioGroupByPeriod GetGroupingPeriod<T0>(T0 portfolio, int key1, char key2) where T0 : PortfolioData
        {
            return portfolio.GroupingPeriod;
        }
    }
}
