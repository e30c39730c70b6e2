using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The negative colour HedgeHistoryPanel.Settings gives its alerts' second colour,
    // which no file holds.
    internal sealed partial class PortfolioRecord
    {
        internal static Color GetNegativeColor(PortfolioViewHedgeHistoryDataSettings settings, int key1, int key2) => settings.NegativeColor;
    }
}
