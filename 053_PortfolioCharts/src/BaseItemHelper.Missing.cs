using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The Greeks settings ChartPanel.Settings reads for its third mode (the modes Unset,
    // Primary, Secondary take the view settings' unrealized, realized and totals Greeks in their order; the first is
    // PortfolioChartControl2.GetGreeksSettings' UnRealizedGreeks); no file holds the class.
    internal static partial class BaseItemHelper
    {
        internal static PortfolioViewGreeksSettings GetSecondaryGreeksSettings<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewSettings => settings.TotalsGreeks;
    }
}
