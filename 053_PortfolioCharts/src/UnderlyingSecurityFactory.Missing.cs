using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The margins histogram's colours HistogramSettingsView and
    // ChartPartControl.Styling read under one name, told apart by the keys' xor (as SecurityFactory.GetNegativeValueColor's switch):
    // 68 the bottom back colour (HistogramSettingsView's clp_BackgroundBottom, the chart's back colour), 69 the theoretical colour
    // (its clp_Theoretical); no file holds them.
    internal abstract partial class UnderlyingSecurityFactory
    {
        internal static Color GetSettingsColor(PortfolioViewMarginsHistogramSettings settings, int key1, int key2)
            => (key1 ^ key2) == 69 ? settings.TheoreticalColor : settings.BackgroundBottomColor;
    }
}
