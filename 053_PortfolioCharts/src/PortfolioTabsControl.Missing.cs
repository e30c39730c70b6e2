using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The payoff chart template PayoffColorPanel reads from the portfolio's view settings (the one PayoffChartTemplate
    // they hold, VerticalCharts); no file holds the wrapper.
    internal sealed partial class PortfolioTabsControl
    {
        internal static object GetPayoffChartTemplate<T0>(T0 settings, int key1, char key2) where T0 : PortfolioViewSettings => settings.VerticalCharts;
    }
}
