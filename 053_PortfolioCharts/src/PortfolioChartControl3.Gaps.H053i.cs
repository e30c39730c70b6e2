using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    // Members HedgeSummaryPanel.6 and RenameDialog name here and no file holds (H053i). The chart template
    // HedgeSummaryPanel.6 hands to a strategy's chart window: the
    // portfolio's VerticalCharts template, the one the panel's own charts take (HedgeSummaryPanel.4).
    internal sealed partial class PortfolioChartControl3
    {
        internal static PayoffChartTemplate GetPayoffTemplate<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewSettings
        {
            return settings.VerticalCharts;
        }

        // The controls RenameDialog (the clone's name dialog ctlIxroLioPortfolio.3 opens) creates into its layout
        // holder, which no file declares: the panel, its table and the OK button.
        internal sealed class LayoutControls
        {
            internal PanelEx Panel;
            internal beeTableLayoutPanel Table;
            internal ButtonX OkButton;
        }
    }
}
