using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The positive colour ChartPartControl2.HedgeSettings highlights with; no file holds it.
    internal sealed partial class PortfolioTabsControl
    {
        internal static Color GetPositiveColor<T0>(T0 settings, int key1, char key2) where T0 : PortfolioViewHedgeHistoryDataSettings => settings.PositiveColor;
    }
}
