using System.Drawing;

namespace PortfolioCharts
{
    // The greeks view's foreground colour GreeksSettingsPanel saves from its
    // fourth row under this name (the existing SetForegroundColor takes the exposure view), which no file holds.
    internal sealed partial class PortfolioChartControl2
    {
        internal static void SetForegroundColor(galdaLio.Portfolio.PortfolioViewGreeksSettings settings, Color color, char key1, char key2) => settings.ForegroundColor = color;
    }
}
