using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The grid colour ColorSettingsControl loads into picker 4 (its save,
    // PayoffChartControl.ApplyHistoryColors with keys 916/'ϸ', sets GridColor) and the portfolio's non-hedge delta percent
    // HedgeHistoryPanel.Redraw shows; no file holds them.
    internal sealed partial class PortfolioForm
    {
        internal static Color GetHistoryColor(PortfolioViewHistoryDataSettings settings, int key1, char key2) => settings.GridColor;
        internal static double GetNonHedgeDeltaPercent(PortfolioData portfolio, int key1, char key2) => portfolio.NonHedgeDeltaPercent;
    }
}
