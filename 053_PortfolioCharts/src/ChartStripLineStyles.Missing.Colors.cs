using System.Drawing;

namespace PortfolioCharts
{
    // The dark colour ChartDashboardControl's designer and ChartPanel.Layout.Designer and
    // HedgeHistoryChartPart.Components give the chart's secondary back colour and PortfolioView.2 the control box glyph on a light canvas,
    // every call with the keys' xor 118: black, as the same places take HedgeSettingsForm.GetDefaultColor.
    internal static partial class ChartStripLineStyles
    {
        internal static Color GetColor(int key1, char key2) => Color.Black;

        internal static Color GradientColor(int key1, char key2) => Color.Black;

        internal static Color GetContrastColor(int key1, char key2) => Color.Black;
    }
}
