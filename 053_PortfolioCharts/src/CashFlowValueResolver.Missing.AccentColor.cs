using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // CashFlowChartPanel.Styling's minor-grid colour (keys 85: the top
    // background, as ChartPartControl.5.4's twin sets minor grids) and its grid text colour (84: the foreground), which no
    // file holds.
    internal partial class CashFlowValueResolver
    {
        internal static Color GetAccentColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewCashFlowSettings => (key1 ^ key2) == 85 ? settings.BackgroundTopColor : settings.ForegroundColor;
    }
}
