using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    // Members HedgeSummaryPanel.NestedTypes names here and no file holds (RenameDialog's LayoutControls is PortfolioChartControl3.2's). The chart template
    // HedgeSummaryPanel.NestedTypes hands to a strategy's chart window: the
    // portfolio's VerticalCharts template, the one the panel's own charts take (HedgeSummaryPanel.ChartSettings).
    internal sealed partial class PortfolioChartControl3
    {
        internal static PayoffChartTemplate GetPayoffTemplate<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewSettings
        {
            return settings.VerticalCharts;
        }
    }
}
